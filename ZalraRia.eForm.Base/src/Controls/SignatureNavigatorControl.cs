/*
 * Builds a small signing window over a form page view, with one signature panel per signature
 * input and a toolbar for resign, delete, cancel and OK. The constructor chooses between a popup
 * mode, where panels sit side by side above the docked toolbar, and an inline mode, where a single
 * panel fills the control over the signature area. It then shows any stored base64 signatures and
 * sets the buttons from whether one exists. Toolbar clicks go to each input's handlers, and inputs
 * send images back through SetImageRender and SetCreditcardImage, looked up by the same
 * dictionary.
 */
namespace ZalraRia.eForm.Base.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalraRia.eForm.Base.Document;

    public class SignatureNavigatorControl : UserControl
    {
        private SignatureInput _signatureInput;
        private PageViewBase _pageViewBase;
        private FormDocument _formDocument;
        private CustomDialog _customDialogElement;
        private bool _bottomToolStrip = true;
        private bool _resignButtonEnabled;
        /// <summary>
        /// Maps each signature input to its panel; layout and every toolbar handler walk it in this
        /// order, and Add throws if the same input is added twice.
        /// </summary>
        private Dictionary<SignatureInput, SignatureInputPanel> _signatureInputPanels = new Dictionary<SignatureInput, SignatureInputPanel>();

        #region Construct UI

        /// <summary>
        /// Wires only the toolbar; the dictionary stays empty, so every toolbar click finds no
        /// inputs to act on.
        /// </summary>
        public SignatureNavigatorControl()
        {
            InitializeComponent();
            this._toolBtnInitialize.Click += new EventHandler(this._toolBtnInitialize_Click);
            this._toolBtnDelete.Click += new EventHandler(this._toolBtnDelete_Click);
            this._toolBtnCancel.Click += new EventHandler(this._toolBtnCancel_Click);
            this._toolBtnOk.Click += new EventHandler(this._toolBtnOk_Click);
        }

        /// <summary>
        /// Băng đăng tên
        /// </summary>
        /// <param name="pageViewBase"></param>
        /// <param name="signatureInputControl"></param>
        /// <param name="toolStrip"></param>
        public SignatureNavigatorControl(FormDocument formDoc, PageViewBase pageViewBase, CustomDialog customDialogElement, SignatureInput signatureInputControl, bool toolStrip)
        {
            this.HandleDestroyed += new EventHandler(this.SignatureNavigatorControl_HandleDestroyed);
            this._signatureInput = signatureInputControl;
            this._pageViewBase = pageViewBase;
            this._customDialogElement = customDialogElement;
            this._bottomToolStrip = toolStrip;
            this._formDocument = formDoc;

            this.InitializeComponent();
            this._toolBtnInitialize.Click += new EventHandler(this._toolBtnInitialize_Click);
            this._toolBtnDelete.Click += new EventHandler(this._toolBtnDelete_Click);
            this._toolBtnCancel.Click += new EventHandler(this._toolBtnCancel_Click);
            this._toolBtnOk.Click += new EventHandler(this._toolBtnOk_Click);

            // Without a page view the constructor stops here: no panels are built and the
            // button-state code at the end never runs, so the buttons keep their default enabled
            // state.
            if (this._pageViewBase == null)
            {
                return;
            }

            if (this._bottomToolStrip)
            {
                if (this._signatureInput != null && this._signatureInput != null)
                {
                    // With no dialog, only the passed input gets a panel; with a dialog, every
                    // associated input gets one and is pointed back at this control so its images
                    // reach these panels. The passed input gets a panel only if it is in that
                    // list.
                    if (_customDialogElement == null)
                    {
                        this._signatureInputPanels.Add(this._signatureInput, this.GetNewSignImagePanel(this._signatureInput));
                    }
                    else
                    {
                        // Tạo nhiều panel trong 1 dialog
                        foreach (SignatureInput signInput in _customDialogElement.AssociatedSignatureInputs)
                        {
                            if (signInput != this._signatureInput)
                            {
                                signInput.SignatureNavigatorControl = this;
                            }
                            this._signatureInputPanels.Add(signInput, this.GetNewSignImagePanel(signInput));
                        }
                    }
                }

                // Panels are placed left to right from (4,4), each one a gap g to the right of the
                // last. For widths 200 and 150 the second starts at 204+g, and the width at 96
                // comes out as 363+g, the right edge of the last panel plus 9.
                Point currentPoint = new Point(4, 4);
                int heightMax = 0;
                int signImagepanelImageGap = Unit.Decimillimeter2Pixel(10, 1, 0);
                foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
                {
                    SignatureInputPanel signImage = kp.Value;

                    signImage.Location = currentPoint;
                    signImage.Enabled = false;
                    signImage.BorderStyle = BorderStyle.FixedSingle;
                    currentPoint = new Point(currentPoint.X + signImage.Size.Width + signImagepanelImageGap, currentPoint.Y);
                    if (heightMax < signImage.Size.Height)
                    { heightMax = signImage.Size.Height; }
                    this.Controls.Add(signImage);
                }
                // The height here is only the tallest panel; 120 overwrites it and adds room for
                // the toolbar.
                this.Size = new Size(currentPoint.X - signImagepanelImageGap + 9, heightMax);

                ControlBase.GetForm(this._signatureInput);
                int widthMax = this._pageViewBase.Size.Width;
                // A strip wider than the page view is scaled down by r = (page width − g) / (strip
                // width − g). With g ignored, 600 over 800 gives r = 0.75, so a 200x100 panel
                // becomes 146x75, because 4 is taken off each width. Controls also holds the
                // toolbar panel, which the type check skips.
                if (this.Size.Width > widthMax)
                {
                    float resizeRate = (float)(widthMax - signImagepanelImageGap) / (float)(this.Size.Width - signImagepanelImageGap);
                    currentPoint = new Point(4, 4);
                    heightMax = 0;
                    foreach (Control control in this.Controls)
                    {
                        if (control is SignatureInputPanel)
                        {
                            (control as SignatureInputPanel).Location = currentPoint;
                            int widthOrign = control.Size.Width;
                            control.Size = new Size((int)(control.Size.Width * resizeRate) - 4, (int)(control.Size.Height * resizeRate));
                            currentPoint = new Point(currentPoint.X + (control as SignatureInputPanel).Size.Width + signImagepanelImageGap, currentPoint.Y);
                            if (heightMax < (control as SignatureInputPanel).Size.Height)
                            { heightMax = (control as SignatureInputPanel).Size.Height; }
                        }
                    }
                    this.Size = new Size(widthMax, heightMax + 50);
                }

                // Adds 50 pixels under the tallest panel for the toolbar panel docked at the
                // bottom, whose designer height is 38.
                this.Size = new Size(this.Size.Width, heightMax + 50);

                // A stored location of (-1,-1) means none was set, so the control is centred on
                // the page view horizontally and on the visible part of its parent vertically.
                // When the parent is scrolled its DisplayRectangle Y is negative, so the absolute
                // value is the scroll offset. With an offset of 300, a parent 800 high and a
                // control 250 high, Y = 300 + 400 − 125 = 575.
                if (this._signatureInput.PopupManualLocation == new Point(-1, -1))
                {
                    int pageViewLocationOffSet = this._pageViewBase.Parent.DisplayRectangle.Location.Y;
                    if (pageViewLocationOffSet < 0)
                    { pageViewLocationOffSet = pageViewLocationOffSet * -1; }

                    this.Location = new Point(this._pageViewBase.Size.Width / 2 - this.Size.Width / 2,
                        pageViewLocationOffSet + this._pageViewBase.Parent.Size.Height / 2 - this.Size.Height / 2);
                }
                else
                {
                    // A stored location is kept in decimillimeters at zoom 1, so it is converted
                    // with the page's current zoom.
                    float zoomRate = this._pageViewBase.ZoomRate;
                    this.Location = Unit.Decimillimeter2Pixel(this._signatureInput.PopupManualLocation, zoomRate);
                }
            }
            else
            {
                // Inline mode: the flag is cleared before SetSignAreaSize runs, so no toolbar
                // height is added to the control's size. The control is moved to the signature
                // area's page position, which is SignatureLocation plus the input's
                // absolute-minus-relative offset, scaled by the zoom.
                this.TopToolStripVisibile = false;
                this._panelTop.Visible = this._topToolStripVisible;
                {
                    float zoomRate = this._pageViewBase.ZoomRate;
                    this.Location = Unit.Decimillimeter2Pixel(new Point((int)((this._signatureInput.SignatureLocation.X + (this._signatureInput.AbsoluteLocation.X - this._signatureInput.Location.X)) * zoomRate),
                        (int)((this._signatureInput.SignatureLocation.Y + (this._signatureInput.AbsoluteLocation.Y - this._signatureInput.Location.Y)) * zoomRate)), 1);
                    this.SetSignAreaSize(Unit.Decimillimeter2Pixel(new Size((int)(this._signatureInput.SignatureSize.Width * zoomRate),
                        (int)(this._signatureInput.SignatureSize.Height * zoomRate)), 1));

                    // The dictionary is still empty in this branch, so this single Add cannot
                    // clash with an existing key.
                    this._signatureInputPanels.Add(this._signatureInput, this.GetNewSignImagePanel(this._signatureInput));
                    foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
                    {
                        SignatureInputPanel signImage = kp.Value;
                        signImage.BorderStyle = BorderStyle.FixedSingle;
                        signImage.Enabled = false;
                        signImage.Dock = DockStyle.Fill;
                        this.Controls.Add(signImage);
                    }
                }
            }

            // Any input whose Value is non-empty is decoded from base64 and drawn into its panel
            // with the red line hidden. One such input is enough to count the whole control as
            // signed.
            bool sighed = false;
            foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
            {
                if (!string.IsNullOrEmpty(kp.Key.Value))
                {
                    Image showSignImage = kp.Key.Base64StringToImage(kp.Key.Value);
                    kp.Value.BackColor = this.BackgroundColor;
                    kp.Value.VisibleRedLine = false;
                    kp.Value.SyncSignImage(showSignImage);
                    sighed = true;
                }
            }

            // Unsigned: Delete and Resign are off, and OK is on unless the credit-card signpad is
            // in use; in that case SetCreditcardImage turns OK on once an image arrives. Signed:
            // only Delete is on.
            if (!sighed)
            {
                this.DeleteButtonEnabled = false;

                if (SignatureInputSingletonManager.UseCreditcardSignpad)
                {
                    this.OKButtonEnabled = false;
                }
                else
                {
                    this.OKButtonEnabled = true;
                }
                this.ResignButtonEnabled = false;
            }
            else
            {
                this.DeleteButtonEnabled = true;
                this.OKButtonEnabled = false;
                this.ResignButtonEnabled = false;
            }

            // Copies the state fields onto the buttons. Cancel keeps its field default of true
            // because nothing above changes it.
            this._toolBtnOk.Enabled = this.OKButtonEnabled;
            this._toolBtnCancel.Enabled = this.CancelButtonEnabled;
            this._toolBtnInitialize.Enabled = ResignButtonEnabled;
            this._toolBtnDelete.Enabled = this.DeleteButtonEnabled;
        }

        /// <summary>
        /// Handle event HandleDestroyed Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SignatureNavigatorControl_HandleDestroyed(object sender, EventArgs e)
        {
            Trace.WriteLine("APP DEBUG - SignatureNavigatorControl_HandleDestroyed 2");
        }

        /// <summary>
        /// Removes the four Click handlers the constructors added. Delegates to the same method on
        /// the same instance compare equal, so these new instances remove the ones already
        /// attached, and a second call does nothing.
        /// </summary>
        public void ReleaseSignatureNavigationControlEvent()
        {
            this._toolBtnInitialize.Click -= new EventHandler(this._toolBtnInitialize_Click);
            this._toolBtnDelete.Click -= new EventHandler(this._toolBtnDelete_Click);
            this._toolBtnCancel.Click -= new EventHandler(this._toolBtnCancel_Click);
            this._toolBtnOk.Click -= new EventHandler(this._toolBtnOk_Click);
        }

        #endregion Construct UI

        #region Public Method and Property

        /// <summary>
        /// Only stores the flag. The constructor applies it to the toolbar panel itself, and
        /// SetSignAreaSize reads it.
        /// </summary>
        public bool TopToolStripVisibile
        {
            get
            {
                return this._topToolStripVisible;
            }
            set
            {
                this._topToolStripVisible = value;
            }
        }

        /// <summary>
        /// Each setter keeps its field and its button in step, but code that sets a button's
        /// Enabled directly, as SetCreditcardImage and the resign click do, leaves the field's old
        /// value in place.
        /// </summary>
        public bool OKButtonEnabled
        {
            get
            {
                return this._okButtonEnabled;
            }
            set
            {
                this._okButtonEnabled = value;
                this._toolBtnOk.Enabled = value;
            }
        }

        public bool CancelButtonEnabled
        {
            get
            {
                return this._cancelButtonEnabled;
            }
            set
            {
                this._cancelButtonEnabled = value;
                this._toolBtnCancel.Enabled = value;
            }
        }

        public bool ResignButtonEnabled
        {
            get
            {
                return this._resignButtonEnabled;
            }
            set
            {
                this._resignButtonEnabled = value;
                this._toolBtnInitialize.Enabled = value;
            }
        }

        public bool DeleteButtonEnabled
        {
            get
            {
                return this._deleteButtonEnabled;
            }
            set
            {
                this._deleteButtonEnabled = value;
                this._toolBtnDelete.Enabled = value;
            }
        }

        /// <summary>
        /// Adds the toolbar height only when the top-toolbar flag is set; with a 38-pixel strip,
        /// 300x120 becomes 300x158.
        /// </summary>
        internal void SetSignAreaSize(Size size)
        {
            int toolStripHeight = 0;
            if (this._topToolStripVisible)
            { toolStripHeight = _toolStrip.Height; }
            this.Size = new Size(size.Width, size.Height + toolStripHeight);
        }

        /// <summary>
        /// Inputs without a panel are ignored. Invalidate(true) repaints the panel's child controls
        /// as well.
        /// </summary>
        internal void SetImageRender(SignatureInput signatureInput, Image img = null)
        {
            if (this._signatureInputPanels.ContainsKey(signatureInput))
            {
                this._signatureInputPanels[signatureInput].SyncSignImage(img);
                this._signatureInputPanels[signatureInput].Invalidate(true);
            }
        }

        /// <summary>
        /// A non-null image turns the OK button on directly; a null image leaves it as it was but
        /// is still passed to the panel.
        /// </summary>
        internal void SetCreditcardImage(SignatureInput signatureInput, Image img = null)
        {
            if(img != null)
                this._toolBtnOk.Enabled = true;
            if(this._signatureInputPanels.ContainsKey(signatureInput))
            {
                this._signatureInputPanels[signatureInput].SyncCreditcardImage(img);
                this._signatureInputPanels[signatureInput].Invalidate(true);
            }
        }

        /// <summary>
        /// Disables Resign first so it can't be clicked again while each input handles its resign.
        /// ResignSignatureControl is the separate entry point that resets each panel's drawing.
        /// </summary>
        private void _toolBtnInitialize_Click(object sender, EventArgs e)
        {
            this._toolBtnInitialize.Enabled = false;
            foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
            {
                kp.Key.SignatureInputControl_OnResign();
            }
        }

        public void ResignSignatureControl()
        {
            foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
            {
                kp.Value.InitializeDraw();
            }
        }

        private void _toolBtnDelete_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
            {
                kp.Key.SignatureInputControl_OnDelete();
            }
        }

        /// <summary>
        /// With more than one panel and a document, a single document-level call confirms the whole
        /// dialog instead of each input's own OK.
        /// </summary>
        private void _toolBtnOk_Click(object sender, EventArgs e)
        {
            if (this._signatureInputPanels.Count > 1 && this._formDocument != null)
            {
                this._formDocument.OkSignCustomDialog();
            }
            else
            {
                foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
                {
                    kp.Key.SignatureInputControl_OnOk();
                }
            }
        }

        private void _toolBtnCancel_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<SignatureInput, SignatureInputPanel> kp in this._signatureInputPanels)
            {
                kp.Key.SignatureInputControl_OnCancel();
            }
        }
        #endregion Public Method

        #region Private Method

        /// <summary>
        /// Sizes the panel from the input, with decimillimeters scaled by the zoom, truncated to
        /// int and then converted to pixels. A positive PopupExpandRate scales the signature size;
        /// for 1000x400 at zoom 1 and rate 1.5 that is 1500x600 before conversion. A negative rate
        /// uses the signature width with the input's own height, and zero uses the input's size.
        /// </summary>
        private SignatureInputPanel GetNewSignImagePanel(SignatureInput signatureInput)
        {
            SignatureInputPanel signImage = new SignatureInputPanel();

            float zoomRate = signatureInput.GetZoomRate();
            if (signatureInput.PopupExpandRate > 0)
            {
                Size panelSize = Size.Empty;
                panelSize = Unit.Decimillimeter2Pixel(new Size((int)(signatureInput.SignatureSize.Width * (double)zoomRate * signatureInput.PopupExpandRate),
                    (int)(signatureInput.SignatureSize.Height * (double)zoomRate * signatureInput.PopupExpandRate)), 1);

                signImage.Size = panelSize;
            }
            else if (signatureInput.PopupExpandRate < 0)
            {
                Size panelSize = Size.Empty;
                panelSize = Unit.Decimillimeter2Pixel(new Size((int)(signatureInput.SignatureSize.Width * (double)zoomRate), (int)(signatureInput.Size.Height * (double)zoomRate)), 1);
                signImage.Size = panelSize;
            }
            else
            {
                Size panelSize = Size.Empty;
                panelSize = Unit.Decimillimeter2Pixel(new Size((int)(signatureInput.Size.Width * (double)zoomRate), (int)(signatureInput.Size.Height * (double)zoomRate)), 1);
                signImage.Size = panelSize;
            }
            return signImage;
        }
        #endregion Private Method
        #region Image Panel
        /// <summary>
        /// Becomes the BackColor of panels that already show a stored signature.
        /// </summary>
        public Color BackgroundColor { get; set; }
        #endregion Image Panel

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private Panel _panelTop;
        private TabpointToolStrip _toolStrip;
        private ToolStripButton _toolBtnInitialize;
        private ToolStripButton _toolBtnDelete;
        private ToolStripButton _toolBtnCancel;
        private ToolStripButton _toolBtnOk;
        private bool _topToolStripVisible = true;
        private bool _okButtonEnabled = true;
        private bool _cancelButtonEnabled = true;
        private bool _deleteButtonEnabled = true;

        /// <summary>
        /// Disposes only the designer's component container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer layout: a 38-pixel toolbar panel docked to the bottom, with Resign and Delete
        /// on the left, Cancel and OK aligned right, and button images loaded from the control's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignatureNavigatorControl));
            this._panelTop = new Panel();
            this._toolStrip = new TabpointToolStrip();
            this._toolBtnInitialize = new ToolStripButton();
            this._toolBtnDelete = new ToolStripButton();
            this._toolBtnCancel = new ToolStripButton();
            this._toolBtnOk = new ToolStripButton();
            this._panelTop.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelTop
            // 
            this._panelTop.BackgroundImageLayout = ImageLayout.None;
            this._panelTop.Controls.Add(this._toolStrip);
            this._panelTop.Dock = DockStyle.Bottom;
            this._panelTop.Location = new Point(0, 144);
            this._panelTop.Name = "_panelTop";
            this._panelTop.Size = new Size(253, 38);
            this._panelTop.TabIndex = 8;
            // 
            // _toolStrip
            // 
            this._toolStrip.AutoSize = false;
            this._toolStrip.BackgroundImageLayout = ImageLayout.None;
            this._toolStrip.Dock = DockStyle.Fill;
            this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new ToolStripItem[] {
            this._toolBtnInitialize,
            this._toolBtnDelete,
            this._toolBtnCancel,
            this._toolBtnOk});
            this._toolStrip.Location = new Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new Size(253, 38);
            this._toolStrip.TabIndex = 7;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _toolBtnInitialize
            // 
            this._toolBtnInitialize.AutoSize = false;
            this._toolBtnInitialize.Image = ((Image)(resources.GetObject("_toolBtnInitialize.Image")));
            this._toolBtnInitialize.ImageScaling = ToolStripItemImageScaling.None;
            this._toolBtnInitialize.ImageTransparentColor = Color.Magenta;
            this._toolBtnInitialize.Name = "_toolBtnInitialize";
            this._toolBtnInitialize.Size = new Size(35, 35);
            this._toolBtnInitialize.TextAlign = ContentAlignment.TopCenter;
            this._toolBtnInitialize.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // _toolBtnDelete
            // 
            this._toolBtnDelete.AutoSize = false;
            this._toolBtnDelete.Image = ((Image)(resources.GetObject("_toolBtnDelete.Image")));
            this._toolBtnDelete.ImageScaling = ToolStripItemImageScaling.None;
            this._toolBtnDelete.ImageTransparentColor = Color.Magenta;
            this._toolBtnDelete.Name = "_toolBtnDelete";
            this._toolBtnDelete.Size = new Size(35, 35);
            this._toolBtnDelete.TextAlign = ContentAlignment.TopCenter;
            this._toolBtnDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // _toolBtnCancel
            // 
            this._toolBtnCancel.Alignment = ToolStripItemAlignment.Right;
            this._toolBtnCancel.AutoSize = false;
            this._toolBtnCancel.Image = ((Image)(resources.GetObject("_toolBtnCancel.Image")));
            this._toolBtnCancel.ImageScaling = ToolStripItemImageScaling.None;
            this._toolBtnCancel.ImageTransparentColor = Color.Magenta;
            this._toolBtnCancel.Name = "_toolBtnCancel";
            this._toolBtnCancel.Size = new Size(35, 35);
            this._toolBtnCancel.TextAlign = ContentAlignment.TopCenter;
            this._toolBtnCancel.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // _toolBtnOk
            // 
            this._toolBtnOk.Alignment = ToolStripItemAlignment.Right;
            this._toolBtnOk.AutoSize = false;
            this._toolBtnOk.Image = ((Image)(resources.GetObject("_toolBtnOk.Image")));
            this._toolBtnOk.ImageScaling = ToolStripItemImageScaling.None;
            this._toolBtnOk.ImageTransparentColor = Color.Magenta;
            this._toolBtnOk.Name = "_toolBtnOk";
            this._toolBtnOk.Size = new Size(35, 35);
            this._toolBtnOk.TextAlign = ContentAlignment.TopCenter;
            this._toolBtnOk.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // SignatureNavigatorControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this._panelTop);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "SignatureNavigatorControl";
            this.Size = new Size(253, 182);
            this._panelTop.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
