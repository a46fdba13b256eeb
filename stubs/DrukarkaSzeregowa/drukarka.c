/*
 * Stands in for a serial text printer (a matrix printer on COM1, or a Bluetooth printer's
 * virtual COM port). It makes a pseudo-terminal, links its device to the given port path, and
 * appends every byte the program sends (printer codes and code-page text as they are) to the
 * given file.
 * Usage: drukarka PORT PLIK   (e.g. drukarka Handlowiec/bin/Debug/net48/COM1 COM1.txt)
 * Mono's SerialPort also sets the modem lines, which a pseudo-terminal has not: run the program
 * with LD_PRELOAD=libliniemodemu.so (liniemodemu.c) beside it.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static const char *port;

static void koniec(int sygnal)
{
    unlink(port);
    _exit(0);
}

int main(int argc, char **argv)
{
    if (argc != 3) {
        fprintf(stderr, "Użycie: %s PORT PLIK\n", argv[0]);
        return 2;
    }
    port = argv[1];

    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) < 0 || unlockpt(master) < 0) {
        perror("posix_openpt");
        return 1;
    }
    const char *urzadzenie = ptsname(master);
    /* The printer's own end stays open, so the program closing the port between printouts is
       not a hang-up: the next Open finds the printer still there. */
    int wlasny = open(urzadzenie, O_RDWR | O_NOCTTY);
    if (wlasny < 0) {
        perror(urzadzenie);
        return 1;
    }
    struct termios t;
    tcgetattr(wlasny, &t);
    cfmakeraw(&t);
    tcsetattr(wlasny, TCSANOW, &t);

    unlink(port);
    if (symlink(urzadzenie, port) < 0) {
        perror(port);
        return 1;
    }
    signal(SIGTERM, koniec);
    signal(SIGINT, koniec);
    signal(SIGHUP, koniec);

    int plik = open(argv[2], O_WRONLY | O_CREAT | O_APPEND, 0644);
    if (plik < 0) {
        perror(argv[2]);
        koniec(0);
    }
    printf("%s -> %s\n", port, urzadzenie);
    fflush(stdout);

    char bufor[4096];
    for (;;) {
        ssize_t n = read(master, bufor, sizeof bufor);
        if (n < 0) {
            if (errno == EINTR || errno == EIO)
                continue;
            perror("read");
            koniec(0);
        }
        for (ssize_t z = 0; z < n; ) {
            ssize_t w = write(plik, bufor + z, n - z);
            if (w < 0) {
                perror(argv[2]);
                koniec(0);
            }
            z += w;
        }
    }
}
