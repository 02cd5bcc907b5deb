/*
 * modemlines.c - stand-in for the modem control lines (DTR, RTS, CTS, DSR, CD)
 * that a pty lacks. A real serial port has them; on a pty the TIOCM* ioctls fail
 * with ENOTTY, and Mono's SerialPort.Open() fails when it sets DTR.
 * Loaded with LD_PRELOAD, this ioctl wrapper passes every call to the real ioctl
 * and, where the real call fails with ENOTTY, answers TIOCMBIS, TIOCMBIC,
 * TIOCMSET and TIOCMGET itself: it keeps the lines set through it, and reports
 * CTS, DSR and CD always on.
 * Build: gcc -shared -fPIC -o stubs/bin/modemlines.so stubs/modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    int *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, int *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, request, arg);
    if (r != -1 || errno != ENOTTY)
        return r;
    switch (request)
    {
    case TIOCMBIS: lines |= *arg; return 0;
    case TIOCMBIC: lines &= ~*arg; return 0;
    case TIOCMSET: lines = *arg; return 0;
    case TIOCMGET: *arg = lines | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0;
    }
    return r;
}
