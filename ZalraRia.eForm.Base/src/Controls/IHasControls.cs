/*
 * Exposes a control's child controls as a settable list.
 */
using System.Collections.Generic;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    public interface IHasControls
    {
        List<ControlBase> ControlList { get; set; }
    }
}
