using System.Collections.Generic;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// One laid-out line of a control's text: its characters, where it starts and how big it is,
    /// in decimillimetres. Filled by ControlBase's text layout.
    /// </summary>
    public class TextRow
    {
        private List<CharInfomation> _charInfoList = new List<CharInfomation>();

        /// <summary>
        /// The characters of the row, in text order.
        /// </summary>
        public List<CharInfomation> CharInfoList
        {
            get { return _charInfoList; }
        }

        /// <summary>
        /// Top of the row.
        /// </summary>
        public float StartPointY { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>
        /// True when the row was broken because the text ran past the area's width, false when it
        /// ended at a line break or the end of the text.
        /// </summary>
        public bool LabelSizeOver { get; set; }
    }
}
