/*
 * Stand-in for the Windows event-log calls of Advapi32.dll that 010 (Jalvelin.SYRELIN, EventSource.PInvoke)
 * makes: LookupAccountName, RegisterEventSource, ReportEvent and DeregisterEventSource. Built by gcc from
 * 010_JalvelinSYRELIN/Jalvelin.SYRELIN.csproj as libAdvapi32.so, found by Mono through the dllmap in
 * Jalvelin.SYRELIN.dll.config. Strings arrive as UTF-8 (the DllImports use the default ANSI charset).
 *
 * ReportEvent appends each event (source, type, category, id, user SID and every replacement string) to
 * "<source>.log" in the folder that ADVAPI32_EVENTLOG_DIR names, or to stderr when it is unset.
 * Errors are reported as in Win32: a zero result and the error code in errno (SetLastError).
 */
#include <errno.h>
#include <pwd.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NONE_MAPPED 1332
#define RPC_S_SERVER_UNAVAILABLE 1722
#define SID_TYPE_USER 1
#define MAX_SOURCES 64

/* A SID in the Windows layout: revision 1, two sub-authorities, authority 22 (the Unix user SIDs S-1-22-1-uid). */
#define SID_SIZE 16

static char *sources[MAX_SOURCES];

static int is_local(const char *machine)
{
	char host[256];
	if (machine == NULL || machine[0] == '\0' || strcmp(machine, ".") == 0)
		return 1;
	if (gethostname(host, sizeof host) != 0)
		return 0;
	host[sizeof host - 1] = '\0';
	return strcasecmp(machine, host) == 0;
}

int LookupAccountName(const char *system, const char *account, unsigned char *sid, int *sidSize,
                      char *domain, int *domainSize, int *nameUse)
{
	struct passwd *pw;
	char host[256];
	int hostLen;

	if (account == NULL || sidSize == NULL || domainSize == NULL || nameUse == NULL) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	if (!is_local(system)) {
		errno = RPC_S_SERVER_UNAVAILABLE;
		return 0;
	}
	pw = getpwnam(account);
	if (pw == NULL) {
		errno = ERROR_NONE_MAPPED;
		return 0;
	}
	if (gethostname(host, sizeof host) != 0)
		strcpy(host, "localhost");
	host[sizeof host - 1] = '\0';
	hostLen = (int)strlen(host);

	/* Too small a buffer: report the sizes needed (the domain's with its terminating zero). */
	if (sid == NULL || domain == NULL || *sidSize < SID_SIZE || *domainSize < hostLen + 1) {
		*sidSize = SID_SIZE;
		*domainSize = hostLen + 1;
		errno = ERROR_INSUFFICIENT_BUFFER;
		return 0;
	}
	memset(sid, 0, SID_SIZE);
	sid[0] = 1;                     /* revision */
	sid[1] = 2;                     /* sub-authority count */
	sid[7] = 22;                    /* identifier authority, big-endian 48 bits */
	sid[8] = 1;                     /* sub-authority 1 (little-endian 32 bits) */
	sid[12] = (unsigned char)(pw->pw_uid & 0xff);
	sid[13] = (unsigned char)((pw->pw_uid >> 8) & 0xff);
	sid[14] = (unsigned char)((pw->pw_uid >> 16) & 0xff);
	sid[15] = (unsigned char)((pw->pw_uid >> 24) & 0xff);
	*sidSize = SID_SIZE;
	memcpy(domain, host, hostLen + 1);
	*domainSize = hostLen;
	*nameUse = SID_TYPE_USER;
	return 1;
}

void *RegisterEventSource(const char *machine, const char *source)
{
	int i;

	if (source == NULL || source[0] == '\0' || strchr(source, '/') != NULL) {
		errno = ERROR_INVALID_PARAMETER;
		return NULL;
	}
	if (!is_local(machine)) {
		errno = RPC_S_SERVER_UNAVAILABLE;
		return NULL;
	}
	for (i = 0; i < MAX_SOURCES; i++) {
		if (sources[i] == NULL) {
			sources[i] = strdup(source);
			if (sources[i] == NULL)
				return NULL;
			/* Small handles: the caller checks the handle through IntPtr.ToInt32. */
			return (void *)(intptr_t)(i + 1);
		}
	}
	errno = ERROR_INVALID_HANDLE;
	return NULL;
}

static const char *source_of(void *handle)
{
	intptr_t i = (intptr_t)handle - 1;
	if (i < 0 || i >= MAX_SOURCES || sources[i] == NULL)
		return NULL;
	return sources[i];
}

static void write_sid(FILE *f, const unsigned char *sid)
{
	unsigned long long authority = 0;
	int i, n;

	if (sid == NULL || sid[0] != 1) {
		fputs("-", f);
		return;
	}
	for (i = 2; i < 8; i++)
		authority = (authority << 8) | sid[i];
	fprintf(f, "S-1-%llu", authority);
	n = sid[1];
	for (i = 0; i < n; i++) {
		const unsigned char *p = sid + 8 + 4 * i;
		fprintf(f, "-%lu", (unsigned long)p[0] | (unsigned long)p[1] << 8 |
		        (unsigned long)p[2] << 16 | (unsigned long)p[3] << 24);
	}
}

int ReportEvent(void *handle, uint16_t type, uint16_t category, uint32_t eventId, const unsigned char *sid,
                uint16_t numStrings, uint32_t dataSize, const char **strings, const unsigned char *rawData)
{
	const char *source = source_of(handle);
	const char *dir = getenv("ADVAPI32_EVENTLOG_DIR");
	FILE *f = stderr;
	uint32_t i;

	if (source == NULL) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	if ((numStrings > 0 && strings == NULL) || (dataSize > 0 && rawData == NULL)) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	if (dir != NULL && dir[0] != '\0') {
		size_t len = strlen(dir) + strlen(source) + 6;
		char *path = malloc(len);
		if (path == NULL)
			return 0;
		snprintf(path, len, "%s/%s.log", dir, source);
		f = fopen(path, "a");
		free(path);
		if (f == NULL)
			return 0;       /* errno from fopen */
	}
	fprintf(f, "--- source=%s type=%u category=%u id=0x%08X user=", source, type, category, eventId);
	write_sid(f, sid);
	fprintf(f, " strings=%u data=%u\n", numStrings, dataSize);
	for (i = 0; i < numStrings; i++)
		fprintf(f, "[%u] %s\n", i + 1, strings[i] != NULL ? strings[i] : "");
	if (dataSize > 0) {
		fputs("[data]", f);
		for (i = 0; i < dataSize; i++)
			fprintf(f, " %02X", rawData[i]);
		fputc('\n', f);
	}
	if (f != stderr && fclose(f) != 0)
		return 0;
	return 1;
}

int DeregisterEventSource(void *handle)
{
	intptr_t i = (intptr_t)handle - 1;

	if (source_of(handle) == NULL) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	free(sources[i]);
	sources[i] = NULL;
	return 1;
}
