// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// One laid-out line of a control's text (see lib-status.md).
    /// </summary>
    public class TextRow
    {
        public List<CharInfomation> CharInfoList { get { throw new NotImplementedException(); } }

        public float StartPointY { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public float Width { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public float Height { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool LabelSizeOver { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }
}
