/*
 * Shared declarations for the downloader: a callback shape taking a port index, error kinds for
 * popups, and enums for download stages, packet replies, module, OS and flash types. VerifyForm
 * uses ERROR.ERR_PORT_OPEN, and its Recieved handler has the same int-index shape as CommCallback.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace MultiDownLoader
{
    /// <summary>
    /// Takes the zero-based port index, the same index VerifyForm uses for its per-port arrays.
    /// </summary>
    internal delegate void CommCallback(int index);

    /// <summary>
    /// Error kinds passed to the error popup; VerifyForm reports a port that fails to open as
    /// ERR_PORT_OPEN with a one-based terminal number.
    /// </summary>
    public enum ERROR
    {
        NO_PORT_SELECT,
        NO_PORT_AVAILABLE,
        PORT_CHANGED,
        ERR_PORT_OPEN,
        UART_TIMEOUT,
        INVAILD_ADDR,
        INVAILD_SIZE,
        INVALID_SETTING_FILE,
        NO_SETTING_FILE,
        INVALID_FILE_NAME,
        FILE_NOT_EXISTED,
        NO_FILE_SELECTED,
        INVAILD_NUM,
        COMMON
    }

    public enum DN_STATUS {
        OPEN,
        C_STATE,
        CHECK_DUT,
        RESET,
        RESET_RDY,
        MROM_RDY,
        GET_FINFO,
        FINFO_DONE,
        GET_BRD_FINFO,
        BRD_FINFO_DONE,
        DN_START,
        DN_RDY,
        ERASING,
        ERASE_DONE,
        BOOT_DN,
        BOOT_DONE,
        RTOS1_DN,
        RTOS1_DONE,
        RTOS2_DN,
        RTOS2_DONE,
        SLIB1_DN,
        SLIB1_DONE,
        SLIB2_DN,
        SLIB2_DONE,
        BLE_DN,
        BLE_DONE,
        DATA1_DN,
        DATA1_DONE,
        DATA2_DN,
        DATA2_DONE,
        CHG_INDEX,
        REBOOT,
        ALL_DONE,
        NO_SFDP_IN_RAM,
        NO_RCV_ERROR,
        ERROR,
        OPEN_ERROR,
        NO_FILE_ERROR,
        SEND_ERROR,
        TIMEOUT_ERROR,
        NO_MROM_ERROR,
        NO_ACK_ERROR,
        DN_ERROR,
        MISMATCH_ID_RAM,
        MISMATCH_ID_BL,
        NO_SFDP
    }

    public enum PK_STATUS
    {
        NONE,
        SEND,
        ACK,
        NAK,
        C,
        TIMEOUT
    }

    public enum MODULE_TYPE
    {
        NONE,
        DA16200,
        DA16600
    }

    public enum OS_TYPE
    {
        THREADX,
        FREERTOS
    }

    public enum FLASH_TYPE
    {
        F4M,
        F2M
    }
}
