using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    /// <summary>
    /// Control that shows an image centred in its bounds, on a background that may be
    /// transparent, with an optional border.
    /// </summary>
    public class ImageControl : Control
    {
        private Image _image;
        private BorderStyle _borderStyle = BorderStyle.None;

        public ImageControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Invalidate();
            }
        }

        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image != null)
            {
                // The image keeps its proportions and is scaled down only when it does not fit.
                float scale = System.Math.Min(1f, System.Math.Min((float)Width / _image.Width, (float)Height / _image.Height));
                int w = (int)(_image.Width * scale);
                int h = (int)(_image.Height * scale);
                e.Graphics.DrawImage(_image, (Width - w) / 2, (Height - h) / 2, w, h);
            }
            if (_borderStyle == BorderStyle.FixedSingle)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            else if (_borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
        }
    }
}
