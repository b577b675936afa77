namespace MultiDownLoader
{
    partial class VerifyForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifyForm));
            this.tbVerify = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbVerify
            // 
            this.tbVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbVerify.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tbVerify.Location = new System.Drawing.Point(12, 12);
            this.tbVerify.Multiline = true;
            this.tbVerify.Name = "tbVerify";
            this.tbVerify.ReadOnly = true;
            this.tbVerify.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbVerify.Size = new System.Drawing.Size(369, 420);
            this.tbVerify.TabIndex = 66;
            // 
            // VerifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 444);
            this.Controls.Add(this.tbVerify);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VerifyForm";
            this.Text = "SDK Version";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VerifyForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbVerify;
    }
}
