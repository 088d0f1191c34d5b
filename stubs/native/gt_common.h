/* Shared helpers for the GT* stand-in libraries (header only, nothing exported):
 * UTF-16 <-> UTF-8 conversion, settings from the environment and the optional
 * one-line-per-call log. */
#ifndef GT_COMMON_H
#define GT_COMMON_H

#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>

/* UTF-16 (n units, or up to NUL if n < 0) -> newly malloc'd UTF-8 string. */
static inline char *u16_to_u8(const uint16_t *s, int n)
{
    int i, len = 0;
    char *out, *p;
    if (!s)
        n = 0;
    else if (n < 0)
        for (n = 0; s[n]; n++)
            ;
    for (i = 0; i < n && s[i]; i++)
        len++;
    n = len;
    p = out = malloc((size_t)n * 3 + 1);
    if (!out)
        return NULL;
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) {
            *p++ = (char)c;
        } else if (c < 0x800) {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return out;
}

/* UTF-8 -> UTF-16 into buf of cap units (always NUL-terminated when cap > 0). */
static inline void u8_to_u16(const char *s, uint16_t *buf, int cap)
{
    const unsigned char *p = (const unsigned char *)s;
    int n = 0;
    if (!buf || cap <= 0)
        return;
    while (p && *p) {
        uint32_t c = *p++;
        if (c >= 0xF0 && p[0] && p[1] && p[2]) {
            c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F);
            p += 3;
        } else if (c >= 0xE0 && p[0] && p[1]) {
            c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F);
            p += 2;
        } else if (c >= 0xC0 && p[0]) {
            c = ((c & 0x1F) << 6) | (p[0] & 0x3F);
            p += 1;
        }
        if (c >= 0x10000) {
            if (n + 2 > cap - 1)
                break;
            c -= 0x10000;
            buf[n++] = (uint16_t)(0xD800 + (c >> 10));
            buf[n++] = (uint16_t)(0xDC00 + (c & 0x3FF));
        } else {
            if (n + 1 > cap - 1)
                break;
            buf[n++] = (uint16_t)c;
        }
    }
    buf[n] = 0;
}

/* $name, or def when it is unset or empty. */
static inline const char *gt_env(const char *name, const char *def)
{
    const char *p = getenv(name);
    return (p && *p) ? p : def;
}

/* The installed virtual devices the DevCon stand-in keeps and the mixer stand-in lists. */
static inline const char *gt_devcon_state(void)
{
    return gt_env("GT_DEVCON_STATE", "/tmp/gt-devcon-state.txt");
}

static char gt_log_file[512];

/* RegisterGT(logName, len, logFile, len): remember the log file name (basename). */
static inline int gt_register(const uint16_t *name, int nlen, const uint16_t *file, int flen)
{
    char *f = u16_to_u8(file, flen);
    const char *b;
    (void)name;
    (void)nlen;
    if (f) {
        b = f;
        for (const char *q = f; *q; q++)
            if (*q == '/' || *q == '\\')
                b = q + 1;
        if (*b)
            snprintf(gt_log_file, sizeof gt_log_file, "%s", b);
        free(f);
    }
    return 0;
}

/* Append one line to $GT_LOG_DIR/<logFile> (or <lib>.log before RegisterGT). */
static inline void gt_log(const char *lib, const char *fmt, ...)
{
    const char *dir = gt_env("GT_LOG_DIR", NULL);
    char path[1024];
    FILE *f;
    va_list ap;
    if (!dir)
        return;
    if (gt_log_file[0])
        snprintf(path, sizeof path, "%s/%s", dir, gt_log_file);
    else
        snprintf(path, sizeof path, "%s/%s.log", dir, lib);
    f = fopen(path, "a");
    if (!f)
        return;
    fprintf(f, "%s: ", lib);
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

/* Log a call's result code under lib and return it. */
static inline int gt_ret(const char *lib, const char *what, int rc)
{
    gt_log(lib, "%s rc=%d", what, rc);
    return rc;
}

#endif
