/* Stand-in for the user32.dll calls of Aphelion4 (MessageBox, SendMessage) and of the core's
   clipboard watcher (SetClipboardViewer, ChangeClipboardChain), which Mono has no library for: a
   message box writes its caption and text to stderr and is answered with its default button, as a
   press of Enter would; SendMessage is taken and does nothing; a window joins the clipboard viewer
   chain as its only viewer (no next viewer) and leaves it again. */
#include <stdio.h>
#include <stdint.h>

enum { IDOK = 1, IDCANCEL = 2, IDABORT = 3, IDRETRY = 4, IDIGNORE = 5, IDYES = 6, IDNO = 7 };

int MessageBox(void *hWnd, const char *text, const char *caption, int options)
{
    /* The buttons of each MB_ type, in the order the box shows them. */
    static const int buttons[][3] = {
        { IDOK },                       /* MB_OK */
        { IDOK, IDCANCEL },             /* MB_OKCANCEL */
        { IDABORT, IDRETRY, IDIGNORE }, /* MB_ABORTRETRYIGNORE */
        { IDYES, IDNO, IDCANCEL },      /* MB_YESNOCANCEL */
        { IDYES, IDNO },                /* MB_YESNO */
        { IDRETRY, IDCANCEL },          /* MB_RETRYCANCEL */
    };
    int type = options & 0xF, def = (options & 0xF00) >> 8;
    (void)hWnd;
    if (type > 5)
        type = 0;
    if (def > 2 || buttons[type][def] == 0)
        def = 0;
    fprintf(stderr, "[%s] %s\n", caption ? caption : "", text ? text : "");
    return buttons[type][def];
}

intptr_t SendMessage(void *hWnd, int msg, uint32_t wParam, uint32_t lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

int SetClipboardViewer(int hWndNewViewer)
{
    (void)hWndNewViewer;
    return 0;
}

int ChangeClipboardChain(void *hWndRemove, void *hWndNewNext)
{
    (void)hWndRemove; (void)hWndNewNext;
    return 1;
}

/* The cursor of the core's CustomCursor (GetIconInfo, CreateIconIndirect, DestroyIcon, and gdi32's
   DeleteObject): Mono has no Windows icons, so no icon information is had and no cursor is made;
   a null cursor leaves the window's own pointer. */
struct IconInfo { int fIcon; int xHotspot; int yHotspot; void *hbmMask; void *hbmColor; };

int GetIconInfo(void *hIcon, struct IconInfo *info)
{
    (void)hIcon;
    info->hbmMask = 0;
    info->hbmColor = 0;
    return 0;
}

void *CreateIconIndirect(struct IconInfo *info)
{
    (void)info;
    return 0;
}

int DestroyIcon(void *hIcon)
{
    (void)hIcon;
    return 1;
}

int DeleteObject(void *handle)
{
    (void)handle;
    return 1;
}
