/* Stand-in for the user32.dll and winmm.dll entry points DemoEditor imports (StartupDialog.cs,
 * LogWindow.cs, MIDI.cs), mapped to this library with <dllmap> in DemoEditor.exe.config.
 * Display modes and key state come from the X display in DISPLAY; window styles are kept per
 * window; the MIDI input device reads short messages from the file or FIFO named by the
 * environment variable DEMOEDITOR_MIDI_IN, one message per line as hexadecimal bytes, e.g.
 * "E0 00 40" (status, data 1, data 2). Without that variable the device delivers nothing. */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <ctype.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

/* ---- user32: display modes and key state from the X display ---- */

static Display *dpy;
static pthread_mutex_t xlock = PTHREAD_MUTEX_INITIALIZER;

/* DEVMODE1 (src/DEVMODE1.cs) as marshalled: the ANSI DEVMODE, 156 bytes. */
typedef struct {
	char dmDeviceName[32];
	short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
	int dmFields;
	short printerFields[13];
	char dmFormName[32];
	short dmLogPixels;
	short dmBitsPerPel;
	int dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
	int rest[8];
} DEVMODE1;

/* The X screen is the only mode (index 0), at 32 bits per pixel and 60 Hz. Past it the mode
 * fields are cleared and the call returns false. */
int EnumDisplaySettings(const char *deviceName, int modeNum, DEVMODE1 *devMode)
{
	int ok = 0;
	pthread_mutex_lock(&xlock);
	if (!dpy)
		dpy = XOpenDisplay(NULL);
	if (dpy && modeNum == 0) {
		strncpy(devMode->dmDeviceName, DisplayString(dpy), 31);
		devMode->dmFields = 0x40000 | 0x80000 | 0x100000 | 0x400000; /* DM_BITSPERPEL, DM_PELSWIDTH, DM_PELSHEIGHT, DM_DISPLAYFREQUENCY */
		devMode->dmBitsPerPel = 32;
		devMode->dmPelsWidth = DisplayWidth(dpy, DefaultScreen(dpy));
		devMode->dmPelsHeight = DisplayHeight(dpy, DefaultScreen(dpy));
		devMode->dmDisplayFrequency = 60;
		ok = 1;
	} else {
		devMode->dmBitsPerPel = 0;
		devMode->dmPelsWidth = devMode->dmPelsHeight = devMode->dmDisplayFrequency = 0;
	}
	pthread_mutex_unlock(&xlock);
	return ok;
}

/* 0x8000 while the key is down in the X server's keyboard state. Escape, space, Enter, 0-9 and
 * A-Z are known. */
short GetAsyncKeyState(int vKey)
{
	KeySym sym = NoSymbol;
	char keys[32];
	short state = 0;
	if (vKey == 0x1B)
		sym = XK_Escape;
	else if (vKey == 0x0D)
		sym = XK_Return;
	else if (vKey == ' ' || (vKey >= '0' && vKey <= '9') || (vKey >= 'A' && vKey <= 'Z'))
		sym = tolower(vKey);
	pthread_mutex_lock(&xlock);
	if (!dpy)
		dpy = XOpenDisplay(NULL);
	if (dpy && sym != NoSymbol) {
		KeyCode code = XKeysymToKeycode(dpy, sym);
		XQueryKeymap(dpy, keys);
		if (code && (keys[code / 8] & (1 << (code % 8))))
			state = (short)0x8000;
	}
	pthread_mutex_unlock(&xlock);
	return state;
}

/* ---- user32: window longs kept per window and index ---- */

static struct { void *hWnd; int index; uint32_t value; } longs[64];

uint32_t GetWindowLong(void *hWnd, int nIndex)
{
	for (int i = 0; i < 64; i++)
		if (longs[i].hWnd == hWnd && longs[i].index == nIndex)
			return longs[i].value;
	return 0;
}

/* Returns the previous value. */
uint32_t SetWindowLong(void *hWnd, int nIndex, uint32_t dwNewLong)
{
	int i, empty = -1;
	for (i = 0; i < 64; i++) {
		if (longs[i].hWnd == hWnd && longs[i].index == nIndex) {
			uint32_t old = longs[i].value;
			longs[i].value = dwNewLong;
			return old;
		}
		if (!longs[i].hWnd && empty < 0)
			empty = i;
	}
	if (empty >= 0) {
		longs[empty].hWnd = hWnd;
		longs[empty].index = nIndex;
		longs[empty].value = dwNewLong;
	}
	return 0;
}

int SetLayeredWindowAttributes(void *hWnd, uint32_t crKey, unsigned char alpha, uint32_t dwFlags)
{
	return 1;
}

/* ---- winmm: one MIDI input device ---- */

#define MIDI_HANDLE 1
#define MIM_OPEN 961
#define MIM_CLOSE 962
#define MIM_DATA 963

typedef void (*MidiInProc)(void *hMidiIn, uint32_t wMsg, intptr_t dwInstance, intptr_t dwParam1, intptr_t dwParam2);

static pthread_mutex_t midiLock = PTHREAD_MUTEX_INITIALIZER;
static MidiInProc midiCallback;
static intptr_t midiInstance;
static int midiOpen, midiRunning;
static volatile int midiStopping;
static pthread_t midiThread;
static struct timespec midiStart;

uint32_t midiInGetNumDevs(void)
{
	return 1;
}

static void midiSend(uint32_t msg, intptr_t p1, intptr_t p2)
{
	pthread_mutex_lock(&midiLock);
	MidiInProc cb = midiCallback;
	intptr_t inst = midiInstance;
	pthread_mutex_unlock(&midiLock);
	if (cb)
		cb((void *)MIDI_HANDLE, msg, inst, p1, p2);
}

/* One line of hexadecimal bytes becomes status | data1 << 8 | data2 << 16, or 0 for none. */
static intptr_t midiParse(char *line)
{
	char *p = line, *end;
	intptr_t packed = 0;
	for (int n = 0; n < 3; n++) {
		unsigned long b = strtoul(p, &end, 16);
		if (end == p)
			break;
		packed |= (intptr_t)(b & 0xff) << (8 * n);
		p = end;
	}
	return packed;
}

struct midiBatch { int count; intptr_t msgs[256]; };

/* Runs on a thread of its own per batch: a thread that has called into the runtime is waited
 * for when the program exits, so the long-lived reader thread never calls the callback. */
static void *midiDeliverBatch(void *arg)
{
	struct midiBatch *batch = arg;
	struct timespec now;
	clock_gettime(CLOCK_MONOTONIC, &now);
	for (int i = 0; i < batch->count; i++)
		midiSend(MIM_DATA, batch->msgs[i], (now.tv_sec - midiStart.tv_sec) * 1000 + (now.tv_nsec - midiStart.tv_nsec) / 1000000);
	return NULL;
}

/* Follows the source like tail -f: a FIFO is held open for writing too, so it never reaches end
 * of file; a file that does not exist yet is waited for. */
static void *midiDeliver(void *arg)
{
	char *path = arg, line[256], buf[256];
	size_t len = 0;
	int fd = -1;
	struct midiBatch batch;
	pthread_t deliverer;
	while (!midiStopping) {
		struct stat st;
		struct pollfd pfd;
		ssize_t n;
		if (fd < 0) {
			if (stat(path, &st) == 0)
				fd = open(path, (S_ISFIFO(st.st_mode) ? O_RDWR : O_RDONLY) | O_NONBLOCK);
			if (fd < 0) {
				usleep(50000);
				continue;
			}
		}
		pfd.fd = fd;
		pfd.events = POLLIN;
		if (poll(&pfd, 1, 50) <= 0)
			continue;
		n = read(fd, buf, sizeof buf);
		if (n <= 0) {
			usleep(50000);
			continue;
		}
		batch.count = 0;
		for (ssize_t i = 0; i < n; i++) {
			if (buf[i] == '\n') {
				line[len] = 0;
				if ((batch.msgs[batch.count] = midiParse(line)) != 0)
					batch.count++;
				len = 0;
			} else if (len < sizeof line - 1)
				line[len++] = buf[i];
		}
		if (batch.count && pthread_create(&deliverer, NULL, midiDeliverBatch, &batch) == 0)
			pthread_join(deliverer, NULL);
	}
	if (fd >= 0)
		close(fd);
	free(path);
	return NULL;
}

static void midiEndDelivery(void)
{
	if (midiRunning) {
		midiStopping = 1;
		pthread_join(midiThread, NULL);
		midiRunning = 0;
	}
}

/* Opening again while open replaces the callback: the caller's previous delegate may be gone. */
uint32_t midiInOpen(void **lphMidiIn, uintptr_t uDeviceID, MidiInProc dwCallback, intptr_t dwInstance, uint32_t dwFlags)
{
	if (uDeviceID != 0)
		return 2; /* MMSYSERR_BADDEVICEID */
	pthread_mutex_lock(&midiLock);
	midiCallback = dwCallback;
	midiInstance = dwInstance;
	midiOpen = 1;
	pthread_mutex_unlock(&midiLock);
	*lphMidiIn = (void *)MIDI_HANDLE;
	midiSend(MIM_OPEN, 0, 0);
	return 0;
}

uint32_t midiInStart(uint32_t hMidiIn)
{
	const char *source = getenv("DEMOEDITOR_MIDI_IN");
	if (hMidiIn != MIDI_HANDLE || !midiOpen)
		return 5; /* MMSYSERR_INVALHANDLE */
	if (midiRunning || !source || !*source)
		return 0;
	clock_gettime(CLOCK_MONOTONIC, &midiStart);
	midiStopping = 0;
	if (pthread_create(&midiThread, NULL, midiDeliver, strdup(source)) != 0)
		return 7; /* MMSYSERR_NOMEM */
	midiRunning = 1;
	return 0;
}

uint32_t midiInStop(uint32_t hMidiIn)
{
	if (hMidiIn != MIDI_HANDLE || !midiOpen)
		return 5;
	midiEndDelivery();
	return 0;
}

uint32_t midiInReset(uint32_t hMidiIn)
{
	return midiInStop(hMidiIn);
}

uint32_t midiInClose(uint32_t hMidiIn)
{
	if (hMidiIn != MIDI_HANDLE || !midiOpen)
		return 5;
	midiEndDelivery();
	midiSend(MIM_CLOSE, 0, 0);
	pthread_mutex_lock(&midiLock);
	midiCallback = NULL;
	midiOpen = 0;
	pthread_mutex_unlock(&midiLock);
	return 0;
}
