namespace MultiDownLoader
{
    partial class ConsolForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsolForm));
            this.tbConsolOut = new System.Windows.Forms.TextBox();
            this.tbInputCmd = new System.Windows.Forms.TextBox();
            this.bClear = new System.Windows.Forms.Button();
            this.bCopyAll = new System.Windows.Forms.Button();
            this.bClearHistory = new System.Windows.Forms.Button();
            this.cbLog = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.bSend = new System.Windows.Forms.Button();
            this.bCmdLoad = new System.Windows.Forms.Button();
            this.lbCommand = new System.Windows.Forms.ListBox();
            this.bCmdSave = new System.Windows.Forms.Button();
            this.bCmdAdd = new System.Windows.Forms.Button();
            this.bCmdDelete = new System.Windows.Forms.Button();
            this.gbCommand = new System.Windows.Forms.GroupBox();
            this.bCmdCopyAll = new System.Windows.Forms.Button();
            this.gbLog = new System.Windows.Forms.GroupBox();
            this.cbUart = new System.Windows.Forms.ComboBox();
            this.lbElpased = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.bOpen = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.cbAuto = new System.Windows.Forms.CheckBox();
            this.tbAutoNum = new System.Windows.Forms.TextBox();
            this.lbNowAutoCnt = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gbCommand.SuspendLayout();
            this.gbLog.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbConsolOut
            // 
            this.tbConsolOut.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tbConsolOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbConsolOut.Location = new System.Drawing.Point(3, 16);
            this.tbConsolOut.Multiline = true;
            this.tbConsolOut.Name = "tbConsolOut";
            this.tbConsolOut.ReadOnly = true;
            this.tbConsolOut.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbConsolOut.Size = new System.Drawing.Size(638, 507);
            this.tbConsolOut.TabIndex = 68;
            // 
            // tbInputCmd
            // 
            this.tbInputCmd.AcceptsReturn = true;
            this.tbInputCmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInputCmd.Location = new System.Drawing.Point(6, 75);
            this.tbInputCmd.MaxLength = 0;
            this.tbInputCmd.Name = "tbInputCmd";
            this.tbInputCmd.Size = new System.Drawing.Size(488, 22);
            this.tbInputCmd.TabIndex = 70;
            this.tbInputCmd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbInputCmd_KeyDown);
            // 
            // bClear
            // 
            this.bClear.Location = new System.Drawing.Point(185, 39);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(60, 30);
            this.bClear.TabIndex = 71;
            this.bClear.Text = "Clear Log";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bCopyAll
            // 
            this.bCopyAll.Location = new System.Drawing.Point(251, 39);
            this.bCopyAll.Name = "bCopyAll";
            this.bCopyAll.Size = new System.Drawing.Size(60, 30);
            this.bCopyAll.TabIndex = 71;
            this.bCopyAll.Text = "Copy All";
            this.bCopyAll.UseVisualStyleBackColor = true;
            this.bCopyAll.Click += new System.EventHandler(this.bCopyAll_Click);
            // 
            // bClearHistory
            // 
            this.bClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bClearHistory.Location = new System.Drawing.Point(138, 22);
            this.bClearHistory.Name = "bClearHistory";
            this.bClearHistory.Size = new System.Drawing.Size(60, 30);
            this.bClearHistory.TabIndex = 71;
            this.bClearHistory.Text = "Delete All";
            this.bClearHistory.UseVisualStyleBackColor = true;
            this.bClearHistory.Click += new System.EventHandler(this.bClearHistory_Click);
            // 
            // cbLog
            // 
            this.cbLog.AutoSize = true;
            this.cbLog.Location = new System.Drawing.Point(8, 12);
            this.cbLog.Name = "cbLog";
            this.cbLog.Size = new System.Drawing.Size(44, 17);
            this.cbLog.TabIndex = 72;
            this.cbLog.Text = "Log";
            this.cbLog.UseVisualStyleBackColor = true;
            this.cbLog.CheckedChanged += new System.EventHandler(this.cbLog_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tbLog
            // 
            this.tbLog.BackColor = System.Drawing.SystemColors.Window;
            this.tbLog.Location = new System.Drawing.Point(58, 11);
            this.tbLog.Name = "tbLog";
            this.tbLog.Size = new System.Drawing.Size(447, 20);
            this.tbLog.TabIndex = 73;
            this.tbLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbLog_MouseClick);
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(560, 80);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(70, 13);
            this.lbTime.TabIndex = 74;
            this.lbTime.Text = "00:00:00:000";
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(500, 71);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(54, 30);
            this.bSend.TabIndex = 71;
            this.bSend.Text = "Send";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // bCmdLoad
            // 
            this.bCmdLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCmdLoad.Location = new System.Drawing.Point(72, 63);
            this.bCmdLoad.Name = "bCmdLoad";
            this.bCmdLoad.Size = new System.Drawing.Size(60, 30);
            this.bCmdLoad.TabIndex = 71;
            this.bCmdLoad.Text = "Load";
            this.bCmdLoad.UseVisualStyleBackColor = true;
            this.bCmdLoad.Click += new System.EventHandler(this.bCmdLoad_Click);
            // 
            // lbCommand
            // 
            this.lbCommand.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCommand.FormattingEnabled = true;
            this.lbCommand.Location = new System.Drawing.Point(3, 16);
            this.lbCommand.Name = "lbCommand";
            this.lbCommand.ScrollAlwaysVisible = true;
            this.lbCommand.Size = new System.Drawing.Size(198, 507);
            this.lbCommand.TabIndex = 75;
            this.lbCommand.SelectedIndexChanged += new System.EventHandler(this.lbCommand_SelectedIndexChanged);
            this.lbCommand.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCommand_MouseDoubleClick);
            // 
            // bCmdSave
            // 
            this.bCmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCmdSave.Location = new System.Drawing.Point(138, 62);
            this.bCmdSave.Name = "bCmdSave";
            this.bCmdSave.Size = new System.Drawing.Size(60, 30);
            this.bCmdSave.TabIndex = 71;
            this.bCmdSave.Text = "Save";
            this.bCmdSave.UseVisualStyleBackColor = true;
            this.bCmdSave.Click += new System.EventHandler(this.bCmdSave_Click);
            // 
            // bCmdAdd
            // 
            this.bCmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCmdAdd.Location = new System.Drawing.Point(9, 21);
            this.bCmdAdd.Name = "bCmdAdd";
            this.bCmdAdd.Size = new System.Drawing.Size(60, 30);
            this.bCmdAdd.TabIndex = 71;
            this.bCmdAdd.Text = "Add";
            this.bCmdAdd.UseVisualStyleBackColor = true;
            this.bCmdAdd.Click += new System.EventHandler(this.bCmdAdd_Click);
            // 
            // bCmdDelete
            // 
            this.bCmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCmdDelete.Location = new System.Drawing.Point(72, 22);
            this.bCmdDelete.Name = "bCmdDelete";
            this.bCmdDelete.Size = new System.Drawing.Size(60, 30);
            this.bCmdDelete.TabIndex = 71;
            this.bCmdDelete.Text = "Delete";
            this.bCmdDelete.UseVisualStyleBackColor = true;
            this.bCmdDelete.Click += new System.EventHandler(this.bCmdDelete_Click);
            // 
            // gbCommand
            // 
            this.gbCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCommand.Controls.Add(this.lbCommand);
            this.gbCommand.Location = new System.Drawing.Point(651, 1);
            this.gbCommand.Name = "gbCommand";
            this.gbCommand.Size = new System.Drawing.Size(204, 526);
            this.gbCommand.TabIndex = 76;
            this.gbCommand.TabStop = false;
            this.gbCommand.Text = "Command";
            // 
            // bCmdCopyAll
            // 
            this.bCmdCopyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCmdCopyAll.Location = new System.Drawing.Point(9, 62);
            this.bCmdCopyAll.Name = "bCmdCopyAll";
            this.bCmdCopyAll.Size = new System.Drawing.Size(60, 30);
            this.bCmdCopyAll.TabIndex = 71;
            this.bCmdCopyAll.Text = "Copy All";
            this.bCmdCopyAll.UseVisualStyleBackColor = true;
            this.bCmdCopyAll.Click += new System.EventHandler(this.bCmdCopyAll_Click);
            // 
            // gbLog
            // 
            this.gbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLog.Controls.Add(this.tbConsolOut);
            this.gbLog.Location = new System.Drawing.Point(2, 1);
            this.gbLog.Name = "gbLog";
            this.gbLog.Size = new System.Drawing.Size(644, 526);
            this.gbLog.TabIndex = 77;
            this.gbLog.TabStop = false;
            this.gbLog.Text = "Log";
            // 
            // cbUart
            // 
            this.cbUart.FormattingEnabled = true;
            this.cbUart.Location = new System.Drawing.Point(53, 44);
            this.cbUart.Name = "cbUart";
            this.cbUart.Size = new System.Drawing.Size(60, 21);
            this.cbUart.TabIndex = 75;
            this.cbUart.SelectedIndexChanged += new System.EventHandler(this.cbUart_SelectedIndexChanged);
            // 
            // lbElpased
            // 
            this.lbElpased.AutoSize = true;
            this.lbElpased.Location = new System.Drawing.Point(415, 48);
            this.lbElpased.Name = "lbElpased";
            this.lbElpased.Size = new System.Drawing.Size(64, 13);
            this.lbElpased.TabIndex = 74;
            this.lbElpased.Text = "00:00:00:00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(335, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 74;
            this.label2.Text = "Elapsed Time:";
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(9, 47);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(40, 13);
            this.lbInfo.TabIndex = 74;
            this.lbInfo.Text = "PORT:";
            // 
            // bOpen
            // 
            this.bOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bOpen.Location = new System.Drawing.Point(119, 39);
            this.bOpen.Name = "bOpen";
            this.bOpen.Size = new System.Drawing.Size(60, 30);
            this.bOpen.TabIndex = 71;
            this.bOpen.Text = "Open";
            this.bOpen.UseVisualStyleBackColor = true;
            this.bOpen.Click += new System.EventHandler(this.bOpen_Click);
            // 
            // cbAuto
            // 
            this.cbAuto.AutoSize = true;
            this.cbAuto.Location = new System.Drawing.Point(502, 48);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.Size = new System.Drawing.Size(48, 17);
            this.cbAuto.TabIndex = 72;
            this.cbAuto.Text = "Auto";
            this.cbAuto.UseVisualStyleBackColor = true;
            // 
            // tbAutoNum
            // 
            this.tbAutoNum.Location = new System.Drawing.Point(589, 45);
            this.tbAutoNum.Name = "tbAutoNum";
            this.tbAutoNum.Size = new System.Drawing.Size(27, 20);
            this.tbAutoNum.TabIndex = 78;
            this.tbAutoNum.TextChanged += new System.EventHandler(this.tbAutoNum_TextChanged);
            // 
            // lbNowAutoCnt
            // 
            this.lbNowAutoCnt.AutoSize = true;
            this.lbNowAutoCnt.Location = new System.Drawing.Point(553, 50);
            this.lbNowAutoCnt.Name = "lbNowAutoCnt";
            this.lbNowAutoCnt.Size = new System.Drawing.Size(33, 13);
            this.lbNowAutoCnt.TabIndex = 74;
            this.lbNowAutoCnt.Text = "000 /";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.cbUart);
            this.groupBox1.Controls.Add(this.tbAutoNum);
            this.groupBox1.Controls.Add(this.lbElpased);
            this.groupBox1.Controls.Add(this.tbInputCmd);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbNowAutoCnt);
            this.groupBox1.Controls.Add(this.lbInfo);
            this.groupBox1.Controls.Add(this.cbAuto);
            this.groupBox1.Controls.Add(this.tbLog);
            this.groupBox1.Controls.Add(this.cbLog);
            this.groupBox1.Controls.Add(this.lbTime);
            this.groupBox1.Controls.Add(this.bCopyAll);
            this.groupBox1.Controls.Add(this.bSend);
            this.groupBox1.Controls.Add(this.bClear);
            this.groupBox1.Controls.Add(this.bOpen);
            this.groupBox1.Location = new System.Drawing.Point(2, 527);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(641, 105);
            this.groupBox1.TabIndex = 79;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.bCmdSave);
            this.groupBox2.Controls.Add(this.bCmdLoad);
            this.groupBox2.Controls.Add(this.bCmdDelete);
            this.groupBox2.Controls.Add(this.bCmdAdd);
            this.groupBox2.Controls.Add(this.bClearHistory);
            this.groupBox2.Controls.Add(this.bCmdCopyAll);
            this.groupBox2.Location = new System.Drawing.Point(651, 527);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(204, 105);
            this.groupBox2.TabIndex = 76;
            this.groupBox2.TabStop = false;
            // 
            // ConsolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(862, 635);
            this.Controls.Add(this.gbCommand);
            this.Controls.Add(this.gbLog);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(878, 674);
            this.Name = "ConsolForm";
            this.Text = "Console";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConsolForm_FormClosing);
            this.gbCommand.ResumeLayout(false);
            this.gbLog.ResumeLayout(false);
            this.gbLog.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox tbConsolOut;
        private System.Windows.Forms.TextBox tbInputCmd;
        private System.Windows.Forms.Button bClear;
        private System.Windows.Forms.Button bCopyAll;
        private System.Windows.Forms.Button bClearHistory;
        private System.Windows.Forms.CheckBox cbLog;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.Button bCmdLoad;
        private System.Windows.Forms.ListBox lbCommand;
        private System.Windows.Forms.Button bCmdSave;
        private System.Windows.Forms.Button bCmdAdd;
        private System.Windows.Forms.Button bCmdDelete;
        private System.Windows.Forms.GroupBox gbCommand;
        private System.Windows.Forms.Button bCmdCopyAll;
        private System.Windows.Forms.GroupBox gbLog;
        private System.Windows.Forms.Label lbElpased;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox cbAuto;
        private System.Windows.Forms.Button bOpen;
        private System.Windows.Forms.TextBox tbAutoNum;
        private System.Windows.Forms.Label lbNowAutoCnt;
        private System.Windows.Forms.ComboBox cbUart;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
