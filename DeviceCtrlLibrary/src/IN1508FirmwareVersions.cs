namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Defines all unique IN1508 firmware changes that may be applicable at control level
    /// </summary>
    public static class IN1508FirmwareVersions
    {
        /// <summary>
        /// IN1508 firmware thresholds, compared as doubles against the reported version.
        /// </summary>
        public const double VERSION_2_31 = 2.31;

        public const double VERSION_2_30 = 2.30; // "102"

        // Industrial thermal range (B Level)
        public const double VERSION_2_29 = 2.29;

        public const double VERSION_2_24 = 2.24;

        /// <summary>
        /// 2.08 and 2.30 carry the same "102" note.
        /// </summary>
        public const double VERSION_2_08 = 2.08; // "102"
    }
}
