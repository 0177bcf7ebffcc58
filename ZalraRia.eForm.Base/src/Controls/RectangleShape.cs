/*
 * Draws a rectangle, optionally with rounded corners, using its own fill and border properties.
 * UpdateView and UpdateDesignView both go through DrawRectangleShape, which chooses either a
 * rounded outline built from four corner arcs or a plain rectangle. Value-only passes paint
 * nothing. Property setters clamp the corner ratio to 1–100 and reject border widths outside the
 * open range 0 to 11 with a warning box.
 */
using System.Collections.Generic;
using System.Drawing;

using ZalraRia.eForm.Base.Document;
using System;
using ZalraRia.eForm.Base.Properties;
using System.Windows.Forms;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 기본도형 중 사각형
    /// </summary>
    public class RectangleShape : ShapeBase, IBorderControl
    {
        /// <summary>
        /// Border width in points; it stays 0 until a valid width is assigned.
        /// </summary>
        private float _borderWidth;
        private bool _backgroundColorVisible = false;
        private bool _radius;
        private Color _backgroundColor = Color.Empty;
        /// <summary>
        /// Corner ratio held as a whole percentage, starting at 1.
        /// </summary>
        private float _radiusPercent = 1.0f;

        public RectangleShape()
        {
        }

        /// <summary>
        /// The spoken text is the accessible name, a space and the rectangle type suffix.
        /// </summary>
        public override string GetAccessibleVoiceMessage()
        {
            return AccessibleName + " " + Resources.acce_msg_ctrl_type_rect;
        }

        /// <summary>
        /// The shape is drawn only on full passes; a value-only pass returns before any drawing.
        /// </summary>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }
            if (bDrawValueOnly)
            {
                return;
            }

            DrawRectangleShape(g);
            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// Nothing is drawn in the value pass beyond the skip check.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawRectangleShape(g);
            base.UpdateDesignView(g);
        }

        /// <summary>
        /// Rounded corners are used only when Radius is on; the setter's clamp keeps the ratio at 1
        /// or more.
        /// </summary>
        private void DrawRectangleShape(MillimeterGraphics g)
        {
            Rectangle rtShape = new Rectangle(AbsoluteLocation, Size);
            if (Radius && RadiusPercent > 0)
            {
                DrawRadiusRectangle(g, rtShape);
            }
            else
            {
                DrawNonRadiusRectangle(g, rtShape);
            }
        }

        /// <summary>
        /// 뷰어에서 에디트기능을 켤때 컨틀롤에 표시되는 값을 숨김
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool ValueHideOnEditing
        {
            get
            {
                return base.ValueHideOnEditing;
            }
            set
            {
                base.ValueHideOnEditing = value;
            }
        }

        [AttributeName("background-color")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("배경색")]
        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
            }
        }

        [AttributeName("background-color-visible")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("배경색 적용")]
        public bool BackgroundColorVisible
        {
            get
            {
                return _backgroundColorVisible;
            }
            set
            {
                _backgroundColorVisible = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [AttributeName("radius")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]

        [System.ComponentModel.DisplayName("둥근 모서리")]
        public bool Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [AttributeName("radius-percent")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]

        [System.ComponentModel.DisplayName("모서리 둥근 비율")]
        public float RadiusPercent
        {
            // The getter truncates to a whole number, and the setter clamps to 1–100 and drops the
            // fraction: 0.5 becomes 1, 150 becomes 100 and 42.7 becomes 42.
            get
            {
                return (int)_radiusPercent;
            }
            set
            {
                if (value < 1)
                {
                    _radiusPercent = 1;
                    return;
                }
                else if (value > 100)
                {
                    _radiusPercent = 100;
                    return;
                }
                else
                {
                    _radiusPercent = (int)value;
                }
            }
        }

        /// <summary>
        /// The dash style is cast directly to the GDI+ DashStyle when drawing, so the two enums'
        /// values must line up.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [AttributeName("border-dash-style")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("테두리 선 종류")]
        [System.ComponentModel.TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle BorderDashStyle { get; set; }

        [System.ComponentModel.Category("Appearance")]
        [AttributeName("border-color")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("테두리 선 색")]
        public Color BorderColor { get; set; }

        [System.ComponentModel.Category("Appearance")]
        [AttributeName("border-width")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("테두리 선 두께")]
        public float BorderWidth
        {
            get { return _borderWidth; }
            set
            {
                // Only widths strictly between 0 and 11 points are kept; a value such as 0 or 11
                // shows a warning box and leaves the previous width in place.
                if (value > 0 && value < 11)
                {
                    _borderWidth = value;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Resources.msg_warn_base_03, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [AttributeName("border-visible")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("테두리 선 보이기")]
        public bool BorderVisible { get; set; }

        /// <summary>
        /// The arc box side is the shorter rectangle side times RadiusPercent / 100, rounded, with
        /// a minimum of 3. For a 200 by 100 rectangle at 20% the side is 20, so each corner has a
        /// radius of 10. The four arcs run clockwise from top-left, each box flush with its corner,
        /// and both the fill and the border use the resulting path.
        /// </summary>
        private void DrawRadiusRectangle(MillimeterGraphics g, Rectangle rectangle)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                int combinedHeightWidth = rectangle.Height > rectangle.Width ? rectangle.Width : rectangle.Height;
                int roundRectValue = (int)Math.Round(combinedHeightWidth * (RadiusPercent * 0.01f));
                if (roundRectValue < 3)
                {
                    roundRectValue = 3;
                }

                int topLeftX = rectangle.Left;
                int topLeftY = rectangle.Top;
                int topRightX = rectangle.Right - roundRectValue;
                int topRightY = topLeftY;
                int bottomRightX = topRightX;
                int bottomRightY = rectangle.Bottom - roundRectValue;
                int bottomLeftX = topLeftX;
                int bottomLeftY = bottomRightY;

                List<ArcPath> arcList = new List<ArcPath>();

                arcList.Add(new ArcPath(topLeftX, topLeftY, roundRectValue, roundRectValue, 180, 90));
                arcList.Add(new ArcPath(topRightX, topRightY, roundRectValue, roundRectValue, 270, 90));
                arcList.Add(new ArcPath(bottomRightX, bottomRightY, roundRectValue, roundRectValue, 0, 90));
                arcList.Add(new ArcPath(bottomLeftX, bottomLeftY, roundRectValue, roundRectValue, 90, 90));

                // Anti-aliasing is turned on for the curves and afterwards set to Default, not
                // back to whatever mode the graphics had before.
                g.OriginGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                if (BackgroundColorVisible)
                {
                    using (System.Drawing.SolidBrush backColorBrush = new System.Drawing.SolidBrush(BackgroundColor))
                    {
                        g.FillPath(backColorBrush, arcList);
                    }
                }

                if (BorderVisible)
                {
                    using (System.Drawing.Pen borderPen = new System.Drawing.Pen(BorderColor))
                    {
                        borderPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)BorderDashStyle;
                        // The border width is converted from points to pixels for the pen.
                        borderPen.Width = Unit.Pt2Pixel(BorderWidth);
                        g.DrawPath(borderPen, arcList);
                    }
                }
                g.OriginGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            }
        }

        /// <summary>
        /// Plain case: the fill is drawn first and the border on top of it, both over the same
        /// rectangle.
        /// </summary>
        private void DrawNonRadiusRectangle(MillimeterGraphics g, Rectangle rectangle)
        {
            if (BackgroundColorVisible)
            {
                using (System.Drawing.SolidBrush backColorBrush = new System.Drawing.SolidBrush(BackgroundColor))
                {
                    g.FillRectangle(backColorBrush, rectangle);
                }
            }

            if (BorderVisible)
            {
                using (System.Drawing.Pen borderPen = new System.Drawing.Pen(BorderColor))
                {
                    borderPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)BorderDashStyle;
                    borderPen.Width = Unit.Pt2Pixel(BorderWidth);
                    g.DrawRectangle(borderPen, rectangle);
                }
            }
        }
    }
}
