// Stand-in for System.IO.Ports.SerialPort, compiled into the program off Windows only (see
// README). Mono's own SerialPort cannot open a pseudo-terminal and never raises DataReceived, and
// no module is attached to these machines: each port named in the setting MD_PORTS has one
// simulated module behind it (stubs/Module.cs). Only the members that the program calls are here.
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort
    {
        private static readonly Dictionary<string, SerialPort> openPorts = new Dictionary<string, SerialPort>();

        private readonly string portName;
        private readonly StringBuilder inBuffer = new StringBuilder();
        private readonly AutoResetEvent arrived = new AutoResetEvent(false);
        private Module module;
        private bool isOpen;

        public event EventHandler DataReceived;

        public bool RtsEnable { get; set; }
        public StopBits StopBits { get; set; }
        public int DataBits { get; set; }
        public int BaudRate { get; set; }
        public int ReceivedBytesThreshold { get; set; }
        public string NewLine { get; set; }
        public int ReadTimeout { get; set; }

        public SerialPort(string portName)
        {
            this.portName = portName;
            this.ReceivedBytesThreshold = 1;
            this.NewLine = "\n";
            this.ReadTimeout = -1;
        }

        /// <summary>
        /// The names in MD_PORTS, separated by spaces.
        /// </summary>
        public static string[] GetPortNames()
        {
            string ports = Environment.GetEnvironmentVariable("MD_PORTS") ?? "COM1 COM2 COM3 COM4";
            return ports.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public int BytesToRead
        {
            get { lock (inBuffer) return inBuffer.Length; }
        }

        public void Open()
        {
            if (Array.IndexOf(GetPortNames(), portName) < 0)
                throw new IOException("The port '" + portName + "' does not exist.");
            lock (openPorts)
            {
                // A COM port has one opener at a time.
                if (openPorts.ContainsKey(portName))
                    throw new UnauthorizedAccessException("Access to the port '" + portName + "' is denied.");
                openPorts[portName] = this;
            }
            isOpen = true;
            module = Module.Get(portName);
            module.Attach(this);
            new Thread(RaiseDataReceived) { IsBackground = true }.Start();
        }

        public void Close()
        {
            if (!isOpen)
                return;
            isOpen = false;
            module.Detach(this);
            lock (openPorts)
                openPorts.Remove(portName);
            arrived.Set();
        }

        public void Write(string text)
        {
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                bytes[i] = (byte)text[i];
            Write(bytes, 0, bytes.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!isOpen)
                throw new InvalidOperationException("The port is closed.");
            if (offset < 0 || count < 0 || buffer.Length - offset < count)
                throw new ArgumentException("Offset and count do not fit the array.");
            byte[] bytes = new byte[count];
            Buffer.BlockCopy(buffer, offset, bytes, 0, count);
            module.Input(bytes);
        }

        /// <summary>
        /// Called by the module with what it sends; the bytes wait in the input buffer.
        /// </summary>
        internal void Receive(string chunk)
        {
            lock (inBuffer)
            {
                inBuffer.Append(chunk);
                Monitor.PulseAll(inBuffer);
            }
            arrived.Set();
        }

        /// <summary>
        /// One thread a port raises DataReceived, one call at a time, and never on an empty buffer.
        /// </summary>
        private void RaiseDataReceived()
        {
            while (arrived.WaitOne() && isOpen)
            {
                EventHandler handler = DataReceived;
                int count = BytesToRead;
                if (handler != null && count > 0 && count >= ReceivedBytesThreshold)
                    handler(this, EventArgs.Empty);
            }
        }

        public string ReadExisting()
        {
            lock (inBuffer)
            {
                string text = inBuffer.ToString();
                inBuffer.Clear();
                return text;
            }
        }

        public int ReadChar()
        {
            lock (inBuffer)
            {
                WaitFor(() => inBuffer.Length > 0);
                char ch = inBuffer[0];
                inBuffer.Remove(0, 1);
                return ch;
            }
        }

        public string ReadLine()
        {
            lock (inBuffer)
            {
                WaitFor(() => inBuffer.ToString().Contains(NewLine));
                string text = inBuffer.ToString();
                int end = text.IndexOf(NewLine);
                inBuffer.Remove(0, end + NewLine.Length);
                return text.Substring(0, end);
            }
        }

        /// <summary>
        /// Waits, holding the buffer's lock, up to ReadTimeout for the condition.
        /// </summary>
        private void WaitFor(Func<bool> ready)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ReadTimeout);
            while (!ready())
            {
                int left = (int)(end - DateTime.Now).TotalMilliseconds;
                if (ReadTimeout >= 0 && left <= 0)
                    throw new TimeoutException("The operation has timed out.");
                Monitor.Wait(inBuffer, ReadTimeout < 0 ? Timeout.Infinite : left);
            }
        }

        public void DiscardInBuffer()
        {
            lock (inBuffer)
                inBuffer.Clear();
        }
    }
}
