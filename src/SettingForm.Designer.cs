namespace MultiDownLoader
{
    partial class SettingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.gbBOOT0 = new System.Windows.Forms.GroupBox();
            this.cbSLIB1 = new System.Windows.Forms.CheckBox();
            this.cbRTOS1 = new System.Windows.Forms.CheckBox();
            this.cbBOOT = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSLIB1 = new System.Windows.Forms.TextBox();
            this.tbSLIB1Addr = new System.Windows.Forms.TextBox();
            this.tbRTOS1Addr = new System.Windows.Forms.TextBox();
            this.tbRTOS1 = new System.Windows.Forms.TextBox();
            this.tbBOOT1Addr = new System.Windows.Forms.TextBox();
            this.tbBOOT = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.gbBOOT1 = new System.Windows.Forms.GroupBox();
            this.cbSLIB2 = new System.Windows.Forms.CheckBox();
            this.cbRTOS2 = new System.Windows.Forms.CheckBox();
            this.tbSLIB2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbRTOS2 = new System.Windows.Forms.TextBox();
            this.tbRTOS2Addr = new System.Windows.Forms.TextBox();
            this.tbSLIB2Addr = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bClear = new System.Windows.Forms.Button();
            this.bConfirm = new System.Windows.Forms.Button();
            this.gbSetting = new System.Windows.Forms.GroupBox();
            this.gbFlash = new System.Windows.Forms.GroupBox();
            this.cb2M = new System.Windows.Forms.CheckBox();
            this.cb4M = new System.Windows.Forms.CheckBox();
            this.gbPart = new System.Windows.Forms.GroupBox();
            this.cbDA16200 = new System.Windows.Forms.CheckBox();
            this.cbDA16600 = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.gbBLE = new System.Windows.Forms.GroupBox();
            this.cbBLE = new System.Windows.Forms.CheckBox();
            this.tbBle = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbBleAddr = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.gbDATA = new System.Windows.Forms.GroupBox();
            this.tbData2 = new System.Windows.Forms.TextBox();
            this.cbDATA2 = new System.Windows.Forms.CheckBox();
            this.cbDATA1 = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbData1 = new System.Windows.Forms.TextBox();
            this.tbData2Addr = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tbData1Addr = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.bRead = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbFreeRTOS = new System.Windows.Forms.CheckBox();
            this.cbBootIndex = new System.Windows.Forms.CheckBox();
            this.tbBootIndex = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbBootIndexAdr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbReboot = new System.Windows.Forms.CheckBox();
            this.cbEraseAll = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbEraseStart = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbEraseSize = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.gbBOOT0.SuspendLayout();
            this.gbBOOT1.SuspendLayout();
            this.gbSetting.SuspendLayout();
            this.gbFlash.SuspendLayout();
            this.gbPart.SuspendLayout();
            this.gbBLE.SuspendLayout();
            this.gbDATA.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBOOT0
            // 
            this.gbBOOT0.Controls.Add(this.cbSLIB1);
            this.gbBOOT0.Controls.Add(this.cbRTOS1);
            this.gbBOOT0.Controls.Add(this.cbBOOT);
            this.gbBOOT0.Controls.Add(this.label2);
            this.gbBOOT0.Controls.Add(this.tbSLIB1);
            this.gbBOOT0.Controls.Add(this.tbSLIB1Addr);
            this.gbBOOT0.Controls.Add(this.tbRTOS1Addr);
            this.gbBOOT0.Controls.Add(this.tbRTOS1);
            this.gbBOOT0.Controls.Add(this.tbBOOT1Addr);
            this.gbBOOT0.Controls.Add(this.tbBOOT);
            this.gbBOOT0.Controls.Add(this.label15);
            this.gbBOOT0.Controls.Add(this.label14);
            this.gbBOOT0.Controls.Add(this.label10);
            this.gbBOOT0.Location = new System.Drawing.Point(12, 127);
            this.gbBOOT0.Name = "gbBOOT0";
            this.gbBOOT0.Size = new System.Drawing.Size(444, 109);
            this.gbBOOT0.TabIndex = 3;
            this.gbBOOT0.TabStop = false;
            this.gbBOOT0.Text = "BOOT_#0 Image";
            this.gbBOOT0.DragDrop += new System.Windows.Forms.DragEventHandler(this.GbBOOT0_DragDrop);
            this.gbBOOT0.DragEnter += new System.Windows.Forms.DragEventHandler(this.Gb_DragEnter);
            // 
            // cbSLIB1
            // 
            this.cbSLIB1.AutoSize = true;
            this.cbSLIB1.Location = new System.Drawing.Point(7, 80);
            this.cbSLIB1.Name = "cbSLIB1";
            this.cbSLIB1.Size = new System.Drawing.Size(55, 17);
            this.cbSLIB1.TabIndex = 5;
            this.cbSLIB1.Text = "SLIB1";
            this.cbSLIB1.UseVisualStyleBackColor = true;
            // 
            // cbRTOS1
            // 
            this.cbRTOS1.AutoSize = true;
            this.cbRTOS1.Location = new System.Drawing.Point(7, 59);
            this.cbRTOS1.Name = "cbRTOS1";
            this.cbRTOS1.Size = new System.Drawing.Size(62, 17);
            this.cbRTOS1.TabIndex = 5;
            this.cbRTOS1.Text = "RTOS1";
            this.cbRTOS1.UseVisualStyleBackColor = true;
            // 
            // cbBOOT
            // 
            this.cbBOOT.AutoSize = true;
            this.cbBOOT.Location = new System.Drawing.Point(7, 38);
            this.cbBOOT.Name = "cbBOOT";
            this.cbBOOT.Size = new System.Drawing.Size(56, 17);
            this.cbBOOT.TabIndex = 5;
            this.cbBOOT.Text = "BOOT";
            this.cbBOOT.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(373, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Address";
            // 
            // tbSLIB1
            // 
            this.tbSLIB1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbSLIB1.Location = new System.Drawing.Point(69, 79);
            this.tbSLIB1.Name = "tbSLIB1";
            this.tbSLIB1.ReadOnly = true;
            this.tbSLIB1.Size = new System.Drawing.Size(282, 20);
            this.tbSLIB1.TabIndex = 3;
            this.tbSLIB1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbSLIB1_MouseClick);
            // 
            // tbSLIB1Addr
            // 
            this.tbSLIB1Addr.BackColor = System.Drawing.SystemColors.Window;
            this.tbSLIB1Addr.Location = new System.Drawing.Point(376, 79);
            this.tbSLIB1Addr.Name = "tbSLIB1Addr";
            this.tbSLIB1Addr.Size = new System.Drawing.Size(55, 20);
            this.tbSLIB1Addr.TabIndex = 3;
            this.tbSLIB1Addr.Text = "18a000";
            this.tbSLIB1Addr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbRTOS1Addr
            // 
            this.tbRTOS1Addr.BackColor = System.Drawing.SystemColors.Window;
            this.tbRTOS1Addr.Location = new System.Drawing.Point(376, 57);
            this.tbRTOS1Addr.Name = "tbRTOS1Addr";
            this.tbRTOS1Addr.Size = new System.Drawing.Size(55, 20);
            this.tbRTOS1Addr.TabIndex = 3;
            this.tbRTOS1Addr.Text = "a000";
            this.tbRTOS1Addr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbRTOS1
            // 
            this.tbRTOS1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbRTOS1.Location = new System.Drawing.Point(69, 57);
            this.tbRTOS1.Name = "tbRTOS1";
            this.tbRTOS1.ReadOnly = true;
            this.tbRTOS1.Size = new System.Drawing.Size(282, 20);
            this.tbRTOS1.TabIndex = 3;
            this.tbRTOS1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbRTOS1_MouseClick);
            // 
            // tbBOOT1Addr
            // 
            this.tbBOOT1Addr.BackColor = System.Drawing.SystemColors.Window;
            this.tbBOOT1Addr.Enabled = false;
            this.tbBOOT1Addr.Location = new System.Drawing.Point(376, 35);
            this.tbBOOT1Addr.Name = "tbBOOT1Addr";
            this.tbBOOT1Addr.Size = new System.Drawing.Size(55, 20);
            this.tbBOOT1Addr.TabIndex = 3;
            this.tbBOOT1Addr.Text = "0";
            this.tbBOOT1Addr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbBOOT
            // 
            this.tbBOOT.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbBOOT.Location = new System.Drawing.Point(69, 35);
            this.tbBOOT.Name = "tbBOOT";
            this.tbBOOT.ReadOnly = true;
            this.tbBOOT.Size = new System.Drawing.Size(282, 20);
            this.tbBOOT.TabIndex = 3;
            this.tbBOOT.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbBOOT_MouseClick);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(357, 80);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(21, 16);
            this.label15.TabIndex = 4;
            this.label15.Text = "0x";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(357, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 16);
            this.label14.TabIndex = 4;
            this.label14.Text = "0x";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(357, 39);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 16);
            this.label10.TabIndex = 4;
            this.label10.Text = "0x";
            // 
            // gbBOOT1
            // 
            this.gbBOOT1.Controls.Add(this.cbSLIB2);
            this.gbBOOT1.Controls.Add(this.cbRTOS2);
            this.gbBOOT1.Controls.Add(this.tbSLIB2);
            this.gbBOOT1.Controls.Add(this.label6);
            this.gbBOOT1.Controls.Add(this.tbRTOS2);
            this.gbBOOT1.Controls.Add(this.tbRTOS2Addr);
            this.gbBOOT1.Controls.Add(this.tbSLIB2Addr);
            this.gbBOOT1.Controls.Add(this.label17);
            this.gbBOOT1.Controls.Add(this.label16);
            this.gbBOOT1.Location = new System.Drawing.Point(12, 240);
            this.gbBOOT1.Name = "gbBOOT1";
            this.gbBOOT1.Size = new System.Drawing.Size(444, 92);
            this.gbBOOT1.TabIndex = 3;
            this.gbBOOT1.TabStop = false;
            this.gbBOOT1.Text = "BOOT_#1 Image";
            this.gbBOOT1.DragDrop += new System.Windows.Forms.DragEventHandler(this.GbBOOT1_DragDrop);
            this.gbBOOT1.DragEnter += new System.Windows.Forms.DragEventHandler(this.Gb_DragEnter);
            // 
            // cbSLIB2
            // 
            this.cbSLIB2.AutoSize = true;
            this.cbSLIB2.Location = new System.Drawing.Point(6, 56);
            this.cbSLIB2.Name = "cbSLIB2";
            this.cbSLIB2.Size = new System.Drawing.Size(55, 17);
            this.cbSLIB2.TabIndex = 5;
            this.cbSLIB2.Text = "SLIB2";
            this.cbSLIB2.UseVisualStyleBackColor = true;
            // 
            // cbRTOS2
            // 
            this.cbRTOS2.AutoSize = true;
            this.cbRTOS2.Location = new System.Drawing.Point(6, 35);
            this.cbRTOS2.Name = "cbRTOS2";
            this.cbRTOS2.Size = new System.Drawing.Size(62, 17);
            this.cbRTOS2.TabIndex = 5;
            this.cbRTOS2.Text = "RTOS2";
            this.cbRTOS2.UseVisualStyleBackColor = true;
            // 
            // tbSLIB2
            // 
            this.tbSLIB2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbSLIB2.Location = new System.Drawing.Point(69, 54);
            this.tbSLIB2.Name = "tbSLIB2";
            this.tbSLIB2.ReadOnly = true;
            this.tbSLIB2.Size = new System.Drawing.Size(282, 20);
            this.tbSLIB2.TabIndex = 3;
            this.tbSLIB2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbSLIB2_MouseClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(374, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Address";
            // 
            // tbRTOS2
            // 
            this.tbRTOS2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbRTOS2.Location = new System.Drawing.Point(69, 32);
            this.tbRTOS2.Name = "tbRTOS2";
            this.tbRTOS2.ReadOnly = true;
            this.tbRTOS2.Size = new System.Drawing.Size(282, 20);
            this.tbRTOS2.TabIndex = 3;
            this.tbRTOS2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbRTOS2_MouseClick);
            // 
            // tbRTOS2Addr
            // 
            this.tbRTOS2Addr.BackColor = System.Drawing.SystemColors.Window;
            this.tbRTOS2Addr.Location = new System.Drawing.Point(373, 33);
            this.tbRTOS2Addr.Name = "tbRTOS2Addr";
            this.tbRTOS2Addr.Size = new System.Drawing.Size(58, 20);
            this.tbRTOS2Addr.TabIndex = 3;
            this.tbRTOS2Addr.Text = "200000";
            this.tbRTOS2Addr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbSLIB2Addr
            // 
            this.tbSLIB2Addr.BackColor = System.Drawing.SystemColors.Window;
            this.tbSLIB2Addr.Location = new System.Drawing.Point(374, 55);
            this.tbSLIB2Addr.Name = "tbSLIB2Addr";
            this.tbSLIB2Addr.Size = new System.Drawing.Size(58, 20);
            this.tbSLIB2Addr.TabIndex = 3;
            this.tbSLIB2Addr.Text = "380000";
            this.tbSLIB2Addr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(355, 55);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(21, 16);
            this.label17.TabIndex = 4;
            this.label17.Text = "0x";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(355, 34);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(21, 16);
            this.label16.TabIndex = 4;
            this.label16.Text = "0x";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // bClear
            // 
            this.bClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bClear.Location = new System.Drawing.Point(252, 551);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(97, 27);
            this.bClear.TabIndex = 4;
            this.bClear.Text = "Reset Setting";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bConfirm
            // 
            this.bConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bConfirm.Location = new System.Drawing.Point(369, 551);
            this.bConfirm.Name = "bConfirm";
            this.bConfirm.Size = new System.Drawing.Size(74, 27);
            this.bConfirm.TabIndex = 4;
            this.bConfirm.Text = "Done";
            this.bConfirm.UseVisualStyleBackColor = true;
            this.bConfirm.Click += new System.EventHandler(this.bConfirm_Click);
            // 
            // gbSetting
            // 
            this.gbSetting.Controls.Add(this.gbFlash);
            this.gbSetting.Controls.Add(this.gbPart);
            this.gbSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSetting.Location = new System.Drawing.Point(12, 12);
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.Size = new System.Drawing.Size(444, 78);
            this.gbSetting.TabIndex = 6;
            this.gbSetting.TabStop = false;
            this.gbSetting.Text = "Type";
            // 
            // gbFlash
            // 
            this.gbFlash.Controls.Add(this.cb2M);
            this.gbFlash.Controls.Add(this.cb4M);
            this.gbFlash.Location = new System.Drawing.Point(317, 21);
            this.gbFlash.Name = "gbFlash";
            this.gbFlash.Size = new System.Drawing.Size(118, 50);
            this.gbFlash.TabIndex = 7;
            this.gbFlash.TabStop = false;
            this.gbFlash.Text = "Flash Size";
            // 
            // cb2M
            // 
            this.cb2M.AutoSize = true;
            this.cb2M.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb2M.Location = new System.Drawing.Point(68, 20);
            this.cb2M.Name = "cb2M";
            this.cb2M.Size = new System.Drawing.Size(45, 20);
            this.cb2M.TabIndex = 4;
            this.cb2M.Text = "2M";
            this.cb2M.UseVisualStyleBackColor = true;
            this.cb2M.CheckedChanged += new System.EventHandler(this.cb2M_CheckedChanged);
            // 
            // cb4M
            // 
            this.cb4M.AutoSize = true;
            this.cb4M.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb4M.Location = new System.Drawing.Point(17, 20);
            this.cb4M.Name = "cb4M";
            this.cb4M.Size = new System.Drawing.Size(45, 20);
            this.cb4M.TabIndex = 5;
            this.cb4M.Text = "4M";
            this.cb4M.UseVisualStyleBackColor = true;
            this.cb4M.CheckedChanged += new System.EventHandler(this.cb4M_CheckedChanged);
            // 
            // gbPart
            // 
            this.gbPart.Controls.Add(this.cbDA16200);
            this.gbPart.Controls.Add(this.cbDA16600);
            this.gbPart.Location = new System.Drawing.Point(117, 21);
            this.gbPart.Name = "gbPart";
            this.gbPart.Size = new System.Drawing.Size(194, 50);
            this.gbPart.TabIndex = 6;
            this.gbPart.TabStop = false;
            this.gbPart.Text = "Module";
            // 
            // cbDA16200
            // 
            this.cbDA16200.AutoSize = true;
            this.cbDA16200.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDA16200.Location = new System.Drawing.Point(16, 21);
            this.cbDA16200.Name = "cbDA16200";
            this.cbDA16200.Size = new System.Drawing.Size(81, 20);
            this.cbDA16200.TabIndex = 5;
            this.cbDA16200.Text = "DA16200";
            this.cbDA16200.UseVisualStyleBackColor = true;
            this.cbDA16200.CheckedChanged += new System.EventHandler(this.cbDA16200_CheckedChanged);
            // 
            // cbDA16600
            // 
            this.cbDA16600.AutoSize = true;
            this.cbDA16600.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDA16600.Location = new System.Drawing.Point(103, 21);
            this.cbDA16600.Name = "cbDA16600";
            this.cbDA16600.Size = new System.Drawing.Size(81, 20);
            this.cbDA16600.TabIndex = 4;
            this.cbDA16600.Text = "DA16600";
            this.cbDA16600.UseVisualStyleBackColor = true;
            this.cbDA16600.CheckedChanged += new System.EventHandler(this.cbDA16600_CheckedChanged);
            // 
            // gbBLE
            // 
            this.gbBLE.Controls.Add(this.cbBLE);
            this.gbBLE.Controls.Add(this.tbBle);
            this.gbBLE.Controls.Add(this.label5);
            this.gbBLE.Controls.Add(this.tbBleAddr);
            this.gbBLE.Controls.Add(this.label18);
            this.gbBLE.Location = new System.Drawing.Point(12, 333);
            this.gbBLE.Name = "gbBLE";
            this.gbBLE.Size = new System.Drawing.Size(444, 59);
            this.gbBLE.TabIndex = 6;
            this.gbBLE.TabStop = false;
            this.gbBLE.Text = "BLE Image for DA16600";
            this.gbBLE.DragDrop += new System.Windows.Forms.DragEventHandler(this.GbBLE_DragDrop);
            this.gbBLE.DragEnter += new System.Windows.Forms.DragEventHandler(this.Gb_DragEnter);
            // 
            // cbBLE
            // 
            this.cbBLE.AutoSize = true;
            this.cbBLE.Location = new System.Drawing.Point(8, 34);
            this.cbBLE.Name = "cbBLE";
            this.cbBLE.Size = new System.Drawing.Size(46, 17);
            this.cbBLE.TabIndex = 5;
            this.cbBLE.Text = "BLE";
            this.cbBLE.UseVisualStyleBackColor = true;
            // 
            // tbBle
            // 
            this.tbBle.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbBle.Location = new System.Drawing.Point(69, 33);
            this.tbBle.Name = "tbBle";
            this.tbBle.ReadOnly = true;
            this.tbBle.Size = new System.Drawing.Size(282, 20);
            this.tbBle.TabIndex = 3;
            this.tbBle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbBleImage_MouseClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(370, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Address";
            // 
            // tbBleAddr
            // 
            this.tbBleAddr.BackColor = System.Drawing.SystemColors.Window;
            this.tbBleAddr.Location = new System.Drawing.Point(373, 34);
            this.tbBleAddr.Name = "tbBleAddr";
            this.tbBleAddr.Size = new System.Drawing.Size(55, 20);
            this.tbBleAddr.TabIndex = 3;
            this.tbBleAddr.Text = "392000";
            this.tbBleAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(355, 34);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(21, 16);
            this.label18.TabIndex = 4;
            this.label18.Text = "0x";
            // 
            // gbDATA
            // 
            this.gbDATA.Controls.Add(this.tbData2);
            this.gbDATA.Controls.Add(this.cbDATA2);
            this.gbDATA.Controls.Add(this.cbDATA1);
            this.gbDATA.Controls.Add(this.label24);
            this.gbDATA.Controls.Add(this.tbData1);
            this.gbDATA.Controls.Add(this.tbData2Addr);
            this.gbDATA.Controls.Add(this.label27);
            this.gbDATA.Controls.Add(this.tbData1Addr);
            this.gbDATA.Controls.Add(this.label23);
            this.gbDATA.Location = new System.Drawing.Point(12, 403);
            this.gbDATA.Name = "gbDATA";
            this.gbDATA.Size = new System.Drawing.Size(444, 92);
            this.gbDATA.TabIndex = 5;
            this.gbDATA.TabStop = false;
            this.gbDATA.Text = "DATA Image";
            this.gbDATA.DragDrop += new System.Windows.Forms.DragEventHandler(this.GbDATA_DragDrop);
            this.gbDATA.DragEnter += new System.Windows.Forms.DragEventHandler(this.Gb_DragEnter);
            // 
            // tbData2
            // 
            this.tbData2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbData2.Location = new System.Drawing.Point(69, 56);
            this.tbData2.Name = "tbData2";
            this.tbData2.ReadOnly = true;
            this.tbData2.Size = new System.Drawing.Size(282, 20);
            this.tbData2.TabIndex = 3;
            this.tbData2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbData2Image_MouseClick);
            // 
            // cbDATA2
            // 
            this.cbDATA2.AutoSize = true;
            this.cbDATA2.Location = new System.Drawing.Point(6, 60);
            this.cbDATA2.Name = "cbDATA2";
            this.cbDATA2.Size = new System.Drawing.Size(61, 17);
            this.cbDATA2.TabIndex = 5;
            this.cbDATA2.Text = "DATA2";
            this.cbDATA2.UseVisualStyleBackColor = true;
            // 
            // cbDATA1
            // 
            this.cbDATA1.AutoSize = true;
            this.cbDATA1.Location = new System.Drawing.Point(6, 36);
            this.cbDATA1.Name = "cbDATA1";
            this.cbDATA1.Size = new System.Drawing.Size(61, 17);
            this.cbDATA1.TabIndex = 5;
            this.cbDATA1.Text = "DATA1";
            this.cbDATA1.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(370, 16);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(45, 13);
            this.label24.TabIndex = 4;
            this.label24.Text = "Address";
            // 
            // tbData1
            // 
            this.tbData1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tbData1.Location = new System.Drawing.Point(69, 34);
            this.tbData1.Name = "tbData1";
            this.tbData1.ReadOnly = true;
            this.tbData1.Size = new System.Drawing.Size(282, 20);
            this.tbData1.TabIndex = 3;
            this.tbData1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbData1Image_MouseClick);
            // 
            // tbData2Addr
            // 
            this.tbData2Addr.BackColor = System.Drawing.SystemColors.Window;
            this.tbData2Addr.Location = new System.Drawing.Point(374, 56);
            this.tbData2Addr.Name = "tbData2Addr";
            this.tbData2Addr.Size = new System.Drawing.Size(55, 20);
            this.tbData2Addr.TabIndex = 3;
            this.tbData2Addr.Text = "392000";
            this.tbData2Addr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(355, 56);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(21, 16);
            this.label27.TabIndex = 4;
            this.label27.Text = "0x";
            // 
            // tbData1Addr
            // 
            this.tbData1Addr.BackColor = System.Drawing.SystemColors.Window;
            this.tbData1Addr.Location = new System.Drawing.Point(374, 33);
            this.tbData1Addr.Name = "tbData1Addr";
            this.tbData1Addr.Size = new System.Drawing.Size(55, 20);
            this.tbData1Addr.TabIndex = 3;
            this.tbData1Addr.Text = "392000";
            this.tbData1Addr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(355, 36);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(21, 16);
            this.label23.TabIndex = 4;
            this.label23.Text = "0x";
            // 
            // bRead
            // 
            this.bRead.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRead.Location = new System.Drawing.Point(18, 551);
            this.bRead.Name = "bRead";
            this.bRead.Size = new System.Drawing.Size(98, 27);
            this.bRead.TabIndex = 4;
            this.bRead.Text = "Read Setting";
            this.bRead.UseVisualStyleBackColor = true;
            this.bRead.Click += new System.EventHandler(this.bRead_Click);
            // 
            // bSave
            // 
            this.bSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSave.Location = new System.Drawing.Point(139, 551);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(93, 27);
            this.bSave.TabIndex = 4;
            this.bSave.Text = "Save Setting";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbFreeRTOS);
            this.groupBox4.Location = new System.Drawing.Point(18, 33);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(104, 50);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "OS";
            // 
            // cbFreeRTOS
            // 
            this.cbFreeRTOS.AutoSize = true;
            this.cbFreeRTOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFreeRTOS.Location = new System.Drawing.Point(7, 21);
            this.cbFreeRTOS.Name = "cbFreeRTOS";
            this.cbFreeRTOS.Size = new System.Drawing.Size(93, 20);
            this.cbFreeRTOS.TabIndex = 5;
            this.cbFreeRTOS.Text = "FreeRTOS";
            this.cbFreeRTOS.UseVisualStyleBackColor = true;
            this.cbFreeRTOS.CheckedChanged += new System.EventHandler(this.cbFreeRTOS_CheckedChanged);
            // 
            // cbBootIndex
            // 
            this.cbBootIndex.AutoSize = true;
            this.cbBootIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBootIndex.Location = new System.Drawing.Point(169, 517);
            this.cbBootIndex.Name = "cbBootIndex";
            this.cbBootIndex.Size = new System.Drawing.Size(150, 20);
            this.cbBootIndex.TabIndex = 5;
            this.cbBootIndex.Text = "Change BOOT Index";
            this.cbBootIndex.UseVisualStyleBackColor = true;
            // 
            // tbBootIndex
            // 
            this.tbBootIndex.BackColor = System.Drawing.SystemColors.Window;
            this.tbBootIndex.Location = new System.Drawing.Point(322, 516);
            this.tbBootIndex.Name = "tbBootIndex";
            this.tbBootIndex.Size = new System.Drawing.Size(32, 20);
            this.tbBootIndex.TabIndex = 3;
            this.tbBootIndex.Text = "0";
            this.tbBootIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(360, 519);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "0x";
            // 
            // tbBootIndexAdr
            // 
            this.tbBootIndexAdr.BackColor = System.Drawing.SystemColors.Window;
            this.tbBootIndexAdr.Location = new System.Drawing.Point(380, 516);
            this.tbBootIndexAdr.Name = "tbBootIndexAdr";
            this.tbBootIndexAdr.Size = new System.Drawing.Size(55, 20);
            this.tbBootIndexAdr.TabIndex = 3;
            this.tbBootIndexAdr.Text = "9000";
            this.tbBootIndexAdr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(377, 500);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Address";
            // 
            // cbReboot
            // 
            this.cbReboot.AutoSize = true;
            this.cbReboot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbReboot.Location = new System.Drawing.Point(25, 517);
            this.cbReboot.Name = "cbReboot";
            this.cbReboot.Size = new System.Drawing.Size(72, 20);
            this.cbReboot.TabIndex = 5;
            this.cbReboot.Text = "Reboot";
            this.cbReboot.UseVisualStyleBackColor = true;
            // 
            // cbEraseAll
            // 
            this.cbEraseAll.AutoSize = true;
            this.cbEraseAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEraseAll.Location = new System.Drawing.Point(22, 96);
            this.cbEraseAll.Name = "cbEraseAll";
            this.cbEraseAll.Size = new System.Drawing.Size(91, 19);
            this.cbEraseAll.TabIndex = 5;
            this.cbEraseAll.Text = "Erase Flash";
            this.cbEraseAll.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(129, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "Start Address:";
            // 
            // tbEraseStart
            // 
            this.tbEraseStart.BackColor = System.Drawing.SystemColors.Window;
            this.tbEraseStart.Location = new System.Drawing.Point(230, 98);
            this.tbEraseStart.Name = "tbEraseStart";
            this.tbEraseStart.Size = new System.Drawing.Size(55, 20);
            this.tbEraseStart.TabIndex = 3;
            this.tbEraseStart.Text = "0";
            this.tbEraseStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(314, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 15);
            this.label7.TabIndex = 4;
            this.label7.Text = "Size:";
            // 
            // tbEraseSize
            // 
            this.tbEraseSize.BackColor = System.Drawing.SystemColors.Window;
            this.tbEraseSize.Location = new System.Drawing.Point(374, 97);
            this.tbEraseSize.Name = "tbEraseSize";
            this.tbEraseSize.Size = new System.Drawing.Size(60, 20);
            this.tbEraseSize.TabIndex = 3;
            this.tbEraseSize.Text = "0";
            this.tbEraseSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(210, 100);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "0x";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(351, 99);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(21, 16);
            this.label11.TabIndex = 4;
            this.label11.Text = "0x";
            // 
            // SettingForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 591);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.gbDATA);
            this.Controls.Add(this.cbEraseAll);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbReboot);
            this.Controls.Add(this.cbBootIndex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.gbBLE);
            this.Controls.Add(this.tbEraseSize);
            this.Controls.Add(this.tbEraseStart);
            this.Controls.Add(this.gbSetting);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.bConfirm);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bRead);
            this.Controls.Add(this.tbBootIndexAdr);
            this.Controls.Add(this.tbBootIndex);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.gbBOOT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbBOOT0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(486, 630);
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.gbBOOT0.ResumeLayout(false);
            this.gbBOOT0.PerformLayout();
            this.gbBOOT1.ResumeLayout(false);
            this.gbBOOT1.PerformLayout();
            this.gbSetting.ResumeLayout(false);
            this.gbFlash.ResumeLayout(false);
            this.gbFlash.PerformLayout();
            this.gbPart.ResumeLayout(false);
            this.gbPart.PerformLayout();
            this.gbBLE.ResumeLayout(false);
            this.gbBLE.PerformLayout();
            this.gbDATA.ResumeLayout(false);
            this.gbDATA.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbBOOT0;
        private System.Windows.Forms.TextBox tbSLIB1;
        private System.Windows.Forms.TextBox tbRTOS1;
        private System.Windows.Forms.TextBox tbBOOT;
        private System.Windows.Forms.GroupBox gbBOOT1;
        private System.Windows.Forms.TextBox tbRTOS2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button bClear;
        private System.Windows.Forms.Button bConfirm;
        private System.Windows.Forms.GroupBox gbSetting;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TextBox tbSLIB2;
        private System.Windows.Forms.GroupBox gbBLE;
        private System.Windows.Forms.TextBox tbBle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbSLIB1Addr;
        private System.Windows.Forms.TextBox tbRTOS1Addr;
        private System.Windows.Forms.TextBox tbBOOT1Addr;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbRTOS2Addr;
        private System.Windows.Forms.TextBox tbSLIB2Addr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbBleAddr;
        private System.Windows.Forms.CheckBox cb4M;
        private System.Windows.Forms.CheckBox cbDA16600;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox gbDATA;
        private System.Windows.Forms.TextBox tbData2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbData1;
        private System.Windows.Forms.TextBox tbData2Addr;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbData1Addr;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox gbFlash;
        private System.Windows.Forms.GroupBox gbPart;
        private System.Windows.Forms.Button bRead;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.CheckBox cbSLIB1;
        private System.Windows.Forms.CheckBox cbRTOS1;
        private System.Windows.Forms.CheckBox cbBOOT;
        private System.Windows.Forms.CheckBox cbSLIB2;
        private System.Windows.Forms.CheckBox cbRTOS2;
        private System.Windows.Forms.CheckBox cbBLE;
        private System.Windows.Forms.CheckBox cbDATA2;
        private System.Windows.Forms.CheckBox cbDATA1;
        private System.Windows.Forms.CheckBox cb2M;
        private System.Windows.Forms.CheckBox cbDA16200;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cbFreeRTOS;
        private System.Windows.Forms.CheckBox cbBootIndex;
        private System.Windows.Forms.TextBox tbBootIndex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbBootIndexAdr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbReboot;
        private System.Windows.Forms.CheckBox cbEraseAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbEraseStart;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbEraseSize;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
    }
}
