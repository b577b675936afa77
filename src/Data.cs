/*
 * Holds the shared settings for a download session and two helpers built on them. The settings are
 * the per-image enable flags, file paths, flash addresses, console command strings, port and flash
 * info, and wait times. outDebugLog writes a timestamped line to one of several log writers, but
 * only while debug is on. displayErrPopUp shows a message box for an ERROR code through
 * MessageBoxShow, then logs the error. MessageBoxShow wraps MessageBox.Show in a CenterWinDialog,
 * which centers the box over the owner form.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace MultiDownLoader
{
    /// <summary>
    /// Plain container whose public fields are read and set directly by callers, plus the logging
    /// and popup helpers that use them.
    /// </summary>
    public class Data
    {
        public bool downBOOT;
        public bool downRTOS1;
        public bool downSLIB1;
        public bool downRTOS2;
        public bool downSLIB2;
        public bool downBLE;
        public bool downDATA1;
        public bool downDATA2;
        public MODULE_TYPE moduleType;
        public FLASH_TYPE flashType;
        public OS_TYPE osType;
        public bool debug;
        /// <summary>
        /// Indexed by the index passed to outDebugLog and displayErrPopUp; the array must be long
        /// enough for every index used, while null entries are skipped.
        /// </summary>
        public StreamWriter[] debugLog;
        /// <summary>
        /// Origin for log timestamps; each line shows the seconds elapsed since this moment.
        /// </summary>
        public DateTime refTIme;
        public int nowCount;

        public bool reboot;
        public bool changeBootIndex;
        public bool eraseAll;

        public int activeConsoleNum;

        public string fullPathBOOT1 = "";
        public string fullPathRTOS1 = "";
        public string fullPathSLIB1 = "";
        /// <summary>
        /// Taken once, when the object is constructed, so later changes to the working directory do
        /// not affect it.
        /// </summary>
        public string pathMain = Directory.GetCurrentDirectory();
        public string fullPathRTOS2 = "";
        public string fullPathSLIB2 = "";
        public string fullPathBLE = "";
        public string fullPathDATA1 = "";
        public string fullPathDATA2 = "";

        /// <summary>
        /// Console commands end with a carriage return so the target executes them; cmdloady
        /// instead ends with a space, so an argument can be appended before sending.
        /// </summary>
        public String cmdFlashInfo = "sflash info\r";
        public String cmdBrdFlashInfo = "brd f80040 8\r";
        public String cmdReset = "reset\r";
        public String cmdEnter = "\r";
        public String cmdloady = "loady ";
        public String cmdReboot = "reboot\r";
        public String cmdVersion = "top.ver\r";
        public String cmdNvram1 = "nvram\r\n";
        public String cmdNvram2 = "nvram.nvedit erase nor\r";
        public String cmdNvram3 = "nvedit clear\r";
        public String cmdNvram4 = "nvcfg update nor\r";
        public String cmdNvram5 = "nvcfg load nor\r";

        /// <summary>
        /// Flash addresses are kept as text of hex digits with no prefix, ready to be concatenated
        /// into commands.
        /// </summary>
        public String addrRTOS1 = "a000";
        public String addrSLIB1 = "18a000";
        public String addrRTOS2 = "200000";
        public String addrSLIB2 = "380000";
        public String addrBLE = "392000";
        public String addrDATA1 = "393000";
        public String addrDATA2 = "393000";
        public String addrBOOT = "boot";
        public String addrBootIndex = "9000";
        public String BootIndex= "0";

        public String statusMROM = "[MROM]";
        public String statusFlashInfo = "SFLASH";

        public String eraseStart = "0";
        public String eraseSize = "400000";

        public String[] settingPort;
        public String fileSDFPinfo;
        public String flashInfo;
        public String brdFlashInfo;


        public int totalCount = 1;

        public int waitTimeNoResponse = 3;
        public int waitLongTimeNoResponse = 7;

        public void outDebugLog(int index, String arg)
        {
            if (this.debug == false)
                return;
            if (debugLog[index] == null)
                return;

            // The "{0,10:F3}" format right-aligns seconds with three decimals in ten characters,
            // e.g. 2500 ms gives "     2.500".
            debugLog[index].WriteLine(String.Format("{0,10:F3}", ((DateTime.Now - refTIme).TotalMilliseconds / 1000)) + " " + arg);
        }

        public void displayErrPopUp(Form owner, int index, ERROR err, String arg)
        {
            // ERROR values with no case here show no popup but are still logged below.
            switch (err)
            {
                case ERROR.NO_PORT_SELECT:
                    MessageBoxShow(owner, "PORT is not selected!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
              
                case ERROR.NO_PORT_AVAILABLE:
                    MessageBoxShow(owner, "No PORT available!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.ERR_PORT_OPEN:
                    MessageBoxShow(owner, "Faild to open " + arg + "!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                case ERROR.PORT_CHANGED:
                    MessageBoxShow(owner, "PORT is changed! Downlaod should be stopped. " + arg + "!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.UART_TIMEOUT:
                    MessageBoxShow(owner, "TimeOut happen! " + arg + "!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                case ERROR.INVAILD_ADDR:
                    MessageBoxShow(owner, "Invaild address! " + arg + "!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.INVALID_FILE_NAME:
                    MessageBoxShow(owner, "Invaild file name! " + arg + "!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.INVAILD_SIZE:
                    MessageBoxShow(owner, "Invaild size! " + arg + "!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.INVALID_SETTING_FILE:
                    MessageBoxShow(owner, "Setting value is not vaild. It will be reset!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.NO_SETTING_FILE:
                    MessageBoxShow(owner, "Setting file is not existed!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.FILE_NOT_EXISTED:
                    MessageBoxShow(owner, "File is not existed! " + arg, "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.NO_FILE_SELECTED:
                    MessageBoxShow(owner, "No image file is selected!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.INVAILD_NUM:
                    MessageBoxShow(owner, "Invaild number! " + arg + "!", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ERROR.COMMON:
                    MessageBoxShow(owner, arg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            // The box is modal, so this runs only after the user dismisses it; the extra "\r\n"
            // plus WriteLine's own newline leaves a blank line after each error.
            outDebugLog(index, "ERR: " + err.ToString() + " : " + arg + "\r\n");
            return;


        }

        public DialogResult MessageBoxShow(Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The constructor queues the dialog search before Show runs; leaving the using block
            // disposes it, which cancels any retries still queued after the box closes.
            using (new CenterWinDialog(owner))
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
        }

    }





    internal class CenterWinDialog : IDisposable
    {
        /// <summary>
        /// Counts search attempts; -1 marks the helper as disposed so queued searches do nothing.
        /// </summary>
        private int mTries = 0;
        private Form mOwner;

        [DllImport("user32.dll")]
        private static extern bool EnumThreadWindows(int tid, EnumThreadWndProc callback, IntPtr lp);
        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();
        [DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder buffer, int buflen);
        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rc);
        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool repaint);

        public CenterWinDialog(Form owner)
        {
            mOwner = owner;
            // BeginInvoke only queues findDialog on the owner's UI thread, so it runs once
            // MessageBox.Show's modal loop starts pumping messages and the box exists.
            owner.BeginInvoke(new MethodInvoker(findDialog));
        }
        private void findDialog()
        {
            // Enumerate windows to find the message box
            if (mTries < 0) return;
            EnumThreadWndProc callback = new EnumThreadWndProc(checkWindow);
            // EnumThreadWindows returns true only if checkWindow never stopped it, meaning no
            // dialog was found yet; the search is then queued again, for at most 10 attempts.
            if (EnumThreadWindows(GetCurrentThreadId(), callback, IntPtr.Zero))
            {
                if (++mTries < 10) mOwner.BeginInvoke(new MethodInvoker(findDialog));
            }
        }

        private bool checkWindow(IntPtr hWnd, IntPtr lp)
        {
            // Checks if <hWnd> is a dialog
            StringBuilder sb = new StringBuilder(260);
            GetClassName(hWnd, sb, sb.Capacity);
            // "#32770" is the Win32 dialog window class; returning true moves on to the next
            // window.
            if (sb.ToString() != "#32770") return true;
            // Got it
            Rectangle frmRect = new Rectangle(mOwner.Location, mOwner.Size);
            RECT dlgRect;
            GetWindowRect(hWnd, out dlgRect);
            // Keeps the dialog's size and centers it on the form, e.g. form Left 100, Width 800,
            // dialog 300 wide gives x = 100 + (800 - 300) / 2 = 350.
            MoveWindow(hWnd,
                frmRect.Left + (frmRect.Width - dlgRect.Right + dlgRect.Left) / 2,
                frmRect.Top + (frmRect.Height - dlgRect.Bottom + dlgRect.Top) / 2,
                dlgRect.Right - dlgRect.Left,
                dlgRect.Bottom - dlgRect.Top, true);
            // Returning false stops enumeration, so findDialog sees false and schedules no retry.
            return false;
        }

        public void Dispose()
        {
            mTries = -1;
        }

        /// <summary>
        /// Must match the callback signature EnumThreadWindows expects; the instance only needs to
        /// live for the synchronous call in findDialog.
        /// </summary>
        private delegate bool EnumThreadWndProc(IntPtr hWnd, IntPtr lp);
        /// <summary>
        /// Field order matches the Win32 RECT layout that GetWindowRect fills in screen
        /// coordinates.
        /// </summary>
        private struct RECT
        {
            public int Left, Top, Right, Bottom;
        }
    }
}
