/*
 * PageView is a Windows Forms control that paints one form page through MillimeterGraphics,
 * layering background, header, page, footer and body, and in draw mode records freehand pencil
 * strokes. Mouse events and pen-tablet calls share one flow. In draw mode a press starts a
 * GraphicsPath at _prevPoint, each move draws a segment straight onto the window and appends it to
 * the path, and a release stores a DrawingInfo holding the path and a copy of the current pen and
 * tells the parent IViewer. Outside draw mode the same events go to ProcMouse with the page's
 * controls. Stored strokes are redrawn on every paint and by DrawToBitmapCustom. The parent must
 * be an IViewer, because the pen and the draw-mode flag are read from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ZalraRia.eForm.Base.Document;
using CLIP;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base
{
    public partial class PageView : PageViewBase, ZalraRia.eForm.Base.Controls.IPenPointer
    {
        /// <summary>
        /// Last stroke point, in decimillimetres at zoom 1; Point.Empty means there is no previous
        /// point, so the next move draws no segment and only records its position.
        /// </summary>
        private Point _prevPoint;
        /// <summary>
        /// Stroke in progress, created on press and handed to a DrawingInfo on release.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath _drawingGrPath;
        /// <summary>
        /// Finished strokes for this page, painted in list order over the page content.
        /// </summary>
        private List<DrawingInfo> _listDrawingGrInfo = new List<DrawingInfo>();

        private ZalraRia.eForm.Base.Document.Background _background;
        private ZalraRia.eForm.Base.Document.Header _headerElement;
        private ZalraRia.eForm.Base.Document.Page _pageElement;
        private ZalraRia.eForm.Base.Document.Footer _footerElement;

        private int _displayIndex = 0;
        public PageView()
        {
            this.InitializeComponent();

            //画面描画のちらつきを抑える
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            // Applies the double-buffered user-paint styles set just above to the control.
            this.UpdateStyles();
        }
        /// <summary>
        /// Messages with these numbers are passed to TabpointUtility together with this view, and
        /// every message, handled or not, still goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 9024:
                case 9124:
                    TabpointUtility.ProcTabpointPenTab(m.WParam, m.LParam, this);
                    break;
                case 9027:
                case 9127:
                    TabpointUtility.ProcTabpointFingerTab(m.WParam, m.LParam, this);
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// While the mouse is locked only the base event is raised; in draw mode a click does not
        /// reach ProcMouse either, so page controls ignore it.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.IsMouseLock)
            {
                base.OnMouseClick(e);
                return;
            }

            if (!IsDrawMode)
                base.ProcMouse(e, "Click", this.Page.ControlList, true);

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Same lock and draw-mode rules as OnMouseClick, but ProcMouse gets false as its last
        /// argument where Click passes true.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (this.IsMouseLock)
            {
                base.OnMouseDoubleClick(e);
                return;
            }

            if (!IsDrawMode)
                base.ProcMouse(e, "DoubleClick", this.Page.ControlList, false);

            base.OnMouseDoubleClick(e);
        }
        //マウスビューでの鉛筆描画
        private Pen GetDrawingPen()
        {
            return new Pen(CurrentDrawingPen.PenColor, Unit.Pt2Pixel((float)(CurrentDrawingPen.PenWidth)));
        }
        private Pen GetDrawingPen(DrawingPen drawingPen)
        {
            return new Pen(drawingPen.PenColor, Unit.Pt2Pixel((float)(drawingPen.PenWidth)));
        }
        /// <summary>
        /// The active editor is released before the lock check, so a press always takes focus away
        /// from it, even while the mouse is locked.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // フォーカスのあるコントロールがあれば、フォーカスをはずす。
            if (this.ActivatedEditingControl != null)
            {
                IEditingTextDesign design = this.ActivatedEditingControl as IEditingTextDesign;
                if (design != null)
                {
                    // 新EdiControlがフォーカス，Key入力を取るのを防ぐ。
                    design.SetFocusBreak(true);
                    design.ReleaseEditor();
                    design.SetFocusBreak(false);
                }
            }

            if (this.IsMouseLock)
            {
                base.OnMouseDown(e);
                return;
            }

            if (IsDrawMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The pixel position is divided by the zoom before Pixel2Decimillimeter, so
                    // stored points do not depend on zoom; at zoom 2 a press at x=200 is converted
                    // as pixel 100.
                    Point nowPoint = Unit.Pixel2Decimillimeter(new Point((int)(e.X / (float)this._zoomRate),
                            (int)(e.Y / (float)this._zoomRate)), 1);
                    _prevPoint = nowPoint;
                    // A fresh path replaces any path that was never committed.
                    _drawingGrPath = new System.Drawing.Drawing2D.GraphicsPath();
                }
            }
            else
            {
                base.ProcMouse(e, "Down", this.Page.ControlList, false);
            }
            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.IsMouseLock)
            {
                base.OnMouseMove(e);
                return;
            }

            if (IsDrawMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    Point nowPoint = Unit.Pixel2Decimillimeter(new Point((int)(e.X / this._zoomRate),
                        (int)(e.Y / this._zoomRate)), 1);

                    // Only a left-button drag draws; other buttons in draw mode do nothing here.
                    PreDrawing(nowPoint);
                }
            }
            else
            {
                // Outside draw mode every move shows the pointer dot and goes to ProcMouse,
                // whichever button is held.
                this.DrawPointIndicatDot(e.Location);

                switch (e.Button)
                {
                    case MouseButtons.Left:
                    case MouseButtons.Right:
                        base.ProcMouse(e, "Move", this.Page.ControlList, false);
                        break;
                    default:
                        base.ProcMouse(e, "Move", this.Page.ControlList, false);
                        break;
                }
            }
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Draws the new segment straight onto the window DC for immediate feedback; the next
        /// repaint draws the stored path in its place through OnPaint.
        /// </summary>
        private void PreDrawing(Point nowPoint)
        {
            using (Pen currentPen = GetDrawingPen())
            {
                currentPen.SetLineCap(System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.DashCap.Round);
                // 変換色の透明度が255でない時
                if (currentPen.Color.A != 255)
                {
                    // 変換色が非常に薄い色（薄墨15%の色8割）の場合個別で透明度を調整する
                    if (currentPen.Color.A > 70)
                    {
                        // Only this live preview is lightened: a pen with alpha 200 is drawn at
                        // 140, while alpha 255 or anything at or below 70 is left unchanged.
                        // OnPaint uses the pen without this change.
                        currentPen.Color = Color.FromArgb(currentPen.Color.A - 60, currentPen.Color.R, currentPen.Color.G, currentPen.Color.B);
                    }
                }
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    // Graphicsを拡大してPen等の高品質な拡大縮小機能を使う
                    g.ScaleTransform(_zoomRate, _zoomRate, System.Drawing.Drawing2D.MatrixOrder.Append);

                    // Page.UpdateViewがされるまでの間だけ高品質な拡大縮小機能を使う
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    // Zoom here comes from ScaleTransform on the Graphics, whereas OnPaint passes
                    // ZoomRate to MillimeterGraphics instead.
                    MillimeterGraphics mg = new MillimeterGraphics(g, 0.1f);
                    if (_prevPoint != Point.Empty)
                    {
                        mg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        mg.DrawLine(currentPen, _prevPoint, nowPoint);
                        // The path grows by one line per move that has a previous point, so a
                        // press with no movement leaves it empty and OnMouseUp stores nothing.
                        _drawingGrPath.AddLine(_prevPoint, nowPoint);
                    }
                    _prevPoint = nowPoint;
                }
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (IsDrawMode)
            {
                // A stroke is committed only for a left release with a non-empty path.
                if (e.Button == MouseButtons.Left 
                    && _drawingGrPath != null && _drawingGrPath.PathData.Points.Length != 0)
                {
                    // The pen is cloned so that later changes to the viewer's pen do not alter
                    // strokes already drawn.
                    DrawingInfo drawingInfo = new DrawingInfo(_drawingGrPath, (DrawingPen)CurrentDrawingPen.Clone());
                    _listDrawingGrInfo.Add(drawingInfo);
                    _drawingGrPath = new System.Drawing.Drawing2D.GraphicsPath();
                    IViewer viewer = this.Parent as IViewer;
                    if (viewer != null)
                    {
                        viewer.AddNewDrawingInfo(this, drawingInfo);
                        // The viewer's remove option is switched on only when this is the first
                        // stroke on the page.
                        if (_listDrawingGrInfo.Count == 1)
                        {
                            viewer.PenRemoveEnable(true);
                        }
                    }
                    this.Invalidate();
                }
            }
            else
            {
                switch (e.Button)
                {
                    case MouseButtons.Left:
                    case MouseButtons.Right:
                    default:
                        base.ProcMouse(e, "Up", this.Page.ControlList, false);
                        break;
                }
            }
            // Runs in both modes and, because OnMouseUp has no lock check, also while the mouse is
            // locked.
            GlobalEvent.FireOnUpdateMonitoring();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Paint order is background, header if used, page, footer if used, body, stored strokes,
        /// then DrawOverDrawingInfo, so later layers cover earlier ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            MillimeterGraphics mg = new MillimeterGraphics(e.Graphics, 0.1f, this.ZoomRate);
            _overDrawOption = OverDrawOption.None;  // the focused control sets it again while drawing
            this.Background.SetPageViewRef(this);
            this.Background.UpdateView(mg, false);
            // SetPageViewRef runs for the header and footer even when the page does not show them.
            this.Header.SetPageViewRef(this);   //ヘッダー作成時に先にページのビューをチェックしている場合があるので、項目描画前にビュー更新。
            if (this.Page.UseHeader)
                this.Header.UpdateView(mg, false);

            // A direct cast, so a Page whose parent is not a Body throws InvalidCastException.
            Body body = (Body)this.Page.ParentElement;  //本文。
            this.Page.SetPageViewRef(this);
            this.Page.UpdateView(mg, false);
            this.Footer.SetPageViewRef(this);   //フッター作成時に先にページのビューをチェックしている場合があるので、項目描画前にビュー更新。
            if (this.Page.UseFooter)
                this.Footer.UpdateView(mg, false);

            body.UpdateView(mg, false);
#region	PaintDrawing
            System.Drawing.Drawing2D.SmoothingMode oldMod = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            foreach (DrawingInfo drawingInfo in this._listDrawingGrInfo)
            {
                using (System.Drawing.Pen currentPen = GetDrawingPen(drawingInfo.DrawingTools))
                {
                    currentPen.SetLineCap(System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.DashCap.Round);
                    if (drawingInfo != null)
                    {
                        mg.DrawPath(currentPen, drawingInfo.DrawingGraphicsPath);
                    }
                }
            }
            // Restores the smoothing mode that was in place before the strokes were drawn.
            e.Graphics.SmoothingMode = oldMod;
#endregion
            DrawOverDrawingInfo(mg);
            // Set after the first full paint.
            this.IsInitializePageView = true;
            base.OnPaint(e);
        }

        public List<DrawingInfo> ListDrawingGrInfo
        {
            get
            {
                return _listDrawingGrInfo;
            }
        }
        /// <summary>
        /// Both properties cast Parent with as, so a parent that is not an IViewer gives null and
        /// the access throws NullReferenceException.
        /// </summary>
        public DrawingPen CurrentDrawingPen
        {
            get
            {
                return (this.Parent as IViewer).DrawingPen;
            }
        }

        public bool IsDrawMode
        {
            get
            {
                return (this.Parent as IViewer).IsDrawMode;
            }
        }

        public ZalraRia.eForm.Base.Document.Background Background
        {
            get                 {  return _background; }
            set                 {  _background = value; }
        }
        internal ZalraRia.eForm.Base.Document.Header Header
        {
            get                 {  return _headerElement; }
            set                 {  _headerElement = value; }
        }
        internal ZalraRia.eForm.Base.Document.Page Page
        {
            get                 {  return _pageElement; }
            set                 {  _pageElement = value; }
        }

        public ZalraRia.eForm.Base.Document.Page GetPageRef()
        {
            return this._pageElement;
        }

        internal ZalraRia.eForm.Base.Document.Footer Footer
        {
            get                 {  return _footerElement; }
            set                 {  _footerElement = value; }
        }


        // <summary>
        // 拡大倍率の設定（各ページをクリックしたときの拡大率に一致させるため）
        // </summary>
        public override float ZoomRate 
        {
            get
            {
                return this._zoomRate;
            }
            // With no header, or a header whose parent is not a FormElement, only the rate
            // changes. Otherwise the control is resized to the form size converted to pixels and
            // multiplied by the zoom. No repaint is requested here.
            set
            {
                this._zoomRate = value;
                if (this.Header != null)
                {
                    // ページサイズに合わせて再調整。
                    FormElement fe = this.Header.ParentElement as FormElement;
                    if (fe != null)
                        this.Size = new Size((int)(Unit.Decimillimeter2Pixel(fe.Size.Width, 1, 0) * _zoomRate), (int)(Unit.Decimillimeter2Pixel(fe.Size.Height, 1, 0) * _zoomRate));
                }
            }
        }

        /// <summary>
        /// Sets the rate without resizing, and Invalidate(true) repaints child controls as well.
        /// </summary>
        internal void InitializeView(float zoomRate)
        {
            this._zoomRate = zoomRate;
            this.Invalidate(true);
        }
        //ペンツールでのポインター表示用
        private void DrawPointIndicatDot(Point point)
        {
            // The invalidate queues a repaint that clears the previous dot; the new one is painted
            // right away and erased on the next move.
            this.Invalidate();    //過去の描画レイヤを一旦クリア

            Point nowPoint = Unit.Pixel2Decimillimeter(new Point((int)(point.X / (float)this._zoomRate),
            (int)(point.Y / (float)this._zoomRate)), 1);

            //描画領域を準備
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // モニタでの表示の場合、ベクトルデータはミリ単位で行なうのが公式発表されています。
                g.PageUnit = GraphicsUnit.Millimeter;
                // モニタのdpiが96dpiの場合、96/10=9.6になり、ドット数の分数となって、画面がガタつくので、
                // 画面モニタでの表示は、0.1にしておきます。
                // 公式からの引用:http://support.microsoft.com/default.aspx?scid=kb;jp;814675
                // Example
                // 次の例の 2 行で、グラフィックス ページの単位がミリメートルに、縮尺が 0.1 に設定されています。
                // これは、グラフィックス ページの単位が 100 ミリメートルである例と同じです。
                g.PageScale = 0.1f;

                // Graphicsを拡大してPen等の高品質な拡大縮小機能を使う。
                g.ScaleTransform(_zoomRate, _zoomRate, System.Drawing.Drawing2D.MatrixOrder.Append);

                //更新先ごとにスタートを切る
                g.FillRectangle(new SolidBrush(Color.Red), new Rectangle(nowPoint, new Size(10, 10)));
            }
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PageView
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "PageView";
            this.ResumeLayout(false);
        }
        public void PenRemoveEnable()
        {
            (this.Parent as IViewer).PenRemoveEnable(_listDrawingGrInfo.Count > 0);
        }
        public void AddDrawingInfo(DrawingInfo drawingInfo)
        {
            _listDrawingGrInfo.Add(drawingInfo);

            this.Invalidate();
            this.PenRemoveEnable();
        }
        public void RemoveDrawingInfo(DrawingInfo drawingInfo)
        {
            // List.Remove compares by reference, because DrawingInfo does not override Equals; it
            // removes the first match, and an absent item is ignored.
            _listDrawingGrInfo.Remove(drawingInfo);

            this.Invalidate();
            this.PenRemoveEnable();
        }
        public void AddDrawingInfo(List<DrawingInfo> drawingInfolist)
        {
            foreach (DrawingInfo drawingInfo in drawingInfolist)
            {
                _listDrawingGrInfo.Add(drawingInfo);
            }
            this.Invalidate();
            this.PenRemoveEnable();
        }
        public void RemoveDrawingInfo(List<DrawingInfo> drawingInfolist)
        {
            foreach (DrawingInfo drawingInfo in drawingInfolist)
            {
                _listDrawingGrInfo.Remove(drawingInfo);
            }
            this.Invalidate();
            this.PenRemoveEnable();
        }
        public void RemoveAllDrawing()
        {
            // Unlike the add and remove methods, this does not call PenRemoveEnable.
            _listDrawingGrInfo.RemoveRange(0, _listDrawingGrInfo.Count);
            this.Invalidate();
        }

        // 自身をビットマップに描画する
        public void DrawToBitmapCustom(Bitmap bmp, float dpi, bool bDrawValueOnly = false)
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // With bDrawValueOnly the white fill is skipped and the flag is passed on to every
                // UpdateView, but the stored strokes are still drawn.
                if (!bDrawValueOnly)
                {
                    // いったん白く塗りつぶし
                    Rectangle rect = new Rectangle(0, 0, bmp.Size.Width, bmp.Size.Height);
                    g.FillRectangle(Brushes.White, rect);
                }

                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                // Scales the screen factor by dpi over 96, so 96 dpi gives 0.1 as on screen and
                // 192 dpi gives 0.2.
                MillimeterGraphics mg = new MillimeterGraphics(g, 0.1f * dpi / 96.0f, this.ZoomRate);

                // 背景
                this.Background.SetPageViewRef( this );
                this.Background.UpdateView(mg, bDrawValueOnly);

                // ヘッダー
                this.Header.SetPageViewRef( this );
                if (this.Page.UseHeader)
                    this.Header.UpdateView(mg, bDrawValueOnly);

                // 本文
                this.Page.SetPageViewRef( this);
                this.Page.UpdateView(mg, bDrawValueOnly);

                // フッター
                this.Footer.SetPageViewRef( this );
                if (this.Page.UseFooter)
                    this.Footer.UpdateView(mg, bDrawValueOnly);

                Body body = (Body)this.Page.ParentElement;
                body.UpdateView(mg, bDrawValueOnly);

                #region	PaintDrawing
                System.Drawing.Drawing2D.SmoothingMode oldMod = g.SmoothingMode;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                foreach (DrawingInfo drawingInfo in this._listDrawingGrInfo)
                {
                    using (System.Drawing.Pen currentPen = this.GetDrawingPen(drawingInfo.DrawingTools))
                    {
                        currentPen.SetLineCap(System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.DashCap.Round);
                        if (drawingInfo != null)
                        {
                            mg.DrawPath(currentPen, drawingInfo.DrawingGraphicsPath);
                        }
                    }
                }
                g.SmoothingMode = oldMod;
                #endregion
            }
        }
        public int DisplayIndex
        {
            get { return this._displayIndex; }
            set { this._displayIndex = value; }
        }

        // ペンタブ
        # region "Call From Activation Window"

        public void TipButtonUp(Point point)
        {
            // Unlike TipButtonDown and PointMove, a tip release is not blocked by IsMouseLock.
            if (IsDrawMode)
            {
                // Pen-tablet version of the mouse-up commit: same empty-path rule, pen clone, fresh
                // path after the store (a release without a new press stores nothing) and
                // first-stroke enable.
                if (_drawingGrPath != null && _drawingGrPath.PathData.Points.Length != 0)
                {
                    DrawingInfo drawingInfo = new DrawingInfo(_drawingGrPath, (DrawingPen)this.CurrentDrawingPen.Clone());
                    _listDrawingGrInfo.Add(drawingInfo);
                    _drawingGrPath = new System.Drawing.Drawing2D.GraphicsPath();
                    IViewer viewer = this.Parent as IViewer;
                    if (viewer != null)
                    {
                        viewer.AddNewDrawingInfo(this, drawingInfo);
                        if (_listDrawingGrInfo.Count == 1)
                        {
                            viewer.PenRemoveEnable(true);
                        }
                    }
                    this.Invalidate();
                }
                // Clearing the previous point means a later move with no new press starts a new
                // segment chain and is not joined to the old stroke.
                _prevPoint = Point.Empty;
            }
            else
            {
                // Synthesizes a left-button release with one click and zero wheel delta at the
                // unscaled point, as for a mouse event.
                MouseButtons mb = MouseButtons.None;
                mb = MouseButtons.Left;
                base.ProcMouse(new MouseEventArgs(mb, 1, point.X, point.Y, 0), "Up", this.Page.ControlList, false);
            }
            GlobalEvent.FireOnUpdateMonitoring();
        }

        public void TipButtonDown(Point point)
        {
            // Unlike OnMouseDown, a tip press does not release the active editor.
            if( IsMouseLock )
                return;

            if (IsDrawMode)
            {
                _prevPoint = Point.Empty;
                Point nowPoint = Unit.Pixel2Decimillimeter(new Point((int)(point.X / (float)this._zoomRate),
                        (int)(point.Y / (float)this._zoomRate)), 1);
                _prevPoint = nowPoint;
                _drawingGrPath = new System.Drawing.Drawing2D.GraphicsPath();
            }
            else
            {
                MouseButtons mb = MouseButtons.None;
                mb = MouseButtons.Left;
                base.ProcMouse(new MouseEventArgs(mb, 1, point.X, point.Y, 0), "Down", this.Page.ControlList, false);
            }
        }

        public void PointMove(Point point, bool tipButtonDown)
        {
            if (this.IsMouseLock)
                return;

            if (IsDrawMode)
            {
                if (tipButtonDown)
                {
                    Point nowPoint = Unit.Pixel2Decimillimeter(new Point((int)(point.X / (float)this._zoomRate),
                            (int)(point.Y / (float)this._zoomRate)), 1);

                    PreDrawing(nowPoint);
                }
            }
            else
            {
                this.DrawPointIndicatDot(point);

                MouseButtons mb = MouseButtons.None;
                // The tip state stands in for the mouse button: Left while pressed, None
                // otherwise.
                if (tipButtonDown)
                    mb = MouseButtons.Left;
                base.ProcMouse(new MouseEventArgs(mb, 1, point.X, point.Y, 0), "Move", this.Page.ControlList, false);

            }
        }


        #endregion
    }
    /// <summary>
    /// プレビューダイアログのCreateDrawingに渡すための処理
    /// 鉛筆削除、鉛筆テンポラリファイルに使用する。
    /// </summary>
    public class DrawingInfo
    {
        /// <summary>
        /// Holds the path by reference; the view starts a new path after handing one over, so a
        /// stored path is not extended by later strokes.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath _drawingGrPath;
        private DrawingPen _drawingTools;
        public DrawingInfo(System.Drawing.Drawing2D.GraphicsPath gPath, DrawingPen drawingTools)
        {
            _drawingGrPath = gPath;
            _drawingTools = drawingTools;
        }
        public System.Drawing.Drawing2D.GraphicsPath DrawingGraphicsPath
        {
            get
            {
                return this._drawingGrPath;
            }
            set
            {
                this._drawingGrPath = value;
            }
        }
        public DrawingPen DrawingTools
        {
            get
            {
                return this._drawingTools;
            }
            set
            {
                this._drawingTools = value;
            }
        }
    }
    //鉛筆状態のプロパティ定義
    public class DrawingPen : System.ICloneable
    {
        private int _penWidth = 1;
        private Color _penColor = Color.Black;
        public DrawingPen(Color penColor, int penWidth)
        {
            this._penColor = penColor;
            this._penWidth = penWidth;
        }
        public int PenWidth
        {
            get
            {
                return this._penWidth;
            }
            set
            {
                this._penWidth = value;
            }
        }
        public Color PenColor
        {
            get
            {
                return this._penColor;
            }
            set
            {
                this._penColor = value;
            }
        }

        /// <summary>
        /// Returns a separate pen with the same color and width, so later changes to either pen
        /// leave the other unchanged.
        /// </summary>
        public object Clone()
        {
            return new DrawingPen(this._penColor, this._penWidth);
        }

    }
}
