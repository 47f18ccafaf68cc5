/*
 * Stand-in for the Windows APIs that RalviVan and ralvivanupdate import from user32, gdi32,
 * kernel32 and winInet, built as libwinapi.so and mapped to those DLL names by the programs'
 * .config files. Window calls do nothing; the screen is 96 DPI; the UI language comes from
 * LANG (zh_CN 2052, zh_TW 1028, anything else 1033); the machine counts as connected by LAN;
 * the private-profile calls really read and write the INI file, with Windows paths
 * (backslashes) accepted.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* user32 */
int SwitchToThisWindow(void *hwnd, int alttab) { return 1; }
void *GetDC(void *hwnd) { return (void *)1; }
void *GetWindowDC(void *hwnd) { return NULL; }
int ReleaseDC(void *hwnd, void *hdc) { return 1; }
int ReleaseCapture(void) { return 1; }
long SendMessage(void *hwnd, int msg, long wparam, long lparam) { return 0; }

/* gdi32 */
int GetDeviceCaps(void *hdc, int index)
{
    return (index == 88 || index == 90) ? 96 : 0; /* LOGPIXELSX, LOGPIXELSY */
}

/* winInet */
int InternetGetConnectedState(int *flags, int reserved)
{
    *flags = 2; /* INTERNET_CONNECTION_LAN */
    return 1;
}

/* kernel32 */
int GetUserDefaultUILanguage(void)
{
    const char *lang = getenv("LANG");
    if (lang && strncmp(lang, "zh_CN", 5) == 0) return 2052;
    if (lang && strncmp(lang, "zh_TW", 5) == 0) return 1028;
    return 1033;
}

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    long n;
    if (!f) return strdup("");
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f);
    buf[n] = 0;
    fclose(f);
    return buf;
}

/* Length of name at s, up to the character end, with surrounding blanks left out; 1 if it is
 * the wanted name (compared without case). */
static int same_name(const char *s, const char *end, const char *name)
{
    while (s < end && (*s == ' ' || *s == '\t')) s++;
    while (end > s && (end[-1] == ' ' || end[-1] == '\t')) end--;
    return (size_t)(end - s) == strlen(name) && strncasecmp(s, name, end - s) == 0;
}

/* Finds key in section of text: sets *vstart, *vend to the value and *lstart, *lend to the
 * whole line; *secend to where the section's lines end (or NULL when there is no section). */
static int find_key(char *text, const char *section, const char *key, char **lstart, char **lend,
                    char **vstart, char **vend, char **secend)
{
    char *line = text, *eol;
    int insec = 0;
    *secend = NULL;
    while (*line) {
        eol = strchr(line, '\n');
        if (!eol) eol = line + strlen(line);
        char *e = eol;
        if (e > line && e[-1] == '\r') e--;
        char *s = line;
        while (s < e && (*s == ' ' || *s == '\t')) s++;
        if (s < e && *s == '[') {
            char *close = memchr(s, ']', e - s);
            if (insec) return 0;
            insec = close && same_name(s + 1, close, section);
            if (insec) *secend = *eol ? eol + 1 : eol;
        } else if (insec && s < e) {
            char *eq = memchr(s, '=', e - s);
            if (eq && same_name(s, eq, key)) {
                *lstart = line; *lend = *eol ? eol + 1 : eol;
                *vstart = eq + 1; *vend = e;
                return 1;
            }
            *secend = *eol ? eol + 1 : eol;
        }
        line = *eol ? eol + 1 : eol;
    }
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret,
                            int size, const char *path)
{
    char *file = unix_path(path), *text = read_all(file);
    char *ls, *le, *vs, *ve, *se;
    const char *value = def ? def : "";
    size_t n;
    if (find_key(text, section, key, &ls, &le, &vs, &ve, &se)) {
        while (vs < ve && (*vs == ' ' || *vs == '\t')) vs++;
        *ve = 0;
        value = vs;
    }
    n = strlen(value);
    if (size <= 0) n = 0;
    else if (n > (size_t)size - 1) n = size - 1;
    memcpy(ret, value, n);
    if (size > 0) ret[n] = 0;
    free(text);
    free(file);
    return (int)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *path)
{
    char *file = unix_path(path), *text = read_all(file);
    char *ls, *le, *vs, *ve, *se;
    FILE *f = NULL;
    if (find_key(text, section, key, &ls, &le, &vs, &ve, &se)) {
        if ((f = fopen(file, "wb"))) {
            fwrite(text, 1, ls - text, f);
            if (value) fprintf(f, "%s=%s\r\n", key, value);
            fputs(le, f);
        }
    } else if (value && (f = fopen(file, "wb"))) {
        if (se) {
            fwrite(text, 1, se - text, f);
            fprintf(f, "%s=%s\r\n", key, value);
            fputs(se, f);
        } else {
            fputs(text, f);
            if (*text && text[strlen(text) - 1] != '\n') fputs("\r\n", f);
            fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value);
        }
    }
    if (f) fclose(f);
    free(text);
    free(file);
    return f != NULL;
}
