/*
 * Names when dynamic properties are applied, and whether a control is unselected, selected or the
 * main selection.
 */
using System.Windows.Forms;
using ZalraRia.eForm.Base.ValueTypes;
using ZalraRia.eForm.Base.MMF;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base;

namespace ZalraRia.eForm.Base.Document
{
    public enum DynamicPropertyTargetMode
    {
        None,
        InitializeDocument,
        ControlValueChange,
        Both
    }

    public enum ControlSeletedMode
    {
        None,
        Selected,
        MainSelected
    }

}
