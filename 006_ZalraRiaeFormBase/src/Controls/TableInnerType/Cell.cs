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
