/*
 * Stand-in for USK200C_GM.dll, the USB security key. The key is a device: here its memory is the
 * file USK200C_GM.key beside this library (made by `usbkey plug`); no file means no key plugged.
 * It holds the key's ID, PIN, a private key per algorithm and the certificates imported for them,
 * and does the key's elliptic-curve work with OpenSSL: alg 0 on P-256 with SHA-256, alg 1 on the
 * SM2 curve with SM3. Signatures are ECDSA (r|s) on that curve; encryption is C1|C3|C2 (C1 = kG,
 * C3 = H(x2|M|y2), C2 = M xor KDF(x2|y2)), 96 bytes longer than the data.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <openssl/ec.h>
#include <openssl/ecdsa.h>
#include <openssl/evp.h>
#include <openssl/obj_mac.h>
#include "usk.h"

int usk_path(const char *dir, char *out, size_t n)
{
    Dl_info info;
    if (!dir) {
        if (!dladdr((void *)usk_path, &info)) return 0;
        const char *s = strrchr(info.dli_fname, '/');
        return snprintf(out, n, "%.*s/USK200C_GM.key", s ? (int)(s - info.dli_fname) : 1, s ? info.dli_fname : ".") < (int)n;
    }
    return snprintf(out, n, "%s/USK200C_GM.key", dir) < (int)n;
}

int usk_load(struct usk *k)
{
    char p[4096];
    FILE *f = usk_path(NULL, p, sizeof p) ? fopen(p, "rb") : NULL;
    if (!f) return 0;
    int ok = fread(k, sizeof *k, 1, f) == 1;
    fclose(f);
    return ok;
}

int usk_save(const struct usk *k)
{
    char p[4096];
    FILE *f = usk_path(NULL, p, sizeof p) ? fopen(p, "wb") : NULL;
    if (!f) return 0;
    int ok = fwrite(k, sizeof *k, 1, f) == 1;
    return fclose(f) == 0 && ok;
}

static EC_GROUP *group(int alg)
{
    return EC_GROUP_new_by_curve_name(alg ? NID_sm2 : NID_X9_62_prime256v1);
}

void ec_hash(int alg, const void *m, size_t n, unsigned char out[32])
{
    EVP_Digest(m, n, out, NULL, alg ? EVP_sm3() : EVP_sha256(), NULL);
}

static void put64(const EC_GROUP *g, const EC_POINT *p, unsigned char out[64])
{
    BIGNUM *x = BN_new(), *y = BN_new();
    EC_POINT_get_affine_coordinates(g, p, x, y, NULL);
    BN_bn2binpad(x, out, 32);
    BN_bn2binpad(y, out + 32, 32);
    BN_free(x); BN_free(y);
}

static EC_POINT *get64(const EC_GROUP *g, const unsigned char in[64])
{
    BIGNUM *x = BN_bin2bn(in, 32, NULL), *y = BN_bin2bn(in + 32, 32, NULL);
    EC_POINT *p = EC_POINT_new(g);
    if (!EC_POINT_set_affine_coordinates(g, p, x, y, NULL)) { EC_POINT_free(p); p = NULL; }
    BN_free(x); BN_free(y);
    return p;
}

int ec_newkey(int alg, unsigned char priv[32])
{
    EC_GROUP *g = group(alg);
    BIGNUM *d = BN_new();
    do BN_priv_rand_range(d, EC_GROUP_get0_order(g)); while (BN_is_zero(d));
    BN_bn2binpad(d, priv, 32);
    BN_free(d); EC_GROUP_free(g);
    return 1;
}

int ec_pub(int alg, const unsigned char priv[32], unsigned char pub[64])
{
    EC_GROUP *g = group(alg);
    BIGNUM *d = BN_bin2bn(priv, 32, NULL);
    EC_POINT *p = EC_POINT_new(g);
    int ok = EC_POINT_mul(g, p, d, NULL, NULL, NULL);
    if (ok) put64(g, p, pub);
    EC_POINT_free(p); BN_free(d); EC_GROUP_free(g);
    return ok;
}

static EC_KEY *eckey(int alg)
{
    EC_GROUP *g = group(alg);
    EC_KEY *k = EC_KEY_new();
    EC_KEY_set_group(k, g);
    EC_GROUP_free(g);
    return k;
}

int ec_sign(int alg, const unsigned char priv[32], const void *m, size_t n, unsigned char sig[64])
{
    unsigned char h[32];
    EC_KEY *k = eckey(alg);
    BIGNUM *d = BN_bin2bn(priv, 32, NULL);
    EC_KEY_set_private_key(k, d);
    ec_hash(alg, m, n, h);
    ECDSA_SIG *s = ECDSA_do_sign(h, 32, k);
    if (s) {
        BN_bn2binpad(ECDSA_SIG_get0_r(s), sig, 32);
        BN_bn2binpad(ECDSA_SIG_get0_s(s), sig + 32, 32);
        ECDSA_SIG_free(s);
    }
    BN_free(d); EC_KEY_free(k);
    return s != NULL;
}

int ec_verify(int alg, const unsigned char pub[64], const void *m, size_t n, const unsigned char sig[64])
{
    unsigned char h[32];
    EC_KEY *k = eckey(alg);
    EC_POINT *p = get64(EC_KEY_get0_group(k), pub);
    ECDSA_SIG *s = ECDSA_SIG_new();
    ECDSA_SIG_set0(s, BN_bin2bn(sig, 32, NULL), BN_bin2bn(sig + 32, 32, NULL));
    ec_hash(alg, m, n, h);
    int ok = p && EC_KEY_set_public_key(k, p) && ECDSA_do_verify(h, 32, s, k) == 1;
    ECDSA_SIG_free(s); EC_POINT_free(p); EC_KEY_free(k);
    return ok;
}

/* x2|y2 of the shared point, then M xor KDF(x2|y2) into out, and C3 = H(x2|M|y2). */
static void mask(int alg, const unsigned char xy[64], const unsigned char *in, int n, unsigned char *out)
{
    unsigned char b[68], h[32];
    memcpy(b, xy, 64);
    for (int i = 0; i < n; i++) {
        if (i % 32 == 0) {
            unsigned ct = i / 32 + 1;
            b[64] = ct >> 24; b[65] = ct >> 16; b[66] = ct >> 8; b[67] = ct;
            ec_hash(alg, b, 68, h);
        }
        out[i] = in[i] ^ h[i % 32];
    }
}

static void c3(int alg, const unsigned char xy[64], const unsigned char *m, int n, unsigned char out[32])
{
    unsigned char b[64 + 512];
    memcpy(b, xy, 32); memcpy(b + 32, m, n); memcpy(b + 32 + n, xy + 32, 32);
    ec_hash(alg, b, n + 64, out);
}

int ec_enc(int alg, const unsigned char pub[64], const unsigned char *in, int n, unsigned char *out)
{
    unsigned char k[32], xy[64];
    EC_GROUP *g = group(alg);
    EC_POINT *p = get64(g, pub), *s = EC_POINT_new(g);
    BIGNUM *kb;
    int ok = p != NULL && n <= 448;
    if (ok) {
        ec_newkey(alg, k);
        kb = BN_bin2bn(k, 32, NULL);
        ok = ec_pub(alg, k, out) && EC_POINT_mul(g, s, NULL, p, kb, NULL);
        BN_free(kb);
    }
    if (ok) {
        put64(g, s, xy);
        c3(alg, xy, in, n, out + 64);
        mask(alg, xy, in, n, out + 96);
    }
    EC_POINT_free(p); EC_POINT_free(s); EC_GROUP_free(g);
    return ok ? n + 96 : -1;
}

int ec_dec(int alg, const unsigned char priv[32], const unsigned char *in, int n, unsigned char *out)
{
    unsigned char xy[64], h[32];
    EC_GROUP *g = group(alg);
    EC_POINT *p = n > 96 && n <= 96 + 448 ? get64(g, in) : NULL, *s = EC_POINT_new(g);
    BIGNUM *d = BN_bin2bn(priv, 32, NULL);
    int ok = p && EC_POINT_mul(g, s, NULL, p, d, NULL);
    if (ok) {
        put64(g, s, xy);
        mask(alg, xy, in + 96, n - 96, out);
        c3(alg, xy, out, n - 96, h);
        ok = memcmp(h, in + 64, 32) == 0;
    }
    EC_POINT_free(p); EC_POINT_free(s); BN_free(d); EC_GROUP_free(g);
    return ok ? n - 96 : -1;
}
