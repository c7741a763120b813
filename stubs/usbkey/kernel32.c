/*
 * Stand-in for the kernel32.dll entry points that GreatWall calls to reach the key's libraries:
 * LoadLibrary, GetProcAddress and FreeLibrary over dlopen/dlsym/dlclose, backslashes in paths
 * taken as '/'. Built as libusk_kernel32.so and mapped in NewFirewall.dll.config.
 */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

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
