namespace DeviceCtrlLibrary
{
    public enum VideoFormat
    {
        /// <summary>
        /// Numbering starts at 1; zero is not a defined format.
        /// </summary>
        Composite       = 1,
        S_video         = 2,
        RGBcvS          = 3,
        YUVi            = 4,
        YUVp            = 5,  // YUV progressive
        RGB_scaled      = 6,
        RGB_pass_through= 7,
        Auto_Detect     = 8,
        SDI             = 9,
    }
}
