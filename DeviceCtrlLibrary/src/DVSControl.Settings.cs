using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {
        #region PAN Buttons

        /// <summary>
        /// Sets input position to the left one pixel
        /// </summary>
        private void SetPanLeft()
        {
            try
            {
                // "-" moves the image one step left. The device applies a relative step, not an
                // absolute position.
                object[] tx_params = { "-" };
                this.RaiseOnCtrlCmdEvent(CmdName.HorzPan, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Sets input position to the right one pixel
        /// </summary>
        private void SetPanRight()
        {
            try
            {
                object[] tx_params = { "+" };
                this.RaiseOnCtrlCmdEvent(CmdName.HorzPan, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Sets input position to the bottom one pixel
        /// </summary>
        private void SetPanDown()
        {
            try
            {
                // For vertical pan, "+" moves the image down and "-" moves it up.
                object[] tx_params = { "+" };
                this.RaiseOnCtrlCmdEvent(CmdName.VertPan, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Sets input position to the top one pixel
        /// </summary>
        private void SetPanUp()
        {
            try
            {
                object[] tx_params = { "-" };
                this.RaiseOnCtrlCmdEvent(CmdName.VertPan, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method called when a preset is selected from the combo box
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void comboUserPreset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ComboBox presetCombo = (ComboBox)sender;

                // make sure that the selected index is greater than or equal to zero and the sender equals its combo box
                if (presetCombo.SelectedIndex >= 0 && presetCombo.Equals(comboUserPreset))
                {
                    // enable save preset and recall preset buttons and update other buttons
                    btnSaveUserPreset.Enabled = true;
                    // Combo indexes are zero-based but preset numbers are one-based, so the
                    // validity check uses SelectedIndex + 1 while UserPresetArray is read at the
                    // zero-based index. A '1' at that position means the preset is saved for the
                    // current video input.
                    if (IsValidUserPreset(presetCombo.SelectedIndex + 1) &&
                        IsValidInput(mDVS304Data.VidInputSelect) &&
                        mDVS304Data.GetInput(mDVS304Data.VidInputSelect).UserPresetArray[presetCombo.SelectedIndex] == '1')
                    {
                        // Recall is offered only when the preset slot already holds a saved preset
                        // for the selected input. Saving is always allowed once a preset is
                        // picked.
                        btnRecallUserPreset.Enabled = true;
                    }
                    else
                    {
                        btnRecallUserPreset.Enabled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method called when save or recall button is clicked
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void buttonUserPreset_Click(object sender, EventArgs e)
        {
            try
            {
                int presetNum = 0;
                CmdName cmdName = CmdName.Unknown;
                Button btn = (Button)sender;
                presetNum = comboUserPreset.SelectedIndex;
                // The selection is cleared before the command is sent. Each save or recall
                // therefore needs a fresh pick from the combo, which enables the buttons again.
                comboUserPreset.SelectedIndex = -1;

                // make sure preset number is valid
                if (IsValidUserPreset(presetNum + 1))
                {
                    if (btn.Equals(btnSaveUserPreset))
                    {
                        // if the user preset is already saved, prompt user to confirm that they want to overwrite it
                        if (IsValidInput(mDVS304Data.VidInputSelect) &&
                            mDVS304Data.GetInput(mDVS304Data.VidInputSelect).UserPresetArray[presetNum] == '1')
                        {
                            string message = string.Format("Preset {0} is already saved.  Would you like to overwrite it?",
                                            (presetNum + 1));
                            DialogResult result = MessageBox.Show(
                                message,
                                Globals.AssemblyTitle,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                            // if response is no, exit and buttons don't need updated
                            if (result == DialogResult.No)
                            {
                                // When the user declines, save stays disabled and nothing is sent.
                                // The user has to reselect the preset to try again.
                                btnSaveUserPreset.Enabled = false;
                                return;
                            }
                        }
                        btnSaveUserPreset.Enabled = false;
                        cmdName = CmdName.SaveUserPreset;
                    }
                    else
                    {
                        btnRecallUserPreset.Enabled = false;
                        cmdName = CmdName.RecallUserPreset;
                    }
                    // send command to save/recall preset
                    if (cmdName != CmdName.Unknown)
                    {
                        // The device takes one-based preset numbers, for example combo index 2 is
                        // sent as preset 3.
                        object[] txparams = { presetNum + 1 };
                        this.RaiseOnCtrlCmdEvent(cmdName, CmdType.Set, txparams, false, false);
                    }
                }
                else
                {
                    // disable buttons
                    btnSaveUserPreset.Enabled = btnRecallUserPreset.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Update Recall n User Preset button
        /// </summary>
        private void UpdateUserPresetRecallButton()
        {
            try
            {
                // invoke required because this function will be called by event handler thread when response is received
                if (this.InvokeRequired)
                {
                    // Responses arrive on the event handler thread, so the call is re-posted to
                    // the UI thread with Invoke. Invoke blocks until the UI thread has run it.
                    UpdateInp4PresetsCallback mycallback = new UpdateInp4PresetsCallback(UpdateUserPresetRecallButton);
                    this.Invoke(mycallback, null);
                }
                else
                {
                    int nPreset = comboUserPreset.SelectedIndex;
                    // Recall starts disabled and is enabled only when the selected slot is found
                    // and holds '1'. An empty selection or a missing input leaves it off.
                    btnRecallUserPreset.Enabled = false;

                    // verify selected index is valid
                    if (nPreset >= 0 && mDVS304Data != null && IsValidInput(mDVS304Data.VidInputSelect))
                    {
                        // if the user preset is saved, enable the recall button
                        for (int i = 0; i < mDVS304Data.GetInput(mDVS304Data.VidInputSelect).UserPresetArray.Length; i++)
                        {
                            // The loop only locates the selected index within the array bounds. An
                            // index past the array end leaves recall disabled.
                            if (i == nPreset)
                            {
                                if (mDVS304Data.GetInput(mDVS304Data.VidInputSelect).UserPresetArray[i] != '1')
                                {
                                    break;
                                }
                                btnRecallUserPreset.Enabled = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the input signal volume
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void trackVolume_Scroll(object sender, EventArgs e)
        {
            // The label is updated on every scroll step, and each step sends a volume command.
            lblVolume.Text = trackVolume.Value.ToString();
            SetVolume(trackVolume.Value);
        }

        /// <summary>
        /// Sets the input signal volume
        /// </summary>
        /// <param name="nVolume"></param>
        public void SetVolume(int nVolume)
        {
            try
            {
                // Out-of-range volumes are dropped without any message.
                if (!IsValidVolume(nVolume))
                {
                    return;
                }

                object[] tx_params = { nVolume };
                this.RaiseOnCtrlCmdEvent(CmdName.Volume, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        public bool IsValidVolume(int vol)
        {
            return IsValidValue(CmdName.Volume, vol);
        }

        /// <summary>
        /// Sets input video format
        /// </summary>
        /// <param name="nInput">Input</param>
        /// <param name="nInpVidType">Video Format</param>
        public void SetInpVidType(int nInput, int nInpVidType)
        {
            try
            {
                // Both the input and the format must be valid, or nothing is sent.
                if (!IsValidInput(nInput) || !IsValidFormat(nInpVidType))
                {
                    return;
                }

                object[] tx_params = { nInput, nInpVidType };
                this.RaiseOnCtrlCmdEvent(CmdName.InpVidType, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Disable/Enable film mode checkboxes
        /// </summary>
        /// <param name="nInput">Input</param>
        private void EnableDisableFilmMode(int nInput)
        {
            try
            {
                if ((mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
                {
                    switch (mDVS304Data.SelectedInput.InpVidType)
                    {
                        case 5:
                        {
                            break;
                        }
                        case 6:
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks input signal total and phase pixels for valid values
        /// </summary>
        /// <returns>True if input signal total and phase pixels are valid or false if not valid</returns>
        private bool IsValidTotalAndPhasePixels()
        {
            return (mDVS304Data != null) && (mDVS304Data.IsValidTotalAndPhasePixels());
        }

        /// <summary>
        /// Enables/Disables Film Mode settings for selected input
        /// </summary>
        /// <param name="nMode">0-Off, 1-On</param>
        private void SetFilmMode(int nMode)
        {
            try
            {
                if (!IsValidOnOff(nMode))
                {
                    return;
                }

                object[] tx_params = { nMode };
                this.RaiseOnCtrlCmdEvent(CmdName.FilmMode, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Click event handler for auto image all inputs check box
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        private void checkAutoImgAllInputs_Click(object sender, EventArgs e)
        {
            try
            {
                // The checked state is converted to 1 or 0 for the on/off command.
                SetAutoImageAllInputs(Convert.ToInt32(this.checkAutoImgAllInputs.Checked));
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enables/Disables auto image adjustment for all inputs
        /// </summary>
        /// <param name="nAutoImage">0-Off, 1-On</param>
        private void SetAutoImageAllInputs(int nAutoImage)
        {
            try
            {
                if (!IsValidOnOff(nAutoImage))
                {
                    return;
                }

                object[] tx_params = { nAutoImage };
                this.RaiseOnCtrlCmdEvent(CmdName.InpAutoImage, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enables/Disables SDI field flip setting
        /// </summary>
        /// <param name="nSdiFieldFlip">0-Off, 1-On</param>
        private void SetSdiFieldFlip(int nSdiFieldFlip)
        {
            try
            {
                if (!IsValidOnOff(nSdiFieldFlip))
                {
                    return;
                }

                object[] tx_params = { nSdiFieldFlip };
                this.RaiseOnCtrlCmdEvent(CmdName.SdiFieldFlip, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets input audio gain or attenuation
        /// </summary>
        /// <param name="nAudioGainOrAtten">gain or attenuation value</param>
        private void SetAudioGainAndAttenuation(int nAudioGainOrAtten)
        {
            try
            {
                if (!IsValidAudGain(nAudioGainOrAtten))
                {
                    return;
                }

                // Gain and attenuation use the same command. The sign selects the letter and the
                // magnitude is sent separately, for example -6 is sent as 6 with 'g' and +6 as 6
                // with 'G'.
                char charToSend = 'G';
                // if negative value, convert value to absolute value and set preceding char to 'g' for attenuation
                if (nAudioGainOrAtten < 0)
                {
                    charToSend = 'g';
                    nAudioGainOrAtten = Math.Abs(nAudioGainOrAtten);
                }

                object[] tx_params = { nAudioGainOrAtten, charToSend };
                this.RaiseOnCtrlCmdEvent(CmdName.InpAudGain, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enables/Disables keep aspect ratio setting
        /// </summary>
        /// <param name="nTag">0-Off, 1-On</param>
        private void SetInputAspectRatio(int nTag)
        {
            try
            {
                if (!IsValidOnOff(nTag))
                {
                    return;
                }

                object[] tx_params = { nTag };
                this.RaiseOnCtrlCmdEvent(CmdName.AspectRatio, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Click event handler for follow radio buttons
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        private void radioPipAudioFollow_Click(object sender, EventArgs e)
        {
            try
            {
                RadioButton radio = (RadioButton)sender;
                int nTag = -1;
                // If parsing fails, TryParse sets nTag to 0, not -1, so the result can still pass
                // validation as a valid follow mode.
                int.TryParse(radio.Tag.ToString(), out nTag);

                // Nothing is sent when the radio button matches the follow mode already cached
                // from the device.
                if ((mDVS304Data.PipAudioFollow == nTag))
                {
                    return;
                }

                SetPipAudioFollow(nTag);

            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enables/Disables the Pip audio follow video setting
        /// </summary>
        /// <param name="nTag">0-Follow PIP 1, 1-Follow PIP 2, 2-Follow PIP Video, 3-Toggle</param>
        private void SetPipAudioFollow(int nTag)
        {
            try
            {
                if (!IsValidPipAudioFollow(nTag))
                {
                    return;
                }

                object[] tx_params = { nTag };
                this.RaiseOnCtrlCmdEvent(CmdName.PipAudioFollow, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Audio source selector will select the next available audio input source
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        private void buttonToggleAudioSource_Click(object sender, EventArgs e)
        {
            try
            {
                // Mode 3 asks the device to toggle to the next audio source rather than set a
                // fixed one.
                SetPipAudioFollow(3);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method called when a resolution is selected from the combo box
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void comboResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The cast returns null when nothing is selected, which is handled below.
                OutputResolution selection = (OutputResolution)comboResolution.SelectedItem;
                if (selection != null)
                {
                    // get resolution id
                    int nResolution = ((OutputResolution)comboResolution.SelectedItem).ResolutionId;

                    // send refresh rate command if it's not already active
                    if ((mDVS304Data.DeviceOutputArray[0].Resol != nResolution) && IsValidResolution(nResolution))
                    {
                        // The refresh list is refilled before a rate is chosen, so the combo shows
                        // only the rates valid for the new resolution.
                        FillRefreshRateCombo(nResolution);

                        int nRate = -1;
                        if (selection.DefaultRefreshRate != null)
                        {
                            nRate = selection.DefaultRefreshRate.RefreshRateId;
                        }
                        else if (nResolution == 16)
                        {
                            nRate = 1;
                        }
                        else
                        {
                            nRate = 2;
                        }

                        if (nRate != -1)
                        {
                            // Resolution and rate are always sent together in one command.
                            SetOutputScalerRate(nResolution, nRate);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output resolution and refresh rate
        /// </summary>
        /// <param name="nResolution">Resolution Id</param>
        /// <param name="nRefreshRate">Refresh Rate Id</param>
        private void SetOutputScalerRate(int nResolution, int nRefreshRate)
        {
            try
            {
                if (!IsValidResolution(nResolution) || !IsValidRefreshRate(nRefreshRate))
                {
                    return;
                }

                object[] tx_params = { nResolution, nRefreshRate };
                this.RaiseOnCtrlCmdEvent(CmdName.ResolRate, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Loads refresh combo with supported refresh rates
        /// </summary>
        /// <param name="nResolution">Resolution id</param>
        private void FillRefreshRateCombo(int nResolution)
        {
            try
            {
                OutputRefreshRate orr = (OutputRefreshRate)comboRefreshRate.SelectedItem;
                // The rate list and its text are cleared even when the resolution has no entry in
                // DicOutputResolution, which leaves the combo empty.
                comboRefreshRate.Items.Clear();
                comboRefreshRate.Text = string.Empty;

                if (DicOutputResolution.ContainsKey(nResolution))
                {
                    foreach (OutputRefreshRate rate in DicOutputResolution[nResolution].RefreshRateList)
                    {
                        comboRefreshRate.Items.Add(rate);
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method called when a refresh rate is selected from the combo box
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void comboRefreshRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (comboRefreshRate.SelectedItem != null)
                {
                    // send refresh rate command
                    int nRate = ((OutputRefreshRate)comboRefreshRate.SelectedItem).RefreshRateId;
                    if (IsValidRefreshRate(nRate))
                    {
                        // A rate change keeps output 0's current cached resolution and sends it
                        // again with the new rate.
                        SetOutputScalerRate(mDVS304Data.DeviceOutputArray[0].Resol, nRate);
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks input signal refresh rate for valid values
        /// </summary>
        /// <param name="nRate"></param>
        /// <returns></returns>
        private bool IsValidRefreshRate(int nRate)
        {
            // Refresh rate ids run from 1 to 7 inclusive. They are checked here directly rather
            // than through IsValidValue.
            return ((nRate >= 1) && (nRate <= 7));
        }

        /// <summary>
        /// Method called when a sync format is selected from the combo box
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void comboSyncFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // send sync format command if it's not already active
                if ((mDVS304Data.DeviceOutputArray[0].SyncFormat != comboSyncFormat.SelectedIndex) &&
                     IsValidSyncFormat(comboSyncFormat.SelectedIndex))
                {
                    SetOutputSyncFormat(comboSyncFormat.SelectedIndex);
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output sync format
        /// </summary>
        /// <param name="nSyncFormat">0-SOG 3-DVI, 5-HDSDI</param>
        private void SetOutputSyncFormat(int nSyncFormat)
        {
            try
            {
                if (!IsValidSyncFormat(nSyncFormat))
                {
                    return;
                }

                object[] tx_params = { nSyncFormat };
                this.RaiseOnCtrlCmdEvent(CmdName.OutpSyncFormat, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks test pattern id for valid values
        /// </summary>
        /// <param name="nTestPattern">Test pattern id</param>
        /// <returns>True if the test pattern id is valid or false if not valid</returns>
        private bool IsValidTestPattern(int nTestPattern)
        {
            return IsValidValue(CmdName.TestPattern, nTestPattern);
        }

        /// <summary>
        /// Checks sync format id for valid values
        /// </summary>
        /// <param name="nSynFormat">Sync Format id</param>
        /// <returns>True if the sync format id is valid or false if not valid</returns>
        private bool IsValidSyncFormat(int nSynFormat)
        {
            return IsValidValue(CmdName.OutpSyncFormat, nSynFormat);
        }

        /// <summary>
        /// Method called when sync polarity combo box is selected
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void comboSyncPolarity_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // send sync polarity command if it's not already active
                if ((mDVS304Data.DeviceOutputArray[0].Polarity != comboSyncPolarity.SelectedIndex) &&
                     IsValidSyncFormat(comboSyncPolarity.SelectedIndex))
                {
                    SetOutputSyncPolarity(comboSyncPolarity.SelectedIndex);
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output sync polarity
        /// </summary>
        /// <param name="nSyncPolarity">0-Negative, 1-Positive</param>
        private void SetOutputSyncPolarity(int nSyncPolarity)
        {
            try
            {
                if (!IsValidSyncFormat(nSyncPolarity))
                {
                    return;
                }

                object[] tx_params = { nSyncPolarity };
                this.RaiseOnCtrlCmdEvent(CmdName.OutpPolarity, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method called when volume OSD duration combo box is selected
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void comboOSDDuration_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This handler has no try block, so a null data object simply skips the send.
            if ((mDVS304Data != null) &&
                (mDVS304Data.OsdDuration != comboOSDDuration.SelectedIndex) &&
                IsValidOSDDuration(comboOSDDuration.SelectedIndex))
            {
                SetOSDDuration(comboOSDDuration.SelectedIndex);
            }
        }

        /// <summary>
        /// Sets OSD display time
        /// </summary>
        /// <param name="nDuration">0-30 seconds, 1-Always On</param>
        private void SetOSDDuration(int nDuration)
        {
            try
            {
                if (!IsValidOSDDuration(nDuration))
                {
                    return;
                }

                object[] tx_params = { nDuration };
                this.RaiseOnCtrlCmdEvent(CmdName.OsdDuration, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks OSD display time for valid values
        /// </summary>
        /// <param name="nOsdDuration">OSD duration</param>
        /// <returns>True if OSD display time is valid or false if not valid</returns>
        private bool IsValidOSDDuration(int nOsdDuration)
        {
            return IsValidValue(CmdName.OsdDuration, nOsdDuration);
        }

        #region input 4 presets

        /// <summary>
        /// Method called when a input 4 preset is selected from the combo box
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void comboInput4Preset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;

                // verify sender is equals our input 4 preset combo box
                if (cb.Equals(comboInput4Preset))
                {
                    // at any other index besides '0', save button and recall button
                    // should be set enabled
                    if (IsValidInpPreset(cb.SelectedIndex))
                    {
                        btnSaveInput4Preset.Enabled = true;
                        GetInp4PresetName(cb.SelectedIndex, true);
                        // Combo index 0 is the OSD entry, so combo index n is input preset n and
                        // maps to InputPresetsArray[n - 1]. A value of 1 there means that preset
                        // is saved.
                        btnRecallInput4Preset.Enabled = mDVS304Data.InputPresetsArray[cb.SelectedIndex - 1] == 1;
                        txtInput4Text.Enabled = lblInput4PresetName.Enabled = true;
                    }
                    else if (cb.SelectedIndex == 0)
                    {
                        // at index '0', save button should be enabled
                        // but recall button remains disabled
                        btnSaveInput4Preset.Enabled = true;
                        // The OSD entry edits the OSD text label, not a preset. It can be saved
                        // but never recalled.
                        GetOSDTextLabel(true);
                        btnRecallInput4Preset.Enabled = false;
                        txtInput4Text.Enabled = lblInput4PresetName.Enabled = true;
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Verifies input preset is valid
        /// </summary>
        /// <param name="nPreset">input 4 preset</param>
        /// <returns>true if valid, false otherwise</returns>
        private bool IsValidInpPreset(int nPreset)
        {
            return IsValidValue(CmdName.SaveInpPreset, nPreset);
        }

        /// <summary>
        /// Method called when Input 4 Save button is clicked
        /// </summary>
        /// <param name="sender">The object that initiated this method call</param>
        /// <param name="e">The event arguments</param>
        private void buttonInput4Preset_Click(object sender, EventArgs e)
        {
            try
            {
                int nPreset = 0;
                Button myButton = (Button)sender;

                // verify which button was clicked. Save or Recall
                if (myButton.Equals(btnSaveInput4Preset))
                {
                    nPreset = comboInput4Preset.SelectedIndex;
                    if (IsValidInpPreset(nPreset))
                    {
                        // verify if input 4 preset is already saved
                        // ask user if they wish to continue
                        if (mDVS304Data.InputPresetsArray[nPreset - 1] == 1)
                        {
                            string message = string.Format(DeviceStrings.PresetAlreadySavedOverwrite,
                                nPreset);
                            DialogResult result = MessageBox.Show(
                                message,
                                DeviceStrings.PresetAlreadySaved,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                            // if response is no, exit
                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // The OSD text label is sent before the preset save command, so the text
                        // in the box is applied first and then stored with the preset.
                        SetOSDTextLabel(txtInput4Text.Text);
                        SaveInputPreset(nPreset);
                        // The recall state is refreshed from the cached array. It reflects the
                        // device only after a later response updates InputPresetsArray.
                        btnRecallInput4Preset.Enabled = mDVS304Data.InputPresetsArray[comboInput4Preset.SelectedIndex - 1] == 1;
                    }
                    else if (comboInput4Preset.SelectedIndex == 0)
                    {
                        SetOSDTextLabel(txtInput4Text.Text);
                    }
                }
                else // otherwise, the recall button was clicked
                {
                    // The preset number is taken from the text before the colon. For example "12:
                    // Name" gives 12. "OSD: ..." does not parse as a number, so nothing is
                    // recalled for the OSD entry.
                    int nIndex = comboInput4Preset.Text.IndexOf(':');
                    if (nIndex > -1)
                    {
                        bool bSuccess = int.TryParse(comboInput4Preset.Text.Substring(0, nIndex), out nPreset);
                        if (bSuccess && IsValidInpPreset(nPreset))
                        {
                            // SelectedIndex - 1 is the array slot only while the combo index
                            // equals the preset number, which holds because item 0 is the OSD
                            // entry.
                            btnRecallInput4Preset.Enabled = mDVS304Data.InputPresetsArray[comboInput4Preset.SelectedIndex - 1] == 1;
                            RecallInputPreset(nPreset);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Recalls preset for a specified input
        /// </summary>
        /// <param name="nPreset">Preset number</param>
        private void RecallInputPreset(int nPreset)
        {
            try
            {
                object[] tx_params = { nPreset };
                this.RaiseOnCtrlCmdEvent(CmdName.RecallInpPreset, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Saves input preset name
        /// </summary>
        /// <param name="nPreset">Preset number</param>
        /// <param name="strPresetName">Preset Name</param>
        private void SaveInputPresetName(int nPreset, string strPresetName)
        {
            try
            {
                object[] tx_params = { nPreset, strPresetName };
                this.RaiseOnCtrlCmdEvent(CmdName.InpPresetName, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Saves input presets
        /// </summary>
        /// <param name="nPreset">Preset number</param>
        private void SaveInputPreset(int nPreset)
        {
            try
            {
                object[] tx_params = { nPreset };
                this.RaiseOnCtrlCmdEvent(CmdName.SaveInpPreset, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills the user preset names for input 4 combo boxes
        /// </summary>
        private void UpdateInput4PresetComboBoxes()
        {
            try
            {
                // invoke required because this function will be called by event handler thread when response is received
                if (this.InvokeRequired)
                {
                    UpdateInp4PresetsCallback mycallback = new UpdateInp4PresetsCallback(UpdateInput4PresetComboBoxes);
                    this.Invoke(mycallback, null);
                }
                else
                {
                    int nIndex = 0;
                    // The displayed text is kept so the same entry can be reselected after the
                    // list is rebuilt.
                    string strTemp = comboInput4Preset.Text;

                    comboInput4Preset.Items.Clear();
                    // Item 0 is always the OSD entry, so items 1 to 128 line up with preset
                    // numbers 1 to 128.
                    comboInput4Preset.Items.Add(string.Format("OSD: {0}", mDVS304Data.OsdTextLabel));
                    // The list always holds 128 preset entries, and InpPresetNamesArray must have
                    // at least 128 elements.
                    for (int i = 0; i < 128; i++)
                    {
                        comboInput4Preset.Items.Add(string.Format("{0}: {1}", (i + 1), mDVS304Data.InpPresetNamesArray[i]));
                    }

                    if (strTemp.Length > 0)
                    {
                        nIndex = strTemp.IndexOf(":");
                        if (nIndex > -1)
                        {
                            int nTemp = 0;
                            bool bSuccess = int.TryParse(strTemp.Substring(0, nIndex), out nTemp);
                            if (bSuccess)
                            {
                                // The parsed number is used directly as the item index because the
                                // OSD entry offsets the presets by one. For example "7: Name"
                                // reselects Items[7].
                                comboInput4Preset.Text = (string)comboInput4Preset.Items[nTemp];
                            }
                            else if (strTemp.Contains("OSD"))
                            {
                                // A leading "OSD" does not parse as a number, so this branch
                                // reselects the OSD entry at index 0.
                                comboInput4Preset.Text = (string)comboInput4Preset.Items[0];
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        #endregion

        /// <summary>
        /// Changes background image when test pattern is changed
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        private void comboTestPatterns_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (IsValidTestPattern(comboTestPatterns.SelectedIndex))
                {
                    // testPatternImages is indexed by pattern id, so it must hold an image for
                    // every valid id.
                    pictureBoxTestPatterns.Image = testPatternImages[comboTestPatterns.SelectedIndex];
                    SetTestPattern(comboTestPatterns.SelectedIndex);
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output test pattern
        /// </summary>
        /// <param name="nPattern">Output Pattern
        /// 0-None, 1-Grid, 2-Overscan Check, 3-Color Bar (BBWW), 4-Color Bar (W75%), 5-Color Bar (ARIB), 6-Color Bar (CBCG), 7-Color Bar (AG)
        /// 8-Crosshatch (M), 9-Crosshatch (S), 10-Line Check (H), 11-Line Check (V), 12-Line Check (D), 13-Timing Test 1, 14-Timing Test 2
        /// 15-Timing Test 3, 16-Timing Test 4, 17-Linearity (H), 18-Linearity (V), 19-Linearity (C), 20-Linearity (M)
        /// 21-Smart Test Pattern, 22-PC Test Pattern</param>
        private void SetTestPattern(int nPattern)
        {
            try
            {
                if (!IsValidTestPattern(nPattern))
                {
                    return;
                }

                object[] tx_params = { nPattern };
                this.RaiseOnCtrlCmdEvent(CmdName.TestPattern, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates label with rgb delay value
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        private void trackRGBDelay_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The track value counts half-steps and is shown with one decimal, for example 5
                // is shown as "2.5".
                lblRGBDelay.Text = string.Format("{0:F1}",(trackRGBDelay.Value / 2.0) );
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// KeyUp event handler for RGB Delay trackbar
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        void trackRGBDelay_KeyUp(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                // Arrow keys change the value without a mouse capture change, so on key release
                // the same send path is run.
                if ((e.KeyCode == Keys.Up) ||
                    (e.KeyCode == Keys.Down) ||
                    (e.KeyCode == Keys.Left) ||
                    (e.KeyCode == Keys.Right))
                {
                    // Passing null event args is fine because the handler reads only the track
                    // value.
                    trackRGBDelay_MouseCaptureChanged(sender, null);
                }
            }
        }

        /// <summary>
        /// Sets output video delay
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        private void trackRGBDelay_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsValidRGBDelay(trackRGBDelay.Value))
                {
                    SetRGBDelay(trackRGBDelay.Value);
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets RGB delay
        /// </summary>
        /// <param name="nDelay">RGB Signal Delay</param>
        private void SetRGBDelay(int nDelay)
        {
            try
            {
                // Nothing is sent when the value equals the cached delay. This keeps repeated key
                // releases or captures from sending duplicates.
                if (!IsValidRGBDelay(nDelay) || (mDVS304Data == null) || (mDVS304Data.RgbDelay == nDelay))
                {
                    return;
                }

                object[] tx_params = { nDelay };
                this.RaiseOnCtrlCmdEvent(CmdName.RgbDelay, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks RGB Delay for valid values
        /// </summary>
        /// <param name="nDelay">RGB Delay</param>
        /// <returns>True if RGB Delay is valid or false if not valid</returns>
        private bool IsValidRGBDelay(int nDelay)
        {
            return IsValidValue(CmdName.RgbDelay, nDelay);
        }

        /// <summary>
        /// Checkbox click event handler for advanced function checkboxes
        /// </summary>
        /// <param name="sender">object sending event request</param>
        /// <param name="e">Event Arguments</param>
        private void checkBoxAdvancedFunctions_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox check = (CheckBox)sender;
                // The cast throws rather than returning null for other sender types, so only
                // checkbox senders reach this point.
                if (check != null)
                {
                    // A checked box gives 1 and an unchecked box gives 0, which matches the on/off
                    // values the setters accept.
                    int nCheckedState = Convert.ToInt32(check.Checked);
                    if (check.Equals(checkBlueMode))
                    {
                        SetBlueScreen(nCheckedState);
                    }
                    else if (check.Equals(checkAutoMemories))
                    {
                        SetAutoMemory(nCheckedState);
                    }
                    else if (check.Equals(checkAutoSwitching))
                    {
                        SetAutoSwitching(nCheckedState);
                    }
                    else if (check.Equals(checkEnhancedMode))
                    {
                        SetEnhancedMode(nCheckedState);
                    }
                    else if (check.Equals(checkRefreshLock))
                    {
                        SetRefreshLock(nCheckedState);
                    }
                    else if (check.Equals(checkBoxExecuteMode))
                    {
                        radioButtonExecutiveMode1.Enabled = nCheckedState == 1;
                        // The second executive mode option is offered only when it is enabled and
                        // Is2XModeSupported returns true.
                        radioButtonExecutiveMode2.Enabled = (nCheckedState == 1) && Is2XModeSupported();
                        SetExecutiveMode(nCheckedState);
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output enhanced mode
        /// </summary>
        /// <param name="nEnhancedMode">Enhanced Mode 0-Off, 1-On</param>
        private void SetEnhancedMode(int nEnhancedMode)
        {
            try
            {
                if (!IsValidOnOff(nEnhancedMode))
                {
                    return;
                }

                object[] tx_params = { nEnhancedMode };
                this.RaiseOnCtrlCmdEvent(CmdName.EnhancedMode, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output refresh lock
        /// </summary>
        /// <param name="nRefreshLock">Refresh Lock</param>
        private void SetRefreshLock(int nRefreshLock)
        {
            try
            {
                if (!IsValidOnOff(nRefreshLock))
                {
                    return;
                }

                object[] tx_params = { nRefreshLock };
                this.RaiseOnCtrlCmdEvent(CmdName.RefreshLock, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets execute mode setting
        /// </summary>
        /// <param name="nExeMode">Executive mode</param>
        private void SetExecutiveMode(int nExeMode)
        {
            try
            {
                // Nothing is sent when the data is missing or the mode is already the cached
                // value.
                if (!IsValidExecutiveMode(nExeMode) ||
                    (mDVS304Data == null) ||
                    (mDVS304Data.ExecutiveMode == nExeMode))
                {
                    return;
                }

                object[] tx_params = { nExeMode };
                this.RaiseOnCtrlCmdEvent(CmdName.ExeMode, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output auto switching
        /// </summary>
        /// <param name="nAutoSwitching">Auto Switching</param>
        private void SetAutoSwitching(int nAutoSwitching)
        {
            try
            {
                if (!IsValidOnOff(nAutoSwitching))
                {
                    return;
                }

                object[] tx_params = { nAutoSwitching };
                this.RaiseOnCtrlCmdEvent(CmdName.AutoSwitching, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output auto memory
        /// </summary>
        /// <param name="nAutoMemory">Auto Memory</param>
        private void SetAutoMemory(int nAutoMemory)
        {
            try
            {
                if (!IsValidOnOff(nAutoMemory))
                {
                    return;
                }

                object[] tx_params = { nAutoMemory };
                this.RaiseOnCtrlCmdEvent(CmdName.AutoMemory, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets output blue-screen mode
        /// </summary>
        /// <param name="nBlueScreenMode">Blue Screen Mode</param>
        private void SetBlueScreen(int nBlueScreenMode)
        {
            try
            {
                if (!IsValidOnOff(nBlueScreenMode))
                {
                    return;
                }

                object[] tx_params = { nBlueScreenMode };
                this.RaiseOnCtrlCmdEvent(CmdName.BlueScreen, CmdType.Set, tx_params, false, false);
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates label with volume value
        /// </summary>
        /// <param name="sender">Object sending the event request</param>
        /// <param name="e">Event Argument</param>
        private void trackVolume_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                lblVolume.Text = trackVolume.Value.ToString();
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void btnOutput_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // check to see if control is read-only.  If it is not, then choose button
                if ((viewPort != null) && (!viewPort.settings.controls[0].readOnly)) //button
                {
                    // input window selected.  update setup controls
                    int nInput = mDVS304Data.VidInputSelect;
                    if (IsValidInput(nInput))
                    {
                        Rectangle rectNoClip = new Rectangle();
                        rectNoClip.X = mDVS304Data.GetInput(nInput).HorzPosition;
                        rectNoClip.Y = mDVS304Data.GetInput(nInput).VertPosition;
                        rectNoClip.Width = mDVS304Data.GetInput(nInput).HorzSize;
                        rectNoClip.Height = mDVS304Data.GetInput(nInput).VertSize;
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void btnPipWindow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // check to see if control is read-only.  If it is not, then choose button
                if ((viewPort != null) && (!viewPort.settings.controls[1].readOnly)) //button
                {
                    // PiP window selected.  update setup controls
                    int nPipMode = mDVS304Data.PipMode;
                    if (IsValidInput(nPipMode))
                    {
                        Rectangle rectNoClip = new Rectangle();
                        rectNoClip.X = mDVS304Data.GetInput(nPipMode).HorzPosition;
                        rectNoClip.Y = mDVS304Data.GetInput(nPipMode).VertPosition;
                        rectNoClip.Width = mDVS304Data.GetInput(nPipMode).HorzSize;
                        rectNoClip.Height = mDVS304Data.GetInput(nPipMode).VertSize;
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Update input presets after receiving response
        /// </summary>
        /// <param name="respEntry">Response</param>
        private void UpdateInputPresetName(RespEntry respEntry)
        {
            try
            {
                if ((respEntry != null) &&
                    (respEntry.RxCmdName == CmdName.InpPresetName) &&
                    (!string.IsNullOrEmpty(respEntry.RxData)))
                {
                    // if response came from EShare Module
                    if (!string.IsNullOrEmpty(respEntry.RxTag))
                    {
                        // A response with a tag carries the preset number inside its own data,
                        // which is parsed from the response.
                        UpdateInputPresets(respEntry);
                    }
                    else // otherwise, response came from a Run-time query
                    {
                        if (respEntry.TxParams != null)
                        {
                            // A run-time query carries the preset number as its first transmitted
                            // parameter. That number tells which slot the returned name belongs
                            // to.
                            int temp = Convert.ToInt32(respEntry.TxParams[0]);
                            UpdateInputPresets(respEntry.RxData, temp);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Update input presets with user input
        /// </summary>
        /// <param name="respData">User input</param>
        private void UpdateInputPresets(RespEntry respData)
        {
            try
            {
                // The response is expected as "number,name". Anything with fewer than two fields
                // is ignored.
                string[] strValue = CmdUtility.ParseParams(respData, CmdName.InpPresetName, ',');
                if (strValue != null && strValue.Length >= 2)
                {
                    int nTemp;
                    bool bSuccess = int.TryParse(strValue[0], out nTemp);
                    if (bSuccess && IsValidInpPreset(nTemp))
                    {
                        string preset_name = strValue[1];
                        // Line endings from the device response are stripped so they do not end up
                        // in the combo text.
                        preset_name = preset_name.Trim(new char[] { '\r', '\n' });
                        if (IsValidInpPreset(nTemp) && (mDVS304Data != null) && (mDVS304Data.InputPresetsArray != null))
                        {
                            // The slot is marked saved even when the name is empty or too long. In
                            // those cases only the stored name is left unchanged.
                            mDVS304Data.InputPresetsArray[nTemp - 1] = 1;

                            if ((!string.IsNullOrEmpty(preset_name)) && IsValidOSDTextLength(preset_name))
                            {
                                mDVS304Data.InpPresetNamesArray[nTemp - 1] = preset_name;

                                // The combo is not rebuilt during startup or while a query is
                                // running. This avoids rebuilding 129 items once per response in a
                                // batch.
                                if (!startUp && !IsQueryInProgress())
                                {
                                    UpdateInput4PresetComboBoxes();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogException(exc.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion
    }
}
