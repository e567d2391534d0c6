/* A stand-in for Windows' Comdlg32.dll, not the real dialog: it shows nothing, and the file that
   the user picks is the one named by the environment variable COMDLG32_FILE (unset or empty is
   Cancel). The build makes it libComdlg32.dll.so, the name under which the runtime finds
   "Comdlg32.dll" on Linux. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define OFN_FILEMUSTEXIST 0x00001000

/* The OpenFileName layout of DllTest.cs; its strings arrive as UTF-8 here. */
typedef struct
{
    int structSize;
    void *dlgOwner;
    void *instance;
    char *filter;
    char *customFilter;
    int maxCustFilter;
    int filterIndex;
    char *file;
    int maxFile;
    char *fileTitle;
    int maxFileTitle;
    char *initialDir;
    char *title;
    int flags;
    short fileOffset;
    short fileExtension;
    char *defExt;
    void *custData;
    void *hook;
    char *templateName;
    void *reservedPtr;
    int reservedInt;
    int flagsEx;
} OpenFileName;

static int Pick(OpenFileName *ofn)
{
    const char *path = getenv("COMDLG32_FILE");
    if (path == NULL || path[0] == '\0' || ofn->file == NULL || ofn->maxFile < 1)
    {
        return 0;
    }
    if ((ofn->flags & OFN_FILEMUSTEXIST) && access(path, F_OK) != 0)
    {
        return 0;
    }
    strncpy(ofn->file, path, ofn->maxFile - 1);
    ofn->file[ofn->maxFile - 1] = '\0';
    return 1;
}

int GetOpenFileName(OpenFileName *ofn)
{
    return Pick(ofn);
}

int GetSaveFileName(OpenFileName *ofn)
{
    return Pick(ofn);
}
