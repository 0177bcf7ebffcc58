using System.Drawing;

namespace ZalraRia.eForm.PlugInIF
{
    /// <summary>
    /// Barcode plug-in (ZalraRia.eForm.TBarCodeProxy): draws a barcode of the named symbology.
    /// </summary>
    public interface ITBarCode
    {
        void DrawBarCode(string barCodeType, Graphics g, Point startPos, Size size, string value, bool isTextVisible);
    }
}
