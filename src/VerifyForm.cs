/*
 * Reads version information from several devices at once, one serial port per name in a
 * space-separated list. A worker thread started in the constructor runs DoWork, which moves every
 * port through per-port stages: probe for a shell prompt, reboot ports whose reply lacked it, wait
 * until each shows a ready prompt, send the version command, then collect replies for a short
 * window. Recieved is registered as each Comm's callback and reads data according to that port's
 * current stage, advancing it or storing text. The collected text and a success count are shown on
 * the UI thread.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Security.Policy;

namespace MultiDownLoader
{
    public partial class VerifyForm : Form
    {
        private Data pdata;
        private int uartNum;
        private String[] uartPort;
        /// <summary>
        /// Per-port stage; Recieved switches on it to decide whether incoming data is classified,
        /// accumulated or discarded.
        /// </summary>
        private enum STATUS {
            IDLE,
            CHECK_STATUS,
            MROM,
            BOOT,
            REBOOT,
            CHECK_RDY,
            RDY,
            START,
            DONE,
            ERROR
        }
        /// <summary>
        /// Written by both DoWork and Recieved; DoWork sets a stage before sending a command, so
        /// the reply is read under that stage.
        /// </summary>
        private STATUS[] status;
        private Thread pThread;
        private bool shouldStop;
        private Comm[] comm;
        /// <summary>
        /// Version reply text per port; only the START stage appends to it, and writeTextBox splits
        /// it into lines.
        /// </summary>
        private String[] rcvData;

        public VerifyForm(Data data, String uartList)
        {
            String[] delimiterChars = { " " };
            InitializeComponent();
            pdata = data;
            shouldStop = false;

            // Empty entries are removed, so "COM3  COM5" gives two ports; every per-port array is
            // sized to that count and indexed alike.
            String[] arrPort = uartList.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            uartNum = arrPort.Length;
            rcvData = new String[uartNum];
            uartPort = new String[uartNum];
            status = new STATUS[uartNum];
            comm = new Comm[uartNum];
            for(int i = 0; i < uartNum; i++)
            {
                uartPort[i] = arrPort[i];
                status[i] = STATUS.IDLE;
                rcvData[i] = "";
            }
            // The worker starts before the form is shown, so the window handle that its Invoke
            // and popups need is created first.
            CreateHandle();
            pThread = new Thread(DoWork);
            pThread.Start();
            while (!pThread.IsAlive);
        }

        /// <summary>
        /// Two Enters precede the reboot command; DoWork sends this only to ports left in MROM
        /// after the first probe.
        /// </summary>
        private void sendReboot(int index)
        {
            comm[index].Write(pdata.cmdEnter);
            comm[index].Write(pdata.cmdEnter);
            comm[index].Write(pdata.cmdReboot);
        }

        private void sendln(int index)
        {
            comm[index].Write(pdata.cmdEnter);
        }

        private void sendVersion(int index)
        {
            comm[index].Write(pdata.cmdVersion);
        }
        
        /// <summary>
        /// Sleeps in 100 ms steps until count*100 exceeds time, or earlier if shouldStop is set.
        /// Example: time 1000 gives 1000/1100 == 0 at count 11, about 1.1 s; time 500 returns at
        /// count 6, about 0.6 s.
        /// </summary>
        private void waitFor(int time)
        {
            int count = 0;
            while (!shouldStop)
            {
                count++;
                Thread.Sleep(100);
                if ((time / (count*100)) == 0)
                    return;
            }
        }

        private delegate void dgProgressText(String prog);
        /// <summary>
        /// Replaces the whole text box content with the progress line; called from the worker, it
        /// re-enters itself on the UI thread through Invoke.
        /// </summary>
        private void writeProgressToTextBox(String prog)
        {
            if (tbVerify.InvokeRequired)
            {
                dgProgressText dg = new dgProgressText(writeProgressToTextBox);
                this.tbVerify.Invoke(dg, new object[] { prog });

                return;
            }
            tbVerify.Text = prog;
        }

        private delegate void dgAppendText();
        /// <summary>
        /// Rebuilds the text box from scratch with one block per terminal, numbered from 1, then
        /// shows a summary popup; Invoke moves it to the UI thread.
        /// </summary>
        private void writeTextBox ()
        {
            if (tbVerify.InvokeRequired)
            {
                dgAppendText dg = new dgAppendText(writeTextBox);
                this.tbVerify.Invoke(dg);

                return;
            }
            String[] delimiter = { "\r\n" };
            tbVerify.Text = "";
            String[] arrRcv;
            int i;
            int errCnt = 0;
            for (int index = 0; index < uartNum; index++)
            {
                tbVerify.Text += "Terminal " + (index + 1).ToString() + " Version Information\r\n";
                tbVerify.Text += "\r\n";
                if (status[index] != STATUS.ERROR)
                {
                    arrRcv = rcvData[index].Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                    for (i = 0; i < arrRcv.Length; i++)
                    {
                        // Prompt lines echoed by the device are dropped so only the version output
                        // remains.
                        if (!arrRcv[i].Contains("[/DA16200] #") && !arrRcv[i].Contains("[/DA16600] #"))
                            tbVerify.Text += arrRcv[i] + "\r\n";
                    }
                }
                else
                {
                    tbVerify.Text += "ERROR : Check port or DUT!\r\n";
                    errCnt++;
                }
                    
                tbVerify.Text += "\r\n";
                tbVerify.Text += "\r\n";
            }
            // A port counts as a success whenever it is not in ERROR, even if no text arrived.
            // Example: 3 ports with 1 error shows "SUCCESS : 2" and "FAIL : 1".
            if (errCnt > 0)
            {
                pdata.MessageBoxShow(this, "SUCCESS : " + (uartNum - errCnt).ToString() + "\rFAIL : " + errCnt.ToString(), "INFO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                pdata.MessageBoxShow(this, "ALL SUCCESS!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void DoWork()
        {
            int alive;
            int ret;
            DateTime start;
            int i;
            writeProgressToTextBox("Reading 10%");
            for (i = 0; i < uartNum; i++)
            {
                // An open failure ends DoWork at once: later ports stay unopened and no result is
                // displayed.
                comm[i] = new Comm(i, pdata);
                ret = comm[i].Open(uartPort[i]);
                if (ret == -1)
                {
                    status[i] = STATUS.ERROR;
                    pdata.displayErrPopUp(this, i + 1, ERROR.ERR_PORT_OPEN, uartPort[i]);
                    return;
                }
                comm[i].SetCallback(Recieved);
                // The stage is set before Enter is sent, so the reply is classified as BOOT or
                // MROM by Recieved.
                status[i] = STATUS.CHECK_STATUS;
                sendln(i);
            }

            // Ends when every port is MROM, BOOT or ERROR. The timeout uses whole seconds, so with
            // waitTimeNoResponse 3 a silent port becomes ERROR once 4000 ms have passed.
            start = System.DateTime.Now;
            while (!shouldStop)
            {
                alive = 0;
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] == STATUS.MROM || status[i] == STATUS.BOOT || status[i] == STATUS.ERROR)
                        alive++;

                    TimeSpan ts = System.DateTime.Now - start;
                    if ( ((int)ts.TotalMilliseconds / 1000) > pdata.waitTimeNoResponse && status[i] != STATUS.MROM && status[i] != STATUS.BOOT)
                    {
                        status[i] = STATUS.ERROR;
                    }
                }
                if (alive == uartNum)
                    break;
            }


            writeProgressToTextBox("Reading 20%");
            alive = 0;
            // The flag only records whether any reboot was sent, so the roughly 1.1 s pause
            // happens once for all ports.
            for (i = 0; i < uartNum; i++)
            {
                if (status[i] == STATUS.MROM)
                {
                    sendReboot(i);
                    alive = 1;
                }
            }
            if (alive == 1)
                waitFor(1000);

            writeProgressToTextBox("Reading 30%");
            for (i = 0; i < uartNum; i++)
            {
                if (status[i] != STATUS.ERROR)
                {
                    // CHECK_RDY makes Recieved resend Enter for each line without a prompt until
                    // one arrives.
                    status[i] = STATUS.CHECK_RDY;
                    sendln(i);
                }
            }

            start = System.DateTime.Now;
            while (!shouldStop)
            {
                alive = 0;
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] == STATUS.RDY || status[i] == STATUS.ERROR)
                        alive++;
                    TimeSpan ts = System.DateTime.Now - start;
                    // Any port not RDY by the timeout becomes ERROR, including ports in BOOT or
                    // MROM that never answered again.
                    if ( ((int)ts.TotalMilliseconds / 1000) > pdata.waitTimeNoResponse && status[i] != STATUS.RDY)
                        status[i] = STATUS.ERROR;
                }
                if (alive == uartNum)
                    break;
            }
            writeProgressToTextBox("Reading 50%");

            if (!shouldStop)
            {
                for (i = 0; i < uartNum; i++)
                {
                    if (status[i] != STATUS.ERROR)
                    {
                        // START is set first so every chunk of the reply is appended to rcvData.
                        status[i] = STATUS.START;
                        sendVersion(i);
                    }
                }
            }

            // This roughly 0.6 s window is the only time replies are collected; text arriving
            // later is not stored.
            waitFor(500);
            writeProgressToTextBox("Reading 70%");
            for (i = 0; i < uartNum; i++)
            {
                if (status[i] != STATUS.ERROR)
                {
                    // DONE hits the default case in Recieved, so further data is ignored while the
                    // results are shown.
                    status[i] = STATUS.DONE;
                }
            }
            writeProgressToTextBox("Reading 90%");

            if (!shouldStop)
            {
                writeTextBox();
            }
        }

        /// <summary>
        /// Called with a port index; the stage decides the read method, and stages with no further
        /// use still drain the buffer with ReadExisting.
        /// </summary>
        private void Recieved(int index)
        {
            String rcv;
            switch (status[index])
            {
                case STATUS.CHECK_STATUS:
                    rcv = comm[index].ReadExisting();
                    
                    // Any reply without the prompt, even an unrelated one, puts the port into MROM
                    // and thus into the reboot step.
                    if (rcv.Contains("[/DA16200] # \r") || rcv.Contains("[/DA16600] # \r"))
                        status[index] = STATUS.BOOT;
                    else
                        status[index] = STATUS.MROM;
                    break;
                case STATUS.MROM:
                    rcv = comm[index].ReadExisting();
                    break;
                case STATUS.REBOOT:
                    rcv = comm[index].ReadExisting();
                    break;
                case STATUS.CHECK_RDY:
                    // ReadLine handles one line per call; each non-prompt line triggers another
                    // Enter.
                    rcv = comm[index].ReadLine();
                    if (rcv.Contains("[/DA16200] # \r") || rcv.Contains("[/DA16600] # \r"))
                        status[index] = STATUS.RDY;
                    else
                        sendln(index);
                    break;
                case STATUS.START:
                    rcv = comm[index].ReadExisting();
                    // Chunks are concatenated as they arrive; line splitting is left to
                    // writeTextBox.
                    rcvData[index] = rcvData[index] + rcv;
                    break;
                case STATUS.RDY:
                    rcv = comm[index].ReadExisting();
                    break;
                case STATUS.BOOT:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the stop flag that ends the wait loops and waitFor, stops each opened Comm, aborts
        /// the worker, then closes the ports; null checks skip ports that were never created.
        /// </summary>
        public void Stop()
        {
            shouldStop = true;
            for (int i = 0; i < uartNum; i++)
            {
                if (comm[i] != null)
                    comm[i].Stop();
            }
            if (pThread != null) {
                pThread.Abort();
            }
            for (int i = 0; i < uartNum; i++)
            {
                if (comm[i] != null)
                    comm[i].Close();
            }
        }

        private void VerifyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Marking every port ERROR first sends any later callback to the default case, so no
            // reads or sends happen while the ports shut down.
            for (int i = 0; i < uartNum; i++)
                status[i] = STATUS.ERROR;

            Stop();
        }
    }
}
