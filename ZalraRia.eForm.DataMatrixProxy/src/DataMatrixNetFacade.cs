/*
 * Renders a string as a Data Matrix symbol on the caller's Graphics by encoding it to a bitmap and
 * stretching that bitmap into the box at startPos.
 */
using System.Drawing;
using ZalraRia.eForm.PlugInIF;
using DataMatrix.net;

namespace ZalraRia.eForm.DataMatrixProxy {
    public class DataMatrixNetFacade : IDataMatrixNet {
        public void DrawDataMatrix(Graphics g, int dotSize, Point startPos, Size size, string value) {
            DmtxImageEncoder dmtxImageEncoderReference = new DmtxImageEncoder();
            Rectangle boundingBoxReference;
            using (Bitmap bmpReference = dmtxImageEncoderReference.EncodeImage(value, dotSize, 1)) {
                boundingBoxReference = new Rectangle(startPos, size);
                // DrawImage scales the bitmap to fit this rectangle, so size rather than dotSize
                // sets the drawn symbol's final dimensions.
                g.DrawImage(bmpReference, boundingBoxReference);
            }
        }
    }
}
