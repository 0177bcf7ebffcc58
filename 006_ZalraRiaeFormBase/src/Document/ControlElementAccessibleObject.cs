// PENDING SKELETON: to be written for real
using System;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Document
{
    /// <summary>
    /// Accessibility object of a drawn control (see lib-status.md).
    /// </summary>
    public class ControlElementAccessibleObject : AccessibleObject
    {
        public ControlElementAccessibleObject(ControlBase control)
        {
            throw new NotImplementedException();
        }
    }
}
