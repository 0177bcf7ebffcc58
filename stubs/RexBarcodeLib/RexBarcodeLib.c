/*
 * Stand-in for the native barcode library RexBarcodeLib.dll / RexBarcodeLib64.dll that 006's
 * BarCode control calls (Controls/BarCode.cs, drawBarcode). The library itself can't be had.
 * This one encodes the symbol with libzint and draws its bars into the Graphics behind hDC: on
 * Mono, Graphics.GetHdc() hands out libgdiplus's GpGraphics pointer, so the bars are filled with
 * libgdiplus's flat API. While the caller holds that handle libgdiplus refuses to draw
 * (ObjectBusy), so the handle is given back for the drawing and taken again after it, as the
 * caller's ReleaseHdc expects. Mono maps both DLL names here by the dllmap in 006's .dll.config.
 */
#include <stdio.h>
#include <string.h>
#include <zint.h>

typedef void GpGraphics;
typedef void GpBrush;
int GdipCreateSolidFill(unsigned int argb, GpBrush **brush);
int GdipFillRectangle(GpGraphics *graphics, GpBrush *brush, float x, float y, float width, float height);
int GdipDeleteBrush(GpBrush *brush);
int GdipGetDC(GpGraphics *graphics, void **hdc);
int GdipReleaseDC(GpGraphics *graphics, void *hdc);

/* The numbers of 006's ValueTypes.BarcodeType, which BarCode passes as symbology, and the zint
 * symbology each stands for. */
static const int symbologies[][2] = {
    {1, BARCODE_CODE39}, {2, BARCODE_EXCODE39}, {3, BARCODE_CODE93}, {4, BARCODE_CODE93},
    {5, BARCODE_CODABAR}, {6, BARCODE_CODE11}, {10, BARCODE_CODE128}, {11, BARCODE_CODE128},
    {12, BARCODE_CODE128B}, {13, BARCODE_CODE128}, {20, BARCODE_EANX}, {21, BARCODE_EANX},
    {40, BARCODE_KOREAPOST},
};

/*
 * Draws value as the given symbology, stretched over the rectangle x, y, width, height (pixels)
 * in color (a Windows COLORREF, 0x00BBGGRR). Only the bars are drawn, on the background already
 * there. Returns 0 when the symbol was drawn, else 1 for an unknown symbology or zint's error
 * number for a value the symbology can't encode.
 */
int drawBarcode(GpGraphics *hdc, int symbology, const char *value, int x, int y, int width, int height, int color)
{
    int zint_symbology = 0;
    for (size_t i = 0; i < sizeof symbologies / sizeof symbologies[0]; i++)
        if (symbologies[i][0] == symbology)
            zint_symbology = symbologies[i][1];
    if (zint_symbology == 0 || value == NULL)
        return 1;

    struct zint_symbol *symbol = ZBarcode_Create();
    symbol->symbology = zint_symbology;
    symbol->show_hrt = 0;
    symbol->input_mode = UNICODE_MODE;
    char data[256];
    /* Codabar needs start and stop characters (A to D); a value without them gets A and A. */
    if (zint_symbology == BARCODE_CODABAR && (value[0] == '\0' || strchr("ABCDabcd", value[0]) == NULL)) {
        snprintf(data, sizeof data, "A%sA", value);
        value = data;
    }
    int error = ZBarcode_Encode_and_Buffer_Vector(symbol, (const unsigned char *)value, 0, 0);
    if (error < ZINT_ERROR) {
        /* Whole pixels per module where the rectangle is wide enough, centred; else stretched. */
        float scale_x = width / symbol->vector->width;
        if (scale_x >= 1)
            scale_x = (int)scale_x;
        float left = x + (width - scale_x * symbol->vector->width) / 2;
        float scale_y = height / symbol->vector->height;
        GpBrush *brush;
        void *held;
        GdipReleaseDC(hdc, hdc);
        GdipCreateSolidFill(0xFF000000u | (color & 0xFF) << 16 | (color & 0xFF00) | (color >> 16 & 0xFF), &brush);
        for (struct zint_vector_rect *r = symbol->vector->rectangles; r != NULL; r = r->next)
            GdipFillRectangle(hdc, brush, left + r->x * scale_x, y + r->y * scale_y, r->width * scale_x, r->height * scale_y);
        GdipDeleteBrush(brush);
        GdipGetDC(hdc, &held);
        error = 0;
    }
    ZBarcode_Delete(symbol);
    return error;
}
