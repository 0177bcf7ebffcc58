using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Parts
{
    /// <summary>
    /// 수직 눈금자 UserControl
    /// </summary>
	public class VerticalRuler : Control 
    {
        /// <summary>
        /// Width in pixels of the strip the ruler draws along the right edge of the control.
        /// </summary>
        private const int RULER_WIDTH = 18;
        /// <summary>
        /// Tick step in decimillimetres: 25 is 2.5 mm, so four steps make one 10 mm labelled tick.
        /// </summary>
        private const float RULER_MARGIN_VALUE = 25f;

        private int _shiftHeight = 0;

        /// <summary>
        /// 스크롤 되어 있는 길이 (Edit/Preview 사용)
        /// </summary>
		private int _scrollLength = 0;

		public VerticalRuler() : base()
		{
			// Double buffering with all painting in WM_PAINT keeps the ruler from flickering while
			// scrolling.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

        /// <summary>
        /// 수직 시프트 길이
        /// <para>
        /// (수직 눈금자의 시작이 0이 아니고 이 값부터 시작됨)
        /// </para>
        /// </summary>
        public int ShiftHeight
        {
            get
            {
                return _shiftHeight;
            }
            set
            {
                // Changing this does not recompute the ruler area; it takes effect on the next
                // zoom, margin or size assignment.
                _shiftHeight = value;
            }
        }

        /// <summary>
        /// 스크롤 길이
        /// </summary>
		public int ScrollLength 
		{
			get 
			{
				return _scrollLength;
			}
			set 
			{
				_scrollLength = value;
				this.Invalidate();
			}
		}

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

		protected override void OnSizeChanged(EventArgs e)
		{
			// Size changes recompute the area rectangles so the strip follows the new width, then
			// repaint.
			UpdateDrawing();
			base.OnSizeChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Shifts the drawing up by the scroll amount so ticks stay aligned with the scrolled
			// page.
			e.Graphics.TranslateTransform(0, _scrollLength * -1);

			DrawRuler(e.Graphics);

			base.OnPaint(e);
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
        private void DrawRuler(Graphics g, Rectangle rectFHoriz, Pen pen)
        {
            // 눈금자 표시

            int count = 0;

            // Converts the unzoomed pixel height back to decimillimetres to get how far ticks run;
            // zoom 0 would divide by zero.
            float decimillimeter = Base.Unit.Pixel2Decimillimeter((int)Math.Round(rectFHoriz.Height / this.ContentZoomRate), 1.0);

            float RULER_POS_Y = rectFHoriz.Y;

            // Every fourth tick (count 0) is the longest and gets a centimetre label; count 2 is
            // the half-centimetre tick.
            for (float w = 0; w < decimillimeter; w += RULER_MARGIN_VALUE)
            {
                float strPos = 0;

                if (ShiftHeight == 0)
                {
                    strPos = w * ContentZoomRate;
                }
                else
                {
                    strPos = w * ContentZoomRate;
                }

                float width = 12.0f;

                if (count == 0)
                {
                    if (w != 0)
                    {
                        width = 12.0f;
                        
                        // 텍스트
                        string word = ((int)w / 100).ToString();

                        // 폰트 
                        using (Font font = new Font("맑은 고딕", 6f))
                        using (StringFormat stringFormat = new StringFormat())
                        {
                        stringFormat.Alignment = StringAlignment.Center;

                        // 텍스트 위치 
                        RectangleF rect = new RectangleF(rectFHoriz.Left + 1.0f, Base.Unit.Decimillimeter2Pixel(strPos, 1) + RULER_POS_Y - 10, 20, 10);

                        g.DrawString(word, font, Brushes.Black, rect, stringFormat);
                        }
                    }
                }
                else if (count == 2)
                {
                    width = 15.0f;
                }
                else
                {
                    width = 17.0f;
                }
                // Ticks run from the chosen x to the strip right edge; a smaller x means a longer
                // tick.
                g.DrawLine(pen,
                    rectFHoriz.Left + width,
                    Base.Unit.Decimillimeter2Pixel(strPos, 1) + RULER_POS_Y,
                    rectFHoriz.Right,	
                    Base.Unit.Decimillimeter2Pixel(strPos, 1) + RULER_POS_Y);
                count++;

                if (count == 4)
                {
                    count = 0;
                }
            }
        }

        /// <summary>
        /// 전체 Drawing 영역 구하기
        /// </summary>
        private void UpdateDrawing()
        {
            // 전체 Drawing 영역 구하기
            _rulerAreaRect = new Rectangle(this.Size.Width - RULER_WIDTH, ShiftHeight, RULER_WIDTH,
                (int)Math.Round(Base.Unit.Decimillimeter2Pixel(_contentSize.Height, 1.0) * this.ContentZoomRate));

            // 전체 Drawing 영역에서 여백만큼 제거된 영역의 구하기
            int TopMargin_rulerAreaRectWithoutMargin = (int)Math.Round(Base.Unit.Decimillimeter2Pixel(_contentMargin.Top, 1.0) * this.ContentZoomRate);
            // Rounding here happens after zoom is applied to the summed margins, unlike the top
            // offset above, so the two can differ by a pixel.
            int HeightMargin = (int)Math.Round(Base.Unit.Decimillimeter2Pixel((_contentMargin.Top + _contentMargin.Bottom) * this.ContentZoomRate, 1.0));

            // Example: zoom 1, top margin 200 and bottom margin 100 leave a strip that starts at
            // the top margin pixel and is the height of 300 decimillimetres shorter.
            _rulerAreaRectWithoutMargin = new Rectangle(_rulerAreaRect.Left, _rulerAreaRect.Top + TopMargin_rulerAreaRectWithoutMargin,
                                                        _rulerAreaRect.Width, _rulerAreaRect.Height - HeightMargin);

            // Deawing
            this.Invalidate();
        }
	}
}
