using System.Windows.Forms;

namespace ZalraRia.eForm.Base.Controls.Dialog
{
    partial class SaveErrorConditionDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox _groupBoxCondition;
        private System.Windows.Forms.GroupBox _groupBoxChangeProcess;
        private Label label3;
        private Label label7;
        private Button _btnOk;
        private Button _btnCancel;
        private ListBox _listBoxCondition;
        private Button _btnConditionAllDelete;
        private Button _btnConditionDelete;
        private Button _btnConditionEdit;
        private Button _btnConditionInsert;
        private Button _btnChangeProcessAllDelete;
        private ListBox _listBoxChangeProcess;
        private Button _btnChangeProcessDelete;
        private Button _btnChangeProcessInsect;
        private Button _btnChangeProcessEdit;
        private Label label1;
        private TextBox _txtTitle;
        private SplitContainer splitContainer1;
        private Button _btnConditionDown;
        private Button _btnConditionUp;
        private Button _btnProcessDown;
        private Button _btnProcessUp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupBoxCondition = new System.Windows.Forms.GroupBox();
            this._btnConditionDown = new System.Windows.Forms.Button();
            this._btnConditionUp = new System.Windows.Forms.Button();
            this._btnConditionAllDelete = new System.Windows.Forms.Button();
            this._btnConditionDelete = new System.Windows.Forms.Button();
            this._btnConditionEdit = new System.Windows.Forms.Button();
            this._btnConditionInsert = new System.Windows.Forms.Button();
            this._listBoxCondition = new System.Windows.Forms.ListBox();
            this._groupBoxChangeProcess = new System.Windows.Forms.GroupBox();
            this._btnProcessDown = new System.Windows.Forms.Button();
            this._btnProcessUp = new System.Windows.Forms.Button();
            this._btnChangeProcessAllDelete = new System.Windows.Forms.Button();
            this._listBoxChangeProcess = new System.Windows.Forms.ListBox();
            this._btnChangeProcessDelete = new System.Windows.Forms.Button();
            this._btnChangeProcessInsect = new System.Windows.Forms.Button();
            this._btnChangeProcessEdit = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._txtTitle = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._groupBoxCondition.SuspendLayout();
            this._groupBoxChangeProcess.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxCondition
            // 
            this._groupBoxCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxCondition.Controls.Add(this._btnConditionDown);
            this._groupBoxCondition.Controls.Add(this._btnConditionUp);
            this._groupBoxCondition.Controls.Add(this._btnConditionAllDelete);
            this._groupBoxCondition.Controls.Add(this._btnConditionDelete);
            this._groupBoxCondition.Controls.Add(this._btnConditionEdit);
            this._groupBoxCondition.Controls.Add(this._btnConditionInsert);
            this._groupBoxCondition.Controls.Add(this._listBoxCondition);
            this._groupBoxCondition.Location = new System.Drawing.Point(3, 3);
            this._groupBoxCondition.Name = "_groupBoxCondition";
            this._groupBoxCondition.Size = new System.Drawing.Size(280, 200);
            this._groupBoxCondition.TabIndex = 0;
            this._groupBoxCondition.TabStop = false;
            this._groupBoxCondition.Text = "조건";
            // 
            // _btnConditionDown
            // 
            this._btnConditionDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnConditionDown.Location = new System.Drawing.Point(234, 16);
            this._btnConditionDown.Name = "_btnConditionDown";
            this._btnConditionDown.Size = new System.Drawing.Size(31, 23);
            this._btnConditionDown.TabIndex = 91;
            this._btnConditionDown.Text = "▼";
            this._btnConditionDown.UseVisualStyleBackColor = true;
            this._btnConditionDown.Click += new System.EventHandler(this._btnConditionDown_Click);
            // 
            // _btnConditionUp
            // 
            this._btnConditionUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnConditionUp.Location = new System.Drawing.Point(197, 16);
            this._btnConditionUp.Name = "_btnConditionUp";
            this._btnConditionUp.Size = new System.Drawing.Size(31, 23);
            this._btnConditionUp.TabIndex = 90;
            this._btnConditionUp.Text = "▲";
            this._btnConditionUp.UseVisualStyleBackColor = true;
            this._btnConditionUp.Click += new System.EventHandler(this._btnConditionUp_Click);
            // 
            // _btnConditionAllDelete
            // 
            this._btnConditionAllDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnConditionAllDelete.Location = new System.Drawing.Point(204, 165);
            this._btnConditionAllDelete.Name = "_btnConditionAllDelete";
            this._btnConditionAllDelete.Size = new System.Drawing.Size(61, 23);
            this._btnConditionAllDelete.TabIndex = 84;
            this._btnConditionAllDelete.Text = "모두삭제";
            this._btnConditionAllDelete.UseVisualStyleBackColor = true;
            this._btnConditionAllDelete.Click += new System.EventHandler(this._btnConditionAllDelete_Click);
            // 
            // _btnConditionDelete
            // 
            this._btnConditionDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnConditionDelete.Location = new System.Drawing.Point(140, 165);
            this._btnConditionDelete.Name = "_btnConditionDelete";
            this._btnConditionDelete.Size = new System.Drawing.Size(61, 23);
            this._btnConditionDelete.TabIndex = 83;
            this._btnConditionDelete.Text = "삭제";
            this._btnConditionDelete.UseVisualStyleBackColor = true;
            this._btnConditionDelete.Click += new System.EventHandler(this._btnConditionDelete_Click);
            // 
            // _btnConditionEdit
            // 
            this._btnConditionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnConditionEdit.Location = new System.Drawing.Point(76, 165);
            this._btnConditionEdit.Name = "_btnConditionEdit";
            this._btnConditionEdit.Size = new System.Drawing.Size(61, 23);
            this._btnConditionEdit.TabIndex = 82;
            this._btnConditionEdit.Text = "편집...";
            this._btnConditionEdit.UseVisualStyleBackColor = true;
            this._btnConditionEdit.Click += new System.EventHandler(this._btnConditionEdit_Click);
            // 
            // _btnConditionInsert
            // 
            this._btnConditionInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnConditionInsert.Location = new System.Drawing.Point(12, 165);
            this._btnConditionInsert.Name = "_btnConditionInsert";
            this._btnConditionInsert.Size = new System.Drawing.Size(61, 23);
            this._btnConditionInsert.TabIndex = 81;
            this._btnConditionInsert.Text = "추가...";
            this._btnConditionInsert.UseVisualStyleBackColor = true;
            this._btnConditionInsert.Click += new System.EventHandler(this._btnConditionInsert_Click);
            // 
            // _listBoxCondition
            // 
            this._listBoxCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._listBoxCondition.FormattingEnabled = true;
            this._listBoxCondition.HorizontalScrollbar = true;
            this._listBoxCondition.ItemHeight = 12;
            this._listBoxCondition.Location = new System.Drawing.Point(12, 44);
            this._listBoxCondition.Name = "_listBoxCondition";
            this._listBoxCondition.Size = new System.Drawing.Size(252, 100);
            this._listBoxCondition.TabIndex = 80;
            this._listBoxCondition.DoubleClick += new System.EventHandler(this.OnListBoxCondition_DoubleClick);
            // 
            // _groupBoxChangeProcess
            // 
            this._groupBoxChangeProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxChangeProcess.Controls.Add(this._btnProcessDown);
            this._groupBoxChangeProcess.Controls.Add(this._btnProcessUp);
            this._groupBoxChangeProcess.Controls.Add(this._btnChangeProcessAllDelete);
            this._groupBoxChangeProcess.Controls.Add(this._listBoxChangeProcess);
            this._groupBoxChangeProcess.Controls.Add(this._btnChangeProcessDelete);
            this._groupBoxChangeProcess.Controls.Add(this._btnChangeProcessInsect);
            this._groupBoxChangeProcess.Controls.Add(this._btnChangeProcessEdit);
            this._groupBoxChangeProcess.Location = new System.Drawing.Point(3, 3);
            this._groupBoxChangeProcess.Name = "_groupBoxChangeProcess";
            this._groupBoxChangeProcess.Size = new System.Drawing.Size(280, 200);
            this._groupBoxChangeProcess.TabIndex = 1;
            this._groupBoxChangeProcess.TabStop = false;
            this._groupBoxChangeProcess.Text = "처리";
            // 
            // _btnProcessDown
            // 
            this._btnProcessDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnProcessDown.Location = new System.Drawing.Point(235, 16);
            this._btnProcessDown.Name = "_btnProcessDown";
            this._btnProcessDown.Size = new System.Drawing.Size(31, 23);
            this._btnProcessDown.TabIndex = 86;
            this._btnProcessDown.Text = "▼";
            this._btnProcessDown.UseVisualStyleBackColor = true;
            this._btnProcessDown.Click += new System.EventHandler(this._btnProcessDown_Click);
            // 
            // _btnProcessUp
            // 
            this._btnProcessUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnProcessUp.Location = new System.Drawing.Point(198, 16);
            this._btnProcessUp.Name = "_btnProcessUp";
            this._btnProcessUp.Size = new System.Drawing.Size(31, 23);
            this._btnProcessUp.TabIndex = 85;
            this._btnProcessUp.Text = "▲";
            this._btnProcessUp.UseVisualStyleBackColor = true;
            this._btnProcessUp.Click += new System.EventHandler(this._btnProcessUp_Click);
            // 
            // _btnChangeProcessAllDelete
            // 
            this._btnChangeProcessAllDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnChangeProcessAllDelete.Location = new System.Drawing.Point(205, 165);
            this._btnChangeProcessAllDelete.Name = "_btnChangeProcessAllDelete";
            this._btnChangeProcessAllDelete.Size = new System.Drawing.Size(61, 23);
            this._btnChangeProcessAllDelete.TabIndex = 89;
            this._btnChangeProcessAllDelete.Text = "모두삭제";
            this._btnChangeProcessAllDelete.UseVisualStyleBackColor = true;
            this._btnChangeProcessAllDelete.Click += new System.EventHandler(this._btnChangeProcessAllDelete_Click);
            // 
            // _listBoxChangeProcess
            // 
            this._listBoxChangeProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._listBoxChangeProcess.FormattingEnabled = true;
            this._listBoxChangeProcess.HorizontalScrollbar = true;
            this._listBoxChangeProcess.ItemHeight = 12;
            this._listBoxChangeProcess.Location = new System.Drawing.Point(14, 44);
            this._listBoxChangeProcess.Name = "_listBoxChangeProcess";
            this._listBoxChangeProcess.Size = new System.Drawing.Size(252, 100);
            this._listBoxChangeProcess.TabIndex = 85;
            this._listBoxChangeProcess.DoubleClick += new System.EventHandler(this.OnListBoxChangeProcess_DoubleClick);
            // 
            // _btnChangeProcessDelete
            // 
            this._btnChangeProcessDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnChangeProcessDelete.Location = new System.Drawing.Point(143, 165);
            this._btnChangeProcessDelete.Name = "_btnChangeProcessDelete";
            this._btnChangeProcessDelete.Size = new System.Drawing.Size(61, 23);
            this._btnChangeProcessDelete.TabIndex = 88;
            this._btnChangeProcessDelete.Text = "삭제";
            this._btnChangeProcessDelete.UseVisualStyleBackColor = true;
            this._btnChangeProcessDelete.Click += new System.EventHandler(this._btnChangeProcessDelete_Click);
            // 
            // _btnChangeProcessInsect
            // 
            this._btnChangeProcessInsect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnChangeProcessInsect.Location = new System.Drawing.Point(13, 165);
            this._btnChangeProcessInsect.Name = "_btnChangeProcessInsect";
            this._btnChangeProcessInsect.Size = new System.Drawing.Size(61, 23);
            this._btnChangeProcessInsect.TabIndex = 86;
            this._btnChangeProcessInsect.Text = "추가...";
            this._btnChangeProcessInsect.UseVisualStyleBackColor = true;
            this._btnChangeProcessInsect.Click += new System.EventHandler(this._btnChangeProcessInsect_Click);
            // 
            // _btnChangeProcessEdit
            // 
            this._btnChangeProcessEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnChangeProcessEdit.Location = new System.Drawing.Point(78, 165);
            this._btnChangeProcessEdit.Name = "_btnChangeProcessEdit";
            this._btnChangeProcessEdit.Size = new System.Drawing.Size(61, 23);
            this._btnChangeProcessEdit.TabIndex = 87;
            this._btnChangeProcessEdit.Text = "편집...";
            this._btnChangeProcessEdit.UseVisualStyleBackColor = true;
            this._btnChangeProcessEdit.Click += new System.EventHandler(this._btnChangeProcessEdit_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(14, 285);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(482, 2);
            this.label3.TabIndex = 74;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(493, 280);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 12);
            this.label7.TabIndex = 73;
            this.label7.Text = " CLIP e-Form™";
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnOk.Location = new System.Drawing.Point(217, 295);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 25);
            this._btnOk.TabIndex = 71;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(307, 295);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 25);
            this._btnCancel.TabIndex = 72;
            this._btnCancel.Text = "취소";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 12);
            this.label1.TabIndex = 75;
            this.label1.Text = "제목 :";
            // 
            // _txtTitle
            // 
            this._txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtTitle.Location = new System.Drawing.Point(66, 11);
            this._txtTitle.Name = "_txtTitle";
            this._txtTitle.Size = new System.Drawing.Size(516, 21);
            this._txtTitle.TabIndex = 76;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(14, 43);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._groupBoxCondition);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._groupBoxChangeProcess);
            this.splitContainer1.Size = new System.Drawing.Size(576, 217);
            this.splitContainer1.SplitterDistance = 286;
            this.splitContainer1.TabIndex = 77;
            // 
            // SaveErrorConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(598, 329);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._txtTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(614, 334);
            this.Name = "SaveErrorConditionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "저장 오류 조건 변경";
            this.Load += new System.EventHandler(this.DynamicValueByConditionDlg_Load);
            this._groupBoxCondition.ResumeLayout(false);
            this._groupBoxChangeProcess.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion        
    }
}
