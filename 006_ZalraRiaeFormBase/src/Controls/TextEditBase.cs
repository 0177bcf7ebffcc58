// PENDING SKELETON: to be written for real
using System;
using System.Drawing;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Base of InlineTextEdit and MultilineTextEdit (see lib-status.md).
    /// </summary>
    public abstract class TextEditBase : EntryBase
    {
        public virtual string Value { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Font Font { get { throw new NotImplementedException(); } }

        public Color ForeColor { get { throw new NotImplementedException(); } }

        public HorizontalAlign HorizontalAlign { get { throw new NotImplementedException(); } }

        public VerticalAlign VerticalAlign { get { throw new NotImplementedException(); } }

        public int LettersSpace { get { throw new NotImplementedException(); } }

        public string ParameterField { get { throw new NotImplementedException(); } }

        public string TransformField { get { throw new NotImplementedException(); } }

        public string ScriptField { get { throw new NotImplementedException(); } }

        public SystemFieldType SystemField { get { throw new NotImplementedException(); } }

        public bool RequiredError { get { throw new NotImplementedException(); } }

        public bool ValidationCheckError { get { throw new NotImplementedException(); } }

        public bool DoDrawing { get { throw new NotImplementedException(); } }

        public virtual void SetValueFromField(string fieldValue, bool isBindField = true, bool isScriptField = false)
        {
            throw new NotImplementedException();
        }

        public void DrawShape(MillimeterGraphics g, Rectangle controlArea)
        {
            throw new NotImplementedException();
        }

        public void DrawRequiredErrorArea(MillimeterGraphics g)
        {
            throw new NotImplementedException();
        }

        public void DrawValidataionCheckErrorArea(MillimeterGraphics g)
        {
            throw new NotImplementedException();
        }

        public void SetFocusBreak(bool focusBreak)
        {
            throw new NotImplementedException();
        }

        public void ReleaseEditor()
        {
            throw new NotImplementedException();
        }

        public void TextEdit_MouseClick(object sender)
        {
            throw new NotImplementedException();
        }
    }
}
