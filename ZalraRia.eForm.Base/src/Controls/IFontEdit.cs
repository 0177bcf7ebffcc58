/*
 * Exposes a control's font and text color for editing.
 */
using System.Drawing;

namespace ZalraRia.eForm.Base.Controls
{
    public interface IFontEdit
    {
        Font Font { get; set; }
        Color ForeColor { get; set; }
    }
}
