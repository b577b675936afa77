/*
 * Drives the main window as a user would, each test inside Ui.Run so it gets its own UI thread,
 * working folder and ports, with every message box answered and its text kept in ui.Boxes. Tests
 * set named controls, click buttons, and then check labels, the private Data object read by
 * reflection, the log files and the module's state. WithImages is the shared setup for the
 * download tests: one terminal on a fresh port, with boot and RTOS images written and flagged in
 * Data directly, bypassing the settings dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultiDownLoader.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartListsThePortsInComOrderAndEnablesTheChosenTerminals()
        {
            Ui.Run(ui =>
            {
                // MD_PORTS is set by hand here and unsorted; the expected order COM2, COM3, COM10
                // is numeric, whereas an ordinal string sort would put COM10 before COM2.
                System.Environment.SetEnvironmentVariable("MD_PORTS", "COM10 COM2 COM3");
                MainForm main = new MainForm();
                main.Show();
                Ui.Until(() => main.Visible, 5, "the main window");

                for (int i = 1; i <= 16; i++)
                    Assert.Equal(new[] { "COM2", "COM3", "COM10" }, Ui.Get<ComboBox>(main, "cbUart" + i).Items.Cast<string>());

                // With the count at 3, terminals 1 to 3 are enabled and their port boxes ticked,
                // while 4 to 16 are disabled and unticked.
                Ui.Get<NumericUpDown>(main, "udTerminalCount").Value = 3;
                for (int i = 1; i <= 16; i++)
                {
                    Assert.Equal(i <= 3, Ui.Get<GroupBox>(main, "gbTerminal" + i).Enabled);
                    Assert.Equal(i <= 3, Ui.Get<CheckBox>(main, "cbPort" + i).Checked);
                }
            });
        }

        /// <summary>
        /// One terminal on a new port, with a boot and an RTOS image chosen.
        /// </summary>
        private static MainForm WithImages(Ui ui, int size = 3000)
        {
            MainForm main = Ui.Main(ui.Ports(1));
            Data data = Ui.Data(main);
            // The boot image carries the SFDP marker and flash id that Ui.Image writes from offset
            // 80; the RTOS image is plain random bytes of the given size.
            ui.Image("x_BOOT.img", 2000, "00c84016");
            ui.Image("x_RTOS.img", size);
            // Only the flags and full paths are set here; addresses and the OS type stay at what
            // Data starts with.
            data.downBOOT = data.downRTOS1 = true;
            data.fullPathBOOT1 = Path.Combine(ui.Folder, "x_BOOT.img");
            data.fullPathRTOS1 = Path.Combine(ui.Folder, "x_RTOS.img");
            return main;
        }

        [Fact]
        public void RepeatModeRunsTheChosenPassesAndRebootsOnTheLastOnly()
        {
            Ui.Run(ui =>
            {
                MainForm main = WithImages(ui);
                TextBox code = Ui.Get<TextBox>(main, "tbPassword");
                // Codes typed into tbPassword switch modes: "repeaton" shows the R marker and a
                // 0/100 counter, the following "3" sets the number of passes, and "logon" turns on
                // the log files read below.
                code.Text = "repeaton";
                Assert.Equal("0/100", Ui.Get<Label>(main, "lbCount").Text);
                Assert.Equal("R", Ui.Get<Label>(main, "lbRepeat").Text);
                code.Text = "3";
                code.Text = "logon";

                Assert.Equal("ALL SUCCESS!", ui.ClickForBox(main, "bDownload", 120));
                // The pause gives any further pass or box time to appear; only the one ALL SUCCESS
                // box is expected for all three passes.
                Ui.Wait(1500);
                Assert.Single(ui.Boxes);
                // After three passes the counter reads 2/3, while the terminal log holds three
                // ALL_DONE states.
                Assert.Equal("2/3", Ui.Get<Label>(main, "lbCount").Text);
                string[] steps = File.ReadAllLines(Path.Combine(ui.Folder, "MD_Log_1.txt")).Where(line => line.Contains("SET STATUS = ")).ToArray();
                Assert.Equal(3, steps.Count(step => step.EndsWith(" ALL_DONE")));
                // Exactly one REBOOT, coming after the last RTOS1_DN, so only the final pass
                // reboots the module.
                Assert.Single(steps, step => step.EndsWith(" REBOOT"));
                Assert.True(Array.FindIndex(steps, step => step.EndsWith(" REBOOT")) > Array.FindLastIndex(steps, step => step.EndsWith(" RTOS1_DN")));
                Assert.Equal("ALL_DONE", Ui.Get<Label>(main, "lbState1").Text);
            });
        }

        [Fact]
        public void LogModeWritesTheRunsLogsAndAPictureOfTheWindow()
        {
            Ui.Run(ui =>
            {
                MainForm main = WithImages(ui);
                Ui.Get<TextBox>(main, "tbPassword").Text = "logon";
                Assert.Equal("L", Ui.Get<Label>(main, "lbLog").Text);

                Assert.Equal("ALL SUCCESS!", ui.ClickForBox(main, "bDownload", 90));

                Assert.Contains("Start DOWNLOAD!", File.ReadAllText(Path.Combine(ui.Folder, "MD_Log_0.txt")));
                string terminal = File.ReadAllText(Path.Combine(ui.Folder, "MD_Log_1.txt"));
                // Each state must appear as a whole line, ending right after its name.
                foreach (string step in new[] { "CHECK_DUT", "MROM_RDY", "GET_FINFO", "BOOT_DN", "BOOT_DONE", "RTOS1_DN", "RTOS1_DONE", "REBOOT", "ALL_DONE" })
                    Assert.Contains("SET STATUS = " + step + Environment.NewLine, terminal);
                // Mono's GDI+ does not map the "\\" of the path: the picture lands beside the folder.
                Assert.Contains(ui.Folder + "\\main.png", Directory.GetFiles(Path.GetDirectoryName(ui.Folder)));
            });
        }

        [Fact]
        public void DroppedImagesOfTheOsAreDownloadedAndOthersRefused()
        {
            Ui.Run(ui =>
            {
                MainForm main = Ui.Main(ui.Ports(1));
                ui.Image("x_BOOT.img", 2000, "00c84016");
                ui.Image("x_RTOS.img", 3000);

                // y_FRTOS.img is refused by its name alone, without existing in the folder, as the
                // OS type is not FreeRTOS; the button text staying "DownLoad" shows no download
                // started.
                Ui.Drop(main, Path.Combine(ui.Folder, "y_FRTOS.img"));
                Ui.Wait(1500);
                Assert.Equal(new[] { "File name is not compatiable to OS type. Check the Setting!" }, ui.Boxes);
                Assert.Equal("DownLoad", Ui.Get<Button>(main, "bDownload").Text);

                // Of the four dropped files, notes.txt is ignored and the other three are counted
                // in the confirm question, which Ui answers Yes.
                Ui.Drop(main, Path.Combine(ui.Folder, "x_BOOT.img"), Path.Combine(ui.Folder, "x_RTOS.img"), Path.Combine(ui.Folder, "da14531.img"), Path.Combine(ui.Folder, "notes.txt"));
                Ui.Until(() => ui.Boxes.Count == 3, 90, "the download");
                Assert.Equal("Do you want to download 3 file(s)?", ui.Boxes[1]);
                Assert.Equal("ALL SUCCESS!", ui.Boxes[2]);
                Data data = Ui.Data(main);
                Assert.Equal(Path.Combine(ui.Folder, "x_BOOT.img"), data.fullPathBOOT1);
                Assert.Equal(Path.Combine(ui.Folder, "x_RTOS.img"), data.fullPathRTOS1);
                Assert.Equal(Path.Combine(ui.Folder, "da14531.img"), data.fullPathBLE);
                Assert.True(data.downBOOT && data.downRTOS1 && data.downBLE && !data.downSLIB1);
                Assert.Equal("ALL_DONE", Ui.Get<Label>(main, "lbState1").Text);
            });
        }

        [Fact]
        public void ClosingTheMainWindowStopsTheDownloadAndClosesTheConsoles()
        {
            Ui.Run(ui =>
            {
                // A 4,000,000-byte RTOS image keeps the transfer going long enough to close the
                // window during RTOS1_DN.
                MainForm main = WithImages(ui, 4000000);
                string port = Ui.Get<ComboBox>(main, "cbUart1").Text;
                Ui.Get<Button>(main, "bConsole").PerformClick();
                Ui.Get<Button>(main, "bDownload").PerformClick();
                Download download = ((Download[])Ui.Field(main, "mDownload"))[0];
                Ui.Until(() => download.getStatus() == DN_STATUS.RTOS1_DN, 60, "the RTOS transfer");

                main.Close();

                // By the time Close returns, the download thread has ended and every console
                // window is closed.
                Assert.False(((System.Threading.Thread)Ui.Field(download, "DownloadThread")).IsAlive);
                Assert.Empty(Application.OpenForms.OfType<ConsolForm>());
                // A fresh Comm can open the same port, returning 0 as Ui.Say also expects of an
                // open, so closing the window released it.
                Comm other = new Comm(0, new Data());
                Assert.Equal(0, other.Open(port));
                other.Close();
            });
        }
    }
}
