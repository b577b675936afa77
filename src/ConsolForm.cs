/*
 * Runs an interactive serial console in a window. Opening a port starts a worker thread that opens
 * the Comm link and then loops, handing chunks that the receive callback queues in inString to the
 * UI thread, where they are timestamped per line, stripped of terminal escape sequences, shown and
 * optionally written to a log file. Each sent command gets a carriage return and goes into a
 * numbered history list of at most 999 entries that can be browsed, edited, saved and loaded. In
 * Auto mode a second thread walks that list from the selected entry, sending each line or pausing
 * on "wait" lines, for a set number of passes. The threads coordinate through the status,
 * shouldStop and autoStop fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Linq;

namespace MultiDownLoader
{
    public partial class ConsolForm : Form
    {
        /// <summary>
        /// Port state. IDLE means closed, RUN means the worker has opened the port, and ERROR marks
        /// a failed open; bOpen_Click waits for the worker to leave IDLE and turns ERROR back into
        /// IDLE.
        /// </summary>
        private enum STATUS : int
        {
            IDLE = 0,
            RUN,
            ERROR
        };
        /// <summary>
        /// Window message the system broadcasts when devices are added or removed; WndProc uses it
        /// to rebuild the port list.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x219/*537*/;
        Data pdata;
        STATUS status;
        Thread consoleThread;
        Thread autoCmdThread;
        /// <summary>
        /// Text of the command the auto thread is about to act on, set by readAutoCommand on the UI
        /// thread.
        /// </summary>
        string autoCmdString;
        /// <summary>
        /// True while no console worker should run; the worker loop and the receive callback both
        /// test it.
        /// </summary>
        bool shouldStop;
        /// <summary>
        /// True while no auto run is active; it also decides whether tbInputCmd_KeyDown handles
        /// keys at all.
        /// </summary>
        bool autoStop;
        Comm comm;
        /// <summary>
        /// Number of passes over the command list an auto run makes; 0 means no limit.
        /// </summary>
        int totalAutoNum;
        /// <summary>
        /// Passes finished in the current auto run.
        /// </summary>
        int nowAutoNum;
        /// <summary>
        /// Raw received chunks waiting for display, in arrival order.
        /// </summary>
        List<string> inString;
        /// <summary>
        /// Set when the port is opened; the source for the elapsed-time label.
        /// </summary>
        DateTime startConsoleTime;
        /// <summary>
        /// Set at each send; the source for the per-command timer label.
        /// </summary>
        DateTime startCmdTime;
        /// <summary>
        /// Resolved once, from the working directory when the form is created; the user can change
        /// it by double-clicking the path box.
        /// </summary>
        string consoleLogFullPath = Directory.GetCurrentDirectory() + "\\clog.txt"; //initialize with default path
        string uartPortName;
        StreamWriter logWriter;
        StreamWriter cmdWriter;
        StreamReader cmdReader;
        /// <summary>
        /// Mirrors the Log check box; LogFileOpen, LogFileClose and AppendText all act on the log
        /// only while it is set.
        /// </summary>
        private bool boolConsoleLog;
        private int formID;
        private MainForm mainForm;

        /// <summary>
        /// i is the id handed back to the main form on closing. Both stop flags start true, so no
        /// worker or auto run counts as active until the port is opened. The mouse wheel over the
        /// input box steps through the history just like the arrow keys.
        /// </summary>
        public ConsolForm(MainForm pForm, int i, Data data)
        {
            InitializeComponent();
            this.formID = i;
            this.mainForm = pForm;
            this.tbInputCmd.MouseWheel += new MouseEventHandler(lbCommand_MouseWheel);
           
            this.pdata = data;
            this.status = STATUS.IDLE;
            this.tbConsolOut.Text = "";
            this.logWriter = null;
            this.tbLog.Text = consoleLogFullPath;
            this.cbLog.Checked = false;
            this.autoStop = true;
            this.shouldStop = true;
            this.inString = new List<string>();
            this.reFreshUartPort();
            this.ActiveControl = this.tbInputCmd;
        }

        /// <summary>
        /// Opens the log in append mode so earlier sessions stay in the file. Returns 0 when
        /// logging is off or the file opened, and -1 after showing an error, with logWriter left
        /// null so later writes are skipped.
        /// </summary>
        private int LogFileOpen()
        {
            if (boolConsoleLog == true)
            {
                try
                {
                    this.logWriter = new StreamWriter(this.consoleLogFullPath, true);
                    return 0;
                }
                catch
                {
                    this.logWriter = null;
                    pdata.displayErrPopUp(this, 0, ERROR.FILE_NOT_EXISTED, this.consoleLogFullPath);
                    return -1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Flushes before closing so buffered console text reaches the file; does nothing while
        /// logging is off or no writer is open.
        /// </summary>
        private int LogFileClose()
        {
            if (boolConsoleLog == true && this.logWriter != null)
            {
                this.logWriter.Flush();
                this.logWriter.Close();
                this.logWriter = null;
            }
            return 0;
        }

        /// <summary>
        /// Creates a fresh Comm link on each open. On failure it sets ERROR, which ends the wait in
        /// bOpen_Click; on success it registers Recieved so incoming data reaches inString.
        /// </summary>
        private int openUart()
        {
            this.comm = new Comm(0, pdata);
            if (this.comm.Open(this.uartPortName) == -1)
            {
                this.status = STATUS.ERROR;
                pdata.displayErrPopUp(this, 0, ERROR.ERR_PORT_OPEN, this.uartPortName);
                return -1;
            }
            this.comm.SetCallback(new CommCallback(Recieved));
            return 0;
        }
        /// <summary>
        /// Worker thread body. Setting RUN releases bOpen_Click from its wait; BeginInvoke posts
        /// the colour change to the UI thread without waiting for it. The loop then polls inString
        /// until Stop sets shouldStop, and each AppendText call blocks until the UI thread has
        /// drained the list.
        /// </summary>
        private void consoleOutputWork()
        {
            if (this.openUart() != 0)
                return;
         
            this.status = STATUS.RUN;
            this.lbInfo.BeginInvoke(new MethodInvoker(delegate { this.lbInfo.BackColor = Color.LightGreen; }));

            while (this.shouldStop == false)
            {
                if (inString.Count > 0)
                {
                    this.AppendText();
                }
            }
        }
        private delegate void dgAppendText();
        /// <summary>
        /// Called from the worker thread, it re-invokes itself on the UI thread through Invoke, so
        /// all text box and label work runs there.
        /// </summary>
        private void AppendText()
        {
            if (this.tbConsolOut.InvokeRequired)
            {
                dgAppendText a = new dgAppendText(AppendText);
                this.tbConsolOut.Invoke(a);
            }
            else
            {
                int i;
                // The receive callback adds to the list on its own thread, so the list is
                // locked while it is read.
                lock (this.inString)
                {
                    int iCnt = this.inString.Count;
                    for (i = 0; i < iCnt; i++)
                    {
                        // Each pass always works on element 0 and removes it afterwards, so
                        // exactly the iCnt entries present at entry are consumed in arrival order.
                        this.inString[0] = this.inString[0].Replace("\r", "");
                        // Carriage returns are dropped first, so "ok\r\n" becomes "ok\n" and then
                        // "ok" followed by CRLF, the current time and " : ", giving each new line
                        // a timestamp prefix; hh in the format is the 12-hour clock.
                        this.inString[0] = this.inString[0].Replace("\n", "\r\n" + DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss : "));
                        // Strips terminal escape sequences such as ESC[1;32m (colour) or ESC[2J
                        // (clear screen) so they don't appear as raw characters.
                        this.inString[0] = System.Text.RegularExpressions.Regex.Replace(this.inString[0], @"\e\[(\d+;)*(\d+)?[ABCDHJKfmsu]", "");
                        this.tbConsolOut.AppendText(this.inString[0]);
                        if (boolConsoleLog == true && this.logWriter != null)
                            this.logWriter.Write(this.inString[0]);
                        this.inString.RemoveAt(0);
                    }
                }

                TimeSpan t;
                TimeSpan tt;

                // Both timer labels refresh only when data arrives. lbTime shows the time since
                // the last command was sent, as hours:minutes:seconds:milliseconds.
                t = (DateTime.Now - this.startCmdTime);
                tt = TimeSpan.FromMilliseconds(t.TotalMilliseconds);
                this.lbTime.Text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D3}", tt.Hours, tt.Minutes, tt.Seconds, tt.Milliseconds);

                // lbElpased shows the time since the port was opened, as
                // days:hours:minutes:seconds.
                t = (DateTime.Now - this.startConsoleTime);
                tt = TimeSpan.FromMilliseconds(t.TotalMilliseconds);
                this.lbElpased.Text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", tt.Days, tt.Hours, tt.Minutes, tt.Seconds);
            }
        }

        /// <summary>
        /// The index argument is not used. Data that arrives after Stop is dropped rather than
        /// queued.
        /// </summary>
        private void Recieved(int index)
        {
            if (this.shouldStop) return;

            string indata = this.comm.ReadExisting();
            lock (this.inString)
                this.inString.Add(indata);
        }

        /// <summary>
        /// Sets both flags so the console worker and any auto run end their loops, then stops and
        /// closes the link if one was ever created. It leaves the log and the Open button text
        /// alone; callers handle those.
        /// </summary>
        public void Stop()
        {
            this.shouldStop = true;
            this.autoStop = true;

            if (this.comm != null)
            {
                this.comm.Stop();
                this.comm.Close();
            }
            this.status = STATUS.IDLE;
            this.cbUart.Enabled = true;
        }
        /// <summary>
        /// The link and worker are stopped before the log is closed, and the form's id is then
        /// passed to the main form.
        /// </summary>
        private void ConsolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Stop();
            this.LogFileClose();
            this.mainForm.setActiveConsole(this.formID);
        }
        /// <summary>
        /// The text is sent with a carriage return only while the port is open, but it goes into
        /// the history either way. At 999 entries the last entry is removed first, so the new one
        /// takes the number 0999 and the list stays at 999; the selection then moves to the new
        /// entry.
        /// </summary>
        private void sendCommand()
        {
            if (this.status == STATUS.RUN)
            {
                startCmdTime = DateTime.Now;
                this.comm.Write(this.tbInputCmd.Text + "\r");
            }
            if (this.lbCommand.Items.Count == 999)
            {
                this.lbCommand.Items.RemoveAt(998);
                this.addLbCommand(this.tbInputCmd.Text);
            }
            else
                this.addLbCommand(this.tbInputCmd.Text);

            lbCommand.SelectedIndex = this.lbCommand.Items.Count - 1;
        }

        /// <summary>
        /// Moves the selection one up, wrapping from the first entry to the last, and loads that
        /// entry into the input box. Nothing happens when no entry is selected.
        /// </summary>
        private void lbCommandIndexUp()
        {
            if (this.lbCommand.SelectedIndex == -1)
                return;
            if (this.lbCommand.SelectedIndex == 0)
                this.lbCommand.SelectedIndex = this.lbCommand.Items.Count - 1;
            else
                this.lbCommand.SelectedIndex = this.lbCommand.SelectedIndex - 1;

            this.tbInputCmd.Text = this.readLbCommand(this.lbCommand.SelectedIndex);
        }
        /// <summary>
        /// Moves the selection one down, wrapping from the last entry to the first.
        /// </summary>
        private void lbCommandIndexDown()
        {
            if (this.lbCommand.SelectedIndex == -1)
                return;
            if (this.lbCommand.SelectedIndex == this.lbCommand.Items.Count - 1)
                this.lbCommand.SelectedIndex = 0;
            else
                this.lbCommand.SelectedIndex = this.lbCommand.SelectedIndex + 1;

            this.tbInputCmd.Text = this.readLbCommand(this.lbCommand.SelectedIndex);
        }

        /// <summary>
        /// Keys are ignored during an auto run. Return sends and clears the box; Up and Down step
        /// through the history.
        /// </summary>
        private void tbInputCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.autoStop == false) return;

            if (e.KeyCode == Keys.Return)
            {
                this.sendCommand();
                this.tbInputCmd.Text = "";
            }
            else if (e.KeyCode == Keys.Up)
            {
                this.lbCommandIndexUp();
            }
            else if (e.KeyCode == Keys.Down)
            {
                this.lbCommandIndexDown();
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                // PageUp moves the selection ten entries toward the end; going past the last entry
                // jumps to the first. With 25 entries and index 20, 20 + 10 > 24, so index 0 is
                // selected.
                if (this.lbCommand.SelectedIndex == -1)
                    return;
                if (this.lbCommand.SelectedIndex + 10 > (this.lbCommand.Items.Count - 1))
                    lbCommand.SelectedIndex = 0;
                else
                    lbCommand.SelectedIndex = this.lbCommand.SelectedIndex + 10;

                this.tbInputCmd.Text = this.readLbCommand(this.lbCommand.SelectedIndex);
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                // PageDown moves ten entries toward the start; going below 0 jumps to the last
                // entry.
                if (this.lbCommand.SelectedIndex == -1)
                    return;
                if ((this.lbCommand.SelectedIndex - 10) < 0)
                    this.lbCommand.SelectedIndex = this.lbCommand.Items.Count - 1;
                else
                    lbCommand.SelectedIndex = this.lbCommand.SelectedIndex - 10;

                this.tbInputCmd.Text = this.readLbCommand(this.lbCommand.SelectedIndex);
            }
        }
        private void bClear_Click(object sender, EventArgs e)
        {
            this.tbConsolOut.Text = "";
            this.ActiveControl = this.tbInputCmd;
        }
        private void bCopyAll_Click(object sender, EventArgs e)
        {
            if (this.tbConsolOut.Text != "")
                Clipboard.SetText(this.tbConsolOut.Text);
            this.ActiveControl = this.tbInputCmd;
        }
        private void bClearHistory_Click(object sender, EventArgs e)
        {
            if (this.lbCommand.Items.Count > 0)
                this.lbCommand.Items.Clear();
            this.ActiveControl = this.tbInputCmd;
        }
        /// <summary>
        /// The flag is set before LogFileOpen and cleared after LogFileClose because both methods
        /// act only while it is true. If opening fails the box stays ticked with no writer, so
        /// received text is shown but not logged.
        /// </summary>
        private void cbLog_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLog.Checked == true)
            {
                boolConsoleLog = true;
                if (LogFileOpen() == -1) return;
                tbLog.Enabled = true;
            }
            else
            {
                LogFileClose();
                boolConsoleLog = false;
                tbLog.Enabled = false;
            }
        }
        /// <summary>
        /// Only the stored path changes here; it is used the next time the log is opened.
        /// </summary>
        private void tbLog_MouseClick(object sender, MouseEventArgs e)
        {
            saveFileDialog1.FileName = this.consoleLogFullPath;
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                this.consoleLogFullPath = saveFileDialog1.FileName;
                this.tbLog.Text = this.consoleLogFullPath;
            }
        }

        /// <summary>
        /// Every selection change, including those made by the navigation keys and the auto thread,
        /// copies the entry into the input box.
        /// </summary>
        private void lbCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lbCommand.SelectedIndex != -1)
                this.tbInputCmd.Text = this.readLbCommand(this.lbCommand.SelectedIndex);
        }
        /// <summary>
        /// Joins the entries with CRLF, the last one without a trailing line break, using the text
        /// without the number prefix.
        /// </summary>
        private void bCmdCopyAll_Click(object sender, EventArgs e)
        {
            int i;
            string s;
            if (this.lbCommand.Items.Count > 0)
            {
                s = "";
                for (i = 0; i < this.lbCommand.Items.Count-1; i++ )
                {
                    s += this.readLbCommand(i) + "\r\n";
                }
                s += this.readLbCommand(this.lbCommand.Items.Count - 1);
                Clipboard.SetText(s);
            }
            this.ActiveControl = this.tbInputCmd;
        }
        /// <summary>
        /// After removal the selection stays at the same position, or moves to the new last entry
        /// when the last one was removed. Entries from there on have shifted down by one and are
        /// renumbered: deleting 0003 of five moves 0004 and 0005 to indices 2 and 3, which are
        /// relabelled 0003 and 0004.
        /// </summary>
        private void bCmdDelete_Click(object sender, EventArgs e)
        {
            if (this.lbCommand.Items.Count > 0)
            {
                int oldIndex = this.lbCommand.SelectedIndex;
                this.lbCommand.Items.RemoveAt(lbCommand.SelectedIndex);
                if (lbCommand.Items.Count > 0)
                {
                    if(oldIndex == this.lbCommand.Items.Count)
                        lbCommand.SelectedIndex = this.lbCommand.Items.Count - 1;
                    else
                        lbCommand.SelectedIndex = oldIndex;

                    for (int i = this.lbCommand.SelectedIndex; i < this.lbCommand.Items.Count; i++)
                    {
                        lbCommand.Items[i] = string.Format("{0:D4} : ", i + 1) + this.readLbCommand(i);
                    }
                }
            }
            else
                tbInputCmd.Text = "";
         
            this.ActiveControl = this.tbInputCmd;
        }

        /// <summary>
        /// Inserts the input text after the selected entry, or at the top when none is selected,
        /// and selects the new entry. Nothing is added once the list holds 999.
        /// </summary>
        private void bCmdAdd_Click(object sender, EventArgs e)
        {
            if (this.lbCommand.Items.Count == 999) return;
            if (this.lbCommand.SelectedIndex == -1)
            {
                this.insertLbCommand(0, this.tbInputCmd.Text);
                this.lbCommand.SelectedIndex = 0;
            }
            else
            {
                this.insertLbCommand(this.lbCommand.SelectedIndex + 1, this.tbInputCmd.Text);
                this.lbCommand.SelectedIndex = this.lbCommand.SelectedIndex + 1;
            }
            this.ActiveControl = this.tbInputCmd;
        }

        private delegate void dgReadCmd();

        /// <summary>
        /// Runs on the UI thread through Invoke because the list box is read and changed. It takes
        /// the selected command, then advances the selection, wrapping to the first entry after the
        /// last; each wrap counts one finished pass.
        /// </summary>
        private void readAutoCommand()
        {
            if (this.tbConsolOut.InvokeRequired)
            {
                dgReadCmd a = new dgReadCmd(readAutoCommand);
                this.tbConsolOut.Invoke(a);
            }
            else
            {
                this.autoCmdString = this.readLbCommand(this.lbCommand.SelectedIndex);
                if (this.lbCommand.SelectedIndex == (this.lbCommand.Items.Count - 1))
                {
                    this.lbCommand.SelectedIndex = 0;
                    this.nowAutoNum++;
                    this.lbNowAutoCnt.Text = this.nowAutoNum.ToString("000") + " / ";
                }
                else
                    this.lbCommand.SelectedIndex++;
            }
        }

        /// <summary>
        /// Restarts the per-command timer and sends the text with a carriage return, as sendCommand
        /// does for typed commands.
        /// </summary>
        private void sendAutoCommand()
        {
            startCmdTime = DateTime.Now;

            this.comm.Write(this.autoCmdString + "\r");
        }
        /// <summary>
        /// Auto thread body. Commands follow one another with no delay other than explicit wait
        /// entries.
        /// </summary>
        private void autoCmdDoWork()
        {
            int tmrDelay;

            while (this.autoStop == false)
            {
                if (this.totalAutoNum > 0)
                {
                    // nowAutoNum counts completed passes. The run stops before the next command
                    // once the count reaches the requested total, and gives the keyboard, the
                    // Auto box and the button back as Stop does. A total of 0 repeats without
                    // limit.
                    if (this.nowAutoNum >= this.totalAutoNum)
                    {
                        this.autoStop = true;
                        this.bSend.BeginInvoke(new MethodInvoker(delegate { this.cbAuto.Enabled = true; this.bSend.Text = "Send"; }));
                        return;
                    }
                }
                this.readAutoCommand();
                // An entry of "wait" followed by a number pauses that many milliseconds instead of
                // being sent: "wait500" sleeps half a second. A suffix that doesn't parse, as in
                // "waitx", gives neither a pause nor a send. A bare "wait" is four characters long
                // and is sent as a command.
                if (this.autoCmdString.Length > 4)
                {
                    if (this.autoCmdString.Substring(0, 4) == "wait")
                    {
                        if (Int32.TryParse(this.autoCmdString.Substring(4), out tmrDelay))
                            Thread.Sleep(tmrDelay);
                        continue;
                    }
                }
                this.sendAutoCommand();
            }
        }

        /// <summary>
        /// Does nothing while the port is closed. Without Auto it sends once; with Auto the same
        /// button starts a run and, relabelled Stop, ends it.
        /// </summary>
        private void bSend_Click(object sender, EventArgs e)
        {
            if (this.status == STATUS.IDLE)
                return;

            if (this.cbAuto.Checked == false)
            {
                this.sendCommand();
                this.ActiveControl = this.tbInputCmd;
                return;
            }

            if (this.bSend.Text == "Send")
            {
                // The run starts at the selected command, so it needs one.
                if (this.lbCommand.SelectedIndex == -1)
                    return;
                // The counter and the Auto box are reset or locked before the thread starts;
                // autoStop is cleared last, which lets the thread's loop run and blocks the
                // keyboard handler.
                this.nowAutoNum = 0;
                this.lbNowAutoCnt.Text = this.nowAutoNum.ToString() + " / ";
                this.cbAuto.Enabled = false;
                this.bSend.Text = "Stop";
                this.autoStop = false;
                this.autoCmdThread = new Thread(new ThreadStart(this.autoCmdDoWork));
                this.autoCmdThread.Start();
                while (this.autoCmdThread.IsAlive == false) ;
            }
            else
            {
                // autoStop is set before the thread is ended, so the keyboard handler accepts keys
                // again.
                this.autoStop = true;
                this.autoCmdThread.Abort();
                while (this.autoCmdThread.IsAlive == true) ;
                this.cbAuto.Enabled = true;
                this.bSend.Text = "Send";
            }
        }

        /// <summary>
        /// Entries are stored with a four-digit number and " : " in front, numbered from the
        /// current count: adding to three entries gives "0004 : text".
        /// </summary>
        private void addLbCommand(string s)
        {
            this.lbCommand.Items.Add(string.Format("{0:D4} : ", this.lbCommand.Items.Count + 1) + s);
        }
        /// <summary>
        /// Insertion shifts the later entries, so they are renumbered from their new positions,
        /// stripping the old prefix with readLbCommand.
        /// </summary>
        private void insertLbCommand(int index, string s)
        {
            this.lbCommand.Items.Insert(index, string.Format("{0:D4} : ", index + 1) + s);
            for (int i = index + 1; i < this.lbCommand.Items.Count; i++)
            {
                lbCommand.Items[i] = string.Format("{0:D4} : ", i + 1) + this.readLbCommand(i);
            }
        }
        /// <summary>
        /// Drops the seven-character prefix written by addLbCommand and insertLbCommand: four
        /// digits plus " : ". "0012 : reset" gives "reset".
        /// </summary>
        private string readLbCommand(int index)
        {
            return this.lbCommand.Items[index].ToString().Substring(7);
        }
        /// <summary>
        /// Replaces the whole history with the file's lines, one entry per line, empty lines
        /// included, and selects the first entry when any were read. If the file can't be opened
        /// the list is left as it was.
        /// </summary>
        private void readCommand(string path)
        {
            try
            {
                cmdReader = new StreamReader(path);
            }
            catch
            {
                pdata.displayErrPopUp(this, 0, ERROR.FILE_NOT_EXISTED, path);
                return;
            }

            lbCommand.Items.Clear();
            string s;
            while ((s = cmdReader.ReadLine()) != null)
            {
                s = s.Replace("\r", "");
                s = s.Replace("\n", "");
                addLbCommand(s);
            }
            cmdReader.Close();
            if (this.lbCommand.Items.Count > 0)
                this.lbCommand.SelectedIndex = 0;

            pdata.MessageBoxShow(this, "DONE", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// The dialog opens in the program's main path with a *.txt pattern.
        /// </summary>
        private void bCmdLoad_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.InitialDirectory = pdata.pathMain;
            this.openFileDialog1.FileName = "*.txt";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                 readCommand(openFileDialog1.FileName);
            }
            this.ActiveControl = this.tbInputCmd;
        }

        /// <summary>
        /// Writes one command per line without the number prefixes; the last line has no trailing
        /// line break, so loading the file gives back the same entries. bCmdSave_Click only calls
        /// it with a non-empty list.
        /// </summary>
        private void saveCommand(string path)
        {
            try
            {
                cmdWriter = new StreamWriter(path);
            }
            catch
            {
                pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, path);
                return;
            }

            for (int i = 0; i < this.lbCommand.Items.Count-1; i++)
            {
                cmdWriter.WriteLine(this.readLbCommand(i));
            }
            cmdWriter.Write(this.readLbCommand(this.lbCommand.Items.Count - 1));
            cmdWriter.Close();

            pdata.MessageBoxShow(this, "DONE", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void bCmdSave_Click(object sender, EventArgs e)
        {
            if (this.lbCommand.Items.Count <= 0) return;

            this.saveFileDialog1.InitialDirectory = pdata.pathMain;
            this.saveFileDialog1.FileName = "*.txt";
            if (DialogResult.OK ==  this.saveFileDialog1.ShowDialog())
            {
                saveCommand(saveFileDialog1.FileName);
            }
            this.ActiveControl = this.tbInputCmd;
        }

        /// <summary>
        /// A wheel turn away from the user (positive Delta) moves up the history; a turn toward the
        /// user moves down.
        /// </summary>
        private void lbCommand_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
                lbCommandIndexUp();
            else
                lbCommandIndexDown();
        }

        /// <summary>
        /// Opening runs in stages: the worker is started, the UI thread waits until it is alive,
        /// then polls every 10 ms until the worker sets RUN or ERROR. status is set to IDLE
        /// beforehand so that poll cannot end early. On ERROR the form returns to IDLE and the
        /// button keeps its Open label.
        /// </summary>
        private void bOpen_Click(object sender, EventArgs e)
        {
            if (this.status == STATUS.IDLE) //close -> open
            {
                if (this.cbUart.SelectedIndex == -1 || this.cbUart.Text == null)
                {
                    pdata.displayErrPopUp(this, 0, ERROR.NO_PORT_SELECT, "NO PORT");
                    return;
                }

                this.shouldStop = false;
                this.startConsoleTime = DateTime.Now;
                this.status = STATUS.IDLE;

                this.consoleThread = new Thread(new ThreadStart(this.consoleOutputWork));
                this.consoleThread.Start();
                while (this.consoleThread.IsAlive == false) ;

                while (this.status == STATUS.IDLE)
                {
                    Thread.Sleep(10);
                }
                if (this.status == STATUS.ERROR)
                {
                    this.status = STATUS.IDLE;
                    return;
                }

                this.cbUart.Enabled = false;
                this.bOpen.Text = "Close";
                // Closing the port closed the log; it goes on while Log stays ticked.
                if (this.logWriter == null)
                    this.LogFileOpen();
            }
            else if (this.status == STATUS.RUN)//open -> close
            {
                // Closing restores the indicator colour, stops the link and worker, then closes
                // the log.
                this.lbInfo.BackColor = SystemColors.Control;
                this.Stop();
                this.LogFileClose();
                this.bOpen.Text = "Open";
            }
            this.ActiveControl = this.tbInputCmd;
        }

        /// <summary>
        /// A double-click loads and sends the entry; sendCommand also appends it again to the end
        /// of the history.
        /// </summary>
        private void lbCommand_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.lbCommand.SelectedIndex != -1)
            {
                this.tbInputCmd.Text = this.readLbCommand(this.lbCommand.SelectedIndex);
                this.sendCommand();
            }
            this.ActiveControl = this.tbInputCmd;
        }

        /// <summary>
        /// Positive numbers set the pass count; zero, negatives and text that doesn't parse all
        /// mean no limit: "5" gives five passes, "abc" gives 0.
        /// </summary>
        private void tbAutoNum_TextChanged(object sender, EventArgs e)
        {
            int i;
            if (Int32.TryParse(this.tbAutoNum.Text, out i))
            {
                if (i > 0)
                    this.totalAutoNum = i;
                else
                    this.totalAutoNum = 0; // infinite
            }
            else
                this.totalAutoNum = 0; // infinite
        }


        /// <summary>
        /// Clears the selection and rebuilds the list from the ports present, sorted by the number
        /// after "COM" so COM2 comes before COM10, which plain text order would reverse. With no
        /// ports the list stays empty.
        /// </summary>
        private void reFreshUartPort()
        {
            cbUart.Items.Clear();
            cbUart.SelectedIndex = -1;
            cbUart.Text = null;
            
            string[] ports = SerialPort.GetPortNames();
            if (ports.Length == 0)
                return;

            var sorted = from port in ports
                         orderby Convert.ToInt32(port.Replace("COM", string.Empty))
                         select port;

            foreach (var port in sorted)
            {
                cbUart.Items.Add(port);
            }
        }

        /// <summary>
        /// Every device change rebuilds the port list before normal handling continues, so the
        /// selection is cleared and a port must be picked again.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE)
            {
                reFreshUartPort();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Keeps uartPortName in step with the combo box; openUart opens the port named here.
        /// </summary>
        private void cbUart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbUart.SelectedIndex != -1)
                this.uartPortName = cbUart.Text;
            else
                this.uartPortName = "";
        }
    }
}
