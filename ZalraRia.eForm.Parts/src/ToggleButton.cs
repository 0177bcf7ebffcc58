/*
 * Each click flips a checked flag, and while the button is checked and enabled a blue 2-pixel
 * frame is drawn inside its edges, on top of the normal button face.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Parts
{
    public class ToggleButton : Button
    {
        public ToggleButton()
        {
        }
        bool _isChecked = false;
        protected override void OnClick(EventArgs e)
        {
            this.IsChecked = !this.IsChecked;
            
            // The IsChecked setter does not repaint, so this call makes the new state visible;
            // setting IsChecked from code needs its own repaint.
            this.Invalidate();
            
            base.OnClick(e);
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            CheckedDraw(pevent);
        }
        public bool IsChecked{
            get
            {
                return _isChecked;
            }
            set
            {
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
                    // The 4 px inset on each side keeps the frame inside the button border.
                    rect.Inflate(-4, -4);

                    pevent.Graphics.DrawRectangle(pen, rect);
                }
            }
        }

    }
}
