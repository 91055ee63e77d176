/* Stand-in for the host player's native library (avhost): not the player, just enough of its exports for the control. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

/* The control sizes its skin string buffer for 150 characters plus the terminating NUL. */
#define SKIN_STRING_MAX 150
#define LANG_FILE_NAME "avhost_lang.txt"
#define LINE_MAX_LEN 4096

static const char supported_formats[] =
    "Audio files (*.mp3;*.ogg;*.flac;*.wv;*.ape;*.wma)|*.mp3;*.ogg;*.flac;*.wv;*.ape;*.wma"
    "|All files (*.*)|*.*";

typedef void (*play_track_handler)(void *window);
static play_track_handler play_handler = NULL;

/* Path of the language file: $AVHOST_LANG_FILE if set, else avhost_lang.txt beside this library. */
static int lang_file_path(char *out, size_t size)
{
    const char *env = getenv("AVHOST_LANG_FILE");
    if (env != NULL && env[0] != '\0') {
        if (strlen(env) >= size) return 0;
        strcpy(out, env);
        return 1;
    }

    Dl_info info;
    if (dladdr((void *)&lang_file_path, &info) == 0 || info.dli_fname == NULL) return 0;

    const char *slash = strrchr(info.dli_fname, '/');
    size_t dirlen = slash ? (size_t)(slash - info.dli_fname) + 1 : 0;
    if (dirlen + sizeof(LANG_FILE_NAME) > size) return 0;

    memcpy(out, info.dli_fname, dirlen);
    strcpy(out + dirlen, LANG_FILE_NAME);
    return 1;
}

/* Decodes \n, \r, \t and \\ in place; other backslashes stay as they are. */
static void unescape(char *s)
{
    char *r = s, *w = s;
    while (*r) {
        if (r[0] == '\\' && r[1] != '\0') {
            switch (r[1]) {
            case 'n':  *w++ = '\n'; r += 2; continue;
            case 'r':  *w++ = '\r'; r += 2; continue;
            case 't':  *w++ = '\t'; r += 2; continue;
            case '\\': *w++ = '\\'; r += 2; continue;
            default:   break;
            }
        }
        *w++ = *r++;
    }
    *w = '\0';
}

/* Copies at most max bytes of src (not splitting a UTF-8 sequence) and a NUL; returns the bytes copied. */
static int copy_truncated(char *dst, const char *src, size_t max)
{
    size_t n = strlen(src);
    if (n > max) {
        n = max;
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80) n--;
    }
    memcpy(dst, src, n);
    dst[n] = '\0';
    return (int)n;
}

/* Writes the text for id into buffer (NUL-terminated, at most 150 bytes); returns its length, 0 when the file has none. */
EXPORT int GetSkinString(int id, char *buffer)
{
    char path[4096];
    char line[LINE_MAX_LEN];
    int result = 0;

    if (buffer == NULL) return 0;
    if (!lang_file_path(path, sizeof path)) return 0;

    FILE *f = fopen(path, "r");
    if (f == NULL) return 0;

    while (fgets(line, sizeof line, f) != NULL) {
        line[strcspn(line, "\r\n")] = '\0';
        if (line[0] == '#' || line[0] == '\0') continue;

        char *eq = strchr(line, '=');
        if (eq == NULL) continue;
        *eq = '\0';

        char *end;
        long key = strtol(line, &end, 10);
        if (end == line || *end != '\0' || key != id) continue;

        unescape(eq + 1);
        result = copy_truncated(buffer, eq + 1, SKIN_STRING_MAX);
        break;
    }

    fclose(f);
    return result;
}

/* Writes the player's open-file filter into buffer, cut so that it and its NUL fit in length bytes. */
EXPORT void GetSupportedFormats(char *buffer, int length)
{
    if (buffer == NULL || length <= 0) return;
    copy_truncated(buffer, supported_formats, (size_t)length - 1);
}

/* The host program registers the function that plays a track; NULL removes it. */
EXPORT void SetPlayTrackHandler(play_track_handler handler)
{
    play_handler = handler;
}

/* The control asks the player to play its chosen track; window is the handle given through SetWnd. */
EXPORT void PlayTrack(void *window)
{
    play_track_handler handler = play_handler;
    if (handler != NULL) handler(window);
}
