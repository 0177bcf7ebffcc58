/*
 * A dialog holds the condition text in a multiline box. OK checks the text first, and only a valid
 * or empty text is copied to Value before DialogResult is set. Cancel, or Escape through
 * CancelButton, leaves Value as it was given.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Raw editor of a condition definition (dynamic values or save errors), opened instead of
    /// the condition dialog when Ctrl+Shift is held: the bracket-tagged text
    /// "[tasks][task ...]...[/task][/tasks]" in one text box. OK stores the text as Value.
    /// </summary>
    public class ChangeControlsValueByConditionDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox _txtValue;
        private Button _btnOk;
        private Button _btnCancel;

        /// <summary>
        /// The text given to the constructor; after OK the edited text ("" when it was cleared).
        /// </summary>
        public object Value
        {
            get;
            private set;
        }

        public ChangeControlsValueByConditionDlg(string value)
        {
            // Value starts as the given text, so Cancel returns it unchanged.
            Value = value;
            InitializeComponent();
            _txtValue.Text = value;
        }

        /// <summary>
        /// Text that does not read as a tasks definition, with its bracket tags turned into XML
        /// tags as the condition runners do, is refused with a warning and the dialog stays open.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            // The trimmed text is what gets checked and stored.
            string value = _txtValue.Text.Trim();
            // An empty box skips the check, so clearing the text is accepted and stored as "".
            if (value.Length > 0)
            {
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    // Only the tags task, tasks, condition, conditions, action and actions are
                    // converted, and \b stops longer names from matching. For example, "[/tasks]"
                    // becomes "</tasks>". Other brackets stay as text.
                    xmlDoc.LoadXml(Regex.Replace(value, @"\[(/?(tasks?|conditions?|actions?)\b[^\]]*)\]", "<$1>"));
                }
                catch (XmlException)
                {
                    xmlDoc = null;
                }
                // The root must be tasks. A well-formed text with another root, such as a lone
                // [task]...[/task], is refused.
                if (xmlDoc == null || xmlDoc.DocumentElement.Name != "tasks")
                {
                    MessageBox.Show(Resources.msg_warn_base29, Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            Value = value;
            // Setting DialogResult closes the modal dialog, while the early return above keeps it
            // open.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._txtValue = new System.Windows.Forms.TextBox();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _txtValue
            // 
            this._txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtValue.Location = new System.Drawing.Point(12, 12);
            this._txtValue.Multiline = true;
            this._txtValue.Name = "_txtValue";
            this._txtValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtValue.Size = new System.Drawing.Size(560, 300);
            this._txtValue.TabIndex = 0;
            this._txtValue.WordWrap = false;
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnOk.Location = new System.Drawing.Point(212, 324);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 25);
            this._btnOk.TabIndex = 1;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(302, 324);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 25);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // ChangeControlsValueByConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this._txtValue);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "ChangeControlsValueByConditionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "조건 직접 편집";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
