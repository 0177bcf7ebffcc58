/*
 * Draws the dashed outlines a page designer shows while controls are being resized, moved or
 * lasso-selected, and computes the clamped and grid-snapped points behind them. A resize starts
 * from a marker: GetBasePointForResize fixes the control corner that stays put,
 * GetTerminalPointForResize turns the cursor into the opposite corner, and
 * DrawResizeTracksByAbsTwoPoint clamps that corner, draws the box and returns the signed distance
 * it covers. That distance is scaled onto each other selected control so a multi-selection
 * previews a proportional resize. Moves offset every selected control by the same cursor delta and
 * clamp each rectangle into its parent area. The methods read the shared operation fields
 * (_operationStartLocation, _operationMovingPoint, _operationDraggingPoint,
 * _operationResizingPoint, _currentResizeMarker), which must be set before drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base
{
    public partial class PageDesign : PageViewBase
    {
        /// <summary>
        /// Previews a resize of rectangular controls: the main control's box runs from its fixed
        /// corner to the cursor-derived corner, and the signed distance that box covers is passed
        /// on to every other selected control.
        /// </summary>
        private void DrawResizeTracksForRectControls(MillimeterGraphics mg, ControlBase mainSelectedControl)
        {
            Point pt = GetBasePointForResize(_currentResizeMarker);
            Point pt2 = GetTerminalPointForResize(_currentResizeMarker, _operationResizingPoint);

            // The pen width is divided by ZoomRate, so a larger zoom rate gives a thinner pen in
            // drawing units.
            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / ZoomRate))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Size distanceWithTwoPoint = DrawResizeTracksByAbsTwoPoint(mg, pen, pt, pt2, mainSelectedControl);
                List<ControlBase> allSelectedControls = GetAllSectionSelectedControls(findInnerControls: false);
                foreach (ControlBase controlBase in allSelectedControls)
                {
                    // Line shapes are skipped because they have their own preview in
                    // DrawResizeTracksForLine, and the control that owns the marker is skipped
                    // because its box is already drawn above.
                    if (!(controlBase is ZalraRia.eForm.Base.Controls.LineShape) && _currentResizeMarker.ControlSelector.ControlRef != controlBase)
                    {
                        DrawResizeTracksByControl(mg, pen, distanceWithTwoPoint, controlBase, _currentResizeMarker);
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Clamps a resize corner into the area its control may occupy, chosen by the parent
        /// element's type; the control's own size is not subtracted, so the corner may reach the
        /// area's far edge. For example, with height 2970, bottom margin 100 and footer height 200,
        /// a control in the footer gets a Y range of 2670 to 2870. A parent of any other type
        /// leaves minY and maxY at 0, so Y is forced to 0.
        /// </summary>
        private Point PreventControlResizeOutlineAbs(ControlBase control, Point point)
        {
            int minX = 0;
            int maxX = 0;
            int minY = 0;
            int maxY = 0;
            int headerHeight = 0;
            int footerHeight = 0;

            // CurrentPageIndex is one-based here; header and footer heights count only when the
            // current page uses them, otherwise they stay 0.
            if (FormElement.Body.PageList[CurrentPageIndex - 1].UseHeader)
                headerHeight = FormElement.Header.Height;
            if (FormElement.Body.PageList[CurrentPageIndex - 1].UseFooter)
                footerHeight = FormElement.Footer.Height;

            minX = FormElement.Margin.Left;
            maxX = FormElement.Size.Width - FormElement.Margin.Right;

            if (control.ParentElement is Header)
            {
                minY = FormElement.Margin.Top;
                maxY = FormElement.Margin.Top + headerHeight;
            }
            else if (control.ParentElement is Page)
            {
                minY = FormElement.Margin.Top + headerHeight;
                maxY = FormElement.Size.Height - (footerHeight + FormElement.Margin.Bottom);
            }
            else if (control.ParentElement is Footer)
            {
                minY = FormElement.Size.Height - (footerHeight + FormElement.Margin.Bottom);
                maxY = FormElement.Size.Height - FormElement.Margin.Bottom;
            }
            else if (control.ParentElement is Background)
            {
                minY = FormElement.Margin.Top;
                maxY = FormElement.Size.Height - FormElement.Margin.Bottom;
            }
            else if (control.ParentElement is ControlBase)
            {
                ControlBase controlBase = control.ParentElement as ControlBase;

                minY = controlBase.AbsoluteLocation.Y;
                minX = controlBase.AbsoluteLocation.X;
                maxX = controlBase.AbsoluteLocation.X + controlBase.Size.Width;
                maxY = controlBase.AbsoluteLocation.Y + controlBase.Size.Height;

                // A captioned group box reserves its caption height at the top: the font size in
                // points is converted by Unit.Pt2Decimillimeter and rounded up before raising
                // minY.
                if (controlBase is GroupBox groupBox && groupBox.UseCaption)
                {
                    float captionHeight = Unit.Pt2Decimillimeter(groupBox.Font.Size);
                    minY += (int)Math.Ceiling(captionHeight);
                }
            }

            // The lower bound is tested before the upper one, so when an area is narrower than its
            // bounds allow (max below min) the point ends at the max value.
            if (point.X < minX)
            {
                point.X = minX;
            }

            if (point.X > maxX)
            {
                point.X = maxX;
            }

            if (point.Y < minY)
            {
                point.Y = minY;
            }

            if (point.Y > maxY)
            {
                point.Y = maxY;
            }

            return point;
        }

        /// <summary>
        /// Previews a line being reshaped. Its stored start and end points are relative to the
        /// parent, so both are shifted by the parent's absolute position; the TopLeft marker
        /// replaces the start point with the cursor and any other marker replaces the end point. No
        /// clamping is done here.
        /// </summary>
        private void DrawResizeTracksForLine(MillimeterGraphics mg, ControlBase mainSelectedControl)
        {
            ZalraRia.eForm.Base.Controls.LineShape lineShape = mainSelectedControl as ZalraRia.eForm.Base.Controls.LineShape;
            Point absoluteParentPosition = ControlBase.GetAbsoluteParentPosition(mainSelectedControl, Point.Empty);
            Point pt2 = lineShape.StartPoint;
            pt2.Offset(absoluteParentPosition);
            Point pt3 = lineShape.EndPoint;
            pt3.Offset(absoluteParentPosition);
            Point pt4 = _operationResizingPoint;
            if (_currentResizeMarker.Postion == ContentAlignment.TopLeft)
            {
                pt2 = pt4;
            }
            else
            {
                pt3 = pt4;
            }

            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / ZoomRate))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                mg.DrawLine(pen, pt2, pt3);
            }
        }

        /// <summary>
        /// Draws the lasso rectangle between the drag start and the current drag point, whatever
        /// direction the drag goes. Example: start (100,100), current (60,130) gives dx -40 and dy
        /// 30, so the rectangle starts at (60,100) with size (40,30).
        /// </summary>
        private void DrawDragSelectTracks(MillimeterGraphics mg)
        {
            Point empty = Point.Empty;
            int dx = _operationDraggingPoint.X - _operationStartLocation.X;
            int dy = _operationDraggingPoint.Y - _operationStartLocation.Y;
            // A zero delta takes the else branch, which adds 0 and yields the start coordinate
            // with a zero-sized side.
            if (dx > 0)
            {
                empty.X = _operationStartLocation.X;
            }
            else
            {
                empty.X = _operationStartLocation.X + dx;
            }

            if (dy > 0)
            {
                empty.Y = _operationStartLocation.Y;
            }
            else
            {
                empty.Y = _operationStartLocation.Y + dy;
            }

            Size size = new Size(Math.Abs(dx), Math.Abs(dy));

            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.0f) / ZoomRate))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                mg.DrawRectangle(pen, new Rectangle(empty, size));
            }
        }

        /// <summary>
        /// Previews a move: every selected control is shifted by the same delta between the
        /// operation start and the current moving point.
        /// </summary>
        private void DrawRelocateTracks(MillimeterGraphics mg)
        {
            Point movementPt = new Point(_operationMovingPoint.X - _operationStartLocation.X, _operationMovingPoint.Y - _operationStartLocation.Y);
            List<ControlBase> allSelectedControls = GetAllSectionSelectedControls(findInnerControls: false);

            using (Pen pen = new Pen(Color.DarkGray, Unit.Pt2Pixel(1.5f) / ZoomRate))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                foreach (ControlBase item in allSelectedControls)
                {
                    // Controls inside table cells get no move preview; DrawRelocateTracksByControl
                    // repeats this check for callers that reach it directly.
                    if (!(item.ParentElement is ZalraRia.eForm.Base.Controls.TableInnerType.Cell))
                    {
                        DrawRelocateTracksByControl(mg, movementPt, pen, item);
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Previews a resize for another selected control by scaling the main control's drag
        /// distance with the size ratio of the two controls. Example: a distance of (30,-10), this
        /// control 200 wide against a main control 100 wide and equal heights, gives ratios 2 and 1
        /// and an offset of (60,-10) from this control's matching base point.
        /// </summary>
        internal void DrawResizeTracksByControl(MillimeterGraphics mg, Pen pen, Size distanceWithTwoPoint, ControlBase otherControl, ZalraRia.eForm.Base.Controls.ResizeMarker currentResizeMarker)
        {
            ZalraRia.eForm.Base.Controls.ResizeMarker resizeMarkerByPosition = otherControl.ControlSelector.GetResizeMarkerByPosition(currentResizeMarker.Postion);
            // A control that has no marker at the same position gets no preview.
            if (resizeMarkerByPosition == null)
            {
                return;
            }

            Point basePointForResize = GetBasePointForResize(resizeMarkerByPosition);
            double widthRatio = (double)otherControl.Size.Width / (double)currentResizeMarker.ControlSelector.ControlRef.Size.Width;
            double heightRatio = (double)otherControl.Size.Height / (double)currentResizeMarker.ControlSelector.ControlRef.Size.Height;

            // The casts to int drop any fractional part toward zero, so scaled offsets can fall
            // one unit short.
            Point terminatePoint = new Point(basePointForResize.X + (int)((double)distanceWithTwoPoint.Width * widthRatio), basePointForResize.Y + (int)((double)distanceWithTwoPoint.Height * heightRatio));
            DrawResizeTracksByAbsTwoPoint(mg, pen, basePointForResize, terminatePoint, otherControl);
        }

        /// <summary>
        /// Turns the cursor point into the moving corner for a marker. Corner markers take the
        /// cursor point as is; side markers take only the coordinate they move and pin the other to
        /// the control's far edge. A MiddleLeft marker gives (cursor X, control bottom), which
        /// paired with its TopRight base point spans the full height.
        /// </summary>
        internal Point GetTerminalPointForResize(ZalraRia.eForm.Base.Controls.ResizeMarker rsm, Point resizingPoint)
        {
            Point empty = Point.Empty;
            switch (rsm.Postion)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.TopRight:
                case ContentAlignment.BottomRight:
                    empty = resizingPoint;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                    empty.X = resizingPoint.X;
                    empty.Y = rsm.ControlSelector.ControlRef.AbsoluteLocation.Y + rsm.ControlSelector.ControlRef.Size.Height;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.BottomCenter:
                    empty.X = rsm.ControlSelector.ControlRef.AbsoluteLocation.X + rsm.ControlSelector.ControlRef.Size.Width;
                    empty.Y = resizingPoint.Y;
                    break;
                default:
                    // Any position other than the eight edge and corner markers, such as
                    // MiddleCenter, throws.
                    throw new ArgumentException(Resources.msg_exception_base_04);
            }

            return empty;
        }

        /// <summary>
        /// Picks the fixed anchor for a resize: corner markers anchor at the diagonally opposite
        /// corner, and side markers anchor at a corner on the opposite side that matches the edge
        /// pinned by GetTerminalPointForResize. A BottomCenter marker anchors at TopLeft while its
        /// terminal point pins X to the right edge, so the box keeps the full width.
        /// </summary>
        internal Point GetBasePointForResize(ZalraRia.eForm.Base.Controls.ResizeMarker rsm)
        {
            Point empty = Point.Empty;
            switch (rsm.Postion)
            {
                case ContentAlignment.TopLeft:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.BottomRight);
                    break;
                case ContentAlignment.TopRight:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.BottomLeft);
                    break;
                case ContentAlignment.BottomLeft:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.TopRight);
                    break;
                case ContentAlignment.BottomRight:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.TopLeft);
                    break;
                case ContentAlignment.MiddleRight:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.TopLeft);
                    break;
                case ContentAlignment.MiddleLeft:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.TopRight);
                    break;
                case ContentAlignment.BottomCenter:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.TopLeft);
                    break;
                case ContentAlignment.TopCenter:
                    empty = GetAbsVertexOfControl(rsm.ControlSelector.ControlRef, ContentAlignment.BottomLeft);
                    break;
                default:
                    throw new ArgumentException(Resources.msg_exception_base_04);
            }

            return empty;
        }

        /// <summary>
        /// Clamps the terminal point to the control's allowed area, draws the box between the two
        /// points, and returns the signed distance from base to clamped terminal, which
        /// DrawResizeTracksByControl scales for other controls.
        /// </summary>
        internal Size DrawResizeTracksByAbsTwoPoint(MillimeterGraphics mg, Pen pen, Point basePoint, Point terminatePoint, ControlBase control)
        {
            terminatePoint = PreventControlResizeOutlineAbs(control, terminatePoint);
            Rectangle rectangleByAbsTwoPoint = GetRectangleByAbsTwoPoint(basePoint, terminatePoint);
            mg.DrawRectangle(pen, rectangleByAbsTwoPoint);
            return new Size(terminatePoint.X - basePoint.X, terminatePoint.Y - basePoint.Y);
        }

        /// <summary>
        /// Builds a rectangle whose left and top come from the smaller coordinates of the two
        /// points and whose width is their X distance; the Y distance is not used and the height is
        /// three quarters of the width. Integer division runs first, so a width of 50 gives 50 / 4
        /// = 12 and a height of 36.
        /// </summary>
        internal Rectangle GetRectangleByAbsFullScreenPoint(Point basePoint, Point terminatePoint)
        {
            int x;
            if (basePoint.X < terminatePoint.X)
            {
                x = basePoint.X;
            }
            else
            {
                x = terminatePoint.X;
            }

            int y;
            if (basePoint.Y < terminatePoint.Y)
            {
                y = basePoint.Y;
            }
            else
            {
                y = terminatePoint.Y;
            }

            Point location = new Point(x, y);
            int x2;
            if (basePoint.X > terminatePoint.X)
            {
                x2 = basePoint.X;
            }
            else
            {
                x2 = terminatePoint.X;
            }

            Size size = new Size(x2 - x, (x2 - x) / 4 * 3);
            return new Rectangle(location, size);
        }

        /// <summary>
        /// Normalises two corners in any order into a rectangle with non-negative size. Example:
        /// base (50,80) and terminal (20,30) give location (20,30) and size (30,50).
        /// </summary>
        internal Rectangle GetRectangleByAbsTwoPoint(Point basePoint, Point terminatePoint)
        {
            int x;
            if (basePoint.X < terminatePoint.X)
            {
                x = basePoint.X;
            }
            else
            {
                x = terminatePoint.X;
            }

            int y;

            if (basePoint.Y < terminatePoint.Y)
            {
                y = basePoint.Y;
            }
            else
            {
                y = terminatePoint.Y;
            }

            Point location = new Point(x, y);
            int x2;

            if (basePoint.X > terminatePoint.X)
            {
                x2 = basePoint.X;
            }
            else
            {
                x2 = terminatePoint.X;
            }

            int y2;

            if (basePoint.Y > terminatePoint.Y)
            {
                y2 = basePoint.Y;
            }
            else
            {
                y2 = terminatePoint.Y;
            }

            Size size = new Size(x2 - x, y2 - y);
            return new Rectangle(location, size);
        }

        /// <summary>
        /// Returns a corner of the control in absolute coordinates from its absolute location and
        /// size; only the four corner alignments are accepted and any other throws.
        /// </summary>
        private Point GetAbsVertexOfControl(ControlBase control, ContentAlignment position)
        {
            Point empty = Point.Empty;
            switch (position)
            {
                case ContentAlignment.TopLeft:
                    empty = control.AbsoluteLocation;
                    break;
                case ContentAlignment.TopRight:
                    empty = control.AbsoluteLocation;
                    empty.X += control.Size.Width;
                    break;
                case ContentAlignment.BottomLeft:
                    empty = control.AbsoluteLocation;
                    empty.Y += control.Size.Height;
                    break;
                case ContentAlignment.BottomRight:
                    empty = control.AbsoluteLocation;
                    empty.X += control.Size.Width;
                    empty.Y += control.Size.Height;
                    break;
                default:
                    throw new ArgumentException(Resources.msg_exception_base_04);
            }

            return empty;
        }

        /// <summary>
        /// Draws one control's move preview. Lines are offset by the move delta and the parent
        /// position without clamping, while other controls have their shifted location clamped so
        /// the full rectangle stays inside the parent area.
        /// </summary>
        private void DrawRelocateTracksByControl(MillimeterGraphics mg, Point movementPt, Pen pen, ControlBase control)
        {
            if (control.ParentElement is ZalraRia.eForm.Base.Controls.TableInnerType.Cell)
            {
                return;
            }

            if (control is ZalraRia.eForm.Base.Controls.LineShape)
            {
                Point absoluteParentPosition = ControlBase.GetAbsoluteParentPosition(control, Point.Empty);
                ZalraRia.eForm.Base.Controls.LineShape lineShape = control as ZalraRia.eForm.Base.Controls.LineShape;
                Point pt2 = lineShape.StartPoint;
                pt2.Offset(movementPt);
                pt2.Offset(absoluteParentPosition);
                Point pt3 = lineShape.EndPoint;
                pt3.Offset(movementPt);
                pt3.Offset(absoluteParentPosition);
                mg.DrawLine(pen, pt2, pt3);
            }
            else
            {
                Point point = control.AbsoluteLocation;
                point.Offset(movementPt);
                point = PreventControlMoveOutlineAbs(control, point);
                mg.DrawRectangle(pen, new Rectangle(point, control.Size));
            }
        }

        /// <summary>
        /// Snaps a moved control's absolute location to the nearest multiple of moveRange and
        /// returns that as a delta from the current location. Example: location X 23, movement 4,
        /// range 10 gives 27; 27 % 10 is 7, which is at least 5, so X snaps to 30 and the returned
        /// delta is 7.
        /// </summary>
        internal Point GetMagnetPoint(ControlBase control, Point movementPt, int moveRange)
        {
            Point absoluteLocation = control.AbsoluteLocation;
            absoluteLocation.Offset(movementPt);
            int magnetX = absoluteLocation.X - absoluteLocation.X % moveRange;
            // A remainder of exactly half the range rounds up; for an odd range such as 5, half is
            // 2 by integer division, so a remainder of 2 already rounds up.
            if (absoluteLocation.X % moveRange >= moveRange / 2)
            {
                magnetX += moveRange;
            }

            int magnetY = absoluteLocation.Y - absoluteLocation.Y % moveRange;
            if (absoluteLocation.Y % moveRange >= moveRange / 2)
            {
                magnetY += moveRange;
            }

            magnetX -= control.AbsoluteLocation.X;
            magnetY -= control.AbsoluteLocation.Y;
            return new Point(magnetX, magnetY);
        }

        /// <summary>
        /// Gives the absolute rectangle of a section or control. Header, page and footer bands lie
        /// between the left and right margins and stack vertically inside the top and bottom
        /// margins; a page subtracts header and footer heights only when it uses them. Any other
        /// element yields the default empty rectangle at (0,0).
        /// </summary>
        internal Rectangle GetSectionRect(DocumentElementBase documentElementBase)
        {
            Rectangle result = default(Rectangle);
            if (documentElementBase is SectionElementBase)
            {
                if (documentElementBase is Header)
                {
                    Header header = documentElementBase as Header;
                    Point location = new Point(FormElement.Margin.Left, FormElement.Margin.Top);
                    Size size = new Size(FormElement.Size.Width - (FormElement.Margin.Left + FormElement.Margin.Right), header.Height);
                    return new Rectangle(location, size);
                }
                else if (documentElementBase is Page)
                {
                    Page page = documentElementBase as Page;
                    int headerHeight = 0;
                    if (page.UseHeader) headerHeight = FormElement.Header.Height;
                    int footerHeight = 0;
                    if (page.UseFooter) footerHeight = FormElement.Footer.Height;
                    Point location = new Point(FormElement.Margin.Left, FormElement.Margin.Top + headerHeight);
                    Size size = new Size(FormElement.Size.Width - (FormElement.Margin.Left + FormElement.Margin.Right), FormElement.Size.Height - (FormElement.Margin.Top + FormElement.Margin.Bottom) - (headerHeight + footerHeight));
                    return new Rectangle(location, size);
                }
                else if (documentElementBase is Footer)
                {
                    Footer footer = documentElementBase as Footer;
                    Point location = new Point(FormElement.Margin.Left, FormElement.Size.Height - (FormElement.Margin.Bottom + footer.Height));
                    Size size = new Size(FormElement.Size.Width - (FormElement.Margin.Left + FormElement.Margin.Right), footer.Height);
                    return new Rectangle(location, size);
                }
                else if (documentElementBase is Background)
                {
                    // The background covers the whole area inside the margins, using the margin's
                    // combined horizontal and vertical sizes.
                    return new Rectangle(FormElement.Margin.Left, FormElement.Margin.Top, FormElement.Size.Width - FormElement.Margin.Horizontal, FormElement.Size.Height - FormElement.Margin.Vertical);
                }
            }
            else if (documentElementBase is ControlBase)
            {
                ControlBase control = documentElementBase as ControlBase;
                return new Rectangle(control.AbsoluteLocation, control.Size);
            }
            return result;
        }

        /// <summary>
        /// Snaps a resize point to a moveRange grid and then clamps it to the section of the
        /// marker's control. resizeType "SizeWE" snaps only X, "SizeNS" only Y and "All" both; any
        /// other value snaps neither but still clamps.
        /// </summary>
        private Point GetMagnetPointAbs(Point movementPt, int moveRange, ZalraRia.eForm.Base.Controls.ResizeMarker resizeMarker, string resizeType = "All")
        {
            Point point = movementPt;
            DocumentElementBase parentElement = resizeMarker.ControlSelector.ControlRef.ParentElement;
            Rectangle sectionRect = GetSectionRect(parentElement);
            if (resizeType.Equals("SizeWE") || resizeType.Equals("All"))
            {
                int x = movementPt.X - movementPt.X % moveRange;
                if (movementPt.X % moveRange >= moveRange / 2)
                {
                    x += moveRange;
                }

                point.X = x;
            }

            if (resizeType.Equals("SizeNS") || resizeType.Equals("All"))
            {
                int y = movementPt.Y - movementPt.Y % moveRange;
                if (movementPt.Y % moveRange >= moveRange / 2)
                {
                    y += moveRange;
                }

                point.Y = y;
            }

            // The clamp tests the unsnapped movementPt, and when it lies on or beyond a section
            // edge the edge value replaces the snapped coordinate. Example: section X 100,
            // movementPt.X 98 gives 100 even though snapping with range 10 gave 100 too, while 104
            // keeps its snapped value.
            if (sectionRect.X >= movementPt.X)
                point.X = sectionRect.X;
            else if (sectionRect.Right <= movementPt.X)
                point.X = sectionRect.Right;

            if (sectionRect.Y >= movementPt.Y)
                point.Y = sectionRect.Y;
            else if (sectionRect.Bottom <= movementPt.Y)
                point.Y = sectionRect.Bottom;

            return point;
        }

        /// <summary>
        /// Clamps a moved control's absolute location so its whole rectangle stays inside the
        /// parent area: each upper bound subtracts the control's width or height from the area's
        /// far edge. Example: page width 2100, right margin 100 and control width 300 give a
        /// maximum X of 1700.
        /// </summary>
        private Point PreventControlMoveOutlineAbs(ControlBase control, Point point)
        {
            int minX = 0;
            int maxX = 0;
            int minY = 0;
            int maxY = 0;
            int headerHeight = 0;
            int footerHeight = 0;

            if (FormElement.Body.PageList[CurrentPageIndex - 1].UseHeader)
                headerHeight = FormElement.Header.Height;
            if (FormElement.Body.PageList[CurrentPageIndex - 1].UseFooter)
                footerHeight = FormElement.Footer.Height;

            minX = FormElement.Margin.Left;
            maxX = FormElement.Size.Width - FormElement.Margin.Right - control.Size.Width;

            if (control.ParentElement is Header)
            {
                minY = FormElement.Margin.Top;
                maxY = FormElement.Margin.Top + headerHeight - control.Size.Height;
            }
            else if (control.ParentElement is Page)
            {
                minY = FormElement.Margin.Top + headerHeight;
                maxY = FormElement.Size.Height - (footerHeight + FormElement.Margin.Bottom + control.Size.Height);
            }
            else if (control.ParentElement is Footer)
            {
                minY = FormElement.Size.Height - (footerHeight + FormElement.Margin.Bottom);
                maxY = FormElement.Size.Height - (FormElement.Margin.Bottom + control.Size.Height);
            }
            else if (control.ParentElement is Background)
            {
                minY = FormElement.Margin.Top;
                maxY = FormElement.Size.Height - (FormElement.Margin.Bottom + control.Size.Height);
            }
            else if (control.ParentElement is ControlBase)
            {
                ControlBase controlBase = control.ParentElement as ControlBase;

                minY = controlBase.AbsoluteLocation.Y;
                minX = controlBase.AbsoluteLocation.X;
                maxX = controlBase.AbsoluteLocation.X + controlBase.Size.Width - control.Size.Width;
                maxY = controlBase.AbsoluteLocation.Y + controlBase.Size.Height - control.Size.Height;

                if (controlBase is GroupBox groupBox && groupBox.UseCaption)
                {
                    float captionHeight = Unit.Pt2Decimillimeter(groupBox.Font.Size);
                    minY += (int)Math.Ceiling(captionHeight);
                }
            }

            if (point.X < minX)
            {
                point.X = minX;
            }

            if (point.X > maxX)
            {
                point.X = maxX;
            }

            if (point.Y < minY)
            {
                point.Y = minY;
            }

            if (point.Y > maxY)
            {
                point.Y = maxY;
            }

            return point;
        }

        /// <summary>
        /// Like PreventControlMoveOutlineAbs but works in coordinates measured from the section's
        /// or parent control's own origin, so margins are not added to the lower bounds and minX
        /// and minY start at 0. The header and footer ranges run from 0 to the band height minus
        /// the control height.
        /// </summary>
        private Point PreventControlMoveOutline(ControlBase control, Point point)
        {
            int minX = 0;
            int maxX = 0;
            int minY = 0;
            int maxY = 0;
            int headerHeight = 0;
            int footerHeight = 0;

            if (FormElement.Body.PageList[CurrentPageIndex - 1].UseHeader)
                headerHeight = FormElement.Header.Height;
            if (FormElement.Body.PageList[CurrentPageIndex - 1].UseFooter)
                footerHeight = FormElement.Footer.Height;

            maxX = FormElement.Size.Width - (FormElement.Margin.Left + FormElement.Margin.Right + control.Size.Width);

            if (control.ParentElement is Header)
            {
                maxY = headerHeight - control.Size.Height;
            }
            else if (control.ParentElement is Page)
            {
                maxY = FormElement.Size.Height - (headerHeight + footerHeight + FormElement.Margin.Top + FormElement.Margin.Bottom + control.Size.Height);
            }
            else if (control.ParentElement is Footer)
            {
                maxY = footerHeight - control.Size.Height;
            }
            else if (control.ParentElement is Background)
            {
                maxY = FormElement.Size.Height - (FormElement.Margin.Top + FormElement.Margin.Bottom + control.Size.Height);
            }
            else if (control.ParentElement is ControlBase)
            {
                ControlBase controlBase = control.ParentElement as ControlBase;

                minY = 0;
                minX = 0;
                maxX = controlBase.Size.Width - control.Size.Width;
                maxY = controlBase.Size.Height - control.Size.Height;

                if (controlBase is GroupBox groupBox && groupBox.UseCaption)
                {
                    float captionHeight = Unit.Pt2Decimillimeter(groupBox.Font.Size);
                    minY += (int)Math.Ceiling(captionHeight);
                }
            }

            if (point.X < minX)
            {
                point.X = minX;
            }

            if (point.X > maxX)
            {
                point.X = maxX;
            }

            if (point.Y < minY)
            {
                point.Y = minY;
            }

            if (point.Y > maxY)
            {
                point.Y = maxY;
            }

            return point;
        }
    }
}
