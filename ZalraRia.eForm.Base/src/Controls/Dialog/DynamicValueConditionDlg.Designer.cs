namespace ZalraRia.eForm.Base.Controls.Dialog
{
    partial class DynamicValueConditionDlg
    {
        private System.ComponentModel.IContainer components = null;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._radioButtonConditionSystemField1 = new System.Windows.Forms.RadioButton();
            this._radioButtonConditionControl1 = new System.Windows.Forms.RadioButton();
            this._radioButtonConditionParameterField1 = new System.Windows.Forms.RadioButton();
            this._cmbConditionValue1 = new System.Windows.Forms.ComboBox();
            this._labelConnectCondition = new System.Windows.Forms.Label();
            this._cmbCondition = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._radioButtonConditionSystemField2 = new System.Windows.Forms.RadioButton();
            this._txtConditionText2 = new System.Windows.Forms.TextBox();
            this._radioButtonConditionText2 = new System.Windows.Forms.RadioButton();
            this._radioButtonConditionControl2 = new System.Windows.Forms.RadioButton();
            this._cmbConditionValue2 = new System.Windows.Forms.ComboBox();
            this._radioButtonConditionParameterField2 = new System.Windows.Forms.RadioButton();
            this._radioButtonConnectAnd = new System.Windows.Forms.RadioButton();
            this._radioButtonConnectOr = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._radioButtonConditionSystemField1);
            this.groupBox1.Controls.Add(this._radioButtonConditionControl1);
            this.groupBox1.Controls.Add(this._radioButtonConditionParameterField1);
            this.groupBox1.Controls.Add(this._cmbConditionValue1);
            this.groupBox1.Location = new System.Drawing.Point(12, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(291, 84);
            this.groupBox1.TabIndex = 76;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "비교대상 1";
            // 
            // _radioButtonConditionSystemField1
            // 
            this._radioButtonConditionSystemField1.AutoSize = true;
            this._radioButtonConditionSystemField1.Location = new System.Drawing.Point(197, 24);
            this._radioButtonConditionSystemField1.Name = "_radioButtonConditionSystemField1";
            this._radioButtonConditionSystemField1.Size = new System.Drawing.Size(87, 16);
            this._radioButtonConditionSystemField1.TabIndex = 6;
            this._radioButtonConditionSystemField1.TabStop = true;
            this._radioButtonConditionSystemField1.Text = "시스템 필드";
            this._radioButtonConditionSystemField1.UseVisualStyleBackColor = true;
            this._radioButtonConditionSystemField1.CheckedChanged += new System.EventHandler(this._radioButtonConditionSystemField1_CheckedChanged);
            // 
            // _radioButtonConditionControl1
            // 
            this._radioButtonConditionControl1.AutoSize = true;
            this._radioButtonConditionControl1.Location = new System.Drawing.Point(11, 24);
            this._radioButtonConditionControl1.Name = "_radioButtonConditionControl1";
            this._radioButtonConditionControl1.Size = new System.Drawing.Size(75, 16);
            this._radioButtonConditionControl1.TabIndex = 1;
            this._radioButtonConditionControl1.TabStop = true;
            this._radioButtonConditionControl1.Text = "컨트롤 값";
            this._radioButtonConditionControl1.UseVisualStyleBackColor = true;
            this._radioButtonConditionControl1.CheckedChanged += new System.EventHandler(this._radioButtonConditionControl1_CheckedChanged);
            // 
            // _radioButtonConditionParameterField1
            // 
            this._radioButtonConditionParameterField1.AutoSize = true;
            this._radioButtonConditionParameterField1.Location = new System.Drawing.Point(92, 24);
            this._radioButtonConditionParameterField1.Name = "_radioButtonConditionParameterField1";
            this._radioButtonConditionParameterField1.Size = new System.Drawing.Size(99, 16);
            this._radioButtonConditionParameterField1.TabIndex = 0;
            this._radioButtonConditionParameterField1.TabStop = true;
            this._radioButtonConditionParameterField1.Text = "파라미터 필드";
            this._radioButtonConditionParameterField1.UseVisualStyleBackColor = true;
            this._radioButtonConditionParameterField1.CheckedChanged += new System.EventHandler(this._radioButtonConditionParameterField1_CheckedChanged);
            // 
            // _cmbConditionValue1
            // 
            this._cmbConditionValue1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._cmbConditionValue1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cmbConditionValue1.FormattingEnabled = true;
            this._cmbConditionValue1.Location = new System.Drawing.Point(11, 46);
            this._cmbConditionValue1.Name = "_cmbConditionValue1";
            this._cmbConditionValue1.Size = new System.Drawing.Size(267, 20);
            this._cmbConditionValue1.TabIndex = 2;
            // 
            // _labelConnectCondition
            // 
            this._labelConnectCondition.AutoSize = true;
            this._labelConnectCondition.Location = new System.Drawing.Point(21, 20);
            this._labelConnectCondition.Name = "_labelConnectCondition";
            this._labelConnectCondition.Size = new System.Drawing.Size(121, 12);
            this._labelConnectCondition.TabIndex = 89;
            this._labelConnectCondition.Text = "이전 조건과의 관계 : ";
            // 
            // _cmbCondition
            // 
            this._cmbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbCondition.FormattingEnabled = true;
            this._cmbCondition.Items.AddRange(new object[] {
            "==",
            "!="});
            this._cmbCondition.Location = new System.Drawing.Point(311, 97);
            this._cmbCondition.Name = "_cmbCondition";
            this._cmbCondition.Size = new System.Drawing.Size(63, 20);
            this._cmbCondition.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._radioButtonConditionSystemField2);
            this.groupBox2.Controls.Add(this._txtConditionText2);
            this.groupBox2.Controls.Add(this._radioButtonConditionText2);
            this.groupBox2.Controls.Add(this._radioButtonConditionControl2);
            this.groupBox2.Controls.Add(this._cmbConditionValue2);
            this.groupBox2.Controls.Add(this._radioButtonConditionParameterField2);
            this.groupBox2.Location = new System.Drawing.Point(380, 51);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(361, 84);
            this.groupBox2.TabIndex = 82;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "비교대상 2";
            // 
            // _radioButtonConditionSystemField2
            // 
            this._radioButtonConditionSystemField2.AutoSize = true;
            this._radioButtonConditionSystemField2.Location = new System.Drawing.Point(238, 24);
            this._radioButtonConditionSystemField2.Name = "_radioButtonConditionSystemField2";
            this._radioButtonConditionSystemField2.Size = new System.Drawing.Size(87, 16);
            this._radioButtonConditionSystemField2.TabIndex = 5;
            this._radioButtonConditionSystemField2.TabStop = true;
            this._radioButtonConditionSystemField2.Text = "시스템 필드";
            this._radioButtonConditionSystemField2.UseVisualStyleBackColor = true;
            this._radioButtonConditionSystemField2.CheckedChanged += new System.EventHandler(this._radioButtonConditionSystemField2_CheckedChanged);
            // 
            // _txtConditionText2
            // 
            this._txtConditionText2.Location = new System.Drawing.Point(11, 46);
            this._txtConditionText2.Name = "_txtConditionText2";
            this._txtConditionText2.Size = new System.Drawing.Size(336, 21);
            this._txtConditionText2.TabIndex = 4;
            this._txtConditionText2.Visible = false;
            // 
            // _radioButtonConditionText2
            // 
            this._radioButtonConditionText2.AutoSize = true;
            this._radioButtonConditionText2.Location = new System.Drawing.Point(92, 24);
            this._radioButtonConditionText2.Name = "_radioButtonConditionText2";
            this._radioButtonConditionText2.Size = new System.Drawing.Size(35, 16);
            this._radioButtonConditionText2.TabIndex = 2;
            this._radioButtonConditionText2.TabStop = true;
            this._radioButtonConditionText2.Text = "값";
            this._radioButtonConditionText2.UseVisualStyleBackColor = true;
            this._radioButtonConditionText2.CheckedChanged += new System.EventHandler(this._radioButtonConditionText2_CheckedChanged);
            // 
            // _radioButtonConditionControl2
            // 
            this._radioButtonConditionControl2.AutoSize = true;
            this._radioButtonConditionControl2.Location = new System.Drawing.Point(11, 24);
            this._radioButtonConditionControl2.Name = "_radioButtonConditionControl2";
            this._radioButtonConditionControl2.Size = new System.Drawing.Size(75, 16);
            this._radioButtonConditionControl2.TabIndex = 1;
            this._radioButtonConditionControl2.TabStop = true;
            this._radioButtonConditionControl2.Text = "컨트롤 값";
            this._radioButtonConditionControl2.UseVisualStyleBackColor = true;
            this._radioButtonConditionControl2.CheckedChanged += new System.EventHandler(this._radioButtonConditionControl2_CheckedChanged);
            // 
            // _cmbConditionValue2
            // 
            this._cmbConditionValue2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._cmbConditionValue2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cmbConditionValue2.FormattingEnabled = true;
            this._cmbConditionValue2.Location = new System.Drawing.Point(11, 46);
            this._cmbConditionValue2.Name = "_cmbConditionValue2";
            this._cmbConditionValue2.Size = new System.Drawing.Size(336, 20);
            this._cmbConditionValue2.TabIndex = 3;
            // 
            // _radioButtonConditionParameterField2
            // 
            this._radioButtonConditionParameterField2.AutoSize = true;
            this._radioButtonConditionParameterField2.Location = new System.Drawing.Point(133, 24);
            this._radioButtonConditionParameterField2.Name = "_radioButtonConditionParameterField2";
            this._radioButtonConditionParameterField2.Size = new System.Drawing.Size(99, 16);
            this._radioButtonConditionParameterField2.TabIndex = 0;
            this._radioButtonConditionParameterField2.TabStop = true;
            this._radioButtonConditionParameterField2.Text = "파라미터 필드";
            this._radioButtonConditionParameterField2.UseVisualStyleBackColor = true;
            this._radioButtonConditionParameterField2.CheckedChanged += new System.EventHandler(this._radioButtonConditionParameterField2_CheckedChanged);
            // 
            // _radioButtonConnectAnd
            // 
            this._radioButtonConnectAnd.AutoSize = true;
            this._radioButtonConnectAnd.Location = new System.Drawing.Point(148, 18);
            this._radioButtonConnectAnd.Name = "_radioButtonConnectAnd";
            this._radioButtonConnectAnd.Size = new System.Drawing.Size(48, 16);
            this._radioButtonConnectAnd.TabIndex = 0;
            this._radioButtonConnectAnd.TabStop = true;
            this._radioButtonConnectAnd.Text = "AND";
            this._radioButtonConnectAnd.UseVisualStyleBackColor = true;
            // 
            // _radioButtonConnectOr
            // 
            this._radioButtonConnectOr.AutoSize = true;
            this._radioButtonConnectOr.Location = new System.Drawing.Point(205, 18);
            this._radioButtonConnectOr.Name = "_radioButtonConnectOr";
            this._radioButtonConnectOr.Size = new System.Drawing.Size(40, 16);
            this._radioButtonConnectOr.TabIndex = 1;
            this._radioButtonConnectOr.TabStop = true;
            this._radioButtonConnectOr.Text = "OR";
            this._radioButtonConnectOr.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(14, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(645, 2);
            this.label3.TabIndex = 95;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(645, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 12);
            this.label7.TabIndex = 94;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(296, 165);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 25);
            this._btnOk.TabIndex = 3;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(386, 165);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 25);
            this._btnCancel.TabIndex = 4;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // DynamicValueConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(756, 202);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._radioButtonConnectOr);
            this.Controls.Add(this._radioButtonConnectAnd);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._labelConnectCondition);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._cmbCondition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicValueConditionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "조건 설정";
            this.Load += new System.EventHandler(this.DynamicValueConditionDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton _radioButtonConditionControl1;
        private System.Windows.Forms.RadioButton _radioButtonConditionParameterField1;
        private System.Windows.Forms.ComboBox _cmbConditionValue1;
        private System.Windows.Forms.Label _labelConnectCondition;
        private System.Windows.Forms.ComboBox _cmbCondition;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox _cmbConditionValue2;
        private System.Windows.Forms.RadioButton _radioButtonConditionText2;
        private System.Windows.Forms.RadioButton _radioButtonConditionControl2;
        private System.Windows.Forms.RadioButton _radioButtonConditionParameterField2;
        private System.Windows.Forms.RadioButton _radioButtonConnectAnd;
        private System.Windows.Forms.RadioButton _radioButtonConnectOr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.TextBox _txtConditionText2;
        private System.Windows.Forms.RadioButton _radioButtonConditionSystemField1;
        private System.Windows.Forms.RadioButton _radioButtonConditionSystemField2;
    }
}
