namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    /// <summary>
    /// From Firmware ver 1.02 the command for output mode has has "k" chatacter instead on 
    /// "q" character for UYHVF. Due to the lowe case problem UYVHF disappeared from View
    /// and Presenter
    /// </summary>
    public static class FoxBox_PowerCageFirmwareVersions
    {
        /// <summary>
        /// Thresholds are doubles compared against the device firmware version.
        /// </summary>
        public const double VERSION_1_01 = 1.01;
        public const double VERSION_1_02 = 1.02;
        
        public const double VERSION_1_12 = 1.12;

        /// <summary>
        /// This versions can handle the NAKStatusCode.TIMEOUT error code response "@DExNAKR0061" properly.
        /// </summary>
        public const double VERSION_1_15 = 1.15; // FOXBOX
        /// <summary>
        /// The same timeout handling needs 1.15 on FOXBOX but 1.18 on PowerCage.
        /// </summary>
        public const double VERSION_1_18 = 1.18; // Powercage

        /// <summary>
        /// 1.25 11.10 Added status bar warnings
        /// </summary>
        public const double VERSION_1_25 = 1.25;

    } // FoxBox_PowerCageFirmwareVersions

    public static class FoxBox_PowerCageImageDefaultRange
    {
        /// <summary>
        /// Default image settings span a full byte, 0 to 255.
        /// </summary>
        public const int MIN = 0;//0x00;
        public const int MAX = 255;//0xFF;
    }

    public static class FoxBox_PowerCageImageDetailRange
    {
        /// <summary>
        /// Detail settings use half that range, 0 to 127.
        /// </summary>
        public const int MIN = 0;//0x00;
        public const int MAX = 127;
    } // FoxBox_PowerCageImageRange

    /// <summary>
    /// Same ASCII flags as RGB300.PresetFlag, declared again in this namespace.
    /// </summary>
    public static class PresetFlag
    {
        public const byte OFF = (byte)'0'; // 0x30
        public const byte ON  = (byte)'1'; // 0x31
    }

    public enum AspectRatio
    {
        FILL   = 1,
        FOLLOW = 2,
    }

    public enum HdcpAuth
    {
        Off = 0,
        On  = 1,
    }

    public enum HdcpNotify
    {
        Disable = 0,
        Enable  = 1,
    }

    public enum HdmiData
    {
        Off  = 0,
        On   = 1,
        Auto = 2,
    }

    public enum Link2Modes
    {
        /// <summary>
        /// -1 marks no link 2 mode, apart from the device values 0 to 2.
        /// </summary>
        None       = -1,
        Disable    = 0,
        Enable     = 1,
        DaisyChain = 2,
    }

    public enum ModelModes
    {
        /// <summary>
        /// SM and MM match the part number suffixes 22 and 21.
        /// </summary>
        Unknown = 0,
        SM      = 1,
        MM      = 2,
    }

    public enum ScreenSaverMode
    {
        BLACK = 1,
        BLUE  = 2,
    }

    public enum VideoBitDepth
    {
        /// <summary>
        /// Auto is 0; a fixed 8-bit depth is 1.
        /// </summary>
        Auto = 0,
        bit8 = 1,
    }

}
