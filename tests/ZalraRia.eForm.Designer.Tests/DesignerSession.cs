using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Designer;

namespace ZalraRia.eForm.Designer.Tests
{
    /// <summary>
    /// The designer as its start makes it, on a template, with the mouse and keys sent the way the
    /// canvas's own handlers receive them. Points are in tenths of a millimetre on the page.
    /// </summary>
    internal sealed class DesignerSession : IDisposable
    {
        public readonly DesignerForm Form = new DesignerForm();

        public DesignerSession(string templateXml = null)
        {
            Program.InitializeAppVariables();
            if (templateXml == null)
            {
                Form.NewTemplate();
            }
            else
            {
                string path = TempFile(".xml");
                File.WriteAllText(path, templateXml);
                Form.OpenTemplate(path);
            }
            Form.Show();
            Pump();
        }

        public PageDesign Page
        {
            get { return Form.PageDesign; }
        }

        public FormElement Template
        {
            get { return Form.Document.Form; }
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "designer-" + Guid.NewGuid() + extension);
        }

        public T Find<T>(string id) where T : ControlBase
        {
            return (T)Template.FindControlById(id, null, true, true);
        }

        /// <summary>The point (dx, dy) inside the control.</summary>
        public Point At(string id, int dx = 30, int dy = 30)
        {
            ControlBase control = Find<ControlBase>(id);
            return new Point(control.AbsoluteLocation.X + dx, control.AbsoluteLocation.Y + dy);
        }

        /// <summary>Chooses the control type in the toolbox list.</summary>
        public void Toolbox(string controlType)
        {
            ListBox toolbox = (ListBox)typeof(DesignerForm).GetField("_toolbox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            toolbox.SelectedItem = controlType;
            Pump();
        }

        /// <summary>The item of the window's tool strips (or of their drop-downs) by its text.</summary>
        public ToolStripItem Item(string text)
        {
            return AllControls(Form).OfType<ToolStrip>().SelectMany(strip => Items(strip.Items)).First(i => i.Text == text);
        }

        /// <summary>Clicks that item.</summary>
        public void Button(string text)
        {
            Item(text).PerformClick();
            Pump();
        }

        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                {
                    foreach (ToolStripItem child in Items(dropDown.DropDownItems))
                    {
                        yield return child;
                    }
                }
            }
        }

        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in AllControls(control))
                {
                    yield return child;
                }
            }
        }

        /// <summary>Drags the data over the page point and drops it there; the effect the page allowed.</summary>
        public DragDropEffects Drop(object data, Point point, bool isDropped = true)
        {
            Point screen = Page.PointToScreen(Unit.Decimillimeter2Pixel(point, Page.ZoomRate));
            DragEventArgs e = new DragEventArgs(new DataObject(data), 0, screen.X, screen.Y, DragDropEffects.Link, DragDropEffects.None);
            typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Page, new object[] { e });
            if (isDropped && e.Effect != DragDropEffects.None)
            {
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Page, new object[] { e });
            }
            Pump();
            return e.Effect;
        }

        /// <summary>Sends the mouse events (Down, Move, Up, Click) at a page point.</summary>
        public void Mouse(string events, Point point, MouseButtons button = MouseButtons.Left)
        {
            Point pixel = Unit.Decimillimeter2Pixel(point, Page.ZoomRate);
            foreach (string name in events.Split(' '))
            {
                MouseEventArgs e = new MouseEventArgs(name == "Move" && button == MouseButtons.None ? MouseButtons.None : button, 1, pixel.X, pixel.Y, 0);
                typeof(Control).GetMethod("OnMouse" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Page, new object[] { e });
            }
            Pump();
        }

        public void Click(Point point, MouseButtons button = MouseButtons.Left)
        {
            Mouse("Down Up Click", point, button);
        }

        /// <summary>Presses at from, moves out of the dead zone and on to to, and lets go.</summary>
        public void Drag(Point from, Point to)
        {
            Mouse("Move", from, MouseButtons.None);
            Mouse("Down", from);
            Mouse("Move", new Point(from.X + (to.X - from.X) / 2, from.Y + (to.Y - from.Y) / 2));
            Mouse("Move Up", to);
        }

        /// <summary>A rubber band from from to to selects the controls wholly inside it.</summary>
        public void SelectArea(Point from, Point to)
        {
            Mouse("Down", from);
            Mouse("Move", new Point(from.X + 10, from.Y + 10));
            Mouse("Move Up", to);
        }

        public void Keys(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Message msg = new Message();
                typeof(PageDesign).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Page, new object[] { msg, key });
                Pump();
            }
        }

        /// <summary>Presses the keys on the focused control as the message loop hands them on (dialog keys too).</summary>
        public void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Control focused = AllControls(Form).First(control => control.Focused);
                Message msg = Message.Create(focused.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
                focused.PreProcessMessage(ref msg);
                Pump();
            }
        }

        /// <summary>Right-clicks the page there and clicks the item of the canvas's menu.</summary>
        public void ContextMenu(Point point, string item)
        {
            Click(point, MouseButtons.Right);
            ((ToolStripItem)typeof(PageDesign).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page)).PerformClick();
            Pump();
        }

        /// <summary>Fills the next input dialog with the values and confirms it, or cancels it.</summary>
        public static void Answer(params string[] values)
        {
            Dialogs(When<InputDialog>(dialog =>
            {
                TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
                for (int i = 0; i < values.Length; i++)
                {
                    boxes[i].Text = values[i];
                }
                dialog.DialogResult = values.Length == 0 ? DialogResult.Cancel : DialogResult.OK;
            }));
        }

        /// <summary>
        /// Drives the modal dialogs that come up: each step is offered the top dialog on a timer
        /// tick and runs, posted to it, once it is the dialog the step waits for. A step that
        /// waits 20 s closes the dialogs, so that the test fails instead of hanging.
        /// </summary>
        public static void Dialogs(params Func<Form, Action>[] steps)
        {
            int next = 0, ticks = 0;
            Timer timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                Action step = top != null ? steps[next](top) : null;
                if (step == null && ++ticks > 133)
                {
                    timer.Dispose();
                    Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList().ForEach(f => f.Close());
                }
                else if (step != null)
                {
                    ticks = 0;
                    if (++next == steps.Length)
                    {
                        timer.Dispose();
                    }
                    top.BeginInvoke(step);
                }
            };
            timer.Start();
        }

        public static Func<Form, Action> When<T>(Action<T> step) where T : Form
        {
            return top => top is T ? () => step((T)top) : (Action)null;
        }

        /// <summary>Closes the warning box a refusal shows, as its OK does.</summary>
        public static readonly Func<Form, Action> CloseWarning = top => top.GetType().Name.Contains("MessageBox") ? top.Close : (Action)null;

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>The entry of the window's property grid shown under the label.</summary>
        public GridItem GridItem(string label)
        {
            GridItem root = Grid.SelectedGridItem;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            return GridItems(root).First(item => item.Label == label);
        }

        static System.Collections.Generic.IEnumerable<GridItem> GridItems(GridItem parent)
        {
            foreach (GridItem item in parent.GridItems)
            {
                yield return item;
                foreach (GridItem child in GridItems(item))
                {
                    yield return child;
                }
            }
        }

        PropertyGrid Grid
        {
            get { return (PropertyGrid)typeof(DesignerForm).GetField("_propertyGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form); }
        }

        /// <summary>Types the text into the grid entry; the grid's error, or null when it took it.</summary>
        public string GridText(string label, string text)
        {
            GridItem item = GridItem(label);
            object[] args = { text, null };
            item.GetType().GetMethod("SetValue", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, args);
            Pump();
            return (string)args[1];
        }

        /// <summary>Opens the entry's editor as the grid's button does (its dialogs driven by Dialogs).</summary>
        public void GridEdit(string label)
        {
            GridItem item = GridItem(label);
            object view = typeof(PropertyGrid).GetField("property_grid_view", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Grid);
            item.GetType().GetMethod("EditValue", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new[] { view });
            Pump();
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
