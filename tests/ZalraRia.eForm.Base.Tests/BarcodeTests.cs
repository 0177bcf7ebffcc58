using System.Drawing;
using Xunit;
using ZXing;

namespace ZalraRia.eForm.Base.Tests
{
    public class BarcodeTests
    {
        private static readonly TestDocument Page = new TestDocument(
            "<control control-type=\"BarCode\" id=\"bar\" location=\"{x=100,y=100}\" size=\"{width=800,height=300}\" barcode-type=\"Code128\" value=\"BAR-12345\"/>"
            + "<control control-type=\"TBarCode\" id=\"tbar\" location=\"{x=100,y=500}\" size=\"{width=800,height=300}\" barcode-type=\"Code39\" value=\"TBAR678\"/>"
            + "<control control-type=\"QrCode\" id=\"qr\" location=\"{x=100,y=900}\" size=\"{width=400,height=400}\" value=\"환자번호 12345\"/>"
            + "<control control-type=\"DataMatrix\" id=\"dm\" location=\"{x=600,y=900}\" size=\"{width=400,height=400}\" value=\"DM 4321\"/>"
            + "<control control-type=\"TBarCode\" id=\"unknown\" location=\"{x=100,y=1400}\" size=\"{width=800,height=300}\" barcode-type=\"999\" value=\"1234\"/>");

        [Theory]
        [InlineData("bar", "BAR-12345")]
        [InlineData("tbar", "TBAR678")]
        [InlineData("qr", "환자번호 12345")]
        [InlineData("dm", "DM 4321")]
        public void EachBarcodeKindDecodesToItsValue(string id, string value)
        {
            using (Bitmap symbol = Page.DrawControl(id))
            using (var framed = new Bitmap(symbol.Width + 40, symbol.Height + 40))
            {
                // The quiet zone that the symbol drawn edge to edge lacks.
                using (Graphics g = Graphics.FromImage(framed))
                {
                    g.Clear(Color.White);
                    g.DrawImage(symbol, 20, 20, symbol.Width, symbol.Height);
                }
                var reader = new BarcodeReader { Options = { TryHarder = true } };
                Result result = reader.Decode(framed);
                Assert.NotNull(result);
                Assert.Equal(value, result.Text);
            }
        }

        [Fact]
        public void UnknownBarcodeTypeShowsThePlugInsErrorText()
        {
            using (Bitmap drawn = Page.DrawControl("unknown"))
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
