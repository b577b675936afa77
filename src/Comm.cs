/*
 * Wraps one serial port for a terminal slot and turns port exceptions into status codes (-1, null
 * or character 0). Open creates and configures the port and hooks its receive event. Until Open
 * has run, the members that touch the port would hit a null port. Arriving bytes only notify the
 * registered callback with this terminal's index, and the callback owner then pulls data through
 * the read methods.
 */
using System;
using System.IO.Ports;

namespace MultiDownLoader
{
    class Comm
    {
        CommCallback callback;
        private Data pdata;
        SerialPort serial;
        /// <summary>
        /// Passed back to the callback so one handler can tell several Comm instances apart.
        /// </summary>
        int termIndex;

        public Comm(int index, Data data)
        {
            pdata = data;
            termIndex = index;
            callback = null;
        }

        public int Open(string port)
        {
            serial = new SerialPort(port);

            try
            {
                serial.Open();
                // Line settings are applied to the already-open port: 230400 baud, 8 data bits,
                // one stop bit, RTS raised.
                serial.RtsEnable = true;
                serial.StopBits = StopBits.One;
                serial.DataBits = 8;
                serial.BaudRate = 230400;
                // A threshold of 1 raises DataReceived as soon as any single byte arrives.
                serial.ReceivedBytesThreshold = 1;
                serial.DataReceived += Serial_DataReceived;
                serial.NewLine = "\n";
                // ReadLine and ReadChar give up after 2000 ms, and their wrappers report that as
                // null or character 0.
                serial.ReadTimeout = 2000;
            }
            catch (Exception err)
            {
                return -1;
            }
            return 0;
        }

        public void SetCallback(CommCallback func)
        {
            callback = func;
        }

        /// <summary>
        /// Runs on the port's event thread rather than the caller's, and reads nothing itself.
        /// </summary>
        void Serial_DataReceived(object sender, EventArgs e)
        {
            if(callback != null) callback(termIndex);
        }
        public String ReadLine()
        {
            string rxd;
            try
            {
                // Blocks until a "\n" arrives, and the newline is not included in the result.
                rxd = serial.ReadLine();
            }
            catch (Exception err)
            {
                return null;
            }
            return rxd;
        }

        public char ReadChar()
        {
            char rxd;
            try
            {
                rxd = (char)serial.ReadChar();
            }
            catch (Exception err)
            {
                return (char)0;
            }
            return rxd;
        }

        public string ReadExisting()
        {
            string rxd;
            try
            {
                rxd = serial.ReadExisting();
            }
            catch (Exception err)
            {
                return null;
            }
            return rxd;
        }

        public int Write(string s)
        {
            try
            {
                serial.Write(s);
            }
            catch (Exception err)
            {
                return -1;
            }
            return 0;
        }

        public int Write(byte[] data, int offset, int len)
        {
            try
            {
                serial.Write(data, offset, len);
            }
            catch (Exception err)
            {
                return -1;
            }
            return 0;
        }

        public int BytesToRead()
        {
            return serial.BytesToRead;
        }

        public int Stop()
        {
            if (serial.IsOpen)
            {
                serial.DiscardInBuffer();
                // Shortens the timeout so a waiting or later read returns within about 10 ms, and
                // it stays that short until Open builds a new port.
                serial.ReadTimeout = 10;
            }
            return 0;
        }

        public int Close()
        {
            if (serial.IsOpen)
            {
                try
                {
                    serial.Close();
                }
                catch (Exception err)
                {
                    return -1;
                }
            }
            return 0;
        }

        public int flush()
        {
            if (serial.IsOpen)
            {
                // Unlike Stop, this leaves the read timeout unchanged.
                serial.DiscardInBuffer();
            }
            return 0;
        }
    }
}
