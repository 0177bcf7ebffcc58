/*
 * Provides a small bar with previous and next buttons that sits just above or below a control on a
 * page view. The buttons move input through the page's input sequence by calling the page view's
 * tab and shift-tab handlers. The constructor lays out the designer controls, sizes the button
 * images and applies an optional JSON style taken from the page view, its original view or its
 * mirror view. It then adds itself to the page view, with position and width computed from the
 * parent control's size and location at the current zoom. Size changes keep the bar one button
 * high, with Prev pinned left and Next pinned right. On Load, each button is disabled when the
 * page view's check for its direction returns true.
 */
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.Properties;
using fastJSON;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls
{
    public partial class InputOrderExpandControl : UserControl
    {
        /// <summary>
        /// Pixel gap between the two buttons, counted in MinWidth.
        /// </summary>
        private const int buttonGap = 2;

        /// <summary>
        /// Button size in pixels. The defaults match the designer's 22x22; the style JSON can
        /// override them, and the height also drives MinHeight and the bar height.
        /// </summary>
        private int _buttonWidth = 22;
        private int _buttonHeight = 22;
        private bool _isTransparent = false;
        /// <summary>
        /// Defaults to true; the style JSON can only turn it off.
        /// </summary>
        private bool _isPositionTop = true;
        private bool _isVisible = true;
        private ControlBase _currentParentControlBase;

        public ControlBase CurrentParentControlBase
        {
            get { return _currentParentControlBase; }
            set { _currentParentControlBase = value; }
        }



        public int MinHeight
        {
            get { return _buttonHeight; }
        }

        public int MinWidth
        {
            // Smallest width at which both buttons fit: with 22-pixel buttons, 22 + 2 + 22 = 46.
            get { return _tabpointBtnPrev.Width + buttonGap + _tabpointBtnNext.Width; }
        }

        private PageViewBase _pageView;

        /// <summary>
        /// Rebuilds both button images from the next64 and prev64 resources scaled to the given
        /// size. Each call creates new Bitmap objects and replaces the current images.
        /// </summary>
        private void SetButtonImageSizeChange(Size size)
        {
            if (Resources.next64 != null)
            {
                Bitmap bitmap = new Bitmap(Resources.next64, size.Width, size.Height);
                _tabpointBtnNext.Image = bitmap;
            }
            if (Resources.prev64 != null)
            {
                Bitmap bitmap = new Bitmap(Resources.prev64, size.Width, size.Height);
                _tabpointBtnPrev.Image = bitmap;
            }
        }

        /// <summary>
        /// Order matters here. The style JSON must be read before InitializePoint, because it can
        /// change the button and bar height used there. It must also be read before the background
        /// block, which reads the _isTransparent value the JSON sets.
        /// </summary>
        public InputOrderExpandControl(PageViewBase pageView, ControlBase parentControlBase)
        {
            InitializeComponent();

            SetButtonImageSizeChange(new Size(_buttonWidth, _buttonHeight));

            // Keeps the bar itself from taking focus and removes both buttons from the tab order.
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            this.CurrentParentControlBase = parentControlBase;
            _pageView = pageView;
            // Overrides the designer's UseMouseEnter = true for both buttons.
            _tabpointBtnNext.UseMouseEnter = false;
            _tabpointBtnPrev.UseMouseEnter = false;
            _tabpointBtnNext.TabStop = false;
            _tabpointBtnPrev.TabStop = false;

            InitializeInputOrderExpandStyleJson();

            InitializePoint(pageView, parentControlBase);

            // Subscribed after InitializePoint, so the SetBounds call there does not run this
            // handler.
            this.SizeChanged += new EventHandler(InputOrderExpandControl_SizeChanged);

            if (_isTransparent)
            {
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                this.BackColor = System.Drawing.Color.LightGray;
            }
            
        }

        /// <summary>
        /// With a transparent background, the window is created with the transparent extended
        /// style, so windows beneath it are painted first.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                if (this.BackColor.Equals(Color.Transparent))
                {
                    CreateParams cp = base.CreateParams;
                    // WS_EX_TRANSPARENT
                    cp.ExStyle |= 0x20;
                    return cp;
                }
                else
                {
                    return base.CreateParams;
                }
            }
        }

        /// <summary>
        /// Applies the page's style JSON. A non-empty OriginalView style wins over a non-empty
        /// MirrorPageView style, which wins over this page view's own style. Missing, unparsable or
        /// non-object JSON leaves every default unchanged. Each recognised key is applied on its
        /// own, and unknown keys are ignored.
        /// </summary>
        private void InitializeInputOrderExpandStyleJson()
        {
            if (_pageView == null)
                return;
            string styleJson = _pageView.InputOrderExpandStyleJson;
            if (_pageView.MirrorPageView != null && !string.IsNullOrEmpty(_pageView.MirrorPageView.InputOrderExpandStyleJson))
            {
                styleJson = _pageView.MirrorPageView.InputOrderExpandStyleJson;
            }
            if (_pageView.OriginalView != null && !string.IsNullOrEmpty(_pageView.OriginalView.InputOrderExpandStyleJson))
            {
                styleJson = _pageView.OriginalView.InputOrderExpandStyleJson;
            }
            if (string.IsNullOrEmpty(styleJson))
                return;
            object jsonData = null;
            try
            {
                jsonData = JSON.Parse(styleJson);
            }
            catch (Exception)
            {
                return;
            }
            var data = jsonData as Dictionary<string, object>;
            if (data == null)
                return;
            // A width change resizes both buttons and rebuilds their images; the bar's own width
            // is set later, in InitializePoint.
            if (data.ContainsKey("menu-button-width"))
            {
                var value = data["menu-button-width"];
                if (value != null)
                {
                    var width = Convert.ToInt32(value);
                    this._buttonWidth = width;
                    this._tabpointBtnNext.Size = new System.Drawing.Size(this._buttonWidth, this._buttonHeight);
                    this._tabpointBtnPrev.Size = new System.Drawing.Size(this._buttonWidth, this._buttonHeight);
                    SetButtonImageSizeChange(new Size(this._buttonWidth, this._buttonHeight));
                }
            }
            // A height change also resizes the bar itself, so the Height that InitializePoint
            // reads reflects it.
            if (data.ContainsKey("menu-button-height"))
            {
                var value = data["menu-button-height"];
                if (value != null)
                {
                    var height = Convert.ToInt32(value);
                    this._buttonHeight = height;
                    this._tabpointBtnNext.Size = new System.Drawing.Size(this._buttonWidth, this._buttonHeight);
                    this._tabpointBtnPrev.Size = new System.Drawing.Size(this._buttonWidth, this._buttonHeight);
                    this.Size = new System.Drawing.Size(this.Size.Width, this._buttonHeight);
                    SetButtonImageSizeChange(new Size(this._buttonWidth, this._buttonHeight));
                }
            }
            // Recognised values are Text (captions only, images cleared), Image (images only,
            // captions cleared), and ImageAboveText and TextAboveImage (both, stacked). Any other
            // string changes nothing, and the comparison is case-sensitive.
            if (data.ContainsKey("menu-button-type"))
            {
                var value = data["menu-button-type"];
                if (value != null)
                {
                    var type = Convert.ToString(value);
                    if (!string.IsNullOrEmpty(type))
                    {
                        if (type.Equals("Text"))
                        {
                            this._tabpointBtnNext.Image = null;
                            this._tabpointBtnPrev.Image = null;
                            this._tabpointBtnNext.Text = "다음";
                            this._tabpointBtnPrev.Text = "이전";
                        }
                        else if (type.Equals("Image"))
                        {
                            this._tabpointBtnNext.Text = "";
                            this._tabpointBtnPrev.Text = "";
                        }
                        else if (type.Equals("ImageAboveText"))
                        {
                            this._tabpointBtnNext.Text = "다음";
                            this._tabpointBtnPrev.Text = "이전";
                            this._tabpointBtnNext.TextImageRelation = TextImageRelation.ImageAboveText;
                            this._tabpointBtnPrev.TextImageRelation = TextImageRelation.ImageAboveText;
                        }
                        else if (type.Equals("TextAboveImage"))
                        {
                            this._tabpointBtnNext.Text = "다음";
                            this._tabpointBtnPrev.Text = "이전";
                            this._tabpointBtnNext.TextImageRelation = TextImageRelation.TextAboveImage;
                            this._tabpointBtnPrev.TextImageRelation = TextImageRelation.TextAboveImage;
                        }
                    }
                }
            }
            if (data.ContainsKey("menu-button-font-size"))
            {
                var value = data["menu-button-font-size"];
                if (value != null)
                {
                    var size = Convert.ToInt32(value);
                    // The font size is applied only when both captions are empty. After the type
                    // rules above, that holds for the Image type but never for Text,
                    // ImageAboveText or TextAboveImage.
                    if (string.IsNullOrEmpty(this._tabpointBtnNext.Text) && string.IsNullOrEmpty(this._tabpointBtnPrev.Text))
                    {
                        this._tabpointBtnNext.Font = new Font(this._tabpointBtnNext.Font.FontFamily, size);
                        this._tabpointBtnPrev.Font = new Font(this._tabpointBtnPrev.Font.FontFamily, size);
                    }
                }
            }
            if (data.ContainsKey("menu-position-top"))
            {
                var value = data["menu-position-top"];
                if (value != null)
                {
                    var isTop = Convert.ToBoolean(value);
                    if (isTop == false)
                    {
                        _isPositionTop = isTop;
                    }
                }
            }
            if (data.ContainsKey("menu-visible"))
            {
                var value = data["menu-visible"];
                if (value != null)
                {
                    var isvisible = Convert.ToBoolean(value);
                    _isVisible = isvisible;
                }
            }
            if (data.ContainsKey("menu-transparent"))
            {
                var value = data["menu-transparent"];
                if (value != null)
                {
                    var isTransparent = Convert.ToBoolean(value);
                    _isTransparent = isTransparent;
                }
            }
            
        }

        /// <summary>
        /// Recursively sets a transparent background on every PictureBox, Label, GroupBox and
        /// CheckBox below the given control, at any depth. Other control types keep their colour,
        /// but their children are still visited.
        /// </summary>
        private void MakeTransparentControls(Control parent)
        {
            if (parent.Controls != null && parent.Controls.Count > 0)
            {
                foreach (Control item in parent.Controls)
                {
                    if (item is PictureBox || item is Label || item is GroupBox || item is CheckBox)
                        item.BackColor = Color.Transparent;

                    if (item.Controls != null && item.Controls.Count > 0)
                    {
                        MakeTransparentControls(item);
                    }
                }
            }
        }

        protected override void DestroyHandle()
        {
            base.DestroyHandle();
        }

        /// <summary>
        /// Places the bar against the parent's outline: the parent rectangle converted from
        /// decimillimetres to pixels at the page zoom, grown by 3 pixels on each side. The width
        /// starts as the outline width, is cut at the page's right edge, then raised to MinWidth.
        /// If the bar still overruns, it is right-aligned to the outline, then clamped to the page
        /// edge. Example: page 600 wide, outline at 580 and 206 wide gives width 20, raised to 46;
        /// x = 580 + 206 - 46 = 740, clamped to 600 - 46 = 554.
        /// </summary>
        private void InitializePoint(PageViewBase pageView, ControlBase parentControlBase)
        {
            // Adding the bar to the page view makes it a child, so the coordinates below are in
            // page-view pixels.
            pageView.Controls.Add(this);
            float zoomRate = pageView.ZoomRate;

            int x;
            int y;
            int parentWidth = Unit.Decimillimeter2Pixel(parentControlBase.Size.Width, zoomRate) + 6;
            int parentHeight = Unit.Decimillimeter2Pixel(parentControlBase.Size.Height, zoomRate) + 6;
            // Keeps the untrimmed outline width, used to right-align the bar after parentWidth is
            // trimmed.
            int combineLength = Unit.Decimillimeter2Pixel(parentControlBase.Size.Width, zoomRate) + 6;
            int parentX = Unit.Decimillimeter2Pixel(parentControlBase.AbsoluteLocation.X, zoomRate) - 3;
            int parentY = Unit.Decimillimeter2Pixel(parentControlBase.AbsoluteLocation.Y, zoomRate) - 3;


            if (pageView.Width < parentX + combineLength)
            {
                parentWidth = pageView.Width - parentX;
            }
            if (this.MinWidth > parentWidth)
            {
                parentWidth = this.MinWidth;
            }
            if (pageView.Width < parentX + parentWidth)
            {
                x = parentX + combineLength - parentWidth;
                if (x + parentWidth > pageView.Width)
                {
                    x = pageView.Width - parentWidth;
                }
            }
            else
            {
                x = parentX;
            }

            // && binds tighter than ||. The bar goes above when the parent is a SignatureInput
            // without popup, or whenever the top position is in effect, which is the default.
            // Otherwise it goes below, unless that would overrun the page height, in which case it
            // goes above by MinHeight.
            if (parentControlBase is SignatureInput && ((SignatureInput)parentControlBase).UsePopup == false || _isPositionTop)
            {
                // Height here is the designer height unless the style JSON's height key changed
                // it.
                y = parentY - this.Height;
            }
            else if (pageView.Height < parentY + parentHeight + this.MinHeight)
            {
                y = parentY - this.MinHeight;
            }
            else
            {
                y = parentY + parentHeight;
            }
            this.SetBounds(x, y, parentWidth, this.MinHeight);
        }

        /// <summary>
        /// On any resize, forces the bar back to one button height and re-pins Prev to the left
        /// edge and Next to the right edge; a bar narrower than two buttons makes them overlap.
        /// </summary>
        private void InputOrderExpandControl_SizeChanged(object sender, EventArgs e)
        {
            this.Height = _buttonHeight;
            _tabpointBtnPrev.SetBounds(0, 0, _buttonWidth, _buttonHeight);
            _tabpointBtnNext.SetBounds(this.Bounds.Width - _buttonWidth, 0, _buttonWidth, _buttonHeight);
        }

        /// <summary>
        /// True when a direct child with the given name exists on the original view, the mirror
        /// view or this page view; deeper children are not searched. False when there is no page
        /// view.
        /// </summary>
        private bool CheckPageViewAddControl(string addControlName)
        {
            if (_pageView != null)
            {
                if (_pageView.OriginalView != null)
                {
                    if (_pageView.OriginalView.Controls.Find(addControlName, false).Length > 0)
                    {
                        return true;
                    }
                }
                if (_pageView.MirrorPageView != null)
                {
                    if (_pageView.MirrorPageView.Controls.Find(addControlName, false).Length > 0)
                    {
                        return true;
                    }
                }
                if (_pageView.Controls != null && _pageView.Controls.Count > 0 &&
                  _pageView.Controls.Find(addControlName, false).Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passing true enables both buttons; passing false disables both.
        /// </summary>
        public void SetInputLock(bool isLock)
        {
            _tabpointBtnPrev.Enabled = isLock;
            _tabpointBtnNext.Enabled = isLock;
        }

        /// <summary>
        /// Delegates to the page view's Tab handling for the input sequence; nothing happens
        /// without a page view.
        /// </summary>
        private void _tabpointBtnNext_Click(object sender, EventArgs e)
        {
            if (_pageView != null)
            {
                _pageView.TabKeyProcessForInputSequence();
            }
        }

        /// <summary>
        /// Delegates to the page view's Shift+Tab handling in the same way.
        /// </summary>
        private void _tabpointBtnPrev_Click(object sender, EventArgs e)
        {
            if (_pageView != null)
            {
                _pageView.ShiftTabKeyProcessForInputSequence();
            }
        }

        /// <summary>
        /// Both buttons are re-enabled first. Each is then disabled when CheckLastInputAndMovePage
        /// returns true, called with true as its first argument for Prev or false for Next, and
        /// true as the second. This runs once, on Load.
        /// </summary>
        private void InputOrderExpandControl_Load(object sender, EventArgs e)
        {
            _tabpointBtnPrev.Enabled = true;
            _tabpointBtnNext.Enabled = true;
            if (_pageView != null)
            {
                bool isLastPrev = _pageView.CheckLastInputAndMovePage(true, true);
                bool isLastNext = _pageView.CheckLastInputAndMovePage(false, true);
                if (isLastPrev)
                {
                    _tabpointBtnPrev.Enabled = false;
                }
                if (isLastNext)
                {
                    _tabpointBtnNext.Enabled = false;
                }
            }
        }
    }
}
