/* Stand-in for the few user32.dll calls Folder Watchtower declares, for running under Mono on
 * Linux, where there is no user32. It is not Windows: RegisterWindowMessageW gives each distinct
 * name (compared without case) its own id from 0xC000 up, as Windows does; PostMessage,
 * SendMessage and ReleaseCapture only report success, since Mono's Windows Forms keeps its own
 * windows and no native message reaches them. Built beside the exe as libuser32.so. */
#include <stdint.h>
#include <stdlib.h>

typedef uint16_t wchar16;

#define MAX_MESSAGES 256
static wchar16 *names[MAX_MESSAGES];
static unsigned count;

static wchar16 lower(wchar16 c) { return (c >= 'A' && c <= 'Z') ? (wchar16)(c + 32) : c; }

static int same(const wchar16 *a, const wchar16 *b)
{
    while (*a && lower(*a) == lower(*b)) { a++; b++; }
    return lower(*a) == lower(*b);
}

static wchar16 *copy(const wchar16 *s)
{
    size_t n = 0;
    while (s[n]) n++;
    wchar16 *d = malloc((n + 1) * sizeof(wchar16));
    for (size_t i = 0; i <= n; i++) d[i] = s[i];
    return d;
}

unsigned RegisterWindowMessageW(const wchar16 *name)
{
    if (!name || !*name) return 0;
    for (unsigned i = 0; i < count; i++)
        if (same(names[i], name)) return 0xC000 + i;
    if (count == MAX_MESSAGES) return 0;
    names[count] = copy(name);
    return 0xC000 + count++;
}

int PostMessage(void *hwnd, unsigned msg, intptr_t wparam, intptr_t lparam) { return 1; }
int SendMessage(void *hwnd, int msg, int wparam, int lparam) { return 0; }
int ReleaseCapture(void) { return 1; }
