/*
 * Holds one table cell: its position, size and spans within the table, its background, six border
 * lines and the controls placed in it. The cell is read from XML, drawn in a background pass and a
 * border pass, and hands mouse events to the control under the pointer. Every border attribute is
 * a property that reads and writes one of the LineInfo objects, so those objects are the state
 * shared by loading, editing and DrawCell. The drawing position goes through the parent Row, and a
 * pending OffsetPosition is used up by the next AbsoluteLocation read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    /// <summary>
    /// view에서 사용하는 table control에서 컨트롤을 담는 cell을 선언한 class.
    /// 위치와 크기는 table 기준의 decimillimeter 단위이며, 병합된 영역은 DummyCell이 차지한다.
    /// </summary>
    public class Cell : CellBase, IHasControls
    {
        private string _id = string.Empty;
        private Point _location = Point.Empty;
        private Size _size = Size.Empty;
        private Point _offsetPosition = Point.Empty;
        /// <summary>
        /// Spans start at 1, one grid slot each way; this class draws with Size and never reads the
        /// spans itself.
        /// </summary>
        private int _colspan = 1;
        private int _rowspan = 1;
        /// <summary>
        /// The colour is white but switched off, so by default nothing fills the cell and whatever
        /// lies beneath shows through.
        /// </summary>
        private Color _backgroundColor = Color.White;
        private bool _backgroundColorVisible = false;
        private List<ControlBase> _controlList = new List<ControlBase>();

        // The four sides are shown by default, the two diagonals are hidden.
        private LineInfo _leftLine = NewLine(LinePosition.Left, true);
        private LineInfo _topLine = NewLine(LinePosition.Top, true);
        private LineInfo _rightLine = NewLine(LinePosition.Right, true);
        private LineInfo _bottomLine = NewLine(LinePosition.Bottom, true);
        private LineInfo _diagonalLeftLine = NewLine(LinePosition.DiagonalLeft, false);
        private LineInfo _diagonalRightLine = NewLine(LinePosition.DiagonalRight, false);

        public Cell()
        {
            // A cell made in code is written back with the type that CellBase.CreateCell reads.
            CellType = "Cell";
        }

        /// <summary>
        /// Every line starts black and solid. LineWidth is left as LineInfo sets it until a width
        /// attribute is read.
        /// </summary>
        private static LineInfo NewLine(LinePosition linePosition, bool visible)
        {
            LineInfo line = new LineInfo();
            line.LineType = linePosition;
            line.Visible = visible;
            line.LineColor = Color.Black;
            line.LineDashStyle = PenDashStyle.Solid;
            return line;
        }

        /// <summary>
        /// Applies the attributes first, so that Size is known when the child controls take the
        /// cell's size, then creates the child controls with this cell as their parent.
        /// </summary>
        public override void InitializeObject(XmlElement cellElement)
        {
            foreach (XmlAttribute attribute in cellElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            // Only direct child elements named control are read. Each one is created from its
            // control-type attribute, added to the list and given this cell as parent before its
            // own InitializeObject, so the cell is already reachable while the control loads.
            foreach (XmlNode node in cellElement.SelectNodes("control"))
            {
                XmlElement controlElement = node as XmlElement;
                if (controlElement != null)
                {
                    ControlBase control = ControlBase.CreateControl(controlElement.GetAttribute("control-type"));
                    ControlList.Add(control);
                    control.ParentElement = this;
                    control.InitializeObject(controlElement);
                }
            }
        }

        #region 그리기

        /// <summary>
        /// The full view and the design view draw both passes at once. The UpdateOrder methods draw
        /// only the pass asked for, so a caller can draw every cell's background before any border.
        /// </summary>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            DrawCell(g, DrawingOrderType.AllDrawing, bDrawValueOnly, false);
        }

        /// <summary>
        /// Only forwards to the controls: there is no fill, no border and no clipping, unlike
        /// DrawCell.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            foreach (ControlBase control in ControlList)
            {
                control.UpdateViewValue(g, bDrawValueOnly);
            }
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawCell(g, DrawingOrderType.AllDrawing, false, true);
        }

        public override void UpdateOrderView(MillimeterGraphics g, DrawingOrderType drawingOrderType, bool bDrawValueOnly = false)
        {
            DrawCell(g, drawingOrderType, bDrawValueOnly, false);
        }

        public override void UpdateOrderDesignView(MillimeterGraphics g, DrawingOrderType drawingOrderType)
        {
            DrawCell(g, drawingOrderType, false, true);
        }

        /// <summary>
        /// The background pass fills the cell and draws its controls clipped to the cell; the
        /// border pass draws the visible lines. A value-only pass draws the controls alone.
        /// </summary>
        private void DrawCell(MillimeterGraphics g, DrawingOrderType drawingOrderType, bool bDrawValueOnly, bool designView)
        {
            // Reading AbsoluteLocation here also clears any pending OffsetPosition, so the cell
            // area is computed once and reused for the fill, the clip and all six lines.
            Rectangle cellArea = new Rectangle(AbsoluteLocation, Size);

            if (drawingOrderType == DrawingOrderType.Background || drawingOrderType == DrawingOrderType.AllDrawing)
            {
                if (BackgroundColorVisible && !bDrawValueOnly)
                {
                    using (SolidBrush brush = new SolidBrush(BackgroundColor))
                    {
                        g.FillRectangle(brush, cellArea);
                    }
                }

                // Controls are clipped to the cell so that content larger than the cell stays out
                // of its neighbours. The earlier clip is restored afterwards so that later drawing
                // on the page is not cut to this cell.
                RectangleF prevClipRect = SetClipRect(g, cellArea);
                foreach (ControlBase control in ControlList)
                {
                    // The design view draws every control, hidden or not. In the view, a hidden
                    // control still gets UpdateViewValue instead of being skipped.
                    if (designView)
                    {
                        control.UpdateDesignView(g);
                    }
                    else if (control.Visible)
                    {
                        control.UpdateView(g, bDrawValueOnly);
                    }
                    else
                    {
                        control.UpdateViewValue(g, bDrawValueOnly);
                    }
                }
                ResetClipRect(g, prevClipRect);
            }

            // A value-only pass skips the borders, just as it skips the fill.
            if ((drawingOrderType == DrawingOrderType.Border || drawingOrderType == DrawingOrderType.AllDrawing) && !bDrawValueOnly)
            {
                // For example, a cell at (100, 200) with size 300 x 50 gets its left line at x 100
                // and its right line at x 400, both from y 200 to 250, and its top and bottom
                // lines at y 200 and 250.
                DrawLine(g, _leftLine, cellArea.Left, cellArea.Top, cellArea.Left, cellArea.Bottom);
                DrawLine(g, _topLine, cellArea.Left, cellArea.Top, cellArea.Right, cellArea.Top);
                DrawLine(g, _rightLine, cellArea.Right, cellArea.Top, cellArea.Right, cellArea.Bottom);
                DrawLine(g, _bottomLine, cellArea.Left, cellArea.Bottom, cellArea.Right, cellArea.Bottom);
                DrawLine(g, _diagonalLeftLine, cellArea.Left, cellArea.Top, cellArea.Right, cellArea.Bottom);
                DrawLine(g, _diagonalRightLine, cellArea.Right, cellArea.Top, cellArea.Left, cellArea.Bottom);
            }
        }

        /// <summary>
        /// A hidden line returns before any pen is made.
        /// </summary>
        private static void DrawLine(MillimeterGraphics g, LineInfo line, int x1, int y1, int x2, int y2)
        {
            if (!line.Visible)
            {
                return;
            }

            using (Pen pen = new Pen(line.LineColor))
            {
                // LineWidth is in points; the dash style enum is cast as the table border does.
                pen.Width = Unit.Pt2Pixel(line.LineWidth);
                pen.DashStyle = (DashStyle)line.LineDashStyle;
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        #endregion

        #region 마우스 이벤트

        /// <summary>
        /// The five mouse handlers share RouteMouseEvent and differ only in the Invoke method they
        /// call on the chosen control.
        /// </summary>
        public void OnMouseMove(UseCheckMouseEventArgs e)
        {
            RouteMouseEvent(e, (control, args) => control.InvokeOnMouseMove(args));
        }

        public void OnMouseClick(UseCheckMouseEventArgs e)
        {
            RouteMouseEvent(e, (control, args) => control.InvokeOnMouseClick(args));
        }

        public void OnMouseDoubleClick(UseCheckMouseEventArgs e)
        {
            RouteMouseEvent(e, (control, args) => control.InvokeOnMouseDoubleClick(args));
        }

        public void OnMouseUp(UseCheckMouseEventArgs e)
        {
            RouteMouseEvent(e, (control, args) => control.InvokeOnMouseUp(args));
        }

        public void OnMouseDown(UseCheckMouseEventArgs e)
        {
            RouteMouseEvent(e, (control, args) => control.InvokeOnMouseDown(args));
        }

        /// <summary>
        /// e is relative to the cell. The last control containing the point gets the event,
        /// relative to itself; its use flag is handed back and Tag names it.
        /// </summary>
        private void RouteMouseEvent(UseCheckMouseEventArgs e, Action<ControlBase, MouseEventArgs> invoke)
        {
            // Controls are tested in list order, and a later match replaces an earlier one. Where
            // controls overlap, the one drawn last, and so on top, gets the event. The test uses
            // each control's cell-relative Location.
            ControlBase targetControl = null;
            foreach (ControlBase control in ControlList)
            {
                if (new Rectangle(control.Location, control.Size).Contains(e.Location))
                {
                    targetControl = control;
                }
            }

            // When no control is under the point, e is left untouched, and IsUseEvent and Tag keep
            // what the caller set.
            if (targetControl == null)
            {
                return;
            }

            // Button, clicks and delta are copied and only the point is shifted. For example, a
            // control at (20, 10) and a point at (50, 30) in the cell give the control the point
            // (30, 20).
            UseCheckMouseEventArgs controlArgs = new UseCheckMouseEventArgs(e.Button, e.Clicks, e.X - targetControl.Location.X, e.Y - targetControl.Location.Y, e.Delta);
            invoke(targetControl, controlArgs);
            // The control's answer is copied back so that the caller sees both whether the event
            // was used and, through Tag, which control took it.
            e.IsUseEvent = controlArgs.IsUseEvent;
            e.Tag = targetControl;
        }

        #endregion

        /// <summary>
        /// 셀 안의 필수 입력 컨트롤(하위 컨트롤 포함) 중 필수 입력 오류가 설정된 것이 있는지 얻는다.
        /// </summary>
        public bool GetRequiredError()
        {
            return HasRequiredError(ControlList);
        }

        /// <summary>
        /// Searches depth first through each control and its own ControlList, and stops at the
        /// first control whose RequiredError is set. An empty list gives false.
        /// </summary>
        private static bool HasRequiredError(List<ControlBase> controls)
        {
            foreach (ControlBase control in controls)
            {
                IRequiredInput requiredInput = control as IRequiredInput;
                if ((requiredInput != null && requiredInput.RequiredError) || HasRequiredError(control.ControlList))
                {
                    return true;
                }
            }

            return false;
        }

        #region 속성

        /// <summary>
        /// 셀 안의 컨트롤 목록을 얻거나 설정한다.
        /// </summary>
        [Browsable(false)]
        [IterativeElement(true)]
        [ElementName("control")]
        public List<ControlBase> ControlList
        {
            // Setting the list swaps it wholesale: its controls are neither reparented nor resized
            // to the cell.
            get { return _controlList; }
            set { _controlList = value; }
        }

        /// <summary>
        /// 셀의 Id. DummyCell의 MasterCellId가 이 값을 가리킨다.
        /// </summary>
        [Browsable(false)]
        [AttributeName("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// table 기준 셀의 위치를 얻거나 설정한다.
        /// </summary>
        [Browsable(false)]
        [AttributeName("location")]
        public Point Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// 셀의 크기를 얻거나 설정한다. 셀 안의 컨트롤도 같은 크기가 된다.
        /// </summary>
        [Browsable(false)]
        [AttributeName("size")]
        public Size Size
        {
            get { return _size; }
            set
            {
                _size = value;
                // Only the controls already in the list are resized. In InitializeObject the size
                // attribute is applied before any control is added, so loaded controls get their
                // size another way.
                foreach (ControlBase control in ControlList)
                {
                    // ControlBase.Size takes the cell's size for a control whose parent is a cell.
                    control.Size = value;
                }
            }
        }

        /// <summary>
        /// Offset of a control nested inside the cell's control. It is added to the next
        /// AbsoluteLocation read only, and then cleared.
        /// </summary>
        [Browsable(false)]
        public Point OffsetPosition
        {
            set { _offsetPosition = value; }
        }

        /// <summary>
        /// 셀이 그려지는 Absolute 위치를 얻는다.
        /// </summary>
        [Browsable(false)]
        public Point AbsoluteLocation
        {
            get
            {
                // For example, location (100, 200) with offset (5, 10) gives (105, 210). Because
                // the field is then cleared, a second read returns the plain cell position, so an
                // offset has to be set just before the one read that needs it.
                Point offsetPosition = _location;
                offsetPosition.Offset(_offsetPosition);
                _offsetPosition = Point.Empty;

                // The cell must sit in a Row, which turns the point into the drawing position.
                return (ParentElement as Row).GetAbsoluteParentPosition(offsetPosition);
            }
        }

        [Browsable(false)]
        [AttributeName("colspan")]
        public int Colspan
        {
            get { return _colspan; }
            set { _colspan = value; }
        }

        [Browsable(false)]
        [AttributeName("rowspan")]
        public int Rowspan
        {
            get { return _rowspan; }
            set { _rowspan = value; }
        }

        /// <summary>
        /// The colour is drawn only while BackgroundColorVisible is true, and never in a value-only
        /// pass.
        /// </summary>
        [DisplayName("배경색")]
        [AttributeName("background-color")]
        [Category("Appearance")]
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }

        [DisplayName("배경색 적용")]
        [AttributeName("background-color-visible")]
        [Category("Appearance")]
        public bool BackgroundColorVisible
        {
            get { return _backgroundColorVisible; }
            set { _backgroundColorVisible = value; }
        }

        /// <summary>
        /// These getters return the LineInfo objects themselves, so a change made through them is
        /// what DrawCell draws next. The diagonals have no such getter.
        /// </summary>
        [Browsable(false)]
        public LineInfo LeftLine
        {
            get { return _leftLine; }
        }

        [Browsable(false)]
        public LineInfo TopLine
        {
            get { return _topLine; }
        }

        [Browsable(false)]
        public LineInfo RightLine
        {
            get { return _rightLine; }
        }

        [Browsable(false)]
        public LineInfo BottomLine
        {
            get { return _bottomLine; }
        }

        #endregion

        #region 선 속성 (LineInfo에 저장)

        /// <summary>
        /// Each property below reads and writes one field of a LineInfo. This is how XML attributes
        /// such as left-line-width reach the border DrawCell draws.
        /// </summary>
        [DisplayName("왼쪽 선 보이기")]
        [AttributeName("left-line-visible")]
        [Category("Appearance")]
        public bool LeftLineVisible
        {
            get { return _leftLine.Visible; }
            set { _leftLine.Visible = value; }
        }

        [DisplayName("왼쪽 선 색")]
        [AttributeName("left-line-color")]
        [Category("Appearance")]
        public Color LeftLineColor
        {
            get { return _leftLine.LineColor; }
            set { _leftLine.LineColor = value; }
        }

        /// <summary>
        /// The width is in points; DrawLine turns it into a pen width with Unit.Pt2Pixel.
        /// </summary>
        [DisplayName("왼쪽 선 두께")]
        [AttributeName("left-line-width")]
        [Category("Appearance")]
        public float LeftLineWidth
        {
            get { return _leftLine.LineWidth; }
            set { _leftLine.LineWidth = value; }
        }

        /// <summary>
        /// This value is drawn by casting its number to DashStyle, so it selects the GDI+ style
        /// with the same number.
        /// </summary>
        [DisplayName("왼쪽 선 종류")]
        [AttributeName("left-line-dash-style")]
        [Category("Appearance")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle LeftLineDashStyle
        {
            get { return _leftLine.LineDashStyle; }
            set { _leftLine.LineDashStyle = value; }
        }

        [DisplayName("위쪽 선 보이기")]
        [AttributeName("top-line-visible")]
        [Category("Appearance")]
        public bool TopLineVisible
        {
            get { return _topLine.Visible; }
            set { _topLine.Visible = value; }
        }

        [DisplayName("위쪽 선 색")]
        [AttributeName("top-line-color")]
        [Category("Appearance")]
        public Color TopLineColor
        {
            get { return _topLine.LineColor; }
            set { _topLine.LineColor = value; }
        }

        [DisplayName("위쪽 선 두께")]
        [AttributeName("top-line-width")]
        [Category("Appearance")]
        public float TopLineWidth
        {
            get { return _topLine.LineWidth; }
            set { _topLine.LineWidth = value; }
        }

        [DisplayName("위쪽 선 종류")]
        [AttributeName("top-line-dash-style")]
        [Category("Appearance")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle TopLineDashStyle
        {
            get { return _topLine.LineDashStyle; }
            set { _topLine.LineDashStyle = value; }
        }

        [DisplayName("오른쪽 선 보이기")]
        [AttributeName("right-line-visible")]
        [Category("Appearance")]
        public bool RightLineVisible
        {
            get { return _rightLine.Visible; }
            set { _rightLine.Visible = value; }
        }

        [DisplayName("오른쪽 선 색")]
        [AttributeName("right-line-color")]
        [Category("Appearance")]
        public Color RightLineColor
        {
            get { return _rightLine.LineColor; }
            set { _rightLine.LineColor = value; }
        }

        [DisplayName("오른쪽 선 두께")]
        [AttributeName("right-line-width")]
        [Category("Appearance")]
        public float RightLineWidth
        {
            get { return _rightLine.LineWidth; }
            set { _rightLine.LineWidth = value; }
        }

        [DisplayName("오른쪽 선 종류")]
        [AttributeName("right-line-dash-style")]
        [Category("Appearance")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle RightLineDashStyle
        {
            get { return _rightLine.LineDashStyle; }
            set { _rightLine.LineDashStyle = value; }
        }

        [DisplayName("아래쪽 선 보이기")]
        [AttributeName("bottom-line-visible")]
        [Category("Appearance")]
        public bool BottomLineVisible
        {
            get { return _bottomLine.Visible; }
            set { _bottomLine.Visible = value; }
        }

        [DisplayName("아래쪽 선 색")]
        [AttributeName("bottom-line-color")]
        [Category("Appearance")]
        public Color BottomLineColor
        {
            get { return _bottomLine.LineColor; }
            set { _bottomLine.LineColor = value; }
        }

        [DisplayName("아래쪽 선 두께")]
        [AttributeName("bottom-line-width")]
        [Category("Appearance")]
        public float BottomLineWidth
        {
            get { return _bottomLine.LineWidth; }
            set { _bottomLine.LineWidth = value; }
        }

        [DisplayName("아래쪽 선 종류")]
        [AttributeName("bottom-line-dash-style")]
        [Category("Appearance")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle BottomLineDashStyle
        {
            get { return _bottomLine.LineDashStyle; }
            set { _bottomLine.LineDashStyle = value; }
        }

        /// <summary>
        /// Hidden by default; when shown, the line runs from the top-left to the bottom-right
        /// corner of the cell area.
        /// </summary>
        [DisplayName("대각선(＼) 보이기")]
        [AttributeName("diagonal-left-line-visible")]
        [Category("Appearance")]
        public bool DiagonalLeftLineVisible
        {
            get { return _diagonalLeftLine.Visible; }
            set { _diagonalLeftLine.Visible = value; }
        }

        [DisplayName("대각선(＼) 색")]
        [AttributeName("diagonal-left-line-color")]
        [Category("Appearance")]
        public Color DiagonalLeftLineColor
        {
            get { return _diagonalLeftLine.LineColor; }
            set { _diagonalLeftLine.LineColor = value; }
        }

        [DisplayName("대각선(＼) 두께")]
        [AttributeName("diagonal-left-line-width")]
        [Category("Appearance")]
        public float DiagonalLeftLineWidth
        {
            get { return _diagonalLeftLine.LineWidth; }
            set { _diagonalLeftLine.LineWidth = value; }
        }

        [DisplayName("대각선(＼) 종류")]
        [AttributeName("diagonal-left-line-dash-style")]
        [Category("Appearance")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle DiagonalLeftLineDashStyle
        {
            get { return _diagonalLeftLine.LineDashStyle; }
            set { _diagonalLeftLine.LineDashStyle = value; }
        }

        /// <summary>
        /// Hidden by default; when shown, the line runs from the top-right to the bottom-left
        /// corner. Both diagonals are drawn after the four sides, so they lie over them.
        /// </summary>
        [DisplayName("대각선(／) 보이기")]
        [AttributeName("diagonal-right-line-visible")]
        [Category("Appearance")]
        public bool DiagonalRightLineVisible
        {
            get { return _diagonalRightLine.Visible; }
            set { _diagonalRightLine.Visible = value; }
        }

        [DisplayName("대각선(／) 색")]
        [AttributeName("diagonal-right-line-color")]
        [Category("Appearance")]
        public Color DiagonalRightLineColor
        {
            get { return _diagonalRightLine.LineColor; }
            set { _diagonalRightLine.LineColor = value; }
        }

        [DisplayName("대각선(／) 두께")]
        [AttributeName("diagonal-right-line-width")]
        [Category("Appearance")]
        public float DiagonalRightLineWidth
        {
            get { return _diagonalRightLine.LineWidth; }
            set { _diagonalRightLine.LineWidth = value; }
        }

        /// <summary>
        /// As with the other lines, a style set here takes effect on the next border pass and is
        /// ignored in value-only passes.
        /// </summary>
        [DisplayName("대각선(／) 종류")]
        [AttributeName("diagonal-right-line-dash-style")]
        [Category("Appearance")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle DiagonalRightLineDashStyle
        {
            get { return _diagonalRightLine.LineDashStyle; }
            set { _diagonalRightLine.LineDashStyle = value; }
        }

        #endregion
    }
}
