using System;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Device Input
    /// </summary>
    [Serializable]
    public class DeviceInput
    {
        /// <summary>
        /// Input Video Type
        /// </summary>
        protected int inpVidType = 0;

        /// <summary>
        /// Input Video Standard
        /// </summary>
        protected int inpVidStandard = 0;

        //nothing pertains to the video type selected for this input prefix
        //	video type is either rgb,yuvp,yuvi,rgbcvs, s-vid, vid

        ///<summary>
        ///(sparse) (stored for all input video types) 
        ///Specifies the amount of time after the horizontal sync (and before the start of the 
        ///active pixels) where the clock is sampled. This parameter is reported in Samples. 
        ///By observing the image while modifying this property, you can reduce or 
        ///eliminate any wavy portions or unclear patterns of the image.):
        ///range is 0 to the total pixel per line-1.
        ///line i.e. horizontal line (row), for yuv, hd is possible.
        ///pixel i.e. each dot in a line
        ///pixel:total number of pixel, the range is 0 to 16,383. 
        ///</summary>		
        private int pixelPhase = 0;

        /// <summary>
        /// Specifies if the total clock and pixel phase settings are 
        /// relative to the total line and active lines and pixels settings for the input, 
        /// or if the settings are absolute.
        /// </summary>
        private bool relativeLinePixel = false;

        //total pixel (sparse) only for the following:
        //	rgb, hdtv, dvi auto, dvi rgb, dvi yuvp   
        /// <summary>
        /// This property determines the number of samples (pixels) that 
        /// compose each horizontal line (row) of ones input image
        /// </summary>
        private int totalPixel = 0;

        /// <summary>
        /// Each adjustable setting has a min and max pair beside it. These start at zero and are
        /// filled in by the code that reads the device. Until then a range of 0 to 0 allows only
        /// zero.
        /// </summary>
        private int minTotalPixel = 0;

        private int maxTotalPixel = 0;

        /// <summary>
        /// This property indicates the number of pixels within each horizontal 
        /// line (row) of the input image that contains active picture information
        /// </summary>
        private int activePixel = 0;

        private int minActivePixel = 0;

        private int maxActivePixel = 0;

        //Active line (sparse) only for the following (dvi has no controls for active lines)
        //	rgb, hdtv, dvi auto, dvi rgb, dvi yuvp
        /// <summary>
        /// This property indicates the number of horizontal lines (rows) 
        /// of the input image that contains active picture information.
        /// </summary>
        private int activeLine = 0;

        private int minActiveLine = 0;

        private int maxActiveLine = 0;

        //the hstart & vstart controls are for all video input types
        //	the total pixel wont change
        /// <summary>
        /// for all video input types the total pixel wont change
        /// </summary>
        protected bool isActivePixelLine = false;

        /// <summary>
        /// for all video input types the total pixel wont change
        /// </summary>
        protected bool isPixPhaseTotalPixel = false;

        /// <summary>
        /// for all video input types the total pixel wont change
        /// </summary>
        protected bool isHorzVertStart = false;

        /// <summary>
        /// This horizontal start property determines where the horizontal axis (row) 
        /// of your image starts. 
        /// In other words, this controls the image position along the Y axis.
        /// range for rgb,dvi xvga1024, yuvi,dvi yuvi=0-255 
        /// dvi deo=0-127
        /// </summary>
        private int hStart = 0;

        private int minHorzStart = 0;

        private int maxHorzStart = 0;

        /// <summary>
        /// This vertical start property determines where the vertical axis 
        /// (column) of each image starts. In other words, this controls the image position along the X axis.
        /// rgb=0-93, dvi-xvga=0-255, yuvi/yuvp=0-93, dvi yuvp/rgb=0-255,  dvi deo=0-93
        /// </summary>
        private int vStart = 0;

        private int minVertStart = 0;

        private int maxVertStart = 0;


        //for all video input types that support an autoimage
        ///<summary>
        ///Specifies the region of an image from this input that you wish to magnify to full size. 
        ///You can choose a value from (0) to (2), where (0) is off and (2) is the deepest level of magnification.
        ///</summary>
        private int filmMode = 0;

        //for all video input types except rgb, dvi & audio
        /// <summary>
        /// the aspect ratio for all input video types except
        /// 1. rgb, 
        /// 2. dvi(all), 
        /// 3. audio
        /// </summary>
        private int aspectRatio = 0;

        //for all video input types
        private int autoImage = 0;

        /// <summary>
        /// menu.input.<InputPfx>.audioGain.set(<AudGain>)
        /// for rgb,rgbcvs,s-vid,vid,yuvp,yuvi
        /// </summary>
        private int inpAudGain = 0;

        /// <summary>
        /// Menu.input.<InputPfx>.color.set(<Color>) for
        /// yuvi, yuvp input,
        /// s-vid, vid input video types.
        /// </summary>
        private int color = 0;

        /// <summary>
        /// The Is* capability flags are protected and have getters only. Derived classes set them,
        /// and callers only read them.
        /// </summary>
        protected bool isColor = false;

        /// <summary>
        /// Menu.input.<InputPfx>.tint.set(<Tint>) for
        /// yuvi, yuvp input,
        /// s-vid, vid input video types.
        /// </summary>
        private int tint = 0;

        protected bool isTint = false;

        /// <summary>
        /// for all video input types
        /// </summary>
        private int contrast = 0;

        /// <summary>
        /// for all video input types
        /// </summary>
        private int brightness = 0;

        /// <summary>
        /// for s-vid, vid, rgbcvs
        /// </summary>
        private int detail = 0;

        /// <summary>
        /// all video input types except auto-image capable inputs
        /// </summary>
        private int zoom = 0;

        /// <summary>
        /// Position and size together describe the output window that DVS510Input.Window turns into
        /// a rectangle.
        /// </summary>
        private int hPosition = 0;

        private int minHPosition = 0;

        private int maxHPosition = 0;

        private int vPosition = 0;

        private int minVPosition = 0;

        private int maxVPosition = 0;

        private int hSize = 0;

        private int minHSize = 0;

        private int maxHSize = 0;

        private int vSize = 0;

        private int minVSize = 0;

        private int maxVSize = 0;

        /// <summary>
        /// Frequencies are doubles because they hold measured rates rather than whole-number
        /// settings.
        /// </summary>
        private double hFreq = 0;

        private double vFreq = 0;

        /// <summary>
        /// The meaning of the status number is defined by the device protocol, and this class only
        /// stores it.
        /// </summary>
        private int inputHDCPStatus = 0;

        public int InputHDCPStatus
        {
            get
            {
                return inputHDCPStatus;
            }
            set
            {
                inputHDCPStatus = value;
            }
        }

        public double HorizFrequency
        {
            get
            {
                return hFreq;
            }
            set
            {
                hFreq = value;
            }
        }

        public double VertFrequency
        {
            get
            {
                return vFreq;
            }
            set
            {
                vFreq = value;
            }
        }

        /// <summary>
        /// Three slots hold user presets. DVS510Input.SetUserPreset addresses them as 1 to 3, so
        /// slot n sits at index n-1.
        /// </summary>
        private byte[] userPresets = new byte[3];

        /// <summary>
        /// The setter replaces the whole array, and SetUserPreset's Length check then uses the new
        /// array's size. The property may be assigned null, which SetUserPreset checks for.
        /// </summary>
        public byte[] UserPresetArray
        {
            get
            {
                return userPresets;
            }
            set
            {
                userPresets = value;
            }
        }

        #region Properties
        /// <summary>
        /// Input Video Type
        /// </summary>
        public virtual int InpVidType
        {
            // This property is virtual so a device-specific input can react when the video type
            // changes. The capability checks in DVS510Input all key off this number.
            get
            {
                return inpVidType;
            }
            set
            {
                inpVidType = value;
            }
        }

        /// <summary>
        /// Input Video Standard
        /// </summary>
        public virtual int InpVidStandard
        {
            // The standard number matters to IsTintSupported, which enables tint only for
            // standards 1 and 3.
            get
            {
                return inpVidStandard;
            }
            set
            {
                inpVidStandard = value;
            }
        }

        public int PixelPhase
        {
            get
            {
                return pixelPhase;
            }
            set
            {
                pixelPhase = value;
            }
        }

        public bool IsRelativeLinePixel
        {
            get
            {
                return relativeLinePixel;
            }
            set
            {
                relativeLinePixel = value;
            }
        }

        /// <summary>
        /// The three flags below are read-only here. They change only through the protected fields
        /// in a derived class.
        /// </summary>
        public bool IsActivePixelLine
        {
            get
            {
                return isActivePixelLine;
            }
        }

        public bool IsPixPhaseTotalPixel
        {
            get
            {
                return isPixPhaseTotalPixel;
            }
        }

        public bool IsHorzVertStart
        {
            get
            {
                return isHorzVertStart;
            }
        }

        /// <summary>
        /// None of the setters clamp to their Min and Max partners. Callers must keep each value
        /// inside its range themselves.
        /// </summary>
        public int TotalPixel
        {
            get
            {
                return totalPixel;
            }
            set
            {
                totalPixel = value;
            }
        }

        public int MinTotalPixel
        {
            get
            {
                return minTotalPixel;
            }
            set
            {
                minTotalPixel = value;
            }
        }

        public int MaxTotalPixel
        {
            get
            {
                return maxTotalPixel;
            }
            set
            {
                maxTotalPixel = value;
            }
        }

        public int ActivePixel
        {
            get
            {
                return activePixel;
            }
            set
            {
                activePixel = value;
            }
        }

        public int MinActivePixel
        {
            get
            {
                return minActivePixel;
            }
            set
            {
                minActivePixel = value;
            }
        }

        public int MaxActivePixel
        {
            get
            {
                return maxActivePixel;
            }
            set
            {
                maxActivePixel = value;
            }
        }

        public int ActiveLine
        {
            get
            {
                return activeLine;
            }
            set
            {
                activeLine = value;
            }
        }

        public int MinActiveLine
        {
            get
            {
                return minActiveLine;
            }
            set
            {
                minActiveLine = value;
            }
        }

        public int MaxActiveLine
        {
            get
            {
                return maxActiveLine;
            }
            set
            {
                maxActiveLine = value;
            }
        }

        public int HorzStart
        {
            get
            {
                return hStart;
            }
            set
            {
                hStart = value;
            }
        }

        public int MinHorzStart
        {
            get
            {
                return minHorzStart;
            }
            set
            {
                minHorzStart = value;
            }
        }

        public int MaxHorzStart
        {
            get
            {
                return maxHorzStart;
            }
            set
            {
                maxHorzStart = value;
            }
        }

        public int VertStart
        {
            get
            {
                return vStart;
            }
            set
            {
                vStart = value;
            }
        }

        public int MinVertStart
        {
            get
            {
                return minVertStart;
            }
            set
            {
                minVertStart = value;
            }
        }

        public int MaxVertStart
        {
            get
            {
                return maxVertStart;
            }
            set
            {
                maxVertStart = value;
            }
        }

        /// <summary>
        /// The field comment gives this value as 0 to 2, but the setter enforces no range.
        /// </summary>
        public int FilmMode
        {
            get
            {
                return filmMode;
            }
            set
            {
                filmMode = value;
            }
        }

        public int AspectRatio
        {
            get
            {
                return aspectRatio;
            }
            set
            {
                aspectRatio = value;
            }
        }

        public int AutoImage
        {
            get
            {
                return autoImage;
            }
            set
            {
                autoImage = value;
            }
        }

        public int InpAudGain
        {
            get
            {
                return inpAudGain;
            }
            set
            {
                inpAudGain = value;
            }
        }

        public int Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public bool IsColor
        {
            get
            {
                return isColor;
            }
        }

        public int Tint
        {
            get
            {
                return tint;
            }
            set
            {
                tint = value;
            }
        }

        public bool IsTint
        {
            get
            {
                return isTint;
            }
        }

        public int Contrast
        {
            get
            {
                return contrast;
            }
            set
            {
                contrast = value;
            }
        }

        public int Brightness
        {
            get
            {
                return brightness;
            }
            set
            {
                brightness = value;
            }
        }

        public int Detail
        {
            get
            {
                return detail;
            }
            set
            {
                detail = value;
            }
        }

        public int Zoom
        {
            get
            {
                return zoom;
            }
            set
            {
                zoom = value;
            }
        }

        public int HorzPosition
        {
            get
            {
                return hPosition;
            }
            set
            {
                hPosition = value;
            }
        }

        public int MinHorzPosition
        {
            get
            {
                return minHPosition;
            }
            set
            {
                minHPosition = value;
            }
        }

        public int MaxHorzPosition
        {
            get
            {
                return maxHPosition;
            }
            set
            {
                maxHPosition = value;
            }
        }

        public int VertPosition
        {
            get
            {
                return vPosition;
            }
            set
            {
                vPosition = value;
            }
        }

        public int MinVertPosition
        {
            get
            {
                return minVPosition;
            }
            set
            {
                minVPosition = value;
            }
        }

        public int MaxVertPosition
        {
            get
            {
                return maxVPosition;
            }
            set
            {
                maxVPosition = value;
            }
        }

        public int HorzSize
        {
            get
            {
                return hSize;
            }
            set
            {
                hSize = value;
            }
        }

        public int MinHorzSize
        {
            get
            {
                return minHSize;
            }
            set
            {
                minHSize = value;
            }
        }

        public int MaxHorzSize
        {
            get
            {
                return maxHSize;
            }
            set
            {
                maxHSize = value;
            }
        }

        public int VertSize
        {
            get
            {
                return vSize;
            }
            set
            {
                vSize = value;
            }
        }

        public int MinVertSize
        {
            get
            {
                return minVSize;
            }
            set
            {
                minVSize = value;
            }
        }

        public int MaxVertSize
        {
            get
            {
                return maxVSize;
            }
            set
            {
                maxVSize = value;
            }
        }
        #endregion Properties
    }
}
