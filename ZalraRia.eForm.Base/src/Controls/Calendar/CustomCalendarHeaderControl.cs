/*
 * Builds a calendar header strip with a centered text label flanked by left and right arrow
 * controls, and turns clicks on them into the LeftMoved, RightMoved and MainTextClicked events.
 * The constructor sizes the control first, then SetComponents lays out the label and both arrows
 * from those bounds and attaches the shared hover and focus handlers. The arrows highlight with
 * the selected color while hovered or focused, unless they have a border. The label's font is
 * scaled from a measured sample so the text fits the label's box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls.Calendar
{
    public partial class CustomCalendarHeaderControl : UserControl
    {   
        /// <summary>
        /// Divisor applied after the fit scale in AutoLabelFontSize, so the header font ends up at
        /// two thirds of the size that would exactly fill the label.
        /// </summary>
        private const float fontSizeRatio = (Single)1.5;        

        private Label _mainLabel;
        /// <summary>
        /// Integer point size from the last AutoLabelFontSize call; the fractional part is dropped.
        /// </summary>
        private int _currFontSize;
        private Font _currFont;

        private RightMoveImageControl _rightMoveControl;
        private LeftMoveImageControl _leftMoveContol;

        /// <summary>
        /// All three events are raised with this control as sender and null EventArgs, so handlers
        /// must not read the args.
        /// </summary>
        public delegate void RightMovedEventHandler(object sender, EventArgs e);
        public event RightMovedEventHandler RightMoved;
        public delegate void LeftMovedEventHandler(object sender, EventArgs e);
        public event LeftMovedEventHandler LeftMoved;
        public delegate void MainTextClickedEventHandler(object sender, EventArgs e);
        public event MainTextClickedEventHandler MainTextClicked;

        public Label MainLabel
        {
            get
            {
                return _mainLabel;
            }
            set
            {
                _mainLabel = value;
            }
        }

        /// <summary>
        /// Reads and writes the inner label, so it works only after SetComponents has created
        /// _mainLabel in the constructor.
        /// </summary>
        public override string Text
        {
            get
            {
                return _mainLabel.Text;
            }
            set
            {
                _mainLabel.Text = value;
            }
        }

        public CustomCalendarHeaderControl(Font font, Rectangle bounds)
        {
            _currFont = font;
            // Bounds is assigned after InitializeComponent and before SetComponents, because every
            // child position and size is computed from this.Bounds.
            InitializeComponent();
            Bounds = bounds;
            this.SetComponents(_currFont);            
        }

        private void SetRightMovedIcon()
        {
            System.Drawing.Image rightimg = ZalraRia.eForm.iFucResources.ResourceManager.GetImage(ZalraRia.eForm.iFucResources.ResourceManager.PATH_SMALL + ZalraRia.eForm.iFucResources.ResourceManager.ICON_CACULATOR_RIGHT);

            // Each arrow takes a tenth of the header width, truncated; at width 300 it is 30
            // pixels wide, placed at x 270, and spans the full height.
            int width = (int)(this.Bounds.Width * 0.1);

            _rightMoveControl.SetBounds(this.Bounds.Width - width, 0, width, this.Bounds.Height);

            // Hover and keyboard focus share one highlight handler, and leaving or losing focus
            // share the reset, so both inputs look the same.
            _rightMoveControl.MouseEnter += new EventHandler(MainControl_MouseEnter);            
            _rightMoveControl.GotFocus += new EventHandler(MainControl_GotFocus);

            _rightMoveControl.MouseLeave += new EventHandler(MainControl_MouseLeave);
            _rightMoveControl.LostFocus += new EventHandler(MainControl_LostFocus);

            _rightMoveControl.Click += new EventHandler(MainControl_RightMoveClick);            
        }

        private void SetLeftMovedIcon()
        {
            System.Drawing.Image rightimg = ZalraRia.eForm.iFucResources.ResourceManager.GetImage(ZalraRia.eForm.iFucResources.ResourceManager.PATH_SMALL + ZalraRia.eForm.iFucResources.ResourceManager.ICON_CACULATOR_LEFT);

            int width = (int)(this.Bounds.Width * 0.1);

            // The left arrow sits flush at x 0, mirroring the right arrow's placement at the far
            // edge.
            _leftMoveContol.SetBounds(0, 0, width, this.Bounds.Height);

            _leftMoveContol.MouseEnter += new EventHandler(MainControl_MouseEnter);
            _leftMoveContol.GotFocus += new EventHandler(MainControl_GotFocus);

            _leftMoveContol.MouseLeave += new EventHandler(MainControl_MouseLeave);
            _leftMoveContol.LostFocus += new EventHandler(MainControl_LostFocus);

            _leftMoveContol.Click += new EventHandler(MainControl_LeftMoveClick);            
        }

        /// <summary>
        /// Resets an arrow's background to transparent, but only for a sender that is an
        /// ImageControl with no border; the other senders and the bordered controls keep their
        /// colors.
        /// </summary>
        void MainControl_LostFocus(object sender, EventArgs e)
        {
            ImageControl lb = sender as ImageControl;
            if (lb != null)
            {
                if ((int)lb.BorderStyle == (int)BorderStyle.None)
                {
                    lb.BackColor = Color.Transparent;                   
                }

            }
        }

        void MainControl_GotFocus(object sender, EventArgs e)
        {
            ImageControl lb = sender as ImageControl;
            if (lb != null)
            {
                if ((int)lb.BorderStyle == (int)BorderStyle.None)
                {
                    lb.BackColor = CustomCalendarColor.SelectedColor;                   
                }

            }
        }

        /// <summary>
        /// Forwards an arrow click as this control's own event and does nothing when no handler is
        /// attached.
        /// </summary>
        void MainControl_LeftMoveClick(object sender, EventArgs e)
        {
            if (LeftMoved != null)
            {
                LeftMoved(this, null);
            }
        }

        void MainControl_RightMoveClick(object sender, EventArgs e)
        {
            if (RightMoved != null)
            {
                RightMoved(this, null);
            }
        }

        void MainControl_MouseLeave(object sender, EventArgs e)
        {
            ImageControl lb = sender as ImageControl;
            if (lb != null)
            {
                if ((int)lb.BorderStyle == (int)BorderStyle.None)
                {
                    lb.BackColor = Color.Transparent;                    
                }
            }
        }

        void MainControl_MouseEnter(object sender, EventArgs e)
        {
            ImageControl lb = sender as ImageControl;
            if (lb != null)
            {
                if ((int)lb.BorderStyle == (int)BorderStyle.None)
                {
                    lb.BackColor = CustomCalendarColor.SelectedColor;                    
                }
            }
        }

        /// <summary>
        /// Fits the font to the label: it measures the text in the label's current font, takes the
        /// smaller of the width and height ratios, and multiplies the point size by that ratio over
        /// 1.5. For example, a 9 pt font measuring twice the box width gives 9 × 0.5 / 1.5 = 3 pt.
        /// </summary>
        private Font AutoLabelFontSize(Label label)
        {
            Font font = null;
            Graphics g = label.CreateGraphics();

            string text = label.Text;
            // An empty label would measure to zero size, so a fixed sample string is measured
            // instead; this is always the case from SetComponents, where the label is new.
            if(text.Length <= 0)
                text = "TEST";
            SizeF size = g.MeasureString(text, label.Font);                        
            g.Dispose();
            
            float fontSize;
            float fontSizeWidth = label.Width / size.Width;
            float fontSizeHeight = label.Height / size.Height;
            // The smaller ratio wins so the text fits in both directions at once.
            if (fontSizeWidth > fontSizeHeight)
                fontSize = fontSizeHeight;
            else
                fontSize = fontSizeWidth;

            font = label.Font;
            
            if (fontSize > 0)
            {
                _currFontSize = (int)(font.SizeInPoints * fontSize / fontSizeRatio);
            }
            else
            {
                // A non-positive ratio, for example from a zero-width label, falls back to a
                // factor of 0.1.
                _currFontSize = (int)(font.SizeInPoints * 0.1f / fontSizeRatio);
            }
            // The resulting font is always bold and uses the truncated integer size stored in
            // _currFontSize.
            return new Font(font.Name, _currFontSize, FontStyle.Bold);
        }

        private void SetComponents(Font font)
        {
            int minleft = 36;
            _mainLabel = new Label();
            _leftMoveContol = new LeftMoveImageControl();
            _rightMoveControl = new RightMoveImageControl();
            _mainLabel.TextAlign = ContentAlignment.MiddleCenter;
            _mainLabel.AutoSize = false;
            _mainLabel.BackColor = Color.Transparent;
            // The label is a fixed 36 pixels wide, centered horizontally with y 2 and height 5
            // less than the header; at width 300 it starts at x 132.
            int width = minleft;
            int height = this.Bounds.Height - 5;
            int x = (this.Bounds.Width - width) / 2;
            _mainLabel.SetBounds(x, 2, width, height);
            _mainLabel.Font = AutoLabelFontSize(_mainLabel);

            _mainLabel.Click += new EventHandler(_mainLabel_Click);
            // The arrows are laid out before the controls are added; the label is added first,
            // then the right arrow, then the left.
            this.SetRightMovedIcon();
            this.SetLeftMovedIcon();

            this.Controls.Add(_mainLabel);
            this.Controls.Add(_rightMoveControl);
            this.Controls.Add(_leftMoveContol);                        
        }

        /// <summary>
        /// Forwards a label click as MainTextClicked with null args.
        /// </summary>
        void _mainLabel_Click(object sender, EventArgs e)
        {
            if (MainTextClicked != null)
            {
                MainTextClicked(this, null);
            }
        }
    }
}
