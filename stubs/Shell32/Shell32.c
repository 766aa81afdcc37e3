/*
 * Stand-in for Shell32.dll, a Windows library that can't be had here. It holds the one call that
 * UserMsgDlg makes, ExtractAssociatedIconEx, and returns a blank 32x32 icon whatever the path and
 * index. Under Mono an icon handle is a libgdiplus image, so the icon is a transparent bitmap made
 * by libgdiplus. Built as libShell32.so beside the library's DLL by Shell32.targets.
 */
#include <stddef.h>
#include <stdint.h>

#define PixelFormat32bppARGB 0x26200A

extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);

void *ExtractAssociatedIconEx(void *hInst, const char *iconPath, intptr_t *iconIndex, intptr_t *iconCount)
{
    void *bitmap = NULL;
    if (iconCount != NULL) {
        *iconCount = 1;
    }
    GdipCreateBitmapFromScan0(32, 32, 0, PixelFormat32bppARGB, NULL, &bitmap);
    return bitmap;
}
