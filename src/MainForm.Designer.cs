namespace MultiDownLoader
{
	partial class MainForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			
			this.gbMenu = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.udTerminalCount = new System.Windows.Forms.NumericUpDown();
			this.bNvramInit = new System.Windows.Forms.Button();
			this.bVerify = new System.Windows.Forms.Button();
			this.bImageSelect = new System.Windows.Forms.Button();
			this.lbttime = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bDownload = new System.Windows.Forms.Button();
			this.lbState1 = new System.Windows.Forms.Label();
			this.gbTerminal1 = new System.Windows.Forms.GroupBox();
			this.cbPort1 = new System.Windows.Forms.CheckBox();
			this.cbUart1 = new System.Windows.Forms.ComboBox();
			this.gbTerminal3 = new System.Windows.Forms.GroupBox();
			this.cbPort3 = new System.Windows.Forms.CheckBox();
			this.lbState3 = new System.Windows.Forms.Label();
			this.cbUart3 = new System.Windows.Forms.ComboBox();
			this.gbTerminal5 = new System.Windows.Forms.GroupBox();
			this.cbPort5 = new System.Windows.Forms.CheckBox();
			this.lbState5 = new System.Windows.Forms.Label();
			this.cbUart5 = new System.Windows.Forms.ComboBox();
			this.gbTerminal7 = new System.Windows.Forms.GroupBox();
			this.cbPort7 = new System.Windows.Forms.CheckBox();
			this.lbState7 = new System.Windows.Forms.Label();
			this.cbUart7 = new System.Windows.Forms.ComboBox();
			this.gbTerminal9 = new System.Windows.Forms.GroupBox();
			this.cbPort9 = new System.Windows.Forms.CheckBox();
			this.lbState9 = new System.Windows.Forms.Label();
			this.cbUart9 = new System.Windows.Forms.ComboBox();
			this.gbTerminal11 = new System.Windows.Forms.GroupBox();
			this.cbPort11 = new System.Windows.Forms.CheckBox();
			this.lbState11 = new System.Windows.Forms.Label();
			this.cbUart11 = new System.Windows.Forms.ComboBox();
			this.gbTerminal13 = new System.Windows.Forms.GroupBox();
			this.cbPort13 = new System.Windows.Forms.CheckBox();
			this.lbState13 = new System.Windows.Forms.Label();
			this.cbUart13 = new System.Windows.Forms.ComboBox();
			this.gbTerminal15 = new System.Windows.Forms.GroupBox();
			this.cbPort15 = new System.Windows.Forms.CheckBox();
			this.lbState15 = new System.Windows.Forms.Label();
			this.cbUart15 = new System.Windows.Forms.ComboBox();
			this.gbTerminal2 = new System.Windows.Forms.GroupBox();
			this.cbPort2 = new System.Windows.Forms.CheckBox();
			this.lbState2 = new System.Windows.Forms.Label();
			this.cbUart2 = new System.Windows.Forms.ComboBox();
			this.gbTerminal4 = new System.Windows.Forms.GroupBox();
			this.cbPort4 = new System.Windows.Forms.CheckBox();
			this.lbState4 = new System.Windows.Forms.Label();
			this.cbUart4 = new System.Windows.Forms.ComboBox();
			this.gbTerminal6 = new System.Windows.Forms.GroupBox();
			this.cbPort6 = new System.Windows.Forms.CheckBox();
			this.lbState6 = new System.Windows.Forms.Label();
			this.cbUart6 = new System.Windows.Forms.ComboBox();
			this.gbTerminal8 = new System.Windows.Forms.GroupBox();
			this.cbPort8 = new System.Windows.Forms.CheckBox();
			this.lbState8 = new System.Windows.Forms.Label();
			this.cbUart8 = new System.Windows.Forms.ComboBox();
			this.gbTerminal10 = new System.Windows.Forms.GroupBox();
			this.cbPort10 = new System.Windows.Forms.CheckBox();
			this.lbState10 = new System.Windows.Forms.Label();
			this.cbUart10 = new System.Windows.Forms.ComboBox();
			this.gbTerminal12 = new System.Windows.Forms.GroupBox();
			this.cbPort12 = new System.Windows.Forms.CheckBox();
			this.lbState12 = new System.Windows.Forms.Label();
			this.cbUart12 = new System.Windows.Forms.ComboBox();
			this.gbTerminal14 = new System.Windows.Forms.GroupBox();
			this.cbPort14 = new System.Windows.Forms.CheckBox();
			this.lbState14 = new System.Windows.Forms.Label();
			this.cbUart14 = new System.Windows.Forms.ComboBox();
			this.gbTerminal16 = new System.Windows.Forms.GroupBox();
			this.cbPort16 = new System.Windows.Forms.CheckBox();
			this.lbState16 = new System.Windows.Forms.Label();
			this.cbUart16 = new System.Windows.Forms.ComboBox();
			this.lbRepeat = new System.Windows.Forms.Label();
			this.lbLog = new System.Windows.Forms.Label();
			this.lbCount = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.bConsole = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.lbetime = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			
			this.gbMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udTerminalCount)).BeginInit();
			this.gbTerminal1.SuspendLayout();
			this.gbTerminal3.SuspendLayout();
			this.gbTerminal5.SuspendLayout();
			this.gbTerminal7.SuspendLayout();
			this.gbTerminal9.SuspendLayout();
			this.gbTerminal11.SuspendLayout();
			this.gbTerminal13.SuspendLayout();
			this.gbTerminal15.SuspendLayout();
			this.gbTerminal2.SuspendLayout();
			this.gbTerminal4.SuspendLayout();
			this.gbTerminal6.SuspendLayout();
			this.gbTerminal8.SuspendLayout();
			this.gbTerminal10.SuspendLayout();
			this.gbTerminal12.SuspendLayout();
			this.gbTerminal14.SuspendLayout();
			this.gbTerminal16.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbMenu
			// 
			this.gbMenu.Controls.Add(this.label18);
			this.gbMenu.Controls.Add(this.udTerminalCount);
			this.gbMenu.Controls.Add(this.bNvramInit);
			this.gbMenu.Controls.Add(this.bVerify);
			this.gbMenu.Controls.Add(this.bImageSelect);
			this.gbMenu.Location = new System.Drawing.Point(12, 12);
			this.gbMenu.Name = "gbMenu";
			this.gbMenu.Size = new System.Drawing.Size(390, 73);
			this.gbMenu.TabIndex = 0;
			this.gbMenu.TabStop = false;
			this.gbMenu.Text = "MENU";
			//
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label18.Location = new System.Drawing.Point(17, 19);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(71, 16);
			this.label18.TabIndex = 1;
			this.label18.Text = "Term Num";
			// 
			// udTerminalCount
			// 
			this.udTerminalCount.Location = new System.Drawing.Point(20, 39);
			this.udTerminalCount.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.udTerminalCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udTerminalCount.Name = "udTerminalCount";
			this.udTerminalCount.Size = new System.Drawing.Size(64, 20);
			this.udTerminalCount.TabIndex = 2;
			this.udTerminalCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udTerminalCount.ValueChanged += new System.EventHandler(this.udTerminalCount_ValueChanged);
			// 
			// bNvramInit
			// 
			this.bNvramInit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNvramInit.Location = new System.Drawing.Point(298, 21);
			this.bNvramInit.Name = "bNvramInit";
			this.bNvramInit.Size = new System.Drawing.Size(86, 42);
			this.bNvramInit.TabIndex = 1;
			this.bNvramInit.Text = "NVRAM Init";
			this.bNvramInit.UseVisualStyleBackColor = true;
			this.bNvramInit.Click += new System.EventHandler(this.bNvramInit_Click);
			// 
			// bVerify
			// 
			this.bVerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bVerify.Location = new System.Drawing.Point(192, 21);
			this.bVerify.Name = "bVerify";
			this.bVerify.Size = new System.Drawing.Size(100, 40);
			this.bVerify.TabIndex = 1;
			this.bVerify.Text = "Read Version";
			this.bVerify.UseVisualStyleBackColor = true;
			this.bVerify.Click += new System.EventHandler(this.bVerify_Click);
			// 
			// bImageSelect
			// 
			this.bImageSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bImageSelect.Location = new System.Drawing.Point(108, 21);
			this.bImageSelect.Name = "bImageSelect";
			this.bImageSelect.Size = new System.Drawing.Size(78, 40);
			this.bImageSelect.TabIndex = 1;
			this.bImageSelect.Text = "Settings";
			this.bImageSelect.UseVisualStyleBackColor = true;
			this.bImageSelect.Click += new System.EventHandler(this.bImageSelect_Click);
			// 
			// lbttime
			// 
			this.lbttime.AutoSize = true;
			this.lbttime.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbttime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbttime.Location = new System.Drawing.Point(691, 22);
			this.lbttime.Name = "lbttime";
			this.lbttime.Size = new System.Drawing.Size(106, 16);
			this.lbttime.TabIndex = 1;
			this.lbttime.Text = "00d:00h:00m:00s";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(564, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(130, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Total Elapsed Time:";
			// 
			// bDownload
			// 
			this.bDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDownload.Location = new System.Drawing.Point(422, 17);
			this.bDownload.Name = "bDownload";
			this.bDownload.Size = new System.Drawing.Size(124, 39);
			this.bDownload.TabIndex = 1;
			this.bDownload.Text = "DownLoad";
			this.bDownload.UseVisualStyleBackColor = true;
			this.bDownload.Click += new System.EventHandler(this.bDownload_Click);
			// 
			// lbState1
			// 
			this.lbState1.AutoSize = true;
			this.lbState1.Location = new System.Drawing.Point(102, 19);
			this.lbState1.Name = "lbState1";
			this.lbState1.Size = new System.Drawing.Size(31, 13);
			this.lbState1.TabIndex = 1;
			this.lbState1.Text = "IDLE";
			// 
			// gbTerminal1
			// 
			this.gbTerminal1.Controls.Add(this.cbPort1);
			this.gbTerminal1.Controls.Add(this.lbState1);
			this.gbTerminal1.Controls.Add(this.cbUart1);
			this.gbTerminal1.Location = new System.Drawing.Point(12, 91);
			this.gbTerminal1.Name = "gbTerminal1";
			this.gbTerminal1.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal1.TabIndex = 1;
			this.gbTerminal1.TabStop = false;
			this.gbTerminal1.Text = "Terminal 1";
			// 
			// cbPort1
			// 
			this.cbPort1.AutoSize = true;
			this.cbPort1.Location = new System.Drawing.Point(9, 19);
			this.cbPort1.Name = "cbPort1";
			this.cbPort1.Size = new System.Drawing.Size(15, 14);
			this.cbPort1.TabIndex = 3;
			this.cbPort1.UseVisualStyleBackColor = true;
			// 
			// cbUart1
			// 
			this.cbUart1.FormattingEnabled = true;
			this.cbUart1.Location = new System.Drawing.Point(30, 16);
			this.cbUart1.Name = "cbUart1";
			this.cbUart1.Size = new System.Drawing.Size(66, 21);
			this.cbUart1.TabIndex = 2;
			// 
			// gbTerminal3
			// 
			this.gbTerminal3.Controls.Add(this.cbPort3);
			this.gbTerminal3.Controls.Add(this.lbState3);
			this.gbTerminal3.Controls.Add(this.cbUart3);
			this.gbTerminal3.Location = new System.Drawing.Point(12, 140);
			this.gbTerminal3.Name = "gbTerminal3";
			this.gbTerminal3.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal3.TabIndex = 1;
			this.gbTerminal3.TabStop = false;
			this.gbTerminal3.Text = "Terminal 3";
			// 
			// cbPort3
			// 
			this.cbPort3.AutoSize = true;
			this.cbPort3.Location = new System.Drawing.Point(9, 19);
			this.cbPort3.Name = "cbPort3";
			this.cbPort3.Size = new System.Drawing.Size(15, 14);
			this.cbPort3.TabIndex = 3;
			this.cbPort3.UseVisualStyleBackColor = true;
			// 
			// lbState3
			// 
			this.lbState3.AutoSize = true;
			this.lbState3.Location = new System.Drawing.Point(102, 19);
			this.lbState3.Name = "lbState3";
			this.lbState3.Size = new System.Drawing.Size(31, 13);
			this.lbState3.TabIndex = 1;
			this.lbState3.Text = "IDLE";
			// 
			// cbUart3
			// 
			this.cbUart3.FormattingEnabled = true;
			this.cbUart3.Location = new System.Drawing.Point(30, 16);
			this.cbUart3.Name = "cbUart3";
			this.cbUart3.Size = new System.Drawing.Size(66, 21);
			this.cbUart3.TabIndex = 2;
			// 
			// gbTerminal5
			// 
			this.gbTerminal5.Controls.Add(this.cbPort5);
			this.gbTerminal5.Controls.Add(this.lbState5);
			this.gbTerminal5.Controls.Add(this.cbUart5);
			this.gbTerminal5.Location = new System.Drawing.Point(12, 189);
			this.gbTerminal5.Name = "gbTerminal5";
			this.gbTerminal5.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal5.TabIndex = 1;
			this.gbTerminal5.TabStop = false;
			this.gbTerminal5.Text = "Terminal 5";
			// 
			// cbPort5
			// 
			this.cbPort5.AutoSize = true;
			this.cbPort5.Location = new System.Drawing.Point(9, 20);
			this.cbPort5.Name = "cbPort5";
			this.cbPort5.Size = new System.Drawing.Size(15, 14);
			this.cbPort5.TabIndex = 3;
			this.cbPort5.UseVisualStyleBackColor = true;
			// 
			// lbState5
			// 
			this.lbState5.AutoSize = true;
			this.lbState5.Location = new System.Drawing.Point(102, 19);
			this.lbState5.Name = "lbState5";
			this.lbState5.Size = new System.Drawing.Size(31, 13);
			this.lbState5.TabIndex = 1;
			this.lbState5.Text = "IDLE";
			// 
			// cbUart5
			// 
			this.cbUart5.FormattingEnabled = true;
			this.cbUart5.Location = new System.Drawing.Point(30, 16);
			this.cbUart5.Name = "cbUart5";
			this.cbUart5.Size = new System.Drawing.Size(66, 21);
			this.cbUart5.TabIndex = 2;
			// 
			// gbTerminal7
			// 
			this.gbTerminal7.Controls.Add(this.cbPort7);
			this.gbTerminal7.Controls.Add(this.lbState7);
			this.gbTerminal7.Controls.Add(this.cbUart7);
			this.gbTerminal7.Location = new System.Drawing.Point(12, 238);
			this.gbTerminal7.Name = "gbTerminal7";
			this.gbTerminal7.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal7.TabIndex = 1;
			this.gbTerminal7.TabStop = false;
			this.gbTerminal7.Text = "Terminal 7";
			// 
			// cbPort7
			// 
			this.cbPort7.AutoSize = true;
			this.cbPort7.Location = new System.Drawing.Point(9, 20);
			this.cbPort7.Name = "cbPort7";
			this.cbPort7.Size = new System.Drawing.Size(15, 14);
			this.cbPort7.TabIndex = 3;
			this.cbPort7.UseVisualStyleBackColor = true;
			// 
			// lbState7
			// 
			this.lbState7.AutoSize = true;
			this.lbState7.Location = new System.Drawing.Point(102, 19);
			this.lbState7.Name = "lbState7";
			this.lbState7.Size = new System.Drawing.Size(31, 13);
			this.lbState7.TabIndex = 1;
			this.lbState7.Text = "IDLE";
			// 
			// cbUart7
			// 
			this.cbUart7.FormattingEnabled = true;
			this.cbUart7.Location = new System.Drawing.Point(30, 16);
			this.cbUart7.Name = "cbUart7";
			this.cbUart7.Size = new System.Drawing.Size(66, 21);
			this.cbUart7.TabIndex = 2;
			// 
			// gbTerminal9
			// 
			this.gbTerminal9.Controls.Add(this.cbPort9);
			this.gbTerminal9.Controls.Add(this.lbState9);
			this.gbTerminal9.Controls.Add(this.cbUart9);
			this.gbTerminal9.Location = new System.Drawing.Point(12, 287);
			this.gbTerminal9.Name = "gbTerminal9";
			this.gbTerminal9.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal9.TabIndex = 1;
			this.gbTerminal9.TabStop = false;
			this.gbTerminal9.Text = "Terminal 9";
			// 
			// cbPort9
			// 
			this.cbPort9.AutoSize = true;
			this.cbPort9.Location = new System.Drawing.Point(9, 20);
			this.cbPort9.Name = "cbPort9";
			this.cbPort9.Size = new System.Drawing.Size(15, 14);
			this.cbPort9.TabIndex = 3;
			this.cbPort9.UseVisualStyleBackColor = true;
			// 
			// lbState9
			// 
			this.lbState9.AutoSize = true;
			this.lbState9.Location = new System.Drawing.Point(102, 19);
			this.lbState9.Name = "lbState9";
			this.lbState9.Size = new System.Drawing.Size(31, 13);
			this.lbState9.TabIndex = 1;
			this.lbState9.Text = "IDLE";
			// 
			// cbUart9
			// 
			this.cbUart9.FormattingEnabled = true;
			this.cbUart9.Location = new System.Drawing.Point(30, 16);
			this.cbUart9.Name = "cbUart9";
			this.cbUart9.Size = new System.Drawing.Size(66, 21);
			this.cbUart9.TabIndex = 2;
			// 
			// gbTerminal11
			// 
			this.gbTerminal11.Controls.Add(this.cbPort11);
			this.gbTerminal11.Controls.Add(this.lbState11);
			this.gbTerminal11.Controls.Add(this.cbUart11);
			this.gbTerminal11.Location = new System.Drawing.Point(12, 336);
			this.gbTerminal11.Name = "gbTerminal11";
			this.gbTerminal11.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal11.TabIndex = 1;
			this.gbTerminal11.TabStop = false;
			this.gbTerminal11.Text = "Terminal 11";
			// 
			// cbPort11
			// 
			this.cbPort11.AutoSize = true;
			this.cbPort11.Location = new System.Drawing.Point(9, 19);
			this.cbPort11.Name = "cbPort11";
			this.cbPort11.Size = new System.Drawing.Size(15, 14);
			this.cbPort11.TabIndex = 3;
			this.cbPort11.UseVisualStyleBackColor = true;
			// 
			// lbState11
			// 
			this.lbState11.AutoSize = true;
			this.lbState11.Location = new System.Drawing.Point(102, 19);
			this.lbState11.Name = "lbState11";
			this.lbState11.Size = new System.Drawing.Size(31, 13);
			this.lbState11.TabIndex = 1;
			this.lbState11.Text = "IDLE";
			// 
			// cbUart11
			// 
			this.cbUart11.FormattingEnabled = true;
			this.cbUart11.Location = new System.Drawing.Point(30, 16);
			this.cbUart11.Name = "cbUart11";
			this.cbUart11.Size = new System.Drawing.Size(66, 21);
			this.cbUart11.TabIndex = 2;
			// 
			// gbTerminal13
			// 
			this.gbTerminal13.Controls.Add(this.cbPort13);
			this.gbTerminal13.Controls.Add(this.lbState13);
			this.gbTerminal13.Controls.Add(this.cbUart13);
			this.gbTerminal13.Location = new System.Drawing.Point(12, 385);
			this.gbTerminal13.Name = "gbTerminal13";
			this.gbTerminal13.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal13.TabIndex = 1;
			this.gbTerminal13.TabStop = false;
			this.gbTerminal13.Text = "Terminal 13";
			// 
			// cbPort13
			// 
			this.cbPort13.AutoSize = true;
			this.cbPort13.Location = new System.Drawing.Point(9, 20);
			this.cbPort13.Name = "cbPort13";
			this.cbPort13.Size = new System.Drawing.Size(15, 14);
			this.cbPort13.TabIndex = 3;
			this.cbPort13.UseVisualStyleBackColor = true;
			// 
			// lbState13
			// 
			this.lbState13.AutoSize = true;
			this.lbState13.Location = new System.Drawing.Point(102, 19);
			this.lbState13.Name = "lbState13";
			this.lbState13.Size = new System.Drawing.Size(31, 13);
			this.lbState13.TabIndex = 1;
			this.lbState13.Text = "IDLE";
			// 
			// cbUart13
			// 
			this.cbUart13.FormattingEnabled = true;
			this.cbUart13.Location = new System.Drawing.Point(30, 16);
			this.cbUart13.Name = "cbUart13";
			this.cbUart13.Size = new System.Drawing.Size(66, 21);
			this.cbUart13.TabIndex = 2;
			// 
			// gbTerminal15
			// 
			this.gbTerminal15.Controls.Add(this.cbPort15);
			this.gbTerminal15.Controls.Add(this.lbState15);
			this.gbTerminal15.Controls.Add(this.cbUart15);
			this.gbTerminal15.Location = new System.Drawing.Point(12, 434);
			this.gbTerminal15.Name = "gbTerminal15";
			this.gbTerminal15.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal15.TabIndex = 1;
			this.gbTerminal15.TabStop = false;
			this.gbTerminal15.Text = "Terminal 15";
			// 
			// cbPort15
			// 
			this.cbPort15.AutoSize = true;
			this.cbPort15.Location = new System.Drawing.Point(9, 20);
			this.cbPort15.Name = "cbPort15";
			this.cbPort15.Size = new System.Drawing.Size(15, 14);
			this.cbPort15.TabIndex = 3;
			this.cbPort15.UseVisualStyleBackColor = true;
			// 
			// lbState15
			// 
			this.lbState15.AutoSize = true;
			this.lbState15.Location = new System.Drawing.Point(102, 19);
			this.lbState15.Name = "lbState15";
			this.lbState15.Size = new System.Drawing.Size(31, 13);
			this.lbState15.TabIndex = 1;
			this.lbState15.Text = "IDLE";
			// 
			// cbUart15
			// 
			this.cbUart15.FormattingEnabled = true;
			this.cbUart15.Location = new System.Drawing.Point(30, 16);
			this.cbUart15.Name = "cbUart15";
			this.cbUart15.Size = new System.Drawing.Size(66, 21);
			this.cbUart15.TabIndex = 2;
			// 
			// gbTerminal2
			// 
			this.gbTerminal2.Controls.Add(this.cbPort2);
			this.gbTerminal2.Controls.Add(this.lbState2);
			this.gbTerminal2.Controls.Add(this.cbUart2);
			this.gbTerminal2.Location = new System.Drawing.Point(413, 92);
			this.gbTerminal2.Name = "gbTerminal2";
			this.gbTerminal2.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal2.TabIndex = 1;
			this.gbTerminal2.TabStop = false;
			this.gbTerminal2.Text = "Terminal 2";
			// 
			// cbPort2
			// 
			this.cbPort2.AutoSize = true;
			this.cbPort2.Location = new System.Drawing.Point(9, 19);
			this.cbPort2.Name = "cbPort2";
			this.cbPort2.Size = new System.Drawing.Size(15, 14);
			this.cbPort2.TabIndex = 3;
			this.cbPort2.UseVisualStyleBackColor = true;
			// 
			// lbState2
			// 
			this.lbState2.AutoSize = true;
			this.lbState2.Location = new System.Drawing.Point(102, 19);
			this.lbState2.Name = "lbState2";
			this.lbState2.Size = new System.Drawing.Size(31, 13);
			this.lbState2.TabIndex = 1;
			this.lbState2.Text = "IDLE";
			// 
			// cbUart2
			// 
			this.cbUart2.FormattingEnabled = true;
			this.cbUart2.Location = new System.Drawing.Point(30, 16);
			this.cbUart2.Name = "cbUart2";
			this.cbUart2.Size = new System.Drawing.Size(66, 21);
			this.cbUart2.TabIndex = 2;
			// 
			// gbTerminal4
			// 
			this.gbTerminal4.Controls.Add(this.cbPort4);
			this.gbTerminal4.Controls.Add(this.lbState4);
			this.gbTerminal4.Controls.Add(this.cbUart4);
			this.gbTerminal4.Location = new System.Drawing.Point(413, 141);
			this.gbTerminal4.Name = "gbTerminal4";
			this.gbTerminal4.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal4.TabIndex = 1;
			this.gbTerminal4.TabStop = false;
			this.gbTerminal4.Text = "Terminal 4";
			// 
			// cbPort4
			// 
			this.cbPort4.AutoSize = true;
			this.cbPort4.Location = new System.Drawing.Point(9, 19);
			this.cbPort4.Name = "cbPort4";
			this.cbPort4.Size = new System.Drawing.Size(15, 14);
			this.cbPort4.TabIndex = 3;
			this.cbPort4.UseVisualStyleBackColor = true;
			// 
			// lbState4
			// 
			this.lbState4.AutoSize = true;
			this.lbState4.Location = new System.Drawing.Point(102, 19);
			this.lbState4.Name = "lbState4";
			this.lbState4.Size = new System.Drawing.Size(31, 13);
			this.lbState4.TabIndex = 1;
			this.lbState4.Text = "IDLE";
			// 
			// cbUart4
			// 
			this.cbUart4.FormattingEnabled = true;
			this.cbUart4.Location = new System.Drawing.Point(30, 16);
			this.cbUart4.Name = "cbUart4";
			this.cbUart4.Size = new System.Drawing.Size(66, 21);
			this.cbUart4.TabIndex = 2;
			// 
			// gbTerminal6
			// 
			this.gbTerminal6.Controls.Add(this.cbPort6);
			this.gbTerminal6.Controls.Add(this.lbState6);
			this.gbTerminal6.Controls.Add(this.cbUart6);
			this.gbTerminal6.Location = new System.Drawing.Point(413, 190);
			this.gbTerminal6.Name = "gbTerminal6";
			this.gbTerminal6.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal6.TabIndex = 1;
			this.gbTerminal6.TabStop = false;
			this.gbTerminal6.Text = "Terminal 6";
			// 
			// cbPort6
			// 
			this.cbPort6.AutoSize = true;
			this.cbPort6.Location = new System.Drawing.Point(9, 19);
			this.cbPort6.Name = "cbPort6";
			this.cbPort6.Size = new System.Drawing.Size(15, 14);
			this.cbPort6.TabIndex = 3;
			this.cbPort6.UseVisualStyleBackColor = true;
			// 
			// lbState6
			// 
			this.lbState6.AutoSize = true;
			this.lbState6.Location = new System.Drawing.Point(102, 19);
			this.lbState6.Name = "lbState6";
			this.lbState6.Size = new System.Drawing.Size(31, 13);
			this.lbState6.TabIndex = 1;
			this.lbState6.Text = "IDLE";
			// 
			// cbUart6
			// 
			this.cbUart6.FormattingEnabled = true;
			this.cbUart6.Location = new System.Drawing.Point(30, 16);
			this.cbUart6.Name = "cbUart6";
			this.cbUart6.Size = new System.Drawing.Size(66, 21);
			this.cbUart6.TabIndex = 2;
			// 
			// gbTerminal8
			// 
			this.gbTerminal8.Controls.Add(this.cbPort8);
			this.gbTerminal8.Controls.Add(this.lbState8);
			this.gbTerminal8.Controls.Add(this.cbUart8);
			this.gbTerminal8.Location = new System.Drawing.Point(413, 239);
			this.gbTerminal8.Name = "gbTerminal8";
			this.gbTerminal8.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal8.TabIndex = 1;
			this.gbTerminal8.TabStop = false;
			this.gbTerminal8.Text = "Terminal 8";
			// 
			// cbPort8
			// 
			this.cbPort8.AutoSize = true;
			this.cbPort8.Location = new System.Drawing.Point(9, 19);
			this.cbPort8.Name = "cbPort8";
			this.cbPort8.Size = new System.Drawing.Size(15, 14);
			this.cbPort8.TabIndex = 3;
			this.cbPort8.UseVisualStyleBackColor = true;
			// 
			// lbState8
			// 
			this.lbState8.AutoSize = true;
			this.lbState8.Location = new System.Drawing.Point(102, 21);
			this.lbState8.Name = "lbState8";
			this.lbState8.Size = new System.Drawing.Size(31, 13);
			this.lbState8.TabIndex = 1;
			this.lbState8.Text = "IDLE";
			// 
			// cbUart8
			// 
			this.cbUart8.FormattingEnabled = true;
			this.cbUart8.Location = new System.Drawing.Point(30, 18);
			this.cbUart8.Name = "cbUart8";
			this.cbUart8.Size = new System.Drawing.Size(66, 21);
			this.cbUart8.TabIndex = 2;
			// 
			// gbTerminal10
			// 
			this.gbTerminal10.Controls.Add(this.cbPort10);
			this.gbTerminal10.Controls.Add(this.lbState10);
			this.gbTerminal10.Controls.Add(this.cbUart10);
			this.gbTerminal10.Location = new System.Drawing.Point(413, 288);
			this.gbTerminal10.Name = "gbTerminal10";
			this.gbTerminal10.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal10.TabIndex = 1;
			this.gbTerminal10.TabStop = false;
			this.gbTerminal10.Text = "Terminal 10";
			// 
			// cbPort10
			// 
			this.cbPort10.AutoSize = true;
			this.cbPort10.Location = new System.Drawing.Point(9, 19);
			this.cbPort10.Name = "cbPort10";
			this.cbPort10.Size = new System.Drawing.Size(15, 14);
			this.cbPort10.TabIndex = 3;
			this.cbPort10.UseVisualStyleBackColor = true;
			// 
			// lbState10
			// 
			this.lbState10.AutoSize = true;
			this.lbState10.Location = new System.Drawing.Point(102, 19);
			this.lbState10.Name = "lbState10";
			this.lbState10.Size = new System.Drawing.Size(31, 13);
			this.lbState10.TabIndex = 1;
			this.lbState10.Text = "IDLE";
			// 
			// cbUart10
			// 
			this.cbUart10.FormattingEnabled = true;
			this.cbUart10.Location = new System.Drawing.Point(30, 16);
			this.cbUart10.Name = "cbUart10";
			this.cbUart10.Size = new System.Drawing.Size(66, 21);
			this.cbUart10.TabIndex = 2;
			// 
			// gbTerminal12
			// 
			this.gbTerminal12.Controls.Add(this.cbPort12);
			this.gbTerminal12.Controls.Add(this.lbState12);
			this.gbTerminal12.Controls.Add(this.cbUart12);
			this.gbTerminal12.Location = new System.Drawing.Point(413, 337);
			this.gbTerminal12.Name = "gbTerminal12";
			this.gbTerminal12.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal12.TabIndex = 1;
			this.gbTerminal12.TabStop = false;
			this.gbTerminal12.Text = "Terminal 12";
			// 
			// cbPort12
			// 
			this.cbPort12.AutoSize = true;
			this.cbPort12.Location = new System.Drawing.Point(9, 19);
			this.cbPort12.Name = "cbPort12";
			this.cbPort12.Size = new System.Drawing.Size(15, 14);
			this.cbPort12.TabIndex = 3;
			this.cbPort12.UseVisualStyleBackColor = true;
			// 
			// lbState12
			// 
			this.lbState12.AutoSize = true;
			this.lbState12.Location = new System.Drawing.Point(102, 18);
			this.lbState12.Name = "lbState12";
			this.lbState12.Size = new System.Drawing.Size(31, 13);
			this.lbState12.TabIndex = 1;
			this.lbState12.Text = "IDLE";
			// 
			// cbUart12
			// 
			this.cbUart12.FormattingEnabled = true;
			this.cbUart12.Location = new System.Drawing.Point(30, 15);
			this.cbUart12.Name = "cbUart12";
			this.cbUart12.Size = new System.Drawing.Size(66, 21);
			this.cbUart12.TabIndex = 2;
			// 
			// gbTerminal14
			// 
			this.gbTerminal14.Controls.Add(this.cbPort14);
			this.gbTerminal14.Controls.Add(this.lbState14);
			this.gbTerminal14.Controls.Add(this.cbUart14);
			this.gbTerminal14.Location = new System.Drawing.Point(413, 386);
			this.gbTerminal14.Name = "gbTerminal14";
			this.gbTerminal14.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal14.TabIndex = 1;
			this.gbTerminal14.TabStop = false;
			this.gbTerminal14.Text = "Terminal 14";
			// 
			// cbPort14
			// 
			this.cbPort14.AutoSize = true;
			this.cbPort14.Location = new System.Drawing.Point(9, 19);
			this.cbPort14.Name = "cbPort14";
			this.cbPort14.Size = new System.Drawing.Size(15, 14);
			this.cbPort14.TabIndex = 3;
			this.cbPort14.UseVisualStyleBackColor = true;
			// 
			// lbState14
			// 
			this.lbState14.AutoSize = true;
			this.lbState14.Location = new System.Drawing.Point(102, 19);
			this.lbState14.Name = "lbState14";
			this.lbState14.Size = new System.Drawing.Size(31, 13);
			this.lbState14.TabIndex = 1;
			this.lbState14.Text = "IDLE";
			// 
			// cbUart14
			// 
			this.cbUart14.FormattingEnabled = true;
			this.cbUart14.Location = new System.Drawing.Point(30, 16);
			this.cbUart14.Name = "cbUart14";
			this.cbUart14.Size = new System.Drawing.Size(66, 21);
			this.cbUart14.TabIndex = 2;
			// 
			// gbTerminal16
			// 
			this.gbTerminal16.Controls.Add(this.cbPort16);
			this.gbTerminal16.Controls.Add(this.lbState16);
			this.gbTerminal16.Controls.Add(this.cbUart16);
			this.gbTerminal16.Location = new System.Drawing.Point(413, 435);
			this.gbTerminal16.Name = "gbTerminal16";
			this.gbTerminal16.Size = new System.Drawing.Size(390, 43);
			this.gbTerminal16.TabIndex = 1;
			this.gbTerminal16.TabStop = false;
			this.gbTerminal16.Text = "Terminal 16";
			// 
			// cbPort16
			// 
			this.cbPort16.AutoSize = true;
			this.cbPort16.Location = new System.Drawing.Point(9, 19);
			this.cbPort16.Name = "cbPort16";
			this.cbPort16.Size = new System.Drawing.Size(15, 14);
			this.cbPort16.TabIndex = 3;
			this.cbPort16.UseVisualStyleBackColor = true;
			// 
			// lbState16
			// 
			this.lbState16.AutoSize = true;
			this.lbState16.Location = new System.Drawing.Point(102, 19);
			this.lbState16.Name = "lbState16";
			this.lbState16.Size = new System.Drawing.Size(31, 13);
			this.lbState16.TabIndex = 1;
			this.lbState16.Text = "IDLE";
			// 
			// cbUart16
			// 
			this.cbUart16.FormattingEnabled = true;
			this.cbUart16.Location = new System.Drawing.Point(30, 16);
			this.cbUart16.Name = "cbUart16";
			this.cbUart16.Size = new System.Drawing.Size(66, 21);
			this.cbUart16.TabIndex = 2;
			// 
			// tbPassword
			// 
			this.tbPassword.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.tbPassword.Location = new System.Drawing.Point(641, 68);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.Size = new System.Drawing.Size(90, 20);
			this.tbPassword.TabIndex = 5;
			this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
			// 
			// lbRepeat
			// 
			this.lbRepeat.AutoSize = true;
			this.lbRepeat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRepeat.Location = new System.Drawing.Point(754, 70);
			this.lbRepeat.Name = "lbRepeat";
			this.lbRepeat.Size = new System.Drawing.Size(18, 16);
			this.lbRepeat.TabIndex = 1;
			this.lbRepeat.Text = "R";
			// 
			// lbLog
			// 
			this.lbLog.AutoSize = true;
			this.lbLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbLog.Location = new System.Drawing.Point(737, 70);
			this.lbLog.Name = "lbLog";
			this.lbLog.Size = new System.Drawing.Size(15, 16);
			this.lbLog.TabIndex = 1;
			this.lbLog.Text = "L";
			// 
			// lbCount
			// 
			this.lbCount.AutoSize = true;
			this.lbCount.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCount.Location = new System.Drawing.Point(763, 44);
			this.lbCount.Name = "lbCount";
			this.lbCount.Size = new System.Drawing.Size(15, 16);
			this.lbCount.TabIndex = 1;
			this.lbCount.Text = "0";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(719, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Count:";
			// 
			// bConsole
			// 
			this.bConsole.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bConsole.Location = new System.Drawing.Point(422, 62);
			this.bConsole.Name = "bConsole";
			this.bConsole.Size = new System.Drawing.Size(124, 24);
			this.bConsole.TabIndex = 1;
			this.bConsole.Text = "Console";
			this.bConsole.UseVisualStyleBackColor = true;
			this.bConsole.Click += new System.EventHandler(this.bConsole_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(564, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Elapsed Time:";
			// 
			// lbetime
			// 
			this.lbetime.AutoSize = true;
			this.lbetime.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbetime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbetime.Location = new System.Drawing.Point(657, 44);
			this.lbetime.Name = "lbetime";
			this.lbetime.Size = new System.Drawing.Size(57, 16);
			this.lbetime.TabIndex = 1;
			this.lbetime.Text = "00m:00s";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(564, 70);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(74, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "Test Code:";
			// 
			// MainForm
			//
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(813, 492);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.lbRepeat);
			this.Controls.Add(this.lbLog);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbCount);
			this.Controls.Add(this.gbTerminal16);
			this.Controls.Add(this.lbetime);
			this.Controls.Add(this.lbttime);
			this.Controls.Add(this.bConsole);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gbTerminal15);
			this.Controls.Add(this.gbTerminal14);
			this.Controls.Add(this.gbTerminal13);
			this.Controls.Add(this.gbTerminal12);
			this.Controls.Add(this.bDownload);
			this.Controls.Add(this.gbTerminal11);
			this.Controls.Add(this.gbTerminal10);
			this.Controls.Add(this.gbTerminal9);
			this.Controls.Add(this.gbTerminal8);
			this.Controls.Add(this.gbTerminal7);
			this.Controls.Add(this.gbTerminal6);
			this.Controls.Add(this.gbTerminal5);
			this.Controls.Add(this.gbTerminal4);
			this.Controls.Add(this.gbTerminal3);
			this.Controls.Add(this.gbTerminal2);
			this.Controls.Add(this.gbTerminal1);
			this.Controls.Add(this.gbMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(829, 531);
			this.Name = "MainForm";
			this.Text = "Contoso EVNEFEN CYSARIO MultiDownloader v1.3";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.gbMenu.ResumeLayout(false);
			this.gbMenu.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udTerminalCount)).EndInit();
			this.gbTerminal1.ResumeLayout(false);
			this.gbTerminal1.PerformLayout();
			this.gbTerminal3.ResumeLayout(false);
			this.gbTerminal3.PerformLayout();
			this.gbTerminal5.ResumeLayout(false);
			this.gbTerminal5.PerformLayout();
			this.gbTerminal7.ResumeLayout(false);
			this.gbTerminal7.PerformLayout();
			this.gbTerminal9.ResumeLayout(false);
			this.gbTerminal9.PerformLayout();
			this.gbTerminal11.ResumeLayout(false);
			this.gbTerminal11.PerformLayout();
			this.gbTerminal13.ResumeLayout(false);
			this.gbTerminal13.PerformLayout();
			this.gbTerminal15.ResumeLayout(false);
			this.gbTerminal15.PerformLayout();
			this.gbTerminal2.ResumeLayout(false);
			this.gbTerminal2.PerformLayout();
			this.gbTerminal4.ResumeLayout(false);
			this.gbTerminal4.PerformLayout();
			this.gbTerminal6.ResumeLayout(false);
			this.gbTerminal6.PerformLayout();
			this.gbTerminal8.ResumeLayout(false);
			this.gbTerminal8.PerformLayout();
			this.gbTerminal10.ResumeLayout(false);
			this.gbTerminal10.PerformLayout();
			this.gbTerminal12.ResumeLayout(false);
			this.gbTerminal12.PerformLayout();
			this.gbTerminal14.ResumeLayout(false);
			this.gbTerminal14.PerformLayout();
			this.gbTerminal16.ResumeLayout(false);
			this.gbTerminal16.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox gbMenu;
		private System.Windows.Forms.Button bDownload;
		private System.Windows.Forms.Button bImageSelect;

		private System.Windows.Forms.GroupBox gbTerminal1;
		private System.Windows.Forms.ComboBox cbUart1;
		private System.Windows.Forms.Label lbState1;

		private System.Windows.Forms.GroupBox gbTerminal3;
		private System.Windows.Forms.ComboBox cbUart3;
		private System.Windows.Forms.Label lbState3;

		private System.Windows.Forms.GroupBox gbTerminal5;
		private System.Windows.Forms.ComboBox cbUart5;
		private System.Windows.Forms.Label lbState5;

		private System.Windows.Forms.GroupBox gbTerminal7;
		private System.Windows.Forms.ComboBox cbUart7;
		private System.Windows.Forms.Label lbState7;

		private System.Windows.Forms.GroupBox gbTerminal9;
		private System.Windows.Forms.ComboBox cbUart9;
		private System.Windows.Forms.Label lbState9;

		private System.Windows.Forms.GroupBox gbTerminal11;
		private System.Windows.Forms.ComboBox cbUart11;
		private System.Windows.Forms.Label lbState11;

		private System.Windows.Forms.GroupBox gbTerminal13;
		private System.Windows.Forms.ComboBox cbUart13;
		private System.Windows.Forms.Label lbState13;

		private System.Windows.Forms.GroupBox gbTerminal15;
		private System.Windows.Forms.ComboBox cbUart15;
		private System.Windows.Forms.Label lbState15;

		private System.Windows.Forms.GroupBox gbTerminal2;
		private System.Windows.Forms.ComboBox cbUart2;
		private System.Windows.Forms.Label lbState2;

		private System.Windows.Forms.GroupBox gbTerminal4;
		private System.Windows.Forms.ComboBox cbUart4;
		private System.Windows.Forms.Label lbState4;

		private System.Windows.Forms.GroupBox gbTerminal6;
		private System.Windows.Forms.ComboBox cbUart6;
		private System.Windows.Forms.Label lbState6;

		private System.Windows.Forms.GroupBox gbTerminal8;
		private System.Windows.Forms.ComboBox cbUart8;
		private System.Windows.Forms.Label lbState8;

		private System.Windows.Forms.GroupBox gbTerminal10;
		private System.Windows.Forms.ComboBox cbUart10;
		private System.Windows.Forms.Label lbState10;

		private System.Windows.Forms.GroupBox gbTerminal12;
		private System.Windows.Forms.ComboBox cbUart12;
		private System.Windows.Forms.Label lbState12;

		private System.Windows.Forms.GroupBox gbTerminal14;
		private System.Windows.Forms.ComboBox cbUart14;
		private System.Windows.Forms.Label lbState14;

		private System.Windows.Forms.GroupBox gbTerminal16;
		private System.Windows.Forms.ComboBox cbUart16;
		private System.Windows.Forms.Label lbState16;
		private System.Windows.Forms.Label lbttime;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbRepeat;
		private System.Windows.Forms.Label lbLog;
		private System.Windows.Forms.Label lbCount;
		private System.Windows.Forms.Button bConsole;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbetime;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button bNvramInit;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button bVerify;

		private System.Windows.Forms.CheckBox cbPort1;
		private System.Windows.Forms.CheckBox cbPort3;
		private System.Windows.Forms.CheckBox cbPort5;
		private System.Windows.Forms.CheckBox cbPort7;
		private System.Windows.Forms.CheckBox cbPort9;
		private System.Windows.Forms.CheckBox cbPort11;
		private System.Windows.Forms.CheckBox cbPort13;
		private System.Windows.Forms.CheckBox cbPort15;
		private System.Windows.Forms.CheckBox cbPort2;
		private System.Windows.Forms.CheckBox cbPort4;
		private System.Windows.Forms.CheckBox cbPort6;
		private System.Windows.Forms.CheckBox cbPort8;
		private System.Windows.Forms.CheckBox cbPort10;
		private System.Windows.Forms.CheckBox cbPort12;
		private System.Windows.Forms.CheckBox cbPort14;
		private System.Windows.Forms.CheckBox cbPort16;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.NumericUpDown udTerminalCount;
		#endregion
	}
}
