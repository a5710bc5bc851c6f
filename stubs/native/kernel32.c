/* Stand-in for the kernel32.dll drive calls that fenvavik.utils.FileManagement.Unit makes (Windows native
 * code), answering from this machine's mounts: each mount point in /proc/mounts outside /proc, /sys and /dev
 * gets a drive letter, from C: on, in the file's order. Mono finds it as libkernel32.so. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>

#define MAX_DRIVES 24

static char points[MAX_DRIVES][256], types[MAX_DRIVES][64];

static int load_mounts(void)
{
    FILE *f = fopen("/proc/mounts", "r");
    char source[256], point[256], type[64];
    int n = 0;
    if (!f)
        return 0;
    while (n < MAX_DRIVES && fscanf(f, "%255s %255s %63s %*[^\n]", source, point, type) == 3) {
        int seen = 0;
        if (!strncmp(point, "/proc", 5) || !strncmp(point, "/sys", 4) || !strncmp(point, "/dev", 4))
            continue;
        for (int i = 0; i < n; i++)
            seen |= !strcmp(points[i], point);
        if (seen)
            continue;
        strcpy(points[n], point);
        strcpy(types[n], type);
        n++;
    }
    fclose(f);
    return n;
}

/* The mount index of a root such as "D:\", or -1. */
static int drive(const char *root)
{
    int n = load_mounts(), i = root && root[0] ? toupper((unsigned char)root[0]) - 'C' : -1;
    return i >= 0 && i < n ? i : -1;
}

static int is(const char *type, const char *list)
{
    char padded[80];
    snprintf(padded, sizeof padded, " %s ", type);
    return strstr(list, padded) != NULL;
}

uint32_t GetLogicalDrives(void)
{
    return ((1u << load_mounts()) - 1) << 2;
}

uint32_t GetDriveType(const char *root)
{
    int i = drive(root);
    if (i < 0)
        return 1;                                   /* no such root */
    if (is(types[i], " tmpfs ramfs "))
        return 6;
    if (is(types[i], " nfs nfs4 cifs smb3 smbfs fuse.sshfs 9p "))
        return 4;
    if (is(types[i], " iso9660 udf "))
        return 5;
    if (is(types[i], " vfat exfat msdos "))
        return 2;
    return 3;
}

long GetVolumeInformation(const char *root, char *name, uint32_t nameSize, uint32_t *serial, uint32_t *maxLength,
                          uint32_t *flags, char *fsName, uint32_t fsNameSize)
{
    struct stat st;
    struct statvfs vfs;
    int i = drive(root);
    if (i < 0 || stat(points[i], &st) || statvfs(points[i], &vfs))
        return 0;
    snprintf(name, nameSize, "%s", points[i]);
    snprintf(fsName, fsNameSize, "%s", types[i]);
    *serial = (uint32_t)st.st_dev;
    *maxLength = (uint32_t)vfs.f_namemax;
    *flags = 0;
    return 1;
}

int GetDiskFreeSpaceEx(const char *root, uint64_t *available, uint64_t *total, uint64_t *free)
{
    struct statvfs vfs;
    int i = drive(root);
    if (i < 0 || statvfs(points[i], &vfs))
        return 0;
    *available = (uint64_t)vfs.f_bavail * vfs.f_frsize;
    *total = (uint64_t)vfs.f_blocks * vfs.f_frsize;
    *free = (uint64_t)vfs.f_bfree * vfs.f_frsize;
    return 1;
}

unsigned int SetErrorMode(unsigned int mode)
{
    static unsigned int current;
    unsigned int previous = current;
    current = mode;
    return previous;
}
