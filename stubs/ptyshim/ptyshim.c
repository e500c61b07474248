/*
 * Stand-in for: the modem-control lines (DTR/RTS/CTS/DSR/CD/RI) of a real serial port (UART) driver.
 *
 * LD_PRELOAD library for running Mono's System.IO.Ports.SerialPort on a pseudo terminal (socat pty pair).
 * A pty has no modem lines, so the kernel answers TIOCMGET/TIOCMSET/... with ENOTTY and Mono's SerialPort
 * throws "Inappropriate ioctl for device". This library lets every ioctl through to the real one and, only
 * when a modem-line request fails on a pty, answers it from a per-fd line state kept here
 * (DTR, RTS as set by the caller; CTS, DSR, CD always on).
 *
 *   make -C stubs/ptyshim && LD_PRELOAD=$PWD/stubs/ptyshim/libptyshim.so mono Program.exe /tmp/zw-host
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <linux/serial.h>

#define MAX_FDS 4096
#define ALWAYS_ON (TIOCM_CTS | TIOCM_DSR | TIOCM_CD)

static int (*real_ioctl)(int, unsigned long, ...);
static int lines[MAX_FDS];
static unsigned char lines_set[MAX_FDS];

static int is_pty(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode))
        return 0;
    unsigned int maj = major(st.st_rdev);
    /* 136..143 Unix98 pty slaves (/dev/pts/N), 128..135 pty masters, 5:2 /dev/ptmx */
    return (maj >= 128 && maj <= 143) || (maj == 5 && minor(st.st_rdev) == 2);
}

static int *line_state(int fd)
{
    if (fd < 0 || fd >= MAX_FDS)
        return NULL;
    if (!lines_set[fd]) {
        lines[fd] = TIOCM_DTR | TIOCM_RTS;
        lines_set[fd] = 1;
    }
    return &lines[fd];
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int rc = real_ioctl(fd, request, arg);
    if (rc >= 0 || (errno != ENOTTY && errno != EINVAL))
        return rc;

    int *st;
    switch (request) {
    case TIOCMGET: case TIOCMSET: case TIOCMBIS: case TIOCMBIC:
    case TIOCMIWAIT: case TIOCGICOUNT:
        break;
    default:
        return rc;
    }
    if (!is_pty(fd) || (st = line_state(fd)) == NULL)
        return rc;

    switch (request) {
    case TIOCMGET:
        *(int *)arg = *st | ALWAYS_ON;
        break;
    case TIOCMSET:
        *st = *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        break;
    case TIOCMBIS:
        *st |= *(int *)arg & (TIOCM_DTR | TIOCM_RTS);
        break;
    case TIOCMBIC:
        *st &= ~(*(int *)arg & (TIOCM_DTR | TIOCM_RTS));
        break;
    case TIOCMIWAIT:
        /* the lines of a pty never change: report "nothing to wait for" instead of blocking forever */
        errno = EIO;
        return -1;
    case TIOCGICOUNT:
        memset(arg, 0, sizeof(struct serial_icounter_struct));
        break;
    }
    errno = 0;
    return 0;
}
