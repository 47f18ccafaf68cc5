/*
 * Stand-in for T100_dll_code.dll, the driver of the T100 encrypted drive, built as
 * libT100_dll_code.so beside the programs. It exports the 15 functions DeviceInteractive
 * imports. The drive's state lives in a plain key=value text file that a tester edits to plug,
 * unplug or fill the drive: the file named by T100_STATE, else T100_state.txt beside this
 * library. Keys: plugged (0/1), sn, type, total and used (sectors of 512 bytes), encrypted,
 * locked (0/1), password, firstuse (0/1). Every call reads the file again; changes are written
 * back. A drive that is encrypted comes back locked once it has been seen unplugged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define STATUS_NO 0
#define STATUS_YES 1
#define STATUS_ERR 2

typedef struct {
    int plugged, encrypted, locked, firstuse;
    long long total, used;
    char sn[33], type[17], password[65];
} drive;

static const char *state_path(void)
{
    static char path[4096];
    const char *env = getenv("T100_STATE");
    Dl_info info;
    if (env && *env) return env;
    if (dladdr((void *)state_path, &info) && info.dli_fname) {
        snprintf(path, sizeof path, "%s", info.dli_fname);
        char *slash = strrchr(path, '/');
        snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "T100_state.txt");
        return path;
    }
    return "T100_state.txt";
}

static void copy_value(char *dst, size_t size, const char *src)
{
    snprintf(dst, size, "%s", src);
    dst[strcspn(dst, "\r\n")] = 0;
}

static void load(drive *d)
{
    char line[512];
    FILE *f = fopen(state_path(), "r");
    memset(d, 0, sizeof *d);
    if (!f) return;
    while (fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '=');
        if (!eq) continue;
        *eq = 0;
        char *v = eq + 1;
        if (!strcmp(line, "plugged")) d->plugged = atoi(v);
        else if (!strcmp(line, "encrypted")) d->encrypted = atoi(v);
        else if (!strcmp(line, "locked")) d->locked = atoi(v);
        else if (!strcmp(line, "firstuse")) d->firstuse = atoi(v);
        else if (!strcmp(line, "total")) d->total = atoll(v);
        else if (!strcmp(line, "used")) d->used = atoll(v);
        else if (!strcmp(line, "sn")) copy_value(d->sn, sizeof d->sn, v);
        else if (!strcmp(line, "type")) copy_value(d->type, sizeof d->type, v);
        else if (!strcmp(line, "password")) copy_value(d->password, sizeof d->password, v);
    }
    fclose(f);
}

static void save(const drive *d)
{
    FILE *f = fopen(state_path(), "w");
    if (!f) return;
    fprintf(f, "plugged=%d\nsn=%s\ntype=%s\ntotal=%lld\nused=%lld\nencrypted=%d\nlocked=%d\npassword=%s\nfirstuse=%d\n",
            d->plugged, d->sn, d->type, d->total, d->used, d->encrypted, d->locked, d->password, d->firstuse);
    fclose(f);
}

/* Reads the state; an encrypted drive seen unplugged is locked from then on. */
static void look(drive *d)
{
    load(d);
    if (!d->plugged && d->encrypted && !d->locked) {
        d->locked = 1;
        save(d);
    }
}

static void put64(unsigned char *p, long long v)
{
    for (int i = 0; i < 8; i++) p[i] = (unsigned char)(v >> (8 * i));
}

/* The password is the zero-padded text in the 64-byte buffer. */
static void password_of(const unsigned char *buf, char *out)
{
    memcpy(out, buf, 64);
    out[64] = 0;
}

int SearchDevice(void)
{
    drive d;
    look(&d);
    return d.plugged ? 1 : -1;
}

int HeartBeat(int h)
{
    drive d;
    look(&d);
    return d.plugged;
}

int SetClientOpenFlag(int h) { return HeartBeat(h); }
int ResetPhy(int h) { return HeartBeat(h); }

int GetDeviceInfo(int h, unsigned char *buf)
{
    drive d;
    look(&d);
    if (!d.plugged) return 0;
    memcpy(buf, d.sn, strlen(d.sn));
    memcpy(buf + 32, d.type, strlen(d.type));
    buf[48] = (unsigned char)d.firstuse;
    return 1;
}

int ClearFirstUseFlag(int h)
{
    drive d;
    look(&d);
    if (!d.plugged) return 0;
    d.firstuse = 0;
    save(&d);
    return 1;
}

/* Whether the data can be read and written: not while the drive is locked. */
int GetReadWriteStatus(int h, unsigned char *buf)
{
    drive d;
    look(&d);
    if (!d.plugged) return 0;
    buf[0] = !(d.encrypted && d.locked);
    return 1;
}

/* Total then used sectors, 8 bytes each; a locked drive shows no partition. */
int GetPartationInfo(int h, int part, unsigned char *buf)
{
    drive d;
    look(&d);
    if (!d.plugged || (d.encrypted && d.locked)) return 0;
    put64(buf, d.total);
    put64(buf + 8, d.used);
    return 1;
}

int GetEncryptStatus(int h, int part)
{
    drive d;
    look(&d);
    if (!d.plugged) return STATUS_ERR;
    return d.encrypted ? STATUS_YES : STATUS_NO;
}

int GetLockStatus(int h, int part)
{
    drive d;
    look(&d);
    if (!d.plugged) return STATUS_ERR;
    return d.encrypted && d.locked ? STATUS_YES : STATUS_NO;
}

int OpenEncrypt(int h, int part, const unsigned char *buf)
{
    drive d;
    char psw[65];
    look(&d);
    password_of(buf, psw);
    if (!d.plugged || d.encrypted || !*psw) return 0;
    d.encrypted = 1;
    d.locked = 0;
    strcpy(d.password, psw);
    save(&d);
    return 1;
}

int CloseEncrypt(int h, int part, const unsigned char *buf)
{
    drive d;
    char psw[65];
    look(&d);
    password_of(buf, psw);
    if (!d.plugged || !d.encrypted || strcmp(psw, d.password)) return 0;
    d.encrypted = 0;
    d.locked = 0;
    d.password[0] = 0;
    save(&d);
    return 1;
}

int DeEncrypt(int h, int part, const unsigned char *buf)
{
    drive d;
    char psw[65];
    look(&d);
    password_of(buf, psw);
    if (!d.plugged || !d.encrypted || strcmp(psw, d.password)) return 0;
    d.locked = 0;
    save(&d);
    return 1;
}

int CheckPassword(int h, int part, const unsigned char *buf)
{
    drive d;
    char psw[65];
    look(&d);
    password_of(buf, psw);
    return d.plugged && d.encrypted && !strcmp(psw, d.password);
}

/* Sets a new password; refused while the drive is locked. */
int ModifyPassword(int h, int part, const unsigned char *buf)
{
    drive d;
    char psw[65];
    look(&d);
    password_of(buf, psw);
    if (!d.plugged || !d.encrypted || d.locked || !*psw) return 0;
    strcpy(d.password, psw);
    save(&d);
    return 1;
}
