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
    /// with OK or Yes, and its text kept in Boxes.
    /// </summary>
    internal class Ui
    {
        private static int nextPort = 100;

        public readonly List<string> Boxes = new List<string>();
        public string Folder;
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private static Thread uiThread;

        public static void Run(Action<Ui> test)
        {
            Ui ui = new Ui();
            Exception failure = null;
            bool ended = false;
            uiThread = new Thread(() =>
            {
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
            });
            // The person at the program: closes each message box, from outside the UI thread as
            // the modal loops there may be nested.
            Thread person = new Thread(() =>
            {
                while (!ended)
                {
                    ui.CloseBoxes();
                    Thread.Sleep(20);
                }
            }) { IsBackground = true };
            ui.Folder = Path.Combine(Path.GetTempPath(), "md-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ui.Folder);
            Directory.SetCurrentDirectory(ui.Folder);
            Environment.SetEnvironmentVariable("MD_FLASH_DIR", null);
            // The forms of the tests before are freed now, while no window draws: libgdiplus was
            // seen to abort on a double free as the finalizer thread freed a font.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            person.Start();
            bool done = uiThread.Join(TimeSpan.FromMinutes(3));
            ended = true;
            Assert.True(done, "the test did not end in 3 minutes");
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

        /// <summary>
        /// Clicks a button that opens a modal dialog and, while the dialog is up, runs 'inside' on
        /// another thread (act on the dialog through On and read it through Text); then closes the
        /// dialog, if still open, as its user does.
        /// </summary>
        public void InDialog<T>(Control form, string button, Action<T> inside) where T : Form
        {
            WhileModal(() => Get<Button>(form, button).PerformClick(), () =>
            {
                T dialog = null;
                try
                {
                    Until(() => (dialog = OpenForms().OfType<T>().FirstOrDefault(d => d.Visible)) != null, 10, typeof(T).Name);
                    inside(dialog);
                }
                finally
                {
                    if (dialog != null && dialog.Visible)
                        dialog.BeginInvoke(new Action(dialog.Close));
                }
            });
        }

        /// <summary>
        /// Opens a file dialog through 'open', on the UI thread, and chooses the file in it as its
        /// user does.
        /// </summary>
        public static void PickFile(FileDialog dialog, string path, Action open)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = (Form)Field(dialog, "form");
                if (form == null || !form.Visible)
                    return;
                timer.Stop();
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            };
            timer.Start();
            open();
            timer.Stop();
        }

        private static void WhileModal(Action open, Action work)
        {
            Exception failure = null;
            Thread helper = new Thread(() =>
            {
                try
                {
                    work();
                }
                catch (Exception err)
                {
                    failure = err;
                }
            });
            helper.Start();
            open();
            Assert.True(helper.Join(TimeSpan.FromMinutes(1)), "the work in the dialog did not end");
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Runs an action on a control's own thread.
        /// </summary>
        public static void On(Control control, Action action)
        {
            control.Invoke(action);
        }

        private static List<Form> OpenForms()
        {
            while (true)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToList();
                }
                catch (InvalidOperationException)
                {
                    // Changed while read from this thread: read again.
                }
            }
        }

        private void CloseBoxes()
        {
            foreach (Form form in OpenForms())
            {
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible || answered.Contains(form))
                    continue;
                answered.Add(form);
                lock (Boxes)
                    Boxes.Add((string)Field(form, "msgbox_text"));
                DialogResult result = (MessageBoxButtons)Field(form, "msgbox_buttons") == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.Yes;
                form.BeginInvoke(new Action(() => form.DialogResult = result));
            }
        }

        /// <summary>
        /// A control's text, read on its own thread.
        /// </summary>
        public static string Text(Control control)
        {
            return (string)control.Invoke(new Func<string>(() => control.Text));
        }

        /// <summary>
        /// Waits, pumping the UI thread when on it, until the condition holds; fails after the
        /// given seconds.
        /// </summary>
        public static void Until(Func<bool> condition, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "waited " + seconds + " s for " + what);
                if (Thread.CurrentThread == uiThread)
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

        /// <summary>
        /// Sends text to a port's module as another program would, and returns its answer.
        /// </summary>
        public static string Say(string port, string text)
        {
            Comm comm = new Comm(0, new Data());
            Assert.Equal(0, comm.Open(port));
            comm.Write(text);
            Wait(500);
            string answer = comm.ReadExisting();
            comm.Close();
            return answer;
        }

        public static T Get<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Drops files on a control as the desktop does.
        /// </summary>
        public static void Drop(Control control, params string[] files)
        {
            Raise(control, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        public static object Field(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
                type = type.BaseType;
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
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
