/*
 * A message-box form with fixed button captions and an optional system icon. The constructor sets
 * the title and text, picks the icon, and shows only the buttons a MessageBoxButtons value needs,
 * with tab order 1, 2, 3. On Load the visible buttons are right-aligned in tab order. A click
 * stores that button's result, readable through the hiding DialogResult property, and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZalraRia.eForm.Base
{
    public class TabPointMessageBox : Form
    {
        /// <summary>
        /// Layout constants in pixels. The icon sits at (FORM_X_MARGIN, FORM_Y_MARGIN), and the
        /// button row ends FORM_X_MARGIN from the right edge.
        /// </summary>
        const int FORM_Y_MARGIN = 20;
        const int FORM_X_MARGIN = 30;
        const int BUTTON_SPACE = 5;
        const int CHECKBOX_SPACE = 15;
        const int TEXT_Y_MARGIN = 30;

        /// <summary>
        /// Holds the sum of the widths of the buttons shown by SetButtons, plus twice FORM_X_MARGIN
        /// once Load runs.
        /// </summary>
        int m_minButtonRowWidth;
        Icon m_sysIcon;
        /// <summary>
        /// Stays DialogResult.None if the form is closed other than by a button.
        /// </summary>
        DialogResult m_result;

        private System.ComponentModel.IContainer components;
        private TextBox txtMessage;

        #region MsgBox 표현 Option 
        #region Buttons Type(Msgbox 표현 option)
        private TabpointButton btnNone;
        private TabpointButton btnNo;
        private TabpointButton btnYes;
        private TabpointButton btnRetry;
        private TabpointButton btnIgnore;
        private TabpointButton btnAbort;
        private TabpointButton btnOK;
        private TabpointButton btnCancel;
        #endregion
        #endregion


        public TabPointMessageBox(string title, string message)
            : this(title, message, MessageBoxIcon.None)
        { }

        public TabPointMessageBox(string title, string message, MessageBoxIcon icon)
            : this(title, message, icon, MessageBoxButtons.OK)
        { }

        public TabPointMessageBox(string title, string message, MessageBoxIcon icon, MessageBoxButtons msgButton)//기본 함수
        {
            InitializeComponent();

            // Form TEXT 저장
            txtMessage.Text = message;   //3. Form TEXT 저장.
            this.Text = title;

            // Message Icon 가져오기
            m_sysIcon = getMessageBoxIcon(icon);

            // Icon이 없을 경우  txtMessage
            if (m_sysIcon == null)
            {
                // Without an icon, the text box moves to (30, 20) and widens by the freed space
                // while keeping its right edge. Designer width 255 at X 97 becomes 255 + 97 - 30 =
                // 322, still ending at 352.
                this.txtMessage.Size = new System.Drawing.Size(this.txtMessage.Width + this.txtMessage.Location.X - FORM_X_MARGIN, this.txtMessage.Height);
                this.txtMessage.Location = new System.Drawing.Point(FORM_X_MARGIN, FORM_Y_MARGIN);
            }

            // Button 파라미터 Setting.
            SetButtons(msgButton);
        }

        #region Message Icon 가져오기
        /// <summary>
        /// Switches on the enum's underlying value, which an enum's GetHashCode returns, so aliases
        /// with equal values share a case. None and any unlisted value return null, which the
        /// constructor treats as no icon.
        /// </summary>
        private static Icon getMessageBoxIcon(MessageBoxIcon icon)
        {
            Icon result = null;

            switch (icon.GetHashCode())
            {
                case 0x10:
                    if (icon == MessageBoxIcon.Hand)
                        result = SystemIcons.Hand;
                    else if (icon == MessageBoxIcon.Hand)
                        result = SystemIcons.Error;
                    break;

                case 0x20:
                    result = SystemIcons.Question;
                    break;

                case 0x30:
                    if (icon == MessageBoxIcon.Exclamation)
                        result = SystemIcons.Exclamation;
                    else
                        result = SystemIcons.Warning;
                    break;

                case 0x40:
                    if (icon == MessageBoxIcon.Asterisk)
                        result = SystemIcons.Asterisk;
                    else
                        result = SystemIcons.Information;
                    break;
                default:
                    result = null;
                    break;
            }

            return result;
        }
        #endregion

        #region Dialog Button Setting
        /// <summary>
        /// Each case shows its buttons in tab order starting at 1 and adds their widths to
        /// m_minButtonRowWidth. Any value not listed, OK included, shows only the OK button. A
        /// repeated call adds to the sum and leaves earlier buttons visible.
        /// </summary>
        public void SetButtons(MessageBoxButtons msgButton)
        {
            switch (msgButton)
            {
                case MessageBoxButtons.OKCancel:
                    m_minButtonRowWidth += SetButtonParams(btnOK, "확인", 1, DialogResult.OK);
                    m_minButtonRowWidth += SetButtonParams(btnCancel, "취소", 2, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    m_minButtonRowWidth += SetButtonParams(btnAbort, "중단", 1, DialogResult.Abort);
                    m_minButtonRowWidth += SetButtonParams(btnRetry, "다시 시도", 2, DialogResult.Retry);
                    m_minButtonRowWidth += SetButtonParams(btnIgnore, "무시", 3, DialogResult.Ignore);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    m_minButtonRowWidth += SetButtonParams(btnYes, "예", 1, DialogResult.Yes);
                    m_minButtonRowWidth += SetButtonParams(btnNo, "아니오", 2, DialogResult.No);
                    m_minButtonRowWidth += SetButtonParams(btnCancel, "취소", 3, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    m_minButtonRowWidth += SetButtonParams(btnYes, "예", 1, DialogResult.Yes);
                    m_minButtonRowWidth += SetButtonParams(btnNo, "아니오", 2, DialogResult.No);
                    break;
                case MessageBoxButtons.RetryCancel:
                    m_minButtonRowWidth += SetButtonParams(btnRetry, "다시 시도", 1, DialogResult.Retry);
                    m_minButtonRowWidth += SetButtonParams(btnCancel, "취소", 2, DialogResult.Cancel);
                    break;
                default:
                    m_minButtonRowWidth += SetButtonParams(btnOK, "확인", 1, DialogResult.OK);
                    break;
            }
        }
        private static int SetButtonParams(Button btn, string text, int tab, DialogResult dr)
        {
            btn.Text = text;
            btn.Visible = true;
            btn.DialogResult = dr;
            btn.TabIndex = tab;

            return btn.Size.Width;   // 버튼의 너비 리턴
        }
        #endregion

        private void DialogBox_Load(object sender, System.EventArgs e)
        {
            m_minButtonRowWidth += FORM_X_MARGIN * 2;

            SetButtonRowLocations();
        }

        /// <summary>
        /// Buttons are ordered by TabIndex and placed from the client width. A button's X is width
        /// - FORM_X_MARGIN - (BUTTON_SPACE + its width) × buttons still to place + BUTTON_SPACE.
        /// With width 364 and two 80-pixel buttons: 364 - 30 - 170 + 5 = 169, then 364 - 30 - 85 +
        /// 5 = 254. The last button therefore ends at 334, FORM_X_MARGIN from the edge.
        /// </summary>
        private void SetButtonRowLocations()
        {
            SortedDictionary<int, Button> buttons = new SortedDictionary<int, Button>();

            // Sort Buttons into dictionary based on TabOrder
            foreach (Control c in Controls)
            {
                Button b = (c as Button);
                if (b != null)
                {
                    // Add throws on a repeated key, so visible buttons need distinct TabIndex
                    // values.
                    if (b.Visible)
                        buttons.Add(b.TabIndex, b);
                }
            }

            int x = this.ClientRectangle.Width;
            int visibleButtonCount = buttons.Count;
            foreach (KeyValuePair<int, Button> KeyValue in buttons)
            {
                Button tempbtn = KeyValue.Value;
                int btnlocation_x = x - FORM_X_MARGIN - (BUTTON_SPACE + tempbtn.Width) * visibleButtonCount + BUTTON_SPACE;
                // Every button takes btnNo's Y so the row stays level, whether or not btnNo is
                // shown.
                int btnlocation_y = btnNo.Location.Y;
                tempbtn.Location = new Point(btnlocation_x, btnlocation_y);
                visibleButtonCount--;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_sysIcon != null)
            {   //아이콘 그리기.
                e.Graphics.DrawIconUnstretched(m_sysIcon, new Rectangle(FORM_X_MARGIN, FORM_Y_MARGIN, m_sysIcon.Width, m_sysIcon.Height));
            }
            base.OnPaint(e);
        }

        #region W-SDK 표시기능
        /// <summary>
        /// Hides Form.DialogResult. Read through a TabPointMessageBox reference, it returns the
        /// stored click result; read through a Form reference, the base property is used.
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return m_result; }
        }
        /// <summary>
        /// Shared by all eight buttons; copies the DialogResult that SetButtonParams gave the
        /// clicked button.
        /// </summary>
        private void btn_Click(object sender, System.EventArgs e)
        {
            Button btn;

            btn = sender as Button;
            m_result = btn.DialogResult;

            Close();
        }
        #endregion

        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Designer 코드"
        /// <summary>
        /// All buttons start hidden, some at negative X. SetButtons reveals the needed ones and
        /// SetButtonRowLocations places them. For shown buttons, the DialogResult set here is
        /// replaced by SetButtonParams.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnNone = new ZalraRia.eForm.Base.TabpointButton();
            this.btnNo = new ZalraRia.eForm.Base.TabpointButton();
            this.btnYes = new ZalraRia.eForm.Base.TabpointButton();
            this.btnRetry = new ZalraRia.eForm.Base.TabpointButton();
            this.btnIgnore = new ZalraRia.eForm.Base.TabpointButton();
            this.btnAbort = new ZalraRia.eForm.Base.TabpointButton();
            this.btnOK = new ZalraRia.eForm.Base.TabpointButton();
            this.btnCancel = new ZalraRia.eForm.Base.TabpointButton();

            this.SuspendLayout();

            //txtMessage
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.BackColor = System.Drawing.SystemColors.Control;
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMessage.Location = new System.Drawing.Point(97, 26);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(255, 70);
            this.txtMessage.TabIndex = 41;

            // btnNone
            this.btnNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNone.AutoSize = true;
            this.btnNone.Location = new System.Drawing.Point(272, 102);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(80, 22);
            this.btnNone.TabIndex = 40;
            this.btnNone.Text = "None";
            this.btnNone.UseMouseEnter = true;
            this.btnNone.UseVisualStyleBackColor = true;
            this.btnNone.Visible = false;
            this.btnNone.Click += new System.EventHandler(this.btn_Click);

            // btnNo
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.AutoSize = true;
            this.btnNo.Location = new System.Drawing.Point(113, 102);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(79, 22);
            this.btnNo.TabIndex = 39;
            this.btnNo.Text = "No";
            this.btnNo.UseMouseEnter = true;
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Visible = false;
            this.btnNo.Click += new System.EventHandler(this.btn_Click);

            // btnYes
            this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnYes.AutoSize = true;
            this.btnYes.Location = new System.Drawing.Point(34, 102);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(79, 22);
            this.btnYes.TabIndex = 38;
            this.btnYes.Text = "Yes";
            this.btnYes.UseMouseEnter = true;
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Visible = false;
            this.btnYes.Click += new System.EventHandler(this.btn_Click);

            // btnRetry
            this.btnRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRetry.AutoSize = true;
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRetry.Location = new System.Drawing.Point(-126, 102);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(80, 22);
            this.btnRetry.TabIndex = 36;
            this.btnRetry.Text = "Retry";
            this.btnRetry.UseMouseEnter = true;
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Visible = false;
            this.btnRetry.Click += new System.EventHandler(this.btn_Click);

            // btnIgnore
            this.btnIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIgnore.AutoSize = true;
            this.btnIgnore.Location = new System.Drawing.Point(192, 102);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(80, 22);
            this.btnIgnore.TabIndex = 37;
            this.btnIgnore.Text = "Ignore";
            this.btnIgnore.UseMouseEnter = true;
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Visible = false;
            this.btnIgnore.Click += new System.EventHandler(this.btn_Click);

            // btnAbort
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbort.AutoSize = true;
            this.btnAbort.Location = new System.Drawing.Point(-206, 102);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(80, 22);
            this.btnAbort.TabIndex = 35;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseMouseEnter = true;
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Visible = false;
            this.btnAbort.Click += new System.EventHandler(this.btn_Click);

            // btnOK
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.AutoSize = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(-286, 102);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 22);
            this.btnOK.TabIndex = 33;
            this.btnOK.Text = "OK";
            this.btnOK.UseMouseEnter = true;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btn_Click);

            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point(-46, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 22);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseMouseEnter = true;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btn_Click);

            // TabPointMessageBox
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 136);

            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnNone);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabPointMessageBox";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TabPointMessageBox";
            this.Load += new System.EventHandler(this.DialogBox_Load);


            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
