using System.Windows.Forms;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// editor에 노출되는 textbox editor를 release시킴.
    /// </summary>
    public interface IEditingTextDesign
    {
        /// <summary>
        /// Releases the text editor the designer is showing.
        /// </summary>
        void ReleaseEditor();

        void SetFocusBreak(bool isfocusBreak);
    }
}
