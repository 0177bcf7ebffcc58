namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class PopupHelperUrlDlg
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._textBoxStringUrl = new System.Windows.Forms.TextBox();
            this._radioButtonStringUrl = new System.Windows.Forms.RadioButton();
            this._radioButtonFieldUrl = new System.Windows.Forms.RadioButton();
            this._cmbFieldUrl = new System.Windows.Forms.ComboBox();
            this._radioButtonTransFormFieldUrl = new System.Windows.Forms.RadioButton();
            this._btnFileSerach = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(14, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(378, 2);
            this.label3.TabIndex = 109;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(387, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 12);
            this.label7.TabIndex = 108;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(167, 91);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 25);
            this._btnOk.TabIndex = 106;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(257, 91);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 25);
            this._btnCancel.TabIndex = 107;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _textBoxStringUrl
            // 
            this._textBoxStringUrl.Location = new System.Drawing.Point(13, 38);
            this._textBoxStringUrl.Name = "_textBoxStringUrl";
            this._textBoxStringUrl.Size = new System.Drawing.Size(407, 21);
            this._textBoxStringUrl.TabIndex = 110;
            // 
            // _radioButtonStringUrl
            // 
            this._radioButtonStringUrl.AutoSize = true;
            this._radioButtonStringUrl.Location = new System.Drawing.Point(15, 13);
            this._radioButtonStringUrl.Name = "_radioButtonStringUrl";
            this._radioButtonStringUrl.Size = new System.Drawing.Size(59, 16);
            this._radioButtonStringUrl.TabIndex = 0;
            this._radioButtonStringUrl.TabStop = true;
            this._radioButtonStringUrl.Text = "문자열";
            this._radioButtonStringUrl.UseVisualStyleBackColor = true;
            this._radioButtonStringUrl.CheckedChanged += new System.EventHandler(this._radioButtonStringUrl_CheckedChanged);
            // 
            // _radioButtonFieldUrl
            // 
            this._radioButtonFieldUrl.AutoSize = true;
            this._radioButtonFieldUrl.Location = new System.Drawing.Point(77, 13);
            this._radioButtonFieldUrl.Name = "_radioButtonFieldUrl";
            this._radioButtonFieldUrl.Size = new System.Drawing.Size(99, 16);
            this._radioButtonFieldUrl.TabIndex = 1;
            this._radioButtonFieldUrl.TabStop = true;
            this._radioButtonFieldUrl.Text = "파라미터 필드";
            this._radioButtonFieldUrl.UseVisualStyleBackColor = true;
            this._radioButtonFieldUrl.CheckedChanged += new System.EventHandler(this._radioButtonFieldUrl_CheckedChanged);
            // 
            // _cmbFieldUrl
            // 
            this._cmbFieldUrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbFieldUrl.FormattingEnabled = true;
            this._cmbFieldUrl.Location = new System.Drawing.Point(13, 38);
            this._cmbFieldUrl.Name = "_cmbFieldUrl";
            this._cmbFieldUrl.Size = new System.Drawing.Size(470, 20);
            this._cmbFieldUrl.TabIndex = 113;
            // 
            // _radioButtonTransFormFieldUrl
            // 
            this._radioButtonTransFormFieldUrl.AutoSize = true;
            this._radioButtonTransFormFieldUrl.Location = new System.Drawing.Point(178, 13);
            this._radioButtonTransFormFieldUrl.Name = "_radioButtonTransFormFieldUrl";
            this._radioButtonTransFormFieldUrl.Size = new System.Drawing.Size(75, 16);
            this._radioButtonTransFormFieldUrl.TabIndex = 2;
            this._radioButtonTransFormFieldUrl.TabStop = true;
            this._radioButtonTransFormFieldUrl.Text = "변형 필드";
            this._radioButtonTransFormFieldUrl.UseVisualStyleBackColor = true;
            this._radioButtonTransFormFieldUrl.CheckedChanged += new System.EventHandler(this._radioButtonTransFormFieldUrl_CheckedChanged);
            // 
            // _btnFileSerach
            // 
            this._btnFileSerach.Location = new System.Drawing.Point(426, 38);
            this._btnFileSerach.Name = "_btnFileSerach";
            this._btnFileSerach.Size = new System.Drawing.Size(58, 21);
            this._btnFileSerach.TabIndex = 114;
            this._btnFileSerach.Text = "찾기..";
            this._btnFileSerach.UseVisualStyleBackColor = true;
            this._btnFileSerach.Click += new System.EventHandler(this._btnFileSerach_Click);
            // 
            // PopupHelperUrlDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(495, 128);
            this.Controls.Add(this._btnFileSerach);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._radioButtonTransFormFieldUrl);
            this.Controls.Add(this._cmbFieldUrl);
            this.Controls.Add(this._radioButtonFieldUrl);
            this.Controls.Add(this._radioButtonStringUrl);
            this.Controls.Add(this._textBoxStringUrl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupHelperUrlDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "주소";
            this.Load += new System.EventHandler(this.PopupHelperUrlDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.TextBox _textBoxStringUrl;
        private System.Windows.Forms.RadioButton _radioButtonStringUrl;
        private System.Windows.Forms.RadioButton _radioButtonFieldUrl;
        private System.Windows.Forms.ComboBox _cmbFieldUrl;
        private System.Windows.Forms.RadioButton _radioButtonTransFormFieldUrl;
        private System.Windows.Forms.Button _btnFileSerach;
    }
}
