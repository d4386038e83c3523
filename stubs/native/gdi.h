/* Stand-in for the Windows CE GDI objects that coredll.dll hands out, shared by the coredll stand-in (coredll.c)
   and the map engine stand-in (engine.c), which draws into the same bitmaps. */
#ifndef CESTUB_GDI_H
#define CESTUB_GDI_H
#include <stdint.h>

/* HBITMAP: 32 bits a pixel, top-down rows, bytes B G R A with A always 0xFF; or 24 bits (B G R, rows padded to 4 bytes)
   once BitmapEx.LockBits asked for that depth. The engine draws on 32-bit bitmaps only. */
typedef struct CeBitmap
{
    int kind;              /* OBJ_BITMAP */
    int width, height, stride;
    uint32_t *bits;
    int bpp;               /* 32 or 24 */
} CeBitmap;

enum { OBJ_BITMAP = 1, OBJ_PEN = 2, OBJ_BRUSH = 3, OBJ_DC = 4 };

/* COLORREF is 0x00BBGGRR; a pixel is 0xFFRRGGBB. */
static inline uint32_t ce_pixel_from_colorref(uint32_t c)
{
    return 0xFF000000u | ((c & 0xFF) << 16) | (c & 0xFF00) | ((c >> 16) & 0xFF);
}

/* A bitmap handle as the engine receives it (an HBITMAP from CreateCompatibleBitmap). */
static inline CeBitmap *ce_bitmap(void *handle)
{
    CeBitmap *b = (CeBitmap *)handle;
    return (b && b->kind == OBJ_BITMAP) ? b : 0;
}

/* HPEN and HBRUSH: a COLORREF plus the style (PS_NULL = 5 draws nothing; a hollow brush fills nothing). */
typedef struct CePen
{
    int kind;              /* OBJ_PEN */
    int style, width;
    uint32_t color;
    int stock;
} CePen;

typedef struct CeBrush
{
    int kind;              /* OBJ_BRUSH */
    int hollow;
    uint32_t color;
    int stock;
} CeBrush;

/* HDC: the bitmap, pen and brush selected into it. */
typedef struct CeDC
{
    int kind;              /* OBJ_DC */
    CeBitmap *bitmap;
    CePen *pen;
    CeBrush *brush;
} CeDC;
#endif
