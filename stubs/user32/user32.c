/* Stand-in for the two user32.dll functions that InstallCulture and OfficeManagerMigration call
 * to hide their console window. Built into libuser32.so beside the programs, where Mono looks
 * first for "user32.dll". There is no window to find here, so nothing is hidden. */
#include <stddef.h>

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    (void)lpClassName;
    (void)lpWindowName;
    return NULL;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    (void)hWnd;
    (void)nCmdShow;
    return 0;
}
