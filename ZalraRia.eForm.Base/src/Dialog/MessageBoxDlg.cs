/*
 * Custom message box. A static Show creates the dialog through its private constructor, stores the
 * message, caption, button set and icon in private properties, and shows it modally, returning the
 * DialogResult set by whichever button was clicked. On load the dialog widens itself to fit the
 * text, picks an icon image from the project resources, and builds right-aligned buttons in the
 * button panel for the chosen MessageBoxButtons value. The button tagged "FocusDefault" receives
 * focus each time the form is activated. A second Show overload can give the dialog an owner: the
 * outermost window above the static MessageBoxParent, wrapped by WindowWrapper as an IWin32Window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Dialog
{
    /// <summary>
    /// MessageBox Dialog
    /// </summary>
    public class MessageBoxDlg : System.Windows.Forms.Form
    {
        #region Conponent Designer variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Buttons are created at load time and positioned from this panel's right edge, so its
        /// width, including any widening done before SetButton runs, decides where they land.
        /// </summary>
        private System.Windows.Forms.Panel pnlButtonArea;
        private System.Windows.Forms.PictureBox pbMsgIcon;
        private System.Windows.Forms.Panel pnlMessageArea;
        private System.Windows.Forms.Label lblMsgText;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtonArea = new System.Windows.Forms.Panel();
            this.pbMsgIcon = new System.Windows.Forms.PictureBox();
            this.pnlMessageArea = new System.Windows.Forms.Panel();
            this.lblMsgText = new System.Windows.Forms.Label();
            ( ( System.ComponentModel.ISupportInitialize )( this.pbMsgIcon ) ).BeginInit();
            this.pnlMessageArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonArea
            // 
            this.pnlButtonArea.Location = new System.Drawing.Point( 16, 106 );
            this.pnlButtonArea.Name = "pnlButtonArea";
            this.pnlButtonArea.Size = new System.Drawing.Size( 167, 31 );
            this.pnlButtonArea.TabIndex = 2;
            // 
            // pbMsgIcon
            // 
            this.pbMsgIcon.Location = new System.Drawing.Point( 12, 25 );
            this.pbMsgIcon.Name = "pbMsgIcon";
            this.pbMsgIcon.Size = new System.Drawing.Size( 48, 48 );
            this.pbMsgIcon.TabIndex = 3;
            this.pbMsgIcon.TabStop = false;
            // 
            // pnlMessageArea
            // 
            this.pnlMessageArea.BackColor = System.Drawing.Color.White;
            this.pnlMessageArea.Controls.Add( this.lblMsgText );
            this.pnlMessageArea.Controls.Add( this.pbMsgIcon );
            this.pnlMessageArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMessageArea.Location = new System.Drawing.Point( 0, 0 );
            this.pnlMessageArea.Name = "pnlMessageArea";
            this.pnlMessageArea.Size = new System.Drawing.Size( 202, 100 );
            this.pnlMessageArea.TabIndex = 4;
            // 
            // lblMsgText
            // 
            this.lblMsgText.Location = new System.Drawing.Point( 63, 25 );
            this.lblMsgText.Name = "lblMsgText";
            this.lblMsgText.Size = new System.Drawing.Size( 127, 48 );
            this.lblMsgText.TabIndex = 4;
            this.lblMsgText.Text = "label1";
            this.lblMsgText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageBoxDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 202, 142 );
            this.ControlBox = false;
            this.Controls.Add( this.pnlMessageArea );
            this.Controls.Add( this.pnlButtonArea );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ㅋ";
            ( ( System.ComponentModel.ISupportInitialize )( this.pbMsgIcon ) ).EndInit();
            this.pnlMessageArea.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion
        #endregion

        /// <summary>
        /// Private so that instances come only from Show, which fills Message, MessageBoxButton and
        /// MessageBoxIcon before ShowDialog triggers OnLoad.
        /// </summary>
        private MessageBoxDlg()
        {
            InitializeComponent();
        }

        protected override void OnLoad( EventArgs e )
        {
            // The label text must be set first because AdjustMessageLabelByTextLength measures
            // lblMsgText.Text, not Message.
            lblMsgText.Text = Message;

            // Widening runs before SetButton so the buttons are placed against the widened panel;
            // the three-button layouts then add BUTTON_WIDTH on top of this.
            AdjustMessageLabelByTextLength();
            SetIcon();
            SetButton();

            base.OnLoad( e );
        }

        /// <summary>
        /// Every generated button is BUTTON_WIDTH by BUTTON_HEIGHT, with BUTTON_INTERVAL pixels
        /// between neighbours; BUTTON_INTERVAL also serves as slack in the text-width test.
        /// </summary>
        private const int BUTTON_WIDTH = 80;
        private const int BUTTON_HEIGHT = 23;
        private const int BUTTON_INTERVAL = 10;

        /// <summary>
        /// Grows the form, button panel and label by the same amount when the message is too wide
        /// for the label. Example: with a label 127 wide and text measuring 300, 300 &gt; 137, so
        /// all three grow by 300 - 127 = 173. Text measuring 500 would need 373, but the growth is
        /// capped at 250.
        /// </summary>
        private void AdjustMessageLabelByTextLength()
        {
            using ( Graphics g = Graphics.FromHwnd( this.Handle ) )
            {
                // MeasureString with no width limit gives the width of the whole text on one line,
                // measured in the form's font.
                SizeF size = g.MeasureString( lblMsgText.Text, this.Font );
                // Text no more than BUTTON_INTERVAL wider than the label causes no resize.
                if ( ( int )size.Width > lblMsgText.Width + BUTTON_INTERVAL )
                {
                    int addWidth;
                    addWidth = ( int )size.Width - lblMsgText.Width;
                    // Capping the growth keeps very long messages from making the dialog
                    // arbitrarily wide; the rest must fit inside the label's fixed size.
                    if ( addWidth > 250 )
                        addWidth = 250;
                    this.Width += addWidth;
                    pnlButtonArea.Width += addWidth;
                    lblMsgText.Width += addWidth;
                }
            }
        }

        protected override void OnActivated( EventArgs e )
        {
            // Runs on every activation, not only the first, so returning to the dialog from
            // another window puts focus back on the default button.
            SetFocusDefalt( this.Controls );

            base.OnActivated( e );
        }

        /// <summary>
        /// Depth-first search of the control tree for the first control whose Tag reads
        /// "FocusDefault". It focuses that control and returns true so that outer calls stop
        /// searching. Only controls with a null Tag are searched into, so a control with any other
        /// Tag is skipped together with its children.
        /// </summary>
        private bool SetFocusDefalt( Control.ControlCollection controlCollection )
        {
            foreach ( Control control in controlCollection )
            {
                if ( control.Tag == null )
                {
                    if ( control.Controls.Count > 0 )
                    {
                        if ( SetFocusDefalt( control.Controls ) )
                            return true;
                    }
                }
                else
                {
                    // Because ToString is used, a non-string Tag also matches if its text is
                    // "FocusDefault".
                    if ( !string.IsNullOrEmpty( control.Tag.ToString() ) &&
                         control.Tag.ToString().Equals( "FocusDefault" ) )
                    {
                        control.Focus();
                        return true;
                    }
                }
            }
            // False tells the caller to keep scanning the remaining siblings; at the top level it
            // means nothing was focused.
            return false;
        }

        /// <summary>
        /// These three are set by Show before the form loads and are read only in OnLoad and its
        /// helpers.
        /// </summary>
        private string Message { get; set; }
        private MessageBoxButtons MessageBoxButton { get; set; }
        private MessageBoxIcon MessageBoxIcon { get; set; }
        /// <summary>
        /// MessageBoxIcon.Error and Stop share Hand's value, Information shares Asterisk's and
        /// Warning shares Exclamation's, so these four cases also cover those names. None, or any
        /// value not listed, leaves the picture box without an image.
        /// </summary>
        private void SetIcon()
        {
            switch ( MessageBoxIcon )
            {
                case MessageBoxIcon.Hand:
                    pbMsgIcon.Image = Properties.Resources.msgbox_error;
                    break;
                case MessageBoxIcon.Asterisk:
                    pbMsgIcon.Image = Properties.Resources.msgbox_info;
                    break;
                case MessageBoxIcon.Question:
                    pbMsgIcon.Image = Properties.Resources.msgbox_qust;
                    break;
                case MessageBoxIcon.Exclamation:
                    pbMsgIcon.Image = Properties.Resources.msgbox_warn;
                    break;
            }
        }

        /// <summary>
        /// Dispatches to one layout routine for each supported button set; a value not listed here
        /// leaves the button panel with no buttons.
        /// </summary>
        private void SetButton()
        {
            switch (MessageBoxButton)
            {
                case MessageBoxButtons.OK:
                    SetOKButton();
                    break;
                case MessageBoxButtons.OKCancel:
                    SetOKCancelButton();
                    break;
                case MessageBoxButtons.RetryCancel:
                    SetRetryCancelButton();
                    break;
                case MessageBoxButtons.YesNo:
                    SetYesNoButton();
                    break;
                case MessageBoxButtons.YesNoCancel:
                    SetYesNoCancelButton();
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    SetAbortRetryIgnoreButton();
                    break;
            }
        }

        /// <summary>
        /// Each layout routine clears the panel, then adds buttons from the right edge leftwards.
        /// Each button's Click handler sets DialogResult and closes the form.
        /// </summary>
        private void SetOKButton()
        {
            pnlButtonArea.Controls.Clear();
            TabpointButton btn = new TabpointButton();
            btn.Text = "확인";
            btn.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            // Right-aligned: x is the panel width minus the button width. With the panel's
            // designer width of 167 this gives 167 - 80 = 87.
            btn.Location = new System.Drawing.Point( pnlButtonArea.Width - btn.Width, 3 );

            pnlButtonArea.Controls.Add( btn );
            // Setting DialogResult on a modal form ends ShowDialog with that value, which Show
            // then returns to its caller.
            btn.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            };
            // SetFocusDefalt looks for this Tag. It can be assigned after the button is added
            // because the search happens later, in OnActivated.
            btn.Tag = "FocusDefault";
        }

        private void SetOKCancelButton()
        {
            pnlButtonArea.Controls.Clear();
            TabpointButton btnCancel = new TabpointButton();
            btnCancel.Text = "취소";
            btnCancel.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnCancel.Location = new System.Drawing.Point( pnlButtonArea.Width - btnCancel.Width, 3 );
            pnlButtonArea.Controls.Add( btnCancel );
            btnCancel.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };

            TabpointButton btnOk = new TabpointButton();
            btnOk.Text = "확인";
            btnOk.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            // The second button sits one BUTTON_INTERVAL left of the first: its x is the panel
            // width minus Cancel's width, the gap, and its own width.
            btnOk.Location = new System.Drawing.Point( pnlButtonArea.Width - btnCancel.Width - BUTTON_INTERVAL - btnOk.Width, 3 );
            pnlButtonArea.Controls.Add( btnOk );
            btnOk.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            };
            btnOk.Tag = "FocusDefault";
        }

        /// <summary>
        /// Same two-button layout as OK/Cancel, with Retry on the left as the default button,
        /// returning DialogResult.Retry.
        /// </summary>
        private void SetRetryCancelButton()
        {
            pnlButtonArea.Controls.Clear();
            TabpointButton btnCancel = new TabpointButton();
            btnCancel.Text = "취소";
            btnCancel.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnCancel.Location = new System.Drawing.Point( pnlButtonArea.Width - btnCancel.Width, 3 );
            pnlButtonArea.Controls.Add( btnCancel );
            btnCancel.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };

            TabpointButton btnRetry = new TabpointButton();
            btnRetry.Text = "재시도(&R)";
            btnRetry.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnRetry.Location = new System.Drawing.Point( pnlButtonArea.Width - btnCancel.Width - BUTTON_INTERVAL - btnRetry.Width, 3 );
            pnlButtonArea.Controls.Add( btnRetry );
            btnRetry.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.Retry;
                this.Close();
            };
            btnRetry.Tag = "FocusDefault";
        }

        /// <summary>
        /// No goes at the right edge and Yes to its left; Yes takes the default focus.
        /// </summary>
        private void SetYesNoButton()
        {
            pnlButtonArea.Controls.Clear();
            TabpointButton btnNo = new TabpointButton();
            btnNo.Text = "아니오(&N)";
            btnNo.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnNo.Location = new System.Drawing.Point( pnlButtonArea.Width - btnNo.Width, 3 );
            pnlButtonArea.Controls.Add( btnNo );
            btnNo.Click += (o, e) =>
            {
                this.DialogResult = DialogResult.No;
                this.Close();
            };

            TabpointButton btnYes = new TabpointButton();
            btnYes.Text = "예(&Y)";
            btnYes.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnYes.Location = new System.Drawing.Point( pnlButtonArea.Width - btnYes.Width - BUTTON_INTERVAL - btnNo.Width, 3 );
            pnlButtonArea.Controls.Add( btnYes );
            btnYes.Click += (o, e) =>
            {
                this.DialogResult = DialogResult.Yes;
                this.Close();
            };
            btnYes.Tag = "FocusDefault";
        }

        /// <summary>
        /// Three buttons need one more BUTTON_WIDTH of room, so the form, label and panel each grow
        /// by BUTTON_WIDTH before any button is placed. The positions below read the panel width
        /// after this growth.
        /// </summary>
        private void SetYesNoCancelButton()
        {
            this.Size = new Size( this.Size.Width + BUTTON_WIDTH, this.Size.Height );
            lblMsgText.Size = new Size( lblMsgText.Size.Width + BUTTON_WIDTH, lblMsgText.Size.Height );
            pnlButtonArea.Size = new Size( pnlButtonArea.Size.Width + BUTTON_WIDTH, pnlButtonArea.Size.Height );

            pnlButtonArea.Controls.Clear();
            TabpointButton btnCancel = new TabpointButton();
            // TabIndex runs 0 to 2 from left to right, so Tab moves through Yes, No, Cancel in
            // visual order even though the buttons are added right to left.
            btnCancel.TabIndex = 2;
            btnCancel.Text = "취소";
            btnCancel.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnCancel.Location = new System.Drawing.Point( pnlButtonArea.Width - btnCancel.Width, 3 );
            pnlButtonArea.Controls.Add( btnCancel );
            btnCancel.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };

            TabpointButton btnNo = new TabpointButton();
            btnNo.TabIndex = 1;
            btnNo.Text = "아니오(&N)";
            btnNo.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnNo.Location = new System.Drawing.Point( pnlButtonArea.Width - btnNo.Width - BUTTON_INTERVAL - btnCancel.Width, 3 );
            pnlButtonArea.Controls.Add( btnNo );
            btnNo.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.No;
                this.Close();
            };

            TabpointButton btnYes = new TabpointButton();
            btnYes.TabIndex = 0;
            btnYes.Text = "예(&Y)";
            btnYes.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            // The leftmost position is the panel width minus all three button widths and two
            // intervals.
            btnYes.Location = new System.Drawing.Point( pnlButtonArea.Width - btnYes.Width - BUTTON_INTERVAL - btnCancel.Width - BUTTON_INTERVAL - btnNo.Width, 3 );
            pnlButtonArea.Controls.Add( btnYes );
            btnYes.Click += (o, e) =>
            {
                this.DialogResult = DialogResult.Yes;
                this.Close();
            };
            btnYes.Tag = "FocusDefault";
        }

        /// <summary>
        /// Same three-button pattern as Yes/No/Cancel: widen by BUTTON_WIDTH, then place Ignore,
        /// Retry and Abort from right to left, with Abort as the default.
        /// </summary>
        private void SetAbortRetryIgnoreButton()
        {
            this.Size = new Size( this.Size.Width + BUTTON_WIDTH, this.Size.Height );
            lblMsgText.Size = new Size( lblMsgText.Size.Width + BUTTON_WIDTH, lblMsgText.Size.Height );
            pnlButtonArea.Size = new Size( pnlButtonArea.Size.Width + BUTTON_WIDTH, pnlButtonArea.Size.Height );


            pnlButtonArea.Controls.Clear();
            TabpointButton btnIgnore = new TabpointButton();
            btnIgnore.TabIndex = 2;
            btnIgnore.Text = "무시(&I)";
            btnIgnore.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnIgnore.Location = new System.Drawing.Point( pnlButtonArea.Width - btnIgnore.Width, 3 );
            pnlButtonArea.Controls.Add( btnIgnore );
            btnIgnore.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.Ignore;
                this.Close();
            };

            TabpointButton btnRetry = new TabpointButton();
            btnRetry.TabIndex = 1;
            btnRetry.Text = "재시도(&R)";
            btnRetry.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnRetry.Location = new System.Drawing.Point( pnlButtonArea.Width - btnRetry.Width - BUTTON_INTERVAL - btnIgnore.Width, 3 );
            pnlButtonArea.Controls.Add( btnRetry );
            btnRetry.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.Retry;
                this.Close();
            };

            TabpointButton btnAbort = new TabpointButton();
            btnAbort.TabIndex = 0;
            btnAbort.Text = "중단(&A)";
            btnAbort.Size = new System.Drawing.Size( BUTTON_WIDTH, BUTTON_HEIGHT );
            btnAbort.Location = new System.Drawing.Point( pnlButtonArea.Width - btnAbort.Width - BUTTON_INTERVAL - btnIgnore.Width - BUTTON_INTERVAL - btnRetry.Width, 3 );
            pnlButtonArea.Controls.Add( btnAbort );
            btnAbort.Click += ( o, e ) =>
            {
                this.DialogResult = DialogResult.Abort;
                this.Close();
            };
            btnAbort.Tag = "FocusDefault";
        }

        /// <summary>
        /// Copies the arguments onto a new dialog and blocks in ShowDialog until one of its buttons
        /// closes it.
        /// </summary>
        public static DialogResult Show( IWin32Window owner, string message, string caption, MessageBoxButtons msgBoxButton, MessageBoxIcon msgBoxIcon )
        {
            MessageBoxDlg dlg = new MessageBoxDlg();
            dlg.Text = caption;
            dlg.Message = message;
            dlg.MessageBoxButton = msgBoxButton;
            dlg.MessageBoxIcon = msgBoxIcon;
            // With no owner, ShowDialog uses the currently active window as the owner.
            if ( owner == null )
                return dlg.ShowDialog();
            else
                return dlg.ShowDialog( owner );
        }

        /// <summary>
        /// When autoViewSelect is true and MessageBoxParent is assigned, the dialog is owned by the
        /// outermost window above that parent's handle. Otherwise it behaves like Show with a null
        /// owner.
        /// </summary>
        public static DialogResult Show( bool autoViewSelect, string message, string caption, MessageBoxButtons msgBoxButton, MessageBoxIcon msgBoxIcon )
        {
            if ( autoViewSelect )
            {
                if ( MessageBoxParent == null )
                    return Show( null, message, caption, msgBoxButton, msgBoxIcon );
                else
                    return Show( new WindowWrapper( GetWindowHandle( MessageBoxParent.Handle ) ), message, caption, msgBoxButton, msgBoxIcon );
            }
            else
            {
                return Show( null, message, caption, msgBoxButton, msgBoxIcon );
            }
        }

        /// <summary>
        /// Static, so a single value is shared by every caller; it is the window from which
        /// automatic owner selection starts.
        /// </summary>
        public static IWin32Window MessageBoxParent { get; set; }

        [DllImport( "user32.dll", CharSet = CharSet.Auto )]
        private static extern IntPtr GetParent( IntPtr hWnd );

        /// <summary>
        /// Recursively follows GetParent until it returns zero, and returns the last non-zero
        /// handle. Example: for a control inside a panel on a form, the chain is control, then
        /// panel, then form, and the form's handle is returned if GetParent of the form is zero.
        /// </summary>
        private static IntPtr GetWindowHandle( IntPtr curHandle )
        {
            IntPtr parentHandle;
            parentHandle = GetParent( curHandle );
            if ( parentHandle == IntPtr.Zero )
                return curHandle;
            else
                return GetWindowHandle( parentHandle );
        }
    }

    /// <summary>
    /// Wraps a raw window handle as an IWin32Window so it can be passed to ShowDialog as the owner;
    /// it neither creates nor releases the handle.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper( IntPtr handle )
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
