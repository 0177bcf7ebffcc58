/*
 * Draws a single-line text input control on a form page, both at view time and in the designer,
 * and carries its formatting, spin-button and input-guide settings as document properties.
 * UpdateView first pulls a value from a configured system or transform field. DrawInlineTextEdit
 * then paints the background and border, the value text and, when the value is empty, an input
 * guide, all clipped to the control area. Error overlays and the base drawing follow.
 * UpdateViewValue only refreshes the value, including from a script field, and repaints the
 * required-error area. UpdateDesignView draws the same body without any field lookups.
 */
namespace ZalraRia.eForm.Base.Controls
{
    using ZalraRia.eForm.Base.Document;
    using ZalraRia.eForm.Base.ValueTypes;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;

    /// <summary>
    /// 인라인 텍스트박스입니다.
    /// </summary>
    public class InlineTextEdit : TextEditBase, IDataFormatting
    {

        private bool _spinButtonVisible;
        /// <summary>
        /// Defaults to 1; the setter accepts any int, zero and negative values included.
        /// </summary>
        private int _spinButtonIncrement = 1;
        private bool _autoFont;
        private bool _valueAsDisplay;
        private string _format = string.Empty;
        /// <summary>
        /// Defaults to "ko-KR"; the setter stores any string without checking that it names a valid
        /// culture.
        /// </summary>
        private string _culture = "ko-KR";
        private bool _numbersOnly;

        private bool _useInputGuide;
        private string _inputGuideText = string.Empty;
		/// <summary>
		/// Gray at alpha 190 of 255, so the guide renders lighter than an opaque color when drawn
		/// over the background.
		/// </summary>
		private Color _inputGuideColor = Color.FromArgb(190, 194, 194, 194);

		/// <summary>
		/// 인라인 텍스트박스
		/// </summary>
		public InlineTextEdit() : base()
		{
            
		}

        /// <summary>
        /// 인라인 텍스트박스를 그림니다.
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="bDrawValueOnly">값만 그리기</param>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            // Returns before any field lookup, so a skipped update also leaves Value unchanged.
            if (IsUpdateSkipCase(g))
                return;

            // A system or transform field is read only while IsSetDataFieldValue is false; once
            // that flag is set, the current Value is drawn as it is.
            if (!SystemField.Equals(SystemFieldType.None) && IsSetDataFieldValue == false)
                SetValueFromField(GetSystemFieldValue(SystemField));
            // Runs after the system field, so when both fields are configured the transform
            // field's result is the one left in Value.
            if (!TransformField.Equals(string.Empty) && IsSetDataFieldValue == false)
                SetValueFromField(GetTransformFieldValue(TransformField));

            // In value-only mode, a control bound to no parameter, transform or system field draws
            // nothing, not even the error areas.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField) && SystemField == SystemFieldType.None)
                return;

            DrawInlineTextEdit(g, bDrawValueOnly);

            // The validation overlay also needs DoDrawing, while the required overlay below is
            // drawn whenever RequiredError is set.
            if (ValidationCheckError && DoDrawing)
            {
                DrawValidataionCheckErrorArea(g);
            }

            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }

            // Base drawing comes last, so whatever it paints lies over the text and the error
            // areas.
            base.UpdateView(g, bDrawValueOnly);
        }

		/// <summary>
		/// 인라인 텍스트박스 값만 그립니다.
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="bDrawValueOnly">값만 그리기</param>
		public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            if (!SystemField.Equals(SystemFieldType.None) && IsSetDataFieldValue == false)
                SetValueFromField(GetSystemFieldValue(SystemField));
            if (!TransformField.Equals(string.Empty) && IsSetDataFieldValue == false)
                SetValueFromField(GetTransformFieldValue(TransformField));
            // Unlike the system and transform fields, the script field is applied on every call
            // whatever IsSetDataFieldValue holds, and it is passed with both flags set to true.
            if (ScriptField.Equals(string.Empty) == false)
                SetValueFromField(GetScriptFieldValue(ScriptField), true, true);

            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField) && SystemField == SystemFieldType.None)
                return;

            // Only the required-error area is painted here; this method never redraws the text
            // itself.
            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }
        }

        /// <summary>
        /// 인라인 텍스트박스를 설계 화면에 그립니다.
        /// </summary>
        /// <param name="g">MillimeterGraphics</param>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            // Design view skips the field lookups and error overlays and draws the full body,
            // shape included, with the stored Value.
            DrawInlineTextEdit(g);
            base.UpdateDesignView(g);
        }

        /// <summary>
        /// 입력 안내 글씨를 그립니니다
        /// </summary>
        /// <param name="g"></param>
        /// <param name="textArea"></param>
        private void DrawInInputGuide(MillimeterGraphics g, Rectangle textArea)
		{
			DrawText(g, textArea, InputGuideText, Font, InputGuideColor, VerticalAlign, HorizontalAlign);
		}

		/// <summary>
		/// 인라인 텍스트박스를 그립니다.
		/// </summary>
		/// <param name="g">MillimeterGraphics</param>
		private void DrawInlineTextEdit(MillimeterGraphics g, bool bDrawValueOnly = false)
		{
			// The control rectangle uses the absolute page position, so a nested control draws at
			// its page coordinates.
			Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);

            if (bDrawValueOnly == false)
                DrawShape(g, controlArea);

            // Text is laid out inside the border-width and Margin insets, while the shape uses the
            // full control rectangle.
            Rectangle textArea = GetDrawArea(controlArea, BorderWidth, Margin);

            // The previous clip is kept here and restored by ResetClipRect at the end, so text and
            // guide cannot paint outside the control; every path through the method reaches that
            // restore.
            RectangleF clipRect = SetClipRect(g, controlArea);

            //특별히 다른 컨트롤 구조(Editor 컨트롤, Viewr 컨트롤 .. 글씨 그리기에 대한)와 차이가 있을 경우 그리기 옵션 정보를 설정해줌
            SetTextDrawInfo(textArea, Value, Font, ForeColor, VerticalAlign,
                            HorizontalAlign, LettersSpace, 0, true);

            GetHostControl();

            FormDocument formDocument = DocumentElementBase.GetFormDocument(this);
            bool bValueDraw = true;
            // A document flagged CaseOfExcludeControlValueDraw turns value drawing off, which
            // matters only in the ValueHideOnEditing branch below.
            if (formDocument != null && formDocument.CaseOfExcludeControlValueDraw == true)
            {
                bValueDraw = false;
            }

            // With ValueHideOnEditing set, the value text appears only in design mode or when the
            // document excludes value drawing; otherwise the parameterless DrawText always draws
            // it, using the settings passed to SetTextDrawInfo.
            if (ValueHideOnEditing)
			{
				if (IsDesignMode || (bValueDraw == false))
                    DrawText(g);
			}
			else
			{
                DrawText(g);
			}

           // The guide shows only while Value is null or empty. It uses the same text area, font
           // and alignment as the value, but in InputGuideColor.
           if (UseInputGuide && string.IsNullOrEmpty(Value))
            {
                DrawInInputGuide(g, textArea);
            }

			ResetClipRect(g, clipRect);
		}

        /// <summary>
        /// 증감 버튼 보이기
        /// </summary>
        [Category("Behavior"), Document.AttributeName("spin-button-visible")]
        [DisplayName("증감 버튼 보이기")]
        public bool SpinButtonVisible
        {
            get { return _spinButtonVisible; }
            set { _spinButtonVisible = value; }
        }

        /// <summary>
        /// 증감 버튼 증분 값
        /// </summary>
        [Category("Behavior"), Document.AttributeName("spin-button-increment")]
        [DisplayName("증감 버튼 증분 값")]
        public int SpinButtonIncrement
        {
            get { return _spinButtonIncrement; }
            set { _spinButtonIncrement = value; }
        }

        /// <summary>
        /// 글꼴 크기 자동 줄임
        /// </summary>
        [Document.AttributeName("auto-font")]
        [System.ComponentModel.Browsable(true), Category("Behavior")]
        [DisplayName("글꼴 크기 자동 줄임")]
        public bool AutoFont
        {
            get { return _autoFont; }
            set { _autoFont = value; }
        }

        /// <summary>
        /// 출력값으로 저장
        /// </summary>
        [Category("Behavior"), Document.AttributeName("value-as-display")]
        [DisplayName("출력 값으로 저장")]
        public bool ValueAsDisplay
        {
            get { return _valueAsDisplay; }
            set { _valueAsDisplay = value; }
        }

        /// <summary>
        /// 출력 양식
        /// </summary>
        [Category("Appearance"), Document.AttributeName("format")]
        [DisplayName("출력양식")]
        [TypeConverter(typeof(DataFormattingConverter))]
        [Editor(typeof(DataFormattingEditor), typeof(UITypeEditor))]
        public string Format
        {
            get
            {
                return _format;
            }

            set
            {
                // A non-empty format on an unformatted control switches FormattingType to Custom.
                // For example, Format "#,##0" with FormattingType None gives Custom, while an
                // empty string leaves FormattingType as it is.
                if (string.IsNullOrEmpty(value) == false && FormattingType == FormattingType.None)
                {
                    FormattingType = FormattingType.Custom;
                }

                _format = value;
            }
        }

        /// <summary>
        /// 숫자 형식
        /// </summary>
        [Category("Appearance"), Document.AttributeName("formatting-type")]
        [System.ComponentModel.Browsable(false)]
        public FormattingType FormattingType
        {
            get;
            set;
        }

        /// <summary>
        /// 국가 및 지역 설정
        /// </summary>
        [Category("Appearance"), Document.AttributeName("culture")]
        [System.ComponentModel.Browsable(false)]
        public string Culture
        {
            get
            {
                return _culture;
            }

            set
            {
                _culture = value;
            }
        }

        /// <summary>
        /// 숫자 값만 입력 할 수 있는 옵션
        /// </summary>
        [Category("Behavior"), Document.AttributeName("numbers-only")]
        [DisplayName("숫자만 입력")]
        public bool NumbersOnly
        {
            get { return _numbersOnly; }
            set { _numbersOnly = value; }
        }

        /// <summary>
        /// 입력 가이드 텍스트 사용 여부
        /// </summary>
        [Category("Behavior"), Document.AttributeName("use-input-guide"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("입력 가이드 사용")]
        public bool UseInputGuide
        {
            get { return _useInputGuide; }
            set { _useInputGuide = value; }
        }

        /// <summary>
        /// 입력 가이드 텍스트
        /// </summary>
        [Category("Behavior"), Document.AttributeName("input-guide-text"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("입력 가이드 텍스트")]
        public string InputGuideText
        {
            get { return _inputGuideText; }
            set { _inputGuideText = value; }
        }

        /// <summary>
        /// 입력 가이드 색상
        /// </summary>
        [Category("Behavior"), Document.AttributeName("input-guide-color"), Document.DynamicPropertyTarget(Document.DynamicPropertyTargetMode.Both)]
        [DisplayName("입력 가이드 색상")]

        public Color InputGuideColor
        {
            get { return _inputGuideColor; }
            set { _inputGuideColor = value; }
        }

    }
}
