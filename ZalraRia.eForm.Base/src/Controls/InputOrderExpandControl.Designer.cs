namespace ZalraRia.eForm.Base.Controls
{
    partial class InputOrderExpandControl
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
            this._tabpointBtnNext = new TabpointButton();
            this._tabpointBtnPrev = new TabpointButton();
            this.SuspendLayout();
            // 
            // _tabpointBtnNext
            // 
            this._tabpointBtnNext.BackColor = System.Drawing.Color.Maroon;
            this._tabpointBtnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._tabpointBtnNext.Dock = System.Windows.Forms.DockStyle.Right;
            this._tabpointBtnNext.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this._tabpointBtnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this._tabpointBtnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this._tabpointBtnNext.Font = new System.Drawing.Font("맑은 고딕", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._tabpointBtnNext.Location = new System.Drawing.Point(81, 0);
            this._tabpointBtnNext.Margin = new System.Windows.Forms.Padding(2);
            this._tabpointBtnNext.Name = "_tabpointBtnNext";
            this._tabpointBtnNext.Size = new System.Drawing.Size(22, 22);
            this._tabpointBtnNext.TabIndex = 0;
            this._tabpointBtnNext.TabStop = false;
            this._tabpointBtnNext.UseMouseEnter = true;
            this._tabpointBtnNext.UseVisualStyleBackColor = true;
            this._tabpointBtnNext.Click += new System.EventHandler(this._tabpointBtnNext_Click);
            // 
            // _tabpointBtnPrev
            // 
            this._tabpointBtnPrev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._tabpointBtnPrev.Dock = System.Windows.Forms.DockStyle.Left;
            this._tabpointBtnPrev.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this._tabpointBtnPrev.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this._tabpointBtnPrev.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this._tabpointBtnPrev.Font = new System.Drawing.Font("맑은 고딕", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._tabpointBtnPrev.Location = new System.Drawing.Point(0, 0);
            this._tabpointBtnPrev.Margin = new System.Windows.Forms.Padding(2);
            this._tabpointBtnPrev.Name = "_tabpointBtnPrev";
            this._tabpointBtnPrev.Size = new System.Drawing.Size(22, 22);
            this._tabpointBtnPrev.TabIndex = 0;
            this._tabpointBtnPrev.TabStop = false;
            this._tabpointBtnPrev.UseMouseEnter = true;
            this._tabpointBtnPrev.UseVisualStyleBackColor = true;
            this._tabpointBtnPrev.Click += new System.EventHandler(this._tabpointBtnPrev_Click);
            // 
            // InputOrderExpandControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this._tabpointBtnNext);
            this.Controls.Add(this._tabpointBtnPrev);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "InputOrderExpandControl";
            this.Size = new System.Drawing.Size(103, 22);
            this.Load += new System.EventHandler(this.InputOrderExpandControl_Load);
            this.ResumeLayout(false);
        }

        private TabpointButton _tabpointBtnPrev;
        private TabpointButton _tabpointBtnNext;
    }
}
