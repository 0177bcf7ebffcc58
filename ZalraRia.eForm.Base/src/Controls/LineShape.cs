/*
 * Draws a straight line between two stored endpoints and lets the form treat it as a rectangular
 * element. StartPoint and EndPoint are the only stored geometry. Location and Size are computed
 * from them as the corner and extent of their bounding box, and writing either one moves the
 * endpoints. Drawing and the absolute hit test first shift the endpoints by the parent's absolute
 * position, while the relative hit test uses them as stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using Point = System.Drawing.Point;

namespace ZalraRia.eForm.Base.Controls
{
    public class LineShape : ShapeBase
    {
        #region 변수

        /// <summary>
        /// Half the side of the square that both hit tests place around each endpoint, in the same
        /// units as StartPoint; 5 makes each square 10 units across.
        /// </summary>
        private const int SELECT_SPACE = 5; // 4포인트의 영역만큼 확장해서 영역판단을 함.

        private PenDashStyle _lineDashStyle;
        private Color _lineColor;
        private float _lineWidth;

        #endregion

        public LineShape()
        {
        }

        #region 오버라이드

        public override string GetAccessibleVoiceMessage()
        {
            return AccessibleName + " " + Resources.acce_msg_ctrl_type_line;
        }

        /// <summary>
        /// The line is drawn only on a full redraw that IsUpdateSkipCase does not reject. A
        /// value-only pass returns before anything is painted, and base.UpdateView is reached only
        /// after the line has been drawn.
        /// </summary>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            // 값만 갱신해야 할때는 아무것도 하지 않는다.
            if (bDrawValueOnly)
                return;

            DrawLineShape(g);

            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawLineShape(g);

            base.UpdateDesignView(g);
        }

        /// <summary>
        /// StartPoint and EndPoint are copied into locals before Offset because Point is a value
        /// type, so the drawn line moves by the parent's absolute position while the stored
        /// endpoints stay unchanged.
        /// </summary>
        private void DrawLineShape(MillimeterGraphics g)
        {
            var parentPosition = GetAbsoluteParentPosition(this, Point.Empty);

            var startPoint = StartPoint;
            startPoint.Offset(parentPosition);

            var endPoint = EndPoint;
            endPoint.Offset(parentPosition);

            using (var pen = new Pen(LineColor))
            {
                pen.DashStyle = (DashStyle) LineDashStyle;
                // LineWidth is held in points and converted to pixels here. The dash style is a
                // plain cast, so PenDashStyle values have to line up with DashStyle values.
                pen.Width = Unit.Pt2Pixel(LineWidth);

                g.DrawLine(pen, startPoint, endPoint);
            }
        }

        /// <summary>
        /// Tests pt against the line in absolute coordinates, with both endpoints shifted as in
        /// drawing. For start (0,0) and end (100,0) after the shift, the first band is the
        /// rectangle (-5,-5), (105,-5), (105,5), (-5,5), so a click up to 5 units above or below
        /// the line hits. The second band is the thin parallelogram (-5,-5), (5,-5), (105,5),
        /// (95,5).
        /// </summary>
        public override bool AbsPointInThis(System.Drawing.Point pt)
        {
            var lineAreaPoint = new GraphicsPath();

            var parentPosition = GetAbsoluteParentPosition(this, System.Drawing.Point.Empty);

            var newStartPoint = StartPoint;
            var newEndPoint = EndPoint;

            newStartPoint.Offset(parentPosition);
            newEndPoint.Offset(parentPosition);

            var pointStart1 = new System.Drawing.Point(newStartPoint.X - SELECT_SPACE, newStartPoint.Y - SELECT_SPACE);
            var pointStart2 = new System.Drawing.Point(newStartPoint.X + SELECT_SPACE, newStartPoint.Y - SELECT_SPACE);
            var pointStart3 = new System.Drawing.Point(newStartPoint.X - SELECT_SPACE, newStartPoint.Y + SELECT_SPACE);

            var pointEnd2 = new System.Drawing.Point(newEndPoint.X + SELECT_SPACE, newEndPoint.Y - SELECT_SPACE);
            var pointEnd3 = new System.Drawing.Point(newEndPoint.X - SELECT_SPACE, newEndPoint.Y + SELECT_SPACE);
            var pointEnd4 = new System.Drawing.Point(newEndPoint.X + SELECT_SPACE, newEndPoint.Y + SELECT_SPACE);

            // One band per diagonal between the endpoint boxes; each is tested on its own, so the
            // point is hit when it lies in either band, whichever way the line runs.
            lineAreaPoint.AddLine(pointStart1, pointEnd2);
            lineAreaPoint.AddLine(pointEnd2, pointEnd4);
            lineAreaPoint.AddLine(pointEnd4, pointStart3);
            lineAreaPoint.AddLine(pointStart3, pointStart1);
            lineAreaPoint.CloseFigure();

            var lineAreaPoint2 = new GraphicsPath();
            lineAreaPoint2.AddLine(pointStart1, pointStart2);
            lineAreaPoint2.AddLine(pointStart2, pointEnd4);
            lineAreaPoint2.AddLine(pointEnd4, pointEnd3);
            lineAreaPoint2.AddLine(pointEnd3, pointStart1);

            lineAreaPoint2.CloseFigure();

            // IsVisible on a closed path tests its filled interior, so pt counts anywhere inside
            // either band, not only on its outline.
            return lineAreaPoint.IsVisible(pt) || lineAreaPoint2.IsVisible(pt);
        }

        /// <summary>
        /// Builds the same two bands as AbsPointInThis from StartPoint and EndPoint without the
        /// parent offset, so pt must be in the same coordinates as the stored endpoints.
        /// </summary>
        public override bool RelativePointInThis(System.Drawing.Point pt)
        {
            var lineAreaPoint = new GraphicsPath();

            var pointStart1 = new System.Drawing.Point(StartPoint.X - SELECT_SPACE, StartPoint.Y - SELECT_SPACE);
            var pointStart2 = new System.Drawing.Point(StartPoint.X + SELECT_SPACE, StartPoint.Y - SELECT_SPACE);
            var pointStart3 = new System.Drawing.Point(StartPoint.X - SELECT_SPACE, StartPoint.Y + SELECT_SPACE);

            var pointEnd2 = new System.Drawing.Point(EndPoint.X + SELECT_SPACE, EndPoint.Y - SELECT_SPACE);
            var pointEnd3 = new System.Drawing.Point(EndPoint.X - SELECT_SPACE, EndPoint.Y + SELECT_SPACE);
            var pointEnd4 = new System.Drawing.Point(EndPoint.X + SELECT_SPACE, EndPoint.Y + SELECT_SPACE);

            lineAreaPoint.AddLine(pointStart1, pointEnd2);
            lineAreaPoint.AddLine(pointEnd2, pointEnd4);
            lineAreaPoint.AddLine(pointEnd4, pointStart3);
            lineAreaPoint.AddLine(pointStart3, pointStart1);
            lineAreaPoint.CloseFigure();

            var lineAreaPoint2 = new GraphicsPath();
            lineAreaPoint2.AddLine(pointStart1, pointStart2);
            lineAreaPoint2.AddLine(pointStart2, pointEnd4);
            lineAreaPoint2.AddLine(pointEnd4, pointEnd3);
            lineAreaPoint2.AddLine(pointEnd3, pointStart1);

            lineAreaPoint2.CloseFigure();

            return lineAreaPoint.IsVisible(pt) || lineAreaPoint2.IsVisible(pt);
        }

        [Browsable(false)]
        public override bool ValueHideOnEditing
        {
            get => base.ValueHideOnEditing;
            set => base.ValueHideOnEditing = value;
        }

        #endregion

        #region 프로퍼티

        [Browsable(false)]
        [AttributeName("start-point")]
        public System.Drawing.Point StartPoint { get; set; } = System.Drawing.Point.Empty;

        [Browsable(false)]
        [AttributeName("end-point")]
        public System.Drawing.Point EndPoint { get; set; } = System.Drawing.Point.Empty;

        [AttributeName("location")]
        [Browsable(true)]
        [Category("Layout")]
        [DisplayName("위치")]
        public override System.Drawing.Point Location
        {
            get => GetLocation();
            set
            {
                // While IsLoadingMode is set, the assigned value is dropped, so only the stored
                // endpoints decide where the line sits during loading.
                if (IsLoadingMode)
                    return;

                SetLocation(value);
            }
        }

        /// <summary>
        /// Takes the smaller X and the smaller Y, which may come from different endpoints. Start
        /// (30,10) and end (5,40) give (5,10). The -1 starting values are always overwritten.
        /// </summary>
        private System.Drawing.Point GetLocation()
        {
            var x = -1;
            var y = -1;

            if (StartPoint.X < EndPoint.X)
                x = StartPoint.X;
            else
                x = EndPoint.X;

            if (StartPoint.Y < EndPoint.Y)
                y = StartPoint.Y;
            else
                y = EndPoint.Y;

            return new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// Moves both endpoints by the distance between the new corner and the current one, so
        /// length and direction are kept. Moving the line above from (5,10) to (15,10) gives diff
        /// (10,0), start (40,10) and end (15,40).
        /// </summary>
        private void SetLocation(System.Drawing.Point newLocation)
        {
            var currentLocation = GetLocation();
            var diff = new System.Drawing.Point(newLocation.X - currentLocation.X, newLocation.Y - currentLocation.Y);

            var newStartPoint = StartPoint;
            newStartPoint.Offset(diff);
            StartPoint = newStartPoint;

            var newEndPoint = EndPoint;
            newEndPoint.Offset(diff);
            EndPoint = newEndPoint;
        }

        [AttributeName("size")]
        [Browsable(true)]
        [Category("Layout")]
        [DisplayName("크기")]
        public override System.Drawing.Size Size
        {
            get => GetSize();
            set
            {
                if (IsLoadingMode)
                    return;

                SetSize(value);
            }
        }

        /// <summary>
        /// Both values are absolute differences, so they are never negative whichever endpoint
        /// comes first, and a horizontal line has height 0.
        /// </summary>
        private System.Drawing.Size GetSize()
        {
            var width = Math.Abs(EndPoint.X - StartPoint.X);
            var height = Math.Abs(EndPoint.Y - StartPoint.Y);

            return new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// On each axis the endpoint with the smaller coordinate stays fixed and the other moves;
        /// on a tie the start point moves. For start (30,10), end (5,40) and size (50,20),
        /// StartPoint becomes (55,10) and EndPoint becomes (5,30), giving width 50 and height 20
        /// with the direction kept.
        /// </summary>
        private void SetSize(System.Drawing.Size size)
        {
            if (StartPoint.X < EndPoint.X)
                EndPoint = new System.Drawing.Point(StartPoint.X + size.Width, EndPoint.Y);
            else
                StartPoint = new System.Drawing.Point(EndPoint.X + size.Width, StartPoint.Y);

            if (StartPoint.Y < EndPoint.Y)
                EndPoint = new System.Drawing.Point(EndPoint.X, StartPoint.Y + size.Height);
            else
                StartPoint = new System.Drawing.Point(StartPoint.X, EndPoint.Y + size.Height);
        }

        [Category("Appearance")]
        [DisplayName("선 종류")]
        [AttributeName("line-dash-style")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle LineDashStyle
        {
            get => _lineDashStyle;
            set => _lineDashStyle = value;
        }

        [Category("Appearance")]
        [AttributeName("line-color")]
        [DisplayName("선 색")]
        public Color LineColor
        {
            get => _lineColor;
            set => _lineColor = value;
        }

        [Category("Appearance")]
        [AttributeName("line-width")]
        [DisplayName("선 두께")]
        public float LineWidth
        {
            get => _lineWidth;
            set => _lineWidth = value;
        }

        #endregion
    }
}
