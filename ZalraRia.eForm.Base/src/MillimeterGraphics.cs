using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// mm 단위로 표시하는 클래스
    /// </summary>
    public class MillimeterGraphics
    {
        //the measure of measuring
        public const double Inch2MillimeterConstant = 25.4;

        //the NormalGraphics object
        private Graphics _g;
        /// <summary>
        /// Lets callers reach the underlying Graphics directly, bypassing the millimetre
        /// conversion.
        /// </summary>
        public Graphics OriginGraphics { get => _g; set => _g = value; }

        public MillimeterGraphics(Graphics g)
            : this(g, 1f)
        {
        }

        /// <summary>
        /// 화면에 표시하는 배율
        /// </summary>
        double _scale = 1;
        /// <summary>
        /// PageForm 의 압축비율.
        /// PDF로 출력시 점의 사이즈를 고정시키면 문제 발생.44개의 점을 지정하는데 총 44개의 점이 필요하면서 압축하여 44개 이하로 줄이면 출력 오류
        /// </summary>
        double _zoomRate = 1;
        /// <summary>
        /// the scale of form
        /// </summary>
        /// <param name="g">the instance of Graphics</param>
        /// <param name="scale">the radio of increaseing</param>
        public MillimeterGraphics(Graphics g, float scale)
        {
            this._g = g;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this._scale = scale;
        }

        public MillimeterGraphics(Graphics g, float scale, float zoomRate)
        {
            this._g = g;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this._scale = scale;
            this._zoomRate = zoomRate;
        }
        /// <summary>
        /// Combined factor used for every coordinate conversion, e.g. scale 2 and zoom rate 0.5
        /// give 1.0.
        /// </summary>
        public double GetZoomScale()
        {
            return _scale * _zoomRate;
        }

        /// <summary>
        /// draw the rectangle with pen
        /// </summary>
        /// <param name="pen">the pen of drawing</param>
        /// <param name="rect">the customized rectangle</param>
        public Rectangle DrawRectangle(Pen pen, Rectangle rect)
        {
            Rectangle result;
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawRectangle(pen, rect);
                return rect;
            }
            using (Pen cpen = pen.Clone() as Pen)
            {
                // Only the zoom rate scales pen width, not the display scale, so lines keep their
                // thickness when the display scale changes.
                cpen.Width = (float)(pen.Width * _zoomRate);
                result = Unit.Millimeter2Pixel(rect, this.GetZoomScale());
                this._g.DrawRectangle(cpen, result);
            }
            return result;
        }
        public Rectangle DrawRectangleSquare(Pen pen, Rectangle rect)
        {
            Rectangle result;
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawRectangle(pen, rect);
                return rect;
            }
            using (Pen cpen = pen.Clone() as Pen)
            {
                cpen.Width = (float)(pen.Width * _zoomRate);
                result = Unit.Millimeter2Pixel(rect, this.GetZoomScale());

                int width = result.Width;
                int hegiht = result.Height;

                // Shrinks to the shorter side while keeping the top-left corner, e.g. 40x25 pixels
                // becomes 25x25.
                if (width > hegiht)
                {
                    result = new Rectangle(result.X, result.Y, result.Height, result.Height);
                }
                else if (width < hegiht)
                {
                    result = new Rectangle(result.X, result.Y, result.Width, result.Width);
                }
                this._g.DrawRectangle(cpen, result);
            }
            return result;
        }

        /// <summary>
        /// draw string on the point of the graphics
        /// </summary>
        /// <param name="s">the string for printing</param>
        /// <param name="font">the font for printing</param>
        /// <param name="brush">the brush for printing</param>
        /// <param name="point">the location of printing</param>
        public void DrawString(string s, Font font, Brush brush, PointF point)
        {
            // In millimetre mode the original font is drawn and this scaled copy is left unused.
            Font cfont = new Font(font.FontFamily, (float)(font.Size * _zoomRate), font.Style);
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                // In millimetre mode coordinates and font pass through unchanged, because the
                // Graphics already works in millimetres.
                this._g.DrawString(s, font, brush, point);
            }
            else
            {
                PointF fpoint = Unit.Millimeter2Pixel(point, GetZoomScale());
                this._g.DrawString(s, cfont, brush, fpoint);
            }
        }

        /// <summary>
        /// draw string on the point of the graphics
        /// </summary>
        /// <param name="s">the string for printing</param>
        /// <param name="font">the font for printing</param>
        /// <param name="brush">the brush for printing</param>
        /// <param name="layoutRectangle">the location of printing</param>
        public void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle)
        {
            Font cfont = new Font(font.FontFamily, (float)(font.Size * _zoomRate), font.Style);
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawString(s, font, brush, layoutRectangle);
            }
            else
            {
                RectangleF frect = Unit.Millimeter2Pixel(layoutRectangle, GetZoomScale());
                this._g.DrawString(s, cfont, brush, frect);
            }
        }

        public void DrawString(string s, Font font, Brush brush, PointF point, StringFormat format)
        {
            Font cfont = new Font(font.FontFamily, (float)(font.Size * _zoomRate), font.Style);
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawString(s, font, brush, point, format);
            }
            else
            {
                PointF fpoint = Unit.Millimeter2Pixel(point, GetZoomScale());
                this._g.DrawString(s, cfont, brush, fpoint, format);
            }
        }

        public void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
        {
            Font cfont = new Font(font.FontFamily, (float)(font.Size * _zoomRate), font.Style);
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawString(s, font, brush, layoutRectangle, format);
            }
            else
            {
                RectangleF frect = Unit.Millimeter2Pixel(layoutRectangle, GetZoomScale());
                this._g.DrawString(s, cfont, brush, frect, format);
            }
        }
        /// <summary>
        /// draw line on the graphics
        /// </summary>
        /// <param name="pen">the pen of drawing</param>
        /// <param name="pt1">the start point</param>
        /// <param name="pt2">the end point</param>
        public void DrawLine(Pen pen, Point pt1, Point pt2)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawLine(pen, pt1, pt2);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    this._g.DrawLine(cpen, Unit.Millimeter2Pixel(pt1, GetZoomScale()), Unit.Millimeter2Pixel(pt2, GetZoomScale()));
                }
            }
        }

        public void DrawLine(Pen pen, PointF pt1, PointF pt2)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawLine(pen, pt1, pt2);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    this._g.DrawLine(cpen, Unit.Millimeter2Pixel(pt1, GetZoomScale()), Unit.Millimeter2Pixel(pt2, GetZoomScale()));
                }
            }
        }

        /// <summary>
        /// draw line on the graphics
        /// <br>(!!!Pixel Draw!!!)</br>
        /// </summary>
        /// <param name="pen">the pen of drawing</param>
        /// <param name="x1">the start x coordinate</param>
        /// <param name="y1">the start y coordinate</param>
        /// <param name="x2">the end x coordinate</param>
        /// <param name="y2">the end y coordinate</param>
        public void DrawLineOriginal(Pen pen, int x1, int y1, int x2, int y2)
        {
            // Coordinates are taken as pixels and not converted, but the pen width still follows
            // the zoom rate.
            using (Pen cpen = pen.Clone() as Pen)
            {
                cpen.Width = (float)(pen.Width * _zoomRate);
                this._g.DrawLine(cpen, x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// draw line on the graphics
        /// </summary>
        /// <param name="pen">the pen of drawing</param>
        /// <param name="x1">the start x coordinate</param>
        /// <param name="y1">the start y coordinate</param>
        /// <param name="x2">the end x coordinate</param>
        /// <param name="y2">the end y coordinate</param>
        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawLine(pen, x1, y1, x2, y2);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    this._g.DrawLine(cpen, Unit.Millimeter2Pixel(x1, GetZoomScale()), Unit.Millimeter2Pixel(y1, GetZoomScale()),
                                          Unit.Millimeter2Pixel(x2, GetZoomScale()), Unit.Millimeter2Pixel(y2, GetZoomScale()));
                }
            }
        }

        /// <summary>
        /// draw line on the graphics
        /// </summary>
        /// <param name="pen">the pen of drawing</param>
        /// <param name="x1">the start x coordinate</param>
        /// <param name="y1">the start y coordinate</param>
        /// <param name="x2">the end x coordinate</param>
        /// <param name="y2">the end y coordinate</param>
        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawLine(pen, x1, y1, x2, y2);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    this._g.DrawLine(cpen, Unit.Millimeter2Pixel(x1, GetZoomScale()), Unit.Millimeter2Pixel(y1, GetZoomScale()),
                                          Unit.Millimeter2Pixel(x2, GetZoomScale()), Unit.Millimeter2Pixel(y2, GetZoomScale()));
                }
            }
        }

        public void DrawPath(Pen pen, GraphicsPath path)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawPath(pen, path);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    // Only straight segments between successive path points are rebuilt, so curves
                    // in the source path become polylines and subpaths are joined.
                    GraphicsPath tpath = new GraphicsPath();

                    // PointF.Empty marks "no previous point", so a real path point at (0,0) is
                    // treated as a start and not joined to the one before it.
                    PointF prept = PointF.Empty;
                    foreach (PointF pt in path.PathPoints)
                    {
                        if (prept != PointF.Empty)
                            tpath.AddLine(Unit.Millimeter2Pixel(prept, GetZoomScale()), Unit.Millimeter2Pixel(pt, GetZoomScale()));
                        prept = pt;
                    }

                    this._g.DrawPath(cpen, tpath);
                }
            }
        }
        public void DrawPath(Pen pen, List<ArcPath> arcPathList)
        {
            using (Pen cpen = pen.Clone() as Pen)
            {
                cpen.Width = (float)(pen.Width * _zoomRate);
                GraphicsPath tpath = new GraphicsPath();

                if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
                {
                    foreach (ArcPath apt in arcPathList)
                    {
                        tpath.AddArc(apt.X, apt.Y, apt.Width, apt.Height, apt.StartAngle, apt.SweepAngle);
                    }
                }
                else
                {
                    foreach (ArcPath apt in arcPathList)
                    {
                        // Arc sizes are clamped to at least one pixel, since AddArc fails on a
                        // zero width or height, e.g. a 0.1 mm arc at small zoom.
                        int width = Unit.Millimeter2Pixel(apt.Width, GetZoomScale());
                        int height = Unit.Millimeter2Pixel(apt.Height, GetZoomScale());

                        if (width < 1)
                        {
                            width = 1;
                        }
                        if (height < 1)
                        {
                            height = 1;
                        }

                        tpath.AddArc(Unit.Millimeter2Pixel(apt.X, GetZoomScale()), Unit.Millimeter2Pixel(apt.Y, GetZoomScale()),
                            width, height, apt.StartAngle, apt.SweepAngle);
                    }
                    // The figure is closed only in pixel mode; in millimetre mode the arcs are
                    // left open.
                    tpath.CloseFigure();
                }
                this._g.DrawPath(cpen, tpath);
            }
        }

        public void DrawPathOriginal(Pen pen, List<ArcPath> arcPathList)
        {
            using (Pen cpen = pen.Clone() as Pen)
            {
                cpen.Width = (float)(pen.Width * _zoomRate);
                // Arc values are used as given, with no millimetre conversion, while the pen width
                // is still scaled.
                GraphicsPath tpath = new GraphicsPath();

                foreach (ArcPath apt in arcPathList)
                {
                    tpath.AddArc(apt.X, apt.Y, apt.Width, apt.Height, apt.StartAngle, apt.SweepAngle);
                }
                tpath.CloseFigure();
                this._g.DrawPath(cpen, tpath);
            }
        }

        public void DrawCurve(Pen pen, PointF[] points, float tension = 0)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawCurve(pen, points, tension);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    // Each point is converted separately, so the curve shape is computed in pixel
                    // space with the same tension.
                    List<PointF> points2 = new List<PointF>();

                    foreach (PointF pt in points)
                    {
                        points2.Add(Unit.Millimeter2Pixel(pt, GetZoomScale()));
                    }
                    this._g.DrawCurve(cpen, points2.ToArray(), tension);
                }
            }
        }

        /// <summary>
        /// draw bezier on the graphics
        /// </summary>
        /// <param name="pen">the pen of drawing</param>
        /// <param name="pt1">the start point</param>
        /// <param name="pt2">the first control point</param>
        /// <param name="pt3">the second control point</param>
        /// <param name="pt4">the end point</param>
        public void DrawBezier(Pen pen, PointF pt1, PointF pt2, PointF pt3, PointF pt4)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawBezier(pen, pt1, pt2, pt3, pt4);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    this._g.DrawBezier(cpen,
                        Unit.Millimeter2Pixel(pt1, GetZoomScale()),
                        Unit.Millimeter2Pixel(pt2, GetZoomScale()),
                        Unit.Millimeter2Pixel(pt3, GetZoomScale()),
                        Unit.Millimeter2Pixel(pt4, GetZoomScale()));
                }
            }
        }

        /// <summary>
        /// draw bezier on the graphics
        /// </summary>
        /// <param name="pen">the pen of drawing</param>
        /// <param name="points">the points group</param>
        public void DrawBeziers(Pen pen, PointF[] points)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawBeziers(pen, points);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    // The converted points are collected through a path of lines, and its points
                    // are then handed to DrawBeziers.
                    GraphicsPath path = new GraphicsPath();
                    PointF prept = PointF.Empty;
                    foreach (PointF pt in points)
                    {
                        if (prept != PointF.Empty)
                            path.AddLine(Unit.Millimeter2Pixel(prept, GetZoomScale()), Unit.Millimeter2Pixel(pt, GetZoomScale()));
                        prept = pt;
                    }
                    this._g.DrawBeziers(cpen, path.PathPoints);
                }
            }
        }

        /// <summary>
        /// draw the ellipse whith pen
        /// </summary>
        /// <param name="pen">the pen of the ellipse</param>
        /// <param name="rect">the rectangle of the ellipse</param>
        public void DrawEllipseSquare(Pen pen, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawEllipse(pen, rect);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    Rectangle res = Unit.Millimeter2Pixel(rect, this.GetZoomScale());
                    
                    // The ellipse becomes a circle on the shorter side, anchored at the original
                    // top-left corner.
                    if (res.Width > res.Height)
                    {
                        int width = res.Width;
                        int height = res.Height;
                        res = new Rectangle(res.X, res.Y, res.Height, res.Height);
                    }
                    else if (res.Width < res.Height)
                    {
                        int height = res.Height;
                        int width = res.Width;
                        res = new Rectangle(res.X, res.Y, res.Width, res.Width);
                    }

                    this._g.DrawEllipse(cpen, res);
                }
            }
        }

        /// <summary>
        /// draw the ellipse whith pen
        /// </summary>
        /// <param name="pen">the pen of the ellipse</param>
        /// <param name="rect">the rectangle of the ellipse</param>
        public void DrawEllipse(Pen pen, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawEllipse(pen, rect);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    this._g.DrawEllipse(cpen, Unit.Millimeter2Pixel(rect, GetZoomScale()));
                }
            }
        }

        /// <summary>
        /// draw the ellipse whith pen
        /// </summary>
        /// <param name="pen">the pen of the ellipse</param>
        /// <param name="rect">the rectangle of the ellipse</param>
        public void DrawEllipse(Pen pen, RectangleF rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawEllipse(pen, rect);
            }
            else
            {
                using (Pen cpen = pen.Clone() as Pen)
                {
                    cpen.Width = (float)(pen.Width * _zoomRate);
                    this._g.DrawEllipse(cpen, Unit.Millimeter2Pixel(rect, GetZoomScale()));
                }
            }
        }

        /// <summary>
        /// draw the image
        /// </summary>
        /// <param name="image">the image source</param>
        /// <param name="rect">the destination</param>
        public void DrawImage(Image image, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawImage(image, rect);
            }
            else
            {
                this._g.DrawImage(image, Unit.Millimeter2Pixel(rect, GetZoomScale()));
            }
        }

        public void DrawImageUnscaled(Image image, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawImageUnscaled(image, rect);
            }
            else
            {
                this._g.DrawImageUnscaled(image, Unit.Millimeter2Pixel(rect, GetZoomScale()));
            }
        }
        /// <summary>
        /// draw the image
        /// </summary>
        /// <param name="image">the image source</param>
        /// <param name="destRect">the destination</param>
        /// <param name="srcRect">the source</param>
        /// <param name="srcUnit">the unit of source</param>
        public void DrawImage(Image image, Rectangle destRect, Rectangle srcRect, GraphicsUnit srcUnit)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.DrawImage(image, destRect, srcRect, srcUnit);
            }
            else
            {
                this._g.DrawImage(image,
                                 Unit.Millimeter2Pixel(destRect, GetZoomScale()),
                                 Unit.Decimillimeter2Pixel(srcRect,1,96),
                                 srcUnit
                                 );
            }
        }

        /// <summary>
        /// fill the rectangle with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillRectangleSquare(Brush brush, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillRectangle(brush, rect);
            }
            else
            {
                Rectangle res = Unit.Millimeter2Pixel(rect, this.GetZoomScale());
                int width = res.Width;
                int height = res.Height;

                if (width > height)
                {
                    res = new Rectangle(res.X, res.Y, res.Height, res.Height);
                }
                else if (width < height)
                {
                    res = new Rectangle(res.X, res.Y, res.Width, res.Width);
                }

                this._g.FillRectangle(brush, res);
            }
        }

        /// <summary>
        /// fill the rectangle with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillRectangle(Brush brush, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillRectangle(brush, rect);
            }
            else
            {
                this._g.FillRectangle(brush, Unit.Millimeter2Pixel(rect, GetZoomScale()));
            }
        }

        /// <summary>
        /// fill the rectangle with specified brush
        /// <br>(!!Pixel draw!!)</br>
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillRectangleOriginal(Brush brush, Rectangle rect)
        {
            // Draws in the Graphics' own units with no conversion.
            this._g.FillRectangle(brush, rect);
        }

        /// <summary>
        /// fill the rectangle with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillRectangle(Brush brush, RectangleF rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillRectangle(brush, rect);
            }
            else
            {
                this._g.FillRectangle(brush, Unit.Millimeter2Pixel(rect, GetZoomScale()));
            }
        }
        /// <summary>
        /// fill the rectangle with specified brush
        /// <br>(!!Pixel draw!!)</br>
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillEllipseOriginal(Brush brush, Rectangle rect)
        {
            this._g.FillEllipse(brush, rect);
        }
        /// <summary>
        /// fill the rectangle with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillEllipseSquare(Brush brush, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillEllipse(brush, rect);
            }
            else
            {
                // A wider rectangle shifts right by the difference in sides and a taller one
                // shifts down, so the square sits at the far edge.
                Rectangle res = Unit.Millimeter2Pixel(rect, GetZoomScale());
                if (res.Width > res.Height)
                {
                    int width = res.Width;
                    int height = res.Height;
                    int marginX = width - height;
                    res = new Rectangle(res.X + marginX, res.Y, res.Height, res.Height);
                }
                else if (res.Width < res.Height)
                {
                    int height = res.Height;
                    int width = res.Width;
                    int marginY = height - width;
                    res = new Rectangle(res.X, res.Y + marginY, res.Width, res.Width);
                }
                // The size is then fixed at 7x7 pixels whatever the converted rectangle was, and
                // only the shifted corner is kept.
                res = new Rectangle(res.X, res.Y, 7, 7);
                this._g.FillEllipse(brush, res);
            }
        }

        /// <summary>
        /// fill the rectangle with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillEllipse(Brush brush, Rectangle rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillEllipse(brush, rect);
            }
            else
            {
                this._g.FillEllipse(brush, Unit.Millimeter2Pixel(rect, GetZoomScale()));
            }
        }

        /// <summary>
        /// fill the rectangle with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="rect">the rectangle</param>
        public void FillEllipse(Brush brush, RectangleF rect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillEllipse(brush, rect);
            }
            else
            {
                this._g.FillEllipse(brush, Unit.Millimeter2Pixel(rect, GetZoomScale()));
            }
        }

        /// <summary>
        /// fill the sharp with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="points">the points group on the sharp</param>
        public void FillPolygon(Brush brush, Point[] points)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillPolygon(brush, points);
            }
            else
            {
                // A new array is filled so that the caller's points are left in millimetres.
                Point[] points2 = new Point[points.Length];
                for (int i = 0; i < points.Length; i++)
                {
                    points2[i] = Unit.Millimeter2Pixel(points[i], GetZoomScale());
                }
                this._g.FillPolygon(brush, points2);
            }
        }

        /// <summary>
        /// fill the sharp with specified brush
        /// </summary>
        /// <param name="brush">the brush for filling</param>
        /// <param name="points">the points group on the sharp</param>
        public void FillPolygon(Brush brush, PointF[] points)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillPolygon(brush, points);
            }
            else
            {
                PointF[] points2 = new PointF[points.Length];
                for (int i = 0; i < points.Length; i++)
                {
                    points2[i] = Unit.Millimeter2Pixel(points[i], GetZoomScale());
                }
                this._g.FillPolygon(brush, points2);
            }
        }

        public void FillPath(Brush brush, GraphicsPath path)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.FillPath(brush, path);
            }
            else
            {
                GraphicsPath tpath = new GraphicsPath();

                PointF prept = PointF.Empty;
                foreach (PointF pt in path.PathPoints)
                {
                    if (prept != PointF.Empty)
                        tpath.AddLine(Unit.Millimeter2Pixel(prept, GetZoomScale()), Unit.Millimeter2Pixel(pt, GetZoomScale()));
                    prept = pt;
                }

                this._g.FillPath(brush, tpath);
            }
        }

        public void FillPath(Brush brush, List<ArcPath> arcPathList)
        {
            GraphicsPath tpath = new GraphicsPath();

            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                foreach (ArcPath apt in arcPathList)
                {
                    tpath.AddArc(apt.X, apt.Y, apt.Width, apt.Height, apt.StartAngle, apt.SweepAngle);
                }
            }
            else
            {
                // As in DrawPath, widths and heights here are clamped to at least one pixel.
                foreach (ArcPath apt in arcPathList)
                {
                    tpath.AddArc(Unit.Millimeter2Pixel(apt.X, GetZoomScale()), Unit.Millimeter2Pixel(apt.Y, GetZoomScale()),
                        System.Math.Max(1, Unit.Millimeter2Pixel(apt.Width, GetZoomScale())), System.Math.Max(1, Unit.Millimeter2Pixel(apt.Height, GetZoomScale())),
                        apt.StartAngle, apt.SweepAngle);
                }
            }
            // The figure is closed in both modes before filling.
            tpath.CloseFigure();
            this._g.FillPath(brush, tpath);
        }

        public void FillPathOriginal(Brush brush, List<ArcPath> arcPathList)
        {
            GraphicsPath tpath = new GraphicsPath();


            foreach (ArcPath apt in arcPathList)
            {
                tpath.AddArc(apt.X, apt.Y, apt.Width, apt.Height, apt.StartAngle, apt.SweepAngle);
            }
            tpath.CloseFigure();
            this._g.FillPath(brush, tpath);
        }

        /// <summary>
        /// measure the size on the graphics with specified string and font
        /// </summary>
        /// <param name="text">the string for measuring</param>
        /// <param name="font">the font for measuring</param>
        /// <returns>the target size</returns>
        public SizeF MeasureString(string text, Font font)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                return this._g.MeasureString(text, font);
            }
            else
            {
                // Measured pixels are turned back into millimetres using only the display scale;
                // the zoom rate is not divided out.
                return Unit.Pixel2Millimeter(_g.MeasureString(text, font), _scale);
            }
        }

        /// <summary>
        /// measure the size on the graphics with string and font and specified formatting
        /// </summary>
        /// <param name="text">the string for measuring</param>
        /// <param name="font">the font for measuring</param>
        /// <param name="width">the width constraint</param>
        /// <param name="format">The specific formatting</param>
        /// <returns>the size after measuring</returns>
        public SizeF MeasureString(string text, Font font, int width, StringFormat format)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                return this._g.MeasureString(text, font, width, format);
            }
            else
            {
                // Width is passed to GDI+ as given, in the current units of the Graphics.
                return Unit.Pixel2Millimeter(this._g.MeasureString(text, font, width, format), _scale);
            }
        }

        /// <summary>
        /// get or set the mode of graphics
        /// </summary>
        public SmoothingMode SmoothingMode
        {
            get { return _g.SmoothingMode; }
            set { _g.SmoothingMode = value; }
        }

        public PixelOffsetMode PixelOffsetMode
        {
            get { return _g.PixelOffsetMode; }
            set { _g.PixelOffsetMode = value; }
        }

        /// <summary>
        /// get the scale of graphics
        /// </summary>
        public float PageScale
        {
            // Reports the display scale alone, without the zoom rate.
            get { return (float)_scale; }
        }

        /// <summary>
        /// get the unit of graphics
        /// </summary>
        public GraphicsUnit PageUnit
        {
            // Always reports millimetres, because callers work in millimetres whatever the
            // underlying Graphics uses.
            get { return GraphicsUnit.Millimeter; }
        }

        /// <summary>
        /// clip the graphics 
        /// </summary>
        /// <param name="clipRect">the clip rectangle</param>
        /// <param name="combineMode">the style for clipping</param>
        internal void SetClip(RectangleF clipRect, CombineMode combineMode)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.SetClip(clipRect, combineMode);
            }
            else
            {
                RectangleF frect = Unit.Millimeter2Pixel(clipRect, GetZoomScale());
                this._g.SetClip(frect, combineMode);
            }
        }

        /// <summary>
        /// intersect the graphics to current 
        /// </summary>
        /// <param name="clipRect">the clip rectangle</param>
        internal void IntersectClip(RectangleF clipRect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                this._g.IntersectClip(clipRect);
            }
            else
            {
                RectangleF frect = Unit.Millimeter2Pixel(clipRect, GetZoomScale());
                this._g.IntersectClip(frect);
            }
        }

        /// <summary>
        /// exclude the graphics from the clipped region
        /// </summary>
        /// <param name="clipRect">the clip rectangle</param>
        internal void ExcludeClip(RectangleF clipRect)
        {
            if (this._g.PageUnit == System.Drawing.GraphicsUnit.Millimeter)
            {
                // Wraps the rectangle in a Region, since ExcludeClip takes a Rectangle or a Region
                // but no RectangleF.
                this._g.ExcludeClip(new Region(clipRect));
            }
            else
            {
                RectangleF frect = Unit.Millimeter2Pixel(clipRect, GetZoomScale());
                this._g.ExcludeClip(new Region(frect));
            }
        }

        /// <summary>
        /// reset the graphics
        /// </summary>
        internal void ResetClip()
        {
            // Clears the whole clip on the underlying Graphics, including any clip set outside
            // this wrapper.
            this._g.ResetClip();
        }
    }

    /// <summary>
    /// One arc for AddArc, held as a bounding box in whole units plus start and sweep angles in
    /// degrees.
    /// </summary>
    public class ArcPath
    {

        int _x;
        int _y;
        int _width;
        int _height;
        float _startAngle;
        float _sweepAngle;

        public ArcPath(int x, int y, int width, int height, float startAngle, float sweepAngle)
        {
            this._x = x;
            this._y = y;
            this._width = width;
            this._height = height;
            this._startAngle = startAngle;
            this._sweepAngle = sweepAngle;
        }
        public int X { get => _x; set => _x = value; }
        public int Y { get => _y; set => _y = value; }
        public int Width { get => _width; set => _width = value; }
        public int Height { get => _height; set => _height = value; }
        public float StartAngle { get => _startAngle; set => _startAngle = value; }
        public float SweepAngle { get => _sweepAngle; set => _sweepAngle = value; }
    }
}
