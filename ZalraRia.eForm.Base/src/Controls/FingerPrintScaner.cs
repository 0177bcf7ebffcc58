using System;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 지문 입력 컨트롤. Its value is the fingerprint image as base64, drawn to fit the control.
    /// The scanner is a device of the host program: a click in the viewer hands the control's id
    /// and value to the host (IViewer.FingerPrintScanerPopupEvent), which scans, or picks an image
    /// file, and gives the image back through ImportImageFile.
    /// </summary>
    public class FingerPrintScaner : ImageBase
    {
        public FingerPrintScaner()
        {
        }

        public override void UpdateView(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            if (bDrawValueOnly && String.IsNullOrEmpty(ParameterField) && String.IsNullOrEmpty(TransformField))
                return;

            DrawFittedImageControl(g, GetDrawArea(new Rectangle(AbsoluteLocation, Size), BorderWidth, Margin));

            if (RequiredError)
                DrawRequiredErrorArea(g);

            base.UpdateView(g, bDrawValueOnly);
        }

        public override void UpdateViewValue(MillimeterGraphics g, bool bDrawValueOnly = false)
        {
            if (IsUpdateSkipCase(g))
                return;

            if (bDrawValueOnly && String.IsNullOrEmpty(ParameterField) && String.IsNullOrEmpty(TransformField))
                return;

            if (RequiredError)
                DrawRequiredErrorArea(g);
        }

        public override void UpdateDesignView(MillimeterGraphics g)
        {
            DrawFittedImageControl(g, GetDrawArea(new Rectangle(AbsoluteLocation, Size), BorderWidth, Margin));
            base.UpdateDesignView(g);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (IsDesignMode || !Visible || !Enable)
                return;

            PageViewBase pageView = GetHostControl() as PageViewBase;
            if (pageView == null)
                return;

            pageView.SetFocusByControl(this);
            if (CheckForParentEnable())
                return;

            IViewer viewer = pageView.Parent as IViewer;
            if (viewer != null)
                viewer.FingerPrintScanerPopupEvent(Id, Value);
        }

        /// <summary>
        /// Takes the image file (a scan or a picked file) as the value, as a user entry.
        /// </summary>
        public void ImportImageFile(string fileName)
        {
            using (Image image = Image.FromFile(fileName))
                SetImageValue(image, image.RawFormat);

            Control host = GetHostControl();
            if (host != null)
                host.Invalidate(true);
        }
    }
}
