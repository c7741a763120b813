/* Stand-in for the USB security key (USK200C_GM.dll): shared declarations of usk.c, magcert.c and usbkey.c. */
#include <stddef.h>

#define CERT_LEN 156 /* alg, serial[4], DevID[16], EndDate[3], tool bytes[4], pubkey[64], signature[64] */
#define REQ_LEN 153  /* alg, DevID[16], EndDate[3], tool bytes[4], dttype, pubkey[64], signature[64] */

/* The key's memory, kept in USK200C_GM.key beside the library: alg 0 (international, P-256 and
   SHA-256) and alg 1 (GM, SM2 curve and SM3) each have a private key and may hold a certificate. */
struct usk {
    char id[16];
    char pin[16];
    unsigned char priv[2][32];
    unsigned char has_cert[2];
    unsigned char cert[2][CERT_LEN];
    unsigned char root[2][CERT_LEN];
};

int usk_load(struct usk *k);
int usk_save(const struct usk *k);
int usk_path(const char *dir, char *out, size_t n);

void ec_hash(int alg, const void *m, size_t n, unsigned char out[32]);
int ec_newkey(int alg, unsigned char priv[32]);
int ec_pub(int alg, const unsigned char priv[32], unsigned char pub[64]);
int ec_sign(int alg, const unsigned char priv[32], const void *m, size_t n, unsigned char sig[64]);
int ec_verify(int alg, const unsigned char pub[64], const void *m, size_t n, const unsigned char sig[64]);
int ec_enc(int alg, const unsigned char pub[64], const unsigned char *in, int n, unsigned char *out);
int ec_dec(int alg, const unsigned char priv[32], const unsigned char *in, int n, unsigned char *out);
