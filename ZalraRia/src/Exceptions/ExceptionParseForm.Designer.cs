namespace ZalraRia.Exceptions
{
    partial class ExceptionParseForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionParseForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this._lblUserMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._txtExceptionMessage = new System.Windows.Forms.TextBox();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCallStack = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this._lblUserMessage);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(468, 53);
            this.panel1.TabIndex = 0;
            // 
            // _lblUserMessage
            // 
            this._lblUserMessage.AutoEllipsis = true;
            this._lblUserMessage.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._lblUserMessage.Location = new System.Drawing.Point(55, 31);
            this._lblUserMessage.Name = "_lblUserMessage";
            this._lblUserMessage.Size = new System.Drawing.Size(406, 12);
            this._lblUserMessage.TabIndex = 2;
            this._lblUserMessage.Text = "{응용 프로그램 오류 메시지}";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(55, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "응용프로그램 오류";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // _txtExceptionMessage
            // 
            this._txtExceptionMessage.Location = new System.Drawing.Point(0, 56);
            this._txtExceptionMessage.Multiline = true;
            this._txtExceptionMessage.Name = "_txtExceptionMessage";
            this._txtExceptionMessage.ReadOnly = true;
            this._txtExceptionMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtExceptionMessage.Size = new System.Drawing.Size(468, 125);
            this._txtExceptionMessage.TabIndex = 1;
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(261, 187);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 2;
            this._btnOk.Text = "확인";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnCallStack
            // 
            this._btnCallStack.Location = new System.Drawing.Point(339, 187);
            this._btnCallStack.Name = "_btnCallStack";
            this._btnCallStack.Size = new System.Drawing.Size(129, 23);
            this._btnCallStack.TabIndex = 3;
            this._btnCallStack.Text = "호출스택 보기 >>";
            this._btnCallStack.UseVisualStyleBackColor = true;
            this._btnCallStack.VisibleChanged += new System.EventHandler(this._btnCallStack_VisibleChanged);
            this._btnCallStack.Click += new System.EventHandler(this._btnCallStack_Click);
            // 
            // ExceptionParseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 212);
            this.Controls.Add(this._btnCallStack);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._txtExceptionMessage);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionParseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "오류 메시지";
            this.Load += new System.EventHandler(this.ExceptionParseForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label _lblUserMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _txtExceptionMessage;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCallStack;
    }
}
