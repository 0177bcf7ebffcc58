using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Tests
{
    public class CameraTests
    {
        /// <summary>The ID-card camera's panel; the camera's is a viewer test.</summary>
        [Fact]
        public void IdentityCardCameraImportsAnImageFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "eform-camera-test.png");
            using (var image = new Bitmap(12, 7))
            {
                image.SetPixel(3, 2, Color.Red);
                image.Save(file, ImageFormat.Png);
            }
            var page = new TestDocument("<control control-type=\"IdentityCardCamera\" id=\"camera\" location=\"{x=100,y=100}\" size=\"{width=800,height=600}\" gallery-enable=\"True\"/>");
            page.Show();

            page.Click(page.Control<ControlBase>("camera"));
            CameraOpenPanel panel = page.PageView.Controls.OfType<CameraOpenPanel>().Single();
            // A mouse-down selects the button first; the panel stays for its click.
            panel.BtnLocalFile.Focus();
            Assert.Contains(panel, page.PageView.Controls.OfType<CameraOpenPanel>());
            // The file dialog opens modally; once it is up, the file is typed in and opened. A
            // dialog still up at the next tick is closed, so that a failure can't hang the run.
            bool opened = false;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dialog == null)
                        return;
                    if (opened)
                    {
                        dialog.Close();
                        return;
                    }
                    opened = true;
                    Control[] all = Descendants(dialog).ToArray();
                    all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    all.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                };
                timer.Start();
                TestDocument.Mouse(panel.BtnLocalFile, "OnMouseClick", new Point(1, 1));
            }

            using (Image value = page.Control<ImageBase>("camera").Base64StringToImage(page.Control<ImageBase>("camera").Value))
            {
                Assert.Equal(new Size(12, 7), value.Size);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)value).GetPixel(3, 2).ToArgb());
            }
            page.Dispose();
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
