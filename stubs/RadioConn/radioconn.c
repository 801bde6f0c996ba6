/*
 * Stand-in for the native radio connection (CRadioConn) that 021 RadioIOManagedWrapper wraps:
 * an OMAP radio in programming mode behind a serial port. It talks to no port; the radio's flash
 * is the folder $OMAP_RADIO_DIR (one file per stored audio file). $OMAP_RADIO_PORT, when set, is
 * the COM port number the radio sits on (a connection on another port fails), $OMAP_RADIO_DETAILS
 * is its "serial;firmware;typeId" (default "OMAP0001;R01.00.00;0") and $OMAP_RADIO_FLASH its flash
 * size in bytes (default 1048576). Built by gcc from 021's project as libRadioConn.so and mapped
 * by RadioIOManagedWrapper.dll.config.
 */
#include <stdlib.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <dirent.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { signed char m_cSize; } CRadioConn;

/* RadioState values of RadioCommands (RadioState.cs). */
enum { RS_SUCCESS = 0, RS_NO_RADIO = 1, RS_NOT_CONNECTED = 2 };

/* CommandModes values (CommandModes.cs). */
enum { CODE_WRITE, CODE_READ, CODE_READ_ALL, CODE_READ_FLASH, CODE_REMOVE_FILE, CODE_REMOVE_ALL_FILES, CODE_FORMAT };

/* The port is process-wide: SetCOMPortSetting runs on another instance than the commands. */
static int s_port = -1;
/* Set by InitializeConnection, cleared by the close calls. */
static int s_connected = 0;

static const char *flash_dir(void)
{
	const char *d = getenv("OMAP_RADIO_DIR");
	struct stat st;
	if (d == NULL || *d == '\0' || stat(d, &st) != 0 || !S_ISDIR(st.st_mode))
		return NULL;
	return d;
}

/* The managed side joins paths with backslashes; the file system here uses '/'. */
static void unix_path(const char *in, char *out, size_t n)
{
	size_t i;
	for (i = 0; in[i] != '\0' && i + 1 < n; i++)
		out[i] = (in[i] == '\\') ? '/' : in[i];
	out[i] = '\0';
}

static const char *last_segment(const char *path)
{
	const char *s = path, *p;
	for (p = path; *p; p++)
		if (*p == '\\' || *p == '/')
			s = p + 1;
	return s;
}

/* Finds name in the flash folder without regard to case; writes its full path to out. */
static int find_in_flash(const char *dir, const char *name, char *out, size_t n)
{
	DIR *dp = opendir(dir);
	struct dirent *e;
	int found = 0;
	if (dp == NULL)
		return 0;
	while ((e = readdir(dp)) != NULL) {
		if (strcasecmp(e->d_name, name) == 0) {
			snprintf(out, n, "%s/%s", dir, e->d_name);
			found = 1;
			break;
		}
	}
	closedir(dp);
	return found;
}

static int copy_file(const char *from, const char *to)
{
	char buf[8192];
	size_t r;
	int ok = 1;
	FILE *in = fopen(from, "rb"), *out;
	if (in == NULL)
		return 0;
	out = fopen(to, "wb");
	if (out == NULL) {
		fclose(in);
		return 0;
	}
	while ((r = fread(buf, 1, sizeof buf, in)) > 0)
		if (fwrite(buf, 1, r, out) != r) {
			ok = 0;
			break;
		}
	fclose(in);
	if (fclose(out) != 0)
		ok = 0;
	return ok;
}

static unsigned long used_bytes(const char *dir)
{
	DIR *dp = opendir(dir);
	struct dirent *e;
	struct stat st;
	char p[4096];
	unsigned long used = 0;
	if (dp == NULL)
		return 0;
	while ((e = readdir(dp)) != NULL) {
		snprintf(p, sizeof p, "%s/%s", dir, e->d_name);
		if (e->d_name[0] != '.' && stat(p, &st) == 0 && S_ISREG(st.st_mode))
			used += (unsigned long)st.st_size;
	}
	closedir(dp);
	return used;
}

static int remove_all(const char *dir)
{
	DIR *dp = opendir(dir);
	struct dirent *e;
	char p[4096];
	int ok = 1;
	if (dp == NULL)
		return 0;
	while ((e = readdir(dp)) != NULL) {
		if (e->d_name[0] == '.')
			continue;
		snprintf(p, sizeof p, "%s/%s", dir, e->d_name);
		if (unlink(p) != 0)
			ok = 0;
	}
	closedir(dp);
	return ok;
}

void *rc_malloc(unsigned long size) { return malloc(size); }

CRadioConn *rc_construct(CRadioConn *c)
{
	/* Flash size code: above 16 means the radio takes voice prompts. */
	c->m_cSize = 64;
	return c;
}

void rc_close(CRadioConn *c) { (void)c; s_connected = 0; }

void rc_delete(CRadioConn *c) { free(c); }

int rc_cmd_close(CRadioConn *c) { (void)c; s_connected = 0; return 0; }

int rc_set_port(int port) { s_port = port; return port >= 0; }

int rc_initialize(CRadioConn *c)
{
	const char *want = getenv("OMAP_RADIO_PORT");
	(void)c;
	if (flash_dir() == NULL)
		return RS_NO_RADIO;
	if (want != NULL && *want != '\0' && atoi(want) != s_port)
		return RS_NO_RADIO;
	s_connected = 1;
	return RS_SUCCESS;
}

int rc_details(CRadioConn *c, char *buf, int cap)
{
	const char *d = getenv("OMAP_RADIO_DETAILS");
	(void)c;
	if (!s_connected || cap <= 0)
		return 0;
	snprintf(buf, (size_t)cap, "%s", (d != NULL && *d != '\0') ? d : "OMAP0001;R01.00.00;0");
	return 1;
}

int rc_jump_to_application(CRadioConn *c) { (void)c; if (!s_connected) return 0; s_connected = 0; return 1; }

int rc_process(CRadioConn *c, int mode, const char *arg, char *list, int cap, unsigned int *freeBytes)
{
	const char *dir = flash_dir();
	char path[4096], stored[4096];
	const char *total_env = getenv("OMAP_RADIO_FLASH");
	unsigned long total = (total_env != NULL && *total_env != '\0') ? strtoul(total_env, NULL, 10) : 1048576UL;
	(void)c;
	if (!s_connected || dir == NULL)
		return 0;
	if (arg == NULL)
		arg = "";
	switch (mode) {
	case CODE_WRITE:
		unix_path(arg, path, sizeof path);
		snprintf(stored, sizeof stored, "%s/%s", dir, last_segment(arg));
		return copy_file(path, stored);
	case CODE_READ:
		if (!find_in_flash(dir, last_segment(arg), stored, sizeof stored))
			return 0;
		unix_path(arg, path, sizeof path);
		return copy_file(stored, path);
	case CODE_READ_ALL: {
		DIR *dp = opendir(dir);
		struct dirent *e;
		size_t len = 0;
		if (dp == NULL || cap <= 0)
			return 0;
		list[0] = '\0';
		while ((e = readdir(dp)) != NULL) {
			size_t n = strlen(e->d_name);
			if (e->d_name[0] == '.')
				continue;
			if (len + n + 2 > (size_t)cap)
				break;
			if (len > 0)
				list[len++] = ';';
			memcpy(list + len, e->d_name, n);
			len += n;
			list[len] = '\0';
		}
		closedir(dp);
		return 1;
	}
	case CODE_READ_FLASH: {
		unsigned long used = used_bytes(dir);
		*freeBytes = (unsigned int)(used < total ? total - used : 0);
		return 1;
	}
	case CODE_REMOVE_FILE:
		if (!find_in_flash(dir, last_segment(arg), stored, sizeof stored))
			return 0;
		return unlink(stored) == 0;
	case CODE_REMOVE_ALL_FILES:
	case CODE_FORMAT:
		return remove_all(dir);
	}
	return 0;
}
