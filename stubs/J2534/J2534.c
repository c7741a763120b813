/* Stand-in for a vendor's SAE J2534 pass-through function library (the DLL an adapter's installer
 * registers under PassThruSupport.04.04), which cannot be had here. It exports the entry points
 * the pass-through driver binds, with the same arguments, and plays one adapter on whose CAN
 * channels a simulated control module answers: a request sent to the flow-control identifier of
 * a FLOW_CONTROL_FILTER is answered from the filter's pattern identifier, with the reply that the
 * table J2534Ecu.txt beside this library gives for the request ("request reply", hex payloads),
 * or the negative reply 7F <service> 11. Built as libJ2534.so by J2534.targets. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t U32;
enum { NOERROR = 0, ERR_NOT_SUPPORTED = 1, ERR_INVALID_CHANNEL_ID = 2, ERR_NULLPARAMETER = 4, ERR_INVALID_IOCTL_VALUE = 5,
       ERR_DEVICE_NOT_CONNECTED = 8, ERR_INVALID_MSG = 0x0A, ERR_EXCEEDED_LIMIT = 0x0C, ERR_BUFFER_EMPTY = 0x10,
       ERR_INVALID_FILTER_ID = 0x16, ERR_NO_FLOW_CONTROL = 0x17, ERR_INVALID_DEVICE_ID = 0x1A };
enum { CAN = 5, ISO15765 = 6, CAN_PS = 0x8004, ISO15765_PS = 0x8005 };
enum { FLOW_CONTROL_FILTER = 3, SET_CONFIG = 2, READ_VBATT = 3, CLEAR_TX_BUFFER = 7, CLEAR_RX_BUFFER = 8 };
enum { DEVICE = 1, MAX_CHANNELS = 8, MAX_FILTERS = 10, MAX_QUEUE = 32, MAX_ENTRIES = 256 };

typedef struct { U32 ProtocolID, RxStatus, TxFlags, Timestamp, DataSize, ExtraDataIndex; uint8_t Data[4128]; } PASSTHRU_MSG;
typedef struct { U32 used, type, request, reply; } filter;
typedef struct { int used; U32 protocol; filter filters[MAX_FILTERS]; PASSTHRU_MSG queue[MAX_QUEUE]; int count; } channel;

static int opened, entries;
static channel channels[MAX_CHANNELS];
static char *requests[MAX_ENTRIES], *replies[MAX_ENTRIES];
static char lastError[80] = "";
static U32 timestamp;

static U32 fail(U32 code, const char *text) { snprintf(lastError, sizeof lastError, "%s", text); return code; }

static void loadTable(void)
{
    Dl_info info; char path[4096], req[1024], rep[1024], line[2100];
    if (entries || !dladdr((void *)loadTable, &info) || !info.dli_fname) return;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, "J2534Ecu.txt");
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (entries < MAX_ENTRIES && fgets(line, sizeof line, f))
        if (line[0] != '#' && sscanf(line, "%1023s %1023s", req, rep) == 2) { requests[entries] = strdup(req); replies[entries++] = strdup(rep); }
    fclose(f);
}

static channel *getChannel(U32 id) { return id && id <= MAX_CHANNELS && channels[id - 1].used ? &channels[id - 1] : 0; }
static U32 canId(const uint8_t *d) { return (U32)d[0] << 24 | (U32)d[1] << 16 | (U32)d[2] << 8 | d[3]; }

/* The simulated control module's reply payload to a request payload. */
static U32 answer(const uint8_t *req, U32 len, uint8_t *reply)
{
    char hex[8257] = "";
    for (U32 i = 0; i < len && i < 4096; i++) sprintf(hex + 2 * i, "%02X", req[i]);
    for (int i = 0; i < entries; i++)
        if (strcasecmp(requests[i], hex) == 0) {
            U32 n = 0; unsigned b;
            for (const char *p = replies[i]; n < 4000 && sscanf(p, "%2x", &b) == 1; p += 2) reply[n++] = (uint8_t)b;
            return n;
        }
    reply[0] = 0x7F; reply[1] = req[0]; reply[2] = 0x11;
    return 3;
}

U32 PassThruOpen(const void *name, U32 *deviceId)
{
    if (!deviceId) return fail(ERR_NULLPARAMETER, "No device id");
    loadTable();
    opened = 1;
    *deviceId = DEVICE;
    return NOERROR;
}

U32 PassThruClose(U32 deviceId)
{
    if (deviceId != DEVICE || !opened) return fail(ERR_INVALID_DEVICE_ID, "Unknown device");
    memset(channels, 0, sizeof channels);
    opened = 0;
    return NOERROR;
}

U32 PassThruConnect(U32 deviceId, U32 protocolId, U32 flags, U32 baudrate, U32 *channelId)
{
    if (deviceId != DEVICE || !opened) return fail(ERR_DEVICE_NOT_CONNECTED, "Device not open");
    if (!channelId) return fail(ERR_NULLPARAMETER, "No channel id");
    for (int i = 0; i < MAX_CHANNELS; i++)
        if (!channels[i].used) { memset(&channels[i], 0, sizeof channels[i]); channels[i].used = 1; channels[i].protocol = protocolId; *channelId = (U32)i + 1; return NOERROR; }
    return fail(ERR_EXCEEDED_LIMIT, "No free channel");
}

U32 PassThruDisconnect(U32 channelId)
{
    channel *c = getChannel(channelId);
    if (!c) return fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
    c->used = 0;
    return NOERROR;
}

U32 PassThruStartMsgFilter(U32 channelId, U32 type, const PASSTHRU_MSG *mask, const PASSTHRU_MSG *pattern, const PASSTHRU_MSG *flow, U32 *filterId)
{
    channel *c = getChannel(channelId);
    if (!c) return fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
    if (!mask || !pattern || !filterId) return fail(ERR_NULLPARAMETER, "No filter message");
    for (int i = 0; i < MAX_FILTERS; i++)
        if (!c->filters[i].used) {
            filter *f = &c->filters[i];
            f->used = 1; f->type = type;
            f->reply = pattern->DataSize >= 4 ? canId(pattern->Data) : 0;
            f->request = type == FLOW_CONTROL_FILTER && flow && flow->DataSize >= 4 ? canId(flow->Data) : 0;
            *filterId = (U32)i + 1;
            return NOERROR;
        }
    return fail(ERR_EXCEEDED_LIMIT, "No free filter");
}

U32 PassThruStopMsgFilter(U32 channelId, U32 filterId)
{
    channel *c = getChannel(channelId);
    if (!c) return fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
    if (!filterId || filterId > MAX_FILTERS || !c->filters[filterId - 1].used) return fail(ERR_INVALID_FILTER_ID, "Unknown filter");
    c->filters[filterId - 1].used = 0;
    return NOERROR;
}

U32 PassThruWriteMsgs(U32 channelId, const PASSTHRU_MSG *msgs, U32 *count, U32 timeout)
{
    channel *c = getChannel(channelId);
    if (!c) return fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
    if (!msgs || !count) return fail(ERR_NULLPARAMETER, "No message");
    int isCan = c->protocol == CAN || c->protocol == ISO15765 || c->protocol == CAN_PS || c->protocol == ISO15765_PS;
    for (U32 m = 0; m < *count; m++) {
        const PASSTHRU_MSG *msg = &msgs[m];
        if (!isCan) continue;
        if (msg->DataSize < 5 || msg->DataSize > 4128) return fail(ERR_INVALID_MSG, "Message shorter than its CAN identifier");
        filter *f = 0;
        for (int i = 0; i < MAX_FILTERS; i++)
            if (c->filters[i].used && c->filters[i].type == FLOW_CONTROL_FILTER && c->filters[i].request == canId(msg->Data)) f = &c->filters[i];
        if (!f) return fail(ERR_NO_FLOW_CONTROL, "No flow control filter for the identifier");
        if (c->count == MAX_QUEUE) continue;
        PASSTHRU_MSG *reply = &c->queue[c->count++];
        memset(reply, 0, sizeof *reply);
        reply->ProtocolID = c->protocol; reply->Timestamp = timestamp += 1000;
        reply->Data[0] = f->reply >> 24; reply->Data[1] = f->reply >> 16; reply->Data[2] = f->reply >> 8; reply->Data[3] = f->reply;
        reply->DataSize = 4 + answer(msg->Data + 4, msg->DataSize - 4, reply->Data + 4);
    }
    return NOERROR;
}

U32 PassThruReadMsgs(U32 channelId, PASSTHRU_MSG *msgs, U32 *count, U32 timeout)
{
    channel *c = getChannel(channelId);
    if (!c) return fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
    if (!msgs || !count) return fail(ERR_NULLPARAMETER, "No message buffer");
    U32 n = 0;
    while (n < *count && c->count > 0) {
        msgs[n++] = c->queue[0];
        memmove(c->queue, c->queue + 1, sizeof(PASSTHRU_MSG) * (size_t)--c->count);
    }
    *count = n;
    return n ? NOERROR : fail(ERR_BUFFER_EMPTY, "No message received");
}

U32 PassThruStartPeriodicMsg(U32 channelId, const PASSTHRU_MSG *msg, U32 *msgId, U32 interval)
{
    if (!getChannel(channelId)) return fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
    if (!msg || !msgId) return fail(ERR_NULLPARAMETER, "No message");
    *msgId = 1;
    return NOERROR;
}

U32 PassThruStopPeriodicMsg(U32 channelId, U32 msgId) { return getChannel(channelId) ? NOERROR : fail(ERR_INVALID_CHANNEL_ID, "Unknown channel"); }
U32 PassThruSetProgrammingVoltage(U32 deviceId, U32 pin, U32 voltage) { return deviceId == DEVICE ? NOERROR : fail(ERR_INVALID_DEVICE_ID, "Unknown device"); }

U32 PassThruReadVersion(U32 deviceId, char *firmware, char *dll, char *api)
{
    if (deviceId != DEVICE || !opened) return fail(ERR_INVALID_DEVICE_ID, "Unknown device");
    if (firmware) strcpy(firmware, "StandIn 1.0");
    if (dll) strcpy(dll, "libJ2534 stand-in 1.0");
    if (api) strcpy(api, "04.04");
    return NOERROR;
}

U32 PassThruGetLastError(char *description)
{
    if (!description) return ERR_NULLPARAMETER;
    strcpy(description, lastError);
    return NOERROR;
}

/* READ_VBATT on the device answers 12.6 V; the configuration and buffer controls of a channel
 * are accepted. */
U32 PassThruIoctl(U32 id, U32 ioctlId, void *input, void *output)
{
    switch (ioctlId) {
    case READ_VBATT:
        if (id != DEVICE || !opened) return fail(ERR_INVALID_DEVICE_ID, "Unknown device");
        if (!output) return fail(ERR_NULLPARAMETER, "No output");
        *(U32 *)output = 12600;
        return NOERROR;
    case SET_CONFIG:
        if (!input) return fail(ERR_NULLPARAMETER, "No configuration");
        /* fall through */
    case CLEAR_TX_BUFFER:
        return getChannel(id) ? NOERROR : fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
    case CLEAR_RX_BUFFER:
        if (!getChannel(id)) return fail(ERR_INVALID_CHANNEL_ID, "Unknown channel");
        getChannel(id)->count = 0;
        return NOERROR;
    default:
        return fail(ERR_INVALID_IOCTL_VALUE, "I/O control not supported");
    }
}
