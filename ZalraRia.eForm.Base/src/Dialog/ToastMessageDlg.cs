/*
 * Borderless, always-on-top notification that rises from below the bottom right of the primary
 * screen's working area, pauses, then slides back down and closes itself. A 50 ms timer drives the
 * motion, moving startPosY 5 pixels per tick. The form is repositioned only while startPosY is at
 * or below the fully visible position, so ticks spent above that point act as the pause. Once
 * startPosY is back at the starting height the form disposes its timer and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Dialog
{
    /// <summary>
    /// ToastMessage dialog
    /// </summary>
    public class ToastMessageDlg : System.Windows.Forms.Form
    {
        #region Conponent Designer variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _labelMessage
            // 
            this._labelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelMessage.Location = new System.Drawing.Point(0, 0);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Size = new System.Drawing.Size(293, 68);
            this._labelMessage.TabIndex = 0;
            this._labelMessage.Text = "Message";
            this._labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ToastMessageDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 68);
            this.Controls.Add(this._labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToastMessageDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ToastMessageDlg";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion


        private Timer timer;
        private int startPosX;
        private int startPosY;
        private bool _isClose;
        private Label _labelMessage;
        /// <summary>
        /// The number of pixels startPosY may travel past the fully visible position before the
        /// direction reverses. The form stays still while startPosY goes out and back, so with
        /// 5-pixel steps the pause lasts about 2 × 20 / 5 ticks.
        /// </summary>
        private int _sleep = 20;

        public ToastMessageDlg( string message )
        {
            InitializeComponent();
            this.TopMost = true;
            this.ShowInTaskbar = false;

            timer = new Timer();
            timer.Interval = 50;
            timer.Tick += new EventHandler( timer_Tick );

            _labelMessage.Text = message;
        }

        protected override void OnLoad( EventArgs e )
        {
            // The form starts just below the working area, flush with its right edge, so the first
            // ticks reveal it from the bottom.
            startPosX = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            startPosY = Screen.PrimaryScreen.WorkingArea.Height;

            SetDesktopLocation( startPosX, startPosY );

            base.OnLoad( e );
            timer.Start();
        }

        void timer_Tick( object sender, EventArgs e )
        {
            if (!_isClose)
                startPosY -= 5;
            else
                startPosY += 5;

            if (startPosY < Screen.PrimaryScreen.WorkingArea.Height - this.Height)
            {
                // The direction flips only after startPosY has gone more than _sleep beyond the
                // visible position; the form itself does not move here.
                if(startPosY+_sleep< Screen.PrimaryScreen.WorkingArea.Height - this.Height)
                    _isClose = true;
            }
            else
            {
                // startPosY only changes in steps of 5 from the working-area height, so it returns
                // to exactly that value on the way down.
                if (startPosY == Screen.PrimaryScreen.WorkingArea.Height && _isClose)
                {
                    // Disposing the timer stops further ticks before the form closes.
                    timer.Dispose();
                    Close();
                }
                else
                {
                    SetDesktopLocation( startPosX, startPosY );
                }
            }
        }
    }
}
