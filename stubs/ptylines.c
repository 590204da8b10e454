/* Stand-in for the IMU device's serial line: loaded with LD_PRELOAD into mono so that
   SerialPort can open the pseudo-terminal of imu-device.sh, which lacks the DTR and RTS
   lines that Mono sets; those requests answer success instead of ENOTTY. */
#define _GNU_SOURCE
#include <asm/ioctls.h>
#include <dlfcn.h>
#include <errno.h>

int ioctl(int fd, unsigned long request, void *arg)
{
    static int (*real)(int, unsigned long, void *);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r < 0 && errno == ENOTTY && (request == TIOCMBIS || request == TIOCMBIC
            || request == TIOCMGET || request == TIOCMSET))
        return 0;
    return r;
}
