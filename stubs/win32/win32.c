/* Stand-in for the Windows entry points the add-ins import from kernel32.dll (GetDriveType,
 * GetVolumeInformation, SetEnvironmentVariable) and user32.dll (GetWindowLong, SetWindowLong).
 * Mono maps those DLL names here (dllmap.config); strings arrive as UTF-8 (CharSet.Ansi). */
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <mntent.h>
#include <sys/statvfs.h>

#define DRIVE_NO_ROOT_DIR 1
#define DRIVE_FIXED       3

/* The one file system root is "/": it is the only drive. */
unsigned int GetDriveType(const char *root)
{
	return (root != NULL && strcmp(root, "/") == 0) ? DRIVE_FIXED : DRIVE_NO_ROOT_DIR;
}

int GetVolumeInformation(const char *root, char *name, int nameSize, int *serial, int *maxComponent,
	int *flags, char *fsName, int fsNameSize)
{
	struct statvfs st;
	struct mntent *m;
	FILE *f;
	const char *type = "";

	if (root == NULL || statvfs(root, &st) != 0)
		return 0;
	/* Linux volumes carry no label here; an empty name is what Windows gives an unlabelled one. */
	if (name != NULL && nameSize > 0)
		name[0] = 0;
	if (serial != NULL)
		*serial = (int)st.f_fsid;
	if (maxComponent != NULL)
		*maxComponent = (int)st.f_namemax;
	if (flags != NULL)
		*flags = 3; /* FILE_CASE_SENSITIVE_SEARCH | FILE_CASE_PRESERVED_NAMES */
	f = setmntent("/proc/self/mounts", "r");
	while (f != NULL && (m = getmntent(f)) != NULL)
		if (strcmp(m->mnt_dir, root) == 0)
			type = m->mnt_type;
	if (fsName != NULL && fsNameSize > 0)
		snprintf(fsName, fsNameSize, "%s", type);
	if (f != NULL)
		endmntent(f);
	return 1;
}

int SetEnvironmentVariable(const char *name, const char *value)
{
	if (name == NULL)
		return 0;
	return (value == NULL ? unsetenv(name) : setenv(name, value, 1)) == 0;
}

/* Per-window values, kept by (window, index). */
struct winlong { void *window; int index; int value; struct winlong *next; };
static struct winlong *winlongs = NULL;

static struct winlong *FindWindowLong(void *window, int index, int add)
{
	struct winlong *w;
	for (w = winlongs; w != NULL; w = w->next)
		if (w->window == window && w->index == index)
			return w;
	if (!add || (w = calloc(1, sizeof *w)) == NULL)
		return NULL;
	w->window = window;
	w->index = index;
	w->next = winlongs;
	winlongs = w;
	return w;
}

int GetWindowLong(void *window, int index)
{
	struct winlong *w = FindWindowLong(window, index, 0);
	return w != NULL ? w->value : 0;
}

int SetWindowLong(void *window, int index, int value)
{
	struct winlong *w = FindWindowLong(window, index, 1);
	int old = 0;
	if (w != NULL)
	{
		old = w->value;
		w->value = value;
	}
	return old;
}
