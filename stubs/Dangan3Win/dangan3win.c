/*
 * Stands in for the native game engine "Dangan3Win" (002_Msg/src/Dangan3Win.cs, UnicomMemory.cs,
 * UnicomTcp.cs). Plain: no rendering, no game. It keeps the link with Unity running:
 *   boot batch [FrameInfo FrameEnd "boot"] (UnicomMemory.Start takes it unprocessed),
 *   [LoadEnvConfig], [LoadConfig], then each frame [UpdateFrame, FrameInfo FrameStart n],
 *   until a reply batch carries Msg.TerminateRequest.
 * Drama events: after DebugSceneJumpRequest{GoDraEventDrama} each UpdateFrame carries DraEventDrama
 * Ready, the first one with the events it holds (the ids of the game's event sheets, read at each
 * start from <UNITY_DATA_PATH or Data>/sheets: EventSheet.csv names the tables, EventSheet.<id>.csv,
 * and every table whose columns start "flag,id" lists events; BATTLE_EVENT starts a battle), again on
 * EventsDataReq. DraEventDramaRequest.EventPlayReq runs the event RUN_FRAMES frames (RunEvent; a
 * battle event stops at StartBattle until EventEndBattleReq), then Ready with PlayedEventName;
 * EventEndReq and EventDramaCloseReq end it at once. A running event is one talk message waiting
 * (EventChoice Ready): the talk's next or skip in Unity's UpdateFrameData (pad ○ or ×) ends it, R1 switches
 * the talk's auto; it fades in (Fade In) once its file is open, out (Fade Out) in its last frame. An event
 * whose sheet row has two or more numbers after its title column (its choices' results) then waits for a
 * choice (ChoiceWait, the full ADV list) until Unity's SuccessScriptChoiceRequest (a tap on a choice
 * button) or the pad (arrows move its cursor, ○ takes it) picks one, ends it (ChoiceEnd with
 * SelectedChoice) and talks on. A scene jump to chapter 1 scene 201 while an event runs makes that event wait
 * so for a choice of three in the window list, and it talks on after the pick.
 * On its first frame the event opens its file (FileAccessList <name>.spc); once Unity answers the
 * open it sends one list of each kind a plain engine shows, named after the event; at its end it
 * closes the file and stops the media channels it played.
 * Debug requests: a scene jump (DebugSceneJumpRequest Load) to scene 211 plays the brain-drive
 * minigame (BrainDriveInfo each frame until it ends), to chapter 1 scene 0 the catch game
 * (CatchGameInfo through its states, its model from catch_game.spc); the other jumps, the save data
 * and Carddess requests are answered with a line of the log. The log's lines (events, talk, debug
 * answers) go to Unity as Msg.DebugLog, the exchanges to stderr only.
 * DllTest runs it over the shared buffer, StartTcp on 127.0.0.1:12000 for UnicomTcp.
 * Build: gcc -shared -fPIC -O2 -o libDangan3Win.so dangan3win.c -lpthread (Dangan3Win.targets).
 * DANGAN3WIN_LOG=1 prints the exchanges to stderr.
 */
#define _GNU_SOURCE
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
#define MAX_MSGS 32
#define BATTLE_EVENT "tut000" /* the tutorial's event battle */
#define BRAIN_FRAMES 30 /* frames the brain-drive minigame runs */
#define CATCH_WAIT 10 /* frames the catch game waits before it plays */
#define CATCH_FRAMES 40 /* and until it ends */
#define CHOICE_SCENE 201 /* the scene jump that waits for a choice (chapter 1) */
#define SCENE_CHOICES 3 /* its choices */
#define CHOICE_ADV_FULL 0 /* DraEventDrama.EventChoiceType: the full ADV list */
#define CHOICE_WND 2 /* the window list */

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

/* The events the engine holds: the ids of the game's event sheets. */
typedef struct { char name[64]; int hash, battle, choices; } event_t;

static int name_hash(const char *s)
{
	unsigned h = 2166136261u;
	for (; *s; s++)
		h = (h ^ (unsigned char)*s) * 16777619u;
	return (int)(h & 0x7fffffff) | 1;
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
	event_t *events;
	int event_count;
	int game, game_frame, game_open; /* the minigame a scene jump plays, its frame, its file (1 opening, 2 open) */
	int choice; /* 1: a choice waits, 2: picked (ChoiceEnd due), 3: done */
	int choices, choice_type, cursor, selected; /* the waiting choice's count and list, the pad's cursor, the pick */
	unsigned long long pad; /* the last UpdateFrameData's pad bits */
	int auto_talk; /* the talk's auto, switched by R1 */
	buf_t log; /* the log's lines for the next frame's DebugLog */
	int count;
	msg_t m[MAX_MSGS];
	buf_t t[4]; /* scratch for nested messages */
} engine_t;

enum { GAME_BRAIN_DRIVE = 1, GAME_CATCH, GAME_CHOICE };

/* A line of the log: to stderr with DANGAN3WIN_LOG, and to Unity in the next frame's DebugLog. */
static void say(engine_t *e, const char *fmt, ...)
{
	char line[256];
	va_list ap;
	va_start(ap, fmt);
	vsnprintf(line, sizeof line, fmt, ap);
	va_end(ap);
	trace("%s", line);
	pb_str(&e->log, 1, line);
}

/* The numbers after a row's third column (from p, the third column's start): its choices' results. */
static int count_choices(const char *p)
{
	int n = 0;
	char *end;
	for (p += strcspn(p, ",\r\n"); *p == ','; p = end) {
		strtol(++p, &end, 10);
		if (end == p || (*end && !strchr(",\r\n", *end)))
			return n;
		n++;
	}
	return n;
}

/* The ids in the second column of a sheet table whose columns start "flag,id"; with two or more
   numbers after the title column, the event's choices. */
static void load_table(engine_t *e, const char *path)
{
	char line[512], *id, *end;
	int choices;
	FILE *f = fopen(path, "r");
	if (!f)
		return;
	if (fgets(line, sizeof line, f) && strncmp(line, "flag,id", 7) == 0)
		while (fgets(line, sizeof line, f)) {
			if (!(id = strchr(line, ',')))
				continue;
			id++;
			end = id + strcspn(id, ",\r\n");
			if (end == id || end - id >= 64)
				continue;
			choices = *end == ',' ? count_choices(end + 1) : 0;
			*end = 0;
			if (!(e->events = realloc(e->events, (e->event_count + 1) * sizeof *e->events)))
				abort();
			strcpy(e->events[e->event_count].name, id);
			e->events[e->event_count].hash = name_hash(id);
			e->events[e->event_count].battle = strcmp(id, BATTLE_EVENT) == 0;
			e->events[e->event_count].choices = choices >= 2 ? choices : 0;
			e->event_count++;
		}
	fclose(f);
}

/* The events of the game's sheets: EventSheet.csv's rows "name,id" name the tables EventSheet.<id>.csv. */
static void load_events(engine_t *e)
{
	const char *data = getenv("UNITY_DATA_PATH");
	char path[4096], line[256], name[64];
	int id;
	FILE *f;
	if (!data || !*data)
		data = "Data";
	snprintf(path, sizeof path, "%s/sheets/EventSheet.csv", data);
	if (!(f = fopen(path, "r"))) {
		trace("no event sheet %s", path);
		return;
	}
	while (fgets(line, sizeof line, f))
		if (sscanf(line, "%63[^,],%d", name, &id) == 2) {
			snprintf(path, sizeof path, "%s/sheets/EventSheet.%d.csv", data, id);
			load_table(e, path);
		}
	fclose(f);
	trace("%d events", e->event_count);
}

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

/* A FileAccessList of one file: open (FileAccessOpen, 1) or close (FileAccessClose, 0). */
static void file_access(engine_t *e, int open, const char *path)
{
	buf_t *b = add(e, "Msg.FileAccessList"), *i = &e->t[0];
	pb_int(i, 1, open);
	pb_str(i, 2, path);
	pb_msg(b, 1, i);
}

/* An event first opens its file, <name>.spc; the art it draws is loaded for it. */
static void event_open(engine_t *e)
{
	char path[96];
	snprintf(path, sizeof path, "%s.spc", e->ev->name);
	file_access(e, 1, path);
	say(e, "event %s opens %s", e->ev->name, path);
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
	say(e, "event %s: lists sent", name);
}

/* An ended event closes its file and, if it played them, stops its BGM, voice and movie channels. */
static void event_close(engine_t *e)
{
	static const int channels[3] = { 0, 35, 43 };
	char path[96];
	buf_t *b, *i = &e->t[0];
	int c;
	snprintf(path, sizeof path, "%s.spc", e->ev->name);
	file_access(e, 0, path);
	if (e->started == 3) {
		b = add(e, "Msg.MediaList");
		for (c = 0; c < 3; c++) {
			pb_int(i, 1, channels[c]);
			pb_int(i, 3, 3); /* MediaItemCommandStop */
			pb_msg(b, 1, i);
		}
	}
	say(e, "event %s closes %s", e->ev->name, path);
}

/* A frame of the brain-drive minigame: the player's car on a road of three pieces; the last frame
   (State 0) ends it. */
static void brain_drive(engine_t *e)
{
	buf_t *b = add(e, "Msg.BrainDriveInfo"), *i = &e->t[0];
	char lane[16];
	int r;
	if (++e->game_frame >= BRAIN_FRAMES) {
		e->game = 0;
		say(e, "brain drive ends");
		return;
	}
	pb_int(b, 1, 1); /* State: running */
	pb_int(b, 3, 1); /* GameState Play */
	pb_int(i, 1, 1); /* Enable */
	pb_str(i, 3, "brain_drive_car");
	pb_msg(b, 5, i); /* Player */
	for (r = 0; r < 3; r++) {
		snprintf(lane, sizeof lane, "road%d", (e->game_frame + r) % 8);
		pb_str(i, 2, lane); /* LaneTex_0FilePath */
		pb_int(i, 14, r); /* Parts */
		pb_int(i, 17, -1); /* Color */
		pb_msg(b, 6, i); /* Road */
	}
}

/* A frame of the catch game: its file opens (State PLEASE_WAIT), then it runs (State 2) waiting,
   plays its model (GameState Play), and ends (State INVALID) closing the file. */
static void catch_game(engine_t *e)
{
	buf_t *b, *m = &e->t[1];
	if (!e->game_open) {
		file_access(e, 1, "catch_game.spc");
		e->game_open = 1;
	}
	b = add(e, "Msg.CatchGameInfo");
	if (e->game_open == 1) {
		pb_int(b, 1, 1); /* PLEASE_WAIT */
		return;
	}
	if (++e->game_frame >= CATCH_FRAMES) {
		file_access(e, 0, "catch_game.spc");
		e->game = e->game_open = 0;
		say(e, "catch game ends");
		return; /* State INVALID */
	}
	pb_int(b, 1, 2); /* running */
	pb_int(m, 1, 1); /* State */
	pb_int(m, 2, 1); /* Enable */
	pb_str(m, 3, "catch_game"); /* ModelPath */
	pb_str(m, 4, "catch.anim"); /* AnimationName */
	pb_float(m, 6, 1); /* AnimationSpeed */
	if (e->game_frame >= CATCH_WAIT)
		pb_int(b, 2, 1); /* GameState Play */
	pb_msg(b, 3, m); /* Model */
}

/* The running event or scene waits for a choice of n in the given list; the pad's cursor starts on the first. */
static void choice_wait(engine_t *e, int n, int type)
{
	e->choice = 1;
	e->choices = n;
	e->choice_type = type;
	e->cursor = 0;
	say(e, "%s waits for a choice of %d", e->ev ? e->ev->name : "scene", n);
}

/* The waiting choice takes pick n (1 on): ChoiceEnd goes in the next frame. */
static void choose(engine_t *e, int n, const char *by)
{
	if (e->choice != 1 || n < 1 || n > e->choices)
		return;
	e->selected = n;
	e->choice = 2;
	say(e, "%s: choice %d (%s)", e->ev ? e->ev->name : "scene", n, by);
}

/* Msg.UpdateFrame, with field 47 DraEventDrama once the title asked for it */
static void update_frame(engine_t *e)
{
	buf_t *b = add(e, "Msg.UpdateFrame"), *d = &e->t[0], *p = &e->t[1], *v = &e->t[2];
	int i;
	pb_int(b, 55, 0); /* IsRpg = false: a body, since UnicomTcp drops empty ones */
	if (!e->drama)
		return;
	pb_int(d, 1, e->ev || e->game == GAME_CHOICE ? 2 : 1); /* Mode RunEvent, Ready */
	if (e->list_due && !e->ev) {
		for (i = 0; i < e->event_count; i++) {
			pb_int(p, 1, e->events[i].hash);
			pb_text(v, 2, e->events[i].name); /* DraEvent.Name */
			pb_msg(p, 2, v);
			pb_msg(d, 2, p); /* EventsData */
		}
		e->list_due = 0;
		say(e, "events list (%d)", e->event_count);
	}
	if (e->played) {
		pb_text(d, 3, e->played->name); /* PlayedEventName; EventResult 0 = Success */
		say(e, "event %s ends", e->played->name);
		e->played = NULL;
	}
	if ((e->ev && e->battle != 2) || e->game == GAME_CHOICE) {
		/* EventChoice Mode: ChoiceWait, ChoiceEnd with the pick once, else Ready */
		pb_int(&e->t[3], 1, e->choice == 1 ? 3 : e->choice == 2 ? 4 : 1);
		if (e->choice == 2) {
			pb_int(&e->t[3], 2, e->selected);
			e->choice = 3;
		}
		pb_msg(d, 4, &e->t[3]);
		if (e->choice == 1 && e->choice_type)
			pb_int(d, 5, e->choice_type); /* EventChoiceType */
	}
	if (e->ev && e->battle == 1) {
		pb_int(d, 7, 1); /* StartBattle */
		e->battle = 2;
		say(e, "event %s starts a battle", e->ev->name);
	}
	if (e->ev && e->started == 2)
		pb_int(d, 11, 2); /* Fade In: its file open, the event shows */
	else if (e->ev && e->battle != 2 && e->choice != 1 && e->frames <= 1 && (e->choice || !e->ev->choices))
		pb_int(d, 11, 1); /* Fade Out: its last */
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
	if (e->ev && e->battle != 2 && e->choice != 1 && --e->frames <= 0) {
		if (e->ev->choices && !e->choice) {
			choice_wait(e, e->ev->choices, CHOICE_ADV_FULL);
			e->frames = RUN_FRAMES;
		} else {
			event_close(e);
			e->played = e->ev;
			e->ev = NULL;
		}
	}
	if (e->game == GAME_BRAIN_DRIVE)
		brain_drive(e);
	else if (e->game == GAME_CATCH)
		catch_game(e);
	else if (e->game == GAME_CHOICE && e->choice == 3) {
		e->game = 0;
		say(e, "choice scene ends");
	}
	if (e->log.len) {
		buf_t *b = add(e, "Msg.DebugLog");
		put(b, e->log.p, e->log.len);
		e->log.len = 0;
	}
	frame_info(e, FRAME_START, no, "frame");
}

static const event_t *find_event(engine_t *e, int hash)
{
	int i;
	for (i = 0; i < e->event_count; i++)
		if (e->events[i].hash == hash)
			return &e->events[i];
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

static int named(const char *name, int n, const char *s)
{
	return n == (int)strlen(s) && memcmp(name, s, n) == 0;
}

/* The debug rows' save data and Carddess requests: a line of the log each. */
static void debug_request(engine_t *e, const char *name, int n, const unsigned char *p, int len)
{
	static const char *const save[] = { "all open", "supply max", "supply zero" };
	static const char *const carddess[] = { "coin max", "coin zero", "ticket S max", "ticket S zero",
		"ticket U max", "ticket U zero", "all cards unlocked", "all cards initialized" };
	int pos = 0, card = named(name, n, "Msg.CarddessSceneMainRequest");
	if (!card && !named(name, n, "Msg.DebugSaveDataRequest"))
		return;
	while (pos < len) {
		unsigned long long tag = rd_varint(p, len, &pos), f = tag >> 3;
		if ((tag & 7) == 2) {
			pos += (int)rd_varint(p, len, &pos);
			continue;
		}
		if ((tag & 7) != 0 || !rd_varint(p, len, &pos))
			continue;
		if (card && f >= 5 && f <= 12)
			say(e, "carddess: %s", carddess[f - 5]);
		else if (!card && f >= 1 && f <= 3)
			say(e, "save data: %s", save[f - 1]);
	}
}

/* A scene jump (Load): scene 211 the brain-drive minigame, chapter 1 scene 0 the catch game, chapter 1 scene 201
   (while an event runs, out of its battle) a choice in that event's run. */
static void scene_jump(engine_t *e, int chapter, int scene)
{
	if (e->game == GAME_CHOICE)
		e->game = e->choice = 0; /* a new jump leaves the scene's waiting choice */
	if (e->game)
		return;
	e->game_frame = e->game_open = 0;
	if (scene == 211)
		e->game = GAME_BRAIN_DRIVE;
	else if (chapter == 1 && scene == 0)
		e->game = GAME_CATCH;
	else if (chapter == 1 && scene == CHOICE_SCENE && e->ev && !e->battle)
		e->game = GAME_CHOICE;
	say(e, "scene jump %d:%d: %s", chapter, scene, e->game == GAME_BRAIN_DRIVE ? "the brain-drive minigame" :
		e->game == GAME_CATCH ? "the catch game" : e->game == GAME_CHOICE ? "a choice" : "no such scene here");
	if (e->game == GAME_CHOICE)
		choice_wait(e, SCENE_CHOICES, CHOICE_WND);
}

/* The requests in one message body that the engine acts on. */
static void request(engine_t *e, const char *name, int n, const unsigned char *p, int len)
{
	int pos = 0, jump = n == 25 && memcmp(name, "Msg.DebugSceneJumpRequest", 25) == 0;
	int mode = 0, chapter = 0, scene = 0;
	if (n == 19 && memcmp(name, "Msg.UpdateFrameData", 19) == 0) {
		/* PadData bits 5 and 6: the talk's next and skip */
		unsigned long long pad;
		pos = 1;
		unsigned long long hit;
		pad = len > 1 && p[0] == 8 ? rd_varint(p, len, &pos) : 0;
		hit = pad & ~e->pad; /* pressed in this frame */
		e->pad = pad;
		if (e->choice == 1) {
			/* arrows (up, down, left, right: bits 0-3) move the cursor, ○ takes it */
			if (hit & 0x5 && e->cursor > 0)
				e->cursor--;
			if (hit & 0xa && e->cursor < e->choices - 1)
				e->cursor++;
			if (hit & 0x20)
				choose(e, e->cursor + 1, "pad");
		} else if ((pad & 0x60) && e->ev && e->battle != 2) {
			e->frames = 1;
			say(e, "event %s: talk %s", e->ev->name, pad & 0x20 ? "next" : "skip");
		}
		if (hit & 0x200 && e->ev) /* R1: the talk's auto */
			say(e, "event %s: talk auto %s", e->ev->name, (e->auto_talk ^= 1) ? "on" : "off");
		return;
	}
	if (n == 39 && memcmp(name, "Msg.FileAccessList+Types+FileAccessInfo", 39) == 0) {
		if (e->ev && e->started == 1)
			e->started = 2; /* the event's file is open */
		else if (e->game_open == 1)
			e->game_open = 2; /* the minigame's */
		return;
	}
	debug_request(e, name, n, p, len);
	if (!jump && !(n == 24 && memcmp(name, "Msg.DraEventDramaRequest", 24) == 0))
		return;
	while (pos < len) {
		unsigned long long tag = rd_varint(p, len, &pos), v = 0;
		switch (tag & 7) {
		case 0: v = rd_varint(p, len, &pos); break;
		case 1: pos += 8; continue;
		case 2:
			v = rd_varint(p, len, &pos);
			if (!jump && tag >> 3 == 8 && v >= 2 && pos + (int)v <= len && p[pos] == 8) { /* EventChoiceReq.ChoiceSelectRes */
				int at = pos + 1;
				choose(e, (int)rd_varint(p, pos + (int)v, &at), "tap");
			}
			pos += (int)v;
			continue;
		case 5: pos += 4; continue;
		default: return;
		}
		if (jump) {
			if (tag >> 3 == 10 && v && !e->drama) { /* GoDraEventDrama */
				e->drama = e->list_due = 1;
				say(e, "drama view ready");
			}
			if (tag >> 3 == 1)
				mode = (int)v;
			else if (tag >> 3 == 2)
				chapter = (int)v;
			else if (tag >> 3 == 3)
				scene = (int)v;
			continue;
		}
		switch (tag >> 3) {
		case 2: /* EventsDataReq */
			e->list_due |= v != 0;
			break;
		case 3: /* EventPlayReq */
			if (!e->ev && (e->ev = find_event(e, (int)v)) != NULL) {
				e->frames = RUN_FRAMES;
				e->battle = e->ev->battle;
				e->started = e->choice = 0;
				say(e, "event %s runs", e->ev->name);
			}
			break;
		case 6: /* EventEndBattleReq */
			if (e->ev && v && e->battle == 2)
				e->battle = 0;
			break;
		case 11: /* EventEndReq */
		case 13: /* EventDramaCloseReq */
			if (e->ev && v)
				e->battle = 0, e->frames = 1, e->choice = 3; /* no choice left to wait for */
			break;
		}
	}
	if (jump && mode == 1) /* Load */
		scene_jump(e, chapter, scene);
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
	load_events(e);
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
	free(e->log.p);
	free(e->events);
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
