/*
 * Rate and resolution codes for PSA controls. PsaRate codes 1 to 9 match
 * RGBToDVI_HDMI300RefreshRate, and PsaResolution codes 1 to 25 match RGBToDVI_HDMI300Resolutions.
 * At 26 they part, since 26 is 1080p CVT here and 1600x900 there.
 */
namespace DeviceCtrlLibrary
{
    public enum PsaRate
    {
        None        = 0,
        Rate23P98Hz = 1,
        Rate24Hz    = 2,
        Rate25Hz    = 3,
        Rate29P97Hz = 4,
        Rate30Hz    = 5,
        Rate50Hz    = 6,
        Rate59P94Hz = 7,
        Rate60Hz    = 8,
        Rate75Hz    = 9,
    }

    public enum PsaResolution
    {
        /// <summary>
        /// Code 0 is MatchOutput rather than a size, and sizes start at 1.
        /// </summary>
        MatchOutput  = 0,
        Res640x480   = 1,
        Res800x600   = 2,
        Res852x480   = 3,
        Res1024x768  = 4,
        Res1024x852  = 5,
        Res1024x1024 = 6,
        Res1280x768  = 7,
        Res1280x800  = 8,
        Res1280x1024 = 9,
        Res1360x765  = 10,
        Res1360x768  = 11,
        Res1365x768  = 12,
        Res1366x768  = 13,
        Res1365x1024 = 14,
        Res1440x900  = 15,
        Res1400x1050 = 16,
        Res1680x1050 = 17,
        Res1600x1200 = 18,
        Res1920x1200 = 19,
        Res480p      = 20,
        Res576p      = 21,
        Res720p      = 22,
        Res1080i     = 23,
        Res1080p     = 24,
        Res2048x1080 = 25,
        Res1080pCVT  = 26,
        Res1280x960  = 27,
    }
}
