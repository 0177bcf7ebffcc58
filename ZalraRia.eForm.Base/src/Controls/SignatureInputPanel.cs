using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 서명 입력 패널. Strokes drawn with the left mouse button, with forwarded mouse events or
    /// with tablet pen tips are kept as paths in unzoomed panel pixels (ListDrawingGrInfo) and
    /// rendered at ZoomRate, over InitImage when InitSignatureImage is set, into ResultImage: a
    /// transparent bitmap of the panel's size unless the host hands in its own.
    /// </summary>
    public class SignatureInputPanel : UserControl, ISignatureInputPanel, IPenPointer
    {
        private List<GraphicsPath> _listDrawingGrInfo = new List<GraphicsPath>();
        private GraphicsPath _drawingGrPath = null;
        private Point _prevPoint = Point.Empty;
        private Image _resultImage = null;
        private Image _creditcardImage = null;
        private float _zoomRate = 1f;
        private Timer _redLineTimer = null;
        private bool _redLineBlinkOff = false;

        /// <summary>
        /// 서명 중 (획이 그려질 때와 획이 끝날 때) 발생합니다.
        /// </summary>
        public event EventHandler OnDrowing;

        public SignatureInputPanel()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.PopupTextFont = new Font("나눔고딕", 10F);
            this.PopupTextMargin = new Padding(5);
            this.PopupTextVerticalAlign = VerticalAlign.Bottom;
            this.UseExistingSettingPopupText = true;
        }

        #region Property
        public Image ResultImage
        {
            get { return _resultImage; }
            set { _resultImage = value; }
        }

        public List<GraphicsPath> ListDrawingGrInfo
        {
            get { return _listDrawingGrInfo; }
            set { _listDrawingGrInfo = value; }
        }

        public bool VisibleRedLine { get; set; }

        public bool InitSignatureImage { get; set; }

        public Image InitImage { get; set; }

        public VerticalAlign VerticalAlign { get; set; }

        public HorizontalAlign HorizontalAlign { get; set; }

        public bool UsePopup { get; set; }

        public PenDashStyle PopupBorderDashStyle { get; set; }

        public Color PopupBorderColor { get; set; }

        public float PopupBorderWidth { get; set; }

        public Color PopupBackgroundColor { get; set; }

        public bool PopupTextVisible { get; set; }

        public Font PopupTextFont { get; set; }

        public Color PopupTextForeColor { get; set; }

        public HorizontalAlign PopupTextHorizontalAlign { get; set; }

        public VerticalAlign PopupTextVerticalAlign { get; set; }

        public Padding PopupTextMargin { get; set; }

        /// <summary>
        /// True: the text is drawn with the panel's own Font, ForeColor, alignments and Margin;
        /// false: with the PopupText ones.
        /// </summary>
        public bool UseExistingSettingPopupText { get; set; }

        public Size SignatureInputSize { get; set; }

        /// <summary>
        /// The blank area to sign in, in panel pixels: drawn white over the popup background.
        /// Empty means the whole panel.
        /// </summary>
        public Rectangle SignatureInputBlankArea { get; set; }

        public int PopupExpandRate { get; set; }

        /// <summary>
        /// Stroke width in unzoomed pixels; 0 or less draws 2.
        /// </summary>
        public int SignPenWidth { get; set; }

        /// <summary>
        /// With a column count above 0 the text is written one character per cell of a grid of
        /// Column x Row cells (Row 0 is one row).
        /// </summary>
        public SignatureInputTextSplitLineAttribute PopupTextSplitLine { get; set; }

        /// <summary>
        /// Pixels per stored stroke pixel; 0 or less counts as 1. Changing it renders the kept
        /// strokes again at the new rate.
        /// </summary>
        public float ZoomRate
        {
            get { return _zoomRate; }
            set
            {
                _zoomRate = value;
                if (_listDrawingGrInfo.Count > 0)
                    RenderResultImage();
            }
        }

        public bool IsSignDone { get; set; }

        /// <summary>
        /// The image a card signpad delivered through SignatureImageRender or SyncCreditcardImage.
        /// </summary>
        public Image CreditcardImage
        {
            get { return _creditcardImage; }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Clears the strokes, the shown image and the result (kept at its size, blank).
        /// </summary>
        public void InitializeDraw()
        {
            _listDrawingGrInfo.Clear();
            _drawingGrPath = null;
            if (_resultImage != null)
                _resultImage = new Bitmap(_resultImage.Width, _resultImage.Height);
            InitImage = null;
            InitSignatureImage = false;
            _creditcardImage = null;
            IsSignDone = false;
            Invalidate();
        }

        /// <summary>
        /// Shows img (an existing signature or a card signpad's) in place of any strokes; null
        /// clears the panel.
        /// </summary>
        public void SignatureImageRender(Image img)
        {
            InitializeDraw();
            InitImage = img;
            InitSignatureImage = img != null;
            _creditcardImage = img;
            IsSignDone = img != null;
            Invalidate();
        }

        public void SyncSignImage(Image img = null)
        {
            SignatureImageRender(img);
        }

        public void SyncCreditcardImage(Image img = null)
        {
            SignatureImageRender(img);
        }

        /// <summary>
        /// Starts (true) or stops (false) the red guide line blinking.
        /// </summary>
        public void RunRedLineTimer(bool run)
        {
            if (run && _redLineTimer == null)
            {
                _redLineTimer = new Timer();
                _redLineTimer.Interval = 500;
                _redLineTimer.Tick += (sender, e) => { _redLineBlinkOff = !_redLineBlinkOff; Invalidate(); };
            }
            if (_redLineTimer == null)
                return;

            _redLineTimer.Enabled = run;
            _redLineBlinkOff = false;
            Invalidate();
        }

        public void InvokeOnMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        public void InvokeOnMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        public void InvokeOnMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        /// <summary>
        /// The control that holds the panel on the page: the signature window or navigator it sits
        /// in, or the panel itself when it lies on the page view.
        /// </summary>
        public Control GetOwner()
        {
            if (Parent is SignatureInputControl || Parent is SignatureNavigatorControl)
                return Parent;
            return this;
        }

        public void TipButtonDown(Point point)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
        }

        public void TipButtonUp(Point point)
        {
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
        }

        public void PointMove(Point point, bool tipButtonDown)
        {
            OnMouseMove(new MouseEventArgs(tipButtonDown ? MouseButtons.Left : MouseButtons.None, 0, point.X, point.Y, 0));
        }
        #endregion

        #region Mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;

            _drawingGrPath = new GraphicsPath();
            _prevPoint = ToStrokePoint(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || _drawingGrPath == null)
                return;

            Point nowPoint = ToStrokePoint(e.Location);
            _drawingGrPath.AddLine(_prevPoint, nowPoint);
            _prevPoint = nowPoint;
            RenderResultImage();
            Invalidate();
            if (OnDrowing != null)
                OnDrowing(this, new EventArgs());
        }

        /// <summary>
        /// A press without movement leaves no stroke.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_drawingGrPath == null)
                return;

            if (_drawingGrPath.PointCount > 0)
            {
                _listDrawingGrInfo.Add(_drawingGrPath);
                IsSignDone = true;
            }
            _drawingGrPath = null;
            if (OnDrowing != null)
                OnDrowing(this, new EventArgs());
        }

        private float GetZoom()
        {
            return _zoomRate > 0 ? _zoomRate : 1f;
        }

        private Point ToStrokePoint(Point point)
        {
            return new Point((int)(point.X / GetZoom()), (int)(point.Y / GetZoom()));
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Draws InitImage (when InitSignatureImage) and every stroke into ResultImage.
        /// </summary>
        private void RenderResultImage()
        {
            if (_resultImage == null)
                _resultImage = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));

            using (Graphics g = Graphics.FromImage(_resultImage))
            using (Pen pen = new Pen(Color.Black, SignPenWidth > 0 ? SignPenWidth : 2))
            {
                g.Clear(Color.Transparent);
                if (InitSignatureImage && InitImage != null)
                    g.DrawImage(InitImage, 0, 0, _resultImage.Width, _resultImage.Height);

                pen.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);
                pen.LineJoin = LineJoin.Round;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.ScaleTransform(GetZoom(), GetZoom());
                foreach (GraphicsPath path in _listDrawingGrInfo)
                    g.DrawPath(pen, path);
                if (_drawingGrPath != null && _drawingGrPath.PointCount > 0)
                    g.DrawPath(pen, _drawingGrPath);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            if (PopupBackgroundColor.A > 0)
                using (SolidBrush brush = new SolidBrush(PopupBackgroundColor))
                    g.FillRectangle(brush, ClientRectangle);
            if (!SignatureInputBlankArea.IsEmpty)
                g.FillRectangle(Brushes.White, SignatureInputBlankArea);

            if (PopupTextVisible && !string.IsNullOrEmpty(Text))
                DrawPopupText(g);

            // Once strokes exist, ResultImage holds InitImage too.
            if (InitSignatureImage && InitImage != null && _listDrawingGrInfo.Count == 0 && _drawingGrPath == null)
                g.DrawImage(InitImage, ClientRectangle);
            if (_resultImage != null)
                g.DrawImage(_resultImage, 0, 0, _resultImage.Width, _resultImage.Height);

            if (PopupBorderWidth > 0 && PopupBorderColor.A > 0)
            {
                using (Pen pen = new Pen(PopupBorderColor, PopupBorderWidth))
                {
                    pen.DashStyle = (DashStyle)PopupBorderDashStyle;
                    g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                }
            }

            // 서명 기준선: three quarters down the signing area.
            if (VisibleRedLine && !_redLineBlinkOff)
            {
                Rectangle area = SignatureInputBlankArea.IsEmpty ? ClientRectangle : SignatureInputBlankArea;
                int y = area.Top + area.Height * 3 / 4;
                using (Pen pen = new Pen(Color.Red, 2))
                    g.DrawLine(pen, area.Left + 10, y, area.Right - 10, y);
            }
        }

        /// <summary>
        /// Writes Text inside the margin: as one aligned block, or one character per cell of the
        /// PopupTextSplitLine grid, whose lines are drawn in light grey.
        /// </summary>
        private void DrawPopupText(Graphics g)
        {
            Padding margin = UseExistingSettingPopupText ? Margin : PopupTextMargin;
            Rectangle area = new Rectangle(margin.Left, margin.Top, ClientSize.Width - margin.Horizontal, ClientSize.Height - margin.Vertical);
            Font font = (UseExistingSettingPopupText ? Font : PopupTextFont) ?? Font;

            using (SolidBrush brush = new SolidBrush(UseExistingSettingPopupText ? ForeColor : PopupTextForeColor))
            using (StringFormat format = new StringFormat())
            {
                if (PopupTextSplitLine == null || PopupTextSplitLine.Column <= 0)
                {
                    format.Alignment = ToStringAlignment((int)(UseExistingSettingPopupText ? HorizontalAlign : PopupTextHorizontalAlign));
                    format.LineAlignment = ToStringAlignment((int)(UseExistingSettingPopupText ? VerticalAlign : PopupTextVerticalAlign));
                    g.DrawString(Text, font, brush, area, format);
                    return;
                }

                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                int columns = PopupTextSplitLine.Column;
                int rows = Math.Max(1, PopupTextSplitLine.Row);
                float cellWidth = area.Width / (float)columns;
                float cellHeight = area.Height / (float)rows;
                for (int i = 0; i < Text.Length && i < columns * rows; i++)
                {
                    RectangleF cell = new RectangleF(area.Left + (i % columns) * cellWidth, area.Top + (i / columns) * cellHeight, cellWidth, cellHeight);
                    g.DrawString(Text[i].ToString(), font, brush, cell, format);
                }
                for (int column = 1; column < columns; column++)
                    g.DrawLine(Pens.LightGray, area.Left + column * cellWidth, area.Top, area.Left + column * cellWidth, area.Bottom);
                for (int row = 1; row < rows; row++)
                    g.DrawLine(Pens.LightGray, area.Left, area.Top + row * cellHeight, area.Right, area.Top + row * cellHeight);
            }
        }

        /// <summary>
        /// Left/Top (0) is Near, Center/Middle (1) Center, Right/Bottom (2) Far; the rest Near.
        /// </summary>
        private static StringAlignment ToStringAlignment(int align)
        {
            return align == 1 ? StringAlignment.Center : (align == 2 ? StringAlignment.Far : StringAlignment.Near);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && _redLineTimer != null)
                _redLineTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
