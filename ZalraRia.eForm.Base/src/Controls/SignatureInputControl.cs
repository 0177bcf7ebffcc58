using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Tabpoint;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 전자서명 입력 영역 객체(Signature Input Control Object)를 표현합니다.
    /// </summary>
    /// <example>
    /// 아래 예제는 서명 컨트롤을 등록하는 방법을 설명합니다.
    /// <code source="../CodeExamples/CSharp/eForm.Base/SignatureInputControls/SignaturyInputControl.cs" region="define" lang="cs"/>
    /// </example>
    /// <remarks>
    /// 태블릿에서 서명 입력 영역 객체로 스타일러스 펜(스타일러스 펜 등록)을 사용하는 방법은 아래 예제를 참고하세요.
    /// <code source="../CodeExamples/CSharp/eForm.Base/SignatureInputControls/SignaturyInputControl_AddPenPointDelegate_PassGestureInputControls.cs" region="submit" lang="cs"/>
    /// </remarks>
    public class SignatureInputControl : UserControl, IPenPointer, ISignatureInputControl, IPassOverGestureInput
    {
        #region Private member 선언부분
        /// <summary>
        /// 전자서명 메뉴 Control
        /// </summary>
        private TabpointToolStrip _toolStrip;
        /// <summary>
        /// 다시쓰기 Menu
        /// </summary>
        private CustomToolStripButton _toolBtnInitialize;
        /// <summary>
        /// 취소 Menu
        /// </summary>
        private CustomToolStripButton _toolBtnCancel;
        /// <summary>
        /// 서명 입력 Menu
        /// </summary>
        private CustomToolStripButton _toolBtnOk;
        /// <summary>
        /// 서명 이동
        /// </summary>
        private const uint WM_MOUSEMOVE = 0x200;
        /// <summary>
        /// 서명 시작
        /// </summary>
        private const uint WM_LBUTTONDOWN = 0x201;
        /// <summary>
        /// 서명 항목 지움
        /// </summary>
        private const uint WM_MOUSELEAVE = 0x2A3;
        /// <summary>
        /// 에러메시지 표시
        /// </summary>
        private ToolStripLabel _toolStripError;
        /// <summary>
        /// 서명입력 메뉴
        /// </summary>
        private Panel _panelBottom;
        /// <summary>
        /// 서명 삭제
        /// </summary>
        private CustomToolStripButton _toolBtnDelete;
        /// <summary>
        /// DrawingPanel
        /// </summary>
        private SignatureInputPanel _drawingPanel;
        /// <summary>
        /// 제목, 구분선 표시부분
        /// </summary>
        private Panel _panelTop;
        /// <summary>
        /// 구분선, 제목 Label
        /// </summary>
        private Label _txtTitle;
        /// <summary>
        /// 서명 입력 완료
        /// </summary>
        private const uint WM_LBUTTONUP = 0x202;
        /// <summary>
        /// 서명 결과 Image
        /// </summary>
        private Image _resultImage = null;
        /// <summary>
        /// 펜 다운 여부 저장 컨트롤
        /// </summary>
        private Control _lastPenDownPosControl = null;
        /// <summary>
        /// 펜 다운 시 메뉴 영역 기준 위치
        /// </summary>
        private Point _locationOfLastPenDownPosControl = Point.Empty;
        /// <summary>
        /// 팝업 제목 visible
        /// </summary>
        private bool _popupTitleVisible;
        /// <summary>
        /// 팝업 타이틀
        /// </summary>
        private string _popupTitle = string.Empty;
        /// <summary>
        /// 서명사용에 대한 유효성 체크 사용 여부
        /// </summary>
        private bool _validationCheckUseOfSignature = true;
        /// <summary>
        /// 유효성 검증 메시지
        /// </summary>
        private string _signatureMissingMsg = "서명이 누락 되었습니다.";

        #endregion

        #region Win32eFormInteropper
        /// <summary>
        /// eFormInput 클래스 <see cref="SendMessage"/>에 대한 새로운 문서 <br/>
        /// Window Instance에 Message를 전달합니다.
        /// </summary>
        /// <param name="hWnd">해당 WindowInstance의 Handle</param>
        /// <param name="Msg">Window Instance에게 보낼 Message(VirtualKey)</param>
        /// <param name="wParam">Window Instance에게 보낼 Message(VirtualKey)에 대한 추가 연산 값</param>
        /// <param name="lParam">Window Instance에게 보낼 Message(VirtualKey)에 대한 추가 연산 값</param>
        /// <remarks>
        /// 실제 Window Instance에게 특정한 메세지를 전달해주기 위해서는 
        /// 서명 메뉴(ToolStrip)에 FontSize를 적용하는 과정에서 Font Size에 비례하여 조정된 
        /// ToolStrip의 Image와 Text Size를 적용해서 Window의 모든 메세지를 인식하지 못하는 문제점 해결을 위해
        /// Window 메세지를 직접 전달하는 기능을 구현했습니다.
        /// </remarks>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        #endregion


        #region Property
        /// <summary>
        /// 서명이 누락된 경우 표시 될 메시지
        /// </summary>
        public string SignatureMissingMsg { set { _signatureMissingMsg = value; } }

        #endregion

        #region Constructor

        /// <summary>
        /// <see cref="SignatureInputControl"/>에 대한 새로운 문서
        /// </summary>
        public SignatureInputControl()
        {
            InitializeComponent();
            // The most recently constructed instance replaces any earlier one in the singleton
            // manager.
            SignatureInputSingletonManager.SingleSignatureInputControl = this;
        }

        /// <summary>
        /// 서명입력 컨트롤에 마우스 커서 이탈시 관련 메시지를 전달하여 서명 컨트롤의 이벤트를 종료합니다.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // When the cursor leaves the control, a mouse-leave message goes to the drawing panel
            // so that an open stroke is ended there.
            SendMessage(_drawingPanel.Handle, WM_MOUSELEAVE, 0, PointToLParam(0, 0));
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// 서명입력 컨트롤을 초기화 합니다.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            _drawingPanel.OnDrowing += new EventHandler(_drawingPanel_OnDrowing);
            _drawingPanel.BackColor = BackgroundColor;
            _panelTop.Visible = PopupTitleVisible;
            _txtTitle.Text = PopupTitle;
            _toolStripError.Text = "";


            base.OnLoad(e);
            // This is set after base.OnLoad, so Load handlers still see the earlier IsPopup value.
            SignatureInputSingletonManager.IsPopup = true;
            BackColor = Color.DimGray;

            // A previously stored image opens in view mode. Drawing and rewriting are off, OK is
            // hidden, and only delete stays available. With no image, delete is hidden and a blank
            // bitmap the size of the whole control becomes the drawing target.
            if (ResultImage != null)
            {
                _drawingPanel.PopupBackgroundColor = Color.FromArgb(255, 237, 237, 237);
                _drawingPanel.InitSignatureImage = true;
                _toolBtnOk.Visible = false;
                _toolBtnInitialize.Enabled = false;
                _drawingPanel.Enabled = false;
                _drawingPanel.SignatureImageRender(ResultImage);
            }
            else
            {
                _toolBtnDelete.Visible = false;
                _drawingPanel.ResultImage = new Bitmap(Size.Width, Size.Height);
            }

            // In card signpad mode, input comes from the external pad. OK stays disabled until
            // SignatureImageRender delivers an image.
            if (SignatureInputSingletonManager.UseCreditcardSignpad)
            {
                _toolBtnOk.Enabled = false;
                _drawingPanel.Enabled = false;
            }
        }
        /// <summary>
        /// 서명입력 중 이벤트 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 컨트롤</param>
        /// <param name="e">이벤트 인자</param>
        private void _drawingPanel_OnDrowing(object sender, EventArgs e)
        {
            // Drawing anything re-enables rewrite and clears a previous missing-signature message.
            _toolBtnInitialize.Enabled = true;
            _toolStripError.Text = "";
            if (OnDrowing != null)
                OnDrowing(_drawingPanel, new EventArgs());
        }
        /// <summary>
        /// 전자서명 완료시 발생하는 OK Event
        /// </summary>
        public event EventHandler OnOk;
        /// <summary>
        /// 전자서명 입력을 취소될때 발생하는 Cancel Event
        /// </summary>
        public event EventHandler OnCancel;
        /// <summary>
        /// 전자서명 다시입력을 위해 실행하는 Reset Event
        /// </summary>
        public event EventHandler OnResign;
        /// <summary>
        /// 전자서명 삭제시 발생하는 Delete Event
        /// </summary>
        public event EventHandler OnDelete;
        /// <summary>
        /// 서명중일때 발생하는 서명의 커서 OnDrawing Event
        /// </summary>
        public event EventHandler OnDrowing;

        #endregion

        #region User Define Method

        /// <summary>
        /// 서명 입력 컨트롤에 초기화 디자인을 셋업합니다. (디자이너 지원 메소드 - 수정하지 마세요)
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureInputControl));
            _panelBottom = new System.Windows.Forms.Panel();
            _panelTop = new System.Windows.Forms.Panel();
            _txtTitle = new System.Windows.Forms.Label();
            _drawingPanel = new ZalraRia.eForm.Base.Controls.SignatureInputPanel();
            _toolStrip = new TabpointToolStrip();
            _toolBtnInitialize = new ZalraRia.eForm.Base.Tabpoint.CustomToolStripButton();
            _toolBtnDelete = new ZalraRia.eForm.Base.Tabpoint.CustomToolStripButton();
            _toolBtnCancel = new ZalraRia.eForm.Base.Tabpoint.CustomToolStripButton();
            _toolBtnOk = new ZalraRia.eForm.Base.Tabpoint.CustomToolStripButton();
            _toolStripError = new System.Windows.Forms.ToolStripLabel();
            _panelBottom.SuspendLayout();
            _panelTop.SuspendLayout();
            _toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBottom
            // 
            _panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _panelBottom.Controls.Add(this._toolStrip);
            resources.ApplyResources(_panelBottom, "_panelBottom");
            _panelBottom.Name = "_panelBottom";
            _panelBottom.Resize += new System.EventHandler(_panelBottom_Resize);
            // 
            // _panelTop
            // 
            _panelTop.BackColor = System.Drawing.Color.Transparent;
            _panelTop.Controls.Add(_txtTitle);
            resources.ApplyResources(_panelTop, "_panelTop");
            _panelTop.Name = "_panelTop";
            // 
            // _txtTitle
            // 
            _txtTitle.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(_txtTitle, "_txtTitle");
            _txtTitle.ForeColor = System.Drawing.Color.Black;
            _txtTitle.Name = "_txtTitle";
            // 
            // _drawingPanel
            // 
            resources.ApplyResources(_drawingPanel, "_drawingPanel");
            _drawingPanel.HorizontalAlign = ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Left;
            _drawingPanel.InitImage = null;
            _drawingPanel.InitSignatureImage = false;
            _drawingPanel.IsSignDone = false;
            _drawingPanel.Name = "_drawingPanel";
            _drawingPanel.PopupBackgroundColor = System.Drawing.Color.Empty;
            _drawingPanel.PopupBorderColor = System.Drawing.Color.Empty;
            _drawingPanel.PopupBorderDashStyle = ZalraRia.eForm.Base.ValueTypes.PenDashStyle.Solid;
            _drawingPanel.PopupBorderWidth = 0f;
            _drawingPanel.PopupExpandRate = 0;
            _drawingPanel.PopupTextFont = new System.Drawing.Font("나눔고딕", 10F);
            _drawingPanel.PopupTextForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            _drawingPanel.PopupTextHorizontalAlign = ZalraRia.eForm.Base.ValueTypes.HorizontalAlign.Left;
            _drawingPanel.PopupTextMargin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            _drawingPanel.PopupTextSplitLine = null;
            _drawingPanel.PopupTextVerticalAlign = ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Bottom;
            _drawingPanel.PopupTextVisible = false;
            _drawingPanel.SignatureInputBlankArea = new System.Drawing.Rectangle(0, 0, 0, 0);
            _drawingPanel.SignatureInputSize = new System.Drawing.Size(0, 0);
            _drawingPanel.SignPenWidth = 0;
            _drawingPanel.UseExistingSettingPopupText = true;
            _drawingPanel.UsePopup = false;
            _drawingPanel.VerticalAlign = ZalraRia.eForm.Base.ValueTypes.VerticalAlign.Top;
            _drawingPanel.VisibleRedLine = true;
            _drawingPanel.ZoomRate = 0F;
            // 
            // _toolStrip
            // 
            resources.ApplyResources(_toolStrip, "_toolStrip");
            _toolStrip.BackColor = System.Drawing.SystemColors.Control;
            _toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            _toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            _toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            _toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            _toolBtnInitialize,
            _toolBtnDelete,
            _toolBtnCancel,
            _toolBtnOk,
            _toolStripError});
            _toolStrip.Name = "_toolStrip";
            _toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // _toolBtnInitialize
            // 
            resources.ApplyResources(_toolBtnInitialize, "_toolBtnInitialize");
            _toolBtnInitialize.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            _toolBtnInitialize.Name = "_toolBtnInitialize";
            _toolBtnInitialize.Click += new System.EventHandler(this._toolBtnInitialize_Click);
            // 
            // _toolBtnDelete
            // 
            resources.ApplyResources(_toolBtnDelete, "_toolBtnDelete");
            _toolBtnDelete.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            _toolBtnDelete.Name = "_toolBtnDelete";
            _toolBtnDelete.Click += new System.EventHandler(this._toolBtnDelete_Click);
            // 
            // _toolBtnCancel
            // 
            _toolBtnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(_toolBtnCancel, "_toolBtnCancel");
            _toolBtnCancel.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            _toolBtnCancel.Name = "_toolBtnCancel";
            _toolBtnCancel.Click += new System.EventHandler(this._toolBtnCancel_Click);
            // 
            // _toolBtnOk
            // 
            _toolBtnOk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(_toolBtnOk, "_toolBtnOk");
            _toolBtnOk.Name = "_toolBtnOk";
            _toolBtnOk.Click += new System.EventHandler(this._toolBtnOk_Click);
            // 
            // _toolStripError
            // 
            resources.ApplyResources(_toolStripError, "_toolStripError");
            _toolStripError.ForeColor = System.Drawing.Color.Red;
            _toolStripError.Name = "_toolStripError";
            // 
            // SignatureInputControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(_drawingPanel);
            this.Controls.Add(this._panelTop);
            this.Controls.Add(this._panelBottom);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "SignatureInputControl";
            _panelBottom.ResumeLayout(false);
            _panelTop.ResumeLayout(false);
            _toolStrip.ResumeLayout(false);
            _toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// 서명영역 크기 설정
        /// </summary>
        /// <param name="size"></param>
        internal void SetSignAreaSize(System.Drawing.Size size)
        {
            // Total height is the signing area plus the tool strip, minus the bottom panel when it
            // is hidden, plus the title when it is shown. For example, 300x150 with a 40 px strip,
            // the menu hidden at 40 and a 46 px title gives 300x196.
            var insertBottomSize = 0;
            var insertTopSize = 0;
            if (!_panelBottom.Visible)
            {
                insertBottomSize = _panelBottom.Size.Height;
            }
            if (PopupTitleVisible)
            {
                insertTopSize = _panelTop.Size.Height;
            }

            this.Size = new Size(size.Width, size.Height + _toolStrip.Height - insertBottomSize + insertTopSize);
        }

        /// <summary>
        /// 서명 스타일을 설정합니다.
        /// </summary>
        public void SetStyle()
        {
            // Order matters because several of these write _panelBottom's height. The menu font
            // step sets fontSize + 40. The icon step then overwrites it with the larger of icon
            // and font heights plus 20, so the last write decides.
            SetTitleStyle(SignatureInputSingletonManager.TitleFontSize);
            SetMenuFontStyle(SignatureInputSingletonManager.MenuFontSIze);
            SetMissingTitleStyle(SignatureInputSingletonManager.MissingTitleFontSize);
            SetMenuIconStyle(SignatureInputSingletonManager.UseSignatureDefaultMenuSize);
            SetMenuIconSize();
        }

        /// <summary>
        /// 다중보기 서명 메뉴 아이콘 숨김 처리
        /// </summary>
        public void SetDualviewerMenuIconHide()
        {
            // The setting is a comma-separated list such as "init,del". Null or empty hides
            // nothing.
            if (!string.IsNullOrEmpty(SignatureInputSingletonManager.DualviewerMenuIconHide))
            {
                var options = SignatureInputSingletonManager.DualviewerMenuIconHide.Split(',');
                for (var i = 0; i < options.Length; i++)
                {
                    SetMenuIconHide(options[i]);
                }
            }
        }

        /// <summary>
        /// 다중보기 서명 메뉴 아이콘 숨김 처리
        /// </summary>
        /// <param name="option">입력 메뉴 옵션</param>
        private void SetMenuIconHide(string option)
        {
            // Entries are trimmed and compared case-insensitively, and unknown or empty entries
            // are ignored. "all" hides every button but does not hide the error label.
            switch (option.ToLower().Trim())
            {
                case "all":
                    _toolBtnInitialize.Visible = false;
                    _toolBtnDelete.Visible = false;
                    _toolBtnOk.Visible = false;
                    _toolBtnCancel.Visible = false;
                    break;
                case "init":
                    _toolBtnInitialize.Visible = false;
                    break;
                case "del":
                    _toolBtnDelete.Visible = false;
                    break;
                case "ok":
                    _toolBtnOk.Visible = false;
                    break;
                case "cancel":
                    _toolBtnCancel.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// 서명 메뉴 아이콘 사이즈를 설정 합니다.
        /// </summary>
        private void SetMenuIconSize()
        {
            // The menu height is the tallest of the icon size, the button font and the error font,
            // plus 20. For example, a 24 px icon with an 18 px font gives 44.
            var maxHeight = 0;
            if (_toolStrip.ImageScalingSize.Height > _toolBtnInitialize.Font.Height)
            {
                maxHeight = _toolStrip.ImageScalingSize.Height;
            }
            else
            {
                maxHeight = _toolBtnInitialize.Font.Height;
            }
            if (maxHeight < _toolStripError.Font.Height)
            {
                maxHeight = _toolStripError.Font.Height;
            }
            var parentSize = _panelBottom.Size;
            parentSize.Height = maxHeight + 20;
            _panelBottom.Size = parentSize;
        }

        /// <summary>
        /// 서명 메뉴 아이콘 사이즈 설정
        /// </summary>
        /// <param name="iconSize">아이콘 사이즈</param>
        private void SetMenuIconStyle(int iconSize)
        {
            SetToolScriptMenuType(iconSize);
        }

        /// <summary>
        /// 서명 메뉴 입력 문구 폰트 사이즈 설정
        /// </summary>
        /// <param name="fontSize">폰트 사이즈</param>
        private void SetMissingTitleStyle(int fontSize)
        {
            // Only the size changes; the existing font family is kept. The same applies to the
            // other font setters.
            _toolStripError.Font = new Font(_toolStripError.Font.FontFamily, fontSize);
        }

        /// <summary>
        /// 서명 메뉴 폰트 사이즈 설정
        /// </summary>
        /// <param name="fontSize">폰트 사이즈</param>
        private void SetMenuFontStyle(int fontSize)
        {
            var menuSize = _panelBottom.Size;
            // The height is fontSize + 40, but SetMenuIconSize later overwrites it when called
            // through SetStyle.
            menuSize.Height = fontSize + 40;
            _toolBtnInitialize.Font = new Font(_toolBtnInitialize.Font.FontFamily, fontSize);
            _toolBtnDelete.Font = new Font(_toolBtnDelete.Font.FontFamily, fontSize);
            _toolBtnOk.Font = new Font(_toolBtnOk.Font.FontFamily, fontSize);
            _toolBtnCancel.Font = new Font(_toolBtnCancel.Font.FontFamily, fontSize);
            _panelBottom.Size = menuSize;
        }

        /// <summary>
        /// 타이틀 폰트 사이즈 설정
        /// </summary>
        /// <param name="fontSize">폰트 사이즈</param>
        private void SetTitleStyle(int fontSize)
        {
            // The title band is the font size plus 30 px of padding.
            _panelTop.Height = fontSize + 30;
            _txtTitle.Font = new Font(_txtTitle.Font.FontFamily, fontSize, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        ///서명 메뉴 위치를 조정 합니다.
        /// </summary>
        /// <param name="menuSize">메뉴 사이즈</param>
        internal void SetToolScriptMenuType(int menuSize)
        {
            // Icons larger than 20 px go above their text. Smaller ones go beside it.
            if (menuSize > 20)
            {
                _toolBtnInitialize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                _toolBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                _toolBtnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                _toolBtnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            }
            else
            {
                _toolBtnInitialize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                _toolBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                _toolBtnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                _toolBtnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            }

            // A configured "left" or "top" overrides the size rule. Matching is exact and
            // case-sensitive, and any other value keeps the size-based choice.
            if (SignatureInputSingletonManager.MenuTextImageRelation != string.Empty)
            {
                if (SignatureInputSingletonManager.MenuTextImageRelation == "left")
                {
                    _toolBtnInitialize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                    _toolBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                    _toolBtnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                    _toolBtnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                }
                else if (SignatureInputSingletonManager.MenuTextImageRelation == "top")
                {
                    _toolBtnInitialize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                    _toolBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                    _toolBtnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                    _toolBtnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                }
            }

            // Each button gets 10 px of padding and the strip gets 20 px. For example, menuSize 32
            // gives 42x42 buttons and a 52 px strip.
            _toolStrip.ImageScalingSize = new System.Drawing.Size(menuSize, menuSize);
            var parentSize = _panelBottom.Size;
            var toolstripSize = _toolStrip.Size;
            parentSize.Height = menuSize + 20;
            toolstripSize.Height = menuSize + 20;
            _toolBtnInitialize.Size = new System.Drawing.Size(menuSize + 10, menuSize + 10);
            _toolBtnDelete.Size = new System.Drawing.Size(menuSize + 10, menuSize + 10);
            _toolBtnOk.Size = new System.Drawing.Size(menuSize + 10, menuSize + 10);
            _toolBtnCancel.Size = new System.Drawing.Size(menuSize + 10, menuSize + 10);
            _panelBottom.Size = parentSize;
            _toolStrip.Size = toolstripSize;
            // This runs last so that font heights can still enlarge the bottom panel beyond
            // menuSize + 20.
            SetMenuIconSize();
        }

        /// <summary>
        /// 다시쓰기 Event Handler
        /// </summary>
        private void _toolBtnInitialize_Click(object sender, EventArgs e)
        {
            InitializeSignPanel();
        }

        /// <summary>
        /// 서명 패널을 초기화 합니다.
        /// </summary>
        public void InitializeSignPanel()
        {
            _toolStripError.Text = "";
            _drawingPanel.InitializeDraw();
            _toolBtnInitialize.Enabled = false;
            // In card signpad mode, clearing also withdraws OK until a new pad image arrives.
            if (SignatureInputSingletonManager.UseCreditcardSignpad)
            {
                _toolBtnOk.Enabled = false;
            }
            if (OnResign != null)
                OnResign(this, new EventArgs());
        }

        /// <summary>
        /// 서명 입력 완료 Event Handler
        /// </summary>
        private void _toolBtnOk_Click(object sender, EventArgs e)
        {
            OkSignControl();
        }
        /// <summary>
        /// 서명 커스텀다이어로그 완료 처리 이벤트를 실행 합니다.
        /// </summary>
        public void OkInvokeSignCustomdialog()
        {
            // Raises OnOk with no null check, so at least one subscriber must be attached before
            // this is called.
            OnOk(this, new EventArgs());
        }
        /// <summary>
        /// 서명 커스텀다이어로그을 완료 처리 합니다.
        /// </summary>
        public bool OkSignCustomdialog()
        {
            // The result is inverted relative to CheckValidSign: this method returns true when the
            // signature is rejected. It returns false once ResultImage has been taken from the
            // panel. It neither raises OnOk nor closes the control; OkInvokeSignCustomdialog does
            // the raising.
            bool isFail = CheckValidSign();
            if (!isFail) return true;

            if (SignatureInputSingletonManager.UseCreditcardSignpad)
            {
                ResultImage = _drawingPanel.CreditcardImage;
            }
            else
            {
                ResultImage = _drawingPanel.ResultImage;
            }
            return false;
        }

        /// <summary>
        /// 서명 컨트롤 입력 종료
        /// </summary>
        public bool OkSignControl()
        {
            // When the OK button is both hidden and disabled, confirming is treated as a cancel.
            if (!_toolBtnOk.Visible && !_toolBtnOk.Enabled)
            {
                CancelSignControl();
                return false;
            }

            // Validation and image capture happen only when someone listens to OnOk. With no
            // subscriber, the control just closes and ResultImage keeps its earlier value.
            if (OnOk != null)
            {
                bool isFail = CheckValidSign();
                // On rejection, the control stays open with the error text shown and the method
                // returns true.
                if (!isFail) return true;

                if (SignatureInputSingletonManager.UseCreditcardSignpad)
                {
                    ResultImage = _drawingPanel.CreditcardImage;
                }
                else
                {
                    ResultImage = _drawingPanel.ResultImage;
                }

                // IsPopup is cleared before the handler runs, so the host sees the popup as closed
                // while it handles OnOk.
                SignatureInputSingletonManager.IsPopup = false;
                OnOk(this, new EventArgs());
            }

            // Parent is captured first because Remove sets Parent to null, and the old parent
            // still needs focus afterwards.
            var parent = Parent;
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
                parent.Focus();
            }
            // After this the control is disposed and must not be shown again. The method returns
            // false on this path.
            base.Dispose();
            return false;
        }

        /// <summary>
        /// 서명 영역에 입력한 서명이 있는지 확인합니다.
        /// </summary>
        private bool CheckValidSign()
        {
            // Returns true when the signature is accepted. With the card signpad it always
            // accepts, because strokes are not collected in ListDrawingGrInfo then. Otherwise it
            // counts every path point across all strokes and, on rejection, shows
            // _signatureMissingMsg.
            if (SignatureInputSingletonManager.UseCreditcardSignpad)
            {
                return true;
            }

            int dotCnt = 0;
            foreach (GraphicsPath drawingInfo in _drawingPanel.ListDrawingGrInfo)
            {
                dotCnt += drawingInfo.PathData.Points.Length;
            }

            //서명사용에 대한 유효성 체크 여부
            if (ValidationCheckUseOfSignature)
            {
                // At least 10 points are needed while validation is on. Only 2 are needed when it
                // is off, so a single short stroke still passes. With zero strokes the count is 0
                // and the signature is always rejected.
                if (dotCnt < 10)
                {
                    _toolStripError.Text = _signatureMissingMsg;
                    return false;
                }
            }
            else
            {
                if (dotCnt < 2)
                {
                    _toolStripError.Text = _signatureMissingMsg;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 취소 Event Handler
        /// </summary>
        private void _toolBtnCancel_Click(object sender, EventArgs e)
        {
            CancelSignControl();
        }
        /// <summary>
        /// 서명 컨트롤 취소 처리
        /// </summary>
        public void CancelSignControl()
        {
            if (OnCancel != null)
            {
                SignatureInputSingletonManager.IsPopup = false;
               
                OnCancel(this, new EventArgs());
            }

            // Parent is captured before removal because Parent becomes null afterwards.
            var parent = Parent;
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
                parent.Focus();
                // When hosted by the dialog named "MainCustomDialog", the host is disposed
                // together with this control.
                if (parent.Name == "MainCustomDialog")
                {
                    parent.Dispose();
                }
            }

            base.Dispose();
        }

        /// <summary>
        /// ToolStrip 하단 표시 유무 설정
        /// </summary>
        /// <param name="visibleBottom"></param>
        public void VisibleBottom(bool visibleBottom)
        {
            _panelBottom.Visible = visibleBottom;
        }

        #endregion

        #region DrawingPanel Proxy Method / Property
        /// <summary>
        /// DrawingPanel으로 부터 서명입력 위치값 호출
        /// </summary>
        public Padding Margin
        {
            // These members hide the UserControl ones with the same names and forward to the
            // drawing panel. While _drawingPanel is still null, the getters return fixed defaults,
            // while the setters would throw.
            get { return _drawingPanel == null ? default(Padding) : _drawingPanel.Margin; }
            set { _drawingPanel.Margin = value; }
        }

        /// <summary>
        /// DrawingPanel으로 부터 서명 입력 Font 호출
        /// </summary>
        public Font Font
        {
            get { return _drawingPanel == null ? null : _drawingPanel.Font; }
            set { _drawingPanel.Font = value; }
        }

        /// <summary>
        /// DrawingPanel으로 부터 서명입력 ForeColor 호출
        /// </summary>
        public Color ForeColor
        {
            get { return _drawingPanel == null ? Color.Black : _drawingPanel.ForeColor; }
            set { _drawingPanel.ForeColor = value; }
        }

        /// <summary>
        /// DrawingPanel으로 부터 서명 입력 VerticalAlign 호출
        /// </summary>
        public VerticalAlign VerticalAlign
        {
            get { return _drawingPanel == null ? VerticalAlign.Middle : _drawingPanel.VerticalAlign; }
            set { _drawingPanel.VerticalAlign = value; }
        }

        /// <summary>
        /// DrawingPanel으로 부터 서명 입력 HorizontalAlign 호출
        /// </summary>
        public HorizontalAlign HorizontalAlign
        {
            get { return _drawingPanel == null ? HorizontalAlign.Center : _drawingPanel.HorizontalAlign; }
            set { _drawingPanel.HorizontalAlign = value; }
        }

        /// <summary>
        /// DrawingPanel으로 부터 서명 입력 Text 호출
        /// </summary>
        public string Text
        {
            get { return _drawingPanel == null ? string.Empty : _drawingPanel.Text; }
            set { _drawingPanel.Text = value; }
        }
        #endregion

        #region Write before COM Objet
        /// <summary>
        /// 서명 Control의 Image. <br/>
        /// 이 프로퍼티의 설정 이후 DrawingPanel이 그려지고 화면에 보여집니다.
        /// </summary>
        public Image ResultImage
        {
            get { return _resultImage; }
            set { _resultImage = value; }
        }

        /// <summary>
        /// 서명멀티서명 Control의 Image. <br/>
        /// 이 프로퍼티의 설정 이후 DrawingPanel이 그려지고 화면에 보여집니다.
        /// </summary>
        public Dictionary<string, Image> ResultImages { get; set; }

        /// <summary>
        /// 서명 중단
        /// </summary>
        /// <param name="point">서명 위치 point</param>
        public void TipButtonUp(Point point)
        {
            // Passing true makes a pen-up outside every child fall back to the drawing panel. That
            // way a stroke which ends past the panel edge is still closed.
            var control = FindChildByPoint(point, true);
            if (control == null) return;
            if (control is IPenPointer)
            {
                point.Offset(-control.Location.X, -control.Location.Y);
                ((IPenPointer)control).TipButtonUp(point);

                // The pen went down on the menu but came up somewhere else. A button-up is sent at
                // the remembered pen-down position, so the tool strip finishes the press it
                // started.
                if (control != _lastPenDownPosControl)
                {
                    if (_lastPenDownPosControl == _panelBottom || _lastPenDownPosControl == _toolStrip)
                    {
                        SendMessage(_toolStrip.Handle, WM_LBUTTONUP, 0, PointToLParam(_locationOfLastPenDownPosControl.X,
                            _locationOfLastPenDownPosControl.Y));
                    }
                }
            }
            else if (_toolStrip.Items.Count > 0)
            {
                // Coordinates sent to the tool strip are made relative to _panelBottom, the child
                // that holds it.
                point.Offset(-_panelBottom.Location.X, -_panelBottom.Location.Y);
                SendMessage(_toolStrip.Handle, WM_LBUTTONUP, 0, PointToLParam(point.X, point.Y));
            }

            // The pen-down state is reset after every pen-up, so the next gesture starts clean.
            _lastPenDownPosControl = null;
            _locationOfLastPenDownPosControl = Point.Empty;
        }

        /// <summary>
        /// 서명 좌표값 전환
        /// </summary>
        /// <param name="xPos">서명 x좌표</param>
        /// <param name="yPos">서명 y 좌표</param>
        /// <returns>서명 좌표값</returns>
        public int PointToLParam(int xPos, int yPos) { return yPos << 16 | xPos & 0xffff; }

        /// <summary>
        /// 서명 시작
        /// </summary>
        /// <param name="point">서명 시작 좌표</param>
        public void TipButtonDown(Point point)
        {
            _toolStripError.Text = "";
            // Unlike pen-up, there is no fallback to the drawing panel here. A press outside every
            // child is remembered as null and then ignored.
            var control = FindChildByPoint(point, false);
            _lastPenDownPosControl = control;
            if (control == null) return;
            if (control is IPenPointer)
            {
                point.Offset(-control.Location.X, -control.Location.Y);
                ((IPenPointer)control).TipButtonDown(point);
            }
            else if (_toolStrip.Items.Count > 0)
            {
                point.Offset(-_panelBottom.Location.X, -_panelBottom.Location.Y);
                // This position is kept so that TipButtonUp can release the same spot if the pen
                // leaves the menu.
                _locationOfLastPenDownPosControl = point;
                SendMessage(_toolStrip.Handle, WM_LBUTTONDOWN, 0, PointToLParam(point.X, point.Y));
            }
        }

        /// <summary>
        /// 서명 경로를 이동합니다.
        /// </summary>
        /// <param name="point">서명 이동 위치 포인트</param>
        /// <param name="tipButtonDown">포인트 위치 기준</param>
        public void PointMove(Point point, bool tipButtonDown)
        {
            // While the drawing panel is disabled, pen moves are dropped, including hover over the
            // menu. This covers read-only display and the card signpad mode.
            if (!_drawingPanel.Enabled) return;

            var control = FindChildByPoint(point, false);
            if (control == null) return;
            if (control is IPenPointer)
            {
                point.Offset(-control.Location.X, -control.Location.Y);
                ((IPenPointer)control).PointMove(point, tipButtonDown);
            }
            else
            {
                // A plain child gets a synthetic mouse move using coordinates relative to this
                // control, not to the child.
                SendMessage(control.Handle, WM_MOUSEMOVE, 0, PointToLParam(point.X, point.Y));
            }
        }

        /// <summary>
        /// Point 지정 컨트롤 영역 찾기
        /// </summary>
        /// <param name="pt">서명 지정 Point</param>
        /// <param name="isSignatureInputPanel"></param>
        /// <returns>Child Control</returns>
        public Control FindChildByPoint(Point pt, bool isSignatureInputPanel = false)
        {
            Control childControl = null;
            Control signPanelControl = null;
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (Control loopControl in Controls)
            {
                var childRect = new Rectangle(loopControl.Location, loopControl.Size);
                if (isSignatureInputPanel)
                {
                    if (loopControl is SignatureInputPanel)
                    {
                        signPanelControl = loopControl;
                    }
                }
                if (childRect.Contains(pt))
                {
                    childControl = loopControl;
                    break;
                }
            }
            // The signature-panel fallback applies only when no child contains the point and it
            // was requested.
            if (childControl == null && signPanelControl != null)
            {
                return signPanelControl;
            }
            return childControl;
        }

        /// <summary>
        /// 서명을 초기화합니다.
        /// </summary>
        public void RefreshSign()
        {
            _drawingPanel.InitializeDraw();
        }

        /// <summary>
        /// 서명 완료 처리 이벤트를 실행합니다.
        /// </summary>
        public void OkSign()
        {
            if (!CheckValidSign())
            {
                return;
            }
            ResultImage = SignatureInputSingletonManager.UseCreditcardSignpad ? _drawingPanel.CreditcardImage : _drawingPanel.ResultImage;
            if (OnOk != null)
            {
                SignatureInputSingletonManager.IsPopup = false;
                OnOk(this, new EventArgs());
            }
            // The control must be hosted here, because Parent is not null-checked. Validation
            // failure returns early and leaves the control open.
            Parent.Controls.Remove(this);
            base.Dispose();
        }

        /// <summary>
        /// 서명 커스텀다이어로그의 취소 처리 이벤트를 실행 합니다.
        /// </summary>
        public void CancelInvokeSignCustomdialog()
        {
            if (OnCancel != null)
            {
                SignatureInputSingletonManager.IsPopup = false;
                OnCancel(this, new EventArgs());
            }
        }

        /// <summary>
        /// 서명 커스텀다이어로그의 취소 처리 합니다.
        /// </summary>
        public void CancelSign()
        {
            if (OnCancel != null)
            {
                SignatureInputSingletonManager.IsPopup = false;
                OnCancel(this, new EventArgs());
            }
            // The control must be hosted here, because Parent is not null-checked.
            Parent.Controls.Remove(this);
            base.Dispose();
        }
        /// <summary>
        /// 서명 컨트롤에 등록된 Pen 타입의 전자서명 설정 옵션을 설정하거나 반환합니다.
        /// </summary>
        public bool UseExistingSettingPopupText
        {
            // With no drawing panel this reads as true.
            get { return _drawingPanel == null || _drawingPanel.UseExistingSettingPopupText; }
            set { _drawingPanel.UseExistingSettingPopupText = value; }
        }
        /// <summary>
        /// 서명 컨트롤의 서명 팝업 텍스트 폰트를 설정하거나 반환합니다.
        /// </summary>  
        public Font PopupTextFont  // 팝업안의 글꼴
        {
            get { return _drawingPanel == null ? new Font("나눔고딕", 10) : _drawingPanel.PopupTextFont; }
            set { _drawingPanel.PopupTextFont = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 텍스트 색상을 설정하거나 반환합니다.</summary> 
        public Color PopupTextForeColor // 팝업안의 글자색
        {
            get { return _drawingPanel == null ? Color.FromArgb(255, 0, 0, 0) : _drawingPanel.PopupTextForeColor; }
            set { _drawingPanel.PopupTextForeColor = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 텍스트 세로정렬을 설정하거나 반환합니다.</summary> 
        public VerticalAlign PopupTextVerticalAlign // 팝업안의 글자 수직위치
        {
            get { return _drawingPanel == null ? VerticalAlign.Bottom : _drawingPanel.PopupTextVerticalAlign; }
            set { _drawingPanel.PopupTextVerticalAlign = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 텍스트 가로정렬을 설정하거나 반환합니다.</summary> 
        public HorizontalAlign PopupTextHorizontalAlign // 팝업안의 글자 수평위치
        {
            get { return _drawingPanel == null ? HorizontalAlign.Left : _drawingPanel.PopupTextHorizontalAlign; }
            set { _drawingPanel.PopupTextHorizontalAlign = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 텍스트 마진을 설정하거나 반환합니다.</summary> 
        public Padding PopupTextMargin // 팝업 여백
        {
            get { return _drawingPanel == null ? new Padding(5, 5, 5, 5) : _drawingPanel.PopupTextMargin; }
            set { _drawingPanel.PopupTextMargin = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 사용여부을 설정하거나 반환합니다.</summary> 
        public bool UsePopup // 팝업 사용유무
        {
            // With no drawing panel this reads as true.
            get { return _drawingPanel == null || _drawingPanel.UsePopup; }
            set { _drawingPanel.UsePopup = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 보더 라인스타일을 설정하거나 반환합니다.</summary> 
        public PenDashStyle PopupBorderDashStyle // 라인스타일
        {
            get { return _drawingPanel == null ? PenDashStyle.Solid : _drawingPanel.PopupBorderDashStyle; }
            set { _drawingPanel.PopupBorderDashStyle = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 보더 라인색을 설정하거나 반환합니다.</summary> 
        public Color PopupBorderColor // color
        {
            get { return _drawingPanel == null ? Color.FromArgb(255, 255, 0, 0) : _drawingPanel.PopupBorderColor; }
            set { _drawingPanel.PopupBorderColor = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 보더 라인폭을 설정하거나 반환합니다.</summary> 
        public float PopupBorderWidth // 라인 굵기
        {
            get { return _drawingPanel == null ? 0.75F : _drawingPanel.PopupBorderWidth; }
            set { _drawingPanel.PopupBorderWidth = value; }
        }
        /// <summary> 서명 컨트롤의 서명 팝업 배경색을 설정하거나 반환합니다.</summary> 
        public Color PopupBackgroundColor // 배경색
        {
            get { return _drawingPanel == null ? Color.FromArgb(255, 255, 255, 255) : _drawingPanel.PopupBackgroundColor; }
            set { _drawingPanel.PopupBackgroundColor = value; }
        }
        /// <summary>
        /// 서명 팝업 텍스트 표시 스위치 값을 반환하거나 설정합니다.
        /// </summary>
        public bool PopupTextVisible
        {
            get { return _drawingPanel != null && _drawingPanel.PopupTextVisible; }
            set { _drawingPanel.PopupTextVisible = value; }
        }
        /// <summary>
        /// 서명 팝업 텍스트 스플릿 라인 값을 반환하거나 설정합니다.
        /// </summary>
        public SignatureInputTextSplitLineAttribute PopupTextSplitLine
        {
            get { return _drawingPanel == null ? null : _drawingPanel.PopupTextSplitLine; }
            set { _drawingPanel.PopupTextSplitLine = value; }
        }
        /// <summary>
        /// 서명 펜의 굵기 값을 반환하거나 설정합니다.
        /// </summary>
        public int SignPenWidth
        {
            // -1 marks that no drawing panel exists yet.
            get { return _drawingPanel == null ? -1 : _drawingPanel.SignPenWidth; }
            set { _drawingPanel.SignPenWidth = value; }
        }
        /// <summary>
        /// 팝업 확장비율
        /// </summary>
        public int PopupExpandRate
        {
            get { return _drawingPanel == null ? -1 : _drawingPanel.PopupExpandRate; }
            set { _drawingPanel.PopupExpandRate = value; }
        }
        /// <summary>
        /// 팝업 제목 visible 설정 및 값 가져오기
        /// </summary>
        public bool PopupTitleVisible
        {
            get { return _popupTitleVisible; }
            set { _popupTitleVisible = value; }
        }
        /// <summary>
        /// 팝업 타이틀 설정 및 조회하기
        /// </summary>
        public string PopupTitle
        {
            get { return _popupTitle; }
            set { _popupTitle = value; }
        }
        /// <summary>
        /// 서명사용 유효성 검증 사용 설정 및 값 가져오기
        /// </summary>
        public bool ValidationCheckUseOfSignature
        {
            get { return _validationCheckUseOfSignature; }
            set { _validationCheckUseOfSignature = value; }
        }
        /// <summary>
        /// 서명 컨트롤의 서명 컨트롤 영역 사이즈를 설정하거나 반환합니다.
        /// </summary>
        public Size SignatureInputSize
        {
            get { return _drawingPanel == null ? new Size(0, 0) : _drawingPanel.SignatureInputSize; }
            set { _drawingPanel.SignatureInputSize = value; }
        }

        /// <summary>
        /// 서명 컨트롤의 서명 컨트롤 영역 주밍 비율을 설정하거나 반환합니다.
        /// </summary>
        public float ZoomRate
        {
            get { return _drawingPanel == null ? 0F : _drawingPanel.ZoomRate; }
            set { _drawingPanel.ZoomRate = value; }
        }
        /// <summary>
        /// 서명 컨트롤의 공백칸 설정 및 호출합니다.
        /// </summary>
        public Rectangle SignatureInputBlankArea
        {
            get { return _drawingPanel == null ? default(Rectangle) : _drawingPanel.SignatureInputBlankArea; }
            set { _drawingPanel.SignatureInputBlankArea = value; }
        }
        /// <summary>
        /// 서명 컨트롤의 배경색을 설정하거나 반환합니다.
        /// </summary>
        public Color BackgroundColor { get; set; }
        #endregion

        /// <summary>
        /// 서명 메뉴의 위치 변경 Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _panelBottom_Resize(object sender, EventArgs e)
        {
            // Keeps the tool strip the same size as the bottom panel.
            _toolStrip.Size = _panelBottom.Size;
        }

        /// <summary>
        /// 서명을 이미지로 출력 합니다.
        /// </summary>
        /// <param name="img">서명 이미지</param>
        /// <param name="closepupop">서명 이미지 출력후 창 닫기</param>
        public void SignatureImageRender(Image img, bool closepupop)
        {
            // A null image only shows the error text. It leaves state and buttons unchanged.
            if (img == null)
            {
                _toolStripError.Text = "서명을 전달 받지 못했습니다.";
                return;
            }
            _toolBtnOk.Enabled = true;
            _drawingPanel.SignatureImageRender(img);

            // Closing requires a parent, because Parent is dereferenced without a check.
            // ResultImage is replaced only when OnOk has a subscriber.
            if (closepupop)
            {
                if (OnOk != null)
                {
                    ResultImage = img;
                    SignatureInputSingletonManager.IsPopup = false;
                    OnOk(this, new EventArgs());
                }
                var parent = Parent;
                Parent.Controls.Remove(this);
                parent.Focus();

                base.Dispose();
            }
        }

        /// <summary>
        /// 서명 삭제 Event Handler
        /// </summary>
        private void _toolBtnDelete_Click(object sender, EventArgs e)
        {
            DeleteSignControl();
        }
        /// <summary>
        /// 서명 커스텀다이어로그에 있는 삭제를 처리 합니다.
        /// </summary>
        public void DeleteInvokeSignCustomdialog()
        {
            // This path requires ResultImage to be non-null whenever OnDelete has a subscriber.
            // The image is disposed before the handler runs, so handlers must not use the old
            // image.
            if (OnDelete != null)
            {
                ResultImage.Dispose();
                ResultImage = null;
                SignatureInputSingletonManager.IsPopup = false;
                OnDelete(this, new EventArgs());
            }
        }
        /// <summary>
        /// 서명 컨트롤의 에 있는 삭제를 처리 합니다.
        /// </summary>
        public void DeleteSignControl()
        {
            if (OnDelete != null)
            {
                // Same precondition as above. The delete button is shown only when an image
                // existed at load.
                ResultImage.Dispose();
                ResultImage = null;
                SignatureInputSingletonManager.IsPopup = false;
                OnDelete(this, new EventArgs());
            }
            // Parent is captured before removal because Parent becomes null afterwards.
            var parent = Parent;
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
                parent.Focus();
                if (parent.Name == "MainCustomDialog")
                {
                    parent.Dispose();
                }
            }
            base.Dispose();
        }
    }
}
