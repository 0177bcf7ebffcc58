/*
 * Is set up from a form document and an optional section, or from an external group. It then shows
 * a custom dialog over an owner control and confirms or cancels its signature control.
 */
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base
{
    public interface ICustomDialogUtility
    {
        void InitializeCustomDialogUtility(FormDocument formDoc, SectionElementBase section = null);

        void InitializeCustomDialogUtility(ExternalGroup externalGroup);

        void ShowCustomDialog(CustomDialog customDialogElement, Control owerControl);

        bool OkSignControl();

        void CancelSignControl();
    }
}
