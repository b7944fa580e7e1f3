/* Stand-in for Windows' user32 (GetDC, ReleaseDC) and GDI32 (BitBlt) under Mono, with only the
 * three functions that Ido declares. A window DC is the X window id itself (0: the root window);
 * BitBlt reads that window's pixels from the display in DISPLAY and draws them on the destination,
 * which under Mono is the libgdiplus Graphics that Graphics.GetHdc() handed out. */
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
int GdipDisposeImage(void *image);

#define PixelFormat32bppARGB 0x0026200A

static Display *display;

static int ignore_error(Display *d, XErrorEvent *e)
{
	return 0;
}

int GetDC(int hwnd)
{
	if (!display && !(display = XOpenDisplay(NULL)))
		return 0;
	return hwnd ? hwnd : (int)DefaultRootWindow(display);
}

int ReleaseDC(int hwnd, int hdc)
{
	return hdc != 0;
}

int BitBlt(void *hdcDest, int xDest, int yDest, int width, int height, void *hdcSrc, int xSrc, int ySrc, int rop)
{
	XImage *image;
	int (*handler)(Display *, XErrorEvent *);
	unsigned int *pixels;
	void *bitmap = NULL;
	int x, y, ok;

	if (!display)
		return 0;
	/* A region outside the window is an X error: BitBlt fails instead of ending the process. */
	handler = XSetErrorHandler(ignore_error);
	image = XGetImage(display, (Window)(long)hdcSrc, xSrc, ySrc, width, height, AllPlanes, ZPixmap);
	XSetErrorHandler(handler);
	if (!image)
		return 0;
	pixels = malloc((size_t)width * height * 4);
	for (y = 0; y < height; y++)
		for (x = 0; x < width; x++)
			pixels[y * width + x] = 0xFF000000 | (XGetPixel(image, x, y) & 0xFFFFFF);
	XDestroyImage(image);
	GdipReleaseDC(hdcDest, hdcDest);
	ok = GdipCreateBitmapFromScan0(width, height, width * 4, PixelFormat32bppARGB, (unsigned char *)pixels, &bitmap) == 0
		&& GdipDrawImageRectI(hdcDest, bitmap, xDest, yDest, width, height) == 0;
	GdipGetDC(hdcDest, &hdcDest);
	if (bitmap)
		GdipDisposeImage(bitmap);
	free(pixels);
	return ok;
}
