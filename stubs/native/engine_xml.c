/* Stand-in for the map engine NTWrapperMAX.dll (part 4 of engine*.c): the XML settings store. A tree of tags kept in
   memory, written with a cursor (NT_XMLWriteTag...), read with a cursor (NT_XMLReadTag, enter/exit complex tag) and
   saved to / loaded from a plain XML file: <Tag>value</Tag> for a simple tag, <Tag value="..."> children </Tag>
   for a complex one (the value attribute marks it complex). */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char *name, *value; int simple, parent, child, last, next; } Tag;
static Tag *g_tags; static int g_ntags, g_captags;
static int g_wcur = 0;                      /* write: the open complex tag (0 = the root) */
static int g_rlevel = 0, g_rnext = -1, g_rlast = -1;  /* read: level tag, next tag to read there, tag read last */

static int new_tag(int parent, const char *name, const char *value, int simple)
{
    if (g_ntags == g_captags) { g_captags = g_captags ? g_captags * 2 : 256; g_tags = realloc(g_tags, g_captags * sizeof(Tag)); }
    Tag *t = &g_tags[g_ntags];
    t->name = strdup(name); t->value = strdup(value ? value : ""); t->simple = simple;
    t->parent = parent; t->child = t->last = t->next = -1;
    if (parent >= 0)
    {
        if (g_tags[parent].last >= 0) g_tags[g_tags[parent].last].next = g_ntags; else g_tags[parent].child = g_ntags;
        g_tags[parent].last = g_ntags;
    }
    return g_ntags++;
}

EXPORT void NT_ClearXML(void)
{
    for (int i = 0; i < g_ntags; i++) { free(g_tags[i].name); free(g_tags[i].value); }
    g_ntags = 0;
    new_tag(-1, "Settings", "", 0);
    g_wcur = 0; g_rlevel = 0; g_rnext = -1; g_rlast = -1;
}

EXPORT void NT_NewXML(void) { NT_ClearXML(); }
static void ensure(void) { if (!g_ntags) NT_ClearXML(); }

EXPORT int NT_XMLStartWrite(void) { ensure(); g_wcur = 0; return 1; }

EXPORT int NT_XMLWriteTagWithValue(const u16 *Name, const u16 *Value, int Simple)
{
    char n[256], v[4096];
    ensure();
    u16_to_utf8(Name, n, sizeof n); u16_to_utf8(Value, v, sizeof v);
    int t = new_tag(g_wcur, n, v, Simple != 0);
    if (!Simple) g_wcur = t;
    return 1;
}

EXPORT int NT_XMLWriteTag(const u16 *Name, int Simple) { static const u16 empty[1] = { 0 }; return NT_XMLWriteTagWithValue(Name, empty, Simple); }

EXPORT int NT_XMLStopWriteTag(void)
{
    ensure();
    if (g_wcur > 0) g_wcur = g_tags[g_wcur].parent;
    return 1;
}

EXPORT int NT_XMLStartRead(void)
{
    ensure();
    g_rlevel = 0; g_rnext = g_tags[0].child; g_rlast = -1;
    return g_rnext >= 0;
}

EXPORT int NT_XMLReadTag(u16 *Name, int NameLen, u16 *Value, int ValueLen, int *Simple)
{
    ensure();
    if (g_rnext < 0) return 0;
    Tag *t = &g_tags[g_rnext];
    put_str(Name, NameLen, t->name); put_str(Value, ValueLen, t->value);
    *Simple = t->simple;
    g_rlast = g_rnext; g_rnext = t->next;
    return 1;
}

EXPORT int NT_XMLEnterCurrentComlexTag(void)
{
    if (g_rlast < 0) return 0;
    g_rlevel = g_rlast; g_rnext = g_tags[g_rlast].child; g_rlast = -1;
    return 1;
}

EXPORT int NT_XMLExitCurrentComlexTag(void)
{
    if (g_rlevel <= 0) return 0;
    g_rlast = g_rlevel; g_rnext = g_tags[g_rlevel].next; g_rlevel = g_tags[g_rlevel].parent;
    return 1;
}

/* ---------- file ---------- */
static void put_escaped(FILE *f, const char *s)
{
    for (; *s; s++)
        if (*s == '&') fputs("&amp;", f); else if (*s == '<') fputs("&lt;", f); else if (*s == '>') fputs("&gt;", f);
        else if (*s == '"') fputs("&quot;", f); else fputc(*s, f);
}

static void write_tag(FILE *f, int i, int depth)
{
    Tag *t = &g_tags[i];
    fprintf(f, "%*s<%s", depth * 2, "", t->name);
    if (t->simple) { fputc('>', f); put_escaped(f, t->value); fprintf(f, "</%s>\n", t->name); return; }
    fputs(" value=\"", f); put_escaped(f, t->value); fputc('"', f);
    fputs(">\n", f);
    for (int c = t->child; c >= 0; c = g_tags[c].next) write_tag(f, c, depth + 1);
    fprintf(f, "%*s</%s>\n", depth * 2, "", t->name);
}

EXPORT int NT_SaveXML(const u16 *FileName)
{
    char path[1024];
    ensure();
    u16_to_utf8(FileName, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n", f);
    write_tag(f, 0, 0);
    return fclose(f) == 0;
}

static char *unescape(const char *s, size_t n)
{
    char *o = malloc(n + 1), *p = o;
    static const char *ent[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
    for (size_t i = 0; i < n;)
    {
        int done = 0;
        for (int k = 0; k < 5 && !done; k++)
            if (!strncmp(s + i, ent[k][0], strlen(ent[k][0])) && i + strlen(ent[k][0]) <= n) { *p++ = ent[k][1][0]; i += strlen(ent[k][0]); done = 1; }
        if (!done) *p++ = s[i++];
    }
    *p = 0;
    return o;
}

/* Parses the children of the tag open at *pp into parent; stops at its closing tag. */
static int parse(const char **pp, int parent)
{
    const char *p = *pp;
    for (;;)
    {
        const char *lt = strchr(p, '<');
        if (!lt) { *pp = p + strlen(p); return 1; }
        if (lt[1] == '/') { const char *gt = strchr(lt, '>'); *pp = gt ? gt + 1 : lt + strlen(lt); return 1; }
        if (lt[1] == '?' || lt[1] == '!') { const char *gt = strchr(lt, '>'); if (!gt) return 0; p = gt + 1; continue; }
        const char *gt = strchr(lt, '>');
        if (!gt) return 0;
        size_t nl = strcspn(lt + 1, " \t\r\n/>");
        char name[256];
        snprintf(name, sizeof name, "%.*s", (int)nl, lt + 1);
        const char *attr = strstr(lt, "value=\"");
        int complex = attr && attr < gt;
        char *value = complex ? unescape(attr + 7, strchr(attr + 7, '"') - (attr + 7)) : strdup("");
        const char *body = gt + 1;
        if (gt[-1] == '/') { new_tag(parent, name, value, 1); free(value); p = body; continue; }
        /* simple when text, not a tag, follows up to the closing tag */
        const char *next = strchr(body, '<');
        if (!complex && next && next[1] == '/' && !strncmp(next + 2, name, nl) && next[2 + nl] == '>')
        {
            char *text = unescape(body, next - body);
            new_tag(parent, name, text, 1);
            free(text); free(value);
            p = next + 3 + nl;
            continue;
        }
        int t = new_tag(parent, name, value, 0);
        free(value);
        p = body;
        if (!parse(&p, t)) return 0;
    }
}

EXPORT int NT_LoadXML(const u16 *FileName)
{
    char path[1024];
    u16_to_utf8(FileName, path, sizeof path);
    FILE *f = fopen(path, "rb");
    if (!f) return 0;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    buf[fread(buf, 1, n, f)] = 0;
    fclose(f);
    NT_ClearXML();
    /* the file's top tag is the root */
    const char *p = buf, *lt;
    while ((lt = strchr(p, '<')) && (lt[1] == '?' || lt[1] == '!')) p = strchr(lt, '>') + 1;
    int ok = 0;
    if (lt) { const char *gt = strchr(lt, '>'); if (gt) { p = gt + 1; ok = parse(&p, 0); } }
    free(buf);
    return ok;
}
