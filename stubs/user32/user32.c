/*
 * Stand-in for the two user32.dll calls that Form1 imports (GetSystemMenu, InsertMenu).
 * Under Mono there is no user32 and no window system menu: this library only lets
 * Form1_Load run to its end. It keeps no menu; the About and Settings entries are reached
 * by sending WM_SYSCOMMAND with IDM_ABOUT or IDM_SETTINGS to the main window.
 */
#include <stdint.h>

/* Hands back the window handle as the handle of its system menu. */
intptr_t GetSystemMenu(intptr_t hWnd, int bRevert)
{
    (void)bRevert;
    return hWnd;
}

/* Reports success for every entry. */
int InsertMenu(intptr_t hMenu, int32_t wPosition, int32_t wFlags, int32_t wIDNewItem, const char *lpNewItem)
{
    (void)hMenu; (void)wPosition; (void)wFlags; (void)wIDNewItem; (void)lpNewItem;
    return 1;
}
