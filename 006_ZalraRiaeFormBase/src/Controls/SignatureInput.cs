// PENDING SKELETON: to be written for real
using System;
using System.Drawing;
using System.Xml;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Signature control of a form (see lib-status.md).
    /// </summary>
    public class SignatureInput : ImageBase
    {
        public int InputControlOrder { get { throw new NotImplementedException(); } }

        public bool UsePopup { get { throw new NotImplementedException(); } }

        public int PopupExpandRate { get { throw new NotImplementedException(); } }

        public Point PopupManualLocation { get { throw new NotImplementedException(); } }

        public Point SignatureLocation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Size SignatureSize { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public SignatureNavigatorControl SignatureNavigatorControl { set { throw new NotImplementedException(); } }

        public ISignatureInputPanel GetOnPageSignaturePanel()
        {
            throw new NotImplementedException();
        }

        public void InitOnPageSignaturePanel(PageViewBase pageView)
        {
            throw new NotImplementedException();
        }

        public void OnOkPageSignaturePanel(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        public void SetSignatureLocation(Point oldLocation, Point newLocation)
        {
            throw new NotImplementedException();
        }

        public void SetSignatureSize(Size oldSize, Size newSize)
        {
            throw new NotImplementedException();
        }

        public void SignatureInputControl_OnResign()
        {
            throw new NotImplementedException();
        }

        public void SignatureInputControl_OnDelete()
        {
            throw new NotImplementedException();
        }

        public void SignatureInputControl_OnOk()
        {
            throw new NotImplementedException();
        }

        public void SignatureInputControl_OnCancel()
        {
            throw new NotImplementedException();
        }
    }
}
