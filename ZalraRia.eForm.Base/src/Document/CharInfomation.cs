using System.Drawing;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// One laid-out character of a TextRow: the character, where it is drawn and its measured size,
    /// in decimillimetres.
    /// </summary>
    public class CharInfomation
    {
        public char Value { get; set; }

        public PointF Location { get; set; }

        public SizeF Size { get; set; }
    }
}
