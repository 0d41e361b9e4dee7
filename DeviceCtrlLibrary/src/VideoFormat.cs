/*
 * Video format codes 1 to 21. eInpVidType takes codes 13 to 21 by value, so renumbering them also
 * changes those input types.
 */
namespace DeviceCtrlLibrary
{
    public enum VideoFormat
    {
        Composite       = 1,
        S_video         = 2,
        RGBcvS          = 3,
        YUVi            = 4,
        YUVp            = 5,  // YUV progressive
        RGB_scaled      = 6,
        RGB_pass_through= 7,
        Auto_Detect     = 8,
        SDI             = 9,
        PCS             = 10,
        RGBHV           = 11,
        Audio           = 12,
        // formats reported by the IN1508
        eCVBSFormat                        = 13,
        eSVideoFormat                      = 14,
        eComponentVideoFormat              = 15,
        eRGBSFormat                        = 16,
        /// <summary>
        /// 18 is the only code from 13 to 21 that eInpVidType does not use.
        /// </summary>
        eDVISingleLinkFormat               = 17,
        eDVIDualLinkFormat                 = 18,
        eStandardComputerGraphicFormat     = 19,
        eHDComputerGraphicFormat           = 20,
        eNonStandardComputerGraphicFormat  = 21,
    }
}
