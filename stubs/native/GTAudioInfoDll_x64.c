/* Stand-in for the vendor's Windows DLL GTAudioInfoDll_x64.dll, used so the
 * program can run on Linux.  It reports an audio file's length in seconds,
 * sample rate and channel count, read with libsndfile (-1 if unreadable). */
#include "gt_common.h"
#include <sndfile.h>

#define LIB "GTAudioInfoDll_x64"

/* Fill info for the UTF-16 path; 0 on success. */
static int probe(const uint16_t *path, int size, SF_INFO *info)
{
    char *p = u16_to_u8(path, size);
    SNDFILE *sf = NULL;
    memset(info, 0, sizeof *info);
    if (p && *p)
        sf = sf_open(p, SFM_READ, info);
    gt_log(LIB, "probe %s -> %s", p ? p : "", sf ? "ok" : "unreadable");
    free(p);
    if (!sf)
        return -1;
    sf_close(sf);
    return info->samplerate > 0 ? 0 : -1;
}

double GetAudioFileLength(const uint16_t *path, int size)
{
    SF_INFO i;
    return probe(path, size, &i) ? -1.0 : (double)i.frames / i.samplerate;
}

int GetAudioSampleRate(const uint16_t *path, int size)
{
    SF_INFO i;
    return probe(path, size, &i) ? -1 : i.samplerate;
}

int GetAudioChannelCount(const uint16_t *path, int size)
{
    SF_INFO i;
    return probe(path, size, &i) ? -1 : i.channels;
}

int RegisterGT(const uint16_t *a0, int a1, const uint16_t *a2, int a3)
{
    int rc = gt_register(a0, a1, a2, a3);
    gt_log(LIB, "RegisterGT rc=%d", rc);
    return rc;
}
