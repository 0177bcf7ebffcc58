/*
 * Provides the shared behaviour of label-like form controls. This covers the text value and how it
 * is normalised and propagated, data, system, transform and script field bindings, border,
 * background, font and alignment settings, and an in-place rich text editor for design-time
 * editing. InitializeObject applies XML attributes by name. SetValueFromField, and ReleaseEditor
 * outside design mode, assign through the Value setter, which records viewer changes, rewrites
 * line breaks, copies the value into repeat sections and can trigger script updates. The editor
 * opens on a design-mode double-click and writes its text back on focus loss, Escape, a move, a
 * resize or a change of selection.
 */
namespace ZalraRia.eForm.Base.Controls
{
    using ZalraRia.eForm.Base.Document;
    using ZalraRia.eForm.Base.ValueTypes;
    using ZalraRia.eForm.Base.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// 라벨 정보를 표시하는 컨트롤
    /// </summary>
    public abstract class LabelBase : ControlBase, IParameterField, IContainsValue, ITransformField, IDataField, ISystemField,
                                    IBorderControl, IFontEdit, ITextAlign, IEditingTextDesign, IScriptField
	{
		private bool _backgroundColorVisible;
        private Padding _margin;
        private int _lettersSpace;
        private bool _autoFontSize;
        private string _value;
        private bool _fontUnderLineVisible;
        private bool _fontStrikeoutVisible;
        /// <summary>
        /// Holds the in-place editor while one is open and null otherwise; ReleaseEditor and
        /// Label_LostFoucs reset it, and each new double-click commits any previous editor before
        /// replacing it.
        /// </summary>
        private RichTextBox _rtfDynamic;
        private string _transformField = string.Empty;
        private string _scriptField = string.Empty;
        private bool _globalParameterValueSync;

        private float _borderWidth = 0.75f; //정수 Pt 단위(정수)로 설정 해야, 출력시 Pixcelsize 가 변하지 않음
        private Color _backgroundColor = Color.Empty;

        /// <summary>
        /// 생성자
        /// </summary>
        public LabelBase() : base()
        {
        }

        /// <summary>
        /// Picks the spoken text by priority: AccessibleName when set, then the current Value, and
        /// the generic label resource text only when both are empty.
        /// </summary>
        public override string GetAccessibleVoiceMessage()
        {
            string message = string.Empty;

            if (string.IsNullOrEmpty(AccessibleName))
            {
                if (string.IsNullOrEmpty(Value))
                {
                    message = Resources.acce_msg_ctrl_type_label;
                }
                else
                {
                    message = Value;
                }
            }
            else
            {
                message = AccessibleName;
            }

            return message;
        }

        /// <summary>
        /// xml 에서 읽어 들인 속성값으로 객체 맴버 변수 설정
        /// </summary>
        /// <param name="xmlElement">컨트롤 정보 XmlElement</param>
        public override void InitializeObject(System.Xml.XmlElement xmlElement)
        {
            // IsLoadingMode stays true while TypeFormattingUtility.SetObjectValue applies each XML
            // attribute by name, so any code checking that flag sees loading in progress;
            // base.InitializeObject runs only after this class's attributes are set.
            IsLoadingMode = true;

            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                TypeFormattingUtility.SetObjectValue(this, attribute.Name, attribute.Value);
            }

            IsLoadingMode = false;

            base.InitializeObject(xmlElement);           
		}

        /// <summary>
        /// 데이터 필드에서 값을 읽어들여 내용 표시력 이름 변경
        /// </summary>
        public void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField =false)
        {
            // Field values are never pushed into a control hosted in the page designer.
            if (GetHostControl() is PageDesign)
                return;

            // A bound value does not overwrite the user's entry while IsProtectingUserEntryValue
            // is on; callers passing isBindField as false bypass this check.
            if(isBindField == true && IsProtectingUserEntryValue == true)
            {
                return;
            }

            //컨트롤 값 업데이트 전 PageView 속성의 IsInitializePageView 가 true 이면 컨트롤들 업데이트 막는 옵션이 있다.
            //해당 PageView 에서 사용 컨트롤 값 변경에 의해 업데이트가 발생하므로 이 옵션을 false 로 한다.
            Control hostControl = GetHostControl();
            if (hostControl != null)
            {
                PageViewBase pageView = hostControl as PageViewBase;
                if (pageView != null)
                {
                    pageView.IsInitializePageView = false;
                }
            }

            // Setting IsSetDataFieldValue before assigning Value keeps the Value setter from
            // running DoChangeControlsValueByScript for a script result; nothing here clears the
            // flag again, so it stays set afterwards.
            if (isScriptField)
            {
                IsSetDataFieldValue = true;
            }            

            Value = fieldValue;

            //ScriptField 값이 갱신된 경우 스크립트 엔벼개 없데이트 설정한다.
            if(isScriptField)
            {
                // After a script field value is stored, the owning form refreshes its script-field
                // mapping for this control; nothing happens when no form is found.
                FormElement form = GetForm(this);

                if(form != null)
                {
                    form.InitializeScriptFieldMappingToControlValue(this);
                }
            }
		}

        /// <summary>
        /// 내용입력 더블 클릭시 다이얼로그에 Text 전달
        /// </summary>
        /// <param name="e">마우스 이벤트 정보</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Only a plain double-click in design mode opens the editor; with Ctrl or Shift held,
            // no editor opens.
            if (IsDesignMode == true && IsControlKeyDown == false && IsShiftKeyDown == false)
            {
                Label_MouseDoubleClick(e);
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// 컨트롤이 선택 모드가 변경되는 경우 호출 되는 메서드
        /// </summary>
        /// <param name="selectedMode">컨트롤 선택 모드</param>
        protected override void OnSelectedModeChanged(ControlSeletedMode selectedMode)
        {
            // Any selection mode other than MainSelected, a secondary selection included, commits
            // and closes an open editor.
            if (selectedMode != ControlSeletedMode.MainSelected)
            {
                ReleaseEditor();
            }
        }

        /// <summary>
        /// 시스템 필드
        /// </summary>
        [Category("Data"), Document.AttributeName("system-field")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("시스템 필드")]
        [TypeConverter(typeof(ValueTypesConverterSystemField))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public SystemFieldType SystemField
        {
            get;
            set;
        }

        /// <summary>
        /// 파라미터 필드
        /// </summary>
        [Category("Data"), Document.AttributeName("parameter-field")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("파라미터 필드")]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string ParameterField
        {
            get;
            set;
        }

        /// <summary>
        /// 변형 필드
        /// </summary>
        [Category("Data"), Document.AttributeName("transform-field")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("변형 필드")]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string TransformField
        {
            get
            {
                return _transformField;
            }

            set
            {
                _transformField = value;
            }
        }

        /// <summary>
        /// 스크립트 필드
        /// </summary>
        [Category("Data"), Document.AttributeName("script-field")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("스크립트 필드")]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string ScriptField
        {
            get
            {
                return _scriptField;
            }

            set
            {
                _scriptField = value;
            }
        }

        /// <summary>
        /// 데이터 필드
        /// </summary>
        [Category("Data"), Document.AttributeName("data-field")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("데이터 필드")]
        [System.ComponentModel.Browsable(true)]
        [TypeConverter(typeof(ChangeFieldValueConverter))]
        [Editor(typeof(ChangeFieldValueEditor), typeof(UITypeEditor))]
        public string DataField
        {
            get;
            set;
        }

        /// <summary>
        /// 문서 저장시 값을 파일로 저장 여부
        /// </summary>
        [Category("Behavior"), Document.AttributeName("is-save-data"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("저장")]
        public bool IsSaveData
        {
            get;
            set;
        }

        /// <summary>
        /// 테두리 대쉬 스타일
        /// </summary>
        [Category("Appearance"), Document.AttributeName("border-dash-style")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [System.ComponentModel.Browsable(true)]
        [DisplayName("테두리 선 종류")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle BorderDashStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 테두리 선 색상
        /// </summary>
        [Category("Appearance"), Document.AttributeName("border-color"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.Browsable(true)]
        [DisplayName("테두리 선 색")]
        public Color BorderColor
        {
            get;
            set;
        }

        /// <summary>
        /// 테두리 선 두께
        /// </summary>
        [Category("Appearance"), Document.AttributeName("border-width"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.Browsable(true)]
        [DisplayName("테두리 선 두께")]
        public float BorderWidth
        {
            get
            {
                return _borderWidth;
            }

            set
            {
                // Only widths strictly between 0 and 11 points are accepted. Any other value, such
                // as 0 or 12, shows a warning box and keeps the previous width, which is 0.75 by
                // default.
                if (value > 0 && value < 11)
                {
                    _borderWidth = value;
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base_03, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// 테두리 선 보이기
        /// </summary>
        [Category("Appearance"), Document.AttributeName("border-visible"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [System.ComponentModel.Browsable(true)]
        [DisplayName("테두리 선 보이기")]
        public bool BorderVisible
        {
            get;
            set;
        }

        /// <summary>
        /// 배경 색
        /// </summary>
        [Category("Appearance"), Document.AttributeName("background-color"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("배경색")]
        public Color BackgroundColor
        {
            get
            {
                return this._backgroundColor;
            }

            set
            {
                this._backgroundColor = value;
            }
        }

		/// <summary>
		/// 배경 색상 
		/// </summary>
		[Category("Appearance"), Document.AttributeName("background-color-visible"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
		[DisplayName("배경색 적용")]
		public bool BackgroundColorVisible
        {
            get
            {
                return this._backgroundColorVisible;
            }

            set
            {
                this._backgroundColorVisible = value;
            }
        }

        /// <summary>
        /// 글씨 여백
        /// </summary>
        [Category("Appearance"), Document.AttributeName("margin")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("여백")]
        public Padding Margin
        {
            get
            {
                return this._margin;
            }

            set
            {
                this._margin = value;
            }
        }

        /// <summary>
        /// 글꼴
        /// </summary>
        [Category("Appearance"), Document.AttributeName("font")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("글꼴")]
        public Font Font
        {
            get;
            set;
        }

        /// <summary>
        /// 글꼴 색
        /// </summary>
        [Category("Appearance"), Document.AttributeName("fore-color"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("글자 색")]
        public Color ForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// 글자 간격
        /// </summary>
        [Category("Appearance"), Document.AttributeName("letters-space"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("자간")]
        public int LettersSpace
        {
            get
            {
                return _lettersSpace;
            }

            set
            {
                // Only -9999 to 9999 is stored; a value outside that range shows the same warning
                // and leaves the spacing unchanged.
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
        /// 세로 정렬
        /// </summary>
        [Category("Appearance"), Document.AttributeName("vertical-align")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("세로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public VerticalAlign VerticalAlign
        {
            get;
            set;
        }

        /// <summary>
        /// 가로 정렬
        /// </summary>
        [Category("Appearance"), Document.AttributeName("horizontal-align")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        [DisplayName("가로 정렬")]
        [TypeConverter(typeof(ValueTypesConverter))]
        public HorizontalAlign HorizontalAlign
        {
            get;
            set;
        }

        /// <summary>
        /// 영역에 자동으로 글꼴 크기 최적화
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool AutoFontSize
        {
            get
            {
                return _autoFontSize;
            }

            set
            {
                _autoFontSize = value;
            }
        }

        /// <summary>
        /// 출력 텍스트
        /// </summary>
        [Category("Data"), Document.AttributeName("value")]
        [Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("값")]
        [System.ComponentModel.Browsable(false)]
        public string Value
        {
            get
            {
                return _value;
            }

            set
            {
                // oldValue keeps the stored, already normalised text for the script-trigger check
                // below.
                string oldValue = _value;

                // A change is recorded in ChangedControls only when a previous non-null value
                // differs from the new one and the viewer is initialised. A first assignment from
                // null is never recorded, and the raw, unnormalised value is the one stored there.
                if (_value != null && _value.Equals(value) == false)
                {
                    if (CheckViewerInitialized() == true)
                    {
                        ChangedControls.Add(this, "value", value);
                    }
                }

                _value = value;

				// InlineLabel keeps raw text. For others, real CR characters are removed and LF
				// becomes "\r\n", where the text layout starts a row, then the escaped forms backslash-r and backslash-n
				// are handled the same way, so "a\\r\\nb" becomes "a", a newline, "b".
				if (_value != null && (this is InlineLabel) == false)
				{
					string tmp = @"\r";
					_value = System.Text.RegularExpressions.Regex.Replace(_value, tmp, string.Empty);
					_value = _value.Replace("\n", "\r\n");

					tmp = @"\\r";
					_value = System.Text.RegularExpressions.Regex.Replace(_value, tmp, string.Empty);
					_value = _value.Replace(@"\n", "\r\n");

                    _value = _value.Replace("\uF000", "");
                }

                //반복 섹션 내부 값 변경 및 반복 섹션 내부의 모든 반복 완료 후 값 삽입시
                if (value != null && CheckViewerInitialized() == true && ContainsInRepeatSection() == true)
                {
                    SetControlValueAllRepeateSection(_value);
                }

                // The check compares the stored text with the raw incoming value. Resending "a\nb"
                // while "a\r\nb" is stored therefore still counts as a change and runs the
                // scripts. Script mapping mode or a pending data-field assignment suppresses this
                // step.
                if (IsDesignMode == false && oldValue != value && IsScriptFieldMappingValueMode == false && IsSetDataFieldValue == false)
                {
                    DoChangeControlsValueByScript();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool FontUnderLineVisible
        {
            get
            {
                return _fontUnderLineVisible;
            }

            set
            {
                _fontUnderLineVisible = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool FontStrikeoutVisible
        {
            get
            {
                return _fontStrikeoutVisible;
            }

            set
            {
                _fontStrikeoutVisible = value;
            }
        }

        /// <summary>
        /// 컨트롤 위치
        /// </summary>
        [Document.AttributeName("location")]
        [System.ComponentModel.Browsable(true)]
        [Category("Layout")]
        [DisplayName("위치")]
        public override Point Location
        {
            get
            {
                return base.Location;
            }

            set
            {
                // When the control has a parent, an actual move commits and closes the editor
                // first, because its pixel position was fixed when it opened.
                if (ParentElement != null)
                {
                    if (Location.Equals(value) == false)
                    {
                        ReleaseEditor();
                    }
                }

                base.Location = value;
            }
        }

        /// <summary>
        /// 컨트롤 크기
        /// </summary>
        [Document.AttributeName("size")]
        [System.ComponentModel.Browsable(true)]
        [Category("Layout")]
        [DisplayName("크기")]
        public override Size Size
        {
            get
            {
                return base.Size;
            }

            set
            {
                // Size follows the same rule: a real resize commits the editor, whose pixel size
                // was fixed when it opened.
                if (ParentElement != null)
                {
                    if (Size.Equals(value) == false)
                    {
                        ReleaseEditor();
                    }
                }

                base.Size = value;
            }
        }
        #region DESIGN

        /// <summary>
        /// 색인 트리거 사용 여부 설정
        /// </summary>
        /// <param name="isFocusBreak">색인 트리거 포커스 사용 여부</param>
        public void SetFocusBreak(bool isFocusBreak)
        {
        }

        /// <summary>
        /// 배경색 및 테두리 색 그리기
        /// </summary>
        /// <param name="g">Graphics 인스턴스</param>
        /// <param name="controlArea">컨트롤 크기</param>
        protected void DrawShape(MillimeterGraphics g, Rectangle controlArea)
        {
            // The background is filled with BackgroundColor, alpha included, only when
            // BackgroundColorVisible is set.
            if (BackgroundColorVisible == true)
            {
                using (SolidBrush brush = new SolidBrush(BackgroundColor))
                {
                        g.FillRectangle(brush, controlArea);
                }
            }

            ZalraRia.eForm.Base.Controls.TableInnerType.Cell cell = ParentElement as ZalraRia.eForm.Base.Controls.TableInnerType.Cell;

            // No border is drawn when the parent is a table Cell, even if BorderVisible is set.
            if (BorderVisible == true && cell == null)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    // BorderWidth is in points and is converted to pixels for the pen. The dash
                    // style is cast by numeric value, so PenDashStyle members must line up with
                    // the System.Drawing DashStyle values.
                    pen.Width = Unit.Pt2Pixel(BorderWidth);
                    pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)BorderDashStyle;

                    g.DrawRectangle(pen, controlArea);
                }
            }
        }

        /// <summary>
        /// Mousedoublecilck 응벤트를 위임
        /// </summary>
        /// <param name="e"></param>
        private void Label_MouseDoubleClick(MouseEventArgs e)
        {
            // The zoom rate scales position and size before Unit.Decimillimeter2Pixel converts
            // them; for example, AbsoluteLocation.X 1000 at zoom 1.5 becomes 1500 before
            // conversion.
            float zoomRate = GetZoomRate();

            // An editor that is already open is committed and removed before a new one is created,
            // so each control has at most one.
            if (_rtfDynamic != null)
            {
                ReleaseEditor();
            }

            _rtfDynamic = new RichTextBox();

            _rtfDynamic.Text = Value;
            _rtfDynamic.Location = Unit.Decimillimeter2Pixel(new Point((int)Math.Round(AbsoluteLocation.X * zoomRate), (int)Math.Round(AbsoluteLocation.Y * zoomRate)), 1);
            _rtfDynamic.Size = Unit.Decimillimeter2Pixel(new Size((int)Math.Round(Size.Width * zoomRate), (int)Math.Round(Size.Height * zoomRate)), 1);
            // The editor font keeps family and size but is forced to Regular, so bold, italic,
            // underline and strikeout are not shown while editing.
            _rtfDynamic.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Regular);

            _rtfDynamic.Margin = Unit.Decimillimeter2Pixel(this.Margin, 1);
            _rtfDynamic.ZoomFactor = zoomRate;

            if (this.BackgroundColorVisible == true)
            {
                // Background alpha is forced to 255, so the editor is opaque even when the label
                // background is translucent.
                _rtfDynamic.BackColor = Color.FromArgb(255, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            }

            // InlineLabel edits on a single line with no wrapping or scroll bars, and in that
            // editor Enter commits through Label_KeyUp.
            if (this is InlineLabel)
            {
                _rtfDynamic.ScrollBars = RichTextBoxScrollBars.None;
                _rtfDynamic.Multiline = false;
                _rtfDynamic.WordWrap = false;
            }

            _rtfDynamic.KeyDown += new KeyEventHandler(TextEdit_KeyDown);
            _rtfDynamic.LostFocus += new EventHandler(Label_LostFoucs);
            _rtfDynamic.KeyUp += new KeyEventHandler(Label_KeyUp);

            // The editor is added to the host control, takes focus and selects all its text, so
            // typing replaces the whole value.
            GetHostControl().Controls.Add(_rtfDynamic);

            _rtfDynamic.Focus();
            _rtfDynamic.ShortcutsEnabled = true;
            _rtfDynamic.SelectAll();
        }

        /// <summary>
        /// Rtf 에서 키 입력 이벤트
        /// </summary>
        /// <param name="sender">보낸 개체</param>
        /// <param name="e">이벤트 개체</param>
        private void TextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Only an exact Ctrl+V is stopped, and only while the clipboard holds an image;
            // Ctrl+Shift+V and text on the clipboard pass through.
            if (_rtfDynamic != null && e.Modifiers.Equals(Keys.Control) && e.KeyCode.Equals(Keys.V) && System.Windows.Forms.Clipboard.ContainsImage() == true)
            {

                e.Handled = true;
            }
        }

        /// <summary>
        /// Rtf 편집기의 focus 잃었을 경우 이벤트
        /// </summary>
        /// <param name="sender">보낸 개체</param>
        /// <param name="e">텍스트 변경 정보</param>
        private void Label_LostFoucs(object sender, EventArgs e)
        {
            if (_rtfDynamic == null)
            {
                return;
            }

            if (_rtfDynamic.Text.Equals(string.Empty) && _rtfDynamic.TextLength > 0)
            {
                _rtfDynamic = null;
            }
            else
            {
                // Focus loss writes the text back through ReleaseEditor.
                ReleaseEditor();
            }
        }

        /// <summary>
        /// Label 편집기 해제
        /// </summary>
        public void ReleaseEditor()
        {
            if (_rtfDynamic == null)
            {
                return;
            }

            // In design mode the new text goes through PageDesignRef.ChangeControlValue instead of
            // the Value setter; in the viewer it is assigned to Value, so normalisation and script
            // triggers apply.
            if (IsDesignMode == true)
            {
                PageDesignRef.ChangeControlValue(this, _rtfDynamic.Text.Replace("\uF000", ""));
            }
            else
            {
                Value = _rtfDynamic.Text.Replace("\uF000", "");
            }

            // The text is written back before the editor is removed and the field cleared;
            // Invalidate(true) then repaints the host and its child controls.
            Control hostCtl = GetHostControl();
            hostCtl.Controls.Remove(_rtfDynamic);

            _rtfDynamic = null;

            hostCtl.Invalidate(true);
        }

        /// <summary>
        /// Rtf 에서 키 이벤트
        /// </summary>
        /// <param name="sender">보낸 개체</param>
        /// <param name="e">이벤트 개체</param>
        private void Label_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape does not discard edits: it takes the same focus-loss path and commits the
            // text, as Enter does for InlineLabel.
            if (e.KeyCode == Keys.Escape || ((this is InlineLabel) && e.KeyCode == Keys.Return))
            {
                Label_LostFoucs(sender, e);
            }
        }

        #endregion DESIGN
        #region IClipElement 멤버

        /// <summary>
        /// 매크로 값을 항상 Viewer 컨트롤에서 뿌려줄지 설정하는 속성
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [Document.AttributeName("is-protecting-user-entry-value"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.None)]
        public override bool IsProtectingUserEntryValue
        {
            // This override only attaches the document attribute; the value itself is kept by the
            // base class.
            get
            {
                return base.IsProtectingUserEntryValue;
            }

            set
            {
                base.IsProtectingUserEntryValue = value;
            }
            
        }

        /// <summary>
        /// 전역 파라미터 값 동기화 처리
        /// </summary>
        [Category("Behavior"), DisplayName("전역 파라미터 값 동기 처리"), Document.AttributeName("global-parameter-value-sync"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        public bool GlobalParameterValueSync
        {
            get { return _globalParameterValueSync; }
            set { _globalParameterValueSync = value; }
        }
        #endregion
    }
}
