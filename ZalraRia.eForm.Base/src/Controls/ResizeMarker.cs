/*
 * Draws one of the small square grab handles around a selected control and keeps the square it
 * last drew. Setting Postion picks the resize cursor and also which corner or edge midpoint the
 * handle sits on. UpdateDesignView places the handle on a rectangle, and UpdateDesignViewForLine
 * places it on a line's end points. Both methods recompute MarkerRect before drawing, so it
 * reflects the latest draw call; the selection mode decides only the colours, not the position.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls {
    public class ResizeMarker {
        /// <summary>
        /// Which of the handle positions this marker occupies; MiddleCenter has no case in either
        /// the cursor switch or the position switches.
        /// </summary>
        private ContentAlignment _postion;
        /// <summary>
        /// Null until Postion is first set to a handled alignment; an alignment without a case
        /// keeps the previous cursor.
        /// </summary>
        private Cursor _cursor;
        private ControlSelector _controlSelector;
        /// <summary>
        /// Square of the handle from the latest draw call, in the same coordinates as the rectangle
        /// or points passed in.
        /// </summary>
        private Rectangle _markerRect;

        public ResizeMarker(ControlSelector host) {
            this._controlSelector = host;
        }

        public ContentAlignment Postion {
            get { return this._postion; }
            // Opposite corners share a diagonal cursor: TopLeft and BottomRight resize along
            // NW-SE, TopRight and BottomLeft along NE-SW, and edge midpoints get a vertical or
            // horizontal cursor.
            set {
                this._postion = value;
                switch ( this._postion ) {
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.BottomCenter:
                        this._cursor = Cursors.SizeNS;
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.BottomLeft:
                        this._cursor = Cursors.SizeNESW;
                        break;
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.BottomRight:
                        this._cursor = Cursors.SizeNWSE;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        this._cursor = Cursors.SizeWE;
                        break;
                }
            }
        }

        public Cursor Cursor {
            get { return _cursor; }
        }

        public ControlSelector ControlSelector {
            get { return this._controlSelector; }
        }

        public Rectangle MarkerRect {
            get { return _markerRect; }
            set { _markerRect = value; }
        }

        /// <summary>
        /// The anchor is a corner or edge midpoint of controlRect. Midpoints use Math.Round on half
        /// the size, which rounds halves to even: for Left 10 and Width 5, TopCenter gives x = 10 +
        /// Round(2.5) = 12.
        /// </summary>
        internal void UpdateDesignView( Rectangle controlRect, MillimeterGraphics g, ControlSeletedMode ControlSelectedMode ) {
            Point positionPoint = Point.Empty;

            switch ( this._postion ) {
                case ContentAlignment.TopLeft:
                    positionPoint = new Point( controlRect.Left, controlRect.Top );
                    break;
                case ContentAlignment.TopCenter:
                    positionPoint = new Point( controlRect.Left + (int)Math.Round(controlRect.Width / 2d), controlRect.Top );
                    break;
                case ContentAlignment.TopRight:
                    positionPoint = new Point( controlRect.Left + controlRect.Width, controlRect.Top );
                    break;
                case ContentAlignment.MiddleLeft:
                    positionPoint = new Point( controlRect.Left, controlRect.Top + (int)Math.Round( controlRect.Height / 2d ));
                    break;
                case ContentAlignment.MiddleRight:
                    positionPoint = new Point( controlRect.Left + controlRect.Width, controlRect.Top + (int)Math.Round( controlRect.Height / 2d ) );
                    break;
                case ContentAlignment.BottomLeft:
                    positionPoint = new Point( controlRect.Left, controlRect.Top + controlRect.Height );
                    break;
                case ContentAlignment.BottomCenter:
                    positionPoint = new Point( controlRect.Left + (int)Math.Round( controlRect.Width / 2d ), controlRect.Top + controlRect.Height );
                    break;
                case ContentAlignment.BottomRight:
                    positionPoint = new Point( controlRect.Left + controlRect.Width, controlRect.Top + controlRect.Height );
                    break;
            }

            // Shifting by 3 and then taking a 6 by 6 size centres the square on the anchor: anchor
            // (12, 20) yields a square from (9, 17) to (15, 23). An alignment with no case keeps
            // Point.Empty and lands at (-3, -3).
            positionPoint.Offset( -3, -3 );
            _markerRect = new Rectangle( positionPoint, new Size( 6, 6 ) );

            // MarkerRect is updated in every mode, but only MainSelected (blue fill) and Selected
            // (white fill) draw anything, both with a navy outline drawn after the fill.
            if ( ControlSelectedMode == ControlSeletedMode.MainSelected ) {
                using ( SolidBrush fillBrush = new SolidBrush( Color.Blue ) ) {
                    g.OriginGraphics.FillRectangle( fillBrush, this._markerRect );
                }
                using ( Pen borderPen = new Pen( Color.Navy ) ) {
                    g.OriginGraphics.DrawRectangle( borderPen, this._markerRect );
                }
            }
            else if ( ControlSelectedMode == ControlSeletedMode.Selected ) {
                using ( SolidBrush fillBrush = new SolidBrush( Color.White ) ) {
                    g.OriginGraphics.FillRectangle( fillBrush, this._markerRect);
                }
                using ( Pen borderPen = new Pen( Color.Navy ) ) {
                    g.OriginGraphics.DrawRectangle( borderPen, this._markerRect );
                }
            }
        }

        /// <summary>
        /// A line has only two handles: TopLeft sits on the start point and BottomRight on the end
        /// point. Any other position stays at Point.Empty, and then the same centring and colouring
        /// as UpdateDesignView apply.
        /// </summary>
        internal void UpdateDesignViewForLine( Point absStartPoint, Point absEndPoint, MillimeterGraphics g, ControlSeletedMode ControlSelectedMode ) {
            Point positionPoint = Point.Empty;

            switch ( this._postion ) {
                case ContentAlignment.TopLeft:
                    positionPoint = absStartPoint;
                    break;
                case ContentAlignment.BottomRight:
                    positionPoint = absEndPoint;
                    break;
            }

            positionPoint.Offset( -3, -3 );
            _markerRect = new Rectangle( positionPoint, new Size( 6, 6 ) );

            if ( ControlSelectedMode == ControlSeletedMode.MainSelected ) {
                using ( SolidBrush fillBrush = new SolidBrush( Color.Blue ) ) {
                    g.OriginGraphics.FillRectangle( fillBrush, this._markerRect );
                }
                using ( Pen borderPen = new Pen( Color.Navy ) ) {
                    g.OriginGraphics.DrawRectangle( borderPen, this._markerRect );
                }
            }
            else if ( ControlSelectedMode == ControlSeletedMode.Selected ) {
                using ( SolidBrush fillBrush = new SolidBrush( Color.White ) ) {
                    g.OriginGraphics.FillRectangle( fillBrush, this._markerRect );
                }
                using ( Pen borderPen = new Pen( Color.Navy ) ) {
                    g.OriginGraphics.DrawRectangle( borderPen, this._markerRect );
                }
            }
        }
    }
}
