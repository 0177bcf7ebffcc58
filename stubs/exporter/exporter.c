/*
 * Stand-in for the native document exporter exporter.dll / exporter64.dll that 013's FormExport
 * calls (exportFromString, exportFromFile). The exporter renders a form's export description
 * (an XML document) into PDF, HWP, Excel, HTML, RTF, PPT, text or image files; it can't be had,
 * and a renderer is not rebuilt. This plain stand-in writes the description it is handed, as it
 * is, to the file that the description names in Option/OutputFilename, so that an export runs
 * end to end. Mono maps both DLL names here by the dllmap in 013's .dll.config.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/*
 * type is the target format ("pdf", "hwp", ...), display_dc the screen's device context; the
 * description is written whatever the format. The output path is a Windows path: its
 * backslashes are taken as directory separators. Returns 1 when the file was written, 0 when
 * there is no format, no output file name, or the file can't be written.
 */
int exportFromString(const char *type, void *display_dc, const char *xml)
{
    const char *open_tag = "<OutputFilename><![CDATA[";
    const char *start = xml == NULL ? NULL : strstr(xml, open_tag);
    if (type == NULL || type[0] == '\0' || start == NULL)
        return 0;
    start += strlen(open_tag);
    const char *end = strstr(start, "]]>");
    if (end == NULL)
        return 0;
    char *path = strndup(start, end - start);
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    FILE *file = fopen(path, "wb");
    free(path);
    if (file == NULL)
        return 0;
    size_t length = strlen(xml);
    int written = fwrite(xml, 1, length, file) == length;
    return fclose(file) == 0 && written;
}

/* Same as exportFromString, with the description read from the file at file_path. */
int exportFromFile(const char *type, void *hdc, const char *file_path)
{
    FILE *file = fopen(file_path, "rb");
    if (file == NULL)
        return 0;
    char *xml = NULL;
    size_t size = 0;
    FILE *text = open_memstream(&xml, &size);
    char buffer[4096];
    size_t n;
    while ((n = fread(buffer, 1, sizeof buffer, file)) > 0)
        fwrite(buffer, 1, n, text);
    fclose(file);
    fclose(text);
    int result = exportFromString(type, hdc, xml);
    free(xml);
    return result;
}
