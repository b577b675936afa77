/*
 * Runs NV initialization on several devices at once over serial ports, with one Comm per port
 * named in a space-separated list. A worker thread started in the constructor drives every port
 * through the phases: probe for a prompt, reboot ports that answered without one, wait for the
 * prompt, send five NVRAM commands, then reboot. The worker only writes commands and polls the
 * shared status array. Recieved, registered as each Comm's callback, reads the replies, advances
 * status[index], and in the START phase collects the output into rcvData. When all phases finish,
 * writeTextBox prints each terminal's output and a success/fail summary; closing the form marks
 * every port ERROR and calls Stop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;

namespace MultiDownLoader
{
    public partial class NvramInitForm : Form
    { 
        /// <summary>
        /// Per-port phase. ERROR is terminal: DoWork skips ERROR ports in every later phase, and
        /// Recieved has no case for it, so any data arriving on such a port is ignored.
        /// </summary>
        enum STATUS : int { IDLE = 0, CHECK_STATUS = 1, MROM, BOOT, REBOOT, CHECK_RDY, RDY, START, DONE, ERROR };
        
        Data pdata;
        int uartNum;
        string[] uartPort;
        /// <summary>
        /// Indexed like uartPort, comm and rcvData, and written by both the worker and Recieved.
        /// </summary>
        STATUS[] status;
        Thread pThread;
        /// <summary>
        /// Set only by Stop; each wait loop and command phase in DoWork checks it, and waitFor
        /// returns early when it is set.
        /// </summary>
        bool shouldStop;
        Comm[] comm;
        /// <summary>
        /// Holds the output gathered while a port is in START; writeTextBox shows it.
        /// </summary>
        private string[] rcvData;

        private delegate void dgProgressText(string prog);
        

        public NvramInitForm(Data data, string uartList)
        {
            string[] stringSeparators = new string[] { " " };
            this.InitializeComponent();
            pdata = data;
            shouldStop = false;

            // Empty entries are removed, so "COM3  COM4" with two spaces gives two ports; uartNum
            // then sizes every per-port array.
            string[] splitstring = uartList.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
            uartNum = splitstring.Length;
            rcvData = new string[uartNum];

            uartPort = new string[uartNum];
            status = new STATUS[uartNum];
            comm = new Comm[uartNum];

            for (int i = 0; i < uartNum; i++)
            {
                uartPort[i] = splitstring[i];
                status[i] = STATUS.IDLE;
                rcvData[i] = "";
            }
            tbVerify.Text = "Reading.";
            // The worker's popups need the window handle before the form is shown.
            this.CreateHandle();
            pThread = new Thread(this.DoWork);
            // The Comm objects are created on the worker, so comm[i] stays null until DoWork
            // reaches port i, which is why Stop checks for null. The constructor then spins until
            // the thread reports alive.
            pThread.Start();
            while (!pThread.IsAlive) ;
        }

        /// <summary>
        /// Two Enter commands precede the reboot command. This is used on ports found in MROM and
        /// on every non-error port at the end.
        /// </summary>
        private void sendReboot(Int32 index)
        {
            comm[index].Write(pdata.cmdEnter);
            comm[index].Write(pdata.cmdEnter);
            comm[index].Write(pdata.cmdReboot);
        }
        private void sendln(Int32 index)
        {
            comm[index].Write(pdata.cmdEnter);
        }
        private void sendNvram1(Int32 index)
        {
            comm[index].Write(pdata.cmdNvram1);
        }
        private void sendNvram2(Int32 index)
        {
            comm[index].Write(pdata.cmdNvram2);
        }
        private void sendNvram3(Int32 index)
        {
            comm[index].Write(pdata.cmdNvram3);
        }
        private void sendNvram4(Int32 index)
        {
            comm[index].Write(pdata.cmdNvram4);
        }
        private void sendNvram5(Int32 index)
        {
            comm[index].Write(pdata.cmdNvram5);
        }

        /// <summary>
        /// Sleeps in 100 ms steps until i*100 exceeds time, so waitFor(1000) sleeps 11 steps (about
        /// 1.1 s) and waitFor(100) sleeps two steps (about 0.2 s). Setting shouldStop ends it
        /// early.
        /// </summary>
        private void waitFor(Int32 time)
        {
            Int32 i = 0;
            while (!shouldStop)
            {
                ++i;
                Thread.Sleep(100);
                if ((time / (i * 100)) == 0) break;
            }
        }
        private delegate void dgAppendText();
        /// <summary>
        /// Replaces the whole text box with prog. From the worker it goes through Invoke, which
        /// blocks the worker until the UI thread has applied the text.
        /// </summary>
        private void writeProgressToTextBox(string prog)
        {
            if (tbVerify.InvokeRequired)
            {
                dgProgressText dg = new dgProgressText(writeProgressToTextBox);
                this.Invoke(dg, new object[] { prog });
            }
            else
            {
                tbVerify.Text = prog;
            }
        }
        /// <summary>
        /// Runs on the UI thread via Invoke and rebuilds the text box: for each terminal it writes
        /// either an ERROR line or the rcvData lines, then shows a popup counting ERROR ports
        /// against the rest.
        /// </summary>
        private void writeTextBox()
        {
            if (this.tbVerify.InvokeRequired)
            {
                dgAppendText dg = new dgAppendText(writeTextBox);
                this.Invoke(dg, new object[] { });
            }
            else
            {
                string[] stringSeparators = new string[] { "\r\n" };
                tbVerify.Text = "";
                string[] rcvLines;
                int j, k;
                Int32 errCnt = 0;
                for (j = 0; j < uartNum; j++)
                {
                    tbVerify.Text += "Terminal " + (j + 1).ToString() + " NV initialization\r\n";
                    tbVerify.Text += "\r\n";
                    if (status[j] == STATUS.ERROR)
                    {
                        errCnt++;
                        tbVerify.Text += "ERROR : Check port or DUT!\r\n";
                    }
                    else
                    {
                        rcvLines = rcvData[j].Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                        for (k = 0; k < rcvLines.Length; k++)
                        {
                            // Lines holding a shell prompt are dropped, so only the command output
                            // stays.
                            if (!rcvLines[k].Contains("[/DA16200/NVRAM] #") && !rcvLines[k].Contains("[/DA16200] #") &&
                                !rcvLines[k].Contains("[/DA16600/NVRAM] #") && !rcvLines[k].Contains("[/DA16600] #"))
                                tbVerify.Text += rcvLines[k] + "\r\n";
                        }
                    }
                    tbVerify.Text += "\r\n\r\n";
                }
                if (errCnt > 0)
                {
                    // Example: 4 ports with 1 ERROR shows SUCCESS : 3 and FAIL : 1.
                    pdata.MessageBoxShow(this, "SUCCESS : " + (uartNum - errCnt).ToString() + "\rFAIL : " + errCnt.ToString(), "INFO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    pdata.MessageBoxShow(this, "ALL SUCCESS!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }

        /// <summary>
        /// Each phase acts only on non-ERROR ports. The two polling loops spin without sleeping
        /// until every port has reached the phase's target state or ERROR.
        /// </summary>
        private void DoWork()
        {
            Int32 i, j;

            for (i = 0; i < uartNum; i++)
            {
                comm[i] = new Comm(i, pdata);
                j = comm[i].Open(uartPort[i]);
                // An open failure marks that port ERROR, shows a popup and returns, so later ports
                // are not opened and no phase or summary runs.
                if (j == -1)
                {
                    status[i] = STATUS.ERROR;
                    pdata.displayErrPopUp(this, i + 1, ERROR.ERR_PORT_OPEN, uartPort[i]);
                    return;
                }
                // The callback is set before the first Enter, so the reply is handled in
                // CHECK_STATUS.
                comm[i].SetCallback(new CommCallback(Recieved));
                status[i] = STATUS.CHECK_STATUS;
                sendln(i);
            }
            writeProgressToTextBox("Reading 10%");
            DateTime startTime = DateTime.Now;
            while (!shouldStop)
            {
                Int32 doneCount = 0;
                for (i = 0; i < uartNum; ++i)
                {
                    if ((status[i] == STATUS.MROM) || (status[i] == STATUS.BOOT) || (status[i] == STATUS.ERROR))
                        doneCount++;
                    TimeSpan deltaTime = DateTime.Now - startTime;
                    // Elapsed time is truncated to whole seconds. With waitTimeNoResponse 5, a
                    // silent port turns ERROR once 6 s have passed; ports already in MROM or BOOT
                    // keep their state.
                    if ((int)deltaTime.TotalMilliseconds / 1000 > pdata.waitTimeNoResponse && (status[i] != STATUS.MROM && status[i] != STATUS.BOOT))
                        status[i] = STATUS.ERROR;
                }
                if (doneCount == uartNum) break;
            }
            writeProgressToTextBox("Reading 30%");
            Int32 mrom = 0;
            for (i = 0; i < uartNum; i++)
            {
                if (status[i] == STATUS.MROM)
                {
                    sendReboot(i);
                    mrom = 1;
                }
            }
            // Rebooted ports get about 1.1 s before the readiness probe.
            if (mrom == 1) waitFor(1000);
            writeProgressToTextBox("Reading 50%");
            // Every surviving port is probed again with Enter, whether it was BOOT or was rebooted
            // from MROM.
            for (i = 0; i < uartNum; i++)
            {
                if (status[i] != STATUS.ERROR)
                {
                    status[i] = STATUS.CHECK_RDY;
                    sendln(i);
                }
            }
            startTime = DateTime.Now;
            while (!shouldStop)
            {
                Int32 doneCount = 0;
                for (i = 0; i < uartNum; ++i)
                {
                    if ((status[i] == STATUS.RDY) || (status[i] == STATUS.ERROR))
                        doneCount++;
                    TimeSpan deltaTime = DateTime.Now - startTime;
                    // Same whole-second timeout, now measured from the start of the readiness
                    // phase.
                    if (((int)deltaTime.TotalMilliseconds / 1000 > pdata.waitTimeNoResponse) && status[i] != STATUS.RDY)
                        status[i] = STATUS.ERROR;
                }
                if (doneCount == uartNum) break;
            }
            writeProgressToTextBox("Reading 70%");
            // The five NVRAM commands go out back to back with no wait between them. Status stays
            // START, so Recieved keeps appending each port's replies to rcvData.
            if (!shouldStop)
            {
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] != STATUS.ERROR)
                    {
                        status[i] = STATUS.START;
                        sendNvram1(i);
                    }
                }
            }
            if (!shouldStop)
            {
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] != STATUS.ERROR)
                    {
                        status[i] = STATUS.START;
                        sendNvram2(i);
                    }
                }
            }
            writeProgressToTextBox("Reading 90%");
            if (!shouldStop)
            {
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] != STATUS.ERROR)
                    {
                        status[i] = STATUS.START;
                        sendNvram3(i);
                    }
                }
            }
            if (!shouldStop)
            {
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] != STATUS.ERROR)
                    {
                        status[i] = STATUS.START;
                        sendNvram4(i);
                    }
                }
            }
            if (!shouldStop)
            {
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] != STATUS.ERROR)
                    {
                        status[i] = STATUS.START;
                        sendNvram5(i);
                    }
                }
            }
            // Allows about 200 ms for the last replies before the ports are rebooted; moving to
            // DONE stops Recieved from collecting further output.
            waitFor(100);
            for (i = 0; i < uartNum; i++)
            {
                if (status[i] != STATUS.ERROR)
                {
                    status[i] = STATUS.DONE;
                    sendReboot(i);
                }
            }
            // After Stop, the summary is skipped.
            if (!shouldStop) writeTextBox();
        }


        /// <summary>
        /// Called with a port index; what it reads depends on the current phase. In CHECK_STATUS, a
        /// chunk lacking the prompt followed by a carriage return is taken as MROM. In BOOT the
        /// data is left unread.
        /// </summary>
        private void Recieved(Int32 index)
        {
            string data;
            switch (status[index])
            {
                case STATUS.CHECK_STATUS:
                    data = comm[index].ReadExisting();
                    if (data.Contains("[/DA16200] # \r") || data.Contains("[/DA16600] # \r"))
                        status[index] = STATUS.BOOT;
                    else
                        status[index] = STATUS.MROM;
                    break;
                
                case STATUS.MROM:
                    data = comm[index].ReadExisting();
                    break;

                case STATUS.BOOT:
                    break;

                case STATUS.REBOOT:
                case STATUS.RDY:
                    data = comm[index].ReadExisting();
                    break;

                case STATUS.CHECK_RDY:
                    // Reads one line; until a line holds the prompt, another Enter is sent to draw
                    // a fresh reply.
                    data = comm[index].ReadLine();
                    if (data.Contains("[/DA16200] # \r") || data.Contains("[/DA16600] # \r"))
                        status[index] = STATUS.RDY;
                    else
                        sendln(index);
                    break;

                case STATUS.START:
                    data = comm[index].ReadExisting();
                    rcvData[index] = rcvData[index] + data;
                    break;
            }
        }

        /// <summary>
        /// Order matters: the flag is set first so the loops exit, then each Comm is stopped, then
        /// the thread is aborted, and only then are the ports closed.
        /// </summary>
        public void Stop()
        {
            shouldStop = true;
            for (Int32 i = 0; i < uartNum; i++)
                if (comm[i] != null) comm[i].Stop();
            if (pThread != null) pThread.Abort();
            for (Int32 i = 0; i < uartNum; i++)
                if (comm[i] != null) comm[i].Close();
        }

        /// <summary>
        /// Marking every port ERROR before Stop makes Recieved ignore data that still arrives, and
        /// makes DoWork's polling loops count every port as finished.
        /// </summary>
        private void NvramInitForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < uartNum; i++)
            {
                status[i] = STATUS.ERROR;
            }
            Stop();
        }
    }
}
