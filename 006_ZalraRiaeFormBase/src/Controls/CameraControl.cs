// PENDING SKELETON: to be written for real
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Camera capture panel of the Camera and IdentityCardCamera controls (see lib-status.md).
    /// </summary>
    public class CameraControl : UserControl
    {
        public event EventHandler OnOk;

        public event EventHandler OnCancel;

        public event EventHandler OnImageDelete;

        public Image ResultImage { get { throw new NotImplementedException(); } }

        public void ExitCamera()
        {
            throw new NotImplementedException();
        }
    }
}
