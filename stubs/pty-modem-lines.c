/*
 * Stand-in for a serial port's modem lines, preloaded (LD_PRELOAD) into the program by
 * with-device.sh. Mono's SerialPort.Open sets DTR and RTS with TIOCMGET/TIOCMSET, and the
 * pseudo-terminal that stands in for the module's port has no modem lines, so the real call
 * fails with ENOTTY. Here TIOCMGET then answers "all lines off" and TIOCMSET succeeds; every
 * other call, and every call that the real ioctl answers, is passed through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int ret;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY)
    {
        if (request == TIOCMGET)
        {
            *(int *)arg = 0;
            return 0;
        }
        if (request == TIOCMSET)
        {
            return 0;
        }
    }
    return ret;
}
