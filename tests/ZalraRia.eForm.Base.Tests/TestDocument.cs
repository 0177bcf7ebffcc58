using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Document;

// The library's type caches (TypeFormattingUtility) are meant for one thread: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZalraRia.eForm.Base.Tests
{
    /// <summary>
    /// A form document shown as the viewer shows it: loaded from XML (FormDocument.InitializeObject,
    /// InitializeFormValues), its page views put on the viewer's host in a window (InitializeView),
    /// drawn into a bitmap and written back (ToXmlElement). Mouse input reaches a page view through
    /// its own mouse handlers.
    /// </summary>
    internal sealed class TestDocument : System.IDisposable
    {
        public const string FontAttributes = "font=\"{name=NanumGothic,size=10,style=Regular}\" fore-color=\"{a=255,r=0,g=0,b=0}\"";

        public readonly FormDocument Document;
        public readonly CLIP.eForm.Viewer.ViewerHost Host = new CLIP.eForm.Viewer.ViewerHost { Dock = DockStyle.Fill };
        public readonly Form Window = new Form { Size = new Size(900, 1100) };

        /// <summary>A one-page document of the page's controls, on a page with the given margins.</summary>
        public TestDocument(string pageControlsXml, int margin = 0)
            : this(Load(Wrap(pageControlsXml, margin)))
        {
        }

        public TestDocument(FormDocument document)
        {
            Document = document;
            Window.Controls.Add(Host);
            document.InitializeView(Host, 1.0f, 1);
            // Once its pages are shown a viewer marks them initialised: user entries count from then on.
            PageView.IsInitializePageView = true;
        }

        public static string Wrap(string pageControlsXml, int margin = 0)
        {
            return "<document id=\"T\" name=\"T\" version=\"1\"><global><fields>"
                + "<field-set field-type=\"data\"><field name=\"name\" value=\"\"/></field-set>"
                + "</fields><connection name=\"\" connection-type=\"\"/></global>"
                + "<form size=\"{width=2100,height=2970}\" margin=\"{left=" + margin + ",top=" + margin + ",right=" + margin + ",bottom=" + margin + "}\">"
                + "<pagemanager><order><page id=\"P1\" page-type=\"Normal\" page-number=\"1\"/></order></pagemanager>"
                + "<background/><header height=\"0\"/><body><page id=\"P1\" index=\"1\" name=\"Page 1\" use-header=\"False\" use-footer=\"False\">"
                + pageControlsXml + "</page></body><footer height=\"0\"/></form></document>";
        }

        public static FormDocument Load(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            FormDocument document = new FormDocument();
            document.InitializeObject(xmlDoc.DocumentElement);
            document.InitializeFormValues();
            return document;
        }

        public static XmlElement Save(FormDocument document)
        {
            document.Form.PageManager.InitializeOrderPage();
            return document.ToXmlElement(new XmlDocument());
        }

        /// <summary>The view of the first page.</summary>
        public PageView PageView
        {
            get { return (PageView)Host.Controls[0]; }
        }

        public T Control<T>(string id) where T : ControlBase
        {
            return (T)Document.Form.FindControlById(id);
        }

        /// <summary>Shows the window, for input that needs the controls on screen.</summary>
        public TestDocument Show()
        {
            Window.Show();
            Application.DoEvents();
            return this;
        }

        /// <summary>The page drawn at 96 dpi.</summary>
        public static Bitmap Draw(PageView pageView)
        {
            Bitmap bitmap = new Bitmap(pageView.Width, pageView.Height);
            pageView.DrawToBitmapCustom(bitmap, 96);
            return bitmap;
        }

        public Bitmap Draw()
        {
            return Draw(PageView);
        }

        /// <summary>The page drawn at 96 dpi, cut to the control's rectangle.</summary>
        public Bitmap DrawControl(string id)
        {
            using (Bitmap page = Draw())
            {
                ControlBase control = Control<ControlBase>(id);
                return page.Clone(Unit.Decimillimeter2Pixel(new Rectangle(control.AbsoluteLocation, control.Size)), page.PixelFormat);
            }
        }

        public XmlElement Save()
        {
            return Save(Document);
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
            Mouse(PageView, "OnMouseDown", p);
            Mouse(PageView, "OnMouseUp", p);
            Mouse(PageView, "OnMouseClick", p);
            Application.DoEvents();
        }

        /// <summary>
        /// A pen stroke on the target (a page view or a panel): down, moves along the points, up.
        /// </summary>
        public static void Stroke(System.Windows.Forms.Control target, params Point[] points)
        {
            Mouse(target, "OnMouseDown", points[0]);
            foreach (Point p in points)
                Mouse(target, "OnMouseMove", p);
            Mouse(target, "OnMouseUp", points[points.Length - 1]);
        }

        /// <summary>A left-button mouse event sent to the target's own handler (OnMouseDown, ...).</summary>
        public static void Mouse(System.Windows.Forms.Control target, string handler, Point p)
        {
            MethodInfo method = typeof(System.Windows.Forms.Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        public void Dispose()
        {
            Window.Dispose();
        }
    }
}
