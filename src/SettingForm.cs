/*
 * A settings dialog that edits a shared Data object: which OS, module and flash size are targeted,
 * which image files go to which flash addresses, and the erase, reboot and boot index options.
 * Files get into the form through double-click pickers, drag and drop onto the group boxes, or a
 * pipe-delimited settings.txt read from the current directory, and bSave writes that same file
 * back. The OS, module and flash checkboxes fire handlers that clear file names, recompute the
 * default addresses and enable or disable parts of the form, so the order in which these boxes are
 * set decides what is left in the other fields. bConfirm_Click validates the fields, copies them
 * into pdata through updateDataFromForm and closes the form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace MultiDownLoader {
    public partial class SettingForm : Form {
        //Drag & Drop Event
        private event EventHandler FileDragDropGbBOOT0;
        private event EventHandler FileDragDropGbBOOT1;
        private event EventHandler FileDragDropGbBLE;
        private event EventHandler FileDragDropGbDATA;

        /// <summary>
        /// Each path field holds only the directory of its image, while the matching read-only text
        /// box holds the file name. They are joined with a backslash in updateDataFromForm and
        /// bSave only when both are non-empty, so clearing the text box alone is enough to drop the
        /// image.
        /// </summary>
        private string pathBOOT1 = "";
        private string pathRTOS1 = "";
        private string pathSLIB1 = "";
        private string pathRTOS2 = "";
        private string pathSLIB2 = "";
        private string pathBLE = "";
        private string pathDATA1 = "";
        private string pathDATA2 = "";

        /// <summary>
        /// The Data object passed in by the caller. Most of its fields are written back only on
        /// Done, but the pickers and drops update pathMain right away, cbFreeRTOS_CheckedChanged
        /// sets osType, and bRead sets settingPort.
        /// </summary>
        private Data pdata;

        /// <summary>
        /// Builds the controls, fills them from the given Data, then enables drops on the four
        /// image group boxes.
        /// </summary>
        public SettingForm(Data data) {
            this.InitializeComponent();
            // pdata must be set before updateSettingFormFromData runs, because the CheckedChanged
            // handlers fired while it sets the checkboxes read pdata and write osType into it.
            pdata = data;
            updateSettingFormFromData();

            FileDragDropGbBOOT0 += new EventHandler(fileCheckDragDropGbBOOT0);
            FileDragDropGbBOOT1 += new EventHandler(fileCheckDragDropGbBOOT1);
            FileDragDropGbBLE += new EventHandler(fileCheckDragDropGbBLE);
            FileDragDropGbDATA += new EventHandler(fileCheckDragDropGbDATA);

            // Without AllowDrop on each group box, its DragEnter and DragDrop handlers are not
            // raised, even though the form itself allows drops.
            gbBOOT0.AllowDrop = true;
            gbBOOT1.AllowDrop = true;
            gbBLE.AllowDrop = true;
            gbDATA.AllowDrop = true;
        }

        /// <summary>
        /// Brings the enabled state and flash checkboxes in line with the chosen OS and module. Any
        /// flash box it changes fires cb4M_CheckedChanged or cb2M_CheckedChanged, which run
        /// updateAddrSizeForm and reset the address fields.
        /// </summary>
        private void enableDisableMenu() {
            MODULE_TYPE moduleType;
            // DA16200 is tested first, so if both module boxes were ever checked, it would be the
            // one chosen.
            if (cbDA16200.Checked) {
                moduleType = MODULE_TYPE.DA16200;
            } else if (cbDA16600.Checked) {
                moduleType = MODULE_TYPE.DA16600;
            } else {
                moduleType = MODULE_TYPE.NONE;
            }
            // Under FreeRTOS the SLIB images are unchecked and locked, and the flash size cannot
            // be edited: it is forced to 4M for either module and cleared when no module is
            // chosen.
            if (cbFreeRTOS.Checked) {
                cbSLIB1.Checked = false;
                cbSLIB2.Checked = false;
                cbSLIB1.Enabled = false;
                cbSLIB2.Enabled = false;
                gbFlash.Enabled = false;
                switch (moduleType) {
                    case MODULE_TYPE.NONE:
                        gbBLE.Enabled = false;
                        tbBOOT.Enabled = true;
                        cb2M.Checked = false;
                        cb4M.Checked = false;
                        break;
                    case MODULE_TYPE.DA16200:
                        gbBLE.Enabled = false;
                        tbBOOT.Enabled = true;
                        cb2M.Checked = false;
                        cb4M.Checked = true;
                        break;
                    case MODULE_TYPE.DA16600:
                        // Only DA16600 enables the BLE group, in both OS branches, so the BLE
                        // image can be picked or dropped only for that module.
                        gbBLE.Enabled = true;
                        tbBOOT.Enabled = true;
                        cb2M.Checked = false;
                        cb4M.Checked = true;
                        break;
                }
            } else {
                // Under ThreadX only DA16200 leaves the flash group enabled. DA16600 is forced to
                // 4M, and with no module both sizes are cleared, which makes updateAddrSizeForm
                // set every address to "0".
                cbSLIB1.Enabled = true;
                cbSLIB2.Enabled = true;
                switch (moduleType) {
                    case MODULE_TYPE.NONE:
                        gbBLE.Enabled = false;
                        gbFlash.Enabled = true;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = false;
                        cb2M.Checked = false;
                        cb4M.Checked = false;
                        break;
                    case MODULE_TYPE.DA16200:
                        gbBLE.Enabled = false;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = true;
                        break;
                    case MODULE_TYPE.DA16600:
                        gbBLE.Enabled = true;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = false;
                        cb2M.Checked = false;
                        cb4M.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the file dialog in the last folder used anywhere in the form. On OK the folder
        /// becomes the new shared pathMain and this slot's directory, the name goes into the
        /// read-only box, and the download box is checked. Cancel changes nothing.
        /// </summary>
        private void tbRTOS1_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            // Setting FileName to a wildcard shows only .img files at first, while the user can
            // still type another name.
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathRTOS1 = Path.GetDirectoryName(openFileDialog1.FileName);
                tbRTOS1.Text = Path.GetFileName(openFileDialog1.FileName);
                cbRTOS1.Checked = true;
            }
        }

        /// <summary>
        /// Same flow as tbRTOS1_MouseClick, for the SLIB1 slot of BOOT_#0.
        /// </summary>
        private void tbSLIB1_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathSLIB1 = Path.GetDirectoryName(openFileDialog1.FileName);
                tbSLIB1.Text = Path.GetFileName(openFileDialog1.FileName);
                cbSLIB1.Checked = true;
            }
        }

        /// <summary>
        /// Same flow as tbRTOS1_MouseClick, for the RTOS2 slot of BOOT_#1.
        /// </summary>
        private void tbRTOS2_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathRTOS2 = Path.GetDirectoryName(openFileDialog1.FileName);
                tbRTOS2.Text = Path.GetFileName(openFileDialog1.FileName);
                cbRTOS2.Checked = true;
            }
        }

        /// <summary>
        /// Same flow as tbRTOS1_MouseClick, for the SLIB2 slot of BOOT_#1.
        /// </summary>
        private void tbSLIB2_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathSLIB2 = Path.GetDirectoryName(openFileDialog1.FileName);
                tbSLIB2.Text = Path.GetFileName(openFileDialog1.FileName);
                cbSLIB2.Checked = true;
            }
        }

        private void setAddress() {
            MODULE_TYPE moduleType;
            if (cbDA16200.Checked) {
                moduleType = MODULE_TYPE.DA16200;
            } else if (cbDA16600.Checked) {
                moduleType = MODULE_TYPE.DA16600;
            } else {
                moduleType = MODULE_TYPE.NONE;
            }

            if (cbFreeRTOS.Checked) {
                switch (moduleType) {
                    case MODULE_TYPE.NONE:
                        gbBLE.Enabled = false;
                        gbFlash.Enabled = true;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = false;
                        cb2M.Checked = false;
                        cb4M.Checked = false;
                        break;
                    case MODULE_TYPE.DA16200:
                        gbBLE.Enabled = false;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = true;
                        break;
                    case MODULE_TYPE.DA16600:
                        tbRTOS1Addr.Text = "a000";
                        tbSLIB1Addr.Text = "18a000";
                        tbRTOS2Addr.Text = "200000";
                        tbSLIB2Addr.Text = "380000";
                        tbBleAddr.Text = "392000";
                        tbData1Addr.Text = "393000";
                        tbData2Addr.Text = "393000";
                        break;
                }
            } else {
                switch (moduleType) {
                    case MODULE_TYPE.NONE:
                        gbBLE.Enabled = false;
                        gbFlash.Enabled = true;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = false;
                        cb2M.Checked = false;
                        cb4M.Checked = false;
                        break;
                    case MODULE_TYPE.DA16200:
                        gbBLE.Enabled = false;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = true;
                        break;
                    case MODULE_TYPE.DA16600:
                        gbBLE.Enabled = true;
                        tbBOOT.Enabled = true;
                        gbFlash.Enabled = false;
                        cb2M.Checked = false;
                        cb4M.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Puts the form back to ThreadX, no module, no flash size and no images, then writes the
        /// ThreadX 4M default addresses. Erase range, boot index, reboot and the port list are left
        /// alone, and nothing is written to pdata.
        /// </summary>
        private void formReset() {
            // Each uncheck that changes a value fires its handler, which clears file names and
            // runs updateAddrSizeForm; with no flash size left, that sets every address to "0", so
            // the defaults below must come after these lines.
            cbFreeRTOS.Checked = false;
            cbDA16200.Checked = false;
            cbDA16600.Checked = false;
            cb4M.Checked = false;
            cb2M.Checked = false;
            cbBOOT.Checked = false;
            cbRTOS1.Checked = false;
            cbSLIB1.Checked = false;
            cbRTOS2.Checked = false;
            cbSLIB2.Checked = false;
            cbBLE.Checked = false;
            cbDATA1.Checked = false;
            cbDATA2.Checked = false;
            tbBOOT.Text = "";
            tbRTOS1.Text = "";
            tbSLIB1.Text = "";
            tbRTOS2.Text = "";
            tbSLIB2.Text = "";
            tbBle.Text = "";
            tbData1.Text = "";
            tbData2.Text = "";
            // These overwrite the zeros left by the handlers above. The BOOT address box is not
            // reset and keeps whatever value it had.
            tbRTOS1Addr.Text = "a000";
            tbSLIB1Addr.Text = "18a000";
            tbRTOS2Addr.Text = "200000";
            tbSLIB2Addr.Text = "380000";
            tbBleAddr.Text = "392000";
            tbData1Addr.Text = "393000";
            tbData2Addr.Text = "393000";
        }

        /// <summary>
        /// Runs only on this form; pdata keeps its values until Done is pressed.
        /// </summary>
        private void bClear_Click(object sender, EventArgs e) {
            formReset();
        }

        /// <summary>
        /// Checks every field in a fixed order and stops at the first bad one with an error popup,
        /// leaving the form open and pdata untouched. Only when all pass are the fields copied into
        /// pdata and the form closed.
        /// </summary>
        private void bConfirm_Click(object sender, EventArgs e) {
            int res;
            // With Change BOOT Index checked, an empty box gets its own error, though the parse
            // below would reject it too.
            if (cbBootIndex.Checked) {
                if (tbBootIndex.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVAILD_NUM, "BOOT index");
                    return;
                }
            }
            // The boot index is parsed as hex even when its checkbox is off, so Done is refused
            // while the box holds anything other than 0 or 1.
            if (!int.TryParse(tbBootIndex.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_NUM, "BOOT index");
                return;
            }
            // The value parsed above must be 0 or 1.
            if (res != 0 && res != 1) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_NUM, "BOOT index");
                return;
            }

            if (cbBOOT.Checked) {
                // This reads the module checked in the dialog; pdata gets it only after every
                // check has passed.
                if (!cbDA16600.Checked) {
                    if (tbBOOT.Text.Length < 1) {
                        pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "BOOT");
                        return;
                    }
                }
            }
            if (cbRTOS1.Checked) {
                if (tbRTOS1.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "RTOS1");
                    return;
                }
            }
            // Every address is parsed whether or not its image is checked, so an unused slot with
            // bad text still blocks Done. HexNumber takes digits only: "1e2000" parses to 1974272,
            // while "0x1e2000" fails, as the prefix is shown by the label beside the box.
            if (!int.TryParse(tbRTOS1Addr.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "RTOS1");
                return;
            }
            if (cbSLIB1.Checked) {
                if (tbSLIB1.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "SLIB1");
                    return;
                }
            }
            if (!int.TryParse(tbSLIB1Addr.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "SLIB1");
                return;
            }
            if (cbRTOS2.Checked) {
                if (tbRTOS2.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "RTOS2");
                    return;
                }
            }
            if (!int.TryParse(tbRTOS2Addr.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "RTOS2");
                return;
            }
            if (cbSLIB2.Checked) {
                if (tbSLIB2.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "SLIB2");
                    return;
                }
            }
            if (!int.TryParse(tbSLIB2Addr.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "SLIB2");
                return;
            }
            if (cbBLE.Checked) {
                if (tbBle.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "BLE");
                    return;
                }
            }
            if (!int.TryParse(tbBleAddr.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "BLE Image");
                return;
            }
            if (cbDATA1.Checked) {
                if (tbData1.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "DATA1");
                    return;
                }
            }
            if (!int.TryParse(tbData1Addr.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "Data1");
                return;
            }
            if (cbDATA2.Checked) {
                if (tbData2.Text.Length < 1) {
                    pdata.displayErrPopUp(this, 0, ERROR.INVALID_FILE_NAME, "DATA2");
                    return;
                }
            }
            if (!int.TryParse(tbData2Addr.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "Data2");
                return;
            }

            // The erase start and size are checked as hex here only, with no check against the
            // flash size or the Erase Flash box.
            if (!int.TryParse(tbEraseStart.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_ADDR, "Erase Start");
                return;
            }
            if (!int.TryParse(tbEraseSize.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out res)) {
                pdata.displayErrPopUp(this, 0, ERROR.INVAILD_SIZE, "Erase Size");
                return;
            }

            // Only after every check has passed does the form write into pdata; all the returns
            // above leave pdata as it was.
            updateDataFromForm();

            // In debug mode the whole form is drawn into a bitmap of its outer size and saved as
            // settings.png in the current directory, overwriting any earlier one.
            if (pdata.debug) {
                Bitmap bitmap = new Bitmap(this.Width, this.Height);
                this.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                bitmap.Save(Directory.GetCurrentDirectory() + "\\settings.png", System.Drawing.Imaging.ImageFormat.Png);
                bitmap.Dispose();
            }
            this.Close();
        }

        /// <summary>
        /// Same flow as tbRTOS1_MouseClick, for the BLE image.
        /// </summary>
        private void tbBleImage_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathBLE = Path.GetDirectoryName(openFileDialog1.FileName);
                tbBle.Text = Path.GetFileName(openFileDialog1.FileName);
                cbBLE.Checked = true;
            }
        }

        /// <summary>
        /// Runs on every change of the DA16200 box, from the user or from code. It clears all image
        /// file names, keeps the two module boxes exclusive, picks a flash size, then recomputes
        /// addresses and the enabled state.
        /// </summary>
        private void cbDA16200_CheckedChanged(object sender, EventArgs e) {
            // Only the names are cleared; the directory fields stay, but updateDataFromForm and
            // bSave drop a slot whose name is empty.
            tbBOOT.Text = "";
            tbRTOS1.Text = "";
            tbRTOS2.Text = "";
            tbSLIB1.Text = "";
            tbSLIB2.Text = "";
            tbData1.Text = "";
            tbData2.Text = "";
            tbBle.Text = "";

            if (cbFreeRTOS.Checked) {
                cb4M.Checked = true;
                cb2M.Checked = false;
                if (cbDA16200.Checked) {
                    // Unchecking DA16600 here fires cbDA16600_CheckedChanged inside this call.
                    // That nested run finds DA16200 checked, takes neither branch, and only
                    // recomputes addresses and the menu before control returns here.
                    cbDA16600.Checked = false;
                    cbBLE.Checked = false;
                } else if (cbDA16200.Checked == false && cbDA16600.Checked == false) {
                    cbBLE.Checked = false;
                }
            } else {
                if (cbDA16200.Checked) {
                    cbDA16600.Checked = false;
                    // Under ThreadX a flash size already chosen is kept; only when neither is
                    // checked does 4M become the default, which fires cb4M_CheckedChanged.
                    if (!cb2M.Checked && !cb4M.Checked) {
                        cb4M.Checked = true;
                    }
                    cbBLE.Checked = false;
                    tbBOOT.Text = "";
                } else if (cbDA16200.Checked == false && cbDA16600.Checked == false) {
                    cbBLE.Checked = false;
                    tbBOOT.Text = "";
                }
            }
            // Addresses are recomputed before enableDisableMenu, which may in turn change a flash
            // box and run updateAddrSizeForm once more.
            updateAddrSizeForm();
            enableDisableMenu();
        }

        /// <summary>
        /// The DA16600 counterpart of cbDA16200_CheckedChanged. Checking it unchecks DA16200 and
        /// forces 4M under both OSes, while the BOOT name is cleared only under FreeRTOS or when
        /// both modules end up unchecked.
        /// </summary>
        private void cbDA16600_CheckedChanged(object sender, EventArgs e) {
            tbRTOS1.Text = "";
            tbRTOS2.Text = "";
            tbSLIB1.Text = "";
            tbSLIB2.Text = "";
            tbData1.Text = "";
            tbData2.Text = "";
            tbBle.Text = "";

            if (cbFreeRTOS.Checked) {
                tbBOOT.Text = "";
                cb4M.Checked = true;
                cb2M.Checked = false;
                if (cbDA16600.Checked) {
                    cbDA16200.Checked = false;
                } else if (cbDA16200.Checked == false && cbDA16600.Checked == false) {
                    cbBLE.Checked = false;
                }
            } else {
                if (cbDA16600.Checked) {
                    cbDA16200.Checked = false;
                    cb4M.Checked = true;
                    cb2M.Checked = false;
                } else if (cbDA16200.Checked == false && cbDA16600.Checked == false) {
                    tbBOOT.Text = "";
                    tbBOOT.Text = "";
                    cbBLE.Checked = false;
                }
            }
            updateAddrSizeForm();
            enableDisableMenu();
        }

        /// <summary>
        /// Fills the address boxes with the defaults for the current OS and flash size and does not
        /// touch the file names. Under FreeRTOS the SLIB boxes keep their old text with a flash
        /// size chosen, as do the BLE box for 2M and for 4M without DA16600.
        /// </summary>
        private void updateAddrSizeForm() {
            if (cbFreeRTOS.Checked) {
                if (cb4M.Checked) {
                    // For example FreeRTOS with 4M on DA16600 gives RTOS1 "23000", RTOS2 "1e2000",
                    // BLE "3ad000" and both DATA slots "3bd000".
                    tbRTOS1Addr.Text = "23000";
                    tbRTOS2Addr.Text = "1e2000";
                    if (cbDA16600.Checked) {
                        tbBleAddr.Text = "3ad000";
                    }
                    tbData1Addr.Text = "3bd000";
                    tbData2Addr.Text = "3bd000";
                } else if (cb2M.Checked) {
                    tbRTOS1Addr.Text = "23000";
                    tbRTOS2Addr.Text = "10b000";
                    tbData1Addr.Text = "1f3000";
                    tbData2Addr.Text = "1f3000";
                } else {
                    // With no flash size checked every address, BOOT included, becomes "0", which
                    // still passes the hex checks in bConfirm_Click.
                    tbBOOT1Addr.Text = "0";
                    tbRTOS1Addr.Text = "0";
                    tbRTOS2Addr.Text = "0";
                    tbSLIB1Addr.Text = "0";
                    tbSLIB2Addr.Text = "0";
                    tbData1Addr.Text = "0";
                    tbData2Addr.Text = "0";
                    tbBleAddr.Text = "0";
                }
            } else {
                // ThreadX with 4M gives RTOS1 "a000", SLIB1 "18a000", RTOS2 "200000", SLIB2
                // "380000", BLE "392000" and both DATA slots "393000".
                if (cb4M.Checked) {
                    tbRTOS1Addr.Text = "a000";
                    tbSLIB1Addr.Text = "18a000";
                    tbRTOS2Addr.Text = "200000";
                    tbSLIB2Addr.Text = "380000";
                    tbBleAddr.Text = "392000";
                    tbData1Addr.Text = "393000";
                    tbData2Addr.Text = "393000";
                } else if (cb2M.Checked) {
                    tbRTOS1Addr.Text = "a000";
                    tbSLIB1Addr.Text = "f1000";
                    tbRTOS2Addr.Text = "fe000";
                    tbSLIB2Addr.Text = "1e5000";
                    tbBleAddr.Text = "1f6000";
                    tbData1Addr.Text = "1f7000";
                    tbData2Addr.Text = "1f7000";
                } else {
                    tbBOOT1Addr.Text = "0";
                    tbRTOS1Addr.Text = "0";
                    tbRTOS2Addr.Text = "0";
                    tbSLIB1Addr.Text = "0";
                    tbSLIB2Addr.Text = "0";
                    tbData1Addr.Text = "0";
                    tbData2Addr.Text = "0";
                    tbBleAddr.Text = "0";
                }
            }
        }

        private void updateAddrSizeDataFromForm() {
            if (cb4M.Checked) {
                pdata.addrSLIB1 = tbSLIB1Addr.Text;
                pdata.addrRTOS2 = tbRTOS2Addr.Text;
                pdata.addrSLIB2 = tbSLIB2Addr.Text;
                pdata.addrBLE = tbBleAddr.Text;
                pdata.addrDATA1 = tbData1Addr.Text;
                pdata.addrDATA2 = tbData2Addr.Text;
            } else {
                pdata.addrSLIB1 = tbSLIB1Addr.Text;
                pdata.addrRTOS2 = tbRTOS2Addr.Text;
                pdata.addrSLIB2 = tbSLIB2Addr.Text;
                pdata.addrBLE = tbBleAddr.Text;
                pdata.addrDATA1 = tbData1Addr.Text;
                pdata.addrDATA2 = tbData2Addr.Text;
            }
        }

        /// <summary>
        /// Keeps the two size boxes exclusive. Checking 4M while 2M is set unchecks 2M, whose
        /// handler runs updateAddrSizeForm first, and this handler then runs it again with the same
        /// result.
        /// </summary>
        private void cb4M_CheckedChanged(object sender, EventArgs e) {
            if (cb4M.Checked) {
                cb2M.Checked = false;
            }
            updateAddrSizeForm();
        }

        /// <summary>
        /// Unchecking a size never checks the other, so both can end up clear, which zeros all
        /// addresses.
        /// </summary>
        private void cb2M_CheckedChanged(object sender, EventArgs e) {
            if (cb2M.Checked) {
                cb4M.Checked = false;
            }
            updateAddrSizeForm();
        }

        /// <summary>
        /// Same flow as tbRTOS1_MouseClick, for the DATA1 image.
        /// </summary>
        private void tbData1Image_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathDATA1 = Path.GetDirectoryName(openFileDialog1.FileName);
                tbData1.Text = Path.GetFileName(openFileDialog1.FileName);
                cbDATA1.Checked = true;
            }
        }

        /// <summary>
        /// Same flow as tbRTOS1_MouseClick, for the DATA2 image.
        /// </summary>
        private void tbData2Image_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathDATA2 = Path.GetDirectoryName(openFileDialog1.FileName);
                tbData2.Text = Path.GetFileName(openFileDialog1.FileName);
                cbDATA2.Checked = true;
            }
        }

        /// <summary>
        /// Copies the whole form into pdata. Each image becomes a full path or "" and each address
        /// is copied as the text bConfirm_Click has already checked as hex.
        /// </summary>
        private void updateDataFromForm() {
            if (cbDA16200.Checked) {
                pdata.moduleType = MODULE_TYPE.DA16200;
                // The BOOT path is built the same way in all three module branches; only the
                // module type stored differs.
                if (pathBOOT1.Length > 0 && tbBOOT.Text.Length > 0) {
                    pdata.fullPathBOOT1 = pathBOOT1 + "\\" + tbBOOT.Text;
                } else {
                    pdata.fullPathBOOT1 = "";
                }
            } else if (cbDA16600.Checked) {
                pdata.moduleType = MODULE_TYPE.DA16600;
                if (pathBOOT1.Length > 0 && tbBOOT.Text.Length > 0) {
                    pdata.fullPathBOOT1 = pathBOOT1 + "\\" + tbBOOT.Text;
                } else {
                    pdata.fullPathBOOT1 = "";
                }
            } else {
                pdata.moduleType = MODULE_TYPE.NONE;
                if (pathBOOT1.Length > 0 && tbBOOT.Text.Length > 0) {
                    pdata.fullPathBOOT1 = pathBOOT1 + "\\" + tbBOOT.Text;
                } else {
                    pdata.fullPathBOOT1 = "";
                }
            }

            // With neither size box checked, pdata still gets F4M, so a NONE flash choice is not
            // kept in pdata.
            if (cb4M.Checked) {
                pdata.flashType = FLASH_TYPE.F4M;
            } else if (cb2M.Checked) {
                pdata.flashType = FLASH_TYPE.F2M;
            } else {
                pdata.flashType = FLASH_TYPE.F4M;
            }

            // A slot whose file name box is empty, for example after a module or OS change cleared
            // it, is stored as "" even though its directory field is still set.
            if (pathRTOS1.Length > 0 && tbRTOS1.Text.Length > 0) {
                pdata.fullPathRTOS1 = pathRTOS1 + "\\" + tbRTOS1.Text;
            } else {
                pdata.fullPathRTOS1 = "";
            }
            pdata.addrRTOS1 = tbRTOS1Addr.Text;
            if (pathSLIB1.Length > 0 && tbSLIB1.Text.Length > 0) {
                pdata.fullPathSLIB1 = pathSLIB1 + "\\" + tbSLIB1.Text;
            } else {
                pdata.fullPathSLIB1 = "";
            }
            pdata.addrSLIB1 = tbSLIB1Addr.Text;
            if (pathRTOS2.Length > 0 && tbRTOS2.Text.Length > 0) {
                pdata.fullPathRTOS2 = pathRTOS2 + "\\" + tbRTOS2.Text;
            } else {
                pdata.fullPathRTOS2 = "";
            }
            pdata.addrRTOS2 = tbRTOS2Addr.Text;
            if (pathSLIB2.Length > 0 && tbSLIB2.Text.Length > 0) {
                pdata.fullPathSLIB2 = pathSLIB2 + "\\" + tbSLIB2.Text;
            } else {
                pdata.fullPathSLIB2 = "";
            }
            pdata.addrSLIB2 = tbSLIB2Addr.Text;
            if (pathBLE.Length > 0 && tbBle.Text.Length > 0) {
                pdata.fullPathBLE = pathBLE + "\\" + tbBle.Text;
            } else {
                pdata.fullPathBLE = "";
            }
            pdata.addrBLE = tbBleAddr.Text;
            if (pathDATA1.Length > 0 && tbData1.Text.Length > 0) {
                pdata.fullPathDATA1 = pathDATA1 + "\\" + tbData1.Text;
            } else {
                pdata.fullPathDATA1 = "";
            }
            pdata.addrDATA1 = tbData1Addr.Text;
            if (pathDATA2.Length > 0 && tbData2.Text.Length > 0) {
                pdata.fullPathDATA2 = pathDATA2 + "\\" + tbData2.Text;
            } else {
                pdata.fullPathDATA2 = "";
            }
            pdata.addrDATA2 = tbData2Addr.Text;

            // Erase start and size go in as the raw hex text.
            pdata.eraseStart = tbEraseStart.Text;
            pdata.eraseSize = tbEraseSize.Text;
            pdata.addrDATA2 = tbData2Addr.Text;

            // The download flags are taken from the checkboxes as they are, so a checked slot may
            // go in with an empty path when its name was cleared, except BOOT outside DA16600,
            // which bConfirm_Click rejects.
            pdata.downBOOT = cbBOOT.Checked;
            pdata.downRTOS1 = cbRTOS1.Checked;
            pdata.downSLIB1 = cbSLIB1.Checked;
            pdata.downRTOS2 = cbRTOS2.Checked;
            pdata.downSLIB2 = cbSLIB2.Checked;
            pdata.downBLE = cbBLE.Checked;
            pdata.downDATA1 = cbDATA1.Checked;
            pdata.downDATA2 = cbDATA2.Checked;

            pdata.addrBootIndex = tbBootIndexAdr.Text;
            pdata.BootIndex = tbBootIndex.Text;

            pdata.changeBootIndex = cbBootIndex.Checked;
            pdata.reboot = cbReboot.Checked;
            pdata.eraseAll = cbEraseAll.Checked;
        }

        /// <summary>
        /// Fills the form from pdata in a set order: OS, then module and flash, then default
        /// addresses, then saved paths and addresses, then the remaining flags, and last the
        /// enabled state. Each earlier step fires handlers that clear names or reset addresses, so
        /// the saved values must come after them.
        /// </summary>
        private void updateSettingFormFromData() {
            if (pdata.osType == OS_TYPE.FREERTOS) {
                // This fires cbFreeRTOS_CheckedChanged whenever the state changes. The handler
                // sets pdata.osType and the boot index address, and the end of this method
                // overwrites that address again.
                cbFreeRTOS.Checked = true;
                tbBootIndexAdr.Text = "22000";
            } else {
                cbFreeRTOS.Checked = false;
                tbBootIndexAdr.Text = "9000";
            }

            if (pdata.moduleType == MODULE_TYPE.NONE) {
                // With no module selected, the BOOT path is restored here before the module and
                // flash boxes are cleared. It is restored again below after those handlers have
                // emptied tbBOOT.
                if (pdata.fullPathBOOT1.Length > 0) {
                    pathBOOT1 = Path.GetDirectoryName(pdata.fullPathBOOT1);
                    tbBOOT.Text = Path.GetFileName(pdata.fullPathBOOT1);
                }
                cbDA16200.Checked = false;
                cbDA16600.Checked = false;
                cb4M.Checked = false;
                cb2M.Checked = false;
            } else if (pdata.moduleType == MODULE_TYPE.DA16200) {
                // Checking the module fires cbDA16200_CheckedChanged, which under FreeRTOS checks
                // 4M itself; the flash lines below then set the size stored in pdata.
                cbDA16200.Checked = true;
                if (pdata.flashType == FLASH_TYPE.F4M) {
                    cb4M.Checked = true;
                    cb2M.Checked = false;
                } else {
                    cb4M.Checked = false;
                    cb2M.Checked = true;
                }
            } else {
                cbDA16600.Checked = true;
                if (pdata.flashType == FLASH_TYPE.F4M) {
                    cb4M.Checked = true;
                    cb2M.Checked = false;
                } else {
                    cb4M.Checked = false;
                    cb2M.Checked = true;
                }
            }
            // The defaults for the chosen OS and flash size go in first; the addresses restored
            // below replace them. With neither flash size checked, every default is "0".
            updateAddrSizeForm();

            // The module and flash handlers above emptied tbBOOT, so the saved BOOT file is put
            // back here; if pdata has none, the box stays empty.
            if (pdata.fullPathBOOT1.Length > 0) {
                pathBOOT1 = Path.GetDirectoryName(pdata.fullPathBOOT1);
                tbBOOT.Text = Path.GetFileName(pdata.fullPathBOOT1);
            }

            if (pdata.fullPathRTOS1.Length > 0) {
                pathRTOS1 = Path.GetDirectoryName(pdata.fullPathRTOS1);
                tbRTOS1.Text = Path.GetFileName(pdata.fullPathRTOS1);
            } else {
                pathRTOS1 = "";
                tbRTOS1.Text = "";
            }

            // The saved address replaces the default that updateAddrSizeForm just wrote.
            tbRTOS1Addr.Text = pdata.addrRTOS1;

            if (pdata.fullPathSLIB1.Length > 0) {
                pathSLIB1 = Path.GetDirectoryName(pdata.fullPathSLIB1);
                tbSLIB1.Text = Path.GetFileName(pdata.fullPathSLIB1);
            } else {
                pathSLIB1 = "";
                tbSLIB1.Text = "";
            }

            tbSLIB1Addr.Text = pdata.addrSLIB1;

            if (pdata.fullPathRTOS2.Length > 0) {
                pathRTOS2 = Path.GetDirectoryName(pdata.fullPathRTOS2);
                tbRTOS2.Text = Path.GetFileName(pdata.fullPathRTOS2);
            } else {
                pathRTOS2 = "";
                tbRTOS2.Text = "";
            }

            tbRTOS2Addr.Text = pdata.addrRTOS2;

            if (pdata.fullPathSLIB2.Length > 0) {
                pathSLIB2 = Path.GetDirectoryName(pdata.fullPathSLIB2);
                tbSLIB2.Text = Path.GetFileName(pdata.fullPathSLIB2);
            } else {
                pathSLIB2 = "";
                tbSLIB2.Text = "";
            }

            tbSLIB2Addr.Text = pdata.addrSLIB2;

            if (pdata.fullPathBLE.Length > 0) {
                pathBLE = Path.GetDirectoryName(pdata.fullPathBLE);
                tbBle.Text = Path.GetFileName(pdata.fullPathBLE);
            } else {
                pathBLE = "";
                tbBle.Text = "";
            }

            tbBleAddr.Text = pdata.addrBLE;

            if (pdata.fullPathDATA1.Length > 0) {
                pathDATA1 = Path.GetDirectoryName(pdata.fullPathDATA1);
                tbData1.Text = Path.GetFileName(pdata.fullPathDATA1);
            } else {
                pathDATA1 = "";
                tbData1.Text = "";
            }

            tbData1Addr.Text = pdata.addrDATA1;

            if (pdata.fullPathDATA2.Length > 0) {
                pathDATA2 = Path.GetDirectoryName(pdata.fullPathDATA2);
                tbData2.Text = Path.GetFileName(pdata.fullPathDATA2);
            } else {
                pathDATA2 = "";
                tbData2.Text = "";
            }

            tbData2Addr.Text = pdata.addrDATA2;

            tbEraseStart.Text = pdata.eraseStart;
            tbEraseSize.Text = pdata.eraseSize;

            // These download and option checkboxes have no CheckedChanged handlers, so setting
            // them changes nothing else.
            cbBOOT.Checked = pdata.downBOOT;
            cbRTOS1.Checked = pdata.downRTOS1;
            cbSLIB1.Checked = pdata.downSLIB1;
            cbRTOS2.Checked = pdata.downRTOS2;
            cbSLIB2.Checked = pdata.downSLIB2;
            cbBLE.Checked = pdata.downBLE;
            cbDATA1.Checked = pdata.downDATA1;
            cbDATA2.Checked = pdata.downDATA2;

            cbReboot.Checked = pdata.reboot;
            cbEraseAll.Checked = pdata.eraseAll;
            cbBootIndex.Checked = pdata.changeBootIndex;
            tbBootIndex.Text = pdata.BootIndex;
            tbBootIndexAdr.Text = pdata.addrBootIndex;
            // Run last so saved SLIB flags are cleared under FreeRTOS; if it changes a flash box,
            // the flash handler runs updateAddrSizeForm and replaces the addresses restored above
            // with defaults.
            enableDisableMenu();
        }

        /// <summary>
        /// A missing line or one shorter than 3 characters rejects the whole file. In that case the
        /// form is reset and the reader is closed here. The caller must return without touching the
        /// reader again.
        /// </summary>
        private string ReadAndCheckLine(StreamReader sr) {
            String line = sr.ReadLine();
            if (line == null || line.Length < 3) {
                pdata.displayErrPopUp(this, 0, ERROR.INVALID_SETTING_FILE, null);
                formReset();
                sr.Close();
                return null;
            }
            return line;
        }

        /// <summary>
        /// Loads settings.txt from the current directory into the form, line by line in the order
        /// bSave writes them. Only the port list goes straight into pdata; the rest reaches pdata
        /// only when Done is pressed.
        /// </summary>
        private void bRead_Click(object sender, EventArgs e) {
            String[] delimiter = { "|" };
            // A missing file shows an error and changes nothing.
            if (File.Exists(Directory.GetCurrentDirectory() + "\\settings.txt") != true) {
                pdata.displayErrPopUp(this, 0, ERROR.NO_SETTING_FILE, null);
                return;
            }
            StreamReader sr = new StreamReader(Directory.GetCurrentDirectory() + "\\settings.txt");

            //Port List
            String[] port = sr.ReadLine().Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            // More than 16 non-empty port entries end the read silently, before any port is
            // stored.
            if (port.Length > 16) {
                sr.Close();
                return;
            }
            for (int i = 0; i < port.Length; i++) {
                pdata.settingPort[i] = port[i];
            }
            // Ports absent from the line are blanked, so the 16 slots never keep entries from an
            // earlier read.
            for (int i = port.Length; i < 16; i++) {
                pdata.settingPort[i] = "";
            }

            string dataLine;
            string[] data;
            //FreeRTOS or Threadx
            dataLine = sr.ReadLine();
            // A short or missing OS line ends the read with no popup and no reset, keeping the
            // port list already stored.
            if (dataLine == null || dataLine.Length < 5) {
                sr.Close();
                return;
            }
            // Lines start with the delimiter, so data[0] is always empty and the value sits in
            // data[1]: "|FreeRTOS| //OS : FreeRTOS, ThreadX" splits into "", "FreeRTOS" and the
            // trailing note, which is ignored.
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1] == "FreeRTOS") {
                // This fires cbFreeRTOS_CheckedChanged when the state changes, setting
                // pdata.osType at once and clearing every file name, which is why the image lines
                // are read only after the OS, module and flash lines.
                cbFreeRTOS.Checked = true;
            } else if (data[1] == "ThreadX") {
                cbFreeRTOS.Checked = false;
            } else {
                formReset();
                sr.Close();
                return;
            }

            //DA16200 or DA16600 or NONE
            dataLine = sr.ReadLine();
            // A short or missing module line also ends the read quietly, leaving the OS already
            // set.
            if (dataLine == null || dataLine.Length < 3) {
                sr.Close();
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            // The module is set with both boxes in one step; each change fires its handler, which
            // clears names and resets addresses.
            if (data[1] == "NONE") {
                cbDA16200.Checked = false;
                cbDA16600.Checked = false;
            } else if (data[1] == "DA16200") {
                cbDA16200.Checked = true;
                cbDA16600.Checked = false;
            } else if (data[1] == "DA16600") {
                cbDA16200.Checked = false;
                cbDA16600.Checked = true;
            } else {
                formReset();
                sr.Close();
                return;
            }

            //4M or 2M or NONE
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            // Setting the size fires its handler, which writes the default addresses that the
            // image lines below then overwrite.
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1] == "4M") {
                cb4M.Checked = true;
                cb2M.Checked = false;
            } else if (data[1] == "2M") {
                cb4M.Checked = false;
                cb2M.Checked = true;
            } else if (data[1] == "NONE") {
                cb4M.Checked = false;
                cb2M.Checked = false;
            } else {
                formReset();
                sr.Close();
                return;
            }

            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            // A path of one character or less counts as no image. For BOOT the stored address
            // field, data[2], is not read, so the BOOT address box keeps its own value.
            if (data[1].Length > 1) {
                pathBOOT1 = Path.GetDirectoryName(data[1]);
                tbBOOT.Text = Path.GetFileName(data[1]);
                cbBOOT.Checked = true;
            } else {
                pathBOOT1 = "";
                tbBOOT.Text = "";
                cbBOOT.Checked = false;
            }
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            // For example "||a000| // note" splits into "", "", "a000" and the note, so RTOS1 is
            // left with no image and unchecked, at address "a000".
            if (data[1].Length > 1) {
                pathRTOS1 = Path.GetDirectoryName(data[1]);
                tbRTOS1.Text = Path.GetFileName(data[1]);
                cbRTOS1.Checked = true;
            } else {
                pathRTOS1 = "";
                tbRTOS1.Text = "";
                cbRTOS1.Checked = false;
            }
            // The address text is taken as it is; it is checked as hex only when Done is pressed.
            tbRTOS1Addr.Text = data[2];
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1].Length > 1) {
                pathSLIB1 = Path.GetDirectoryName(data[1]);
                tbSLIB1.Text = Path.GetFileName(data[1]);
                cbSLIB1.Checked = true;
            } else {
                pathSLIB1 = "";
                tbSLIB1.Text = "";
                cbSLIB1.Checked = false;
            }
            tbSLIB1Addr.Text = data[2];
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1].Length > 1) {
                pathRTOS2 = Path.GetDirectoryName(data[1]);
                tbRTOS2.Text = Path.GetFileName(data[1]);
                cbRTOS2.Checked = true;
            } else {
                pathRTOS2 = "";
                tbRTOS2.Text = "";
                cbRTOS2.Checked = false;
            }
            tbRTOS2Addr.Text = data[2];
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1].Length > 1) {
                pathSLIB2 = Path.GetDirectoryName(data[1]);
                tbSLIB2.Text = Path.GetFileName(data[1]);
                cbSLIB2.Checked = true;
            } else {
                pathSLIB2 = "";
                tbSLIB2.Text = "";
                cbSLIB2.Checked = false;
            }
            tbSLIB2Addr.Text = data[2];
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1].Length > 1) {
                pathBLE = Path.GetDirectoryName(data[1]);
                tbBle.Text = Path.GetFileName(data[1]);
                cbBLE.Checked = true;
            } else {
                pathBLE = "";
                tbBle.Text = "";
                cbBLE.Checked = false;
            }
            tbBleAddr.Text = data[2];
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1].Length > 1) {
                pathDATA1 = Path.GetDirectoryName(data[1]);
                tbData1.Text = Path.GetFileName(data[1]);
                cbDATA1.Checked = true;
            } else {
                pathDATA1 = "";
                tbData1.Text = "";
                cbDATA1.Checked = false;
            }
            tbData1Addr.Text = data[2];
            dataLine = ReadAndCheckLine(sr);
            if (dataLine == null) {
                return;
            }
            data = dataLine.Split(delimiter, StringSplitOptions.None);
            if (data[1].Length > 1) {
                pathDATA2 = Path.GetDirectoryName(data[1]);
                tbData2.Text = Path.GetFileName(data[1]);
                cbDATA2.Checked = true;
            } else {
                pathDATA2 = "";
                tbData2.Text = "";
                cbDATA2.Checked = false;
            }
            tbData2Addr.Text = data[2];

            // Reaching here means all twelve lines were read; the early returns above close the
            // reader themselves, directly or through ReadAndCheckLine.
            sr.Close();

            // Applies the FreeRTOS and module rules to what was loaded, for example unchecking
            // SLIB images read under FreeRTOS.
            enableDisableMenu();

            using (CenterWinDialog cwd = new CenterWinDialog(this)) {
                pdata.MessageBoxShow(this, "READ DONE!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes the form to settings.txt in the current directory, replacing any earlier file, in
        /// the line order bRead expects. Only ports come from pdata; the rest is taken from the
        /// form as shown, even if not yet confirmed with Done. Erase, reboot and boot index options
        /// are not saved.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e) {
            StreamWriter sw = new StreamWriter(Directory.GetCurrentDirectory() + "\\settings.txt");
            if (sw == null) {
                return;
            }

            //Port List
            for (int i = 0; i < 16; i++) {
                // The port line has 16 fields and ends with a closing delimiter, for example
                // "|a|b||...|" with empty entries for unused ports; bRead drops the empty ones.
                sw.Write("|" + pdata.settingPort[i]);
            }
            sw.WriteLine("|");

            //FreeRTOS or Threadx
            if (cbFreeRTOS.Checked) {
                // Text after the second delimiter is a note for people reading the file; bRead
                // looks only at field 1 here.
                sw.WriteLine("|FreeRTOS| //OS : FreeRTOS, ThreadX");
            } else {
                sw.WriteLine("|ThreadX| //OS : FreeRTOS, ThreadX");
            }

            //DA16200 or DA16600
            if (cbDA16200.Checked) {
                sw.WriteLine("|DA16200| //Module : NONE, DA16200, DA16600");
            } else if (cbDA16600.Checked) {
                sw.WriteLine("|DA16600| //Module : NONE, DA16200, DA16600");
            } else {
                sw.WriteLine("|NONE| //Module : NONE, DA16200, DA16600");
            }

            //4M or 2M
            if (cb4M.Checked) {
                sw.WriteLine("|4M| //Flash Size : NONE, 4M, 2M");
            } else if (cb2M.Checked) {
                sw.WriteLine("|2M| //Flash Size : NONE, 4M, 2M");
            } else {
                sw.WriteLine("|NONE| //Flash Size : NONE, 4M, 2M");
            }

            //BOOT setting
            if (pathBOOT1.Length > 0 && tbBOOT.Text.Length > 0) {
                // Each image line is "|path|address|" followed by a note. The BOOT address is
                // written even though bRead does not read it back.
                sw.WriteLine("|" + pathBOOT1 + "\\" + tbBOOT.Text + "|" + tbBOOT1Addr.Text + "| // |PATH|START ADDR| for SFLASH_#0_BOOT");
            } else {
                // With no image the path field is left empty, giving "||address|", which bRead
                // reads as an unchecked slot.
                sw.WriteLine("||" + tbBOOT1Addr.Text + "| // |PATH|START ADDR| for SFLASH_#0_BOOT");
            }

            if (pathRTOS1.Length > 0 && tbRTOS1.Text.Length > 0) {
                sw.WriteLine("|" + pathRTOS1 + "\\" + tbRTOS1.Text + "|" + tbRTOS1Addr.Text + "| // |PATH|START ADDR| for SFLASH_#0_RTOS");
            } else {
                sw.WriteLine("||" + tbRTOS1Addr.Text + "| // |PATH|START ADDR| for SFLASH_#0_RTOS");
            }

            if (pathSLIB1.Length > 0 && tbSLIB1.Text.Length > 0) {
                sw.WriteLine("|" + pathSLIB1 + "\\" + tbSLIB1.Text + "|" + tbSLIB1Addr.Text + "| // |PATH|START ADDR| for SFLASH_#0_SLIB");
            } else {
                sw.WriteLine("||" + tbSLIB1Addr.Text + "| // |PATH|START ADDR| for SFLASH_#0_SLIB");
            }

            if (pathRTOS2.Length > 0 && tbRTOS2.Text.Length > 0) {
                sw.WriteLine("|" + pathRTOS2 + "\\" + tbRTOS2.Text + "|" + tbRTOS2Addr.Text + "| // |PATH|START ADDR| for SFLASH_#1_RTOS");
            } else {
                sw.WriteLine("||" + tbRTOS2Addr.Text + "| // |PATH|START ADDR| for SFLASH_#1_RTOS");
            }

            if (pathSLIB2.Length > 0 && tbSLIB2.Text.Length > 0) {
                sw.WriteLine("|" + pathSLIB2 + "\\" + tbSLIB2.Text + "|" + tbSLIB2Addr.Text + "| // |PATH|START ADDR| for SFLASH_#1_SLIB");
            } else {
                sw.WriteLine("||" + tbSLIB2Addr.Text + "| // |PATH|START ADDR| for SFLASH_#1_SLIB");
            }

            if (pathBLE.Length > 0 && tbBle.Text.Length > 0) {
                sw.WriteLine("|" + pathBLE + "\\" + tbBle.Text + "|" + tbBleAddr.Text + "| // |PATH|START ADDR|forBLE");
            } else {
                sw.WriteLine("||" + tbBleAddr.Text + "| // |PATH|START ADDR| forBLE");
            }

            if (pathDATA1.Length > 0 && tbData1.Text.Length > 0) {
                sw.WriteLine("|" + pathDATA1 + "\\" + tbData1.Text + "|" + tbData1Addr.Text + "| // |PATH|START ADDR| for DATA1");
            } else {
                sw.WriteLine("||" + tbData1Addr.Text + "| // |PATH|START ADDR| for DATA1");
            }

            if (pathDATA2.Length > 0 && tbData2.Text.Length > 0) {
                sw.WriteLine("|" + pathDATA2 + "\\" + tbData2.Text + "|" + tbData2Addr.Text + "| // |PATH|START ADDR| for DATA2");
            } else {
                sw.WriteLine("||" + tbData2Addr.Text + "| // |PATH|START ADDR| for DATA2");
            }

            // Closing flushes the writer; the message below is shown only after the file is
            // complete.
            sw.Close();

            pdata.MessageBoxShow(this, "SAVE DONE!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same flow as tbRTOS1_MouseClick, for the BOOT image.
        /// </summary>
        private void tbBOOT_MouseClick(object sender, MouseEventArgs e) {
            openFileDialog1.InitialDirectory = pdata.pathMain;
            openFileDialog1.FileName = "*.img";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                pdata.pathMain = Path.GetDirectoryName(openFileDialog1.FileName);
                pathBOOT1 = Path.GetDirectoryName(openFileDialog1.FileName);
                tbBOOT.Text = Path.GetFileName(openFileDialog1.FileName);
                cbBOOT.Checked = true;
            }
        }

        /// <summary>
        /// Takes the dropped file list and hands it to the matching check method as the sender
        /// argument; drops of other data, a null list or an empty list are ignored.
        /// </summary>
        private void GbBOOT0_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true) {
                string[] strData = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (strData == null) {
                    return;
                }
                if (strData.Length > 0) {
                    fileCheckDragDropGbBOOT0(strData, null);
                }
            }
        }

        private void GbBOOT1_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true) {
                string[] strData = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (strData == null) {
                    return;
                }
                if (strData.Length > 0) {
                    fileCheckDragDropGbBOOT1(strData, null);
                }
            }
        }

        private void GbBLE_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true) {
                string[] strData = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (strData == null) {
                    return;
                }
                if (strData.Length > 0) {
                    fileCheckDragDropGbBLE(strData, null);
                }
            }
        }

        private void GbDATA_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true) {
                string[] strData = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (strData == null) {
                    return;
                }
                if (strData.Length > 0) {
                    fileCheckDragDropGbDATA(strData, null);
                }
            }
        }

        /// <summary>
        /// Shared by all four group boxes: file drops are accepted, anything else is refused so the
        /// cursor shows no drop.
        /// </summary>
        private void Gb_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true) {
                e.Effect = DragDropEffects.All;
            } else {
                e.Data.GetFormats();
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Sorts dropped files into the BOOT_#0 slots by case-sensitive substrings of the file
        /// name. The first loop only counts matches, so a drop with none leaves the form unchanged.
        /// In the second loop a later file overwrites an earlier one in the same slot, and each hit
        /// also sets the shared pathMain.
        /// </summary>
        private void fileCheckDragDropGbBOOT0(Object sender, EventArgs e) {
            string[] strData = (string[])sender;
            int resType = 0;
            for (int j = 0; j < strData.Length; j++) {
                if (cbFreeRTOS.Checked) {
                    // Under FreeRTOS only FBOOT and FRTOS names count; SLIB files are ignored, as
                    // the SLIB slots are locked in that mode.
                    if (Path.GetFileName(strData[j]).Contains("FBOOT") || Path.GetFileName(strData[j]).Contains("FRTOS")) {
                        resType++;
                    }
                } else {
                    if (Path.GetFileName(strData[j]).Contains("BOOT") || Path.GetFileName(strData[j]).Contains("RTOS") || Path.GetFileName(strData[j]).Contains("SLIB")) {
                        resType++;
                    }
                }
            }
            if (resType > 0) {
                for (int j = 0; j < strData.Length; j++) {
                    if (cbFreeRTOS.Checked) {
                        if (Path.GetFileName(strData[j]).Contains("FBOOT")) {
                            pdata.pathMain = Path.GetDirectoryName(strData[j]);
                            pathBOOT1 = Path.GetDirectoryName(strData[j]);
                            tbBOOT.Text = Path.GetFileName(strData[j]);
                            cbBOOT.Checked = true;
                        }
                        if (Path.GetFileName(strData[j]).Contains("FRTOS")) {
                            pdata.pathMain = Path.GetDirectoryName(strData[j]);
                            pathRTOS1 = Path.GetDirectoryName(strData[j]);
                            tbRTOS1.Text = Path.GetFileName(strData[j]);
                            cbRTOS1.Checked = true;
                        }
                        // Skips the ThreadX tests below, which would also match FBOOT and FRTOS,
                        // since those names contain BOOT and RTOS.
                        continue;
                    }
                    // The tests are not exclusive: a name holding both BOOT and RTOS fills both
                    // slots with the same file.
                    if (Path.GetFileName(strData[j]).Contains("BOOT")) {
                        pdata.pathMain = Path.GetDirectoryName(strData[j]);
                        pathBOOT1 = Path.GetDirectoryName(strData[j]);
                        tbBOOT.Text = Path.GetFileName(strData[j]);
                        cbBOOT.Checked = true;
                    }
                    if (Path.GetFileName(strData[j]).Contains("RTOS")) {
                        pdata.pathMain = Path.GetDirectoryName(strData[j]);
                        pathRTOS1 = Path.GetDirectoryName(strData[j]);
                        tbRTOS1.Text = Path.GetFileName(strData[j]);
                        cbRTOS1.Checked = true;
                    }
                    if (Path.GetFileName(strData[j]).Contains("SLIB")) {
                        pdata.pathMain = Path.GetDirectoryName(strData[j]);
                        pathSLIB1 = Path.GetDirectoryName(strData[j]);
                        tbSLIB1.Text = Path.GetFileName(strData[j]);
                        cbSLIB1.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// The BOOT_#1 version of the same two-pass check, filling RTOS2 from FRTOS names under
        /// FreeRTOS, or RTOS2 and SLIB2 from RTOS and SLIB names under ThreadX.
        /// </summary>
        private void fileCheckDragDropGbBOOT1(Object sender, EventArgs e) {
            string[] strData = (string[])sender;
            int resType = 0;
            for (int j = 0; j < strData.Length; j++) {
                if (cbFreeRTOS.Checked) {
                    if (Path.GetFileName(strData[j]).Contains("FRTOS")) {
                        resType++;
                    }
                } else {
                    if (Path.GetFileName(strData[j]).Contains("RTOS") || Path.GetFileName(strData[j]).Contains("SLIB")) {
                        resType++;
                    }
                }
            }
            if (resType > 0) {
                for (int j = 0; j < strData.Length; j++) {
                    if (cbFreeRTOS.Checked) {
                        if (Path.GetFileName(strData[j]).Contains("FRTOS")) {
                            pdata.pathMain = Path.GetDirectoryName(strData[j]);
                            pathRTOS2 = Path.GetDirectoryName(strData[j]);
                            tbRTOS2.Text = Path.GetFileName(strData[j]);
                            cbRTOS2.Checked = true;
                        }
                    } else {
                        if (Path.GetFileName(strData[j]).Contains("RTOS")) {
                            pdata.pathMain = Path.GetDirectoryName(strData[j]);
                            pathRTOS2 = Path.GetDirectoryName(strData[j]);
                            tbRTOS2.Text = Path.GetFileName(strData[j]);
                            cbRTOS2.Checked = true;
                        }
                        if (Path.GetFileName(strData[j]).Contains("SLIB")) {
                            pdata.pathMain = Path.GetDirectoryName(strData[j]);
                            pathSLIB2 = Path.GetDirectoryName(strData[j]);
                            tbSLIB2.Text = Path.GetFileName(strData[j]);
                            cbSLIB2.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only names containing lowercase da14531, and only while DA16600 is checked; with
        /// any other module the count stays 0 and the drop does nothing.
        /// </summary>
        private void fileCheckDragDropGbBLE(Object sender, EventArgs e) {
            string[] strData = (string[])sender;
            int resType = 0;
            for (int j = 0; j < strData.Length; j++) {
                if (cbDA16600.Checked) {
                    if (Path.GetFileName(strData[j]).Contains("da14531")) {
                        resType++;
                    }
                }
            }
            if (resType > 0) {
                for (int j = 0; j < strData.Length; j++) {
                    if (Path.GetFileName(strData[j]).Contains("da14531")) {
                        pdata.pathMain = Path.GetDirectoryName(strData[j]);
                        pathBLE = Path.GetDirectoryName(strData[j]);
                        tbBle.Text = Path.GetFileName(strData[j]);
                        cbBLE.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Matches DATA1 and DATA2 names whatever the OS or module, so one drop can fill both
        /// slots.
        /// </summary>
        private void fileCheckDragDropGbDATA(Object sender, EventArgs e) {
            string[] strData = (string[])sender;
            int resType = 0;
            for (int j = 0; j < strData.Length; j++) {
                if (Path.GetFileName(strData[j]).Contains("DATA1") || Path.GetFileName(strData[j]).Contains("DATA2")) {
                    resType++;
                }
            }
            if (resType > 0) {
                for (int j = 0; j < strData.Length; j++) {
                    if (Path.GetFileName(strData[j]).Contains("DATA1")) {
                        pdata.pathMain = Path.GetDirectoryName(strData[j]);
                        pathDATA1 = Path.GetDirectoryName(strData[j]);
                        tbData1.Text = Path.GetFileName(strData[j]);
                        cbDATA1.Checked = true;
                    }
                    if (Path.GetFileName(strData[j]).Contains("DATA2")) {
                        pdata.pathMain = Path.GetDirectoryName(strData[j]);
                        pathDATA2 = Path.GetDirectoryName(strData[j]);
                        tbData2.Text = Path.GetFileName(strData[j]);
                        cbDATA2.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every change of the FreeRTOS box. It clears all file names, records the OS in
        /// pdata at once, sets the boot index address default for that OS, then recomputes
        /// addresses and the enabled state.
        /// </summary>
        private void cbFreeRTOS_CheckedChanged(object sender, EventArgs e) {
            tbBOOT.Text = "";
            tbRTOS1.Text = "";
            tbRTOS2.Text = "";
            tbSLIB1.Text = "";
            tbSLIB2.Text = "";
            tbData1.Text = "";
            tbData2.Text = "";
            tbBle.Text = "";

            if (cbFreeRTOS.Checked) {
                // The boot index address default is "22000" under FreeRTOS and "9000" under
                // ThreadX; any address typed there before is replaced.
                pdata.osType = OS_TYPE.FREERTOS;
                tbBootIndexAdr.Text = "22000";
            } else {
                pdata.osType = OS_TYPE.THREADX;
                tbBootIndexAdr.Text = "9000";
            }

            updateAddrSizeForm();
            enableDisableMenu();
        }
    }
}
