using System;

namespace DeviceCtrlLibrary
{
    public enum EventBufferOffset
    {
        /// <summary>
        /// The trailing hex in each comment equals the decimal value minus 128, for example 137 -
        /// 128 = 0x11.
        /// </summary>
        MatrixConnected = 137, // 0x11
        MatrixOutputNum = 198, //0x46
        MatrixInput     = 128, //0x00
        MatrixIp        = 174, //0x1D
        MatrixPassword  = 178, //0x21
    }
    /// <summary>
    /// Query status
    /// </summary>
    public enum QueryStatus
    {
        /// <summary>
        /// Values except QueryDone are distinct single bits, so several pending queries can be ORed
        /// into one mask; 0 means none.
        /// </summary>
        QueryDone                = 0,   // 0x0000
        QueryDeviceSettings      = 1,   // 0x0001
        QueryCommonSettings      = 2,   // 0x0002
        QueryInputPresetRelatedInfo    = 4,   // 0x0004
        QueryUserPresetRelatedInfo    = 8,   // 0x0008
        QueryInpAutoImage       = 16,  // 0x0010
        QueryCommonAudioSettings= 32,  // 0x0020
        QueryPosSize            = 64,  // 0x0040
        QueryInpSampling        = 128,  // 0x0080
        QueryReconfigSettings   = 256,  // 0x0100
        QueryDeviceResettings   = 512,  // 0x0200
        QueryResetPicImgPosSize = 1024, // 0x0400
        QueryDeviceStatus       = 2048, // 0x0800
    }

    public enum ResponseStatus
    {
        /// <summary>
        /// Numbered from zero, with OK as 0.
        /// </summary>
        OK = 0,   // 0x0000,
        NULL = 1, // 0x0001,
        Error = 2,// 0x0002,
    }

    /// <summary>
    /// These 2 actions are not commands to the device but Drilldown from DevSetup - Reset All Settings
    /// </summary>
    public enum SaveRestore
    {
        /// <summary>
        /// Members have no explicit values, so inserting one renumbers those after it.
        /// </summary>
        None,
        Save,
        Restore,
        PsaSave,   //PSA407
        PsaRestore, //PSA407
        DVSSave,     // DVS510 -USP507
        DVSRestore,  // DVS510 - USP507
    }

    public enum SyncFormat
    {
        /// <summary>
        /// Y_RY_BY is 3 here but 0 in IN1508SyncFormat.
        /// </summary>
        RGBHV = 0,
        RGBS  = 1,
        RGsB  = 2,
        Y_RY_BY = 3
    }
    
    public enum TransmitType
    {
        Tx = 0,
        Rx = 1
    }

    public enum ListViewColumn
    {
        Name  = 0,
        Value = 1,
        Range = 2,
        Default = 3,
    }

    // columns of the input/output configuration grid
    public enum IOConfigColum
    {
        /// <summary>
        /// Column numbers start at 1.
        /// </summary>
        VIDEO_TYPE_COL     = 1,
        FILM_MODE_COL      = 2,
        AUDIO_LEVEL_COL    = 3,
        AUTO_IMAGE_COL     = 4,
        EDID_EMULATION_COL = 5,
    }

    // enum for collection bar spinning
    public enum HSCollBarSpin
    {
        /// <summary>
        /// NoSpin is the middle value 2 in both spin enums.
        /// </summary>
        Left = 1,
        NoSpin = 2,
        Right = 3,
    }

    public enum VSCollBarSpin
    {
        Up = 1,
        NoSpin = 2,
        Down = 3,
    }

    public enum EnumSecurityLevel
    {
        /// <summary>
        /// -1 lies outside the privilege levels 11 and 12.
        /// </summary>
        None = -1,       //Either not required (network only) or invalid
        User = 11,       //User privilege level
        Admin = 12       //Admin privilege level
    }
}
