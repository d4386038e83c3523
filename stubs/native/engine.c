/* Stand-in for the map engine NTWrapperMAX.dll and the chart library cmWinCE.dll (part 1 of engine*.c): map data
   loading, strings, coordinates, map view and drawing, icons, alpha blit, GPS receiver (NMEA 0183 from the device
   named by FENTENOR_GPS_DEVICE), version/cartridge/debug/backlight/power calls. */
#include "engine.h"
#include "gdi.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <fcntl.h>
#include <unistd.h>
#include <termios.h>
#include <sys/stat.h>
#include <time.h>

#define EARTH_R 6378137.0
#define PI 3.14159265358979323846

MapData g_map;
static char g_charts[1024] = "CHARTS/";
static char g_app[1024] = ".";  /* the program's folder, where the backlight file is kept */
static char g_debug[8][256];
static int g_debug_levels[32];

/* ---------- coordinates ---------- */
int deg2merc_x(double lon) { return (int)lround(EARTH_R * lon * PI / 180.0); }
int deg2merc_y(double lat) { return (int)lround(EARTH_R * log(tan(PI / 4 + lat * PI / 360.0))); }
double merc2lon(int x) { return x / EARTH_R * 180.0 / PI; }
double merc2lat(int y) { return (2 * atan(exp(y / EARTH_R)) - PI / 2) * 180.0 / PI; }

double dist_km(MPoint a, MPoint b)
{
    double la1 = merc2lat(a.y) * PI / 180, la2 = merc2lat(b.y) * PI / 180;
    double dla = la2 - la1, dlo = (merc2lon(b.x) - merc2lon(a.x)) * PI / 180;
    double h = sin(dla / 2) * sin(dla / 2) + cos(la1) * cos(la2) * sin(dlo / 2) * sin(dlo / 2);
    return 2 * 6371.0 * asin(sqrt(h));
}

double bearing_deg(MPoint a, MPoint b)
{
    double d = atan2((double)(b.x - a.x), (double)(b.y - a.y)) * 180 / PI;
    return d < 0 ? d + 360 : d;
}

/* ---------- strings: UTF-16 in and out, UTF-8 inside ---------- */
int u16len(const u16 *s) { int n = 0; if (s) while (s[n]) n++; return n; }

int cp_to_utf8(uint32_t c, char *o)
{
    if (c < 0x80) { o[0] = (char)c; return 1; }
    if (c < 0x800) { o[0] = (char)(0xC0 | (c >> 6)); o[1] = (char)(0x80 | (c & 63)); return 2; }
    if (c < 0x10000) { o[0] = (char)(0xE0 | (c >> 12)); o[1] = (char)(0x80 | ((c >> 6) & 63)); o[2] = (char)(0x80 | (c & 63)); return 3; }
    o[0] = (char)(0xF0 | (c >> 18)); o[1] = (char)(0x80 | ((c >> 12) & 63)); o[2] = (char)(0x80 | ((c >> 6) & 63)); o[3] = (char)(0x80 | (c & 63));
    return 4;
}

void u16_to_utf8(const u16 *s, char *out, int cap)
{
    int n = 0;
    for (; s && *s && n < cap - 5; s++)
    {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00); s++; }
        n += cp_to_utf8(c, out + n);
    }
    out[n] = 0;
}

uint32_t utf8_next(const char **p)
{
    const unsigned char *s = (const unsigned char *)*p;
    uint32_t c = *s++;
    int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
    if (extra) c &= 0x3F >> extra;
    while (extra-- && (*s & 0xC0) == 0x80) c = (c << 6) | (*s++ & 63);
    *p = (const char *)s;
    return c;
}

void put_str(u16 *dst, int cap, const char *u8)
{
    int n = 0;
    if (!dst || cap <= 0) return;
    while (u8 && *u8 && n < cap - 2)
    {
        uint32_t c = utf8_next(&u8);
        if (c >= 0x10000) { c -= 0x10000; dst[n++] = (u16)(0xD800 + (c >> 10)); dst[n++] = (u16)(0xDC00 + (c & 0x3FF)); }
        else dst[n++] = (u16)c;
    }
    dst[n] = 0;
}

uint32_t fold_cp(uint32_t c)
{
    if (c >= 'A' && c <= 'Z') return c + 32;
    if (c >= 0xC0 && c <= 0xDE && c != 0xD7) return c + 32;
    return c;
}

int utf8_char_count(const char *s) { int n = 0; while (*s) { utf8_next(&s); n++; } return n; }
const char *utf8_skip(const char *s, int n) { while (n-- > 0 && *s) utf8_next(&s); return s; }

int common_prefix_chars(const char *a, const char *b)
{
    int n = 0;
    while (*a && *b && fold_cp(utf8_next(&a)) == fold_cp(utf8_next(&b))) n++;
    return n;
}

int match_prefix(const char *name, const char *q) { return common_prefix_chars(name, q) == utf8_char_count(q); }

int match_contains(const char *name, const char *q)
{
    for (const char *p = name; *p; utf8_next(&p))
        if (match_prefix(p, q)) return 1;
    return !*q;
}

/* Completion over a list of names: the text shared by every name that starts with the query, and the characters
   (out of the allowed ones) that can follow the query. */
void autocomplete(const char **names, int n, const u16 *query, const u16 *allowed, int *found,
                  u16 *text, int textcap, u16 *avail, int availcap)
{
    char q[512], best[512] = "";
    u16 out[512];
    int qn, na = 0, matches = 0, bestlen = 0;
    u16_to_utf8(query, q, sizeof q);
    qn = utf8_char_count(q);
    for (int i = 0; i < n; i++)
    {
        if (!match_prefix(names[i], q)) continue;
        if (matches++ == 0) { snprintf(best, sizeof best, "%s", names[i]); bestlen = utf8_char_count(best); }
        else { int c = common_prefix_chars(best, names[i]); if (c < bestlen) { bestlen = c; *(char *)utf8_skip(best, c) = 0; } }
        const char *p = utf8_skip(names[i], qn);
        if (!*p) continue;
        uint32_t next = fold_cp(utf8_next(&p));
        for (int k = 0; allowed && allowed[k]; k++)
        {
            if (fold_cp(allowed[k]) != next) continue;
            int dup = 0;
            for (int j = 0; j < na; j++) dup |= out[j] == allowed[k];
            if (!dup && na < 511) out[na++] = allowed[k];
            break;
        }
    }
    out[na] = 0;
    if (found) *found = matches > 0;
    if (text) put_str(text, textcap, matches ? best : q);
    if (avail && availcap > 0)
    {
        int k = 0;
        for (; k < na && k < availcap - 1; k++) avail[k] = out[k];
        avail[k] = 0;
    }
}

void accept_len(const char **names, int n, const u16 *query, int *remaining)
{
    char q[512];
    int best = 0, qn;
    u16_to_utf8(query, q, sizeof q);
    qn = utf8_char_count(q);
    for (int i = 0; i < n; i++) { int c = common_prefix_chars(names[i], q); if (c > best) best = c; }
    if (best > qn) best = qn;
    /* the caller cuts the UTF-16 text: count units, not code points */
    int units = 0; const char *p = q;
    for (int i = 0; i < best; i++) units += utf8_next(&p) >= 0x10000 ? 2 : 1;
    if (remaining) *remaining = units;
}

/* ---------- map data ---------- */
static MPoint parse_pt(const char *s) { double la = 0, lo = 0; sscanf(s, "%lf,%lf", &la, &lo); MPoint p = { deg2merc_x(lo), deg2merc_y(la) }; return p; }

static int split(char *line, char **f, int max)
{
    int n = 0;
    f[n++] = line;
    for (char *p = line; *p && n < max; p++) if (*p == '|') { *p = 0; f[n++] = p + 1; }
    return n;
}

static int find_city(const char *name)
{
    for (int i = 0; i < g_map.ncities; i++) if (!strcmp(g_map.cities[i].name, name)) return i;
    return -1;
}

static void add_road(int city, const char *name, const char *zip, int from, int to, const char *kind, int speed, char *poly)
{
    if (g_map.nroads >= (int)(sizeof g_map.roads / sizeof g_map.roads[0])) return;
    Road *r = &g_map.roads[g_map.nroads++];
    memset(r, 0, sizeof *r);
    r->city = city; r->from = from; r->to = to; r->speed = speed > 0 ? speed : 50;
    snprintf(r->name, NAME_LEN, "%s", name); snprintf(r->zip, sizeof r->zip, "%s", zip); snprintf(r->kind, sizeof r->kind, "%s", kind);
    int n = 1;
    for (char *p = poly; *p; p++) n += *p == ';';
    r->pts = calloc(n, sizeof(MPoint));
    for (char *t = strtok(poly, ";"); t; t = strtok(NULL, ";")) r->pts[r->npts++] = parse_pt(t);
}

static void load_map(const char *path)
{
    FILE *f = fopen(path, "r");
    char line[4096], *fl[12];
    if (!f) return;
    while (fgets(line, sizeof line, f))
    {
        line[strcspn(line, "\r\n")] = 0;
        if (!line[0] || line[0] == '#') continue;
        int n = split(line, fl, 12);
        if (!strcmp(fl[0], "country") && n >= 3 && g_map.ncountries < 32)
        {
            CountryRec *c = &g_map.countries[g_map.ncountries++];
            snprintf(c->name, NAME_LEN, "%s", fl[1]); snprintf(c->code, sizeof c->code, "%s", fl[2]);
        }
        else if (!strcmp(fl[0], "city") && n >= 9 && g_map.ncities < 128)
        {
            CityRec *c = &g_map.cities[g_map.ncities];
            c->country = -1;
            for (int i = 0; i < g_map.ncountries; i++) if (!strcmp(g_map.countries[i].code, fl[1])) c->country = i;
            snprintf(c->name, NAME_LEN, "%s", fl[2]); snprintf(c->region, NAME_LEN, "%s", fl[3]);
            snprintf(c->province, NAME_LEN, "%s", fl[4]); snprintf(c->zip, sizeof c->zip, "%s", fl[5]);
            c->pos.x = deg2merc_x(atof(fl[7])); c->pos.y = deg2merc_y(atof(fl[6])); c->size = atoi(fl[8]);
            g_map.ncities++;
        }
        else if (!strcmp(fl[0], "street") && n >= 9)
            add_road(find_city(fl[1]), fl[2], fl[3], atoi(fl[4]), atoi(fl[5]), fl[6], atoi(fl[7]), fl[8]);
        else if (!strcmp(fl[0], "road") && n >= 5)
            add_road(-1, fl[1], "", 0, 0, fl[2], atoi(fl[3]), fl[4]);
        else if (!strcmp(fl[0], "poi") && n >= 5 && g_map.npois < 256)
        {
            Poi *p = &g_map.pois[g_map.npois++];
            p->category = atoi(fl[1]); snprintf(p->name, NAME_LEN, "%s", fl[2]);
            p->pos.x = deg2merc_x(atof(fl[4])); p->pos.y = deg2merc_y(atof(fl[3]));
            snprintf(p->phone, sizeof p->phone, "%s", n > 5 ? fl[5] : ""); snprintf(p->url, sizeof p->url, "%s", n > 6 ? fl[6] : "");
            snprintf(p->info, NAME_LEN, "%s", n > 7 ? fl[7] : "");
        }
    }
    fclose(f);
    g_map.loaded = 1;
}

void eng_ensure_loaded(void)
{
    char path[1200];
    if (g_map.loaded) return;
    snprintf(path, sizeof path, "%s%smapdata.txt", g_charts, g_charts[0] && g_charts[strlen(g_charts) - 1] != '/' ? "/" : "");
    load_map(path);
}

double project_on_road(const Road *r, MPoint p, MPoint *out, int *seg)
{
    double best = 1e18;
    for (int i = 0; i + 1 < r->npts; i++)
    {
        double ax = r->pts[i].x, ay = r->pts[i].y, dx = r->pts[i + 1].x - ax, dy = r->pts[i + 1].y - ay;
        double l2 = dx * dx + dy * dy, t = l2 > 0 ? ((p.x - ax) * dx + (p.y - ay) * dy) / l2 : 0;
        t = t < 0 ? 0 : t > 1 ? 1 : t;
        double qx = ax + t * dx, qy = ay + t * dy, d = hypot(p.x - qx, p.y - qy);
        if (d < best) { best = d; if (out) { out->x = (int)lround(qx); out->y = (int)lround(qy); } if (seg) *seg = i; }
    }
    return best;
}

/* Mercator metres are stretched by 1/cos(lat); maxm is in true metres. Returns the road index or -1. */
int nearest_road(MPoint p, double maxm, MPoint *out, int *seg)
{
    int best = -1; double bd = 1e18;
    double stretch = 1.0 / cos(merc2lat(p.y) * PI / 180);
    eng_ensure_loaded();
    for (int i = 0; i < g_map.nroads; i++)
    {
        MPoint q; int s;
        double d = project_on_road(&g_map.roads[i], p, &q, &s);
        if (d < bd && d <= maxm * stretch) { bd = d; best = i; if (out) *out = q; if (seg) *seg = s; }
    }
    return best;
}

/* ---------- init, version, cartridges, debug, device ---------- */
EXPORT void NT_InitializeWithPath(int Mode, int SoftVersion, const u16 *Charts, const u16 *Root, const u16 *App, const u16 *DebugDir)
{
    char rel[1024];
    (void)Mode; (void)SoftVersion; (void)Root; (void)DebugDir;
    u16_to_utf8(Charts, g_charts, sizeof g_charts);
    if (App) u16_to_utf8(App, g_app, sizeof g_app);
    if (g_charts[0] != '/' && App)  /* a relative charts path is taken from the program's folder */
    {
        snprintf(rel, sizeof rel, "%s", g_charts);
        u16_to_utf8(App, g_charts, sizeof g_charts);
        snprintf(g_charts + strlen(g_charts), sizeof g_charts - strlen(g_charts), "/%s", rel);
    }
    for (int i = 0; i < g_map.nroads; i++) free(g_map.roads[i].pts);
    memset(&g_map, 0, sizeof g_map);
    eng_ensure_loaded();
}

EXPORT void NT_Uninitialize(void) {}

static void release_info(int *v, int *sv, int *b, int *st, int *d, int *m, int *y)
{
    *v = 1; *sv = 0; *b = 1; *st = 0; *d = 1; *m = 1; *y = 2008;
    struct stat s;
    char path[1200];
    snprintf(path, sizeof path, "%s/mapdata.txt", g_charts);
    if (!stat(path, &s)) { struct tm *t = gmtime(&s.st_mtime); *d = t->tm_mday; *m = t->tm_mon + 1; *y = t->tm_year + 1900; }
}

EXPORT void NT_GetLibraryReleaseInfo(int *Version, int *SubVersion, int *Build, int *Branch, int *Status, int *Day, int *Month, int *Year, u16 *Project, int Len)
{
    release_info(Version, SubVersion, Build, Status, Day, Month, Year);
    *Branch = 0;
    put_str(Project, Len, "mapdata.txt");
}

/* Cartridge 0 is the base chart (the countries), cartridge 1 the detailed one (the streets). */
static void map_bounds(int detailed, MPoint *lo, MPoint *hi)
{
    lo->x = lo->y = 0x7FFFFFFF; hi->x = hi->y = -0x7FFFFFFF;
    eng_ensure_loaded();
    for (int i = 0; i < g_map.nroads; i++)
        for (int k = 0; k < g_map.roads[i].npts; k++)
        {
            MPoint p = g_map.roads[i].pts[k];
            if (!detailed && g_map.roads[i].city >= 0) continue;
            lo->x = p.x < lo->x ? p.x : lo->x; lo->y = p.y < lo->y ? p.y : lo->y;
            hi->x = p.x > hi->x ? p.x : hi->x; hi->y = p.y > hi->y ? p.y : hi->y;
        }
}

EXPORT void NT_GetCdgInfo(short No, int *CheckSum, int *Length, uint8_t *Type, short *Release, short *ReleaseDate, u16 *Name, int NameLen,
                          int *MinLat, int *MinLon, int *MaxLat, int *MaxLon, uint8_t *Levels, u16 *Code, int CodeLen, int *Serial,
                          uint8_t *Plus, int *LevelMap, int *Special, uint8_t *Improved, int8_t *Price, u16 *TextType, int TextLen)
{
    MPoint lo, hi;
    char codes[64] = "";
    map_bounds(No != 0, &lo, &hi);
    eng_ensure_loaded();
    for (int i = 0; i < g_map.ncountries; i++) { strncat(codes, g_map.countries[i].code, 60 - strlen(codes)); if (i + 1 < g_map.ncountries) strcat(codes, "-"); }
    *CheckSum = g_map.nroads * 31 + g_map.npois; *Length = g_map.nroads + g_map.ncities + g_map.npois; *Type = (uint8_t)No;
    *Release = 100; *ReleaseDate = 0; *MinLat = lo.y; *MinLon = lo.x; *MaxLat = hi.y; *MaxLon = hi.x; *Levels = 18;
    *Serial = No + 1; *Plus = 0; *LevelMap = 0; *Special = 0; *Improved = 0; *Price = 0;
    put_str(Name, NameLen, No ? "Detailed chart" : "Base chart");
    put_str(Code, CodeLen, codes);
    put_str(TextType, TextLen, "WGS84");
}

EXPORT short cmGetNumOfCartridges(void) { eng_ensure_loaded(); return g_map.loaded ? 2 : 0; }
EXPORT int NT_BackUpSynchronize(void *Backup, int *Len) { (void)Backup; if (Len) *Len = 16; return 1; }

EXPORT void NT_GetDebugString(int Index, u16 *Text, int Len) { put_str(Text, Len, Index >= 0 && Index < 8 ? g_debug[Index] : ""); }
EXPORT void NT_SetDebugLevel(int Level, int Value) { if (Level >= 0 && Level < 32) g_debug_levels[Level] = Value; }
EXPORT int NT_GetDebugLevel(int Level) { return Level >= 0 && Level < 32 ? g_debug_levels[Level] : 0; }
EXPORT void NT_WrireDebugString(const u16 *s)
{
    for (int i = 7; i > 0; i--) memcpy(g_debug[i], g_debug[i - 1], sizeof g_debug[0]);
    u16_to_utf8(s, g_debug[0], sizeof g_debug[0]);
}

/* the backlight level is a step 0..10, 0 the brightest, as the display options page shows it; the device keeps it
   across starts, as the file "backlight" ("mode value") in the program's folder does here */
static int g_backlight_mode = 0, g_backlight_value = 0;
static FILE *backlight_file(const char *How)
{
    char path[1100];
    snprintf(path, sizeof path, "%s/backlight", g_app);
    return fopen(path, How);
}
EXPORT void NT_GetBackLightValue(int *Mode, int *Value, int *Status)
{
    FILE *f = backlight_file("r");
    if (f) { fscanf(f, "%d %d", &g_backlight_mode, &g_backlight_value); fclose(f); }
    *Mode = g_backlight_mode; *Value = g_backlight_value; *Status = 1;
}
EXPORT void NT_SetBackLightValue(int Mode, int Value)
{
    FILE *f = backlight_file("w");
    g_backlight_mode = Mode; g_backlight_value = Value;
    if (f) { fprintf(f, "%d %d\n", Mode, Value); fclose(f); }
}
EXPORT void NT_GetSystemPowerStatus(int *Source, int *Percent) { *Source = 1; *Percent = 100; }
EXPORT void Backlight_Initialize(void) {}
EXPORT void Backlight_OnTimerEvent(void) {}
EXPORT void Backlight_Uninitialize(void) {}

/* ---------- coordinates (NT and cm) ---------- */
EXPORT void NT_CalculateDistance(int Lat1, int Lon1, int Lat2, int Lon2, double *Distance)
{
    MPoint a = { Lon1, Lat1 }, b = { Lon2, Lat2 };
    *Distance = dist_km(a, b);
}

EXPORT void NT_DegreeToMercator(double *Lat, double *Lon, int *MLat, int *MLon) { *MLat = deg2merc_y(*Lat); *MLon = deg2merc_x(*Lon); }
EXPORT void cmMerc2Degree(int MercY, int MercX, double *Lat, double *Lon) { *Lat = merc2lat(MercY); *Lon = merc2lon(MercX); }

/* ---------- map view ---------- */
static struct
{
    int level, cx, cy, w, h, autocenter, northup, perspective, autozoom, night, redraw, poslat, poslon;
    double angle;
} g_view = { 3, 1490000, 6894000, 240, 320, 1, 1, 0, 0, 0, 1, 0, 0, 0 };

void view_request_redraw(void) { g_view.redraw = 1; }
static double view_mpp(void) { return ldexp(1.0, g_view.level); }   /* Mercator metres per pixel: 2^level */
/* The map angle turns north clockwise on the screen, as the compass needle is turned: in track-up it is 360 less the course. */
static double view_rot(void) { return g_view.northup ? 0 : -g_view.angle * PI / 180; }

/* Map-panel pixels with Y counted from the top. */
static void merc_to_px(int mx, int my, double *sx, double *sy)
{
    double dx = (mx - g_view.cx) / view_mpp(), dy = (my - g_view.cy) / view_mpp(), r = view_rot();
    double rx = dx * cos(r) - dy * sin(r), ry = dx * sin(r) + dy * cos(r);
    *sx = g_view.w / 2.0 + rx; *sy = g_view.h / 2.0 - ry;
}

static void px_to_merc(double sx, double sy, int *mx, int *my)
{
    double rx = sx - g_view.w / 2.0, ry = g_view.h / 2.0 - sy, r = view_rot();
    double dx = rx * cos(r) + ry * sin(r), dy = -rx * sin(r) + ry * cos(r);
    *mx = (int)lround(g_view.cx + dx * view_mpp()); *my = (int)lround(g_view.cy + dy * view_mpp());
}

EXPORT int cmScreen2Merc(short X, short Y, int *MX, int *MY) { px_to_merc(X, g_view.h - Y, MX, MY); return 0; }

EXPORT int cmMerc2Screen(int MX, int MY, int *X, int *Y)
{
    double sx, sy;
    merc_to_px(MX, MY, &sx, &sy);
    if (fabs(sx) > 30000 || fabs(sy) > 30000) return 1;
    *X = (int)lround(sx); *Y = g_view.h - (int)lround(sy);
    return 0;
}

EXPORT void cmSetSoundgDepthUnit(short Unit, uint8_t Mode) { (void)Unit; (void)Mode; }
EXPORT void cmSetSoundgDecimalMode(int Mode) { (void)Mode; }
EXPORT uint8_t cmSetMeasuringUnitConversion(short G, short M) { (void)G; (void)M; return 1; }
EXPORT void cmgiSetUserPalette(short Mode) { g_view.night = Mode != 0; g_view.redraw = 1; }

EXPORT uint8_t cmPointInCharts(int Lon, int Lat, short Level)
{
    MPoint lo, hi;
    map_bounds(Level != 0, &lo, &hi);
    return Lon >= lo.x && Lon <= hi.x && Lat >= lo.y && Lat <= hi.y;
}

typedef struct { int x, y; } POINT32;
/* Points in (X = lon, Y = lat) become map-panel pixels, Y from the top, scaled from the map size to the screen size. */
EXPORT void NT_MercatorToScreen(POINT32 *P, int Count, int MapW, int MapH, int ScrW, int ScrH)
{
    for (int i = 0; i < Count; i++)
    {
        double sx, sy;
        merc_to_px(P[i].x, P[i].y, &sx, &sy);
        P[i].x = (int)lround(MapW > 0 ? sx * ScrW / MapW : sx);
        P[i].y = (int)lround(MapH > 0 ? sy * ScrH / MapH : sy);
    }
}

EXPORT void NT_MapInitialize(int Level, int Lat, int Lon, double *Angle, int W, int H)
{
    g_view.level = Level < 0 ? 0 : Level > 20 ? 20 : Level;
    if (Lat || Lon) { g_view.cy = Lat; g_view.cx = Lon; }
    g_view.angle = *Angle; g_view.w = W > 0 ? W : g_view.w; g_view.h = H > 0 ? H : g_view.h; g_view.redraw = 1;
}

EXPORT void NT_GetMapParams(int *Level, int *Lat, int *Lon, double *Angle) { *Level = g_view.level; *Lat = g_view.cy; *Lon = g_view.cx; *Angle = g_view.angle; }
EXPORT void NT_ResizeMap(int W, int H) { g_view.w = W; g_view.h = H; g_view.redraw = 1; }

EXPORT void NT_MapSettings(int AutoCenter, int AutoZoom, int NorthUp, int Perspective, int VehicleIcon, int Night)
{
    (void)VehicleIcon;
    g_view.autocenter = AutoCenter; g_view.autozoom = AutoZoom; g_view.northup = NorthUp; g_view.perspective = Perspective;
    g_view.night = Night; g_view.redraw = 1;
}

EXPORT void NT_NavigationInfo(int Lat, int Lon, double *Speed, double *Course)
{
    if (Lat || Lon)
    {
        g_view.poslat = Lat; g_view.poslon = Lon;
        if (g_view.autocenter && (g_view.cy != Lat || g_view.cx != Lon)) { g_view.cy = Lat; g_view.cx = Lon; g_view.redraw = 1; }
    }
    if (!g_view.northup && g_view.angle != fmod(360 - *Course, 360)) { g_view.angle = fmod(360 - *Course, 360); g_view.redraw = 1; }
    *Course = g_view.northup ? 0 : g_view.angle;
    (void)Speed;
}

EXPORT void NT_UpdateMapLocation(int Lat, int Lon, int Level)
{
    g_view.cy = Lat; g_view.cx = Lon; g_view.level = Level < 0 ? 0 : Level > 20 ? 20 : Level;
    g_view.autocenter = 0; g_view.redraw = 1;
}

EXPORT void NT_DragMap(int X0, int Y0, int X1, int Y1)
{
    int ax, ay, bx, by;
    px_to_merc(X0, Y0, &ax, &ay); px_to_merc(X1, Y1, &bx, &by);
    g_view.cx -= bx - ax; g_view.cy -= by - ay; g_view.autocenter = 0; g_view.redraw = 1;
}

EXPORT void NT_ShowRoute(int Lat0, int Lon0, int Lat1, int Lon1)
{
    double span = fmax(fabs((double)Lon1 - Lon0) / (g_view.w ? g_view.w : 1), fabs((double)Lat1 - Lat0) / (g_view.h ? g_view.h : 1)) * 1.2;
    g_view.cx = (int)(((long long)Lon0 + Lon1) / 2); g_view.cy = (int)(((long long)Lat0 + Lat1) / 2);
    g_view.level = 0;
    while (g_view.level < 20 && ldexp(1.0, g_view.level) < span) g_view.level++;
    g_view.autocenter = 0; g_view.redraw = 1;
}

EXPORT void NT_ZoomINNew(void) { if (g_view.level > 0) g_view.level--; g_view.redraw = 1; }
EXPORT void NT_ZoomOUTNew(void) { if (g_view.level < 20) g_view.level++; g_view.redraw = 1; }

EXPORT void NT_BackToAuto(void)
{
    g_view.autocenter = 1;
    if (g_view.poslat || g_view.poslon) { g_view.cy = g_view.poslat; g_view.cx = g_view.poslon; }
    g_view.redraw = 1;
}

EXPORT int NT_IsAutocenterWork(void) { return g_view.autocenter; }
EXPORT int NT_IsPerspectiveWork(void) { return g_view.perspective; }
EXPORT int NT_IsNorthUpWork(void) { return g_view.northup; }
EXPORT int NT_IsPerspectiveEnabled(void) { return g_view.perspective; }
EXPORT int NT_PerspectiveModeResume(void) { g_view.perspective = 1; g_view.redraw = 1; return 1; }
EXPORT int NT_IsRedrawNeeded(void) { int r = g_view.redraw; g_view.redraw = 0; return r; }

/* ---------- drawing ---------- */
static void put_px(CeBitmap *b, int x, int y, uint32_t c) { if (x >= 0 && y >= 0 && x < b->width && y < b->height) b->bits[y * (b->stride / 4) + x] = c; }

static void fill_rect(CeBitmap *b, int x0, int y0, int x1, int y1, uint32_t c)
{
    for (int y = y0; y < y1; y++) for (int x = x0; x < x1; x++) put_px(b, x, y, c);
}

static void draw_line(CeBitmap *b, double x0, double y0, double x1, double y1, int width, uint32_t c)
{
    double len = hypot(x1 - x0, y1 - y0);
    int steps = (int)len + 1, r = width / 2;
    if (len > 20000) return;
    for (int i = 0; i <= steps; i++)
    {
        int x = (int)lround(x0 + (x1 - x0) * i / steps), y = (int)lround(y0 + (y1 - y0) * i / steps);
        fill_rect(b, x - r, y - r, x - r + width, y - r + width, c);
    }
}

static void draw_polyline(CeBitmap *b, const MPoint *p, int n, int width, uint32_t c, double sx, double sy)
{
    for (int i = 0; i + 1 < n; i++)
    {
        double ax, ay, bx, by;
        merc_to_px(p[i].x, p[i].y, &ax, &ay); merc_to_px(p[i + 1].x, p[i + 1].y, &bx, &by);
        draw_line(b, ax * sx, ay * sy, bx * sx, by * sy, width, c);
    }
}

extern int eng_poi_shown(int category);
/* Plain map: background, roads by kind, city and POI dots, the route line and the position. */
EXPORT void NT_DrawMapNew(void *hBitmap)
{
    CeBitmap *b = ce_bitmap(hBitmap);
    MPoint *route;
    int n;
    if (!b) return;
    eng_ensure_loaded();
    double sx = g_view.w ? (double)b->width / g_view.w : 1, sy = g_view.h ? (double)b->height / g_view.h : 1;
    fill_rect(b, 0, 0, b->width, b->height, g_view.night ? 0xFF203040u : 0xFFF2EFE6u);
    int wide = g_view.level < 4 ? 5 : g_view.level < 8 ? 3 : 1;
    for (int i = 0; i < g_map.nroads; i++)
    {
        const Road *r = &g_map.roads[i];
        int motorway = !strcmp(r->kind, "motorway");
        uint32_t c = route_is_blocked(i) ? 0xFFD02020u : motorway ? 0xFFE8A040u : !strcmp(r->kind, "walkway") ? 0xFFB0B0B0u : g_view.night ? 0xFF8090A0u : 0xFFFFFFFFu;
        if (!motorway && r->city >= 0 && g_view.level > 10) continue;
        draw_polyline(b, r->pts, r->npts, wide + 2, 0xFF9A9A9Au, sx, sy);
        draw_polyline(b, r->pts, r->npts, wide, c, sx, sy);
    }
    for (int i = 0; i < g_map.ncities; i++)
    {
        double x, y;
        merc_to_px(g_map.cities[i].pos.x, g_map.cities[i].pos.y, &x, &y);
        if (g_view.level > 6) fill_rect(b, (int)(x * sx) - 3, (int)(y * sy) - 3, (int)(x * sx) + 3, (int)(y * sy) + 3, 0xFF404040u);
    }
    if (g_view.level < 6)
        for (int i = 0; i < g_map.npois; i++)
        {
            double x, y;
            if (!eng_poi_shown(g_map.pois[i].category)) continue;
            merc_to_px(g_map.pois[i].pos.x, g_map.pois[i].pos.y, &x, &y);
            fill_rect(b, (int)(x * sx) - 2, (int)(y * sy) - 2, (int)(x * sx) + 2, (int)(y * sy) + 2, 0xFF2060C0u);
        }
    if ((n = route_polyline(&route)) > 1) draw_polyline(b, route, n, wide + 2, 0xFF3050F0u, sx, sy);
    if (g_view.poslat || g_view.poslon)
    {
        double x, y;
        merc_to_px(g_view.poslon, g_view.poslat, &x, &y);
        fill_rect(b, (int)(x * sx) - 4, (int)(y * sy) - 4, (int)(x * sx) + 4, (int)(y * sy) + 4, 0xFF10A010u);
    }
}

/* A plain 16x16 (times stretch) icon: a filled disc in the colour of the kind, with a dark ring, over the key colour. */
static void draw_icon(void *hBitmap, int kind, int sx, int sy)
{
    static const uint32_t colours[] = { 0xFF2060C0u, 0xFFC03030u, 0xFF30A040u, 0xFFE0A020u, 0xFF8040B0u, 0xFF20A0A0u };
    CeBitmap *b = ce_bitmap(hBitmap);
    if (!b) return;
    sx = sx > 0 ? sx : 1; sy = sy > 0 ? sy : 1;
    int w = 16 * sx, h = 16 * sy;
    uint32_t c = colours[(kind < 0 ? -kind : kind) % 6];
    for (int y = 0; y < h && y < b->height; y++)
        for (int x = 0; x < w && x < b->width; x++)
        {
            double dx = (x + 0.5) / sx - 8, dy = (y + 0.5) / sy - 8, d = dx * dx + dy * dy;
            if (d <= 49) put_px(b, x, y, d >= 36 ? 0xFF202020u : c);
        }
}

/* The icon functions draw by the category of the POI / object; engine_route.c and the search keep those lists. */
extern int eng_poi_category(int index);
extern int eng_object_type(int index);
EXPORT void NT_DrawPOIIconByIndex(int Index, void *hBitmap, int Key, int SX, int SY) { (void)Key; draw_icon(hBitmap, eng_poi_category(Index), SX, SY); }
EXPORT void NT_DrawDPOIIconByIndex(int Index, void *hBitmap, int Key, int SX, int SY) { (void)Key; draw_icon(hBitmap, Index + 3, SX, SY); }
EXPORT void NT_DrawObjectIconByIndex(int Index, void *hBitmap, int Key, int SX, int SY) { (void)Key; draw_icon(hBitmap, eng_object_type(Index), SX, SY); }

/* ---------- images ---------- */
EXPORT void Images_CopyBitmapData(void *hSrc, void *hDst, uint8_t *Alpha, int W, int H)
{
    CeBitmap *s = ce_bitmap(hSrc), *d = ce_bitmap(hDst);
    if (!s || !d || !Alpha) return;
    for (int y = 0; y < H && y < s->height && y < d->height; y++)
        for (int x = 0; x < W && x < s->width && x < d->width; x++)
        {
            uint32_t a = Alpha[y * W + x], sp = s->bits[y * (s->stride / 4) + x], *dp = &d->bits[y * (d->stride / 4) + x], r = 0xFF000000u;
            for (int k = 0; k < 24; k += 8) r |= ((((sp >> k) & 255) * a + ((*dp >> k) & 255) * (255 - a)) / 255) << k;
            *dp = r;
        }
}

/* ---------- GPS: NMEA 0183 from the device named by FENTENOR_GPS_DEVICE ---------- */
typedef struct { int TimerTick, Fix, Lat, Lon, Speed, Course, Hour, Min, Sec, Day, Month, Year, PDOP, HDOP, VDOP, GPSMode, Alt; } GPSDATA;
typedef struct __attribute__((packed)) { uint8_t Active, Channel; uint16_t Elevation, Azimuth; uint8_t SNR, pad; } SATDATA;

static struct { int fd, regular, port, baud, autodetect, excluded[32], nexcluded; char buf[4096]; int len; GPSDATA data; SATDATA sats[32]; } g_gps = { .fd = -1, .port = 1, .baud = 4800 };
static int64_t g_gsa_used = -1;   /* bit n: PRN n+1 listed by the last GSA; -1 until a GSA has come */

static double nmea_deg(const char *v, const char *hemi)
{
    double raw = atof(v), d = (int)(raw / 100), m = raw - d * 100, r = d + m / 60;
    return (*hemi == 'S' || *hemi == 'W') ? -r : r;
}

static void nmea_sentence(char *s)
{
    char *f[32]; int n = 0;
    char *star = strchr(s, '*');
    if (star)
    {
        unsigned sum = 0;
        for (char *p = s + 1; p < star; p++) sum ^= (unsigned char)*p;
        if (sum != strtoul(star + 1, NULL, 16)) return;
        *star = 0;
    }
    f[n++] = s;
    for (char *p = s; *p && n < 32; p++) if (*p == ',') { *p = 0; f[n++] = p + 1; }
    if (strlen(f[0]) != 6) return;
    const char *type = f[0] + 3;
    GPSDATA *g = &g_gps.data;
    if (!strcmp(type, "RMC") && n >= 10)
    {
        if (strlen(f[1]) >= 6) { g->Hour = (f[1][0] - '0') * 10 + f[1][1] - '0'; g->Min = (f[1][2] - '0') * 10 + f[1][3] - '0'; g->Sec = (f[1][4] - '0') * 10 + f[1][5] - '0'; }
        if (strlen(f[9]) >= 6) { g->Day = (f[9][0] - '0') * 10 + f[9][1] - '0'; g->Month = (f[9][2] - '0') * 10 + f[9][3] - '0'; g->Year = (f[9][4] - '0') * 10 + f[9][5] - '0'; g->Year += g->Year < 80 ? 2000 : 1900; }
        if (f[2][0] == 'A' && f[3][0] && f[5][0])
        {
            g->Lat = deg2merc_y(nmea_deg(f[3], f[4])); g->Lon = deg2merc_x(nmea_deg(f[5], f[6]));
            g->Speed = (int)lround(atof(f[7]) * 10); g->Course = (int)lround(atof(f[8]) * 10);
            if (!g->Fix) g->Fix = 1;
            if (!g->GPSMode) g->GPSMode = 2;
        }
        else g->Fix = 0;
    }
    else if (!strcmp(type, "GGA") && n >= 10)
    {
        int q = atoi(f[6]);
        g->Fix = q > 0 ? q : 0;
        if (q > 0 && f[2][0] && f[4][0]) { g->Lat = deg2merc_y(nmea_deg(f[2], f[3])); g->Lon = deg2merc_x(nmea_deg(f[4], f[5])); }
        g->HDOP = (int)lround(atof(f[8]) * 10);
        if (f[9][0]) { g->Alt = (int)lround(atof(f[9]) * 10); g->GPSMode = 3; } else g->GPSMode = q > 0 ? 2 : 0;
    }
    else if (!strcmp(type, "GSA") && n >= 18)
    {
        g->GPSMode = atoi(f[2]); g->PDOP = (int)lround(atof(f[15]) * 10); g->HDOP = (int)lround(atof(f[16]) * 10); g->VDOP = (int)lround(atof(f[17]) * 10);
        g_gsa_used = 0;
        for (int k = 3; k < 15; k++) { int prn = atoi(f[k]); if (prn >= 1 && prn <= 32) g_gsa_used |= 1LL << (prn - 1); }
        for (int i = 0; i < 32; i++) g_gps.sats[i].Active = g_gsa_used >> i & 1;
    }
    else if (!strcmp(type, "GSV") && n >= 4)
    {
        if (atoi(f[2]) == 1) memset(g_gps.sats, 0, sizeof g_gps.sats);
        for (int k = 4; k + 2 < n; k += 4)
        {
            int prn = atoi(f[k]);
            if (prn < 1 || prn > 32) continue;
            SATDATA *s = &g_gps.sats[prn - 1];
            s->Channel = (uint8_t)(prn - 1); s->Elevation = (uint16_t)atoi(f[k + 1]); s->Azimuth = (uint16_t)atoi(f[k + 2]);
            s->SNR = (uint8_t)(k + 3 < n ? atoi(f[k + 3]) : 0); s->Active = g_gsa_used < 0 ? s->SNR > 0 : g_gsa_used >> (prn - 1) & 1;
        }
    }
    else return;
    g->TimerTick++;
}

/* Reads what the device has now (a regular file gives one RMC epoch a poll and starts again at its end). */
static void gps_poll(void)
{
    int rewound = 0;
    if (g_gps.fd < 0) return;
    for (;;)
    {
        char *nl = memchr(g_gps.buf, '\n', g_gps.len);
        if (nl)
        {
            *nl = 0;
            char line[4096];
            memcpy(line, g_gps.buf, nl - g_gps.buf + 1);
            g_gps.len -= (int)(nl - g_gps.buf + 1);
            memmove(g_gps.buf, nl + 1, g_gps.len);
            line[strcspn(line, "\r")] = 0;
            int epoch = strstr(line, "RMC,") != NULL;
            if (line[0] == '$') nmea_sentence(line);
            if (g_gps.regular && epoch) return;
            continue;
        }
        if (g_gps.len >= (int)sizeof g_gps.buf - 1) g_gps.len = 0;
        ssize_t r = read(g_gps.fd, g_gps.buf + g_gps.len, g_gps.regular ? 256 : sizeof g_gps.buf - 1 - g_gps.len);
        if (r > 0) { g_gps.len += (int)r; continue; }
        if (r == 0 && g_gps.regular && !rewound++ && lseek(g_gps.fd, 0, SEEK_CUR) > 0) { lseek(g_gps.fd, 0, SEEK_SET); g_gps.len = 0; continue; }
        return;
    }
}

EXPORT void GPS_Initialise(void) { memset(&g_gps.data, 0, sizeof g_gps.data); memset(g_gps.sats, 0, sizeof g_gps.sats); g_gsa_used = -1; }
EXPORT void GPS_UnInitialise(void) {}

EXPORT void GPSStart(int Port, int Speed, int Autodetect)
{
    const char *dev = getenv("FENTENOR_GPS_DEVICE");
    struct stat st;
    g_gps.port = Port; g_gps.baud = Speed; g_gps.autodetect = Autodetect;
    for (int i = 0; i < g_gps.nexcluded; i++) if (g_gps.excluded[i] == Port && !Autodetect) return;
    if (g_gps.fd >= 0 || !dev || !*dev) return;
    g_gps.fd = open(dev, O_RDONLY | O_NONBLOCK | O_NOCTTY);
    if (g_gps.fd < 0) return;
    g_gps.regular = !fstat(g_gps.fd, &st) && S_ISREG(st.st_mode);
    g_gps.len = 0;
    if (isatty(g_gps.fd))
    {
        struct termios t;
        speed_t sp = Speed >= 115200 ? B115200 : Speed >= 57600 ? B57600 : Speed >= 38400 ? B38400 : Speed >= 19200 ? B19200 : Speed >= 9600 ? B9600 : B4800;
        if (!tcgetattr(g_gps.fd, &t)) { cfmakeraw(&t); cfsetispeed(&t, sp); cfsetospeed(&t, sp); tcsetattr(g_gps.fd, TCSANOW, &t); }
    }
}

EXPORT void GPSStop(void) { if (g_gps.fd >= 0) close(g_gps.fd); g_gps.fd = -1; g_gps.len = 0; g_gps.data.Fix = 0; }
EXPORT void GPSGetSettings(int *Port, int *Baud, int *Autodetect) { *Port = g_gps.port; *Baud = g_gps.baud; *Autodetect = g_gps.autodetect; }
EXPORT void GetCurrentGPSInfo(void *p) { gps_poll(); memcpy(p, &g_gps.data, sizeof(GPSDATA)); }
EXPORT void GetCurrentSatInfo(void *p, int Index) { if (Index >= 0 && Index < 32) memcpy(p, &g_gps.sats[Index], sizeof(SATDATA)); }

EXPORT int GPS_GetAvailableCOMPorts(int Index, int *Port, u16 *Name, int Len)
{
    const char *dev = getenv("FENTENOR_GPS_DEVICE");
    if (Index != 0 || !dev || !*dev) return 0;
    *Port = g_gps.port; put_str(Name, Len, dev);
    return 1;
}

EXPORT void GPS_SetExcludedComPorts(const int *Ports, int Count)
{
    g_gps.nexcluded = 0;
    for (int i = 0; Ports && i < Count && i < 32; i++) g_gps.excluded[g_gps.nexcluded++] = Ports[i];
}
