/*
 * Stands in for Windows on Linux under Mono: only the calls that MessageBoxManager and
 * GlobalMetroColor make (kernel32 LoadLibrary, user32 LoadString and three uxtheme ordinals).
 * MetroFramework.dll.config maps those DLLs here. Built by run-tests.sh with gcc into
 * libwinstub.so.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* Any non-null value serves as the module handle of user32. */
#define USER32_HANDLE ((void *)0x32)

/* The captions of the message-box buttons, string ids 800 to 810. */
static const char *const captions[] = {
    "OK", "Cancel", "&Abort", "&Retry", "&Ignore", "&Yes", "&No",
    "&Close", "&Help", "&Try Again", "&Continue"
};

/* Color type id of the one immersive colour the stand-in knows. */
#define LIGHT_SELECTION_BACKGROUND 0x2A

/* Loads only user32: returns its handle for a path that names User32.dll, else null. */
void *LoadLibrary(const char *fileName)
{
    const char *name = strrchr(fileName, '\\');
    name = name ? name + 1 : fileName;
    const char *wanted = "user32.dll";
    size_t i;
    for (i = 0; wanted[i] != '\0'; i++)
        if (name[i] == '\0' || tolower((unsigned char)name[i]) != wanted[i])
            return NULL;
    return name[i] == '\0' ? USER32_HANDLE : NULL;
}

/*
 * Copies the string with the given id into the buffer as Windows does: cut to bufferMax - 1
 * characters and ended by a null; returns the characters copied, or 0 for an unknown id or
 * module.
 */
int LoadString(void *instance, unsigned int id, char *buffer, int bufferMax)
{
    if (bufferMax <= 0)
        return 0;
    buffer[0] = '\0';
    if (instance != USER32_HANDLE || id < 800 || id > 810)
        return 0;
    const char *text = captions[id - 800];
    int length = (int)strlen(text);
    if (length > bufferMax - 1)
        length = bufferMax - 1;
    memcpy(buffer, text, (size_t)length);
    buffer[length] = '\0';
    return length;
}

/* uxtheme #98: the user's colour set; the stand-in has one, set 0. */
unsigned int GetImmersiveUserColorSetPreference(int forceCheckRegistry, int skipCheckOnFail)
{
    (void)forceCheckRegistry;
    (void)skipCheckOnFail;
    return 0;
}

/* uxtheme #96: the type id of a colour name (UTF-16), or 0xFFFFFFFF for an unknown name. */
unsigned int GetImmersiveColorTypeFromName(const uint16_t *name)
{
    const char *known = "ImmersiveLightSelectionBackground";
    size_t i;
    for (i = 0; known[i] != '\0'; i++)
        if (name[i] != (uint16_t)known[i])
            return 0xFFFFFFFFu;
    return name[i] == 0 ? LIGHT_SELECTION_BACKGROUND : 0xFFFFFFFFu;
}

/*
 * uxtheme #95: the colour of a type in a colour set, 0xAABBGGRR. The accent colour is the
 * environment variable WINDOWS_ACCENT_COLOR in that form (e.g. 0xFF1E90C8); 0 when it is unset
 * or the type is unknown.
 */
unsigned int GetImmersiveColorFromColorSetEx(unsigned int colorSet, unsigned int colorType,
                                             int ignoreHighContrast, unsigned int highContrastCacheMode)
{
    (void)colorSet;
    (void)ignoreHighContrast;
    (void)highContrastCacheMode;
    const char *accent = getenv("WINDOWS_ACCENT_COLOR");
    if (colorType != LIGHT_SELECTION_BACKGROUND || accent == NULL)
        return 0;
    return (unsigned int)strtoul(accent, NULL, 16);
}
