/* Stand-in for Windows CE's coredll.dll (DllImport names "coredll.dll", "COREDLL.dll" and "coredll"): a small GDI over the
   top-down pixel buffers of gdi.h (shared with the managed LocalOpenNETCF stand-ins and the engine stand-in), the
   tick count, and the window, library and mutex calls the program declares. Strings of these imports arrive as
   UTF-8 (default CharSet); handles are pointers. */
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <dlfcn.h>
#include "gdi.h"

#define API __attribute__((visibility("default")))

/* ---- stock objects and handles ---- */

static uint32_t s_StockBits = 0xFF000000u;
static CeBitmap s_StockBitmap = { OBJ_BITMAP, 1, 1, 4, &s_StockBits, 32 };
static CeBrush s_StockBrushes[6] = {
    { OBJ_BRUSH, 0, 0xFFFFFF, 1 }, { OBJ_BRUSH, 0, 0xC0C0C0, 1 }, { OBJ_BRUSH, 0, 0x808080, 1 },
    { OBJ_BRUSH, 0, 0x404040, 1 }, { OBJ_BRUSH, 0, 0x000000, 1 }, { OBJ_BRUSH, 1, 0, 1 } };
static CePen s_StockPens[3] = { { OBJ_PEN, 0, 1, 0xFFFFFF, 1 }, { OBJ_PEN, 0, 1, 0x000000, 1 }, { OBJ_PEN, 5, 1, 0, 1 } };
static CeDC s_ScreenDC = { OBJ_DC, &s_StockBitmap, &s_StockPens[1], &s_StockBrushes[0] };

static int kind_of(void *h) { return h ? *(int *)h : 0; }
static CeDC *as_dc(void *h) { return kind_of(h) == OBJ_DC ? (CeDC *)h : 0; }

/* The bitmap behind a DC or a bitmap handle (BitBlt/TransparentImage receive a DC, the engine an HBITMAP). */
static CeBitmap *target(void *h)
{
    if (kind_of(h) == OBJ_DC) return ((CeDC *)h)->bitmap;
    return ce_bitmap(h);
}

static uint32_t colorref_from_pixel(uint32_t p) { return ((p >> 16) & 0xFF) | (p & 0xFF00) | ((p & 0xFF) << 16); }

static uint8_t *at(CeBitmap *b, int x, int y) { return (uint8_t *)b->bits + (size_t)y * b->stride + (size_t)x * (b->bpp / 8); }

static uint32_t get(CeBitmap *b, int x, int y) { uint8_t *q = at(b, x, y); return 0xFF000000u | q[2] << 16 | q[1] << 8 | q[0]; }

static void put(CeBitmap *b, int x, int y, uint32_t p)
{
    uint8_t *q;
    if ((unsigned)x >= (unsigned)b->width || (unsigned)y >= (unsigned)b->height) return;
    q = at(b, x, y);
    if (b->bpp == 32) *(uint32_t *)q = p;
    else { q[0] = (uint8_t)p; q[1] = (uint8_t)(p >> 8); q[2] = (uint8_t)(p >> 16); }
}

/* ---- device contexts and objects ---- */

API void *GetDC(void *hWnd) { return &s_ScreenDC; }
API int ReleaseDC(void *a, void *b) { return 1; }

API void *CreateCompatibleDC(void *hDC)
{
    CeDC *dc = malloc(sizeof *dc);
    dc->kind = OBJ_DC; dc->bitmap = &s_StockBitmap; dc->pen = &s_StockPens[1]; dc->brush = &s_StockBrushes[0];
    return dc;
}

API int DeleteDC(void *hDC)
{
    CeDC *dc = as_dc(hDC);
    if (!dc || dc == &s_ScreenDC) return 0;
    dc->kind = 0;
    free(dc);
    return 1;
}

API void *CreateCompatibleBitmap(void *hDC, int w, int h)
{
    CeBitmap *b = malloc(sizeof *b);
    size_t i, n;
    if (w < 1) w = 1;
    if (h < 1) h = 1;
    b->kind = OBJ_BITMAP; b->width = w; b->height = h; b->stride = w * 4; b->bpp = 32;
    n = (size_t)w * h;
    b->bits = malloc(n * 4);
    for (i = 0; i < n; i++) b->bits[i] = 0xFF000000u;   /* a new bitmap is black */
    return b;
}

API void *CreatePen(int style, int width, int color)
{
    CePen *p = malloc(sizeof *p);
    p->kind = OBJ_PEN; p->style = style; p->width = width < 1 ? 1 : width; p->color = (uint32_t)color & 0xFFFFFF; p->stock = 0;
    return p;
}

API void *CreateSolidBrush(int color)
{
    CeBrush *b = malloc(sizeof *b);
    b->kind = OBJ_BRUSH; b->hollow = 0; b->color = (uint32_t)color & 0xFFFFFF; b->stock = 0;
    return b;
}

API void *GetStockObject(int type)
{
    if (type >= 0 && type <= 5) return &s_StockBrushes[type];
    if (type >= 6 && type <= 8) return &s_StockPens[type - 6];
    return 0;
}

/* Selects a bitmap, pen or brush and returns the object of that type it replaces. */
API void *SelectObject(void *hDC, void *obj)
{
    CeDC *dc = as_dc(hDC);
    void *prev = 0;
    if (!dc) return 0;
    switch (kind_of(obj))
    {
    case OBJ_BITMAP: prev = dc->bitmap; dc->bitmap = obj; break;
    case OBJ_PEN: prev = dc->pen; dc->pen = obj; break;
    case OBJ_BRUSH: prev = dc->brush; dc->brush = obj; break;
    }
    return prev;
}

API int DeleteObject(void *obj)
{
    switch (kind_of(obj))
    {
    case OBJ_BITMAP:
        if (obj == &s_StockBitmap) return 0;
        free(((CeBitmap *)obj)->bits);
        break;
    case OBJ_PEN: if (((CePen *)obj)->stock) return 1; break;
    case OBJ_BRUSH: if (((CeBrush *)obj)->stock) return 1; break;
    default: return 0;
    }
    *(int *)obj = 0;
    free(obj);
    return 1;
}

/* ---- pixels and blits ---- */

API int GetPixel(void *hDC, int x, int y)
{
    CeBitmap *b = target(hDC);
    if (!b || (unsigned)x >= (unsigned)b->width || (unsigned)y >= (unsigned)b->height) return -1;   /* CLR_INVALID */
    return (int)colorref_from_pixel(get(b, x, y));
}

API int SetPixel(void *hDC, int x, int y, int color)
{
    CeBitmap *b = target(hDC);
    if (!b) return -1;
    put(b, x, y, ce_pixel_from_colorref((uint32_t)color));
    return color & 0xFFFFFF;
}

/* SRCCOPY copy (the only raster operation the program uses) of a clipped rectangle; overlapping copies are safe. */
API int BitBlt(void *hDst, int x, int y, int w, int h, void *hSrc, int sx, int sy, int rop)
{
    CeBitmap *d = target(hDst), *s = target(hSrc);
    int row, i;
    if (!d || !s) return 0;
    if (sx < 0) { x -= sx; w += sx; sx = 0; }
    if (sy < 0) { y -= sy; h += sy; sy = 0; }
    if (x < 0) { sx -= x; w += x; x = 0; }
    if (y < 0) { sy -= y; h += y; y = 0; }
    if (w > s->width - sx) w = s->width - sx;
    if (w > d->width - x) w = d->width - x;
    if (h > s->height - sy) h = s->height - sy;
    if (h > d->height - y) h = d->height - y;
    if (w <= 0 || h <= 0) return 1;
    for (row = 0; row < h; row++)
    {
        int r = (s == d && y > sy) ? h - 1 - row : row;
        if (d->bpp == s->bpp) memmove(at(d, x, y + r), at(s, sx, sy + r), (size_t)w * (d->bpp / 8));
        else for (i = 0; i < w; i++) put(d, x + i, y + r, get(s, sx + i, sy + r));
    }
    return 1;
}

/* Colour-keyed copy with nearest-neighbour stretching; the key is a COLORREF (the top byte is ignored). */
API int TransparentImage(void *hDst, int dx, int dy, int dw, int dh, void *hSrc, int sx, int sy, int sw, int sh, int key)
{
    CeBitmap *d = target(hDst), *s = target(hSrc);
    uint32_t k = ce_pixel_from_colorref((uint32_t)key) & 0xFFFFFF;
    int i, j;
    if (!d || !s || dw <= 0 || dh <= 0) return 0;
    for (j = 0; j < dh; j++)
    {
        int ty = dy + j, syy = sy + (int)((long long)j * sh / dh);
        if ((unsigned)ty >= (unsigned)d->height || (unsigned)syy >= (unsigned)s->height) continue;
        for (i = 0; i < dw; i++)
        {
            int tx = dx + i, sxx = sx + (int)((long long)i * sw / dw);
            uint32_t p;
            if ((unsigned)tx >= (unsigned)d->width || (unsigned)sxx >= (unsigned)s->width) continue;
            p = get(s, sxx, syy);
            if ((p & 0xFFFFFF) != k) put(d, tx, ty, p);
        }
    }
    return 1;
}

/* ---- shapes: outline with the selected pen, fill with the selected brush ---- */

static int pen_on(CeDC *dc) { return dc->pen && dc->pen->style != 5; }
static int brush_on(CeDC *dc) { return dc->brush && !dc->brush->hollow; }

/* A round dot of the pen width centred on (cx, cy). */
static void dot(CeBitmap *b, int cx, int cy, int w, uint32_t p)
{
    int ox, oy, lo = -(w / 2), hi = (w - 1) / 2;
    for (oy = lo; oy <= hi; oy++)
        for (ox = lo; ox <= hi; ox++)
            if (w <= 3 || 4 * (ox * ox + oy * oy) <= w * w + w) put(b, cx + ox, cy + oy, p);
}

static void line(CeBitmap *b, int x0, int y0, int x1, int y1, int w, uint32_t p)
{
    int dx = abs(x1 - x0), dy = -abs(y1 - y0), stx = x0 < x1 ? 1 : -1, sty = y0 < y1 ? 1 : -1, err = dx + dy;
    for (;;)
    {
        int e2 = 2 * err;
        dot(b, x0, y0, w, p);
        if (x0 == x1 && y0 == y1) break;
        if (e2 >= dy) { err += dy; x0 += stx; }
        if (e2 <= dx) { err += dx; y0 += sty; }
    }
}

static void outline(CeDC *dc, const int *pts, int n, int closed)
{
    int i;
    uint32_t p = ce_pixel_from_colorref(dc->pen->color);
    for (i = 0; i + 1 < n; i++) line(dc->bitmap, pts[2 * i], pts[2 * i + 1], pts[2 * i + 2], pts[2 * i + 3], dc->pen->width, p);
    if (closed && n > 2) line(dc->bitmap, pts[2 * n - 2], pts[2 * n - 1], pts[0], pts[1], dc->pen->width, p);
}

/* Bounding box [l, r) x [t, b); a pixel belongs to the ellipse when its centre lies inside; the outer pen-width ring is the outline. */
API int Ellipse(void *hDC, int l, int t, int r, int b)
{
    CeDC *dc = as_dc(hDC);
    long long w = r - l, h = b - t, pw, iw, ih;
    int x, y;
    if (!dc || w <= 0 || h <= 0) return 0;
    pw = pen_on(dc) ? dc->pen->width : 0;
    iw = w - 2 * pw; ih = h - 2 * pw;
    for (y = t; y < b; y++)
        for (x = l; x < r; x++)
        {
            long long ex = 2 * x + 1 - (l + r), ey = 2 * y + 1 - (t + b);
            if (ex * ex * h * h + ey * ey * w * w > w * w * h * h) continue;
            if (iw > 0 && ih > 0 && ex * ex * ih * ih + ey * ey * iw * iw <= iw * iw * ih * ih)
            {
                if (brush_on(dc)) put(dc->bitmap, x, y, ce_pixel_from_colorref(dc->brush->color));
            }
            else if (pw) put(dc->bitmap, x, y, ce_pixel_from_colorref(dc->pen->color));
        }
    return 1;
}

API int Rectangle(void *hDC, int l, int t, int r, int b)
{
    CeDC *dc = as_dc(hDC);
    int x, y, pw;
    if (!dc) return 0;
    pw = pen_on(dc) ? dc->pen->width : 0;
    for (y = t; y < b; y++)
        for (x = l; x < r; x++)
        {
            if (x < l + pw || x >= r - pw || y < t + pw || y >= b - pw) put(dc->bitmap, x, y, ce_pixel_from_colorref(dc->pen->color));
            else if (brush_on(dc)) put(dc->bitmap, x, y, ce_pixel_from_colorref(dc->brush->color));
        }
    return 1;
}

static int iceil(double v) { int i = (int)v; return v > i ? i + 1 : i; }

/* Alternate (even-odd) fill sampled at pixel centres, then the closed outline. Points are int32 x, y pairs. */
API int Polygon(void *hDC, const int *pts, int n)
{
    CeDC *dc = as_dc(hDC);
    int i, j, y, ymin, ymax;
    double *xs;
    if (!dc || !pts || n < 2) return 0;
    if (brush_on(dc) && n > 2)
    {
        uint32_t p = ce_pixel_from_colorref(dc->brush->color);
        xs = malloc(sizeof(double) * n);
        ymin = ymax = pts[1];
        for (i = 1; i < n; i++) { if (pts[2 * i + 1] < ymin) ymin = pts[2 * i + 1]; if (pts[2 * i + 1] > ymax) ymax = pts[2 * i + 1]; }
        for (y = ymin; y <= ymax; y++)
        {
            double yc = y + 0.5;
            int m = 0;
            for (i = 0, j = n - 1; i < n; j = i++)
            {
                double xi = pts[2 * i], yi = pts[2 * i + 1], xj = pts[2 * j], yj = pts[2 * j + 1];
                if ((yi <= yc) != (yj <= yc)) xs[m++] = xi + (yc - yi) * (xj - xi) / (yj - yi);
            }
            for (i = 1; i < m; i++) { double v = xs[i]; for (j = i; j > 0 && xs[j - 1] > v; j--) xs[j] = xs[j - 1]; xs[j] = v; }
            for (i = 0; i + 1 < m; i += 2)
            {
                int x, x0 = iceil(xs[i] - 0.5), x1 = iceil(xs[i + 1] - 0.5);
                for (x = x0; x < x1; x++) put(dc->bitmap, x, y, p);
            }
        }
        free(xs);
    }
    if (pen_on(dc)) outline(dc, pts, n, 1);
    return 1;
}

API int Polyline(void *hDC, const int *pts, int n)
{
    CeDC *dc = as_dc(hDC);
    if (!dc || !pts || n < 2) return 0;
    if (pen_on(dc)) outline(dc, pts, n, 0);
    return 1;
}

/* ---- time, windows, libraries, mutexes ---- */

API int GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (int)(uint32_t)((uint64_t)ts.tv_sec * 1000u + (uint64_t)ts.tv_nsec / 1000000u);
}

/* There are no Win32 windows here: the managed side stands for the main form by handle 0. */
API void *GetCapture(void) { return 0; }
API void *SetCapture(void *hWnd) { return 0; }
API void *GetForegroundWindow(void) { return 0; }
API void *FindWindow(void *className, const char *windowName) { return 0; }
API int ShowWindow(void *hWnd, int flag) { return 1; }
API void TouchCalibrate(void) { }

/* A library is "there" when the dynamic loader finds it under that name. */
API void *LoadLibrary(const char *name) { return name ? dlopen(name, RTLD_NOW | RTLD_LOCAL) : 0; }
API int FreeLibrary(void *h) { return h && dlclose(h) == 0; }
API void *GetProcAddress(void *h, const char *name) { return h && name ? dlsym(h, name) : 0; }

static __thread int s_LastError;
static char *s_MutexNames[32];
static int s_MutexCount;

/* Named mutexes of this process; opening an existing name sets ERROR_ALREADY_EXISTS (183). */
API void *CreateMutex(void *attributes, int initialOwner, const char *name)
{
    int i;
    s_LastError = 0;
    for (i = 0; name && i < s_MutexCount; i++)
        if (strcmp(s_MutexNames[i], name) == 0) { s_LastError = 183; return &s_MutexNames[i]; }
    if (s_MutexCount == 32) { s_LastError = 8; return 0; }
    s_MutexNames[s_MutexCount] = strdup(name ? name : "");
    return &s_MutexNames[s_MutexCount++];
}

API int GetLastError(void) { return s_LastError; }

/* ---- accessors for the managed stand-ins ---- */

/* The pixels of a bitmap (or of the bitmap selected into a DC), top-down. A depth of 24 or 32 in *bpp first turns the
   pixels to that depth; *bpp returns the depth. */
API void *CE_GetBitmapBits(void *h, int *width, int *height, int *stride, int *bpp)
{
    CeBitmap *b = target(h), n;
    int x, y;
    if (!b) return 0;
    if ((*bpp == 24 || *bpp == 32) && *bpp != b->bpp && b != &s_StockBitmap)
    {
        n = *b;
        n.bpp = *bpp; n.stride = (b->width * (n.bpp / 8) + 3) & ~3;
        n.bits = malloc((size_t)n.stride * b->height);
        for (y = 0; y < b->height; y++)
            for (x = 0; x < b->width; x++) put(&n, x, y, get(b, x, y));
        free(b->bits);
        *b = n;
    }
    *bpp = b->bpp;
    if (width) *width = b->width;
    if (height) *height = b->height;
    if (stride) *stride = b->stride;
    return b->bits;
}

API void *CE_GetDCBitmap(void *hDC)
{
    CeDC *dc = as_dc(hDC);
    return dc ? dc->bitmap : 0;
}
