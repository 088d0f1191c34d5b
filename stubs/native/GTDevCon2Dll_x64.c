/* Stand-in for the vendor's Windows DLL GTDevCon2Dll_x64.dll, used so the
 * program can run on Linux.  Instead of installing a kernel driver it keeps a
 * state file ($GT_DEVCON_STATE, default /tmp/gt-devcon-state.txt) with one
 * "hardwareId<TAB>deviceName" line per installed virtual device; the device
 * name is taken from the driver's INF file.  The mixer stand-in reads it. */
#include "gt_common.h"
#include <strings.h>
#include <ctype.h>

#define LIB "GTDevCon2Dll_x64"

#define ret(what, rc) gt_ret(LIB, what, rc)

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

static char *unquote(char *s)
{
    size_t n = strlen(s);
    if (n >= 2 && s[0] == '"' && s[n - 1] == '"') {
        s[n - 1] = 0;
        s++;
    }
    return s;
}

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *buf = NULL;
    long n;
    if (!f)
        return NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0 &&
        (buf = malloc(n + 1)) != NULL) {
        n = (long)fread(buf, 1, n, f);
        buf[n] = 0;
    }
    fclose(f);
    return buf;
}

/* Scan the INF.  mode 0: find the model line listing hwid, copy its left side.
 * mode 1: find key in [Strings], copy its (unquoted) value.  0 = found. */
static int inf_scan(const char *text, int mode, const char *key, char *out, size_t outsz)
{
    char *copy = strdup(text), *save = NULL, *line, *p;
    char section[256] = "";
    int found = -1, q;
    if (!copy)
        return -1;
    for (line = strtok_r(copy, "\r\n", &save); line && found; line = strtok_r(NULL, "\r\n", &save)) {
        char *left, *right, *field, *fsave = NULL;
        for (p = line, q = 0; *p; p++) {      /* cut ';' comment outside quotes */
            if (*p == '"')
                q = !q;
            else if (*p == ';' && !q) {
                *p = 0;
                break;
            }
        }
        line = trim(line);
        if (line[0] == '[') {
            snprintf(section, sizeof section, "%s", line + 1);
            if ((p = strchr(section, ']')))
                *p = 0;
            continue;
        }
        if (!(p = strchr(line, '=')))
            continue;
        *p = 0;
        left = trim(line);
        right = trim(p + 1);
        if (mode == 1) {
            if (!strcasecmp(trim(section), "Strings") && !strcasecmp(left, key)) {
                snprintf(out, outsz, "%s", unquote(right));
                found = 0;
            }
            continue;
        }
        if (!strcasecmp(trim(section), "Strings") || !strtok_r(right, ",", &fsave))
            continue;
        while ((field = strtok_r(NULL, ",", &fsave)))
            if (!strcasecmp(unquote(trim(field)), key)) {
                snprintf(out, outsz, "%s", left);
                found = 0;
                break;
            }
    }
    free(copy);
    return found;
}

static int count_installed(const char *hwid)
{
    FILE *f = fopen(gt_devcon_state(), "r");
    char line[1024];
    int n = 0;
    if (!f)
        return 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\t\r\n")] = 0;
        if (line[0] && !strcasecmp(line, hwid))
            n++;
    }
    fclose(f);
    return n;
}

int GTGetInstalledDeviceCount(const uint16_t *hardwareID, int size)
{
    char *id = u16_to_u8(hardwareID, size);
    int n = id ? count_installed(trim(id)) : 0;
    gt_log(LIB, "GTGetInstalledDeviceCount id=%s -> %d", id ? id : "", n);
    free(id);
    return n;
}

int GTInstallDriver(const uint16_t *infPath, int size, const uint16_t *hardwareID, int size2)
{
    char *inf = u16_to_u8(infPath, size), *idbuf = u16_to_u8(hardwareID, size2), *id;
    char *text = inf ? read_all(inf) : NULL, *body, *name;
    char left[512], value[512];
    FILE *f;
    int rc = 1;
    id = idbuf ? trim(idbuf) : NULL;
    if (text && id && *id) {
        body = text;
        if (!strncmp(body, "\xEF\xBB\xBF", 3))
            body += 3;
        if (inf_scan(body, 0, id, left, sizeof left) == 0) {
            name = left;
            size_t n = strlen(left);
            if (n >= 2 && left[0] == '%' && left[n - 1] == '%') {
                left[n - 1] = 0;
                name = left + 1;
                if (inf_scan(body, 1, name, value, sizeof value) == 0)
                    name = value;
            }
            name = unquote(name);
            if (count_installed(id) > 0) {
                rc = 0;
            } else if ((f = fopen(gt_devcon_state(), "a"))) {
                fprintf(f, "%s\t%s\n", id, name);
                fclose(f);
                rc = 0;
            }
        }
    }
    gt_log(LIB, "GTInstallDriver inf=%s id=%s rc=%d", inf ? inf : "", id ? id : "", rc);
    free(text);
    free(inf);
    free(idbuf);
    return rc;
}

int GTRemoveDriver(const uint16_t *hardwareID, int size)
{
    char *idbuf = u16_to_u8(hardwareID, size), *id = idbuf ? trim(idbuf) : NULL;
    char *text = read_all(gt_devcon_state()), *line, *save = NULL, key[1024];
    FILE *f;
    int removed = 0;
    if (text && id && (f = fopen(gt_devcon_state(), "w"))) {
        for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
            snprintf(key, sizeof key, "%s", line);
            key[strcspn(key, "\t")] = 0;
            if (!strcasecmp(key, id))
                removed++;
            else
                fprintf(f, "%s\n", line);
        }
        fclose(f);
    }
    gt_log(LIB, "GTRemoveDriver id=%s removed=%d", id ? id : "", removed);
    free(text);
    free(idbuf);
    return removed ? 0 : 1;
}

int RegisterGT(const uint16_t *a0, int a1, const uint16_t *a2, int a3)
{
    return ret("RegisterGT", gt_register(a0, a1, a2, a3));
}
