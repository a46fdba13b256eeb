/*
 * Stands in for a serial port's modem lines (DTR, RTS, CTS, DSR, CD) on the printer stand-in's
 * pseudo-terminal, which has none: Mono's SerialPort reads and sets them when it opens a port,
 * and fails where the terminal answers that it has no such lines. Loaded with LD_PRELOAD, it
 * answers those calls for a pseudo-terminal as a port whose printer is on and ready; every other
 * call goes to the system as it is.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

typedef int (*ioctl_t)(int, unsigned long, ...);

/* Unix98 pseudo-terminal slaves have the majors 136-143. */
static int pseudoterminal(int fd)
{
    struct stat s;
    return fstat(fd, &s) == 0 && S_ISCHR(s.st_mode) && major(s.st_rdev) >= 136 && major(s.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long zadanie, ...)
{
    static ioctl_t systemowe;
    va_list a;
    va_start(a, zadanie);
    void *arg = va_arg(a, void *);
    va_end(a);
    if (!systemowe)
        systemowe = (ioctl_t)dlsym(RTLD_NEXT, "ioctl");

    int wynik = systemowe(fd, zadanie, arg);
    if (wynik == -1 && (errno == ENOTTY || errno == EINVAL) && pseudoterminal(fd)) {
        switch (zadanie) {
        case TIOCMGET:
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            return 0;
        }
    }
    return wynik;
}
