/* Stand-in for the parts of Windows' kernel32 that Module1 calls: mutexes and the performance
   counter, on POSIX threads and the monotonic clock. Built as libkernel32.so by ./mono32. */
#include <pthread.h>
#include <stdlib.h>
#include <time.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

/* The handle is the mutex itself; it is locked when the caller asks to own it at once. */
void *WINAPI CreateMutexA(void *attributes, int initialOwner, const char *name)
{
    pthread_mutex_t *mutex = malloc(sizeof *mutex);
    pthread_mutex_init(mutex, NULL);
    if (initialOwner)
    {
        pthread_mutex_lock(mutex);
    }
    return mutex;
}

/* The counter counts nanoseconds, so the frequency is 10^9 counts a second. */
int WINAPI QueryPerformanceFrequency(long long *frequency)
{
    *frequency = 1000000000LL;
    return 1;
}

int WINAPI QueryPerformanceCounter(long long *counter)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    *counter = now.tv_sec * 1000000000LL + now.tv_nsec;
    return 1;
}
