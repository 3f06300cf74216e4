/* Stand-in for the modem-control lines of a real serial adapter. A pseudo terminal (socat pty)
 * has no DTR/RTS/CTS/DSR/CD lines: ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fails there, and with
 * it Mono's SerialPort.Open. Preloaded (LD_PRELOAD=.../libptyshim.so), this shim makes those four
 * calls succeed on a terminal that refuses them, keeping the line bits per descriptor.
 * Build: gcc -shared -fPIC -O2 -o stubs/pty/libptyshim.so stubs/pty/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines[1024];
static char known[1024];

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
    if (result == 0 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= 1024 || !isatty(fd)
        || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC))
        return result;
    int *bits = arg;
    if (!known[fd])
        lines[fd] = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_CAR | TIOCM_DSR;
    known[fd] = 1;
    if (request == TIOCMGET)
        *bits = lines[fd];
    else if (request == TIOCMSET)
        lines[fd] = *bits;
    else if (request == TIOCMBIS)
        lines[fd] |= *bits;
    else
        lines[fd] &= ~*bits;
    return 0;
}
