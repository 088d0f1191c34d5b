/* Stand-in for the vendor's Windows DLL GTVirtualMicrophoneDll_x64.dll, used so
 * the program can run on Linux.  It plays an audio file (read with libsndfile)
 * or a silent "recording device" in real time on its own thread, applies the
 * volume gain, and writes the result as 16-bit PCM to a WAV file that stands
 * for the virtual microphone ($VIRTUAL_MIC_OUTPUT, default
 * /tmp/virtual-microphone.wav).  It reports progress/completion through the
 * callbacks and keeps the last 1024 played samples for the display. */
#define _GNU_SOURCE
#include "gt_common.h"
#include <pthread.h>
#include <time.h>
#include <ctype.h>
#include <sndfile.h>

#define LIB "GTVirtualMicrophoneDll_x64"
#define E_ORDER 3
#define RING 1024

enum { S_CREATED, S_INITED, S_OPENED, S_PLAYING, S_STOPPED, S_FINISHED };

typedef void (*progress_cb)(int, int64_t, int64_t);
typedef void (*complete_cb)(int);

typedef struct {
    pthread_mutex_t mu;
    int type, state;
    progress_cb on_progress;
    complete_cb on_complete;
    double volume;
    int repeat;
    SNDFILE *sf;                 /* NULL = silent device source */
    int rate, channels;
    sf_count_t frames, begin, end;
    FILE *out;
    pthread_t th;
    int has_thread, stop_req;
    double ring[RING];
    int ring_pos;
} Inst;


#define ret(what, rc) gt_ret(LIB, what, rc)

static void put32(uint8_t *p, uint32_t v)
{
    p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24;
}

/* (Re)write the 44-byte RIFF/WAVE header and return to the end of the file. */
static void write_header(FILE *f, int rate, int ch, uint32_t data)
{
    uint8_t h[44];
    memcpy(h, "RIFF", 4); put32(h + 4, 36 + data);
    memcpy(h + 8, "WAVEfmt ", 8); put32(h + 16, 16);
    h[20] = 1; h[21] = 0; h[22] = ch; h[23] = 0;
    put32(h + 24, rate); put32(h + 28, rate * ch * 2);
    h[32] = ch * 2; h[33] = 0; h[34] = 16; h[35] = 0;
    memcpy(h + 36, "data", 4); put32(h + 40, data);
    fseek(f, 0, SEEK_SET);
    fwrite(h, 1, 44, f);
    fseek(f, 0, SEEK_END);
    fflush(f);
}

static void *play_thread(void *arg)
{
    Inst *o = arg;
    int ch = o->channels, rate = o->rate, bf = rate / 50 > 0 ? rate / 50 : 1;
    double *buf = malloc(sizeof(double) * bf * ch);
    int16_t *pcm = malloc(sizeof(int16_t) * bf * ch);
    int64_t total_ms = o->sf ? (int64_t)(o->end - o->begin) * 1000 / rate : 0;
    int64_t played = 0;
    uint32_t data = 0;
    sf_count_t pos = o->begin;
    int blocks = 0, finished = 0;
    struct timespec t0, t;
    progress_cb pcb;
    complete_cb ccb;

    clock_gettime(CLOCK_MONOTONIC, &t0);
    if (o->sf)
        sf_seek(o->sf, o->begin, SEEK_SET);
    while (buf && pcm) {
        int stop, rep, n = bf, i, c;
        double vol;
        pthread_mutex_lock(&o->mu);
        stop = o->stop_req; rep = o->repeat; vol = o->volume;
        pthread_mutex_unlock(&o->mu);
        if (stop)
            break;
        if (o->sf) {
            if (pos >= o->end) {
                if (!rep || o->end <= o->begin) { finished = 1; break; }
                sf_seek(o->sf, o->begin, SEEK_SET);
                pos = o->begin;
            }
            if (n > o->end - pos)
                n = (int)(o->end - pos);
            n = (int)sf_readf_double(o->sf, buf, n);
            if (n <= 0) {
                if (!rep || pos == o->begin) { finished = 1; break; }
                sf_seek(o->sf, o->begin, SEEK_SET);
                pos = o->begin;
                continue;
            }
            pos += n;
        } else {
            memset(buf, 0, sizeof(double) * n * ch);
        }
        pthread_mutex_lock(&o->mu);
        for (i = 0; i < n; i++) {
            double mono = 0;
            for (c = 0; c < ch; c++) {
                double v = buf[i * ch + c] * vol;
                if (v > 1) v = 1;
                if (v < -1) v = -1;
                pcm[i * ch + c] = (int16_t)(v * 32767.0);
                mono += v;
            }
            o->ring[o->ring_pos] = mono / ch;
            o->ring_pos = (o->ring_pos + 1) % RING;
        }
        pthread_mutex_unlock(&o->mu);
        fwrite(pcm, sizeof(int16_t), (size_t)n * ch, o->out);
        data += (uint32_t)(n * ch * 2);
        write_header(o->out, rate, ch, data);
        played += n;

        /* pace by the clock: wait until this block would have finished playing */
        t.tv_sec = t0.tv_sec + played / rate;
        t.tv_nsec = t0.tv_nsec + (long)((played % rate) * 1000000000LL / rate);
        if (t.tv_nsec >= 1000000000L) { t.tv_sec++; t.tv_nsec -= 1000000000L; }
        clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &t, NULL);

        if (++blocks % 5 == 0) {
            pthread_mutex_lock(&o->mu);
            pcb = o->on_progress;
            pthread_mutex_unlock(&o->mu);
            if (pcb)
                pcb((int)((o->sf ? pos : played) / rate), played * 1000 / rate, total_ms);
        }
    }
    write_header(o->out, rate, ch, data);
    fclose(o->out);
    o->out = NULL;
    free(buf);
    free(pcm);

    pthread_mutex_lock(&o->mu);
    if (finished && o->state == S_PLAYING)
        o->state = S_FINISHED;
    pcb = o->on_progress;
    ccb = o->on_complete;
    pthread_mutex_unlock(&o->mu);
    if (finished) {
        if (pcb)
            pcb((int)(pos / rate), played * 1000 / rate, total_ms);
        if (ccb)
            ccb(0);
    }
    return NULL;
}

/* Join a thread that is finished or asked to stop.  Called without the lock. */
static void join_thread(Inst *o)
{
    int has;
    pthread_t th;
    pthread_mutex_lock(&o->mu);
    has = o->has_thread;
    th = o->th;
    o->has_thread = 0;
    o->stop_req = 1;
    pthread_mutex_unlock(&o->mu);
    if (has)
        pthread_join(th, NULL);
}

static void close_source(Inst *o)
{
    if (o->sf)
        sf_close(o->sf);
    o->sf = NULL;
}

void *NewAudioTransferInstance(int type)
{
    Inst *o = calloc(1, sizeof(Inst));
    if (o) {
        pthread_mutex_init(&o->mu, NULL);
        o->type = type;
        o->state = S_CREATED;
        o->volume = 1.0;
    }
    gt_log(LIB, "NewAudioTransferInstance type=%d -> %p", type, (void *)o);
    return o;
}

int FreeAudioTransferInstance(void *p)
{
    Inst *o = p;
    if (!o)
        return ret("FreeAudioTransferInstance", 1);
    join_thread(o);
    close_source(o);
    pthread_mutex_destroy(&o->mu);
    free(o);
    return ret("FreeAudioTransferInstance", 0);
}

int SetCallbackOnProgress(void *p, progress_cb cb)
{
    Inst *o = p;
    if (!o)
        return ret("SetCallbackOnProgress", 1);
    pthread_mutex_lock(&o->mu);
    o->on_progress = cb;
    pthread_mutex_unlock(&o->mu);
    return ret("SetCallbackOnProgress", 0);
}

int SetCallbackOnComplete(void *p, complete_cb cb)
{
    Inst *o = p;
    if (!o)
        return ret("SetCallbackOnComplete", 1);
    pthread_mutex_lock(&o->mu);
    o->on_complete = cb;
    pthread_mutex_unlock(&o->mu);
    return ret("SetCallbackOnComplete", 0);
}

int Init(void *p)
{
    Inst *o = p;
    int rc = 0;
    if (!o)
        return ret("Init", 1);
    pthread_mutex_lock(&o->mu);
    if (o->state == S_CREATED)
        o->state = S_INITED;
    else
        rc = E_ORDER;
    pthread_mutex_unlock(&o->mu);
    return ret("Init", rc);
}

int Uninit(void *p)
{
    Inst *o = p;
    int st;
    if (!o)
        return ret("Uninit", 1);
    pthread_mutex_lock(&o->mu);
    st = o->state;
    pthread_mutex_unlock(&o->mu);
    if (st == S_CREATED || st == S_PLAYING)
        return ret("Uninit", E_ORDER);
    join_thread(o);
    close_source(o);
    pthread_mutex_lock(&o->mu);
    o->state = S_CREATED;
    pthread_mutex_unlock(&o->mu);
    return ret("Uninit", 0);
}

/* Parse the number after "volume": accepts '.' or ',' as decimal separator. */
static int parse_volume(const char *json, double *out)
{
    const char *p = json ? strcasestr(json, "\"volume\"") : NULL;
    double v = 0, scale = 1, sign = 1;
    int digits = 0, ex = 0, exsign = 1;
    if (!p)
        return -1;
    p += 8;
    while (isspace((unsigned char)*p)) p++;
    if (*p++ != ':')
        return -1;
    while (isspace((unsigned char)*p) || *p == '"') p++;
    if (*p == '-' || *p == '+')
        sign = (*p++ == '-') ? -1 : 1;
    for (; isdigit((unsigned char)*p); p++, digits++)
        v = v * 10 + (*p - '0');
    if ((*p == '.' || *p == ',') && isdigit((unsigned char)p[1]))
        for (p++; isdigit((unsigned char)*p); p++, digits++)
            v += (*p - '0') * (scale /= 10);
    if (!digits)
        return -1;
    if ((*p == 'e' || *p == 'E') && (isdigit((unsigned char)p[1]) ||
        ((p[1] == '-' || p[1] == '+') && isdigit((unsigned char)p[2])))) {
        p++;
        if (*p == '-' || *p == '+')
            exsign = (*p++ == '-') ? -1 : 1;
        for (; isdigit((unsigned char)*p); p++)
            ex = ex * 10 + (*p - '0');
        for (; ex > 0; ex--)
            v = exsign > 0 ? v * 10 : v / 10;
    }
    *out = sign * v;
    return 0;
}

int EnableSoundEffect(void *p, int flag, const char *json)
{
    Inst *o = p;
    double v;
    int rc = 0;
    if (!o)
        return ret("EnableSoundEffect", 1);
    pthread_mutex_lock(&o->mu);
    if (o->state == S_CREATED) {
        rc = E_ORDER;
    } else {
        o->repeat = flag;
        if (parse_volume(json, &v) == 0)
            o->volume = v < 0 ? 0 : v > 4 ? 4 : v;
        else
            rc = 1;
    }
    pthread_mutex_unlock(&o->mu);
    gt_log(LIB, "EnableSoundEffect flag=%d json=%s rc=%d", flag, json ? json : "(null)", rc);
    return rc;
}

int Open(void *p, const uint16_t *path, int path_size)
{
    Inst *o = p;
    SF_INFO info;
    SNDFILE *sf = NULL;
    char *u8 = NULL;
    int rc = 0;
    if (!o)
        return ret("Open", 1);
    pthread_mutex_lock(&o->mu);
    if (o->state != S_INITED) {
        pthread_mutex_unlock(&o->mu);
        return ret("Open", E_ORDER);
    }
    if (path_size > 0 && (u8 = u16_to_u8(path, path_size)) != NULL) {
        memset(&info, 0, sizeof info);
        sf = sf_open(u8, SFM_READ, &info);
        if (sf && (info.channels <= 0 || info.samplerate <= 0)) {
            sf_close(sf);
            sf = NULL;
        }
    }
    if (sf) {
        o->sf = sf;
        o->rate = info.samplerate;
        o->channels = info.channels;
        o->frames = info.frames;
    } else if (o->type == 1) {
        o->sf = NULL;               /* device source: silence */
        o->rate = 48000;
        o->channels = 2;
        o->frames = 0;
    } else {
        rc = 2;
    }
    if (rc == 0)
        o->state = S_OPENED;
    pthread_mutex_unlock(&o->mu);
    gt_log(LIB, "Open path=%s source=%s rc=%d", u8 ? u8 : "", sf ? "file" : "device", rc);
    free(u8);
    return rc;
}

int Close(void *p)
{
    Inst *o = p;
    int st;
    if (!o)
        return ret("Close", 1);
    pthread_mutex_lock(&o->mu);
    st = o->state;
    pthread_mutex_unlock(&o->mu);
    if (st != S_OPENED && st != S_STOPPED && st != S_FINISHED)
        return ret("Close", E_ORDER);
    join_thread(o);
    pthread_mutex_lock(&o->mu);
    close_source(o);
    o->state = S_INITED;
    pthread_mutex_unlock(&o->mu);
    return ret("Close", 0);
}

int Start(void *p, double begin, double end)
{
    Inst *o = p;
    int st;
    FILE *f;
    if (!o)
        return ret("Start", 1);
    pthread_mutex_lock(&o->mu);
    st = o->state;
    pthread_mutex_unlock(&o->mu);
    if (st != S_OPENED && st != S_STOPPED && st != S_FINISHED)
        return ret("Start", E_ORDER);
    join_thread(o);                 /* a finished thread may still need joining */

    pthread_mutex_lock(&o->mu);
    if (o->sf) {
        o->begin = begin > 0 ? (sf_count_t)(begin * o->rate) : 0;
        if (o->begin > o->frames)
            o->begin = o->frames;
        o->end = (end <= 0 || end * o->rate >= (double)o->frames) ? o->frames
                                                                  : (sf_count_t)(end * o->rate);
        if (o->end < o->begin)
            o->end = o->begin;
    }
    f = fopen(gt_env("VIRTUAL_MIC_OUTPUT", "/tmp/virtual-microphone.wav"), "wb");
    if (f)
        write_header(f, o->rate, o->channels, 0);
    if (!f) {
        pthread_mutex_unlock(&o->mu);
        return ret("Start", 4);
    }
    o->out = f;
    memset(o->ring, 0, sizeof o->ring);
    o->ring_pos = 0;
    o->stop_req = 0;
    o->state = S_PLAYING;
    if (pthread_create(&o->th, NULL, play_thread, o) != 0) {
        fclose(f);
        o->out = NULL;
        o->state = st;
        pthread_mutex_unlock(&o->mu);
        return ret("Start", 5);
    }
    o->has_thread = 1;
    pthread_mutex_unlock(&o->mu);
    gt_log(LIB, "Start begin=%.3f end=%.3f rc=0", begin, end);
    return 0;
}

int Stop(void *p)
{
    Inst *o = p;
    int st;
    if (!o)
        return ret("Stop", 1);
    pthread_mutex_lock(&o->mu);
    st = o->state;
    pthread_mutex_unlock(&o->mu);
    if (st == S_OPENED || st == S_STOPPED)
        return ret("Stop", 0);
    if (st != S_PLAYING && st != S_FINISHED)
        return ret("Stop", E_ORDER);
    join_thread(o);                 /* the thread finalizes the WAV header */
    pthread_mutex_lock(&o->mu);
    o->state = S_STOPPED;
    pthread_mutex_unlock(&o->mu);
    return ret("Stop", 0);
}

int ReadAudioDisplayData(void *p, double *buffer, int size)
{
    Inst *o = p;
    int i, n;
    if (!o || !buffer || size < 0)
        return ret("ReadAudioDisplayData", 1);
    n = size < RING ? size : RING;
    pthread_mutex_lock(&o->mu);
    for (i = 0; i < n; i++)
        buffer[i] = o->ring[(o->ring_pos - n + i + RING) % RING];
    pthread_mutex_unlock(&o->mu);
    for (; i < size; i++)
        buffer[i] = 0;
    return ret("ReadAudioDisplayData", 0);
}

int GetStatus(void *p)
{
    Inst *o = p;
    int st = S_CREATED;
    if (o) {
        pthread_mutex_lock(&o->mu);
        st = o->state;
        pthread_mutex_unlock(&o->mu);
    }
    return ret("GetStatus", st == S_PLAYING ? 1 : st == S_FINISHED ? 2 : 0);
}

/* Samples go straight from the player to the microphone file, so there is no buffer to clear. */
int ClearVirtualDeviceBuffer(void)
{
    return ret("ClearVirtualDeviceBuffer", 0);
}

int RegisterGT(const uint16_t *a0, int a1, const uint16_t *a2, int a3)
{
    return ret("RegisterGT", gt_register(a0, a1, a2, a3));
}
