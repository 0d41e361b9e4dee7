namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Firmware versions for DVS304 that contain additional functionalities.
    /// </summary>
    public static class DVS304FirmwareVersions
    {
        /// <summary>
        /// Thresholds are doubles, so callers compare them numerically against the device's
        /// reported firmware version.
        /// </summary>
        public const double VERSION_2_0 = 2.0;

        public const double VERSION_2_02 = 2.02;

        /// <summary>
        /// Entries are not in ascending order; compare by value, not by position.
        /// </summary>
        public const double VERSION_1_13 = 1.13;

        public const double VERSION_1_15 = 1.15;

        public const double VERSION_1_18 = 1.18;

        public const double VERSION_1_25 = 1.25;

        public const double VERSION_1_28 = 1.28;

        public const double VERSION_2_03 = 2.03;

        public const double VERSION_2_06 = 2.06;

    } // DVS304FirmwareVersions

    /// <summary>
    /// ImageValue and Pixel Phase are hexadecimal values.
    /// Values 0 - FF are different for each input type and device 
    /// Image Value
    /// 0 - 127 
    /// Pixel Phase
    /// 0 - 31 unit
    /// </summary>
    public static class DVS304SpecialImageValue
    {
        // image min
        public const int MIN_IMAGE = 0;// 0x00; // static const int
        // image max
        public const int MAX_IMAGE = 127;//0x7F; // static const int 
        // pixel phase min 
        public const int MIN_PIXEL_PHASE = 0; // 0x00; // static const int
        // pixel phase max
        public const int MAX_PIXEL_PHASE = 31;//0x1F; // static const int 
        // not applicable value
        public const int NOT_AVAILABLE = -5000;
        // blank value
        public const int BLANK_VALUE = -5500;

        // Position max, not based on hex values. 
        // Refer to certain firmware for values
        public const int MIN_POSITION = 0;

    } // DVS304SpecialImageValue
}
