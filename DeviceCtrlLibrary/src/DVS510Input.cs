using System;
using System.Collections.Generic;
using System.Drawing;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Input for DVS510
    /// </summary>
    public class DVS510Input : DeviceInput
    {
        private string mInputName;
        private int mInputNumber;

        /// <summary>
        /// Constructor
        /// </summary>
        public DVS510Input(int nInputNumber)
        {
            // Size ranges are fixed at 0 to 4095 per axis for every input. Position ranges stay at
            // zero until set elsewhere.
            mInputNumber = nInputNumber;
            MinHorzSize = 0;
            MaxHorzSize = 4095;
            MinVertSize = 0;
            MaxVertSize = 4095;
        }


        #region Properties for DVS510
        /// <summary>
        /// Window
        /// </summary>
        public Rectangle Window
        {
            get
            {
                // A new rectangle is built on each read. Changing the returned value does not move
                // or resize the input.
                return new Rectangle
                {
                    X = HorzPosition,
                    Y = VertPosition,
                    Width = HorzSize,
                    Height = VertSize
                };
            }
        }
        #endregion

        #region Member Functions for DVS510
        /// <summary>
        /// Gets a value indicating whether this EDID is supported.
        /// </summary>
        public bool IsEDIDSupported()
        {
            // Two conditions must both hold: the input must be one of 5, 6, 8 or 10, and the video
            // type must be 1 or at least 7. For example, input 5 with type 3 gives false.
            return (mInputNumber == 5 || mInputNumber == 6 || mInputNumber == 8 || mInputNumber == 10) && (InpVidType == 1 || InpVidType >= 7);
        }
        #endregion Member Functions

        /// <summary>
        /// Input Name
        /// </summary>
        public string InputName
        {
            get
            {
                return mInputName;
            }
            set
            {
                mInputName = value;
            }
        }

        /// <summary>
        /// Input Number
        /// </summary>
        public int InputNumber
        {
            get
            {
                return mInputNumber;
            }
            set
            {
                mInputNumber = value;
            }
        }

        /// <summary>
        /// Checks the input name
        /// The valid input name uses the ASCII chars 32-126 (space - tilde).
        /// The input name can reach up to 16 characters.
        /// </summary>
        public static bool IsValidInputName(string strInpputName)
        {
            bool blnValid = false;

            // Null and empty both count as valid, so clearing an input's name is allowed.
            if (string.IsNullOrEmpty(strInpputName))
            {
                blnValid = true; // Aloow empty input name
            }
            else if (strInpputName.Length > 16)
            {
                // For example, a 17-character name fails here before its characters are checked.
                blnValid = false;
            }
            else
            {
                blnValid = true;

                for (int i = 0; i < strInpputName.Length; i++)
                {
                    // Each char is compared by its UTF-16 code, so any non-ASCII letter, such as
                    // an accented one, falls outside 32 to 126 and is rejected.
                    int nAscii = strInpputName[i];
                    if (nAscii < 32 || nAscii > 126)
                    {
                        blnValid = false;
                        break;
                    }
                }
            }

            return blnValid;
        }

        ///<summary>
        ///This horizontal start property determines where the horizontal axis (row) 
        ///of your image starts. 
        ///In other words, this controls the image position along the Y axis.
        ///range for rgb,dvi xvga1024, yuvi,dvi yuvi=0-255 
        ///dvi deo=0-127
        ///</summary>								
        public new int MaxHorzStart
        {
            // The setter writes the base field, but the getter ignores it and derives the maximum
            // from the video type. A value assigned here is not read back through this class.
            set
            {
                base.MaxHorzStart = value;
            }

            get
            {
                // Because the member is hidden with new, not overridden, code holding a
                // DeviceInput reference reads the stored base value instead of this computed one.
                return GetHorzStartMax();
            }
        }

        ///<summary>
        ///This vertical start property determines where the vertical axis 
        ///(column) of each image starts. In other words, this controls the image position along the X axis.
        ///rgb=0-93, dvi-xvga=0-255, yuvi/yuvp=0-93, dvi yuvp/rgb=0-255,  dvi deo=0-93
        ///</summary>
        public new int MaxVertStart
        {
            set
            {
                base.MaxVertStart = value;
            }

            get
            {
                return GetVertStartMax();
            }
        }

        /// <summary>
        /// gets a value indicating whether this instance is hi res signal.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is hi res signal; otherwise, <c>false</c>.
        /// </value>
        public bool IsHiResSignal
        {
            get
            {
                bool blnHiRes = false;

                // Numbers that don't match an enum member reach the default case and count as not
                // hi-res.
                DVS510VideoFormat enumVideoFormat = (DVS510VideoFormat)InpVidType;
                switch (enumVideoFormat)
                {
                    case DVS510VideoFormat.RGB:
                    case DVS510VideoFormat.YUVp_HDTV:
                    case DVS510VideoFormat.DVI_Auto:
                    case DVS510VideoFormat.DVI_RGB:
                    case DVS510VideoFormat.DVI_YUV:
                        blnHiRes = true;
                        break;
                    case DVS510VideoFormat.RGBcvS:
                    case DVS510VideoFormat.S_Video:
                    case DVS510VideoFormat.Composite:
                    default:
                        blnHiRes = false;
                        break;
                }

                return blnHiRes;
            }
        }

        /// <summary>
        /// Determines whether [is total pixels supported].
        /// Total Pixels is supported, only if input video format is RGB or YUV_P/HDTV
        /// </summary>
        public bool IsTotalPixelsSupported()
        {
            return InpVidType == (int)DVS510VideoFormat.RGB ||
                   InpVidType == (int)DVS510VideoFormat.YUVp_HDTV;
        }

        /// <summary>
        /// Determines whether [is pixel phase supported].
        /// Pixel Phase is supported, only if input video format is RGB or YUV_P/HDTV
        /// </summary>
        public bool IsPixelPhaseSupported()
        {
            return InpVidType == (int)DVS510VideoFormat.RGB ||
                   InpVidType == (int)DVS510VideoFormat.YUVp_HDTV;
        }

        /// <summary>
        /// Determines whether [is horz start supported].
        /// Horizontal Start is supported, only if input video format is RGB or YUV_P/HDTV. 
        /// </summary>
        public bool IsHorzStartSupported()
        {
            return InpVidType == (int)DVS510VideoFormat.RGB ||
                   InpVidType == (int)DVS510VideoFormat.YUVp_HDTV;
        }

        /// <summary>
        /// Determines whether [is vert start supported].
        /// Vertical Start is supported, only if input video format is RGB or YUV_P/HDTV. 
        /// </summary>
        public bool IsVertStartSupported()
        {
            return InpVidType == (int)DVS510VideoFormat.RGB ||
                   InpVidType == (int)DVS510VideoFormat.YUVp_HDTV;
        }

        /// <summary>
        /// Determines whether [is color supported].
        /// </summary>
        public bool IsColorSupported()
        {
            bool blnSupported = false;

            switch (InpVidType)
            {
                //check if input is YUV_I, Composite or S-VID
                case (int)DVS510VideoFormat.YUVi:
                case (int)DVS510VideoFormat.Composite:
                case (int)DVS510VideoFormat.S_Video:
                    blnSupported = true;
                    break;
                //if  video type is RGB/HsTV, YUV_ P/HDTV, RGBsvid or DVI Auto
                case (int)DVS510VideoFormat.RGB:
                case (int)DVS510VideoFormat.YUVp_HDTV:
                case (int)DVS510VideoFormat.RGBcvS:
                case (int)DVS510VideoFormat.DVI_Auto:
                    blnSupported = false;
                    break;
                //if video type is Auto YUV and Hi-res then color is not supported.
                case (int)DVS510VideoFormat.YUV_Auto:
                    // For Auto YUV, the type alone doesn't decide support. IsHiResSignal looks
                    // only at InpVidType, and YUV_Auto is not in its hi-res list, so as coded this
                    // branch always chooses supported.
                    if (IsHiResSignal)
                        blnSupported = false;
                    else
                        blnSupported = true;
                    break;
                //for DVI RGB and DVI YUV, color is supported.
                case (int)DVS510VideoFormat.DVI_RGB:
                case (int)DVS510VideoFormat.DVI_YUV:
                // Unknown type numbers share this branch with DVI RGB and DVI YUV, so they report
                // color as supported.
                default:
                    blnSupported = true;
                    break;
            }
            return blnSupported;
        }

        /// <summary>
        /// Determines whether [is tint supported].
        /// </summary>
        public bool IsTintSupported()
        {
            bool blnSupported = false;

            // Cases here use raw numbers, not enum members, so they silently change meaning if the
            // enum values are renumbered.
            switch (InpVidType)
            {
                //tint depends on the video standard (1 or 3)
                case 5:
                case 6:
                    // Both conditions must hold: types 5 or 6 get tint only when the video
                    // standard is 1 or 3, and every other standard disables it.
                    if (InpVidStandard == 1 || InpVidStandard == 3)
                        blnSupported = true;
                    else
                        blnSupported = false;
                    break;
                //if video type is Auto YUV and Resolution is not Hi-Res.
                case 10:
                    if (IsHiResSignal)
                        blnSupported = false;
                    else if (InpVidStandard == 1 || InpVidStandard == 3)
                        blnSupported = true;
                    else
                        blnSupported = false;
                    break;
                //all other cases are false
                default:
                    blnSupported = false;
                    break;
            }
            return blnSupported;
        }

        /// <summary>
        /// Determines whether [is film mode support].
        /// </summary>
        public bool IsFilmModeSupporteded()
        {
            bool blnSupported = false;

            switch (InpVidType)
            {
                case (int)DVS510VideoFormat.RGB:
                case (int)DVS510VideoFormat.YUVp_HDTV:
                case (int)DVS510VideoFormat.RGBcvS:
                case (int)DVS510VideoFormat.YUVi:
                case (int)DVS510VideoFormat.S_Video:
                case (int)DVS510VideoFormat.Composite:
                case (int)DVS510VideoFormat.DVI_Auto:
                    blnSupported = true;
                    break;
                case (int)DVS510VideoFormat.YUV_Auto:
                    if (IsHiResSignal)
                        blnSupported = false;
                    else
                        blnSupported = true;
                    break;
                case (int)DVS510VideoFormat.DVI_RGB:
                case (int)DVS510VideoFormat.DVI_YUV:
                // Every branch except hi-res Auto YUV reports support, including unknown type
                // numbers.
                default:
                    blnSupported = true;
                    break;
            }
            return blnSupported;
        }

        /// <summary>
        /// Gets the horzstart max.
        /// </summary>
        public int GetHorzStartMax()
        {
            // Types not listed in the switch, including 0, 8 and 9, keep this default of 127.
            int hStart = 127;

            switch (InpVidType)
            {
                case 1:
                case 4:
                case 5:
                case 6:
                case 7:
                    hStart = 255;
                    break;
                case 3:
                    hStart = 127;
                    break;
                case 2:
                    hStart = 255;
                    break;
                // Since IsHiResSignal does not count YUV_Auto as hi-res, type 10 resolves to 127
                // here.
                case 10:	//checks to see if its hi-res, 
                    if (IsHiResSignal)
                        hStart = 255;
                    else
                        hStart = 127;
                    break;
            }
            return hStart;
        }

        /// <summary>
        /// Gets the vert start max.
        /// </summary>
        public int GetVertStartMax()
        {
            // Types not listed keep 93, which is also the low-res value for type 10.
            int vStart = 93;
            switch (InpVidType)
            {
                case 1:
                case 4:
                case 5:
                case 6:
                case 7:
                    vStart = 255;
                    break;
                case 3:
                    vStart = 93;
                    break;
                case 2:
                    vStart = 255;
                    break;
                case 10:	//checks to see if its hi-res, 
                    if (IsHiResSignal)
                        vStart = 255;
                    else
                        vStart = 93;
                    break;
            }
            return vStart;
        }

        /// <summary>
        /// Video standard name
        /// </summary>
        public string VideoStandardName
        {
            get
            {
                string strName = string.Empty;

                // Any exception from the lookup, such as an unlisted standard number, is
                // swallowed, and the name stays empty.
                try
                {
                    strName = VideoGeneralInfo.VideoStandard(InpVidStandard);
                }
                catch (Exception)
                { }

                return strName;
            }
        }

        /// <summary>
        /// Sets the user preset.
        /// </summary>
        /// <param name="nUserPreset">The n user preset.</param>
        /// <param name="bPresetVale">The b preset vale.</param>
        public void SetUserPreset(int nUserPreset, byte bPresetVale)
        {
            try
            {
                // Preset numbers are 1-based. With the default three-slot array, only 1 to 3 are
                // stored, and any other number is ignored without error.
                if (UserPresetArray != null && nUserPreset > 0 && nUserPreset <= UserPresetArray.Length)
                {
                    UserPresetArray[nUserPreset - 1] = bPresetVale;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Gets the supported video format list of the specified input.
        /// </summary>
        /// <param name="nInputNumber">nInputNumber is 1~10</param>
        public static List<DVS510VideoFormatInfo> SupportedVideoFormatList(int nInputNumber)
        {
            List<DVS510VideoFormatInfo> arVidFormatList = new List<DVS510VideoFormatInfo>();

            // Each physical input accepts a fixed set of formats. An input number outside 1 to 10
            // gets an empty list rather than an error.
            switch (nInputNumber)
            {
                case 1:
                case 2:
                    //XVGA, DVI-D
                    //Supported Video Format for Input 1 and 2
                    DVS510VideoFormatInfo vidFormatDviRGB = new DVS510VideoFormatInfo(6);
                    arVidFormatList.Add(vidFormatDviRGB);
                    break;
                case 3:
                case 4:
                    //XVGA, DVI, DVI-Loop
                    //Supported Video Format for Input 3 and 4
                    DVS510VideoFormatInfo vidFormatDviAuto = new DVS510VideoFormatInfo(5);
                    arVidFormatList.Add(vidFormatDviAuto);
                    break;
                case 5:
                case 6:
                case 7:
                case 9:
                    //XGA, BNC-5, RCA-5, 15Pin
                    //Supported Video Format for Input 5, 6, 7, 9
                    DVS510VideoFormatInfo vidRGB = new DVS510VideoFormatInfo(1);
                    arVidFormatList.Add(vidRGB);
                    DVS510VideoFormatInfo vidRGBs = new DVS510VideoFormatInfo(2);
                    arVidFormatList.Add(vidRGBs);
                    DVS510VideoFormatInfo vidYUVp = new DVS510VideoFormatInfo(3);
                    arVidFormatList.Add(vidYUVp);
                    DVS510VideoFormatInfo vidRGBcvS = new DVS510VideoFormatInfo(4);
                    arVidFormatList.Add(vidRGBcvS);
                    break;
                case 8:
                case 10:
                    //Component, Mini-DIN, Com
                    //Supported Video Format for Input 8, 10
                    DVS510VideoFormatInfo vidYUVi = new DVS510VideoFormatInfo(7);
                    arVidFormatList.Add(vidYUVi);
                    break;
                default:
                    break;
            }
            return arVidFormatList;
        }
    }
}
