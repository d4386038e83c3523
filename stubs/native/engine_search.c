/* Stand-in for the map engine NTWrapperMAX.dll (part 2 of engine*.c): search in the map data by the text entered
   (countries, cities, ZIP codes, streets and house numbers, POIs near a point or by name, objects under the cursor,
   dynamic POI files). */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAXRES 256
static int g_countries[MAXRES], g_ncountries;
static int g_cities[MAXRES], g_ncities;
static char g_zips[MAXRES][16]; static int g_nzips;
typedef struct { int road, house; MPoint pos; } Addr;
static Addr g_addrs[MAXRES]; static int g_naddrs;
static int g_pois[MAXRES], g_npois;
typedef struct { int kind, index; } Obj;          /* kind 0 = POI, 1 = road, 2 = city */
static Obj g_objs[MAXRES]; static int g_nobjs;
static volatile int g_adv_stop, g_adv_progress;

static const char *g_names[1024];

static void str(const u16 *s, char *out, int cap) { u16_to_utf8(s, out, cap); }
static int same(const char *a, const char *b) { return utf8_char_count(a) == utf8_char_count(b) && match_prefix(a, b); }

static int country_of(const char *name)
{
    for (int i = 0; i < g_map.ncountries; i++) if (same(g_map.countries[i].name, name) || same(g_map.countries[i].code, name)) return i;
    return -1;
}

static int city_in_country(int c, const char *country) { return !*country || g_map.cities[c].country == country_of(country); }

/* ---------- countries ---------- */
EXPORT void NT_FindCountries(const u16 *Search, int *Count)
{
    char q[256]; str(Search, q, sizeof q);
    eng_ensure_loaded();
    g_ncountries = 0;
    for (int i = 0; i < g_map.ncountries; i++) if (match_prefix(g_map.countries[i].name, q)) g_countries[g_ncountries++] = i;
    *Count = g_ncountries;
}

EXPORT void NT_GetCountryNameByIndex(int i, u16 *Name, int Len) { put_str(Name, Len, i >= 0 && i < g_ncountries ? g_map.countries[g_countries[i]].name : ""); }

static int country_names(void) { eng_ensure_loaded(); for (int i = 0; i < g_map.ncountries; i++) g_names[i] = g_map.countries[i].name; return g_map.ncountries; }

EXPORT void NT_AutoCompleteCountry(const u16 *Search, const u16 *Allowed, int *Found, u16 *Name, int NameLen, u16 *Avail, int AvailLen)
{
    autocomplete(g_names, country_names(), Search, Allowed, Found, Name, NameLen, Avail, AvailLen);
}

EXPORT void NT_AutoCompleteCountryAccept(const u16 *Search, int *Remaining) { accept_len(g_names, country_names(), Search, Remaining); }

/* ---------- cities ---------- */
EXPORT void NT_FindCities(const u16 *Country, const u16 *Search, int Max, int *Count)
{
    char c[256], q[256]; str(Country, c, sizeof c); str(Search, q, sizeof q);
    eng_ensure_loaded();
    g_ncities = 0;
    for (int i = 0; i < g_map.ncities && g_ncities < Max && g_ncities < MAXRES; i++)
        if (city_in_country(i, c) && match_prefix(g_map.cities[i].name, q)) g_cities[g_ncities++] = i;
    *Count = g_ncities;
}

EXPORT void NT_GetCityInformationByIndex(int i, int *Lat, int *Lon, u16 *State, int SL, u16 *Region, int RL, u16 *Province, int PL,
                                         u16 *Common, int CL, u16 *City, int CiL, int *Size)
{
    if (i < 0 || i >= g_ncities) { *Size = -1; return; }
    const CityRec *c = &g_map.cities[g_cities[i]];
    *Lat = c->pos.y; *Lon = c->pos.x; *Size = c->size;
    put_str(State, SL, c->country >= 0 ? g_map.countries[c->country].name : "");
    put_str(Region, RL, c->region); put_str(Province, PL, c->province); put_str(Common, CL, c->name); put_str(City, CiL, c->name);
}

static int city_names(const u16 *Country)
{
    char c[256]; int n = 0;
    str(Country, c, sizeof c);
    eng_ensure_loaded();
    for (int i = 0; i < g_map.ncities; i++) if (city_in_country(i, c)) g_names[n++] = g_map.cities[i].name;
    return n;
}

EXPORT void NT_AutoCompleteCity(const u16 *Country, const u16 *Search, const u16 *Allowed, int *Found, u16 *Name, int NameLen, u16 *Avail, int AvailLen)
{
    autocomplete(g_names, city_names(Country), Search, Allowed, Found, Name, NameLen, Avail, AvailLen);
}

EXPORT void NT_AutoCompleteCityAccept(const u16 *Search, int *Remaining) { accept_len(g_names, city_names(NULL), Search, Remaining); }

/* Advanced search: the text anywhere in the name, in every country. */
EXPORT void NT_AdvancedSearchCity(const u16 *Search, int Max, int *Count)
{
    char q[256]; str(Search, q, sizeof q);
    eng_ensure_loaded();
    g_adv_stop = 0; g_ncities = 0;
    for (int i = 0; i < g_map.ncities && !g_adv_stop && g_ncities < Max && g_ncities < MAXRES; i++)
    {
        g_adv_progress = (i + 1) * 100 / g_map.ncities;
        if (match_contains(g_map.cities[i].name, q)) g_cities[g_ncities++] = i;
    }
    g_adv_progress = 100;
    *Count = g_ncities;
}

EXPORT void NT_TerminateAdvancedSearchCity(void) { g_adv_stop = 1; }
EXPORT void NT_GetAdvancedSearchCityProgress(int *Progress) { *Progress = g_adv_progress; }

/* ---------- ZIP codes ---------- */
static void add_zip(const char *z)
{
    for (int i = 0; i < g_nzips; i++) if (!strcmp(g_zips[i], z)) return;
    if (*z && g_nzips < MAXRES) snprintf(g_zips[g_nzips++], 16, "%s", z);
}

static int zip_country(const char *zip, const char *country)
{
    for (int i = 0; i < g_map.ncities; i++) if (!strcmp(g_map.cities[i].zip, zip)) return city_in_country(i, country);
    for (int i = 0; i < g_map.nroads; i++) if (!strcmp(g_map.roads[i].zip, zip) && g_map.roads[i].city >= 0) return city_in_country(g_map.roads[i].city, country);
    return 0;
}

static void collect_zips(const char *country, const char *q, int max)
{
    eng_ensure_loaded();
    g_nzips = 0;
    for (int i = 0; i < g_map.ncities && g_nzips < max; i++) if (match_prefix(g_map.cities[i].zip, q) && zip_country(g_map.cities[i].zip, country)) add_zip(g_map.cities[i].zip);
    for (int i = 0; i < g_map.nroads && g_nzips < max; i++) if (match_prefix(g_map.roads[i].zip, q) && zip_country(g_map.roads[i].zip, country)) add_zip(g_map.roads[i].zip);
}

EXPORT void NT_FindZip(const u16 *Country, const u16 *Search, int Max, int *Count)
{
    char c[256], q[64]; str(Country, c, sizeof c); str(Search, q, sizeof q);
    collect_zips(c, q, Max < MAXRES ? Max : MAXRES);
    *Count = g_nzips;
}

EXPORT void NT_GetZipInformationByIndex(int i, u16 *Zip, int Len) { put_str(Zip, Len, i >= 0 && i < g_nzips ? g_zips[i] : ""); }

EXPORT void NT_AutoCompleteZipCode(const u16 *Country, const u16 *Search, const u16 *Allowed, int *Found, u16 *Zip, int ZipLen, u16 *Avail, int AvailLen)
{
    char c[256]; str(Country, c, sizeof c);
    collect_zips(c, "", MAXRES);
    for (int i = 0; i < g_nzips; i++) g_names[i] = g_zips[i];
    autocomplete(g_names, g_nzips, Search, Allowed, Found, Zip, ZipLen, Avail, AvailLen);
}

/* ---------- streets and house numbers ---------- */
static int road_in_place(int r, const char *city, const char *zip)
{
    const Road *d = &g_map.roads[r];
    if (d->city < 0) return 0;
    if (*city && !same(g_map.cities[d->city].name, city)) return 0;
    return !*zip || !strcmp(d->zip, zip);
}

/* Position of a house number: spread evenly along the street from the first to the last number. */
static MPoint house_pos(const Road *r, int house)
{
    double total = 0, want, run = 0;
    for (int i = 0; i + 1 < r->npts; i++) total += hypot(r->pts[i + 1].x - r->pts[i].x, r->pts[i + 1].y - r->pts[i].y);
    want = r->to > r->from ? total * (house - r->from) / (r->to - r->from) : 0;
    for (int i = 0; i + 1 < r->npts; i++)
    {
        double l = hypot(r->pts[i + 1].x - r->pts[i].x, r->pts[i + 1].y - r->pts[i].y);
        if (run + l >= want && l > 0)
        {
            double t = (want - run) / l;
            MPoint p = { (int)lround(r->pts[i].x + t * (r->pts[i + 1].x - r->pts[i].x)), (int)lround(r->pts[i].y + t * (r->pts[i + 1].y - r->pts[i].y)) };
            return p;
        }
        run += l;
    }
    return r->pts[r->npts / 2];
}

static void find_address(const char *city, const char *street, const char *zip, int house, int max, int contains, int *count, int *status)
{
    eng_ensure_loaded();
    g_naddrs = 0;
    int any_house = 0;
    for (int i = 0; i < g_map.nroads && g_naddrs < max && g_naddrs < MAXRES; i++)
    {
        const Road *r = &g_map.roads[i];
        if (!road_in_place(i, city, zip) || !(contains ? match_contains(r->name, street) : match_prefix(r->name, street))) continue;
        int dup = 0;
        for (int k = 0; k < g_naddrs; k++) dup |= g_addrs[k].road >= 0 && same(g_map.roads[g_addrs[k].road].name, r->name) && g_map.roads[g_addrs[k].road].city == r->city;
        if (dup) continue;
        Addr *a = &g_addrs[g_naddrs++];
        a->road = i;
        a->house = house > 0 && house >= r->from && house <= r->to ? house : 0;
        any_house |= a->house > 0;
        a->pos = a->house ? house_pos(r, house) : r->pts[r->npts / 2];
    }
    if (count) *count = g_naddrs;
    if (status) *status = house <= 0 ? 2 : any_house ? 1 : 0;   /* BuildingSearchResultNT: NotRequested, Found, NotFound */
}

EXPORT void NT_FindAddressByCity(const u16 *Country, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *City, const u16 *Street,
                                 const u16 *Prefix, const u16 *Suffix, const u16 *Zip, int House, int Max, int *Count, int *Status)
{
    char c[256], s[256], z[64];
    (void)Country; (void)Region; (void)Province; (void)Prefix; (void)Suffix;
    str(u16len(City) ? City : Common, c, sizeof c); str(Street, s, sizeof s); str(Zip, z, sizeof z);
    find_address(c, s, z, House, Max, 0, Count, Status);
}

EXPORT void NT_FindAddressByZip(const u16 *Country, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *City, const u16 *Street,
                                const u16 *Prefix, const u16 *Suffix, const u16 *Zip, int House, int Max, int *Count, int *Status)
{
    char s[256], z[64];
    (void)Country; (void)Region; (void)Province; (void)Common; (void)City; (void)Prefix; (void)Suffix;
    str(Street, s, sizeof s); str(Zip, z, sizeof z);
    find_address("", s, z, House, Max, 0, Count, Status);
}

EXPORT void NT_GetAddressInformationByIndex(int i, int *Lat, int *Lon, u16 *Country, int CoL, u16 *Region, int RL, u16 *Province, int PL,
                                            u16 *Common, int CmL, u16 *City, int CiL, u16 *Street, int SL, u16 *Prefix, int PrL,
                                            u16 *Suffix, int SuL, u16 *Side, int SiL, u16 *Zip, int ZL, int *Build)
{
    if (i < 0 || i >= g_naddrs) return;
    const Addr *a = &g_addrs[i];
    const Road *r = &g_map.roads[a->road];
    const CityRec *c = &g_map.cities[r->city];
    char side[8] = "";
    if (a->house) snprintf(side, sizeof side, "%s", a->house % 2 ? "L" : "R");
    *Lat = a->pos.y; *Lon = a->pos.x; *Build = a->house;
    put_str(Country, CoL, c->country >= 0 ? g_map.countries[c->country].name : ""); put_str(Region, RL, c->region);
    put_str(Province, PL, c->province); put_str(Common, CmL, c->name); put_str(City, CiL, c->name); put_str(Street, SL, r->name);
    put_str(Prefix, PrL, ""); put_str(Suffix, SuL, ""); put_str(Side, SiL, side); put_str(Zip, ZL, r->zip);
}

EXPORT void NT_StopSearch(void) { g_adv_stop = 1; }

static int street_names(const char *city, const char *zip)
{
    int n = 0;
    eng_ensure_loaded();
    for (int i = 0; i < g_map.nroads && n < 1024; i++) if (road_in_place(i, city, zip)) g_names[n++] = g_map.roads[i].name;
    return n;
}

EXPORT void NT_AutoCompleteStreetByCity(const u16 *State, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *Search, int FindAvail,
                                        const u16 *Allowed, int *Found, u16 *Name, int NameLen, u16 *Avail, int AvailLen)
{
    char c[256]; (void)State; (void)Region; (void)Province; (void)FindAvail;
    str(Common, c, sizeof c);
    autocomplete(g_names, street_names(c, ""), Search, Allowed, Found, Name, NameLen, Avail, AvailLen);
}

EXPORT void NT_AutoCompleteStreetByZip(const u16 *State, const u16 *Region, const u16 *Province, const u16 *Zip, const u16 *Search, int FindAvail,
                                       const u16 *Allowed, int *Found, u16 *Name, int NameLen, u16 *Avail, int AvailLen)
{
    char z[64]; (void)State; (void)Region; (void)Province; (void)FindAvail;
    str(Zip, z, sizeof z);
    autocomplete(g_names, street_names("", z), Search, Allowed, Found, Name, NameLen, Avail, AvailLen);
}

EXPORT void NT_AutoCompleteStreetAccept(const u16 *State, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *Search, int *Remaining)
{
    char c[256]; (void)State; (void)Region; (void)Province;
    str(Common, c, sizeof c);
    accept_len(g_names, street_names(c, ""), Search, Remaining);
}

EXPORT void NT_AdvancedSearchStreet(const u16 *State, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *Search, int Max, int *Count)
{
    char c[256], s[256]; (void)State; (void)Region; (void)Province;
    str(Common, c, sizeof c); str(Search, s, sizeof s);
    g_adv_stop = 0; g_adv_progress = 0;
    find_address(c, s, "", 0, Max, 1, Count, NULL);
    g_adv_progress = 100;
}

EXPORT void NT_TerminateAdvancedSearchStreet(void) { g_adv_stop = 1; }
EXPORT void NT_GetAdvancedSearchStreetProgress(int *Progress) { *Progress = g_adv_progress; }

static int street_by_name(const u16 *Common, const u16 *City, const u16 *Street)
{
    char c[256], s[256];
    str(u16len(City) ? City : Common, c, sizeof c); str(Street, s, sizeof s);
    eng_ensure_loaded();
    for (int i = 0; i < g_map.nroads; i++) if (road_in_place(i, c, "") && same(g_map.roads[i].name, s)) return i;
    return -1;
}

EXPORT void NT_AcceptStreetInformation(const u16 *State, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *City, const u16 *Street,
                                       const u16 *A1, const u16 *A2, int *Accepted, int *Lat, int *Lon, int *Walkway)
{
    (void)State; (void)Region; (void)Province; (void)A1; (void)A2;
    int r = street_by_name(Common, City, Street);
    *Accepted = r >= 0;
    if (r < 0) return;
    MPoint p = g_map.roads[r].pts[g_map.roads[r].npts / 2];
    *Lat = p.y; *Lon = p.x; *Walkway = !strcmp(g_map.roads[r].kind, "walkway");
}

static void building(const u16 *Common, const u16 *City, const u16 *Street, int *Number, int *Result, int *Lat, int *Lon)
{
    int r = street_by_name(Common, City, Street);
    if (r < 0) { *Result = -1; return; }
    const Road *d = &g_map.roads[r];
    if (*Number < d->from || *Number > d->to) { *Result = 0; return; }
    MPoint p = house_pos(d, *Number);
    *Result = 1; *Lat = p.y; *Lon = p.x;
}

EXPORT void NT_CalculateBuildingNumberByCity(const u16 *State, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *City, const u16 *Street,
                                             const u16 *Prefix, const u16 *Suffix, const u16 *Zip, int *Number, int *Result, int *Lat, int *Lon)
{
    (void)State; (void)Region; (void)Province; (void)Prefix; (void)Suffix; (void)Zip;
    building(Common, City, Street, Number, Result, Lat, Lon);
}

EXPORT void NT_CalculateBuildingNumberByZip(const u16 *State, const u16 *Region, const u16 *Province, const u16 *Common, const u16 *City, const u16 *Street,
                                            const u16 *Prefix, const u16 *Suffix, const u16 *Zip, int *Number, int *Result, int *Lat, int *Lon)
{
    (void)State; (void)Region; (void)Province; (void)Prefix; (void)Suffix; (void)Zip;
    building(Common, City, Street, Number, Result, Lat, Lon);
}

/* ---------- POIs ---------- */
static MPoint g_poi_from;
static int by_distance(const void *a, const void *b)
{
    double da = dist_km(g_map.pois[*(const int *)a].pos, g_poi_from), db = dist_km(g_map.pois[*(const int *)b].pos, g_poi_from);
    return da < db ? -1 : da > db;
}

/* SearchMode 0 all, 1 name starts with the text, 2 phone starts with the text; nearest first. */
EXPORT void NT_FindNearestPOI(int Lat, int Lon, const int *Categories, int NCat, const u16 *Partial, int Mode, int Max, int *Found)
{
    char q[256]; str(Partial, q, sizeof q);
    eng_ensure_loaded();
    g_npois = 0;
    for (int i = 0; i < g_map.npois; i++)
    {
        const Poi *p = &g_map.pois[i];
        int ok = !Categories || NCat <= 0;
        for (int k = 0; !ok && k < NCat; k++) ok = Categories[k] == p->category;
        if (ok && Mode == 1) ok = match_prefix(p->name, q) || match_contains(p->name, q);
        if (ok && Mode == 2) ok = match_prefix(p->phone, q);
        if (ok) g_pois[g_npois++] = i;
    }
    g_poi_from.x = Lon; g_poi_from.y = Lat;
    qsort(g_pois, g_npois, sizeof(int), by_distance);
    if (Max > 0 && g_npois > Max) g_npois = Max;
    *Found = g_npois;
}

EXPORT void NT_GetPOIInformationByIndex(int i, int *Category, int *Lat, int *Lon, u16 *Name, int NL, u16 *I1, int L1, u16 *I2, int L2, u16 *I3, int L3)
{
    if (i < 0 || i >= g_npois) return;
    const Poi *p = &g_map.pois[g_pois[i]];
    *Category = p->category; *Lat = p->pos.y; *Lon = p->pos.x;
    put_str(Name, NL, p->name); put_str(I1, L1, p->phone); put_str(I2, L2, p->url); put_str(I3, L3, p->info);
}

int eng_poi_category(int i) { return i >= 0 && i < g_npois ? g_map.pois[g_pois[i]].category : 0; }

static int g_poi_groups = -1;
EXPORT void NT_SetPOIGroupStatus(int Group, int Status) { if (Group >= 0 && Group < 31) g_poi_groups = Status ? g_poi_groups | (1 << Group) : g_poi_groups & ~(1 << Group); view_request_redraw(); }
EXPORT int NT_GetPOIGroupStatus(int Group) { return Group >= 0 && Group < 31 ? (g_poi_groups >> Group) & 1 : 0; }
EXPORT void NT_ReloadPOIGroup(void) { view_request_redraw(); }

/* The categories of the European POI groups 9..23 (ePOI_EURO_*), as POICategoryGroupNT lists them. A category can be
   in several groups; a POI is drawn while one of its groups is on. */
static const char *const g_group_categories[15] = {
    " 122 2 12 11 15 16 110 119 127 ",  /* car services */
    " 0 1 110 111 4 21 5 65 23 27 29 22 26 24 10 11 28 12 117 15 16 17 98 14 25 106 ",  /* transport */
    " 121 60 8 58 59 ",  /* emergency */
    " 34 36 35 3 31 40 44 66 32 33 56 104 82 30 39 38 ",  /* attractions */
    " 52 64 87 88 90 62 92 84 46 107 70 108 63 91 102 89 47 55 72 53 ",  /* entertainment */
    " 93 100 18 115 ",  /* food and drink */
    " 57 61 85 6 68 7 69 ",  /* government */
    " 45 9 ",  /* lodging */
    " 96 95 103 97 ",  /* medical services */
    " 20 74 75 109 43 51 41 ",  /* natural attractions */
    " 120 122 94 101 113 73 86 76 13 83 71 118 99 78 ",  /* services */
    " 2 112 19 119 ",  /* shopping */
    " 50 49 48 116 80 67 79 54 105 114 42 81 ",  /* sport facilities */
    " 77 ",  /* others */
    " 45 124 125 126 128 ",  /* recreational vehicles */
};
int eng_poi_shown(int category)
{
    char key[16];
    snprintf(key, sizeof key, " %d ", category);
    for (int g = 0; g < 15; g++)
        if (((g_poi_groups >> (9 + g)) & 1) && strstr(g_group_categories[g], key)) return 1;
    return 0;
}

/* ---------- objects under the cursor (map-panel pixels, Y from the bottom, as cmMerc2Screen gives them) ---------- */
extern int cmScreen2Merc(short X, short Y, int *MX, int *MY);

EXPORT void NT_FindObjectsUnderCursor(int X, int Y, int *Count)
{
    int ax, ay, bx, by;
    eng_ensure_loaded();
    cmScreen2Merc((short)X, (short)Y, &ax, &ay); cmScreen2Merc((short)(X + 8), (short)Y, &bx, &by);
    MPoint at = { ax, ay };
    double radius = hypot(bx - ax, by - ay);
    g_nobjs = 0;
    for (int i = 0; i < g_map.npois && g_nobjs < MAXRES; i++)
        if (hypot(g_map.pois[i].pos.x - ax, g_map.pois[i].pos.y - ay) <= radius) { g_objs[g_nobjs].kind = 0; g_objs[g_nobjs++].index = i; }
    for (int i = 0; i < g_map.ncities && g_nobjs < MAXRES; i++)
        if (hypot(g_map.cities[i].pos.x - ax, g_map.cities[i].pos.y - ay) <= radius) { g_objs[g_nobjs].kind = 2; g_objs[g_nobjs++].index = i; }
    for (int i = 0; i < g_map.nroads && g_nobjs < MAXRES; i++)
        if (project_on_road(&g_map.roads[i], at, NULL, NULL) <= radius) { g_objs[g_nobjs].kind = 1; g_objs[g_nobjs++].index = i; }
    *Count = g_nobjs;
}

static const char *obj_name(const Obj *o) { return o->kind == 0 ? g_map.pois[o->index].name : o->kind == 1 ? g_map.roads[o->index].name : g_map.cities[o->index].name; }
int eng_object_type(int i) { return i >= 0 && i < g_nobjs ? (g_objs[i].kind == 0 ? g_map.pois[g_objs[i].index].category : g_objs[i].kind) : 0; }

EXPORT void NT_GetObjectCommonInfoByIndex(int i, int *Level, u16 *Name, int Len, int *Type)
{
    if (i < 0 || i >= g_nobjs) return;
    *Level = g_objs[i].kind; *Type = eng_object_type(i);
    put_str(Name, Len, obj_name(&g_objs[i]));
}

EXPORT void NT_GetObjectShortAttributeInfoByIndex(int i, u16 *A0, int L0, u16 *A1, int L1, u16 *A2, int L2, u16 *A3, int L3)
{
    if (i < 0 || i >= g_nobjs) return;
    const Obj *o = &g_objs[i];
    if (o->kind == 0) { const Poi *p = &g_map.pois[o->index]; put_str(A0, L0, p->name); put_str(A1, L1, p->phone); put_str(A2, L2, p->url); put_str(A3, L3, p->info); }
    else if (o->kind == 1) { const Road *r = &g_map.roads[o->index]; put_str(A0, L0, r->name); put_str(A1, L1, r->kind); put_str(A2, L2, r->zip); put_str(A3, L3, r->city >= 0 ? g_map.cities[r->city].name : ""); }
    else { const CityRec *c = &g_map.cities[o->index]; put_str(A0, L0, c->name); put_str(A1, L1, c->region); put_str(A2, L2, c->zip); put_str(A3, L3, c->province); }
}

EXPORT void NT_GetLatLonByIndex(int i, int *Lat, int *Lon)
{
    if (i < 0 || i >= g_nobjs) return;
    const Obj *o = &g_objs[i];
    MPoint p = o->kind == 0 ? g_map.pois[o->index].pos : o->kind == 2 ? g_map.cities[o->index].pos : g_map.roads[o->index].pts[0];
    *Lat = p.y; *Lon = p.x;
}

/* ---------- dynamic POI files: none are shipped with the data set ---------- */
EXPORT void NT_DPOIGetPresentFiles(int *Files, int *MaxSelect) { *Files = 0; *MaxSelect = 0; }
EXPORT void NT_DPOIGetFileInfoByIndex(int i, int *Id, u16 *Name, int Len) { (void)i; *Id = 0; put_str(Name, Len, ""); }
EXPORT void NT_DPOISelectFileByIndex(int i, int Status, int *Result) { (void)i; (void)Status; *Result = 0; }
EXPORT void NT_SetDPOIAlarmMode(int Type, int On) { (void)Type; (void)On; }
