/* Stand-in for two functions of Windows' kernel32.dll, GetPrivateProfileStringW and
   WritePrivateProfileStringW, on a host that lacks them (Mono on Linux). EZPrint's App.config maps
   CINIFile's calls here with <dllmap>; on Windows kernel32 itself answers. Strings come in as UTF-16;
   the ini file is read and written as UTF-8. Section and key names match without regard to case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef unsigned short wchar16;

static char *to_utf8(const wchar16 *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        unsigned c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

/* Appends the UTF-8 text s and, with nul, a null character to out; 0 once out (cap chars) is full. */
static int put(wchar16 *out, int cap, int *len, const char *s, int nul)
{
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        unsigned c = *p++;
        if (c >= 0xF0 && p[0] && p[1] && p[2]) { c = (c & 7) << 18 | (p[0] & 0x3F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0 && p[0] && p[1]) { c = (c & 15) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0 && p[0]) { c = (c & 31) << 6 | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) {
            if (*len + 2 > cap) return 0;
            c -= 0x10000;
            out[(*len)++] = 0xD800 + (c >> 10);
            out[(*len)++] = 0xDC00 + (c & 0x3FF);
        } else {
            if (*len + 1 > cap) return 0;
            out[(*len)++] = c;
        }
    }
    if (nul) {
        if (*len + 1 > cap) return 0;
        out[(*len)++] = 0;
    }
    return 1;
}

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    size_t n = strlen(s);
    while (n && (s[n - 1] == ' ' || s[n - 1] == '\t')) s[--n] = 0;
    return s;
}

/* The file's lines (without their line ends) in one buffer of *length bytes; *count lines, none if it is absent. */
static char **load(const char *path, int *count, char **text, long *length)
{
    *count = 0;
    *text = NULL;
    *length = 0;
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *t = malloc(size + 1);
    size = (long)fread(t, 1, size, f);
    fclose(f);
    t[size] = 0;
    *length = size;
    char *p = strncmp(t, "\xEF\xBB\xBF", 3) == 0 ? t + 3 : t;
    char **lines = malloc(sizeof(char *) * (size + 1));
    while (*p) {
        lines[(*count)++] = p;
        char *end = strchr(p, '\n');
        if (!end) break;
        *end = 0;
        if (end > p && end[-1] == '\r') end[-1] = 0;
        p = end + 1;
    }
    *text = t;
    return lines;
}

/* The section name of a line "[name]", or NULL. Works on a copy. */
static char *section_of(const char *line, char *copy)
{
    strcpy(copy, line);
    char *s = trim(copy), *end;
    if (*s != '[' || !(end = strchr(s, ']'))) return NULL;
    *end = 0;
    return trim(s + 1);
}

/* The key of a line "key=value" (cut off in copy), its value in *value; NULL for other lines. */
static char *key_of(const char *line, char *copy, char **value)
{
    strcpy(copy, line);
    char *eq = strchr(copy, '=');
    if (!eq || *trim(copy) == ';') return NULL;
    *eq = 0;
    *value = trim(eq + 1);
    return trim(copy);
}

int GetPrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *def, wchar16 *buf, int size, const wchar16 *file)
{
    if (!buf || size <= 0) return 0;
    char *a = to_utf8(app), *k = to_utf8(key), *d = to_utf8(def), *path = to_utf8(file), *text;
    int count, len = 0, full = 0, in = 0;
    char *found = NULL;
    long length;
    char **lines = load(path, &count, &text, &length);
    /* The copy holds any one line: the file's length, not the first line's (its line ends are nulls now). */
    char *copy = malloc(length + 1), *value, *name;
    for (int i = 0; i < count && !full && !found; i++) {
        if ((name = section_of(lines[i], copy))) {
            in = a && strcasecmp(name, a) == 0;
            if (!a) full = !put(buf, size - 1, &len, name, 1);
        } else if (in && (name = key_of(lines[i], copy, &value))) {
            if (!k) full = !put(buf, size - 1, &len, name, 1);
            else if (strcasecmp(name, k) == 0) found = strdup(value);
        }
    }
    if (!a || !k) {
        /* A list: each name ends with a null, the list with one more; cut short, it ends at size - 2. */
        if (full) len = size > 1 ? size - 2 : 0;
        buf[len] = 0;
        if (len + 1 < size) buf[len + 1] = 0;
    } else {
        /* A value, or the default without its trailing blanks; cut short to size - 1 characters. */
        put(buf, size - 1, &len, found ? found : (d ? trim(d) : ""), 0);
        buf[len] = 0;
    }
    free(a); free(k); free(d); free(path); free(found); free(copy); free(lines); free(text);
    return len;
}

int WritePrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *str, const wchar16 *file)
{
    if (!app) return 0;
    char *a = to_utf8(app), *k = to_utf8(key), *v = to_utf8(str), *path = to_utf8(file), *text;
    int count, in = 0, done = 0, last = -1;
    long length;
    char **lines = load(path, &count, &text, &length);
    char *copy = malloc(length + 1), *value, *name;
    /* keep[i]: line i is written; the new "key=value" line goes after line last of the section. */
    char *keep = calloc(count + 1, 1);
    for (int i = 0; i < count; i++) {
        keep[i] = 1;
        if ((name = section_of(lines[i], copy))) {
            in = strcasecmp(name, a) == 0;
            if (in) { last = i; done = done || !k; }
            if (in && !k) keep[i] = 0;
        } else if (in) {
            if (!k) keep[i] = 0;
            else if ((name = key_of(lines[i], copy, &value)) && strcasecmp(name, k) == 0) {
                keep[i] = 0;
                if (v && !done) { last = i; keep[i] = 2; }
                done = 1;
            } else if (*trim(strcpy(copy, lines[i])) && !done) last = i;
        }
    }
    FILE *f = fopen(path, "wb");
    if (f) {
        for (int i = 0; i < count; i++) {
            if (keep[i] == 1) fprintf(f, "%s\n", lines[i]);
            if (keep[i] == 2 || (i == last && !done && k && v)) fprintf(f, "%s=%s\n", k, v);
        }
        if (last < 0 && k && v) fprintf(f, "[%s]\n%s=%s\n", a, k, v);
        fclose(f);
    }
    free(a); free(k); free(v); free(path); free(copy); free(keep); free(lines); free(text);
    return f != NULL;
}
