/*
 * Exports a line shape as a Line element at its absolute position, with dash style, width and
 * colour. It also reports whether the export state marks that line as a page break, so the page
 * exporter can split there.
 */
using System;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace ZalraRia.eForm.Export.Document.Controls
{
    /// <summary>
    /// 匯出線元素
    /// </summary>
    class ExportControlLine
    {
        /// <summary>
        /// ExportState
        /// </summary>
        private ExportState _expState;

        static int PictureID { get; set; }
        static string UrlOrPath { get; set; }
        public ExportControlLine(ExportState expState)
        {
            this._expState = expState;
            var test = this._expState;
        }

        /// <summary>
        /// Reset to false at the start of every Export call, so it only reflects the most recently
        /// exported line.
        /// </summary>
        public bool BreakPointMarkAny { get; set; }
        public Point BreakPoint { get; set; }

        public XmlElement Export(int x, int y, ControlBase control)
        {
            BreakPointMarkAny = false;
            LineShape temp = null;
            if ((temp = control as LineShape) != null)
            {
                XmlElement xmlElementLine = this._expState.XmlDoc.CreateElement(string.Empty, XMLTag.Line, string.Empty);

                int sizeX = control.Location.X + x;
                int sizeY = control.Location.Y + y;

                int sizeW = control.Size.Width;
                int sizeH = control.Size.Height;

                xmlElementLine.SetAttribute(XMLTag.X1, Convert.ToString(sizeX));
                xmlElementLine.SetAttribute(XMLTag.Y1, Convert.ToString(sizeY));
                xmlElementLine.SetAttribute(XMLTag.Width, Convert.ToString(sizeW));
                xmlElementLine.SetAttribute(XMLTag.Height, Convert.ToString(sizeH));


                xmlElementLine.SetAttribute(XMLTag.LineStyle, TransferValue.TransferLineStyle(true, temp.LineDashStyle));

                xmlElementLine.SetAttribute(XMLTag.LineWidth, TransferValue.TransferLineWidth(temp.LineWidth));

                xmlElementLine.SetAttribute(XMLTag.LineColor, TransferValue.TransferColor(temp.LineColor));

                if (this._expState.IsBreakPoint(temp))
                {
                    BreakPointMarkAny = true;
                    // Holds the negated absolute position of the break line, which ExportPage adds
                    // to its offset so later controls are placed relative to the line. A line at
                    // absolute Y 1100 gives a Y of -1100.
                    BreakPoint = new Point(sizeX * -1, sizeY * -1);
                }

                return xmlElementLine;
            }
            // Controls that are not LineShape give null.
            return null;
        }
    }
}
