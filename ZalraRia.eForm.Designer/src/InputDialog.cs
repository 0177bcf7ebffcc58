/*
 * Builds a fixed-size modal form with one labelled text box per label, prefilled from values, and
 * returns the edited texts. Show creates it, runs it over the owner, and reads the boxes only when
 * OK closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Designer
{
    /// <summary>
    /// A small modal dialog that asks for a few values by label.
    /// </summary>
    public class InputDialog : Form
    {
        private readonly TextBox[] _boxes;

        private InputDialog(string title, string[] labels, string[] values, bool multiline)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            int boxHeight = multiline ? 200 : 22;
            // values needs at least labels.Length entries, or the fill below fails with an index
            // error.
            _boxes = new TextBox[labels.Length];
            int y = 10;
            for (int i = 0; i < labels.Length; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Location = new Point(10, y + 3), Width = 80 });
                _boxes[i] = new TextBox { Text = values[i], Location = new Point(95, y), Width = 250, Height = boxHeight, Multiline = multiline, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None };
                this.Controls.Add(_boxes[i]);
                // Each row advances by box height plus 8, so two single-line rows put the buttons
                // at y = 10 + 30 + 30 = 70.
                y += boxHeight + 8;
            }
            Button ok = new Button { Text = "확인", DialogResult = DialogResult.OK, Location = new Point(190, y) };
            Button cancel = new Button { Text = "취소", DialogResult = DialogResult.Cancel, Location = new Point(270, y) };
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            // Without a default button, Enter in a multiline box adds a new line instead of
            // closing the dialog.
            this.AcceptButton = multiline ? null : ok;
            this.CancelButton = cancel;
            this.ClientSize = new Size(360, y + 35);
        }

        /// <summary>
        /// The values entered, or null when the dialog is cancelled.
        /// </summary>
        public static string[] Show(IWin32Window owner, string title, string[] labels, string[] values, bool multiline = false)
        {
            using (InputDialog dialog = new InputDialog(title, labels, values, multiline))
            {
                // Cancel, Escape or the close box all give null; the texts are read before the
                // using block disposes the form.
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return null;
                }
                string[] result = new string[labels.Length];
                for (int i = 0; i < labels.Length; i++)
                {
                    result[i] = dialog._boxes[i].Text;
                }
                return result;
            }
        }
    }
}
