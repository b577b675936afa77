using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The ports and modules are shared in the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiDownLoader.Tests
{
    /// <summary>
    /// Runs a test as a person at the program would: on a UI thread of its own, in a new working
    /// folder, with ports (and so modules) of its own. Every message box that opens is closed,
    /// with OK or with Answer, and its text kept in Boxes.
    /// </summary>
    internal class Ui
    {
        private static int nextPort = 100;

        public readonly List<string> Boxes = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public string Folder;

        public static void Run(Action<Ui> test)
        {
            Ui ui = new Ui();
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => ui.CloseBoxes();
                timer.Start();
                try
                {
                    test(ui);
                }
                catch (Exception err)
                {
                    failure = err;
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Close();
                timer.Stop();
            });
            ui.Folder = Path.Combine(Path.GetTempPath(), "md-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ui.Folder);
            Directory.SetCurrentDirectory(ui.Folder);
            Environment.SetEnvironmentVariable("MD_FLASH_DIR", null);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(3)), "the test did not end in 3 minutes");
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// New port names, the only ones listed (MD_PORTS).
        /// </summary>
        public string[] Ports(int count)
        {
            string[] ports = Enumerable.Range(Interlocked.Add(ref nextPort, count) - count, count).Select(n => "COM" + n).ToArray();
            Environment.SetEnvironmentVariable("MD_PORTS", string.Join(" ", ports));
            return ports;
        }

        private void CloseBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name != "MessageBoxForm")
                    continue;
                Boxes.Add((string)Field(form, "msgbox_text"));
                form.DialogResult = (MessageBoxButtons)Field(form, "msgbox_buttons") == MessageBoxButtons.OK ? DialogResult.OK : Answer;
            }
        }

        /// <summary>
        /// Pumps the UI thread until the condition holds; fails after the given seconds.
        /// </summary>
        public static void Until(Func<bool> condition, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "waited " + seconds + " s for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            Until(() => DateTime.Now >= end, milliseconds / 1000 + 1, "time");
        }

        /// <summary>
        /// The main window as Program creates it, shown, with one terminal a port.
        /// </summary>
        public static MainForm Main(params string[] ports)
        {
            MainForm main = new MainForm();
            main.Show();
            Get<NumericUpDown>(main, "udTerminalCount").Value = Math.Max(ports.Length, 1);
            for (int i = 0; i < ports.Length; i++)
                Get<ComboBox>(main, "cbUart" + (i + 1)).SelectedItem = ports[i];
            return main;
        }

        public static Data Data(MainForm main)
        {
            return (Data)Field(main, "pdata");
        }

        /// <summary>
        /// Clicks a button and waits for the next message box; returns its text.
        /// </summary>
        public string ClickForBox(Control form, string button, int seconds)
        {
            int count = Boxes.Count;
            Get<Button>(form, button).PerformClick();
            Until(() => Boxes.Count > count, seconds, "a message box after " + button);
            return Boxes[count];
        }

        /// <summary>
        /// An image file of random bytes in the working folder; a boot image carries "SFDP" and
        /// the flash id (little-endian) at 80..87.
        /// </summary>
        public byte[] Image(string name, int size, string bootFlashId = null)
        {
            byte[] data = new byte[size];
            new Random(name.GetHashCode()).NextBytes(data);
            if (bootFlashId != null)
            {
                Array.Copy(System.Text.Encoding.ASCII.GetBytes("SFDP"), 0, data, 80, 4);
                BitConverter.GetBytes(Convert.ToUInt32(bootFlashId, 16)).CopyTo(data, 84);
            }
            File.WriteAllBytes(Path.Combine(Folder, name), data);
            return data;
        }

        public byte[] Flash(string port)
        {
            return File.ReadAllBytes(Path.Combine(Folder, port + ".flash"));
        }

        public static T Get<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Raises a control's event as the control itself does, through its On... method.
        /// </summary>
        public static void Raise(Control control, string onEvent, EventArgs args)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }
    }
}
