/* Stand-in for the four advapi32.dll credential calls that CredentialStore uses (CredWriteW,
 * CredReadW, CredDeleteW, CredFree), for running under Mono on Linux, where there is no Windows
 * Credential Manager. Credentials are kept in this process's memory by target name with their
 * blob and user name; they do not outlive the process (CredentialStore's file copy does).
 * Built beside the exe as libadvapi32.so. */
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

/* Same layout as the CREDENTIAL struct that CredentialStore marshals. */
typedef struct {
    uint32_t Flags;
    uint32_t Type;
    wchar16 *TargetName;
    wchar16 *Comment;
    int64_t LastWritten;
    uint32_t CredentialBlobSize;
    uint8_t *CredentialBlob;
    uint32_t Persist;
    uint32_t AttributeCount;
    void *Attributes;
    wchar16 *TargetAlias;
    wchar16 *UserName;
} CREDENTIAL;

#define ERROR_NOT_FOUND 1168
#define ERROR_INVALID_PARAMETER 87

typedef struct Entry {
    struct Entry *next;
    uint32_t type;
    wchar16 *target;
    wchar16 *user;
    uint8_t *blob;
    uint32_t blobSize;
} Entry;

static Entry *entries;

static size_t wlen(const wchar16 *s) { size_t n = 0; if (s) while (s[n]) n++; return n; }

static wchar16 *wdup(const wchar16 *s)
{
    if (!s) return NULL;
    size_t bytes = (wlen(s) + 1) * sizeof(wchar16);
    return memcpy(malloc(bytes), s, bytes);
}

static int wsame(const wchar16 *a, const wchar16 *b)
{
    size_t n = wlen(a);
    return n == wlen(b) && memcmp(a, b, n * sizeof(wchar16)) == 0;
}

static Entry **find(const wchar16 *target, uint32_t type)
{
    Entry **p = &entries;
    while (*p && !((*p)->type == type && wsame((*p)->target, target))) p = &(*p)->next;
    return p;
}

static void release(Entry *e) { free(e->target); free(e->user); free(e->blob); free(e); }

int CredWriteW(const CREDENTIAL *credential, uint32_t flags)
{
    if (!credential || !credential->TargetName || !*credential->TargetName) { errno = ERROR_INVALID_PARAMETER; return 0; }
    Entry **slot = find(credential->TargetName, credential->Type);
    Entry *e = calloc(1, sizeof(Entry));
    e->type = credential->Type;
    e->target = wdup(credential->TargetName);
    e->user = wdup(credential->UserName);
    e->blobSize = credential->CredentialBlobSize;
    if (e->blobSize) e->blob = memcpy(malloc(e->blobSize), credential->CredentialBlob, e->blobSize);
    if (*slot) { e->next = (*slot)->next; release(*slot); }
    *slot = e;
    return 1;
}

/* The answer is one block holding the struct, then the target, the user name and the blob. */
int CredReadW(const wchar16 *target, uint32_t type, uint32_t flags, CREDENTIAL **credential)
{
    Entry *e = *find(target, type);
    if (!e) { errno = ERROR_NOT_FOUND; *credential = NULL; return 0; }
    size_t targetBytes = (wlen(e->target) + 1) * sizeof(wchar16);
    size_t userBytes = e->user ? (wlen(e->user) + 1) * sizeof(wchar16) : 0;
    uint8_t *block = calloc(1, sizeof(CREDENTIAL) + targetBytes + userBytes + e->blobSize);
    CREDENTIAL *c = (CREDENTIAL *)block;
    uint8_t *p = block + sizeof(CREDENTIAL);
    c->Type = e->type;
    c->TargetName = memcpy(p, e->target, targetBytes); p += targetBytes;
    if (e->user) { c->UserName = memcpy(p, e->user, userBytes); p += userBytes; }
    c->CredentialBlobSize = e->blobSize;
    if (e->blobSize) c->CredentialBlob = memcpy(p, e->blob, e->blobSize);
    *credential = c;
    return 1;
}

int CredDeleteW(const wchar16 *target, uint32_t type, uint32_t flags)
{
    Entry **slot = find(target, type);
    if (!*slot) { errno = ERROR_NOT_FOUND; return 0; }
    Entry *e = *slot;
    *slot = e->next;
    release(e);
    return 1;
}

void CredFree(void *buffer) { free(buffer); }
