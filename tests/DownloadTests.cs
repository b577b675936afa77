using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MultiDownLoader.Tests
{
    public class DownloadTests
    {
        private static void AssertAt(byte[] flash, int address, byte[] expected)
        {
            Assert.True(expected.SequenceEqual(flash.Skip(address).Take(expected.Length)), "flash at 0x" + address.ToString("x"));
        }

        [Fact]
        public void DownloadFlashesEachImageAndTheBootIndexIntoEveryModule()
        {
            Ui.Run(ui =>
            {
                string[] ports = ui.Ports(2);
                byte[] boot = ui.Image("da_BOOT.img", 5000, "00c84016");
                byte[] rtos = ui.Image("da_RTOS.img", 3000);
                byte[] data1 = ui.Image("da_DATA1.img", 1500);
                MainForm main = Ui.Main(ports);
                Data data = Ui.Data(main);
                data.downBOOT = data.downRTOS1 = data.downDATA1 = true;
                data.fullPathBOOT1 = Path.Combine(ui.Folder, "da_BOOT.img");
                data.fullPathRTOS1 = Path.Combine(ui.Folder, "da_RTOS.img");
                data.fullPathDATA1 = Path.Combine(ui.Folder, "da_DATA1.img");
                data.changeBootIndex = true;
                data.BootIndex = "1";
                data.reboot = true;

                Assert.Equal("ALL SUCCESS!", ui.ClickForBox(main, "bDownload", 90));

                foreach (string port in ports)
                {
                    byte[] flash = ui.Flash(port);
                    AssertAt(flash, 0, boot);
                    AssertAt(flash, 0xa000, rtos);
                    AssertAt(flash, 0x393000, data1);
                    AssertAt(flash, 0x9000, Encoding.ASCII.GetBytes("DA16200_IMAGE_ONE\0\0"));
                }
                Assert.Equal("ALL_DONE", Ui.Get<Label>(main, "lbState1").Text);
                Assert.Equal("ALL_DONE", Ui.Get<Label>(main, "lbState2").Text);
            });
        }

        /// <summary>
        /// One terminal on a new port, with a boot image (flash id 00c84016) chosen.
        /// </summary>
        private static MainForm OneTerminal(Ui ui, out Data data, string bootFlashId = "00c84016")
        {
            MainForm main = Ui.Main(ui.Ports(1));
            data = Ui.Data(main);
            ui.Image("da_BOOT.img", 2000, bootFlashId);
            data.downBOOT = true;
            data.fullPathBOOT1 = Path.Combine(ui.Folder, "da_BOOT.img");
            return main;
        }

        [Fact]
        public void AnImageFileThatIsGoneFailsTheRun()
        {
            Ui.Run(ui =>
            {
                Data data;
                MainForm main = OneTerminal(ui, out data);
                data.downRTOS1 = true;
                data.fullPathRTOS1 = Path.Combine(ui.Folder, "gone_RTOS.img");

                Assert.Equal("SUCCESS : 0\rFAIL : 1", ui.ClickForBox(main, "bDownload", 60));
                Assert.Equal("NO_FILE_ERROR Check File Path!", Ui.Get<Label>(main, "lbState1").Text);
            });
        }

        [Fact]
        public void ABootImageForAnotherFlashIsRefusedNamingBothParts()
        {
            Ui.Run(ui =>
            {
                File.WriteAllText(Path.Combine(ui.Folder, "flash_id.info"), "GD25Q32 00c84016\n\nW25Q32 00ef4016\n");
                Data data;
                MainForm main = OneTerminal(ui, out data, "00ef4016");

                string popup = ui.ClickForBox(main, "bDownload", 60);
                Assert.StartsWith("Terminal 0 MISMATCH_ID_BL", popup);
                Assert.Contains("ID in flash : 0x00c84016 (GD25Q32)", popup);
                Assert.Contains("ID in bootloader : 0x00ef4016 (W25Q32)", popup);
                Ui.Until(() => ui.Boxes.Count == 2, 10, "the summary");
                Assert.Equal("SUCCESS : 0\rFAIL : 1", ui.Boxes[1]);
                Assert.False(File.Exists(Path.Combine(ui.Folder, Ui.Get<ComboBox>(main, "cbUart1").Text + ".flash")));
            });
        }

        [Fact]
        public void AnRtosImageAloneNeedsABootImageInTheModuleAndItsFailureIsShownOnce()
        {
            Ui.Run(ui =>
            {
                string[] ports = ui.Ports(2);
                // The second module has a boot image from before, the first none.
                byte[] flash = Enumerable.Repeat((byte)0xff, 4 * 1024 * 1024).ToArray();
                ui.Image("old_BOOT.img", 96, "00c84016").CopyTo(flash, 0);
                File.WriteAllBytes(Path.Combine(ui.Folder, ports[1] + ".flash"), flash);
                MainForm main = Ui.Main(ports);
                Data data = Ui.Data(main);
                byte[] rtos = ui.Image("da_RTOS.img", 2000);
                data.downRTOS1 = true;
                data.fullPathRTOS1 = Path.Combine(ui.Folder, "da_RTOS.img");

                Assert.StartsWith("Terminal 0 NO_SFDP\r\nNO SFDP information in RAM.", ui.ClickForBox(main, "bDownload", 60));
                Ui.Until(() => ui.Boxes.Count == 2, 60, "the summary");
                Assert.Equal("SUCCESS : 1\rFAIL : 1", ui.Boxes[1]);
                Assert.Equal("NO_SFDP NO SFDP in RAM!", Ui.Get<Label>(main, "lbState1").Text);
                AssertAt(ui.Flash(ports[1]), 0xa000, rtos);
            });
        }

        [Fact]
        public void APortThatAnotherOpenerHoldsStopsTheRunBeforeAnyTransfer()
        {
            Ui.Run(ui =>
            {
                string[] ports = ui.Ports(2);
                MainForm main = Ui.Main(ports);
                Data data = Ui.Data(main);
                ui.Image("da_BOOT.img", 2000, "00c84016");
                data.downBOOT = true;
                data.fullPathBOOT1 = Path.Combine(ui.Folder, "da_BOOT.img");
                Comm other = new Comm(0, new Data());
                Assert.Equal(0, other.Open(ports[1]));

                Assert.Equal("Faild to open " + ports[1] + "!", ui.ClickForBox(main, "bDownload", 10));
                Assert.Equal("Download", Ui.Get<Button>(main, "bDownload").Text);
                Ui.Wait(3000);
                Assert.Single(ui.Boxes);
                Assert.DoesNotContain(ports, port => File.Exists(Path.Combine(ui.Folder, port + ".flash")));
                other.Close();
            });
        }

        [Fact]
        public void StopDuringATransferEndsTheWorkerAndFreesThePort()
        {
            Ui.Run(ui =>
            {
                Data data;
                MainForm main = OneTerminal(ui, out data);
                ui.Image("big_RTOS.img", 4000000);
                data.downRTOS1 = true;
                data.fullPathRTOS1 = Path.Combine(ui.Folder, "big_RTOS.img");
                Ui.Get<Button>(main, "bDownload").PerformClick();
                Download download = ((Download[])Ui.Field(main, "mDownload"))[0];
                Ui.Until(() => download.getStatus() == DN_STATUS.RTOS1_DN, 60, "the RTOS transfer");

                Assert.Equal("Will you stop downloading?", ui.ClickForBox(main, "bDownload", 10));
                Assert.False(((System.Threading.Thread)Ui.Field(download, "DownloadThread")).IsAlive);
                Assert.True(download.getSentByte() < download.getTotalByte());
                Assert.Equal("Download", Ui.Get<Button>(main, "bDownload").Text);
                Comm other = new Comm(0, new Data());
                Assert.Equal(0, other.Open(Ui.Get<ComboBox>(main, "cbUart1").Text));
                other.Close();
            });
        }

        [Fact]
        public void EraseAllLeavesOnlyTheImagesSentAfterIt()
        {
            Ui.Run(ui =>
            {
                string port = ui.Ports(1)[0];
                File.WriteAllBytes(Path.Combine(ui.Folder, port + ".flash"), Enumerable.Repeat((byte)0x5a, 4 * 1024 * 1024).ToArray());
                MainForm main = Ui.Main(port);
                Data data = Ui.Data(main);
                byte[] boot = ui.Image("da_BOOT.img", 2000, "00c84016");
                byte[] rtos = ui.Image("da_RTOS.img", 3000);
                data.downBOOT = data.downRTOS1 = true;
                data.fullPathBOOT1 = Path.Combine(ui.Folder, "da_BOOT.img");
                data.fullPathRTOS1 = Path.Combine(ui.Folder, "da_RTOS.img");
                data.eraseAll = true;

                Assert.Equal("ALL SUCCESS!", ui.ClickForBox(main, "bDownload", 90));
                byte[] flash = ui.Flash(port);
                AssertAt(flash, 0, boot);
                AssertAt(flash, 0xa000, rtos);
                Assert.True(flash.Skip(boot.Length).Take(0xa000 - boot.Length).All(b => b == 0xff));
                Assert.True(flash.Skip(0xa000 + rtos.Length).All(b => b == 0xff));
            });
        }
    }
}
