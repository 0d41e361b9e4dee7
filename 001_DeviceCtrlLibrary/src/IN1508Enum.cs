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
        HDTV = 2
    }

    public enum IN1508RefreshRate
    {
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

}
