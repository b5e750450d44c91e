/* Stand-in for the few kernel32.dll functions that CutControl P/Invokes (GCodeRun.cs, Global.cs,
 * MyTimer.cs), for Mono on Linux. Built into libkernel32.so; Mono finds it through a dllmap. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <limits.h>
#include <sched.h>
#include <stdint.h>
#include <time.h>
#include <unistd.h>

static uint64_t now_ns(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint64_t)ts.tv_sec * 1000000000u + (uint64_t)ts.tv_nsec;
}

/* Win32 BOOL is a 4-byte int; Mono marshals a C# bool return from it. */
int QueryPerformanceFrequency(int64_t *freq) { *freq = 1000000000; return 1; }
int QueryPerformanceCounter(int64_t *count) { *count = (int64_t)now_ns(); return 1; }

/* Milliseconds since boot, wrapping at 2^32 as on Windows. */
uint32_t GetTickCount(void) { return (uint32_t)(now_ns() / 1000000u); }

/* The pseudo-handle meaning "the calling thread", as on Windows. */
intptr_t GetCurrentThread(void) { return -2; }

/* Pins the calling thread (only the pseudo-handle is understood) to the CPUs in mask that it may
 * use; returns the previous mask, which is never 0 for a running thread. If no CPU in mask is
 * allowed, the affinity is left unchanged. */
uintptr_t SetThreadAffinityMask(intptr_t thread, uintptr_t mask)
{
    cpu_set_t old, set;
    uintptr_t prev = 0;
    int i;
    if (thread != -2 || sched_getaffinity(0, sizeof old, &old) != 0) return 0;
    CPU_ZERO(&set);
    for (i = 0; i < (int)(8 * sizeof mask); i++) {
        if (CPU_ISSET(i, &old)) prev |= (uintptr_t)1 << i;
        if ((mask >> i & 1) && CPU_ISSET(i, &old)) CPU_SET(i, &set);
    }
    if (CPU_COUNT(&set) > 0) sched_setaffinity(0, sizeof set, &set);
    return prev ? prev : 1;
}

/* Global.cs's _lopen-style check "can this file be opened now": mode is OF_READ(0)/OF_WRITE(1)/
 * OF_READWRITE(2), optionally | OF_SHARE_* flags. Returns an open descriptor, to be released with
 * CloseFIleHandle, or HFILE_ERROR (-1) if the file cannot be opened or another process holds a
 * conflicting lock on it (the nearest Linux meaning of "in use"). */
intptr_t IsFileOpen(const char *path, int mode)
{
    char buf[PATH_MAX];
    int access = mode & 3, fd, i;
    struct flock fl = { 0 };
    for (i = 0; path[i] && i < PATH_MAX - 1; i++) buf[i] = path[i] == '\\' ? '/' : path[i]; /* Windows separators */
    buf[i] = 0;
    fd = open(buf, access == 1 ? O_WRONLY : access == 2 ? O_RDWR : O_RDONLY);
    if (fd < 0) return -1;
    fl.l_type = access == 0 ? F_RDLCK : F_WRLCK;
    fl.l_whence = SEEK_SET; /* whole file */
    if (fcntl(fd, F_GETLK, &fl) == 0 && fl.l_type != F_UNLCK) { close(fd); return -1; }
    return fd;
}

int CloseFIleHandle(intptr_t handle) { return handle >= 0 && close((int)handle) == 0; }
