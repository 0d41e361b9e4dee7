/*
 * Turns an integer video-format code into a small record holding the code, a display name and a
 * short name. It does this by casting the code to DVS510VideoFormat and matching it in two static
 * switch tables. The constructor fills both names once from the code, so
 * DVS510Input.SupportedVideoFormatList can build a list of these records from plain numbers. Each
 * record is shown through ToString, which returns the full name.
 */
namespace DeviceCtrlLibrary
{
    /// <summary>
    /// DVS510 Video Format information
    /// </summary>
    public class DVS510VideoFormatInfo
    {
        /// <summary>
        /// The -1 and the empty strings are only initial values; the sole constructor replaces all
        /// three before any caller can read them.
        /// </summary>
        private int mVideoFormat = -1;
        private string mName = string.Empty;
        private string mShortName = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public DVS510VideoFormatInfo(int nVideoFormat)
        {
            // The names are worked out only here, so assigning VideoFormat later leaves Name and
            // ShortName describing the old code unless they are set as well.
            mVideoFormat = nVideoFormat;
            mName = GetName(mVideoFormat);
            mShortName = GetShortName(mVideoFormat);
        }

        /// <summary>
        /// Video format
        /// </summary>
        public int VideoFormat
        {
            get
            {
                return mVideoFormat;
            }
            set
            {
                mVideoFormat = value;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// Short name
        /// </summary>
        public string ShortName
        {
            get
            {
                return mShortName;
            }
            set
            {
                mShortName = value;
            }
        }

        /// <summary>
        /// ToString method
        /// </summary>
        public override string ToString()
        {
            // Returns Name rather than ShortName, so a list of these records shows the longer
            // text, such as "YUVp/HDTV" instead of "YUVp".
            return Name;
        }

        /// <summary>
        /// Get Video Format Name
        /// </summary>
        public static string GetName(int nVidFormat)
        {
            string strName = string.Empty;
            // The cast succeeds for any int, so a code with no matching enum member falls to the
            // default branch and gets the same text as Unknown.
            DVS510VideoFormat enumVideoFormat = (DVS510VideoFormat)nVidFormat;

            switch (enumVideoFormat)
            {
                case DVS510VideoFormat.Unknown:
                    strName = "Unkown";
                    break;
                case DVS510VideoFormat.RGB:
                    strName = "RGB";
                    break;
                case DVS510VideoFormat.YUVp_HDTV:
                    strName = "YUVp/HDTV";
                    break;
                case DVS510VideoFormat.RGBcvS:
                    strName = "RGBcvS";
                    break;
                case DVS510VideoFormat.YUVi:
                    strName = "YUVi";
                    break;
                case DVS510VideoFormat.S_Video:
                    strName = "S-Video";
                    break;
                case DVS510VideoFormat.Composite:
                    strName = "Composite";
                    break;
                case DVS510VideoFormat.DVI_Auto:
                    strName = "DVI Auto";
                    break;
                case DVS510VideoFormat.DVI_RGB:
                    strName = "DVI (RGB)";
                    break;
                case DVS510VideoFormat.DVI_YUV:
                    strName = "DVI (YUV)";
                    break;
                case DVS510VideoFormat.YUV_Auto:
                    strName = "Auto YUV";
                    break;
                default:
                    strName = "Unkown";
                    break;
            }
            return strName;
        }

        /// <summary>
        /// Gets the short name of the specified video format
        /// </summary>
        public static string GetShortName(int nVidFormat)
        {
            string strName = string.Empty;
            // Uses the same cast and fallback as GetName, so both tables agree on which codes
            // count as unrecognised.
            DVS510VideoFormat enumVideoFormat = (DVS510VideoFormat)nVidFormat;

            switch (enumVideoFormat)
            {
                case DVS510VideoFormat.Unknown:
                    strName = "Unkown";
                    break;
                case DVS510VideoFormat.RGB:
                    strName = "RGB";
                    break;
                case DVS510VideoFormat.YUVp_HDTV:
                    strName = "YUVp";
                    break;
                case DVS510VideoFormat.RGBcvS:
                    strName = "RGBcvS";
                    break;
                case DVS510VideoFormat.YUVi:
                    strName = "YUVi";
                    break;
                case DVS510VideoFormat.S_Video:
                    strName = "S-Vid";
                    break;
                case DVS510VideoFormat.Composite:
                    strName = "Vid";
                    break;
                // Short names are not unique: DVI_Auto, DVI_RGB and DVI_YUV all give "DVI", so a
                // format code cannot be recovered from ShortName.
                case DVS510VideoFormat.DVI_Auto:
                    strName = "DVI";
                    break;
                case DVS510VideoFormat.DVI_RGB:
                    strName = "DVI";
                    break;
                case DVS510VideoFormat.DVI_YUV:
                    strName = "DVI";
                    break;
                case DVS510VideoFormat.YUV_Auto:
                    strName = "YUV";
                    break;
                default:
                    strName = "Unkown";
                    break;
            }
            return strName;
        }
    }
}
