/*
 * Value limits and code enums for the DVS510 controls. DVS510Const repeats the image, pixel phase,
 * sentinel and position values of DVS304SpecialImageValue and IN1508SpecialImageValue, and it adds
 * preset sizes and centering ranges.
 */
namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Value ranges and sizes used by the DVS510 controls.
    /// </summary>
    public static class DVS510Const
    {
        public const int MIN_IMAGE = 0;
        public const int MAX_IMAGE = 127;
        public const int MIN_PIXEL_PHASE = 0;
        public const int MAX_PIXEL_PHASE = 31;
        /// <summary>
        /// The sentinels -5000 and -5500 lie below every minimum here, the lowest being -2048, so
        /// they cannot clash with a value inside these ranges.
        /// </summary>
        public const int NOT_AVAILABLE = -5000;
        public const int BLANK_VALUE = -5500;
        public const int MIN_POSITION = 0;
        public const int ZOOMPAN_SUPPORT = 100;
        /// <summary>
        /// Same sizes as ConstField.MaxInputPreset (128) and MaxPsaUserPreset (16).
        /// </summary>
        public const int INPUT_PRESET_SIZE = 128;
        public const int USER_PRESET_SIZE = 16;
        /// <summary>
        /// -2048 to 2047 is the signed 12-bit range, 4096 steps.
        /// </summary>
        public const int HCENTER_MIN = -2048;
        public const int HCENTER_MAX = 2047;
        public const int VCENTER_MIN = -2048;
        public const int VCENTER_MAX = 2047;
        public const int HVCENTER_SIS_MIN = -2048;
        /// <summary>
        /// The SIS range reaches 9045. The offset equals the magnitude of the minimum, so -2048
        /// plus 2048 gives 0.
        /// </summary>
        public const int HVCENTER_SIS_MAX = 9045;
        public const int HVCENTER_SIS_OFFESET = 2048;
    }

    public enum DVS510HdmiData
    {
        Off  = 0,
        On   = 1,
        Auto = 2,
    }

    public enum DVS510InputStandard
    {
        None      = 0,
        NTSC_3d58 = 1,
        PAL       = 2,
        NTSC_4d43 = 3,
        SECAM     = 4,
    }

    public enum DVS510SyncFormat
    {
        RGBHV         = 0,
        RGBS          = 1,
        RGsB          = 2,
        YUV_Bi_level  = 3,
        YUV_Tri_level = 4,
    }

    public enum DVS510VideoFormat
    {
        Unknown   = 0,
        RGB       = 1,
        YUVp_HDTV = 2,
        RGBcvS    = 3,
        YUVi      = 4,
        S_Video   = 5,
        Composite = 6,
        DVI_Auto  = 7,
        DVI_RGB   = 8,
        DVI_YUV   = 9,
        YUV_Auto  = 10,
        DVS510Roll = 11,
    }

    public enum DVS510VideoStandard
    {
        No_Signal = 0,
        /// <summary>
        /// Codes 1 to 4 match DVS510InputStandard, and 255 marks not applicable.
        /// </summary>
        NTSC_3d85 = 1,
        PAL       = 2,
        NTSC_4d43 = 3,
        SECAM     = 4,
        NA        = 255,
    }

    public enum DVSAspectRatio
    {
        _4_3  = 0,
        _16_9 = 1,
    }

    public enum DVSInpStandard
    {
        None      = 0,
        NTSC_3d58 = 1,
        PAL       = 2,
        NTSC_4d43 = 3,
        SECAM     = 4,
        /// <summary>
        /// Extends the shared standard codes 0 to 4 with 5 and 6.
        /// </summary>
        No_Auto_Mode = 5,
        PAL_M     = 6,
    }

    public enum DVSPipPreDefnedSize
    {
        _1_4                 = 1,
        _1_9                 = 2,
        _1_16                = 3,
        _1_25                = 4,
        SideBySideNormal     = 5,
        SideBySideFullScreen = 6,
    }
}
