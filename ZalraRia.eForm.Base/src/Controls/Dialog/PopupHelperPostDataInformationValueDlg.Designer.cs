namespace ZalraRia.eForm.Base.Controls.Dialog
{
    public partial class PopupHelperPostDataInformationValueDlg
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
            this._cmbValue = new System.Windows.Forms.ComboBox();
            this._radioButtonFieldValue = new System.Windows.Forms.RadioButton();
            this._radioButtonStringValue = new System.Windows.Forms.RadioButton();
            this._textBoxStringValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._textBoxDataKey = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._radioButtonControlValue = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cmbValue
            // 
            this._cmbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbValue.FormattingEnabled = true;
            this._cmbValue.Location = new System.Drawing.Point(32, 104);
            this._cmbValue.Margin = new System.Windows.Forms.Padding(6);
            this._cmbValue.Name = "_cmbValue";
            this._cmbValue.Size = new System.Drawing.Size(453, 32);
            this._cmbValue.TabIndex = 121;
            // 
            // _radioButtonFieldValue
            // 
            this._radioButtonFieldValue.AutoSize = true;
            this._radioButtonFieldValue.Location = new System.Drawing.Point(188, 54);
            this._radioButtonFieldValue.Margin = new System.Windows.Forms.Padding(6);
            this._radioButtonFieldValue.Name = "_radioButtonFieldValue";
            this._radioButtonFieldValue.Size = new System.Drawing.Size(121, 28);
            this._radioButtonFieldValue.TabIndex = 1;
            this._radioButtonFieldValue.TabStop = true;
            this._radioButtonFieldValue.Text = "필드 값";
            this._radioButtonFieldValue.UseVisualStyleBackColor = true;
            this._radioButtonFieldValue.CheckedChanged += new System.EventHandler(this._radioButtonFieldValue_CheckedChanged);
            // 
            // _radioButtonStringValue
            // 
            this._radioButtonStringValue.AutoSize = true;
            this._radioButtonStringValue.Location = new System.Drawing.Point(321, 54);
            this._radioButtonStringValue.Margin = new System.Windows.Forms.Padding(6);
            this._radioButtonStringValue.Name = "_radioButtonStringValue";
            this._radioButtonStringValue.Size = new System.Drawing.Size(145, 28);
            this._radioButtonStringValue.TabIndex = 2;
            this._radioButtonStringValue.TabStop = true;
            this._radioButtonStringValue.Text = "문자열 값";
            this._radioButtonStringValue.UseVisualStyleBackColor = true;
            this._radioButtonStringValue.CheckedChanged += new System.EventHandler(this._radioButtonStringValue_CheckedChanged);
            // 
            // _textBoxStringValue
            // 
            this._textBoxStringValue.Location = new System.Drawing.Point(32, 104);
            this._textBoxStringValue.Margin = new System.Windows.Forms.Padding(6);
            this._textBoxStringValue.Name = "_textBoxStringValue";
            this._textBoxStringValue.Size = new System.Drawing.Size(453, 35);
            this._textBoxStringValue.TabIndex = 118;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(26, 236);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(758, 4);
            this.label3.TabIndex = 117;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(769, 228);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(175, 24);
            this.label7.TabIndex = 116;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(323, 272);
            this._btnOk.Margin = new System.Windows.Forms.Padding(6);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(139, 50);
            this._btnOk.TabIndex = 114;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(490, 272);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(6);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(139, 50);
            this._btnCancel.TabIndex = 115;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._textBoxDataKey);
            this.groupBox1.Location = new System.Drawing.Point(22, 24);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(371, 176);
            this.groupBox1.TabIndex = 122;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "데이터 키";
            // 
            // _textBoxDataKey
            // 
            this._textBoxDataKey.Location = new System.Drawing.Point(30, 102);
            this._textBoxDataKey.Margin = new System.Windows.Forms.Padding(6);
            this._textBoxDataKey.Name = "_textBoxDataKey";
            this._textBoxDataKey.Size = new System.Drawing.Size(307, 35);
            this._textBoxDataKey.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._radioButtonControlValue);
            this.groupBox2.Controls.Add(this._radioButtonFieldValue);
            this.groupBox2.Controls.Add(this._textBoxStringValue);
            this.groupBox2.Controls.Add(this._cmbValue);
            this.groupBox2.Controls.Add(this._radioButtonStringValue);
            this.groupBox2.Location = new System.Drawing.Point(420, 24);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox2.Size = new System.Drawing.Size(522, 176);
            this.groupBox2.TabIndex = 123;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "데이터 값";
            // 
            // _radioButtonControlValue
            // 
            this._radioButtonControlValue.AutoSize = true;
            this._radioButtonControlValue.Location = new System.Drawing.Point(32, 54);
            this._radioButtonControlValue.Margin = new System.Windows.Forms.Padding(6);
            this._radioButtonControlValue.Name = "_radioButtonControlValue";
            this._radioButtonControlValue.Size = new System.Drawing.Size(145, 28);
            this._radioButtonControlValue.TabIndex = 0;
            this._radioButtonControlValue.TabStop = true;
            this._radioButtonControlValue.Text = "컨트롤 값";
            this._radioButtonControlValue.UseVisualStyleBackColor = true;
            this._radioButtonControlValue.CheckedChanged += new System.EventHandler(this._radioButtonControlValue_CheckedChanged);
            // 
            // PopupHelperPostDataInformationValueDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(964, 346);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupHelperPostDataInformationValueDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "데이터 정보 - 편집";
            this.Load += new System.EventHandler(this.PopupHelperPostDataInformationValueDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox _cmbValue;
        private System.Windows.Forms.RadioButton _radioButtonFieldValue;
        private System.Windows.Forms.RadioButton _radioButtonStringValue;
        private System.Windows.Forms.TextBox _textBoxStringValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox _textBoxDataKey;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton _radioButtonControlValue;
    }
}
