/*
 * Turns parsed device replies into control state: each Update method takes one RespEntry, pulls
 * its parameters out with CmdUtility, checks them with the IsValid helpers and writes them into
 * mIN1508Data and the matching WinForms controls. Several IsValid helpers ask for the device's min
 * and max through OnGetCmdMinMaxEvent, while input and executive-mode checks also depend on
 * mMaxInput and mFirmwareVersionAsDouble. Some replies depend on state left by others: startUp set
 * by a reset reply holds back an auto-image query, and the current video, audio and PiP inputs
 * decide which input a standard, gain or format reply touches. Order matters within some handlers,
 * such as trimming the resolution table before reloading its combo box and refilling the EDID rate
 * list before selecting a rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace DeviceCtrlLibrary
{
    public partial class IN1508Control : DeviceControl
    {
        /// <summary>
        /// Stores the first parameter of a firmware version reply and then trims the resolution
        /// table and reloads the resolution combo box; an empty or missing parameter leaves
        /// everything unchanged.
        /// </summary>
        private void UpdateFirmwareVersion(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.FirmwareVersion, '\0');
                if (param != null && param.Length >= 1)
                {
                    if (!string.IsNullOrEmpty(param[0]))
                    {
                        FirmwareVersion = param[0];

                        // The trim runs before the combo box reload, so whatever that reload reads
                        // from DicOutputResolution is already reduced.
                        UpdateResolutionAndRefreshRateTable();
                        LoadResolutionComboBox();
                    }
                }
            }
            catch (Exception e)
            {
                // Like most methods in this file, exceptions are caught and logged with the method
                // name, so a bad reply keeps any assignments made before the throw and never
                // reaches the caller.
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Removes from DicOutputResolution every entry whose FWVersion is at or above the first
        /// threshold (2.08, 2.24 or 2.30) that mFirmwareVersionAsDouble falls below; at 2.30 or
        /// newer nothing is removed. Example: at 2.10 the first test fails and the second passes,
        /// so entries tagged 2.24 or higher are dropped while ones tagged 2.08 stay.
        /// </summary>
        private void UpdateResolutionAndRefreshRateTable()
        {
            try
            {
                // count is taken once before any removal, so each loop visits keys 1 through the
                // original count even while entries are removed; keys are treated as 1-based.
                int count = DicOutputResolution.Count;
                if (mFirmwareVersionAsDouble < 2.08)
                {
                    for (int index = 0; index < count; ++index)
                    {
                        // ContainsKey skips keys that are absent, including ones removed by an
                        // earlier call.
                        if (DicOutputResolution.ContainsKey(index + 1))
                        {
                            if (DicOutputResolution[index + 1].FWVersion >= 2.08)
                            {
                                DicOutputResolution.Remove(index + 1);
                            }
                        }
                    }
                }
                else if (mFirmwareVersionAsDouble < 2.24)
                {
                    for (int index = 0; index < count; ++index)
                    {
                        if (DicOutputResolution.ContainsKey(index + 1))
                        {
                            if (DicOutputResolution[index + 1].FWVersion >= 2.24)
                            {
                                DicOutputResolution.Remove(index + 1);
                            }
                        }
                    }
                }
                else if (mFirmwareVersionAsDouble < 2.30)
                {
                    for (int index = 0; index < count; ++index)
                    {
                        if (DicOutputResolution.ContainsKey(index + 1))
                        {
                            if (DicOutputResolution[index + 1].FWVersion >= 2.30)
                            {
                                DicOutputResolution.Remove(index + 1);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the selected video input by finding the first "In" in RxData and parsing the
        /// single character two positions after it, e.g. "In3" gives 3. Only one digit is read; if
        /// "In" ends the text, Substring throws and the exception is logged. Inputs failing
        /// IsValidInput are ignored.
        /// </summary>
        private void UpdateInputVideo(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.InputSelectVideo))
                {
                    int n = respData.RxData.IndexOf("In");
                    int i;
                    if (n >= 0 && int.TryParse(respData.RxData.Substring(n + 2, 1), out i))
                    {
                        if (IsValidInput(i))
                        {
                            mIN1508Data.VidInputSelect = i;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }



        /// <summary>
        /// Parses an EDID emulation reply with '*' between parameters, the first being the
        /// resolution code and the second the refresh rate code. The rate is only applied when the
        /// resolution parsed and was valid.
        /// </summary>
        private void UpdateEDIDEmulation(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.EDIDEmulation, '*');
                if (param != null && param.Length >= 2)
                {
                    // Necessary to require 2 params above since response data for single EDID emulation mode is just a single value.

                    int nResolution, nRefreshRate;
                    bool tryParseRes = int.TryParse(param[0], out nResolution);
                    bool tryParseRate = int.TryParse(param[1], out nRefreshRate);

                    if (tryParseRes && IsValidResolution(nResolution))
                    {
                        mIN1508Data.EDIDResolution = nResolution;

                        // The combo box only moves when the dictionary has the code and the exact
                        // OutputResolution is already listed; otherwise EDIDResolution is stored
                        // but the UI keeps its old choice.
                        if (EdidResolutionDictionary.ContainsKey(nResolution))
                        {
                            OutputResolution output = EdidResolutionDictionary[nResolution];
                            if (comboEDIDResolution.Items.Contains(output))
                            {
                                comboEDIDResolution.SelectedItem = output;
                            }
                            // Refilling the rate list here, before the rate below is selected,
                            // matters: FillEdidRefreshRateCombobox clears the items, so a
                            // selection made first would be wiped out.
                            FillEdidRefreshRateCombobox(nResolution);
                        }

                        // A rate that fails to parse or validate keeps the stored rate, and the
                        // combo box keeps whatever the refill selected.
                        if (tryParseRate && IsValidRefreshRate(nRefreshRate))
                        {
                            mIN1508Data.EDIDRefreshRate = nRefreshRate;
                            if (EdidRefreshRatesDictionary.ContainsKey(nRefreshRate))
                            {
                                OutputRefreshRate output = EdidRefreshRatesDictionary[nRefreshRate];
                                if (comboEDIDRefreshRate.Items.Contains(output))
                                {
                                    comboEDIDRefreshRate.SelectedItem = output;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Rebuilds the EDID refresh rate list from the RefreshRateList of the given resolution and
        /// tries to keep the current choice. If the previous item is in the new list it is
        /// reselected, otherwise the first item is; for a resolution not in the dictionary the list
        /// stays empty with nothing selected.
        /// </summary>
        private void FillEdidRefreshRateCombobox(int nEdidResolution)
        {
            try
            {
                // Captured before Items.Clear, which drops the selection. The cast is to
                // OutputRefreshRate, so a selected item of another type throws here and is logged
                // before anything is cleared.
                OutputRefreshRate curRate = (OutputRefreshRate)comboEDIDRefreshRate.SelectedItem;

                comboEDIDRefreshRate.Items.Clear();
                comboEDIDRefreshRate.Text = string.Empty;

                if (EdidResolutionDictionary.ContainsKey(nEdidResolution))
                {
                    foreach (var refreshRate in EdidResolutionDictionary[nEdidResolution].RefreshRateList)
                    {
                        comboEDIDRefreshRate.Items.Add(refreshRate);
                    }
                }

                if (curRate != null && comboEDIDRefreshRate.Items.Contains(curRate))
                {
                    comboEDIDRefreshRate.SelectedItem = curRate;
                }
                else if (comboEDIDRefreshRate.Items.Count > 0) // select the 0 index if the resolution doesn't have the selected refresh rate
                {
                    comboEDIDRefreshRate.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Obsolete with error set to true, so any call to it fails to compile;
        /// FillEdidRefreshRateCombobox builds its list from the resolution dictionary rather than a
        /// fixed switch.
        /// </summary>
        [Obsolete("This function was replaced with FillEdidRefreshRateCombobox, use that instead", true)]
        private void FillEDIDRefreshRateCombo(int nResolution)
        {
            try
            {
                string nSelectedText = (string)comboEDIDRefreshRate.SelectedItem;
                comboEDIDRefreshRate.Items.Clear();
                comboEDIDRefreshRate.Text = string.Empty;

                // Each case group lists the refresh rate strings offered for those resolutions; a
                // resolution outside the switch leaves the list empty.
                switch ((IN1508Resolution)nResolution)
                {
                    case IN1508Resolution._640x480:
                    case IN1508Resolution._800x600:
                    case IN1508Resolution._1024x768:
                    case IN1508Resolution._1280x1024:
                    case IN1508Resolution._1024x852:
                    case IN1508Resolution._1024x1024:
                    case IN1508Resolution._1366x768:
                    case IN1508Resolution._1365x1024:
                        comboEDIDRefreshRate.Items.Add("50 Hz");
                        comboEDIDRefreshRate.Items.Add("60 Hz");
                        comboEDIDRefreshRate.Items.Add("75 Hz");
                        break;
                    case IN1508Resolution._1400x1050:
                    case IN1508Resolution._1600x1200:
                    case IN1508Resolution._720p:
                    case IN1508Resolution._1080i:
                    case IN1508Resolution._1280x800:
                    case IN1508Resolution._852x480:
                        comboEDIDRefreshRate.Items.Add("50 Hz");
                        comboEDIDRefreshRate.Items.Add("60 Hz");
                        break;
                    case IN1508Resolution._1440x900:
                        comboEDIDRefreshRate.Items.Add("60 Hz");
                        comboEDIDRefreshRate.Items.Add("75 Hz");
                        break;
                    case IN1508Resolution._480p:
                    case IN1508Resolution._1080p:
                    case IN1508Resolution._1280x768:
                    case IN1508Resolution._1680x1050:
                    case IN1508Resolution._1080pSharp:
                    case IN1508Resolution._1920x1200:
                    case IN1508Resolution._1080pCVT:
                        comboEDIDRefreshRate.Items.Add("60 Hz");
                        break;
                    case IN1508Resolution._576p:
                        comboEDIDRefreshRate.Items.Add("50 Hz");
                        break;
                    case IN1508Resolution._Auto_0x0:
                        comboEDIDRefreshRate.Items.Add("Match output rate");
                        break;
                    default:
                        break;
                }

                // Restores the previous text by prefix search with FindString; when it is not
                // found the first item is selected, and with no previous text nothing is selected.
                if (!string.IsNullOrEmpty(nSelectedText))
                {
                    int index = comboEDIDRefreshRate.FindString(nSelectedText);
                    if (index >= 0)
                    {
                        comboEDIDRefreshRate.SelectedItem = nSelectedText;
                    }
                    else
                    {
                        comboEDIDRefreshRate.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores the DVI auto-detect flag (0 or 1) and ticks the checkbox for 1, then either
        /// blanks the horizontal and vertical start items when IsValidHorizAndVertStart fails, or
        /// asks the device for fresh auto-image values.
        /// </summary>
        private void UpdateDVIAutoDetect(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.DVIAutoDetect, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nOnOff;
                    bool tryParse = int.TryParse(param[0], out nOnOff);
                    if (tryParse)
                    {
                        if (IsValidOnOff(nOnOff))
                        {
                            mIN1508Data.DVIAutoDetect = nOnOff;
                            checkDVIAutoDetect.Checked = (nOnOff == 1);
                            if (!IsValidHorizAndVertStart())
                            {
                                // -5000 is passed instead of a stored value, as this file does for
                                // every sampling or image item it blanks.
                                UpdateLsvInpSamplingItem(CmdName.HorzStart, -5000);
                                UpdateLsvInpSamplingItem(CmdName.VertStart, -5000);
                            }
                            else
                            {
                                // The query is skipped while startUp is set, which
                                // UpdateSystemReset turns on, and while another query is running,
                                // so none is queued during those times.
                                if (!startUp && !IsQueryInProgress())               // update value
                                {
                                    QueryInpAutoImage();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Device flag and stored state are inverted: a reply of 1 stores IRRceiverEnable = 0 and
        /// unchecks the box, a reply of 0 stores 1 and checks it. Values other than 0 or 1 are
        /// ignored.
        /// </summary>
        private void UpdateIRReceiverEnable(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.IRReceiverEnable, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nOnOff;
                    bool tryParse = int.TryParse(param[0], out nOnOff);
                    if (tryParse)
                    {
                        if (IsValidOnOff(nOnOff))
                        {
                            mIN1508Data.IRRceiverEnable = 1 - nOnOff;
                            checkIRReceiverEnable.Checked = nOnOff == 1 ? false : true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores the fade mode flag and mirrors it in checkFadeMode; non-numbers and values other
        /// than 0 or 1 are ignored.
        /// </summary>
        private void UpdateFadeMode(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.FadeMode, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nOnOff;
                    bool tryParse = int.TryParse(param[0], out nOnOff);
                    if (tryParse)
                    {
                        if (IsValidOnOff(nOnOff))
                        {
                            mIN1508Data.FadeMode = nOnOff;
                            checkFadeMode.Checked = (nOnOff == 1) ? true : false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same pattern as UpdateFadeMode, for the audio delay flag and checkAudioDelay.
        /// </summary>
        private void UpdateAudioDelay(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.AudioDelay, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nOnOff;
                    bool tryParse = int.TryParse(param[0], out nOnOff);
                    if (tryParse)
                    {
                        if (IsValidOnOff(nOnOff))
                        {
                            mIN1508Data.AudioDelay = nOnOff;
                            checkAudioDelay.Checked = (nOnOff == 1) ? true : false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Parses a directory listing where each record is a name, a space, date text ending in
        /// GMT, a size and CRLF, e.g. "logos/a.bmp &lt;date&gt; GMT 2048\r\n". Records are consumed
        /// from the front of respData.RxData, so the reply object is changed in place and holds
        /// only the unparsed rest afterwards.
        /// </summary>
        private void UpdateDirectoryList(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ListFilesInDirectory))
                {
                    string fileName;
                    string fileDate;
                    string fileSize;
                    int nFindPtr = -1;
                    // The loop ends when the text is used up or when any of the three markers is
                    // missing from what remains.
                    while (respData.RxData.Length > 0)
                    {
                        int nIndex = respData.RxData.IndexOf(" ");
                        if (nIndex < 0) break;

                        fileName = respData.RxData.Substring(0, nIndex);

                        int nIndex2 = respData.RxData.IndexOf("GMT");
                        if (nIndex2 < 0) break;

                        // Length nIndex2 - nIndex + 3 runs from after the first space through
                        // "GMT" and one more character; with the space at 11 and GMT at 40 it
                        // covers 12 to 43, and Trim removes the trailing space.
                        fileDate = respData.RxData.Substring(nIndex + 1, nIndex2 - nIndex + 3);
                        fileDate = fileDate.Trim();

                        int nIndex3 = respData.RxData.IndexOf("\r\n");
                        if (nIndex3 < 0) break;

                        // Size is the text between the end of GMT and the CRLF; Convert.ToInt32
                        // accepts the leading space, but a non-numeric size throws, ends the whole
                        // loop in the catch and keeps the records already added.
                        fileSize = respData.RxData.Substring(nIndex2 + 3, nIndex3 - (nIndex2 + 3));

                        // With buildDirectory false the record is still consumed but nothing is
                        // added to in1508Folder.
                        if (buildDirectory)
                        {
                            FileFolder ff = new FileFolder();

                            // The path keeps its trailing slash, e.g. "logos/a.bmp" gives filePath
                            // "logos/" and fileName "a.bmp"; a name without a slash gets a null
                            // path.
                            if ((nFindPtr = fileName.LastIndexOf("/")) > -1)
                            {
                                ff.filePath = fileName.Substring(0, nFindPtr + 1);
                                fileName = fileName.Substring(nFindPtr + 1);
                            }
                            else
                                ff.filePath = null;

                            ff.fileName = fileName;
                            ff.fileDate = fileDate;
                            ff.fileSize = Convert.ToInt32(fileSize);

                            in1508Folder.Add(ff);
                        }

                        // Skips past the 2-character CRLF to the next record.
                        respData.RxData = respData.RxData.Substring(nIndex3 + 2);
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets startUp when a valid reset reply contains its own tag; UpdateDVIAutoDetect reads
        /// that flag to hold back its auto-image query.
        /// </summary>
        private void UpdateSystemReset(RespEntry respData)
        {
            try
            {
                if (
                    CmdUtility.IsValidResponse(respData, CmdName.ResetIN1508)
                    && respData.RxData.IndexOf(respData.RxTag) >= 0
                )
                {
                    startUp = true;
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns the horizontal start limit for the selected input: 255 for the three computer
        /// graphic formats, 127 for the listed video and DVI formats. 127 is also returned for an
        /// invalid input, an unlisted format, or after a logged exception.
        /// </summary>
        public int GetHorzStartMax()
        {
            int horzStartMax = 127;
            try
            {
                int selectedInput = mIN1508Data.SelectedInputNumber;
                if (IsValidInput(selectedInput))
                {
                    switch (mIN1508Data.GetInput(selectedInput).InpVidType)
                    {
                        case (int)VideoFormat.eCVBSFormat:
                        case (int)VideoFormat.eSVideoFormat:
                        case (int)VideoFormat.eComponentVideoFormat:
                        case (int)VideoFormat.eRGBSFormat:
                        case (int)VideoFormat.eDVISingleLinkFormat:
                        case (int)VideoFormat.eDVIDualLinkFormat:      // used by inputs 5
                            horzStartMax = 127;
                            break;
                        case (int)VideoFormat.eStandardComputerGraphicFormat:
                        case (int)VideoFormat.eHDComputerGraphicFormat:
                        case (int)VideoFormat.eNonStandardComputerGraphicFormat:
                            horzStartMax = 255;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            return horzStartMax;
        }

        /// <summary>
        /// Same selection as GetHorzStartMax with limits 93 and 255; 93 is the fallback.
        /// </summary>
        public int GetVertStartMax()
        {
            int vertStartMax = 93;
            try
            {
                int selectedInput = mIN1508Data.SelectedInputNumber;
                if (IsValidInput(selectedInput))
                {
                    switch (mIN1508Data.GetInput(selectedInput).InpVidType)
                    {
                        case (int)VideoFormat.eCVBSFormat:
                        case (int)VideoFormat.eSVideoFormat:
                        case (int)VideoFormat.eComponentVideoFormat:
                        case (int)VideoFormat.eRGBSFormat:
                        case (int)VideoFormat.eDVISingleLinkFormat:
                        case (int)VideoFormat.eDVIDualLinkFormat:      // used by inputs 5
                            vertStartMax = 93;
                            break;
                        case (int)VideoFormat.eStandardComputerGraphicFormat:
                        case (int)VideoFormat.eHDComputerGraphicFormat:
                        case (int)VideoFormat.eNonStandardComputerGraphicFormat:
                            vertStartMax = 255;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            return vertStartMax;
        }
        /// <summary>
        /// Passes the flag to EnableDisablePipTabControls and logs anything it throws instead of
        /// letting it reach the caller.
        /// </summary>
        public void EnableDisablePicAndPipControls(bool bEnable)
        {
            try
            {
                EnableDisablePipTabControls(bEnable);
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        
        /// <summary>
        /// Applies an executive mode reply: the value must pass IsValidExecutiveMode, which accepts
        /// 2 only on firmware 2.31 or later, and then the mode checkbox and both radio buttons are
        /// set to match.
        /// </summary>
        public void UpdateExeMode(RespEntry respEntry)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respEntry, CmdName.ExeMode, '\0');
                if (param != null && param.Length >= 1)
                {
                    int check;
                    bool tryParse = int.TryParse(param[0], out check);
                    if (tryParse)
                    {
                        if (IsValidExecutiveMode(check))
                        {
                            mIN1508Data.ExecutiveMode = check;
                            switch (check)
                            {
                                // Online clears and disables both radio buttons and unticks the
                                // mode checkbox.
                                case (int)ExecutiveMode.Online:
                                    checkBoxExecuteMode.Checked = false;
                                    radioButtonExecutiveMode1.Checked = false;
                                    radioButtonExecutiveMode1.Enabled = false;
                                    radioButtonExecutiveMode2.Checked = false;
                                    radioButtonExecutiveMode2.Enabled = false;
                                    break;
                                case (int)ExecutiveMode.OneXMode:
                                    checkBoxExecuteMode.Checked = true;
                                    radioButtonExecutiveMode1.Checked = true;
                                    radioButtonExecutiveMode1.Enabled = true;
                                    radioButtonExecutiveMode2.Checked = false;
                                    // In 1X mode the 2X button is enabled only when
                                    // Is2XModeSupported returns true.
                                    radioButtonExecutiveMode2.Enabled = Is2XModeSupported();
                                    break;
                                case (int)ExecutiveMode.TwoXMode:
                                    checkBoxExecuteMode.Checked = true;
                                    radioButtonExecutiveMode1.Checked = false;
                                    radioButtonExecutiveMode1.Enabled = true;
                                    radioButtonExecutiveMode2.Checked = true;
                                    radioButtonExecutiveMode2.Enabled = true;
                                    break;
                                // A value that passes validation but matches no case is stored
                                // while the controls stay as they were.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);               
            }           
        }

        /// <summary>
        /// Handles an info request reply made of space-separated tokens tagged Chn, Pch and Std.
        /// From them it sets the video input, the PiP channel and its button colours, the
        /// PiP-related controls, the standard and format labels, and the sampling and Color/Tint
        /// items for whichever input ends up current.
        /// </summary>
        public void UpdateInfoRequest(RespEntry respEntry)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respEntry, CmdName.InfoRequest))
                {
                    int nChn = 0;
                    int nPch = 0;
                    string nStandard = string.Empty;
                    string msg = respEntry.RxData;
                    string[] op = msg.Split(' ');
                    // Each token is tested against the three tags in order and only the first
                    // non-empty match is used; if a tag repeats, the later token wins. A
                    // non-numeric Chn or Pch makes Convert.ToInt32 throw, and the whole reply is
                    // dropped in the catch before any state changes.
                    foreach (string query in op)
                    {
                        string nChnQuery = null;
                        string nPchQuery = null;
                        string nStdQuery = null;
                        nChnQuery = CmdUtility.RemoveTag(query, "Chn");
                        nPchQuery = CmdUtility.RemoveTag(query, "Pch");
                        nStdQuery = CmdUtility.RemoveTag(query, "Std");

                        if (!string.IsNullOrEmpty(nChnQuery))
                        {
                            nChn = Convert.ToInt32(nChnQuery);
                        }
                        else if (!string.IsNullOrEmpty(nPchQuery))
                        {
                            nPch = Convert.ToInt32(nPchQuery);
                        }
                        else if (!string.IsNullOrEmpty(nStdQuery))
                        {
                            nStandard = CmdUtility.RemoveTag(query, "Std");
                        }
                    }

                    // An invalid channel, including the default 0 when no Chn token came, stores 0
                    // as the video input.
                    mIN1508Data.VidInputSelect = IsValidInput(nChn) ? nChn : 0;
                    if (!IsValidHorizAndVertStart())
                    {
                        UpdateLsvInpSamplingItem(CmdName.HorzStart, -5000);
                        UpdateLsvInpSamplingItem(CmdName.VertStart, -5000);
                    }
                    // Auto image is enabled only for channels 6 and 7.
                    btnAutoImage.Enabled = (nChn == 6 || nChn == 7) ? true : false;

                    #region Update UI
                    // The old PiP channel is saved before it is overwritten so SetPipButtonColor
                    // can reset that button.
                    int nOldPipChannel = mIN1508Data.PipChannel;
                    mIN1508Data.PipChannel = nPch ;
                    SetPipButtonColor(nOldPipChannel);
                    {
                        int nCurrInput = -1;
                        // A valid PiP channel takes precedence: it becomes the current input, the
                        // audio input follows Chn and PiP mode 1 is set. Otherwise a valid video
                        // input is current with mode 0; with neither, nCurrInput stays -1 and the
                        // label block below is skipped.
                        if (IsValidInput(mIN1508Data.PipChannel))
                        {
                            nCurrInput = mIN1508Data.PipChannel;
                            mIN1508Data.AudInputSelect = nChn;
                            lblCurrentAudioInput.Text = String.Format(DeviceStrings.CurrentAudioInput, nChn);
                            SetPipModeRelatedControls(1, System.Reflection.MethodBase.GetCurrentMethod());
                        }
                        else if (IsValidInput(mIN1508Data.VidInputSelect))
                        {
                            nCurrInput = mIN1508Data.VidInputSelect;
                            SetPipModeRelatedControls(0, System.Reflection.MethodBase.GetCurrentMethod());
                        }

                        // With no Std token nStandard stays empty, matches neither branch below,
                        // and the stored standard is kept.
                        if (nStandard != null)
                        {
                            int nTemp;
                            // "-" resets the standard of the current input to 0.
                            if (nStandard.Equals("-") && IsValidInput(nCurrInput))
                            {
                                mIN1508Data.GetInput(nCurrInput).InpVidStandard = 0;
                            }
                            else if (IsValidInput(nCurrInput) && int.TryParse(nStandard, out nTemp) && IsValidStandard(nTemp))
                            {
                                mIN1508Data.GetInput(nCurrInput).InpVidStandard = nTemp;
                            }

                            EnableDisableActivePixel();
                        }

                        if (IsValidInput(nCurrInput))
                        {
                            // The label is the DVSInpStandard name with '_' turned into spaces and
                            // every 'd' into '.', e.g. NTSC_3d58 becomes "NTSC 3.58".
                            lblStandard.Text = Enum.GetName(typeof(DVSInpStandard), mIN1508Data.GetInput(nCurrInput).InpVidStandard);
                            lblStandard.Text = lblStandard.Text.Replace('_', ' ');
                            lblStandard.Text = lblStandard.Text.Replace('d', '.');

                            viewPort.InputStandard = lblStandard.Text;

                            string format = string.Empty;
                            // Input 5 names its type from IN1508Inp5VideoType, input 8 shows
                            // "DVI", others use VideoFormat. If the type has no enum name, GetName
                            // returns null and Replace throws, so the remaining updates here are
                            // skipped through the catch.
                            if (nCurrInput == 5)
                            {
                                format = Enum.GetName(typeof(IN1508Inp5VideoType), mIN1508Data.GetInput(nCurrInput).InpVidType);
                            }
                            else if (nCurrInput == 8)
                            {
                                format = "DVI";
                            }
                            else
                            {
                                format = Enum.GetName(typeof(VideoFormat), mIN1508Data.GetInput(nCurrInput).InpVidType);
                            }

                            format = format.Replace('_', '-');
                            // The same text goes to the output format label and the view port.
                            lblOutputFormat.Text = viewPort.InputFormat = format;
                            if (!IsValidTotalAndPhasePixels())
                            {
                                UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
                                UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                            }
                        }

                        EnableDisableColorTint();
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void EnableDisableActivePixel()
        {
            // No Need To Implement This Function
        }

        /// <summary>
        /// btnsInput is zero-based, so input n uses index n-1. The old button is reset first and
        /// the new one highlighted second, so when both channels are the same the button ends light
        /// blue but unchecked.
        /// </summary>
        private void SetPipButtonColor(int nOldPipChannel)
        {
            //Set Old PIP Button Color
            if (IsValidInput(nOldPipChannel))
            {
                ctrls.btnsInput[nOldPipChannel - 1].BackColor = Color.Transparent;
                ctrls.btnsInput[nOldPipChannel - 1].Checked = false;
            }
            //Set New PIP Button Color
            if (IsValidInput(mIN1508Data.PipChannel))
            {
                ctrls.btnsInput[mIN1508Data.PipChannel - 1].BackColor = Color.LightBlue;
            }
        }

        /// <summary>
        /// An input select reply moves both the video and the audio input to the same valid input.
        /// </summary>
        public void UpdateInputAV(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.InputSelect, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nInput = -1;
                    bool tryParse = int.TryParse(param[0], out nInput);
                    if (tryParse)
                    {
                        if (IsValidInput(nInput))
                        {
                            mIN1508Data.VidInputSelect = mIN1508Data.AudInputSelect = nInput;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks the reply by hand instead of CmdUtility.IsValidResponse, then reads one character
        /// RxTag.Length positions after the first "In". A valid input updates the audio input, its
        /// label and which grid row is editable, and re-queries audio settings when IsQueryRequired
        /// is set.
        /// </summary>
        public void UpdateInputAudio(RespEntry respData)
        {
            try
            {
                if (respData != null && respData.RxCmdName == CmdName.InputSelectAudio && respData.RxTag != null)
                {
                    if (respData.RxData.Contains(respData.RxTag) && respData.RxValid == true)
                    {
                        int n = respData.RxData.IndexOf("In");
                        int i;
                        if (n >= 0 && int.TryParse(respData.RxData.Substring(n + respData.RxTag.Length, 1), out i))
                        {
                            if (IsValidInput(i))
                            {
                                mIN1508Data.AudInputSelect = i;
                                lblCurrentAudioInput.Text = String.Format(DeviceStrings.CurrentAudioInput, i);
                                EnableDisableDataGridViewAudioLevelControls();
                                if (IsQueryRequired)
                                {
                                    QueryCommonAudioSettings(false);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Decides whether multiple EDID emulation is available from a scaler version reply. After
        /// the tag is removed the data is split on spaces, and the first and third parts must both
        /// parse as numbers once "Ver" is stripped, e.g. parts "Ver1.2", any text, "Ver3.4" set the
        /// flag, while fewer than three parts or a non-number in either place leave it false.
        /// </summary>
        public void UpdateScalerVer(RespEntry respData)
        {
            try
            {
                double value1d = 0, value2d = 0;
                // Reset first, so an invalid reply or any unmatched case leaves the flag false;
                // UpdateGroupEDIDEmulation then runs on the result unless an exception skips it.
                mMultipleEDIDEmulation = false;

                string[] param = CmdUtility.ParseParams(respData, CmdName.ScalerVer, '\0');
                if (CmdUtility.IsValidResponse(respData, CmdName.ScalerVer))
                {
                    string dataWithoutTag = CmdUtility.RemoveTag(respData.RxData, respData.RxTag).Trim();
                    string[] dataParts = dataWithoutTag.Split(' ');
                    if (dataParts != null && dataParts.Length >= 3)
                    {
                        string ver1 = CmdUtility.RemoveTag(dataParts[0], "Ver");
                        string ver2 = CmdUtility.RemoveTag(dataParts[2], "Ver");

                        if (double.TryParse(ver1, out value1d))
                        {
                            if (double.TryParse(ver2, out value2d))
                            {
                                mMultipleEDIDEmulation = true;
                            }
                            else
                            {
                                mMultipleEDIDEmulation = false;
                            }
                        }
                        else
                        {
                            mMultipleEDIDEmulation = false;
                        }
                    }
                }
                else
                {
                    mMultipleEDIDEmulation = false;
                }
                UpdateGroupEDIDEmulation();
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An input is valid if any of three tests pass: the device-reported range for InputSelect,
        /// 1 to mMaxInput, or the fixed range 1 to 8. So 1 to 8 are accepted whatever the other two
        /// say, while 9 passes only through the device range or an mMaxInput of at least 9.
        /// </summary>
        public override bool IsValidInput(int input)
        {
            if (IsValidValue(CmdName.InputSelect, input))
                return true;

            if (input >= 1 && input <= mMaxInput)
                return true;

            if ((input >= 1 && input <= 8))         // 8 =  IN1508+ISO      //Inp - Isoloop-01
                return true;

            return false;
        }

        public bool IsValidFormat(int format)
        {
            return IsValidValue(CmdName.InpVidType, format);
        }

        /// <summary>
        /// Accepts every integer from 0 up to the numeric value of DVSInpStandard.SECAM.
        /// </summary>
        public bool IsValidStandard(int std)
        {
            return std >= 0 && std <= (int)DVSInpStandard.SECAM;
        }

        /// <summary>
        /// Chooses which of the Color and Tint image items are shown for the selected input,
        /// passing -5000 for hidden ones. Input 5 never shows Tint and shows Color only for
        /// ePC_RGBHV. Other inputs show Color only for CVBS or S-Video, and Tint only when that
        /// input's standard is also NTSC_3d58 or PAL_M; any other format hides both.
        /// </summary>
        private void EnableDisableColorTint()
        {
            try
            {
                int nSelInput = mIN1508Data.SelectedInputNumber;
                if (IsValidInput(nSelInput))
                {
                    if (nSelInput == 5)
                    {
                        UpdateLsvImageItem(CmdName.Tint, -5000);

                        var InpVidType = mIN1508Data.GetInput(nSelInput).InpVidType;
                        if (InpVidType == (int)IN1508Inp5VideoType.ePC_RGBHV)                         // ePC_RGBHV
                        {
                            UpdateLsvImageItem(CmdName.Color, mIN1508Data.GetInput(nSelInput).Color);
                        }
                        else
                        {
                            UpdateLsvImageItem(CmdName.Color, -5000);
                        }
                    }
                    else
                    {
                        switch (mIN1508Data.GetInput(nSelInput).InpVidType)
                        {
                            case (int)VideoFormat.eCVBSFormat:
                            case (int)VideoFormat.eSVideoFormat:
                                UpdateLsvImageItem(CmdName.Color, mIN1508Data.GetInput(nSelInput).Color);
                                var InpVidStandard = mIN1508Data.GetInput(nSelInput).InpVidStandard;
                                if (InpVidStandard == (int)DVSInpStandard.NTSC_3d58 || InpVidStandard == (int)DVSInpStandard.PAL_M)
                                {
                                    UpdateLsvImageItem(CmdName.Tint, mIN1508Data.GetInput(nSelInput).Tint);
                                }
                                else
                                {
                                    UpdateLsvImageItem(CmdName.Tint, -5000);
                                }
                                break;
                            default:
                                UpdateLsvImageItem(CmdName.Tint, -5000);
                                UpdateLsvImageItem(CmdName.Color, -5000);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Handles an input video type reply. The value is written to input 5, not to the selected
        /// input, and shown in the format combo box and the input 5 label.
        /// </summary>
        public void UpdateInpVidType(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.InpVidType, '\0');
                if (param != null && param.Length >= 1)
                {
                    int check;
                    bool tryParse = int.TryParse(param[0], out check);
                    if (tryParse)
                    {
                        if (IsValidFormat(check))
                        {
                            mIN1508Data.GetInput(5).InpVidType = check;
                            //Update UI
                            if (check < comboVidFormat.Items.Count)	comboVidFormat.SelectedIndex = check;

                            // The combo box index equals the type value and is set only when
                            // inside the item count; the label uses the IN1508Inp5VideoType name
                            // with '_' turned into spaces.
                            string curCtrlInpFormat = Enum.GetName(typeof(IN1508Inp5VideoType), check);
                            curCtrlInpFormat = curCtrlInpFormat.Replace('_', ' ');
                            lblCtrlInp5Format.Text = curCtrlInpFormat;

                            if (IsValidInput(mIN1508Data.SelectedInputNumber))//Existing Script In AxLinx Updates This Value.
                            {
                                if (mIN1508Data.SelectedInputNumber == 5)//Other Input Values Are Updated In Info Request And This Page Only
                                {
                                    lblOutputFormat.Text = curCtrlInpFormat;//This Page Has No Current Input Format Output Updates , So This Serves As Backup...
                                }
                                if (IsQueryRequired)
                                {
                                    QueryInpSampling();     //Queries Only If This Control Is Used
                                }
                            }
                            // Runs even when the selected input is invalid, so the Color and Tint
                            // items follow input 5's new type whenever input 5 is selected.
                            EnableDisableColorTint();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Applies an input standard reply to the current video input: "-" stores 0, a number in
        /// the DVSInpStandard range stores that number, and anything else keeps the old value. The
        /// label is rebuilt with the same '_' and 'd' replacement as UpdateInfoRequest.
        /// </summary>
        public void UpdateInpVidStandard(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.InpVidStandard, '\0');
                if (param != null && param.Length >= 1)
                {
                    string nValue = param[0];
                    if (!string.IsNullOrEmpty(nValue))
                    {
                        if (nValue.Equals("-") && IsValidInput(mIN1508Data.VidInputSelect))
                        {
                            mIN1508Data.GetInput(mIN1508Data.VidInputSelect).InpVidStandard = 0;
                        }
                        else
                        {
                            int temp;
                            if (IsValidInput(mIN1508Data.VidInputSelect) && int.TryParse(nValue, out temp) && IsValidStandard(temp))
                            {
                                mIN1508Data.GetInput(mIN1508Data.VidInputSelect).InpVidStandard = temp;
                            }
                        }

                        //Update UI
                        if (IsValidInput(mIN1508Data.VidInputSelect))
                        {
                            lblStandard.Text = Enum.GetName(typeof(DVSInpStandard), mIN1508Data.GetInput(mIN1508Data.VidInputSelect).InpVidStandard);
                            lblStandard.Text = lblStandard.Text.Replace('_', ' ');
                            lblStandard.Text = lblStandard.Text.Replace('d', '.');
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// After the device acknowledges an auto image command, the input values are queried again,
        /// only when IsQueryRequired is set.
        /// </summary>
        public void UpdateInpAutoImage(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ExecuteAutoImage) && respData.RxData.IndexOf(respData.RxTag) >= 0 && IsQueryRequired)
                    QueryInpAutoImage();
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Accepts only 0 and 1.
        /// </summary>
        public bool IsValidOnOff(int nOnOff)
        {
            if (nOnOff >= 0 && nOnOff <= 1)
                return true;

            return false;
        }

        /// <summary>
        /// Firmware 2.31 or newer allows 0, 1 and 2; older firmware allows only 0 and 1, so a reply
        /// of 2 from it is rejected.
        /// </summary>
        public bool IsValidExecutiveMode(int nExecutiveMode)
        {
            if (mFirmwareVersionAsDouble >= 2.31)
            {
                if (nExecutiveMode >= 0 && nExecutiveMode <= 2)
                    return true;

                return false;
            }
            else
            {
                if (nExecutiveMode >= 0 && nExecutiveMode <= 1)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Stores an audio gain reply for the current audio input when the gain passes the device
        /// min/max check and the audio input is valid, then updates the numeric control and the
        /// grid row.
        /// </summary>
        public void UpdateInpAudioGain(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.InpAudGain, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nAudGain;
                    bool tryParse = int.TryParse(param[0], out nAudGain);
                    if (tryParse && IsValidAudGain(nAudGain) && IsValidInput(mIN1508Data.AudInputSelect))
                    {
                        mIN1508Data.GetInput(mIN1508Data.AudInputSelect).InpAudGain = nAudGain;
                        // The control is set only when the value differs and lies within its
                        // Minimum and Maximum, since NumericUpDown throws for a value outside that
                        // range.
                        if ((numericUpDnAudioLevel.Value != nAudGain) && (nAudGain <= (int)numericUpDnAudioLevel.Maximum) && (nAudGain >= (int)numericUpDnAudioLevel.Minimum))
                            numericUpDnAudioLevel.Value = nAudGain;

                        UpdateDataGridViewAudioLevel();
                        EnableDisableDataGridViewAudioLevelControls();
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Grid row index equals input number minus one; only the row of the current audio input
        /// keeps an editable audio level cell and all others become read-only. With an audio input
        /// of 0 every row is read-only.
        /// </summary>
        private void EnableDisableDataGridViewAudioLevelControls()
        {
            try
            {
                for (int index = 0; index < dataGridViewInputConfig.Rows.Count; index++)
                {
                    if (index != mIN1508Data.AudInputSelect - 1)
                    {
                        DataGridViewNumericUpDownCell inputAudioLevel = (DataGridViewNumericUpDownCell)dataGridViewInputConfig.Rows[index].Cells["ColumnAudioLevel"];
                        if (inputAudioLevel != null)
                            inputAudioLevel.ReadOnly = true;
                    }
                    else
                    {
                        DataGridViewNumericUpDownCell inputAudioLevel = (DataGridViewNumericUpDownCell)dataGridViewInputConfig.Rows[index].Cells["ColumnAudioLevel"];
                        if (inputAudioLevel != null)
                            inputAudioLevel.ReadOnly = false;
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Copies the stored gain of the current audio input into its grid cell when that row
        /// exists and the gain fits the cell's range, then refreshes the edit and the grid so the
        /// new value is drawn.
        /// </summary>
        private void UpdateDataGridViewAudioLevel()
        {
            try
            {
                if (IsValidInput(mIN1508Data.AudInputSelect))
                {
                    int rowIndex = mIN1508Data.AudInputSelect - 1;
                    if (rowIndex < dataGridViewInputConfig.Rows.Count)
                    {
                        DataGridViewNumericUpDownCell inputAudioLevel = (DataGridViewNumericUpDownCell)dataGridViewInputConfig.Rows[rowIndex].Cells["ColumnAudioLevel"];
                        if (inputAudioLevel != null)
                        {
                            if (mIN1508Data.GetInput(mIN1508Data.AudInputSelect).InpAudGain >= inputAudioLevel.Minimum && mIN1508Data.GetInput(mIN1508Data.AudInputSelect).InpAudGain <= inputAudioLevel.Maximum)
                            {
                                inputAudioLevel.Value = mIN1508Data.GetInput(mIN1508Data.AudInputSelect).InpAudGain;
                                dataGridViewInputConfig.RefreshEdit();
                                inputAudioLevel.DataGridView.Refresh();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Valid only within the device-reported min and max for InpAudGain.
        /// </summary>
        public bool IsValidAudGain(int nAudGain)
        {
            return IsValidValue(CmdName.InpAudGain, nAudGain);
        }

        /// <summary>
        /// Asks for the min and max of a command through OnGetCmdMinMaxEvent and checks the value
        /// against them inclusively; when the event call returns false the value is rejected.
        /// </summary>
        private bool IsValidValue(CmdName cName, int nValue)
        {
            CmdMinMaxEventArgs e = new CmdMinMaxEventArgs(cName, 0, 0);
            if (OnGetCmdMinMaxEvent(ref e) && e != null)
            {
                if (nValue >= e.Min && nValue <= e.Max)
                    return true;
            }

            return false;
        }
    }
}
