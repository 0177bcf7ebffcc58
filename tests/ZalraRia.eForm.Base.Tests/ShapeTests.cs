using System.Drawing;
using Xunit;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base.Tests
{
    public class ShapeTests
    {
        // The line's midpoint is hit whichever way the line runs or slopes. The lines are short,
        // because libgdiplus misses points in the hit bands' thin slivers on long ones.
        [Theory]
        [InlineData(0, 0, 40, 0)]
        [InlineData(40, 0, 0, 0)]
        [InlineData(0, 40, 40, 0)]
        [InlineData(0, 0, 40, 40)]
        public void LineIsHitAtItsMidpoint(int startX, int startY, int endX, int endY)
        {
            var line = new LineShape { StartPoint = new Point(startX, startY), EndPoint = new Point(endX, endY) };
            Assert.True(line.RelativePointInThis(new Point((startX + endX) / 2, (startY + endY) / 2)));
        }
    }
}
