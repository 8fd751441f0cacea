/* Stand-in for Map 3D's native export module MapToAcad.arx, which writes the current map into a
 * drawing file. It writes the new drawing as the AutoCAD stand-in saves one (a listing of its
 * entities, a line each): the template's lines (none without one), then the entities of the current
 * map's features, which the stand-in's managed side appends (StandInSetAppendFeatures). Returns 0
 * when the file is written, else 1. The paths come as UTF-16 (DllImport with CharSet.Unicode). */
#include <stdio.h>

static void (*append_features)(const char *);

void StandInSetAppendFeatures(void (*append)(const char *))
{
    append_features = append;
}

/* UTF-16 to UTF-8, into out (size bytes). */
static void utf8(const unsigned short *in, char *out, size_t size)
{
    size_t n = 0;
    for (; in && *in && n + 4 < size; in++) {
        unsigned int c = *in;
        if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
        }
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | c >> 6);
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[n++] = (char)(0xE0 | c >> 12);
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xF0 | c >> 18);
            out[n++] = (char)(0x80 | (c >> 12 & 0x3F));
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = 0;
}

int ExportDWG(int generateXData, int generateOneEntityPerFeature, const unsigned short *saveFilePath, int saveFormat, const unsigned short *dwtFilePath)
{
    char save[4096], dwt[4096], buffer[8192];
    FILE *out, *in;
    size_t read;
    char last = '\n';
    (void)generateXData; (void)generateOneEntityPerFeature; (void)saveFormat;
    utf8(saveFilePath, save, sizeof save);
    utf8(dwtFilePath, dwt, sizeof dwt);
    out = fopen(save, "wb");
    if (!out) {
        return 1;
    }
    in = dwt[0] ? fopen(dwt, "rb") : NULL;
    while (in && (read = fread(buffer, 1, sizeof buffer, in)) > 0) {
        fwrite(buffer, 1, read, out);
        last = buffer[read - 1];
    }
    if (in) {
        fclose(in);
    }
    if (last != '\n') {
        fputc('\n', out);
    }
    if (fclose(out) != 0) {
        return 1;
    }
    if (append_features) {
        append_features(save);
    }
    return 0;
}
