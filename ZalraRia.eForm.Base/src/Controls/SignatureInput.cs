using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 서명 컨트롤. Its value is the signature image (PNG as base64), drawn into the signature
    /// area (SignatureLocation/SignatureSize, in the same coordinates as Location). In the viewer a
    /// click opens, with UsePopup, the signature window (the document's custom dialog when one of
    /// them holds this input and the dialog plug-in is loaded; otherwise a SignatureInputControl on
    /// the page view, on its mirror with a SignatureNavigatorControl on the page when the view is
    /// mirrored), or, without UsePopup, a signature panel over the signature area with a
    /// SignatureInputExpandControl under it. A page view in direct signature mode puts the panel
    /// there itself while the pen moves over the control (InitOnPageSignaturePanel,
    /// GetOnPageSignaturePanel, OnOkPageSignaturePanel); each stroke adds to the signature.
    /// </summary>
    public class SignatureInput : ImageBase, IEasyInput
    {
        private int _inputControlOrder;
        private bool _usePopup = true;
        private int _popupExpandRate = 2;
        private Point _popupManualLocation = new Point(-1, -1);
        private Point _signatureLocation = Point.Empty;
        private Size _signatureSize = Size.Empty;
        private int _signPenWidth = 2;
        private SignatureInputControl _signatureInputControl = null;
        private SignatureNavigatorControl _signatureNavigatorControl = null;
        private SignatureInputPanel _onPagePanel = null;

        public SignatureInput()
        {
            PopupTitle = string.Empty;
            ValidationCheckUseOfSignature = true;
            PopupTextFont = new Font("나눔고딕", 10F);
            PopupTextForeColor = Color.Black;
            PopupTextVerticalAlign = VerticalAlign.Bottom;
            PopupTextMargin = new Padding(5);
            PopupTextSplitLine = new SignatureInputTextSplitLineAttribute(0, 0);
            UseExistingSettingPopupText = true;
            PopupBorderColor = Color.Red;
            PopupBorderWidth = 0.75F;
            PopupBackgroundColor = Color.White;
        }

        /// <summary>
        /// Without signature-size in the XML the signature area is the whole control.
        /// </summary>
        public override void InitializeObject(XmlElement xmlElement)
        {
            base.InitializeObject(xmlElement);

            if (_signatureSize.IsEmpty)
            {
                _signatureLocation = Location;
                _signatureSize = Size;
            }

            //입력 순서 > 0인 경우가 입력 컨트롤임
            if (!IsDesignMode && InputControlOrder > 0)
            {
                SectionElementBase section = ControlBase.GetSection(this);
                ExternalGroup eGroup = ControlBase.GetExternalGroup(this);

                if (eGroup != null)
                {
                    if (!eGroup.InputControlList.ContainsKey(InputControlOrder))
                        eGroup.InputControlList.Add(InputControlOrder, this);
                }
                else if (section != null)
                {
                    if (!section.InputControlList.ContainsKey(InputControlOrder))
                        section.InputControlList.Add(InputControlOrder, this);
                }
            }
        }

        #region Property
        /// <summary>
        /// 입력 컨트롤인 경우 입력순서 값(1 이상)을 가짐
        /// </summary>
        [Category("Behavior")]
        [AttributeName("input-control-order")]
        [ReadOnly(true)]
        [DisplayName("입력 순서")]
        public int InputControlOrder
        {
            get { return _inputControlOrder; }
            set { _inputControlOrder = value; }
        }

        [Category("Behavior")]
        [AttributeName("use-popup")]
        [DisplayName("팝업 사용")]
        public bool UsePopup
        {
            get { return _usePopup; }
            set { _usePopup = value; }
        }

        /// <summary>
        /// 팝업 확장 비율: above 0 the signature window is the signature area times the rate,
        /// below 0 as wide as the signature area and as high as the control, 0 the control's size.
        /// </summary>
        [Category("Behavior")]
        [AttributeName("popup-expand-rate")]
        [DisplayName("팝업 확장 비율")]
        public int PopupExpandRate
        {
            get { return _popupExpandRate; }
            set { _popupExpandRate = value; }
        }

        /// <summary>
        /// The signature window's position on the page view in decimillimetres; (-1, -1) centres
        /// it in the visible part of the page.
        /// </summary>
        [Category("Behavior")]
        [AttributeName("popup-manual-location")]
        [DisplayName("팝업 위치")]
        public Point PopupManualLocation
        {
            get { return _popupManualLocation; }
            set { _popupManualLocation = value; }
        }

        [Category("Layout")]
        [AttributeName("signature-location")]
        [DisplayName("서명 위치")]
        public Point SignatureLocation
        {
            get { return _signatureLocation; }
            set { _signatureLocation = value; }
        }

        [Category("Layout")]
        [AttributeName("signature-size")]
        [DisplayName("서명 크기")]
        public Size SignatureSize
        {
            get { return _signatureSize; }
            set { _signatureSize = value; }
        }

        [Category("Appearance")]
        [AttributeName("sign-pen-width")]
        [DisplayName("서명 펜 굵기")]
        public int SignPenWidth
        {
            get { return _signPenWidth; }
            set { _signPenWidth = value; }
        }

        [Category("Behavior")]
        [AttributeName("validation-check-use-of-signature")]
        [DisplayName("서명 유효성 검사")]
        public bool ValidationCheckUseOfSignature { get; set; }

        [Category("Popup")]
        [AttributeName("popup-title-visible")]
        [DisplayName("팝업 제목 표시")]
        public bool PopupTitleVisible { get; set; }

        [Category("Popup")]
        [AttributeName("popup-title")]
        [DisplayName("팝업 제목")]
        public string PopupTitle { get; set; }

        [Category("Popup")]
        [AttributeName("popup-text-visible")]
        [DisplayName("팝업 텍스트 표시")]
        public bool PopupTextVisible { get; set; }

        [Category("Popup")]
        [AttributeName("use-existing-setting-popup-text")]
        [DisplayName("팝업 텍스트에 컨트롤 글꼴 사용")]
        public bool UseExistingSettingPopupText { get; set; }

        [Category("Popup")]
        [AttributeName("popup-text-font")]
        [DisplayName("팝업 글꼴")]
        public Font PopupTextFont { get; set; }

        [Category("Popup")]
        [AttributeName("popup-text-fore-color")]
        [DisplayName("팝업 글자 색")]
        public Color PopupTextForeColor { get; set; }

        [Category("Popup")]
        [AttributeName("popup-text-horizontal-align")]
        [DisplayName("팝업 글자 가로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public HorizontalAlign PopupTextHorizontalAlign { get; set; }

        [Category("Popup")]
        [AttributeName("popup-text-vertical-align")]
        [DisplayName("팝업 글자 세로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public VerticalAlign PopupTextVerticalAlign { get; set; }

        [Category("Popup")]
        [AttributeName("popup-text-margin")]
        [DisplayName("팝업 여백")]
        public Padding PopupTextMargin { get; set; }

        [Category("Popup")]
        [AttributeName("popup-text-split-line")]
        [DisplayName("팝업 텍스트 나눔")]
        public SignatureInputTextSplitLineAttribute PopupTextSplitLine { get; set; }

        [Category("Popup")]
        [AttributeName("popup-border-dash-style")]
        [DisplayName("팝업 테두리 선 종류")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle PopupBorderDashStyle { get; set; }

        [Category("Popup")]
        [AttributeName("popup-border-color")]
        [DisplayName("팝업 테두리 선 색")]
        public Color PopupBorderColor { get; set; }

        [Category("Popup")]
        [AttributeName("popup-border-width")]
        [DisplayName("팝업 테두리 선 두께")]
        public float PopupBorderWidth { get; set; }

        [Category("Popup")]
        [AttributeName("popup-background-color")]
        [DisplayName("팝업 배경색")]
        public Color PopupBackgroundColor { get; set; }

        /// <summary>
        /// The navigator strip that shows this input's signature (set by the strip for the other
        /// inputs of its custom dialog).
        /// </summary>
        [Browsable(false)]
        public SignatureNavigatorControl SignatureNavigatorControl
        {
            get { return _signatureNavigatorControl; }
            set { _signatureNavigatorControl = value; }
        }
        #endregion

        #region Signature area
        /// <summary>
        /// Keeps the signature area inside the control of the given size.
        /// </summary>
        public void SetSignatureSize(Size controlSize, Size signatureSize)
        {
            _signatureSize = new Size(Math.Max(1, Math.Min(signatureSize.Width, controlSize.Width)), Math.Max(1, Math.Min(signatureSize.Height, controlSize.Height)));
        }

        /// <summary>
        /// Places the signature area at signatureLocation, kept inside the control at
        /// controlLocation.
        /// </summary>
        public void SetSignatureLocation(Point controlLocation, Point signatureLocation)
        {
            int x = Math.Min(Math.Max(signatureLocation.X, controlLocation.X), controlLocation.X + Size.Width - _signatureSize.Width);
            int y = Math.Min(Math.Max(signatureLocation.Y, controlLocation.Y), controlLocation.Y + Size.Height - _signatureSize.Height);
            _signatureLocation = new Point(x, y);
        }

        /// <summary>
        /// The signature area on the page, in decimillimetres.
        /// </summary>
        private Rectangle GetSignatureArea()
        {
            return new Rectangle(SignatureLocation.X + AbsoluteLocation.X - Location.X, SignatureLocation.Y + AbsoluteLocation.Y - Location.Y, SignatureSize.Width, SignatureSize.Height);
        }
        #endregion

        #region Drawing
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            if (bDrawValueOnly && String.IsNullOrEmpty(ParameterField) && String.IsNullOrEmpty(TransformField))
                return;

            DrawFittedImageControl(g, GetSignatureArea());

            if (RequiredError)
                DrawRequiredErrorArea(g);

            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            if (bDrawValueOnly && String.IsNullOrEmpty(ParameterField) && String.IsNullOrEmpty(TransformField))
                return;

            if (RequiredError)
                DrawRequiredErrorArea(g);
        }

        /// <summary>
        /// The design view marks the signature area with a dashed line.
        /// </summary>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawFittedImageControl(g, GetSignatureArea());
            using (Pen pen = new Pen(Color.Gray))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawRectangle(pen, GetSignatureArea());
            }
            base.UpdateDesignView(g);
        }
        #endregion

        #region Signature input
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (IsDesignMode || !Visible || !Enable)
                return;

            PageViewBase pageView = GetHostControl() as PageViewBase;
            if (pageView == null)
                return;

            pageView.SetFocusByControl(this);
            if (CheckForParentEnable() || SignatureInputSingletonManager.IsPopupShown || _onPagePanel != null)
                return;

            IViewer viewer = pageView.Parent as IViewer;
            if (viewer != null)
                viewer.SignaturePopupEvent(Id, Value);

            if (!UsePopup)
            {
                ShowOnPageSignaturePanel(pageView);
                return;
            }

            FormDocument formDocument = GetFormDocument(this, false);
            CustomDialog customDialog = GetCustomDialog();
            if (formDocument != null && formDocument.CustomDialogUtility != null && customDialog != null)
                formDocument.ShowCustomDialog(customDialog, pageView);
            else
                ShowSignatureInputControl(pageView);
        }

        /// <summary>
        /// The custom dialog in use whose signature inputs (filled by the dialog plug-in) hold
        /// this one.
        /// </summary>
        private CustomDialog GetCustomDialog()
        {
            FormElement form = ControlBase.GetForm(this);
            CustomDialogs customDialogs = form == null ? null : form.GetCustomDialogs(ControlBase.GetExternalGroup(this));
            if (customDialogs == null)
                return null;

            foreach (CustomDialog customDialog in customDialogs.CustomDialogList)
            {
                if (customDialog.UseCustomDialog && customDialog.AssociatedSignatureInputs.Contains(this))
                    return customDialog;
            }
            return null;
        }

        /// <summary>
        /// The signature window's size in decimillimetres, by PopupExpandRate.
        /// </summary>
        private Size GetPopupSize()
        {
            if (PopupExpandRate > 0)
                return new Size(SignatureSize.Width * PopupExpandRate, SignatureSize.Height * PopupExpandRate);
            if (PopupExpandRate < 0)
                return new Size(SignatureSize.Width, Size.Height);
            return Size;
        }

        private void ShowSignatureInputControl(PageViewBase pageView)
        {
            float zoomRate = GetZoomRate();
            Size signAreaSize = Unit.Decimillimeter2Pixel(GetPopupSize(), zoomRate);
            SignatureInputControl signatureInputControl = new SignatureInputControl();
            _signatureInputControl = signatureInputControl;

            signatureInputControl.UsePopup = true;
            signatureInputControl.PopupExpandRate = PopupExpandRate;
            signatureInputControl.SignPenWidth = SignPenWidth;
            signatureInputControl.ZoomRate = zoomRate;
            signatureInputControl.Text = Text ?? string.Empty;
            if (Font != null)
                signatureInputControl.Font = Font;
            signatureInputControl.ForeColor = ForeColor;
            signatureInputControl.HorizontalAlign = HorizontalAlign;
            signatureInputControl.VerticalAlign = VerticalAlign;
            signatureInputControl.Margin = Margin;
            signatureInputControl.PopupTextVisible = PopupTextVisible;
            signatureInputControl.UseExistingSettingPopupText = UseExistingSettingPopupText;
            signatureInputControl.PopupTextFont = PopupTextFont;
            signatureInputControl.PopupTextForeColor = PopupTextForeColor;
            signatureInputControl.PopupTextHorizontalAlign = PopupTextHorizontalAlign;
            signatureInputControl.PopupTextVerticalAlign = PopupTextVerticalAlign;
            signatureInputControl.PopupTextMargin = PopupTextMargin;
            signatureInputControl.PopupTextSplitLine = PopupTextSplitLine;
            signatureInputControl.PopupBorderDashStyle = PopupBorderDashStyle;
            signatureInputControl.PopupBorderColor = PopupBorderColor;
            signatureInputControl.PopupBorderWidth = PopupBorderWidth;
            signatureInputControl.PopupBackgroundColor = PopupBackgroundColor;
            signatureInputControl.BackgroundColor = BackgroundColorVisible ? BackgroundColor : Color.White;
            signatureInputControl.PopupTitleVisible = PopupTitleVisible;
            signatureInputControl.PopupTitle = PopupTitle;
            signatureInputControl.ValidationCheckUseOfSignature = ValidationCheckUseOfSignature;
            signatureInputControl.SignatureMissingMsg = pageView.GetOriginalPageView().SignatureMissingMsg;
            signatureInputControl.SignatureInputSize = signAreaSize;
            signatureInputControl.ResultImage = Base64StringToImage(Value);
            signatureInputControl.SetStyle();
            signatureInputControl.SetSignAreaSize(signAreaSize);

            signatureInputControl.OnOk += SignatureInputControl_OnOk;
            signatureInputControl.OnCancel += SignatureInputControl_OnCancel;
            signatureInputControl.OnResign += SignatureInputControl_OnResign;
            signatureInputControl.OnDelete += SignatureInputControl_OnDelete;

            // A mirrored view shows the window on the mirror and the navigator strip on the page.
            PageViewBase windowHost = pageView.MirrorPageView ?? pageView;
            signatureInputControl.Location = GetPopupLocation(windowHost, signatureInputControl.Size, zoomRate);
            if (pageView.MirrorPageView != null)
            {
                signatureInputControl.SetDualviewerMenuIconHide();
                _signatureNavigatorControl = new SignatureNavigatorControl(GetFormDocument(this, false), pageView, null, this, true);
                signatureInputControl.OnDrowing += (sender, e) => _signatureNavigatorControl.SetImageRender(this, (sender as SignatureInputPanel).ResultImage);
                pageView.Controls.Add(_signatureNavigatorControl);
                _signatureNavigatorControl.BringToFront();
            }
            windowHost.Controls.Add(signatureInputControl);
            signatureInputControl.BringToFront();
            signatureInputControl.Focus();
        }

        /// <summary>
        /// PopupManualLocation at the zoom, or the centre of the visible part of the page view.
        /// </summary>
        private Point GetPopupLocation(PageViewBase pageView, Size size, float zoomRate)
        {
            if (PopupManualLocation != new Point(-1, -1))
                return Unit.Decimillimeter2Pixel(PopupManualLocation, zoomRate);

            int top = 0;
            int visibleHeight = pageView.Height;
            if (pageView.Parent != null)
            {
                top = Math.Abs(pageView.Parent.DisplayRectangle.Location.Y);
                visibleHeight = pageView.Parent.Height;
            }
            return new Point(Math.Max(0, pageView.Width / 2 - size.Width / 2), Math.Max(0, top + visibleHeight / 2 - size.Height / 2));
        }

        /// <summary>
        /// A signature panel over the signature area of the page view, drawing at its zoom.
        /// </summary>
        private SignatureInputPanel CreateOnPageSignaturePanel(PageViewBase pageView)
        {
            CloseSignatureInput();
            _onPagePanel = new SignatureInputPanel();
            _onPagePanel.ZoomRate = pageView.ZoomRate;
            _onPagePanel.SignPenWidth = SignPenWidth;
            _onPagePanel.BackColor = BackgroundColorVisible ? BackgroundColor : Color.White;
            _onPagePanel.Bounds = Unit.Decimillimeter2Pixel(GetSignatureArea(), pageView.ZoomRate);
            pageView.Controls.Add(_onPagePanel);
            _onPagePanel.BringToFront();
            return _onPagePanel;
        }

        /// <summary>
        /// The panel with its tool strip under it. An existing signature is shown for deletion
        /// only.
        /// </summary>
        private void ShowOnPageSignaturePanel(PageViewBase pageView)
        {
            SignatureInputPanel panel = CreateOnPageSignaturePanel(pageView);
            bool isModify = !string.IsNullOrEmpty(Value);
            if (isModify)
            {
                panel.SignatureImageRender(Base64StringToImage(Value));
                panel.Enabled = false;
            }
            panel.VisibleRedLine = true;
            panel.RunRedLineTimer(true);

            SignatureInputExpandControl expandControl = new SignatureInputExpandControl(isModify);
            expandControl.SignPanel = panel;
            expandControl.ValidationCheckUseOfSignature = ValidationCheckUseOfSignature;
            expandControl.SignatureMissingMsg = pageView.GetOriginalPageView().SignatureMissingMsg;
            panel.OnDrowing += expandControl.DrawingPanel_OnDrowing;
            expandControl.OnOk += SignatureInputControl_OnOk;
            expandControl.OnCancel += SignatureInputControl_OnCancel;
            expandControl.OnResign += SignatureInputControl_OnResign;
            expandControl.OnDelete += SignatureInputControl_OnDelete;
            expandControl.Bounds = new Rectangle(panel.Left, panel.Bottom, Math.Max(panel.Width, expandControl.MinWidth), expandControl.MinHeight);
            pageView.Controls.Add(expandControl);
            expandControl.BringToFront();
        }

        /// <summary>
        /// Direct signature mode: a panel that starts from the signature so far.
        /// </summary>
        public void InitOnPageSignaturePanel(PageViewBase pageView)
        {
            SignatureInputPanel panel = CreateOnPageSignaturePanel(pageView);
            panel.InitImage = Base64StringToImage(Value);
            panel.InitSignatureImage = panel.InitImage != null;
        }

        public ISignatureInputPanel GetOnPageSignaturePanel()
        {
            return _onPagePanel;
        }

        /// <summary>
        /// Direct signature mode: the stroke just ended becomes part of the value; the panel
        /// goes.
        /// </summary>
        public void OnOkPageSignaturePanel(object sender, EventArgs e)
        {
            if (_onPagePanel != null && _onPagePanel.ListDrawingGrInfo.Count > 0)
                SignatureInputControl_OnOk(_onPagePanel, e);
            else
                CloseSignatureInput();
        }

        /// <summary>
        /// Removes the on-page panel and the navigator strip and redraws the page. The signature
        /// window and the expand strip remove themselves.
        /// </summary>
        private void CloseSignatureInput()
        {
            if (_onPagePanel != null)
            {
                _onPagePanel.RunRedLineTimer(false);
                if (_onPagePanel.Parent != null)
                    _onPagePanel.Parent.Controls.Remove(_onPagePanel);
                _onPagePanel.Dispose();
                _onPagePanel = null;
            }
            if (_signatureNavigatorControl != null && _signatureNavigatorControl.Parent != null)
            {
                _signatureNavigatorControl.ReleaseSignatureNavigationControlEvent();
                _signatureNavigatorControl.Parent.Controls.Remove(_signatureNavigatorControl);
                _signatureNavigatorControl.Dispose();
                _signatureNavigatorControl = null;
            }
            _signatureInputControl = null;

            Control host = GetHostControl();
            if (host != null)
                host.Invalidate(true);
        }
        #endregion

        #region Signature window events
        /// <summary>
        /// OK of a signature window (sender: the SignatureInputControl) or of a panel (sender: the
        /// SignatureInputPanel): its image becomes the value.
        /// </summary>
        public void SignatureInputControl_OnOk(object sender, EventArgs e)
        {
            Image image = sender is SignatureInputControl ? (sender as SignatureInputControl).ResultImage : (sender as ISignatureInputPanel).ResultImage;
            if (image != null)
                SetImageValue(image, ImageFormat.Png);
            CloseSignatureInput();
        }

        public void SignatureInputControl_OnCancel(object sender, EventArgs e)
        {
            CloseSignatureInput();
        }

        public void SignatureInputControl_OnDelete(object sender, EventArgs e)
        {
            Value = string.Empty;
            CloseSignatureInput();
        }

        /// <summary>
        /// The signature window clears its panel itself; a panel sender is cleared here.
        /// </summary>
        public void SignatureInputControl_OnResign(object sender, EventArgs e)
        {
            if (sender is ISignatureInputPanel)
                (sender as ISignatureInputPanel).InitializeDraw();
            if (_signatureNavigatorControl != null)
                _signatureNavigatorControl.ResignSignatureControl();
        }

        /// <summary>
        /// The navigator strip's buttons act on the open signature window.
        /// </summary>
        public void SignatureInputControl_OnResign()
        {
            if (_signatureInputControl != null)
                _signatureInputControl.InitializeSignPanel();
        }

        public void SignatureInputControl_OnDelete()
        {
            if (_signatureInputControl != null)
                _signatureInputControl.DeleteSignControl();
        }

        public void SignatureInputControl_OnOk()
        {
            if (_signatureInputControl != null)
                _signatureInputControl.OkSignControl();
        }

        public void SignatureInputControl_OnCancel()
        {
            if (_signatureInputControl != null)
                _signatureInputControl.CancelSignControl();
        }
        #endregion
    }
}
