/*
 * Enumerations the panels use for device settings and modes. Members without explicit values, as
 * in InputVidType, number from 0 in declaration order. Elsewhere the numbers are set by hand, and
 * some enums leave gaps.
 */
namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Test patterns; the index is the value the device takes.
    /// </summary>
    public enum TestPatternType
    {
        /// <summary>
        /// Values run 0 to 13 without gaps, so any index in that range casts to a named pattern.
        /// </summary>
        eTestPatternOff = 0,
        eTestPatternColorBars = 1,
        eTestPatternCrosshatch16x16 = 2,
        eTestPatternCrosshatch4x4 = 3,
        eTestPatternGrayscale = 4,
        eTestPatternRamp = 5,
        eTestPatternAltPixels = 6,
        eTestPatternWhiteField = 7,
        eTestPatternCrop = 8,
        eTestPatternCropTB133 = 9,
        eTestPatternCropTB178 = 10,
        eTestPatternCropTB185 = 11,
        eTestPatternCropTB235 = 12,
        eTestPatternBlue = 13
    }

    public enum AutoImageSize
    {
        AutoImage = 0,
        Fill = 1,
        Follow = 2
    }

    public enum OnOff
    {
        Off = 0,
        On = 1
    }

    public enum DVSInput
    {
        /// <summary>
        /// Each member's value is its number, so only 2 and 4 cast to a named member.
        /// </summary>
        Input_2 = 2,
        Input_4 = 4
    }

    public enum DVS510MenuButtons
    {
        eButton5 = 5,
        eButton6 = 6,
        eButton8 = 8,
        eButton10 = 10
    }

    /// <summary>
    /// Number of preset slots of each kind.
    /// </summary>
    public enum DVS510_MEM_PRESET
    {
        /// <summary>
        /// The counts come from DVS510Const, so they follow any change made there.
        /// </summary>
        INPUT_PRESET_NB = DVS510Const.INPUT_PRESET_SIZE,
        USER_PRESET_NB = DVS510Const.USER_PRESET_SIZE
    }

    /// <summary>
    /// Flag characters of a preset listing.
    /// </summary>
    public enum DVS510_PRESET_MEM_EXIST_FLAGS
    {
        /// <summary>
        /// Char values store their character codes, so a listing character is compared after
        /// casting it to the enum.
        /// </summary>
        NOT_EXIST = '0',
        EXIST = '1'
    }

    /// <summary>
    /// Input video types, numbered as VideoFormat.
    /// </summary>
    public enum InputVideoType
    {
        /// <summary>
        /// Values 3, 6 and 7 are skipped and cast to no named member.
        /// </summary>
        CompositeVideo = 1,
        SVideo = 2,
        YUVVideo = 4,
        YUVMix = 5,
        HiResVideo1 = 8,
        SdiVideo = 9,
        HiResVideo2 = 10,
        HiResVideo3 = 11,
        HiResVideo4 = 12
    }

    public enum InputVidType
    {
        Analog,
        YC,
        Component,
        DVI,
        Undetected,
        SDI_Low_Res,
        SDI_Medium_Res,
        SDI_High_Res,
        HDMI
    }

    public enum AspectMode
    {
        Fill = 0,
        Follow = 1
    }

    public enum ExecutiveMode
    {
        Online = 0,
        OneXMode = 1,
        TwoXMode = 2
    }
}
