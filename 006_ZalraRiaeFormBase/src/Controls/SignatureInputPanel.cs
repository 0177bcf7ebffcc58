// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Pen signature drawing panel (see lib-status.md).
    /// </summary>
    public class SignatureInputPanel : UserControl, ISignatureInputPanel
    {
        public event EventHandler OnDrowing;

        public Image ResultImage { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public List<GraphicsPath> ListDrawingGrInfo { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool VisibleRedLine { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool InitSignatureImage { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public VerticalAlign VerticalAlign { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public HorizontalAlign HorizontalAlign { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool UsePopup { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public PenDashStyle PopupBorderDashStyle { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Color PopupBorderColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public float PopupBorderWidth { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Color PopupBackgroundColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool PopupTextVisible { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Font PopupTextFont { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Color PopupTextForeColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public HorizontalAlign PopupTextHorizontalAlign { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public VerticalAlign PopupTextVerticalAlign { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Padding PopupTextMargin { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool UseExistingSettingPopupText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Size SignatureInputSize { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Rectangle SignatureInputBlankArea { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public int PopupExpandRate { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public int SignPenWidth { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public SignatureInputTextSplitLineAttribute PopupTextSplitLine { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public float ZoomRate { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Image InitImage { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool IsSignDone { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public Image CreditcardImage { get { throw new NotImplementedException(); } }

        public void SyncCreditcardImage(Image img = null)
        {
            throw new NotImplementedException();
        }

        public void SyncSignImage(Image img = null)
        {
            throw new NotImplementedException();
        }

        public void InvokeOnMouseDown(MouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void InvokeOnMouseUp(MouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void InvokeOnMouseMove(MouseEventArgs e)
        {
            throw new NotImplementedException();
        }

        public Control GetOwner()
        {
            throw new NotImplementedException();
        }

        public void InitializeDraw()
        {
            throw new NotImplementedException();
        }

        public void SignatureImageRender(Image img)
        {
            throw new NotImplementedException();
        }

        public void RunRedLineTimer(bool run)
        {
            throw new NotImplementedException();
        }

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
