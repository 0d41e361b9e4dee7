using System;
using System.Reflection;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// DVSControl members its other parts call and none of them holds: the reply handlers of the
    /// dispatcher (UpdateUserControl), the image list helpers, the value checks and the designer
    /// handlers, each written after its sibling in DVS510Control, IN1508Control or PsaControl.
    /// </summary>
    public partial class DVSControl : DeviceControl
    {
        /// <summary>
        /// Output layouts of other scalers that no DVS304 output code (1 to 25) stands for.
        /// </summary>
        private const int NO_DVS304_OUTPUT = -1;

        #region Value checks

        /// <summary>
        /// Asks the owner for the command's limits. The check is inclusive at both ends; without
        /// limits from the owner every value is rejected.
        /// </summary>
        private bool IsValidValue(CmdName cName, int nValue)
        {
            // args goes by ref, so the owner may replace it; its null test follows the call. Min
            // and Max start at 0 and are used only when the owner answers true.
            CmdMinMaxEventArgs args = new CmdMinMaxEventArgs(cName, 0, 0);

            if ((OnGetCmdMinMaxEvent(ref args) == true) && (args != null))
            {
                if (nValue >= args.Min && nValue <= args.Max)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsValidOnOff(int nOnOff)
        {
            // On/off values are 0 and 1 inclusive; anything else, including -1 from a failed
            // parse, is rejected.
            if (nOnOff >= 0 && nOnOff <= 1)
                return true;

            return false;
        }

        public bool IsValidAudGain(int nAudGain)
        {
            return IsValidValue(CmdName.InpAudGain, nAudGain);
        }

        public bool IsValidExecutiveMode(int nExecutiveMode)
        {
            return IsValidValue(CmdName.ExeMode, nExecutiveMode);
        }

        /// <summary>
        /// The 2X executive mode is offered when the unit's range for the executive mode holds it.
        /// </summary>
        private bool Is2XModeSupported()
        {
            // 2X is offered only when the owner's limits for the executive mode include its value.
            return IsValidExecutiveMode((int)ExecutiveMode.TwoXMode);
        }

        /// <summary>
        /// The aspect mode firmware threshold depends on part family: 2.03 for 60-736 and 2.06 for
        /// 60-1027. A short or null part number is caught and reported as unsupported.
        /// </summary>
        private bool IsAspectModeSupported()
        {
            bool IsSup = false;

            try
            {
                // The 6-character test runs first, so a part number of exactly six characters is
                // still checked against "60-736". A shorter one throws here, and a six-character
                // one that is not 60-736 throws on the 7-character test. A null one throws as
                // well. The catch turns all of these into "not supported".
                if (PartNumber.Substring(0, 6).Equals("60-736"))
                {
                    IsSup = (firmwareVersionAsDouble >= DVS304FirmwareVersions.VERSION_2_03) ? true : false;
                }
                else if (PartNumber.Substring(0, 7).Equals("60-1027"))
                {
                    IsSup = (firmwareVersionAsDouble >= DVS304FirmwareVersions.VERSION_2_06) ? true : false;
                }
            }
            catch (Exception ex)
            {
                IsSup = false;
            }

            return IsSup;
        }

        /// <summary>
        /// Checks whether the position passed is within the range of min and max value or not
        /// </summary>
        /// <param name="nHPos">This value has to be checked for the range</param>
        /// <returns>true if the position is valid otherwise false</returns>
        public bool IsValidHorizPos(int nHPos)
        {
            bool bIsValid = false;

            if ((mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
            {
                // Limits come from the selected input and are inclusive. Before input data exists,
                // every position is rejected.
                bIsValid = ((nHPos >= mDVS304Data.SelectedInput.MinHorzPosition) && (nHPos <= mDVS304Data.SelectedInput.MaxHorzPosition));
            }
            else
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        /// <summary>
        /// Checks whether the width passed is within the range of min and max value or not
        /// </summary>
        /// <param name="nHSize">This value has to be checked for the range</param>
        /// <returns>true if the width is valid otherwise false</returns>
        public bool IsValidHorizSize(int nHSize)
        {
            bool bIsValid = false;

            if ((mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
            {
                // The width limits belong to the selected input and are inclusive. With no input
                // data, every width is rejected.
                bIsValid = ((nHSize >= mDVS304Data.SelectedInput.MinHorzSize) && (nHSize <= mDVS304Data.SelectedInput.MaxHorzSize));
            }
            else
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        #endregion

        #region Image list

        private void UpdateLsvImageItem(CmdName cmdName, int nImgValue)
        {
            try
            {
                string strValue = GetSamplingTextValue(cmdName, nImgValue);
                ListViewItem listViewItem = FindListViewItem(lsvImageControls, cmdName);
                // An item with fewer than two columns throws on SubItems[1]. That exception is
                // logged, and the refresh is then skipped.
                if (listViewItem != null && listViewItem.SubItems[1] != null)
                {
                    listViewItem.SubItems[1].Text = strValue;
                }
                // The list is refreshed even when no item matched, so earlier edits to it are
                // drawn.
                lsvImageControls.Refresh();
            }
            catch (Exception e) { LogException(e.Message, MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// The not-available text gives -5000 and an empty cell gives -5500. Text that does not
        /// parse, or a missing item, returns the default -5000.
        /// </summary>
        private int GetLsvImageItemCurrentValue(CmdName cmdName)
        {
            int nImgValue = -5000;
            try
            {
                string strValue = String.Empty;
                ListViewItem listViewItem = FindListViewItem(lsvImageControls, cmdName);
                if (listViewItem != null && listViewItem.SubItems[1] != null)
                {
                    strValue = listViewItem.SubItems[1].Text;
                }
                // The not-available text is checked before the empty text and before parsing. The
                // two sentinels therefore stay apart: -5000 means not available, -5500 means no
                // value shown yet.
                if (strValue == DeviceStrings.NotAvailable)
                {
                    nImgValue = -5000;
                }
                else if (strValue == String.Empty)
                {
                    nImgValue = -5500;
                }
                else
                {
                    int nVal = 0;
                    // When the text does not parse, nImgValue keeps the default -5000, and nVal is
                    // not used.
                    if (int.TryParse(strValue, out nVal))
                    {
                        nImgValue = nVal;
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, MethodBase.GetCurrentMethod().Name); }
            return nImgValue;
        }

        /// <summary>
        /// Takes the last '*'-separated field of the reply as the value, or -1 when there is none
        /// or it does not parse.
        /// </summary>
        private int ParseLastParam(RespEntry respData)
        {
            int nValue = -1;

            try
            {
                // Parsing uses the reply's own command name, so one helper serves every handler
                // below.
                string[] respParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');

                if (respParams != null && respParams.Length >= 1)
                {
                    // TryParse writes 0 into nValue when it fails, so -1 has to be put back.
                    // Callers test for -1, so a reply whose last field really is -1 is also
                    // treated as no value.
                    if (!int.TryParse(respParams[respParams.Length - 1], out nValue))
                    {
                        nValue = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                nValue = -1;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

            return nValue;
        }

        #endregion

        #region Reply handlers

        public void UpdateInpVidStandard(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.InpVidStandard, '\0');
                if (param != null && param.Length >= 1 && mDVS304Data != null)
                {
                    string strStd = param[0].Trim();
                    if (!string.IsNullOrEmpty(strStd))
                    {
                        // The stored standard is updated before the UI, because the label, the
                        // viewport and the colour and tint controls read it for the selected
                        // input.
                        UpdateInputVideoStandard(strStd, mDVS304Data.SelectedInputNumber);

                        //Update UI
                        UpdateLabelAndViewportInputVideoStandard(mDVS304Data.SelectedInputNumber);
                        if (IsAdmin())
                        {
                            EnableDisableColorTint();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A value of 0 or 1 is the auto image setting for all inputs. The reply to an auto image
        /// of the selected input (2) has changed geometry and sampling, which are read back.
        /// </summary>
        public void UpdateInpAutoImage(RespEntry respData)
        {
            try
            {
                int nAutoImage = ParseLastParam(respData);

                if (CmdUtility.IsValidResponse(respData, CmdName.InpAutoImage) && mDVS304Data != null)
                {
                    if (IsValidOnOff(nAutoImage))
                    {
                        mDVS304Data.AutoImageAllInputs = nAutoImage;
                        // 1 checks the box and 0 clears it, matching the stored value.
                        checkAutoImgAllInputs.Checked = (nAutoImage == 1);
                    }
                    else if (!startUp && !IsQueryInProgress())
                    {
                        QueryInpAutoImage();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateInpAudioGain(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.InpAudGain, '\0');
                if (respParams != null && respParams.Length >= 1 && mDVS304Data != null)
                {
                    int nAudioGain = 0;
                    // The gain reply carries no input number, so it is applied to whichever input
                    // is currently selected for audio.
                    if (int.TryParse(respParams[0], out nAudioGain) && IsValidAudGain(nAudioGain) && IsValidInput(mDVS304Data.AudInputSelect))
                    {
                        // The gain reply carries no input number, so IsValidInput on
                        // AudInputSelect is the only guard before GetInput.
                        mDVS304Data.GetInput(mDVS304Data.AudInputSelect).InpAudGain = nAudioGain;

                        // Inputs are numbered from 1 and grid rows from 0, so input 3 is row 2.
                        // The count check keeps that row index inside the grid.
                        if (mDVS304Data.AudInputSelect <= dataGridViewInputConfig.Rows.Count)
                        {
                            DataGridViewNumericUpDownCell numbUpDnCell = (DataGridViewNumericUpDownCell)dataGridViewInputConfig.Rows[mDVS304Data.AudInputSelect - 1].Cells["ColumnAudioLevel"];
                            if (numbUpDnCell != null)
                            {
                                numbUpDnCell.Value = nAudioGain;
                                dataGridViewInputConfig.RefreshEdit();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateHorzStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzStart) == true)
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        // -1 from ParseLastParam means nothing usable was found. The stored value,
                        // the list and the up-down control are then all left unchanged.
                        int nValue = ParseLastParam(respData);
                        if (nValue != -1)
                        {
                            mDVS304Data.SelectedInput.HorzStart = nValue;
                            // The list cell is updated before the up-down control, so both show
                            // the same reply value.
                            UpdateLsvInpSamplingItem(CmdName.HorzStart, nValue);
                            UpdateUpDnControl(numericUpDnInputSampling, CmdName.HorzStart, nValue);
                        }
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    // -5000 is the value the image list reads back from the not-available text, so
                    // an error reply shows the cell as not available.
                    UpdateLsvInpSamplingItem(CmdName.HorzStart, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateVertStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertStart) == true)
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nValue = ParseLastParam(respData);
                        if (nValue != -1)
                        {
                            mDVS304Data.SelectedInput.VertStart = nValue;
                            UpdateLsvInpSamplingItem(CmdName.VertStart, nValue);
                            UpdateUpDnControl(numericUpDnInputSampling, CmdName.VertStart, nValue);
                        }
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    // An error reply for vertical start marks the cell as not available, in the
                    // same way as horizontal start.
                    UpdateLsvInpSamplingItem(CmdName.VertStart, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdatePixelPhase(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.PixelPhase) == true)
                {
                    int nValue = ParseLastParam(respData);
                    // Pixel phase is checked against its own range, not only against the -1 parse
                    // failure, so a parsed value outside the range is dropped.
                    if (IsValidPixelPhase(nValue) && mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        mDVS304Data.SelectedInput.PixelPhase = nValue;
                        UpdateLsvInpSamplingItem(CmdName.PixelPhase, nValue);
                        UpdateUpDnControl(numericUpDnInputSampling, CmdName.PixelPhase, nValue);
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    // -5000 marks the pixel phase cell as not available after an error reply.
                    UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateActivePixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ActivePixel) == true)
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nValue = ParseLastParam(respData);
                        if (nValue != -1)
                        {
                            mDVS304Data.SelectedInput.ActivePixel = nValue;
                            UpdateLsvInpSamplingItem(CmdName.ActivePixel, nValue);
                            UpdateUpDnControl(numericUpDnInputSampling, CmdName.ActivePixel, nValue);
                        }
                    }
                }
                else if (respData != null
                            && respData.RxCmdName == CmdName.ActivePixel
                            && respData.RxData != null
                            && respData.RxData.Contains("E") == true
                            && respData.RxData.Contains("E14") == false)
                {
                    // This runs only for a reply to this command that holds an E, other than one
                    // holding E14. It marks the cell as not available (-5000). An E14 reply leaves
                    // the cell unchanged.
                    UpdateLsvInpSamplingItem(CmdName.ActivePixel, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateActiveLine(RespEntry respData)
        {
            try
            {
                // Active line has no error branch, so an error reply leaves the cell as it was.
                if (CmdUtility.IsValidResponse(respData, CmdName.ActiveLine) == true && mDVS304Data != null && mDVS304Data.SelectedInput != null)
                {
                    int nValue = ParseLastParam(respData);
                    if (nValue != -1)
                    {
                        mDVS304Data.SelectedInput.ActiveLine = nValue;
                        UpdateLsvInpSamplingItem(CmdName.ActiveLine, nValue);
                        UpdateUpDnControl(numericUpDnInputSampling, CmdName.ActiveLine, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateTotalPixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.TotalPixel) == true)
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nValue = ParseLastParam(respData);
                        if (nValue != -1)
                        {
                            mDVS304Data.SelectedInput.TotalPixel = nValue;
                            UpdateLsvInpSamplingItem(CmdName.TotalPixel, nValue);
                            UpdateUpDnControl(numericUpDnInputSampling, CmdName.TotalPixel, nValue);
                        }
                        else
                        {
                            // Unlike the other sampling handlers, a valid reply without a usable
                            // last field also marks the total pixel cell as not available.
                            UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                        }
                    }
                }
                else if (respData != null
                            && respData.RxCmdName == CmdName.TotalPixel
                            && respData.RxData != null
                            && respData.RxData.Contains("E") == true
                            && respData.RxData.Contains("E14") == false)
                {
                    // Same error rule as active pixel: any E except E14 shows the not-available
                    // value.
                    UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The reply carries the film mode of the selected video input, or input*mode.
        /// </summary>
        public void UpdateFilmMode(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.FilmMode, '*');
                if (respParams != null && respParams.Length >= 1 && mDVS304Data != null)
                {
                    int nInput = mDVS304Data.VidInputSelect;
                    int nFilmMode;
                    // With one field the reply has no input number, so nInput keeps the selected
                    // video input. With two or more fields the first is the input: "3*1" gives
                    // input 3, mode 1, and "1" gives the selected input, mode 1. A failed parse
                    // sets nInput to 0, but isInput is then false, so nothing is stored.
                    bool isInput = (respParams.Length < 2) || int.TryParse(respParams[0], out nInput);
                    bool isFilmMode = int.TryParse(respParams[respParams.Length - 1], out nFilmMode);
                    if (isInput && isFilmMode && IsValidInput(nInput) && IsValidOnOff(nFilmMode))
                    {
                        mDVS304Data.GetInput(nInput).FilmMode = nFilmMode;

                        // Same 1-based input to 0-based row mapping as the audio gain column:
                        // input 2 writes row 1.
                        if (nInput <= dataGridViewInputConfig.Rows.Count)
                        {
                            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridViewInputConfig.Rows[nInput - 1].Cells["ColumnFilmMode"];
                            if (cell != null)
                            {
                                // A reply shows in the cell without being sent again.
                                bCellClicked = false;
                                cell.Value = (nFilmMode == 1);
                                cell.DataGridView.Refresh();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateVidMute(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.VidMute, '\0');
                if (respParams != null && respParams.Length >= 1)
                {
                    int nMute = 0;
                    if (int.TryParse(respParams[0], out nMute) && IsValidOnOff(nMute) && (mDVS304Data != null))
                    {
                        mDVS304Data.VidMute = nMute;
                        // Checked only for the On value; 0 clears the box.
                        checkMuteVideo.Checked = (nMute == (int)OnOff.On);

                        // The picture controls and the viewport read-only state follow the mute.
                        EnableDisablePicAndPipControls();
                        SetReadOnlyControls(false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateAudMute(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.AudMute, '\0');
                if (respParams != null && respParams.Length >= 1)
                {
                    int nMute = 0;
                    if (int.TryParse(respParams[0], out nMute) && IsValidOnOff(nMute) && (mDVS304Data != null))
                    {
                        mDVS304Data.AudMute = nMute;
                        // Checked only for the On value; 0 clears the box.
                        checkMuteAudio.Checked = (nMute == (int)OnOff.On);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The aspect ratio (0 = 4:3, 1 = 16:9) belongs to the selected video input; the list shows
        /// it unless PIP is on.
        /// </summary>
        private void UpdateAspectRatio(RespEntry respData)
        {
            try
            {
                // No delimiter is passed, so the reply is read as a single value.
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.AspectRatio);
                if (strArrayParams != null && strArrayParams.Length >= 1 && mDVS304Data != null)
                {
                    int aspectRatio = 0;
                    if (int.TryParse(strArrayParams[0], out aspectRatio) &&
                        IsValidOnOff(aspectRatio) && IsValidInput(mDVS304Data.VidInputSelect))
                    {
                        mDVS304Data.GetInput(mDVS304Data.VidInputSelect).AspectRatio = aspectRatio;
                        // The value is used as a combo index, so it must be below the item count.
                        // With two items, 0 and 1 both fit.
                        if (aspectRatio < comboAspectRatio.Items.Count)
                        {
                            comboAspectRatio.SelectedIndex = aspectRatio;
                        }
                        if (IsAdmin())
                        {
                            EnableDisableAspectRatio();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateTint(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Tint))
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nVal = ParseLastParam(respData);
                        // A value that is out of range, or -1 from a failed parse, stores nothing
                        // and leaves both controls as they are.
                        if (IsValidImageValue(nVal))
                        {
                            mDVS304Data.SelectedInput.Tint = nVal;

                            // Whether tint shows a value depends on the input's format and
                            // standard; the list is updated only for administrators.
                            if (IsAdmin())
                            {
                                EnableDisableColorTint();
                            }
                            UpdateUpDnControl(numericUpDnImageCtrls, CmdName.Tint, nVal);
                        }
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    // An error reply for tint marks the image list cell as not available.
                    UpdateLsvImageItem(CmdName.Tint, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateContrast(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Contrast))
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nVal = ParseLastParam(respData);
                        if (IsValidImageValue(nVal))
                        {
                            mDVS304Data.SelectedInput.Contrast = nVal;

                            if (IsAdmin())
                            {
                                // Only administrators get the list cell updated; the up-down
                                // control follows the reply for every user.
                                UpdateLsvImageItem(CmdName.Contrast, nVal);
                            }
                            UpdateUpDnControl(numericUpDnImageCtrls, CmdName.Contrast, nVal);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateColor(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Color))
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nVal = ParseLastParam(respData);
                        if (IsValidImageValue(nVal))
                        {
                            mDVS304Data.SelectedInput.Color = nVal;

                            if (IsAdmin())
                            {
                                EnableDisableColorTint();
                            }
                            UpdateUpDnControl(numericUpDnImageCtrls, CmdName.Color, nVal);
                        }
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    // An error reply for colour marks the image list cell as not available.
                    UpdateLsvImageItem(CmdName.Color, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateBrightness(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Brightness))
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nVal = ParseLastParam(respData);
                        if (IsValidImageValue(nVal))
                        {
                            mDVS304Data.SelectedInput.Brightness = nVal;

                            if (IsAdmin())
                            {
                                UpdateLsvImageItem(CmdName.Brightness, nVal);
                            }
                            UpdateUpDnControl(numericUpDnImageCtrls, CmdName.Brightness, nVal);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateDetail(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Detail))
                {
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        int nVal = ParseLastParam(respData);
                        if (IsValidImageValue(nVal))
                        {
                            mDVS304Data.SelectedInput.Detail = nVal;

                            if (IsAdmin())
                            {
                                UpdateLsvImageItem(CmdName.Detail, nVal);
                            }
                            UpdateUpDnControl(numericUpDnImageCtrls, CmdName.Detail, nVal);
                        }
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    // An error reply for detail marks the image list cell as not available.
                    UpdateLsvImageItem(CmdName.Detail, -5000);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Input and PIP buttons

        /// <summary>
        /// Refreshes the input buttons: one per valid input, the video input checked and coloured.
        /// </summary>
        private void EnableDisableInputButtons()
        {
            try
            {
                if (mDVS304Data != null && ctrls != null)
                {
                    for (int n = 0; n < ctrls.radioBtnsInput.Length; n++)
                    {
                        // Button n stands for input n + 1. A button whose input is not valid is
                        // disabled rather than hidden.
                        ctrls.radioBtnsInput[n].Enabled = IsValidInput(n + 1);
                    }

                    if (IsValidInput(mDVS304Data.VidInputSelect))
                    {
                        // The video input number is 1-based, hence the -1 to reach its button.
                        ctrls.radioBtnsInput[mDVS304Data.VidInputSelect - 1].Checked = true;
                    }
                    SetInputButtonColor();
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Refreshes the PIP buttons: the off button (0) is usable while PIP is on, the button of
        /// the PIP mode is checked and, for an input, coloured.
        /// </summary>
        private void EnableDisablePipButtons()
        {
            try
            {
                if (mDVS304Data != null && ctrls != null)
                {
                    // Button 0 is PIP off, so button n stands for input n and the loop starts at
                    // 1.
                    for (int n = 1; n < ctrls.radioBtnsPip.Length; n++)
                    {
                        ctrls.radioBtnsPip[n].Enabled = IsValidInput(n);
                    }
                    // The off button can be used only while a PIP input is on (PipMode above 0).
                    ctrls.radioBtnsPip[0].Enabled = mDVS304Data.PipMode > 0;

                    // PipMode is used as the button index, so a value outside the array is
                    // skipped, leaving the buttons as they are.
                    if (mDVS304Data.PipMode >= 0 && mDVS304Data.PipMode < ctrls.radioBtnsPip.Length)
                    {
                        ctrls.radioBtnsPip[mDVS304Data.PipMode].Checked = true;
                        // Only an input button gets the video colour; the off button stays
                        // transparent.
                        ctrls.radioBtnsPip[mDVS304Data.PipMode].BackColor = (mDVS304Data.PipMode > 0) ? Colors.video : System.Drawing.Color.Transparent;
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Settings sent from the designer controls

        /// <summary>
        /// Sets the EDID the unit emulates
        /// </summary>
        /// <param name="nEdidEmulation">EDID id</param>
        private void SetEdidEmulation(int nEdidEmulation)
        {
            try
            {
                // An EDID id outside the accepted range sends nothing.
                if (!IsValidEdidEmulation(nEdidEmulation))
                {
                    return;
                }

                object[] tx_params = { nEdidEmulation };
                this.RaiseOnCtrlCmdEvent(CmdName.EDIDEmulation, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the aspect mode the radio button's Tag stands for
        /// </summary>
        private void SetAspectMode(RadioButton radioButton)
        {
            try
            {
                if (radioButton != null && radioButton.Checked && radioButton.Tag != null)
                {
                    // Tag must hold a boxed AspectMode. The cast to AspectMode comes first because
                    // a boxed object unboxes only to its own type, so an int Tag throws
                    // InvalidCastException, which is logged. Only modes 0 and 1 are sent.
                    int nAspectMode = (int)(AspectMode)radioButton.Tag;
                    if (IsValidOnOff(nAspectMode))
                    {
                        object[] tx_params = { nAspectMode };
                        this.RaiseOnCtrlCmdEvent(CmdName.AspectMode, CmdType.Set, tx_params, false, false);
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void radioBtnAspectModeFollow_Click(object sender, EventArgs e)
        {
            SetAspectMode(this.radioBtnAspectModeFollow);
        }

        private void radioBtnAspectModeFill_Click(object sender, EventArgs e)
        {
            SetAspectMode(this.radioBtnAspectModeFill);
        }

        /// <summary>
        /// OnClick for "Execute mode" radio buttons 1X/2X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExecutiveMode_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a RadioButton throws here, and the exception is logged
                // below.
                RadioButton radioButton = (RadioButton)sender;

                // -1 stays when the sender is neither button. It reaches SetExecutiveMode only if
                // the owner's range holds it.
                int nExecutiveMode = -1;
                // Only the button that became checked sends a command.
                if ((radioButton != null) && (radioButton.Checked))
                {
                    if (radioButton.Equals(this.radioButtonExecutiveMode2))
                    {
                        // The 2X button falls back to 1X when 2X mode is not supported.
                        nExecutiveMode = (Is2XModeSupported() ? (int)ExecutiveMode.TwoXMode : (int)ExecutiveMode.OneXMode);
                    }
                    else if (radioButton.Equals(this.radioButtonExecutiveMode1))
                    {
                        nExecutiveMode = (int)ExecutiveMode.OneXMode;
                    }

                    // The owner's limits are checked again, so even the 1X fallback is sent only
                    // when the unit accepts it.
                    if (IsValidExecutiveMode(nExecutiveMode))
                    {
                        this.SetExecutiveMode(nExecutiveMode);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion
    }
}
