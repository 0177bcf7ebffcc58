/*
 * Gives a control a numeric position in the input sequence.
 */
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base.Controls
{
    public interface IEasyInput
    {
        int InputControlOrder { get; set; }
    }
}
