using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Tests
{
    /// <summary>
    /// Loads a one-page document with the given controls and shows it as the viewer does: the
    /// document is read from XML, its values set, and its page view put on a host window.
    /// </summary>
    internal class BarcodeTestDocument : Panel, IViewer
    {
        public readonly Form Window = new Form { Width = 900, Height = 1100 };

        public BarcodeTestDocument(string controlsXml)
        {
            var xml = new XmlDocument();
            xml.LoadXml("<document><global><fields/><connection name=\"\" connection-type=\"\"/></global>"
                + "<form size=\"{width=2100,height=2970}\"><background/><header height=\"0\"/><body>"
                + "<page id=\"P1\" index=\"1\" use-header=\"False\" use-footer=\"False\">" + controlsXml + "</page>"
                + "</body><footer height=\"0\"/></form></document>");
            Document = new FormDocument();
            Document.InitializeObject(xml.DocumentElement);
            Document.InitializeFormValues();
            Dock = DockStyle.Fill;
            Window.Controls.Add(this);
            Document.InitializeView(this, 1.0f, 1);
        }

        public FormDocument Document { get; private set; }

        public PageView PageView { get { return (PageView)Controls[0]; } }

        public ControlBase Control(string id) { return Document.Form.Body.PageList[0].ControlList.Find(c => c.Id == id); }

        /// <summary>The page drawn at 96 dpi, cut to the control's rectangle.</summary>
        public Bitmap DrawControl(string id)
        {
            using (var page = new Bitmap(PageView.Width, PageView.Height))
            {
                PageView.DrawToBitmapCustom(page, 96);
                ControlBase control = Control(id);
                return page.Clone(Unit.Decimillimeter2Pixel(new Rectangle(control.AbsoluteLocation, control.Size)), page.PixelFormat);
            }
        }

        public bool IsDrawMode { get { return false; } }
        public DrawingPen DrawingPen { get; } = new DrawingPen(Color.Black, 2);
        public void AddNewDrawingInfo(PageView pageView, DrawingInfo drawingInfo) { }
        public void PenRemoveEnable(bool enable) { }
        public void FocusId(string controlId) { }
        public void SignaturePopupEvent(string code, string value) { }
        public void FingerPrintScanerPopupEvent(string code, string value) { }
    }
}
