using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MultiDownLoader.Tests
{
    public class ConsoleTests
    {
        /// <summary>
        /// A console as the main window's Console button opens it, on the port if one is given.
        /// </summary>
        private static ConsolForm Console(Ui ui, bool open)
        {
            string port = ui.Ports(1)[0];
            MainForm main = Ui.Main(port);
            Ui.Get<Button>(main, "bConsole").PerformClick();
            ConsolForm console = Application.OpenForms.OfType<ConsolForm>().Single();
            if (open)
            {
                Ui.Get<ComboBox>(console, "cbUart").SelectedItem = port;
                Ui.Get<Button>(console, "bOpen").PerformClick();
                Assert.Equal("Close", Ui.Get<Button>(console, "bOpen").Text);
            }
            return console;
        }

        private static void Type(ConsolForm console, string command)
        {
            Ui.Get<TextBox>(console, "tbInputCmd").Text = command;
            Ui.Raise(Ui.Get<TextBox>(console, "tbInputCmd"), "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        private static string[] History(ConsolForm console)
        {
            return Ui.Get<ListBox>(console, "lbCommand").Items.Cast<string>().ToArray();
        }

        private static string Output(ConsolForm console, int prompts)
        {
            TextBox output = Ui.Get<TextBox>(console, "tbConsolOut");
            Ui.Until(() => Regex.Matches(output.Text, @"\[MROM\] # ").Count >= prompts, 10, prompts + " prompts");
            Ui.Wait(300);
            return output.Text;
        }

        [Fact]
        public void ACommandGoesToTheModuleAndItsAnswerIsShownWithTimestamps()
        {
            Ui.Run(ui =>
            {
                ConsolForm console = Console(ui, true);
                Type(console, "sflash info");

                const string stamp = @"\d{4}/\d\d/\d\d \d\d:\d\d:\d\d : ";
                Assert.Matches("^sflash info\r\n" + stamp + "SFLASH:00c84016\r\n" + stamp + @"\[MROM\] # $", Output(console, 1));
                Assert.Equal(new[] { "0001 : sflash info" }, History(console));
                Assert.Equal("", Ui.Get<TextBox>(console, "tbInputCmd").Text);
                Assert.Matches(@"^00:00:0\d:\d{3}$", Ui.Get<Label>(console, "lbTime").Text);
            });
        }

        [Fact]
        public void TheHistoryRecallsInsertsAndDeletesWithItsNumbersKeptInOrder()
        {
            Ui.Run(ui =>
            {
                ConsolForm console = Console(ui, false);
                TextBox input = Ui.Get<TextBox>(console, "tbInputCmd");
                ListBox history = Ui.Get<ListBox>(console, "lbCommand");
                Type(console, "a");
                Type(console, "b");
                Type(console, "c");

                Ui.Raise(input, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Equal("b", input.Text);
                Ui.Raise(input, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal("a", input.Text);
                Ui.Raise(input, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Equal("c", input.Text);
                Ui.Raise(input, "OnKeyDown", new KeyEventArgs(Keys.Down));
                Assert.Equal("a", input.Text);

                input.Text = "x";
                Ui.Get<Button>(console, "bCmdAdd").PerformClick();
                Assert.Equal(new[] { "0001 : a", "0002 : x", "0003 : b", "0004 : c" }, History(console));
                Assert.Equal(1, history.SelectedIndex);

                Ui.Get<Button>(console, "bCmdDelete").PerformClick();
                Assert.Equal(new[] { "0001 : a", "0002 : b", "0003 : c" }, History(console));
                history.SelectedIndex = 2;
                Ui.Get<Button>(console, "bCmdDelete").PerformClick();
                Assert.Equal(new[] { "0001 : a", "0002 : b" }, History(console));
                Assert.Equal("b", input.Text);
            });
        }

        [Fact]
        public void SaveThenLoadKeepsTheCommandList()
        {
            Ui.Run(ui =>
            {
                ConsolForm console = Console(ui, false);
                Type(console, "sflash info");
                Type(console, "wait100");
                string path = Path.Combine(ui.Folder, "commands.txt");
                Ui.PickFile((FileDialog)Ui.Field(console, "saveFileDialog1"), path, () => Ui.Get<Button>(console, "bCmdSave").PerformClick());
                Assert.Equal("sflash info" + Environment.NewLine + "wait100", File.ReadAllText(path));

                Ui.Get<Button>(console, "bClearHistory").PerformClick();
                Assert.Empty(History(console));
                Ui.PickFile((FileDialog)Ui.Field(console, "openFileDialog1"), path, () => Ui.Get<Button>(console, "bCmdLoad").PerformClick());
                Assert.Equal(new[] { "0001 : sflash info", "0002 : wait100" }, History(console));
                Assert.Equal(new[] { "DONE", "DONE" }, ui.Boxes);
            });
        }

        [Fact]
        public void AutoSendsTheHistoryInOrderForTheChosenPassesAndWaitsAtWaitLines()
        {
            Ui.Run(ui =>
            {
                ConsolForm console = Console(ui, true);
                TextBox input = Ui.Get<TextBox>(console, "tbInputCmd");
                Button send = Ui.Get<Button>(console, "bSend");
                Ui.Get<CheckBox>(console, "cbAuto").Checked = true;
                send.PerformClick();
                Assert.Equal("Send", send.Text);
                foreach (string command in new[] { "sflash info", "wait300", "brd f80040 2" })
                {
                    input.Text = command;
                    Ui.Get<Button>(console, "bCmdAdd").PerformClick();
                }
                Ui.Get<ListBox>(console, "lbCommand").SelectedIndex = 0;
                Ui.Get<TextBox>(console, "tbAutoNum").Text = "2";
                send.PerformClick();
                Assert.Equal("Stop", send.Text);
                DateTime start = DateTime.Now;
                Ui.Until(() => send.Text == "Send", 10, "the two passes");

                Assert.True(DateTime.Now - start > TimeSpan.FromMilliseconds(600));
                string[] sent = Output(console, 4).Split('\n')
                    .Select(line => Regex.Replace(line.TrimEnd('\r'), @"^(\d{4}/\d\d/\d\d \d\d:\d\d:\d\d : )?(\[MROM\] # )?", ""))
                    .Where(line => line == "sflash info" || line.StartsWith("brd") || line.StartsWith("wait")).ToArray();
                Assert.Equal(new[] { "sflash info", "brd f80040 2", "sflash info", "brd f80040 2" }, sent);
                Assert.True(Ui.Get<CheckBox>(console, "cbAuto").Enabled);
                Type(console, "x");
                Assert.Equal("0004 : x", History(console).Last());
            });
        }

        [Fact]
        public void TheLogHoldsAllTheOutputWhileItIsOnEvenWithAutoTickedOrThePortReopened()
        {
            Ui.Run(ui =>
            {
                ConsolForm console = Console(ui, true);
                Ui.Get<CheckBox>(console, "cbLog").Checked = true;
                Ui.Get<CheckBox>(console, "cbAuto").Checked = true;
                Type(console, "sflash info");
                Type(console, "brd f80040 8");
                Output(console, 2);
                Ui.Get<Button>(console, "bOpen").PerformClick();
                Ui.Get<Button>(console, "bOpen").PerformClick();
                Assert.Equal("Close", Ui.Get<Button>(console, "bOpen").Text);
                Type(console, "sflash info");
                string output = Output(console, 3);
                Ui.Get<CheckBox>(console, "cbLog").Checked = false;

                Assert.Empty(ui.Boxes);
                Assert.Equal(output, File.ReadAllText(Path.Combine(ui.Folder, "clog.txt")));
            });
        }
    }
}
