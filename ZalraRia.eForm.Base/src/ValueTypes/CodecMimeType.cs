/*
 * Names image codecs, with none at -1 below the real ones.
 */
using System.Drawing.Imaging;

namespace ZalraRia.eForm.Base.ValueTypes
{
    public enum CodecMimeType
    {
        none = -1,
        bmp = 0,
        jpeg = 1,
        gif = 2,
        tiff = 3,
    }
}
