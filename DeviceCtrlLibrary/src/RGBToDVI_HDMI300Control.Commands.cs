using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

// ------------------------------------------------------------------
// DEVICE CONTROL LIBRARY for Lanterex RGB * DVI/HD HDMI 300 product
//
// This library is designed to control the RGB to DVI/HDMI 300 device.
//
// RGBToDVI_HDMI300Control is the "user interface" facet of the
// device control library.
// ------------------------------------------------------------------

namespace DeviceCtrlLibrary
{
    using DeviceCtrlLibrary.RGB300;

    /// <summary>
    /// Interface for Lanterex RGB to DVI/HDMI 300 Control
    /// </summary>
    public partial class RGBToDVI_HDMI300Control : DeviceControl
    {
        #region Private Methods

        /// <summary>
        /// Updates enabled state of restore and save buttons of User Presets.
        /// </summary>
        private void UpdateUserPresetButtons()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Worker threads cannot touch the buttons, so the call is marshalled back to
                    // the UI thread. Invoke blocks until the UI thread has run it.
                    UpdateUserPresetButtonsCallback d = new UpdateUserPresetButtonsCallback(UpdateUserPresetButtons);
                    this.Invoke(d);
                }
                else
                {
                    // SelectedIndex is -1 when nothing is picked. That leaves Save disabled and
                    // skips the UserPresetArray lookup, so a negative index never reaches the
                    // array.
                    int nIndex = comboUserPreset.SelectedIndex;
                    // Recall starts disabled and is enabled only when the selected input marks
                    // this slot '1'. With no data or no selected input, Recall stays off while
                    // Save can still be on.
                    btnRecallUserPreset.Enabled = false;
                    btnSaveUserPreset.Enabled = nIndex >= 0;
                    if (nIndex >= 0 && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                    {
                        // UserPresetArray is indexed from zero by combo position, one character
                        // per slot. '1' means the slot holds a saved preset. If the array is
                        // shorter than the combo list, the resulting exception is caught and
                        // logged below.
                        btnRecallUserPreset.Enabled = (mRgbDviHdmiData.SelectedInput.UserPresetArray[nIndex] == '1');
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the Input video type.
        /// </summary>
        /// <param name="nInput">Input select value.</param>
        /// <param name="nInpVidType">Input video type</param>
        public void SetInpVidType(int nInput, int nInpVidType)
        {
            try
            {
                if (IsValidInput(nInput) && IsValidFormat(nInpVidType))
                {
                    CmdName VideoTypeCmdName = CmdName.InpVidType;
                    object[] parameters = new object[1];
                    parameters[0] = nInpVidType;
                    this.RaiseOnCtrlCmdEvent(VideoTypeCmdName, CmdType.Set, parameters, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether valid values are specified for Total Pixels and Phase Pixels 
        /// for a YPbPr 5 wire input
        /// </summary>
        /// <param name="nInput">Input number of value 1-5.</param>
        /// <returns>Valid value for Pixels(True or False)</returns>
        private bool IsValidTotalAndPhasePixels(int nInput)
        {
            // This always returns true. The result of IsValidInput is discarded, so an invalid
            // input is at most logged if that call throws.
            var bIsValid = true;

            try
            {
                IsValidInput(nInput);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

            return bIsValid;
        }

        /// <summary>
        /// Checks whether any changed has been done in auto image 
        /// for all inputs and accordingly sets its.
        /// </summary>
        /// <param name="sender">object triggered the evnt</param>
        /// <param name="e">auto image check or uncheck</param>
        private void checkAutoImgAllInputs_Click(Object sender, EventArgs e)
        {
            try
            {
                // Checked converts to 1 or 0, which is the on/off value the command expects.
                SetAutoImageAllInputs(Convert.ToInt32(checkAutoImgAllInputs.Checked));
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the auto image for all inputs
        /// </summary>
        /// <param name="nAutoImage">auto image int of all inputs</param>
        private void SetAutoImageAllInputs(int nAutoImage)
        {
            try
            {
                if (IsValidOnOff(nAutoImage))
                {
                    object[] parameters = { nAutoImage };
                    this.RaiseOnCtrlCmdEvent(CmdName.InpAutoImage, CmdType.Set, parameters, false, false);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the AudioGain Attenuation based on value
        /// </summary>
        /// <param name="nAudioGainOrAtten">value of audio gain attenuation</param>
        private void SetAudioGainAndAttenuation(int nAudioGainOrAtten)
        {
            try
            {
                if (this.IsValidAudGain(nAudioGainOrAtten) && mRgbDviHdmiData != null)
                {
                    // The command is sent only when the value differs from the cached AudioGain,
                    // so re-selecting the current value sends nothing.
                    if (mRgbDviHdmiData.AudioGain != nAudioGainOrAtten)
                    {
                        // The device takes a magnitude plus a direction letter: 'G' for gain and
                        // 'g' for attenuation. For example, -6 goes out as (6, 'g') and +6 as (6,
                        // 'G'). Zero counts as gain.
                        char chGainAtten = 'G';
                        // if the value is negative convert it as Attenuation for Firmware
                        if (nAudioGainOrAtten < 0)
                        {
                            chGainAtten = 'g';
                            nAudioGainOrAtten = Math.Abs(nAudioGainOrAtten);
                        }

                        object[] parameters = { nAudioGainOrAtten, chGainAtten };
                        this.RaiseOnCtrlCmdEvent(CmdName.InpAudGain, CmdType.Set, parameters, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the aspect ratio for the source input.
        /// </summary>
        /// <param name="nTag">1 for aspect on and 0 for off</param>
        private void SetInputAspectRatio(int nTag)
        {
            try
            {
                if (IsValidOnOff(nTag))
                {
                    object[] parameters = { nTag };
                    this.RaiseOnCtrlCmdEvent(CmdName.AspectRatio, CmdType.Set, parameters, false, false);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether any changed has been done in output resolution 
        /// and updates it.
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">Output resoultion on change</param>
        private void comboResolution_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            try
            {
                OutputResolution outputResolution = (OutputResolution)comboResolution.SelectedItem;
                if (outputResolution != null)
                {
                    int nOutputResolution = outputResolution.ResolutionId;

                    if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedOutput != null &&
                        mRgbDviHdmiData.SelectedOutput.Resol != nOutputResolution &&
                        IsValidResolution(nOutputResolution))
                    {
                        // The refresh list is rebuilt for the new resolution before a default rate
                        // is chosen. The rate sent below is therefore one the new combo contents
                        // belong to.
                        FillRefreshRateCombo(nOutputResolution);

                        // According to the resolution default the refresh rate
                        int nDefaultRefreshRate = -1;
                        if (outputResolution.DefaultRefreshRate != null)
                        {
                            nDefaultRefreshRate = outputResolution.DefaultRefreshRate.RefreshRateId;
                        }
                        else
                        {
                            // When the resolution has no default rate of its own, the fallback
                            // depends on GetMaxValidResolutionForPosAndSize. Resolutions above
                            // that limit get rate 0. Resolution 21 gets rate 6, and every other
                            // resolution gets rate 8.
                            if (nOutputResolution > GetMaxValidResolutionForPosAndSize())
                            {
                                nDefaultRefreshRate = 0;
                            }
                            else
                            {
                                if (nOutputResolution == 21)
                                {
                                    nDefaultRefreshRate = 6;
                                }
                                else
                                {
                                    nDefaultRefreshRate = 8;
                                }
                            }
                        }

                        if (nDefaultRefreshRate != -1)
                        {
                            // Resolution and refresh rate go out together in one ResolRate
                            // command, so changing the resolution always resends a rate as well.
                            SetOutputScalerRate(nOutputResolution, nDefaultRefreshRate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the Output resolution and refresh rate
        /// </summary>
        /// <param name="nResolution">output resolution</param>
        /// <param name="nRefreshRate">output refresh Rate</param>
        private void SetOutputScalerRate(int nResolution, int nRefreshRate)
        {
            try
            {
                if (IsValidResolution(nResolution) && IsValidRefreshRate(nRefreshRate))
                {
                    object[] parameters = { nResolution, nRefreshRate };
                    // The last flag here is true, while it is false for the input-level commands.
                    // The same split appears on the other output and device-wide setters in this
                    // file.
                    this.RaiseOnCtrlCmdEvent(CmdName.ResolRate, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills up refresh rate combo
        /// </summary>
        /// <param name="nResolution">current Resolution</param>
        private void FillRefreshRateCombo(int nResolution)
        {
            try
            {
                // The old rates are cleared and the text is blanked first. Otherwise rates from
                // the previous resolution would stay selectable when the new resolution has no
                // dictionary entry.
                comboRefreshRate.Items.Clear();
                comboRefreshRate.Text = string.Empty;
                if (DicOutputResolution.ContainsKey(nResolution))
                {
                    // First add the available refresh rates for the new resolution
                    foreach (OutputRefreshRate item in DicOutputResolution[nResolution].RefreshRateList)
                    {
                        comboRefreshRate.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether any changed has been done in refresh rate
        /// and updates it.
        /// </summary>
        /// <param name="sender">on event object</param>
        /// <param name="e">refresh rate value</param>
        private void comboRefreshRate_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            try
            {
                if (comboRefreshRate.SelectedItem != null)
                {
                    int nRefreshRate = ((OutputRefreshRate)comboRefreshRate.SelectedItem).RefreshRateId;

                    if (IsValidRefreshRate(nRefreshRate))
                    {
                        // mRgbDviHdmiData itself is not null-checked here. A null reference is
                        // caught and logged by the handler.
                        if (mRgbDviHdmiData.SelectedOutput != null)
                        {
                            // Only the rate changes here; the resolution already stored for the
                            // output is resent with it.
                            SetOutputScalerRate(mRgbDviHdmiData.SelectedOutput.Resol, nRefreshRate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// checks whether the refresh rate value is between 0 to 9
        /// </summary>
        /// <param name="nRate">value of refresh rate</param>
        /// <returns>bool </returns>
        private bool IsValidRefreshRate(int nRate)
        {
            // Accepts 0 through 9 inclusive.
            return((nRate >= 0) && (!(nRate > 9)));
        }

        /// <summary>
        /// Checks whether any change has done in sync format 
        /// and updates it.
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">Contain sync format value</param>
        private void comboSyncFormat_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            try
            {
                // Combo positions stand directly for the device's sync format values. The command
                // is sent only for a real selection that differs from the current output setting
                // and passes the command's range check.
                if (mRgbDviHdmiData != null &&
                    mRgbDviHdmiData.SelectedOutput != null &&
                    comboSyncFormat.SelectedIndex >= 0 &&
                    mRgbDviHdmiData.SelectedOutput.SyncFormat != comboSyncFormat.SelectedIndex &&
                    IsValidSyncFormat(comboSyncFormat.SelectedIndex))
                {
                    SetOutputSyncFormat(comboSyncFormat.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the output sync format connector for RGBHDMI3000A
        /// </summary>
        /// <param name="nSyncFormat">synch format</param>
        private void SetOutputSyncFormat(int nSyncFormat)
        {
            try
            {
                if (IsValidSyncFormat(nSyncFormat))
                {
                    object[] parameters = { nSyncFormat };
                    this.RaiseOnCtrlCmdEvent(CmdName.OutpSyncFormat, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// checks whether the value is valid for synch format on rgb hdmi
        /// </summary>
        /// <param name="nSynFormat">synch format</param>
        /// <returns>bool </returns>
        private bool IsValidSyncFormat(int nSynFormat)
        {
            return IsValidValue(CmdName.OutpSyncFormat, nSynFormat);
        }

        /// <summary>
        /// Checks whether any change has been done in input 
        /// preset combo box and updates it.
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">Input preset value change</param>
        private void comboInputPreset_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            try
            {
                // Combo positions are zero-based while preset numbers start at 1. For example, the
                // third item is preset 3.
                int nPreset = comboInputPreset.SelectedIndex + 1;
                if (IsValidInpPreset(nPreset))
                {
                    btnSaveInputPreset.Enabled = true;
                    // InputPresetsArray uses the zero-based combo index, unlike the one-based
                    // preset number. '1' marks a slot that already holds a preset, and only those
                    // can be recalled.
                    btnRecallInputPreset.Enabled = (mRgbDviHdmiData.InputPresetsArray[comboInputPreset.SelectedIndex] == '1');
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether the preset value is valid for Input Settings
        /// </summary>
        /// <param name="nPreset">value for preset</param>
        /// <returns>bool </returns>
        private bool IsValidInpPreset(int nPreset)
        {
            return IsValidValue(CmdName.SaveInpPreset, nPreset);
        }

        /// <summary>
        /// Checks whether save (or) overwrite needs to be done 
        /// when save button is clicked.
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">Input preset value</param>
        private void btnSaveInputPreset_Click(Object sender, EventArgs e)
        {
            try
            {
                int nIndex = comboInputPreset.SelectedIndex;
                int nPreset = nIndex + 1;

                if (IsValidInpPreset(nPreset))
                {
                    // Check whether the selected preset already contains a non empty name
                    if (mRgbDviHdmiData.InputPresetsArray[comboInputPreset.SelectedIndex] == '1')
                    {
                        // The dialog shows the one-based preset number, matching what the operator
                        // sees in the combo.
                        String strOverwritePreset = string.Format(DeviceStrings.PresetAlreadySavedOverwrite, (nIndex + 1));
                        DialogResult result = MessageBox.Show(strOverwritePreset, DeviceStrings.PresetAlreadySaved,
                                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Save input presets.
                    SaveInputPreset(nPreset);

                    // Remove focus from input details combobox and disable save and restore buttons.
                    comboInputPreset.SelectedIndex = -1;
                    btnSaveInputPreset.Enabled = false;
                    btnRecallInputPreset.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Recalls the items selected input presets
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">Input preset value</param>
        private void btnRecallInputPreset_Click(Object sender, EventArgs e)
        {
            try
            {
                int nPreset = comboInputPreset.SelectedIndex + 1;
                if (IsValidInpPreset(nPreset))
                {
                    // Remove focus from input details combobox and disable save and recall buttons.
                    comboInputPreset.SelectedIndex = -1;
                    btnRecallInputPreset.Enabled = false;
                    btnSaveInputPreset.Enabled = false;

                    // Recall input presets.
                    RecallInputPreset(nPreset);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the recall input preset command
        /// </summary>
        /// <param name="nPreset">value preset number</param>
        private void RecallInputPreset(int nPreset)
        {
            try
            {
                object[] parameters = { nPreset };
                this.RaiseOnCtrlCmdEvent(CmdName.RecallInpPreset, CmdType.Set, parameters, false, false);
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends command to save the input preset name.
        /// </summary>
        /// <param name="nPreset">preset number</param>
        /// <param name="strPresetName">preset name for input</param>
        private void SaveInputPresetName(int nPreset, String strPresetName)
        {
            try
            {
                object[] parameters = { nPreset, strPresetName };
                this.RaiseOnCtrlCmdEvent(CmdName.InpPresetName, CmdType.Set, parameters, false, false);
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the save input preset command
        /// </summary>
        /// <param name="nPreset">preset number</param>
        private void SaveInputPreset(int nPreset)
        {
            try
            {
                object[] parameters = { nPreset };
                this.RaiseOnCtrlCmdEvent(CmdName.SaveInpPreset, CmdType.Set, parameters, false, false);
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether any test pattern has been selected and 
        /// sends commands accordingly.
        /// </summary>
        /// <param name="sender">object triggered the event</param>
        /// <param name="e">Test pattern value</param>
        private void comboTestPatterns_SelectionChangeCommitted(Object sender, EventArgs e) 
        {
            try
            {
                TestPattern pattern = (TestPattern)comboTestPatterns.SelectedItem;
                if (pattern != null)
                {
                    // The preview image is updated even when the pattern value fails validation,
                    // so the picture can show a pattern that was not sent.
                    pictureBoxTestPatterns.Image = pattern.PatternImage;
                    if (IsValidTestPattern(pattern.PatternValue))
                    {
                        SetTestPattern(pattern.PatternValue);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the testing pattern of output.
        /// </summary>
        /// <param name="nPattern">testing pattern value</param>
        private void SetTestPattern(int nPattern)
        {
            try
            {
                if (IsValidTestPattern(nPattern))
                {
                    object[] parameters = { nPattern };
                    this.RaiseOnCtrlCmdEvent(CmdName.TestPattern, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// checks whether the value is valid for test pattern on rgb hdmi
        /// </summary>
        /// <param name="nPattern">test pattern number</param>
        /// <returns>bool </returns>
        private bool IsValidTestPattern(int nPattern)
        {
            return IsValidValue(CmdName.TestPattern, nPattern);
        }

        /// <summary>
        /// Sets the label box equal to the track bar value.
        /// </summary>
        /// <param name="sender">object on event triggered</param>
        /// <param name="e">delay value from track bar</param>
        private void trackRGBDelay_ValueChanged(Object sender, EventArgs e)
        {
            try
            {
                // The track bar holds tenths, so a value of 25 is shown as "2.5". The raw integer,
                // not the scaled value, is what goes to the device.
                lblRGBDelay.Text = string.Format("{0:F1}", trackRGBDelay.Value / 10.0);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles the situation when the channel is changed using keys
        /// as scroll event is not triggered.
        /// </summary>
        /// <param name="sender">object which triggered event</param>
        /// <param name="e">keyboard event</param>
        private void trackRGBDelay_KeyUp(Object sender, KeyEventArgs e)
        {
            // Keyboard moves of the track bar do not raise the mouse-capture event that commits
            // the delay, so the arrow keys commit it here instead. The handler is passed a null
            // EventArgs, which it never reads.
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right))
            {
                trackRGBDelay_MouseCaptureChanged(sender, null);
            }
        }

        /// <summary>
        /// Checks whether any change has been done in track bar  
        /// for RGB and updates it.
        /// </summary>
        /// <param name="sender">object triggered the event</param>
        /// <param name="e">track bar values</param>
        private void trackRGBDelay_MouseCaptureChanged(Object sender, EventArgs e)
        {
            try
            {
                // The delay is sent only when it differs from the cached RgbDelay, so a mouse
                // release without movement sends nothing. mRgbDviHdmiData is not null-checked; a
                // null is caught and logged.
                if ((mRgbDviHdmiData.RgbDelay != trackRGBDelay.Value) && IsValidRGBDelay(trackRGBDelay.Value))
                {
                    SetRGBDelay(trackRGBDelay.Value);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// call  the function based on track bar value scrolled
        /// </summary>
        /// <param name="sender">object triggered the event</param>
        /// <param name="e">track bar values</param>
        private void trackRGBDelay_Scroll(Object sender, EventArgs e)
        {
            var track = sender as TrackBar;
            // Scroll commits while dragging, and mouse capture commits again on release. The
            // comparison with RgbDelay prevents a duplicate send only once the cached value has
            // been updated. This handler has no try/catch, so a null mRgbDviHdmiData throws here.
            if ((track != null) && (mRgbDviHdmiData.RgbDelay != trackRGBDelay.Value) && IsValidRGBDelay(trackRGBDelay.Value))
            {
                SetRGBDelay(trackRGBDelay.Value);
            }
        }

        /// <summary>
        /// Sets the RGB delay
        /// </summary>
        /// <param name="nDelay">rgb delay value</param>
        private void SetRGBDelay(int nDelay)
        {
            try
            {
                if (IsValidRGBDelay(nDelay))
                {
                    object[] parameters = { nDelay };
                    this.RaiseOnCtrlCmdEvent(CmdName.RgbDelay, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the audio delay
        /// </summary>
        /// <param name="nAudioDelay">audio delay value</param>
        private void SetAudioDelay(int nAudioDelay)
        {
            try
            {
                if (IsValidAudioDelay(nAudioDelay))
                {
                    object[] parameters = { nAudioDelay };
                    this.RaiseOnCtrlCmdEvent(CmdName.AudioDelay, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// checks whether the value is valid for RGB delay on rgb hdmi
        /// </summary>
        /// <param name="nDelay">rgb delay</param>
        /// <returns>bool </returns>
        private bool IsValidRGBDelay(int nDelay)
        {
            return IsValidValue(CmdName.RgbDelay, nDelay);
        }

        /// <summary>
        /// checks whether the value is valid for audio delay on rgb hdmi
        /// </summary>
        /// <param name="nAudioDelay">audio delay</param>
        /// <returns>bool </returns>
        private bool IsValidAudioDelay(int nAudioDelay)
        {
            return IsValidValue(CmdName.AudioDelay, nAudioDelay);
        }

        /// <summary>
        /// checks whether the value is valid for HDMI Data on rgb hdmi
        /// </summary>
        /// <param name="nHdmiData">hdmi data</param>
        /// <returns>bool </returns>
        private bool IsValidHdmiData(int nHdmiData)
        {
            return IsValidValue(CmdName.HdmiData, nHdmiData);
        }

        /// <summary>
        /// checks whether the value of bit depth is valid 
        /// </summary>
        /// <param name="nAudioDepthBit">audio bit depth</param>
        /// <returns>bool </returns>
        private bool IsValidAudioBitDepth(int nAudioDepthBit)
        {
            // Only 16 and 24 are accepted as bit depths.
            return ((nAudioDepthBit == 16) || (nAudioDepthBit == 24));
        }

        /// <summary>
        /// Checks whether any change has been done in advanced 
        /// check box and updates it.
        /// </summary>
        /// <param name="sender">object for advanced commands</param>
        /// <param name="e">control value on change</param>
        private void checkBoxAdvancedFunctions_Click(Object sender, EventArgs e)
        {
            try
            {
                var chkBox = sender as CheckBox;
                if (chkBox != null)
                {
                    // Checked converts to 1 or 0. The checkbox that raised the event decides which
                    // device setting the value goes to.
                    int nControl = Convert.ToInt32(chkBox.Checked);
                    if (IsValidOnOff(nControl))
                    {
                        // Checkboxes other than these three are ignored.
                        if (chkBox.Equals(checkAutoMemories))
                        {
                            SetAutoMemory(nControl);
                        }
                        else if (chkBox.Equals(checkExecutiveMode))
                        {
                            SetExecutiveMode(nControl);
                        }
                        else if (chkBox.Equals(checkPowerSaveMode))
                        {
                            SetPowerSaveMode(nControl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the power save mode to the device 
        /// </summary>
        /// <param name="nPowerSaveMode">value 0 or 1</param>
        private void SetPowerSaveMode(int nPowerSaveMode)
        {
            try
            {
                if (IsValidOnOff(nPowerSaveMode))
                {
                    object[] parameters = { nPowerSaveMode };
                    this.RaiseOnCtrlCmdEvent(CmdName.PowerSaveMode, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the enhanced mode to control the behavior of EDID modes.
        /// </summary>
        /// <param name="nEnhancedMode">0 or 1 based on enhanced mode</param>
        private void SetEnhancedMode(int nEnhancedMode)
        {
            try
            {
                if (IsValidOnOff(nEnhancedMode))
                {
                    object[] parameters = { nEnhancedMode };
                    this.RaiseOnCtrlCmdEvent(CmdName.EnhancedMode, CmdType.Set, parameters, false, false);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the Executive mode  to the device 
        /// </summary>
        /// <param name="nExecutiveMode">value 0 or 1</param>
        private void SetExecutiveMode(int nExecutiveMode)
        {
            try
            {
                if (IsValidOnOff(nExecutiveMode))
                {
                    object[] parameters = { nExecutiveMode };
                    this.RaiseOnCtrlCmdEvent(CmdName.ExeMode, CmdType.Set, parameters, false, false);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the auto memory to the device 
        /// </summary>
        /// <param name="nAutoMemory">value 0 or 1</param>
        private void SetAutoMemory(int nAutoMemory)
        {
            try
            {
                if (IsValidOnOff(nAutoMemory))
                {
                    object[] parameters = { nAutoMemory };
                    this.RaiseOnCtrlCmdEvent(CmdName.AutoMemory, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnOutput_MouseUp(Object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Click event responder for size to input fairness context menu item in input controls group box.
        /// Sets input image position to the offset and size to the full output resolution.
        /// </summary>
        /// <param name="sender">ToolStripMenuItem - Size to input fairness</param>
        /// <param name="e">Empty</param>
        private void sizeToFullScreenToolStripMenuItemInput_Click(Object sender, EventArgs e)
        {
            try
            {
                // H_AND_V_POS_OFFSET is the position value this code sends for zero in the input
                // menu handlers. The image is placed at that origin and then sized to the full
                // output resolution held in globalResSize.
                SetHorizontalPos(H_AND_V_POS_OFFSET);

                SetVerticalPos(H_AND_V_POS_OFFSET);

                int nHorzSize = globalResSize.X;
                if (IsValidHorizSize(nHorzSize))
                {
                    SetHorizontalSize(nHorzSize);
                }

                // nHorzSize is reused here to hold the vertical size.
                nHorzSize = globalResSize.Y;
                if (IsValidVertSize(nHorzSize))
                {
                    SetVerticalSize(nHorzSize);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Click event responder for position at center context menu item in input controls group box.
        /// Sets input image to half horizontally and half vertically
        /// </summary>
        /// <param name="sender">ToolStripMenuItem - Center in screen</param>
        /// <param name="e">Empty</param>
        private void positionAtCenterScreenToolStripMenuItemInput_Click(Object sender, EventArgs e)
        {
            try
            {
                if (mRgbDviHdmiData != null && IsValidInput(mRgbDviHdmiData.VidInputSelect))
                {
                    // Centring uses half the output resolution. For example, a width of 1280 gives
                    // 640. The range check is made on the raw half, before the offset is added.
                    int horzSize = globalResSize.X / 2;
                    if (IsValidHorizPos(horzSize))
                    {
                        SetHorizontalPos(horzSize + H_AND_V_POS_OFFSET);
                    }

                    horzSize = globalResSize.Y / 2;
                    if (IsValidVertPos(horzSize))
                    {
                        SetVerticalPos(horzSize + H_AND_V_POS_OFFSET);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Click event responder for size to PIP fairness context menu item in PIP controls group box.
        /// Sets PIP output image to full size screen
        /// </summary>
        /// <param name="sender">ToolStripMenuItem - Resize to PIP</param>
        /// <param name="e">Empty</param>
        private void sizeToFullScreenToolStripMenuItemPip_Click(Object sender, EventArgs e)
        {
            try
            {
                // Unlike the input menu items, the PIP items send raw positions without
                // H_AND_V_POS_OFFSET.
                SetHorizontalPos(0);

                SetVerticalPos(0);

                int nHorzSize = globalResSize.X;

                if (IsValidHorizSize(nHorzSize))
                {
                    SetHorizontalSize(nHorzSize);
                }

                nHorzSize = globalResSize.Y;

                if (IsValidVertSize(nHorzSize))
                {
                    SetVerticalSize(nHorzSize);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Click event responder for position in center context menu item in pip controls group box.
        /// Sets PIP output image to half horizontally and half vertically
        /// </summary>
        /// <param name="sender">ToolStripMenuItem - Center in screen</param>
        /// <param name="e">Empty</param>
        private void positionAtCenterScreenToolStripMenuItemPip_Click(Object sender, EventArgs e)
        {
            try
            {
                if (mRgbDviHdmiData != null && IsValidInput(mRgbDviHdmiData.VidInputSelect))
                {
                    int horizontalSize;

                    // For example, an output resolution of 1280x1024 gives 640 and 512, which are
                    // sent as they are, with no offset.
                    horizontalSize = globalResSize.X / 2;
                    if (IsValidHorizPos(horizontalSize))
                    {
                        SetHorizontalPos(horizontalSize);
                    }

                    horizontalSize = globalResSize.Y / 2;
                    if (IsValidVertPos(horizontalSize))
                    {
                        SetVerticalPos(horizontalSize);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Initiates Picture/Image Position and Size Reset action.
        /// </summary>
        /// <param name="sender">event from ToolstripMenuItem Picture/Image Reset</param>
        /// <param name="e"> not used</param>
        public override void ResetPictureImagePositionAndSizeControls(object sender, EventArgs e)
        {
            try
            {
                // This command and the factory reset below carry no parameters and pass true for
                // both flags, while the setters in this file pass false first.
                RaiseOnCtrlCmdEvent(CmdName.ResetPicImgPosSize, CmdType.Set, null, true, true);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Resets the device to Factory defaults.
        /// </summary>
        /// <param name="sender">event from the Reset to Factory default Context menu</param>
        /// <param name="e">not used</param>
        public override void ResetToFactoryDefaults(object sender, EventArgs e)
        {
            try
            {
                // raise event to set the device to default vlaue
                RaiseOnCtrlCmdEvent(CmdName.SystemReset, CmdType.Set, null, true, true);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Raises the Device reconnect event.
        /// </summary>
        /// <param name="bSilent">States whether reconnect is silent</param>
        internal void Reconnect(bool bSilent)
        {
            this.OnReconnectEvent(bSilent);
        }

        /// <summary>
        /// This methos sets the horizontal size of the output.
        /// </summary>
        /// <param name="cValue">value </param>
        internal override void IncrementDecrementHorizontalSize(char cValue)
        {
            try
            {
                if (IsValidSizeChar(cValue))
                {
                    // The size command takes a space followed by the increment or decrement
                    // character, not a number.
                    var strSizeValue = " " + cValue;
                    object[] parameters = { strSizeValue };
                    this.RaiseOnCtrlCmdEvent(CmdName.HorzSize, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the Executive mode  for the device.
        /// </summary>
        /// <param name="nExeMode"> VC - Family 0 or 1</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "nExeMode", Justification = "Method is overriden hence cannot be changed.")]
        public override void SetExeMode(int nExeMode)
        {
            // 2 is passed to the device as 1. Any other value goes through unchanged, and
            // SetExecutiveMode drops it unless it is 0 or 1.
            if (nExeMode == 2)
            {
                SetExecutiveMode(1);
            }
            else
            {
                SetExecutiveMode(nExeMode);
            }
        }

        /// <summary>
        /// Checks whether the device type is RGBHDMI 300 A.
        /// </summary>
        /// <returns>true - if device is RGBHDMI 300 A, false - otherwise</returns>
        public bool IsModelRgbHdmi300A()
        {
            return mRgbDviHdmiData != null && mRgbDviHdmiData.IsModelRgbHdmi300A();
        }

        /// <summary>
        /// Closes the wait form.
        /// </summary>
        public override void KillWaitDialog()
        {
            // Nothing happens while the device is disconnected. The control stays disabled and the
            // query status is left as it is.
            if (OnIsDeviceConnectedEvent(this, new EventArgs()))
            {
                // Close the wait window
                if (!Globals.processDone)
                {
                    // Setting processDone is what closes the wait window.
                    Globals.processDone = true;
                }

                // The initialize has just been completed
                if (mRgbDviHdmiData != null)
                {
                    mRgbDviHdmiData.QueryDeviceStatus = QueryStatus.QueryDone;
                }

                // Controls are re-enabled only on the transition from disabled. This keeps
                // EnableDisableControls from running again on repeated calls.
                if (!this.Enabled)
                {
                    this.Enabled = true;
                    EnableDisableControls();
                }
            }
        }

        /// <summary>
        /// Shows the image of the selected test pattern.
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">Test pattern value</param>
        [SuppressMessage("Microsoft.Style", "IDE0060:RemoveUnusedParameters", MessageId = "e", Justification = "Event handler")]
        private void comboTestPatterns_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                TestPattern pattern = (TestPattern)comboTestPatterns.SelectedItem;
                if (pattern != null)
                {
                    pictureBoxTestPatterns.Image = pattern.PatternImage;
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Called when listview item subitem is clicked.
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">event subitem</param>
        private void lsvImageControls_SubItemClicked(Object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                // Only the value column (subitem 1) can be edited, and only when it does not show
                // the not-available text.
                if ((e.SubItem == 1) && (e.Item.SubItems[1].Text != DeviceStrings.NotAvailable))
                {
                    // The clicked item is kept so the edit can be tied back to it when it is
                    // committed.
                    LsvSubItemEventArgs = e;
                    // Rows 0 to 6 are the image adjustments tagged in InitLsvImageControl. Any row
                    // after them is edited with the pan scroll bar instead of the numeric box.
                    if (e.Item.Index > 6)
                    {
                        lsvImageControls.StartEditing(vScrollBarPan, e.Item, 1);
                    }
                    else
                    {
                        // Setting numeric up/down min,max based on selected input.
                        if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                        {
                            // Each edit resets the numeric box limits to the current input.
                            // Brightness, contrast and detail are fixed at 0 to 127, while
                            // position and size take their limits from the selected input.
                            switch ((CmdName)e.Item.Tag)
                            {
                                case CmdName.Brightness:
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, 0, 127, CmdName.Brightness);
                                    break;

                                case CmdName.Contrast:
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, 0, 127, CmdName.Contrast);
                                    break;

                                case CmdName.Detail:
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, 0, 127, CmdName.Detail);
                                    break;

                                case CmdName.HorzPosition:
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, mRgbDviHdmiData.SelectedInput.MinHorzPosition,
                                                       mRgbDviHdmiData.SelectedInput.MaxHorzPosition, CmdName.HorzPosition);
                                    break;

                                case CmdName.VertPosition:
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, mRgbDviHdmiData.SelectedInput.MinVertPosition,
                                                       mRgbDviHdmiData.SelectedInput.MaxVertPosition, CmdName.VertPosition);
                                    break;

                                case CmdName.HorzSize:
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, mRgbDviHdmiData.SelectedInput.MinHorzSize,
                                                       mRgbDviHdmiData.SelectedInput.MaxHorzSize, CmdName.HorzSize);
                                    break;

                                case CmdName.VertSize:
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, mRgbDviHdmiData.SelectedInput.MinVertSize, 
                                                       mRgbDviHdmiData.SelectedInput.MaxVertSize, CmdName.VertSize);
                                    break;

                                default:
                                    // Unknown tags still get the 0 to 127 range, but carry
                                    // CmdName.Unknown, which the commit handler ignores.
                                    SetNumericUpDnCtrl(numericUpDnImageCtrls, 0, 127, CmdName.Unknown);
                                    break;
                            }

                            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets tag, max and min for NumericUpDnWithUp Down buttons.
        /// </summary>
        /// <param name="numericUpDnCtrl">object to handle control</param>
        /// <param name="nMin">minimum value</param>
        /// <param name="nMax">maximum value</param>
        /// <param name="cmdName">command name</param>
        private void SetNumericUpDnCtrl(NumericUpDnWithUpDnBtnEventHandlers numericUpDnCtrl, int nMin, int nMax, CmdName cmdName)
        {
            if (numericUpDnCtrl != null)
            {
                // Minimum is set before Maximum. If a new minimum lies above the old maximum, the
                // control can adjust its limits during the change.
                numericUpDnCtrl.Minimum = nMin;
                numericUpDnCtrl.Maximum = nMax;
                numericUpDnCtrl.Tag = cmdName;
            }
        }

        /// <summary>
        /// Stores tags in image controls listview.
        /// </summary>
        private void InitLsvImageControl()
        {
            try
            {
                // image adjust tags
                if (lsvImageControls != null && lsvImageControls.Items.Count >= 7)
                {
                    lsvImageControls.Items[0].Tag = CmdName.Brightness;

                    lsvImageControls.Items[1].Tag = CmdName.Contrast;

                    lsvImageControls.Items[2].Tag = CmdName.Detail;

                    lsvImageControls.Items[3].Tag = CmdName.HorzPosition;

                    lsvImageControls.Items[4].Tag = CmdName.VertPosition;

                    lsvImageControls.Items[5].Tag = CmdName.HorzSize;

                    lsvImageControls.Items[6].Tag = CmdName.VertSize;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores tags in image ZOOM and PAN controls listview.
        /// </summary>
        private void InitLsvImageZoomPan()
        {
            try
            {
                // image adjust tags
                if (lsvImageZoomPan != null && lsvImageZoomPan.Items.Count >= 3)
                {
                    lsvImageZoomPan.Items[0].Tag = CmdName.Zoom;

                    lsvImageZoomPan.Items[1].Tag = CmdName.HorzPan;

                    lsvImageZoomPan.Items[2].Tag = CmdName.VertPan;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the selected values to the device
        /// </summary>
        /// <param name="sender">object on event triggered </param>
        /// <param name="e">value for numeric up down control</param>
        private void numericUpDnImageCtrls_MouseUp(Object sender, MouseEventArgs e)
        {
            try
            {
                // The value is committed to the item recorded as the list view's current edit.
                ListViewItem item = lsvImageControls.ItemIndex;
                if (item != null)
                {
                    int nValue = (int)numericUpDnImageCtrls.Value;
                    if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null && item.Tag != null)
                    {
                        switch ((CmdName)item.Tag)
                        {
                            case CmdName.Brightness:
                                if (mRgbDviHdmiData.SelectedInput.Brightness != nValue)
                                {
                                    SetBrightness(nValue);
                                }

                                break;

                            case CmdName.Contrast:
                                if (mRgbDviHdmiData.SelectedInput.Contrast != nValue)
                                {
                                    SetContrast(nValue);
                                }

                                break;

                            case CmdName.Detail:
                                if (mRgbDviHdmiData.SelectedInput.Detail != nValue)
                                {
                                    SetDetail(nValue);
                                }

                                break;

                            case CmdName.HorzPosition:
                                if (mRgbDviHdmiData.SelectedInput.HorzPosition != nValue)
                                {
                                    // Positions are shown without the offset, and the offset is
                                    // added back before sending. The comparison just above is made
                                    // on the unshifted value against the stored one.
                                    SetHorizontalPos(nValue + H_AND_V_POS_OFFSET);
                                }

                                break;

                            case CmdName.VertPosition:
                                if (mRgbDviHdmiData.SelectedInput.VertPosition != nValue)
                                {
                                    SetVerticalPos(nValue + H_AND_V_POS_OFFSET);
                                }

                                break;

                            case CmdName.HorzSize:
                                if (mRgbDviHdmiData.SelectedInput.HorzSize != nValue)
                                {
                                    SetHorizontalSize(nValue);
                                }

                                break;

                            case CmdName.VertSize:
                                if (mRgbDviHdmiData.SelectedInput.VertSize != nValue)
                                {
                                    SetVerticalSize(nValue);
                                }

                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Raises mouse up event.
        /// </summary>
        /// <param name="sender">object on Key up event</param>
        /// <param name="e">key handled event</param>
        private void numericUpDnImageCtrls_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                // Up, Down and Return commit the value through the same path as a mouse release.
                // The handler is passed a null MouseEventArgs, which it never reads.
                numericUpDnImageCtrls_MouseUp(sender, null);
            }
        }

        /// <summary>
        /// Raises mouse up event.
        /// </summary>
        /// <param name="sender">object on control leaves</param>
        /// <param name="e">empty</param>
        private void numericUpDnImageCtrls_Leave(Object sender, EventArgs e)
        {
            // Leaving the box also commits the value, so an edit typed in is not lost when focus
            // moves away.
            numericUpDnImageCtrls_MouseUp(sender, null);
        }

        /// <summary>
        /// Initialize Input Settings items to have appropriate tag value.
        /// </summary>
        private void InitLsvInpSettings()
        {
            try
            {
                // The order of these tags must match the order of the Input Settings rows, and
                // fewer than six rows leaves them all untagged.
                if (lsvInpSettings != null && lsvInpSettings.Items.Count >= 6)
                {
                    lsvInpSettings.Items[0].Tag = CmdName.PixelPhase;

                    lsvInpSettings.Items[1].Tag = CmdName.TotalPixel;

                    lsvInpSettings.Items[2].Tag = CmdName.ActivePixel;

                    lsvInpSettings.Items[3].Tag = CmdName.ActiveLine;

                    lsvInpSettings.Items[4].Tag = CmdName.HorzStart;

                    lsvInpSettings.Items[5].Tag = CmdName.VertStart;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
    }
}
