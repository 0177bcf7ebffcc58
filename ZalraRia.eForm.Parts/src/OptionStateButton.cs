/*
 * Makes sibling buttons act as an option group. A click, or setting IsChecked to true, clears the
 * check on every OptionStateButton under the same parent and then checks this one. Painting draws
 * a blue frame on the checked button while it is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Parts
{
    public class OptionStateButton : Button
    {
        public OptionStateButton()
        {
        }
        bool _isChecked = false;
        protected override void OnClick(EventArgs e)
        {
            // Only an unchecked button changes on click, so clicking the checked button leaves it
            // checked and the group never ends up empty from a click.
            if (IsChecked == false)
                IsChecked = true;
            
            base.OnClick(e);
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            CheckedDraw(pevent);
        }
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (value == true)
                {
                    // Parent must be non-null here. The loop also clears this button itself, which
                    // is why _isChecked is assigned only after the loop.
                    foreach (Control ctrl in this.Parent.Controls)
                    {
                        OptionStateButton rButton = ctrl as OptionStateButton;

                        if (null != rButton)
                            rButton.IsChecked = false;
                    }
                    // Passing true also repaints the child buttons, so the ones just cleared lose
                    // their frame.
                    this.Parent.Invalidate(true);
                }
                _isChecked = value;
            }
        }
        private void CheckedDraw(PaintEventArgs pevent)
        {

            if (_isChecked == false)
                return;
            if (this.Enabled == false)
                return;
            using (SolidBrush brush = new SolidBrush(Color.Blue))
            {
                 using (Pen pen = new Pen(brush, 2F))
                 {
                    Rectangle rect = this.ClientRectangle;
                    // Shrinks each side by 4 px; for example, a 80x30 client area gives a frame at
                    // (4,4) sized 72x22.
                    rect.Inflate(-4, -4);
                    
                    pevent.Graphics.DrawRectangle(pen, rect);
                 }
            }
        }
    }
}
