namespace MultiDownLoader
{
    partial class NvramInitForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NvramInitForm));
            this.tbVerify = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbVerify
            // 
            this.tbVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbVerify.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tbVerify.Location = new System.Drawing.Point(3, 12);
            this.tbVerify.Multiline = true;
            this.tbVerify.Name = "tbVerify";
            this.tbVerify.ReadOnly = true;
            this.tbVerify.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbVerify.Size = new System.Drawing.Size(369, 420);
            this.tbVerify.TabIndex = 67;
            // 
            // NvramInitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 439);
            this.Controls.Add(this.tbVerify);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NvramInitForm";
            this.Text = "NV Initialization";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NvramInitForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbVerify;
    }
}
