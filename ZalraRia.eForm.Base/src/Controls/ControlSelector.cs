/*
 * Builds the resize handles for one selected control and draws its selection frame on the design
 * surface. The constructor picks the handle set once from the control's type: two end handles for
 * a LineShape, eight edge and corner handles for any other control. UpdateDesignView is the
 * per-paint entry point. A line passes its two pixel end points to each handle. A rectangular
 * control draws its frame through MillimeterGraphics, keeps the returned pixel rectangle, and
 * hands that rectangle to the handles. Setting ControlSelectedMode notifies the owning control,
 * and the mode decides whether a frame and handles are drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
public class ControlSelector
{
#region Constructor
    public ControlSelector(ControlBase controlRef)
    {
        _controlBaseRef = controlRef;
        // The handle set is fixed here. UpdateDesignView repeats the same type check, so a
        // LineShape always takes the two-handle path there.
        if (_controlBaseRef is LineShape)
        {
            // A line gets handles only at its two ends, and those handles are later given the
            // start and end pixel points rather than a rectangle.
            var topLeftMarker = new ResizeMarker(this) { Postion = ContentAlignment.TopLeft };
            var bottomRightMarker = new ResizeMarker(this) { Postion = ContentAlignment.BottomRight };
            _resizeMarkers.Add(topLeftMarker);
            _resizeMarkers.Add(bottomRightMarker);
        }
        else
        {
            // Three handles go on the left edge, two at the top and bottom centres, and three on
            // the right edge. No MiddleCenter handle is created, which matches the rejection in
            // GetResizeMarkerByPosition.
            var topLeftMarker = new ResizeMarker(this) { Postion = ContentAlignment.TopLeft };
            var middleLeftMarker = new ResizeMarker(this) { Postion = ContentAlignment.MiddleLeft };
            var bottomLeftMarker = new ResizeMarker(this) { Postion = ContentAlignment.BottomLeft };

            var topCenterMarker = new ResizeMarker(this) { Postion = ContentAlignment.TopCenter };
            var bottomCenterMarker = new ResizeMarker(this) { Postion = ContentAlignment.BottomCenter };

            var topRightMarker = new ResizeMarker(this) { Postion = ContentAlignment.TopRight };
            var middleRightMarker = new ResizeMarker(this) { Postion = ContentAlignment.MiddleRight };
            var bottomRightMarker = new ResizeMarker(this) { Postion = ContentAlignment.BottomRight };

            _resizeMarkers.Add(topLeftMarker);
            _resizeMarkers.Add(middleLeftMarker);
            _resizeMarkers.Add(bottomLeftMarker);

            _resizeMarkers.Add(topCenterMarker);
            _resizeMarkers.Add(bottomCenterMarker);

            _resizeMarkers.Add(topRightMarker);
            _resizeMarkers.Add(middleRightMarker);
            _resizeMarkers.Add(bottomRightMarker);
        }
    }

    private readonly List<ResizeMarker> _resizeMarkers = new List<ResizeMarker>();
    private ControlBase _controlBaseRef;
    /// <summary>
    /// Holds the pixel bounds returned by the last frame draw. It is Empty when the last paint drew
    /// no frame, and it is never updated on the line path.
    /// </summary>
    private Rectangle _pixelRectangle;
    public ControlBase ControlRef => _controlBaseRef;
#endregion Constructor

#region Properties
    public List<ResizeMarker> ResizeMarkers => _resizeMarkers;

    /// <summary>
    /// Finds a handle by linear search on alignment. A position missing from this control's set
    /// returns null, for example MiddleLeft on a LineShape. MiddleCenter throws instead.
    /// </summary>
    public ResizeMarker GetResizeMarkerByPosition(ContentAlignment position)
    {
        if (position == ContentAlignment.MiddleCenter)
        {
            throw new System.ArgumentException("ContentAlignment.MiddleCenter는 설정 할 수 없는 값입니다.");
        }

        foreach (var resizeMarker in ResizeMarkers)
        {
            if (resizeMarker.Postion == position)
            {
                return resizeMarker;
            }
        }
           return null;
    }
#endregion Properties

#region Public

    /// <summary>
    /// 컨트롤 선택시 모드
    /// </summary>
    private ControlSeletedMode _controlSelectedMode = ControlSeletedMode.MainSelected;

    public ControlSeletedMode ControlSelectedMode
    {
        get { return _controlSelectedMode; }
        set
        {
            _controlSelectedMode = value;
            // The owning control is notified on every assignment, even when the value is
            // unchanged.
            _controlBaseRef.CallOnSelectedModeChanged(_controlSelectedMode);
        }
    }

    public Rectangle PixelRectangle => _pixelRectangle;

    /// <summary>
    /// absoluteLocation and size are used only on the rectangle path; the line path works from the
    /// LineShape's own points.
    /// </summary>
    internal void UpdateDesignView(Point absoluteLocation, Size size, MillimeterGraphics g, float zoomRate)
    {
        if (_controlBaseRef is LineShape)
        {
            var line = _controlBaseRef as LineShape;
            // The start and end points are shifted by the parent's absolute position before the
            // millimetre-to-pixel conversion. Without this, handles of a nested line would be
            // placed as if the line sat at the page origin.
            var parentAbsolute = ControlBase.GetAbsoluteParentPosition(line, Point.Empty);

            var sp = line.StartPoint;
            sp.Offset(parentAbsolute);
            sp = Unit.Millimeter2Pixel(sp, 0.1 * zoomRate);

            var ep = line.EndPoint;
            ep.Offset(parentAbsolute);
            ep = Unit.Millimeter2Pixel(ep, 0.1 * zoomRate);

            foreach (var resizeMarker in _resizeMarkers)
            {
                resizeMarker.UpdateDesignViewForLine(sp, ep, g, ControlSelectedMode);
            }
        }
        else
        {
            UpdateDesignViewForRectControl(ref absoluteLocation, ref size, g, zoomRate);
        }
    }

    private void UpdateDesignViewForRectControl(ref Point absoluteLocation, ref Size size, MillimeterGraphics g, float zoomRate)
    {
        var baseRectangle = new Rectangle(absoluteLocation, size);
        // Reset first so that a paint which draws nothing leaves Empty, not the previous frame's
        // bounds.
        _pixelRectangle = Rectangle.Empty;
        // Unselected controls get a dark-gray outline, and no handles, in two cases: border
        // controls with BorderVisible false (except TableLayout), and every control that is not an
        // IBorderControl.
        if (ControlSelectedMode == ControlSeletedMode.None)
        {
            var borderControl = ControlRef as IBorderControl;
            if (borderControl != null)
            {
                if (!borderControl.BorderVisible)
                {
                    if (!(borderControl is TableLayout))
                    {
                        // The width is one point converted to pixels, then divided by zoomRate. At
                        // zoomRate 2 the pen is half the one-point pixel width.
                        using (var pen = new Pen(Color.DarkGray, (Unit.Pt2Pixel(1)) / zoomRate))
                        {
                            _pixelRectangle = g.DrawRectangle(pen, baseRectangle);
                        }
                    }
                }
            }
            else
            {
                using (var pen = new Pen(Color.DarkGray, (Unit.Pt2Pixel(1)) / zoomRate))
                {
                    _pixelRectangle = g.DrawRectangle(pen, baseRectangle);
                }
            }
        }
        else
        {
            // Any selected mode draws a black frame and then places the handles from the pixel
            // rectangle that this draw returned, so the draw must come first.
            using (var pen = new Pen(Color.Black, (Unit.Pt2Pixel(1)) / zoomRate))
            {
                _pixelRectangle = g.DrawRectangle(pen, baseRectangle);
            }

            foreach (var resizeMarker in _resizeMarkers)
            {
                resizeMarker.UpdateDesignView(_pixelRectangle, g, ControlSelectedMode);
            }
        }
    }

#endregion Public
}
}
