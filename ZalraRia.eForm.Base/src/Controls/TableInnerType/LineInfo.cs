/*
 * Mutable description of one table border line: its position, end points, color, dash style, width
 * and visibility. By default it has no position, empty points and color, is hidden and has a width
 * of 0.75. The class has no behaviour beyond storing these values.
 */
using System.Drawing;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    public class LineInfo
    {
        /// <summary>
        /// Defers to the base implementation, so it gives the default text for the object, namely
        /// its full type name.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        private LinePosition _lineType = LinePosition.None;
        private Point _startPoint = Point.Empty;
        private Point _endPoint = Point.Empty;
        private Color _lineColor = Color.Empty;
        private PenDashStyle _lineDashStyle;
        private bool _visible = false;
        private float _lineWidth = 0.75f;
        /// <summary>
        /// Starts false like _visible; nothing in this class sets it.
        /// </summary>
        private bool _isChangeVisible;

        public LinePosition LineType
        {
            get { return _lineType; }
            set { _lineType = value; }
        }

        public Point StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        public Point EndPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }

        public PenDashStyle LineDashStyle
        {
            get { return _lineDashStyle; }
            set { _lineDashStyle = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public float LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }

        public bool IsChangeVisible
        {
            get { return _isChangeVisible; }
            set { _isChangeVisible = value; }
        }
    }
}
