/*
 * Stand-in for the outside parties of the USB security key: the maker that hands out a key, and
 * the certificate server that answers the key's certificate requests.
 *   usbkey plug DIR ID PIN   makes a new key (fresh key pairs, no certificates) in DIR/USK200C_GM.key
 *   usbkey issue DAYS HEX    the server: HEX holds requests as GreatWall.MakeCertFileFun gives them;
 *                            each one's signature is checked, and the certificates, valid for DAYS
 *                            days from today, are printed as hex in the same order. The root keys
 *                            (GJ_root.key, GM_root.key) and root certificates (GJ_root.rct,
 *                            GM_root.rct) are in the current folder, made on first use.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <openssl/rand.h>
#include "usk.h"

static int root(int alg, unsigned char priv[32], unsigned char rct[CERT_LEN])
{
    char name[16];
    snprintf(name, sizeof name, "%s_root.key", alg ? "GM" : "GJ");
    FILE *f = fopen(name, "rb");
    int ok = f && fread(priv, 32, 1, f) == 1;
    if (f) fclose(f);
    if (!ok && (!ec_newkey(alg, priv) || !(f = fopen(name, "wb")) || fwrite(priv, 32, 1, f) != 1 || fclose(f))) return 0;
    memset(rct, 0, CERT_LEN);
    rct[0] = alg;
    rct[21] = 0x99; rct[22] = 0x12; rct[23] = 0x31;
    ec_pub(alg, priv, rct + 28);
    ec_sign(alg, priv, rct, 92, rct + 92);
    strcpy(name + 8, "rct");
    return (f = fopen(name, "wb")) && fwrite(rct, CERT_LEN, 1, f) == 1 && !fclose(f);
}

static int issue(int days, const char *hex)
{
    unsigned char q[REQ_LEN], c[CERT_LEN], priv[32], rct[CERT_LEN];
    time_t t = time(NULL) + (time_t)days * 86400;
    struct tm *tm = localtime(&t);
    int end[3] = { tm->tm_year % 100, tm->tm_mon + 1, tm->tm_mday };
    size_t n = strlen(hex);
    if (n == 0 || n % (2 * REQ_LEN)) return fprintf(stderr, "requests are %d bytes each\n", REQ_LEN), 1;
    for (; *hex; hex += 2 * REQ_LEN) {
        for (int i = 0; i < REQ_LEN; i++) sscanf(hex + 2 * i, "%2hhx", &q[i]);
        int alg = q[0];
        if (alg > 1 || !ec_verify(alg, q + 25, q, 89, q + 89)) return fprintf(stderr, "request refused\n"), 1;
        if (!root(alg, priv, rct)) return fprintf(stderr, "cannot write root files\n"), 1;
        c[0] = alg;
        RAND_bytes(c + 1, 4);
        memcpy(c + 5, q + 1, 16);
        for (int i = 0; i < 3; i++) c[21 + i] = (end[i] / 10) << 4 | end[i] % 10;
        memcpy(c + 24, q + 20, 4);
        memcpy(c + 28, q + 25, 64);
        ec_sign(alg, priv, c, 92, c + 92);
        for (int i = 0; i < CERT_LEN; i++) printf("%02X", c[i]);
    }
    printf("\n");
    return 0;
}

static int plug(const char *dir, const char *id, const char *pin)
{
    struct usk k;
    char p[4096];
    memset(&k, 0, sizeof k);
    strncpy(k.id, id, sizeof k.id);
    strncpy(k.pin, pin, sizeof k.pin);
    ec_newkey(0, k.priv[0]);
    ec_newkey(1, k.priv[1]);
    FILE *f = usk_path(dir, p, sizeof p) ? fopen(p, "wb") : NULL;
    if (!f || fwrite(&k, sizeof k, 1, f) != 1 || fclose(f)) return fprintf(stderr, "cannot write %s\n", p), 1;
    return 0;
}

int main(int argc, char **argv)
{
    if (argc == 5 && !strcmp(argv[1], "plug")) return plug(argv[2], argv[3], argv[4]);
    if (argc == 4 && !strcmp(argv[1], "issue")) return issue(atoi(argv[2]), argv[3]);
    fprintf(stderr, "usage: usbkey plug DIR ID PIN | usbkey issue DAYS HEX\n");
    return 2;
}
