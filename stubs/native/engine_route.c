/* Stand-in for the map engine NTWrapperMAX.dll (part 3 of engine*.c): target point list, route calculation along
   the roads of the map data (or straight where no road connects), guidance (turn list, next exit, remaining
   distance/time, current road), map matching, blocked roads, detour and the simulated drive. */
#include "engine.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAXTP 16
#define MAXN 4096
typedef struct { int lat, lon, assigned; } Target;
static Target g_tp[MAXTP]; static int g_ntp;

/* route: polyline with the road of each piece (-1 = straight), cumulative km and seconds */
static MPoint g_rp[MAXN]; static int g_rroad[MAXN], g_rn; static double g_rkm[MAXN], g_rsec[MAXN];
typedef struct { int action, main, point; } Turn;
static Turn g_turns[256]; static int g_nturns;
static int g_pending, g_progress, g_finished, g_success, g_stop, g_mode = 0x10, g_activated;
static double g_pos_km; static int g_cur_road = -1;
static char g_unnamed[NAME_LEN] = "";
static int g_blocked[512], g_detoured[512], g_candidates[512], g_ncandidates;

/* ---------- target point list ---------- */
EXPORT int NT_AddTargetPoint(int Lat, int Lon, int Assigned)
{
    if (g_ntp >= MAXTP) return -1;
    g_tp[g_ntp].lat = Lat; g_tp[g_ntp].lon = Lon; g_tp[g_ntp].assigned = Assigned;
    return g_ntp++;
}

EXPORT void NT_InsertTargetPoint(int i, int Lat, int Lon, int Assigned)
{
    if (g_ntp >= MAXTP || i < 0 || i > g_ntp) return;
    memmove(&g_tp[i + 1], &g_tp[i], (g_ntp - i) * sizeof(Target));
    g_tp[i].lat = Lat; g_tp[i].lon = Lon; g_tp[i].assigned = Assigned; g_ntp++;
}

EXPORT void NT_RemoveTargetPointAt(int i)
{
    if (i < 0 || i >= g_ntp) return;
    memmove(&g_tp[i], &g_tp[i + 1], (g_ntp - i - 1) * sizeof(Target)); g_ntp--;
}

EXPORT void NT_ClearTargetPointList(void) { g_ntp = 0; }
EXPORT int NT_TargetPointListLength(void) { return g_ntp; }

EXPORT void NT_UpdateTargetPoint(int i, int Lat, int Lon, int Assigned)
{
    if (i < 0 || i >= g_ntp) return;
    g_tp[i].lat = Lat; g_tp[i].lon = Lon; g_tp[i].assigned = Assigned;
}

static const char *place_name(MPoint p, char *buf, int cap)
{
    MPoint q; int seg, r = nearest_road(p, 200, &q, &seg);
    if (r < 0) { snprintf(buf, cap, "%.5f, %.5f", merc2lat(p.y), merc2lon(p.x)); return buf; }
    snprintf(buf, cap, "%s%s%s", g_map.roads[r].name, g_map.roads[r].city >= 0 ? ", " : "", g_map.roads[r].city >= 0 ? g_map.cities[g_map.roads[r].city].name : "");
    return buf;
}

EXPORT void NT_GetTargetPointListItem(int i, int *Lat, int *Lon, int *Assigned, u16 *Desc, int Len)
{
    char buf[160];
    if (i < 0 || i >= g_ntp) return;
    *Lat = g_tp[i].lat; *Lon = g_tp[i].lon; *Assigned = g_tp[i].assigned;
    MPoint p = { g_tp[i].lon, g_tp[i].lat };
    put_str(Desc, Len, g_tp[i].assigned ? place_name(p, buf, sizeof buf) : "");
}

/* Nearest assigned point within Threshold pixels of the map panel; 0 (the start) or -1 count as none for the caller. */
extern int cmMerc2Screen(int MX, int MY, int *X, int *Y);
EXPORT int NT_FindNearestTargetPoint(int Lat, int Lon, int Threshold, int W, int H)
{
    int x0, y0, best = -1; double bd = 1e18;
    (void)W; (void)H;
    cmMerc2Screen(Lon, Lat, &x0, &y0);
    for (int i = 0; i < g_ntp; i++)
    {
        int x, y;
        if (!g_tp[i].assigned || cmMerc2Screen(g_tp[i].lon, g_tp[i].lat, &x, &y)) continue;
        double d = hypot(x - x0, y - y0);
        if (d <= Threshold && d < bd) { bd = d; best = i; }
    }
    return best;
}

/* ---------- road graph ---------- */
static MPoint g_node[MAXN]; static int g_nnodes, g_first[513];   /* node of vertex k of road r: g_vnode[g_first[r] + k] */
static int g_vnode[MAXN];

static void build_graph(void)
{
    int v = 0;
    g_nnodes = 0;
    for (int r = 0; r < g_map.nroads; r++)
    {
        g_first[r] = v;
        for (int k = 0; k < g_map.roads[r].npts && v < MAXN; k++, v++)
        {
            MPoint p = g_map.roads[r].pts[k];
            int n = 0;
            for (; n < g_nnodes; n++) if (hypot(g_node[n].x - p.x, g_node[n].y - p.y) < 8) break;
            if (n == g_nnodes && g_nnodes < MAXN) g_node[g_nnodes++] = p;
            g_vnode[v] = n;
        }
    }
    g_first[g_map.nroads] = v;
}

static int road_allowed(int r)
{
    const char *k = g_map.roads[r].kind;
    if (g_blocked[r] || g_detoured[r]) return 0;
    if ((g_mode & 0x200) && !strcmp(k, "walkway")) return 0;
    if ((g_mode & 0x800) && !strcmp(k, "motorway")) return 0;
    return 1;
}

static double edge_cost(int r, double km) { return (g_mode & 0x08) ? km : km / g_map.roads[r].speed; }

static void add_pt(MPoint p, int road)
{
    if (g_rn >= MAXN) return;
    if (g_rn && g_rp[g_rn - 1].x == p.x && g_rp[g_rn - 1].y == p.y) return;
    if (g_rn)
    {
        double km = dist_km(g_rp[g_rn - 1], p);
        g_rkm[g_rn] = g_rkm[g_rn - 1] + km;
        g_rsec[g_rn] = g_rsec[g_rn - 1] + km / (road >= 0 ? g_map.roads[road].speed : 50) * 3600;
        g_rroad[g_rn - 1] = road;
    }
    else g_rkm[0] = g_rsec[0] = 0;
    g_rroad[g_rn] = road;
    g_rp[g_rn++] = p;
}

/* One leg: Dijkstra over the road graph from the road nearest to a to the road nearest to b; straight if none. */
static void route_leg(MPoint a, MPoint b)
{
    static double dist[MAXN]; static int prev[MAXN], prevroad[MAXN], done[MAXN];
    MPoint pa, pb; int sa, sb;
    int ra = nearest_road(a, 2000, &pa, &sa), rb = nearest_road(b, 2000, &pb, &sb);
    add_pt(a, -1);
    if (ra < 0 || rb < 0 || !road_allowed(ra) || !road_allowed(rb)) { add_pt(b, -1); return; }
    if (ra == rb && sa == sb) { add_pt(pa, ra); add_pt(pb, ra); add_pt(b, -1); return; }
    for (int i = 0; i < g_nnodes; i++) { dist[i] = 1e18; prev[i] = -1; done[i] = 0; }
    int a0 = g_vnode[g_first[ra] + sa], a1 = g_vnode[g_first[ra] + sa + 1];
    dist[a0] = edge_cost(ra, dist_km(pa, g_node[a0])); dist[a1] = fmin(dist[a1], edge_cost(ra, dist_km(pa, g_node[a1])));
    int b0 = g_vnode[g_first[rb] + sb], b1 = g_vnode[g_first[rb] + sb + 1];
    for (;;)
    {
        int u = -1;
        for (int i = 0; i < g_nnodes; i++) if (!done[i] && dist[i] < 1e17 && (u < 0 || dist[i] < dist[u])) u = i;
        if (u < 0 || g_stop) break;
        done[u] = 1;
        for (int r = 0; r < g_map.nroads; r++)
        {
            if (!road_allowed(r)) continue;
            for (int k = 0; k < g_map.roads[r].npts; k++)
            {
                if (g_vnode[g_first[r] + k] != u) continue;
                for (int d = -1; d <= 1; d += 2)
                {
                    if (k + d < 0 || k + d >= g_map.roads[r].npts) continue;
                    int v = g_vnode[g_first[r] + k + d];
                    double c = dist[u] + edge_cost(r, dist_km(g_node[u], g_node[v]));
                    if (c < dist[v]) { dist[v] = c; prev[v] = u; prevroad[v] = r; }
                }
            }
        }
    }
    double c0 = dist[b0] + edge_cost(rb, dist_km(g_node[b0], pb)), c1 = dist[b1] + edge_cost(rb, dist_km(g_node[b1], pb));
    int end = c0 <= c1 ? b0 : b1;
    if (dist[end] > 1e17) { add_pt(b, -1); return; }
    int path[MAXN], roads[MAXN], n = 0;
    for (int v = end; v >= 0 && n < MAXN; v = prev[v]) { path[n] = v; roads[n++] = prev[v] >= 0 ? prevroad[v] : ra; }
    add_pt(pa, ra);
    for (int i = n - 1; i >= 0; i--) add_pt(g_node[path[i]], roads[i]);
    add_pt(pb, rb);
    add_pt(b, -1);
}

static int turn_action(double in, double out)
{
    double d = fmod(out - in + 540, 360) - 180, a = fabs(d);
    if (a < 20) return 1;
    if (a < 45) return d < 0 ? 4 : 5;
    if (a < 135) return d < 0 ? 6 : 7;
    return d < 0 ? 8 : 9;
}

/* instruction string of a turn action: straight, bear, turn, sharp (the turn list's RoutingActionStringNT) */
static int turn_string(int action) { return action == 1 ? 18 : action >= 4 && action <= 9 ? action + 17 : 0; }

/* The calculation runs one leg per step, as a worker would between the caller's progress polls:
   calc_begin clears the route (g_pending = 3 while it runs), calc_step adds the next leg or ends it. */
static int g_leg;

static void calc_begin(void)
{
    eng_ensure_loaded();
    build_graph();
    g_rn = 0; g_nturns = 0; g_stop = 0; g_progress = 0; g_leg = 0; g_pending = 3;
}

static void calc_step(void)
{
    int i = g_leg;
    if (i + 1 < g_ntp && !g_stop)
    {
        MPoint a = { g_tp[i].lon, g_tp[i].lat }, b = { g_tp[i + 1].lon, g_tp[i + 1].lat };
        int leg_start = g_rn;
        route_leg(a, b);
        if (g_nturns < 255) { g_turns[g_nturns].action = i == 0 ? 32 : 34; g_turns[g_nturns].main = i == 0 ? 1 : 2; g_turns[g_nturns++].point = leg_start ? leg_start - 1 : 0; }
        for (int k = leg_start + 1; k + 1 < g_rn && g_nturns < 255; k++)
            if (g_rroad[k] != g_rroad[k - 1] && g_rroad[k] >= 0 && g_rroad[k - 1] >= 0)
            {
                g_turns[g_nturns].action = turn_action(bearing_deg(g_rp[k - 1], g_rp[k]), bearing_deg(g_rp[k], g_rp[k + 1]));
                g_turns[g_nturns].main = turn_string(g_turns[g_nturns].action); g_turns[g_nturns++].point = k;
            }
        g_leg++;
        g_progress = g_leg * 100 / (g_ntp - 1);
        return;
    }
    if (g_rn > 1 && g_nturns < 256) { g_turns[g_nturns].action = 12; g_turns[g_nturns].main = 2; g_turns[g_nturns++].point = g_rn - 1; }
    g_success = !g_stop && g_rn > 1;
    if (!g_success) g_rn = 0;
    g_finished = 1; g_pending = 0; g_pos_km = 0; g_progress = 100;
    view_request_redraw();
}

static void calculate(void)
{
    calc_begin();
    while (g_pending == 3) calc_step();
}

int route_polyline(MPoint **pts) { *pts = g_rp; return g_rn; }
int route_is_blocked(int road) { return road >= 0 && road < 512 && g_blocked[road]; }

/* ---------- route calculation calls ---------- */
EXPORT void NT_SetCurrentRoutingSettings(int Mode) { g_mode = Mode; }
EXPORT void NT_RequestRouteCalculation(int RebuildMode) { (void)RebuildMode; g_pending = 1; g_finished = 0; g_success = 0; g_progress = 0; }
EXPORT void NT_StartRouteCalculation(void) { if (g_pending) calc_begin(); }
EXPORT void NT_StopRouteCalculation(void) { g_stop = 1; if (g_pending) { g_pending = 0; g_finished = 1; g_success = 0; } }
EXPORT int NT_IsRouteCalculationStopped(void) { while (g_pending == 3) calc_step(); if (g_pending) calculate(); return 1; }

EXPORT int NT_GetRouteCalculationProgress(int *Finished, int *Success)
{
    if (g_pending == 3) calc_step();
    else if (g_pending) calculate();
    *Finished = g_finished; *Success = g_success;
    return g_progress;
}

EXPORT void NT_RequestRouteInitialization(void) { g_pos_km = 0; g_activated = !g_activated; }
EXPORT void NT_DestroyRoute(void) { g_rn = 0; g_nturns = 0; g_pending = 0; g_finished = 0; g_success = 0; view_request_redraw(); }
EXPORT void NT_AssignRoutingLocalizationTexts(const u16 *Unnamed, const u16 *a, const u16 *b, const u16 *c, const u16 *d, const u16 *e, const u16 *f,
                                              const u16 *g, const u16 *h, const u16 *i)
{
    (void)a; (void)b; (void)c; (void)d; (void)e; (void)f; (void)g; (void)h; (void)i;
    u16_to_utf8(Unnamed, g_unnamed, sizeof g_unnamed);
}

static const char *road_name(int r) { return r >= 0 && g_map.roads[r].name[0] ? g_map.roads[r].name : g_unnamed; }

/* position on the route: km from its start of the point nearest to p, and its distance in metres */
static double locate(MPoint p, double *off_m, MPoint *snap)
{
    double best = 1e18, at = 0;
    for (int i = 0; i + 1 < g_rn; i++)
    {
        Road seg = { 0 }; MPoint q;
        seg.npts = 2; seg.pts = &g_rp[i];
        double d = project_on_road(&seg, p, &q, NULL);
        if (d < best) { best = d; at = g_rkm[i] + dist_km(g_rp[i], q); if (snap) *snap = q; }
    }
    *off_m = best * cos(merc2lat(p.y) * 3.14159265358979 / 180);
    return at;
}

static int next_turn(void)
{
    for (int t = 0; t < g_nturns; t++) if (g_rkm[g_turns[t].point] > g_pos_km + 0.005) return t;
    return g_nturns - 1;
}

EXPORT int NT_CalculateRoutePosition(int *Lat, int *Lon, int Activated, int Fix, int Speed, int Course, int *T1, int *T2)
{
    int result = 0, old_turn = next_turn(), old_road = g_cur_road;
    MPoint p = { *Lon, *Lat }, q;
    (void)Speed; (void)Course; *T1 = *T2 = 0;
    if (g_pending == 3) return Fix ? 512 : 0;   /* no route position while the calculation runs */
    if (g_pending == 1) { g_pending = 2; return 8; }
    if (g_pending == 2) calculate();
    if (Fix) result |= 512;
    if (g_rn > 1) result |= 1;
    if (Fix && (*Lat || *Lon))
    {
        int seg, r = nearest_road(p, 40, &q, &seg);
        g_cur_road = r;
        if (g_rn > 1 && Activated)
        {
            double off;
            g_pos_km = locate(p, &off, &q);
            if (off <= 50) { result |= 2; *Lat = q.y; *Lon = q.x; }
            else result |= 16;
            if (off <= 50 && g_rkm[g_rn - 1] - g_pos_km < 0.03) result |= 4;   /* only on the route */
            result |= 32;
            if (next_turn() != old_turn) result |= 256;
        }
        else if (r >= 0) { *Lat = q.y; *Lon = q.x; }
        if (g_cur_road != old_road || (result & 2)) result |= 64;
    }
    return result;
}

EXPORT int NT_CalculateRoutePositionWithHighestPriority(int *Lat, int *Lon, int Activated, int Fix, int Speed, int Course, int *T1, int *T2)
{
    return NT_CalculateRoutePosition(Lat, Lon, Activated, Fix, Speed, Course, T1, T2);
}

/* seconds from the route's start to the point km along it, each piece at its own speed */
static double sec_at(double km)
{
    int i = 0;
    while (i + 2 < g_rn && g_rkm[i + 1] <= km) i++;
    double len = g_rkm[i + 1] - g_rkm[i];
    return g_rsec[i] + (len > 0 ? fmin(1, fmax(0, (km - g_rkm[i]) / len)) : 0) * (g_rsec[i + 1] - g_rsec[i]);
}

EXPORT void NT_GetNextExitParameters(u16 *Name, int Len, int *Type, double *Time, double *Dist)
{
    int t = next_turn();
    if (t < 0 || g_rn < 2) { put_str(Name, Len, ""); *Type = -1; *Time = 0; *Dist = 0; return; }
    int k = g_turns[t].point;
    put_str(Name, Len, road_name(g_rroad[k]));
    *Type = g_turns[t].action;
    *Dist = fmax(0, g_rkm[k] - g_pos_km) * 1000;
    *Time = fmax(0, g_rsec[k] - sec_at(g_pos_km));
}

EXPORT void NT_GetRemainingTimeDistance(double *Time, double *Dist)
{
    int t = next_turn();
    int k = t >= 0 && g_rn > 1 ? g_turns[t].point : 0;
    if (g_rn < 2) { *Time = *Dist = 0; return; }
    *Dist = g_rkm[g_rn - 1] - g_rkm[k];
    *Time = g_rsec[g_rn - 1] - g_rsec[k];
}

EXPORT void NT_GetTotalTimeDistance(double *Time, double *Dist) { *Time = g_rn > 1 ? g_rsec[g_rn - 1] : 0; *Dist = g_rn > 1 ? g_rkm[g_rn - 1] : 0; }
EXPORT void NT_GetCurrentRoadName(u16 *Name, int Len) { put_str(Name, Len, g_cur_road >= 0 ? road_name(g_cur_road) : ""); }
/* The engine says the due prompts itself; this stand-in has no sound device, so it says nothing. */
EXPORT void NT_CalculateSpeakInstructions(int Speed, int Course, int Fix, int Voice) { (void)Speed; (void)Course; (void)Fix; (void)Voice; }

EXPORT int NT_GetTurnListSize(void) { return g_nturns; }

EXPORT void NT_GetTurnListData(int i, int *Action, int *Main, int *Add, u16 *Road1, int L1, int *RoadId, u16 *Road2, int L2, double *Dist, int *Lat, int *Lon, int *Active)
{
    if (i < 0 || i >= g_nturns) return;
    int k = g_turns[i].point, r = g_rroad[k < g_rn - 1 ? k : g_rn - 1];
    *Action = g_turns[i].action; *Main = g_turns[i].main; *Add = 0;
    put_str(Road1, L1, road_name(r)); put_str(Road2, L2, r >= 0 && !g_map.roads[r].name[0] ? g_map.roads[r].kind : "");   /* the kind describes an unnamed road */
    *RoadId = r >= 0 ? (!strcmp(g_map.roads[r].kind, "motorway") ? 0 : 3) : 5;
    *Dist = fmax(0, g_rkm[k] - g_pos_km) / 1.852; *Lat = g_rp[k].y; *Lon = g_rp[k].x;   /* nautical miles, as the turn list reads it */
    *Active = i == next_turn();
}

/* ---------- map matching ---------- */
EXPORT void NT_FindNearestRoad(int Lat, int Lon, int Speed, int Course, int MaxM, int AvoidWalkways, int *Result, int *OLat, int *OLon,
                               u16 *State, int SL, u16 *Region, int RL, u16 *Province, int PL, u16 *Common, int CL, u16 *Street, int StL,
                               u16 *A1, int L1, u16 *A2, int L2, int *Walkway, int *Building, int NeedProjection)
{
    MPoint p = { Lon, Lat }, q; int seg, r = -1; double bd = 1e18;
    (void)Speed; (void)Course;
    eng_ensure_loaded();
    double stretch = 1.0 / cos(merc2lat(Lat) * 3.14159265358979 / 180);
    for (int i = 0; i < g_map.nroads; i++)
    {
        MPoint t; int s;
        if (AvoidWalkways && !strcmp(g_map.roads[i].kind, "walkway")) continue;
        double d = project_on_road(&g_map.roads[i], p, &t, &s);
        if (d < bd && d <= MaxM * stretch) { bd = d; r = i; q = t; seg = s; }
    }
    *Result = r + 1;
    if (r < 0) return;
    const Road *d = &g_map.roads[r];
    const CityRec *c = d->city >= 0 ? &g_map.cities[d->city] : NULL;
    *OLat = NeedProjection ? q.y : Lat; *OLon = NeedProjection ? q.x : Lon;
    put_str(State, SL, c && c->country >= 0 ? g_map.countries[c->country].name : ""); put_str(Region, RL, c ? c->region : "");
    put_str(Province, PL, c ? c->province : ""); put_str(Common, CL, c ? c->name : ""); put_str(Street, StL, road_name(r));
    put_str(A1, L1, d->zip); put_str(A2, L2, d->kind);
    *Walkway = !strcmp(d->kind, "walkway");
    /* house number from the position along the street */
    double total = 0, run = 0;
    for (int i = 0; i + 1 < d->npts; i++) { double l = hypot(d->pts[i + 1].x - d->pts[i].x, d->pts[i + 1].y - d->pts[i].y); total += l; if (i < seg) run += l; }
    run += hypot(q.x - d->pts[seg].x, q.y - d->pts[seg].y);
    *Building = d->to > 0 && total > 0 ? d->from + (int)lround((d->to - d->from) * run / total) : 0;
}

/* ---------- blocked roads (handle = the road record, stable while the data stays loaded) ---------- */
static int road_at(int Lat, int Lon) { MPoint p = { Lon, Lat }, q; int s; return nearest_road(p, 100, &q, &s); }

EXPORT int NT_IsAnyBlockedRoads(void) { int n = 0; for (int i = 0; i < 512; i++) n += g_blocked[i]; return n; }

EXPORT void NT_AddBlockedRoad(int Lat, int Lon, int *Result, void **Handle)
{
    int r = road_at(Lat, Lon);
    *Result = r >= 0 && !g_blocked[r];
    if (!*Result) return;
    g_blocked[r] = 1; *Handle = &g_map.roads[r]; view_request_redraw();
}

EXPORT void NT_DeleteBlockedRoad(int Lat, int Lon, int *Result, void **Handle)
{
    int r = road_at(Lat, Lon);
    *Result = r >= 0 && g_blocked[r];
    if (!*Result) return;
    g_blocked[r] = 0; *Handle = &g_map.roads[r]; view_request_redraw();
}

EXPORT void NT_SearchForBlockedRoad(int Lat, int Lon, int *Result, void **Handle)
{
    int r = road_at(Lat, Lon);
    *Result = r >= 0 && g_blocked[r];
    if (*Result) *Handle = &g_map.roads[r];
}

EXPORT void NT_ClearBlockedRoad(void) { memset(g_blocked, 0, sizeof g_blocked); view_request_redraw(); }

/* ---------- detour: the roads of the route ahead ---------- */
EXPORT int NT_PrepareRoadsForDetour(void)
{
    g_ncandidates = 0;
    for (int i = 0; i + 1 < g_rn; i++)
    {
        int r = g_rroad[i], dup = 0;
        if (r < 0 || g_rkm[i + 1] < g_pos_km) continue;
        for (int k = 0; k < g_ncandidates; k++) dup |= g_candidates[k] == r;
        if (!dup) g_candidates[g_ncandidates++] = r;
    }
    return g_ncandidates;
}

EXPORT void NT_GetRoadForDetour(int i, u16 *Name, int Len) { put_str(Name, Len, i >= 0 && i < g_ncandidates ? road_name(g_candidates[i]) : ""); }
EXPORT void NT_AddRoadToDetour(int i) { if (i >= 0 && i < g_ncandidates) g_detoured[g_candidates[i]] = 1; }
EXPORT void NT_Detour(void) { if (g_ntp > 1) calculate(); }
EXPORT void NT_RemoveDetouredArcs(void) { memset(g_detoured, 0, sizeof g_detoured); if (g_rn > 1) calculate(); }

/* ---------- simulated drive: ArcID = route piece, ArcSegment = metres along it; one call = one second ---------- */
EXPORT void NT_RM_Init(void) { g_pos_km = 0; }

EXPORT void NT_SimulationCalculateNextPoint(int RouteSpeed, int SlowDown, int PLat, int PLon, int PSpeed, int PArc, int PSeg,
                                            int *Lat, int *Lon, int *Speed, int *Course, int *Arc, int *Seg)
{
    (void)PLat; (void)PLon; (void)PSpeed;
    if (g_rn < 2) { *Lat = PLat; *Lon = PLon; *Speed = 0; *Course = 0; *Arc = 0; *Seg = 0; return; }
    int arc = PArc >= 0 && PArc < g_rn - 1 ? PArc : 0;
    int speed = RouteSpeed > 0 ? RouteSpeed : (g_rroad[arc] >= 0 ? g_map.roads[g_rroad[arc]].speed : 50);
    double left = speed / 3.6, at = PSeg;
    for (;;)
    {
        double len = (g_rkm[arc + 1] - g_rkm[arc]) * 1000;
        if (SlowDown && len - at < 50 && arc + 2 < g_rn) left *= 0.7;
        if (at + left <= len || arc + 2 >= g_rn) { at = fmin(len, at + left); break; }
        left -= len - at; at = 0; arc++;
    }
    double len = (g_rkm[arc + 1] - g_rkm[arc]) * 1000, t = len > 0 ? at / len : 1;
    *Lon = (int)lround(g_rp[arc].x + t * (g_rp[arc + 1].x - g_rp[arc].x));
    *Lat = (int)lround(g_rp[arc].y + t * (g_rp[arc + 1].y - g_rp[arc].y));
    *Speed = speed; *Course = (int)lround(bearing_deg(g_rp[arc], g_rp[arc + 1])); *Arc = arc; *Seg = (int)lround(at);
}

/* ---------- track thinning: keep a point when it turned or moved far enough ---------- */
EXPORT int NT_AngDistAlgoCheckCoord(int Lon, int Lat, int RLon, int RLat, double *RefBrg, double *Ext1, double *Ext2, double *DistPar, double *AnglePar, int *Reset)
{
    MPoint a = { RLon, RLat }, b = { Lon, Lat };
    double km = dist_km(a, b), brg = bearing_deg(a, b);
    if (*Reset || km * 1000 >= (*DistPar > 0 ? *DistPar : 50)) { *RefBrg = brg; *Ext1 = *Ext2 = brg; *Reset = 0; return 1; }
    double d = fabs(fmod(brg - *RefBrg + 540, 360) - 180);
    if (km * 1000 > 5 && d > (*AnglePar > 0 ? *AnglePar : 20)) { *RefBrg = brg; *Ext1 = *Ext2 = brg; return 1; }
    return 0;
}
