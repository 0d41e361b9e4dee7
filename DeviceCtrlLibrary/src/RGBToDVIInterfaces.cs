/*
 * Code enums for the RGBToDVI and RGBToHDMI 300 controls: output resolutions, refresh rates and
 * EDID resolutions. The EDID list repeats resolution codes 1 to 26 with the same sizes, then skips
 * to 32 for Output_Rate.
 */
namespace DeviceCtrlLibrary
{
    public enum RGBToDVI_HDMI300Resolutions
    {
        _640x480 = 1,
        _800x600 = 2,
        _852x480 = 3,
        _1024x768 = 4,
        _1024x852 = 5,
        _1024x1024 = 6,
        _1280x768 = 7,
        _1280x800 = 8,
        _1280x1024 = 9,
        _1360x765 = 10,
        _1360x768 = 11,     // wide 720p over wehavi
        _1365x768 = 12,     // wide 720p over component
        _1366x768 = 13,     // wide 720p over VGA
        _1365x1024 = 14,
        _1440x900 = 15,
        _1400x1050 = 16,
        _1680x1050 = 17,
        _1600x1200 = 18,
        _1920x1200 = 19,
        _480p = 20,
        _576p = 21,
        _720p = 22,
        _1080i = 23,
        _1080p = 24,
        _2048x1080 = 25,
        _1600x900 = 26,
        _1920x1080 = 27,    // upper end of the sizes read from their names
        _1440x1152 = 28,
        /// <summary>
        /// Codes 29 to 33 name sync modes and AUTO, LOCK and CUSTOM rather than sizes. Sizes resume
        /// at 34, so numeric order is not size order.
        /// </summary>
        _RGB_with_Embedded_Sync = 29,
        AUTO = 30,       // always try to match the input
        LOCK = 31,       // always on whatever
        _RGB_with_Composite_Sync = 32,
        CUSTOM = 33,
        _2160x2160 = 34,
        _3840x1080 = 35,
        _4096x2160 = 36,
    }

    public enum RGBToDVI_HDMI300RefreshRate
    {
        /// <summary>
        /// Code 0 is the auto/lock setting. Codes 1 to 9 rise by frequency and match PsaRate codes
        /// 1 to 9.
        /// </summary>
        _Auto_Lock_OutputRate = 0,
        _23_98Hz = 1,
        _24Hz = 2,  // 24
        _25Hz = 3,  // 25
        _29_97Hz = 4,  // 29.97
        _30Hz = 5,  // 30
        _50Hz = 6,
        _59_94Hz = 7,  // 59.94
        _60Hz = 8,
        _75Hz = 9
    }

    public enum RGBToDVI_HDMI300EdidResolutions
    {
        _640x480 = 1,
        _800x600 = 2,
        _852x480 = 3,
        _1024x768 = 4,
        _1024x852 = 5,
        _1024x1024 = 6,
        _1280x768 = 7, 
        _1280x800 = 8,
        _1280x1024 = 9,
        _1360x765 = 10, 

        _1360x768 = 11, 
        _1365x768 = 12,
        _1366x768 = 13,
        _1365x1024 = 14,
        _1440x900 = 15,
        _1400x1050 = 16,
        _1680x1050 = 17,
        _1600x1200 = 18,
        _1920x1200 = 19,
        _480p = 20,
        _576p = 21,
        _720p = 22,
        _1080i = 23,
        _1080p = 24,
        _2048x1080 = 25,
        _1600x900 = 26,

        /// <summary>
        /// In RGBToDVI_HDMI300Resolutions, 32 is _RGB_with_Composite_Sync, so casting between the
        /// two enums holds only for codes 1 to 26.
        /// </summary>
        Output_Rate = 32, // out put rate EDID mode.
    }


}
