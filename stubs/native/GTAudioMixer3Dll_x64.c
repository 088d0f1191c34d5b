/* Stand-in for the vendor's Windows DLL GTAudioMixer3Dll_x64.dll, used so the
 * program can run on Linux.  It lists audio endpoints: recording endpoints are
 * the virtual devices installed by the DevCon stand-in ($GT_DEVCON_STATE,
 * default /tmp/gt-devcon-state.txt); playback endpoints are the devices in
 * $GT_AUDIO_DEVICES (default /tmp/gt-audio-devices.txt, "id<TAB>name" lines)
 * followed by the installed virtual devices.  Lists are re-read on each count. */
#include "gt_common.h"

#define LIB "GTAudioMixer3Dll_x64"

typedef struct {
    char id[512];
    char name[512];
} Endpoint;

typedef struct {
    int output;                 /* 0 = WaveIn (recording), 1 = WaveOut (playback) */
    void (*on_change)(int, void *);
    Endpoint *list;
    int count;
} Conv;

#define ret(what, rc) gt_ret(LIB, what, rc)

/* Add every "key<TAB>name" line of path as id = idpre+key, name = pre+name+suf. */
static void add_file(Conv *c, const char *path, const char *idpre, const char *pre, const char *suf)
{
    FILE *f = fopen(path, "r");
    char line[1024], *tab, *e;
    if (!f)
        return;
    while (fgets(line, sizeof line, f)) {
        Endpoint *n;
        line[strcspn(line, "\r\n")] = 0;
        if (!line[0] || line[0] == '#' || !(tab = strchr(line, '\t')))
            continue;
        *tab++ = 0;
        for (e = line + strlen(line); e > line && (e[-1] == ' ' || e[-1] == '\t');)
            *--e = 0;
        if (!line[0])
            continue;
        n = realloc(c->list, sizeof(Endpoint) * (c->count + 1));
        if (!n)
            break;
        c->list = n;
        n = &c->list[c->count++];
        snprintf(n->id, sizeof n->id, "%s%s", idpre, line);
        snprintf(n->name, sizeof n->name, "%s%s%s", pre, tab, suf);
    }
    fclose(f);
}

static int refresh(Conv *c)
{
    const char *state = gt_devcon_state();
    free(c->list);
    c->list = NULL;
    c->count = 0;
    if (c->output) {
        add_file(c, gt_env("GT_AUDIO_DEVICES", "/tmp/gt-audio-devices.txt"), "", "", "");
        add_file(c, state, "{0.0.0.00000000}.", "Speakers (", ")");
    } else {
        add_file(c, state, "{0.0.1.00000000}.", "Microphone (", ")");
    }
    return c->count;
}

static void *new_conv(int output)
{
    Conv *c = calloc(1, sizeof(Conv));
    if (c)
        c->output = output;
    return c;
}

static int free_conv(Conv *c)
{
    if (!c)
        return 1;
    free(c->list);
    free(c);
    return 0;
}

static int set_cb(Conv *c, void (*cb)(int, void *))
{
    if (!c)
        return 1;
    c->on_change = cb;
    return 0;
}

static int get_value(Conv *c, int index, uint16_t *id, int id_size,
                     uint16_t *name, int name_size, int *role, int *disc)
{
    if (!c)
        return -1;
    if (!c->list)
        refresh(c);
    if (index < 0 || index >= c->count)
        return -1;
    u8_to_u16(c->list[index].id, id, id_size);
    u8_to_u16(c->list[index].name, name, name_size);
    if (role)
        *role = 1;
    if (disc)
        *disc = 0;
    return 0;
}

void *WaveIn_NewConverterInstance(void)
{
    void *c = new_conv(0);
    gt_log(LIB, "WaveIn_NewConverterInstance -> %p", c);
    return c;
}

void *WaveOut_NewConverterInstance(void)
{
    void *c = new_conv(1);
    gt_log(LIB, "WaveOut_NewConverterInstance -> %p", c);
    return c;
}

int WaveIn_FreeConverterInstance(void *o)
{
    return ret("WaveIn_FreeConverterInstance", free_conv(o));
}

int WaveOut_FreeConverterInstance(void *o)
{
    return ret("WaveOut_FreeConverterInstance", free_conv(o));
}

int WaveIn_SetDeviceChangedCallback(void *o, void (*cb)(int, void *))
{
    return ret("WaveIn_SetDeviceChangedCallback", set_cb(o, cb));
}

int WaveOut_SetDeviceChangedCallback(void *o, void (*cb)(int, void *))
{
    return ret("WaveOut_SetDeviceChangedCallback", set_cb(o, cb));
}

int WaveIn_GetEndPointCount(void *o, int state)
{
    (void)state;
    return ret("WaveIn_GetEndPointCount", o ? refresh(o) : 0);
}

int WaveOut_GetEndPointCount(void *o, int state)
{
    (void)state;
    return ret("WaveOut_GetEndPointCount", o ? refresh(o) : 0);
}

int WaveIn_GetEndPointValue(void *o, int state, int index, uint16_t *deviceID, int deviceID_size,
                            uint16_t *deviceName, int deviceName_size, int *role, int *isDisConnected)
{
    (void)state;
    return ret("WaveIn_GetEndPointValue",
               get_value(o, index, deviceID, deviceID_size, deviceName, deviceName_size, role, isDisConnected));
}

int WaveOut_GetEndPointValue(void *o, int state, int index, uint16_t *deviceID, int deviceID_size,
                             uint16_t *deviceName, int deviceName_size, int *role, int *isDisConnected)
{
    (void)state;
    return ret("WaveOut_GetEndPointValue",
               get_value(o, index, deviceID, deviceID_size, deviceName, deviceName_size, role, isDisConnected));
}

int RegisterGT(const uint16_t *a0, int a1, const uint16_t *a2, int a3)
{
    return ret("RegisterGT", gt_register(a0, a1, a2, a3));
}
