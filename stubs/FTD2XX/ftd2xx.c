/* Stand-in for FTDI's D2XX driver library (FTD2XX.dll) under Mono, for the K-line driver's FT_*
 * calls: one USB serial cable whose K-line is wired to a simulated KWP2000 control module. The
 * single-wire line reads back every byte written; at 10400 baud the bytes written are taken as
 * KWP2000 frames (format byte with address mode and length, target, source, optional length,
 * data, byte-sum checksum), and the module answers a frame with a good checksum from the table
 * FTD2XXEcu.txt beside this library ("request reply", hex payloads), or with the negative reply
 * 7F <service> 11. The event handle given to FT_SetEventNotification is a Mono wait handle here;
 * it is signalled through the runtime's own event call. Built as libFTD2XX.so by FTD2XX.targets
 * and mapped with a Mono <dllmap>. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t U32;
enum { OK = 0, INVALID_HANDLE = 1, DEVICE_NOT_FOUND = 2, DEVICE_NOT_OPENED = 3, INVALID_PARAMETER = 6 };
enum { PURGE_RX = 1, EVENT_RXCHAR = 1, KLINE_BAUD = 10400, MAX_ENTRIES = 256, BUFFER = 8192 };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int opened, entries;
static U32 baud;
static void *eventHandle;
static uint8_t rx[BUFFER], frame[300];
static U32 rxCount, frameCount;
static char *requests[MAX_ENTRIES], *replies[MAX_ENTRIES];
#define HANDLE ((void *)0x2534)

static void loadTable(void)
{
    Dl_info info; char path[4096], req[1024], rep[1024], line[2100];
    if (entries || !dladdr((void *)loadTable, &info) || !info.dli_fname) return;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, "FTD2XXEcu.txt");
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (entries < MAX_ENTRIES && fgets(line, sizeof line, f))
        if (line[0] != '#' && sscanf(line, "%1023s %1023s", req, rep) == 2) { requests[entries] = strdup(req); replies[entries++] = strdup(rep); }
    fclose(f);
}

/* Signals the driver's wait handle with Mono's event call (System.Threading.NativeEventCalls). */
static void signalEvent(void)
{
    static void *method;
    void *(*corlib)(void) = dlsym(RTLD_DEFAULT, "mono_get_corlib");
    void *(*classFromName)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*methodFromName)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    if (!eventHandle || !corlib || !classFromName || !methodFromName || !invoke) return;
    if (!method) {
        void *klass = classFromName(corlib(), "System.Threading", "NativeEventCalls");
        method = klass ? methodFromName(klass, "SetEvent_internal", 1) : 0;
    }
    void *args[1] = { &eventHandle };
    if (method) invoke(method, 0, args, 0);
}

static void receive(const uint8_t *data, U32 n)
{
    for (U32 i = 0; i < n && rxCount < BUFFER; i++) rx[rxCount++] = data[i];
}

/* A whole frame from the tester: the module's reply goes onto the line after it. */
static void answerFrame(void)
{
    U32 header = frame[0] & 0xC0 ? 3 : 1, len = frame[0] & 0x3F;
    if (len == 0) { if (frameCount <= header) return; len = frame[header++]; }
    if (frameCount < header + len + 1) return;
    uint8_t sum = 0, reply[300], data[260];
    for (U32 i = 0; i < header + len; i++) sum += frame[i];
    frameCount = 0;
    if (sum != frame[header + len] || len == 0) return;
    char hex[600] = "";
    for (U32 i = 0; i < len; i++) sprintf(hex + 2 * i, "%02X", frame[header + i]);
    U32 n = 0; unsigned b;
    for (int i = 0; i < entries && !n; i++)
        if (strcasecmp(requests[i], hex) == 0)
            for (const char *p = replies[i]; n < 63 && sscanf(p, "%2x", &b) == 1; p += 2) data[n++] = (uint8_t)b;
    if (!n) { data[0] = 0x7F; data[1] = frame[header]; data[2] = 0x11; n = 3; }
    U32 k = 0;
    reply[k++] = 0x80 | (uint8_t)n;
    reply[k++] = header == 3 ? frame[2] : 0xF1;   /* to the tester */
    reply[k++] = header == 3 ? frame[1] : 0x10;   /* from the module */
    memcpy(reply + k, data, n); k += n;
    sum = 0;
    for (U32 i = 0; i < k; i++) sum += reply[i];
    reply[k++] = sum;
    receive(reply, k);
}

U32 FT_Open(U32 device, void **handle)
{
    if (!handle) return INVALID_PARAMETER;
    if (device != 0) return DEVICE_NOT_FOUND;
    pthread_mutex_lock(&lock);
    loadTable();
    opened = 1; rxCount = frameCount = 0; baud = 9600; eventHandle = 0;
    pthread_mutex_unlock(&lock);
    *handle = HANDLE;
    return OK;
}

#define CHECK(h) if ((h) != HANDLE) return INVALID_HANDLE; if (!opened) return DEVICE_NOT_OPENED

U32 FT_Close(void *h) { CHECK(h); opened = 0; eventHandle = 0; return OK; }
U32 FT_SetBaudRate(void *h, U32 rate) { CHECK(h); baud = rate; frameCount = 0; return OK; }
U32 FT_SetDataCharacteristics(void *h, uint8_t bits, uint8_t stop, uint8_t parity) { CHECK(h); return OK; }
U32 FT_SetFlowControl(void *h, uint16_t flow, uint8_t xon, uint8_t xoff) { CHECK(h); return OK; }
U32 FT_SetTimeouts(void *h, U32 readTimeout, U32 writeTimeout) { CHECK(h); return OK; }
U32 FT_SetLatencyTimer(void *h, uint8_t timer) { CHECK(h); return OK; }
U32 FT_SetUSBParameters(void *h, U32 in, U32 out) { CHECK(h); return OK; }
U32 FT_SetDtr(void *h) { CHECK(h); return OK; }
U32 FT_ClrDtr(void *h) { CHECK(h); return OK; }
U32 FT_SetRts(void *h) { CHECK(h); return OK; }
U32 FT_ClrRts(void *h) { CHECK(h); return OK; }
U32 FT_SetBreakOn(void *h) { CHECK(h); return OK; }
U32 FT_SetBreakOff(void *h) { CHECK(h); return OK; }
U32 FT_GetModemStatus(void *h, U32 *status) { CHECK(h); if (status) *status = 0; return OK; }
U32 FT_SetEventNotification(void *h, U32 mask, void *event) { CHECK(h); eventHandle = event; return OK; }

U32 FT_Purge(void *h, U32 flags)
{
    CHECK(h);
    pthread_mutex_lock(&lock);
    if (flags & PURGE_RX) rxCount = 0;
    pthread_mutex_unlock(&lock);
    return OK;
}

U32 FT_Write(void *h, const uint8_t *data, U32 n, U32 *written)
{
    CHECK(h);
    if (!data || !written) return INVALID_PARAMETER;
    pthread_mutex_lock(&lock);
    receive(data, n);                       /* the K-line reads back what is sent */
    if (baud == KLINE_BAUD)
        for (U32 i = 0; i < n; i++) {
            if (frameCount < sizeof frame) frame[frameCount++] = data[i];
            answerFrame();
        }
    pthread_mutex_unlock(&lock);
    *written = n;
    signalEvent();
    return OK;
}

U32 FT_GetStatus(void *h, U32 *rxBytes, U32 *txBytes, U32 *events)
{
    CHECK(h);
    pthread_mutex_lock(&lock);
    if (rxBytes) *rxBytes = rxCount;
    if (txBytes) *txBytes = 0;
    if (events) *events = rxCount ? EVENT_RXCHAR : 0;
    pthread_mutex_unlock(&lock);
    return OK;
}

U32 FT_GetQueueStatus(void *h, U32 *rxBytes) { return FT_GetStatus(h, rxBytes, 0, 0); }

U32 FT_Read(void *h, uint8_t *buffer, U32 n, U32 *read)
{
    CHECK(h);
    if (!buffer || !read) return INVALID_PARAMETER;
    pthread_mutex_lock(&lock);
    U32 k = n < rxCount ? n : rxCount;
    memcpy(buffer, rx, k);
    memmove(rx, rx + k, rxCount - k);
    rxCount -= k;
    pthread_mutex_unlock(&lock);
    *read = k;
    return OK;
}

U32 FT_CreateDeviceInfoList(U32 *count) { if (!count) return INVALID_PARAMETER; *count = 1; return OK; }

U32 FT_GetDeviceInfoDetail(U32 index, U32 *flags, U32 *type, U32 *id, U32 *locId, char *serial, char *description, void **handle)
{
    if (index != 0) return DEVICE_NOT_FOUND;
    if (flags) *flags = opened;
    if (type) *type = 0;
    if (id) *id = 0x04036001;
    if (locId) *locId = 0x11;
    if (serial) strcpy(serial, "STANDIN1");
    if (description) strcpy(description, "K-line cable (stand-in)");
    if (handle) *handle = opened ? HANDLE : 0;
    return OK;
}
