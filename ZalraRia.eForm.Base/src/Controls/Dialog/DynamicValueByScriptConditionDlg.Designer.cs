namespace ZalraRia.eForm.Base.Controls.Dialog
{
    partial class DynamicValueByScriptConditionDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicValueByScriptConditionDlg));
            this._labelCLIPeForm = new System.Windows.Forms.Label();
            this._labelLine = new System.Windows.Forms.Label();
            this._groupBoxTransform = new System.Windows.Forms.GroupBox();
            this._checkBoxEnableOnLoadTempSaveFile = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._cmbChangeTargetFunctionValue = new System.Windows.Forms.ComboBox();
            this._labelFunctionHelp = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._buttonFunctionOutput = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this._cmbChangeTargetFunctionObject = new System.Windows.Forms.ComboBox();
            this._cmbChangeTargetFunction = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._radioButtonCustomDialogObject = new System.Windows.Forms.RadioButton();
            this._radioButtonPageObject = new System.Windows.Forms.RadioButton();
            this._radioButtonControlObject = new System.Windows.Forms.RadioButton();
            this._labelType = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._buttonPropertyOutput = new System.Windows.Forms.Button();
            this._cmbChangeTargetValue = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._cmbChangeTargetObject = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._treeViewFields = new System.Windows.Forms.TreeView();
            this._imageListForFields = new System.Windows.Forms.ImageList();
            this._txtScriptContents = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._txtScriptName = new System.Windows.Forms.TextBox();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._buttonResult = new System.Windows.Forms.Button();
            this._groupBoxTransform.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelCLIPeForm
            // 
            this._labelCLIPeForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._labelCLIPeForm.AutoSize = true;
            this._labelCLIPeForm.ForeColor = System.Drawing.Color.DimGray;
            this._labelCLIPeForm.Location = new System.Drawing.Point(694, 647);
            this._labelCLIPeForm.Name = "_labelCLIPeForm";
            this._labelCLIPeForm.Size = new System.Drawing.Size(94, 12);
            this._labelCLIPeForm.TabIndex = 72;
            this._labelCLIPeForm.Text = " CLIP e-Form™";
            // 
            // _labelLine
            // 
            this._labelLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._labelLine.Location = new System.Drawing.Point(14, 652);
            this._labelLine.Name = "_labelLine";
            this._labelLine.Size = new System.Drawing.Size(693, 2);
            this._labelLine.TabIndex = 73;
            // 
            // _groupBoxTransform
            // 
            this._groupBoxTransform.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxTransform.Controls.Add(this._checkBoxEnableOnLoadTempSaveFile);
            this._groupBoxTransform.Controls.Add(this.groupBox3);
            this._groupBoxTransform.Controls.Add(this.groupBox2);
            this._groupBoxTransform.Controls.Add(this.groupBox1);
            this._groupBoxTransform.Controls.Add(this._txtScriptContents);
            this._groupBoxTransform.Controls.Add(this.label1);
            this._groupBoxTransform.Controls.Add(this._txtScriptName);
            this._groupBoxTransform.Location = new System.Drawing.Point(12, 10);
            this._groupBoxTransform.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._groupBoxTransform.Name = "_groupBoxTransform";
            this._groupBoxTransform.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._groupBoxTransform.Size = new System.Drawing.Size(767, 597);
            this._groupBoxTransform.TabIndex = 0;
            this._groupBoxTransform.TabStop = false;
            // 
            // _checkBoxEnableOnLoadTempSaveFile
            // 
            this._checkBoxEnableOnLoadTempSaveFile.AutoSize = true;
            this._checkBoxEnableOnLoadTempSaveFile.Location = new System.Drawing.Point(20, 53);
            this._checkBoxEnableOnLoadTempSaveFile.Name = "_checkBoxEnableOnLoadTempSaveFile";
            this._checkBoxEnableOnLoadTempSaveFile.Size = new System.Drawing.Size(196, 16);
            this._checkBoxEnableOnLoadTempSaveFile.TabIndex = 99;
            this._checkBoxEnableOnLoadTempSaveFile.Text = "임시저장 파일 로드시 동작 여부";
            this._checkBoxEnableOnLoadTempSaveFile.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._cmbChangeTargetFunctionValue);
            this.groupBox3.Controls.Add(this._labelFunctionHelp);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this._buttonFunctionOutput);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this._cmbChangeTargetFunctionObject);
            this.groupBox3.Controls.Add(this._cmbChangeTargetFunction);
            this.groupBox3.Location = new System.Drawing.Point(20, 226);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Size = new System.Drawing.Size(381, 186);
            this.groupBox3.TabIndex = 98;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "함수";
            // 
            // _cmbChangeTargetFunctionValue
            // 
            this._cmbChangeTargetFunctionValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChangeTargetFunctionValue.FormattingEnabled = true;
            this._cmbChangeTargetFunctionValue.Location = new System.Drawing.Point(54, 74);
            this._cmbChangeTargetFunctionValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._cmbChangeTargetFunctionValue.Name = "_cmbChangeTargetFunctionValue";
            this._cmbChangeTargetFunctionValue.Size = new System.Drawing.Size(314, 20);
            this._cmbChangeTargetFunctionValue.TabIndex = 89;
            // 
            // _labelFunctionHelp
            // 
            this._labelFunctionHelp.BackColor = System.Drawing.Color.White;
            this._labelFunctionHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._labelFunctionHelp.Location = new System.Drawing.Point(14, 105);
            this._labelFunctionHelp.Name = "_labelFunctionHelp";
            this._labelFunctionHelp.Size = new System.Drawing.Size(354, 43);
            this._labelFunctionHelp.TabIndex = 85;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 12);
            this.label3.TabIndex = 91;
            this.label3.Text = "속성 :";
            // 
            // _buttonFunctionOutput
            // 
            this._buttonFunctionOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonFunctionOutput.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._buttonFunctionOutput.Location = new System.Drawing.Point(178, 156);
            this._buttonFunctionOutput.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._buttonFunctionOutput.Name = "_buttonFunctionOutput";
            this._buttonFunctionOutput.Size = new System.Drawing.Size(190, 23);
            this._buttonFunctionOutput.TabIndex = 3;
            this._buttonFunctionOutput.Text = "넣기";
            this._buttonFunctionOutput.UseVisualStyleBackColor = true;
            this._buttonFunctionOutput.Click += new System.EventHandler(this._buttonFunctionOutput_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 12);
            this.label6.TabIndex = 90;
            this.label6.Text = "객체 :";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 12);
            this.label9.TabIndex = 84;
            this.label9.Text = "함수 :";
            // 
            // _cmbChangeTargetFunctionObject
            // 
            this._cmbChangeTargetFunctionObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChangeTargetFunctionObject.FormattingEnabled = true;
            this._cmbChangeTargetFunctionObject.Location = new System.Drawing.Point(54, 48);
            this._cmbChangeTargetFunctionObject.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._cmbChangeTargetFunctionObject.Name = "_cmbChangeTargetFunctionObject";
            this._cmbChangeTargetFunctionObject.Size = new System.Drawing.Size(314, 20);
            this._cmbChangeTargetFunctionObject.TabIndex = 88;
            this._cmbChangeTargetFunctionObject.SelectedValueChanged += new System.EventHandler(this._cmbChangeTargetFunctionObject_SelectedValueChanged);
            // 
            // _cmbChangeTargetFunction
            // 
            this._cmbChangeTargetFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChangeTargetFunction.FormattingEnabled = true;
            this._cmbChangeTargetFunction.Location = new System.Drawing.Point(54, 22);
            this._cmbChangeTargetFunction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._cmbChangeTargetFunction.Name = "_cmbChangeTargetFunction";
            this._cmbChangeTargetFunction.Size = new System.Drawing.Size(314, 20);
            this._cmbChangeTargetFunction.TabIndex = 2;
            this._cmbChangeTargetFunction.SelectedValueChanged += new System.EventHandler(this._cmbChangeTargetFunction_SelectedValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._radioButtonCustomDialogObject);
            this.groupBox2.Controls.Add(this._radioButtonPageObject);
            this.groupBox2.Controls.Add(this._radioButtonControlObject);
            this.groupBox2.Controls.Add(this._labelType);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this._buttonPropertyOutput);
            this.groupBox2.Controls.Add(this._cmbChangeTargetValue);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this._cmbChangeTargetObject);
            this.groupBox2.Location = new System.Drawing.Point(20, 79);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(381, 143);
            this.groupBox2.TabIndex = 97;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "속성";
            // 
            // _radioButtonCustomDialogObject
            // 
            this._radioButtonCustomDialogObject.AutoSize = true;
            this._radioButtonCustomDialogObject.Location = new System.Drawing.Point(139, 30);
            this._radioButtonCustomDialogObject.Name = "_radioButtonCustomDialogObject";
            this._radioButtonCustomDialogObject.Size = new System.Drawing.Size(151, 16);
            this._radioButtonCustomDialogObject.TabIndex = 90;
            this._radioButtonCustomDialogObject.TabStop = true;
            this._radioButtonCustomDialogObject.Text = "사용자 정의 다이얼로그";
            this._radioButtonCustomDialogObject.UseVisualStyleBackColor = true;
            this._radioButtonCustomDialogObject.CheckedChanged += new System.EventHandler(this._radioButtonCustomDialogObject_CheckedChanged);
            // 
            // _radioButtonPageObject
            // 
            this._radioButtonPageObject.AutoSize = true;
            this._radioButtonPageObject.Location = new System.Drawing.Point(76, 30);
            this._radioButtonPageObject.Name = "_radioButtonPageObject";
            this._radioButtonPageObject.Size = new System.Drawing.Size(59, 16);
            this._radioButtonPageObject.TabIndex = 89;
            this._radioButtonPageObject.TabStop = true;
            this._radioButtonPageObject.Text = "페이지";
            this._radioButtonPageObject.UseVisualStyleBackColor = true;
            this._radioButtonPageObject.CheckedChanged += new System.EventHandler(this._radioButtonPageObject_CheckedChanged);
            // 
            // _radioButtonControlObject
            // 
            this._radioButtonControlObject.AutoSize = true;
            this._radioButtonControlObject.Location = new System.Drawing.Point(13, 30);
            this._radioButtonControlObject.Name = "_radioButtonControlObject";
            this._radioButtonControlObject.Size = new System.Drawing.Size(59, 16);
            this._radioButtonControlObject.TabIndex = 88;
            this._radioButtonControlObject.TabStop = true;
            this._radioButtonControlObject.Text = "컨트롤";
            this._radioButtonControlObject.UseVisualStyleBackColor = true;
            this._radioButtonControlObject.CheckedChanged += new System.EventHandler(this._radioButtonControlObject_CheckedChanged);
            // 
            // _labelType
            // 
            this._labelType.AutoSize = true;
            this._labelType.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._labelType.Location = new System.Drawing.Point(54, 111);
            this._labelType.Name = "_labelType";
            this._labelType.Size = new System.Drawing.Size(0, 15);
            this._labelType.TabIndex = 87;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 12);
            this.label5.TabIndex = 86;
            this.label5.Text = "타입 :";
            // 
            // _buttonPropertyOutput
            // 
            this._buttonPropertyOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonPropertyOutput.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._buttonPropertyOutput.Location = new System.Drawing.Point(178, 108);
            this._buttonPropertyOutput.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._buttonPropertyOutput.Name = "_buttonPropertyOutput";
            this._buttonPropertyOutput.Size = new System.Drawing.Size(190, 23);
            this._buttonPropertyOutput.TabIndex = 3;
            this._buttonPropertyOutput.Text = "넣기";
            this._buttonPropertyOutput.UseVisualStyleBackColor = true;
            this._buttonPropertyOutput.Click += new System.EventHandler(this._buttonPropertyOutput_Click);
            // 
            // _cmbChangeTargetValue
            // 
            this._cmbChangeTargetValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChangeTargetValue.FormattingEnabled = true;
            this._cmbChangeTargetValue.Location = new System.Drawing.Point(54, 79);
            this._cmbChangeTargetValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._cmbChangeTargetValue.Name = "_cmbChangeTargetValue";
            this._cmbChangeTargetValue.Size = new System.Drawing.Size(314, 20);
            this._cmbChangeTargetValue.TabIndex = 3;
            this._cmbChangeTargetValue.SelectedValueChanged += new System.EventHandler(this._cmdChangeTargetValue_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 12);
            this.label2.TabIndex = 85;
            this.label2.Text = "속성 :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 12);
            this.label4.TabIndex = 84;
            this.label4.Text = "객체 :";
            // 
            // _cmbChangeTargetObject
            // 
            this._cmbChangeTargetObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbChangeTargetObject.FormattingEnabled = true;
            this._cmbChangeTargetObject.Location = new System.Drawing.Point(54, 53);
            this._cmbChangeTargetObject.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._cmbChangeTargetObject.Name = "_cmbChangeTargetObject";
            this._cmbChangeTargetObject.Size = new System.Drawing.Size(314, 20);
            this._cmbChangeTargetObject.TabIndex = 2;
            this._cmbChangeTargetObject.SelectedValueChanged += new System.EventHandler(this._cmbChangeTargetObject_SelectedValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this._treeViewFields);
            this.groupBox1.Location = new System.Drawing.Point(20, 423);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(381, 154);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "필드";
            // 
            // _treeViewFields
            // 
            this._treeViewFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._treeViewFields.ImageIndex = 1;
            this._treeViewFields.ImageList = this._imageListForFields;
            this._treeViewFields.Location = new System.Drawing.Point(15, 19);
            this._treeViewFields.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._treeViewFields.Name = "_treeViewFields";
            this._treeViewFields.SelectedImageIndex = 0;
            this._treeViewFields.Size = new System.Drawing.Size(353, 122);
            this._treeViewFields.TabIndex = 0;
            this._treeViewFields.DoubleClick += new System.EventHandler(this._treeViewFields_OnDoubleClick);
            // 
            // _imageListForFields
            // 
            this._imageListForFields.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListForFields.ImageStream")));
            this._imageListForFields.TransparentColor = System.Drawing.Color.Fuchsia;
            this._imageListForFields.Images.SetKeyName(0, "communication.png");
            this._imageListForFields.Images.SetKeyName(1, "_toolBtnCtrlDataField.png");
            this._imageListForFields.Images.SetKeyName(2, "_toolBtnCtrlParamField.png");
            this._imageListForFields.Images.SetKeyName(3, "_toolBtnCtrlTransformField.png");
            this._imageListForFields.Images.SetKeyName(4, "_toolBtnCtrlSystemField.png");
            this._imageListForFields.Images.SetKeyName(5, "text-field.png");
            this._imageListForFields.Images.SetKeyName(6, "_toolBtnCtrlNowDate.png");
            this._imageListForFields.Images.SetKeyName(7, "_toolBtnCtrlNowPage.png");
            this._imageListForFields.Images.SetKeyName(8, "_toolBtnCtrlTotalPage.png");
            this._imageListForFields.Images.SetKeyName(9, "_toolBtnCtrlNowPageTotalPage.png");
            this._imageListForFields.Images.SetKeyName(10, "pda.png");
            this._imageListForFields.Images.SetKeyName(11, "_toolBtnCtrlDataFieldItem.png");
            this._imageListForFields.Images.SetKeyName(12, "_toolBtnCtrlParamFieldItem.png");
            this._imageListForFields.Images.SetKeyName(13, "_toolBtnCtrlTransformFieldItem.png");
            this._imageListForFields.Images.SetKeyName(14, "현재페이지설명_16.png");
            // 
            // _txtScriptContents
            // 
            this._txtScriptContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtScriptContents.Location = new System.Drawing.Point(407, 53);
            this._txtScriptContents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._txtScriptContents.Name = "_txtScriptContents";
            this._txtScriptContents.Size = new System.Drawing.Size(340, 524);
            this._txtScriptContents.TabIndex = 4;
            this._txtScriptContents.Text = "";
            this._txtScriptContents.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._txtTransformContents_OnKeyPress);
            // 
            // label1
            // 
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "제목 :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _txtScriptName
            // 
            this._txtScriptName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtScriptName.Location = new System.Drawing.Point(57, 14);
            this._txtScriptName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._txtScriptName.Name = "_txtScriptName";
            this._txtScriptName.Size = new System.Drawing.Size(690, 21);
            this._txtScriptName.TabIndex = 0;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(403, 661);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 20);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnOk.Location = new System.Drawing.Point(313, 661);
            this._btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 20);
            this._btnOk.TabIndex = 1;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _buttonResult
            // 
            this._buttonResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonResult.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._buttonResult.Location = new System.Drawing.Point(664, 611);
            this._buttonResult.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._buttonResult.Name = "_buttonResult";
            this._buttonResult.Size = new System.Drawing.Size(115, 18);
            this._buttonResult.TabIndex = 86;
            this._buttonResult.Text = "미리보기";
            this._buttonResult.UseVisualStyleBackColor = true;
            this._buttonResult.Visible = false;
            this._buttonResult.Click += new System.EventHandler(this._buttonResult_Click);
            // 
            // DynamicValueByScriptConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(791, 692);
            this.Controls.Add(this._buttonResult);
            this.Controls.Add(this._labelCLIPeForm);
            this.Controls.Add(this._labelLine);
            this.Controls.Add(this._groupBoxTransform);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(807, 562);
            this.Name = "DynamicValueByScriptConditionDlg";
            this.ShowIcon = false;
            this.Text = "동적속성 스크립트";
            this.Load += new System.EventHandler(this.DynamicValueByScriptConditionDlg_Load);
            this._groupBoxTransform.ResumeLayout(false);
            this._groupBoxTransform.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label _labelCLIPeForm;
        private System.Windows.Forms.Label _labelLine;
        private System.Windows.Forms.GroupBox _groupBoxTransform;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _txtScriptName;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.RichTextBox _txtScriptContents;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView _treeViewFields;
        private System.Windows.Forms.ImageList _imageListForFields;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button _buttonPropertyOutput;
        private System.Windows.Forms.ComboBox _cmbChangeTargetValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox _cmbChangeTargetObject;
        private System.Windows.Forms.Button _buttonResult;
        private System.Windows.Forms.Label _labelType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button _buttonFunctionOutput;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox _cmbChangeTargetFunction;
        private System.Windows.Forms.Label _labelFunctionHelp;
        private System.Windows.Forms.ComboBox _cmbChangeTargetFunctionValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox _cmbChangeTargetFunctionObject;
        private System.Windows.Forms.CheckBox _checkBoxEnableOnLoadTempSaveFile;
        private System.Windows.Forms.RadioButton _radioButtonPageObject;
        private System.Windows.Forms.RadioButton _radioButtonControlObject;
        private System.Windows.Forms.RadioButton _radioButtonCustomDialogObject;
    }
}
