/*
 * Drives one serial-connected device through a flash download. Run starts a worker thread running
 * DoWork, which brings the device to its ROM prompt, reads flash identifiers, may erase, and sends
 * each selected image in YMODEM-style blocks of 1024 bytes with CRC, then may rewrite the boot
 * index and reboot. Text replies arrive through the Recieved callback registered with Comm. It
 * parses them according to the current status and signals the polling loops through status,
 * rcvBuffer and rcvDone. During a transfer the callback leaves bytes unread, and the packet code
 * reads ACK, NAK and 'C' itself with ReadChar. Stop sets shouldStop, which the wait loops check,
 * waits for the worker and sends end-of-transmission bytes before closing the port.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace MultiDownLoader
{
    class Download
    {
        /// <summary>
        /// Control bytes of the transfer protocol. LP starts a 1024-byte block and SOH a 128-byte
        /// block. C (0x43) from the receiver is taken as a start signal by the DN_START handshake
        /// and waitC, and as a resend request by waitAndRetrans.
        /// </summary>
        private const byte ESC = 0x1b;
        private const byte CAN = 0x18;
        private const byte SOH = 0x01;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte C = 0x43;
        private const byte LP = 0x02;
        private const byte SP = 0x01;

        private Data pdata;
        private Comm comm;
        /// <summary>
        /// Holds both the worker's progress and the selector Recieved uses to decide how to parse
        /// incoming text. Each wait loop therefore sets it before writing the command whose reply
        /// it expects.
        /// </summary>
        private DN_STATUS status;
        /// <summary>
        /// sendPacket sets SEND. The readers set ACK, NAK, C or TIMEOUT from the bytes they read.
        /// </summary>
        private PK_STATUS statusPacket;
        private Thread DownloadThread;
        private bool shouldStop;
        private ushort packetNum;
        private byte[] innerData;
        /// <summary>
        /// Sized for the largest block: marker byte, packet number, its complement, 1024 data bytes
        /// and 2 CRC bytes. The 128-byte SOH form uses only the first 133 bytes, and an EOT uses
        /// only the first byte.
        /// </summary>
        private byte[] packet;
        /// <summary>
        /// Length of the last packet sent, kept so waitAndRetrans resends exactly that packet (1
        /// for an EOT).
        /// </summary>
        private int packetLen;
        private FileStream fStream;
        private BinaryReader bReader;
        private byte[] fData;
        /// <summary>
        /// Bytes of the current image already sent; it advances only after makePacketAndSend
        /// returns 0.
        /// </summary>
        private int fDataOffset;
        private int totalSize;
        private bool flashWinBond;

        /// <summary>
        /// Index plus one, used only to tag log lines.
        /// </summary>
        private int idx;
        private int rcvCount;
        private string rcvBuffer;
        /// <summary>
        /// Set on the callback thread when a full line or the expected byte has arrived. The worker
        /// clears it before waiting for the next one.
        /// </summary>
        private bool rcvDone;
        /// <summary>
        /// Refreshed by every receive callback and by every ACK, NAK or 'C' read, so runDownload
        /// and SendCmdCheckDownReady can detect 30 s with no serial input at all.
        /// </summary>
        private DateTime noDataTime;


        /// <summary>
        /// If Open returns -1 the status is OPEN_ERROR and no receive callback is registered.
        /// </summary>
        public Download(int index, Data data, string port)
        {
            pdata = data;
            idx = index + 1;

            shouldStop = false;
            // 1024 data bytes plus 5 framing bytes.
            packet = new byte[1024 + 5];

            comm = new Comm(index, data);
            int ret = comm.Open(port);


            if (ret == -1)
            {
                setStatus(DN_STATUS.OPEN_ERROR);
                return;
            }
            else
            {
                setStatus(DN_STATUS.OPEN);
            }
            // Status is already OPEN here, so anything received before DoWork changes it is read
            // and discarded.
            comm.SetCallback(new CommCallback(Recieved));
        }

        /// <summary>
        /// Spins without sleeping until the thread reports IsAlive, so DoWork has started by the
        /// time Run returns.
        /// </summary>
        public void Run()
        {
            DownloadThread = new Thread(new ThreadStart(DoWork));
            DownloadThread.Start();
            while (true)
            {
                if (DownloadThread.IsAlive)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Stops Comm first, then raises shouldStop and spins until the worker exits. That exit
        /// relies on each worker loop testing shouldStop. If Run was never called there is no
        /// thread to wait for, and the EOTs are still sent before the port closes.
        /// </summary>
        public void Stop()
        {
            comm.Stop();
            shouldStop = true;
            if (DownloadThread != null)
            {
                while (true)
                {
                    if (DownloadThread.IsAlive == false)
                    {
                        break;
                    }
                }
            }
            sendEnd();
            comm.Close();
        }

        /// <summary>
        /// Logs each change. runDownload writes NO_FILE_ERROR straight to status, so that change is
        /// not logged.
        /// </summary>
        private void setStatus(DN_STATUS st)
        {
            pdata.outDebugLog(idx, "SET STATUS = " + st.ToString());
            status = st;
        }
        /// <summary>
        /// Sets CHECK_DUT so Recieved looks for the ROM prompt, then polls every 100 ms. Returns 0
        /// once the callback reports MROM_RDY and -1 after time ms. With time 5000, Enter pairs are
        /// resent at about 2.1 s and 4.2 s. Several callers ignore the result and rely on the
        /// status left behind.
        /// </summary>
        private int CheckMROM(int time)
        {
            rcvDone = false;
            rcvBuffer = "";
            setStatus(DN_STATUS.CHECK_DUT);
            comm.Write(pdata.cmdEnter);
            comm.Write(pdata.cmdEnter);
            DateTime totalTime = DateTime.Now;
            DateTime cnt = DateTime.Now;
            while (!shouldStop)
            {
                if (rcvDone)
                {
                    if (status == DN_STATUS.MROM_RDY)
                    {
                        return 0;
                    }
                    rcvDone = false;
                }
                TimeSpan ts = DateTime.Now - totalTime;
                if (ts.TotalMilliseconds > time)
                {
                    return -1;
                }

                if ((DateTime.Now - cnt).TotalMilliseconds > 2000)
                {
                    cnt = DateTime.Now;
                    comm.Write(pdata.cmdEnter);
                    comm.Write(pdata.cmdEnter);
                }
                Thread.Sleep(100);
            }
            // A stop also returns 0, so callers must check shouldStop or status rather than this
            // value.
            return 0;
        }
        /// <summary>
        /// Unlike CheckMROM it writes nothing and keeps the current status. During an erase that
        /// status is ERASING, which Recieved parses like CHECK_DUT, so the prompt after the erase
        /// still produces MROM_RDY.
        /// </summary>
        private int CheckMROMforErase(int time)
        {
            rcvDone = false;
            rcvBuffer = "";

            DateTime totalTime = DateTime.Now;
            while (!shouldStop)
            {
                if (rcvDone)
                {
                    if (status == DN_STATUS.MROM_RDY)
                    {
                        return 0;
                    }
                    rcvDone = false;
                }
                if ((DateTime.Now - totalTime).TotalMilliseconds > time)
                {
                    return -1;
                }
                Thread.Sleep(100);
            }
            return 0;
        }

        /// <summary>
        /// Tries the prompt for 2 s. If that fails it resets the device and waits for its banner,
        /// then asks again for the prompt. It ends with MROM_RDY or NO_RCV_ERROR in status, or with
        /// an intermediate status if stopped.
        /// </summary>
        private void CheckDUT()
        {
            DateTime dt;
            DateTime cnt;
            int cnt2 = 0;

            if (CheckMROM(2000) == 0)
            {   //1) Check DUT Status Phase  
                return;
            }

            // This local array shadows the packet field and holds 100 ESC bytes sent with every
            // poll below.
            byte[] packet = new byte[100];
            for (int i = 0; i < 100; i++) 
            {
                packet[i] = ESC;    //'ESC' : 0x1b
            }

            /*CASE 2 : Reset*/

            rcvDone = false;
            rcvBuffer = "";

            setStatus(DN_STATUS.RESET);
            cnt = dt = DateTime.Now;
            {
                comm.Write(pdata.cmdReset);
            }
            // Each 100 ms pass writes the 100 ESC bytes and an Enter, and every second adds 16
            // EOTs. The loop ends when Recieved reports RESET_RDY, or after 100 s with
            // NO_RCV_ERROR.
            while (!shouldStop)
            {
                if (rcvDone && status == DN_STATUS.RESET_RDY)
                {
                    break;
                }
                TimeSpan ts = DateTime.Now - dt;

                if (ts.TotalMilliseconds > 100 * 1000) // 100sec
                {
                    pdata.outDebugLog(idx, "ERROR: No reponse against reset ");
                    setStatus(DN_STATUS.NO_RCV_ERROR);
                    return;
                }

                TimeSpan ts2 = DateTime.Now - cnt;

                if (ts2.TotalMilliseconds > 1000)
                {
                    cnt = DateTime.Now;
                    sendEndNoAck();
                }
                Thread.Sleep(100);


                comm.Write(packet, 0, 100);
                {
                    comm.Write(pdata.cmdEnter);
                }
            }

            /*CASE 3 : Check MROM status*/

            rcvDone = false;
            rcvBuffer = "";

            setStatus(DN_STATUS.CHECK_DUT);
            // Same timestamp starts the retry timer of the prompt check.
            DateTime retryTime = dt = DateTime.Now;
            {
                comm.Write(pdata.cmdEnter);
                comm.Write(pdata.cmdEnter);
            }
            while (!shouldStop)
            {
                if (rcvDone)
                {
                    if (status == DN_STATUS.MROM_RDY)
                    {
                        return;
                    }
                    rcvDone = false;
                }
                if ((DateTime.Now - retryTime).TotalMilliseconds > 1000) // 1s
                {
                    // cnt2 allows four resends (0 to 3), so with no prompt the fifth one-second
                    // timeout fails, about 5 s after this phase began.
                    if (cnt2 > 3)
                    {
                        setStatus(DN_STATUS.NO_RCV_ERROR);
                        return;
                    }
                    else
                    {
                        cnt2++;
                        retryTime = DateTime.Now;
                        {
                            comm.Write(pdata.cmdEnter);
                            comm.Write(pdata.cmdEnter);
                        }
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Writes three fixed lwr commands 200 ms apart. It waits for no reply and leaves status
        /// unchanged.
        /// </summary>
        private void sendOtpLock()
        {
            comm.Write("lwr 40120000 34000000\r");
            WaitMsec(200);
            comm.Write("lwr 40103ffc 04000000\r");
            WaitMsec(200);
            comm.Write("lwr 40120000 38000000\r");
            WaitMsec(200);
        }

        /// <summary>
        /// Polls in 100 ms sleeps, so the wait can overrun msec by up to one sleep, and it ends
        /// early when shouldStop is set.
        /// </summary>
        private void WaitMsec(int msec)
        {
            DateTime dt = DateTime.Now;
            while (!shouldStop)
            {
                TimeSpan ts = DateTime.Now - dt;
                if (ts.TotalMilliseconds > msec)
                {
                    break;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Sends cmd under GET_FINFO so Recieved extracts pdata.flashInfo. It resends every second
        /// up to four times, failing with NO_RCV_ERROR about 5 s after the first write. On success
        /// it turns FINFO_DONE into MROM_RDY, which is what DoWork checks.
        /// </summary>
        private void CheckFlashInfo(string cmd)
        {
            DateTime dt;
            int cnt = 0;

            setStatus(DN_STATUS.GET_FINFO);
            rcvDone = false;
            rcvBuffer = "";
            dt = DateTime.Now;
            comm.Write(cmd);
            while (!shouldStop)
            {
                if (rcvDone)
                {
                    if (status == DN_STATUS.FINFO_DONE)
                    {
                        setStatus(DN_STATUS.MROM_RDY);
                        return;
                    }
                    rcvDone = false;
                }
                if ((DateTime.Now - dt).TotalMilliseconds > 1000) // 1sec
                {
                    if (cnt > 3)
                    {
                        pdata.outDebugLog(idx, "ERROR: No reponse against " + cmd);
                        setStatus(DN_STATUS.NO_RCV_ERROR);
                        return;
                    }
                    else
                    {
                        cnt++;
                        rcvDone = false;
                        dt = DateTime.Now;
                        comm.Write(cmd);
                    }
                }
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Same timing as CheckFlashInfo, but under GET_BRD_FINFO. It returns with BRD_FINFO_DONE
        /// or NO_SFDP_IN_RAM left in status for DoWork to act on.
        /// </summary>
        private void CheckBrdFlashInfo(string cmd)
        {
            DateTime dt;
            int cnt = 0;

            setStatus(DN_STATUS.GET_BRD_FINFO);
            rcvDone = false;
            rcvBuffer = "";
            dt = DateTime.Now;
            comm.Write(cmd);
            while (!shouldStop)
            {
                if (rcvDone)
                {
                    if (status == DN_STATUS.BRD_FINFO_DONE || status == DN_STATUS.NO_SFDP_IN_RAM)
                    {
                        return;
                    }
                    rcvDone = false;
                }
                if ((DateTime.Now - dt).TotalMilliseconds > 1000) // 1sec
                {
                    if (cnt > 3)
                    {
                        pdata.outDebugLog(idx, "ERROR: No reponse against " + cmd);
                        setStatus(DN_STATUS.NO_RCV_ERROR);
                        return;
                    }
                    else
                    {
                        cnt++;
                        rcvDone = false;
                        dt = DateTime.Now;
                        comm.Write(cmd);
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Needs two receive events. The first is a chunk ending in 'C' under DN_START; the loop
        /// then switches to DN_RDY and waits for any further chunk, which the DN_RDY case consumes
        /// before it sets rcvDone.
        /// </summary>
        private void SendCmdCheckDownReady(string cmd)
        {
            if(shouldStop)
            {
                return;
            }
            setStatus(DN_STATUS.DN_START);
            rcvDone = false;
            rcvBuffer = "";

            pdata.outDebugLog(idx, "CMD: " + cmd);
            comm.Write(cmd);
            DateTime dt = DateTime.Now;
            while (!shouldStop)
            {
                if (rcvDone)
                {
                    if (status == DN_STATUS.DN_START)
                    {
                        rcvDone = false;
                        setStatus(DN_STATUS.DN_RDY);
                    }
                    else if (status == DN_STATUS.DN_RDY)
                    {
                        return;
                    }
                }

                // runDownload resets noDataTime once before its attempts, and only received data
                // refreshes it, so this limit spans every attempt of one image.
                TimeSpan ts = DateTime.Now - noDataTime;
                if (ts.TotalMilliseconds > 30 * 1000) // no data received for 30 seconds (serial port problem)
                {
                    pdata.outDebugLog(idx, "ERROR: No data recieved at all!");
                    setStatus(DN_STATUS.NO_RCV_ERROR);
                    return;
                }
                if ((DateTime.Now - dt).TotalMilliseconds > 100000) // 100sec
                {
                    pdata.outDebugLog(idx, "ERROR: No reponse against " + cmd);
                    setStatus(DN_STATUS.NO_RCV_ERROR);
                    return;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Makes up to five attempts to send one image. Each attempt brings back the prompt,
        /// performs the load command handshake and runs DownloadImage. On success status becomes
        /// end; otherwise it is the last attempt's failure.
        /// </summary>
        private void runDownload(string cmd, string fName, DN_STATUS dn, DN_STATUS end)
        {
            noDataTime = DateTime.Now;
            if (!File.Exists(fName))
            {
                status = DN_STATUS.NO_FILE_ERROR;
                return;
            }

            for (int i = 0; i < 5; i++)
            {
                TimeSpan ts = DateTime.Now - noDataTime;
                if (ts.TotalMilliseconds > 30 * 1000) // no data received for 30 seconds (serial port problem)
                {
                    pdata.outDebugLog(idx, "ERROR: No data recieved at all!");
                    setStatus(DN_STATUS.NO_RCV_ERROR);
                    return;
                }
                // Its result is ignored; SendCmdCheckDownReady sets DN_START anyway and decides by
                // itself whether the device answered.
                CheckMROM(5000);

                SendCmdCheckDownReady(cmd);

                // Status values from NO_RCV_ERROR on count as failures, so after a failed
                // handshake an EOT ends any half-open transfer before the next of five attempts.
                if (status >= DN_STATUS.NO_RCV_ERROR)
                {
                    packet[0] = EOT;
                    comm.Write(packet, 0, 1);
                    continue;
                }
                // Switching to a *_DN status makes Recieved stop reading, so ACK, NAK and 'C' stay
                // in the port for ReadChar.
                setStatus(dn);
                if(DownloadImage(fName) != 0)
                {
                    pdata.outDebugLog(idx, "Fail writing " + fName + " to 0x0.");
                    packet[0] = EOT;
                    comm.Write(packet, 0, 1);
                    // A failed transfer is an error, unless DownloadImage set a more exact one. The
                    // next attempt starts from a new status, so only the last failure ends the run.
                    if (status < DN_STATUS.NO_RCV_ERROR)
                    {
                        setStatus(DN_STATUS.DN_ERROR);
                    }
                    continue;
                }
                setStatus(end);
                // A 1 s pause after a successful image before the next command is written.
                WaitMsec(1000);
                break;
            }
        }

        /// <summary>
        /// Reads the first 96 bytes of the boot file and formats bytes 84 to 87 as lowercase hex,
        /// highest index first. For bytes 0x11, 0x22, 0x33, 0x44 at 84 to 87 the string is
        /// "44332211". Returns whether that equals the flash id read from the device.
        /// </summary>
        bool checkFileFlashInfo(string filePath)
        {
            fStream = File.OpenRead(filePath);
            bReader = new BinaryReader(fStream);
            fData = new byte[96];
            fData = bReader.ReadBytes(96);
            bReader.Close();
            fStream.Close();

            pdata.fileSDFPinfo = string.Format("{0:x2}", fData[87])
                                + string.Format("{0:x2}", fData[86])
                                + string.Format("{0:x2}", fData[85])
                                + string.Format("{0:x2}", fData[84]);

            if (pdata.fileSDFPinfo != pdata.flashInfo)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Every stage after CheckDUT runs only while status is below NO_RCV_ERROR, so the first
        /// failure skips all later stages and status keeps that failure as the run's result.
        /// </summary>
        private void DoWork()
        {
            // Seeded with different values, so a lookup that never fills its field makes the later
            // equality checks see a mismatch.
            pdata.flashInfo = "00";
            pdata.brdFlashInfo = "FF";
            rcvCount = 0;
            int cnt = 0;
            // A single EOT is sent before anything else, without waiting for a reply.
            packet[0] = EOT;
            comm.Write(packet, 0, 1);
            CheckDUT();
            if (status != DN_STATUS.MROM_RDY)
            {
                return;
            }

            sendOtpLock();

            // Up to three lookups, with a prompt check between failed ones.
            for (int r = 0; r < 3; r++)
            {
                CheckFlashInfo(pdata.cmdFlashInfo);
                if (status == DN_STATUS.MROM_RDY)
                {
                    break;
                }
                CheckMROM(5000);
            }

            // With a boot image selected, the id stored in that file must match the device's
            // flashInfo.
            if (pdata.downBOOT)
            {
                if(!checkFileFlashInfo(pdata.fullPathBOOT1))
                {
                    setStatus(DN_STATUS.MISMATCH_ID_BL);
                }
            }

            if (status < DN_STATUS.NO_RCV_ERROR)
            {
                for (int r2 = 0; r2 < 3; r2++)
                {
                    CheckBrdFlashInfo(pdata.cmdBrdFlashInfo);
                    if (status == DN_STATUS.BRD_FINFO_DONE || status == DN_STATUS.NO_SFDP_IN_RAM)
                    {
                        break;
                    }
                    CheckMROM(5000);
                }

                // Without a boot image, the board must report the SFDP data, and its id must match
                // the device's flashInfo.
                if(!pdata.downBOOT)
                {
                    if (status == DN_STATUS.NO_SFDP_IN_RAM)
                    {
                        setStatus(DN_STATUS.NO_SFDP);
                    } 
                    else if (pdata.flashInfo != pdata.brdFlashInfo)
                    {
                        setStatus(DN_STATUS.MISMATCH_ID_RAM);
                    }
                }
            }

            if (pdata.eraseAll && status < DN_STATUS.NO_RCV_ERROR)
            {
                // When the ids differ and a boot image is selected, the boot image is written
                // before the erase. The next block writes it again afterwards.
                if (pdata.flashInfo != pdata.brdFlashInfo && pdata.downBOOT)
                {
                    runDownload(pdata.cmdloady + "0  1000" + pdata.cmdEnter, pdata.fullPathBOOT1, DN_STATUS.BOOT_DN, DN_STATUS.BOOT_DONE);
                }
                if (status < DN_STATUS.NO_RCV_ERROR)
                {
                    sendErase();
                }
            }
            if (pdata.downBOOT && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + "0  1000" + pdata.cmdEnter, pdata.fullPathBOOT1, DN_STATUS.BOOT_DN, DN_STATUS.BOOT_DONE);
            }
            if (pdata.downRTOS1 && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + pdata.addrRTOS1 + " 1000" + pdata.cmdEnter, pdata.fullPathRTOS1, DN_STATUS.RTOS1_DN, DN_STATUS.RTOS1_DONE);
                // cnt counts the non-boot images attempted; boot index and reboot steps need at
                // least one.
                cnt++;
            }
            if (pdata.downSLIB1 && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + pdata.addrSLIB1 + " 1000" + pdata.cmdEnter, pdata.fullPathSLIB1, DN_STATUS.SLIB1_DN, DN_STATUS.SLIB1_DONE);
                cnt++;
            }
            if (pdata.downRTOS2 && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + pdata.addrRTOS2 + pdata.cmdEnter, pdata.fullPathRTOS2, DN_STATUS.RTOS2_DN, DN_STATUS.RTOS2_DONE);
                cnt++;
            }
            if (pdata.downSLIB2 && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + pdata.addrSLIB2 + pdata.cmdEnter, pdata.fullPathSLIB2, DN_STATUS.SLIB2_DN, DN_STATUS.SLIB2_DONE);
                cnt++;
            }
            if (pdata.moduleType == MODULE_TYPE.DA16600 && pdata.downBLE && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + pdata.addrBLE + " 1000 bin" + pdata.cmdEnter, pdata.fullPathBLE, DN_STATUS.BLE_DN, DN_STATUS.BLE_DONE);
                cnt++;
            }
            if (pdata.downDATA1 && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + pdata.addrDATA1 + " 1000 bin" + pdata.cmdEnter, pdata.fullPathDATA1, DN_STATUS.DATA1_DN, DN_STATUS.DATA1_DONE);
                cnt++;
            }
            if (pdata.downDATA2 && status < DN_STATUS.NO_RCV_ERROR)
            {
                runDownload(pdata.cmdloady + pdata.addrDATA2 + " 1000 bin" + pdata.cmdEnter, pdata.fullPathDATA2, DN_STATUS.DATA2_DN, DN_STATUS.DATA2_DONE);
                cnt++;
            }
            // After a failure or stop, EOTs end any transfer the device may still be expecting.
            if (status >= DN_STATUS.NO_RCV_ERROR || shouldStop)
            {
                sendEnd();
            }
            if (cnt > 0 && status < DN_STATUS.NO_RCV_ERROR && !shouldStop)
            {

                // Each step first brings back the prompt. Its result is not checked, and the
                // command is written regardless.
                if (pdata.changeBootIndex)
                {
                    setStatus(DN_STATUS.CHG_INDEX);
                    CheckMROM(5000);
                    sendBootIndex();
                }
                if (pdata.reboot)
                {
                    setStatus(DN_STATUS.REBOOT);
                    CheckMROM(5000);
                    sendReboot();
                    WaitMsec(2000);
                }
            }
            if (status < DN_STATUS.NO_RCV_ERROR)
            {
                setStatus(DN_STATUS.ALL_DONE);
            }
        }

        /// <summary>
        /// Lowercases ASCII A to Z and keeps the low byte of every other char. For example,
        /// "Boot.BIN" gives the bytes of "boot.bin".
        /// </summary>
        private byte[] chartoByteArray(char[] input)
        {
            byte[] packet;
            packet = new byte[input.Length];
            for (int i = 0; i < packet.Length; i++)
            {
                if (input[i] >= 'A' && input[i] <= 'Z')
                {
                    packet[i] = (byte)(input[i] + ('a' - 'A'));
                }
                else
                {
                    packet[i] = (byte)(input[i]);
                }
            }
            return packet;
        }

        /// <summary>
        /// Setting SEND clears any earlier ACK, so waitAndRetrans waits for a reply to this packet
        /// instead of returning at once.
        /// </summary>
        private void sendPacket(byte[] packet, int len)
        {
            statusPacket = PK_STATUS.SEND;
            comm.Write(packet, 0, len);
        }
        /// <summary>
        /// Reads replies one char at a time. ACK ends the wait with 0; NAK or 'C' resends the
        /// packet from packet and packetLen. The seventh NAK or 'C' gives TIMEOUT and -1. A stop
        /// returns 0.
        /// </summary>
        private int waitAndRetrans()
        {
            char ch;
            int retryCount = 0;
            DateTime dt = DateTime.Now;
            while (!shouldStop)
            {
                if (statusPacket == PK_STATUS.ACK)
                {
                    break;
                }
                ch = comm.ReadChar();
                if (ch == ACK)
                {
                    noDataTime = DateTime.Now;
                    statusPacket = PK_STATUS.ACK;
                }
                else if (ch == NAK)
                {
                    noDataTime = DateTime.Now;
                    statusPacket = PK_STATUS.NAK;
                    pdata.outDebugLog(idx, statusPacket.ToString());
                }
                else if (ch == C)
                {
                    noDataTime = DateTime.Now;
                    statusPacket = PK_STATUS.C;
                    pdata.outDebugLog(idx, statusPacket.ToString());
                }
                if (statusPacket == PK_STATUS.NAK || statusPacket == PK_STATUS.C)
                {
                    if (retryCount > 5)
                    {
                        statusPacket = PK_STATUS.TIMEOUT;
                        pdata.outDebugLog(idx, statusPacket.ToString() + " Last Data : " + ch);
                        return -1;
                    }
                    retryCount++;
                    pdata.outDebugLog(idx, "ReSend packet[0] = " + packet[0].ToString() + " packet number = " + packetNum.ToString());
                    sendPacket(packet, packetLen);
                }
                // Elapsed time is truncated to whole seconds. With waitTimeNoResponse 10 the wait
                // fails only once 11 s have passed.
                if (((int)(DateTime.Now - dt).TotalMilliseconds) / 1000 > pdata.waitTimeNoResponse)
                {
                    statusPacket = PK_STATUS.TIMEOUT;
                    pdata.outDebugLog(idx, statusPacket.ToString() + " Last Data : " + ch);
                    return -1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Waits for a 'C' read directly from the port, polling every 100 ms, with the same
        /// whole-second timeout as waitAndRetrans. Nothing is resent.
        /// </summary>
        private int waitC()
        {
            char ch;
            DateTime dt = DateTime.Now;
            rcvBuffer = "";
            rcvDone = false;
            while (!shouldStop)
            {
                if (statusPacket == PK_STATUS.C)
                {
                    break;
                }
                ch = comm.ReadChar();
                if (ch == C)
                {
                    noDataTime = DateTime.Now;
                    statusPacket = PK_STATUS.C;
                    break;
                }
                else if (((int)(DateTime.Now - dt).TotalMilliseconds) / 1000 > pdata.waitTimeNoResponse)
                {
                    statusPacket = PK_STATUS.TIMEOUT;
                    pdata.outDebugLog(idx, statusPacket.ToString() + " Last Data : " + ch);
                    return -1;
                }
                Thread.Sleep(100);
            }
            return 0;
        }
        /// <summary>
        /// Resets statusPacket to NONE, so only an ACK read after this call counts. Every other
        /// char is logged, and nothing is resent.
        /// </summary>
        private int waitACK()
        {
            char ch;
            DateTime dt = DateTime.Now;
            rcvBuffer = "";
            rcvDone = false;
            statusPacket = PK_STATUS.NONE;
            while (!shouldStop)
            {
                if (statusPacket == PK_STATUS.ACK)
                {
                    break;
                }
                ch = comm.ReadChar();
                if (ch == ACK)
                {
                    noDataTime = DateTime.Now;
                    statusPacket = PK_STATUS.ACK;
                    break;
                }
                {
                    pdata.outDebugLog(idx, statusPacket.ToString() + " Data : " + ch);
                }
                if (((int)(DateTime.Now - dt).TotalMilliseconds) / 1000 > pdata.waitTimeNoResponse)
                {
                    statusPacket = PK_STATUS.TIMEOUT;
                    return -1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds block 0: the lowercased file name, a zero byte, then the size in decimal. For
        /// "a.bin" of 2500 bytes, innerData starts with "a.bin", 0, "2500", and the rest stays zero
        /// because DownloadImage has just allocated innerData. The packet number is 0 and its
        /// complement 0xFF.
        /// </summary>
        private int makeInitPacket(string name, int size)
        {
            if (name.Length > 1024)
            {
                return -1;
            }
            ushort crc;
            int datasz = 1024;
            packet[0] = LP;
            packetNum = 0;
            Buffer.BlockCopy(chartoByteArray(name.ToCharArray()), 0, innerData, 0, name.Length);
            Buffer.BlockCopy(chartoByteArray(size.ToString().ToCharArray()), 0, innerData, name.Length + 1, size.ToString().ToCharArray().Length);
            Buffer.BlockCopy(innerData, 0, packet, 3, datasz);
            crc = CRC16(innerData, datasz);
            packet[1] = (byte)packetNum;
            packet[2] = (byte)(0xff - packetNum);
            packet[packet.Length - 2] = (byte)(crc >> 8);
            packet[packet.Length - 1] = (byte)crc;
            // The full 1029-byte packet, since block 0 always carries 1024 data bytes.
            packetLen = packet.Length;
            sendPacket(packet, packetLen);

            if (waitAndRetrans() != 0)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sends EOT twice, each time waiting through waitAndRetrans, so a NAK causes the EOT to be
        /// resent. Only the second exchange decides the result.
        /// </summary>
        private int sendEnd()
        {
            packet[0] = EOT;
            packetLen = 1;
            sendPacket(packet, 1);
            waitAndRetrans();
            packet[0] = EOT;
            packetLen = 1;
            sendPacket(packet, 1);
            return waitAndRetrans();
        }
        /// <summary>
        /// Sends 16 single EOT bytes and reads nothing back, so it cannot block the reset loop.
        /// </summary>
        private void sendEndNoAck()
        {
            packet[0] = EOT;
            packetLen = 1;
            for (int i = 0; i < 16; i++)
            {
                sendPacket(packet, 1);
            }
        }
        private void sendErase()
        {
            setStatus(DN_STATUS.ERASING);
            comm.Write("sflash erase " + pdata.eraseStart + " " + pdata.eraseSize + "\r");
            // An erase can take up to 300 seconds. With no prompt by then the run fails, so no
            // image is written to flash that was not erased.
            if (CheckMROMforErase(300000) != 0)
            {
                setStatus(DN_STATUS.NO_RCV_ERROR);
            }
        }
        /// <summary>
        /// Erases at addrBootIndex, waits for the prompt, then writes one of the fixed byte
        /// strings. BootIndex "0" picks the first group and any other value the second. Within a
        /// group the string depends on osType and, for FREERTOS with a BootIndex other than "0", on
        /// flashType.
        /// </summary>
        private void sendBootIndex()
        {
            comm.Write("sflash erase " + pdata.addrBootIndex + " 1\r");
            CheckMROM(5000);

            if (pdata.BootIndex == "0")
            {
                if (pdata.osType == OS_TYPE.FREERTOS)
                {
                    comm.Write("sflash write " + pdata.addrBootIndex + " C AF BE AD DE 00 00 00 00 00 30 02 00" + "\r");
                }
                else
                {
                    comm.Write("sflash write " + pdata.addrBootIndex + " 14 44 41 31 36 32 30 30 5f 49 4d 41 47 45 5f 5a 45 52 4f 0 0" + "\r");
                }
            }
            else
            {
                if (pdata.osType == OS_TYPE.FREERTOS)
                {
                    // gd/mxic
                    if (pdata.flashType == FLASH_TYPE.F4M)
                    {
                        comm.Write("sflash write " + pdata.addrBootIndex + " C AF BE AD DE 01 00 00 00 00 20 1E 00" + "\r");
                    }
                    // winbond
                    else
                    {
                        comm.Write("sflash write " + pdata.addrBootIndex + " C AF BE AD DE 01 00 00 00 00 B0 10 00" + "\r");
                    }
                }
                else
                {
                    comm.Write("sflash write " + pdata.addrBootIndex + " 13 44 41 31 36 32 30 30 5f 49 4d 41 47 45 5f 4f 4e 45 0 0" + "\r");
                }
            }
        }
        private void sendReboot()
        {
            comm.Write(pdata.cmdReboot);
        }
        /// <summary>
        /// Sends one block and waits for its ACK through waitAndRetrans.
        /// </summary>
        private int makePacketAndSend(int size)
        {
            ushort crc;
            // A size of 0 sends a 128-byte SOH block built from innerData as it stands, and sets
            // the packet number to 0.
            if (size == 0)//end packet
            {
                packet[0] = SOH;
                Buffer.BlockCopy(innerData, 0, packet, 3, 128);
                crc = CRC16(innerData, 128);
                packet[128 + 3] = (byte)(crc >> 8); //128 + (SOH + packetnum + packetnum + datasize) = crc16 top
                packet[128 + 4] = (byte)crc;
                packetNum = 0;
                packetLen = 128 + 5;
            }
            else
            {
                // Only size bytes are copied from the file at fDataOffset, but a full 1024-byte
                // block is always sent.
                Buffer.BlockCopy(fData, fDataOffset, innerData, 0, size);
                packet[0] = LP;
                Buffer.BlockCopy(innerData, 0, packet, 3, 1024);
                crc = CRC16(innerData, 1024);
                packet[1024 + 3] = (byte)(crc >> 8);
                packet[1024 + 4] = (byte)crc;
                packetLen = 1024 + 5;
            }
            // The number and its complement are truncated to one byte. Packet 3 gives 3 and 252;
            // packet 256 gives 0 and 0xFF.
            packet[1] = (byte)packetNum;
            packet[2] = (byte)(0xff - packetNum);
            sendPacket(packet, packetLen);
            return waitAndRetrans();
        }

        /// <summary>
        /// Loads the whole file into fData, sends block 0, then numbered data blocks from 1, then
        /// the EOT pair. Any failed exchange returns -1; a missing file also sets NO_FILE_ERROR.
        /// </summary>
        private int DownloadImage(string fullPath)
        {
            innerData = new byte[1024];
            if (!File.Exists(fullPath))
            {
                setStatus(DN_STATUS.NO_FILE_ERROR);
                return -1;
            }
            fStream = File.OpenRead(fullPath);
            bReader = new BinaryReader(fStream);
            fData = new byte[fStream.Length];
            totalSize = (int)fStream.Length;
            fData = bReader.ReadBytes((int)fStream.Length);
            bReader.Close();
            fStream.Close();
            fDataOffset = 0;
            if (makeInitPacket(Path.GetFileName(fullPath), totalSize) != 0)
            {
                return -1;
            }
            packetNum++;
            for (; ; )
            {
                if (shouldStop)
                {
                    break;
                }
                // A block is sent as full only while more than 1024 bytes follow it; the
                // remainder, up to 1024 bytes, goes as the last block. For 2500 bytes: 1024 at
                // offset 0, 1024 at offset 1024, then 452 at offset 2048. For exactly 2048 the
                // second block is already the last.
                if (fDataOffset + 1024 < totalSize)
                {
                    if (makePacketAndSend(1024) != 0)
                    {
                        return -1;
                    }
                    fDataOffset += 1024;
                    packetNum++;
                }
                else
                {
                    int lastDataSize = totalSize - fDataOffset;
                    if (makePacketAndSend(lastDataSize) != 0)
                    {
                        pdata.outDebugLog(idx, "Last packet send error!");
                        return -1;
                    }
                    fDataOffset += lastDataSize;
                    packetNum++;
                    if (fDataOffset == totalSize)
                    {
                        break;
                    }
                }
            }
            int r = sendEnd();
            if (r != 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Runs on Comm's callback. It refreshes noDataTime and parses according to status; the
        /// worker loops only read rcvDone, rcvBuffer and status.
        /// </summary>
        private void Recieved(int index)
        {
            rcvCount++;
            string rcv = "";
            noDataTime = DateTime.Now;
            switch (status)
            {
                case DN_STATUS.OPEN:
                    rcv = comm.ReadExisting();
                    break;
                case DN_STATUS.CHECK_DUT:
                case DN_STATUS.ERASING:
                    rcv = comm.ReadExisting();
                    rcvBuffer += rcv;
                    pdata.outDebugLog(idx, rcv);
                    // Line-based: nothing is decided until a CR arrives. Any complete line sets
                    // rcvDone, but only the prompt text sets MROM_RDY. Otherwise the buffer is
                    // trimmed to start at the last CR, so a partial line is joined with the next
                    // chunk.
                    if (rcvBuffer.Contains("\r"))
                    {
                        if (rcvBuffer.Contains(pdata.statusMROM))
                        {
                            pdata.outDebugLog(idx, "Received : MROM status");
                            setStatus(DN_STATUS.MROM_RDY);
                            rcvDone = true;
                        }
                        else
                        {
                            rcvBuffer = rcvBuffer.Remove(0, rcvBuffer.LastIndexOf("\r"));
                            rcvDone = true;
                        }
                    }
                    break;
                case DN_STATUS.RESET:
                    rcv = comm.ReadExisting();
                    rcvBuffer += rcv;
                    pdata.outDebugLog(idx, rcv);
                    if (rcvBuffer.Contains("\r"))
                    {
                        // Accepts either the fixed banner or the ROM prompt as the end of the
                        // reset.
                        if (rcvBuffer.Contains("ELVATRO   FC9K MaskROM BootLoader") || rcvBuffer.Contains(pdata.statusMROM))
                        {
                            pdata.outDebugLog(idx, "Received : RESET status");
                            setStatus(DN_STATUS.RESET_RDY);
                            rcvDone = true;
                        }
                        else
                        {
                            rcvBuffer = rcvBuffer.Remove(0, rcvBuffer.LastIndexOf("\r"));
                            rcvDone = true;
                        }
                    }
                    break;
                case DN_STATUS.GET_FINFO:

                    rcv = comm.ReadExisting();
                    rcvBuffer += rcv;
                    if (rcvBuffer.Contains("\r"))
                    {
                        string[] tok = { ":", "\r", "\n" };
                        pdata.outDebugLog(idx, "Received : DN_STATUS.SINFO1 (" + rcv +")");


                        // Splits only the latest chunk, so the id name and its value must arrive
                        // together. If statusFlashInfo were "X", the text "X:1234\r\n" gives
                        // tokens "X" and "1234", and flashInfo becomes "1234".
                        string[] tok_array = rcv.Split(tok, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < tok_array.Length-1; i++)
                        {
                            if (tok_array[i] == pdata.statusFlashInfo)
                            {
                                pdata.flashInfo = tok_array[i + 1];
                                setStatus(DN_STATUS.FINFO_DONE);
                                rcvDone = true;
                                return;
                            }
                        }
                        rcvBuffer = rcvBuffer.Remove(0, rcvBuffer.LastIndexOf("\r"));
                    }
                    break;
                case DN_STATUS.GET_BRD_FINFO:
                    rcv = comm.ReadExisting();
                    rcvBuffer += rcv;
                    if (rcvBuffer.Contains("\r"))
                    {
                        string[] tok = { ":", "\r", "\n", " " };
                        pdata.outDebugLog(idx, "Received : DN_STATUS.GET_BRD_FINFO (" + rcv + ")");

                        string[] tok_array = rcv.Split(tok, StringSplitOptions.RemoveEmptyEntries);
                        // A chunk with fewer than 12 tokens is ignored without setting rcvDone;
                        // CheckBrdFlashInfo's resend then asks again.
                        if (tok_array.Length < 12)
                        {
                            return;
                        }

                        // Tokens 4 to 7, highest index first and lowercased, must equal the
                        // signature. Tokens 8 to 11 are joined the same way as the board id. With
                        // tokens 8 to 11 "aa", "bb", "cc", "dd", brdFlashInfo is "ddccbbaa".
                        if (tok_array.Length > 7 && tok_array[7].ToLower()
                                + tok_array[6].ToLower()
                                + tok_array[5].ToLower()
                                + tok_array[4].ToLower() != "50444653") // 50444653 = "SFDP" signature
                        {
                            setStatus(DN_STATUS.NO_SFDP_IN_RAM);
                            rcvDone = true;
                            break;
                        }

                        if (tok_array.Length > 11)
                        {
                            pdata.brdFlashInfo = tok_array[11].ToLower()
                                + tok_array[10].ToLower()
                                + tok_array[9].ToLower()
                                + tok_array[8].ToLower();

                            setStatus(DN_STATUS.BRD_FINFO_DONE);
                            rcvDone = true;
                            break;
                        }
                        rcvBuffer = rcvBuffer.Remove(0, rcvBuffer.LastIndexOf("\r"));
                    }
                    break;
                case DN_STATUS.DN_START:
                    // The handshake is complete when the last byte of this chunk is 'C'.
                    byte[] rcvp = System.Text.Encoding.UTF8.GetBytes(comm.ReadExisting());

                    if (rcvp[rcvp.Length - 1] == C)
                    {
                        rcvDone = true;
                    }
                    break;
                case DN_STATUS.DN_RDY:
                    comm.ReadExisting();
                    rcvDone = true;
                    break;
                // During a transfer nothing is read here, leaving ACK, NAK and 'C' for ReadChar in
                // waitAndRetrans.
                case DN_STATUS.BOOT_DN:
                case DN_STATUS.RTOS1_DN:
                case DN_STATUS.RTOS2_DN:
                case DN_STATUS.SLIB1_DN:
                case DN_STATUS.SLIB2_DN:
                case DN_STATUS.BLE_DN:
                case DN_STATUS.DATA1_DN:
                case DN_STATUS.DATA2_DN:
                    break;
                default:
                    rcv = comm.ReadExisting();
                    pdata.outDebugLog(idx, rcv);
                    break;
            }
        }
        /// <summary>
        /// Starts at 0, feeds size data bytes, then two zero bytes, and keeps the low 16 bits. Both
        /// senders call it over exactly the data bytes placed after the 3 header bytes.
        /// </summary>
        private ushort CRC16(byte[] data, int size)
        {
            uint crcIn = 0x0000;
            for (int i = 0; i < size; i++)
            {
                crcIn = UpdateCRC16((ushort)crcIn, data[i]);
            }
            crcIn = UpdateCRC16((ushort)crcIn, 0x00);
            crcIn = UpdateCRC16((ushort)crcIn, 0x00);
            return ((ushort)(crcIn & 0xFFFF));
        }
        /// <summary>
        /// tmp carries a marker bit at 0x100, so the loop runs exactly 8 times, shifting the data
        /// bits into crc from the top bit down. Whenever the bit shifted out of the 16-bit value is
        /// set, 0x1021 is XORed in. Bits above 16 are discarded by the final mask.
        /// </summary>
        private ushort UpdateCRC16(ushort crcIn, byte data)
        {
            uint crc = crcIn;
            uint tmp = data | 0x100u;
            do
            {
                crc <<= 1;
                tmp <<= 1;
                if ((tmp & 0x100) != 0)
                {
                    crc += 1;
                }
                if ((crc & 0x10000) != 0)
                {
                    crc ^= 0x1021;
                }
            } while ((tmp & 0x10000) == 0);
            return ((ushort)(crc & 0xFFFF));
        }
        /// <summary>
        /// Progress of the current image; it is reset to 0 each time DownloadImage starts an image.
        /// </summary>
        public int getSentByte()
        {
            return fDataOffset;
        }
        public int getTotalByte()
        {
            return totalSize;
        }
        public DN_STATUS getStatus()
        {
            return status;
        }
        public PK_STATUS getStatusPacket()
        {
            return statusPacket;
        }
    }
}
