using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Parts
{
    /// <summary>
    /// 수평 눈금자 UserControl
    /// </summary>
	public class HorizontalRuler : Control
    {
        /// <summary>
        /// Height in pixels of the strip the ruler draws along the bottom edge of the control.
        /// </summary>
        private const int RULER_HEIGHT = 18;
        /// <summary>
        /// Tick step in decimillimetres: 25 is 2.5 mm, so four steps make one 10 mm labelled tick.
        /// </summary>
        private const float RULER_MARGIN_VALUE = 25f;

        /// <summary>
        /// 스크롤 되어 있는 길이 (Edit/Preview 사용)
        /// </summary>
		private int _scrollLength = 0;

		public HorizontalRuler() : base()
		{
			// Double buffering with all painting in WM_PAINT keeps the ruler from flickering while
			// scrolling.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}
		public HorizontalRuler(string text) : base(text)
		{
		}
		public HorizontalRuler(string text, int left, int top, int width, int height) : base(text, left, top, width, height)
		{
		}
		public HorizontalRuler(Control parent, string text) : base(parent, text)
		{
		}
		public HorizontalRuler(Control parent, string text, int left, int top, int width, int height) : base(parent, text, left, top, width, height)
		{
		}

        /// <summary>
        /// 수평 시프트 길이
        /// <para>
        /// (수평 눈금자의 시작이 0이 아니고 이 값부터 시작됨)
        /// </para>
        /// </summary>
        public int ShiftWidth
        {
            get
            {
                return _shiftWidth;
            }
            set
            {
                // Changing this does not recompute the ruler area; it takes effect on the next
                // zoom, margin or size assignment.
                _shiftWidth = value;
            }
        }
		public int ScrollLength {
			get {
				return _scrollLength;
			}
			set {
				_scrollLength = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Shifts the drawing left by the scroll amount so ticks stay aligned with the scrolled
			// page.
			e.Graphics.TranslateTransform(_scrollLength * -1, 0);

			DrawRuler(e.Graphics);

			base.OnPaint(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Size changes recompute the area rectangles so the strip follows the new height, then
			// repaint.
			UpdateDrawing();
			base.OnSizeChanged(e);
		}

		private int _shiftWidth = 0;

        /// <summary>
        /// 컨텐트 줌섭도
        /// <para>
        /// 이 값에 따라 눈금자 크기가 변경됨.
        /// </para>
        /// </summary>
        public float ContentZoomRate
        {
            get
            {
                return _contentZoomRate;
            }
            set
            {
                _contentZoomRate = value;

                UpdateDrawing();
            }
        }
        private float _contentZoomRate = 1.0f;

        /// <summary>
        /// 컨텐트 여백
        /// <para>
        /// 이 값에 따라 눈금자 크기가 변경됨.
        /// </para>
        /// </summary>
        public Padding ContentMargin
        {
            get
            {
                return _contentMargin;
            }
            set
            {
                _contentMargin = value;

                UpdateDrawing();
            }
        }
        private Padding _contentMargin = Padding.Empty;

        /// <summary>
        /// 컨텐트 영역의 크기
        /// <para>
        /// 이 값에 따라 눈금자 크기가 변경됨.
        /// </para>
        /// </summary>
        public Size ContentSize
        {
            get
            {
                return _contentSize;
            }
            set
            {
                _contentSize = value;

                UpdateDrawing();
            }
        }
        private Size _contentSize = new Size();

        // 눈금자 가로 세로

        private Rectangle _rulerAreaRect = Rectangle.Empty;
        private Rectangle _rulerAreaRectWithoutMargin = Rectangle.Empty;

        /// <summary>
        /// Recomputes the full page strip and the strip inside the left and right margins, both in
        /// zoomed pixels. Content sizes and margins are in decimillimetres.
        /// </summary>
        private void UpdateDrawing()
        {
            // 전체 Drawing 영역 구하기
            _rulerAreaRect = new Rectangle(this.ShiftWidth, this.Size.Height - RULER_HEIGHT, (int)Math.Round(Base.Unit.Decimillimeter2Pixel(_contentSize.Width, 1.0) * this.ContentZoomRate), RULER_HEIGHT);

            // 전체 Drawing 영역에서 여백만큼 제거된 영역의 구하기
            int nLeftMargin_rulerAreaRectWithoutMargin = (int)Math.Round(Base.Unit.Decimillimeter2Pixel(_contentMargin.Left, 1.0) * this.ContentZoomRate);
            // Rounding here happens after zoom is applied to the summed margins, unlike the left
            // offset above, so the two can differ by a pixel.
            int nWidthMargin = (int)Math.Round(Base.Unit.Decimillimeter2Pixel((_contentMargin.Left + _contentMargin.Right) * this.ContentZoomRate, 1.0));

            // Example: zoom 1, left margin 200 and right margin 100 leave a strip that starts at
            // the left margin pixel and is the width of 300 decimillimetres shorter.
            _rulerAreaRectWithoutMargin = new Rectangle(_rulerAreaRect.Left + nLeftMargin_rulerAreaRectWithoutMargin, _rulerAreaRect.Top,
                                                        _rulerAreaRect.Width - nWidthMargin, _rulerAreaRect.Height);

            // Deawing
            this.Invalidate();
        }

        private void DrawRuler(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                g.FillRectangle(brush, _rulerAreaRectWithoutMargin);
            }

            using (Pen pen = new Pen(Color.DarkGray))
            {
                g.DrawRectangle(pen, _rulerAreaRectWithoutMargin);	// 전체 그리기 영역 (마진 제외)

                DrawRuler(g, _rulerAreaRectWithoutMargin, pen);
            }
        }

        /// <summary>
        /// 전체 Ruler 그리기
        /// </summary>
        /// <param name="rectFHoriz">PICTURE AREA</param>
        private void DrawRuler(Graphics g, Rectangle rectFHoriz, Pen pen)
        {
            // 눈금자 표시

            int count = 0;

            // Converts the unzoomed pixel width back to decimillimetres to get how far ticks run;
            // zoom 0 would divide by zero.
            float decimillimeter = Base.Unit.Pixel2Decimillimeter((int)Math.Round(rectFHoriz.Width / this.ContentZoomRate), 1.0);

            float RULER_POS_X = rectFHoriz.X;

            // Every fourth tick (count 0) is the tallest and gets a centimetre label; count 2 is
            // the half-centimetre tick.
            for (float w = 0; w < decimillimeter; w += RULER_MARGIN_VALUE)
            {
                float strPos = 0;

                if (_shiftWidth == 0)
                {
                    strPos = w * ContentZoomRate;
                }
                else
                {
                    strPos = w * ContentZoomRate;
                }

                float height = 12.0f;

                if (count == 0)
                {
                    if (w != 0)
                    {
                        height = 12.0f;
                        
                        // 텍스트, 폰트, 폰트 색상, 텍스트 위치 

                        string word = ((int)w / 100).ToString();
                        using (Font font = new Font("맑은 고딕", 6f))
                        using (StringFormat stringFormat = new StringFormat())
                        {
                        stringFormat.Alignment = StringAlignment.Center;
                        // A 20-pixel wide box centred on the tick, so the number sits over its
                        // line.
                        RectangleF rect = new RectangleF(Base.Unit.Decimillimeter2Pixel(strPos, 1) + RULER_POS_X - 10, rectFHoriz.Top + 1.0f, 20, 10);

                        g.DrawString(word, font, Brushes.Black, rect, stringFormat);
                        }
                    }
                }
                else if (count == 2)
                {
                    height = 15.0f;
                }
                else
                {
                    height = 17.0f;
                }
                // Ticks run from the chosen top down to the strip bottom; a smaller y means a
                // longer tick.
                g.DrawLine(pen,
                    Base.Unit.Decimillimeter2Pixel(strPos, 1) + RULER_POS_X,
                    rectFHoriz.Top + height,
                    Base.Unit.Decimillimeter2Pixel(strPos, 1) + RULER_POS_X,
                    rectFHoriz.Bottom);
                count++;

                if (count == 4)
                {
                    count = 0;
                }
            }
        }   
	}
}
