/*
 * Stand-in for kernel32.dll's LoadLibrary and FreeLibrary, which SavapiNET calls to preload the engine
 * from its folder. Wired for SavapiNET only by a dllmap in SavapiNET.dll.config. "<dir>\savapi.dll"
 * becomes "<dir>/libsavapi.so", opened with dlopen; FreeLibrary is dlclose.
 */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *path)
{
    char *copy = malloc(strlen(path) + 8), *p, *base;
    strcpy(copy, path);
    for (p = copy; *p; p++) if (*p == '\\') *p = '/';
    base = strrchr(copy, '/') ? strrchr(copy, '/') + 1 : copy;
    size_t n = strlen(base);
    if (n > 4 && !strcasecmp(base + n - 4, ".dll")) {
        memmove(base + 3, base, n - 4);
        memcpy(base, "lib", 3);
        strcpy(base + n - 1, ".so");
    }
    void *handle = dlopen(copy, RTLD_NOW);
    free(copy);
    return handle;
}

int FreeLibrary(void *handle)
{
    return handle && dlclose(handle) == 0;
}
