// PENDING SKELETON: to be written for real
using System;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Raw editor of a condition definition (see lib-status.md).
    /// </summary>
    public class ChangeControlsValueByConditionDlg : Form
    {
        public ChangeControlsValueByConditionDlg(string value)
        {
            throw new NotImplementedException();
        }

        public object Value { get { throw new NotImplementedException(); } }
    }
}
