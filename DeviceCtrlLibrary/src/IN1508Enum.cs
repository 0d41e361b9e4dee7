namespace DeviceCtrlLibrary
{
    // input 5 video type selection for IN1508
    public enum IN1508Inp5VideoType
    {
        /// <summary>
        /// Numbered from zero, unlike the other video format enums.
        /// </summary>
        YUVi = 0,
        YUVp = 1,
        HDTV = 2,
        ePC_RGBHV = 3
    }

    public enum IN1508RefreshRate
    {
        MatchOutput = 0,
        _50Hz    = 1,
        _60Hz    = 2,
        /// <summary>
        /// 24Hz and 75Hz share the value 3, so the value alone does not tell them apart.
        /// </summary>
        _24Hz    = 3,
        _75Hz    = 3,
        _59_94Hz = 4,
    }

    public enum IN1508Resolution
    {
        /// <summary>
        /// Auto takes 0; the order differs from the other resolution enums.
        /// </summary>
        _Auto_0x0   = 0,
        _640x480    = 1,
        _800x600    = 2,
        _1024x768   = 3,
        _1280x1024  = 4,
        _1024x852   = 5,
        _1024x1024  = 6,
        _1366x768   = 7,
        _1365x1024  = 8,
        _1400x1050  = 9,
        _1600x1200  = 10,
        _480p       = 11,
        _576p       = 12,
        _720p       = 13,
        _1080i      = 14,
        _1080p      = 15,
        _1280x768   = 16,
        _1440x900   = 17,
        _1680x1050  = 18,
        _1280x800   = 19,
        _852x480    = 20,
        _1080pSharp = 21,
        _1920x1200  = 22,
        _1080pCVT   = 23,
    }

    public enum IN1508SyncFormat
    {
        /// <summary>
        /// Y_RY_BY comes first here, while SyncFormat puts RGBHV at 0.
        /// </summary>
        Y_RY_BY = 0,
        RGBHV   = 1,
        RGBS    = 2,
        RGsB    = 3,
    }

    /// <summary>
    /// EDID emulation codes beyond the output resolutions: None (EDID off) is the lowest and
    /// P2560x1440_HDMI the highest code IsValidResolution accepts.
    /// </summary>
    public enum IN1508EDIDResolution
    {
        None               = 0,
        _800x600_56E       = 2,
        P562_1920x1080_30P = 24,
        P2560x1440_HDMI    = 25,
    }

    /// <summary>
    /// Values passed to the list updaters in place of a device value: keep the shown value and
    /// lock (DontChangeValue) or unlock (DontTouchValue) the row.
    /// </summary>
    public enum IN1508CommandValue
    {
        DontChangeValue = -6000,
        DontTouchValue  = -6500,
    }

    public enum IN1508TestPat
    {
        Off         = 0,
        Alt_Pixels  = 1,
        White_Field = 2,
        Crop        = 3,
    }

    public enum IN1508PIPMode
    {
        Off = 0,
        On  = 1,
    }

    /// <summary>
    /// comboPIPSize indexes: 1/4, 1/9, 1/16, 1/25, Side Normal, Side Full.
    /// </summary>
    public enum IN1508PIPSize
    {
        Large = 4,
        Full  = 5,
    }

    public enum IN1508PIPAudioFollow
    {
        FollowMainWindow = 0,
        FollowPIPWindow  = 1,
    }

    public enum IN1508Inputs
    {
        Input1 = 1,
    }

    /// <summary>
    /// Input video types of the IN1508 inputs; each one that has a VideoFormat counterpart takes
    /// its number.
    /// </summary>
    public enum eInpVidType
    {
        InputType_Composite   = VideoFormat.eCVBSFormat,
        InputType_Svideo      = VideoFormat.eSVideoFormat,
        InputType_YUV         = VideoFormat.eComponentVideoFormat,
        InputType_RGB_RsGsBs  = VideoFormat.eRGBSFormat,
        InputType_DVI_Digital = VideoFormat.eDVISingleLinkFormat,
        InputType_DI15_RGB    = VideoFormat.eStandardComputerGraphicFormat,
        InputType_DI5         = VideoFormat.eHDComputerGraphicFormat,
        InputType_DVI_Analog  = VideoFormat.eNonStandardComputerGraphicFormat,
        InputType_AV          = 40,
        InputType_SDI         = 41,
    }

    /// <summary>
    /// The graphics (VGA board) input type: the scaler window is read-only on it.
    /// </summary>
    public enum InputSource
    {
        VGABoard = eInpVidType.InputType_DI15_RGB,
    }
}
