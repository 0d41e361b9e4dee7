namespace DeviceCtrlLibrary.RGB300
{
    /// <summary>
    /// Firmware versions for RGB 300p and A that contain additional functionalities.
    /// </summary>
    public static class RGB300FirmwareVersions
    {
        /// <summary>
        /// RGB300 firmware thresholds, compared as doubles.
        /// </summary>
        public const double VERSION_1_00 = 1.0;
        public const double VERSION_1_01 = 1.01;
        public const double VERSION_1_02 = 1.02;
        
        public const double VERSION_1_07 = 1.07;
        
        public const double VERSION_1_14 = 1.14;
        // For HDMI 1.4
        public const double VERSION_1_15 = 1.15;

    } // RGB300FirmwareVersions

     /// <summary>
    /// Image setting range is 0 - 127 ( 0x00 - 0x7F )
    /// </summary>
    public static class RGB300ImageValueRange
    {
        /// <summary>
        /// Image settings span 0 to 127, which is 0x00 to 0x7F.
        /// </summary>
        public const int MIN = 0;// 0x00; // static const int
        public const int MAX = 127;//0x7F; // static const int 
    } // RGB300ImageValueRange

    /// <summary>
    /// Pixel Ratio setting range is 0 - 31 ( 0x00 - 0x1F )
    /// </summary>
    public static class RGB300PixPhaseRange
    {
        /// <summary>
        /// Pixel phase spans 0 to 31, which is 0x00 to 0x1F.
        /// </summary>
        public const int MIN = 0;
        public const int MAX = 31;
    } // RGB300PixPhaseRange

    /// <summary>
    /// Same values as the FOXBOX and DVS510 HdmiData enums, declared again in this namespace.
    /// </summary>
    public enum HdmiData
    {
        Off = 0,
        On = 1,
        Auto = 2
    }
}
