// Stand-in for the DataMatrix.net library (assembly DataMatrix.net), which 011's
// DataMatrixNetFacade draws with and which no package registry serves. It has only the member
// that the facade calls and hands the encoding on to ZXing.Net's DataMatrix writer.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;

namespace DataMatrix.net
{
    public class DmtxImageEncoder
    {
        /// <summary>
        /// Encodes val as a DataMatrix symbol and paints it black on white, each module dotSize
        /// pixels square, inside a quiet zone margin modules wide.
        /// </summary>
        public Bitmap EncodeImage(string val, int dotSize, int margin)
        {
            var hints = new Dictionary<EncodeHintType, object>();
            // Text past ISO-8859-1, such as Korean, is encoded as UTF-8.
            if (val.Any(c => c > 0xFF))
            {
                hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
            }
            BitMatrix modules = new DataMatrixWriter().encode(val, BarcodeFormat.DATA_MATRIX, 0, 0, hints);
            int quietZone = margin * dotSize;
            var bitmap = new Bitmap(modules.Width * dotSize + 2 * quietZone, modules.Height * dotSize + 2 * quietZone);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                for (int y = 0; y < modules.Height; y++)
                {
                    for (int x = 0; x < modules.Width; x++)
                    {
                        if (modules[x, y])
                        {
                            graphics.FillRectangle(Brushes.Black, quietZone + x * dotSize, quietZone + y * dotSize, dotSize, dotSize);
                        }
                    }
                }
            }
            return bitmap;
        }
    }
}
