/* Stand-in for a vendor's D-PDU API library (ISO 22900-2 MVCI), the native DLL that a
 * pdu_api_root.xml root file names, which cannot be had here. It exports the entry points the
 * D-PDU API driver binds, with the same arguments, and plays one VCI module ("StandInVCI") with
 * logical links to a simulated control module: a ComPrimitive's request is answered from the
 * table PduApiEcu.txt beside this library (lines "request reply", hex), an unknown request with
 * the negative reply 7F <service> 11. Built as libPduApi.so by PduApi.targets. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t U32;

enum {
    NOERROR = 0, ERR_FCT_FAILED = 1, ERR_PDUAPI_NOT_CONSTRUCTED = 0x20, ERR_CLL_NOT_CONNECTED = 0x40,
    ERR_INVALID_PARAMETERS = 0x50, ERR_INVALID_HANDLE = 0x60, ERR_EVENT_QUEUE_EMPTY = 0x71,
    ERR_CLL_CONNECTED = 0x84, ERR_MODULE_NOT_CONNECTED = 0xA8
};
enum { IT_IO_UNUM32 = 0x1000, IT_RESULT = 0x1300, IT_STATUS = 0x1301, IT_MODULE_ID = 0x1600 };
enum { COPST_FINISHED = 0x8012, CLLST_OFFLINE = 0x8050, CLLST_ONLINE = 0x8051, MODST_AVAIL = 0x8063 };
enum { MODULE = 1, MAX_LINKS = 16, MAX_ENTRIES = 256 };

typedef struct { U32 NumFlagBytes; uint8_t *pFlagData; } FLAG_DATA;
typedef struct { U32 ItemType; U32 NumEntries; void *pModuleData; } MODULE_ITEM;
typedef struct { U32 ModuleTypeId; U32 hMod; char *pVendorModuleName; char *pVendorAdditionalInfo; U32 ModuleStatus; } MODULE_DATA;
typedef struct { U32 ItemType; U32 hCop; void *pCoPTag; U32 Timestamp; void *pData; } EVENT_ITEM;
typedef struct {
    FLAG_DATA RxFlag; U32 UniqueRespIdentifier; U32 AcceptanceId; FLAG_DATA TimestampFlags;
    U32 TxMsgDoneTimestamp; U32 StartMsgTimestamp; void *pExtraInfo; U32 NumDataBytes; uint8_t *pDataBytes;
} RESULT_DATA;
typedef struct { U32 ItemType; void *pData; } DATA_ITEM;
typedef struct { U32 BusTypeId; U32 ProtocolId; U32 NumPinData; void *pDLCPinData; } RSC_DATA;
typedef struct { U32 Time; int32_t NumSendCycles; int32_t NumReceiveCycles; } COP_CTRL_HEAD;
typedef struct {
    U32 MVCI_Part1StandardVersion, MVCI_Part2StandardVersion, HwSerialNumber; char HwName[64];
    U32 HwVersion, HwDate, HwInterface; char FwName[64]; U32 FwVersion, FwDate;
    char VendorName[64]; char PDUApiSwName[64]; U32 PDUApiSwVersion, PDUApiSwDate;
} VERSION_DATA;

typedef struct event { struct event *next; U32 type, hCop, len; uint8_t data[]; } event;
typedef struct { int used, connected; event *head, *tail; } link;

static int constructed, moduleConnected;
static link links[MAX_LINKS];
static U32 lastCop, timestamp;
static char *requests[MAX_ENTRIES], *replies[MAX_ENTRIES];
static int entries;
static char objectNames[MAX_ENTRIES][64];
static int objects;

static void loadTable(void)
{
    Dl_info info; char path[4096], req[1024], rep[1024], line[2100];
    if (!dladdr((void *)loadTable, &info) || !info.dli_fname) return;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    snprintf(slash ? slash + 1 : path, sizeof path - (slash ? (size_t)(slash + 1 - path) : 0), "PduApiEcu.txt");
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (entries < MAX_ENTRIES && fgets(line, sizeof line, f))
        if (line[0] != '#' && sscanf(line, "%1023s %1023s", req, rep) == 2) {
            requests[entries] = strdup(req); replies[entries++] = strdup(rep);
        }
    fclose(f);
}

static link *getLink(U32 hMod, U32 hCLL)
{
    if (hMod != MODULE || hCLL == 0 || hCLL > MAX_LINKS || !links[hCLL - 1].used) return 0;
    return &links[hCLL - 1];
}

static void queue(link *l, U32 type, U32 hCop, const uint8_t *data, U32 len)
{
    event *e = calloc(1, sizeof(event) + len);
    e->type = type; e->hCop = hCop; e->len = len;
    if (len) memcpy(e->data, data, len);
    if (l->tail) l->tail->next = e; else l->head = e;
    l->tail = e;
}

static void clearLink(link *l)
{
    while (l->head) { event *e = l->head; l->head = e->next; free(e); }
    memset(l, 0, sizeof *l);
}

/* The simulated control module's reply to a request. */
static U32 answer(const uint8_t *req, U32 len, uint8_t *reply)
{
    char hex[2 * 4096 + 1] = "";
    for (U32 i = 0; i < len && i < 4096; i++) sprintf(hex + 2 * i, "%02X", req[i]);
    for (int i = 0; i < entries; i++)
        if (strcasecmp(requests[i], hex) == 0) {
            U32 n = 0; unsigned b;
            for (const char *p = replies[i]; n < 4096 && sscanf(p, "%2x", &b) == 1; p += 2) reply[n++] = (uint8_t)b;
            return n;
        }
    reply[0] = 0x7F; reply[1] = req[0]; reply[2] = 0x11;
    return 3;
}

U32 PDUConstruct(const char *option, void *tag)
{
    if (!constructed) { loadTable(); constructed = 1; }
    return NOERROR;
}

U32 PDUDestruct(void)
{
    for (int i = 0; i < MAX_LINKS; i++) clearLink(&links[i]);
    for (int i = 0; i < entries; i++) { free(requests[i]); free(replies[i]); }
    entries = 0; constructed = 0; moduleConnected = 0;
    return NOERROR;
}

U32 PDUGetModuleIds(void **list)
{
    static const char name[] = "StandInVCI", extra[] = "USB";
    if (!constructed) return ERR_PDUAPI_NOT_CONSTRUCTED;
    char *block = calloc(1, sizeof(MODULE_ITEM) + sizeof(MODULE_DATA) + sizeof name + sizeof extra);
    MODULE_ITEM *item = (MODULE_ITEM *)block;
    MODULE_DATA *data = (MODULE_DATA *)(block + sizeof(MODULE_ITEM));
    char *strings = block + sizeof(MODULE_ITEM) + sizeof(MODULE_DATA);
    item->ItemType = IT_MODULE_ID; item->NumEntries = 1; item->pModuleData = data;
    data->ModuleTypeId = 1; data->hMod = MODULE; data->ModuleStatus = MODST_AVAIL;
    data->pVendorModuleName = strcpy(strings, name);
    data->pVendorAdditionalInfo = strcpy(strings + sizeof name, extra);
    *list = item;
    return NOERROR;
}

U32 PDUDestroyItem(void *item) { free(item); return NOERROR; }

U32 PDUModuleConnect(U32 hMod)
{
    if (!constructed) return ERR_PDUAPI_NOT_CONSTRUCTED;
    if (hMod != MODULE) return ERR_INVALID_HANDLE;
    moduleConnected = 1;
    return NOERROR;
}

U32 PDUModuleDisconnect(U32 hMod)
{
    if (hMod != MODULE) return ERR_INVALID_HANDLE;
    for (int i = 0; i < MAX_LINKS; i++) clearLink(&links[i]);
    moduleConnected = 0;
    return NOERROR;
}

U32 PDUGetVersion(U32 hMod, VERSION_DATA *v)
{
    if (hMod != MODULE || !v) return ERR_INVALID_HANDLE;
    memset(v, 0, sizeof *v);
    v->MVCI_Part1StandardVersion = v->MVCI_Part2StandardVersion = 0x03000000;
    v->HwSerialNumber = 4711; v->HwVersion = v->FwVersion = v->PDUApiSwVersion = 0x01000000;
    strcpy(v->HwName, "StandInVCI"); strcpy(v->FwName, "StandInFirmware");
    strcpy(v->VendorName, "StandIn"); strcpy(v->PDUApiSwName, "PduApi stand-in");
    return NOERROR;
}

/* Object ids are handed out by name; an empty name is no object. */
U32 PDUGetObjectId(U32 type, const char *shortName, U32 *id)
{
    if (!shortName || !*shortName || !id) return ERR_INVALID_PARAMETERS;
    for (int i = 0; i < objects; i++)
        if (strcmp(objectNames[i], shortName) == 0) { *id = (U32)i + 1; return NOERROR; }
    if (objects == MAX_ENTRIES) return ERR_FCT_FAILED;
    snprintf(objectNames[objects], 64, "%s", shortName);
    *id = (U32)++objects;
    return NOERROR;
}

U32 PDUCreateComLogicalLink(U32 hMod, RSC_DATA *rsc, U32 resourceId, void *tag, U32 *hCLL, FLAG_DATA *flags)
{
    if (hMod != MODULE) return ERR_INVALID_HANDLE;
    if (!moduleConnected) return ERR_MODULE_NOT_CONNECTED;
    if (!rsc || !rsc->BusTypeId || !rsc->ProtocolId || !hCLL) return ERR_INVALID_PARAMETERS;
    for (int i = 0; i < MAX_LINKS; i++)
        if (!links[i].used) { links[i].used = 1; *hCLL = (U32)i + 1; return NOERROR; }
    return ERR_FCT_FAILED;
}

U32 PDUDestroyComLogicalLink(U32 hMod, U32 hCLL)
{
    link *l = getLink(hMod, hCLL);
    if (!l) return ERR_INVALID_HANDLE;
    clearLink(l);
    return NOERROR;
}

U32 PDUConnect(U32 hMod, U32 hCLL)
{
    link *l = getLink(hMod, hCLL);
    if (!l) return ERR_INVALID_HANDLE;
    if (l->connected) return ERR_CLL_CONNECTED;
    l->connected = 1;
    return NOERROR;
}

U32 PDUDisconnect(U32 hMod, U32 hCLL)
{
    link *l = getLink(hMod, hCLL);
    if (!l) return ERR_INVALID_HANDLE;
    if (!l->connected) return ERR_CLL_NOT_CONNECTED;
    l->connected = 0;
    return NOERROR;
}

U32 PDUGetStatus(U32 hMod, U32 hCLL, U32 hCop, U32 *status, U32 *time, U32 *extra)
{
    if (hMod != MODULE || !status) return ERR_INVALID_HANDLE;
    if (hCLL == 0xFFFFFFFF) { *status = MODST_AVAIL; return NOERROR; }
    link *l = getLink(hMod, hCLL);
    if (!l) return ERR_INVALID_HANDLE;
    *status = hCop == 0xFFFFFFFF ? (l->connected ? CLLST_ONLINE : CLLST_OFFLINE) : COPST_FINISHED;
    if (time) *time = timestamp;
    if (extra) *extra = 0;
    return NOERROR;
}

U32 PDUSetComParam(U32 hMod, U32 hCLL, void *param) { return getLink(hMod, hCLL) && param ? NOERROR : ERR_INVALID_HANDLE; }
U32 PDUGetComParam(U32 hMod, U32 hCLL, U32 id, void **param) { return ERR_FCT_FAILED; }
U32 PDUSetUniqueRespIdTable(U32 hMod, U32 hCLL, void *table) { return getLink(hMod, hCLL) && table ? NOERROR : ERR_INVALID_HANDLE; }
U32 PDUGetUniqueRespIdTable(U32 hMod, U32 hCLL, void **table) { return ERR_FCT_FAILED; }

/* Sends the request on the link; the reply (when receive cycles are asked for) and the
 * ComPrimitive's end go to the link's event queue. */
U32 PDUStartComPrimitive(U32 hMod, U32 hCLL, U32 copType, U32 size, const uint8_t *data, const COP_CTRL_HEAD *ctrl, void *tag, U32 *hCop)
{
    static uint8_t reply[4096];
    link *l = getLink(hMod, hCLL);
    if (!l) return ERR_INVALID_HANDLE;
    if (!l->connected) return ERR_CLL_NOT_CONNECTED;
    if (!hCop || (size && !data)) return ERR_INVALID_PARAMETERS;
    *hCop = ++lastCop;
    timestamp += 10;
    if (size && ctrl && ctrl->NumReceiveCycles != 0)
        queue(l, IT_RESULT, *hCop, reply, answer(data, size, reply));
    U32 finished = COPST_FINISHED;
    queue(l, IT_STATUS, *hCop, (uint8_t *)&finished, sizeof finished);
    return NOERROR;
}

U32 PDUCancelComPrimitive(U32 hMod, U32 hCLL, U32 hCop) { return getLink(hMod, hCLL) ? NOERROR : ERR_INVALID_HANDLE; }

U32 PDUGetEventItem(U32 hMod, U32 hCLL, void **item)
{
    link *l = getLink(hMod, hCLL);
    if (!l || !item) return ERR_INVALID_HANDLE;
    event *e = l->head;
    if (!e) return ERR_EVENT_QUEUE_EMPTY;
    if (!(l->head = e->next)) l->tail = 0;
    char *block = calloc(1, sizeof(EVENT_ITEM) + sizeof(RESULT_DATA) + e->len);
    EVENT_ITEM *ev = (EVENT_ITEM *)block;
    ev->ItemType = e->type; ev->hCop = e->hCop; ev->Timestamp = timestamp;
    if (e->type == IT_RESULT) {
        RESULT_DATA *r = (RESULT_DATA *)(block + sizeof(EVENT_ITEM));
        r->NumDataBytes = e->len;
        r->pDataBytes = memcpy(block + sizeof(EVENT_ITEM) + sizeof(RESULT_DATA), e->data, e->len);
        ev->pData = r;
    } else
        ev->pData = memcpy(block + sizeof(EVENT_ITEM), e->data, e->len);
    free(e);
    *item = ev;
    return NOERROR;
}

/* I/O controls: reading the battery voltage answers 12.6 V; the others are accepted. */
U32 PDUIoCtl(U32 hMod, U32 hCLL, U32 command, void *in, void **out)
{
    U32 vbatt;
    if (hMod != MODULE) return ERR_INVALID_HANDLE;
    if (out) *out = 0;
    if (out && PDUGetObjectId(0, "PDU_IOCTL_READ_VBATT", &vbatt) == NOERROR && command == vbatt) {
        DATA_ITEM *item = calloc(1, sizeof(DATA_ITEM) + sizeof(U32));
        item->ItemType = IT_IO_UNUM32;
        item->pData = (char *)item + sizeof(DATA_ITEM);
        *(U32 *)item->pData = 12600;
        *out = item;
    }
    return NOERROR;
}

U32 PDUGetTimestamp(U32 hMod, U32 *time) { if (hMod != MODULE || !time) return ERR_INVALID_HANDLE; *time = timestamp; return NOERROR; }
U32 PDUGetLastError(U32 hMod, U32 hCLL, U32 *code, U32 *hCop, U32 *time, U32 *extra) { if (code) *code = 0; return NOERROR; }
U32 PDUGetResourceIds(U32 hMod, void *rsc, void **list) { return ERR_FCT_FAILED; }
U32 PDUGetResourceStatus(void *status) { return ERR_FCT_FAILED; }
U32 PDUGetConflictingResources(U32 id, void *modules, void **conflicts) { return ERR_FCT_FAILED; }
U32 PDULockResource(U32 hMod, U32 hCLL, U32 mask) { return getLink(hMod, hCLL) ? NOERROR : ERR_INVALID_HANDLE; }
U32 PDUUnlockResource(U32 hMod, U32 hCLL, U32 mask) { return getLink(hMod, hCLL) ? NOERROR : ERR_INVALID_HANDLE; }
U32 PDURegisterEventCallback(U32 hMod, U32 hCLL, void *callback) { return NOERROR; }
