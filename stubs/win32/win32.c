/*
 * Stand-in for the Windows API functions the CX1200 status monitor declares (kernel32's profile functions,
 * user32's window messages, gdi32's BitBlt, winspool's raw printing), so that it runs under Mono on Linux.
 * Built by `dotnet build CX1200.sln` to stubs/win32/bin/libwin32.so; winhost.sh maps the DllImports here.
 * Host state is in $WINHOST_DIR (default /tmp/winhost): printers.ini, spool/<printer>/, windows/.
 *
 * Windows, in $WINHOST_DIR/windows/:
 *   .atoms        one name per line; line i (from 0) is atom 0xC000 + i, added under flock when new. The
 *                 atom of a name (case-insensitive) is RegisterWindowMessage's id, the same in every process.
 *   <class>.sock  Unix stream socket of the live window of that class; its HWND is the atom of the class name.
 *   FindWindow(class, title) returns that HWND while the socket accepts connections, else 0 (titles are not
 *   modelled). A message is one connection: the sender writes three int64 in native byte order (msg, wParam,
 *   lParam), the window answers one int64 (the LRESULT) and closes. SendMessage waits for the answer (0 when
 *   there is no window); ShowWindowAsync(hwnd, nCmdShow) sends WM_SHOWWINDOW (0x18) with wParam = nCmdShow
 *   and does not wait.
 * Serving a window (no Windows function; for stand-in programs):
 *   int WinHostServeWindow(const char *className, intptr_t (*proc)(intptr_t hwnd, uint32_t msg, intptr_t wParam,
 *   intptr_t lParam)) owns the window of that class and calls proc for each message, one at a time, on the
 *   calling thread, sending back what proc returns. It returns -1 at once when a live window of that class
 *   exists or the socket fails, and otherwise only when Mono interrupts the thread (abort, runtime shutdown).
 *   From C# (mono.config maps the dll name "libwin32" here), on a background thread, the delegate kept alive:
 *     delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
 *     [DllImport("libwin32")] static extern int WinHostServeWindow(string className, WndProc proc);
 */
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>
#include <unistd.h>

static const char *hostdir(void)
{
    const char *d = getenv("WINHOST_DIR");
    return d && *d ? d : "/tmp/winhost";
}

/* ---- kernel32: profile (INI) files ---- */

struct ini { int fd; char *buf; size_t len; };

static int ini_open(const char *file, int write, struct ini *f)
{
    char *p = strdup(file), *c;
    struct stat st;
    ssize_t n;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    f->fd = open(p, write ? O_RDWR | O_CREAT : O_RDONLY, 0666);
    free(p);
    if (f->fd < 0)
        return -1;
    flock(f->fd, write ? LOCK_EX : LOCK_SH);
    fstat(f->fd, &st);
    f->buf = malloc(st.st_size + 1);
    n = pread(f->fd, f->buf, st.st_size, 0);
    f->len = n > 0 ? n : 0;
    f->buf[f->len] = 0;
    return 0;
}

static void ini_close(struct ini *f)
{
    free(f->buf);
    close(f->fd);
}

static size_t trim(const char **b, const char **e)
{
    while (*b < *e && isspace((unsigned char)**b))
        ++*b;
    while (*e > *b && isspace((unsigned char)(*e)[-1]))
        --*e;
    return *e - *b;
}

static int same(const char *b, const char *e, const char *s)
{
    return (size_t)(e - b) == strlen(s) && strncasecmp(b, s, e - b) == 0;
}

/* Where a key is (line != NULL) or would go in its section (insert; sec NULL when the section is missing). */
struct hit { const char *sec, *secend, *insert, *line, *keyend, *val, *valend, *eol; };

static void ini_find(const char *buf, size_t len, const char *sec, const char *key, struct hit *h)
{
    const char *p = buf, *end = buf + len;
    int in = 0;
    memset(h, 0, sizeof *h);
    while (p < end) {
        const char *ls = p, *le = memchr(p, '\n', end - p), *b = ls, *e = le ? le : end, *q, *kb, *ke;
        p = le ? le + 1 : end;
        if (!trim(&b, &e) || *b == ';')
            continue;
        if (*b == '[') {
            const char *nb = b + 1, *ne = memchr(nb, ']', e - nb);
            if (!ne)
                ne = e;
            trim(&nb, &ne);
            if ((in = !h->sec && same(nb, ne, sec))) {
                h->sec = nb;
                h->secend = ne;
                h->insert = p;
            }
            continue;
        }
        if (!in)
            continue;
        h->insert = p;
        if (h->line || !key || !(q = memchr(b, '=', e - b)))
            continue;
        kb = b;
        ke = q;
        trim(&kb, &ke);
        if (!same(kb, ke, key))
            continue;
        h->line = ls;
        h->keyend = ke;
        h->val = q + 1;
        h->valend = e;
        trim(&h->val, &h->valend);
        h->eol = le ? (le > ls && le[-1] == '\r' ? le - 1 : le) : end;
    }
}

uint32_t GetPrivateProfileStringA(const char *sec, const char *key, const char *def, char *out, uint32_t size,
                                  const char *file)
{
    struct ini f;
    struct hit h;
    const char *v = def ? def : "", *ve = v + strlen(v);
    size_t n = 0;
    int open = sec && key && file && ini_open(file, 0, &f) == 0;
    if (open) {
        ini_find(f.buf, f.len, sec, key, &h);
        if (h.line) {
            v = h.val;
            ve = h.valend;
            if (ve - v >= 2 && (*v == '"' || *v == '\'') && ve[-1] == *v) {
                v++;
                ve--;
            }
        }
    }
    if (size) {
        n = (size_t)(ve - v) < size - 1 ? (size_t)(ve - v) : size - 1;
        memcpy(out, v, n);
        out[n] = 0;
    }
    if (open)
        ini_close(&f);
    return n;
}

int32_t GetPrivateProfileIntA(const char *sec, const char *key, int32_t def, const char *file)
{
    char s[64], *p = s;
    if (!GetPrivateProfileStringA(sec, key, "", s, sizeof s, file))
        return def;
    while (isspace((unsigned char)*p) || *p == '-' || *p == '+')
        p++;
    return (int32_t)strtol(s, NULL, p[0] == '0' && (p[1] | 32) == 'x' ? 16 : 10);
}

int64_t WritePrivateProfileStringA(const char *sec, const char *key, const char *val, const char *file)
{
    struct ini f;
    struct hit h;
    char *out;
    size_t n;
    FILE *m;
    int ok;
    if (!sec || !key || !val || !file || ini_open(file, 1, &f) < 0)
        return 0;
    ini_find(f.buf, f.len, sec, key, &h);
    m = open_memstream(&out, &n);
    if (h.line) {
        fprintf(m, "%.*s=%s%s", (int)(h.keyend - f.buf), f.buf, val, h.eol);
    } else {
        const char *at = h.sec ? h.insert : f.buf + f.len;
        fwrite(f.buf, 1, at - f.buf, m);
        if (at > f.buf && at[-1] != '\n')
            fputs("\r\n", m);
        if (!h.sec)
            fprintf(m, "[%s]\r\n", sec);
        fprintf(m, "%s=%s\r\n%s", key, val, at);
    }
    fclose(m);
    ok = ftruncate(f.fd, 0) == 0 && pwrite(f.fd, out, n, 0) == (ssize_t)n;
    free(out);
    ini_close(&f);
    return ok;
}

/* ---- user32: windows and messages ---- */

/* The atom of name (added when new); with name NULL, copies the name of atom id to out (0 when unknown). */
static uint32_t atom(const char *name, uint32_t id, char *out, size_t size)
{
    char path[PATH_MAX], line[512];
    uint32_t i = 0xC000, found = 0;
    FILE *f;
    int fd;
    snprintf(path, sizeof path, "%s/windows", hostdir());
    mkdir(path, 0777);
    strncat(path, "/.atoms", sizeof path - strlen(path) - 1);
    if ((fd = open(path, O_RDWR | O_CREAT, 0666)) < 0 || !(f = fdopen(fd, "r+")))
        return 0;
    flock(fd, LOCK_EX);
    while (!found && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\n")] = 0;
        if (name ? !strcasecmp(line, name) : i == id) {
            found = i;
            if (!name)
                snprintf(out, size, "%s", line);
        }
        i++;
    }
    if (!found && name && !strchr(name, '\n')) {
        fseek(f, 0, SEEK_END);
        fprintf(f, "%s\n", name);
        found = i;
    }
    fclose(f);
    return found;
}

static int window_addr(const char *cls, struct sockaddr_un *a)
{
    memset(a, 0, sizeof *a);
    a->sun_family = AF_UNIX;
    return snprintf(a->sun_path, sizeof a->sun_path, "%s/windows/%s.sock", hostdir(), cls) < (int)sizeof a->sun_path
        ? 0 : -1;
}

static int window_connect(const char *cls)
{
    struct sockaddr_un a;
    int s;
    if (window_addr(cls, &a) < 0 || (s = socket(AF_UNIX, SOCK_STREAM, 0)) < 0)
        return -1;
    if (connect(s, (struct sockaddr *)&a, sizeof a) == 0)
        return s;
    close(s);
    return -1;
}

static int io_all(int fd, void *buf, size_t n, int out)
{
    size_t done = 0;
    while (done < n) {
        ssize_t r = out ? send(fd, (char *)buf + done, n - done, MSG_NOSIGNAL) : read(fd, (char *)buf + done, n - done);
        if (r < 0 && errno == EINTR)
            continue;
        if (r <= 0)
            return -1;
        done += r;
    }
    return 0;
}

static int deliver(intptr_t hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam, int wait, int64_t *result)
{
    char cls[256];
    int64_t m[3] = { msg, wParam, lParam };
    int s, ok;
    *result = 0;
    if (hwnd < 0xC000 || hwnd > 0xFFFF || !atom(NULL, hwnd, cls, sizeof cls) || (s = window_connect(cls)) < 0)
        return 0;
    ok = io_all(s, m, sizeof m, 1) == 0 && (!wait || io_all(s, result, sizeof *result, 0) == 0);
    close(s);
    return ok;
}

uint32_t RegisterWindowMessageA(const char *name)
{
    return name ? atom(name, 0, NULL, 0) : 0;
}

intptr_t FindWindowA(const char *cls, const char *title)
{
    int s;
    if (!cls || (s = window_connect(cls)) < 0)
        return 0;
    close(s);
    return atom(cls, 0, NULL, 0);
}

intptr_t SendMessageA(intptr_t hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    int64_t r;
    deliver(hwnd, msg, wParam, lParam, 1, &r);
    return r;
}

int ShowWindowAsync(intptr_t hwnd, int cmd)
{
    int64_t r;
    return deliver(hwnd, 0x18, cmd, 0, 0, &r);
}

int WinHostServeWindow(const char *cls, intptr_t (*proc)(intptr_t, uint32_t, intptr_t, intptr_t))
{
    struct sockaddr_un a;
    intptr_t hwnd = cls ? atom(cls, 0, NULL, 0) : 0;
    int64_t m[3], r;
    int s, c;
    if (!hwnd || window_addr(cls, &a) < 0)
        return -1;
    if ((c = window_connect(cls)) >= 0) {
        close(c);
        return -1;
    }
    unlink(a.sun_path);
    if ((s = socket(AF_UNIX, SOCK_STREAM, 0)) < 0 || bind(s, (struct sockaddr *)&a, sizeof a) < 0 || listen(s, 16) < 0)
        return -1;
    for (;;) {
        if ((c = accept(s, NULL, NULL)) < 0) {
            close(s); /* EINTR: Mono interrupts the thread (abort, shutdown) */
            return -1;
        }
        if (io_all(c, m, sizeof m, 0) == 0) {
            r = proc(hwnd, (uint32_t)m[0], (intptr_t)m[1], (intptr_t)m[2]);
            io_all(c, &r, sizeof r, 1);
        }
        close(c);
    }
}

/* ---- gdi32: BitBlt between libgdiplus graphics (Mono's HDC is libgdiplus' GpGraphics) ---- */

typedef struct _cairo cairo_t;
typedef struct _cairo_surface cairo_surface_t;
cairo_surface_t *cairo_get_target(cairo_t *cr);
void cairo_surface_flush(cairo_surface_t *s);
void cairo_save(cairo_t *cr);
void cairo_restore(cairo_t *cr);
void cairo_identity_matrix(cairo_t *cr);
void cairo_set_operator(cairo_t *cr, int op);
void cairo_set_source_surface(cairo_t *cr, cairo_surface_t *s, double x, double y);
void cairo_rectangle(cairo_t *cr, double x, double y, double w, double h);
void cairo_fill(cairo_t *cr);

/* libgdiplus' GpGraphics begins with its backend (0 = cairo) and its cairo context. */
struct gpgraphics { int backend; cairo_t *ct; };

int BitBlt(struct gpgraphics *dst, int x, int y, int w, int h, struct gpgraphics *src, int sx, int sy, int32_t rop)
{
    if (!dst || !src || dst->backend != 0 || src->backend != 0 || rop != 0x00CC0020 /* SRCCOPY */)
        return 0;
    cairo_surface_flush(cairo_get_target(src->ct));
    cairo_save(dst->ct);
    cairo_identity_matrix(dst->ct);
    cairo_set_operator(dst->ct, 1 /* CAIRO_OPERATOR_SOURCE */);
    cairo_set_source_surface(dst->ct, cairo_get_target(src->ct), x - sx, y - sy);
    cairo_rectangle(dst->ct, x, y, w, h);
    cairo_fill(dst->ct);
    cairo_restore(dst->ct);
    cairo_surface_flush(cairo_get_target(dst->ct));
    return 1;
}

/* ---- winspool: printers from printers.ini, jobs in spool/<printer>/ ---- */

struct printer { char name[256], driver[256], port[256], dir[PATH_MAX]; uint32_t job; };
struct doc_info_1 { const char *pDocName, *pOutputFile, *pDatatype; };
struct printer_info_2 {
    char *pServerName, *pPrinterName, *pShareName, *pPortName, *pDriverName, *pComment, *pLocation;
    void *pDevMode;
    char *pSepFile, *pPrintProcessor, *pDatatype, *pParameters;
    void *pSecurityDescriptor;
    uint32_t Attributes, Priority, DefaultPriority, StartTime, UntilTime, Status, cJobs, AveragePPM;
};

static void job_path(struct printer *p, uint32_t id, const char *ext, char *out)
{
    snprintf(out, PATH_MAX, "%s/%u.%s", p->dir, id, ext);
}

int OpenPrinterA(const char *name, struct printer **handle, void *defaults)
{
    char ini[PATH_MAX];
    struct ini f;
    struct hit h = { 0 };
    struct printer *p;
    *handle = NULL;
    snprintf(ini, sizeof ini, "%s/printers.ini", hostdir());
    if (name && ini_open(ini, 0, &f) == 0) {
        ini_find(f.buf, f.len, name, NULL, &h);
        if (h.sec && (p = calloc(1, sizeof *p))) {
            snprintf(p->name, sizeof p->name, "%.*s", (int)(h.secend - h.sec), h.sec);
            *handle = p;
        }
        ini_close(&f);
    }
    if (!(p = *handle)) {
        errno = 1801; /* ERROR_INVALID_PRINTER_NAME */
        return 0;
    }
    GetPrivateProfileStringA(p->name, "Driver", "", p->driver, sizeof p->driver, ini);
    GetPrivateProfileStringA(p->name, "Port", "", p->port, sizeof p->port, ini);
    snprintf(p->dir, sizeof p->dir, "%s/spool", hostdir());
    mkdir(p->dir, 0777);
    snprintf(p->dir, sizeof p->dir, "%s/spool/%s", hostdir(), p->name);
    mkdir(p->dir, 0777);
    return 1;
}

int ClosePrinter(struct printer *p)
{
    int ok = p != NULL;
    free(p);
    return ok;
}

int GetPrinterA(struct printer *p, uint32_t level, unsigned char *buf, uint32_t size, uint32_t *needed)
{
    struct printer_info_2 *pi = (struct printer_info_2 *)buf;
    char *s = (char *)(pi + 1);
    DIR *d;
    struct dirent *e;
    *needed = sizeof *pi + strlen(p->name) + strlen(p->driver) + strlen(p->port) + 3;
    if (level != 2 || !buf || size < *needed) {
        errno = 122; /* ERROR_INSUFFICIENT_BUFFER */
        return 0;
    }
    memset(pi, 0, sizeof *pi);
    pi->pPrinterName = strcpy(s, p->name);
    pi->pDriverName = strcpy(s += strlen(s) + 1, p->driver);
    pi->pPortName = strcpy(s += strlen(s) + 1, p->port);
    if ((d = opendir(p->dir))) {
        while ((e = readdir(d)))
            if (e->d_name[0] != '.' && strlen(e->d_name) > 5 && !strcmp(e->d_name + strlen(e->d_name) - 5, ".name"))
                pi->cJobs++;
        closedir(d);
    }
    return 1;
}

uint32_t StartDocPrinterA(struct printer *p, uint32_t level, struct doc_info_1 *di)
{
    char path[PATH_MAX], tmp[PATH_MAX];
    unsigned id = 1;
    FILE *f;
    int lock;
    snprintf(path, sizeof path, "%s/.lock", p->dir);
    if (p->job || level != 1 || !di || (lock = open(path, O_RDWR | O_CREAT, 0666)) < 0)
        return 0;
    flock(lock, LOCK_EX);
    snprintf(path, sizeof path, "%s/.nextid", p->dir);
    if ((f = fopen(path, "r"))) {
        if (fscanf(f, "%u", &id) != 1 || !id)
            id = 1;
        fclose(f);
    }
    if ((f = fopen(path, "w"))) {
        fprintf(f, "%u\n", id + 1);
        fclose(f);
    }
    job_path(p, id, "data", path);
    close(open(path, O_WRONLY | O_CREAT | O_TRUNC, 0666));
    snprintf(tmp, sizeof tmp, "%s/.%u.name", p->dir, id);
    if ((f = fopen(tmp, "w"))) {
        fputs(di->pDocName ? di->pDocName : "", f);
        fclose(f);
    }
    job_path(p, id, "name", path);
    rename(tmp, path);
    close(lock);
    return p->job = id;
}

int StartPagePrinter(struct printer *p)
{
    return p->job != 0;
}

int EndPagePrinter(struct printer *p)
{
    return p->job != 0;
}

int WritePrinter(struct printer *p, const void *buf, uint32_t n, uint32_t *written)
{
    char path[PATH_MAX];
    ssize_t w = -1;
    int fd;
    *written = 0;
    if (!p->job)
        return 0;
    job_path(p, p->job, "data", path);
    if ((fd = open(path, O_WRONLY | O_APPEND)) >= 0) {
        w = write(fd, buf, n);
        close(fd);
    }
    if (w > 0)
        *written = w;
    return w == (ssize_t)n;
}

int EndDocPrinter(struct printer *p)
{
    char path[PATH_MAX];
    if (!p->job)
        return 0;
    job_path(p, p->job, "done", path);
    close(open(path, O_WRONLY | O_CREAT, 0666));
    p->job = 0;
    return 1;
}
