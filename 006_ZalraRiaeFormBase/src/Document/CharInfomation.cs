// PENDING SKELETON: to be written for real
using System;
using System.Drawing;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// One laid-out character of a TextRow (see lib-status.md).
    /// </summary>
    public class CharInfomation
    {
        public char Value { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public PointF Location { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public SizeF Size { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }
}
