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
    /// Property-grid editor of the data a pop-up or drop-down service posts ("id=value" entries
    /// joined by |+@&amp;+|): opens PopupHelperPostDataInformationDlg.
    /// </summary>
    public class PopupHelperPostDataInformationEditor : UITypeEditor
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
        /// Returns the dialog's post data on OK; on cancel, or without an editor service, the
        /// value it was given.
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
                PopupHelperPostDataInformationDlg dlg = new PopupHelperPostDataInformationDlg(ControlBase.GetForm(control), (string)value ?? string.Empty);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.PostDataInformation;
                }
            }
            return value;
        }
    }
}
