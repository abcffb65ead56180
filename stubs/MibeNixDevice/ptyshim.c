/* Stand-in helper for the MibeNix logbook device (shared/PROTOCOL.md): an LD_PRELOAD library.
 *
 * Mono 6.8's SerialPort.Open fails on a pseudo-terminal ("Inappropriate ioctl for device")
 * because the modem-signal ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC return ENOTTY on a pty.
 * This ioctl() calls the real one and, only when one of those four fails with ENOTTY/EINVAL on
 * a terminal, reports success instead (TIOCMGET answers DSR, CTS, CD, DTR and RTS set).
 * Use only when running the program against the device stand-in:
 *   LD_PRELOAD=/path/to/ptyshim.so mono ZenleNix.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int rc, saved_errno, entry_errno = errno;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real_ioctl == NULL)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    if (real_ioctl == NULL) {
        errno = ENOSYS;
        return -1;
    }

    rc = real_ioctl(fd, request, arg);
    if (rc != -1 || (errno != ENOTTY && errno != EINVAL))
        return rc;

    saved_errno = errno;
    switch (request) {
    case TIOCMGET:
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
        if (!isatty(fd))
            break;
        if (request == TIOCMGET && arg != NULL)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD | TIOCM_DTR | TIOCM_RTS;
        errno = entry_errno;
        return 0;
    default:
        break;
    }
    errno = saved_errno;
    return rc;
}
