/* Stand-in for dllRecorder.dll, the maker's native screen recorder, which the main window's record menu starts
 * and stops (VideoCapture: InitRecorder, BeginRecorder, StopRecorder, DestoryRecorder). No screen is captured
 * here (a recorder of the screen is not rebuilt): a recording is a text file in the recorder's folder,
 * Recording_<start time>.txt, holding the window asked for, the start and stop times and the vehicle data that
 * StopRecorder is given. Built with gcc as an ELF library under the Windows name dllRecorder.dll, which the
 * LoadLibrary stand-in and Mono's DllImport both open. Strings come as CharSet.Unicode marshals them (UTF-16). */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

static char dir[1024], window[512];
static time_t started;
static int inited, recording;

/* UTF-16 to UTF-8 (the BMP, which the callers' texts stay in); backslashes become '/'. */
static void utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; s++) {
        uint16_t c = *s;
        if (c == '\\') c = '/';
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
}

static void stamp(time_t t, char *out, size_t size)
{
    strftime(out, size, "%Y%m%d%H%M%S", localtime(&t));
}

/* 0: the folder is there and recordings go into it; 1: it is not (the caller shows its message). */
int InitRecorder(const uint16_t *vcDir)
{
    struct stat st;
    utf8(vcDir, dir, sizeof dir);
    inited = stat(dir, &st) == 0 && S_ISDIR(st.st_mode);
    recording = 0;
    return inited ? 0 : 1;
}

/* 0: recording started; -1: the recorder is not initialised or already records. */
int BeginRecorder(const uint16_t *exeName, const uint16_t *exeTitle)
{
    char name[256], title[256];
    if (!inited || recording) return -1;
    utf8(exeName, name, sizeof name);
    utf8(exeTitle, title, sizeof title);
    snprintf(window, sizeof window, "%s / %s", name, title);
    started = time(NULL);
    recording = 1;
    return 0;
}

/* 0: the recording is written; -1: nothing records or the file cannot be written. */
int StopRecorder(const uint16_t *reseller, const uint16_t *vinNumber, const uint16_t *brand, const uint16_t *model, const uint16_t *description)
{
    char path[1200], start[16], stop[16], text[5][256];
    const uint16_t *fields[5] = { reseller, vinNumber, brand, model, description };
    if (!recording) return -1;
    for (int i = 0; i < 5; i++) utf8(fields[i], text[i], sizeof text[i]);
    stamp(started, start, sizeof start);
    stamp(time(NULL), stop, sizeof stop);
    snprintf(path, sizeof path, "%s/Recording_%s.txt", dir, start);
    FILE *f = fopen(path, "w");
    if (!f) return -1;
    fprintf(f, "Window=%s\nStart=%s\nStop=%s\nReseller=%s\nVIN=%s\nBrand=%s\nModel=%s\nDescription=%s\n",
            window, start, stop, text[0], text[1], text[2], text[3], text[4]);
    fclose(f);
    recording = 0;
    return 0;
}

int DestoryRecorder(void)
{
    inited = recording = 0;
    return 0;
}
