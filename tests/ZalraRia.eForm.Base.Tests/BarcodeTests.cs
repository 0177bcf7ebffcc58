using System.Drawing;
using Xunit;

namespace ZalraRia.eForm.Base.Tests
{
    public class BarcodeTests
    {
        /// <summary>A type the plug-in doesn't know; each kind drawing its value is a viewer test.</summary>
        [Fact]
        public void UnknownBarcodeTypeShowsThePlugInsErrorText()
        {
            var page = new TestDocument("<control control-type=\"TBarCode\" id=\"unknown\" location=\"{x=100,y=1400}\" size=\"{width=800,height=300}\" barcode-type=\"999\" value=\"1234\"/>");
            using (Bitmap drawn = page.DrawControl("unknown"))
            using (var expected = new Bitmap(drawn.Width, drawn.Height))
            {
                using (Graphics g = Graphics.FromImage(expected))
                {
                    g.Clear(Color.White);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    g.DrawString("바코드 생성 오류", new Font("맑은 고딕", 11f), Brushes.Black, 0, 0);
                }
                for (int x = 0; x < drawn.Width; x++)
                    for (int y = 0; y < drawn.Height; y++)
                        Assert.Equal(expected.GetPixel(x, y), drawn.GetPixel(x, y));
            }
        }
    }
}
