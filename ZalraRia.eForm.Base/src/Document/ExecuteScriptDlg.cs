/*
 * Shows a read-only dialog that, once loaded, converts a script against a form document, runs it
 * through PluginService and puts the output in the result box. The two-argument constructor must
 * supply both values before the form is shown, because the Load handler reads them.
 */
namespace ZalraRia.eForm.Base.Document
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalraRia.eForm.Base.Document;

    public class ExecuteScriptDlg : Form
    {
        /// <summary>
        /// Both fields are set only by the two-argument constructor and read only by the Load
        /// handler.
        /// </summary>
        FormDocument _formDocument = null;
        string _script = string.Empty;

        private IContainer components = null;
        private RichTextBox _richTextBoxResult;
        private Label label7;
        private Label label2;
        private Button _btnClose;
        
        public ExecuteScriptDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The document and script are stored before InitializeComponent. The script only runs from
        /// the Load handler, so the parameterless constructor leaves the result box empty.
        /// </summary>
        public ExecuteScriptDlg(FormDocument fromDoc, string script)
        {
            _formDocument = fromDoc;
            _script = script;
            InitializeComponent();
        }

        /// <summary>
        /// The button also carries DialogResult.Cancel, so a modal caller sees Cancel after this
        /// Close.
        /// </summary>
        private void _btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        // 로드 시 스크립트 실행 결과 표시
        private void ExecuteScriptDlg_OnLoad(object sender, EventArgs e)
        {
            // Nothing runs when no document was given or when the script is null or empty, and the
            // result box then stays blank.
            if(_formDocument != null && string.IsNullOrEmpty(_script) == false)
            {
                bool bError = false;
                // The script is first converted against the document. Only the converted text is
                // run, and its output replaces the box text.
                string resultScript = PluginService.CheangeOriginalScriptToResultScript(_formDocument, _script, out bError, null);
                _richTextBoxResult.Text = PluginService.RunScriptField(resultScript);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This also wires the Load handler, so every constructor must call it for the script to
        /// run at all.
        /// </summary>
        private void InitializeComponent()
        {
            this._richTextBoxResult = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _richTextBoxResult
            // 
            this._richTextBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._richTextBoxResult.Location = new System.Drawing.Point(13, 13);
            this._richTextBoxResult.Name = "_richTextBoxResult";
            this._richTextBoxResult.ReadOnly = true;
            this._richTextBoxResult.Size = new System.Drawing.Size(486, 342);
            this._richTextBoxResult.TabIndex = 0;
            this._richTextBoxResult.Text = "";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(13, 375);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(393, 2);
            this.label7.TabIndex = 66;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(406, 370);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 12);
            this.label2.TabIndex = 65;
            this.label2.Text = " Contoso e-Form™";
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Location = new System.Drawing.Point(218, 388);
            this._btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 25);
            this._btnClose.TabIndex = 64;
            this._btnClose.Text = "닫기";
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // ExecuteScriptDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 429);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._richTextBoxResult);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExecuteScriptDlg";
            this.ShowIcon = false;
            this.Text = "결과";
            this.Load += new System.EventHandler(this.ExecuteScriptDlg_OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
