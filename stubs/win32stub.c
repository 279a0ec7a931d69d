/*
 * win32stub.c: a stand-in, for Mono under X11, for the Windows DLLs that PowerButtonDemo
 * imports (user32, gdi32, kernel32, mfc80u, msvcr80, winmm, advapi32, shell32, oleaut32).
 * It holds only the functions that the library calls on the paths of its jobs.
 *
 * - GDI is handed on to libgdiplus with the handles as Mono's System.Drawing defines them: an
 *   HDC is a libgdiplus graphics, an HBITMAP a libgdiplus bitmap, an HRGN a libgdiplus region.
 *   A memory DC (CreateCompatibleDC) is a block of this library
 *   that draws on the bitmap selected into it. Brushes and pens are blocks of this library.
 * - A window DC draws on the control's X11 window; SetWindowRgn shapes it with the X Shape
 *   extension; the cursor position and WindowFromPoint come from X11. Capture is recorded here.
 * - SetTimer, KillTimer and SendMessageW deliver messages to the control's WndProc as the
 *   ClientMessage that Mono's X11 driver posts (_SWF_PostMessageAtom).
 * - The registry is a small store in the file ~/.win32stub-registry, empty on a new machine;
 *   keys are implied by the values under them, so opening a key always succeeds.
 * - PlaySoundW plays nothing (there is no sound device): it checks the WAVE data it is given,
 *   in memory or as a resource of a module, and appends one line per request to the file that
 *   WIN32STUB_SOUND_LOG names. ShellExecuteW opens nothing and appends the operation and address
 *   to the file that WIN32STUB_SHELL_LOG names.
 * - GetVersionExW reports Windows XP (5.1); LoadLibraryW hands out no handle for a system DLL,
 *   and for the path of an existing file (the library itself) a handle to its image, whose
 *   resources PlaySoundW reads.
 * The build links it with -z nodelete: its timer thread must outlive Mono's unloading of it.
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/extensions/shape.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef uint32_t COLORREF;
typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;

/* ---- libgdiplus (Debian ships no header: the flat functions used here) ---- */
typedef int GpStatus;
typedef struct { int X, Y, Width, Height; } GpRect;
typedef struct { int X, Y; } GpPoint;
typedef struct { uint32_t version; void *callback; int suppressThread; int suppressCodecs; } GdiplusStartupInput;
GpStatus GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
GpStatus GdipCreateFromXDrawable_linux(Drawable d, Display *dpy, void **graphics);
GpStatus GdipDeleteGraphics(void *graphics);
GpStatus GdipCreateFromHDC(void *hdc, void **graphics);
GpStatus GdipCloneRegion(void *region, void **clone);
GpStatus GdipCreateSolidFill(uint32_t argb, void **brush);
GpStatus GdipDeleteBrush(void *brush);
GpStatus GdipFillRectangleI(void *graphics, void *brush, int x, int y, int w, int h);
GpStatus GdipFillRegion(void *graphics, void *brush, void *region);
GpStatus GdipCreatePen1(uint32_t argb, float width, int unit, void **pen);
GpStatus GdipSetPenDashStyle(void *pen, int style);
GpStatus GdipDeletePen(void *pen);
GpStatus GdipDrawRectangleI(void *graphics, void *pen, int x, int y, int w, int h);
GpStatus GdipCreatePath(int fillMode, void **path);
GpStatus GdipAddPathArcI(void *path, int x, int y, int w, int h, float start, float sweep);
GpStatus GdipAddPathPolygonI(void *path, const GpPoint *points, int count);
GpStatus GdipClosePathFigure(void *path);
GpStatus GdipDeletePath(void *path);
GpStatus GdipCreateRegionRectI(const GpRect *rect, void **region);
GpStatus GdipCreateRegionPath(void *path, void **region);
GpStatus GdipCombineRegionRegion(void *region, void *region2, int mode);
GpStatus GdipSetEmpty(void *region);
GpStatus GdipDeleteRegion(void *region);
GpStatus GdipGetRegionScansCount(void *region, uint32_t *count, void *matrix);
GpStatus GdipGetRegionScansI(void *region, GpRect *rects, int *count, void *matrix);
GpStatus GdipCreateMatrix(void **matrix);
GpStatus GdipDeleteMatrix(void *matrix);
GpStatus GdipSetClipRegion(void *graphics, void *region, int mode);
GpStatus GdipResetClip(void *graphics);
GpStatus GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, void **bitmap);
GpStatus GdipGetImageGraphicsContext(void *image, void **graphics);
GpStatus GdipDisposeImage(void *image);
GpStatus GdipBitmapGetPixel(void *bitmap, int x, int y, uint32_t *argb);
GpStatus GdipBitmapSetPixel(void *bitmap, int x, int y, uint32_t argb);
GpStatus GdipDrawImageRectRectI(void *graphics, void *image, int dx, int dy, int dw, int dh, int sx, int sy, int sw, int sh, int unit, const void *attributes, void *callback, void *data);

#define UnitPixel 2
#define PixelFormat32bppARGB 0x0026200A
#define CombineModeReplace 0

static Display *g_display;

static void start(void)
{
	static int started;
	if (!started) {
		uintptr_t token;
		GdiplusStartupInput input = { 1, NULL, 0, 0 };
		GdiplusStartup(&token, &input, NULL);
		started = 1;
	}
}

static Display *display(void)
{
	if (!g_display)
		g_display = XOpenDisplay(NULL);
	return g_display;
}

static uint32_t argb(COLORREF cr)
{
	return 0xFF000000u | (cr & 0xFFu) << 16 | (cr & 0xFF00u) | (cr >> 16 & 0xFFu);
}

static COLORREF colorref(uint32_t value)
{
	return (value >> 16 & 0xFFu) | (value & 0xFF00u) | (value & 0xFFu) << 16;
}

/* ---- objects of this library and handle tables ---- */
enum { T_BRUSH = 1, T_PEN, T_MEMDC, T_REGION, T_MODULE, T_KEY };

typedef struct { int type; int style; int width; COLORREF color; } Tool;           /* brush, pen */
typedef struct { int type; void *bitmap; void *graphics; void *placeholder; } MemDC;
typedef struct { void *handle; int type; } Entry;

static Entry *g_table;
static int g_count, g_capacity;

static void remember(void *handle, int type)
{
	if (g_count == g_capacity) {
		g_capacity = g_capacity ? g_capacity * 2 : 256;
		g_table = realloc(g_table, g_capacity * sizeof(Entry));
	}
	g_table[g_count].handle = handle;
	g_table[g_count++].type = type;
}

static int kind(const void *handle)
{
	for (int i = g_count - 1; i >= 0; i--)
		if (g_table[i].handle == handle)
			return g_table[i].type;
	return 0;
}

static void forget(const void *handle)
{
	for (int i = g_count - 1; i >= 0; i--)
		if (g_table[i].handle == handle) {
			g_table[i] = g_table[--g_count];
			return;
		}
}

/* What a DC draws on, and what is selected into it. */
typedef struct { void *hdc; Tool *pen; Tool *brush; void *clip; } Selection;
static Selection g_selection[64];
static Tool g_blackPen = { T_PEN, 0, 1, 0 };
static Tool g_whiteBrush = { T_BRUSH, 0, 0, 0xFFFFFF };
static Tool g_nullBrush = { T_BRUSH, 1, 0, 0 };

static Selection *selection(void *hdc)
{
	Selection *free_slot = NULL;
	for (int i = 0; i < 64; i++) {
		if (g_selection[i].hdc == hdc)
			return &g_selection[i];
		if (!g_selection[i].hdc && !free_slot)
			free_slot = &g_selection[i];
	}
	if (!free_slot)
		free_slot = &g_selection[(uintptr_t)hdc % 64];
	if (free_slot->clip)
		GdipDeleteRegion(free_slot->clip);
	free_slot->clip = NULL;
	free_slot->hdc = hdc;
	free_slot->pen = &g_blackPen;
	free_slot->brush = &g_whiteBrush;
	return free_slot;
}

static void drop_selection(void *hdc)
{
	for (int i = 0; i < 64; i++)
		if (g_selection[i].hdc == hdc)
			g_selection[i].hdc = NULL;
}

static int is_window_dc(void *hdc);

/* The graphics to draw on: a memory DC's own, or a window DC's. Any other HDC is a graphics
 * that Mono hands out busy while the HDC is held, so drawing goes through a graphics made from
 * it for the one call (with the clip selected into the DC); release() deletes that one. */
static void *acquire(void *hdc, int *temporary)
{
	void *g = NULL;
	*temporary = 0;
	if (!hdc)
		return NULL;
	if (kind(hdc) == T_MEMDC)
		return ((MemDC *)hdc)->graphics;
	if (is_window_dc(hdc))
		return hdc;
	if (GdipCreateFromHDC(hdc, &g) != 0)
		return NULL;
	*temporary = 1;
	Selection *s = selection(hdc);
	if (s->clip)
		GdipSetClipRegion(g, s->clip, CombineModeReplace);
	return g;
}

static void release(void *g, int temporary)
{
	if (g && temporary)
		GdipDeleteGraphics(g);
}

/* ---- user32: window DCs, rectangles, windows ---- */
typedef struct { void *graphics; Window window; } WindowDC;
static WindowDC g_windowDCs[32];

static int is_window_dc(void *hdc)
{
	for (int i = 0; i < 32; i++)
		if (g_windowDCs[i].graphics == hdc)
			return 1;
	return 0;
}

void *GetDC(void *hwnd)
{
	Display *dpy = display();
	void *g = NULL;
	if (!dpy)
		return NULL;
	start();
	Window window = hwnd ? (Window)(uintptr_t)hwnd : DefaultRootWindow(dpy);
	if (GdipCreateFromXDrawable_linux(window, dpy, &g) != 0)
		return NULL;
	for (int i = 0; i < 32; i++)
		if (!g_windowDCs[i].graphics) {
			g_windowDCs[i].graphics = g;
			g_windowDCs[i].window = window;
			break;
		}
	return g;
}

int ReleaseDC(void *hwnd, void *hdc)
{
	(void)hwnd;
	for (int i = 0; i < 32; i++)
		if (hdc && g_windowDCs[i].graphics == hdc) {
			g_windowDCs[i].graphics = NULL;
			drop_selection(hdc);
			GdipDeleteGraphics(hdc);
			XFlush(display());
			return 1;
		}
	return 0;
}

int SetRect(RECT *r, int left, int top, int right, int bottom)
{
	r->left = left; r->top = top; r->right = right; r->bottom = bottom;
	return 1;
}

int InflateRect(RECT *r, int dx, int dy)
{
	r->left -= dx; r->right += dx; r->top -= dy; r->bottom += dy;
	return 1;
}

static void *fill_brush(const Tool *tool)
{
	void *brush = NULL;
	if (!tool || tool->style == 1)
		return NULL;
	GdipCreateSolidFill(argb(tool->color), &brush);
	return brush;
}

int FillRect(void *hdc, const RECT *r, void *hbrush)
{
	void *brush = kind(hbrush) == T_BRUSH ? fill_brush(hbrush) : NULL;
	int temporary;
	void *g = brush ? acquire(hdc, &temporary) : NULL;
	if (!g) {
		if (brush)
			GdipDeleteBrush(brush);
		return 0;
	}
	GdipFillRectangleI(g, brush, r->left, r->top, r->right - r->left, r->bottom - r->top);
	GdipDeleteBrush(brush);
	release(g, temporary);
	return 1;
}

/* Shapes the window, and the outer window Mono keeps around it, to the region. */
int SetWindowRgn(void *hwnd, void *hrgn, int redraw)
{
	Display *dpy = display();
	Window window = (Window)(uintptr_t)hwnd, root, parent, *children = NULL;
	unsigned int n = 0;
	(void)redraw;
	if (!dpy || !window)
		return 0;
	Window targets[2] = { window, 0 };
	if (XQueryTree(dpy, window, &root, &parent, &children, &n)) {
		if (children)
			XFree(children);
		if (parent != root)
			targets[1] = parent;
	}
	if (!hrgn) {
		for (int t = 0; t < 2 && targets[t]; t++)
			XShapeCombineMask(dpy, targets[t], ShapeBounding, 0, 0, None, ShapeSet);
		XFlush(dpy);
		return 1;
	}
	void *matrix = NULL;
	uint32_t count = 0;
	GdipCreateMatrix(&matrix);
	GdipGetRegionScansCount(hrgn, &count, matrix);
	GpRect *scans = calloc(count ? count : 1, sizeof(GpRect));
	XRectangle *rects = calloc(count ? count : 1, sizeof(XRectangle));
	int got = (int)count;
	GdipGetRegionScansI(hrgn, scans, &got, matrix);
	for (int i = 0; i < got; i++) {
		rects[i].x = scans[i].X; rects[i].y = scans[i].Y;
		rects[i].width = scans[i].Width; rects[i].height = scans[i].Height;
	}
	for (int t = 0; t < 2 && targets[t]; t++)
		XShapeCombineRectangles(dpy, targets[t], ShapeBounding, 0, 0, rects, got, ShapeSet, Unsorted);
	XFlush(dpy);
	free(scans);
	free(rects);
	GdipDeleteMatrix(matrix);
	/* The window owns the region from here on. */
	forget(hrgn);
	GdipDeleteRegion(hrgn);
	return 1;
}

static Window g_capture;
static unsigned long g_disabled[64];

void *SetCapture(void *hwnd)
{
	Window previous = g_capture;
	g_capture = (Window)(uintptr_t)hwnd;
	return (void *)(uintptr_t)previous;
}

int GetCapture(void)
{
	return (int)g_capture;
}

int ReleaseCapture(void)
{
	g_capture = 0;
	return 1;
}

/* Records the window's state; returns non-zero when it was disabled before. */
int EnableWindow(void *hwnd, int enable)
{
	unsigned long window = (unsigned long)(uintptr_t)hwnd;
	int slot = -1, free_slot = -1;
	for (int i = 0; i < 64; i++) {
		if (g_disabled[i] == window) slot = i;
		else if (!g_disabled[i] && free_slot < 0) free_slot = i;
	}
	if (enable && slot >= 0)
		g_disabled[slot] = 0;
	if (!enable && slot < 0 && free_slot >= 0)
		g_disabled[free_slot] = window;
	return slot >= 0;
}

int GetCursorPos(POINT *pt)
{
	Display *dpy = display();
	Window root, child;
	int rx = 0, ry = 0, wx, wy;
	unsigned int mask;
	if (!dpy)
		return 0;
	XQueryPointer(dpy, DefaultRootWindow(dpy), &root, &child, &rx, &ry, &wx, &wy, &mask);
	pt->x = rx;
	pt->y = ry;
	return 1;
}

/* The deepest window under a point of the screen. */
int WindowFromPoint(POINT pt)
{
	Display *dpy = display();
	if (!dpy)
		return 0;
	Window root = DefaultRootWindow(dpy), window = root, child = None;
	int x = pt.x, y = pt.y, cx, cy;
	while (XTranslateCoordinates(dpy, root, window, pt.x, pt.y, &cx, &cy, &child) && child != None) {
		window = child;
		x = cx; y = cy;
	}
	(void)x; (void)y;
	return window == root ? 0 : (int)window;
}

/* ---- messages to Mono's WndProc ---- */
static void post(Display *dpy, unsigned long window, unsigned int msg, unsigned long wparam, long lparam)
{
	XEvent ev;
	memset(&ev, 0, sizeof ev);
	ev.xclient.type = ClientMessage;
	ev.xclient.display = dpy;
	ev.xclient.window = window;
	ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
	ev.xclient.format = 32;
	ev.xclient.data.l[0] = (long)window;
	ev.xclient.data.l[1] = (long)msg;
	ev.xclient.data.l[2] = (long)wparam;
	ev.xclient.data.l[3] = lparam;
	XSendEvent(dpy, window, False, NoEventMask, &ev);
	XFlush(dpy);
}

int SendMessageW(void *hwnd, unsigned int msg, unsigned int wparam, int lparam)
{
	Display *dpy = display();
	if (!dpy || !hwnd)
		return 0;
	post(dpy, (unsigned long)(uintptr_t)hwnd, msg, wparam, lparam);
	return 0;
}

typedef struct { unsigned long window; unsigned int id; unsigned int interval; struct timespec due; } Timer;
static Timer g_timers[32];
static pthread_mutex_t g_timerLock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t g_timerThread;
static int g_timerThreadStarted;

static long long ms_until(const struct timespec *due, const struct timespec *now)
{
	return (due->tv_sec - now->tv_sec) * 1000LL + (due->tv_nsec - now->tv_nsec) / 1000000LL;
}

static void *timer_thread(void *unused)
{
	(void)unused;
	Display *dpy = XOpenDisplay(NULL);
	if (!dpy)
		return NULL;
	for (;;) {
		struct timespec now;
		usleep(5000);
		clock_gettime(CLOCK_MONOTONIC, &now);
		pthread_mutex_lock(&g_timerLock);
		for (int i = 0; i < 32; i++) {
			Timer *t = &g_timers[i];
			if (t->window && ms_until(&t->due, &now) <= 0) {
				post(dpy, t->window, 0x0113 /* WM_TIMER */, t->id, 0);
				t->due = now;
				t->due.tv_nsec += (long)t->interval * 1000000L;
				t->due.tv_sec += t->due.tv_nsec / 1000000000L;
				t->due.tv_nsec %= 1000000000L;
			}
		}
		pthread_mutex_unlock(&g_timerLock);
	}
	return NULL;
}

unsigned int SetTimer(void *hwnd, unsigned int id, unsigned int interval, void *proc)
{
	unsigned long window = (unsigned long)(uintptr_t)hwnd;
	Timer *slot = NULL;
	(void)proc;
	if (!window)
		return 0;
	pthread_mutex_lock(&g_timerLock);
	for (int i = 0; i < 32 && !slot; i++)
		if (g_timers[i].window == window && g_timers[i].id == id)
			slot = &g_timers[i];
	for (int i = 0; i < 32 && !slot; i++)
		if (!g_timers[i].window)
			slot = &g_timers[i];
	if (slot) {
		slot->window = window;
		slot->id = id;
		slot->interval = interval ? interval : 1;
		clock_gettime(CLOCK_MONOTONIC, &slot->due);
		slot->due.tv_nsec += (long)slot->interval * 1000000L;
		slot->due.tv_sec += slot->due.tv_nsec / 1000000000L;
		slot->due.tv_nsec %= 1000000000L;
	}
	if (!g_timerThreadStarted && slot)
		g_timerThreadStarted = pthread_create(&g_timerThread, NULL, timer_thread, NULL) == 0;
	pthread_mutex_unlock(&g_timerLock);
	return slot ? id : 0;
}

int KillTimer(void *hwnd, unsigned int id)
{
	unsigned long window = (unsigned long)(uintptr_t)hwnd;
	int found = 0;
	pthread_mutex_lock(&g_timerLock);
	for (int i = 0; i < 32; i++)
		if (g_timers[i].window == window && g_timers[i].id == id) {
			g_timers[i].window = 0;
			found = 1;
		}
	pthread_mutex_unlock(&g_timerLock);
	return found;
}

/* ---- gdi32 ---- */
void *CreateSolidBrush(COLORREF color)
{
	Tool *tool = calloc(1, sizeof(Tool));
	tool->type = T_BRUSH;
	tool->color = color & 0xFFFFFFu;
	remember(tool, T_BRUSH);
	return tool;
}

void *CreatePen(int style, int width, COLORREF color)
{
	Tool *tool = calloc(1, sizeof(Tool));
	tool->type = T_PEN;
	tool->style = style;
	tool->width = width < 1 ? 1 : width;
	tool->color = color & 0xFFFFFFu;
	remember(tool, T_PEN);
	return tool;
}

void *GetStockObject(int object)
{
	return object == 5 ? &g_nullBrush : NULL;  /* NULL_BRUSH */
}

void *CreateCompatibleDC(void *hdc)
{
	(void)hdc;
	start();
	MemDC *dc = calloc(1, sizeof(MemDC));
	dc->type = T_MEMDC;
	GdipCreateBitmapFromScan0(1, 1, 0, PixelFormat32bppARGB, NULL, &dc->placeholder);
	dc->bitmap = dc->placeholder;
	GdipGetImageGraphicsContext(dc->bitmap, &dc->graphics);
	remember(dc, T_MEMDC);
	return dc;
}

int DeleteDC(void *hdc)
{
	if (kind(hdc) != T_MEMDC)
		return 0;
	MemDC *dc = hdc;
	forget(dc);
	drop_selection(dc);
	if (dc->graphics)
		GdipDeleteGraphics(dc->graphics);
	GdipDisposeImage(dc->placeholder);
	free(dc);
	return 1;
}

void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
	void *bitmap = NULL;
	(void)hdc;
	start();
	if (width <= 0 || height <= 0)
		return NULL;
	if (GdipCreateBitmapFromScan0(width, height, 0, PixelFormat32bppARGB, NULL, &bitmap) != 0)
		return NULL;
	return bitmap;
}

void *SelectObject(void *hdc, void *object)
{
	void *previous = NULL;
	int type = kind(object);
	if (!hdc || !object)
		return NULL;
	if (object == &g_nullBrush || object == &g_whiteBrush)
		type = T_BRUSH;
	else if (object == &g_blackPen)
		type = T_PEN;
	if (type == T_PEN || type == T_BRUSH) {
		Selection *s = selection(hdc);
		if (type == T_PEN) { previous = s->pen; s->pen = object; }
		else { previous = s->brush; s->brush = object; }
		return previous;
	}
	if (type == T_REGION)
		return NULL;
	/* Anything else is a bitmap: a memory DC draws on it from now on. */
	if (kind(hdc) != T_MEMDC)
		return NULL;
	MemDC *dc = hdc;
	previous = dc->bitmap;
	if (dc->graphics)
		GdipDeleteGraphics(dc->graphics);
	dc->graphics = NULL;
	dc->bitmap = object;
	GdipGetImageGraphicsContext(dc->bitmap, &dc->graphics);
	return previous;
}

int DeleteObject(void *object)
{
	if (!object || object == &g_nullBrush || object == &g_whiteBrush || object == &g_blackPen)
		return 0;
	switch (kind(object)) {
	case T_BRUSH:
	case T_PEN:
		forget(object);
		free(object);
		return 1;
	case T_REGION:
		forget(object);
		GdipDeleteRegion(object);
		return 1;
	case T_MEMDC:
		return 0;
	}
	return GdipDisposeImage(object) == 0;
}

static void *outline_pen(void *hdc)
{
	Tool *tool = selection(hdc)->pen;
	void *pen = NULL;
	if (!tool || tool->style == 5 /* PS_NULL */)
		return NULL;
	GdipCreatePen1(argb(tool->color), (float)tool->width, UnitPixel, &pen);
	if (tool->style == 1 || tool->style == 2)
		GdipSetPenDashStyle(pen, tool->style);  /* PS_DASH, PS_DOT: the same numbers in GDI+ */
	return pen;
}

int Rectangle(void *hdc, int left, int top, int right, int bottom)
{
	int temporary;
	void *g = acquire(hdc, &temporary);
	void *brush = fill_brush(selection(hdc)->brush);
	void *pen = outline_pen(hdc);
	if (!g)
		return 0;
	if (brush) {
		GdipFillRectangleI(g, brush, left, top, right - left, bottom - top);
		GdipDeleteBrush(brush);
	}
	if (pen) {
		GdipDrawRectangleI(g, pen, left, top, right - left - 1, bottom - top - 1);
		GdipDeletePen(pen);
	}
	release(g, temporary);
	return 1;
}

static void *rounded_path(int left, int top, int right, int bottom, int ew, int eh)
{
	void *path = NULL;
	int w = right - left, h = bottom - top;
	if (ew > w) ew = w;
	if (eh > h) eh = h;
	if (ew < 1) ew = 1;
	if (eh < 1) eh = 1;
	GdipCreatePath(0, &path);
	GdipAddPathArcI(path, left, top, ew, eh, 180.0f, 90.0f);
	GdipAddPathArcI(path, right - ew, top, ew, eh, 270.0f, 90.0f);
	GdipAddPathArcI(path, right - ew, bottom - eh, ew, eh, 0.0f, 90.0f);
	GdipAddPathArcI(path, left, bottom - eh, ew, eh, 90.0f, 90.0f);
	GdipClosePathFigure(path);
	return path;
}

int BitBlt(void *dst, int x, int y, int w, int h, void *src, int sx, int sy, unsigned int rop)
{
	int temporary, ok;
	(void)rop;
	if (!dst || kind(src) != T_MEMDC)
		return 0;
	void *g = acquire(dst, &temporary);
	ok = g && GdipDrawImageRectRectI(g, ((MemDC *)src)->bitmap, x, y, w, h, sx, sy, w, h, UnitPixel, NULL, NULL, NULL) == 0;
	release(g, temporary);
	return ok;
}

unsigned int GetPixel(void *hdc, int x, int y)
{
	uint32_t value = 0;
	if (kind(hdc) != T_MEMDC || GdipBitmapGetPixel(((MemDC *)hdc)->bitmap, x, y, &value) != 0)
		return 0xFFFFFFFFu;  /* CLR_INVALID */
	return colorref(value);
}

unsigned int SetPixel(void *hdc, int x, int y, unsigned int color)
{
	if (kind(hdc) != T_MEMDC || GdipBitmapSetPixel(((MemDC *)hdc)->bitmap, x, y, argb(color)) != 0)
		return 0xFFFFFFFFu;
	return color & 0xFFFFFFu;
}

static void *region(void *r)
{
	if (r)
		remember(r, T_REGION);
	return r;
}

void *CreateRectRgn(int left, int top, int right, int bottom)
{
	GpRect rect = { left, top, right - left, bottom - top };
	void *r = NULL;
	start();
	GdipCreateRegionRectI(&rect, &r);
	return region(r);
}

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int ew, int eh)
{
	void *r = NULL;
	start();
	void *path = rounded_path(left, top, right - 1, bottom - 1, ew, eh);
	GdipCreateRegionPath(path, &r);
	GdipDeletePath(path);
	return region(r);
}

void *CreatePolygonRgn(const POINT *points, int count, int mode)
{
	void *r = NULL, *path = NULL;
	start();
	GdipCreatePath(mode == 2 ? 1 : 0, &path);  /* WINDING, ALTERNATE */
	GdipAddPathPolygonI(path, (const GpPoint *)points, count);
	GdipCreateRegionPath(path, &r);
	GdipDeletePath(path);
	return region(r);
}

int CombineRgn(void *dst, void *src1, void *src2, int mode)
{
	/* RGN_AND, RGN_OR, RGN_XOR, RGN_DIFF, RGN_COPY as GDI+ combine modes. */
	static const int modes[] = { 0, 1, 2, 3, 4, 0 };
	if (!dst || !src1 || mode < 1 || mode > 5)
		return 0;
	if (dst != src1) {
		GdipSetEmpty(dst);
		GdipCombineRegionRegion(dst, src1, 2);
	}
	if (mode != 5 && src2)
		GdipCombineRegionRegion(dst, src2, modes[mode]);
	return 3;  /* COMPLEXREGION */
}

int FillRgn(void *hdc, void *hrgn, void *hbrush)
{
	void *brush = kind(hbrush) == T_BRUSH ? fill_brush(hbrush) : NULL;
	int temporary;
	void *g = (brush && hrgn) ? acquire(hdc, &temporary) : NULL;
	if (g)
		GdipFillRegion(g, brush, hrgn);
	if (brush)
		GdipDeleteBrush(brush);
	release(g, temporary);
	return g != NULL;
}

/* ---- mfc80u: CDC::FromHandle, CGdiObject::Attach, CDC::SelectClipRgn ---- */
/* A CDC as Module reads it: the HDC at +4 (the vtable before it). */
void *DcFromHandle(void *hdc)
{
	static unsigned char blocks[256][16];
	static int next;
	if (!hdc)
		return NULL;
	unsigned char *block = blocks[next++ % 256];
	memset(block, 0, 16);
	memcpy(block + 4, &hdc, sizeof hdc);
	return block;
}

int GdiObjectAttach(void *object, void *handle)
{
	memcpy((unsigned char *)object + 4, &handle, sizeof handle);
	return handle != NULL;
}

int DcSelectClipRgn(void *cdc, void *crgn, int mode)
{
	void *hdc = NULL, *rgn = NULL;
	static const int modes[] = { 0, 1, 2, 3, 4, 0 };
	memcpy(&hdc, (unsigned char *)cdc + 4, sizeof hdc);
	if (crgn)
		memcpy(&rgn, (unsigned char *)crgn + 4, sizeof rgn);
	if (!hdc)
		return 0;
	if (kind(hdc) != T_MEMDC && !is_window_dc(hdc)) {
		/* Kept with the DC and set on each graphics made from it. */
		Selection *s = selection(hdc);
		if (s->clip)
			GdipDeleteRegion(s->clip);
		s->clip = NULL;
		if (rgn)
			GdipCloneRegion(rgn, &s->clip);
		return rgn ? 3 : 1;
	}
	int temporary;
	void *g = acquire(hdc, &temporary);
	if (!rgn)
		return GdipResetClip(g) == 0 ? 1 : 0;
	GdipSetClipRegion(g, rgn, (mode >= 1 && mode <= 5) ? modes[mode] : CombineModeReplace);
	return 3;
}

/* ---- kernel32 ---- */
int GetVersionExW(void *info)
{
	uint32_t *fields = info;
	uint32_t size = fields[0];
	memset((unsigned char *)info + 4, 0, size > 4 ? size - 4 : 0);
	fields[1] = 5;     /* dwMajorVersion */
	fields[2] = 1;     /* dwMinorVersion */
	fields[3] = 2600;  /* dwBuildNumber */
	fields[4] = 2;     /* VER_PLATFORM_WIN32_NT */
	return 1;
}

static char *utf8(const WCHAR *text)
{
	size_t n = 0;
	while (text && text[n])
		n++;
	char *out = malloc(n * 3 + 1), *p = out;
	for (size_t i = 0; i < n; i++) {
		unsigned c = text[i];
		if (c < 0x80) *p++ = (char)c;
		else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 0x3F)); }
		else { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | (c >> 6 & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
	}
	*p = 0;
	return out;
}

typedef struct { int type; size_t size; unsigned char *image; char *name; } Module;

void *LoadLibraryW(const WCHAR *name)
{
	char *path = utf8(name);
	FILE *f = strchr(path, '/') ? fopen(path, "rb") : NULL;
	if (!f) {
		free(path);
		return NULL;
	}
	Module *m = calloc(1, sizeof(Module));
	m->type = T_MODULE;
	fseek(f, 0, SEEK_END);
	m->size = (size_t)ftell(f);
	fseek(f, 0, SEEK_SET);
	m->image = malloc(m->size ? m->size : 1);
	m->size = fread(m->image, 1, m->size, f);
	fclose(f);
	const char *base = strrchr(path, '/');
	m->name = strdup(base + 1);
	free(path);
	remember(m, T_MODULE);
	return m;
}

typedef struct { uint32_t magic; uint32_t size; int lock; } Global;

void *GlobalAlloc(unsigned int flags, unsigned int bytes)
{
	Global *g = (flags & 0x40) ? calloc(1, sizeof(Global) + bytes) : malloc(sizeof(Global) + bytes);
	if (!g)
		return NULL;
	g->magic = 0x474C4F42u;
	g->size = bytes;
	g->lock = 0;
	return g;
}

void *GlobalLock(void *handle)
{
	Global *g = handle;
	if (!g || g->magic != 0x474C4F42u)
		return NULL;
	g->lock++;
	return g + 1;
}

int GlobalUnlock(void *handle)
{
	Global *g = handle;
	if (!g || g->magic != 0x474C4F42u || g->lock <= 0)
		return 0;
	return --g->lock;
}

void *GlobalFree(void *handle)
{
	Global *g = handle;
	if (!g || g->magic != 0x474C4F42u)
		return handle;
	g->magic = 0;
	free(g);
	return NULL;
}

/* ---- msvcr80 ---- */
long long _time64(long long *out)
{
	long long now = (long long)time(NULL);
	if (out)
		*out = now;
	return now;
}

/* ---- advapi32: the registry in a file ---- */
typedef struct { int type; char path[512]; } Key;
typedef struct { char *path; char *name; uint32_t type; uint32_t size; unsigned char *data; } Value;
static Value *g_values;
static int g_valueCount;
static int g_loaded;

static const char *store_path(void)
{
	static char path[1024];
	const char *home = getenv("HOME");
	snprintf(path, sizeof path, "%s/.win32stub-registry", home ? home : ".");
	return path;
}

static void add_value(const char *path, const char *name, uint32_t type, const unsigned char *data, uint32_t size)
{
	g_values = realloc(g_values, (g_valueCount + 1) * sizeof(Value));
	Value *v = &g_values[g_valueCount++];
	v->path = strdup(path);
	v->name = strdup(name);
	v->type = type;
	v->size = size;
	v->data = malloc(size ? size : 1);
	memcpy(v->data, data, size);
}

/* One value a line: key path, value name, type and the data in hex, separated by tabs. */
static void load_store(void)
{
	char line[8192];
	FILE *f;
	if (g_loaded)
		return;
	g_loaded = 1;
	if (!(f = fopen(store_path(), "r")))
		return;
	while (fgets(line, sizeof line, f)) {
		char *path = strtok(line, "\t"), *name = strtok(NULL, "\t"), *type = strtok(NULL, "\t"), *hex = strtok(NULL, "\t\n");
		if (!path || !name || !type)
			continue;
		size_t n = hex ? strlen(hex) / 2 : 0;
		unsigned char *data = malloc(n ? n : 1);
		for (size_t i = 0; i < n; i++) {
			unsigned b = 0;
			sscanf(hex + 2 * i, "%2x", &b);
			data[i] = (unsigned char)b;
		}
		add_value(path, strcmp(name, "@") == 0 ? "" : name, (uint32_t)strtoul(type, NULL, 10), data, (uint32_t)n);
		free(data);
	}
	fclose(f);
}

static void save_store(void)
{
	FILE *f = fopen(store_path(), "w");
	if (!f)
		return;
	for (int i = 0; i < g_valueCount; i++) {
		fprintf(f, "%s\t%s\t%u\t", g_values[i].path, g_values[i].name[0] ? g_values[i].name : "@", g_values[i].type);
		for (uint32_t j = 0; j < g_values[i].size; j++)
			fprintf(f, "%02x", g_values[i].data[j]);
		fputc('\n', f);
	}
	fclose(f);
}

static Value *find_value(const char *path, const char *name)
{
	load_store();
	for (int i = 0; i < g_valueCount; i++)
		if (strcasecmp(g_values[i].path, path) == 0 && strcasecmp(g_values[i].name, name) == 0)
			return &g_values[i];
	return NULL;
}

int RegOpenKeyExW(void *hkey, const WCHAR *subkey, unsigned int options, unsigned int sam, void **result)
{
	static const char *roots[] = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS" };
	unsigned int root = (unsigned int)(uintptr_t)hkey;
	char base[512];
	(void)options; (void)sam;
	if (kind(hkey) == T_KEY)
		snprintf(base, sizeof base, "%s", ((Key *)hkey)->path);
	else if (root >= 0x80000000u && root <= 0x80000003u)
		snprintf(base, sizeof base, "%s", roots[root - 0x80000000u]);
	else
		return 6;  /* ERROR_INVALID_HANDLE */
	Key *key = calloc(1, sizeof(Key));
	key->type = T_KEY;
	char *sub = utf8(subkey);
	if (sub[0])
		snprintf(key->path, sizeof key->path, "%s\\%s", base, sub);
	else
		snprintf(key->path, sizeof key->path, "%s", base);
	free(sub);
	remember(key, T_KEY);
	*result = key;
	return 0;
}

int RegQueryValueExW(void *hkey, const WCHAR *name, unsigned int *reserved, unsigned int *type, unsigned char *data, unsigned int *size)
{
	(void)reserved;
	if (kind(hkey) != T_KEY)
		return 6;
	char *n = utf8(name);
	Value *v = find_value(((Key *)hkey)->path, n);
	free(n);
	if (!v)
		return 2;  /* ERROR_FILE_NOT_FOUND */
	if (type)
		*type = v->type;
	if (data) {
		if (!size || *size < v->size) {
			if (size)
				*size = v->size;
			return 234;  /* ERROR_MORE_DATA */
		}
		memcpy(data, v->data, v->size);
	}
	if (size)
		*size = v->size;
	return 0;
}

int RegSetValueExW(void *hkey, const WCHAR *name, unsigned int reserved, unsigned int type, const unsigned char *data, unsigned int size)
{
	(void)reserved;
	if (kind(hkey) != T_KEY)
		return 6;
	char *n = utf8(name);
	Value *v = find_value(((Key *)hkey)->path, n);
	if (v) {
		free(v->data);
		v->data = malloc(size ? size : 1);
		memcpy(v->data, data, size);
		v->size = size;
		v->type = type;
	}
	else
		add_value(((Key *)hkey)->path, n, type, data, size);
	free(n);
	save_store();
	return 0;
}

int RegCloseKey(void *hkey)
{
	if (kind(hkey) != T_KEY)
		return 6;
	forget(hkey);
	free(hkey);
	return 0;
}

/* ---- winmm: PlaySoundW checks and records ---- */
static void record(const char *variable, const char *line)
{
	const char *path = getenv(variable);
	FILE *f = path && *path ? fopen(path, "a") : NULL;
	if (!f)
		return;
	fprintf(f, "%s\n", line);
	fclose(f);
}

static int is_wave(const unsigned char *data, size_t size)
{
	return data && size >= 12 && memcmp(data, "RIFF", 4) == 0 && memcmp(data + 8, "WAVE", 4) == 0;
}

static uint32_t u32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t u16(const unsigned char *p) { return (uint16_t)(p[0] | p[1] << 8); }

/* The file offset of an address in the image, through its section table. */
static long rva_offset(const Module *m, uint32_t rva)
{
	uint32_t pe = u32(m->image + 0x3C);
	unsigned sections = u16(m->image + pe + 6), optional = u16(m->image + pe + 20);
	const unsigned char *s = m->image + pe + 24 + optional;
	for (unsigned i = 0; i < sections; i++, s += 40) {
		uint32_t va = u32(s + 12), vsize = u32(s + 8), raw = u32(s + 16), ptr = u32(s + 20);
		uint32_t span = vsize > raw ? vsize : raw;
		if (rva >= va && rva < va + span)
			return (long)(rva - va + ptr);
	}
	return -1;
}

/* Finds entry id (or the named entry) in a resource directory; returns its OffsetToData. */
static int resource_entry(const Module *m, long root, long dir, const char *name, unsigned id, uint32_t *target)
{
	const unsigned char *d = m->image + dir;
	unsigned named = u16(d + 12), ids = u16(d + 14);
	for (unsigned i = 0; i < named + ids; i++) {
		const unsigned char *e = d + 16 + 8 * i;
		uint32_t entry = u32(e);
		int match;
		if (entry & 0x80000000u) {
			const unsigned char *s = m->image + root + (entry & 0x7FFFFFFFu);
			unsigned len = u16(s);
			match = name && strlen(name) == len;
			for (unsigned c = 0; match && c < len; c++)
				match = u16(s + 2 + 2 * c) == (unsigned char)name[c];
		}
		else
			match = !name && (id == 0 || entry == id);
		if (match) {
			*target = u32(e + 4);
			return 1;
		}
	}
	return 0;
}

static const unsigned char *find_wave_resource(const Module *m, unsigned id, uint32_t *size)
{
	if (m->size < 0x40 || m->image[0] != 'M' || m->image[1] != 'Z')
		return NULL;
	uint32_t pe = u32(m->image + 0x3C);
	if (pe + 24 > m->size || memcmp(m->image + pe, "PE\0\0", 4) != 0)
		return NULL;
	const unsigned char *opt = m->image + pe + 24;
	const unsigned char *dirs = opt + (u16(opt) == 0x20B ? 112 : 96);
	long root = rva_offset(m, u32(dirs + 2 * 8));
	uint32_t next;
	if (root < 0 || !resource_entry(m, root, root, "WAVE", 0, &next) || !(next & 0x80000000u))
		return NULL;
	if (!resource_entry(m, root, root + (next & 0x7FFFFFFFu), NULL, id, &next) || !(next & 0x80000000u))
		return NULL;
	if (!resource_entry(m, root, root + (next & 0x7FFFFFFFu), NULL, 0, &next) || (next & 0x80000000u))
		return NULL;
	const unsigned char *data = m->image + root + next;
	long offset = rva_offset(m, u32(data));
	*size = u32(data + 4);
	if (offset < 0 || (size_t)offset + *size > m->size)
		return NULL;
	return m->image + offset;
}

int PlaySoundW(const WCHAR *sound, void *module, unsigned int flags)
{
	char line[1024];
	const unsigned int SND_MEMORY = 0x0004, SND_RESOURCE = 0x00040004;
	if (!sound)
		return 0;
	if ((flags & SND_RESOURCE) == SND_RESOURCE) {
		unsigned id = (unsigned)(uintptr_t)sound & 0xFFFFu;
		uint32_t size = 0;
		const unsigned char *data = kind(module) == T_MODULE ? find_wave_resource(module, id, &size) : NULL;
		if (!is_wave(data, size)) {
			snprintf(line, sizeof line, "refused resource %u: no WAVE resource in the module", id);
			record("WIN32STUB_SOUND_LOG", line);
			return 0;
		}
		snprintf(line, sizeof line, "resource %u of %s: WAVE, %u bytes", id, ((Module *)module)->name, size);
		record("WIN32STUB_SOUND_LOG", line);
		return 1;
	}
	if (flags & SND_MEMORY) {
		const unsigned char *data = (const unsigned char *)sound;
		uint32_t size = is_wave(data, 12) ? u32(data + 4) + 8 : 0;
		if (!size) {
			record("WIN32STUB_SOUND_LOG", "refused memory: not WAVE data");
			return 0;
		}
		snprintf(line, sizeof line, "memory: WAVE, %u bytes", size);
		record("WIN32STUB_SOUND_LOG", line);
		return 1;
	}
	record("WIN32STUB_SOUND_LOG", "refused: neither WAVE data in memory nor a resource");
	return 0;
}

/* ---- shell32: ShellExecuteW records ---- */
void *ShellExecuteW(void *hwnd, const WCHAR *operation, const WCHAR *file, const WCHAR *parameters, const WCHAR *directory, int show)
{
	char line[2048];
	(void)hwnd; (void)parameters; (void)directory; (void)show;
	if (!file || !file[0])
		return (void *)(uintptr_t)2;  /* ERROR_FILE_NOT_FOUND */
	char *op = operation ? utf8(operation) : strdup("open"), *f = utf8(file);
	snprintf(line, sizeof line, "%s %s", op, f);
	free(op);
	free(f);
	record("WIN32STUB_SHELL_LOG", line);
	return (void *)(uintptr_t)42;
}
