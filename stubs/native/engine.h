/* Stand-in for the map engine NTWrapperMAX.dll and the chart library cmWinCE.dll: shared state and helpers of the
   engine*.c files (map data, strings, coordinates). */
#ifndef CESTUB_ENGINE_H
#define CESTUB_ENGINE_H
#include <stdint.h>
#include <stddef.h>

#define EXPORT __attribute__((visibility("default")))
#define NAME_LEN 64

typedef uint16_t u16;                       /* one UTF-16 unit (C# CharSet.Unicode) */

typedef struct { int x, y; } MPoint;        /* Mercator metres: x = longitude, y = latitude */

typedef struct { char name[NAME_LEN], code[8]; } CountryRec;
typedef struct { int country; char name[NAME_LEN], region[NAME_LEN], province[NAME_LEN], zip[16]; MPoint pos; int size; } CityRec;
/* A road: a street of a city (city >= 0, with house numbers) or a road between cities (city = -1). */
typedef struct { int city; char name[NAME_LEN], zip[16], kind[24]; int from, to, speed; int npts; MPoint *pts; } Road;
typedef struct { int category; char name[NAME_LEN], phone[32], url[64], info[NAME_LEN]; MPoint pos; } Poi;

typedef struct
{
    CountryRec countries[32]; int ncountries;
    CityRec cities[128]; int ncities;
    Road roads[512]; int nroads;
    Poi pois[256]; int npois;
    int loaded;
} MapData;

extern MapData g_map;

/* engine.c */
void eng_ensure_loaded(void);
int deg2merc_x(double lon);
int deg2merc_y(double lat);
double merc2lon(int x);
double merc2lat(int y);
double dist_km(MPoint a, MPoint b);
double bearing_deg(MPoint a, MPoint b);
int u16len(const u16 *s);
void u16_to_utf8(const u16 *s, char *out, int cap);
void put_str(u16 *dst, int cap, const char *utf8);
int match_prefix(const char *name, const char *query);        /* folded prefix: 1 if query starts name */
int match_contains(const char *name, const char *query);
int common_prefix_chars(const char *name, const char *query); /* matching leading characters (code points) */
int utf8_char_count(const char *s);
const char *utf8_skip(const char *s, int nchars);
uint32_t utf8_next(const char **p);
uint32_t fold_cp(uint32_t c);
int cp_to_utf8(uint32_t c, char *out);
void autocomplete(const char **names, int n, const u16 *query, const u16 *allowed, int *found,
                  u16 *text, int textcap, u16 *avail, int availcap);
void accept_len(const char **names, int n, const u16 *query, int *remaining);
/* nearest point on a road to p; returns distance (metres, Mercator) and fills the projected point and segment */
double project_on_road(const Road *r, MPoint p, MPoint *out, int *seg);
int nearest_road(MPoint p, double maxm, MPoint *out, int *seg);
void view_request_redraw(void);
/* engine_route.c */
int route_polyline(MPoint **pts);
int route_is_blocked(int road);
#endif
