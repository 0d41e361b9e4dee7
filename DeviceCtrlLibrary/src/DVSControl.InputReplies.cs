/*
 * Turns parsed replies from the video scaler into updates of the shared device model `mDVS304Data`
 * and of the form's controls. Each public `Update...(RespEntry)` handler checks the reply, pulls
 * out its fields, stores them on the model, and then refreshes labels, grid cells, list-view rows
 * and the viewport. Some handlers start follow-up queries when the unit is not starting up and no
 * query is already running. List-view values use -5000 for "not available" and -5500 for "no
 * text", and `GetSamplingTextValue` and `GetLsvInpSamplingItemCurrentValue` convert between these
 * numbers and the shown text. Most methods catch every exception and log it, so a malformed reply
 * leaves the remaining state as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {
        /// <summary>
        /// Handles a refresh-lock reply. It uses only the first parameter, and only when that
        /// parameter is an integer accepted by `IsValidOnOff`. The value is stored on the model, if
        /// one exists, and 1 ticks the checkbox while any other accepted value clears it.
        /// </summary>
        public void UpdateRefreshLock(RespEntry respEntry)
        {
            try
            {
                // Gives null or an empty array when the reply carries no usable parameters; the
                // length check below covers both cases.
                string[] strArrParams = CmdUtility.ParseParams(respEntry, CmdName.RefreshLock);
                //Check if we have minimum expected parameters
                if ((strArrParams != null) && (strArrParams.Length >= 1))
                {
                    int nVal = 0;
                    if (int.TryParse(strArrParams[0], out nVal) && IsValidOnOff(nVal))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.RefreshLock = nVal;
                        }
                        // The checkbox is still updated when the model is null, so the UI can show
                        // a value that was never stored.
                        checkRefreshLock.Checked = (nVal == 1) ? true : false;
                    }
                }
            }
            catch (Exception ex) { LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Handles the combined information reply. It splits the reply on spaces and lets
        /// `GetResponses` fill whichever fields it finds. It then applies them in a fixed order:
        /// select inputs, then presets, format, SDI, labels, standard and color/tint. Later steps
        /// read the model values written by earlier ones.
        /// </summary>
        public void UpdateInfoRequest(RespEntry respEntry)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respEntry, CmdName.InfoRequest))
                {
                    // The defaults mark a missing field: input 0 fails `IsValidInput`, format -1
                    // is skipped by `UpdateInputVideoFormat`, "---" is skipped by
                    // `UpdateUserPresets`, and a null standard or SDI is ignored.
                    int nVidInput = 0;
                    int nAudInput = 0;
                    int nVidFormat = -1;
                    string strPresets = "---";
                    string strStd = null;
                    string strSdi = null;
                    string strResponseData = respEntry.RxData;
                    string[] strRespSplit = strResponseData.Split(' ');

                    // The reference parameters are only overwritten for tags that are present, so
                    // absent tags keep the defaults above.
                    GetResponses(strRespSplit, ref nVidInput, ref nAudInput, ref strPresets, ref nVidFormat, ref strStd, ref strSdi);
                    if (IsValidInput(nVidInput))
                    {
                        // This must run before `UpdateUserPresets`, which stores presets under
                        // `VidInputSelect`.
                        UpdateInputVideo(nVidInput);
                    }
                    if (IsValidInput(nAudInput))
                    {
                        UpdateInputAudio(nAudInput);
                    }
                    // Runs even when neither input was valid, so the button colors reflect the
                    // reset selection.
                    SetInputButtonColor();
                    UpdateUserPresets(strPresets);
                    // Stores the format on the model before `UpdateInputFormatLabels` and
                    // `EnableDisableColorTint` read `InpVidType` back.
                    UpdateInputVideoFormat(nVidInput, nVidFormat);
                    if (nVidFormat == (int)VideoFormat.Auto_Detect)
                    {
                        // Only an auto-detect format triggers this extra pixel-phase query.
                        GetPixelPhase();
                    }
                    UpdateSdiInput(strSdi);
                    UpdateInputFormatLabels(nVidInput);
                    // Keyed on `SelectedInputNumber` rather than the parsed video input, so the
                    // standard is written to whichever input the model considers selected.
                    if (IsValidInput(mDVS304Data.SelectedInputNumber))
                    {
                        if (strStd != null)
                        {
                            UpdateInputVideoStandard(strStd, mDVS304Data.SelectedInputNumber);
                        }
                        UpdateLabelAndViewportInputVideoStandard(mDVS304Data.SelectedInputNumber);

                        if(!IsValidTotalAndPhasePixels())
                        {
                            // -5000 makes both sampling rows show the not-available text.
                            UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
                            UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                        }
                    }
                    // Runs last because it depends on the format and standard written above.
                    EnableDisableColorTint();
                }
            }
            catch (Exception ex) { LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Stores the three-character preset field as ASCII bytes in the preset array of the
        /// current video input. Array slot `VidInputSelect - 1` is used, so input 1 maps to slot 0.
        /// It then refreshes the recall buttons. The "---" default means the reply had no preset
        /// field, and nothing changes.
        /// </summary>
        private void UpdateUserPresets(string presets)
        {
            try
            {
                if (presets != "---"
                    && mDVS304Data != null && IsValidInput(mDVS304Data.VidInputSelect))
                {
                    byte[] strPresets = Encoding.ASCII.GetBytes(presets);
                    mDVS304Data.DeviceInputArray[mDVS304Data.VidInputSelect - 1].UserPresetArray = strPresets;
                    UpdateUserPresetRecallButton();
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Builds the standard label from the enum member name of the input's stored standard.
        /// Underscores become spaces and every lowercase 'd' becomes a dot, so `NTSC_3d58` shows as
        /// "NTSC 3.58". The same text goes to the viewport, and then the viewport format is
        /// refreshed.
        /// </summary>
        private void UpdateLabelAndViewportInputVideoStandard(int nInput)
        {
            try
            {
                if (IsValidInput(nInput) && mDVS304Data != null)
                {
                    // `Enum.GetName` returns null for a number with no matching member, and in
                    // that case neither the label nor the viewport is touched.
                    string otherText = Enum.GetName(typeof(DVSInpStandard), mDVS304Data.GetInput(nInput).InpVidStandard);
                    if (!String.IsNullOrEmpty(otherText))
                    {
                        lblStandard.Text = Enum.GetName(typeof(DVSInpStandard), mDVS304Data.GetInput(nInput).InpVidStandard);
                        lblStandard.Text = lblStandard.Text.Replace('_', ' ');
                        lblStandard.Text = lblStandard.Text.Replace('d', '.');
                        viewPort.InputStandard = lblStandard.Text;
                        UpdateViewportInputFormat(nInput);
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }

        }

        /// <summary>
        /// Sets the output-format label and the per-input format label from the input's stored
        /// video type. It reads `InpVidType`, so the type must already be stored.
        /// </summary>
        private void UpdateInputFormatLabels(int nVidInput)
        {
            try
            {
                if (mDVS304Data != null)
                {
                    if (IsValidInput(nVidInput))
                    {
                        // Input 2 on auto-detect gets its own text instead of the enum name.
                        if (mDVS304Data.DeviceInputArray[nVidInput - 1].InpVidType == (int)VideoFormat.Auto_Detect 
                            && nVidInput == 2)
                        {
                            lblOutputFormat.Text = "YUV auto";
                        }
                        else
                        {
                            if (IsValidInput(nVidInput))
                            {
                                // Both labels get the raw enum name first. The branches below then
                                // rewrite both from `lblOutputFormat`, so the two labels end up
                                // equal.
                                lblOutputFormat.Text
                                    = ctrls.labelsCtrlInpFormat[nVidInput - 1].Text
                                    = Enum.GetName(typeof(VideoFormat),
                                    mDVS304Data.GetInput(nVidInput).InpVidType);

                                if (IsValidInput(nVidInput) && mDVS304Data.GetInput(nVidInput).InpVidType == (int)VideoFormat.S_video)
                                {
                                    // S-video keeps a hyphen, for example `S_video` becomes
                                    // "S-video". Every other name, such as `Auto_Detect`, gets
                                    // spaces instead and becomes "Auto Detect".
                                    lblOutputFormat.Text
                                        = ctrls.labelsCtrlInpFormat[nVidInput - 1].Text
                                        = lblOutputFormat.Text.Replace("_", "-");
                                }
                                else if(IsValidInput(nVidInput))
                                {
                                    lblOutputFormat.Text
                                        = ctrls.labelsCtrlInpFormat[nVidInput - 1].Text
                                        = lblOutputFormat.Text.Replace('_', ' ');
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }

        }

        /// <summary>
        /// Applies the SDI field from the information reply. "-" clears `SdiInput` to 0. A single
        /// digit that is a valid input number is stored as the SDI input, and anything else leaves
        /// the old value.
        /// </summary>
        private void UpdateSdiInput(string sdi)
        {
            try
            {
                if (!String.IsNullOrEmpty(sdi) && mDVS304Data != null)
                {
                    if (sdi.Equals("-"))
                    {
                        mDVS304Data.SdiInput = 0;
                    }
                    else
                    {
                        int nSdi = 0;
                        if (int.TryParse(sdi, out nSdi) && IsValidInput(nSdi))
                        {
                            mDVS304Data.SdiInput = nSdi;
                        }
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Applies the standard field to the given input. "-" resets the standard to 0. A digit
        /// accepted by `IsValidStandard` is stored, and anything else is ignored.
        /// </summary>
        private void UpdateInputVideoStandard(string std, int input)
        {
            try
            {
                if (!String.IsNullOrEmpty(std))
                {
                    if(std.Equals("-") && IsValidInput(input))
                    {
                        // Unlike the other updaters, this method does not check `mDVS304Data` for
                        // null; a null model throws and the exception is logged by the catch
                        // below.
                        mDVS304Data.GetInput(input).InpVidStandard = 0;
                    }
                    else
                    {
                        int nStd = 0;
                        if (IsValidInput(input) && int.TryParse(std, out nStd) && IsValidStandard(nStd))
                        {
                            mDVS304Data.GetInput(input).InpVidStandard = nStd;
                        }
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Stores a reported format on the given input and switches picture controls to match.
        /// Audio format disables the picture, PIP, image and input-sampling controls. Any other
        /// format re-enables them, then applies the per-state rules, and disables the PIP tab
        /// unless `PipMode` is a valid input number.
        /// </summary>
        private void UpdateInputVideoFormat(int vid, int format)
        {
            try
            {
                // -1 is the "no Typ field" default from `UpdateInfoRequest`, so it is rejected
                // before `IsValidFormat` is asked.
                if((format > -1) && IsValidFormat(format))
                {
                    if(IsValidInput(vid))
                    {
                        mDVS304Data.GetInput(vid).InpVidType = format;
                        if (format == (int)VideoFormat.Audio)
                        {
                            EnableDisablePicAndPipControls(false);
                            lsvImageControls.Enabled = false;
                            lsvInpSettings.Enabled = false;
                        }
                        else
                        {
                            // First enables everything, then lets the parameterless overload
                            // narrow it down to the current state.
                            EnableDisablePicAndPipControls(true);
                            EnableDisablePicAndPipControls();
                            if (!IsValidInput(mDVS304Data.PipMode))
                            {
                                EnableDisablePipTabControls(false);
                            }
                        }
                        SetReadOnlyControls(false);
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Shows and stores a valid audio input; for example, 3 sets `AudInputSelect` to 3 and
        /// fills the label text with 3. Any other value resets the selection to 0 and hides the
        /// label. In both cases the grid's audio-level editability follows the new selection,
        /// because the helper reads `AudInputSelect`.
        /// </summary>
        private void UpdateInputAudio(int nAudInput)
        {
            try
            {
                if (mDVS304Data != null && IsValidInput(nAudInput))
                {
                    mDVS304Data.AudInputSelect = nAudInput;
                    if(!lblCurrentAudioInput.Visible)
                    {
                        lblCurrentAudioInput.Visible = true;
                    }
                    lblCurrentAudioInput.Text = String.Format(DeviceStrings.CurrentAudioInput, nAudInput);
                    EnableDisableDataGridViewAudioLevelControls();
                }
                else if (mDVS304Data != null)
                {
                    mDVS304Data.AudInputSelect = 0;
                    lblCurrentAudioInput.Visible = false;
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }

        }

        /// <summary>
        /// Video counterpart of `UpdateInputAudio(int)`. It also checks radio button `nVidInput -
        /// 1` and refreshes film-mode editability.
        /// </summary>
        private void UpdateInputVideo(int nVidInput)
        {
            try
            {
                if (mDVS304Data != null && IsValidInput(nVidInput))
                {
                    mDVS304Data.VidInputSelect = nVidInput;
                    if(!lblCurrentVideoInput.Visible)
                    {
                        lblCurrentVideoInput.Visible = true;
                    }
                    lblCurrentVideoInput.Text = String.Format(DeviceStrings.CurrentVideoInput, nVidInput);
                    ctrls.radioBtnsInput[nVidInput - 1].Checked = true;
                    EnableDisableDataGridViewFilmModeControls();

                    // The input-4 preset combo is usable only while input 4 is selected and
                    // `PipMode` is 0.
                    comboInput4Preset.Enabled =
                        (nVidInput == (int)DVSInput.Input_4) && (mDVS304Data.PipMode == 0);
                    // When another input is selected, the combo is moved back to its first entry,
                    // if it has entries and is not already there.
                    if(nVidInput != (int)DVSInput.Input_4 
                        && comboInput4Preset.Items.Count > 0 
                        && comboInput4Preset.SelectedIndex != 0)
                    {
                        comboInput4Preset.SelectedIndex = 0;
                    }
                }
                else if (mDVS304Data != null)
                {
                    mDVS304Data.VidInputSelect = 0;
                    lblCurrentVideoInput.Visible = false;
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Scans space-separated tokens for the tags Vid, Aud, Typ, Std, Pre and Sdi. For each tag
        /// it takes the characters right after it: one character, or three for Pre. For example,
        /// token "Vid2" sets `vid` to 2 and token "Pre010" sets `presets` to "010". Each token is
        /// tested against the tags in this order and only the first match is used.
        /// </summary>
        public void GetResponses(string[] strRespSplit,
            ref int vid, ref int aud, ref string presets, ref int format, ref string std, ref string sdi)
        {
            try
            {
                int indxPos = 0;
                foreach (string s in strRespSplit)
                {
                    if ((indxPos = s.IndexOf("Vid")) > -1)
                    {
                        // `Convert.ToInt32` throws on a non-digit, and `Substring` throws when
                        // nothing follows the tag. The catch then ends the scan, and later tokens
                        // are not read, while earlier assignments stay.
                        vid = Convert.ToInt32(s.Substring((indxPos + "Vid".Length), 1));
                    }
                    else if ((indxPos = s.IndexOf("Aud")) > -1)
                    {
                        // `TryParse` writes 0 to `aud` when the character is not a digit, so a bad
                        // audio field becomes input 0 rather than keeping its previous value.
                        int.TryParse(s.Substring((indxPos + "Aud".Length), 1), out aud);
                    }
                    else if ((indxPos = s.IndexOf("Typ")) > -1)
                    {
                        format = Convert.ToInt32(s.Substring((indxPos + "Typ".Length), 1));
                    }
                    else if ((indxPos = s.IndexOf("Std")) > -1)
                    {
                        std = s.Substring((indxPos + "Std".Length), 1);
                    }
                    else if ((indxPos = s.IndexOf("Pre")) > -1)
                    {
                        presets = s.Substring((indxPos + "Pre".Length), 3);
                    }
                    else if ((indxPos = s.IndexOf("Sdi")) > -1)
                    {
                        sdi = s.Substring((indxPos + "Sdi".Length), 1);
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Makes only the grid row of the selected audio input editable in the audio-level column.
        /// Row `n` belongs to input `n + 1`. With `AudInputSelect` at 0 the target index is -1, so
        /// every row becomes read-only.
        /// </summary>
        private void EnableDisableDataGridViewAudioLevelControls()
        {
            try
            {
                for (int nIndx = 0; nIndx < this.dataGridViewInputConfig.Rows.Count; nIndx++)
                {
                    if (nIndx != (mDVS304Data.AudInputSelect - 1))
                    {
                        // The cast throws if the cell is of another type, and the catch below then
                        // stops the loop part-way.
                        DataGridViewNumericUpDownCell audioLevelCell =
                        (DataGridViewNumericUpDownCell)this.dataGridViewInputConfig.Rows[nIndx].Cells["ColumnAudioLevel"];
                        if (audioLevelCell != null)
                        {
                            audioLevelCell.ReadOnly = true;
                        }
                    }
                    else
                    {
                        DataGridViewNumericUpDownCell audioLevelCell =
                        (DataGridViewNumericUpDownCell)this.dataGridViewInputConfig.Rows[nIndx].Cells["ColumnAudioLevel"];
                        if (audioLevelCell != null)
                        {
                            audioLevelCell.ReadOnly = false;
                        }

                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }

        }

        /// <summary>
        /// Enables the film-mode checkbox only in the row of the current video input, and only if
        /// `IsOkToAskFilmMode` agrees. Every other row is disabled. With `VidInputSelect` at 0 no
        /// row is enabled.
        /// </summary>
        private void EnableDisableDataGridViewFilmModeControls()
        {
            try
            {
                for (int nIndx = 0; nIndx < this.dataGridViewInputConfig.Rows.Count; nIndx++)
                {
                    if (nIndx != (mDVS304Data.VidInputSelect - 1))
                    {
                        DataGridViewDisableCheckBoxCell autoSwitchCell =
                        (DataGridViewDisableCheckBoxCell)this.dataGridViewInputConfig.Rows[nIndx].Cells["ColumnFilmMode"];
                        if (autoSwitchCell != null)
                        {
                            autoSwitchCell.Enabled = false;
                        }
                    }
                    else
                    {
                        DataGridViewDisableCheckBoxCell autoSwitchCell =
                        (DataGridViewDisableCheckBoxCell)this.dataGridViewInputConfig.Rows[nIndx].Cells["ColumnFilmMode"];
                        if (autoSwitchCell != null)
                        {
                            autoSwitchCell.Enabled = IsOkToAskFilmMode();
                        }
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }

        }

        /// <summary>
        /// Handles an audio-and-video input selection reply. The single digit after the first "In"
        /// in the reply becomes both the video and the audio input. For example, "In3" selects
        /// input 3 for both. Outside start-up and any running query, it then re-queries the common
        /// settings.
        /// </summary>
        public void UpdateInputAV(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.InputSelect))
                {
                    // `IndexOf` returns -1 when there is no "In", and the condition below stops
                    // before calling `Substring`.
                    int indxPos = respData.RxData.IndexOf("In");
                    int nInput = 0;
                    //Get the updated video input
                    if ((indxPos >= 0)
                        && (int.TryParse(respData.RxData.Substring((indxPos + 2), 1), out nInput))
                        && IsValidInput(nInput))
                    {
                        if (mDVS304Data != null)
                        {
                            // Sets both selections because this command switches audio and video
                            // together.
                            mDVS304Data.VidInputSelect 
                            = mDVS304Data.AudInputSelect = nInput;
                            if (mDVS304Data.AutoSwitch == 1)
                            {
                                // With auto-switch on, the calling thread blocks for 500 ms before
                                // the follow-up query is sent.
                                System.Threading.Thread.Sleep(500);
                            }
                        }

                        if (!startUp && !IsQueryInProgress())
                        {
                            QueryCommonSettings(true);
                        }
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Audio-only selection reply. It parses the input the same way as `UpdateInputAV` but
        /// updates only `AudInputSelect`, waits 1000 ms under auto-switch, and re-queries only the
        /// audio settings.
        /// </summary>
        public void UpdateInputAudio(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData,
                    CmdName.InputSelectAudio))
                {
                    int indxPos = respData.RxData.IndexOf("In");
                    int nInput = 0;
                    //Get the updated audio input
                    if ((indxPos >= 0) &&
                        (int.TryParse(respData.RxData.Substring((indxPos + 2), 1), out nInput))
                        && IsValidInput(nInput))
                    {
                        // Unlike `UpdateInputAV`, this does not check for a null model; a null
                        // model throws and the catch logs it.
                        mDVS304Data.AudInputSelect = nInput;
                        if (mDVS304Data.AutoSwitch == 1)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        if (!startUp && !IsQueryInProgress())
                        {
                            QueryCommonAudioSettings();
                        }
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Video-only selection reply. It updates only `VidInputSelect`, waits 500 ms under
        /// auto-switch, and re-queries the common settings outside start-up and any running query.
        /// </summary>
        public void UpdateInputVideo(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData,
                    CmdName.InputSelectVideo))
                {
                    int indxPos = respData.RxData.IndexOf("In");
                    int nInput = 0;
                    //Get the updated video input
                    if ((indxPos >= 0)
                        && (int.TryParse(respData.RxData.Substring((indxPos + 2), 1), out nInput))
                        && IsValidInput(nInput))
                    {
                        mDVS304Data.VidInputSelect = nInput;
                        if (mDVS304Data.AutoSwitch == 1)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        if (!startUp && !IsQueryInProgress())
                        {
                            QueryCommonSettings(true);
                        }
                        
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Accepts a number that the input-select command's value check allows, or any number from
        /// 1 to `mMaxInput`. Passing either test is enough.
        /// </summary>
        public override bool IsValidInput(int input)
        {
            if (IsValidValue(CmdName.InputSelect, input))
            {
                return true;
            }
            if (input >= 1 && input <= this.mMaxInput)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Format and standard numbers are checked against the allowed values of their own
        /// commands.
        /// </summary>
        public bool IsValidFormat(int format)
        {
            return IsValidValue(CmdName.InpVidType, (int)format);
        }

        public bool IsValidStandard(int std)
        {
            return IsValidValue(CmdName.InpVidStandard, (int)std);
        }

        /// <summary>
        /// Decides whether the Color and Tint rows show a value or the not-available marker
        /// (-5000), based on the selected input's format and standard.
        /// </summary>
        private void EnableDisableColorTint()
        {
            try
            {
                // enable/disable COLOR and TINT based on selected Input
                if (mDVS304Data != null
                    && mDVS304Data.SelectedInput != null)
                {
                    switch (mDVS304Data.SelectedInput.InpVidType)
                    {
                        // Composite, S-video and PCS always show Color. They show Tint only for
                        // NTSC 3.58, NTSC 4.43 or No_Auto_Mode.
                        case (int)VideoFormat.Composite:
                        case (int)VideoFormat.S_video:
                        case (int)VideoFormat.PCS:
                            UpdateLsvImageItem(CmdName.Color, mDVS304Data.SelectedInput.Color);
                            if (mDVS304Data.SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_3d58
                                || mDVS304Data.SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_4d43
                                || mDVS304Data.SelectedInput.InpVidStandard == (int)DVSInpStandard.No_Auto_Mode)
                            {
                                UpdateLsvImageItem(CmdName.Tint, mDVS304Data.SelectedInput.Tint);
                            }
                            else
                            {
                                UpdateLsvImageItem(CmdName.Tint, -5000);
                            }
                            break;
                        // Auto-detect hides both controls for a high-resolution signal. Otherwise
                        // it behaves like the composite branch, except that No_Auto_Mode does not
                        // show Tint here.
                        case (int)VideoFormat.Auto_Detect:
                            if (mDVS304Data.IsHiResSignal)
                            {
                                UpdateLsvImageItem(CmdName.Color, -5000);
                                UpdateLsvImageItem(CmdName.Tint, -5000);
                            }
                            else
                            {
                                UpdateLsvImageItem(CmdName.Color, mDVS304Data.SelectedInput.Color);
                                if (mDVS304Data.SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_3d58
                                    || mDVS304Data.SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_4d43)
                                {
                                    UpdateLsvImageItem(CmdName.Tint, mDVS304Data.SelectedInput.Tint);
                                }
                                else
                                {
                                    UpdateLsvImageItem(CmdName.Tint, -5000);
                                }
                            }
                            break;
                        // RGBHV and any unlisted format hide both controls.
                        case (int)VideoFormat.RGBHV:
                        default:
                            UpdateLsvImageItem(CmdName.Color, -5000);
                            UpdateLsvImageItem(CmdName.Tint, -5000);
                            break;

                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Handles the pixel-information reply. It expects up to six space-separated numbers after
        /// the prefix, in the order shown in the comment below. Each one is stored on the selected
        /// input by position, and the three range columns are then refreshed from the stored
        /// minimum and maximum values.
        /// </summary>
        public void UpdatePixelInfoRequest(RespEntry respEntry)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respEntry, CmdName.PixelInfo))
                {
                    // Becomes false when any field is "---", which later blanks the total-pixel
                    // and pixel-phase rows.
                    bool bValid = true;
                    if (mDVS304Data != null)
                    {
                        if (mDVS304Data.SelectedInput != null)
                        {
                            string strResponseData = respEntry.RxData;
                            // Cut-out tag and next 3 chars: E"PXI2-
                            strResponseData = strResponseData.Remove(0,
                                respEntry.RxTag.Length + 3);
                            // Parse response data
                            string[] strRespSplit = strResponseData.Split(' ');
                            /* Start and Ending Pixels Parameters sequence
                             * 1. Minimum total pixel,
                             * 2. Maximum total pixel,
                             * 3. Minimum active pixel,
                             * 4. Maximum active pixel,
                             * 5. Minimum active line,
                             * 6. Maximum active line.
                             */
                            int count = 0;
                            // `count` moves on for every token, including "---" and tokens that
                            // fail to parse, so each value keeps its fixed slot. Empty tokens from
                            // repeated spaces also take up a slot, and tokens after the sixth are
                            // ignored.
                            foreach (string s in strRespSplit)
                            {
                                if (s == "---")
                                {
                                    // total pixels not available
                                    UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                                    bValid = false;
                                    count++;
                                    continue;
                                }
                                int nVal = -1;
                                bool bRet = false;
                                bRet = int.TryParse(s, out nVal);
                                if (bRet)
                                {
                                    switch (count)
                                    {
                                        case 0:
                                            mDVS304Data.SelectedInput.MinTotalPixel
                                                = nVal;
                                            break;
                                        case 1:
                                            mDVS304Data.SelectedInput.MaxTotalPixel
                                                = nVal;
                                            break;
                                        case 2:
                                            mDVS304Data.SelectedInput.MinActivePixel
                                                = nVal;
                                            break;
                                        case 3:
                                            mDVS304Data.SelectedInput.MaxActivePixel
                                                = nVal;
                                            break;
                                        case 4:
                                            mDVS304Data.SelectedInput.MinActiveLine
                                                = nVal;
                                            break;
                                        case 5:
                                            mDVS304Data.SelectedInput.MaxActiveLine
                                                = nVal;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                count++;
                            } // end of foreach
                            // Blanks both sampling rows if any field was missing or if the stored
                            // total and phase values fail `IsValidTotalAndPhasePixels`.
                            if (!IsValidTotalAndPhasePixels() || !bValid)
                            {
                                UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
                                UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                            }
                            // The ranges are rewritten whether or not the values were valid. A
                            // slot that did not parse keeps its earlier value.
                            UpdateLsvInpSamplingRange(CmdName.TotalPixel,
                                mDVS304Data.SelectedInput.MinTotalPixel,
                                mDVS304Data.SelectedInput.MaxTotalPixel);
                            UpdateLsvInpSamplingRange(CmdName.ActiveLine,
                                mDVS304Data.SelectedInput.MinActiveLine,
                                mDVS304Data.SelectedInput.MaxActiveLine);
                            UpdateLsvInpSamplingRange(CmdName.ActivePixel,
                                mDVS304Data.SelectedInput.MinActivePixel,
                                mDVS304Data.SelectedInput.MaxActivePixel);
                        }
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Writes "min/max" into the third column of the row tagged with `cmdName`. For example, 0
        /// and 255 give "0/255". A row with fewer than three columns makes `SubItems[2]` throw,
        /// which the catch logs.
        /// </summary>
        private void UpdateListViewItemRangeText(ExtendedListView extendedListView, CmdName cmdName,
            int nMinValue, int nMaxValue)
        {
            try
            {
                if (extendedListView != null)
                {
                    ListViewItem listViewItem = FindListViewItem(extendedListView, cmdName);
                    if (listViewItem != null && listViewItem.SubItems[2] != null)
                    {
                        string strListViewRangeValue = String.Format("{0}/{1}",
                            nMinValue, nMaxValue);
                        listViewItem.SubItems[2].Text = strListViewRangeValue;
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Same range text, written to a row that has already been found. The formatted text always
        /// contains a slash, so the empty check never blocks it.
        /// </summary>
        private void UpdateListViewItemRangeValue(ListViewItem listViewItem, int nMinValue, int nMaxValue)
        {
            try
            {
                if (listViewItem != null && listViewItem.SubItems[2] != null)
                {
                    string strListViewRangeValue = String.Format("{0}/{1}",
                            nMinValue, nMaxValue);
                    if (!String.IsNullOrEmpty(strListViewRangeValue))
                    {
                        listViewItem.SubItems[2].Text = strListViewRangeValue;
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Finds the input-sampling row for `cmdName` and writes its "min/max" range. Nothing
        /// changes if the row is missing.
        /// </summary>
        private void UpdateLsvInpSamplingRange(CmdName cmdName, int nMin, int nMax)
        {
            try
            {
                ListViewItem listViewItem = FindListViewItem(lsvInpSettings, cmdName);
                if (listViewItem != null)
                {
                    UpdateListViewItemRangeValue(listViewItem, nMin, nMax);
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Writes ready-made text into the range column, skipping null or empty text.
        /// </summary>
        private void UpdateLsvInpSamplingRange(ListViewItem listViewItem,
                string strSubItemText)
        {
            try
            {
                if (listViewItem != null && listViewItem.SubItems[2] != null)
                {
                    if (!String.IsNullOrEmpty(strSubItemText))
                    {
                        listViewItem.SubItems[2].Text = strSubItemText;
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Returns the first item whose `Tag` is the given command, or null when none matches.
        /// Unboxing a `Tag` of another type throws here, and that exception reaches the caller's
        /// catch.
        /// </summary>
        public ListViewItem FindListViewItem(ExtendedListView listViewCtrl, CmdName cmdName)
        {
            if (listViewCtrl != null && listViewCtrl.Items.Count > 0)
            {
                foreach (ListViewItem item in listViewCtrl.Items)
                {
                    if (item != null && item.Tag != null
                        && (CmdName)item.Tag == cmdName)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a stored number into cell text. Non-negative values become their decimal text. For
        /// aspect ratio, 0 shows "4:3", 1 shows "16:9" and any other non-negative value shows
        /// nothing. -5000 shows the not-available text, and -5500 or any other negative value gives
        /// an empty string.
        /// </summary>
        private string GetSamplingTextValue(CmdName cmdName,
                int nImgSamplingValue)
        {
            string strValue = String.Empty;
            if (cmdName == CmdName.AspectRatio)
            {
                if (nImgSamplingValue >= 0)
                {
                    if (nImgSamplingValue == 0)
                    {
                        strValue = "4:3";
                    }
                    else
                    {
                        if (nImgSamplingValue == 1)
                        {
                            strValue = "16:9";
                        }
                        else
                        {
                            strValue = String.Empty;
                        }   
                    }
                }
                else if (nImgSamplingValue == -5000)
                {
                    strValue = DeviceStrings.NotAvailable;
                }
                else if (nImgSamplingValue == -5500)
                {
                    strValue = String.Empty;
                }
            }
            else
            { 
                // For Positive value, 
                if (nImgSamplingValue >= 0)
                {
                    strValue = String.Format("{0}", nImgSamplingValue);
                }
                // For "---" response 
                else if (nImgSamplingValue == -5000)
                {
                    strValue = DeviceStrings.NotAvailable;
                }
                // For no Connectivity case with Projector
                else if (nImgSamplingValue == -5500)
                {
                    strValue = String.Empty;
                }
            }

            return strValue;
        }

        /// <summary>
        /// Writes the text for a value into the current-value column of the input-sampling row for
        /// `cmdName`, then redraws the list. The redraw still happens when the row is missing.
        /// </summary>
        private void UpdateLsvInpSamplingItem(CmdName cmdName,
                int nImgSamplingValue)
        {
            try
            {
                string strValue = GetSamplingTextValue(cmdName, nImgSamplingValue);
                ListViewItem listViewItem = FindListViewItem(lsvInpSettings, cmdName);
                // If current image settings ListViewItem exist
                if (listViewItem != null && listViewItem.SubItems[1] != null)
                {
                    listViewItem.SubItems[1].Text = strValue;
                }
                lsvInpSettings.Refresh();
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Reverses `GetSamplingTextValue` for the current-value column. The not-available text
        /// gives -5000, empty text gives -5500, and integer text gives its value. Text that is not
        /// an integer, such as "4:3", gives the initial -5000. A missing row leaves the text empty,
        /// so the result is -5500.
        /// </summary>
        private int GetLsvInpSamplingItemCurrentValue(CmdName cmdName)
        {
            int nImgSamplingValue = -5000;
            try
            {
                string strValue = String.Empty;
                ListViewItem listViewItem = FindListViewItem(lsvInpSettings, cmdName);
                // If current image settings ListViewItem exist
                if (listViewItem != null && listViewItem.SubItems[1] != null)
                {
                    strValue = listViewItem.SubItems[1].Text;
                }
                if (strValue == DeviceStrings.NotAvailable)
                {
                    nImgSamplingValue = -5000;
                }
                else if (strValue == String.Empty)
                {
                    nImgSamplingValue = -5500;
                }
                else
                {
                    int nVal = 0;
                    if (int.TryParse(strValue, out nVal))
                    {
                        nImgSamplingValue = nVal;
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
            return nImgSamplingValue;
        }


        /// <summary>
        /// Handles a video-type reply. The first character is read as the input number and the
        /// character right after the tag as the format. Input 0 means the SDI auto-switch setting
        /// was recalled: it clears the SDI input and disables the SDI controls. It then re-queries
        /// every input's type and returns early.
        /// </summary>
        public void UpdateInpVidType(RespEntry respData)
        {
            try
            {
                //When input video type changes, proj sends <%N>
                //where N is the type of signal detected or num
                //the type of signal the unit is configured to
                //accept depending on IVT command response.
                if (CmdUtility.IsValidResponse(respData, CmdName.InpVidType))
                {
                    // From Global Help file-
                    /* When you include this parameter (source type): 
                     *  - If you also use the choice of " " (auto-swicth), the switcher forces 
                     *      the current output to the first active input, in incremental order. 
                     *  - If the " " parameter is not used and the currently selected input goes 
                     *      off-line, the screen goes to blank. 
                     *  - If the input match type is forced, and the currently selected input goes 
                     *      off-line, the card switcher sets the current input to Auto-Detect. 
                     *  - If the newly selected input is an HD/SD video or RGBHV input (not PCS or HVRGB), 
                     *      the format switches to Auto detect.
                     */

                    int nVidFormat = -1;
                    int nVidInput = -1;
                    // Requires the tag somewhere in the data, since the format digit is read right
                    // after it.
                    int indxPos = respData.RxData.IndexOf(respData.RxTag);
                    if (indxPos >= 0)
                    {
                        // `nVidInput` becomes 0 when the first character is not a digit, and the
                        // fallback below then applies.
                        bool bRet = int.TryParse(respData.RxData.Substring(0,1), out nVidInput);
                        //SDI Auto switch recalled reset
                        if (bRet && nVidInput == 0)
                        {
                            mDVS304Data.SdiInput = 0;
                            grpSdiFieldFlip.Enabled = false;
                            GetAllInputsVideoType(true);
                            return;
                        }

                        bRet = int.TryParse(
                                respData.RxData.Substring((indxPos + respData.RxTag.Length), 1),
                                    out nVidFormat);
                        if (IsValidInput(nVidInput))
                        {
                            if (bRet && nVidFormat == (int)VideoFormat.SDI)
                            {
                                // An SDI format on a valid input also triggers a re-query of every
                                // input's type, and this still runs before the update below.
                                GetAllInputsVideoType(true);
                            }
                        }
                        if (!IsValidInput(nVidInput)
                            && respData.TxParams != null)
                        {
                            // If the reply did not name a usable input, the first parameter sent
                            // with the command is used instead.
                            nVidInput = (int)respData.TxParams[0];
                        }

                        UpdateInputVideoFormatAndLabels(nVidInput, nVidFormat);
                        //querying film mode of entry input type and enable disable control
                        //IVS2 -> <%N0+++01+21+1 (audio05+22 extra parameter), and setting the film mode.
                        if (IsValidInput(nVidInput))
                        {
                            // Film-mode editability is refreshed for every row. Film mode itself
                            // is re-evaluated only when the reply concerns the selected input.
                            EnableDisableDataGridViewFilmModeControls();
                            if (nVidInput == mDVS304Data.SelectedInputNumber)
                            {
                                EnableDisableFilmMode(nVidInput);
                            }
                        }
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Applies a new format to one input and brings every dependent view in line. It stores the
        /// type first, because the button, viewport, color/tint and range updates that follow read
        /// it back from the model. The display name follows the same rules as
        /// `UpdateInputFormatLabels`, except that input 2 on auto-detect shows "YUV Auto".
        /// </summary>
        private void UpdateInputVideoFormatAndLabels(int nInput, int nVidFormat)
        {
            if (IsValidInput(nInput) && IsValidFormat(nVidFormat))
            {
                if (IsValidInput(mDVS304Data.PipMode))
                {
                    // While PIP is active, the PIP mode is queried again.
                    GetPipMode(true);
                }
                mDVS304Data.GetInput(nInput).InpVidType = nVidFormat;
                EnableDisablePipButtons();
                EnableDisableInputButtons();
                string strFormat = Enum.GetName(typeof(VideoFormat), nVidFormat);
                // format special cases
                if (nVidFormat == (int)VideoFormat.S_video)
                {
                    strFormat = strFormat.Replace('_', '-');
                }
                else
                {
                    strFormat = strFormat.Replace('_', ' ');
                }
                // AUTO input specific case
                if (nInput == (int)DVSInput.Input_2
                    && nVidFormat == (int)VideoFormat.Auto_Detect)
                {
                    strFormat = "YUV Auto";
                }
                UpdateInputVideoType(nInput, strFormat);
                UpdateViewPortAndQueryInputSamplingAndFilmMode(nInput, strFormat);
                // Update video input format text label
                ctrls.labelsCtrlInpFormat[nInput - 1].Text = strFormat;
                SetSdiInputAndQuerySdiFieldFlip(nInput, nVidFormat);
                UpdatePictureControlsBasedOnFormat(nVidFormat);
                SetReadOnlyControls(false);
            }
        }

        /// <summary>
        /// Switches the picture controls for a format. Audio disables the picture, PIP, image and
        /// input-sampling controls. Any other format re-enables them and turns the PIP tab on only
        /// when `PipMode` is a valid input. It then refreshes color/tint and recomputes the
        /// horizontal and vertical start limits of the selected input, writing them into the
        /// sampling ranges.
        /// </summary>
        private void UpdatePictureControlsBasedOnFormat(int format)
        {
            if (format == (int)VideoFormat.Audio)
            {
                EnableDisablePicAndPipControls(false);
                lsvImageControls.Enabled = false;
                lsvInpSettings.Enabled = false;
            }
            else
            {
                if (mDVS304Data != null)
                {
                    EnableDisablePicAndPipControls(true);
                    EnableDisablePicAndPipControls();
                    if (IsValidInput(mDVS304Data.PipMode))
                    {
                        EnableDisablePipTabControls(true);
                    }
                    else
                    {
                        EnableDisablePipTabControls(false);
                    }
                    EnableDisableColorTint();
                    if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        mDVS304Data.SelectedInput.MaxHorzStart = GetMaxHorzStart();
                        mDVS304Data.SelectedInput.MaxVertStart = GetMaxVertStart();
                        UpdateLsvInpSamplingRange(CmdName.HorzStart, mDVS304Data.SelectedInput.MinHorzStart,
                            mDVS304Data.SelectedInput.MaxHorzStart);
                        UpdateLsvInpSamplingRange(CmdName.VertStart, mDVS304Data.SelectedInput.MinVertStart,
                            mDVS304Data.SelectedInput.MaxVertStart);
                    }
                }
            }
        }

        /// <summary>
        /// Only for an SDI format: it records `input` as the SDI input. It enables the field-flip
        /// group and queries its state only when that input is the current video input, and
        /// disables the group otherwise.
        /// </summary>
        private void SetSdiInputAndQuerySdiFieldFlip(int input, int format)
        {
            if (format == (int)VideoFormat.SDI)
            {
                mDVS304Data.SdiInput = input;
                if (input == mDVS304Data.VidInputSelect)
                {
                    grpSdiFieldFlip.Enabled = true;
                    GetSdiFieldFlip(false);
                }
                else
                {
                    grpSdiFieldFlip.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs only for the selected input. It passes the format to the viewport and redraws it.
        /// Outside start-up and any running query, it re-queries pixel information and sampling,
        /// then either queries film mode or, when film mode may not be asked, just refreshes the
        /// film-mode cells.
        /// </summary>
        private void UpdateViewPortAndQueryInputSamplingAndFilmMode(int input, string strFormat)
        {
            if (mDVS304Data != null
                && input == mDVS304Data.SelectedInputNumber)
            {
                // The format is set before `ControlUpdate` so the redraw uses it, and set again
                // before `UpdateViewPort`.
                viewPort.InputFormat = strFormat;
                if (IsValidInput(this.mDVS304Data.SelectedInputNumber))
                {
                    viewPort.ControlUpdate(SelectedViewportOutputWindow, this.rectControl, false);
                }
                viewPort.InputFormat = strFormat;
                UpdateViewPort(btnPipWindow);
                // This is change format operation only, not power-up mode
                if (!startUp && !IsQueryInProgress())
                {
                    GetPixelInfo(true);
                    GetInpSampling(true);
                    if (IsOkToAskFilmMode())
                    {
                        GetFilmMode(false);
                    }
                    else
                    {
                        EnableDisableDataGridViewFilmModeControls();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the format in the video-type combo cell of row `nInput - 1`. The row count is
        /// checked too, because a valid input number may have no grid row. "Auto Detect" on input 2
        /// becomes "YUV Auto", and the value is set only when the cell lists that text, so the cell
        /// only shows one of its listed choices.
        /// </summary>
        private void UpdateInputVideoType(int nInput, string strFormat)
        {
            try
            {
                if (IsValidInput(nInput) && nInput <= dataGridViewInputConfig.Rows.Count)
                {
                    DataGridViewComboBoxCell audioLevelCell =
                    (DataGridViewComboBoxCell)dataGridViewInputConfig.Rows[nInput - 1].Cells["ColumnVideoType"];
                    if (audioLevelCell != null)
                    {
                        // AUTO input specific
                        if (nInput == (int)DVSInput.Input_2 && strFormat.Equals("Auto Detect"))
                        {
                            strFormat = "YUV Auto";
                        }
                        if (audioLevelCell.Items.Contains(strFormat))
                        {
                            audioLevelCell.Value = strFormat;
                        }
                        audioLevelCell.DataGridView.Refresh();
                    }
                }
            }
            catch (Exception e) { LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }
    }
}
