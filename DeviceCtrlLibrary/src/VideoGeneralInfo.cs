/*
 * Parses the split tokens of an info-request reply into video input, audio input, PiP mode, video
 * format and input standard numbers. The constructor passes its own fields by ref to
 * GetInfoRequestResponses. The static helpers convert standard text to a number and a standard
 * number to a display label.
 */
using System;

namespace DeviceCtrlLibrary
{
    public class VideoGeneralInfo
    {
        private int mVidInput;
        private int mAudioInput;
        private int mPipMode;
        /// <summary>
        /// Format and standard start at -1, so a reply without those tokens leaves them marked
        /// unknown; the other three fields start at 0.
        /// </summary>
        private int mVideoFormat = -1;
        private int mInputStandard = -1;

        public VideoGeneralInfo(string[] strRespSplit)
        {
            GetInfoRequestResponses(strRespSplit, ref mVidInput, ref mAudioInput, ref mPipMode, ref mVideoFormat, ref mInputStandard);
        }

        public void GetInfoRequestResponses(string[] strRespSplit, ref int nVidInput, ref int nAudioInput, ref int nPIPMode, ref int nVideoFormat, ref int nInputStandard)
        {
            try
            {
                string strParam;
                string strStandard;
                int nIndex;



                // Each token is matched against Vid, Aud, Pip, Typ and Std in that order, and only
                // the first match is used. The digits after the three-letter tag are parsed, so
                // "Aud2" gives 2, and a failed Int32.TryParse writes 0. Any exception ends parsing
                // and keeps the values already set.
                foreach (string strResp in strRespSplit)
                {
                    if (String.IsNullOrEmpty(strResp) == false)
                    {
                        strParam = strResp.Trim();

                        if ((nIndex = strParam.IndexOf("Vid")) > -1)
                        {
                            Int32.TryParse(strParam.Substring(nIndex + 3), out nVidInput);
                        }
                        else if ((nIndex = strParam.IndexOf("Aud")) > -1)
                        {
                            Int32.TryParse(strParam.Substring(nIndex + 3), out nAudioInput);
                        }
                        else if ((nIndex = strParam.IndexOf("Pip")) > -1)
                        {
                            // With the tag at position 0, as in "Pip1", this reads Length-3
                            // characters from index 3, which is the rest of the token.
                            Int32.TryParse(strParam.Substring(nIndex + 3, strParam.Length - 3), out nPIPMode);
                        }
                        else if ((nIndex = strParam.IndexOf("Typ")) > -1)
                        {
                            Int32.TryParse(strParam.Substring(nIndex + 3, strParam.Length - 3), out nVideoFormat);
                        }
                        else if ((nIndex = strParam.IndexOf("Std")) > -1)
                        {
                            strStandard = strParam.Substring(nIndex + 3, strParam.Length - 3);
                            nInputStandard = VidStandardValue(strStandard);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A value ending in "-" maps to -1. Null, empty or non-numeric text gives 0 because
        /// Int32.TryParse writes 0 on failure; otherwise the parsed number is returned, so "3"
        /// gives 3.
        /// </summary>
        public static int VidStandardValue(string strVideoStandard)
        {
            int nStandard = 0;
            /// Inputs that has No Signal
            /// ex: Vid4Std-;
            if (!String.IsNullOrEmpty(strVideoStandard) && strVideoStandard.EndsWith("-"))
            {
                nStandard = -1;
            }
            else
            {
                Int32.TryParse(strVideoStandard, out nStandard);
            }

            return nStandard;
        }

        public int VidInput
        {
            get { return mVidInput; }
            set { mVidInput = value; }
        }

        public int AudioInput
        {
            get { return mAudioInput; }
            set { mAudioInput = value; }
        }

        public int PipMode
        {
            get { return mPipMode; }
            set { mPipMode = value; }
        }

        public int VideoFormat
        {
            get { return mVideoFormat; }
            set { mVideoFormat = value; }
        }

        public int InputStandard
        {
            get { return mInputStandard; }
            set { mInputStandard = value; }
        }

        /// <summary>
        /// Added 4.12.2013
        /// Checks the 1-byte response format returned and translates it to a string
        /// </summary>
        /// <param name="nVidStandard"></param>
        /// <returns></returns>
        public static string VideoStandard(int nVidStandard)
        {
            // Maps a DVS510VideoStandard value to a display label; -1 and any other unmatched
            // number both give "N/A".
            string strVideoStandard = String.Empty;
            switch (nVidStandard)
            {
                case (int)DVS510VideoStandard.No_Signal:
                    strVideoStandard = "No Signal";
                    break;
                case (int)DVS510VideoStandard.NTSC_3d85:
                    strVideoStandard = "NTSC 3.85";
                    break;
                case (int)DVS510VideoStandard.PAL:
                    strVideoStandard = "PAL";
                    break;
                case (int)DVS510VideoStandard.NTSC_4d43:
                    strVideoStandard = "NTSC 4.43";
                    break;
                case (int)DVS510VideoStandard.SECAM:
                    strVideoStandard = "SECAM";
                    break;

                /// On start-up all the values are -1
                case -1:
                    strVideoStandard = "N/A";
                    break;
                default:
                    strVideoStandard = "N/A";
                    break;
            }

            return strVideoStandard;
        }
    }
}
