/*
 * Stand-in for a serial port's modem lines (a device, not rebuilt here), loaded with LD_PRELOAD
 * so that Mono's SerialPort can open a pseudo-terminal (socat pty) as a serial port. A pty has no
 * modem lines: setting or clearing them (TIOCMBIS, TIOCMBIC, TIOCMSET) succeeds without effect,
 * and reading them (TIOCMGET) reports CTS, DSR and CD raised. Every other ioctl is passed on.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)) {
        switch (request) {
        case TIOCMBIS:
        case TIOCMBIC:
        case TIOCMSET:
            return 0;
        case TIOCMGET:
            *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
            return 0;
        }
    }
    return result;
}
