using System.Drawing;
using ZalraRia.eForm.PlugInIF;
using ZXing;
using ZXing.QrCode;


namespace ZalraRia.eForm.QrCodeProxy
{
  /// <summary>
  /// Implementation af IQrCodeNet interfacet.
  /// Denne facade bruger ZXing.Net dll
  /// </summary>
  internal class QrCodeNetFacade : IQrCodeNet
  {
    #region IQrCodeNet Members

    /// <summary>
    /// Hjælpemetode der allokerer en BarcodeWriter, Writer,
    /// en QrCodeEncodingOptions og en QrCodeWriter med for giver parametre 
    /// Herefter skriver det information via barcodeWriter til billedet
    /// </summary>
    /// <param name="value"></param>
    /// <param name="size"></param>
    /// <param name="startPos"></param>
    /// <param name="dotSize"></param>
    /// <param name="g"></param>
    public void DrawQrCode(Graphics g, int dotSize, Point startPos, Size size, string value)
    {
      // Margin 0 lets the code fill the whole rectangle with no quiet zone around it. UTF-8 is set
      // so that non-ASCII text is encoded correctly.
      var writer = new ZXing.BarcodeWriter
      {
        Format = BarcodeFormat.QR_CODE,
        Options = new QrCodeEncodingOptions
        {
          Width = size.Width,
          Height = size.Height,
          Margin = 0,
          CharacterSet = "utf-8"
        }
      };

      // Each call renders a new bitmap, and the using block disposes it once it has been drawn.
      using (var bitmapQrImage = writer.Write(value))
      {
        // DrawImage scales the bitmap to this rectangle, so the drawn code always takes exactly
        // this size.
        Rectangle destRect = new Rectangle(startPos, size);
        g.DrawImage(bitmapQrImage, destRect);
      }
    }

    #endregion
  }
}
