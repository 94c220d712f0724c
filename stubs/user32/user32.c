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
