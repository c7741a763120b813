/* Stand-in for the Windows multimedia timer of winmm.dll under Mono (timeGetDevCaps, timeSetEvent,
 * timeKillEvent), which the K-line driver's high resolution timer calls: each event is a thread
 * that calls the callback after the delay, once or periodically until it is killed. Built as
 * libwinmm.so by winmm.targets and mapped with a Mono <dllmap>. */
#include <pthread.h>
#include <stdlib.h>
#include <time.h>

typedef void (*TimeProc)(int id, int msg, int user, int param1, int param2);
typedef struct { int id, delay, user, periodic; volatile int killed, detached; TimeProc proc; pthread_t thread; } timer_event;

enum { MAX_EVENTS = 64 };
static timer_event *events[MAX_EVENTS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

int timeGetDevCaps(int *caps, int size)
{
    if (!caps || size < 8) return 97; /* TIMERR_NOCANDO */
    caps[0] = 1;
    caps[1] = 1000000;
    return 0;
}

static void *run(void *arg)
{
    timer_event *e = arg;
    struct timespec pause = { e->delay / 1000, (long)(e->delay % 1000) * 1000000L };
    do {
        nanosleep(&pause, 0);
        if (!e->killed) e->proc(e->id, 0, e->user, 0, 0);
    } while (e->periodic && !e->killed);
    if (e->detached) free(e); /* killed from its own callback */
    return 0;
}

int timeSetEvent(int delay, int resolution, TimeProc proc, int user, int mode)
{
    if (!proc || delay < 1) return 0;
    pthread_mutex_lock(&lock);
    int slot = -1;
    for (int i = 0; i < MAX_EVENTS && slot < 0; i++)
        if (!events[i]) slot = i;
    if (slot < 0) { pthread_mutex_unlock(&lock); return 0; }
    timer_event *e = calloc(1, sizeof *e);
    e->id = slot + 1; e->delay = delay; e->user = user; e->periodic = mode & 1; e->proc = proc;
    events[slot] = e;
    pthread_create(&e->thread, 0, run, e);
    pthread_mutex_unlock(&lock);
    return e->id;
}

int timeKillEvent(int id)
{
    pthread_mutex_lock(&lock);
    timer_event *e = id >= 1 && id <= MAX_EVENTS ? events[id - 1] : 0;
    if (e) events[id - 1] = 0;
    pthread_mutex_unlock(&lock);
    if (!e) return 97;
    e->killed = 1;
    if (pthread_equal(e->thread, pthread_self())) { e->detached = 1; pthread_detach(e->thread); return 0; }
    pthread_join(e->thread, 0);
    free(e);
    return 0;
}
