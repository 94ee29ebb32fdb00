/*
 * Stands in for the native game engine "Dangan3Win" (002_Msg/src/Dangan3Win.cs, UnicomMemory.cs,
 * UnicomTcp.cs). Plain: no rendering, no game. It only keeps the link with Unity running:
 *   boot batch [FrameInfo FrameEnd "boot"] (UnicomMemory.Start takes it unprocessed),
 *   [LoadEnvConfig], [LoadConfig], then each frame [UpdateFrame, FrameInfo FrameStart n],
 *   until a reply batch carries Msg.TerminateRequest.
 * DllTest runs it over the shared buffer, ServeTcp/StartTcp on 127.0.0.1:12000 for UnicomTcp.
 * Build: gcc -shared -fPIC -O2 -o libDangan3Win.so dangan3win.c -lpthread (Dangan3Win.targets).
 * DANGAN3WIN_LOG=1 prints the exchanges to stderr.
 */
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

typedef int (*send_callback)(int bufLen);
typedef struct { const char *name; unsigned char body[64]; int len; } msg_t;
typedef int (*exchange_fn)(void *link, const msg_t *msgs, int count);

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

/* protobuf: just varints and strings */
static void pb_varint(msg_t *m, unsigned long long v)
{
	for (; v >= 0x80; v >>= 7)
		m->body[m->len++] = (unsigned char)(v | 0x80);
	m->body[m->len++] = (unsigned char)v;
}

static void pb_int(msg_t *m, int field, int v)
{
	pb_varint(m, (unsigned)field << 3);
	pb_varint(m, (unsigned long long)(long long)v);
}

static void pb_str(msg_t *m, int field, const char *s)
{
	int n = (int)strlen(s);
	pb_varint(m, (unsigned)field << 3 | 2);
	pb_varint(m, (unsigned)n);
	memcpy(m->body + m->len, s, n);
	m->len += n;
}

static msg_t frame_info(int type, int no, const char *name)
{
	msg_t m = { "Msg.FrameInfo" };
	pb_str(&m, 1, name);
	pb_int(&m, 2, type);
	if (no)
		pb_int(&m, 3, no);
	return m;
}

static msg_t load_env_config(void)
{
	msg_t m = { "Msg.LoadEnvConfig" };
	pb_int(&m, 1, 1); /* HostPathRequest */
	return m;
}

static msg_t load_config(void)
{
	msg_t m = { "Msg.LoadConfig" };
	pb_str(&m, 1, "stand-in"); /* CommitId; VoiceLanguage left 0 = Ja */
	pb_str(&m, 2, "ja");
	return m;
}

static msg_t update_frame(void)
{
	msg_t m = { "Msg.UpdateFrame" };
	pb_int(&m, 55, 0); /* IsRpg = false: a body, since UnicomTcp drops empty ones */
	return m;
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

/* Unity's batch: repeated [int32 4+n+4+b][int32 n][name][int32 b][body]. 1 if it holds a TerminateRequest. */
static int has_terminate(const unsigned char *p, int len)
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
		pos += 12 + n + b;
	}
	return found;
}

/* 0 = TerminateRequest, 1 = frame cap reached, < 0 = what the exchange returned */
static int run_engine(exchange_fn ex, void *link, int farewell, int frames)
{
	msg_t m[2];
	int r, no, c;
	m[0] = frame_info(FRAME_END, 0, "boot");
	if ((r = ex(link, m, 1)) != 0)
		goto end;
	m[0] = load_env_config();
	if ((r = ex(link, m, 1)) != 0)
		goto end;
	m[0] = load_config();
	if ((r = ex(link, m, 1)) != 0)
		goto end;
	for (no = 1; frames <= 0 || no <= frames; no++) {
		c = 0;
		if (!__atomic_load_n(&g_paused, __ATOMIC_SEQ_CST))
			m[c++] = update_frame();
		m[c++] = frame_info(FRAME_START, no, "frame");
		if ((r = ex(link, m, c)) != 0)
			goto end;
	}
	return 1;
end:
	if (r > 0 && farewell) {
		/* UnicomMemory.Dispose waits for one more batch, and the callback then answers -1;
		   the pause lets it set finished_ first. */
		usleep(20000);
		m[0] = frame_info(FRAME_END, 0, "terminate");
		ex(link, m, 1);
	}
	trace("engine ends (%d)", r > 0 ? 0 : r);
	return r > 0 ? 0 : r;
}

/* shared memory: [int32 n][name][int32 b][body]... into buf, callback answers with Unity's batch size */
typedef struct { unsigned char *buf; int len; send_callback send; int idle; } mem_link;

static int mem_exchange(void *link, const msg_t *msgs, int count)
{
	mem_link *l = link;
	int pos = 0, i, r;
	for (i = 0; i < count; i++) {
		int n = (int)strlen(msgs[i].name);
		if (8 + n + msgs[i].len > l->len - pos)
			return -1;
		wr32(l->buf + pos, n);
		memcpy(l->buf + pos + 4, msgs[i].name, n);
		wr32(l->buf + pos + 4 + n, msgs[i].len);
		memcpy(l->buf + pos + 8 + n, msgs[i].body, msgs[i].len);
		pos += 8 + n + msgs[i].len;
		trace("-> %s", msgs[i].name);
	}
	r = l->send(pos);
	if (r < 0 || r > l->len)
		return -1;
	if (r > 0)
		l->idle = 0;
	else if (++l->idle > IDLE_REPLIES)
		usleep(1000); /* nobody answering (no GameManager): do not spin */
	return has_terminate(l->buf, r);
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

static int tcp_exchange(void *link, const msg_t *msgs, int count)
{
	tcp_link *l = link;
	unsigned char rec[128], hdr[4];
	int i, r, size;
	for (i = 0; i < count; i++) {
		int n = (int)strlen(msgs[i].name), len = 12 + n + msgs[i].len;
		wr32(rec, len - 4);
		wr32(rec + 4, n);
		memcpy(rec + 8, msgs[i].name, n);
		wr32(rec + 8 + n, msgs[i].len);
		memcpy(rec + 12 + n, msgs[i].body, msgs[i].len);
		trace("-> %s", msgs[i].name);
		if (send(l->fd, rec, len, MSG_NOSIGNAL) != len)
			return -1;
		if ((r = recv_all(l, hdr, 4)) < 0)
			return r;
		size = rd32(hdr);
		if (size < 0 || size > (64 << 20))
			return -1;
		if (size > l->cap) {
			unsigned char *p = realloc(l->reply, size);
			if (!p)
				return -1;
			l->reply = p;
			l->cap = size;
		}
		if ((r = recv_all(l, l->reply, size)) < 0)
			return r;
		if (has_terminate(l->reply, size))
			return 1;
	}
	return 0;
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

/* Serves UnicomTcp clients on 127.0.0.1:port (<= 0: 12000) in the calling thread, one after another
   (a TerminateRequest ends one client's run). Returns 0 after StopTcp, 1 when a client has had `frames` frames (> 0), -1 if it cannot listen. */
EXPORT int ServeTcp(int port, int frames)
{
	int lfd, wake, r;
	pthread_mutex_lock(&g_lock);
	r = server_open(port);
	lfd = g_lfd;
	wake = g_wake[0];
	pthread_mutex_unlock(&g_lock);
	if (r < 0)
		return -1;
	r = serve(lfd, wake, frames);
	server_close();
	return r;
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

/* Like ServeTcp, on a thread of its own; listening already when it returns the port (-1: failed). */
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
