/*
 * Stand-in for the two kernel32 INI functions the program calls (gPrefs.cs: ReadConfigFile and
 * WriteConfigFile): GetPrivateProfileStringA and WritePrivateProfileStringA. Linux has no kernel32;
 * the csproj builds this file into libkernel32.so beside the exe, which DllImport("kernel32") loads.
 * (gPrefs.cs also declares GetPrivateProfileSectionA / WritePrivateProfileSectionA, but nothing calls them.)
 *
 * Semantics follow the Win32 documentation:
 *  - section and key names match without regard to case; blanks around names and values are ignored;
 *    a value enclosed in matching single or double quotes is returned without them;
 *  - Get: key missing (or file missing) -> lpDefault (NULL = "", trailing blanks removed); returns the
 *    characters copied without the final NUL; a value too long is cut and nSize-1 returned;
 *  - Write: creates the file, the section (at the end) and the key (at the end of its section);
 *    lpString NULL deletes the key; returns nonzero on success.
 *  - The program always names the section and the key: listing names (a NULL section or key) and
 *    deleting a whole section are left out; a NULL section or key reads as a missing key.
 *  - The file name is a Windows path: a backslash separates folders as '/' does (the program builds its
 *    paths with backslashes; MONO_IOMAP does not reach native code), so it is read with '/' here.
 *  - Lines starting with ';' are comments. Lines are written back with CRLF, as Windows writes them
 *    (a file that only has LF line ends keeps LF).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct { char **lines; int count; int crlf; } inifile;

static char *trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) e--;
    *e = 0;
    return s;
}

static int is_blank(const char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    return *s == 0;
}

static void ini_free(inifile *f)
{
    int i;
    for (i = 0; i < f->count; i++) free(f->lines[i]);
    free(f->lines);
    f->lines = NULL; f->count = 0;
}

static void ini_add(inifile *f, int at, const char *text, size_t len)
{
    char *s = (char *)malloc(len + 1);
    memcpy(s, text, len); s[len] = 0;
    f->lines = (char **)realloc(f->lines, sizeof(char *) * (f->count + 1));
    memmove(f->lines + at + 1, f->lines + at, sizeof(char *) * (f->count - at));
    f->lines[at] = s;
    f->count++;
}

static void ini_remove(inifile *f, int at)
{
    free(f->lines[at]);
    memmove(f->lines + at, f->lines + at + 1, sizeof(char *) * (f->count - at - 1));
    f->count--;
}

/* The Windows path with each backslash read as '/'. */
static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

/* Reads the file into lines (without line ends). Returns 0 when the file cannot be read. */
static int ini_load(const char *winpath, inifile *f)
{
    FILE *fp;
    char *path = unix_path(winpath);
    long size;
    char *buf, *p, *end;
    f->lines = NULL; f->count = 0; f->crlf = 1;
    fp = fopen(path, "rb");
    free(path);
    if (!fp) return 0;
    fseek(fp, 0, SEEK_END); size = ftell(fp); fseek(fp, 0, SEEK_SET);
    buf = (char *)malloc(size + 1);
    size = (long)fread(buf, 1, size, fp);
    fclose(fp);
    buf[size] = 0;
    if (size > 0 && !strstr(buf, "\r\n") && strchr(buf, '\n')) f->crlf = 0;
    p = buf; end = buf + size;
    if (size >= 3 && (unsigned char)p[0] == 0xEF && (unsigned char)p[1] == 0xBB && (unsigned char)p[2] == 0xBF) p += 3;
    while (p < end) {
        char *nl = memchr(p, '\n', end - p);
        char *le = nl ? nl : end;
        size_t len = le - p;
        if (len > 0 && p[len - 1] == '\r') len--;
        ini_add(f, f->count, p, len);
        p = nl ? nl + 1 : end;
    }
    free(buf);
    return 1;
}

static int ini_save(const char *winpath, inifile *f)
{
    int i;
    char *path = unix_path(winpath);
    FILE *fp = fopen(path, "wb");
    free(path);
    if (!fp) return 0;
    for (i = 0; i < f->count; i++) {
        fputs(f->lines[i], fp);
        fputs(f->crlf ? "\r\n" : "\n", fp);
    }
    return fclose(fp) == 0;
}

/* Section name of a line "[name]" into out; returns 1 if the line is a section header. */
static int line_section(const char *line, char *out, size_t outsz)
{
    char tmp[4096], *s, *e;
    strncpy(tmp, line, sizeof(tmp) - 1); tmp[sizeof(tmp) - 1] = 0;
    s = trim(tmp);
    if (*s != '[') return 0;
    s++;
    e = strchr(s, ']');
    if (e) *e = 0;
    s = trim(s);
    strncpy(out, s, outsz - 1); out[outsz - 1] = 0;
    return 1;
}

/* Key name of a line "key=value" into out; value (trimmed, unquoted) into *val if val given. */
static int line_key(const char *line, char *out, size_t outsz, char **val)
{
    char *tmp, *s, *eq, *v;
    size_t vl;
    tmp = strdup(line);
    s = trim(tmp);
    if (*s == 0 || *s == ';' || *s == '[') { free(tmp); return 0; }
    eq = strchr(s, '=');
    if (eq) { *eq = 0; v = trim(eq + 1); } else v = s + strlen(s);
    s = trim(s);
    strncpy(out, s, outsz - 1); out[outsz - 1] = 0;
    if (val) {
        vl = strlen(v);
        if (vl >= 2 && (v[0] == '"' || v[0] == '\'') && v[vl - 1] == v[0]) { v[vl - 1] = 0; v++; }
        *val = strdup(v);
    }
    free(tmp);
    return 1;
}

/* Line index of the section header, or -1. */
static int find_section(inifile *f, const char *app)
{
    char name[4096];
    int i;
    for (i = 0; i < f->count; i++)
        if (line_section(f->lines[i], name, sizeof(name)) && strcasecmp(name, app) == 0) return i;
    return -1;
}

/* Index after the last line of the section starting at sec (the next header or the end). */
static int section_end(inifile *f, int sec)
{
    char name[4096];
    int i;
    for (i = sec + 1; i < f->count; i++)
        if (line_section(f->lines[i], name, sizeof(name))) return i;
    return f->count;
}

static int find_key(inifile *f, int sec, const char *key, char **val)
{
    char name[4096];
    int i, end = section_end(f, sec);
    for (i = sec + 1; i < end; i++) {
        char *v = NULL;
        if (line_key(f->lines[i], name, sizeof(name), val ? &v : NULL)) {
            if (strcasecmp(name, key) == 0) { if (val) *val = v; return i; }
            free(v);
        }
    }
    return -1;
}

/* Copies one string, cut to nSize-1 characters. */
static unsigned int copy_string(const char *src, char *dst, unsigned int nSize)
{
    size_t len = strlen(src);
    if (!dst || nSize == 0) return 0;
    if (len > nSize - 1) len = nSize - 1;
    memcpy(dst, src, len);
    dst[len] = 0;
    return (unsigned int)len;
}

unsigned int GetPrivateProfileStringA(const char *lpAppName, const char *lpKeyName,
    const char *lpDefault, char *lpReturnedString, unsigned int nSize, const char *lpFileName)
{
    inifile f;
    unsigned int ret;
    char *val = NULL;
    int sec;
    if (lpFileName) ini_load(lpFileName, &f); else { f.lines = NULL; f.count = 0; }

    sec = (lpAppName && lpKeyName) ? find_section(&f, lpAppName) : -1;
    if (sec >= 0) find_key(&f, sec, lpKeyName, &val);
    if (val) {
        ret = copy_string(val, lpReturnedString, nSize);
        free(val);
    } else {
        char *def = strdup(lpDefault ? lpDefault : "");
        size_t dl = strlen(def);
        while (dl > 0 && def[dl - 1] == ' ') def[--dl] = 0;
        ret = copy_string(def, lpReturnedString, nSize);
        free(def);
    }
    ini_free(&f);
    return ret;
}

int WritePrivateProfileStringA(const char *lpAppName, const char *lpKeyName,
    const char *lpString, const char *lpFileName)
{
    inifile f;
    int sec, ok;
    if (!lpFileName || !lpAppName || !lpKeyName) return 0;
    ini_load(lpFileName, &f);
    sec = find_section(&f, lpAppName);
    size_t len = strlen(lpKeyName) + (lpString ? strlen(lpString) : 0) + 2;
    char *line = (char *)malloc(len);
    snprintf(line, len, "%s=%s", lpKeyName, lpString ? lpString : "");
    if (sec < 0) {
        if (lpString) {                             /* new section at the end */
            size_t sl = strlen(lpAppName) + 3;
            char *hdr = (char *)malloc(sl);
            snprintf(hdr, sl, "[%s]", lpAppName);
            ini_add(&f, f.count, hdr, strlen(hdr));
            ini_add(&f, f.count, line, strlen(line));
            free(hdr);
        }
    } else {
        int k = find_key(&f, sec, lpKeyName, NULL);
        if (k >= 0) {
            if (lpString) {                         /* replace, keeping the stored key name */
                char name[4096];
                size_t nl;
                char *nline;
                line_key(f.lines[k], name, sizeof(name), NULL);
                nl = strlen(name) + strlen(lpString) + 2;
                nline = (char *)malloc(nl);
                snprintf(nline, nl, "%s=%s", name, lpString);
                free(f.lines[k]);
                f.lines[k] = nline;
            } else {
                ini_remove(&f, k);                  /* delete the key */
            }
        } else if (lpString) {                      /* new key after the section's last entry */
            int at = section_end(&f, sec);
            while (at > sec + 1 && is_blank(f.lines[at - 1])) at--;
            ini_add(&f, at, line, strlen(line));
        }
    }
    free(line);
    ok = ini_save(lpFileName, &f);
    ini_free(&f);
    return ok;
}
