using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace ZalraRia.eForm.Base.Tests
{
    public class DrawingTests
    {
        [Fact]
        public void ArcsNarrowerThanAPixelAreFilledWithoutError()
        {
            // At scale 0.1 an arc 1 unit wide rounds to 0 pixels; it is filled 1 pixel wide.
            using (Bitmap bmp = new Bitmap(20, 20))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                MillimeterGraphics mg = new MillimeterGraphics(g, 0.1f);
                List<ArcPath> arcs = new List<ArcPath> { new ArcPath(0, 0, 1, 1, 180, 90), new ArcPath(0, 0, 1, 1, 270, 90) };
                Assert.Null(Record.Exception(() => mg.FillPath(Brushes.Black, arcs)));
            }
        }

        [Fact]
        public void RectanglesOnAMillimetreGraphicsAreDrawnAsGiven()
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                MillimeterGraphics mg = new MillimeterGraphics(g, 0.1f);
                Rectangle rect = new Rectangle(10, 10, 20, 30);
                Assert.Equal(rect, mg.DrawRectangle(Pens.Black, rect));
                Assert.Equal(rect.Location, mg.DrawRectangleSquare(Pens.Black, rect).Location);
            }
        }
    }
}
