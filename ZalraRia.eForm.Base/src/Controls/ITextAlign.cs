/*
 * Exposes a control's vertical and horizontal text alignment settings.
 */
using System.Windows.Forms;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    public interface ITextAlign
    {
        VerticalAlign VerticalAlign { get; set; }
        HorizontalAlign HorizontalAlign { get; set; }
    }
}
