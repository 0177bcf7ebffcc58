using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// <para>영문자, 숫자, 특수문자 및 한글 등을 문장 형태로 입력할 수 있는 다중 라인 입력 양식입니다.</para>
    /// <para>문서 작성 중 일반 텍스트 서식의 입력을 지원합니다.(줄 간격, 글자 자간, 굵게, 밑줄, 기울임꼴, 취소선, 검색 및 치환)</para>
    /// </summary>
    public class MultilineTextEdit : TextEditBase
    {
        private int _linesSpace;
        private bool _isWordBreak;
        private bool _autoFont;

        /// <summary>
        /// MultilineTextEdit Constructor
        /// </summary>
        public MultilineTextEdit()
        {
        }

        /// <summary>
        /// Runs the field sources first so the drawn text is current. A transform field is applied
        /// after a system field, so when both are set the transform result is the one shown.
        /// </summary>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g)) return;

            if (SystemField != SystemFieldType.None && !IsSetDataFieldValue)
            {
                SetValueFromField(GetSystemFieldValue(SystemField), true);
            }

            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true);
            }

            // In value-only passes, a control with no parameter, transform or system field has
            // nothing that could change, so it keeps its current drawing. The field values above
            // are still refreshed before this return.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField) && SystemField == SystemFieldType.None)
            {
                return;
            }

            DrawMultilineTextEdit(g);

            // The validation-error outline is drawn only when drawing is enabled. The
            // required-error outline below has no such check.
            if (ValidationCheckError && DoDrawing)
            {
                DrawValidataionCheckErrorArea(g);
            }

            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }

            base.UpdateView(g, bDrawValueOnly);
        }

        /// <summary>
        /// This is the value-only counterpart of UpdateView. It also applies the script field,
        /// after the system and transform fields, so a script result overrides both. It draws the
        /// required-error outline but never the control body.
        /// </summary>
        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g)) return;

            if (SystemField != SystemFieldType.None && !IsSetDataFieldValue)
            {
                SetValueFromField(GetSystemFieldValue(SystemField), true);
            }

            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true);
            }

            if (!ScriptField.Equals(string.Empty))
            {
                SetValueFromField(GetScriptFieldValue(ScriptField), true);
            }

            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField) && SystemField == SystemFieldType.None)
            {
                return;
            }

            if (RequiredError)
            {
                DrawRequiredErrorArea(g);
            }
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawMultilineTextEdit(g);
            base.UpdateDesignView(g);
        }

        /// <summary>
        /// MultilineTextEdit 컨트롤을 주어진 그래픽 객체에 그립니다.
        /// </summary>
        /// <param name="g">그리기를 출력할 그래픽 객체</param>
        private void DrawMultilineTextEdit(MillimeterGraphics g)
        {
            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);

            // 컨트롤 모양 그리기
            DrawShape(g, controlArea);

            Rectangle drawArea = GetDrawArea(controlArea, BorderWidth, Margin);
            // Clips to the whole control area with no border inset. The previous clip is restored
            // at the end of the method, so the text cannot spill into neighbouring controls.
            RectangleF prevClipRect = SetClipRect(g, controlArea, 0f);

            // Line spacing and letter spacing go to the shared text layout, which is what makes
            // this control multi-line. The PopupHelper passes zero for both. The layout starts a
            // row at '\r', so line breaks of "\n" alone (Mono's editor text) are drawn as "\r\n".
            SetTextDrawInfo(drawArea, Value.Replace("\r\n", "\n").Replace("\n", "\r\n"), Font, ForeColor, VerticalAlign, HorizontalAlign, LettersSpace, LinesSpace, _isWordBreak, WordBreakType);

            GetHostControl();
            // The document may be null. In that case the value is drawn as usual.
            FormDocument document = DocumentElementBase.GetFormDocument(this, false);

            bool drawValue = true;

            if (document != null && document.CaseOfExcludeControlValueDraw)
            {
                drawValue = false;
            }

            // With ValueHideOnEditing set, the value is painted only in design mode or when the
            // document excludes control values. Otherwise it is not painted here.
            if (ValueHideOnEditing)
            {
                if (IsDesignMode || !drawValue)
                {
                    DrawText(g, false);
                }
            }
            else
            {
                DrawText(g, false);
            }

            ResetClipRect(g, prevClipRect);
        }

        /// <summary>
        /// <para>행간을 설정하거나, 가져옵니다.</para>
        /// <para>단위 : Pixel</para>
        /// <para>기본값 : 0</para>
        /// </summary>
        [AttributeName("lines-space")]
        [DisplayName("행간")]
        [Category("Appearance")]
        public int LinesSpace
        {
            get 
            {
                return _linesSpace;
            }
            set
            {
                // Accepts only -9999 to 9999. Any other value shows a warning, and the previous
                // spacing is kept.
                if (value > -10000 && value < 10000)
                {
                    this._linesSpace = value;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.msg_warn_base_03, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// <para>단어 중간에서 줄이 잘리지 않도록 설정하거나, 가져옵니다.</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.WordBreakType.NoCharBreak : 단어 기준으로 줄이 설정됩니다.</para>
        /// <para>ZalraRia.eForm.Base.ValueTypes.WordBreakType.CharBreak : 단어 중간에서도 줄을 바꿉니다.</para>
        /// <para>기본값 : false</para>
        /// </summary>
        
        [DisplayName("단어 잘림 방지")]
        [AttributeName("word-break-type")]
        [Category("Behavior")]
        [TypeConverter(typeof(Base.ValueTypes.ValueTypesConverter))]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        public Base.ValueTypes.WordBreakType WordBreakType { set; get; }

        /// <summary>
        /// <para>줄바꿈 시 단어가 나뉘어 지지 않도록 설정하거나, 가져옵니다.</para>
        /// <para>기본값 : false</para>
        /// </summary>
        
        [DisplayName("자동 줄 바꿈 방지")]
        [AttributeName("word-break")]
        [Category("Behavior")]
        public bool WordBreak
        {
            set
            {
                _isWordBreak = value;
            }
            get
            {
                return _isWordBreak;
            }
        }

        /// <summary>
        /// <para>텍스트가 입력 영역의 높이를 넘어가지 않도록 글꼴 크기를 자동으로 줄입니다.</para>
        /// <para>기본값: false</para>
        /// </summary>
        [AttributeName("auto-font")]
        [DisplayName("글꼴 크기 자동 줄임")]
        [Category("Behavior")]
        [Browsable(true)]
        public bool AutoFont
        {
            set
            {
                _autoFont = value;
            }
            get
            {
                return _autoFont;
            }
        }
    }
}
