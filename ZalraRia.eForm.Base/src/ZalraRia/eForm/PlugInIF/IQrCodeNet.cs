using System.Drawing;

namespace ZalraRia.eForm.PlugInIF
{
    /// <summary>
    /// QR code plug-in (ZalraRia.eForm.QrCodeProxy), found by this name in the QrCodeModule
    /// assembly.
    /// </summary>
    public interface IQrCodeNet
    {
        void DrawQrCode(Graphics g, int dotSize, Point startPos, Size size, string value);
    }
}
