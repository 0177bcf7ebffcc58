using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CLIP.eForm.Viewer;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Document;

namespace CLIP.eForm.Viewer.Tests
{
    /// <summary>
    /// The viewer as its start makes it, on the sample (or another document), with the mouse and
    /// keys sent the way the window's own handlers receive them.
    /// </summary>
    internal sealed class ViewerSession : IDisposable
    {
        public readonly ViewerForm Form = new ViewerForm();

        public ViewerSession(string path = null)
        {
            Program.InitializeAppVariables();
            Form.Host.OpenDocument(path ?? SampleFile("sample.xml"));
            Form.Show();
            Pump();
        }

        public ViewerHost Host
        {
            get { return Form.Host; }
        }

        public static string SampleFile(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "CLIP.eForm.Viewer", "sample", name)))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, "CLIP.eForm.Viewer", "sample", name);
        }

        public T Find<T>(string id) where T : ControlBase
        {
            return (T)Host.FormDocument.Form.FindControlById(id, null, false, true);
        }

        /// <summary>
        /// Shows the control's page and clicks the control at (dx, dy) tenths of a millimetre from
        /// its top left corner.
        /// </summary>
        public void Click(string id, int dx = 30, int dy = 30)
        {
            ControlBase control = Find<ControlBase>(id);
            Host.MovePage(Host.FormDocument.Form.GetPageIndexFromContainsControlPage(control));
            Mouse("Down Up Click", Unit.Decimillimeter2Pixel(new System.Drawing.Point(control.AbsoluteLocation.X + dx, control.AbsoluteLocation.Y + dy), Host.CurrentPageView.ZoomRate));
        }

        /// <summary>Sends the mouse events (Down, Move, Up, Click) at a pixel point of the page.</summary>
        public void Mouse(string events, System.Drawing.Point point)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            foreach (string name in events.Split(' '))
            {
                typeof(Control).GetMethod("OnMouse" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Host.CurrentPageView, new object[] { e });
            }
            Pump();
        }

        public void Keys(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Message msg = new Message();
                typeof(ViewerForm).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { msg, key });
                Pump();
            }
        }

        /// <summary>Types into the open text editor of the page.</summary>
        public void Type(string text)
        {
            Host.CurrentPageView.Controls.OfType<RichTextBox>().Single().Text = text;
        }

        /// <summary>Runs the action on the next open form of the type, as soon as it shows.</summary>
        public static void WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : System.Windows.Forms.Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form != null)
                {
                    timer.Dispose();
                    action(form);
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next file dialog with the file, or cancels it for null.</summary>
        public static void WhenFileDialogShown(string path)
        {
            WhenShown<System.Windows.Forms.Form>(dialog =>
            {
                Control[] controls = All(dialog).ToArray();
                if (path == null)
                {
                    controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                    return;
                }
                Label label = controls.OfType<Label>().First(l => l.Text == "File name:");
                controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = path;
                controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }, form => form.GetType().FullName.Contains("CommonDialog"));
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in All(control))
                {
                    yield return child;
                }
            }
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
            }
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
