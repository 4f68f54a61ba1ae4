/* Stand-in for the Windows shell32.dll, user32.dll and kernel32.dll calls of LanleLia.Win32,
   loaded by Mono through the dllmap in LanleLia.dll.config. Under Mono an icon handle is a
   GDI+ bitmap, so icons are made and freed with libgdiplus. */
#include <string.h>

typedef struct { void *hIcon; int iIcon; unsigned dwAttributes; } SHFILEINFO_HEAD;

extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
extern int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
extern int GdipDisposeImage(void *image);

#define PixelFormat32bppARGB 0x26200A

/* Gives every path the same blank 16x16 icon. */
void *SHGetFileInfo(const char *path, unsigned attributes, SHFILEINFO_HEAD *info, unsigned size, unsigned flags)
{
    void *bitmap = NULL, *icon = NULL;
    if (GdipCreateBitmapFromScan0(16, 16, 0, PixelFormat32bppARGB, NULL, &bitmap) != 0)
        return NULL;
    GdipCreateHICONFromBitmap(bitmap, &icon);
    GdipDisposeImage(bitmap);
    info->hIcon = icon;
    info->iIcon = 0;
    return icon ? (void *)1 : NULL;
}

int DestroyIcon(void *icon)
{
    return GdipDisposeImage(icon) == 0;
}

/* This file system has no short names: the path is copied as it is. Like Windows, returns the
   length copied, or the buffer size needed when the buffer is too small. */
unsigned GetShortPathName(const char *longPath, char *shortPath, unsigned bufferSize)
{
    unsigned length = (unsigned)strlen(longPath);
    if (length + 1 > bufferSize)
        return length + 1;
    memcpy(shortPath, longPath, length + 1);
    return length;
}
