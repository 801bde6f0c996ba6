/*
 * Stands in for a real serial port's modem-control lines (005 CodeLoaderDll on Mono 6.8).
 * Mono's SerialPort reads and sets the modem lines (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) on every
 * open, and a pseudo-terminal, which has none, answers those with ENOTTY, so the open fails with
 * "Inappropriate ioctl for device". Loaded through LD_PRELOAD, this ioctl passes every call on to
 * the C library's, and only where one of those four requests failed with ENOTTY or EINVAL reports
 * success (TIOCMGET: no line set). Built by gcc from 005_CodeLoaderDll/CodeLoaderDll.csproj.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

typedef int (*ioctl_fn)(int, unsigned long, void *);

int ioctl(int fd, unsigned long request, ...)
{
	static ioctl_fn next_ioctl;
	va_list ap;
	void *arg;
	int rc;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (next_ioctl == NULL)
		next_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

	rc = next_ioctl(fd, request, arg);
	if (rc == -1 && (errno == ENOTTY || errno == EINVAL) &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET && arg != NULL)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return rc;
}
