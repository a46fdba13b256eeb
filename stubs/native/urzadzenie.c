/*
 * Stand-in for the Windows CE system libraries that the program calls through DllImport:
 * coredll (power state, window position, performance counter, device id, screen copy),
 * cellcore (connection manager) and phone (phone call). One library serves all three; the
 * build copies it as libcoredll.so, libcellcore.so and libphone.so next to the program,
 * where Mono finds them by name.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <errno.h>
#include <time.h>
#include <unistd.h>
#include <dlfcn.h>
#include <sys/utsname.h>

#define ERROR_INVALID_PARAMETER 87
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INSUFFICIENT_BUFFER 122
#define IOCTL_HAL_GET_DEVICEID 0x01010034
#define CONNMGR_STATUS_CONNECTED 0x10

/* coredll */

/* The machine keeps itself on; the requested state is accepted as set (ERROR_SUCCESS). */
int32_t SetSystemPowerState(const char *stan, int32_t flagi, int32_t opcje)
{
    return 0;
}

/* Mono's window handles are not native windows here, so the Z order is left to the window
   manager; the call reports success as the device would. */
int32_t SetWindowPos(void *okno, int32_t poPrzed, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flagi)
{
    return 1;
}

/* The screen behind a message box cannot be copied from Mono's device contexts; the target
   keeps what it holds. */
int32_t BitBlt(void *cel, int32_t x, int32_t y, int32_t w, int32_t h, void *zrodlo, int32_t xs, int32_t ys, int32_t rop)
{
    return 1;
}

/* A monotonic counter in microseconds. */
int16_t QueryPerformanceFrequency(int64_t *czestotliwosc)
{
    *czestotliwosc = 1000000;
    return 1;
}

int16_t QueryPerformanceCounter(int64_t *licznik)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    *licznik = (int64_t)t.tv_sec * 1000000 + t.tv_nsec / 1000;
    return 1;
}

/* The machine's own identity: /etc/machine-id, or the host name where there is none. */
static size_t idMaszyny(char *bufor, size_t rozmiar)
{
    FILE *f = fopen("/etc/machine-id", "r");
    size_t n = 0;
    if (f != NULL)
    {
        if (fgets(bufor, (int)rozmiar, f) != NULL)
            n = strcspn(bufor, "\r\n");
        fclose(f);
    }
    if (n == 0 && gethostname(bufor, rozmiar) == 0)
        n = strnlen(bufor, rozmiar);
    return n;
}

/* Fills wynik with ile bytes derived from the machine id and the given data (FNV-1a, one
   64-bit round per 8 bytes), so the same inputs always give the same bytes. */
static void skrot(const uint8_t *dane, size_t n, uint8_t *wynik, size_t ile)
{
    char id[256];
    size_t nId = idMaszyny(id, sizeof id);
    for (size_t blok = 0; blok * 8 < ile; blok++)
    {
        uint64_t h = 0xcbf29ce484222325ULL ^ blok;
        for (size_t i = 0; i < nId; i++) { h ^= (uint8_t)id[i]; h *= 0x100000001b3ULL; }
        for (size_t i = 0; i < n; i++) { h ^= dane[i]; h *= 0x100000001b3ULL; }
        for (size_t i = 0; i < 8 && blok * 8 + i < ile; i++)
            wynik[blok * 8 + i] = (uint8_t)(h >> (8 * i));
    }
}

/* A 20-byte id of this machine, different for each application data. */
int32_t GetDeviceUniqueID(const uint8_t *daneAplikacji, int32_t cbDane, int32_t wersja, uint8_t *wynik, uint32_t *cbWynik)
{
    if (daneAplikacji == NULL || wynik == NULL || cbWynik == NULL || *cbWynik < 20)
        return -2147024809; /* E_INVALIDARG */
    skrot(daneAplikacji, (size_t)cbDane, wynik, 20);
    *cbWynik = 20;
    return 0;
}

/* IOCTL_HAL_GET_DEVICEID: a DEVICE_ID header (size, preset id offset and length, platform id
   offset and length) followed by an 8-byte preset id and the machine's architecture name. */
int32_t KernelIoControl(int32_t kod, void *we, int32_t nWe, uint8_t *wy, int32_t nWy, int32_t *zwrocono)
{
    if (kod != IOCTL_HAL_GET_DEVICEID)
    {
        errno = ERROR_NOT_SUPPORTED;
        return 0;
    }
    struct utsname u;
    uname(&u);
    int32_t nPlatforma = (int32_t)strlen(u.machine);
    int32_t rozmiar = 20 + 8 + nPlatforma;
    if (zwrocono != NULL)
        *zwrocono = rozmiar;
    if (wy == NULL || nWy < rozmiar)
    {
        if (wy != NULL && nWy >= 4)
            memcpy(wy, &rozmiar, 4);
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    int32_t naglowek[5] = { rozmiar, 20, 8, 28, nPlatforma };
    memcpy(wy, naglowek, sizeof naglowek);
    skrot((const uint8_t *)"DEVICE_ID", 9, wy + 20, 8);
    memcpy(wy + 28, u.machine, (size_t)nPlatforma);
    return 1;
}

/* cellcore */

/* The machine's network is always up, so a connection is granted at once with a handle. */
int32_t ConnMgrEstablishConnection(void *info, intptr_t *uchwyt)
{
    if (info == NULL || uchwyt == NULL)
        return -2147024809;
    *uchwyt = 1;
    return 0;
}

int32_t ConnMgrConnectionStatus(intptr_t uchwyt, int32_t *stan)
{
    if (uchwyt == 0 || stan == NULL)
        return -2147024809;
    *stan = CONNMGR_STATUS_CONNECTED;
    return 0;
}

int32_t ConnMgrReleaseConnection(intptr_t uchwyt, int32_t cache)
{
    return 0;
}

/* phone */

typedef struct
{
    int32_t cbSize;
    int32_t dwFlags;
    const uint16_t *pszDestAddress;
    const uint16_t *pszAppName;
    const uint16_t *pszCalledParty;
    const uint16_t *pszComment;
} PHONEMAKECALLINFO;

/* The call is recorded as a line "date time number" in polaczenia.txt beside this library. */
int32_t PhoneMakeCall(const PHONEMAKECALLINFO *info)
{
    if (info == NULL || info->cbSize < (int32_t)sizeof(PHONEMAKECALLINFO) || info->pszDestAddress == NULL)
    {
        errno = ERROR_INVALID_PARAMETER;
        return ERROR_INVALID_PARAMETER;
    }
    char numer[256];
    size_t n = 0;
    for (const uint16_t *z = info->pszDestAddress; *z != 0 && n + 3 < sizeof numer; z++)
    {
        if (*z < 0x80)
            numer[n++] = (char)*z;
        else if (*z < 0x800)
        {
            numer[n++] = (char)(0xC0 | (*z >> 6));
            numer[n++] = (char)(0x80 | (*z & 0x3F));
        }
        else
        {
            numer[n++] = (char)(0xE0 | (*z >> 12));
            numer[n++] = (char)(0x80 | ((*z >> 6) & 0x3F));
            numer[n++] = (char)(0x80 | (*z & 0x3F));
        }
    }
    numer[n] = 0;

    Dl_info dl;
    char plik[4096];
    if (dladdr((void *)PhoneMakeCall, &dl) == 0 || dl.dli_fname == NULL || strlen(dl.dli_fname) + 16 > sizeof plik)
        return ERROR_NOT_SUPPORTED;
    strcpy(plik, dl.dli_fname);
    char *ukosnik = strrchr(plik, '/');
    strcpy(ukosnik != NULL ? ukosnik + 1 : plik, "polaczenia.txt");

    FILE *f = fopen(plik, "a");
    if (f == NULL)
        return errno;
    time_t teraz = time(NULL);
    char data[32];
    strftime(data, sizeof data, "%Y-%m-%d %H:%M:%S", localtime(&teraz));
    fprintf(f, "%s %s\n", data, numer);
    fclose(f);
    return 0;
}
