// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    /// <summary>
    /// Table cell that holds controls (see lib-status.md).
    /// </summary>
    public class Cell : CellBase, IHasControls
    {
        public List<ControlBase> ControlList { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public string Id { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Point OffsetPosition { set { throw new NotImplementedException(); } }

        public Point Location { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Point AbsoluteLocation { get { throw new NotImplementedException(); } }

        public Size Size { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public int Colspan { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public int Rowspan { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public LineInfo LeftLine { get { throw new NotImplementedException(); } }

        public LineInfo TopLine { get { throw new NotImplementedException(); } }

        public LineInfo RightLine { get { throw new NotImplementedException(); } }

        public LineInfo BottomLine { get { throw new NotImplementedException(); } }

        public float LeftLineWidth { get { throw new NotImplementedException(); } }

        public float TopLineWidth { get { throw new NotImplementedException(); } }

        public float RightLineWidth { get { throw new NotImplementedException(); } }

        public float BottomLineWidth { get { throw new NotImplementedException(); } }

        // Read by 013's ExportControlTableCell (the border sides, the two diagonals and the background).

        public bool LeftLineVisible { get { throw new NotImplementedException(); } }

        public ValueTypes.PenDashStyle LeftLineDashStyle { get { throw new NotImplementedException(); } }

        public Color LeftLineColor { get { throw new NotImplementedException(); } }

        public bool TopLineVisible { get { throw new NotImplementedException(); } }

        public ValueTypes.PenDashStyle TopLineDashStyle { get { throw new NotImplementedException(); } }

        public Color TopLineColor { get { throw new NotImplementedException(); } }

        public bool RightLineVisible { get { throw new NotImplementedException(); } }

        public ValueTypes.PenDashStyle RightLineDashStyle { get { throw new NotImplementedException(); } }

        public Color RightLineColor { get { throw new NotImplementedException(); } }

        public bool BottomLineVisible { get { throw new NotImplementedException(); } }

        public ValueTypes.PenDashStyle BottomLineDashStyle { get { throw new NotImplementedException(); } }

        public Color BottomLineColor { get { throw new NotImplementedException(); } }

        public bool DiagonalLeftLineVisible { get { throw new NotImplementedException(); } }

        public ValueTypes.PenDashStyle DiagonalLeftLineDashStyle { get { throw new NotImplementedException(); } }

        public float DiagonalLeftLineWidth { get { throw new NotImplementedException(); } }

        public Color DiagonalLeftLineColor { get { throw new NotImplementedException(); } }

        public bool DiagonalRightLineVisible { get { throw new NotImplementedException(); } }

        public ValueTypes.PenDashStyle DiagonalRightLineDashStyle { get { throw new NotImplementedException(); } }

        public float DiagonalRightLineWidth { get { throw new NotImplementedException(); } }

        public Color DiagonalRightLineColor { get { throw new NotImplementedException(); } }

        public bool BackgroundColorVisible { get { throw new NotImplementedException(); } }

        public Color BackgroundColor { get { throw new NotImplementedException(); } }

        public override void InitializeObject(XmlElement cellElement)
        {
            throw new NotImplementedException();
        }

        public bool GetRequiredError()
        {
            throw new NotImplementedException();
        }

        public void OnMouseMove(UseCheckMouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void OnMouseClick(UseCheckMouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void OnMouseDoubleClick(UseCheckMouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void OnMouseUp(UseCheckMouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void OnMouseDown(UseCheckMouseEventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
