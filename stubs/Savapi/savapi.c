/*
 * Stand-in for the native scan engine library savapi.dll (built as libsavapi.so, which Mono loads for
 * DllImport("savapi.dll")). Written from the calls in SavapiNET/src/NativeMethods.cs, whose
 * structure layouts it shares; strings are UTF-8 char*, calls are cdecl.
 * It reads its signatures from every *.vdf file in the definitions folder (lines: name, malware type
 * word, removable flag 0/1, hex byte pattern; plus "version" and "date" lines), scans the bytes of each
 * file and of the entries of zip archives, and calls back as the wrapper expects: PreScan, ArchiveOpen
 * for an archive, FileStatus per object, Error for unreadable files. No engine licence is modelled.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <dirent.h>
#include <unistd.h>
#include <sys/stat.h>
#include <pthread.h>
#ifdef HAVE_ZLIB
#include <zlib.h>
#endif

enum { S_SUCCESS, S_UNKNOWN, S_NOT_INITIALIZED, S_BUFFER_TOO_SMALL, S_LICENSE_KEY_LOAD_FAILED, S_ENGINE_LOAD_FAILED,
       S_TIMEOUT, S_INVALID_PARAMETER, S_ABORTED };
enum { A_OK, A_DIRTY, A_POSSIBLY_DIRTY, A_FAILURE, A_UNDEFINED };        /* ScanStatus */
enum { T_FILE, T_ARCHIVE, T_EMBEDDED };                                  /* FileType */
enum { CB_FILE_STATUS, CB_ERROR, CB_PRESCAN, CB_ARCHIVE_OPEN, CB_PROGRESS, CB_CONTENT, CB_DETAILS, CB_COUNT };
enum { L_DEBUG, L_INFO, L_WARNING, L_ERROR };                            /* LoggingLevel */

/* Option keys, in the order of the Options enum. */
enum { O_APC_CONNECTION_TIMEOUT, O_ARCHIVE_MAX_COUNT, O_ARCHIVE_MAX_RATIO, O_ARCHIVE_MAX_REC, O_ARCHIVE_MAX_SIZE,
       O_ARCHIVE_SCAN, O_AVE_VERSION, O_DESCR_FIRST, O_DETECT_FIRST = O_DESCR_FIRST + 12, O_EXPIRE = O_DETECT_FIRST + 13,
       O_HEUR_LEVEL, O_HEUR_MACRO, O_MAILBOX_SCAN, O_MALWARE_NAMES_FILE, O_MIME_SCAN, O_NOTIFY_FIRST, O_PGP_SCAN = O_NOTIFY_FIRST + 4,
       O_PID, O_REPAIR, O_REPORT_ENCRYPTED_MIME, O_SAVAPI, O_SCAN_MODE, O_SCAN_PROGRESS, O_SCAN_TEMP, O_SCAN_TIMEOUT,
       O_SELECTABLE_DETECT, O_VDFSIGCOUNT, O_VDF_DATE, O_VDF_VERSION, O_COUNT };

typedef struct { unsigned program_type, api_major, api_minor; const char *engine_dir, *vdf_dir, *key_file; } GLOBAL_INIT;
typedef struct { unsigned major, minor, build_major, build_minor; } VERSION;
typedef struct { const char *name; int type; unsigned level; } FILE_DETAILS;
typedef struct { const char *name, *type, *message; unsigned removable; } MALWARE_INFO;
typedef struct { FILE_DETAILS fd; int scan_answer; MALWARE_INFO mi; } FILE_STATUS;
typedef struct { FILE_DETAILS fd; int category, level, code; void *options; } ERROR_DATA;
typedef struct { int type; void *user_data; void *data; } CALLBACK_DATA;
typedef int (*callback_t)(CALLBACK_DATA *);
typedef void (*log_callback_t)(int level, const char *message, void *user_data);

typedef struct { char name[128], type[32]; unsigned removable; unsigned char *pattern; size_t length; } SIGNATURE;
typedef struct { callback_t callbacks[CB_COUNT]; char *options[O_COUNT]; volatile int abort; } INSTANCE;

static pthread_rwlock_t defs_lock = PTHREAD_RWLOCK_INITIALIZER;
static pthread_mutex_t log_lock = PTHREAD_MUTEX_INITIALIZER;
static SIGNATURE *signatures; static size_t signature_count;
static char vdf_version[64] = "", vdf_date[16] = "", names_file[4096] = "";
static char *stored_vdf_dir;
static int initialized;
static log_callback_t log_cb; static int log_level = L_WARNING; static void *log_user;

static const char *defaults[O_COUNT] = {
    [O_APC_CONNECTION_TIMEOUT] = "30", [O_ARCHIVE_MAX_COUNT] = "0", [O_ARCHIVE_MAX_RATIO] = "250", [O_ARCHIVE_MAX_REC] = "20",
    [O_ARCHIVE_MAX_SIZE] = "1073741824", [O_ARCHIVE_SCAN] = "1", [O_HEUR_LEVEL] = "2", [O_HEUR_MACRO] = "1",
    [O_MAILBOX_SCAN] = "0", [O_MIME_SCAN] = "1", [O_PGP_SCAN] = "0", [O_REPAIR] = "0", [O_REPORT_ENCRYPTED_MIME] = "0",
    [O_SCAN_MODE] = "all", [O_SCAN_PROGRESS] = "0", [O_SCAN_TEMP] = "/tmp", [O_SCAN_TIMEOUT] = "0",
    [O_SELECTABLE_DETECT] = "adspy adware appl bdc dial game hiddenext joke pck pfs phish spr" };
static const char *categories[12] = { "adspy", "adware", "appl", "bdc", "dial", "game", "hiddenext", "joke", "pck", "pfs", "phish", "spr" };

static void log_msg(int level, const char *fmt, const char *a, const char *b)
{
    char message[1024];
    pthread_mutex_lock(&log_lock);
    log_callback_t cb = level >= log_level ? log_cb : NULL; void *user = log_user;
    pthread_mutex_unlock(&log_lock);
    if (cb) { snprintf(message, sizeof message, fmt, a, b); cb(level, message, user); }
}

/* Windows-style paths from the wrapper: backslashes become slashes. */
static char *unix_path(const char *path)
{
    char *copy = strdup(path ? path : ""), *p;
    for (p = copy; *p; p++) if (*p == '\\') *p = '/';
    return copy;
}

static int newer_version(const char *a, const char *b)       /* a > b, dotted numbers */
{
    while (*a || *b) {
        long x = strtol(a, (char **)&a, 10), y = strtol(b, (char **)&b, 10);
        if (x != y) return x > y;
        if (*a == '.') a++;
        if (*b == '.') b++;
        if (!*a && !*b) break;
    }
    return 0;
}

static void free_definitions(SIGNATURE *list, size_t count)
{
    for (size_t i = 0; i < count; i++) free(list[i].pattern);
    free(list);
}

/* Reads every *.vdf in dir; returns 0 when none gave a signature. Swaps the set in under the lock. */
static int load_definitions(const char *dir)
{
    SIGNATURE *list = NULL; size_t count = 0; char version[64] = "", date[16] = "", line[4096], path[4096];
    DIR *d = opendir(dir); struct dirent *e;
    if (!d) return 0;
    while ((e = readdir(d))) {
        size_t n = strlen(e->d_name);
        if (n < 5 || strcasecmp(e->d_name + n - 4, ".vdf")) continue;
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        FILE *f = fopen(path, "r");
        if (!f) continue;
        while (fgets(line, sizeof line, f)) {
            char a[128], b[64], hex[4000]; unsigned removable;
            if (sscanf(line, "version %63s", b) == 1) { if (newer_version(b, version)) strcpy(version, b); continue; }
            if (sscanf(line, "date %15s", b) == 1) { if (strcmp(b, date) > 0) strcpy(date, b); continue; }
            if (line[0] == '#' || sscanf(line, "%127s %31s %u %3999s", a, b, &removable, hex) != 4) continue;
            SIGNATURE s = { .removable = removable, .length = strlen(hex) / 2 };
            strcpy(s.name, a); strcpy(s.type, b);
            s.pattern = malloc(s.length ? s.length : 1);
            for (size_t i = 0; i < s.length; i++) sscanf(hex + 2 * i, "%2hhx", &s.pattern[i]);
            if (!s.length) { free(s.pattern); continue; }
            list = realloc(list, (count + 1) * sizeof *list);
            list[count++] = s;
        }
        fclose(f);
    }
    closedir(d);
    if (!count) { free(list); return 0; }
    pthread_rwlock_wrlock(&defs_lock);
    free_definitions(signatures, signature_count);
    signatures = list; signature_count = count;
    strcpy(vdf_version, version[0] ? version : "0.0.0.0"); strcpy(vdf_date, date[0] ? date : "20000101");
    pthread_rwlock_unlock(&defs_lock);
    snprintf(line, sizeof line, "%zu", count);
    log_msg(L_INFO, "loaded %s signatures from %s", line, dir);
    return 1;
}

static int load_engine(const GLOBAL_INIT *props)
{
    if (props) { free(stored_vdf_dir); stored_vdf_dir = unix_path(props->vdf_dir ? props->vdf_dir : props->engine_dir); }
    if (!stored_vdf_dir || !load_definitions(stored_vdf_dir)) {
        log_msg(L_ERROR, "no definitions found in %s%s", stored_vdf_dir ? stored_vdf_dir : "", "");
        return S_ENGINE_LOAD_FAILED;
    }
    initialized = 1;
    return S_SUCCESS;
}

int SAVAPI_initialize(GLOBAL_INIT *props) { return initialized ? S_SUCCESS : load_engine(props); }
int SAVAPI_reload_engine_ex(GLOBAL_INIT *props) { return load_engine(props); }
int SAVAPI_reload_engine(void) { return load_engine(NULL); }
int SAVAPI_uninitialize(void) { initialized = 0; return S_SUCCESS; }
int SAVAPI_APC_initialize(void *data) { return S_SUCCESS; }
int SAVAPI_APC_uninitialize(void) { return S_SUCCESS; }

int SAVAPI_get_version(VERSION *v)
{
    v->major = 5; v->minor = 1; v->build_major = 0; v->build_minor = 1;
    return S_SUCCESS;
}

int SAVAPI_set_log_callback(log_callback_t cb, int level, void *user_data)
{
    pthread_mutex_lock(&log_lock);
    log_cb = cb; log_level = level; log_user = user_data;
    pthread_mutex_unlock(&log_lock);
    return S_SUCCESS;
}

int SAVAPI_create_instance(void *init, INSTANCE **handle)
{
    if (!initialized) return S_NOT_INITIALIZED;
    INSTANCE *inst = calloc(1, sizeof *inst);
    for (int i = 0; i < O_COUNT; i++) inst->options[i] = strdup(defaults[i] ? defaults[i] : (i >= O_DETECT_FIRST && i < O_EXPIRE) ? "1" : "0");
    for (int i = 0; i < 12; i++) { free(inst->options[O_DESCR_FIRST + i]); inst->options[O_DESCR_FIRST + i] = strdup(categories[i]); }
    *handle = inst;
    return S_SUCCESS;
}

int SAVAPI_release_instance(INSTANCE **handle)
{
    if (!handle || !*handle) return S_INVALID_PARAMETER;
    for (int i = 0; i < O_COUNT; i++) free((*handle)->options[i]);
    free(*handle);
    *handle = NULL;
    return S_SUCCESS;
}

int SAVAPI_register_callback(INSTANCE *inst, int type, callback_t cb)
{
    if (!inst || type < 0 || type >= CB_COUNT) return S_INVALID_PARAMETER;
    inst->callbacks[type] = cb;
    return S_SUCCESS;
}

int SAVAPI_unregister_callback(INSTANCE *inst, int type, callback_t cb)
{
    if (!inst || type < 0 || type >= CB_COUNT) return S_INVALID_PARAMETER;
    if (inst->callbacks[type] == cb) inst->callbacks[type] = NULL;
    return S_SUCCESS;
}

/* Signal 1 aborts the running scan; the flag is checked between objects. */
int SAVAPI_send_signal(INSTANCE *inst, int signal, void *data)
{
    if (!inst || signal != 1) return S_INVALID_PARAMETER;
    inst->abort = 1;
    return S_SUCCESS;
}

int SAVAPI_get(INSTANCE *inst, int option, char *buffer, unsigned *size)
{
    char value[4096];
    if (!inst || option < 0 || option >= O_COUNT) return S_INVALID_PARAMETER;
    pthread_rwlock_rdlock(&defs_lock);
    switch (option) {
    case O_AVE_VERSION: strcpy(value, "8.3.0.1"); break;
    case O_SAVAPI: strcpy(value, "5.1.0.1"); break;
    case O_EXPIRE: strcpy(value, "20991231"); break;
    case O_PID: snprintf(value, sizeof value, "%d", (int)getpid()); break;
    case O_MALWARE_NAMES_FILE: strcpy(value, names_file); break;
    case O_VDFSIGCOUNT: snprintf(value, sizeof value, "%zu", signature_count); break;
    case O_VDF_DATE: strcpy(value, vdf_date); break;
    case O_VDF_VERSION: strcpy(value, vdf_version); break;
    default: snprintf(value, sizeof value, "%s", inst->options[option]);
    }
    pthread_rwlock_unlock(&defs_lock);
    if (strlen(value) + 1 > *size) { *size = strlen(value) + 1; return S_BUFFER_TOO_SMALL; }
    strcpy(buffer, value);
    return S_SUCCESS;
}

int SAVAPI_set(INSTANCE *inst, int option, const char *value)
{
    if (!inst || option < 0 || option >= O_COUNT) return S_INVALID_PARAMETER;
    free(inst->options[option]);
    inst->options[option] = strdup(value ? value : "");
    return S_SUCCESS;
}

/* Writes the names of all loaded signatures, one a line, to <dir>/MlwNameDB.db. */
int SAVAPI_extract_malware_names(const char *directory)
{
    char *dir = unix_path(directory), path[4096];
    snprintf(path, sizeof path, "%s/MlwNameDB.db", dir);
    free(dir);
    FILE *f = fopen(path, "w");
    if (!f) return S_INVALID_PARAMETER;
    pthread_rwlock_rdlock(&defs_lock);
    for (size_t i = 0; i < signature_count; i++) fprintf(f, "%s\t%s\n", signatures[i].name, signatures[i].type);
    strcpy(names_file, path);
    pthread_rwlock_unlock(&defs_lock);
    fclose(f);
    return S_SUCCESS;
}

static int call(INSTANCE *inst, int type, void *data)
{
    CALLBACK_DATA cd = { type, NULL, data };
    return inst->callbacks[type] ? inst->callbacks[type](&cd) : 0;
}

static const SIGNATURE *match(const unsigned char *data, size_t size, size_t *at)
{
    for (size_t i = 0; i < signature_count; i++)
        for (size_t p = 0; signatures[i].length <= size && p <= size - signatures[i].length; p++)
            if (data[p] == signatures[i].pattern[0] && !memcmp(data + p, signatures[i].pattern, signatures[i].length)) {
                if (at) *at = p;
                return &signatures[i];
            }
    return NULL;
}

static void report(INSTANCE *inst, FILE_DETAILS fd, const SIGNATURE *sig, const char *message)
{
    FILE_STATUS fs = { fd, sig ? A_DIRTY : A_OK, { sig ? sig->name : "", sig ? sig->type : "", message, sig ? sig->removable : 0 } };
    call(inst, CB_FILE_STATUS, &fs);
}

static unsigned rd16(const unsigned char *p) { return p[0] | p[1] << 8; }
static unsigned rd32(const unsigned char *p) { return rd16(p) | (unsigned)rd16(p + 2) << 16; }
static int is_zip(const unsigned char *d, size_t n) { return n >= 22 && !memcmp(d, "PK\3\4", 4); }

static int scan_buffer(INSTANCE *inst, const char *name, int type, unsigned level, const unsigned char *data, size_t size);

/* Zip archive (-1 when unreadable): entries from the central directory; stored entries, and deflated ones when built with zlib. */
static int scan_zip(INSTANCE *inst, const unsigned char *d, size_t n, unsigned level)
{
    size_t eocd = n - 22, pos, count = 0;
    int dirty = 0;
    while (eocd > 0 && memcmp(d + eocd, "PK\5\6", 4)) eocd--;
    if (memcmp(d + eocd, "PK\5\6", 4)) return -1;
    unsigned entries = rd16(d + eocd + 10), max_count = strtoul(inst->options[O_ARCHIVE_MAX_COUNT], NULL, 10);
    pos = rd32(d + eocd + 16);
    for (unsigned i = 0; i < entries && pos + 46 <= n && !memcmp(d + pos, "PK\1\2", 4) && !inst->abort; i++) {
        unsigned method = rd16(d + pos + 10), csize = rd32(d + pos + 20), usize = rd32(d + pos + 24);
        unsigned nlen = rd16(d + pos + 28), xlen = rd16(d + pos + 30), clen = rd16(d + pos + 32), local = rd32(d + pos + 42);
        char name[1024];
        snprintf(name, sizeof name, "%.*s", (int)(nlen < 1023 ? nlen : 1023), (const char *)d + pos + 46);
        pos += 46 + nlen + xlen + clen;
        if (!nlen || name[nlen - 1] == '/' || local + 30 > n) continue;
        if (max_count && ++count > max_count) break;
        size_t start = local + 30 + rd16(d + local + 26) + rd16(d + local + 28);
        if (start + csize > n) continue;
        unsigned char *plain = NULL;
        if (method == 0) { plain = malloc(csize + 1); memcpy(plain, d + start, csize); usize = csize; }
#ifdef HAVE_ZLIB
        else if (method == 8) {
            z_stream z = { .next_in = (unsigned char *)d + start, .avail_in = csize };
            plain = malloc(usize + 1);
            z.next_out = plain; z.avail_out = usize;
            if (inflateInit2(&z, -MAX_WBITS) != Z_OK || inflate(&z, Z_FINISH) != Z_STREAM_END) { free(plain); plain = NULL; }
            inflateEnd(&z);
        }
#endif
        if (!plain) {
            ERROR_DATA err = { { name, T_EMBEDDED, level }, 2, 0, S_UNKNOWN, NULL };
            call(inst, CB_ERROR, &err);
            continue;
        }
        dirty |= scan_buffer(inst, name, T_EMBEDDED, level, plain, usize);
        free(plain);
    }
    return dirty;
}

/* Returns 1 when something was found, 0 when clean or skipped. */
static int scan_buffer(INSTANCE *inst, const char *name, int type, unsigned level, const unsigned char *data, size_t size)
{
    FILE_DETAILS fd = { name, type, level };
    int archive = is_zip(data, size) && !strcmp(inst->options[O_ARCHIVE_SCAN], "1")
                  && level <= strtoul(inst->options[O_ARCHIVE_MAX_REC], NULL, 10);
    if (type == T_FILE && archive) fd.type = T_ARCHIVE;
    if (inst->abort || call(inst, CB_PRESCAN, &fd)) return 0;
    if (archive && !call(inst, CB_ARCHIVE_OPEN, &fd)) {
        int dirty = scan_zip(inst, data, size, level + 1);
        if (!dirty && !inst->abort && level == 0) report(inst, fd, NULL, "");
        if (dirty >= 0) return dirty;
    }
    const SIGNATURE *sig = match(data, size, NULL);
    char message[256] = "";
    if (sig) {
        snprintf(message, sizeof message, "Found %s %s", sig->type, sig->name);
        log_msg(L_WARNING, "%s in %s", message, name);
    }
    report(inst, fd, sig, message);
    return sig != NULL;
}

/* Removes every match of removable signatures from the file; 1 when the file is clean afterwards. */
static int repair(const char *path, unsigned char *data, size_t size)
{
    const SIGNATURE *sig; size_t at;
    while ((sig = match(data, size, &at)) && sig->removable) {
        memmove(data + at, data + at + sig->length, size - at - sig->length);
        size -= sig->length;
        log_msg(L_WARNING, "repaired %s: removed %s", path, sig->name);
    }
    if (sig) return 0;
    FILE *f = fopen(path, "wb");
    if (!f) return 0;
    fwrite(data, 1, size, f);
    fclose(f);
    return 1;
}

int SAVAPI_scan(INSTANCE *inst, const char *file)
{
    if (!inst) return S_INVALID_PARAMETER;
    if (!initialized) return S_NOT_INITIALIZED;
    char *path = unix_path(file);
    unsigned char *data = NULL; size_t size = 0; long length;
    int status = S_SUCCESS;
    inst->abort = 0;
    struct stat st;                         /* only regular files: opening a FIFO or device could block */
    if (stat(path, &st) == 0 && !S_ISREG(st.st_mode)) { free(path); return S_SUCCESS; }
    FILE *f = fopen(path, "rb");
    if (f && fseek(f, 0, SEEK_END) == 0 && (length = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0) {
        data = malloc(length + 1);
        size = fread(data, 1, length, f);
        if (size != (size_t)length) { free(data); data = NULL; }
    }
    if (f) fclose(f);
    pthread_rwlock_rdlock(&defs_lock);
    if (!data) {
        ERROR_DATA err = { { file, T_FILE, 0 }, 1, 0, S_UNKNOWN, NULL };
        log_msg(L_ERROR, "cannot read %s%s", path, "");
        call(inst, CB_ERROR, &err);
        status = S_UNKNOWN;
    }
    else if (scan_buffer(inst, file, T_FILE, 0, data, size) && !strcmp(inst->options[O_REPAIR], "1") && !is_zip(data, size)) {
        if (repair(path, data, size)) {
            ERROR_DATA info = { { file, T_FILE, 0 }, 0, 2, 1, NULL };           /* ScanInfo.Repaired */
            call(inst, CB_ERROR, &info);
        }
        else status = S_UNKNOWN;
    }
    pthread_rwlock_unlock(&defs_lock);
    free(data); free(path);
    return status;
}
