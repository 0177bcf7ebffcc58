namespace ZalraRia.eForm.Base.Controls.Dialog
{
    partial class ViewDataFormattingDialog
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

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._gbNone = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._lblSample = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._lbCategory = new System.Windows.Forms.ListBox();
            this._gbNumber = new System.Windows.Forms.GroupBox();
            this._lbNegativeForNumber = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this._chkIsThousandsSeparator = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this._nudForNumber = new System.Windows.Forms.NumericUpDown();
            this._gbPercent = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this._nudForPercent = new System.Windows.Forms.NumericUpDown();
            this._gbCurrency = new System.Windows.Forms.GroupBox();
            this._cbCurrency = new System.Windows.Forms.ComboBox();
            this._lbNegativeForCurrency = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._nudForCurrency = new System.Windows.Forms.NumericUpDown();
            this._gbDate = new System.Windows.Forms.GroupBox();
            this._lbDate = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this._gbTime = new System.Windows.Forms.GroupBox();
            this._lbTime = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this._gbCustom = new System.Windows.Forms.GroupBox();
            this._tbCustom = new System.Windows.Forms.TextBox();
            this._lbCustom = new System.Windows.Forms.ListBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this._gbNone.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this._gbNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudForNumber)).BeginInit();
            this._gbPercent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudForPercent)).BeginInit();
            this._gbCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudForCurrency)).BeginInit();
            this._gbDate.SuspendLayout();
            this._gbTime.SuspendLayout();
            this._gbCustom.SuspendLayout();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Location = new System.Drawing.Point(324, 239);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 12);
            this.label12.TabIndex = 69;
            this.label12.Text = " Sample e-Form™";
            // 
            // label11
            // 
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Location = new System.Drawing.Point(14, 245);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(323, 2);
            this.label11.TabIndex = 70;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(215, 258);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 20);
            this._btnCancel.TabIndex = 68;
            this._btnCancel.Text = "취 소";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(125, 258);
            this._btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 20);
            this._btnOk.TabIndex = 67;
            this._btnOk.Text = "확 인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._gbNone);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(12, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(399, 226);
            this.groupBox1.TabIndex = 71;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "출력양식";
            // 
            // _gbNone
            // 
            this._gbNone.Controls.Add(this.label10);
            this._gbNone.Location = new System.Drawing.Point(170, 64);
            this._gbNone.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbNone.Name = "_gbNone";
            this._gbNone.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbNone.Size = new System.Drawing.Size(223, 153);
            this._gbNone.TabIndex = 5;
            this._gbNone.TabStop = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(205, 122);
            this.label10.TabIndex = 4;
            this.label10.Text = "일반 출력양식에서는 특정\r\n서식을 지정하지 않습니다.";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._lblSample);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(170, 19);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Size = new System.Drawing.Size(223, 39);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "보기";
            // 
            // _lblSample
            // 
            this._lblSample.Location = new System.Drawing.Point(50, 12);
            this._lblSample.Name = "_lblSample";
            this._lblSample.Size = new System.Drawing.Size(167, 22);
            this._lblSample.TabIndex = 1;
            this._lblSample.Text = "label2";
            this._lblSample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "예시 :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._lbCategory);
            this.groupBox2.Location = new System.Drawing.Point(13, 19);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(151, 198);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "범주";
            // 
            // _lbCategory
            // 
            this._lbCategory.FormattingEnabled = true;
            this._lbCategory.ItemHeight = 12;
            this._lbCategory.Location = new System.Drawing.Point(6, 18);
            this._lbCategory.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._lbCategory.Name = "_lbCategory";
            this._lbCategory.Size = new System.Drawing.Size(139, 172);
            this._lbCategory.TabIndex = 0;
            this._lbCategory.SelectedIndexChanged += new System.EventHandler(this._lbCategory_SelectedIndexChanged);
            // 
            // _gbNumber
            // 
            this._gbNumber.Controls.Add(this._lbNegativeForNumber);
            this._gbNumber.Controls.Add(this.label2);
            this._gbNumber.Controls.Add(this._chkIsThousandsSeparator);
            this._gbNumber.Controls.Add(this.label3);
            this._gbNumber.Controls.Add(this._nudForNumber);
            this._gbNumber.Location = new System.Drawing.Point(915, 75);
            this._gbNumber.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbNumber.Name = "_gbNumber";
            this._gbNumber.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbNumber.Size = new System.Drawing.Size(223, 153);
            this._gbNumber.TabIndex = 2;
            this._gbNumber.TabStop = false;
            this._gbNumber.Text = "숫자";
            // 
            // _lbNegativeForNumber
            // 
            this._lbNegativeForNumber.FormattingEnabled = true;
            this._lbNegativeForNumber.ItemHeight = 12;
            this._lbNegativeForNumber.Location = new System.Drawing.Point(18, 100);
            this._lbNegativeForNumber.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._lbNegativeForNumber.Name = "_lbNegativeForNumber";
            this._lbNegativeForNumber.Size = new System.Drawing.Size(166, 40);
            this._lbNegativeForNumber.TabIndex = 1;
            this._lbNegativeForNumber.SelectedIndexChanged += new System.EventHandler(this.SetSampleText);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "음수";
            // 
            // _chkIsThousandsSeparator
            // 
            this._chkIsThousandsSeparator.AutoSize = true;
            this._chkIsThousandsSeparator.Location = new System.Drawing.Point(18, 55);
            this._chkIsThousandsSeparator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._chkIsThousandsSeparator.Name = "_chkIsThousandsSeparator";
            this._chkIsThousandsSeparator.Size = new System.Drawing.Size(160, 16);
            this._chkIsThousandsSeparator.TabIndex = 2;
            this._chkIsThousandsSeparator.Text = "1000 단위 구분 기호 사용";
            this._chkIsThousandsSeparator.UseVisualStyleBackColor = true;
            this._chkIsThousandsSeparator.CheckedChanged += new System.EventHandler(this.SetSampleText);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "소수 자릿수 :";
            // 
            // _nudForNumber
            // 
            this._nudForNumber.Location = new System.Drawing.Point(97, 26);
            this._nudForNumber.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._nudForNumber.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this._nudForNumber.Name = "_nudForNumber";
            this._nudForNumber.Size = new System.Drawing.Size(87, 21);
            this._nudForNumber.TabIndex = 0;
            this._nudForNumber.ValueChanged += new System.EventHandler(this.SetSampleText);
            // 
            // _gbPercent
            // 
            this._gbPercent.Controls.Add(this.label5);
            this._gbPercent.Controls.Add(this._nudForPercent);
            this._gbPercent.Location = new System.Drawing.Point(686, 75);
            this._gbPercent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbPercent.Name = "_gbPercent";
            this._gbPercent.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbPercent.Size = new System.Drawing.Size(223, 153);
            this._gbPercent.TabIndex = 5;
            this._gbPercent.TabStop = false;
            this._gbPercent.Text = "백분율";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "소수 자릿수 :";
            // 
            // _nudForPercent
            // 
            this._nudForPercent.Location = new System.Drawing.Point(97, 26);
            this._nudForPercent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._nudForPercent.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this._nudForPercent.Name = "_nudForPercent";
            this._nudForPercent.Size = new System.Drawing.Size(87, 21);
            this._nudForPercent.TabIndex = 0;
            this._nudForPercent.ValueChanged += new System.EventHandler(this.SetSampleText);
            // 
            // _gbCurrency
            // 
            this._gbCurrency.Controls.Add(this._cbCurrency);
            this._gbCurrency.Controls.Add(this._lbNegativeForCurrency);
            this._gbCurrency.Controls.Add(this.label7);
            this._gbCurrency.Controls.Add(this.label6);
            this._gbCurrency.Controls.Add(this.label4);
            this._gbCurrency.Controls.Add(this._nudForCurrency);
            this._gbCurrency.Location = new System.Drawing.Point(915, 233);
            this._gbCurrency.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbCurrency.Name = "_gbCurrency";
            this._gbCurrency.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbCurrency.Size = new System.Drawing.Size(223, 153);
            this._gbCurrency.TabIndex = 5;
            this._gbCurrency.TabStop = false;
            this._gbCurrency.Text = "통화";
            // 
            // _cbCurrency
            // 
            this._cbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbCurrency.FormattingEnabled = true;
            this._cbCurrency.Location = new System.Drawing.Point(15, 70);
            this._cbCurrency.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._cbCurrency.Name = "_cbCurrency";
            this._cbCurrency.Size = new System.Drawing.Size(169, 20);
            this._cbCurrency.TabIndex = 6;
            this._cbCurrency.SelectedIndexChanged += new System.EventHandler(this.SetSampleText);
            // 
            // _lbNegativeForCurrency
            // 
            this._lbNegativeForCurrency.FormattingEnabled = true;
            this._lbNegativeForCurrency.ItemHeight = 12;
            this._lbNegativeForCurrency.Location = new System.Drawing.Point(18, 109);
            this._lbNegativeForCurrency.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._lbNegativeForCurrency.Name = "_lbNegativeForCurrency";
            this._lbNegativeForCurrency.Size = new System.Drawing.Size(166, 40);
            this._lbNegativeForCurrency.TabIndex = 1;
            this._lbNegativeForCurrency.SelectedIndexChanged += new System.EventHandler(this.SetSampleText);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 94);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "음수";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "기호";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "소수 자릿수 :";
            // 
            // _nudForCurrency
            // 
            this._nudForCurrency.Location = new System.Drawing.Point(97, 26);
            this._nudForCurrency.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._nudForCurrency.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this._nudForCurrency.Name = "_nudForCurrency";
            this._nudForCurrency.Size = new System.Drawing.Size(87, 21);
            this._nudForCurrency.TabIndex = 0;
            this._nudForCurrency.ValueChanged += new System.EventHandler(this.SetSampleText);
            // 
            // _gbDate
            // 
            this._gbDate.Controls.Add(this._lbDate);
            this._gbDate.Controls.Add(this.label8);
            this._gbDate.Location = new System.Drawing.Point(686, 233);
            this._gbDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbDate.Name = "_gbDate";
            this._gbDate.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbDate.Size = new System.Drawing.Size(223, 153);
            this._gbDate.TabIndex = 5;
            this._gbDate.TabStop = false;
            this._gbDate.Text = "날짜";
            // 
            // _lbDate
            // 
            this._lbDate.FormattingEnabled = true;
            this._lbDate.ItemHeight = 12;
            this._lbDate.Location = new System.Drawing.Point(17, 31);
            this._lbDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._lbDate.Name = "_lbDate";
            this._lbDate.Size = new System.Drawing.Size(191, 112);
            this._lbDate.TabIndex = 1;
            this._lbDate.SelectedIndexChanged += new System.EventHandler(this.SetSampleText);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 4;
            this.label8.Text = "형식";
            // 
            // _gbTime
            // 
            this._gbTime.Controls.Add(this._lbTime);
            this._gbTime.Controls.Add(this.label9);
            this._gbTime.Location = new System.Drawing.Point(457, 75);
            this._gbTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbTime.Name = "_gbTime";
            this._gbTime.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbTime.Size = new System.Drawing.Size(223, 153);
            this._gbTime.TabIndex = 5;
            this._gbTime.TabStop = false;
            this._gbTime.Text = "시간";
            // 
            // _lbTime
            // 
            this._lbTime.FormattingEnabled = true;
            this._lbTime.ItemHeight = 12;
            this._lbTime.Location = new System.Drawing.Point(17, 31);
            this._lbTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._lbTime.Name = "_lbTime";
            this._lbTime.Size = new System.Drawing.Size(191, 112);
            this._lbTime.TabIndex = 1;
            this._lbTime.SelectedIndexChanged += new System.EventHandler(this.SetSampleText);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "형식";
            // 
            // _gbCustom
            // 
            this._gbCustom.Controls.Add(this._tbCustom);
            this._gbCustom.Controls.Add(this._lbCustom);
            this._gbCustom.Controls.Add(this.label13);
            this._gbCustom.Location = new System.Drawing.Point(457, 233);
            this._gbCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbCustom.Name = "_gbCustom";
            this._gbCustom.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._gbCustom.Size = new System.Drawing.Size(223, 153);
            this._gbCustom.TabIndex = 5;
            this._gbCustom.TabStop = false;
            this._gbCustom.Text = "사용자 정의";
            // 
            // _tbCustom
            // 
            this._tbCustom.Location = new System.Drawing.Point(18, 38);
            this._tbCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._tbCustom.Name = "_tbCustom";
            this._tbCustom.Size = new System.Drawing.Size(189, 21);
            this._tbCustom.TabIndex = 5;
            this._tbCustom.TextChanged += new System.EventHandler(this.SetSampleText);
            // 
            // _lbCustom
            // 
            this._lbCustom.FormattingEnabled = true;
            this._lbCustom.ItemHeight = 12;
            this._lbCustom.Location = new System.Drawing.Point(17, 67);
            this._lbCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._lbCustom.Name = "_lbCustom";
            this._lbCustom.Size = new System.Drawing.Size(191, 76);
            this._lbCustom.TabIndex = 1;
            this._lbCustom.SelectedIndexChanged += new System.EventHandler(this._lbCustom_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "형식";
            // 
            // ViewDataFormattingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(1160, 414);
            this.Controls.Add(this._gbCustom);
            this.Controls.Add(this._gbTime);
            this.Controls.Add(this._gbDate);
            this.Controls.Add(this._gbCurrency);
            this.Controls.Add(this._gbPercent);
            this.Controls.Add(this._gbNumber);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ViewDataFormattingDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "데이터 출력양식";
            this.groupBox1.ResumeLayout(false);
            this._gbNone.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this._gbNumber.ResumeLayout(false);
            this._gbNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudForNumber)).EndInit();
            this._gbPercent.ResumeLayout(false);
            this._gbPercent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudForPercent)).EndInit();
            this._gbCurrency.ResumeLayout(false);
            this._gbCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudForCurrency)).EndInit();
            this._gbDate.ResumeLayout(false);
            this._gbDate.PerformLayout();
            this._gbTime.ResumeLayout(false);
            this._gbTime.PerformLayout();
            this._gbCustom.ResumeLayout(false);
            this._gbCustom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox _gbNumber;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label _lblSample;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox _chkIsThousandsSeparator;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown _nudForNumber;
        private System.Windows.Forms.ListBox _lbCategory;
        private System.Windows.Forms.ListBox _lbNegativeForNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox _gbPercent;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown _nudForPercent;
        private System.Windows.Forms.GroupBox _gbCurrency;
        private System.Windows.Forms.ComboBox _cbCurrency;
        private System.Windows.Forms.ListBox _lbNegativeForCurrency;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown _nudForCurrency;
        private System.Windows.Forms.GroupBox _gbDate;
        private System.Windows.Forms.ListBox _lbDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox _gbTime;
        private System.Windows.Forms.ListBox _lbTime;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox _gbNone;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox _gbCustom;
        private System.Windows.Forms.TextBox _tbCustom;
        private System.Windows.Forms.ListBox _lbCustom;
        private System.Windows.Forms.Label label13;
    }
}
