/*
 * Stand-in for magcert.dll, the certificate library of the USB security key: the entry points
 * that GreatWall resolves with GetProcAddress. It works on the key in USK200C_GM.dll (usk.c),
 * which is loaded first. Return codes are the ones GreatWall maps to texts. Certificates are
 * CERT_LEN bytes: alg, serial[4], DevID[16], EndDate[3] (BCD yyMMdd), tool bytes[4],
 * pubkey[64], and the issuer's signature[64] over the 92 bytes before it; a root certificate
 * (.rct) is self-signed. Requests (<DevID>_Gj.bin / _Gm.bin) are REQ_LEN bytes signed by the key.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <openssl/evp.h>
#include "usk.h"

enum { E_PARAM = 1000, E_REQFILE = 1001, E_CONF = 1002, E_WRITE = 1004, E_PIN = 1005, E_NOCERT = 1006,
       E_CERTFILE = 1007, E_PARSE = 1008, E_VERIFY = 1009, E_ALG = 1010, E_ECC = 1013, E_SM2 = 1014,
       E_SM4 = 1015, E_AES = 1016, E_KEYLEN = 1017, E_NOINIT = 2000, E_DEVICE = 2001, E_EXPIRED = 2018,
       E_REMOVED = 167772195 };

static int inited, env_alg;
static struct usk key;

/* The environment must be set up and the key still plugged in. */
static int dev(int alg)
{
    if (!inited) return E_NOINIT;
    if (!usk_load(&key)) return E_REMOVED;
    return alg == 0 || alg == 1 ? 0 : E_PARAM;
}

static FILE *open_path(const char *path, const char *mode)
{
    char *p = strdup(path);
    for (char *q = p; *q; q++) if (*q == '\\') *q = '/';
    FILE *f = fopen(p, mode);
    free(p);
    return f;
}

/* A certificate of this key: signed by root, for this key's ID and public key. */
static int check(int alg, const unsigned char *c, const unsigned char *root)
{
    unsigned char pub[64];
    if (!ec_verify(alg, root + 28, c, 92, c + 92)) return E_VERIFY;
    ec_pub(alg, key.priv[alg], pub);
    return memcmp(c + 5, key.id, 16) || memcmp(c + 28, pub, 64) ? E_DEVICE : 0;
}

int InitEnv(int DevType, const char *strPassword, int Alg, int EnvType, unsigned char *DevID, const char *FilePath)
{
    inited = 0;
    if (DevType != 1 || EnvType != 1 || (Alg != 0 && Alg != 1)) return E_PARAM;
    if (!usk_load(&key)) return E_REMOVED;
    if (strncmp(strPassword, key.pin, sizeof key.pin)) return E_PIN;
    FILE *f = open_path(FilePath, "w");
    if (!f) return E_CONF;
    fprintf(f, "[Env]\r\nAlg=%d\r\nDevID=%.16s\r\n", Alg, key.id);
    fclose(f);
    memcpy(DevID, key.id, 16);
    env_alg = Alg;
    inited = 1;
    return 0;
}

int MakeCertFile(int Alg, const unsigned char *EndDate, unsigned char ToolTypes, unsigned char ToolName,
                 unsigned char ToolPermissions, unsigned char Reserved, unsigned char dttype)
{
    unsigned char q[REQ_LEN] = { Alg };
    char name[32];
    int r = dev(Alg);
    if (r) return r;
    memcpy(q + 1, key.id, 16);
    memcpy(q + 17, EndDate, 3);
    q[20] = ToolTypes; q[21] = ToolName; q[22] = ToolPermissions; q[23] = Reserved; q[24] = dttype;
    ec_pub(Alg, key.priv[Alg], q + 25);
    ec_sign(Alg, key.priv[Alg], q, 89, q + 89);
    snprintf(name, sizeof name, "%.16s_%s.bin", key.id, Alg ? "Gm" : "Gj");
    FILE *f = fopen(name, "wb");
    if (!f) return E_REQFILE;
    r = fwrite(q, REQ_LEN, 1, f) == 1;
    return fclose(f) == 0 && r ? 0 : E_WRITE;
}

static int read_cert(const char *path, unsigned char *c)
{
    FILE *f = open_path(path, "rb");
    if (!f) return E_CERTFILE;
    size_t n = fread(c, 1, CERT_LEN + 1, f);
    fclose(f);
    return n == CERT_LEN && c[0] <= 1 ? 0 : E_PARSE;
}

int ImportCert(const char *RootCertname, const char *Certname)
{
    unsigned char root[CERT_LEN], c[CERT_LEN];
    int r = dev(env_alg);
    if (r || (r = read_cert(RootCertname, root)) || (r = read_cert(Certname, c))) return r;
    if (root[0] != c[0] || c[0] != env_alg) return E_ALG;
    if (!ec_verify(c[0], root + 28, root, 92, root + 92)) return E_VERIFY;
    if ((r = check(c[0], c, root))) return r;
    memcpy(key.cert[c[0]], c, CERT_LEN);
    memcpy(key.root[c[0]], root, CERT_LEN);
    key.has_cert[c[0]] = 1;
    return usk_save(&key) ? 0 : E_WRITE;
}

static unsigned bcd(int v) { return (v / 10) << 4 | v % 10; }

int AnalyCert(int Alg, unsigned char *CertID, unsigned char *DevID, unsigned char *Pubkey, unsigned char *Signature,
              unsigned char *EndDate, unsigned char *ToolTypes, unsigned char *ToolName, unsigned char *ToolPermissions,
              unsigned char *Reserved)
{
    int r = dev(Alg);
    if (r) return r;
    if (!key.has_cert[Alg]) return E_NOCERT;
    const unsigned char *c = key.cert[Alg];
    memcpy(CertID, c + 1, 4);
    memcpy(DevID, c + 5, 16);
    memcpy(EndDate, c + 21, 3);
    *ToolTypes = c[24]; *ToolName = c[25]; *ToolPermissions = c[26]; *Reserved = c[27];
    memcpy(Pubkey, c + 28, 64);
    memcpy(Signature, c + 92, 64);
    if ((r = check(Alg, c, key.root[Alg]))) return r;
    time_t t = time(NULL);
    struct tm *tm = localtime(&t);
    unsigned now = bcd(tm->tm_year % 100) << 16 | bcd(tm->tm_mon + 1) << 8 | bcd(tm->tm_mday);
    return (unsigned)(c[21] << 16 | c[22] << 8 | c[23]) < now ? E_EXPIRED : 0;
}

int ReadCert(int Alg, int *CertLen, unsigned char *CertInfo)
{
    int r = dev(Alg);
    if (r) return r;
    if (!key.has_cert[Alg]) return E_NOCERT;
    memcpy(CertInfo, key.cert[Alg], CERT_LEN);
    *CertLen = CERT_LEN;
    return 0;
}

/* Output buffers are 256 bytes, and the ciphertext is 96 bytes longer than the data. */
int DevKeyEnc(int Alg, int nDatalen, const unsigned char *Data, unsigned char *OutData, int *nOutLen)
{
    unsigned char pub[64];
    int r = dev(Alg);
    if (r) return r;
    if (nDatalen < 1 || nDatalen + 96 > 256) return E_PARAM;
    ec_pub(Alg, key.priv[Alg], pub);
    r = ec_enc(Alg, pub, Data, nDatalen, OutData);
    if (r < 0) return Alg ? E_SM2 : E_ECC;
    *nOutLen = r;
    return 0;
}

int DevKeyDec(int Alg, int nDatalen, const unsigned char *Data, unsigned char *OutData, int *nOutLen)
{
    int r = dev(Alg);
    if (r) return r;
    if (nDatalen <= 96 || nDatalen - 96 > 256) return E_PARAM;
    r = ec_dec(Alg, key.priv[Alg], Data, nDatalen, OutData);
    if (r < 0) return Alg ? E_SM2 : E_ECC;
    *nOutLen = r;
    return 0;
}

/* SM4 (alg 1) or AES (alg 0) in ECB; CalcMode 0 encrypts, 1 decrypts; Padding 0 is PKCS#7, else none. */
int SymmCalc(int Alg, const unsigned char *Data, int nDataLen, const unsigned char *Key, int KeyLen, int CalcMode,
             int Padding, unsigned char *OutData, int *OutLen)
{
    const EVP_CIPHER *c = NULL;
    int r = dev(Alg), n1 = 0, n2 = 0;
    if (r) return r;
    if (nDataLen < 0 || nDataLen > 1024 - 16 || (CalcMode != 0 && CalcMode != 1)) return E_PARAM;
    if (Alg == 1) c = KeyLen == 16 ? EVP_sm4_ecb() : NULL;
    else c = KeyLen == 16 ? EVP_aes_128_ecb() : KeyLen == 24 ? EVP_aes_192_ecb() : KeyLen == 32 ? EVP_aes_256_ecb() : NULL;
    if (!c) return E_KEYLEN;
    EVP_CIPHER_CTX *x = EVP_CIPHER_CTX_new();
    int ok = EVP_CipherInit_ex(x, c, NULL, Key, NULL, CalcMode == 0) && EVP_CIPHER_CTX_set_padding(x, Padding == 0)
          && EVP_CipherUpdate(x, OutData, &n1, Data, nDataLen) && EVP_CipherFinal_ex(x, OutData + n1, &n2);
    EVP_CIPHER_CTX_free(x);
    if (!ok) return Alg ? E_SM4 : E_AES;
    *OutLen = n1 + n2;
    return 0;
}
