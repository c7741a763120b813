/*
 * Stand-in for ProgramingProcessControl.dll, the maker's native ECU programming (flash) engine
 * that BaseSentences' PPFControl drives. Built as libProgramingProcessControl.so, which Mono
 * loads for "ProgramingProcessControl.dll". The original process-file format is not available,
 * so this runs a plain text form of a programming process (".00" file, "#" starts a comment):
 *
 *   COM=ECUName;BusType;DiagnosticType;PIN;Baudrate;ECUAddress hex;TesterAddress hex;
 *       FunctionAddress hex;P2;P2Star;P3Min;FunctionalRequestType;TesterPresentTime
 *   DOP=Name;Type (1 decimal,2 bool,3 ASCII,4 BCD,5 hex);Value;Description
 *   MODULE=ID;Necessary (0/1);Description      a data file the step supplies (".01", ".02"...)
 *   SESSION=Session hex                         10 xx
 *   SECURITY=Level hex;AlgorithmNumber          27 level, key from the callback, 27 level+1 key
 *   DOWNLOAD=Module ID;Block size               34, 36 per block (progress reported), 37
 *   WRITE=Did hex;DOP name                      2E did with the DOP's value
 *   REQUEST=hex                                 any request that must be answered positively
 *
 * Steps run in file order through the request callback; the first one not answered positively
 * stops the run with the matching error code.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAXN 32
#define BUF 4095

typedef struct {
    char ECUName[128];
    unsigned int BusType, DiagnosticType, PIN, Baudrate, ECUAddress, TesterAddress, FunctionAddress,
        P2Time, P2StarTime, P3MinTime, FunctionalRequestType, TesterPresentTime;
    unsigned char TestPresentMessage[8];
    unsigned int TestPresentMessageSize;
} COMMUNICATEPARAM;

typedef struct {
    char Name[128];
    unsigned int Type;
    char Value[512];
    char Description[512];
} DOP;

typedef struct {
    unsigned int ModuleID;
    int NecessarilyDownLoad;
    char Path[512];
    char Description[512];
} MODULETYPE;

typedef void (*RequestFn)(int mode, unsigned char *req, unsigned int reqLen, unsigned char *resp, unsigned int *respLen, int *status);
typedef int (*KeyFn)(unsigned char *seed, unsigned short seedSize, unsigned char *key, unsigned short *keySize, unsigned short algorithm);
typedef void (*ProgressFn)(unsigned int sum, unsigned int done);
typedef void (*OutputFn)(int level, const char *info, const char *description);
typedef int (*IoCtrlFn)(int flag, unsigned int value);

typedef struct {
    char kind[16];
    char a[128], b[128];
} StepLine;

typedef struct {
    COMMUNICATEPARAM com;
    DOP dops[MAXN];
    MODULETYPE modules[MAXN];
    StepLine steps[MAXN * 4];
    unsigned int nDops, nModules, nSteps;
    RequestFn request;
    KeyFn key;
    ProgressFn progress;
    OutputFn output;
    IoCtrlFn ioctrl;
    volatile int stop;
} Handle;

enum { POSITIVE = 1 };
enum { ERR_PPFNOTEXIST = 0x1001, ERR_PPFCONFIG = 0x1005, ERR_PPFHANDLE = 0x1006, ERR_MODULEIDISNOTEXIST = 0x1008,
       ERR_DOPNAMENOTEXIST = 0x1009, ERR_CALLBACKFLAGINVALID = 0x100A, ERR_MISSINGMOUDULEDATA = 0x100C,
       ERR_MISSINGCALLBACK = 0x100D, ERR_DSCSERVICE = 0x100E, ERR_SECURITYACCESS = 0x100F, ERR_COMPUTESA = 0x1010,
       ERR_REQUEST = 0x1012, ERR_USERDEFINE = 0x1015, ERR_REQUESTDOWNLOAD = 0x1016, ERR_TRANSFERDATA = 0x1017,
       ERR_REQUESTTRANSFEREXIT = 0x1018, ERR_MODULEFILENOTEXIST = 0x101B };

static int fields(char *line, char **out, int max)
{
    int n = 0;
    char *p = line;
    while (n < max) {
        out[n++] = p;
        p = strchr(p, ';');
        if (!p)
            break;
        *p++ = 0;
    }
    return n;
}

static unsigned int hex(const char *s) { return (unsigned int)strtoul(s, NULL, 16); }

static void copy(char *to, const char *from, size_t size)
{
    strncpy(to, from, size - 1);
    to[size - 1] = 0;
}

static int parse(Handle *h, FILE *file)
{
    char line[1024];
    char *f[16];
    while (fgets(line, sizeof line, file)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || line[0] == 0)
            continue;
        char *value = strchr(line, '=');
        if (!value)
            return ERR_PPFCONFIG;
        *value++ = 0;
        int n = fields(value, f, 16);
        if (!strcmp(line, "COM") && n >= 13) {
            COMMUNICATEPARAM *c = &h->com;
            copy(c->ECUName, f[0], sizeof c->ECUName);
            c->BusType = (unsigned int)atoi(f[1]);
            c->DiagnosticType = (unsigned int)atoi(f[2]);
            c->PIN = (unsigned int)atoi(f[3]);
            c->Baudrate = (unsigned int)atoi(f[4]);
            c->ECUAddress = hex(f[5]);
            c->TesterAddress = hex(f[6]);
            c->FunctionAddress = hex(f[7]);
            c->P2Time = (unsigned int)atoi(f[8]);
            c->P2StarTime = (unsigned int)atoi(f[9]);
            c->P3MinTime = (unsigned int)atoi(f[10]);
            c->FunctionalRequestType = (unsigned int)atoi(f[11]);
            c->TesterPresentTime = (unsigned int)atoi(f[12]);
        } else if (!strcmp(line, "DOP") && n >= 4 && h->nDops < MAXN) {
            DOP *d = &h->dops[h->nDops++];
            copy(d->Name, f[0], sizeof d->Name);
            d->Type = (unsigned int)atoi(f[1]);
            copy(d->Value, f[2], sizeof d->Value);
            copy(d->Description, f[3], sizeof d->Description);
        } else if (!strcmp(line, "MODULE") && n >= 3 && h->nModules < MAXN) {
            MODULETYPE *m = &h->modules[h->nModules++];
            m->ModuleID = (unsigned int)atoi(f[0]);
            m->NecessarilyDownLoad = atoi(f[1]);
            copy(m->Description, f[2], sizeof m->Description);
        } else if ((!strcmp(line, "SESSION") || !strcmp(line, "SECURITY") || !strcmp(line, "DOWNLOAD") ||
                    !strcmp(line, "WRITE") || !strcmp(line, "REQUEST")) && h->nSteps < MAXN * 4) {
            StepLine *s = &h->steps[h->nSteps++];
            copy(s->kind, line, sizeof s->kind);
            copy(s->a, f[0], sizeof s->a);
            copy(s->b, n > 1 ? f[1] : "", sizeof s->b);
        } else {
            return ERR_PPFCONFIG;
        }
    }
    return 0;
}

unsigned int OpenProgramingHandle(const char *path, const char *xsd, unsigned int *dops, unsigned int *modules, Handle **handle)
{
    (void)xsd;
    FILE *file = fopen(path, "r");
    if (!file)
        return ERR_PPFNOTEXIST;
    Handle *h = calloc(1, sizeof(Handle));
    unsigned int error = (unsigned int)parse(h, file);
    fclose(file);
    if (error) {
        free(h);
        return error;
    }
    *dops = h->nDops;
    *modules = h->nModules;
    *handle = h;
    return 0;
}

unsigned int CloseProgramingHandle(Handle *h)
{
    free(h);
    return 0;
}

unsigned int GetCommunicationParameter(Handle *h, COMMUNICATEPARAM *out)
{
    if (!h)
        return ERR_PPFHANDLE;
    *out = h->com;
    return 0;
}

unsigned int GetModules(Handle *h, MODULETYPE *out, unsigned int *n)
{
    if (!h)
        return ERR_PPFHANDLE;
    if (*n > h->nModules)
        *n = h->nModules;
    memcpy(out, h->modules, *n * sizeof(MODULETYPE));
    return 0;
}

unsigned int GetDOPs(Handle *h, DOP *out, unsigned int *n)
{
    if (!h)
        return ERR_PPFHANDLE;
    if (*n > h->nDops)
        *n = h->nDops;
    memcpy(out, h->dops, *n * sizeof(DOP));
    return 0;
}

static MODULETYPE *module(Handle *h, unsigned int id)
{
    unsigned int i;
    for (i = 0; i < h->nModules; i++)
        if (h->modules[i].ModuleID == id)
            return &h->modules[i];
    return NULL;
}

static DOP *dop(Handle *h, const char *name)
{
    unsigned int i;
    for (i = 0; i < h->nDops; i++)
        if (!strcmp(h->dops[i].Name, name))
            return &h->dops[i];
    return NULL;
}

unsigned int GetModule(Handle *h, unsigned int id, MODULETYPE *out)
{
    if (!h)
        return ERR_PPFHANDLE;
    MODULETYPE *m = module(h, id);
    if (!m)
        return ERR_MODULEIDISNOTEXIST;
    *out = *m;
    return 0;
}

unsigned int GetDOP(Handle *h, const char *name, DOP *out)
{
    if (!h)
        return ERR_PPFHANDLE;
    DOP *d = dop(h, name);
    if (!d)
        return ERR_DOPNAMENOTEXIST;
    *out = *d;
    return 0;
}

unsigned int SetDOP(Handle *h, DOP *in)
{
    if (!h)
        return ERR_PPFHANDLE;
    DOP *d = dop(h, in->Name);
    if (!d)
        return ERR_DOPNAMENOTEXIST;
    copy(d->Value, in->Value, sizeof d->Value);
    return 0;
}

unsigned int SetModule(Handle *h, MODULETYPE *in)
{
    if (!h)
        return ERR_PPFHANDLE;
    MODULETYPE *m = module(h, in->ModuleID);
    if (!m)
        return ERR_MODULEIDISNOTEXIST;
    FILE *file = fopen(in->Path, "rb");
    if (!file)
        return ERR_MODULEFILENOTEXIST;
    fclose(file);
    copy(m->Path, in->Path, sizeof m->Path);
    return 0;
}

unsigned int SetCallback(Handle *h, int flag, void *fn)
{
    if (!h)
        return ERR_PPFHANDLE;
    switch (flag) {
    case 1: h->request = (RequestFn)fn; break;
    case 2: h->ioctrl = (IoCtrlFn)fn; break;
    case 3: h->key = (KeyFn)fn; break;
    case 4: h->output = (OutputFn)fn; break;
    case 5: h->progress = (ProgressFn)fn; break;
    default: return ERR_CALLBACKFLAGINVALID;
    }
    return 0;
}

static unsigned char response[BUF];
static unsigned int responseLength;

/* Sends the request; true when the ECU answers positively. */
static int send(Handle *h, unsigned char *req, unsigned int length)
{
    unsigned char copyOfRequest[BUF];
    int status = 0;
    memcpy(copyOfRequest, req, length);
    responseLength = 0;
    h->request(1, copyOfRequest, length, response, &responseLength, &status);
    return status == POSITIVE && responseLength > 0 && response[0] == (unsigned char)(req[0] + 0x40);
}

static unsigned int hexBytes(const char *s, unsigned char *out)
{
    unsigned int n = 0;
    while (s[0] && s[1] && n < BUF) {
        char pair[3] = { s[0], s[1], 0 };
        out[n++] = (unsigned char)strtoul(pair, NULL, 16);
        s += 2;
    }
    return n;
}

static unsigned int download(Handle *h, StepLine *s)
{
    unsigned char req[BUF];
    MODULETYPE *m = module(h, (unsigned int)atoi(s->a));
    unsigned int block = (unsigned int)atoi(s->b), done = 0, size;
    if (!m)
        return ERR_MODULEIDISNOTEXIST;
    if (!m->Path[0])
        return m->NecessarilyDownLoad ? ERR_MISSINGMOUDULEDATA : 0;
    FILE *file = fopen(m->Path, "rb");
    if (!file)
        return ERR_MODULEFILENOTEXIST;
    fseek(file, 0, SEEK_END);
    size = (unsigned int)ftell(file);
    fseek(file, 0, SEEK_SET);
    if (block == 0 || block > BUF - 2)
        block = 256;
    /* 34: no compression, 4-byte address (the module ID) and 4-byte size */
    unsigned char start[] = { 0x34, 0x00, 0x44, 0, 0, 0, (unsigned char)m->ModuleID,
                              (unsigned char)(size >> 24), (unsigned char)(size >> 16), (unsigned char)(size >> 8), (unsigned char)size };
    if (!send(h, start, sizeof start)) {
        fclose(file);
        return ERR_REQUESTDOWNLOAD;
    }
    unsigned char counter = 1;
    while (done < size) {
        if (h->stop) {
            fclose(file);
            return ERR_USERDEFINE;
        }
        unsigned int n = (unsigned int)fread(req + 2, 1, block, file);
        req[0] = 0x36;
        req[1] = counter++;
        if (!send(h, req, n + 2)) {
            fclose(file);
            return ERR_TRANSFERDATA;
        }
        done += n;
        if (h->progress)
            h->progress(size, done);
    }
    fclose(file);
    unsigned char exit[] = { 0x37 };
    return send(h, exit, 1) ? 0 : ERR_REQUESTTRANSFEREXIT;
}

static unsigned int runStep(Handle *h, StepLine *s)
{
    unsigned char req[BUF];
    unsigned int n;
    if (!strcmp(s->kind, "SESSION")) {
        req[0] = 0x10;
        req[1] = (unsigned char)hex(s->a);
        return send(h, req, 2) ? 0 : ERR_DSCSERVICE;
    }
    if (!strcmp(s->kind, "SECURITY")) {
        unsigned char level = (unsigned char)hex(s->a), key[BUF];
        unsigned short keySize = 4;
        req[0] = 0x27;
        req[1] = level;
        if (!send(h, req, 2) || responseLength < 3)
            return ERR_SECURITYACCESS;
        memset(key, 0, sizeof key);
        if (!h->key || !h->key(response + 2, (unsigned short)(responseLength - 2), key, &keySize, (unsigned short)atoi(s->b)))
            return ERR_COMPUTESA;
        req[1] = (unsigned char)(level + 1);
        memcpy(req + 2, key, keySize);
        return send(h, req, 2u + keySize) ? 0 : ERR_SECURITYACCESS;
    }
    if (!strcmp(s->kind, "DOWNLOAD"))
        return download(h, s);
    if (!strcmp(s->kind, "WRITE")) {
        DOP *d = dop(h, s->b);
        unsigned int did = hex(s->a);
        if (!d)
            return ERR_DOPNAMENOTEXIST;
        req[0] = 0x2E;
        req[1] = (unsigned char)(did >> 8);
        req[2] = (unsigned char)did;
        if (d->Type == 3) {
            n = (unsigned int)strlen(d->Value);
            memcpy(req + 3, d->Value, n);
        } else {
            n = hexBytes(d->Value, req + 3);
        }
        return send(h, req, 3 + n) ? 0 : ERR_REQUEST;
    }
    n = hexBytes(s->a, req);
    return n > 0 && send(h, req, n) ? 0 : ERR_REQUEST;
}

unsigned int Start(Handle *h)
{
    unsigned int i, error = 0;
    if (!h)
        return ERR_PPFHANDLE;
    if (!h->request)
        return ERR_MISSINGCALLBACK;
    h->stop = 0;
    for (i = 0; i < h->nSteps && !error; i++) {
        if (h->stop)
            return ERR_USERDEFINE;
        if (h->output)
            h->output(1, h->steps[i].kind, h->steps[i].a);
        error = runStep(h, &h->steps[i]);
    }
    return error;
}

unsigned int Stop(Handle *h)
{
    if (!h)
        return ERR_PPFHANDLE;
    h->stop = 1;
    return 0;
}
