/* Stand-in for Windows' advapi32.dll: RegOpenKeyA, RegEnumValueA and RegCloseKey over the registry
 * folder that Mono's Microsoft.Win32.Registry keeps (MONO_REGISTRY_PATH, else /etc/mono/registry):
 * each key a folder with lower-cased name, its string values in values.xml. Only
 * HKEY_LOCAL_MACHINE is served, as Comstatic asks for nothing else. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define HKEY_LOCAL_MACHINE 0x80000002u
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define MAX_KEYS 64

static char *keys[MAX_KEYS];

int RegOpenKeyA(unsigned int hKey, const char *subKey, int *phkResult)
{
    const char *root = getenv("MONO_REGISTRY_PATH");
    char path[4096];
    struct stat st;
    int n, i;
    if (hKey != HKEY_LOCAL_MACHINE) return ERROR_INVALID_HANDLE;
    n = snprintf(path, sizeof path, "%s/LocalMachine/", root ? root : "/etc/mono/registry");
    for (i = 0; subKey[i] && n < (int)sizeof path - 1; i++)
        path[n++] = subKey[i] == '\\' ? '/' : tolower((unsigned char)subKey[i]);
    path[n] = '\0';
    if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode)) return ERROR_FILE_NOT_FOUND;
    for (i = 0; i < MAX_KEYS; i++)
        if (!keys[i]) {
            keys[i] = strdup(path);
            *phkResult = i + 1;
            return 0;
        }
    return ERROR_FILE_NOT_FOUND;
}

int RegCloseKey(int hKey)
{
    if (hKey < 1 || hKey > MAX_KEYS || !keys[hKey - 1]) return ERROR_INVALID_HANDLE;
    free(keys[hKey - 1]);
    keys[hKey - 1] = NULL;
    return 0;
}

/* Copies the XML text from..to into out, undoing the five entities, and returns its length. */
static int unescape(const char *from, const char *to, char *out, int size)
{
    static const char *entities[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
    int n = 0, e;
    while (from < to) {
        char c = *from++;
        if (c == '&')
            for (e = 0; e < 5; e++)
                if (!strncmp(from - 1, entities[e][0], strlen(entities[e][0]))) {
                    c = entities[e][1][0];
                    from += strlen(entities[e][0]) - 1;
                    break;
                }
        if (n < size) out[n] = c;
        n++;
    }
    return n;
}

int RegEnumValueA(int hKey, int index, char *valueName, int *valueNameSize, int reserved, int type, char *data, int *dataSize)
{
    char path[4200], xml[65536];
    const char *p;
    FILE *f;
    size_t len;
    int n;
    (void)reserved; (void)type;
    if (hKey < 1 || hKey > MAX_KEYS || !keys[hKey - 1]) return ERROR_INVALID_HANDLE;
    snprintf(path, sizeof path, "%s/values.xml", keys[hKey - 1]);
    if (!(f = fopen(path, "r"))) return ERROR_NO_MORE_ITEMS;
    len = fread(xml, 1, sizeof xml - 1, f);
    fclose(f);
    xml[len] = '\0';
    for (p = strstr(xml, "<value "); p && index > 0; index--) p = strstr(p + 1, "<value ");
    if (!p) return ERROR_NO_MORE_ITEMS;
    {
        const char *name = strstr(p, "name=\"") + 6, *nameEnd = strchr(name, '"');
        const char *text = strchr(nameEnd, '>') + 1, *textEnd = strstr(text, "</value>");
        n = unescape(name, nameEnd, valueName, *valueNameSize - 1);
        if (n >= *valueNameSize) return ERROR_MORE_DATA;
        valueName[n] = '\0';
        *valueNameSize = n;
        n = unescape(text, textEnd, data, *dataSize - 1);
        if (n >= *dataSize) return ERROR_MORE_DATA;
        data[n] = '\0';
        *dataSize = n + 1; /* a string's size counts its terminating null */
    }
    return 0;
}
