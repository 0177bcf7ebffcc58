/*
 * Modal dialog that shows an address in a text box, with an optional message in dark red above it,
 * and hands the edited address back through Url when the user confirms. The caller sets Url before
 * showing, or passes both values to the two-argument constructor. On load both values are copied
 * into the controls. OK copies the text box back into Url and closes with DialogResult.OK. Cancel
 * or Escape (CancelButton is _btnCancel) closes with DialogResult.Cancel and leaves Url unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Dialog
{
    /// <summary>
    /// 주소를 입력 받아 저장하는 대화 상자
    /// </summary>
    public class ChangeUrlDlg : System.Windows.Forms.Form
    {
        #region Conponent Designer variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.TextBox _textBoxStringUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label _labelErrorMessage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._textBoxStringUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._labelErrorMessage = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point( 14, 76 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 378, 2 );
            this.label3.TabIndex = 109;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point( 387, 71 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 94, 12 );
            this.label7.TabIndex = 108;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point( 167, 94 );
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size( 75, 25 );
            this._btnOk.TabIndex = 106;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler( this._btnOk_Click );
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point( 257, 94 );
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size( 75, 25 );
            this._btnCancel.TabIndex = 107;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _textBoxStringUrl
            // 
            this._textBoxStringUrl.Location = new System.Drawing.Point( 58, 41 );
            this._textBoxStringUrl.Name = "_textBoxStringUrl";
            this._textBoxStringUrl.Size = new System.Drawing.Size( 425, 21 );
            this._textBoxStringUrl.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 15, 46 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 37, 12 );
            this.label1.TabIndex = 111;
            this.label1.Text = "주소 :";
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this._labelErrorMessage );
            this.panel1.Location = new System.Drawing.Point( 14, 12 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 469, 23 );
            this.panel1.TabIndex = 112;
            // 
            // _labelErrorMessage
            // 
            this._labelErrorMessage.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) ) );
            this._labelErrorMessage.ForeColor = System.Drawing.Color.DarkRed;
            this._labelErrorMessage.Location = new System.Drawing.Point( 3, 6 );
            this._labelErrorMessage.Name = "_labelErrorMessage";
            this._labelErrorMessage.Size = new System.Drawing.Size( 466, 17 );
            this._labelErrorMessage.TabIndex = 0;
            this._labelErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChangeUrlDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size( 495, 133 );
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.label7 );
            this.Controls.Add( this._textBoxStringUrl );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this._btnOk );
            this.Controls.Add( this._btnCancel );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeUrlDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "연결 주소 설정";
            this.Load += new System.EventHandler( this.ChangeUrlDlg_Load );
            this.panel1.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
        #endregion

        /// <summary>
        /// Holds the address between the caller and the dialog. It is read into the text box on
        /// Load and written back only by the OK handler.
        /// </summary>
        string _url = string.Empty;
        string _errorMessage = string.Empty;

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Read-only, so the two-argument constructor is the only way to set a message; the
        /// parameterless constructor leaves it empty.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public ChangeUrlDlg()
        {
            InitializeComponent();
        }

        public ChangeUrlDlg( string url, string errorMessage )
        {
            _url = url;
            _errorMessage = errorMessage;
            // The fields only reach the controls later, in the Load handler, so assigning them
            // before InitializeComponent does not affect what is displayed.
            InitializeComponent();
        }

        private void ChangeUrlDlg_Load( object sender, EventArgs e )
        {
            // Runs when the form first loads, so a Url set after construction but before showing
            // is what the text box displays.
            _labelErrorMessage.Text = _errorMessage;

            _textBoxStringUrl.Text = Url;
            _textBoxStringUrl.Focus();
            // Selecting the whole existing address lets the user type a replacement directly.
            _textBoxStringUrl.SelectAll();
        }

        private void _btnOk_Click( object sender, EventArgs e )
        {
            Url = _textBoxStringUrl.Text;
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
