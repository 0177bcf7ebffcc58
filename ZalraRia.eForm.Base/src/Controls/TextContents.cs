/*
 * Draws a bordered text control whose value may come from system, transform or script fields, and
 * keeps the layout settings (word break, auto font, line spacing) that drawing uses. The update
 * methods fill the value from those fields first, then either return early or go on to
 * DrawTextContents and the base class. DrawTextContents draws the shape, sets a clip region,
 * passes the text settings to SetTextDrawInfo, draws the text only when the hide rule allows it,
 * and then restores the clip. SelectedInfo pairs a minimum and a maximum point.
 */
using System;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using System.Drawing.Design;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.Properties;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Stores the two points exactly as passed in; the constructor does not reorder them.
    /// </summary>
    public class SelectedInfo
    {
        Point _max;
        Point _min;
        public Point Max { get { return _max; }  set { _max = value; } }
        public Point Min { get { return _min; }  set { _min = value; } }
        public SelectedInfo(Point min, Point max) { _min = min; _max = max; }
    }

    public class TextContents: LabelBase
    {
        bool _truncatePrevention = false;
        bool _isWordBreak = false;
        bool _autoFont = false;

        int _linesSpace = 0;

        public TextContents() { }
        
        [Browsable(false)]
        public bool TruncatePrevention
        {
            get { return _truncatePrevention; }
            set { _truncatePrevention = value; }
        }

        /// <summary>
        /// Passed to SetTextDrawInfo together with WordBreak.
        /// </summary>
        [AttributeName("word-break-type")]
        [Category("Behavior")]
        [DisplayName("단어 잘림 방지")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [TypeConverter(typeof(ValueTypes.ValueTypesConverter))]
        public WordBreakType WordBreakType
        {
            get;
            set;
        }

        [AttributeName("word-break")]
        [Category("Behavior")]
        [DisplayName("자동 줄 바꿈 방지")]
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
        
        [AttributeName("auto-font")]
        [Browsable(true)]
        [Category("Behavior")]
        [DisplayName("글꼴 크기 자동 줄임")]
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
        
        [Category("Appearance")]
        [AttributeName("lines-space")]
        [DisplayName("행간")]
        public int LinesSpace
        {
            set
            {
                // Both bounds are exclusive, so -9999 through 9999 are accepted; 10000 shows the
                // warning and keeps the old spacing.
                if (value > -10000 && value < 10000)
                {
                    _linesSpace = value;
                }
                else
                {
                    MessageBox.Show(Resources.msg_warn_base_03, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            get { return _linesSpace; }
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g) == true)
            {
                return;
            }

            // System and transform values are applied only while no data field value is set; when
            // both fields are set, the transform value is applied second.
            if (SystemField.Equals(SystemFieldType.None) == false && IsSetDataFieldValue == false)
            {
                SetValueFromField(GetSystemFieldValue(SystemField), true);
            }

            if (TransformField.Equals(string.Empty) == false && IsSetDataFieldValue == false)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true);
            }

            // In value-only drawing, a control with no parameter, transform or system source
            // returns here and draws nothing.
            if (bDrawValueOnly == true && string.IsNullOrEmpty(ParameterField) == true && string.IsNullOrEmpty(TransformField) == true && SystemField == SystemFieldType.None)
            {
                return;
            }

            DrawTextContents(g);
            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g) == true)
            {
                return;
            }
            
            // The same field order as UpdateView.
            if (SystemField.Equals(SystemFieldType.None) == false && IsSetDataFieldValue == false)
            {
                SetValueFromField(GetSystemFieldValue(SystemField), true);
            }

            if (TransformField.Equals(string.Empty) == false && IsSetDataFieldValue == false)
            {
                SetValueFromField(GetTransformFieldValue(TransformField), true);
            }

            // The script value is applied whether or not a data field value is set, and it is
            // applied after the system and transform values.
            if (ScriptField.Equals(string.Empty) == false)
            {
                SetValueFromField(GetScriptFieldValue(ScriptField), true, true);
            }

            if (bDrawValueOnly == true && string.IsNullOrEmpty(ParameterField) == true && string.IsNullOrEmpty(TransformField) == true && SystemField == SystemFieldType.None)
            {
                return;
            }
            
            // The base is always called with false, whatever bDrawValueOnly was.
            base.UpdateViewValue(g, false);
        }

        /// <summary>
        /// Design view always draws, with no skip check and no field lookup.
        /// </summary>
        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawTextContents(g);
            base.UpdateDesignView(g);
        }

        void DrawTextContents(MillimeterGraphics g)
        {
            Rectangle rect = new Rectangle(AbsoluteLocation, Size);
            // The shape is drawn before the empty check, so a control with no value still shows
            // its shape.
            DrawShape(g, rect);

            if (string.IsNullOrEmpty(Value) == true)
            {
                return;
            }

            // The text area is the control rectangle inset by the border width and the margin.
            Rectangle textBoundary = GetDrawArea(rect, BorderWidth, Margin);
            
            // Keeps the previous clip so ResetClipRect can restore it; the early return above
            // comes before this, so it needs no restore.
            RectangleF clipRect = SetClipRect(g, rect);

            SetTextDrawInfo(textBoundary, Value, Font, ForeColor, VerticalAlign, HorizontalAlign, LettersSpace, LinesSpace, _isWordBreak, WordBreakType);
            
            var ctrl = GetHostControl();
           
            var doc = Document.DocumentElementBase.GetFormDocument(this, false);

            bool isEnabledDraw = true;
            // A document that excludes control value drawing disables drawing here, and that case
            // is the one that lets hidden values draw below.
            if (doc != null && doc.CaseOfExcludeControlValueDraw == true)
            {
                isEnabledDraw = false;
            }

            // With ValueHideOnEditing, the text is drawn only in design mode or when the document
            // excludes value drawing; otherwise it is always drawn.
            if (ValueHideOnEditing == true)
            {
                if (IsDesignMode == true || isEnabledDraw == false)
                {
                    DrawText(g);
                }
            }
            else
            {
                DrawText(g);   
            }      
            
            ResetClipRect(g, clipRect);
        }
    }
}
