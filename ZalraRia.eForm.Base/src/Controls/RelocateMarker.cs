using ZalraRia.eForm.Base.Document;
using System.Drawing;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// A 16x16 drag handle drawn in design view. Its last drawn area is kept in MarkerRect for hit
    /// testing.
    /// </summary>
    public class RelocateMarker
    {
        private ControlBase _controlBaseRef;
        private Rectangle _markerRect;

        /// <summary>
        /// RelocateMarker 생성자
        /// </summary>
        /// <param name="hostControl">호스트 컨트롤</param>
        public RelocateMarker(ControlBase hostControl)
        {
            _controlBaseRef = hostControl;
        }

        /// <summary>
        /// 컨트롤베이스에 대한 참조
        /// </summary>
        public ControlBase ControlRef
        {
            get { return _controlBaseRef; }
        }

        /// <summary>
        /// 마커 영역
        /// </summary>
        public Rectangle MarkerRect
        {
            get { return _markerRect; }
            set { _markerRect = value; }
        }

        /// <summary>
        /// 마커 출력
        /// </summary>
        /// <param name="g">출력 포인터</param>
        /// <param name="point">Maker 위치</param>
        internal void UpdateDesignView(System.Drawing.Graphics g, Point point)
        {
            // The marker is anchored at its top-left corner at the given point, and its rectangle
            // is recorded on every draw.
            _markerRect = new Rectangle(point, new Size(16, 16));
            g.DrawImage(Properties.Resources.re_size, _markerRect);
        }
    }
}
