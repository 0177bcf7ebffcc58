// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    /// <summary>
    /// Editor of a script save-error condition (see lib-status.md).
    /// </summary>
    public class SaveErrorConditionOfScriptDlg : Form
    {
        public SaveErrorConditionOfScriptDlg(XmlDocument xmlDoc, FormElement formElement, XmlElement xmlTask, ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
        {
            throw new NotImplementedException();
        }
    }
}
