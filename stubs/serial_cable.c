/*
 * Stand-in for the USB-serial cable's modem lines (FT232R).
 *
 * Loaded with LD_PRELOAD. Mono's SerialPort asks a port for its modem lines
 * (TIOCMGET, TIOCMSET/TIOCMBIS/TIOCMBIC for DTR and RTS) and, for a rate that
 * is not a standard one, for its serial settings (TIOCGSERIAL/TIOCSSERIAL).
 * A pseudo-terminal has none of these and fails them with ENOTTY, so the port
 * does not open. This library answers those requests on a terminal that
 * refuses them, as the cable would: the lines set by the program are kept and
 * read back with CTS, DSR and CD on (the unit is there), and the serial
 * settings are kept and read back. Every other request goes to libc.
 *
 * Build: gcc -shared -fPIC -O2 -o stubs/bin/libserial_cable.so stubs/serial_cable.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <unistd.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

static int (*real_ioctl)(int, unsigned long, ...);
static int lines = TIOCM_DTR | TIOCM_RTS;
static struct serial_struct serial = { .baud_base = 24000000, .flags = ASYNC_SKIP_TEST };

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == 0 || errno != ENOTTY || !isatty(fd))
        return ret;

    switch (request) {
    case TIOCMGET:
        *(int *)arg = lines | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    case TIOCMSET:
        lines = *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIS:
        lines |= *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIC:
        lines &= ~*(int *)arg;
        return 0;
    case TIOCGSERIAL:
        memcpy(arg, &serial, sizeof serial);
        return 0;
    case TIOCSSERIAL:
        memcpy(&serial, arg, sizeof serial);
        return 0;
    }
    return ret;
}
