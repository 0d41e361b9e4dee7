namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Same bounds and sentinels as DVS304SpecialImageValue.
    /// </summary>
    public static class IN1508SpecialImageValue
    {
        public const int MIN_IMAGE = 0;            // image min
        public const int MAX_IMAGE = 127;          // image max
        public const int MIN_PIXEL_PHASE = 0;      // pixel phase min
        public const int MAX_PIXEL_PHASE = 31;     // pixel phase max
        /// <summary>
        /// Sentinels lie below the valid range so they cannot be taken for real values.
        /// </summary>
        public const int NOT_AVAILABLE = -5000;    // not applicable value
        public const int BLANK_VALUE = -5500;      // blank value

        // Position max and min are not based on hex values. 
        // Refer to certain firmware for values
        public const int MIN_POSITION = 0;
    }
}
