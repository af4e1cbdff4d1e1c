/* kernel32.c - stand-in for the Win32 INI profile functions of kernel32.dll
 * (GetPrivateProfileInt, GetPrivateProfileString, WritePrivateProfileString)
 * so the program can run under Mono on Linux.
 * Build: gcc -shared -fPIC -O2 -o libkernel32.so stubs/kernel32.c */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **v; int n, cap; } Lines;

static char *fix_path(const char *p)
{
    char *s = strdup(p), *c;
    if (s) for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static void add_line(Lines *l, int at, const char *text)
{
    if (l->n == l->cap) {
        l->cap = l->cap ? l->cap * 2 : 32;
        l->v = realloc(l->v, l->cap * sizeof(char *));
    }
    memmove(l->v + at + 1, l->v + at, (l->n - at) * sizeof(char *));
    l->v[at] = strdup(text);
    l->n++;
}

static void del_line(Lines *l, int at)
{
    free(l->v[at]);
    memmove(l->v + at, l->v + at + 1, (l->n - at - 1) * sizeof(char *));
    l->n--;
}

static void free_lines(Lines *l)
{
    int i;
    for (i = 0; i < l->n; i++) free(l->v[i]);
    free(l->v);
}

/* Reads all lines (without line endings); returns 0 if the file can't be opened. */
static int read_lines(const char *path, Lines *l)
{
    char *p = fix_path(path), *buf = NULL;
    size_t cap = 0;
    ssize_t len;
    FILE *f = p ? fopen(p, "r") : NULL;
    free(p);
    memset(l, 0, sizeof(*l));
    if (!f) return 0;
    while ((len = getline(&buf, &cap, f)) >= 0) {
        while (len > 0 && (buf[len - 1] == '\n' || buf[len - 1] == '\r')) buf[--len] = 0;
        add_line(l, l->n, buf);
    }
    free(buf);
    fclose(f);
    return 1;
}

static int write_lines(const char *path, Lines *l)
{
    char *p = fix_path(path);
    FILE *f = p ? fopen(p, "w") : NULL;
    int i, ok;
    free(p);
    if (!f) return 0;
    for (i = 0; i < l->n; i++) fprintf(f, "%s\n", l->v[i]);
    ok = !ferror(f);
    return (fclose(f) == 0) && ok;
}

/* Copies s[0..len) without surrounding whitespace into a new string. */
static char *trimmed(const char *s, size_t len)
{
    char *r;
    while (len && isspace((unsigned char)*s)) { s++; len--; }
    while (len && isspace((unsigned char)s[len - 1])) len--;
    r = malloc(len + 1);
    memcpy(r, s, len);
    r[len] = 0;
    return r;
}

/* If the line is "[name]", returns the trimmed name (malloc'd), else NULL. */
static char *section_name(const char *line)
{
    const char *s = line, *e;
    while (isspace((unsigned char)*s)) s++;
    if (*s != '[') return NULL;
    e = strchr(s, ']');
    if (!e) return NULL;
    return trimmed(s + 1, e - s - 1);
}

/* If the line is "key=value" with the given key, returns the value start, else NULL. */
static const char *key_value(const char *line, const char *key)
{
    const char *eq, *s = line;
    char *k;
    int same;
    while (isspace((unsigned char)*s)) s++;
    if (*s == ';' || *s == '[') return NULL;
    eq = strchr(s, '=');
    if (!eq) return NULL;
    k = trimmed(s, eq - s);
    same = strcasecmp(k, key) == 0;
    free(k);
    return same ? eq + 1 : NULL;
}

/* Finds [section]: *start = header index, *end = index after its last line. */
static int find_section(Lines *l, const char *section, int *start, int *end)
{
    int i;
    char *name;
    *start = -1;
    for (i = 0; i < l->n; i++) {
        if (!(name = section_name(l->v[i]))) continue;
        if (*start >= 0) { free(name); break; }
        if (strcasecmp(name, section) == 0) *start = i;
        free(name);
    }
    *end = i;
    return *start >= 0;
}

static int find_key(Lines *l, int start, int end, const char *key)
{
    int i;
    for (i = start + 1; i < end; i++)
        if (key_value(l->v[i], key)) return i;
    return -1;
}

/* Returns the trimmed value (malloc'd) or NULL when file/section/key is absent. */
static char *lookup(const char *section, const char *key, const char *path)
{
    Lines l;
    int start, end, k;
    char *r = NULL;
    if (!section || !key || !path || !read_lines(path, &l)) return NULL;
    if (find_section(&l, section, &start, &end) && (k = find_key(&l, start, end, key)) >= 0) {
        const char *v = key_value(l.v[k], key);
        r = trimmed(v, strlen(v));
    }
    free_lines(&l);
    return r;
}

int GetPrivateProfileInt(const char *section, const char *key, int defaultValue, const char *filePath)
{
    char *v = lookup(section, key, filePath);
    int r;
    if (!v) return defaultValue;
    r = (int)strtol(v, NULL, 10);
    free(v);
    return r;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
                            char *result, int size, const char *filePath)
{
    char *v;
    const char *src;
    int n;
    if (!result || size <= 0) return 0;
    v = lookup(section, key, filePath);
    src = v ? v : (defaultValue ? defaultValue : "");
    n = (int)strlen(src);
    if (n > size - 1) n = size - 1;
    memcpy(result, src, n);
    result[n] = 0;
    free(v);
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *filePath)
{
    Lines l;
    int start, end, k = -1, ok;
    char *buf;
    if (!section || !filePath) return 0;
    read_lines(filePath, &l);                 /* a missing file is just empty */
    if (find_section(&l, section, &start, &end)) {
        if (!key) {                           /* delete the whole section */
            while (end > start) del_line(&l, --end);
        } else if ((k = find_key(&l, start, end, key)) >= 0) {
            del_line(&l, k);                  /* removed; re-added below if value != NULL */
            end--;
        }
    } else if (key && value) {                /* new section at the end of the file */
        buf = malloc(strlen(section) + 3);
        sprintf(buf, "[%s]", section);
        add_line(&l, l.n, buf);
        free(buf);
        start = l.n - 1;
        end = l.n;
    }
    if (key && value) {
        if (k < 0) {                          /* new key: after the section's last non-blank line */
            k = end;
            while (k > start + 1 && l.v[k - 1][strspn(l.v[k - 1], " \t")] == 0) k--;
        }
        buf = malloc(strlen(key) + strlen(value) + 2);
        sprintf(buf, "%s=%s", key, value);
        add_line(&l, k, buf);
        free(buf);
    }
    ok = write_lines(filePath, &l);
    free_lines(&l);
    return ok ? 1 : 0;
}
