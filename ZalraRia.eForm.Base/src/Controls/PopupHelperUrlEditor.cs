using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZalraRia.eForm.Base.Controls.Dialog;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Property-grid editor of a pop-up, service or media URL: opens PopupHelperUrlDlg, where the
    /// URL is a text (or file) or a parameter or transform field of the control's form.
    /// </summary>
    public class PopupHelperUrlEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Returns the dialog's URL on OK; on cancel, or without an editor service, the value it
        /// was given.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;
            if (context != null && context.Instance != null && provider != null)
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            ControlBase control = context == null ? null : context.Instance as ControlBase;
            if (edSvc != null && control != null)
            {
                // The grid shows a clone; its form is found through the original.
                control = (control.OriginObject as ControlBase) ?? control;
                PopupHelperUrlDlg dlg = new PopupHelperUrlDlg(ControlBase.GetForm(control), (string)value ?? string.Empty);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.PopupHelperUrl;
                }
            }
            return value;
        }
    }
}
