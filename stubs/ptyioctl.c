/* ptyioctl.c - LD_PRELOAD stand-in for ioctl() that lets Mono's
 * System.IO.Ports.SerialPort open a pseudo-terminal: the modem-line
 * requests (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC), which ptys reject with
 * ENOTTY, report success instead (TIOCMGET yields 0). All else passes through.
 * Build: gcc -shared -fPIC -O2 -o libptyioctl.so stubs/ptyioctl.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET ||
         request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
