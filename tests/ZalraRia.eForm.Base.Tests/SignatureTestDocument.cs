using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Tests
{
    /// <summary>
    /// A one-page form document shown as the viewer shows it: loaded from the XML of the page's
    /// controls, its values initialised, its page view in a viewer host on a shown window. Mouse
    /// input reaches the page view through its own mouse handlers.
    /// </summary>
    internal sealed class SignatureTestDocument : System.IDisposable
    {
        public readonly FormDocument Document = new FormDocument();
        public readonly ViewerHost Host = new ViewerHost();
        private readonly Form _window = new Form();

        public SignatureTestDocument(string pageControlsXml)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(
                "<document id=\"T\" name=\"T\" version=\"1\"><global><fields/><connection name=\"\" connection-type=\"\"/></global>" +
                "<form size=\"{width=2100,height=2970}\" margin=\"{left=100,top=100,right=100,bottom=100}\">" +
                "<pagemanager><order><page id=\"P1\" page-type=\"Normal\" page-number=\"1\"/></order></pagemanager>" +
                "<background/><header height=\"0\"/><body><page id=\"P1\" index=\"1\" name=\"Page 1\" use-header=\"False\" use-footer=\"False\">" +
                pageControlsXml + "</page></body><footer height=\"0\"/></form></document>");
            Document.InitializeObject(xml.DocumentElement);
            Document.InitializeFormValues();
            Host.Dock = DockStyle.Fill;
            _window.Size = new Size(900, 900);
            _window.Controls.Add(Host);
            Document.InitializeView(Host, 1.0f, 1);
            _window.Show();
            Application.DoEvents();
        }

        public PageView PageView
        {
            get { return (PageView)Host.Controls[0]; }
        }

        public T Control<T>(string id) where T : ControlBase
        {
            return (T)Document.Form.FindControlById(id);
        }

        /// <summary>
        /// The pixel point of the page view at the given offset (in pixels) inside the control.
        /// </summary>
        public static Point At(ControlBase control, int x, int y)
        {
            Point origin = Unit.Decimillimeter2Pixel(control.AbsoluteLocation, 1.0);
            return new Point(origin.X + x, origin.Y + y);
        }

        public void Click(ControlBase control)
        {
            Point p = At(control, 5, 5);
            Mouse(PageView, "OnMouseDown", MouseButtons.Left, p);
            Mouse(PageView, "OnMouseUp", MouseButtons.Left, p);
            Mouse(PageView, "OnMouseClick", MouseButtons.Left, p);
            Application.DoEvents();
        }

        /// <summary>
        /// A pen stroke on the target (a page view or a panel): down, moves along the points, up.
        /// </summary>
        public static void Stroke(System.Windows.Forms.Control target, params Point[] points)
        {
            Mouse(target, "OnMouseDown", MouseButtons.Left, points[0]);
            foreach (Point p in points)
                Mouse(target, "OnMouseMove", MouseButtons.Left, p);
            Mouse(target, "OnMouseUp", MouseButtons.Left, points[points.Length - 1]);
        }

        public static void Mouse(System.Windows.Forms.Control target, string handler, MouseButtons button, Point p)
        {
            MethodInfo method = typeof(System.Windows.Forms.Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(target, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
        }

        public Bitmap Draw()
        {
            Bitmap bitmap = new Bitmap(PageView.Width, PageView.Height);
            PageView.DrawToBitmapCustom(bitmap, 96);
            return bitmap;
        }

        public XmlElement Save()
        {
            Document.Form.PageManager.InitializeOrderPage();
            return Document.ToXmlElement(new XmlDocument());
        }

        public void Dispose()
        {
            _window.Dispose();
        }

        internal class ViewerHost : Panel, IViewer
        {
            public readonly List<string> PopupEvents = new List<string>();
            public bool IsDrawMode { get { return false; } }
            public DrawingPen DrawingPen { get { return null; } }
            public void AddNewDrawingInfo(PageView pageView, DrawingInfo drawingInfo) { }
            public void PenRemoveEnable(bool enable) { }
            public void FocusId(string controlId) { }
            public void SignaturePopupEvent(string code, string value) { PopupEvents.Add("signature " + code); }
            public void FingerPrintScanerPopupEvent(string code, string value) { PopupEvents.Add("fingerprint " + code); }
        }
    }
}
