/*
 * Stand-in for the Windows kernel32.dll under Mono: the profile (INI file) entry points,
 * LoadLibrary, GetProcAddress, FreeLibrary and GlobalMemoryStatusEx that the project's P/Invokes call. Built as libkernel32.so and mapped with a Mono
 * <dllmap> in the calling assembly's .config. Strings come as CharSet.Unicode marshals them
 * (UTF-16); INI files are read and written as UTF-8 text with CRLF lines, backslashes in paths
 * are taken as '/'.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/sysinfo.h>

typedef uint16_t wchar16;

/* UTF-16 -> UTF-8 (malloc'd). */
static char *to_utf8(const wchar16 *s)
{
    size_t n = 0, o = 0;
    while (s[n]) n++;
    char *r = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) r[o++] = c;
        else if (c < 0x800) { r[o++] = 0xC0 | c >> 6; r[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { r[o++] = 0xE0 | c >> 12; r[o++] = 0x80 | (c >> 6 & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
        else { r[o++] = 0xF0 | c >> 18; r[o++] = 0x80 | (c >> 12 & 0x3F); r[o++] = 0x80 | (c >> 6 & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
    }
    r[o] = 0;
    return r;
}

/* UTF-8 (len bytes) -> UTF-16 into out (size units with the terminator); returns units written. */
static uint32_t to_utf16(const char *s, size_t len, wchar16 *out, uint32_t size)
{
    uint32_t o = 0;
    const unsigned char *p = (const unsigned char *)s, *e = p + len;
    while (p < e && size > 0 && o + 1 < size) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && p < e) c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            if (o + 2 >= size) break;
            c -= 0x10000; out[o++] = 0xD800 + (c >> 10); c = 0xDC00 + (c & 0x3FF);
        }
        out[o++] = c;
    }
    if (size > 0) out[o] = 0;
    return o;
}

static char *path_of(const wchar16 *file)
{
    char *p = to_utf8(file);
    for (char *q = p; *q; q++) if (*q == '\\') *q = '/';
    return p;
}

static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    *len = 0;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *b = malloc(n + 1);
    *len = fread(b, 1, n, f);
    b[*len] = 0;
    fclose(f);
    if (*len >= 3 && memcmp(b, "\xEF\xBB\xBF", 3) == 0) { memmove(b, b + 3, *len - 2); *len -= 3; }
    return b;
}

static void trim(const char **s, const char **e)
{
    while (*s < *e && (**s == ' ' || **s == '\t')) (*s)++;
    while (*e > *s && ((*e)[-1] == ' ' || (*e)[-1] == '\t' || (*e)[-1] == '\r' || (*e)[-1] == '\n')) (*e)--;
}

/* Is [s,e) "[section]"? Is it "key=..."? Both compare names case-insensitively as Windows does. */
static int is_section(const char *s, const char *e, const char *name)
{
    trim(&s, &e);
    if (e - s < 2 || *s != '[' || e[-1] != ']') return -1;
    s++; e--; trim(&s, &e);
    return (size_t)(e - s) == strlen(name) && strncasecmp(s, name, e - s) == 0;
}

static const char *is_key(const char *s, const char *e, const char *name)
{
    const char *eq = memchr(s, '=', e - s), *k = s, *ke = eq;
    if (!eq) return NULL;
    trim(&k, &ke);
    return (size_t)(ke - k) == strlen(name) && strncasecmp(k, name, ke - k) == 0 ? eq + 1 : NULL;
}

uint32_t GetPrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *def,
                                  wchar16 *ret, uint32_t size, const wchar16 *file)
{
    char *path = path_of(file), *sec = to_utf8(app), *k = to_utf8(key);
    size_t len;
    char *text = read_all(path, &len);
    const char *val = NULL, *vend = NULL;
    int in = 0;
    for (const char *l = text; l && l < text + len && !val;) {
        const char *e = memchr(l, '\n', text + len - l);
        if (!e) e = text + len;
        int s = is_section(l, e, sec);
        if (s >= 0) in = s;
        else if (in && (val = is_key(l, e, k)) != NULL) { vend = e; trim(&val, &vend); }
        l = e + 1;
    }
    uint32_t n;
    if (val) n = to_utf16(val, vend - val, ret, size);
    else {
        char *d = def ? to_utf8(def) : strdup("");
        n = to_utf16(d, strlen(d), ret, size);
        free(d);
    }
    free(text); free(path); free(sec); free(k);
    return n;
}

int WritePrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *str, const wchar16 *file)
{
    char *path = path_of(file), *sec = to_utf8(app), *k = to_utf8(key), *v = to_utf8(str);
    size_t len;
    char *text = read_all(path, &len);
    size_t cap = len + strlen(sec) + strlen(k) + strlen(v) + 16, o = 0;
    char *out = malloc(cap);
    int in = 0, done = 0;
    const char *l = text;
    /* Copy line by line; replace the key in its section, or add it at the section's end. */
    while (l && l < text + len) {
        const char *e = memchr(l, '\n', text + len - l);
        e = e ? e + 1 : text + len;
        int s = is_section(l, e, sec);
        if (s >= 0 && in && !done) { o += sprintf(out + o, "%s=%s\r\n", k, v); done = 1; }
        if (s >= 0) in = s;
        if (s < 0 && in && !done && is_key(l, e, k)) { o += sprintf(out + o, "%s=%s\r\n", k, v); done = 1; }
        else { memcpy(out + o, l, e - l); o += e - l; }
        l = e;
    }
    if (!done) {
        if (o && out[o - 1] != '\n') o += sprintf(out + o, "\r\n");
        if (!in) o += sprintf(out + o, "[%s]\r\n", sec);
        o += sprintf(out + o, "%s=%s\r\n", k, v);
    }
    FILE *f = fopen(path, "wb");
    int ok = f && fwrite(out, 1, o, f) == o;
    if (f) fclose(f);
    free(out); free(text); free(path); free(sec); free(k); free(v);
    return ok;
}

void *LoadLibrary(const char *name)
{
    char *p = strdup(name);
    for (char *q = p; *q; q++) if (*q == '\\') *q = '/';
    void *h = dlopen(p, RTLD_NOW);
    free(p);
    return h;
}

void *GetProcAddress(void *lib, const char *name)
{
    return lib ? dlsym(lib, name) : NULL;
}

int FreeLibrary(void *lib)
{
    return lib && dlclose(lib) == 0;
}

typedef struct {
    uint32_t dwLength, dwMemoryLoad;
    uint64_t ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile, ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
} MEMORYSTATUSEX;

/* Filled from this machine's sysinfo(); the page file is RAM plus swap, as Windows counts it. */
int GlobalMemoryStatusEx(MEMORYSTATUSEX *m)
{
    struct sysinfo si;
    if (m->dwLength != sizeof(MEMORYSTATUSEX) || sysinfo(&si) != 0) return 0;
    uint64_t u = si.mem_unit;
    m->ullTotalPhys = si.totalram * u;
    m->ullAvailPhys = (si.freeram + si.bufferram) * u;
    m->ullTotalPageFile = (si.totalram + si.totalswap) * u;
    m->ullAvailPageFile = (si.freeram + si.bufferram + si.freeswap) * u;
    m->dwMemoryLoad = m->ullTotalPhys ? (uint32_t)(100 - m->ullAvailPhys * 100 / m->ullTotalPhys) : 0;
    m->ullTotalVirtual = m->ullAvailVirtual = (uint64_t)1 << 47;
    m->ullAvailExtendedVirtual = 0;
    return 1;
}
