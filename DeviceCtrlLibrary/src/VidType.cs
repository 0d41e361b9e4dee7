/*
 * Input video type codes, from Unknown at 0 to AutoDetect at 10. The numbering differs from
 * VideoFormat, where Composite is 1, not 6.
 */
namespace DeviceCtrlLibrary
{
    public enum VidType
    {
        Unknown    = 0,
        Rgb        = 1,     // "rgb"
        Yuvhd 	   = 2,	    // "yuvhd"
        Rgbcvs	   = 3,	    // "rgbcvs"
        Yuvi	   = 4,	    // "yuvi"
        Svideo	   = 5,	    // "svideo"
        Composite  = 6,
        Sdi        = 7,
        Hdsdi  	   = 8,	    // "hdsdi"
        Dvi        = 9,
        AutoDetect = 10
    }
}
