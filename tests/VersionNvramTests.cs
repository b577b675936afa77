/*
 * Runs the version-read and NVRAM-init dialogs end to end against the ports that ui.Ports
 * provides. Each test opens the main form, clicks a button that shows a modal dialog, waits inside
 * it for popups collected in ui.Boxes, then compares the dialog's text box with the expected
 * report. The last test holds the port open elsewhere so both dialogs stop before reading.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MultiDownLoader.Tests
{
    public class VersionNvramTests
    {
        [Fact]
        public void ReadVersionListsTheDownloadedImagesOfEachModule()
        {
            Ui.Run(ui =>
            {
                string[] ports = ui.Ports(2);
                ui.Image("da_BOOT.img", 2000, "00c84016");
                ui.Image("da_RTOS.img", 3000);
                MainForm main = Ui.Main(ports);
                Data data = Ui.Data(main);
                // Both images are flagged for download, so the version report later lists exactly
                // these two per module.
                data.downBOOT = data.downRTOS1 = true;
                data.fullPathBOOT1 = Path.Combine(ui.Folder, "da_BOOT.img");
                data.fullPathRTOS1 = Path.Combine(ui.Folder, "da_RTOS.img");
                Assert.Equal("ALL SUCCESS!", ui.ClickForBox(main, "bDownload", 90));
                // The first module back at its mask ROM, the second in its SDK.
                Assert.Contains("[MROM] # ", Ui.Say(ports[0], "reset\r"));

                string report = null;
                ui.InDialog<VerifyForm>(main, "bVerify", verify =>
                {
                    // The download's own popup is already Boxes[0], so a count of two means the
                    // verify popup has arrived.
                    Ui.Until(() => ui.Boxes.Count == 2, 30, "the result");
                    report = Ui.Text(Ui.Get<TextBox>(verify, "tbVerify"));
                });

                Assert.Equal("ALL SUCCESS!", ui.Boxes[1]);
                // Both modules took the same download, so each terminal's block is identical; note
                // the names are reported in lower case.
                string expected = "\r\n\r\nImage at 0x000000 : da_boot.img\r\nImage at 0x00a000 : da_rtos.img\r\n\r\n\r\n";
                Assert.Equal("Terminal 1 Version Information" + expected + "Terminal 2 Version Information" + expected, report);
            });
        }

        [Fact]
        public void NvramInitEmptiesTheStoreAndRebootsTheModule()
        {
            Ui.Run(ui =>
            {
                string port = ui.Ports(1)[0];
                // Stores one item and saves it to nor before the form opens, which is why the
                // report says exactly one item was erased.
                Ui.Say(port, "reboot\rnvram.nvedit put ssid lab\rnvram.nvcfg update nor\r");
                MainForm main = Ui.Main(port);

                string report = null;
                ui.InDialog<NvramInitForm>(main, "bNvramInit", nvram =>
                {
                    Ui.Until(() => ui.Boxes.Count == 1, 30, "the result");
                    report = Ui.Text(Ui.Get<TextBox>(nvram, "tbVerify"));
                });

                Assert.Equal("ALL SUCCESS!", ui.Boxes[0]);
                Assert.Equal("Terminal 1 NV initialization\r\n\r\nErased 1 NVRAM item(s) in nor.\r\nNVEDIT buffer cleared.\r\n" +
                    "Updated nor with 0 item(s).\r\nLoaded 0 item(s) from nor.\r\n\r\n\r\n", report);
                // Loading from nor afterwards finds nothing, proving the erase reached the stored
                // copy and not only the buffer.
                Assert.Equal("[/DA16200] # nvram.nvcfg load nor\r\nLoaded 0 item(s) from nor.\r\n", Ui.Say(port, "nvram.nvcfg load nor\r"));
            });
        }

        [Fact]
        public void APortThatAnotherOpenerHoldsStopsEachForm()
        {
            Ui.Run(ui =>
            {
                string port = ui.Ports(1)[0];
                MainForm main = Ui.Main(port);
                Comm other = new Comm(0, new Data());
                // Zero here means this second Comm now holds the port, so neither dialog can open
                // it.
                Assert.Equal(0, other.Open(port));

                ui.InDialog<VerifyForm>(main, "bVerify", verify =>
                {
                    Ui.Until(() => ui.Boxes.Count == 1, 10, "the popup");
                    // After a further second the text is still at its first progress step, showing
                    // the dialog stopped after the failed open.
                    Ui.Wait(1000);
                    Assert.Equal("Reading 10%", Ui.Text(Ui.Get<TextBox>(verify, "tbVerify")));
                });
                ui.InDialog<NvramInitForm>(main, "bNvramInit", nvram =>
                {
                    Ui.Until(() => ui.Boxes.Count == 2, 10, "the popup");
                    Ui.Wait(1000);
                    Assert.Equal("Reading.", Ui.Text(Ui.Get<TextBox>(nvram, "tbVerify")));
                });

                Assert.Equal(new[] { "Faild to open " + port + "!", "Faild to open " + port + "!" }, ui.Boxes);
                // Closes the port this test holds.
                other.Close();
            });
        }
    }
}
