/*
 * Shows a video element on a form page. Every paint draws a dark placeholder with a play or pause
 * symbol and an optional border. Outside design mode, a paint also places a MediaPlayerControl as
 * a child of the host view, at pixel coordinates scaled by the zoom. The URL is used as written
 * unless the whole value is a %param.…% or %trans.…% reference, which is looked up through a
 * FieldValueCalculator. A click toggles playback. The player's state-change event refreshes the
 * cached playing flag and invalidates the host view, so the symbol is redrawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.ValueTypes;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using System.Text.RegularExpressions;


namespace ZalraRia.eForm.Base.Controls
{
    public class MediaPlayer : ControlBase, IBorderControl
    {
        #region 변수 

        private MediaPlayerControl _mediaPlayerControl;
        /// <summary>
        /// Created lazily on the first URL lookup, and only once GetFormDocument returns a
        /// document.
        /// </summary>
        private FieldValueCalculator _fieldValueCalculator;
        /// <summary>
        /// Guard for the player-placement step: while it is set, a nested call returns without
        /// touching the player.
        /// </summary>
        private bool isDrawing;
        /// <summary>
        /// Cached copy of the player's playing state. It decides between the pause bars and the
        /// play triangle and is updated only by the state-change handler.
        /// </summary>
        private bool isPlaying = false;
        /// <summary>
        /// The control the player is added to, chosen again on each non-design paint; a mirror page
        /// view replaces the host returned by GetHostControl.
        /// </summary>
        private Control ctlHost;
        /// <summary>
        /// Zoom rate used the last time the player was placed. A difference from the current rate
        /// forces the player to be moved and resized.
        /// </summary>
        private float beforeZoomRate;

        private float _borderWidth = 0.75f;

        private string _mediaUrl = string.Empty;
        #endregion

        #region 오버라이드

        [Browsable(false)]
        public override bool ValueHideOnEditing
        {
            get => base.ValueHideOnEditing;
            set => base.ValueHideOnEditing = value;
        }

        [Browsable(false)]
        public override bool UseFixedTextSpace
        {
            get => base.UseFixedTextSpace;
            set => base.UseFixedTextSpace = value;
        }
        #endregion

        #region IBorderControl 멤버

        [Category("Appearance")]
        [AttributeName("border-dash-style")]
        [Browsable(true)]
        [DisplayName("테두리 선 종류")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle BorderDashStyle { get; set; }

        [Category("Appearance")]
        [AttributeName("border-color")]
        [Browsable(true)]
        [DisplayName("테두리 선 색")]
        public Color BorderColor { get; set; }

        [Category("Appearance")]
        [AttributeName("border-width")]
        [Browsable(true)]
        [DisplayName("테두리 선 두께")]
        public float BorderWidth
        {
            get => _borderWidth;
            set
            {
                // Only widths strictly between 0 and 11 are stored. Anything else, 0 and 11
                // included, shows a warning box and keeps the old width, and this also applies to
                // values read from XML in InitializeObject.
                if (value > 0.0f && value < 11.0f)
                {
                    _borderWidth = value;
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base_03, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        [Category("Appearance")]
        [AttributeName("border-visible")]
        [Browsable(true)]
        [DisplayName("테두리 선 보이기")]
        public bool BorderVisible { get; set; }

        #endregion

        #region 프로퍼티

        [Category("Behavior")]
        [AttributeName("media-url")]
        [DisplayName("동영상 주소")]
        [Editor(typeof(PopupHelperUrlEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ProhibitionStringInputConverter))]
        public string MediaUrl
        {
            get
            {
                return _mediaUrl;
            }
            set
            {
                _mediaUrl = value;
            }
        }

        #endregion

        #region [ UserEvent ]

        /// <summary>
        /// The player exists only after a non-design paint. Before that, a click goes straight to
        /// the base class. When the player exists, any state other than playing, such as paused or
        /// stopped, leads to Play.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (_mediaPlayerControl != null)
            {
                if (_mediaPlayerControl.IsPlaying)
                {
                    _mediaPlayerControl.Pause();
                }
                else
                {
                    _mediaPlayerControl.Play();
                }
            }
            base.OnMouseClick(e);
        }

        #endregion


        /// <summary>
        /// Every XML attribute is passed by name to TypeFormattingUtility.SetObjectValue while
        /// IsLoadingMode is raised. The flag is lowered again before base.InitializeObject runs.
        /// </summary>
        public override void InitializeObject(XmlElement xmlElement)
        {
            IsLoadingMode = true;
            foreach (XmlAttribute xmlAttribute in xmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, xmlAttribute.Name, xmlAttribute.Value);
            }
            IsLoadingMode = false;

            base.InitializeObject(xmlElement);
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            // 값만 갱신해야 할때는 아무것도 하지 않는다.
            if (bDrawValueOnly)
                return;

            DrawMediaPlayer(g);
            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawMediaPlayer(g);

            base.UpdateDesignView(g);
        }

        /// <summary>
        /// The rectangle is in the control's own units, taken from AbsoluteLocation and Size.
        /// Outside design mode, a missing host control ends the paint before the placeholder or
        /// border is drawn.
        /// </summary>
        private void DrawMediaPlayer(MillimeterGraphics g)
        {
            Rectangle rectangle = new Rectangle(AbsoluteLocation, Size);

            if (!IsDesignMode)
            {
                ctlHost = GetHostControl();
                
                if(ctlHost == null)
                {
                    return;
                }

                PageViewBase pageView = ctlHost as PageViewBase;

                // With a mirror view, beforeZoomRate is set to this control's own zoom. The
                // placement step then compares it with the mirror's ZoomRate, so a mirror at
                // another zoom gets the player moved and resized.
                if (pageView != null && pageView.MirrorPageView != null)
                {
                    beforeZoomRate = GetZoomRate();
                    ctlHost = pageView.MirrorPageView;
                }
                else
                {
                    ctlHost = pageView ?? ctlHost;
                }
                DrawMediaPlayer(rectangle);
            }

            // The placeholder and border are painted in both modes; at run time this follows the
            // placement of the player.
            DrawIconMediaPlayer(g, rectangle);
            DrawRectangle(g, rectangle);
        }

        /// <summary>
        /// Worked example for a 200 by 100 rectangle at (0,0): pixelWidth 40 and pixelHeight 20
        /// give minIconSize 20, so the circle is (90,40,20,20). The play triangle box is 20/3 = 6
        /// units, placed at (97,47), with points (97,47), (103,50) and (97,53).
        /// </summary>
        private void DrawIconMediaPlayer(MillimeterGraphics g, Rectangle rectangle)
        {
            //배경
            using (SolidBrush solidBackground = new SolidBrush(Color.FromArgb(200, 20, 20, 20)))
            {
                g.FillRectangle(solidBackground, rectangle);
            }

            //원 - 플레이어 심볼
            int pixelWidth = rectangle.Width / 5;
            int pixelHeight = rectangle.Height / 5;
            int minIconSize = pixelWidth < pixelHeight ? pixelWidth : pixelHeight;
            int left = rectangle.X + (rectangle.Width / 2) - (minIconSize / 2);
            int top = rectangle.Y + (rectangle.Height / 2) - (minIconSize / 2);
            Rectangle iconRect = new Rectangle(left, top, minIconSize, minIconSize);

            // Pause bars for the same 200 by 100 rectangle: boxSize 20/6 = 3, and 20/8 is 2 in
            // integer division. The first bar is at x = 100 - 4 = 96 and the second at x = 100 + 2
            // = 102, both at y = 40 + 6 - 1 = 45 and 3 by 9 units.
            if (isPlaying)
            {
                int boxSize = minIconSize / 6;
                Rectangle pauseRect1 = new Rectangle(
                    rectangle.X + (rectangle.Width / 2) - (minIconSize / 8 * 2),
                    top + (minIconSize / 3) - boxSize / 3,
                    boxSize, boxSize * 3);

                using (SolidBrush solidPlay = new SolidBrush(Color.LightGray))
                {
                    g.FillRectangle(solidPlay, pauseRect1);
                }

                Rectangle pauseRect2 = new Rectangle(
                    rectangle.X + (rectangle.Width / 2) + (minIconSize / 8 * 1),
                    top + (minIconSize / 3) - boxSize / 3,
                    boxSize, boxSize * 3);

                using (SolidBrush solidPlay = new SolidBrush(Color.LightGray))
                {
                    g.FillRectangle(solidPlay, pauseRect2);
                }
            }
            else
            {
                // 삼각형 - 플레이 심볼
                int playBoxSize = minIconSize / 3;
                Rectangle playIconRect = new Rectangle(
                    left + (minIconSize / 2) - (playBoxSize / 2),
                    top + (minIconSize / 2) - (playBoxSize / 2),
                    playBoxSize, playBoxSize);

                PointF[] trianglePoints = {
                new PointF(playIconRect.X, playIconRect.Y),	// Left Top
                new PointF(playIconRect.X + playBoxSize, playIconRect.Y + (playBoxSize / 2)),		// Right
                new PointF(playIconRect.X, playIconRect.Y + playBoxSize),	// Left Bottom
            };
                // Anti-aliasing is switched on only for the triangle. Smoothing is set back to
                // Default at the end in both branches, so later drawing on the same graphics is
                // not affected.
                g.OriginGraphics.SmoothingMode = SmoothingMode.HighQuality;
                using (SolidBrush solidPlay = new SolidBrush(Color.LightGray))
                {
                    g.FillPolygon(solidPlay, trianglePoints);
                }
            }

            using (Pen pen = new Pen(Color.LightGray))
            {
                pen.DashStyle = DashStyle.Solid;
                pen.Width = 2;

                g.DrawEllipse(pen, iconRect);
            }
            g.OriginGraphics.SmoothingMode = SmoothingMode.Default;
        }

        /// <summary>
        /// The value is lowercased only to match the patterns, and both patterns are anchored, so
        /// the whole value must be one reference. "%PARAM.Clip%" becomes "%param.clip%", matches
        /// the first pattern, and is looked up with the lowercased name "clip".
        /// </summary>
        private string GetFieldValue(string _mediaUrl)
        {
            string mediaPlayerUrl = string.Empty;

            mediaPlayerUrl = _mediaUrl.ToLower();

            //필드 계산기 준비

            if (_fieldValueCalculator == null)
            {
                FormDocument formDocument = GetFormDocument(this);
                if (formDocument != null)
                {
                    _fieldValueCalculator = new FieldValueCalculator(formDocument);
                }
            }

            //url 검증
            if (System.Text.RegularExpressions.Regex.IsMatch(mediaPlayerUrl, @"^%param\.(.*)%$"))
            {
                bool found = false;

                // Every "%" and every "param." are removed, which leaves the bare name between the
                // markers.
                string fieldName = mediaPlayerUrl.Replace("%", string.Empty);
                fieldName = fieldName.Replace("param.", string.Empty);
                mediaPlayerUrl = _fieldValueCalculator.GetParameterFieldValue(fieldName, out found);
            }

            else if (System.Text.RegularExpressions.Regex.IsMatch(mediaPlayerUrl, @"^%trans\.(.*)%$"))
            {
                string referenceName = mediaPlayerUrl.Replace("%", string.Empty);
                referenceName = referenceName.Replace("trans.", string.Empty);
                mediaPlayerUrl = _fieldValueCalculator.GetTransformFieldValue(referenceName);
            }
            else
            {
                // A value that is not a reference is returned in its original case, not the
                // lowercased copy.
                mediaPlayerUrl = _mediaUrl;
            }

            return mediaPlayerUrl;
        }

        /// <summary>
        /// Called once per non-design paint. The first call creates the player at position 0 and
        /// opens it without autoplay. Later calls keep the player and only move or rebuild it when
        /// the zoom, location or size has changed.
        /// </summary>
        private void DrawMediaPlayer(Rectangle rectangle)
        {
            if (!isDrawing)
            {
                isDrawing = true;
                double currentPositionTimeCode = 0;
                int volume = 0;

                string mediaPlayerUrl = GetFieldValue(MediaUrl);
                PageViewBase pageViewBase = ctlHost as PageViewBase;

                float zoomRate;
                if(pageViewBase == null)
                {
                    zoomRate = GetZoomRate();
                }
                else
                {
                    zoomRate = pageViewBase.ZoomRate;
                }

                if (_mediaPlayerControl == null)
                {
                    _mediaPlayerControl = new MediaPlayerControl();
                    _mediaPlayerControl.OnPlayerStateChange += _mediaPlayerControl_OnPlayerStateChange;
                    _mediaPlayerControl.CurrentPositionTimeCode = currentPositionTimeCode;
                    _mediaPlayerControl.Open(mediaPlayerUrl);
                }
                else
                {
                    // The live position and volume are saved so that a rebuilt player below can
                    // resume where the old one was.
                    currentPositionTimeCode = _mediaPlayerControl.CurrentPositionTimeCode;
                    volume = _mediaPlayerControl.VideoVolume;
                }


                // AbsoluteLocation and Size are scaled by the zoom and rounded before the
                // decimillimeter-to-pixel conversion. Location (1000,500) at zoom 1.5 becomes
                // (1500,750) before conversion.
                Point _location = Unit.Decimillimeter2Pixel(new Point((int)Math.Round(AbsoluteLocation.X * zoomRate), (int)Math.Round(AbsoluteLocation.Y * zoomRate)));
                Size _size = Unit.Decimillimeter2Pixel(new Size((int)Math.Round(Size.Width * zoomRate), (int)Math.Round(Size.Height * zoomRate)));



                //플레이어 위치 또는 사이즈 변경시 Control 재생성
                if (!beforeZoomRate.Equals(zoomRate) || _mediaPlayerControl.Location != _location || _mediaPlayerControl.Size != _size)
                {
                    beforeZoomRate = zoomRate;
                    _mediaPlayerControl.Location = Unit.Decimillimeter2Pixel(new Point((int)Math.Round(AbsoluteLocation.X * zoomRate), (int)Math.Round(AbsoluteLocation.Y * zoomRate)));
                    _mediaPlayerControl.Size = Unit.Decimillimeter2Pixel(new Size((int)Math.Round(Size.Width * zoomRate), (int)Math.Round(Size.Height * zoomRate)));
                    // An empty child collection means the inner player is gone;
                    // MediaPlayerControl's Resize handler removes and re-adds it, and an exception
                    // in between can leave it removed. The old control is then removed and
                    // disposed, and a new one is opened with autoplay and the saved position and
                    // volume.
                    if (_mediaPlayerControl.Controls.Count == 0)
                    {
                        ctlHost.Controls.Remove(_mediaPlayerControl);
                        _mediaPlayerControl.Dispose();

                        _mediaPlayerControl = new MediaPlayerControl();
                        _mediaPlayerControl.OnPlayerStateChange += _mediaPlayerControl_OnPlayerStateChange;
                        _mediaPlayerControl.CurrentPositionTimeCode = currentPositionTimeCode;
                        _mediaPlayerControl.VideoVolume = volume;
                        _mediaPlayerControl.Open(mediaPlayerUrl, true);
                        _mediaPlayerControl.Location = Unit.Decimillimeter2Pixel(new Point((int)Math.Round(AbsoluteLocation.X * zoomRate), (int)Math.Round(AbsoluteLocation.Y * zoomRate)));
                        _mediaPlayerControl.Size = Unit.Decimillimeter2Pixel(new Size((int)Math.Round(Size.Width * zoomRate), (int)Math.Round(Size.Height * zoomRate)));
                    }

                }
                // Runs on every placement, so the current player, including a newly built one, is
                // attached to whichever host was chosen for this paint.
                ctlHost.Controls.Add(_mediaPlayerControl);
                isDrawing = false;
            }
        }

        /// <summary>
        /// isPlaying is refreshed only when the host is a PageViewBase. The original view is
        /// invalidated as well, so both views redraw their play or pause symbol.
        /// </summary>
        private void _mediaPlayerControl_OnPlayerStateChange(object sender, EventArgs e)
        {
            PageViewBase ctlHost = GetHostControl() as PageViewBase;
            if (ctlHost != null)
            {
                isPlaying = _mediaPlayerControl.IsPlaying;
                ctlHost.Invalidate();
                if (ctlHost.OriginalView != null) {
                    ctlHost.OriginalView.Invalidate();
                }

            }
        }

        /// <summary>
        /// The border width is stored in points and converted to pixels here. Nothing is drawn
        /// unless BorderVisible is set.
        /// </summary>
        private void DrawRectangle(MillimeterGraphics g, Rectangle rectangle)
        {
            if (BorderVisible)
            {
                using (Pen borderPen = new Pen(BorderColor))
                {
                    borderPen.DashStyle = (DashStyle)BorderDashStyle;
                    borderPen.Width = Unit.Pt2Pixel(BorderWidth);

                    g.DrawRectangle(borderPen, rectangle);
                }
            }
        }
    }
}
