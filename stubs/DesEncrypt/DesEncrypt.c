/* Stand-in for the native DesEncrypt.dll (Windows-only) that SYMELOR.Support.Tools.Encrypt calls.
   Its own keyed, reversible block cipher over 8-byte blocks, written from the callers: a 16-hex-digit
   key string carries an 8-byte key, data is padded to whole blocks with n-1 zero bytes and a last byte n.
   It is not the original's algorithm: files made by the original program do not open with it. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static const unsigned char MASK[8] = {0x3C, 0xA5, 0x5A, 0xC3, 0x96, 0x69, 0x0F, 0xF0};

static int hexval(char c)
{
    if (c >= '0' && c <= '9') return c - '0';
    if (c >= 'a' && c <= 'f') return c - 'a' + 10;
    if (c >= 'A' && c <= 'F') return c - 'A' + 10;
    return -1;
}

/* 8 plain key characters -> 16 hex digits written into the caller's buffer. */
int KeyEncrypt(const char *plainKey, char **cipherKey)
{
    if (!plainKey || strlen(plainKey) != 8 || !cipherKey || !*cipherKey || strlen(*cipherKey) < 16) return -1;
    for (int i = 0; i < 8; i++) sprintf(*cipherKey + 2 * i, "%02X", (unsigned char)plainKey[i] ^ MASK[i]);
    return 1;
}

/* 16 hex digits -> the 8 key bytes. */
int DecryptKey(const char *keyStr, unsigned char *plainBlock)
{
    if (!keyStr || strlen(keyStr) != 16) return -1;
    for (int i = 0; i < 8; i++)
    {
        int h = hexval(keyStr[2 * i]), l = hexval(keyStr[2 * i + 1]);
        if (h < 0 || l < 0) return -1;
        plainBlock[i] = (unsigned char)((h << 4 | l) ^ MASK[i]);
    }
    return 1;
}

static unsigned char *read_all(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *buf = malloc(*len + 8);
    if (buf && fread(buf, 1, *len, f) != (size_t)*len) { free(buf); buf = NULL; }
    fclose(f);
    return buf;
}

static int write_all(const char *path, const unsigned char *buf, long len)
{
    FILE *f = fopen(path, "wb");
    if (!f) return -1;
    size_t n = fwrite(buf, 1, len, f);
    fclose(f);
    return n == (size_t)len ? 1 : -1;
}

/* Each block is mixed with the key and the previous cipher block, then its bytes are rotated. */
static void crypt_blocks(unsigned char *buf, long len, const unsigned char *k, int decrypt)
{
    unsigned char prev[8], cur[8];
    memcpy(prev, k, 8);
    for (long b = 0; b < len; b += 8)
    {
        memcpy(cur, buf + b, 8);
        for (int j = 0; j < 8; j++)
        {
            if (decrypt) buf[b + j] = (unsigned char)(cur[(j + 3) % 8] - j) ^ k[j] ^ prev[j];
            else cur[(j + 3) % 8] = (unsigned char)((buf[b + j] ^ k[j] ^ prev[j]) + j);
        }
        if (!decrypt) memcpy(buf + b, cur, 8);
        memcpy(prev, decrypt ? cur : buf + b, 8);
    }
}

int FileEncrypt(const char *plainFile, const char *keyStr, const char *cipherFile)
{
    unsigned char k[8];
    long len;
    if (DecryptKey(keyStr, k) != 1) return -10;
    unsigned char *buf = read_all(plainFile, &len);
    if (!buf) return -70;
    int pad = len % 8 ? 8 - (int)(len % 8) : 0;
    memset(buf + len, 0, pad);
    if (pad) buf[len + pad - 1] = (unsigned char)pad;
    crypt_blocks(buf, len + pad, k, 0);
    int r = write_all(cipherFile, buf, len + pad);
    free(buf);
    return r;
}

static unsigned char *decrypt_file(const char *cipherFile, const char *keyStr, long *len, int *err)
{
    unsigned char k[8];
    if (DecryptKey(keyStr, k) != 1) { *err = -10; return NULL; }
    unsigned char *buf = read_all(cipherFile, len);
    if (!buf) { *err = -100; return NULL; }
    if (*len % 8) { free(buf); *err = -40; return NULL; }
    crypt_blocks(buf, *len, k, 1);
    return buf;
}

int FileDecryptToString(const char *cipherFile, const char *keyStr, unsigned char *plainByte)
{
    long len;
    int err;
    unsigned char *buf = decrypt_file(cipherFile, keyStr, &len, &err);
    if (!buf) return err;
    memcpy(plainByte, buf, len);
    free(buf);
    return 1;
}

int FileDecrypt(const char *cipherFile, const char *keyStr, const char *plainFile)
{
    long len;
    int err;
    unsigned char *buf = decrypt_file(cipherFile, keyStr, &len, &err);
    if (!buf) return err;
    int n = len ? buf[len - 1] : 0;
    if (n > 0 && n < 8)
    {
        int zeros = 1;
        for (int i = 1; i < n; i++) zeros &= buf[len - 1 - i] == 0;
        if (zeros) len -= n;
    }
    int r = write_all(plainFile, buf, len);
    free(buf);
    return r;
}
