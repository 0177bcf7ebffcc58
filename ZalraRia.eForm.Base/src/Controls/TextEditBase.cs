namespace ZalraRia.eForm.Base.Controls
{
    using ZalraRia.eForm.Base.Document;
    using ZalraRia.eForm.Base.ValueTypes;
    using ZalraRia.eForm.Base.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// 텍스트 입력 컨트롤(한 줄, 여러 줄)의 베이스 클래스
    /// </summary>
    public abstract class TextEditBase : EntryBase, IParameterField, IContainsValue, ITransformField, IRequiredInput, IDataField, ISystemField,
                                        IFontEdit, ITextAlign, IEditingTextDesign, IScriptField, IEasyInput, IValidationCheck
    {
        private string _value;
        private int _lettersSpace;
        private bool _requiredInput;
        private string _transformField = string.Empty;
        private string _scriptField = string.Empty;
        private bool _globalParameterValueSync;

        /// <summary>
        /// The in-place editor opened over the control; null while the control is not being edited.
        /// </summary>
        private CustomRichTextBox _rtfDynamic;

        /// <summary>
        /// Set while the host takes focus away on purpose (ControlBase, PageView), so the editor's
        /// LostFocus does not release it then.
        /// </summary>
        private bool _isFocusBreak;

        public TextEditBase() : base()
        {
        }

        public override string GetAccessibleVoiceMessage()
        {
            return (AccessibleName + " " + Value).Trim();
        }

        /// <summary>
        /// xml 에서 읽어 들인 속성값으로 객체 맴버 변수 설정
        /// </summary>
        /// <param name="xmlElement">컨트롤 정보 XmlElement</param>
        public override void InitializeObject(XmlElement xmlElement)
        {
            IsLoadingMode = true;

            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            IsLoadingMode = false;

            base.InitializeObject(xmlElement);
        }

        /// <summary>
        /// 필드 바인딩 시 속성의 값 설정 메소드
        /// </summary>
        /// <param name="fieldValue">필드 값</param>
        /// <param name="isBindField">필드 바인딩에 의해 값이 설정되는 지의 여부</param>
        /// <param name="isScriptField">스크립트 필드로 값 설정되는 지의 여부</param>
        public virtual void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
        {
            // Values from fields are never applied in the designer host.
            if (GetHostControl() is PageDesign)
                return;

            // A bound value does not overwrite what the user typed while protection is on.
            if (isBindField && IsProtectingUserEntryValue)
                return;

            PageViewBase pageView = GetHostControl() as PageViewBase;
            if (pageView != null)
            {
                pageView.IsInitializePageView = false;
            }

            // Set before Value so the setter skips DoChangeControlsValueByScript for script values.
            if (isScriptField)
            {
                IsSetDataFieldValue = true;
            }

            Value = fieldValue;

            if (isScriptField)
            {
                FormElement form = GetForm(this);
                if (form != null)
                {
                    form.InitializeScriptFieldMappingToControlValue(this);
                }
            }
        }

        /// <summary>
        /// Hidden or disabled fields always pass. Otherwise a null or empty Value fails.
        /// </summary>
        public bool CheckRequired()
        {
            if (!Visible || !Enable)
                return true;

            return !string.IsNullOrEmpty(Value);
        }

        /// <summary>
        /// Hidden or disabled fields and empty values pass (an empty value is the required check's
        /// matter); any other value must read as its formatting type does when it is shown
        /// (ControlBase.GetValueChangeDataFormat): a number, or a date or time in the control's culture.
        /// </summary>
        public bool CheckValidation()
        {
            IDataFormatting formatting = this as IDataFormatting;
            if (!Visible || !Enable || string.IsNullOrEmpty(Value) || formatting == null)
                return true;

            decimal number;
            DateTime date;
            switch (formatting.FormattingType)
            {
                case FormattingType.Number:
                case FormattingType.Percent:
                case FormattingType.Currency:
                    return decimal.TryParse(Value, out number);
                case FormattingType.Date:
                case FormattingType.Time:
                    return DateTime.TryParse(Value, CultureInfo.CreateSpecificCulture(formatting.Culture), DateTimeStyles.None, out date);
                default:
                    return true;
            }
        }

        #region 그리기

        /// <summary>
        /// 배경색 및 테두리 그리기; 표 셀 안에서는 셀이 테두리를 그리므로 그리지 않는다.
        /// </summary>
        public void DrawShape(MillimeterGraphics g, Rectangle controlArea)
        {
            if (BackgroundColorVisible)
            {
                using (SolidBrush brush = new SolidBrush(BackgroundColor))
                {
                    g.FillRectangle(brush, controlArea);
                }
            }

            TableInnerType.Cell cell = ParentElement as TableInnerType.Cell;

            if (BorderVisible && cell == null)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    pen.Width = Unit.Pt2Pixel(BorderWidth);
                    pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)BorderDashStyle;
                    g.DrawRectangle(pen, controlArea);
                }
            }
        }

        /// <summary>
        /// Draws nothing for hidden or disabled fields. The original page view's colours replace
        /// the default red border and translucent red fill.
        /// </summary>
        public void DrawRequiredErrorArea(MillimeterGraphics g)
        {
            Color borderColor = Color.Red;
            Color fillColor = Color.FromArgb(160, 255, 0, 0);

            PageViewBase pageView = GetHostControl() as PageViewBase;
            if (pageView != null)
            {
                pageView = pageView.GetOriginalPageView();
                borderColor = pageView.RequiredErrorBoderColor;
                fillColor = pageView.RequiredErrorFillColor;
            }

            DrawErrorArea(g, borderColor, fillColor);
        }

        /// <summary>
        /// Marks a value the validation refused: an orange border and translucent orange fill.
        /// </summary>
        public void DrawValidataionCheckErrorArea(MillimeterGraphics g)
        {
            DrawErrorArea(g, Color.DarkOrange, Color.FromArgb(120, 255, 140, 0));
        }

        private void DrawErrorArea(MillimeterGraphics g, Color borderColor, Color fillColor)
        {
            if (!Visible || !Enable)
                return;

            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);

            using (Pen pen = new Pen(borderColor))
            {
                pen.Width = Unit.Pt2Pixel(BorderWidth);
                g.DrawRectangle(pen, controlArea);
            }

            using (SolidBrush brush = new SolidBrush(fillColor))
            {
                g.FillRectangle(brush, controlArea);
            }
        }

        #endregion

        #region 편집기

        /// <summary>
        /// 뷰어에서 클릭하면 편집기를 연다.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (Enable && !IsDesignMode && Visible && !CheckForParentEnable())
            {
                TextEdit_MouseClick(this);
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// 설계 화면에서 더블 클릭(또는 F2)하면 값을 편집한다.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (IsDesignMode && !IsControlKeyDown && !IsShiftKeyDown)
            {
                TextEdit_MouseClick(this);
            }

            base.OnMouseDoubleClick(e);
        }

        protected override void OnSelectedModeChanged(ControlSeletedMode selectedMode)
        {
            if (selectedMode != ControlSeletedMode.MainSelected)
            {
                ReleaseEditor();
            }
        }

        /// <summary>
        /// 색인 트리거 사용 여부 설정
        /// </summary>
        /// <param name="isFocusBreak">true 이면 편집기가 포커스를 잃어도 해제하지 않는다.</param>
        public void SetFocusBreak(bool isFocusBreak)
        {
            _isFocusBreak = isFocusBreak;
        }

        /// <summary>
        /// Opens the in-place editor over the control on its host, holding the current value. The
        /// viewer calls it on a click and the input order (ExternalGroup) with a null sender.
        /// </summary>
        public void TextEdit_MouseClick(object sender)
        {
            Control host = GetHostControl();
            if (host == null)
                return;

            if (_rtfDynamic != null)
            {
                ReleaseEditor();
            }

            PageViewBase pageView = host as PageViewBase;
            if (!IsDesignMode)
            {
                if (pageView != null)
                {
                    pageView.SetFocusByControl(this);
                }
                FocusID();
            }

            float zoomRate = GetZoomRate();
            bool isMultiline = this is MultilineTextEdit;

            _rtfDynamic = new CustomRichTextBox();
            _rtfDynamic.Multiline = isMultiline;
            _rtfDynamic.WordWrap = isMultiline;
            _rtfDynamic.ScrollBars = isMultiline ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.None;
            _rtfDynamic.BorderStyle = BorderStyle.None;
            _rtfDynamic.AcceptsTab = true;
            _rtfDynamic.Text = Value ?? string.Empty;
            _rtfDynamic.Location = Unit.Decimillimeter2Pixel(new Point((int)Math.Round(AbsoluteLocation.X * zoomRate), (int)Math.Round(AbsoluteLocation.Y * zoomRate)), 1);
            _rtfDynamic.Size = Unit.Decimillimeter2Pixel(new Size((int)Math.Round(Size.Width * zoomRate), (int)Math.Round(Size.Height * zoomRate)), 1);
            if (Font != null)
            {
                _rtfDynamic.Font = new Font(Font.FontFamily, Font.Size, Font.Style);
            }
            _rtfDynamic.ForeColor = ForeColor;
            _rtfDynamic.Margin = Unit.Decimillimeter2Pixel(Margin, 1);
            _rtfDynamic.ZoomFactor = zoomRate;
            if (BackgroundColorVisible)
            {
                // A RichTextBox does not take a transparent background colour.
                _rtfDynamic.BackColor = Color.FromArgb(255, BackgroundColor.R, BackgroundColor.G, BackgroundColor.B);
            }

            _rtfDynamic.KeyDown += new KeyEventHandler(TextEdit_KeyDown);
            _rtfDynamic.KeyPress += new KeyPressEventHandler(TextEdit_KeyPress);
            _rtfDynamic.LostFocus += new EventHandler(TextEdit_LostFocus);

            host.Controls.Add(_rtfDynamic);
            if (pageView != null)
            {
                pageView.ActivatedEditingControl = this;
            }

            _rtfDynamic.Focus();
            _rtfDynamic.SelectionStart = _rtfDynamic.TextLength;
        }

        /// <summary>
        /// 편집기의 값을 반영하고 편집기를 제거한다.
        /// </summary>
        public void ReleaseEditor()
        {
            if (_rtfDynamic == null)
                return;

            CustomRichTextBox editor = _rtfDynamic;
            // Cleared first so a LostFocus raised while the editor is removed finds nothing to
            // release.
            _rtfDynamic = null;
            string text = editor.Text.Replace("\uF000", "");

            if (IsDesignMode)
            {
                PageDesignRef.ChangeControlValue(this, text);
            }
            else
            {
                Value = text;

                // 사용자 입력값이 DB 필드에 바인딩된 필드값으로 변경되지 않도록 보호한다.
                if (CheckViewerInitialized())
                {
                    IsProtectingUserEntryValue = true;
                }

                if (!string.IsNullOrEmpty(ParameterField) && GlobalParameterValueSync)
                {
                    SynchronizeGlobalParameterValue(ParameterField, Value);
                }
            }

            Control host = GetHostControl();
            PageViewBase pageView = host as PageViewBase;
            if (pageView != null && pageView.ActivatedEditingControl == this)
            {
                pageView.ActivatedEditingControl = null;
            }

            if (host != null)
            {
                host.Controls.Remove(editor);
                host.Invalidate(true);
            }

            editor.Dispose();
        }

        private void TextEdit_LostFocus(object sender, EventArgs e)
        {
            if (_isFocusBreak)
                return;

            ReleaseEditor();
        }

        /// <summary>
        /// Escape, and Enter in a one-line box, end editing; Tab and Shift+Tab end it and pass the
        /// key on to the page's input order.
        /// </summary>
        private void TextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            bool isMultiline = this is MultilineTextEdit;

            if (e.KeyCode == Keys.Escape || (e.KeyCode == Keys.Return && !isMultiline))
            {
                e.SuppressKeyPress = true;
                ReleaseEditor();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                PageViewBase pageView = GetHostControl() as PageViewBase;
                ReleaseEditor();

                if (pageView != null && !IsDesignMode)
                {
                    if (pageView.EnableAccessibility)
                    {
                        if (e.Shift)
                            pageView.ShiftTabKeyProcessForAccessbility();
                        else
                            pageView.TabKeyProcessForAccessbility();
                    }
                    else
                    {
                        if (e.Shift)
                            pageView.ShiftTabKeyProcessForInputSequence();
                        else
                            pageView.TabKeyProcessForInputSequence();
                    }
                }
            }
        }

        /// <summary>
        /// An InlineTextEdit with NumbersOnly takes digits only.
        /// </summary>
        private void TextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            InlineTextEdit inlineTextEdit = this as InlineTextEdit;
            if (inlineTextEdit != null && inlineTextEdit.NumbersOnly && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        #endregion

        #region 속성

        /// <summary>
        /// 입력 값
        /// </summary>
        [Category("Data"), AttributeName("value"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("값")]
        [Browsable(false)]
        public virtual string Value
        {
            get { return _value; }
            set
            {
                // A change is recorded only when a previous value exists and differs, so the first
                // assignment from null is never recorded.
                if (_value != null && !_value.Equals(value) && CheckViewerInitialized())
                {
                    ChangedControls.Add(this, "value", value);
                }

                string oldValue = _value;
                _value = value;

                if (value != null && CheckViewerInitialized() && ContainsInRepeatSection())
                {
                    SetControlValueAllRepeateSection(_value);
                }

                if (CheckViewerInitialized())
                {
                    if (!IsDesignMode && oldValue != value && ChangeControlsValueByCondition != string.Empty && !IsDynamicChangePropertiesSettingMode)
                    {
                        DoChangeControlsValueByCondition(ChangeControlsValueByCondition, DocumentFunction.None);
                    }

                    // A non-empty value clears the required error marking, also on repeat copies.
                    if (!string.IsNullOrEmpty(_value) && !IsDesignMode)
                    {
                        RequiredError = false;

                        if (ContainsInRepeatSection())
                        {
                            SetControlPropertyAllRepeateSection("RequiredError", "false");
                        }
                    }
                }

                if (!IsDesignMode && oldValue != value && !IsScriptFieldMappingValueMode && !IsSetDataFieldValue)
                {
                    DoChangeControlsValueByScript();
                }

                GlobalEvent.FireOnUpdateMonitoring();
            }
        }

        /// <summary>
        /// 글꼴
        /// </summary>
        [Category("Appearance"), AttributeName("font"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("글꼴")]
        public Font Font { get; set; }

        /// <summary>
        /// 글꼴 색
        /// </summary>
        [Category("Appearance"), AttributeName("fore-color"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("글자 색")]
        public Color ForeColor { get; set; }

        /// <summary>
        /// 가로 정렬
        /// </summary>
        [Category("Appearance"), AttributeName("horizontal-align"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("가로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public HorizontalAlign HorizontalAlign { get; set; }

        /// <summary>
        /// 세로 정렬
        /// </summary>
        [Category("Appearance"), AttributeName("vertical-align"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("세로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public VerticalAlign VerticalAlign { get; set; }

        /// <summary>
        /// 글자 간격
        /// </summary>
        [Category("Appearance"), AttributeName("letters-space"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("자간")]
        public int LettersSpace
        {
            get { return _lettersSpace; }
            set
            {
                // Out-of-range spacing warns and is ignored, as on labels.
                if (value > -10000 && value < 10000)
                {
                    _lettersSpace = value;
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base_03, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// 시스템 필드
        /// </summary>
        [Category("Data"), AttributeName("system-field"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("시스템 필드")]
        [TypeConverter(typeof(ValueTypesConverterSystemField))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public SystemFieldType SystemField { get; set; }

        /// <summary>
        /// 파라미터 필드
        /// </summary>
        [Category("Data"), AttributeName("parameter-field"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("파라미터 필드")]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string ParameterField { get; set; }

        /// <summary>
        /// 변형 필드
        /// </summary>
        [Category("Data"), AttributeName("transform-field"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("변형 필드")]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string TransformField
        {
            get { return _transformField; }
            set { _transformField = value; }
        }

        /// <summary>
        /// 스크립트 필드
        /// </summary>
        [Category("Data"), AttributeName("script-field"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("스크립트 필드")]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string ScriptField
        {
            get { return _scriptField; }
            set { _scriptField = value; }
        }

        /// <summary>
        /// 데이터 필드
        /// </summary>
        [Category("Data"), AttributeName("data-field"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("데이터 필드")]
        [Browsable(true)]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string DataField { get; set; }

        /// <summary>
        /// 문서 저장시 값을 저장 여부
        /// </summary>
        [Category("Behavior"), AttributeName("is-save-data"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("저장")]
        public bool IsSaveData { get; set; }

        /// <summary>
        /// 필수 입력
        /// </summary>
        [Category("Behavior"), AttributeName("required-input"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("필수 입력")]
        [Browsable(true)]
        public virtual bool RequiredInput
        {
            get { return _requiredInput; }
            set
            {
                // Turning the requirement off also clears RequiredError.
                _requiredInput = value;
                if (!_requiredInput)
                {
                    RequiredError = false;
                }
            }
        }

        /// <summary>
        /// 필수 입력 오류 문자열
        /// </summary>
        [Category("Behavior"), AttributeName("required-error-message"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("필수 입력 오류 문자열")]
        [Browsable(true)]
        public string RequiredErrorMessage { get; set; }

        /// <summary>
        /// 필수 입력 오류
        /// </summary>
        [Browsable(false)]
        public bool RequiredError { get; set; }

        /// <summary>
        /// 값 유효성 검사 사용
        /// </summary>
        [Category("Behavior"), AttributeName("validation-check-use-of-value"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("값 유효성 검사")]
        public bool ValidationCheckUseOfValue { get; set; }

        /// <summary>
        /// 값 유효성 검사 오류 문자열
        /// </summary>
        [Category("Behavior"), AttributeName("validation-error-message-of-value"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [DisplayName("값 유효성 검사 오류 문자열")]
        public string ValidationErrorMessageOfValue { get; set; }

        /// <summary>
        /// 값 유효성 검사 오류
        /// </summary>
        [Browsable(false)]
        public bool ValidationCheckError { get; set; }

        /// <summary>
        /// 유효성 검사 오류 영역 그리기 여부
        /// </summary>
        [Browsable(false)]
        public bool DoDrawing { get; set; }

        /// <summary>
        /// 사용자 입력 보호
        /// </summary>
        [Browsable(false)]
        [AttributeName("is-protecting-user-entry-value"), DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        public override bool IsProtectingUserEntryValue
        {
            get { return base.IsProtectingUserEntryValue; }
            set { base.IsProtectingUserEntryValue = value; }
        }

        /// <summary>
        /// 전역 파라미터 값 동기화 처리
        /// </summary>
        [Category("Behavior"), DisplayName("전역 파라미터 값 동기 처리"), AttributeName("global-parameter-value-sync"), DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        public bool GlobalParameterValueSync
        {
            get { return _globalParameterValueSync; }
            set { _globalParameterValueSync = value; }
        }

        #endregion
    }
}
