using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base.Tests
{
    public class MediaCameraTests
    {
        /// <summary>A mouse click as the window sends it: down, up, click.</summary>
        private static void Click(Control control, int x, int y, params string[] events)
        {
            foreach (string name in events.Length > 0 ? events : new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void MediaPlayerOpensItsMediaFileAndPlaysOnClick()
        {
            string media = Path.Combine(Path.GetTempPath(), "eform-media-test.mp4");
            File.WriteAllBytes(media, new byte[16]);
            var page = new BarcodeTestDocument("<control control-type=\"MediaPlayer\" id=\"media\" location=\"{x=100,y=100}\" size=\"{width=800,height=600}\" media-url=\"" + media + "\"/>");

            page.DrawControl("media").Dispose();
            MediaPlayerControl player = page.PageView.Controls.OfType<MediaPlayerControl>().Single();
            Assert.Equal(media, player.OpenUrl);
            Assert.False(player.IsPlaying);

            Click(page.PageView, 100, 100);
            Assert.True(player.IsPlaying);
        }

        [Theory]
        [InlineData("Camera")]
        [InlineData("IdentityCardCamera")]
        public void CameraImportsAnImageFile(string controlType)
        {
            string file = Path.Combine(Path.GetTempPath(), "eform-camera-test.png");
            using (var image = new Bitmap(12, 7))
            {
                image.SetPixel(3, 2, Color.Red);
                image.Save(file, ImageFormat.Png);
            }
            var page = new BarcodeTestDocument("<control control-type=\"" + controlType + "\" id=\"camera\" location=\"{x=100,y=100}\" size=\"{width=800,height=600}\" gallery-enable=\"True\"/>");
            page.Window.Show();

            Click(page.PageView, 100, 100);
            CameraOpenPanel panel = page.PageView.Controls.OfType<CameraOpenPanel>().Single();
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
                Click(panel.BtnLocalFile, 1, 1, "OnMouseClick");
            }

            using (Image value = ((ImageBase)page.Control("camera")).Base64StringToImage(((ImageBase)page.Control("camera")).Value))
            {
                Assert.Equal(new Size(12, 7), value.Size);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)value).GetPixel(3, 2).ToArgb());
            }
            page.Window.Dispose();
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
