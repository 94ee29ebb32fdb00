/*
 * Stands in for the native game engine "Dangan3Win" (002_Msg/src/Dangan3Win.cs, UnicomMemory.cs,
 * UnicomTcp.cs). Plain: no rendering, no game. It keeps the link with Unity running:
 *   boot batch [FrameInfo FrameEnd "boot"] (UnicomMemory.Start takes it unprocessed),
 *   [LoadEnvConfig], [LoadConfig], then each frame [UpdateFrame, FrameInfo FrameStart n],
 *   until a reply batch carries Msg.TerminateRequest.
 * Drama events: after DebugSceneJumpRequest{GoDraEventDrama} each UpdateFrame carries DraEventDrama
 * Ready, the first one with the events it holds (events.txt beside this file, copied beside the
 * library: one name a line, "battle" after a name whose event starts a battle), again on
 * EventsDataReq. DraEventDramaRequest.EventPlayReq runs the event RUN_FRAMES frames (RunEvent; a
 * battle event stops at StartBattle until EventEndBattleReq), then Ready with PlayedEventName;
 * EventEndReq and EventDramaCloseReq end it at once. A running event is one talk message waiting
 * (EventChoice Ready): the talk's next or skip in Unity's UpdateFrameData (pad ○ or ×) ends it.
 * On its first frame the event opens its file (FileAccessList <name>.spc); once Unity answers the
 * open it sends one list of each kind a plain engine shows, named after the event.
 * DllTest runs it over the shared buffer, StartTcp on 127.0.0.1:12000 for UnicomTcp.
 * Build: gcc -shared -fPIC -O2 -o libDangan3Win.so dangan3win.c -lpthread -ldl (Dangan3Win.targets).
 * DANGAN3WIN_LOG=1 prints the exchanges to stderr.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <poll.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#define DEFAULT_PORT 12000
#define FRAME_START 1
#define FRAME_END 2
#define IDLE_REPLIES 600 /* after this many empty replies in a row, pause 1 ms per exchange */
#define RUN_FRAMES 30 /* frames an event runs */
#define MAX_MSGS 24

typedef int (*send_callback)(int bufLen);
typedef struct { unsigned char *p; int len, cap; } buf_t;
typedef struct { const char *name; buf_t b; } msg_t;

static int g_paused;

static void trace(const char *fmt, ...)
{
	static int on = -1;
	va_list ap;
	if (on < 0)
		on = getenv("DANGAN3WIN_LOG") != NULL;
	if (!on)
		return;
	va_start(ap, fmt);
	fputs("[Dangan3Win] ", stderr);
	vfprintf(stderr, fmt, ap);
	fputc('\n', stderr);
	va_end(ap);
}

static void put(buf_t *b, const void *d, int n)
{
	if (b->len + n > b->cap) {
		int cap = b->cap ? b->cap : 64;
		while (cap < b->len + n)
			cap *= 2;
		if (!(b->p = realloc(b->p, cap)))
			abort();
		b->cap = cap;
	}
	memcpy(b->p + b->len, d, n);
	b->len += n;
}

/* protobuf: varints, fixed32 floats, strings, packed runs and nested messages */
static void pb_varint(buf_t *b, unsigned long long v)
{
	unsigned char c;
	for (; v >= 0x80; v >>= 7) {
		c = (unsigned char)(v | 0x80);
		put(b, &c, 1);
	}
	c = (unsigned char)v;
	put(b, &c, 1);
}

static void pb_int(buf_t *b, int field, int v)
{
	pb_varint(b, (unsigned)field << 3);
	pb_varint(b, (unsigned long long)(long long)v);
}

static void pb_float(buf_t *b, int field, float v)
{
	pb_varint(b, (unsigned)field << 3 | 5);
	put(b, &v, 4); /* little-endian hosts */
}

static void pb_bytes(buf_t *b, int field, const void *d, int n)
{
	pb_varint(b, (unsigned)field << 3 | 2);
	pb_varint(b, (unsigned)n);
	put(b, d, n);
}

static void pb_str(buf_t *b, int field, const char *s)
{
	pb_bytes(b, field, s, (int)strlen(s));
}

/* a nested message; the inner buffer is emptied for reuse */
static void pb_msg(buf_t *b, int field, buf_t *in)
{
	pb_bytes(b, field, in->p, in->len);
	in->len = 0;
}

/* a packed run of floats, or one value per tag where the reader takes only that */
static void pb_floats(buf_t *b, int field, const float *v, int n, int packed)
{
	int i;
	if (packed)
		pb_bytes(b, field, v, n * 4);
	else
		for (i = 0; i < n; i++)
			pb_float(b, field, v[i]);
}

static void pb_ints(buf_t *b, int field, const int *v, int n, int packed)
{
	buf_t t = { 0 };
	int i;
	for (i = 0; i < n; i++)
		if (packed)
			pb_varint(&t, (unsigned long long)(long long)v[i]);
		else
			pb_int(b, field, v[i]);
	if (packed)
		pb_msg(b, field, &t);
	free(t.p);
}

/* the characters of s as codes (Msg.UnicodeString.Codes and the lists' Codes) */
static void pb_codes(buf_t *b, int field, const char *s, int packed)
{
	int codes[64], n = 0;
	for (; *s && n < 64; s++)
		codes[n++] = (unsigned char)*s;
	pb_ints(b, field, codes, n, packed);
}

static void pb_text(buf_t *b, int field, const char *s)
{
	buf_t t = { 0 };
	pb_codes(&t, 1, s, 1);
	pb_msg(b, field, &t);
	free(t.p);
}

/* The events the engine holds: Dangan3Win.events.txt beside the library. */
typedef struct { char name[64]; int hash, battle; } event_t;
static event_t *g_events;
static int g_event_count;
static pthread_once_t g_events_once = PTHREAD_ONCE_INIT;

static int name_hash(const char *s)
{
	unsigned h = 2166136261u;
	for (; *s; s++)
		h = (h ^ (unsigned char)*s) * 16777619u;
	return (int)(h & 0x7fffffff) | 1;
}

static void load_events(void)
{
	Dl_info info;
	char path[4096], line[256], *slash;
	FILE *f;
	if (!dladdr((void *)load_events, &info) || !info.dli_fname || strlen(info.dli_fname) >= sizeof path - 32)
		return;
	strcpy(path, info.dli_fname);
	slash = strrchr(path, '/');
	strcpy(slash ? slash + 1 : path, "Dangan3Win.events.txt");
	if (!(f = fopen(path, "r"))) {
		trace("no event list %s", path);
		return;
	}
	while (fgets(line, sizeof line, f)) {
		char name[64], flag[16] = "";
		if (line[0] == '#' || sscanf(line, "%63s %15s", name, flag) < 1)
			continue;
		if (!(g_events = realloc(g_events, (g_event_count + 1) * sizeof *g_events)))
			abort();
		strcpy(g_events[g_event_count].name, name);
		g_events[g_event_count].hash = name_hash(name);
		g_events[g_event_count].battle = strcmp(flag, "battle") == 0;
		g_event_count++;
	}
	fclose(f);
	trace("%d events", g_event_count);
}

/* One engine run: its drama state and the messages of the exchange being built. */
typedef struct {
	int drama; /* DebugSceneJumpRequest.GoDraEventDrama seen: DraEventDrama is Ready */
	int list_due; /* the events list goes in the next frame */
	const event_t *ev; /* the event running */
	int frames; /* its frames left */
	int battle; /* 1: StartBattle due, 2: waiting for EventEndBattleReq */
	int started; /* 1: its file is opened, 2: Unity answered the open, 3: its lists are sent */
	const event_t *played; /* ended: the next frame is Ready with its name */
	int count;
	msg_t m[MAX_MSGS];
	buf_t t[4]; /* scratch for nested messages */
} engine_t;

typedef int (*exchange_fn)(void *link, engine_t *e);

static buf_t *add(engine_t *e, const char *name)
{
	e->m[e->count].name = name;
	e->m[e->count].b.len = 0;
	return &e->m[e->count++].b;
}

static void frame_info(engine_t *e, int type, int no, const char *name)
{
	buf_t *b = add(e, "Msg.FrameInfo");
	pb_str(b, 1, name);
	pb_int(b, 2, type);
	if (no)
		pb_int(b, 3, no);
}

static void load_env_config(engine_t *e)
{
	pb_int(add(e, "Msg.LoadEnvConfig"), 1, 1); /* HostPathRequest */
}

static void load_config(engine_t *e)
{
	buf_t *b = add(e, "Msg.LoadConfig");
	pb_str(b, 1, "stand-in"); /* CommitId; VoiceLanguage left 0 = Ja */
	pb_str(b, 2, "ja");
}

/* An event first opens its file, <name>.spc; the art it draws is loaded for it. */
static void event_open(engine_t *e)
{
	char path[96];
	buf_t *b = add(e, "Msg.FileAccessList"), *i = &e->t[0];
	snprintf(path, sizeof path, "%s.spc", e->ev->name);
	pb_int(i, 1, 1); /* FileAccessOpen */
	pb_str(i, 2, path);
	pb_msg(b, 1, i);
	trace("event %s opens %s", e->ev->name, path);
}

/* Once Unity has answered the open: one list of each kind a plain engine shows while an event runs,
   named after the event: a sprite, a 3D sprite, a burst, a moji, a sprite text and a text of the
   event's name, a model, a line, a map sprite, a camera, a post effect, a filter, the event's BGM,
   voice and movie, and a screen capture. */
static void event_lists(engine_t *e)
{
	static const float quad[16] = { 0, 0, 0, 0, 0, 100, 0, 1, 100, 0, 1, 0, 100, 100, 1, 1 };
	static const float view[4] = { 0, 0, 1, 1 }, fill[4] = { 1, 1, 1, 1 }, zero[24] = { 0 };
	static const float tri[12] = { 0, 0, 100, 0, 0, 100, 0, 0, 1, 0, 0, 1 };
	static const float line[8] = { -0.5f, 0, 0.5f, 0 };
	static const float data3d[18] = { 0, 0, 0, 0, 0, 0, 0.01f, 0.01f, 0.01f, 0, 0, 0, 0, 0, 0, 1, 1, 1 };
	static const int white[5] = { -1, -1, -1, -1, -1 };
	const char *name = e->ev->name;
	char path[96];
	buf_t *b, *i = &e->t[0], *j = &e->t[1], *k = &e->t[2];
	int n = (int)strlen(name), c, r, colors[2 * 64];
	float pos[4 * 64];

	snprintf(path, sizeof path, "%s.srd", name);
	pb_floats(k, 24, view, 4, 1); /* ShaderParam.Scissor2d */
	b = add(e, "Msg.SpriteList");
	pb_int(i, 2, 1); /* Id */
	pb_int(i, 3, e->ev->hash);
	pb_str(i, 4, path);
	pb_str(i, 5, name);
	pb_floats(i, 6, quad, 16, 1);
	pb_floats(i, 7, view, 4, 1);
	pb_ints(i, 8, white, 4, 0); /* Vcolor */
	pb_msg(i, 12, k);
	pb_msg(b, 2, i);

	b = add(e, "Msg.Sprite3dList");
	pb_str(i, 2, path);
	pb_str(i, 3, name);
	pb_floats(i, 5, quad, 16, 1);
	pb_ints(i, 6, white, 4, 0);
	pb_floats(k, 24, view, 4, 1);
	pb_msg(i, 9, k);
	for (r = 0; r < 4; r++) {
		float row[4] = { 0 };
		row[r] = 1;
		pb_floats(k, 1, row, 4, 0); /* DrsMatrix4.Val */
		pb_msg(i, 14, k);
	}
	pb_floats(i, 15, data3d, 18, 1);
	pb_int(i, 16, 1);
	pb_msg(b, 2, i);

	b = add(e, "Msg.SpriteBurstList");
	pb_int(i, 2, 2); /* CaptureType */
	pb_floats(i, 3, tri, 12, 1); /* one triangle: positions, then uvs */
	pb_ints(i, 4, white, 3, 1);
	pb_msg(b, 2, i);

	/* the event's name, one character after another */
	for (c = 0; c < n && c < 64; c++) {
		float *q = pos + 4 * c;
		q[0] = 40.0f * c, q[1] = 0, q[2] = 40.0f * c + 40, q[3] = 40;
	}
	if (n > 64)
		n = 64;
	b = add(e, "Msg.SpriteMojiList");
	pb_int(i, 4, name[0]); /* Code */
	pb_floats(i, 5, quad, 8, 0);
	pb_ints(i, 6, white, 2, 1);
	pb_msg(b, 2, i);

	b = add(e, "Msg.SpriteTextList");
	pb_bytes(b, 2, "", 0); /* a FontInfo without a name: the dummy font */
	pb_codes(i, 5, name, 1);
	for (c = 0; c < n; c++) {
		pb_int(j, 1, (unsigned char)name[c]);
		pb_floats(j, 3, zero, 12, 1);
		pb_ints(j, 4, white, 4, 1);
		pb_msg(i, 6, j);
	}
	pb_msg(b, 3, i);

	b = add(e, "Msg.TextList");
	pb_int(i, 4, -1); /* Scolor */
	pb_floats(i, 5, pos, 4 * n, 0);
	pb_floats(i, 6, view, 4, 0);
	for (c = 0; c < 2 * n; c++)
		colors[c] = -1;
	pb_ints(i, 7, colors, 2 * n, 1); /* Vcolor: two a character */
	pb_codes(i, 8, name, 1);
	pb_msg(b, 3, i);

	snprintf(path, sizeof path, "%s.spc", name);
	b = add(e, "Msg.ModelList");
	pb_str(i, 2, path); /* SrdPath */
	pb_str(i, 3, name); /* FilePath */
	pb_float(k, 1, 1), pb_float(k, 2, 1), pb_float(k, 3, 1);
	pb_msg(i, 6, k); /* Scale */
	pb_int(i, 7, 1); /* Visible */
	pb_msg(b, 2, i);

	b = add(e, "Msg.LineList");
	pb_int(i, 3, -1); /* Color */
	pb_floats(i, 4, line, 8, 0);
	pb_msg(b, 2, i);

	b = add(e, "Msg.RscMapSpriteList");
	pb_int(i, 2, 1); /* Id */
	pb_str(i, 4, path);
	pb_str(i, 5, name);
	for (c = 0; c < 4; c++) {
		pb_float(k, 1, quad[4 * c] / 100), pb_float(k, 2, quad[4 * c + 1] / 100);
		pb_msg(j, 1, k); /* Xy */
	}
	for (c = 0; c < 2; c++) {
		pb_float(k, 1, (float)c), pb_float(k, 2, (float)c);
		pb_msg(j, 2, k); /* Uv */
	}
	pb_msg(i, 7, j);
	pb_int(i, 8, 1); /* QuadDrawCount */
	for (c = 0; c < 4; c++) {
		pb_int(k, 1, 255), pb_int(k, 2, 255), pb_int(k, 3, 255), pb_int(k, 4, 255);
		pb_msg(i, 9, k); /* ColorMul */
	}
	pb_int(i, 12, e->ev->hash); /* VertexHash */
	pb_int(i, 13, e->ev->hash); /* MaterialHash */
	pb_msg(b, 1, i);

	b = add(e, "Msg.CameraList");
	pb_float(i, 6, -10); /* PositionZ */
	pb_float(i, 14, 60); /* FovY */
	pb_float(i, 15, 0.1f);
	pb_float(i, 16, 1000);
	pb_int(i, 35, 1); /* Enable */
	pb_msg(b, 1, i);

	b = add(e, "Msg.PostEffectFilter");
	pb_int(i, 1, 27); /* PostProcessFill */
	pb_int(i, 3, 1); /* State */
	pb_floats(i, 5, fill, 4, 1);
	pb_int(i, 6, e->ev->hash); /* Id */
	pb_msg(b, 2, i);

	pb_int(add(e, "Msg.SuccessScriptCommandFilterRequest"), 1, 1); /* WaveLine */

	b = add(e, "Msg.MediaList");
	snprintf(path, sizeof path, "bgm_%s", name);
	pb_str(i, 2, path);
	pb_int(i, 3, 2); /* MediaItemCommandPlay */
	pb_float(i, 4, 1);
	pb_int(i, 9, 1); /* Loop */
	pb_msg(b, 1, i); /* channel 0: BGM */
	snprintf(path, sizeof path, "%s_voice", name);
	pb_int(i, 1, 35);
	pb_str(i, 2, path);
	pb_int(i, 3, 2);
	pb_float(i, 4, 1);
	pb_msg(b, 1, i);
	snprintf(path, sizeof path, "%s.mp4", name);
	pb_int(i, 1, 43);
	pb_str(i, 2, path);
	pb_int(i, 3, 2);
	pb_float(i, 4, 1);
	pb_msg(b, 1, i);

	pb_int(add(e, "Msg.ScreenCaptureRequest"), 1, 2); /* CaptureType */
	trace("event %s: lists sent", name);
}

/* Msg.UpdateFrame, with field 47 DraEventDrama once the title asked for it */
static void update_frame(engine_t *e)
{
	buf_t *b = add(e, "Msg.UpdateFrame"), *d = &e->t[0], *p = &e->t[1], *v = &e->t[2];
	int i;
	pb_int(b, 55, 0); /* IsRpg = false: a body, since UnicomTcp drops empty ones */
	if (!e->drama)
		return;
	pb_int(d, 1, e->ev ? 2 : 1); /* Mode RunEvent, Ready */
	if (e->list_due && !e->ev) {
		for (i = 0; i < g_event_count; i++) {
			pb_int(p, 1, g_events[i].hash);
			pb_text(v, 2, g_events[i].name); /* DraEvent.Name */
			pb_msg(p, 2, v);
			pb_msg(d, 2, p); /* EventsData */
		}
		e->list_due = 0;
		trace("events list (%d)", g_event_count);
	}
	if (e->played) {
		pb_text(d, 3, e->played->name); /* PlayedEventName; EventResult 0 = Success */
		trace("event %s ends", e->played->name);
		e->played = NULL;
	}
	if (e->ev && e->battle != 2) {
		pb_int(&e->t[3], 1, 1); /* EventChoice Mode Ready */
		pb_msg(d, 4, &e->t[3]);
	}
	if (e->ev && e->battle == 1) {
		pb_int(d, 7, 1); /* StartBattle */
		e->battle = 2;
		trace("event %s starts a battle", e->ev->name);
	}
	pb_msg(b, 47, d);
}

/* One engine frame: the update (none while paused), the running event's lists, FrameStart. */
static void frame(engine_t *e, int no)
{
	e->count = 0;
	if (!__atomic_load_n(&g_paused, __ATOMIC_SEQ_CST))
		update_frame(e);
	if (e->ev && !e->started) {
		e->started = 1;
		event_open(e);
	} else if (e->ev && e->started == 2) {
		e->started = 3;
		event_lists(e);
	}
	if (e->ev && e->battle != 2 && --e->frames <= 0) {
		e->played = e->ev;
		e->ev = NULL;
	}
	frame_info(e, FRAME_START, no, "frame");
}

static const event_t *find_event(int hash)
{
	int i;
	for (i = 0; i < g_event_count; i++)
		if (g_events[i].hash == hash)
			return &g_events[i];
	return NULL;
}

static unsigned long long rd_varint(const unsigned char *p, int len, int *pos)
{
	unsigned long long v = 0;
	int shift = 0;
	while (*pos < len && shift < 64) {
		unsigned char c = p[(*pos)++];
		v |= (unsigned long long)(c & 0x7f) << shift;
		shift += 7;
		if (!(c & 0x80))
			break;
	}
	return v;
}

/* The requests in one message body that the engine acts on. */
static void request(engine_t *e, const char *name, int n, const unsigned char *p, int len)
{
	int pos = 0, jump = n == 25 && memcmp(name, "Msg.DebugSceneJumpRequest", 25) == 0;
	if (n == 19 && memcmp(name, "Msg.UpdateFrameData", 19) == 0) {
		/* PadData bits 5 and 6: the talk's next and skip */
		pos = 1;
		if (len > 1 && p[0] == 8 && (rd_varint(p, len, &pos) & 0x60) && e->ev && e->battle != 2) {
			e->frames = 1;
			trace("event %s: talk next", e->ev->name);
		}
		return;
	}
	if (n == 39 && memcmp(name, "Msg.FileAccessList+Types+FileAccessInfo", 39) == 0) {
		if (e->ev && e->started == 1)
			e->started = 2; /* the event's file is open */
		return;
	}
	if (!jump && !(n == 24 && memcmp(name, "Msg.DraEventDramaRequest", 24) == 0))
		return;
	while (pos < len) {
		unsigned long long tag = rd_varint(p, len, &pos), v = 0;
		switch (tag & 7) {
		case 0: v = rd_varint(p, len, &pos); break;
		case 1: pos += 8; continue;
		case 2: pos += (int)rd_varint(p, len, &pos); continue;
		case 5: pos += 4; continue;
		default: return;
		}
		if (jump) {
			if (tag >> 3 == 10 && v && !e->drama) { /* GoDraEventDrama */
				e->drama = e->list_due = 1;
				trace("drama view ready");
			}
			continue;
		}
		switch (tag >> 3) {
		case 2: /* EventsDataReq */
			e->list_due |= v != 0;
			break;
		case 3: /* EventPlayReq */
			if (!e->ev && (e->ev = find_event((int)v)) != NULL) {
				e->frames = RUN_FRAMES;
				e->battle = e->ev->battle;
				e->started = 0;
				trace("event %s runs", e->ev->name);
			}
			break;
		case 6: /* EventEndBattleReq */
			if (e->ev && v && e->battle == 2)
				e->battle = 0;
			break;
		case 11: /* EventEndReq */
		case 13: /* EventDramaCloseReq */
			if (e->ev && v)
				e->battle = 0, e->frames = 1;
			break;
		}
	}
}

static int rd32(const unsigned char *p)
{
	return (int)((unsigned)p[0] | (unsigned)p[1] << 8 | (unsigned)p[2] << 16 | (unsigned)p[3] << 24);
}

static void wr32(unsigned char *p, int v)
{
	p[0] = (unsigned char)v; p[1] = (unsigned char)(v >> 8);
	p[2] = (unsigned char)(v >> 16); p[3] = (unsigned char)(v >> 24);
}

/* Unity's batch: repeated [int32 4+n+4+b][int32 n][name][int32 b][body]. Acts on its requests;
   1 if it holds a TerminateRequest. */
static int reply(engine_t *e, const unsigned char *p, int len)
{
	int pos = 0, found = 0;
	while (len - pos >= 12) {
		int n = rd32(p + pos + 4), b;
		if (n < 0 || n > len - pos - 12)
			break;
		b = rd32(p + pos + 8 + n);
		if (b < 0 || b > len - pos - 12 - n)
			break;
		trace("<- %.*s (%d bytes)", n, (const char *)p + pos + 8, b);
		if (n == 20 && memcmp(p + pos + 8, "Msg.TerminateRequest", 20) == 0)
			found = 1;
		request(e, (const char *)p + pos + 8, n, p + pos + 12 + n, b);
		pos += 12 + n + b;
	}
	return found;
}

/* 0 = TerminateRequest, 1 = frame cap reached, < 0 = what the exchange returned */
static int run_engine(exchange_fn ex, void *link, int farewell, int frames)
{
	engine_t *e = calloc(1, sizeof *e);
	int r, no, i;
	if (!e)
		return -1;
	pthread_once(&g_events_once, load_events);
	e->count = 0;
	frame_info(e, FRAME_END, 0, "boot");
	if ((r = ex(link, e)) != 0)
		goto end;
	e->count = 0;
	load_env_config(e);
	if ((r = ex(link, e)) != 0)
		goto end;
	e->count = 0;
	load_config(e);
	if ((r = ex(link, e)) != 0)
		goto end;
	for (no = 1; frames <= 0 || no <= frames; no++) {
		frame(e, no);
		if ((r = ex(link, e)) != 0)
			goto end;
	}
	r = -4;
end:
	if (r > 0 && farewell) {
		/* UnicomMemory.Dispose waits for one more batch, and the callback then answers -1;
		   the pause lets it set finished_ first. */
		usleep(20000);
		e->count = 0;
		frame_info(e, FRAME_END, 0, "terminate");
		ex(link, e);
	}
	for (i = 0; i < MAX_MSGS; i++)
		free(e->m[i].b.p);
	for (i = 0; i < 4; i++)
		free(e->t[i].p);
	free(e);
	if (r == -4)
		return 1;
	trace("engine ends (%d)", r > 0 ? 0 : r);
	return r > 0 ? 0 : r;
}

/* shared memory: [int32 n][name][int32 b][body]... into buf, callback answers with Unity's batch size */
typedef struct { unsigned char *buf; int len; send_callback send; int idle; } mem_link;

static int mem_exchange(void *link, engine_t *e)
{
	mem_link *l = link;
	int pos = 0, i, r;
	for (i = 0; i < e->count; i++) {
		const msg_t *m = &e->m[i];
		int n = (int)strlen(m->name);
		if (8 + n + m->b.len > l->len - pos)
			return -1;
		wr32(l->buf + pos, n);
		memcpy(l->buf + pos + 4, m->name, n);
		wr32(l->buf + pos + 4 + n, m->b.len);
		memcpy(l->buf + pos + 8 + n, m->b.p, m->b.len);
		pos += 8 + n + m->b.len;
		trace("-> %s", m->name);
	}
	r = l->send(pos);
	if (r < 0 || r > l->len)
		return -1;
	if (r > 0)
		l->idle = 0;
	else if (++l->idle > IDLE_REPLIES)
		usleep(1000); /* nobody answering (no GameManager): do not spin */
	return reply(e, l->buf, r);
}

EXPORT int DllTest(unsigned char *buf, int bufLen, send_callback sendCallback, void *spriteListMem)
{
	mem_link l = { buf, bufLen, sendCallback, 0 };
	(void)spriteListMem;
	if (!buf || !sendCallback || bufLen < 256)
		return -1;
	return run_engine(mem_exchange, &l, 1, 0);
}

EXPORT void OnApplicationPause(int pause)
{
	/* while paused the frames carry no UpdateFrame */
	__atomic_store_n(&g_paused, pause != 0, __ATOMIC_SEQ_CST);
	trace("OnApplicationPause(%d)", pause);
}

/* TCP: one record [int32 total][int32 n][name][int32 b][body] per exchange, Unity answers
   [int32 size][batch]. A new client replaces the current one (GameManager.Restart). */
typedef struct { int fd, lfd, wake; unsigned char *reply; int cap; } tcp_link;

/* -1 peer gone, -2 a new client waits, -3 StopTcp */
static int wait_in(tcp_link *l)
{
	struct pollfd p[3] = { { l->wake, POLLIN }, { l->fd, POLLIN }, { l->lfd, POLLIN } };
	while (poll(p, 3, -1) < 0)
		if (errno != EINTR)
			return -1;
	if (p[0].revents)
		return -3;
	if (p[1].revents)
		return 0;
	return -2;
}

static int recv_all(tcp_link *l, unsigned char *p, int n)
{
	while (n > 0) {
		int r = wait_in(l);
		if (r < 0)
			return r;
		r = (int)recv(l->fd, p, n, 0);
		if (r == 0 || (r < 0 && errno != EINTR))
			return -1;
		if (r > 0) {
			p += r;
			n -= r;
		}
	}
	return 0;
}

static int tcp_exchange(void *link, engine_t *e)
{
	tcp_link *l = link;
	buf_t rec = { 0 };
	unsigned char hdr[4];
	int i, r = 0, size;
	for (i = 0; i < e->count && r == 0; i++) {
		const msg_t *m = &e->m[i];
		int n = (int)strlen(m->name);
		rec.len = 0;
		wr32(hdr, 8 + n + m->b.len);
		put(&rec, hdr, 4);
		wr32(hdr, n);
		put(&rec, hdr, 4);
		put(&rec, m->name, n);
		wr32(hdr, m->b.len);
		put(&rec, hdr, 4);
		put(&rec, m->b.p, m->b.len);
		trace("-> %s", m->name);
		if (send(l->fd, rec.p, rec.len, MSG_NOSIGNAL) != rec.len)
			r = -1;
		else if ((r = recv_all(l, hdr, 4)) < 0)
			break;
		else if ((size = rd32(hdr)) < 0 || size > (64 << 20))
			r = -1;
		else if (size > l->cap && !(l->reply = realloc(l->reply, l->cap = size)))
			r = -1;
		else if ((r = recv_all(l, l->reply, size)) == 0)
			r = reply(e, l->reply, size);
	}
	free(rec.p);
	return r;
}

static int serve(int lfd, int wake, int frames)
{
	int r = -1, one = 1;
	for (;;) {
		struct pollfd p[2] = { { wake, POLLIN }, { lfd, POLLIN } };
		tcp_link l = { -1, lfd, wake, NULL, 0 };
		if (poll(p, 2, -1) < 0) {
			if (errno == EINTR)
				continue;
			break;
		}
		if (p[0].revents) {
			r = -3;
			break;
		}
		if ((l.fd = accept(lfd, NULL, NULL)) < 0)
			continue;
		setsockopt(l.fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof one);
		trace("client connected");
		r = run_engine(tcp_exchange, &l, 0, frames);
		close(l.fd);
		free(l.reply);
		if (r == 1 || r == -3)
			break; /* frame cap, StopTcp; else (TerminateRequest, a lost client) wait for the next client */
	}
	return r == -3 ? 0 : r;
}

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static int g_lfd = -1, g_wake[2] = { -1, -1 }, g_threaded, g_frames;
static pthread_t g_thread;

/* under g_lock */
static int server_open(int port)
{
	struct sockaddr_in a;
	int one = 1;
	if (g_lfd >= 0 || pipe(g_wake) != 0)
		return -1;
	memset(&a, 0, sizeof a);
	a.sin_family = AF_INET;
	a.sin_port = htons((unsigned short)(port > 0 ? port : DEFAULT_PORT));
	a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
	g_lfd = socket(AF_INET, SOCK_STREAM, 0);
	if (g_lfd >= 0) {
		fcntl(g_lfd, F_SETFD, FD_CLOEXEC);
		setsockopt(g_lfd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
		if (bind(g_lfd, (struct sockaddr *)&a, sizeof a) == 0 && listen(g_lfd, 4) == 0)
			return ntohs(a.sin_port);
		close(g_lfd);
	}
	close(g_wake[0]);
	close(g_wake[1]);
	g_lfd = g_wake[0] = g_wake[1] = -1;
	return -1;
}

static void server_close(void)
{
	pthread_mutex_lock(&g_lock);
	close(g_lfd);
	close(g_wake[0]);
	close(g_wake[1]);
	g_lfd = g_wake[0] = g_wake[1] = -1;
	pthread_mutex_unlock(&g_lock);
}

static void *serve_thread(void *arg)
{
	(void)arg;
	serve(g_lfd, g_wake[0], g_frames);
	server_close();
	return NULL;
}

EXPORT void StopTcp(void)
{
	int threaded;
	pthread_mutex_lock(&g_lock);
	if (g_lfd >= 0 && write(g_wake[1], "x", 1) < 0)
		trace("StopTcp: %s", strerror(errno));
	threaded = g_threaded;
	g_threaded = 0;
	pthread_mutex_unlock(&g_lock);
	if (threaded)
		pthread_join(g_thread, NULL);
}

/* Serves UnicomTcp clients on 127.0.0.1:port (<= 0: 12000) on a thread of its own, one after another (a
   TerminateRequest ends one client's run) until StopTcp, or until a client has had `frames` frames (> 0); listening
   already when it returns the port (-1: failed). */
EXPORT int StartTcp(int port, int frames)
{
	int r;
	StopTcp();
	pthread_mutex_lock(&g_lock);
	r = server_open(port);
	g_frames = frames;
	if (r >= 0) {
		if (pthread_create(&g_thread, NULL, serve_thread, NULL) == 0) {
			g_threaded = 1;
		} else {
			close(g_lfd);
			close(g_wake[0]);
			close(g_wake[1]);
			g_lfd = g_wake[0] = g_wake[1] = -1;
			r = -1;
		}
	}
	pthread_mutex_unlock(&g_lock);
	return r;
}
