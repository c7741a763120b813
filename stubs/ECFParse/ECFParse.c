/*
 * Stand-in for ECFParse.dll, the maker's native parser of ECU configuration (ECS, ".95") files
 * that SYRINEX.ProcessEcuConfiguration's ECFControl calls. Built as libECFParse.so, which Mono
 * loads for "ECFParse.dll". The original file format is not available, so this reads a plain text
 * form of the same content, one entry per line ("#" starts a comment):
 *
 *   ECU=Name;AppProtocol(1=14229,2=14230);PhysProtocol;Baudrate;RequestID hex;ResponseID hex;
 *       P2;P2Star;S3;SecurityLevel hex;AlgorithmNumber hex;ECUIndex hex (FF: no check);ConfigVersion hex (5 bytes)
 *   FEATURE=Value;Description            a feature code the step can select
 *   MODEL=Value;Description              a model designator the step can select
 *   INPUT=Did hex;Name;Length            a DID whose value the process gives
 *   READ=Did hex;Name;Length             a DID read from the ECU before writing
 *   WRITE=Did hex;Name;Length;Default hex;Delay ms
 *   RULE=Code;Did hex;Byte;Mask hex;Value hex
 *                                        when Code (feature code or model designator) is selected,
 *                                        the masked bits of byte Byte of the written DID take Value
 *
 * A written DID starts from the value read from the ECU when it is also a READ DID (read, modify,
 * write), else from its default; the rules of the selected codes are then applied. The input DIDs
 * are written with the values the process set.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAXN 64

typedef struct {
    char ECUName[128];
    int ApplicationProtocolType;
    int PhsicalProtocolType;
    unsigned char PIN[13];
    unsigned int PINNumber, Baudrate, RequestID, ResponseID, P2Time, P2StarTime, S3Time;
    unsigned char SecurityLevel, AlgorithmNumber, ECUIndex;
    unsigned char ConfigVersion[5];
} EcuInformationStruct;

typedef struct {
    char Value[128];
    char Describle[256];
} CodeStruct; /* FeatureCodeStruct and ModelDesignatorStruct */

typedef struct {
    char DidName[256];
    unsigned int DidNo;
    unsigned int DidIndication;
    unsigned char Value[253];
    unsigned int DidLength;
    unsigned int WriteDelayTime;
} DataIdentifierStruct;

typedef struct {
    char ParameterName[256];
    unsigned int DidNo, ByteStart, BitStart, BitLength;
    int ModifyFlag;
    unsigned char ParameterValue[253];
    unsigned int ValueLength;
    char Express[512];
} ModifyParameterStruct;

typedef struct {
    char Code[128];
    unsigned int DidNo, Byte;
    unsigned char Mask, Value;
} Rule;

typedef struct {
    EcuInformationStruct ecu;
    int writeScope;
    CodeStruct features[MAXN], models[MAXN], selectedFeatures[MAXN], selectedModels[MAXN];
    unsigned int nFeatures, nModels, nSelectedFeatures, nSelectedModels;
    DataIdentifierStruct inputs[MAXN], reads[MAXN], writes[MAXN];
    unsigned int nInputs, nReads, nWrites;
    Rule rules[MAXN];
    unsigned int nRules;
} Handle;

enum { ERR_ECSFNOTEXIST = 1, ERR_ECSFINVALID = 2, ERR_ECPHANDLEERROR = 3, ERR_FEATURECODEINSUFFICIENTSPACE = 4,
       ERR_MODELDESIGNATORSINSUFFICIENTSPACE = 5, ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE = 6 };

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

static void hexBytes(const char *s, unsigned char *out, unsigned int max)
{
    unsigned int i;
    for (i = 0; i < max && s[2 * i] && s[2 * i + 1]; i++) {
        char pair[3] = { s[2 * i], s[2 * i + 1], 0 };
        out[i] = (unsigned char)strtoul(pair, NULL, 16);
    }
}

static void did(DataIdentifierStruct *d, char **f)
{
    memset(d, 0, sizeof *d);
    d->DidNo = hex(f[0]);
    strncpy(d->DidName, f[1], sizeof d->DidName - 1);
    d->DidLength = (unsigned int)atoi(f[2]);
}

static int parse(Handle *h, FILE *file)
{
    char line[1024];
    char *f[16];
    int haveEcu = 0;
    while (fgets(line, sizeof line, file)) {
        char *key = line, *value = strchr(line, '=');
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || line[0] == 0)
            continue;
        if (!value)
            return ERR_ECSFINVALID;
        *value++ = 0;
        int n = fields(value, f, 16);
        if (!strcmp(key, "ECU") && n >= 13) {
            EcuInformationStruct *e = &h->ecu;
            strncpy(e->ECUName, f[0], sizeof e->ECUName - 1);
            e->ApplicationProtocolType = atoi(f[1]);
            e->PhsicalProtocolType = atoi(f[2]);
            e->Baudrate = (unsigned int)atoi(f[3]);
            e->RequestID = hex(f[4]);
            e->ResponseID = hex(f[5]);
            e->P2Time = (unsigned int)atoi(f[6]);
            e->P2StarTime = (unsigned int)atoi(f[7]);
            e->S3Time = (unsigned int)atoi(f[8]);
            e->SecurityLevel = (unsigned char)hex(f[9]);
            e->AlgorithmNumber = (unsigned char)hex(f[10]);
            e->ECUIndex = (unsigned char)hex(f[11]);
            hexBytes(f[12], e->ConfigVersion, 5);
            haveEcu = 1;
        } else if ((!strcmp(key, "FEATURE") || !strcmp(key, "MODEL")) && n >= 2) {
            int feature = !strcmp(key, "FEATURE");
            unsigned int *count = feature ? &h->nFeatures : &h->nModels;
            CodeStruct *c = feature ? &h->features[*count] : &h->models[*count];
            if (*count >= MAXN)
                return ERR_ECSFINVALID;
            strncpy(c->Value, f[0], sizeof c->Value - 1);
            strncpy(c->Describle, f[1], sizeof c->Describle - 1);
            (*count)++;
        } else if (!strcmp(key, "INPUT") && n >= 3 && h->nInputs < MAXN) {
            did(&h->inputs[h->nInputs++], f);
        } else if (!strcmp(key, "READ") && n >= 3 && h->nReads < MAXN) {
            did(&h->reads[h->nReads++], f);
        } else if (!strcmp(key, "WRITE") && n >= 5 && h->nWrites < MAXN) {
            DataIdentifierStruct *d = &h->writes[h->nWrites++];
            did(d, f);
            hexBytes(f[3], d->Value, d->DidLength);
            d->WriteDelayTime = (unsigned int)atoi(f[4]);
        } else if (!strcmp(key, "RULE") && n >= 5 && h->nRules < MAXN) {
            Rule *r = &h->rules[h->nRules++];
            strncpy(r->Code, f[0], sizeof r->Code - 1);
            r->DidNo = hex(f[1]);
            r->Byte = (unsigned int)atoi(f[2]);
            r->Mask = (unsigned char)hex(f[3]);
            r->Value = (unsigned char)hex(f[4]);
        } else {
            return ERR_ECSFINVALID;
        }
    }
    return haveEcu ? 0 : ERR_ECSFINVALID;
}

unsigned int OpenHandle(const char *path, Handle **handle)
{
    FILE *file = fopen(path, "r");
    if (!file)
        return ERR_ECSFNOTEXIST;
    Handle *h = calloc(1, sizeof(Handle));
    int error = parse(h, file);
    fclose(file);
    if (error) {
        free(h);
        return (unsigned int)error;
    }
    *handle = h;
    return 0;
}

unsigned int CloseECSHandle(Handle *h)
{
    free(h);
    return 0;
}

unsigned int GetECUInfomation(Handle *h, EcuInformationStruct *ecu)
{
    if (!h)
        return ERR_ECPHANDLEERROR;
    *ecu = h->ecu;
    return 0;
}

unsigned int SetWriteScope(Handle *h, int scope)
{
    if (!h)
        return ERR_ECPHANDLEERROR;
    h->writeScope = scope;
    return 0;
}

static unsigned int getList(Handle *h, const void *list, unsigned int count, size_t size, void *out, unsigned int *number, unsigned int error)
{
    if (!h)
        return ERR_ECPHANDLEERROR;
    if (*number < count) {
        *number = count;
        return error;
    }
    memcpy(out, list, count * size);
    *number = count;
    return 0;
}

static unsigned int count(Handle *h, unsigned int value, unsigned int *number)
{
    if (!h)
        return ERR_ECPHANDLEERROR;
    *number = value;
    return 0;
}

unsigned int GetFeatureCodeNumber(Handle *h, unsigned int *n) { return count(h, h ? h->nFeatures : 0, n); }
unsigned int GetFeatureCodes(Handle *h, CodeStruct *out, unsigned int *n) { return getList(h, h ? h->features : NULL, h ? h->nFeatures : 0, sizeof(CodeStruct), out, n, ERR_FEATURECODEINSUFFICIENTSPACE); }
unsigned int GetModelDesignatorNumber(Handle *h, unsigned int *n) { return count(h, h ? h->nModels : 0, n); }
unsigned int GetModelDesignators(Handle *h, CodeStruct *out, unsigned int *n) { return getList(h, h ? h->models : NULL, h ? h->nModels : 0, sizeof(CodeStruct), out, n, ERR_MODELDESIGNATORSINSUFFICIENTSPACE); }
unsigned int GetInputDidNumber(Handle *h, unsigned int *n) { return count(h, h ? h->nInputs : 0, n); }
unsigned int GetInputDids(Handle *h, DataIdentifierStruct *out, unsigned int *n) { return getList(h, h ? h->inputs : NULL, h ? h->nInputs : 0, sizeof(DataIdentifierStruct), out, n, ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE); }
unsigned int GetReadDidNumber(Handle *h, unsigned int *n) { return count(h, h ? h->nReads : 0, n); }
unsigned int GetReadDidValues(Handle *h, DataIdentifierStruct *out, unsigned int *n) { return getList(h, h ? h->reads : NULL, h ? h->nReads : 0, sizeof(DataIdentifierStruct), out, n, ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE); }
unsigned int GetModifyParameterNumber(Handle *h, unsigned int *n) { return count(h, 0, n); }
unsigned int GetModifyParameters(Handle *h, ModifyParameterStruct *out, unsigned int *n) { return count(h, 0, n); }

static unsigned int setCodes(Handle *h, CodeStruct *list, unsigned int n, CodeStruct *target, unsigned int *count)
{
    if (!h)
        return ERR_ECPHANDLEERROR;
    if (n > MAXN)
        n = MAXN;
    memcpy(target, list, n * sizeof(CodeStruct));
    *count = n;
    return 0;
}

unsigned int SetFeatureCodes(Handle *h, CodeStruct *list, unsigned int n) { return setCodes(h, list, n, h ? h->selectedFeatures : NULL, h ? &h->nSelectedFeatures : NULL); }
unsigned int SetModelDesignators(Handle *h, CodeStruct *list, unsigned int n) { return setCodes(h, list, n, h ? h->selectedModels : NULL, h ? &h->nSelectedModels : NULL); }

/* Copies the values given for DIDs of this file into its own list. */
static unsigned int setValues(Handle *h, DataIdentifierStruct *mine, unsigned int nMine, DataIdentifierStruct *list, unsigned int n)
{
    unsigned int i, j;
    if (!h)
        return ERR_ECPHANDLEERROR;
    for (i = 0; i < n; i++)
        for (j = 0; j < nMine; j++)
            if (mine[j].DidNo == list[i].DidNo)
                memcpy(mine[j].Value, list[i].Value, sizeof mine[j].Value);
    return 0;
}

unsigned int SetInputDids(Handle *h, DataIdentifierStruct *list, unsigned int n) { return setValues(h, h ? h->inputs : NULL, h ? h->nInputs : 0, list, n); }
unsigned int SetReadDidValues(Handle *h, DataIdentifierStruct *list, unsigned int n) { return setValues(h, h ? h->reads : NULL, h ? h->nReads : 0, list, n); }

static int selected(Handle *h, const char *code)
{
    unsigned int i;
    for (i = 0; i < h->nSelectedFeatures; i++)
        if (!strcmp(h->selectedFeatures[i].Value, code))
            return 1;
    for (i = 0; i < h->nSelectedModels; i++)
        if (!strcmp(h->selectedModels[i].Value, code))
            return 1;
    return 0;
}

/* The DIDs to write: each WRITE DID computed from its read value or default and the rules of
   the selected codes, then the input DIDs. */
static unsigned int writeList(Handle *h, DataIdentifierStruct *out)
{
    unsigned int i, j, n = 0;
    for (i = 0; i < h->nWrites; i++, n++) {
        DataIdentifierStruct d = h->writes[i];
        for (j = 0; j < h->nReads; j++)
            if (h->reads[j].DidNo == d.DidNo)
                memcpy(d.Value, h->reads[j].Value, sizeof d.Value);
        for (j = 0; j < h->nRules; j++) {
            Rule *r = &h->rules[j];
            if (r->DidNo == d.DidNo && r->Byte < d.DidLength && selected(h, r->Code))
                d.Value[r->Byte] = (unsigned char)((d.Value[r->Byte] & ~r->Mask) | (r->Value & r->Mask));
        }
        if (out)
            out[n] = d;
    }
    for (i = 0; i < h->nInputs; i++, n++)
        if (out)
            out[n] = h->inputs[i];
    return n;
}

unsigned int GetWriteDidNumber(Handle *h, unsigned int *n) { return count(h, h ? writeList(h, NULL) : 0, n); }

unsigned int GetWriteDidValues(Handle *h, DataIdentifierStruct *out, unsigned int *n)
{
    if (!h)
        return ERR_ECPHANDLEERROR;
    unsigned int needed = writeList(h, NULL);
    if (*n < needed) {
        *n = needed;
        return ERR_INPUTDATAIDENTIFIERINSUFFICIENTSPACE;
    }
    *n = writeList(h, out);
    return 0;
}
