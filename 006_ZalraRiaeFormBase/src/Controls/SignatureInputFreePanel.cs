// PENDING SKELETON: to be written for real
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Free pen drawing panel that takes tablet pen tips (see lib-status.md).
    /// </summary>
    public class SignatureInputFreePanel : UserControl
    {
        public void TipButtonDown(Point p)
        {
            throw new NotImplementedException();
        }

        public void TipButtonUp(Point p)
        {
            throw new NotImplementedException();
        }
    }
}
