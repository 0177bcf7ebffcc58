using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Tests
{
    /// <summary>
    /// Loads a one-page form document from the XML of the page's controls, shows it in a viewer
    /// host as the viewer does, draws the page into a bitmap and writes the document back.
    /// </summary>
    internal static class TableTestDocument
    {
        public static FormDocument Load(string pageControlsXml)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(
                "<document id=\"T\" name=\"T\" version=\"1\"><global><fields/><connection name=\"\" connection-type=\"\"/></global>" +
                "<form size=\"{width=2100,height=2970}\" margin=\"{left=100,top=100,right=100,bottom=100}\">" +
                "<pagemanager><order><page id=\"P1\" page-type=\"Normal\" page-number=\"1\"/></order></pagemanager>" +
                "<background/><header height=\"0\"/><body><page id=\"P1\" index=\"1\" name=\"Page 1\" use-header=\"False\" use-footer=\"False\">" +
                pageControlsXml + "</page></body><footer height=\"0\"/></form></document>");
            FormDocument document = new FormDocument();
            document.InitializeObject(xml.DocumentElement);
            return document;
        }

        public static Bitmap Draw(FormDocument document)
        {
            ViewerHost host = new ViewerHost();
            document.InitializeView(host, 1.0f, 1);
            PageView pageView = (PageView)host.Controls[0];
            Bitmap bitmap = new Bitmap(pageView.Width, pageView.Height);
            pageView.DrawToBitmapCustom(bitmap, 96);
            return bitmap;
        }

        public static XmlElement Save(FormDocument document)
        {
            document.Form.PageManager.InitializeOrderPage();
            return document.ToXmlElement(new XmlDocument());
        }

        private class ViewerHost : Panel, IViewer
        {
            public bool IsDrawMode { get { return false; } }
            public DrawingPen DrawingPen { get { return null; } }
            public void AddNewDrawingInfo(PageView pageView, DrawingInfo drawingInfo) { }
            public void PenRemoveEnable(bool enable) { }
            public void FocusId(string controlId) { }
            public void SignaturePopupEvent(string code, string value) { }
            public void FingerPrintScanerPopupEvent(string code, string value) { }
        }
    }
}
