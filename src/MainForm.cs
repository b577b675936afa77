/*
 * Runs up to sixteen serial download sessions side by side from one window. The constructor builds
 * four lists in the same order: group boxes, port combo boxes, enable check boxes and status
 * labels. Index i in those lists, in mDownload and in log slot i+1 all refer to the same terminal.
 * The download button, or a file drop, checks the selections and calls dlStart, which creates one
 * Download per checked terminal and starts a one-second timer. Each tick moves onto the UI thread,
 * refreshes times and statuses, and either restarts the timer or, once every active terminal has
 * finished or failed, calls dlStop, reports the result and may begin another repeat round. The
 * shared Data object pdata carries settings and flags to the settings, verify, NVRAM and console
 * forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;  // for ImageFormat
using System.Timers;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace MultiDownLoader
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Windows sends this message when devices are added or removed; WndProc uses it to mark
		/// the serial port list as stale.
		/// </summary>
		const Int32 WM_DEVICECHANGE = 0x0219;

		/// <summary>
		/// Sizes every per-terminal array and matches the sixteen terminal rows and the designer
		/// maximum of udTerminalCount.
		/// </summary>
		private const int maxTermNum = 16;
		/// <summary>
		/// Capacity of the flash name and ID table, and also the default round count when repeat
		/// mode is turned on.
		/// </summary>
		private const int maxSFDPnum = 100;
		/// <summary>
		/// Raised from MainForm_DragDrop with the dropped path array passed as the sender;
		/// fileCheckDragDrop is its handler.
		/// </summary>
		event EventHandler FileDragDrop;

		/// <summary>
		/// Console forms indexed by slot; activeConsole marks which slots are taken.
		/// </summary>
		ConsolForm[] pConsolForm = new ConsolForm[maxTermNum];
		bool[] activeConsole = new bool[maxTermNum];
		/// <summary>
		/// Set once a terminal's error has been reported in the current round and cleared by
		/// dlStart, so each failure pops up only once.
		/// </summary>
		bool[] errorShown = new bool[maxTermNum];

		/// <summary>
		/// Entries are created in dlStart and set to null in dlStop; the polling loop skips null
		/// entries.
		/// </summary>
		Download[] mDownload = new Download[maxTermNum];

		List<GroupBox> gbList;
		List<ComboBox> cbUartList;
		List<CheckBox> cbPortList;
		List<Label> lStatusList;

		/// <summary>
		/// Number of checked terminals that have a port, counted by the download button; a round
		/// ends when this many terminals have finished.
		/// </summary>
		int activePortNum;

		SettingForm pSettingForm;
		VerifyForm pVerifyForm;
		NvramInitForm pNvramInitForm;

		Data pdata;

		/// <summary>
		/// IDLE allows a new start and a port refresh, and START holds while the timer polls;
		/// dlStop sets STOP and its callers then return to IDLE.
		/// </summary>
		enum STATUS { IDLE = 0, START = 1, STOP = 2 };

		private delegate void Callback_onUpdateMainForm();
	
		STATUS status;
		/// <summary>
		/// Elapsed fires on a thread-pool thread, which is why onUpdate_downloadForm marshals
		/// through Invoke.
		/// </summary>
		System.Timers.Timer timer_ui;

		/// <summary>
		/// startTIme marks the start of the current round, and tTime holds the seconds of finished
		/// rounds for the total-time label.
		/// </summary>
		DateTime startTIme;
		bool repeatTest;
		/// <summary>
		/// True when the combo boxes must be rebuilt from the system port list; reFreshUartPort
		/// clears it after a rebuild.
		/// </summary>
		bool changedUart;
		double tTime;
		/// <summary>
		/// Parallel arrays filled from flash_id.info; unfilled slots stay null.
		/// </summary>
		string[] flashName = new string[maxSFDPnum];
		string[] flashId = new string[maxSFDPnum];


		public MainForm()
		{
			InitializeComponent();
			
			pdata = new Data();
			pdata.settingPort = new string[maxTermNum];
			
			pdata.activeConsoleNum = 0;
			//create group box list
			gbList = new List<GroupBox>();
			gbList.Add(gbTerminal1);
			gbList.Add(gbTerminal2);
			gbList.Add(gbTerminal3);
			gbList.Add(gbTerminal4);
			gbList.Add(gbTerminal5);
			gbList.Add(gbTerminal6);
			gbList.Add(gbTerminal7);
			gbList.Add(gbTerminal8);
			gbList.Add(gbTerminal9);
			gbList.Add(gbTerminal10);
			gbList.Add(gbTerminal11);
			gbList.Add(gbTerminal12);
			gbList.Add(gbTerminal13);
			gbList.Add(gbTerminal14);
			gbList.Add(gbTerminal15);
			gbList.Add(gbTerminal16);

			// The designer already set 1, so this raises no ValueChanged; otherwise the handler
			// would reach change_gbTerminal before cbPortList exists.
			udTerminalCount.Value = 1;
			
			//create cb uart list
			cbUartList = new List<ComboBox>();
			cbUartList.Add(cbUart1);
			cbUartList.Add(cbUart2);
			cbUartList.Add(cbUart3);
			cbUartList.Add(cbUart4);
			cbUartList.Add(cbUart5);
			cbUartList.Add(cbUart6);
			cbUartList.Add(cbUart7);
			cbUartList.Add(cbUart8);
			cbUartList.Add(cbUart9);
			cbUartList.Add(cbUart10);
			cbUartList.Add(cbUart11);
			cbUartList.Add(cbUart12);
			cbUartList.Add(cbUart13);
			cbUartList.Add(cbUart14);
			cbUartList.Add(cbUart15);
			cbUartList.Add(cbUart16);

			cbPortList = new List<CheckBox>();
			cbPortList.Add(cbPort1);
			cbPortList.Add(cbPort2);
			cbPortList.Add(cbPort3);
			cbPortList.Add(cbPort4);
			cbPortList.Add(cbPort5);
			cbPortList.Add(cbPort6);
			cbPortList.Add(cbPort7);
			cbPortList.Add(cbPort8);
			cbPortList.Add(cbPort9);
			cbPortList.Add(cbPort10);
			cbPortList.Add(cbPort11);
			cbPortList.Add(cbPort12);
			cbPortList.Add(cbPort13);
			cbPortList.Add(cbPort14);
			cbPortList.Add(cbPort15);
			cbPortList.Add(cbPort16);

			cbPortList[0].Checked = true;
			activePortNum = 1;


			lStatusList = new List<Label>();
			lStatusList.Add(lbState1);
			lStatusList.Add(lbState2);
			lStatusList.Add(lbState3);
			lStatusList.Add(lbState4);
			lStatusList.Add(lbState5);
			lStatusList.Add(lbState6);
			lStatusList.Add(lbState7);
			lStatusList.Add(lbState8);
			lStatusList.Add(lbState9);
			lStatusList.Add(lbState10);
			lStatusList.Add(lbState11);
			lStatusList.Add(lbState12);
			lStatusList.Add(lbState13);
			lStatusList.Add(lbState14);
			lStatusList.Add(lbState15);
			lStatusList.Add(lbState16);
			
			// Must follow building gbList and cbPortList; it enables and checks the first count
			// rows and disables the rest.
			change_gbTerminal((int)udTerminalCount.Value);
			timer_ui = new System.Timers.Timer();
			timer_ui.Interval = 1000;
			timer_ui.Elapsed += new ElapsedEventHandler(downloadForm_ElapsedHanlder);
			
			status = STATUS.IDLE;
			repeatTest = false;
			lbLog.Text = "";
			lbRepeat.Text = "";
			// Repeat mode turns this off, and the last round of a series turns it back on.
			pdata.reboot = true;

			// Slot 0 is the main log and slots 1..16 belong to terminals 0..15, hence the extra
			// entry.
			pdata.debugLog = new StreamWriter[maxTermNum+1];
			// Forces the first reFreshUartPort call to fill the combo boxes.
			changedUart = true;
			
			reFreshUartPort();
			
			pdata.nowCount = 0;
			tTime = 0;
			
			FileDragDrop += new EventHandler(fileCheckDragDrop);

			ActiveControl = bImageSelect;
			
			readSFDPinfofromFile();
		}

		/// <summary>
		/// Loads name/ID pairs from flash_id.info in the current directory; line n fills slot n,
		/// and the error popups use these pairs to name flash IDs.
		/// </summary>
		private void readSFDPinfofromFile()
		{
			// Without the file every slot stays null, and the error popups then show "Unknown".
			if (!File.Exists(Directory.GetCurrentDirectory() + "\\flash_id.info")) return;
			StreamReader fin = new StreamReader(Directory.GetCurrentDirectory() + "\\flash_id.info");
			string[] param = new string[] { " " };
			string[] result;
			string line;
			int i;
			// At most maxSFDPnum lines are read; each line needs a name and an ID separated by
			// spaces, and a line with fewer fields, a blank one say, is skipped.
			for (i = 0; (line = fin.ReadLine()) != null && i < maxSFDPnum; i++)
			{
				// Empty entries are dropped, so several spaces between the fields still give two
				// of them; any third field is ignored.
				result = line.Split(param, StringSplitOptions.RemoveEmptyEntries);
				// A skipped line still advances i, so its slot stays null and counts toward the
				// limit.
				if (result.Length < 2) continue;
				flashName[i] = result[0];
				flashId[i] = result[1];
			}

			fin.Close();
		}

		/// <summary>
		/// FormClosing handler for the settings, verify and NVRAM dialogs; it maps the ports saved
		/// in pdata back onto the combo boxes before showing the form.
		/// </summary>
		private void ShowForm(object sender, FormClosingEventArgs e)
		{
			loadPortSetting();
			Show();
		}

		private void bImageSelect_Click(object sender, EventArgs e)
		{
			// Copies the current selections of the enabled rows into pdata for SettingForm; rows
			// past the count keep their earlier values.
			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbUartList[i].SelectedIndex == -1)
					pdata.settingPort[i] = "";
				else
					pdata.settingPort[i] = cbUartList[i].Text;
			}

			pSettingForm = new SettingForm(pdata);
			pSettingForm.FormClosing += new FormClosingEventHandler(ShowForm);
			pSettingForm.ShowDialog(this);
		}
		
		private void udTerminalCount_ValueChanged(object sender, EventArgs e)
		{
			change_gbTerminal((int)udTerminalCount.Value);
		}

		/// <summary>
		/// Rows 0..enableNum-1 are enabled and checked, and the rest up to the control maximum are
		/// disabled and unchecked; for example 3 turns on rows 0-2 and turns off rows 3-15.
		/// </summary>
		private void change_gbTerminal(int enableNum)
		{
			int i;
			for (i = 0; i < enableNum; i++)
			{
				gbList[i].Enabled = true;
				cbPortList[i].Checked = true;
			}
			for (i = enableNum; i < udTerminalCount.Maximum; i++)
			{
				gbList[i].Enabled = false;
				cbPortList[i].Checked = false;
			}
		}

		/// <summary>
		/// Ends a round. It is used by the stop button, at the end of a round, after a failed start
		/// and on form close.
		/// </summary>
		private void dlStop()
		{
			timer_ui.Stop();

			// Adds this round's seconds to the total; for example 90500 ms adds 90.5.
			if (DateTime.Now > startTIme)
				tTime += (DateTime.Now - startTIme).TotalMilliseconds / 1000;
			
			if (pdata.debug)
			{
				// In debug mode the window is saved to main.png, replacing any earlier capture,
				// and the main log is closed.
				Bitmap bmp = new Bitmap(Width, Height);
				this.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
				bmp.Save(Directory.GetCurrentDirectory() + "\\main.png", ImageFormat.Png);
				bmp.Dispose();

				if (pdata.debugLog[0] != null) {
					pdata.debugLog[0].Flush();
					pdata.debugLog[0].Close();
					pdata.debugLog[0] = null;
				}
			}

			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked)
				{
					if (mDownload[i] != null)
					{
						mDownload[i].Stop();
						// Cleared so that the timer ignores this slot and the next dlStart builds
						// a fresh Download.
						mDownload[i] = null;
					}

					if (pdata.debug)
					{
						if (pdata.debugLog[i+1] != null) {
							pdata.debugLog[i+1].Flush();
							pdata.debugLog[i+1].Close();
							pdata.debugLog[i+1] = null;
						}
					}
				}
			}
			pdata.outDebugLog(0, "Stop DOWNLOAD!");

			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				gbList[i].Enabled = true;
			}
			
			bDownload.Text = "Download";
			gbMenu.Enabled = true;
			tbPassword.Enabled = true;
			
			status = STATUS.STOP;
		}

		/// <summary>
		/// Returns -1 when any checked terminal's port fails to open and 0 otherwise. All Download
		/// objects are created first, so an open error stops the start before any terminal begins.
		/// </summary>
		private int dlStart()
		{
			if (pdata.debug) 
			{
				pdata.debugLog[0] = new StreamWriter(Directory.GetCurrentDirectory() + "\\MD_Log_0.txt", true);
				pdata.outDebugLog(0, DateTime.Now.ToString() + ": MultiDownloader LOG for Main");
				pdata.outDebugLog(0, "Start DOWNLOAD!");
			}
			startTIme = DateTime.Now;
			
			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked)
				{
					errorShown[i] = false;
					mDownload[i] = new Download(i, pdata, cbUartList[i].Text);
					
					if (mDownload[i].getStatus() == DN_STATUS.OPEN_ERROR)
					{
						pdata.displayErrPopUp(this, 0, ERROR.ERR_PORT_OPEN, cbUartList[i].Text);
						// Downloads already created for earlier terminals stay in mDownload; the
						// caller's dlStop stops them.
						return -1;
					}
				}
			}

			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked)
				{
					if (pdata.debug) {
						// Appends to MD_Log_n.txt, where n is the terminal index plus one.
						pdata.debugLog[i + 1] = new StreamWriter(Directory.GetCurrentDirectory() + "\\MD_Log_" + (i + 1).ToString() + ".txt", true);
						pdata.outDebugLog(i + 1, DateTime.Now.ToString() + ": MultiDownloader LOG for terminal " + (i + 1).ToString());
					}
					if (mDownload[i] != null)
					{
						mDownload[i].Run();
					}
				}
			}
			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				gbList[i].Enabled = false;
				// status still holds its previous value here (IDLE from the button, STOP in a
				// repeat round), because START is assigned below.
				if (cbPortList[i].Checked)
					lStatusList[i].Text = status.ToString();
			}
			
			bDownload.Text = "STOP";
			gbMenu.Enabled = false;
			tbPassword.Enabled = false;
			// Shows the count before the increment; with nowCount 2 and totalCount 100 the label
			// reads "2/100", and nowCount then becomes 3.
			if (repeatTest)
				lbCount.Text = pdata.nowCount.ToString() + "/" + pdata.totalCount.ToString();
			else
				lbCount.Text = pdata.nowCount.ToString();
			status = STATUS.START;
			pdata.nowCount++;
			// Started last, after every field the tick reads has been set.
			timer_ui.Start();
			
			return 0;
		}

		/// <summary>
		/// Toggles between starting and stopping. While idle it checks the input, counts the active
		/// ports and starts a round; otherwise it asks before stopping.
		/// </summary>
		private void bDownload_Click(object sender, EventArgs e)
		{
			if (status == STATUS.IDLE)
			{
				activePortNum = 0;
				if (udTerminalCount.Value < 0 || udTerminalCount.Value > maxTermNum)
				{
					pdata.MessageBoxShow(this, "Port number must be between 1 and " + maxTermNum + "!", "WARN", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
					return;
				}

				// At least one image or the erase flag must have been chosen in Settings or by a
				// drop.
				if (pdata.downBOOT || pdata.downRTOS1 || pdata.downSLIB1 || pdata.downRTOS2 || pdata.downSLIB2 || pdata.downBLE || pdata.downDATA1 || pdata.downDATA2 || pdata.eraseAll)
				{
					for (int i = 0; i < udTerminalCount.Value; i++)
					{
						if (cbPortList[i].Checked)
						{
							if (cbUartList[i].SelectedIndex == -1)
							{
								pdata.displayErrPopUp(this, 0, ERROR.NO_PORT_SELECT, "Terminal " + i.ToString());
								return;
							}
							// Each checked row with a port adds one, and the polling loop waits
							// for this many terminals.
							activePortNum++;
						}
					}
					if (activePortNum == 0)
					{
						pdata.displayErrPopUp(this, 0, ERROR.NO_PORT_SELECT, "NO PORT");
						return;
					}

					pdata.refTIme = DateTime.Now;

					if (repeatTest == true)
					{
						pdata.reboot = false;
					}
					// On failure dlStop cleans up the Downloads that were created, and the form
					// returns to IDLE.
					if (dlStart() == -1)
					{
						dlStop();
						status = STATUS.IDLE;
						return;
					}
				}
				else
				{
					pdata.displayErrPopUp(this, 0, ERROR.NO_FILE_SELECTED, null);
					return;
				}

			}
			else
			{
				// After a confirmed stop the port list is rebuilt if a device change arrived
				// during the run.
				if (pdata.MessageBoxShow(this, "Will you stop downloading?", "WARN", MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					dlStop();
					status = STATUS.IDLE;
					reFreshUartPort();
				}
			}
		}

		private void downloadForm_ElapsedHanlder(object sender, EventArgs e)
		{
			// Stopped first so that a slow update or a modal result box cannot overlap the next
			// tick; the handler restarts the timer or ends the run.
			timer_ui.Stop();
			onUpdate_downloadForm();
		}

		/// <summary>
		/// Sets the terminal's label for the error status. For the three flash-ID statuses it looks
		/// up readable names in the flash table and shows a popup, and in every case it logs the
		/// packet status to slot i+1.
		/// </summary>
		private void updateErrorState(DN_STATUS st, int i)
		{
			string popupText = " ";
			int j;
			string msg = "Unknown";
			string runtime_msg = "Unknown";
			switch (st)
			{
				case DN_STATUS.OPEN_ERROR:
					{
						lStatusList[i].Text = st.ToString() + " Check Port!";
						break;
					}
				case DN_STATUS.NO_FILE_ERROR:
					{
						lStatusList[i].Text = st.ToString() + " Check File Path!";
						break;
					}
				case DN_STATUS.NO_MROM_ERROR:
					{
						lStatusList[i].Text = st.ToString() + " Check DUT state!";
						break;
					}
				case DN_STATUS.NO_RCV_ERROR:
					{
						lStatusList[i].Text = st.ToString() + " Check Port is correct!";
						break;
					}
				case DN_STATUS.MISMATCH_ID_RAM:
					{
						// Finds the first slot whose ID equals the flash ID read back; if slot 4
						// holds it, msg becomes flashName[4], otherwise it stays "Unknown".
						for (j = 0; j < maxSFDPnum; j++) {
							if (flashId[j] == pdata.flashInfo) {
								msg = flashName[j];
								break;
							}
						}
						for (j = 0; j < maxSFDPnum; j++) {
							if (flashId[j] == pdata.brdFlashInfo) {
								runtime_msg = flashName[j];
								break;
							}
						}
						lStatusList[i].Text = st.ToString() + " Incorrect flash ID in RAM!";
						popupText = st.ToString() + "\r\nFlash ID between flash and RAM is not matched." +
								 "\r\nID in flash : 0x" + pdata.flashInfo + " (" + msg + ")" +
								 "\r\nID in RAM : 0x" + pdata.brdFlashInfo + " (" + runtime_msg + ")" +
								 "\r\nPlease check the bootload and try to download image with bootloader together.";
						// The popup numbers the terminal by its zero-based index.
						pdata.displayErrPopUp(this, 0, ERROR.COMMON, "Terminal " + i + " " + popupText);
						break;
					}
				case DN_STATUS.MISMATCH_ID_BL:
					{
						for (j = 0; j < maxSFDPnum; j++) {
							if (flashId[j] == pdata.flashInfo) {
								msg = flashName[j];
								break;
							}
						}
						for (j = 0; j < maxSFDPnum; j++) {
							if (flashId[j] == pdata.fileSDFPinfo) {
								runtime_msg = flashName[j];
								break;
							}
						}
						lStatusList[i].Text = st.ToString() + " Mismatched Flash ID!";
						popupText = st.ToString() + "\r\nFlash ID between flash and bootloader is not matched." +
								 "\r\nID in flash : 0x" + pdata.flashInfo + " (" + msg + ")" +
								 "\r\nID in bootloader : 0x" + pdata.fileSDFPinfo + " (" + runtime_msg + ")" +
								 "\r\nPlease check bootloader.";
						pdata.displayErrPopUp(this, 0, ERROR.COMMON, "Terminal " + i + " " + popupText);
						break;
					}
				case DN_STATUS.NO_SFDP:
					{
						for (j = 0; j < maxSFDPnum; j++) {
							if (flashId[j] == pdata.flashInfo) {
								msg = flashName[j];
								break;
							}
						}
						lStatusList[i].Text = st.ToString() + " NO SFDP in RAM!";
						popupText = st.ToString() + "\r\nNO SFDP information in RAM."+
								 "\r\nID in flash : 0x" + pdata.flashInfo + " (" + msg + ")" + 
								 "\r\nPlease try to download image with bootloader together.";
						pdata.displayErrPopUp(this, 0, ERROR.COMMON, "Terminal " + i + " " + popupText);
						break;
					}
				default:
					{
						lStatusList[i].Text = st.ToString() + " Check connection with DUT!";
						break;
					}
			}
			pdata.outDebugLog(i+1, "PACKET STATUS: " + mDownload[i].getStatusPacket());
		}

		private void onUpdate_downloadForm()
		{
			// Invoke reruns this method on the UI thread. Any exception it throws is discarded,
			// and that tick ends with the timer left stopped.
			if (lbetime.InvokeRequired)
			{
				Callback_onUpdateMainForm cb = new Callback_onUpdateMainForm(onUpdate_downloadForm);
				try
				{
					Invoke(cb);
				}
				catch
				{
				}
				return;
			}

			TimeSpan t = (DateTime.Now - startTIme);

			double eTime = t.TotalMilliseconds / 1000;

			// Total time adds the finished rounds to this one; with tTime 3600 and eTime 65 it
			// shows "00d 01h:01m:05s" and the round label shows "01m:05s".
			TimeSpan ts = TimeSpan.FromSeconds(tTime + eTime);
			lbttime.Text = string.Format("{0:D2}d {1:D2}h:{2:D2}m:{3:D2}s", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);

			ts = TimeSpan.FromSeconds(eTime);
			lbetime.Text = string.Format("{0:D2}m:{1:D2}s", ts.Minutes, ts.Seconds);
			
			// ndone counts terminals that succeeded or failed, and nErr counts only the failures.
			int ndone = 0;
			
			int nErr = 0;

			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked && mDownload[i] != null)
				{
					int n = mDownload[i].getSentByte();
					int nTotal = mDownload[i].getTotalByte();
					DN_STATUS st = mDownload[i].getStatus();
					// Progress percent is shown only while the status lies in the transfer range
					// BOOT_DN..DATA2_DONE and nTotal is positive, so the division never sees zero.
					// Example: 30000 of 120000 bytes gives 100*30000/120000 = 25 %.
					if (nTotal > 0 && st >= DN_STATUS.BOOT_DN && st <= DN_STATUS.DATA2_DONE)
						lStatusList[i].Text = st.ToString() + "  " + n.ToString() + "/" + nTotal.ToString() + " byte  " + (100 * n / nTotal).ToString() + " %";
					else if (!errorShown[i])
						lStatusList[i].Text = st.ToString();
					
					// Statuses ordered after NO_SFDP_IN_RAM count as errors, so a terminal is "done"
					// either on ALL_DONE or on any error; reordering the DN_STATUS enum changes
					// this split.
					if (st == DN_STATUS.ALL_DONE || st > DN_STATUS.NO_SFDP_IN_RAM)
					{
						ndone++;
						
						if (st > DN_STATUS.NO_SFDP_IN_RAM)
						{
							nErr++;
						}
					}
					// A failed terminal is reported once, and its label keeps the message while the
					// others run on.
					if (st > DN_STATUS.NO_SFDP_IN_RAM && !errorShown[i])
					{
						errorShown[i] = true;
						updateErrorState(st, i);
					}
				}
			}

			// Every active terminal has either finished or failed, so the round ends.
			if (ndone == activePortNum)
			{
				dlStop();

				// A series continues only while rounds have no errors; a single failure ends it
				// and shows the summary.
				if (repeatTest && nErr == 0)
				{
					if (pdata.nowCount < pdata.totalCount)
					{
						// nowCount counts the rounds started; with totalCount 100, the round begun
						// at nowCount 99 is the last, so reboot is turned back on for it.
						if (pdata.nowCount == pdata.totalCount - 1) {
							pdata.reboot = true;
						}
						// As at the button, a port that fails to open ends the series.
						if (dlStart() == -1)
						{
							dlStop();
							status = STATUS.IDLE;
						}
						// Returns with no summary box; dlStart has already restarted the timer for
						// the next round.
						return;

					}
					else
					{
						pdata.nowCount = 0;
					}
				}
				
				if (nErr>0)
				{
					// With 4 active terminals and 1 failure this reads "SUCCESS : 3" and "FAIL :
					// 1".
					pdata.MessageBoxShow(this, "SUCCESS : " + (activePortNum - nErr).ToString() + "\r" +
								"FAIL : " + nErr.ToString(),
								"INFO", MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
				}
				else
				{
					pdata.MessageBoxShow(this, "ALL SUCCESS!",
								"INFO", MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				}
				status = STATUS.IDLE;
				reFreshUartPort();
			}
			else
			{
				timer_ui.Start();
			}
		}

		/// <summary>
		/// Rebuilds every combo box only while idle and only after a device change. It returns 1
		/// when it skips or finishes, and 0 when the system reports no ports, in which case the
		/// boxes and the changedUart flag are left unchanged so a later call tries again.
		/// </summary>
		private int reFreshUartPort()
		{
			if (status != STATUS.IDLE || !changedUart)
				return 1;

			for (int i = 0; i < maxTermNum; i++)
			{
				lStatusList[i].Text = "IDLE";
				lStatusList[i].ForeColor = Color.Black;
			}
			String[] ports = SerialPort.GetPortNames();

			if (ports.Length == 0)
			{
				return 0;
			}

			String[] selectPort = new String[maxTermNum];

			for (int i = 0; i < maxTermNum; i++)
			{
				// Each box's text is saved before clearing, so a port that still exists can be
				// selected again.
				selectPort[i] = cbUartList[i].Text;
				cbUartList[i].Items.Clear();
				cbUartList[i].SelectedIndex = -1;
				cbUartList[i].Text = null;
			}

			//insert port on combobox
			var portSorted = from port in ports
							 orderby Convert.ToInt32(port.Replace("COM", String.Empty))
							 ascending
							 select port;
			int portIndex = 0;
			foreach (string port in portSorted)
			{
				for (int i = 0; i < maxTermNum; i++)
				{
					cbUartList[i].Items.Add(port);

					if (selectPort[i] == port)
					{
						pdata.settingPort[i] = port;
						// Every box gets the same sorted items in the same order, so portIndex is
						// that port's position in each of them.
						cbUartList[i].SelectedIndex = portIndex;
					}
				}

				portIndex++;
			}

			changedUart = false;

			return 1;
		}

		/// <summary>
		/// After a dialog closes, this selects the combo entries that match pdata.settingPort. It
		/// then packs the matched ports to the front in sorted port order and blanks the rest. For
		/// example, {"COM5","COM3"} with both ports present selects COM5 in row 0 and COM3 in row
		/// 1, and leaves settingPort as {"COM3","COM5"}.
		/// </summary>
		private void loadPortSetting()
		{
			String[] ports = SerialPort.GetPortNames();

			if (ports.Length == 0)
				return;

			String[] acturalPort = new String[maxTermNum];

			//insert port on combobox
			int activePortIndex = 0;
			var portSorted = from port in ports
							 orderby Convert.ToInt32(port.Replace("COM", String.Empty))
							 ascending
							 select port;
			int portIndex = 0;
			foreach (string port in portSorted)
			{
				for (int i = 0; i < maxTermNum; i++)
				{
					if (pdata.settingPort[i] == port)
					{
						cbUartList[i].SelectedIndex = portIndex;
						acturalPort[activePortIndex] = port;
						activePortIndex++;
					}
				}

				portIndex++;
			}

			for (int i = 0; i < activePortIndex; i++)
			{
				pdata.settingPort[i] = acturalPort[i];
			}

			for (int i = activePortIndex; i < maxTermNum; i++)
			{
				pdata.settingPort[i] = "";
			}
		}

		/// <summary>
		/// Any device change marks the list stale. The rebuild happens at once when idle, or else
		/// after the run ends, and the message still goes on to the base handler.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (m.Msg == WM_DEVICECHANGE)
			{
				changedUart = true;
				reFreshUartPort();
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Handles command words typed into this box and runs on every text change; while repeat
		/// mode is on, a typed number sets the round count.
		/// </summary>
		private void tbPassword_TextChanged(object sender, EventArgs e)
		{
			int repeatNum;
			// Typing "25" sets 2 and then 25, and the label ends at "0/25".
			if (repeatTest && int.TryParse(tbPassword.Text, out repeatNum))
			{
				pdata.totalCount = repeatNum;

				lbCount.Text = "0/" + pdata.totalCount.ToString();
			}
			if (tbPassword.Text == "repeaton")
			{
					repeatTest = true;
					pdata.nowCount = 0;
					pdata.totalCount = maxSFDPnum;
					lbCount.Text = "0/" + pdata.totalCount.ToString();
					lbRepeat.Text = "R";
					// Reboot stays off in repeat mode until the last round of the series.
					pdata.reboot = false;
			}
			else if (tbPassword.Text == "repeatoff")
			{
				
					repeatTest = false;
					pdata.nowCount = 0;
					pdata.totalCount = 1;
					lbCount.Text = "0/" + pdata.totalCount.ToString();
					lbRepeat.Text = "";
			}
			else if (tbPassword.Text == "logon")
			{
					pdata.debug = true;
					lbLog.Text = "L";
			}
			else if (tbPassword.Text == "logoff")
			{
					pdata.debug = false;
					lbLog.Text = "";
			}
		}

		/// <summary>
		/// Checks that every checked row has a port, then opens VerifyForm modally with the
		/// selected port names.
		/// </summary>
		private void bVerify_Click(object sender, EventArgs e)
		{
			String ports = "";
			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked)
				{
					if (cbUartList[i].SelectedIndex == -1)
					{
						pdata.displayErrPopUp(this, 0, ERROR.NO_PORT_SELECT, "Terminal " + i.ToString());
						if (pdata.debug && pdata.debugLog[0] != null) { pdata.debugLog[0].Close(); }
						return;
					}
				}
			}

			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked)
					ports = ports + ' ' + cbUartList[i].Text;
			}
			

			pVerifyForm = new VerifyForm(pdata, ports);
			pVerifyForm.FormClosing += new FormClosingEventHandler(ShowForm);
			pVerifyForm.ShowDialog(this);
						
		}

		/// <summary>
		/// Same checks and port string as bVerify_Click, but it opens NvramInitForm.
		/// </summary>
		private void bNvramInit_Click(object sender, EventArgs e)
		{
			String ports = "";
			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked)
				{
					if (cbUartList[i].SelectedIndex == -1)
					{
						pdata.displayErrPopUp(this, 0, ERROR.NO_PORT_SELECT, "Terminal " + i.ToString());
						if (pdata.debug && pdata.debugLog[0] != null) { pdata.debugLog[0].Close(); }
						return;
					}
				}
			}

			for (int i = 0; i < udTerminalCount.Value; i++)
			{
				if (cbPortList[i].Checked)
					ports = ports + ' ' + cbUartList[i].Text;
			}


			pNvramInitForm = new NvramInitForm(pdata, ports);
			pNvramInitForm.FormClosing += new FormClosingEventHandler(ShowForm);
			pNvramInitForm.ShowDialog(this);
						
		}

		/// <summary>
		/// Opens at most sixteen consoles. Each one takes the lowest free slot, and
		/// setActiveConsole gives that slot back.
		/// </summary>
		private void bConsole_Click(object sender, EventArgs e)
		{
			if (pdata.activeConsoleNum >= maxTermNum) {
				pdata.MessageBoxShow(this, "Max number of console is " + maxTermNum.ToString() + ".", "INFO",
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
			}
			else {
				int i;
				for (i = 0; i < maxTermNum; i++) {
					if (!activeConsole[i]) break;
				}
				activeConsole[i] = true;
				pConsolForm[i] = new ConsolForm(this, i, pdata);
				pConsolForm[i].Show();

				pdata.activeConsoleNum++;
			}
		}

		/// <summary>
		/// The sender is the dropped path array. One pass counts files with known name markers. A
		/// mismatch with the OS type rejects the whole drop. After confirmation each file's path is
		/// stored, and the download button handler runs.
		/// </summary>
		private void fileCheckDragDrop(object sender, EventArgs e)
		{
			int i;
			string[] result = (String[])sender;
			int dnCnt = 0;
			for (i = 0; i < result.Length; i++)
			{
				if (Path.GetFileName(result[i]).Contains("_BOOT") || Path.GetFileName(result[i]).Contains("_RTOS") ||
					Path.GetFileName(result[i]).Contains("_SLIB") || Path.GetFileName(result[i]).Contains("da14531") ||
					Path.GetFileName(result[i]).Contains("DATA1") || Path.GetFileName(result[i]).Contains("DATA2")
					|| Path.GetFileName(result[i]).Contains("_FBOOT") || Path.GetFileName(result[i]).Contains("_FRTOS"))
				{
					dnCnt++;
				}
			}

			for (i = 0; i < result.Length; i++)
			{
				// THREADX rejects _FBOOT and _FRTOS names, and FREERTOS rejects _BOOT and _RTOS
				// names; one mismatch ends the drop before any setting changes.
				if ((pdata.osType == OS_TYPE.THREADX && (Path.GetFileName(result[i]).Contains("_FBOOT") || Path.GetFileName(result[i]).Contains("_FRTOS"))) ||
					(pdata.osType == OS_TYPE.FREERTOS && (Path.GetFileName(result[i]).Contains("_BOOT") || Path.GetFileName(result[i]).Contains("_RTOS"))))
				{
					pdata.MessageBoxShow(this, "File name is not compatiable to OS type. Check the Setting!", "WARN",
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
					return;
				}
			}

			if (dnCnt > 0 && pdata.MessageBoxShow(this, "Do you want to download " + dnCnt.ToString() + " file(s)?", "INFO",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				// These tests are looser than the counting pass, because "BOOT" also matches
				// "_FBOOT". A later file with the same marker replaces the earlier path, and flags
				// set by earlier selections are never cleared here.
				for (i = 0; i < result.Length; i++) {
					if (Path.GetFileName(result[i]).Contains("BOOT") || Path.GetFileName(result[i]).Contains("FBOOT")) {
						pdata.downBOOT = true;
						pdata.fullPathBOOT1 = result[i];
					}
					if (Path.GetFileName(result[i]).Contains("RTOS") || Path.GetFileName(result[i]).Contains("FRTOS")) {
						pdata.downRTOS1 = true;
						pdata.fullPathRTOS1 = result[i];
					}

					if (Path.GetFileName(result[i]).Contains("SLIB")) {
						pdata.downSLIB1 = true;
						pdata.fullPathSLIB1 = result[i];
					}
					if (Path.GetFileName(result[i]).Contains("da14531")) {
						pdata.downBLE = true;
						pdata.fullPathBLE = result[i];
					}

					if (Path.GetFileName(result[i]).Contains("DATA1")) {
						pdata.downDATA1 = true;
						pdata.fullPathDATA1 = result[i];
					}
					if (Path.GetFileName(result[i]).Contains("DATA2")) {
						pdata.downDATA2 = true;
						pdata.fullPathDATA2 = result[i];
					}
				}
				// Runs the same checks as a button press; a drop only reaches this point while
				// idle.
				bDownload_Click(null, null); 
			}

		}

		private void MainForm_DragDrop(object sender, DragEventArgs e)
		{
			// Drops are ignored while a run is active.
			if (e.Data.GetDataPresent(DataFormats.FileDrop) && status == STATUS.IDLE)
			{
				String[] result = (String[])e.Data.GetData(DataFormats.FileDrop);

				if (result == null) return;

				if (result.Length > 0)
				{
					FileDragDrop(result, null);
				}
			}
		}

		private void MainForm_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.All;
			else
			{
				e.Data.GetFormats();
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Public so that a console form can release its slot and lower the open-console count.
		/// </summary>
		public void setActiveConsole(int i)
		{
			pdata.activeConsoleNum--;
			activeConsole[i] = false;
		}

		/// <summary>
		/// Stops any running downloads and closes the logs, then closes every open console form.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			dlStop();

			for (int i = 0; i < maxTermNum; i++) {
				if (activeConsole[i]) {
					pConsolForm[i].Close();
				}
			}
		}
	}
}
