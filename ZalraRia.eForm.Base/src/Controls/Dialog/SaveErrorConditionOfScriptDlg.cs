using System.Collections.Generic;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    /// <summary>
    /// Editor of one script task of the save-error conditions: the script dialog of the dynamic
    /// values, run in the "SaveErrorCondition" mode. It offers the system fields and the functions
    /// a save condition script may call (SaveErrConditionDynamicChange: page-template checks and
    /// messages), and on OK writes the name, type="script" and the script into the task.
    /// </summary>
    public class SaveErrorConditionOfScriptDlg : DynamicValueByScriptConditionDlg
    {
        public SaveErrorConditionOfScriptDlg(XmlDocument xmlDoc, FormElement formElement, XmlElement xmlTask, ControlBase externalGroupControl, Dictionary<string, string> pageTemplateList)
            : base(xmlDoc, formElement, xmlTask, true, externalGroupControl, pageTemplateList)
        {
            RunningMode = "SaveErrorCondition";
            Text = "저장 오류 스크립트";
        }
    }
}
