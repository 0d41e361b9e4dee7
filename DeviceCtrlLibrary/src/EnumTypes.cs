namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Numbering differs from IN1508Resolution and RGBToDVI_HDMI300Resolutions; don't map between
    /// them by value.
    /// </summary>
    public enum Resolution
    {
        _640x480  = 1,
        _800x600  = 2,
        _852x480  = 3,
        _1024x768 = 4,
        _1024x852 = 5,
        _1024x1024 = 6,
        _1280x768 = 7,
        _1280x1024 = 8,
        _1360x765 = 9,
        _1365x768 = 10,
        _1365x1024 = 11,
        _1366x768 = 12,
        _1400x1050 = 13,
        _1600x1200 = 14,
        _480p = 15,
        _576p = 16,
        _720p = 17,
        _1080i = 18,
        _1080p = 19,
        _1440x900 = 20,
        _1680x1050 = 21,
        _1280x800 = 22,
        _1080pSharp = 23,
        _1920x1200 = 24,
        _1080pCVT = 25
    }

    public enum RefreshRate
    {
        // several refresh rates share the same value so that 75Hz is available for VGA outputs
        // and 24Hz for wide VGA outputs, as the older firmware came with a combined list.
        _50Hz  = 1,
        _60Hz  = 2,
        /// <summary>
        /// 72Hz, 75Hz and 24Hz all equal 3, so converting 3 back gives only one of these names.
        /// </summary>
        _72Hz  = 3,
        _75Hz  = 3,
        _24Hz  = 3,  // NOTE the value is same as the 75Hz in order to support old behavior.
        _96Hz  = 4,
        _100Hz = 5,
        _120Hz = 6
    }

    public enum VidStandard
    {
        None         =0,      // "none"
        Ntsc385 	=1,	// "NTSC385"
        Pal 		=2,	// "PAL"
        Ntsc443 	=3,	// "NTSC443"
        Secam 		=4,	// "SECAM"
        /// <summary>
        /// 5 marks a standard that does not apply.
        /// </summary>
        NotApplicable = 5
    }

    
}
