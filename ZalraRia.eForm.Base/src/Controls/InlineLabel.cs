/*
 * Draws a single-line text label whose Value can come from a system field, a transform field or a
 * script field. UpdateView fills Value and then paints the box and text through DrawInlineLabel,
 * while UpdateViewValue only refreshes Value. The format-related properties implement
 * IDataFormatting, and assigning a non-empty Format also switches FormattingType from None to
 * Custom.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    public class InlineLabel : LabelBase, IDataFormatting
    {

        /// <summary>
        /// 자동 글씨 조정
        /// </summary>
        private bool _autoFont;

        private bool _valueAsDisplay = false;

        /// <summary>
        /// 출력양식
        /// </summary>
        private string _format = string.Empty;

        private TextRow _textRow = new TextRow();

        /// <summary>
        /// 생성자.
        /// </summary>
        public InlineLabel()
        {
        }

        /// <summary>
        /// 인라인 라벨 컨트롤을 출력해줍니다.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bDrawValueOnly"></param>
        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }

            // System and transform fields fill Value only while no data-field value has been set;
            // when both apply, the transform field is applied second.
            if (!SystemField.Equals(SystemFieldType.None) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetSystemFieldValue(SystemField), true, false);
            }
            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true, false);
            }
            // In a values-only redraw, a label bound to no parameter, transform or system field is
            // skipped because its text cannot have changed.
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField) && SystemField.Equals(SystemFieldType.None))
            {
                return;
            }
            DrawInlineLabel(g);
            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
            {
                return;
            }

            if (!SystemField.Equals(SystemFieldType.None) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetSystemFieldValue(SystemField), true, false);
            }
            if (!TransformField.Equals(string.Empty) && !IsSetDataFieldValue)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true, false);
            }
            // The script field is reapplied on every value update, even after a data-field value
            // has been set.
            if (!ScriptField.Equals(string.Empty))
            {
                SetValueFromField(GetScriptFieldValue(ScriptField), true, true);
            }
            if (bDrawValueOnly && string.IsNullOrEmpty(ParameterField) && string.IsNullOrEmpty(TransformField))
            {
                return;
            }
        }

        /// <summary>
        /// 인라인 라벨 컨트롤을 출력해줍니다.
        /// </summary>
        /// <param name="g"></param>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawInlineLabel(g);
            base.UpdateDesignView(g);
        }

        /// <summary>
        /// 인라인 라벨 컨트롤을 그립니다.
        /// </summary>
        /// <param name="g"></param>
        private void DrawInlineLabel(MillimeterGraphics g)
        {
            Rectangle controlArea = new Rectangle(AbsoluteLocation, Size);

            DrawShape(g, controlArea);

            // The box and its border are drawn even when Value is empty; only the text is skipped.
            if (string.IsNullOrEmpty(Value))
            {
                return;
            }

            Rectangle drawArea = GetDrawArea(controlArea, BorderWidth, Margin);
            // Text is laid out within the inner area but clipped to the full control area, so
            // glyphs may extend into the margin without spilling outside the control.
            RectangleF savedClip = SetClipRect(g, controlArea);
            SetTextDrawInfo(drawArea, Value, Font, ForeColor, VerticalAlign, HorizontalAlign, LettersSpace, 0, true);

            GetHostControl();
            FormDocument FormDocument = GetFormDocument(this);
            bool Dummy = true;
            if(FormDocument != null)
            {
                if(FormDocument.CaseOfExcludeControlValueDraw)
                {
                    Dummy = false;
                }
            }
            // As in the image control, a hidden-on-editing value is drawn only in design mode or
            // when the document excludes control values from drawing.
            if (ValueHideOnEditing)
            {
                if (IsDesignMode || Dummy == false) // DesignMode
                {
                    DrawText(g, false);
                }
            }
            else
            {
                DrawText(g, false);
            }

            ResetClipRect(g, savedClip);
        }

        #region 속성

        [Browsable(false)]
        public TextRow TextRow
        {
            get { return _textRow; }
            set { _textRow = value; }
        }

        /// <summary>
        /// 글꼴 크기 자동 줄임 여부를 설정합니다.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DisplayName("글꼴 크기 자동 줄임")]
        [AttributeName("auto-font")]
        public bool AutoFont
        {
            get { return _autoFont; }
            set { _autoFont = value; }
        }

        [Category("Behavior")]
        [DisplayName("출력 값으로 저장")]
        [AttributeName("value-as-display")]
        public bool ValueAsDisplay
        {
            get { return _valueAsDisplay; }
            set { _valueAsDisplay = value; }
        }
        #endregion

        #region IDataFormatting Members

        /// <summary>
        /// 포맷
        /// </summary>
        [Category("Appearance")]
        [DisplayName("출력양식")]
        [AttributeName("format")]
        [Editor(typeof(DataFormattingEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(DataFormattingConverter))]
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                // Setting any non-empty format upgrades FormattingType from None to Custom. An
                // explicitly chosen type is kept, and clearing the format leaves the type
                // unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    if (FormattingType == FormattingType.None)
                    {
                        FormattingType = FormattingType.Custom;
                    }
                }
                _format = value;
            }
        }

        [Category("Appearance")]
        [AttributeName("formatting-type")]
        [Browsable(false)]
        public FormattingType FormattingType { get; set; } = FormattingType.None;

        [Category("Appearance")]
        [AttributeName("culture")]
        [Browsable(false)]
        public string Culture { get; set; }

        #endregion
    }
}
