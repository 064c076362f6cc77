/*
 * Stand-in for the Windows programs the launcher starts (browser, update stub, disk cleanup,
 * touch calibration tool, identity reader, print service); none of them is rebuilt here.
 * Copied under each program's name. Every run appends "<name> [arg] [arg]..." to the file
 * named by STUB_RECORD (default: <path>.args). Then, by name:
 *   chrome.exe                  stays open STUB_BROWSER_SECONDS (default 2), then exits;
 *   Gallerio.IdentityReader.exe, FingerprintService.exe, ArgoxPrintService.exe
 *                               run until killed;
 *   anything else               exits at once.
 * It is native, so the process is listed under its file name less ".exe".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    const char *name = strrchr(argv[0], '/') ? strrchr(argv[0], '/') + 1 : argv[0];
    char path[4096];
    const char *record = getenv("STUB_RECORD");
    if (!record) {
        snprintf(path, sizeof path, "%s.args", argv[0]);
        record = path;
    }
    FILE *f = fopen(record, "a");
    if (f) {
        fputs(name, f);
        for (int i = 1; i < argc; i++)
            fprintf(f, " [%s]", argv[i]);
        fputc('\n', f);
        fclose(f);
    }
    if (!strcmp(name, "chrome.exe")) {
        const char *seconds = getenv("STUB_BROWSER_SECONDS");
        sleep(seconds ? atoi(seconds) : 2);
    } else if (!strcmp(name, "Gallerio.IdentityReader.exe") || !strcmp(name, "FingerprintService.exe")
               || !strcmp(name, "ArgoxPrintService.exe")) {
        for (;;)
            pause();
    }
    return 0;
}
