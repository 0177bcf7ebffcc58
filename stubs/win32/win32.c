/*
 * Stand-in for the few user32.dll / gdi32.dll entry points that the project's code reaches on
 * Mono (Linux/X11), where Windows' libraries do not exist. Mono maps the DLL names to this
 * library through the <dllmap> lines of each part's .dll.config (006, 010, 013). It answers as a
 * 96-dpi X11 screen would. The README ("Stand-ins under stubs/") names the calls that reach it.
 */
#include <stdint.h>

#define TECHNOLOGY 2
#define DT_RASDISPLAY 1
#define LOGPIXELSX 88
#define LOGPIXELSY 90

/* The one device context handed out: the screen's. Its address only has to be non-null. */
static int screen_dc;

/* user32: GetDC(NULL) gives the screen's device context (006 Unit, 013 FormExport). */
void *GetDC(void *hwnd)
{
    return &screen_dc;
}

/* user32: releasing the screen DC always succeeds. */
int ReleaseDC(void *hwnd, void *hdc)
{
    return 1;
}

/*
 * gdi32: a 96-dpi raster display. hdc is either the screen DC above or, from Graphics.GetHdc()
 * (006 BarCode, 010 TBarCodeFacade), a libgdiplus graphics; on Mono both draw to the screen or a
 * bitmap, never to a Windows printer DC, so TECHNOLOGY is always a raster display.
 */
int GetDeviceCaps(void *hdc, int index)
{
    switch (index) {
    case TECHNOLOGY:
        return DT_RASDISPLAY;
    case LOGPIXELSX:
    case LOGPIXELSY:
        return 96;
    default:
        return 0;
    }
}

/*
 * user32: 006 TabpointPanel looks for the child windows of Internet Explorer's control inside a
 * WebBrowser. Mono's WebBrowser has no such windows, so none is ever found.
 */
void *FindWindowEx(void *parent, void *child_after, const char *class_name, const char *window_name)
{
    return 0;
}

/*
 * user32: the Win32 messages that 006 sends to its own controls (TabpointPanel, SignatureInput)
 * have no receiver on X11, where Mono's WinForms keeps its own managed message queue. No window
 * handles them, which SendMessage reports as 0.
 */
intptr_t SendMessage(void *hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}
