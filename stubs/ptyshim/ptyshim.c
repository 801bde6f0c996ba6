/*
 * Stand-in for the modem-control lines of a real serial port, for tests that open a
 * pseudo-terminal as a serial port. Mono 6.8's SerialPort sets RTS/DTR on every open through
 * TIOCMGET/TIOCMSET, which a pseudo-terminal answers with ENOTTY, so the open fails. Loaded with
 * LD_PRELOAD, this ioctl forwards every call to the next one and, only when a modem-control
 * request (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) fails with ENOTTY or EINVAL, reports success,
 * TIOCMGET giving no lines set.
 * Built by 027_XgDriverIf/XgDriverIf.csproj: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*next_ioctl)(int, unsigned long, ...) = 0;
	va_list ap;
	void *arg;
	int rc;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (next_ioctl == 0)
		next_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

	rc = next_ioctl(fd, request, arg);
	if (rc == -1 && (errno == ENOTTY || errno == EINVAL) &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg != 0)
			*(int *)arg = 0;
		return 0;
	}
	return rc;
}
