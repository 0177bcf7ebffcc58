namespace ZalraRia.eForm.Base.Controls.Dialog
{
    partial class SaveErrorConditionOfConditionDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._radioButtonConnectOr = new System.Windows.Forms.RadioButton();
            this._radioButtonConnectAnd = new System.Windows.Forms.RadioButton();
            this._labelConnectCondition = new System.Windows.Forms.Label();
            this._cmbCondition = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._cmbChangeTargetValue = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._radioButtonChangeTargetPageTemplate = new System.Windows.Forms.RadioButton();
            this._radioButtonChangeTargetControl = new System.Windows.Forms.RadioButton();
            this._cmbChangeTargetObject = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._btnColorPicker = new System.Windows.Forms.Button();
            this._lablePointChangeValue2 = new System.Windows.Forms.Label();
            this._lablePointChangeValue1 = new System.Windows.Forms.Label();
            this._txtPointChangeValue2 = new System.Windows.Forms.TextBox();
            this._txtPointChangeValue1 = new System.Windows.Forms.TextBox();
            this._cmbChangeAttr = new System.Windows.Forms.ComboBox();
            this._txtChangeValue = new System.Windows.Forms.TextBox();
            this._radioButtonChangeVlaue = new System.Windows.Forms.RadioButton();
            this._cmbChangeValue = new System.Windows.Forms.ComboBox();
            this._radioButtonChangeParameterField = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(14, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(743, 2);
            this.label3.TabIndex = 105;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(711, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 12);
            this.label7.TabIndex = 104;
            this.label7.Text = " Northwind e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(358, 200);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 25);
            this._btnOk.TabIndex = 1;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(448, 200);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 25);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _radioButtonConnectOr
            // 
            this._radioButtonConnectOr.AutoSize = true;
            this._radioButtonConnectOr.Location = new System.Drawing.Point(205, 13);
            this._radioButtonConnectOr.Name = "_radioButtonConnectOr";
            this._radioButtonConnectOr.Size = new System.Drawing.Size(40, 16);
            this._radioButtonConnectOr.TabIndex = 108;
            this._radioButtonConnectOr.TabStop = true;
            this._radioButtonConnectOr.Text = "OR";
            this._radioButtonConnectOr.UseVisualStyleBackColor = true;
            // 
            // _radioButtonConnectAnd
            // 
            this._radioButtonConnectAnd.AutoSize = true;
            this._radioButtonConnectAnd.Checked = true;
            this._radioButtonConnectAnd.Location = new System.Drawing.Point(148, 13);
            this._radioButtonConnectAnd.Name = "_radioButtonConnectAnd";
            this._radioButtonConnectAnd.Size = new System.Drawing.Size(48, 16);
            this._radioButtonConnectAnd.TabIndex = 107;
            this._radioButtonConnectAnd.TabStop = true;
            this._radioButtonConnectAnd.Text = "AND";
            this._radioButtonConnectAnd.UseVisualStyleBackColor = true;
            // 
            // _labelConnectCondition
            // 
            this._labelConnectCondition.AutoSize = true;
            this._labelConnectCondition.Location = new System.Drawing.Point(21, 15);
            this._labelConnectCondition.Name = "_labelConnectCondition";
            this._labelConnectCondition.Size = new System.Drawing.Size(121, 12);
            this._labelConnectCondition.TabIndex = 109;
            this._labelConnectCondition.Text = "이전 조건과의 관계 : ";
            // 
            // _cmbCondition
            // 
            this._cmbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbCondition.FormattingEnabled = true;
            this._cmbCondition.Items.AddRange(new object[] {
            "==",
            "!="});
            this._cmbCondition.Location = new System.Drawing.Point(470, 106);
            this._cmbCondition.Name = "_cmbCondition";
            this._cmbCondition.Size = new System.Drawing.Size(63, 20);
            this._cmbCondition.TabIndex = 110;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._cmbChangeTargetValue);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._radioButtonChangeTargetPageTemplate);
            this.groupBox1.Controls.Add(this._radioButtonChangeTargetControl);
            this.groupBox1.Controls.Add(this._cmbChangeTargetObject);
            this.groupBox1.Location = new System.Drawing.Point(14, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(439, 117);
            this.groupBox1.TabIndex = 111;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "조건";
            // 
            // _cmbChangeTargetValue
            // 
            this._cmbChangeTargetValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbChangeTargetValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChangeTargetValue.FormattingEnabled = true;
            this._cmbChangeTargetValue.Location = new System.Drawing.Point(54, 79);
            this._cmbChangeTargetValue.Name = "_cmbChangeTargetValue";
            this._cmbChangeTargetValue.Size = new System.Drawing.Size(361, 20);
            this._cmbChangeTargetValue.TabIndex = 3;
            this._cmbChangeTargetValue.SelectedIndexChanged += new System.EventHandler(this.OnChangeTargetValue_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 12);
            this.label2.TabIndex = 85;
            this.label2.Text = "속성 :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 12);
            this.label1.TabIndex = 84;
            this.label1.Text = "객체 :";
            // 
            // _radioButtonChangeTargetPageTemplate
            // 
            this._radioButtonChangeTargetPageTemplate.AutoSize = true;
            this._radioButtonChangeTargetPageTemplate.Location = new System.Drawing.Point(102, 23);
            this._radioButtonChangeTargetPageTemplate.Name = "_radioButtonChangeTargetPageTemplate";
            this._radioButtonChangeTargetPageTemplate.Size = new System.Drawing.Size(99, 16);
            this._radioButtonChangeTargetPageTemplate.TabIndex = 1;
            this._radioButtonChangeTargetPageTemplate.TabStop = true;
            this._radioButtonChangeTargetPageTemplate.Text = "페이지 템플릿";
            this._radioButtonChangeTargetPageTemplate.UseVisualStyleBackColor = true;
            this._radioButtonChangeTargetPageTemplate.CheckedChanged += new System.EventHandler(this._radioButtonChangeTargetPageTemplate_CheckedChanged);
            // 
            // _radioButtonChangeTargetControl
            // 
            this._radioButtonChangeTargetControl.AutoSize = true;
            this._radioButtonChangeTargetControl.Location = new System.Drawing.Point(13, 23);
            this._radioButtonChangeTargetControl.Name = "_radioButtonChangeTargetControl";
            this._radioButtonChangeTargetControl.Size = new System.Drawing.Size(87, 16);
            this._radioButtonChangeTargetControl.TabIndex = 0;
            this._radioButtonChangeTargetControl.TabStop = true;
            this._radioButtonChangeTargetControl.Text = "컨트롤 속성";
            this._radioButtonChangeTargetControl.UseVisualStyleBackColor = true;
            this._radioButtonChangeTargetControl.CheckedChanged += new System.EventHandler(this._radioButtonChangeTargetControl_CheckedChanged);
            // 
            // _cmbChangeTargetObject
            // 
            this._cmbChangeTargetObject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbChangeTargetObject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._cmbChangeTargetObject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cmbChangeTargetObject.FormattingEnabled = true;
            this._cmbChangeTargetObject.Location = new System.Drawing.Point(54, 46);
            this._cmbChangeTargetObject.Name = "_cmbChangeTargetObject";
            this._cmbChangeTargetObject.Size = new System.Drawing.Size(361, 20);
            this._cmbChangeTargetObject.TabIndex = 2;
            this._cmbChangeTargetObject.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_ChangeTargetObject);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._btnColorPicker);
            this.groupBox2.Controls.Add(this._lablePointChangeValue2);
            this.groupBox2.Controls.Add(this._lablePointChangeValue1);
            this.groupBox2.Controls.Add(this._txtPointChangeValue2);
            this.groupBox2.Controls.Add(this._txtPointChangeValue1);
            this.groupBox2.Controls.Add(this._cmbChangeAttr);
            this.groupBox2.Controls.Add(this._txtChangeValue);
            this.groupBox2.Controls.Add(this._radioButtonChangeVlaue);
            this.groupBox2.Controls.Add(this._cmbChangeValue);
            this.groupBox2.Controls.Add(this._radioButtonChangeParameterField);
            this.groupBox2.Location = new System.Drawing.Point(547, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(337, 117);
            this.groupBox2.TabIndex = 112;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "값";
            // 
            // _btnColorPicker
            // 
            this._btnColorPicker.BackColor = System.Drawing.Color.White;
            this._btnColorPicker.Location = new System.Drawing.Point(11, 48);
            this._btnColorPicker.Name = "_btnColorPicker";
            this._btnColorPicker.Size = new System.Drawing.Size(304, 22);
            this._btnColorPicker.TabIndex = 94;
            this._btnColorPicker.Text = "(R=255,G=255,B=255)";
            this._btnColorPicker.UseVisualStyleBackColor = false;
            // 
            // _lablePointChangeValue2
            // 
            this._lablePointChangeValue2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lablePointChangeValue2.Location = new System.Drawing.Point(69, 84);
            this._lablePointChangeValue2.Name = "_lablePointChangeValue2";
            this._lablePointChangeValue2.Size = new System.Drawing.Size(80, 12);
            this._lablePointChangeValue2.TabIndex = 90;
            this._lablePointChangeValue2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this._lablePointChangeValue2.Visible = false;
            // 
            // _lablePointChangeValue1
            // 
            this._lablePointChangeValue1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lablePointChangeValue1.Location = new System.Drawing.Point(69, 51);
            this._lablePointChangeValue1.Name = "_lablePointChangeValue1";
            this._lablePointChangeValue1.Size = new System.Drawing.Size(80, 12);
            this._lablePointChangeValue1.TabIndex = 89;
            this._lablePointChangeValue1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this._lablePointChangeValue1.Visible = false;
            // 
            // _txtPointChangeValue2
            // 
            this._txtPointChangeValue2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._txtPointChangeValue2.Location = new System.Drawing.Point(150, 78);
            this._txtPointChangeValue2.Name = "_txtPointChangeValue2";
            this._txtPointChangeValue2.Size = new System.Drawing.Size(166, 21);
            this._txtPointChangeValue2.TabIndex = 88;
            this._txtPointChangeValue2.Visible = false;
            // 
            // _txtPointChangeValue1
            // 
            this._txtPointChangeValue1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._txtPointChangeValue1.Location = new System.Drawing.Point(150, 48);
            this._txtPointChangeValue1.Name = "_txtPointChangeValue1";
            this._txtPointChangeValue1.Size = new System.Drawing.Size(166, 21);
            this._txtPointChangeValue1.TabIndex = 87;
            this._txtPointChangeValue1.Visible = false;
            // 
            // _cmbChangeAttr
            // 
            this._cmbChangeAttr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbChangeAttr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChangeAttr.FormattingEnabled = true;
            this._cmbChangeAttr.Location = new System.Drawing.Point(11, 78);
            this._cmbChangeAttr.Name = "_cmbChangeAttr";
            this._cmbChangeAttr.Size = new System.Drawing.Size(305, 20);
            this._cmbChangeAttr.TabIndex = 86;
            this._cmbChangeAttr.Visible = false;
            // 
            // _txtChangeValue
            // 
            this._txtChangeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtChangeValue.Location = new System.Drawing.Point(11, 49);
            this._txtChangeValue.Name = "_txtChangeValue";
            this._txtChangeValue.Size = new System.Drawing.Size(305, 21);
            this._txtChangeValue.TabIndex = 3;
            // 
            // _radioButtonChangeVlaue
            // 
            this._radioButtonChangeVlaue.AutoSize = true;
            this._radioButtonChangeVlaue.Location = new System.Drawing.Point(11, 23);
            this._radioButtonChangeVlaue.Name = "_radioButtonChangeVlaue";
            this._radioButtonChangeVlaue.Size = new System.Drawing.Size(35, 16);
            this._radioButtonChangeVlaue.TabIndex = 1;
            this._radioButtonChangeVlaue.TabStop = true;
            this._radioButtonChangeVlaue.Text = "값";
            this._radioButtonChangeVlaue.UseVisualStyleBackColor = true;
            this._radioButtonChangeVlaue.CheckedChanged += new System.EventHandler(this._radioButtonChangeVlaue_CheckedChanged);
            // 
            // _cmbChangeValue
            // 
            this._cmbChangeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbChangeValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._cmbChangeValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cmbChangeValue.FormattingEnabled = true;
            this._cmbChangeValue.Location = new System.Drawing.Point(11, 49);
            this._cmbChangeValue.Name = "_cmbChangeValue";
            this._cmbChangeValue.Size = new System.Drawing.Size(305, 20);
            this._cmbChangeValue.TabIndex = 2;
            // 
            // _radioButtonChangeParameterField
            // 
            this._radioButtonChangeParameterField.AutoSize = true;
            this._radioButtonChangeParameterField.Location = new System.Drawing.Point(52, 23);
            this._radioButtonChangeParameterField.Name = "_radioButtonChangeParameterField";
            this._radioButtonChangeParameterField.Size = new System.Drawing.Size(99, 16);
            this._radioButtonChangeParameterField.TabIndex = 0;
            this._radioButtonChangeParameterField.TabStop = true;
            this._radioButtonChangeParameterField.Text = "파라미터 필드";
            this._radioButtonChangeParameterField.UseVisualStyleBackColor = true;
            this._radioButtonChangeParameterField.Visible = false;
            this._radioButtonChangeParameterField.CheckedChanged += new System.EventHandler(this._radioButtonChangeParameterField_CheckedChanged);
            // 
            // SaveErrorConditionOfConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(901, 246);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._cmbCondition);
            this.Controls.Add(this._radioButtonConnectOr);
            this.Controls.Add(this._radioButtonConnectAnd);
            this.Controls.Add(this._labelConnectCondition);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveErrorConditionOfConditionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "조건 설정";
            this.Load += new System.EventHandler(this.DynamicValueChangeProcessDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.RadioButton _radioButtonConnectOr;
        private System.Windows.Forms.RadioButton _radioButtonConnectAnd;
        private System.Windows.Forms.Label _labelConnectCondition;
        private System.Windows.Forms.ComboBox _cmbCondition;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox _cmbChangeTargetValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _radioButtonChangeTargetPageTemplate;
        private System.Windows.Forms.RadioButton _radioButtonChangeTargetControl;
        private System.Windows.Forms.ComboBox _cmbChangeTargetObject;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button _btnColorPicker;
        private System.Windows.Forms.Label _lablePointChangeValue2;
        private System.Windows.Forms.Label _lablePointChangeValue1;
        private System.Windows.Forms.TextBox _txtPointChangeValue2;
        private System.Windows.Forms.TextBox _txtPointChangeValue1;
        private System.Windows.Forms.ComboBox _cmbChangeAttr;
        private System.Windows.Forms.TextBox _txtChangeValue;
        private System.Windows.Forms.RadioButton _radioButtonChangeVlaue;
        private System.Windows.Forms.ComboBox _cmbChangeValue;
        private System.Windows.Forms.RadioButton _radioButtonChangeParameterField;
    }
}
