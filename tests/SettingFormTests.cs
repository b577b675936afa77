/*
 * Exercises the image settings dialog that bImageSelect opens from the main window. Each dialog
 * session goes through Ui.InDialog, which works on it from a helper thread while the dialog is
 * modal, with Ui.On carrying the work onto the dialog's own thread. The tests cover defaults that
 * follow the OS and module choice, file picking and dropping by name, the checks bConfirm makes,
 * the save and read round trip, and what reaches the main window's Data; one test then downloads
 * and compares the flash file against the images.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultiDownLoader.Tests
{
    public class SettingFormTests
    {
        /// <summary>
        /// A left double click at (5, 5), passed to OnMouseDoubleClick of a file name box, which
        /// opens the file dialog.
        /// </summary>
        private static readonly MouseEventArgs DoubleClick = new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0);

        private static CheckBox Check(Control settings, string name)
        {
            return Ui.Get<CheckBox>(settings, name);
        }

        private static TextBox Box(Control settings, string name)
        {
            return Ui.Get<TextBox>(settings, name);
        }

        [Fact]
        public void DoneStoresWhatWasChosenAndDownloadFlashesIt()
        {
            Ui.Run(ui =>
            {
                string port = ui.Ports(1)[0];
                byte[] boot = ui.Image("da_FBOOT.img", 2000, "00c84016");
                byte[] rtos = ui.Image("da_FRTOS.img", 3000);
                MainForm main = Ui.Main(port);

                ui.InDialog<SettingForm>(main, "bImageSelect", settings => Ui.On(settings, () =>
                {
                    Check(settings, "cbFreeRTOS").Checked = true;
                    Check(settings, "cbDA16200").Checked = true;
                    // Defaults after choosing FreeRTOS on a DA16200: 4M flash ticked, RTOS2 at
                    // 1e2000, the boot index at 22000, and SLIB1 unavailable.
                    Assert.True(Check(settings, "cb4M").Checked);
                    Assert.Equal("1e2000", Box(settings, "tbRTOS2Addr").Text);
                    Assert.Equal("22000", Box(settings, "tbBootIndexAdr").Text);
                    Assert.False(Check(settings, "cbSLIB1").Enabled);
                    FileDialog files = (FileDialog)Ui.Field(settings, "openFileDialog1");
                    // PickFile's timer fills in and confirms the file dialog once it is visible;
                    // the double click is what opens it.
                    Ui.PickFile(files, Path.Combine(ui.Folder, "da_FBOOT.img"), () => Ui.Raise(Box(settings, "tbBOOT"), "OnMouseDoubleClick", DoubleClick));
                    Ui.PickFile(files, Path.Combine(ui.Folder, "da_FRTOS.img"), () => Ui.Raise(Box(settings, "tbRTOS1"), "OnMouseDoubleClick", DoubleClick));
                    // The box shows only the file name and ticks cbRTOS1, while Data below gets
                    // the full path.
                    Assert.Equal("da_FRTOS.img", Box(settings, "tbRTOS1").Text);
                    Assert.True(Check(settings, "cbRTOS1").Checked);
                    Box(settings, "tbRTOS1Addr").Text = "24000";
                    Ui.Get<Button>(settings, "bConfirm").PerformClick();
                }));

                Data data = Ui.Data(main);
                // The stored path is joined with a backslash, not Path.Combine, whatever the
                // platform's separator.
                Assert.Equal(ui.Folder + "\\da_FBOOT.img", data.fullPathBOOT1);
                Assert.Equal(ui.Folder + "\\da_FRTOS.img", data.fullPathRTOS1);
                Assert.Equal("24000", data.addrRTOS1);
                Assert.Equal("1e2000", data.addrRTOS2);
                Assert.Equal("22000", data.addrBootIndex);
                // Only slots given a file are flagged: RTOS2 and SLIB1 stay off, and reboot is on.
                Assert.True(data.downBOOT && data.downRTOS1 && !data.downRTOS2 && !data.downSLIB1 && data.reboot);
                Assert.Equal(OS_TYPE.FREERTOS, data.osType);
                Assert.Equal(MODULE_TYPE.DA16200, data.moduleType);
                Assert.Equal(port, Ui.Get<ComboBox>(main, "cbUart1").Text);
                ui.InDialog<SettingForm>(main, "bImageSelect", settings => Ui.On(settings, () =>
                {
                    Assert.Equal("24000", Box(settings, "tbRTOS1Addr").Text);
                    Assert.Equal("1e2000", Box(settings, "tbRTOS2Addr").Text);
                }));

                Assert.Equal("ALL SUCCESS!", ui.ClickForBox(main, "bDownload", 90));
                byte[] flash = ui.Flash(port);
                Assert.Equal(boot, flash.Take(boot.Length));
                // Addresses are read as hex: "24000" puts the RTOS image at flash offset 0x24000
                // (147456), and the boot image starts at offset 0.
                Assert.Equal(rtos, flash.Skip(0x24000).Take(rtos.Length));
            });
        }

        /// <summary>
        /// Controls whose state Save and Read must round-trip; Fields joins them, check boxes as
        /// True or False and the rest by Text, into one string such as "True|False|..." for
        /// comparing.
        /// </summary>
        private static readonly string[] SavedFields = {
            "cbFreeRTOS", "cbDA16200", "cbDA16600", "cb4M", "cb2M",
            "cbBOOT", "tbBOOT", "cbRTOS1", "tbRTOS1", "tbRTOS1Addr", "cbSLIB1", "tbSLIB1", "tbSLIB1Addr",
            "cbRTOS2", "tbRTOS2", "tbRTOS2Addr", "cbSLIB2", "tbSLIB2", "tbSLIB2Addr", "cbBLE", "tbBle", "tbBleAddr",
            "cbDATA1", "tbData1", "tbData1Addr", "cbDATA2", "tbData2", "tbData2Addr" };

        private static string Fields(Control settings)
        {
            return string.Join("|", SavedFields.Select(name => Ui.Get<Control>(settings, name)).Select(c => c is CheckBox ? ((CheckBox)c).Checked.ToString() : c.Text));
        }

        [Fact]
        public void ReadRestoresWhatSaveWroteAndSelectsItsPorts()
        {
            Ui.Run(ui =>
            {
                string[] ports = ui.Ports(2);
                // Terminal 1 gets the second port and terminal 2 the first, so restoring them
                // shows Read keeps each terminal's port rather than the list order.
                MainForm main = Ui.Main(ports[1], ports[0]);
                string saved = null;
                ui.InDialog<SettingForm>(main, "bImageSelect", settings => Ui.On(settings, () =>
                {
                    Assert.Equal("Setting file is not existed!", ui.ClickForBox(settings, "bRead", 10));
                    Check(settings, "cbDA16200").Checked = true;
                    Check(settings, "cb2M").Checked = true;
                    // Paths are joined with "/" and the files need not exist: a drop only fills in
                    // names.
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbBOOT0"), ui.Folder + "/x_BOOT.img", ui.Folder + "/x_RTOS.img", ui.Folder + "/x_SLIB.img");
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbDATA"), ui.Folder + "/x_DATA2.img");
                    Box(settings, "tbRTOS1Addr").Text = "b000";
                    saved = Fields(settings);
                    Assert.Equal("SAVE DONE!", ui.ClickForBox(settings, "bSave", 10));
                }));
                // Clearing both port selections means the ports seen at the end come from Read.
                Ui.Get<ComboBox>(main, "cbUart1").SelectedIndex = -1;
                Ui.Get<ComboBox>(main, "cbUart2").SelectedIndex = -1;

                ui.InDialog<SettingForm>(main, "bImageSelect", settings => Ui.On(settings, () =>
                {
                    // The reopened dialog does not show the saved values, so the match after Read
                    // is its doing.
                    Assert.NotEqual(saved, Fields(settings));
                    Assert.Equal("READ DONE!", ui.ClickForBox(settings, "bRead", 10));
                    Assert.Equal(saved, Fields(settings));
                }));

                Assert.Equal(ports[1], Ui.Get<ComboBox>(main, "cbUart1").Text);
                Assert.Equal(ports[0], Ui.Get<ComboBox>(main, "cbUart2").Text);
            });
        }

        [Fact]
        public void DoneWarnsAndKeepsTheDataWhenAFieldIsWrong()
        {
            Ui.Run(ui =>
            {
                MainForm main = Ui.Main(ui.Ports(1));
                Data data = Ui.Data(main);
                ui.InDialog<SettingForm>(main, "bImageSelect", settings => Ui.On(settings, () =>
                {
                    // Each wrong field meets its own box on bConfirm: an empty or non-numeric boot
                    // index, a ticked RTOS1 without a file, and an address that is not hex; the
                    // dialog stays open after each.
                    Check(settings, "cbBootIndex").Checked = true;
                    Box(settings, "tbBootIndex").Text = "";
                    Assert.Equal("Invaild number! BOOT index!", ui.ClickForBox(settings, "bConfirm", 10));
                    Box(settings, "tbBootIndex").Text = "a";
                    Assert.Equal("Invaild number! BOOT index!", ui.ClickForBox(settings, "bConfirm", 10));
                    Box(settings, "tbBootIndex").Text = "1";
                    Check(settings, "cbRTOS1").Checked = true;
                    Assert.Equal("Invaild file name! RTOS1!", ui.ClickForBox(settings, "bConfirm", 10));
                    Check(settings, "cbRTOS1").Checked = false;
                    Box(settings, "tbRTOS2Addr").Text = "2g0000";
                    Assert.Equal("Invaild address! RTOS2!", ui.ClickForBox(settings, "bConfirm", 10));
                    Assert.True(settings.Visible);
                }));
                // Nothing reaches Data: the boot index flag and value, RTOS1 and the RTOS2 address
                // all keep their starting values.
                Assert.False(data.changeBootIndex || data.downRTOS1);
                Assert.Equal("0", data.BootIndex);
                Assert.Equal("200000", data.addrRTOS2);
            });
        }

        [Fact]
        public void DroppedFilesFillTheSlotsTheirNamesMatch()
        {
            Ui.Run(ui =>
            {
                MainForm main = Ui.Main(ui.Ports(1));
                string dir = ui.Folder + "/";
                ui.InDialog<SettingForm>(main, "bImageSelect", settings => Ui.On(settings, () =>
                {
                    // ThreadX: one name may fill several slots; a name that matches none is left.
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbBOOT0"), dir + "a_BOOT_RTOS.img", dir + "b_SLIB.img", dir + "notes.txt");
                    // a_BOOT_RTOS.img fills both BOOT and RTOS1, b_SLIB.img fills SLIB1, and
                    // notes.txt fills nothing.
                    Assert.Equal("a_BOOT_RTOS.img", Box(settings, "tbBOOT").Text);
                    Assert.Equal("a_BOOT_RTOS.img", Box(settings, "tbRTOS1").Text);
                    Assert.Equal("b_SLIB.img", Box(settings, "tbSLIB1").Text);
                    // The second bank's group fills RTOS2 and ticks its box.
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbBOOT1"), dir + "c_RTOS.img");
                    Assert.Equal("c_RTOS.img", Box(settings, "tbRTOS2").Text);
                    Assert.True(Check(settings, "cbRTOS2").Checked);
                    // Before DA16600 is chosen, the BLE image is left out.
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbBLE"), dir + "da14531.img");
                    Assert.Equal("", Box(settings, "tbBle").Text);

                    // FreeRTOS: only FBOOT and FRTOS names; BLE only on a DA16600.
                    Check(settings, "cbFreeRTOS").Checked = true;
                    Check(settings, "cbDA16600").Checked = true;
                    // e_FBOOT.img, not d_BOOT.img, ends in tbBOOT, and the SLIB and plain RTOS
                    // names are left.
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbBOOT0"), dir + "d_BOOT.img", dir + "e_FBOOT.img", dir + "f_FRTOS.img", dir + "g_SLIB.img");
                    Assert.Equal("e_FBOOT.img", Box(settings, "tbBOOT").Text);
                    Assert.Equal("f_FRTOS.img", Box(settings, "tbRTOS1").Text);
                    Assert.Equal("", Box(settings, "tbSLIB1").Text);
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbBOOT1"), dir + "h_RTOS.img");
                    Assert.Equal("", Box(settings, "tbRTOS2").Text);
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbBLE"), dir + "da14531.img");
                    Assert.Equal("da14531.img", Box(settings, "tbBle").Text);
                    // One name holding both DATA1 and DATA2 fills both data slots.
                    Ui.Drop(Ui.Get<GroupBox>(settings, "gbDATA"), dir + "i_DATA1_DATA2.img");
                    Assert.Equal("i_DATA1_DATA2.img", Box(settings, "tbData1").Text);
                    Assert.Equal("i_DATA1_DATA2.img", Box(settings, "tbData2").Text);

                    // Clear empties every name box checked here and unticks the OS choice, cbBOOT
                    // and cbDATA1.
                    Ui.Get<Button>(settings, "bClear").PerformClick();
                    Assert.Equal("||||", string.Join("|", new[] { "tbBOOT", "tbRTOS1", "tbBle", "tbData1", "tbData2" }.Select(name => Box(settings, name).Text)));
                    Assert.False(Check(settings, "cbFreeRTOS").Checked || Check(settings, "cbBOOT").Checked || Check(settings, "cbDATA1").Checked);
                }));
            });
        }
    }
}
