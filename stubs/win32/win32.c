/*
 * Stand-in for the Windows entry points ZenleNix P/Invokes, so that it runs under Mono on
 * Linux. This is NOT Windows: it is a small replacement library (libwin32stub.so) that
 * ZenleNix.exe.config maps the DllImports onto:
 *
 *   KERNEL32.DLL  GetPrivateProfileStringW  reads ini files for real (section names, key names,
 *                                           values), following the documented Windows behaviour
 *                                           (double-null lists, truncation to nSize, default).
 *   shell32.dll   #680 (IsUserAnAdmin)      true when the effective user id is 0 (root).
 *   user32        SendMessage               draws nothing (no UAC shield on Linux), returns 0.
 *
 * WritePrivateProfileStringW is declared by the program but never called, so it is not provided.
 *
 * Strings: the DllImports use CharSet.Unicode, so Mono passes UTF-16 (2-byte units), not
 * wchar_t (4 bytes on Linux); everything here works on uint16_t.
 *
 * The program passes lpReturnString as a plain managed `string` and relies on the callee writing
 * into that string's own characters. Mono passes an in-only LPWSTR string as a pointer to the
 * string's characters (no copy), so writing through the pointer changes the managed string.
 *
 * File names come as Windows paths ("\MibeNix\x.ini", "C:\...", or mixed / and \ from
 * Directory.GetFiles under MONO_IOMAP=all): backslashes become '/', a drive letter is dropped,
 * and if the path does not exist as spelled it is resolved case-insensitively, as on Windows.
 *
 * Build: gcc -shared -fPIC -O2 -o libwin32stub.so win32.c   (done by win32.targets)
 */
#include <dirent.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

typedef uint16_t u16;

/* ------------------------------------------------------------------------------------------ */
/* UTF-16 helpers                                                                               */
/* ------------------------------------------------------------------------------------------ */

static size_t len16(const u16 *s)
{
    size_t n = 0;
    if (!s) return 0;
    while (s[n]) n++;
    return n;
}

/* Case folding for the comparisons Windows does case-insensitively: ASCII, Latin-1 and basic
 * Cyrillic, which covers the names an ini file realistically uses. */
static u16 fold16(u16 c)
{
    if (c >= 'A' && c <= 'Z') return c + 32;
    if (c >= 0xC0 && c <= 0xDE && c != 0xD7) return c + 32;
    if (c >= 0x410 && c <= 0x42F) return c + 32;
    if (c >= 0x400 && c <= 0x40F) return c + 80;
    return c;
}

static int is_space16(u16 c)
{
    return c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '\v' || c == '\f' || c == 0x1A;
}

/* Compare a (possibly not terminated) run a[0..alen) with b[0..blen), ignoring case. */
static int eqi16(const u16 *a, size_t alen, const u16 *b, size_t blen)
{
    size_t i;
    if (alen != blen) return 0;
    for (i = 0; i < alen; i++)
        if (fold16(a[i]) != fold16(b[i])) return 0;
    return 1;
}

/* Trim whitespace from both ends of a run. */
static void trim16(const u16 **s, size_t *n)
{
    while (*n && is_space16((*s)[0])) { (*s)++; (*n)--; }
    while (*n && is_space16((*s)[*n - 1])) (*n)--;
}

/* lstrcpynW: copy at most size-1 units, always terminate (if size > 0). Returns units copied. */
static size_t copyn16(u16 *dst, const u16 *src, size_t srclen, size_t size)
{
    size_t n;
    if (!size) return 0;
    n = srclen < size - 1 ? srclen : size - 1;
    memcpy(dst, src, n * sizeof(u16));
    dst[n] = 0;
    return n;
}

/* UTF-16 -> UTF-8 (for the file name). Caller frees. */
static char *utf8_from16(const u16 *s)
{
    size_t n = len16(s), i, o = 0;
    char *out = malloc(n * 3 + 1);
    if (!out) return NULL;
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) {
            out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F);
        } else {
            out[o++] = 0xF0 | (c >> 18); out[o++] = 0x80 | ((c >> 12) & 0x3F);
            out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F);
        }
    }
    out[o] = 0;
    return out;
}

/* ------------------------------------------------------------------------------------------ */
/* File names                                                                                   */
/* ------------------------------------------------------------------------------------------ */

/* Resolve path case-insensitively, one component at a time (like Windows / MONO_IOMAP). Returns
 * a malloc'd path that exists, or NULL. */
static char *resolve_nocase(const char *path)
{
    size_t cap = strlen(path) + 2;
    char *out = malloc(cap), *work = strdup(path), *save = NULL, *comp;
    if (!out || !work) { free(out); free(work); return NULL; }
    if (path[0] == '/') strcpy(out, "/"); else strcpy(out, "");

    for (comp = strtok_r(work, "/", &save); comp; comp = strtok_r(NULL, "/", &save)) {
        const char *dirname = out[0] ? out : ".";
        size_t ol = strlen(out);
        char *cand = malloc(ol + strlen(comp) + 2);
        DIR *d;
        struct dirent *e;
        int found = 0;
        if (!cand) break;
        sprintf(cand, "%s%s%s", out, (ol && out[ol - 1] != '/') ? "/" : "", comp);
        if (access(cand, F_OK) == 0) { found = 1; }
        else if ((d = opendir(dirname)) != NULL) {
            while ((e = readdir(d)) != NULL) {
                if (strcasecmp(e->d_name, comp) == 0) {
                    sprintf(cand, "%s%s%s", out, (ol && out[ol - 1] != '/') ? "/" : "", e->d_name);
                    found = 1;
                    break;
                }
            }
            closedir(d);
        }
        if (!found) { free(cand); free(out); free(work); return NULL; }
        free(out);
        out = cand;
    }
    free(work);
    return out;
}

/* Windows file name -> contents of the file, or NULL (errno set). */
static unsigned char *read_ini_file(const u16 *lpFileName, size_t *size)
{
    char *path, *p, *real;
    FILE *f;
    unsigned char *data = NULL;
    size_t cap = 0, n = 0, r;

    if (!lpFileName || !lpFileName[0]) { errno = ENOENT; return NULL; }
    path = utf8_from16(lpFileName);
    if (!path) return NULL;
    for (p = path; *p; p++)
        if (*p == '\\') *p = '/';
    p = path;
    if (((p[0] >= 'A' && p[0] <= 'Z') || (p[0] >= 'a' && p[0] <= 'z')) && p[1] == ':')
        p += 2;                                    /* "C:/x/y.ini" -> "/x/y.ini" */

    f = fopen(p, "rb");
    if (!f && (real = resolve_nocase(p)) != NULL) {
        f = fopen(real, "rb");
        free(real);
    }
    free(path);
    if (!f) { errno = ENOENT; return NULL; }

    for (;;) {
        if (n == cap) {
            unsigned char *nd = realloc(data, cap = cap ? cap * 2 : 4096);
            if (!nd) { free(data); fclose(f); errno = ENOMEM; return NULL; }
            data = nd;
        }
        r = fread(data + n, 1, cap - n, f);
        n += r;
        if (r == 0) break;
    }
    fclose(f);
    *size = n;
    return data;
}

/* ------------------------------------------------------------------------------------------ */
/* Decoding: UTF-16 (with BOM), UTF-8 (with or without BOM), else Windows-1252 byte by byte     */
/* ------------------------------------------------------------------------------------------ */

static const u16 cp1252_80[32] = {
    0x20AC, 0x0081, 0x201A, 0x0192, 0x201E, 0x2026, 0x2020, 0x2021, 0x02C6, 0x2030, 0x0160, 0x2039,
    0x0152, 0x008D, 0x017D, 0x008F, 0x0090, 0x2018, 0x2019, 0x201C, 0x201D, 0x2022, 0x2013, 0x2014,
    0x02DC, 0x2122, 0x0161, 0x203A, 0x0153, 0x009D, 0x017E, 0x0178};

static u16 *decode(const unsigned char *b, size_t n, size_t *outlen)
{
    u16 *out = malloc((n + 1) * sizeof(u16));
    size_t i = 0, o = 0;
    if (!out) return NULL;

    if (n >= 2 && ((b[0] == 0xFF && b[1] == 0xFE) || (b[0] == 0xFE && b[1] == 0xFF))) {
        int le = b[0] == 0xFF;
        for (i = 2; i + 1 < n; i += 2)
            out[o++] = le ? (u16)(b[i] | (b[i + 1] << 8)) : (u16)((b[i] << 8) | b[i + 1]);
        *outlen = o;
        return out;
    }
    if (n >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) i = 3;

    while (i < n) {
        unsigned char c = b[i];
        uint32_t cp;
        int extra, k;
        if (c < 0x80) { out[o++] = c; i++; continue; }
        if ((c & 0xE0) == 0xC0) { cp = c & 0x1F; extra = 1; }
        else if ((c & 0xF0) == 0xE0) { cp = c & 0x0F; extra = 2; }
        else if ((c & 0xF8) == 0xF0) { cp = c & 0x07; extra = 3; }
        else extra = -1;
        for (k = 1; extra > 0 && k <= extra; k++) {
            if (i + k >= n || (b[i + k] & 0xC0) != 0x80) { extra = -1; break; }
            cp = (cp << 6) | (b[i + k] & 0x3F);
        }
        if (extra > 0 && !((extra == 1 && cp < 0x80) || (extra == 2 && (cp < 0x800 || (cp >= 0xD800 && cp <= 0xDFFF))) ||
                           (extra == 3 && (cp < 0x10000 || cp > 0x10FFFF)))) {
            if (cp >= 0x10000) {
                cp -= 0x10000;
                out[o++] = 0xD800 + (cp >> 10);
                out[o++] = 0xDC00 + (cp & 0x3FF);
            } else out[o++] = (u16)cp;
            i += extra + 1;
        } else {                                   /* not UTF-8: Windows-1252 byte */
            out[o++] = c < 0xA0 ? cp1252_80[c - 0x80] : c;
            i++;
        }
    }
    *outlen = o;
    return out;
}

/* ------------------------------------------------------------------------------------------ */
/* Parsing                                                                                      */
/* ------------------------------------------------------------------------------------------ */

typedef struct {
    int is_section;          /* 1: "[name]" line, 0: key line */
    const u16 *name; size_t namelen;
    const u16 *value; size_t valuelen;
    int has_value;           /* key line contained '=' */
} ini_line;

typedef struct {
    u16 *text;
    ini_line *lines;
    size_t count;
} ini_file;

static void ini_free(ini_file *ini)
{
    free(ini->text);
    free(ini->lines);
}

/* Windows rules: lines are trimmed; "[name]" starts a section (name up to the last ']');
 * "name=value" is a key (both sides trimmed); lines starting with ';' are comments; a line without
 * '=' is kept but has no value; keys before the first section belong to no section. */
static int ini_load(const u16 *lpFileName, ini_file *ini)
{
    size_t size = 0, len = 0, pos = 0, cap = 0;
    unsigned char *raw = read_ini_file(lpFileName, &size);
    memset(ini, 0, sizeof *ini);
    if (!raw) return 0;
    ini->text = decode(raw, size, &len);
    free(raw);
    if (!ini->text) return 0;

    while (pos < len) {
        const u16 *s = ini->text + pos, *eq = NULL;
        size_t n = 0, k;
        ini_line l;
        while (pos + n < len && s[n] != '\n' && s[n] != '\r') n++;
        pos += n;
        while (pos < len && (ini->text[pos] == '\n' || ini->text[pos] == '\r')) pos++;
        trim16(&s, &n);
        if (!n || s[0] == ';') continue;

        memset(&l, 0, sizeof l);
        if (s[0] == '[') {
            for (k = n; k > 1; k--)
                if (s[k - 1] == ']') break;
            if (k > 1) {
                l.is_section = 1;
                l.name = s + 1;
                l.namelen = k - 2;
                trim16(&l.name, &l.namelen);
            }
        }
        if (!l.is_section) {
            for (k = 0; k < n; k++)
                if (s[k] == '=') { eq = s + k; break; }
            l.name = s;
            l.namelen = eq ? (size_t)(eq - s) : n;
            trim16(&l.name, &l.namelen);
            if (eq) {
                l.has_value = 1;
                l.value = eq + 1;
                l.valuelen = n - (size_t)(eq + 1 - s);
                trim16(&l.value, &l.valuelen);
            }
        }
        if (ini->count == cap) {
            ini_line *nl = realloc(ini->lines, (cap = cap ? cap * 2 : 64) * sizeof *nl);
            if (!nl) { ini_free(ini); memset(ini, 0, sizeof *ini); errno = ENOMEM; return 0; }
            ini->lines = nl;
        }
        ini->lines[ini->count++] = l;
    }
    return 1;
}

/* Index of the line after the first "[section]" header matching name, or -1. */
static long find_section(const ini_file *ini, const u16 *name)
{
    size_t i, n = len16(name);
    trim16(&name, &n);
    for (i = 0; i < ini->count; i++)
        if (ini->lines[i].is_section && eqi16(ini->lines[i].name, ini->lines[i].namelen, name, n))
            return (long)i + 1;
    return -1;
}

/* ------------------------------------------------------------------------------------------ */
/* Result writers (Windows / Wine semantics)                                                    */
/* ------------------------------------------------------------------------------------------ */

/* Section names, each null-terminated, then one more null. When the buffer is too small the last
 * name is truncated, followed by two nulls, and the result is nSize - 2. */
static int section_names(const ini_file *ini, u16 *buf, size_t size)
{
    u16 *p = buf;
    size_t room, i;
    if (!buf || !size) return 0;
    if (size == 1) { *buf = 0; return 0; }
    room = size - 1;                                  /* one unit kept for the final null */
    for (i = 0; i < ini->count; i++) {
        const ini_line *l = &ini->lines[i];
        size_t need;
        if (!l->is_section || !l->namelen) continue;
        need = l->namelen + 1;
        if (need >= room) {
            if (room > 0) {
                memcpy(p, l->name, (room - 1) * sizeof(u16));
                p += room - 1;
                *p++ = 0;
            }
            *p = 0;
            return (int)(size - 2);
        }
        memcpy(p, l->name, l->namelen * sizeof(u16));
        p[l->namelen] = 0;
        p += need;
        room -= need;
    }
    *p = 0;
    return (int)(p - buf);
}

/* Key names of a section (lines with '='), same list format. Missing section: two nulls, 0. */
static int key_names(const ini_file *ini, const u16 *section, u16 *buf, size_t size)
{
    long start = find_section(ini, section);
    size_t len = size, i;
    u16 *p = buf;
    if (!buf || !size) return 0;
    if (start < 0) {
        buf[0] = 0;
        if (size > 1) buf[1] = 0;
        return 0;
    }
    for (i = (size_t)start; i < ini->count && !ini->lines[i].is_section; i++) {
        const ini_line *l = &ini->lines[i];
        size_t n;
        if (len <= 2) break;
        if (!l->has_value) continue;
        n = copyn16(p, l->name, l->namelen, len - 1);
        len -= n + 1;
        p += n + 1;
        if (len < 2) break;
    }
    *p = 0;
    if (len <= 1) {
        p[-1] = 0;
        return (int)(size - 2);
    }
    return (int)(size - len);
}

/* Value of section/key; a value wrapped in matching quotes loses them. NULL if there is none. */
static const u16 *key_value(const ini_file *ini, const u16 *section, const u16 *key, size_t *vlen)
{
    long start = find_section(ini, section);
    size_t i, n = len16(key);
    trim16(&key, &n);
    if (start < 0) return NULL;
    for (i = (size_t)start; i < ini->count && !ini->lines[i].is_section; i++) {
        const ini_line *l = &ini->lines[i];
        if (l->has_value && eqi16(l->name, l->namelen, key, n)) {
            const u16 *v = l->value;
            size_t vl = l->valuelen;
            if (vl > 1 && (v[0] == '"' || v[0] == '\'') && v[vl - 1] == v[0]) { v++; vl -= 2; }
            *vlen = vl;
            return v;
        }
    }
    return NULL;
}

/* ------------------------------------------------------------------------------------------ */
/* Exports                                                                                      */
/* ------------------------------------------------------------------------------------------ */

/* DWORD GetPrivateProfileStringW(LPCWSTR lpAppName, LPCWSTR lpKeyName, LPCWSTR lpDefault,
 *                                LPWSTR lpReturnedString, DWORD nSize, LPCWSTR lpFileName)
 *   lpAppName == NULL : all section names, each null-terminated, plus a final null.
 *   lpKeyName == NULL : all key names of the section, same format.
 *   otherwise         : the value, or lpDefault (trailing blanks removed) if there is none.
 * Output is truncated to nSize units as Windows does; the result is the number of units copied,
 * not counting the terminating null. Last error (errno, read by SetLastError=true) is 0, or
 * 2 (ERROR_FILE_NOT_FOUND == ENOENT) when the file cannot be opened. */
EXPORT int GetPrivateProfileStringW(const u16 *lpAppName, const u16 *lpKeyName, const u16 *lpDefault,
                                    u16 *lpReturnedString, int nSize, const u16 *lpFileName)
{
    static const u16 empty[1] = {0};
    size_t size = nSize > 0 ? (size_t)nSize : 0;
    size_t deflen;
    const u16 *def = lpDefault ? lpDefault : empty;
    ini_file ini;
    int ret, loaded;

    deflen = len16(def);
    while (deflen && def[deflen - 1] == ' ') deflen--;

    if (!lpReturnedString || !size) return 0;

    loaded = ini_load(lpFileName, &ini);
    if (!loaded) {
        int err = errno;
        ret = (int)copyn16(lpReturnedString, def, deflen, size);
        errno = err;
        return ret;
    }

    if (!lpAppName) {
        ret = section_names(&ini, lpReturnedString, size);
    } else if (!lpKeyName) {
        ret = key_names(&ini, lpAppName, lpReturnedString, size);
        if (!lpReturnedString[0])                    /* no keys: the default instead */
            ret = (int)copyn16(lpReturnedString, def, deflen, size);
    } else {
        size_t vlen = 0;
        const u16 *v = lpKeyName[0] ? key_value(&ini, lpAppName, lpKeyName, &vlen) : NULL;
        ret = v ? (int)copyn16(lpReturnedString, v, vlen, size)
                : (int)copyn16(lpReturnedString, def, deflen, size);
    }
    ini_free(&ini);
    errno = 0;
    return ret;
}

/* BOOL IsUserAnAdmin(void)  (shell32 ordinal #680): "admin" means running as root. */
EXPORT int IsUserAnAdmin(void)
{
    return geteuid() == 0;
}

/* LRESULT SendMessage(HWND, UINT, WPARAM, LPARAM): the program only sends BCM_SETSHIELD to
 * buttons; there are no Win32 windows under Mono, so nothing is drawn and 0 is returned.
 * Arguments are pointer-sized on Windows; the program declares them uint, and under the
 * x86-64 / aarch64 calling conventions the values are never read here anyway. */
EXPORT uintptr_t SendMessage(void *hWnd, uint32_t msg, uintptr_t wParam, uintptr_t lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

EXPORT uintptr_t SendMessageW(void *hWnd, uint32_t msg, uintptr_t wParam, uintptr_t lParam)
{
    return SendMessage(hWnd, msg, wParam, lParam);
}

EXPORT uintptr_t SendMessageA(void *hWnd, uint32_t msg, uintptr_t wParam, uintptr_t lParam)
{
    return SendMessage(hWnd, msg, wParam, lParam);
}
