using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Document;

// The library's type caches (TypeFormattingUtility) are meant for one thread: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZalraRia.eForm.Base.Tests
{
    /// <summary>
    /// Loads a one-page form document from XML, shows it in a viewer host and draws or saves it,
    /// the way a viewer does (FormDocument.InitializeObject, InitializeFormValues, InitializeView).
    /// </summary>
    internal static class TextTestDocument
    {
        public const string FontAttributes = "font=\"{name=NanumGothic,size=10,style=Regular}\" fore-color=\"{a=255,r=0,g=0,b=0}\"";

        public static string Wrap(string controls)
        {
            return "<document id=\"T1\" name=\"test\"><global><fields>"
                + "<field-set field-type=\"data\"><field name=\"name\" value=\"\"/></field-set>"
                + "</fields><connection name=\"\" connection-type=\"\"/></global>"
                + "<form size=\"{width=2100,height=2970}\"><pagemanager><order><page id=\"P1\" page-type=\"Normal\" page-number=\"1\"/></order></pagemanager>"
                + "<background/><header height=\"0\"/><body><page id=\"P1\" index=\"1\" name=\"p\" page-type=\"Normal\">"
                + controls + "</page></body><footer height=\"0\"/></form></document>";
        }

        public static FormDocument Load(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            FormDocument doc = new FormDocument();
            doc.InitializeObject(xmlDoc.DocumentElement);
            doc.InitializeFormValues();
            return doc;
        }

        /// <summary>Shows the document's first page in a viewer host and returns its page view.</summary>
        public static PageView Show(FormDocument doc)
        {
            ViewerHost host = new ViewerHost { Size = new Size(900, 1200) };
            doc.InitializeView(host, 1.0f, 1);
            host.CreateControl();
            PageView pageView = (PageView)host.Controls[0];
            // Once its pages are shown a viewer marks them initialised: user entries count from then on.
            pageView.IsInitializePageView = true;
            return pageView;
        }

        public static Bitmap Draw(PageView pageView)
        {
            Bitmap bmp = new Bitmap(pageView.Width, pageView.Height);
            pageView.DrawToBitmapCustom(bmp, 96);
            return bmp;
        }

        public static string Save(FormDocument doc)
        {
            doc.Form.PageManager.InitializeOrderPage();
            return doc.ToXmlElement(new XmlDocument()).OuterXml;
        }

        private class ViewerHost : Panel, IViewer
        {
            private readonly DrawingPen _pen = new DrawingPen(Color.Black, 2);
            public bool IsDrawMode { get { return false; } }
            public DrawingPen DrawingPen { get { return _pen; } }
            public void AddNewDrawingInfo(PageView pageView, DrawingInfo drawingInfo) { }
            public void PenRemoveEnable(bool enable) { }
            public void FocusId(string controlId) { }
            public void SignaturePopupEvent(string code, string value) { }
            public void FingerPrintScanerPopupEvent(string code, string value) { }
        }
    }
}
