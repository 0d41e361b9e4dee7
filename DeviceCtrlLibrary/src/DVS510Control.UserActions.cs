/*
 * Handles the user actions of the DVS510 control panel. Button, combo, radio, track bar and menu
 * handlers check a requested value with IsValidValue or IsValidInput and skip requests that match
 * the state already held in mDVS510Data. Accepted requests either raise a command through
 * RaiseOnCtrlCmdEvent or call a SetCmd method on mDVS510Data. Display helpers repaint the input,
 * PIP and audio/video buttons from that shared state, and preset handlers read and then clear the
 * preset combo boxes before acting. Configuration save starts a worker thread and a wait dialog
 * thread; the worker downloads device files into a chosen folder and signals completion through
 * Globals.processDone.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
#endregion
namespace DeviceCtrlLibrary
{
	/// <summary>
	/// DVS510Control
	/// </summary>
	public partial class DVS510Control : DeviceControl
	{
		#region General Methods

        /// <summary>
        /// Sends an input-select command whose kind depends on the audio/video mode in mSelAV.
        /// Nothing is sent if the input is invalid, mDVS510Data is null, or the requested input is
        /// already selected for the affected signal.
        /// </summary>
        private void SetInput(int input)
        {
            try
            {
                // Both checks must pass before mDVS510Data is read below, so a null data object
                // simply makes the click do nothing.
                if (IsValidInput(input) && (mDVS510Data != null))
                {
                    // cmdName stays Unknown for any mSelAV value other than the three handled
                    // cases, and the guard below then sends nothing.
                    CmdName cmdName = CmdName.Unknown;
                    bool isValidSelect = false;
                    switch (mSelAV)
                    {
                        case SelAV.Both:
                            cmdName = CmdName.InputSelect;
                            // In Both mode the command is sent when either the video or the audio
                            // selection differs from the input. For example, video 2 with audio 3
                            // and input 2 still sends, because audio differs.
                            isValidSelect = ((input != mDVS510Data.VidInputSelect) || (input != mDVS510Data.AudInputSelect));
                            break;
                        case SelAV.Audio:
                            cmdName = CmdName.InputSelectAudio;
                            isValidSelect = (input != mDVS510Data.AudInputSelect);
                            break;
                        case SelAV.Video:
                            cmdName = CmdName.InputSelectVideo;
                            isValidSelect = (input != mDVS510Data.VidInputSelect);
                            break;
                        default:
                            break;
                    }
                    if (cmdName != CmdName.Unknown)
                    {
                        if (isValidSelect)
                        {
                            // The input number is the only argument passed with the command.
                            object[] args = { input };
                            RaiseOnCtrlCmdEvent(cmdName, CmdType.Set, args, false, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void buttonInput_Click(object sender, EventArgs e)
        {
            try
            {
                // DVS510Mgr maps the clicked button to its input number, which SetInput then
                // validates.
                int nInput = DVS510Mgr.GetInputButtonNumber(sender);
                SetInput(nInput);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Records which signals later input clicks affect, then repaints the three selector
        /// buttons so only the active mode is highlighted.
        /// </summary>
        private void buttonAudioVideo_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that matches none of the three buttons leaves mSelAV unchanged, but the
                // buttons are still repainted from it.
                if (sender.Equals(mButtonSelectAudio))
                {
                    mSelAV = SelAV.Audio;
                }
                else if (sender.Equals(mButtonSelectVideo))
                {
                    mSelAV = SelAV.Video;
                }
                else if (sender.Equals(mButtonSelectBoth))
                {
                    mSelAV = SelAV.Both;
                }
                UpdateAVButtons(mSelAV);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Clears all three selector colors first, so exactly one button is highlighted afterwards.
        /// Any unexpected mode value falls back to highlighting Both.
        /// </summary>
        private void UpdateAVButtons(SelAV selAV)
        {
            try
            {
                mButtonSelectVideo.BackColor = Color.Transparent;
                mButtonSelectAudio.BackColor = Color.Transparent;
                mButtonSelectBoth.BackColor = Color.Transparent;
                switch (selAV)
                {
                    case SelAV.Audio:
                        mButtonSelectAudio.BackColor = Colors.audio;
                        break;
                    case SelAV.Video:
                        mButtonSelectVideo.BackColor = Colors.video;
                        break;
                    case SelAV.Both:
                        mButtonSelectBoth.BackColor = Colors.audioAndVideo;
                        break;
                    default:
                        mButtonSelectBoth.BackColor = Colors.audioAndVideo;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Gives the freeze check box the video color while it is checked and a transparent
        /// background otherwise.
        /// </summary>
        private void SetFreezeButtonColor()
        {
            if (checkFreeze.Checked)
            {
                checkFreeze.BackColor = Colors.video;
            }
            else
            {
                checkFreeze.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Sets the PIP mode through mDVS510Data only when the value passes validation and differs
        /// from the current PipMode, so repeated clicks on the active mode send nothing.
        /// </summary>
        private void SetPIPMode(int nPipMode)
        {
            try
            {
                if (IsValidValue(CmdName.Pip, nPipMode) && (mDVS510Data.PipMode != nPipMode))
                {
                    mDVS510Data.SetCmdPipMode(nPipMode);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void radioPipOff_Click(object sender, EventArgs e)
        {
            try
            {
                // Mode 0 is the value this handler uses for PIP off. UpdateInputButtons also
                // treats a PipMode of 0 or less as no PIP.
                int nPipMode = 0;
                SetPIPMode(nPipMode);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void radioPipInput_Click(object sender, EventArgs e)
        {
            try
            {
                // The PIP mode number is the input number of the clicked PIP radio button.
                int nInput = DVS510Mgr.GetPIPButtonNumber(sender);
                SetPIPMode(nInput);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Repaints the input and PIP button groups from mDVS510Data after both groups are cleared.
        /// When audio and video differ, the audio input gets the audio color and the video input
        /// gets the video color. When they match, one button gets the combined color.
        /// </summary>
        private void UpdateInputButtons()
        {
            try
            {
                int nInput = 0;
                ClearAVInputButtons();
                ClearPIPInputButtons();
                // For example, audio on 3 and video on 1: button 3 is colored audio and button 1
                // video. nInput ends as 1, so button 1 is the one marked checked.
                if (mDVS510Data.VidInputSelect != mDVS510Data.AudInputSelect)
                {
                    if (IsValidInput(mDVS510Data.AudInputSelect))
                    {
                        nInput = mDVS510Data.AudInputSelect;
                        GetInputButton(nInput).BackColor = Colors.audio;
                    }

                    if (IsValidInput(mDVS510Data.VidInputSelect))
                    {
                        nInput = mDVS510Data.VidInputSelect;
                        GetInputButton(nInput).BackColor = Colors.video;
                    }
                    // nInput holds the last valid input assigned above, which is video when video
                    // is valid and otherwise audio.
                    GetInputButton(nInput).Checked = true;
                    GetInputButton(nInput).Refresh();
                }
                else
                {
                    if (IsValidInput(mDVS510Data.VidInputSelect))
                    {
                        nInput = mDVS510Data.VidInputSelect;
                        GetInputButton(nInput).BackColor = Colors.audioAndVideo;
                        GetInputButton(nInput).Checked = true;
                        GetInputButton(nInput).Refresh();
                    }
                }

                // PipMode is checked with the same input range as the main inputs, so a PIP button
                // is highlighted only when PipMode names a valid input.
                if (IsValidInput(mDVS510Data.PipMode))
                {
                    nInput = mDVS510Data.PipMode;
                    GetPIPInputButton(mDVS510Data.PipMode).BackColor = Colors.PIP;
                    GetPIPInputButton(mDVS510Data.PipMode).Checked = true;
                    GetPIPInputButton(mDVS510Data.PipMode).Refresh();
                }

                // The separate audio and video selector buttons are enabled only while PipMode is
                // 0 or below, meaning no PIP input is active.
                mButtonSelectAudio.Enabled = ((mDVS510Data.PipMode <= 0) ? true : false);
                mButtonSelectVideo.Enabled = ((mDVS510Data.PipMode <= 0) ? true : false);
                EnableDisableInputAndPIPButtons();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Resets every button in the main input group box through DVS510Mgr.
        /// </summary>
        public void ClearAVInputButtons()
        {
            DVS510Mgr.ClearButtons(mGroupBoxInputs.Controls);
        }

        /// <summary>
        /// Resets every button in the PIP input group box through DVS510Mgr.
        /// </summary>
        public void ClearPIPInputButtons()
        {
            DVS510Mgr.ClearButtons(mGroupBoxPipInputs.Controls);
        }

        /// <summary>
        /// Common error sink for this control. It flattens CR/LF pairs in the message to spaces and
        /// raises the log error event with the message and method name. If that fails, the error is
        /// written to the debug output instead of being thrown.
        /// </summary>
        public void LogException(string ex, string exMethod)
        {
            try
            {
                string msg;
                ex = ex.Replace("\r\n", " ");
                msg = string.Format("Method: {0}, Ex: {1}", exMethod, ex);
                OnLogErrorEvent(ex, exMethod);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(string.Format("Method: {0}, Ex: {1}", MethodBase.GetCurrentMethod().Name, exc.Message));
            }
        }

        /// <summary>
        /// Auto image is sent as an Execute command with no arguments. The size value passed here
        /// is ignored on that path.
        /// </summary>
        private void btnAutoImage_Click(object sender, EventArgs e)
        {
            ExecuteAutoImage(CmdType.Execute, (int)AutoImageSize.AutoImage);
        }

        /// <summary>
        /// Fill and Follow are sent as Set commands that carry their AutoImageSize value.
        /// </summary>
        private void btnFill_Click(object sender, EventArgs e)
        {
            ExecuteAutoImage(CmdType.Set, (int)AutoImageSize.Fill);
        }

        private void btnFollow_Click(object sender, EventArgs e)
        {
            ExecuteAutoImage(CmdType.Set, (int)AutoImageSize.Follow);
        }

        /// <summary>
        /// For Execute, the command carries null arguments. For any other command type, nParam is
        /// validated against ExecuteAutoImage and sent as the single argument, and an invalid value
        /// sends nothing.
        /// </summary>
        public void ExecuteAutoImage(CmdType cmdType, int nParam)
        {
            try
            {
                object[] args = null;
                if (cmdType == CmdType.Execute)
                {
                    args = null;
                    RaiseOnCtrlCmdEvent(CmdName.ExecuteAutoImage, cmdType, args, true, false);
                }
                else 
                {
                    if (IsValidValue(CmdName.ExecuteAutoImage, nParam))
                    {
                        args = new object[] { nParam };
                        RaiseOnCtrlCmdEvent(CmdName.ExecuteAutoImage, cmdType, args, true, false);
                    }
                }

            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Swapping is requested only while mDVS510Data reports an active PIP mode, so the button
        /// has no effect otherwise.
        /// </summary>
        private void btnPIPSwap_Click(object sender, EventArgs e)
        {
            if (mDVS510Data != null && mDVS510Data.IsPipMode)
            {
                mDVS510Data.SetCmdPipSwap();
            }
        }

        /// <summary>
        /// Steps the vertical size by one unit. Only '+' or '-' is forwarded as the command
        /// argument, and any other character is ignored.
        /// </summary>
        internal override void IncrementDecrementVerticalSize(char cValue)
        {
            try
            {
                if (IsValidPlusMinusChar(cValue))
                {
                    object[] args = { cValue };
                    RaiseOnCtrlCmdEvent(CmdName.VertSize, CmdType.Set, args, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private bool IsValidPlusMinusChar(char cValue)
        {
            return ((cValue == '+') || (cValue == '-'));
        }

        /// <summary>
        /// Convert.ToInt32 turns the check state into 1 for checked and 0 for unchecked, which is
        /// the value passed to SetCmdVideoMute.
        /// </summary>
        private void checkMuteVideo_Click(object sender, EventArgs e)
        {
            int nBlankState = Convert.ToInt32(checkMuteVideo.Checked);
            if (mDVS510Data != null)
            {
                mDVS510Data.SetCmdVideoMute(nBlankState);
            }
        }

        /// <summary>
        /// Same 1/0 conversion as video mute, here for the audio mute state.
        /// </summary>
        private void checkMuteAudio_Click(object sender, EventArgs e)
        {
            int nMuteState = Convert.ToInt32(checkMuteAudio.Checked);
            if (mDVS510Data != null)
            {
                mDVS510Data.SetCmdAudioMute(nMuteState);
            }
        }

        /// <summary>
        /// Enables Save only for admin users and Recall only when the selected input's user preset
        /// slot is marked as existing. Any number that IsValidValue rejects disables both buttons.
        /// </summary>
        private void UpdateSaveRecallUserPresetButton(int nUserPresetNumber)
        {
            if (IsValidValue(CmdName.SaveUserPreset, nUserPresetNumber))
            {
                btnSaveUserPreset.Enabled = IsAdmin();
                // Unlike IsUserPresetAssigned, this reads mDVS510Data.SelectedInput directly
                // without a null check, so a missing selection throws and is logged by the caller.
                btnRecallUserPreset.Enabled = IsPresetAssigned(mDVS510Data.SelectedInput.UserPresetArray, nUserPresetNumber);
            }
            else
            {
                btnRecallUserPreset.Enabled = btnSaveUserPreset.Enabled = false;
            }
        }

        private void comboUserPreset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox != null && comboBox.Equals(comboUserPreset))
                {
                    // Combo items are 0-based while preset numbers are 1-based. With no selection,
                    // SelectedIndex is -1, which gives preset number 0.
                    int nUserPreset = comboBox.SelectedIndex + 1;
                    UpdateSaveRecallUserPresetButton(nUserPreset);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns false for a null array, and also when an index error or other exception is
        /// caught and logged.
        /// </summary>
        private bool IsPresetAssigned(byte[] byteArrayPresets, int nPresetNumber)
        {
            bool bFound = false;
            try
            {
                if (byteArrayPresets != null)
                {
                    // Preset slots are 1-based, so slot n reads byte n - 1. A byte equal to the
                    // EXIST flag counts as assigned. A number outside the array throws, the
                    // exception is logged, and the method returns false.
                    bFound = (byteArrayPresets[nPresetNumber - 1] == (byte)DVS510_PRESET_MEM_EXIST_FLAGS.EXIST);
                }
            }
            catch (Exception ex)
            {
                bFound = false;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return bFound;
        }

        /// <summary>
        /// Wraps IsPresetAssigned for the currently selected input's user preset flags. It returns
        /// false when the data object or selected input is missing.
        /// </summary>
        private bool IsUserPresetAssigned(int nUserPresetNumber)
        {
            bool bFound = false;
            try
            {
                if (mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    bFound = IsPresetAssigned(mDVS510Data.SelectedInput.UserPresetArray, nUserPresetNumber);
                }
            }
            catch (Exception ex)
            {
                bFound = false;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return bFound;
        }

        /// <summary>
        /// Wraps IsPresetAssigned for the device-wide input preset flags. It returns false when the
        /// data object or the flag array is missing.
        /// </summary>
        private bool IsInputPresetAssigned(int nInputPreset)
        {
            bool bFound = false;
            try
            {
                if (mDVS510Data != null && mDVS510Data.InputPresetsArray != null)
                {
                    bFound = IsPresetAssigned(mDVS510Data.InputPresetsArray, nInputPreset);
                }
            }
            catch (Exception ex)
            {
                bFound = false;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return bFound;
        }

        private void btnRecallUserPreset_Click(object sender, EventArgs e)
        {
            try
            {
                // The preset number must be read before the selection is cleared on the next line,
                // because clearing sets SelectedIndex to -1.
                int nUserPreset = comboUserPreset.SelectedIndex + 1;
                comboUserPreset.SelectedIndex = -1;
                if (IsValidValue(CmdName.SaveUserPreset, nUserPreset))
                {
                    // A recall is sent only for a slot marked as existing, so recalling an empty
                    // slot silently does nothing.
                    if (IsUserPresetAssigned(nUserPreset))
                    {
                        SaveAndRecallUserPreset(CmdName.RecallUserPreset, nUserPreset);
                    }
                }
                // Passing 0 refreshes the buttons for the now-empty selection.
                UpdateSaveRecallUserPresetButton(0);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnSaveUserPreset_Click(object sender, EventArgs e)
        {
            try
            {
                int nUserPreset = comboUserPreset.SelectedIndex + 1;
                comboUserPreset.SelectedIndex = -1;
                // The buttons are refreshed for the cleared selection before the save runs, so the
                // user must pick a preset again before the next save or recall.
                UpdateSaveRecallUserPresetButton(0);
                if (IsValidValue(CmdName.SaveUserPreset, nUserPreset))
                {
                    // Overwriting an existing slot needs a Yes answer; No returns without sending
                    // anything.
                    if (IsUserPresetAssigned(nUserPreset))
                    {
                        string strMsg = string.Format("User preset #{0} is already saved.  Would you like to overwrite it?", nUserPreset);
                        DialogResult dr = MessageBox.Show(strMsg, Globals.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }
                    SaveAndRecallUserPreset(CmdName.SaveUserPreset, nUserPreset);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Shared sender for save and recall. Both use CmdType.Set with the preset number as the
        /// only argument, and cmdName alone chooses the operation.
        /// </summary>
        private void SaveAndRecallUserPreset(CmdName cmdName, int nUserPreset)
        {
            try
            {
                object[] args = { nUserPreset };
                RaiseOnCtrlCmdEvent(cmdName, CmdType.Set, args, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void trackVolume_Scroll(object sender, EventArgs e)
        {
            // The track bar value is validated against the Volume range before anything is sent,
            // so an out-of-range position is ignored.
            int nVolume = trackVolume.Value;
            if (IsValidValue(CmdName.Volume, nVolume) && mDVS510Data != null)
            {
                mDVS510Data.SetCmdVolume(trackVolume.Value);
            }
        }
       
        /// <summary>
        /// Not called anywhere in this file. A non-negative value is sent with 'G', and a negative
        /// value is sent as its magnitude with 'g'.
        /// </summary>
        private void SetAudioGainAndAttenuation(int nAudioGainOrAtten)
        {
            try
            {
                if (IsValidValue(CmdName.InpAudGain, nAudioGainOrAtten))
                {
                    // For example, -6 becomes arguments {6, 'g'}, while 4 stays {4, 'G'}.
                    // Validation runs on the signed value before the conversion.
                    char charGOrGMinus = 'G';
                    if (nAudioGainOrAtten < 0)
                    {
                        charGOrGMinus = 'g';
                        nAudioGainOrAtten = Math.Abs(nAudioGainOrAtten);//need to convert to a positive number and specify atten or 'g'
                    }
                    object[] args = { nAudioGainOrAtten, charGOrGMinus };
                    RaiseOnCtrlCmdEvent(CmdName.InpAudGain, CmdType.Set, args, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void radioPipAudioFollow_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the radio button being checked reacts. Its Tag holds the audio-follow value
                // as text, and a Tag that does not parse as an int is ignored.
                RadioButton rb = sender as RadioButton;
                if (rb != null && rb.Tag != null && rb.Checked)
                {
                    int nTag = -1;
                    if (int.TryParse(rb.Tag.ToString(), out nTag) && IsValidValue(CmdName.PipAudioFollow, nTag))
                    {
                        // No command is sent when the parsed value equals the current
                        // PipAudioFollow setting.
                        if (mDVS510Data.PipAudioFollow != nTag)
                        {
                            SetPipAudioFollow(nTag);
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
        /// Validates the value again, because callers such as the toggle button pass it without a
        /// prior check, then sends it as the single argument.
        /// </summary>
        private void SetPipAudioFollow(int nTag)
        {
            try
            {
                if (IsValidValue(CmdName.PipAudioFollow, nTag))
                {
                    object[] args = { nTag };
                    RaiseOnCtrlCmdEvent(CmdName.PipAudioFollow, CmdType.Set, args, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void buttonToggleAudioSource_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends the fixed value 3 through the same validation as the radio buttons.
                SetPipAudioFollow(3);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The combo items are OutputResolutionAndRate objects, so the cast yields null
                // when nothing is selected, and that case is skipped.
                OutputResolutionAndRate selectedResolution = ((OutputResolutionAndRate)comboResolution.SelectedItem);
                if (selectedResolution != null)
                {
                    int nResolution = selectedResolution.ResolutionId;
                    // The ID is validated and compared with the output's current resolution, so
                    // choosing the active resolution sends nothing.
                    if ((mDVS510Data.SelectedOutput.Resol != nResolution) && IsValidValue(CmdName.ResolRate, nResolution))
                    {
                        SetOutputScalerRate(nResolution);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// After the resolution command, position and size are queried again, but only when no
        /// query is already in progress on mDVS510Data.
        /// </summary>
        private void SetOutputScalerRate(int nResolution)
        {
            try
            {
                if (IsValidValue(CmdName.ResolRate, nResolution))
                {
                    mDVS510Data.SetCmdReSolution(nResolution);
                    if (!mDVS510Data.IsQueryInProgress())
                    {
                        QueryPositionAndSize();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboSyncFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The combo index is used directly as the sync format value, so the item order
                // must match the device's value order.
                if ((mDVS510Data.SelectedOutput.SyncFormat != comboSyncFormat.SelectedIndex) && IsValidValue(CmdName.OutpSyncFormat, comboSyncFormat.SelectedIndex))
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
        /// Sends the sync format as the single argument after its own validation, which repeats the
        /// caller's check.
        /// </summary>
        private void SetOutputSyncFormat(int nSyncFormat)
        {
            try
            {
                if (IsValidValue(CmdName.OutpSyncFormat, nSyncFormat))
                {
                    object[] args = { nSyncFormat };
                    RaiseOnCtrlCmdEvent(CmdName.OutpSyncFormat, CmdType.Set, args, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboSyncPolarity_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // As with sync format, the polarity combo index is the polarity value itself.
                if ((mDVS510Data.SelectedOutput.Polarity != comboSyncPolarity.SelectedIndex) && IsValidValue(CmdName.OutpPolarity, comboSyncPolarity.SelectedIndex))
                {
                    SetOutputPolarity(comboSyncPolarity.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the polarity as the single argument after validating it again.
        /// </summary>
        private void SetOutputPolarity(int nOutputPolarity)
        {
            try
            {
                if (IsValidValue(CmdName.OutpPolarity, nOutputPolarity))
                {
                    object[] args = { nOutputPolarity };
                    RaiseOnCtrlCmdEvent(CmdName.OutpPolarity, CmdType.Set, args, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboInputPreset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Converts the 0-based item to a 1-based preset number, refreshes the buttons and
                // name box, then asks mDVS510Data to view that preset's name.
                int nInputPreset = comboInputPreset.SelectedIndex + 1;
                UpdateComboInputPreset(nInputPreset);
                if (mDVS510Data != null)
                {
                    mDVS510Data.ViewInputPresetName(nInputPreset);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// When the number is valid, Save follows admin rights, Recall follows the preset's
        /// existence flag, and the name box shows the stored name at index n - 1. Otherwise both
        /// buttons are disabled and the name box is emptied.
        /// </summary>
        private void UpdateComboInputPreset(int nInputPreset)
        {
            if (IsValidValue(CmdName.SaveInpPreset, nInputPreset))
            {
                btnSaveInputPreset.Enabled = IsAdmin();
                btnRecallInputPreset.Enabled = IsInputPresetAssigned(nInputPreset);
                txtInputPresetName.Text = mDVS510Data.InpPresetNamesArray[nInputPreset - 1];
            }
            else
            {
                btnSaveInputPreset.Enabled = btnRecallInputPreset.Enabled = false;
                txtInputPresetName.Text = string.Empty;             
            }
        }

        private void btnRecallInputPreset_Click(object sender, EventArgs e)
        {
            try
            {
                // The number is captured before the selection is cleared and the buttons are reset
                // through UpdateComboInputPreset(0).
                int nInputPreset = comboInputPreset.SelectedIndex + 1;
                comboInputPreset.SelectedIndex = -1;
                UpdateComboInputPreset(0);
                if (IsValidValue(CmdName.SaveInpPreset, nInputPreset) && (mDVS510Data != null))
                {
                    mDVS510Data.RecallInputPreset(nInputPreset);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnSaveInputPreset_Click(object sender, EventArgs e)
        {
            try
            {
                int nInputPreset = comboInputPreset.SelectedIndex + 1;
                comboInputPreset.SelectedIndex = -1;
                // The typed name must be read before UpdateComboInputPreset(0) runs, because for
                // an invalid number that call empties the name box.
                string strText = txtInputPresetName.Text;
                UpdateComboInputPreset(0);
                if (IsValidValue(CmdName.SaveInpPreset, nInputPreset))
                {
                    if (IsInputPresetAssigned(nInputPreset))
                    {                        
                        string strMsg = string.Format(DeviceStrings.PresetAlreadySavedOverwrite, nInputPreset);
                        DialogResult dr = MessageBox.Show(strMsg, DeviceStrings.PresetAlreadySaved, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // The name is sent only when the typed text differs from the stored name at
                    // index n - 1. An unchanged name leaves just the save command.
                    if (mDVS510Data != null)
                    {
                        mDVS510Data.SaveInputPreset(nInputPreset);
                        txtInputPresetName.Refresh();
                        if (strText != mDVS510Data.InpPresetNamesArray[nInputPreset - 1])
                        {
                            mDVS510Data.SetCmdInputPresetName(nInputPreset, strText);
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
        /// Can be called from a non-UI thread. In that case it re-invokes itself synchronously on
        /// the UI thread through Invoke. On the UI thread it rebuilds the combo with 128 entries,
        /// Preset #1 through Preset #128, which clears the current selection.
        /// </summary>
        private void UpdateInputPresetComboBoxes()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    UpdateInp4PresetsCallback updateInp4PresetsCallback = new UpdateInp4PresetsCallback(UpdateInputPresetComboBoxes);
                    this.Invoke(updateInp4PresetsCallback);
                }
                else
                {
                    string strText = comboInputPreset.Text;
                    comboInputPreset.Items.Clear();

                    for (int index = 1; index <= 128; index++)
                    {
                        comboInputPreset.Items.Add(string.Format("Preset #{0}", index));
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnOutput_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Acts only when a viewport exists and its first control setting is not read-only.
                // The PIP handler uses the second setting.
                if (mViewPort != null && !mViewPort.settings.controls[0].readOnly)
                {
                    if (IsValidInput(mDVS510Data.VidInputSelect))
                    {
                        Rectangle rectWindow = mDVS510Data.GetInput(mDVS510Data.VidInputSelect).Window;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnPipWindow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The PIP window's editability comes from the viewport's second control setting.
                if (mViewPort != null && !mViewPort.settings.controls[1].readOnly)
                {
                    // A PipMode outside the valid input range is ignored, and GetInput may still
                    // return null, so both cases are checked.
                    if ((mDVS510Data != null) && IsValidInput(mDVS510Data.PipMode))
                    {
                        DVS510Input input = mDVS510Data.GetInput(mDVS510Data.PipMode);
                        if (input != null)
                        {
                            Rectangle rectWindow = input.Window;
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
        /// Updates the stored name of one input preset from a device response. The first parsed
        /// field is the 1-based preset number and the second is the name. For example, fields "5"
        /// and "Lobby" store "Lobby" at index 4.
        /// </summary>
        private void UpdateInputPresetName(RespEntry respData)
        {
            try
            {
                string[] parms = CmdUtility.ParseParams(respData, CmdName.InpPresetName, ',');
                // Responses with fewer than two fields are ignored.
                if (parms != null && parms.Length >= 2)
                {
                    int n = -1;
                    bool bSuccess = int.TryParse(parms[0], out n);
                    if (bSuccess && IsValidValue(CmdName.SaveInpPreset, n))
                    {
                        string strInputPresetName = CmdUtility.RemoveCRN(parms[1]);
                        // Empty names and names that IsValidInpPresetName rejects are not stored,
                        // so the previous name is kept.
                        if ((mDVS510Data != null) && (mDVS510Data.InputPresetsArray != null) && !string.IsNullOrEmpty(strInputPresetName) && IsValidInpPresetName(strInputPresetName))
                        {
                            mDVS510Data.InpPresetNamesArray[n - 1] = strInputPresetName;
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
        /// Centers and sizes the selected image to the full output. Position 0 is converted into
        /// the device's coordinate form for both axes, then the size is set to globalResSize.
        /// </summary>
        private void sizeToFullScreenToolStripMenuItemInput_Click(object sender, EventArgs e)
        {
            try
            {
                if (mDVS510Data != null)
                {
                    int nHorWcpCenter = 0; //0 coordinates are center for full size WCP
                    int nLine = DVS510Mgr.ConvertWcpHVCenterToSIS(nHorWcpCenter);//convert to SIS combined coordinates
                    int nVerWcpCenter = 0; //0 coordinates are center for full size WCP
                    int nPixel = DVS510Mgr.ConvertWcpHVCenterToSIS(nVerWcpCenter);//convert to SIS combined coordinates
                    mDVS510Data.SetCmdHorizontalPos(nLine);
                    mDVS510Data.SetCmdVerticalPos(nPixel);

                    // Size is taken straight from globalResSize without conversion, unlike
                    // position.
                    int nHWidth = globalResSize.X;
                    int nVHeight = globalResSize.Y;
                    mDVS510Data.SetCmdHorizontalSize(nHWidth);
                    mDVS510Data.SetCmdVerticalSize(nVHeight);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void sizeToFullScreenToolStripMenuItemPip_Click(object sender, EventArgs e)
        {
            sizeToFullScreenToolStripMenuItemInput_Click(sender, e);//both Input and PIP operate off the currently selected image/picture input
        }

        /// <summary>
        /// Centers the selected image by subtracting half its size from half the output size on
        /// each axis. For example, width 1920 and HorzSize 1280 give 960 - 640 = 320. Integer
        /// division drops odd halves.
        /// </summary>
        private void positionAtCenterScreenToolStripMenuItemInput_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires a valid selected input number, because SelectedInput supplies the sizes
                // used below.
                if ((mDVS510Data != null) && IsValidInput(mDVS510Data.SelectedInputNumber))
                {
                    int nDisplayWcpWcpHorCenter = (globalResSize.X / 2) - (mDVS510Data.SelectedInput.HorzSize / 2);
                    int nLine = DVS510Mgr.ConvertWcpHVCenterToSIS(nDisplayWcpWcpHorCenter);
                    mDVS510Data.SetCmdHorizontalPos(nLine);
                    int nDisplayWcpWcpVerCenter = (globalResSize.Y / 2) - (mDVS510Data.SelectedInput.VertSize / 2);
                    int nPixel = DVS510Mgr.ConvertWcpHVCenterToSIS(nDisplayWcpWcpVerCenter);
                    mDVS510Data.SetCmdVerticalPos(nPixel);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void positionAtCenterScreenToolStripMenuItemPip_Click(object sender, EventArgs e)
        {
            positionAtCenterScreenToolStripMenuItemInput_Click(sender, e);//both Input and PIP operate off the currently selected image/picture input
        }

        public override void ResetAudioInputLevels(object sender, EventArgs e)
        {
            try
            {
                // The reset is sent only for units whose PartNumber starts with this prefix. Other
                // units ignore the request.
                if (PartNumber.StartsWith("60-835"))
                {
                    RaiseOnCtrlCmdEvent(CmdName.ResetAudioInputs, CmdType.Set, null, true, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public override void ResetPictureImagePositionAndSizeControls(object sender, EventArgs e)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.ResetPicImgPosSize, CmdType.Set, null, true, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Over a serial link the user must confirm with OK. The reset is then sent, the code waits
        /// one second, and it reconnects with Reconnect(false). Other connections send the reset
        /// without a prompt or reconnect.
        /// </summary>
        public override void ResetToAbsoluteDefaults(object sender, EventArgs e)
        {
            try
            {
                if (ConnectionType == ConnectionType.Serial)
                {
                    DialogResult dr = MessageBox.Show(DeviceStrings.Rs232AbsoluteReset, "DVS 510", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (dr == DialogResult.OK)
                    {
                        RaiseOnCtrlCmdEvent(CmdName.AbsoluteReset, CmdType.Set, null, true, false);
                        Thread.Sleep(1000);
                        Reconnect(false);
                    }
                }
                else
                {
                    RaiseOnCtrlCmdEvent(CmdName.AbsoluteReset, CmdType.Set, null, true, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public override void ResetToFactoryDefaults(object sender, EventArgs e)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.SystemReset, CmdType.Set, null, true, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Saving Box Files
        /// <summary>
        /// Chooses save or restore from the menu item's text, case-insensitive, with "Save" checked
        /// first. Any other text returns. After the Config dialog returns OK, its choices are
        /// copied into fields read by the worker, the chosen worker thread starts, the control is
        /// disabled, and a wait dialog runs on its own thread.
        /// </summary>
        public override void SaveRestoreConfiguration(object sender, EventArgs e)
        {
            try
            {
                // The direct cast throws if the sender is not a ToolStripMenuItem. The exception
                // is logged and nothing happens.
                ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
                Config config = null;
                SaveRestore optSaveRecall = SaveRestore.None;

                if (toolStripMenuItem.Text.IndexOf("Save", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    optSaveRecall = SaveRestore.DVSSave;
                }
                else if (toolStripMenuItem.Text.IndexOf("Restore", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    optSaveRecall = SaveRestore.DVSRestore;
                }
                else
                {
                    return;
                }
                config = new Config(optSaveRecall, ConnectionType);
                if (config != null && config.ShowDialog() == DialogResult.OK)
                {
                    this.Refresh();

                    // These fields must be set before thread.Start, because SaveConfiguration and
                    // RestoreConfiguration read them instead of taking parameters.
                    mFolderPath = config.PathFolder;
                    mAllSettings = config.AllSettings;
                    mBoxSettings = config.BoxSettings;
                    mDvsFolderPC = config.FolderPC;
                    string msgLabel = string.Empty;
                    Thread thread = null;
                    if (optSaveRecall == SaveRestore.DVSSave)
                    {
                        msgLabel = "Saving Configuration...";
                        thread = new Thread(SaveConfiguration);
                        thread.Name = "Save Configuration";
                    }
                    else if (optSaveRecall == SaveRestore.DVSRestore)
                    {
                        msgLabel = "Restoring Configuration...";
                        thread = new Thread(RestoreConfiguration);
                        thread.Name = "Restore Configuration";
                    }
                    if (thread != null)
                    {
                        thread.Start();
                        WaitData waitData = new WaitData();
                        // A wait time of 0 goes to Globals.ShowWaitDialog. The worker's finally
                        // block sets Globals.processDone when it ends.
                        waitData.waitTime = 0;//Count down timer in seconds
                        waitData.timeIsOut = false;
                        waitData.message = msgLabel;
                        this.Enabled = false;
                        Thread threadWaitDialog = new Thread(Globals.ShowWaitDialog);
                        threadWaitDialog.Start(waitData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs as the save thread's entry point but immediately re-invokes itself on the UI
        /// thread, so the downloads and directory changes below run on the UI thread while the
        /// starting thread waits.
        /// </summary>
        private void SaveConfiguration()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    SaveConfigurationCallback saveConfigurationCallback = new SaveConfigurationCallback(SaveConfiguration);
                    this.Invoke(saveConfigurationCallback);
                }
                else
                {
                    // Box-only mode lists the device's box files and downloads only box.cfg and
                    // ip.cfg into mFolderPath. The first failed download stops the loop.
                    if (mBoxSettings && !mAllSettings)
                    {
                        //list files with dirName = config
                        if (GetFileList("Box"))
                        {
                            //For each file download from the box  
                            if (mDvs510Folder.Count > 0)
                            {
                                // Downloads here are relative to the current directory, so it is
                                // set to the destination folder once before the loop.
                                Directory.SetCurrentDirectory(mFolderPath);//startDirectory
                                foreach (FileFolder item in mDvs510Folder)
                                {
                                    // Any entry other than these two names is skipped.
                                    if (!(item.fileName.Equals("box.cfg", StringComparison.OrdinalIgnoreCase)) &&
                                      !(item.fileName.Equals("ip.cfg", StringComparison.OrdinalIgnoreCase)))
                                        continue;

                                    if (DownloadFile(item.filePath, item.fileName, item.fileSize, item.fileDate, mFolderPath))
                                        continue;
                                    break;
                                }
                            }
                        }
                    }
                    else if (mBoxSettings && mAllSettings || mAllSettings)
                    {
                        // This branch runs whenever mAllSettings is true, whether or not box
                        // settings were also chosen. replaceChoice is reset before this run's
                        // downloads.
                        replaceChoice = ButtonChoice.None;
                        //list file with directory = config 
                        if (GetFileList("All"))
                        {
                            //For each file if folder then download from the box
                            if (mDvs510Folder.Count > 0)
                            {
                                foreach (FileFolder item in mDvs510Folder)
                                {
                                    // The current directory is reset to mFolderPath on each pass,
                                    // because an earlier entry may have moved it into a subfolder.
                                    // Relative paths in IsWithinFolder resolve against it.
                                    Directory.SetCurrentDirectory(mFolderPath);//startDirectory
                                    string baseDirectory = Directory.GetCurrentDirectory();
                                    //if directory create 
                                    if (item.filePath != null)
                                    {
                                        // Device paths use forward slashes, which are turned into
                                        // Windows separators. Any folder that resolves outside the
                                        // destination folder is skipped.
                                        string directoryPath = item.filePath.Replace("/", "\\");
                                        if (!IsWithinFolder(baseDirectory, directoryPath))
                                            continue;
                                        if (!Directory.Exists(directoryPath))//check is exist
                                        {
                                            Directory.CreateDirectory(directoryPath);
                                        }
                                        // Entering the entry's folder makes the later file name
                                        // and download resolve relative to that subfolder.
                                        Directory.SetCurrentDirectory(directoryPath);
                                    }
                                    // The file name is checked after the directory change, so a
                                    // name that climbs above the destination folder is skipped.
                                    if (item.fileName != null && !IsWithinFolder(baseDirectory, item.fileName))
                                        continue;
                                    //download file
                                    if (!DownloadFile(item.filePath, item.fileName, item.fileSize, item.fileDate, mFolderPath))
                                        break;

                                    // Over serial a one-second pause follows each downloaded file.
                                    if (ConnectionType == ConnectionType.Serial)
                                    {
                                        Thread.Sleep(1000);//Need a short delay or we get out of sync between PC and DVS510
                                    }
                                }
                                // Restores the application's startup folder as the current
                                // directory after the loop.
                                Directory.SetCurrentDirectory(Application.StartupPath);//startDirectory
                            }
                        }
                    }
                    // After the downloads, serial links reconnect with Reconnect(true), while
                    // other links only re-enable the control.
                    Thread.Sleep(1000);//DVS510 may need some time to perform all initial queries AFTER restart
                    if (ConnectionType == ConnectionType.Serial)
                    {
                        Reconnect(true);
                    }
                    else
                    {
                        this.Enabled = true;//Don't call Reconect()
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // Runs on success or failure. It signals the wait dialog through
                // Globals.processDone and re-enables the control disabled by
                // SaveRestoreConfiguration.
                Globals.processDone = true;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Both paths are resolved to full form, trailing separators are trimmed, and exactly one
        /// separator is appended before a case-insensitive prefix test. For example, base C:\cfg
        /// accepts C:\cfg and C:\cfg\sub but rejects C:\cfgx, because "C:\cfgx\" does not start
        /// with "C:\cfg\". Relative inputs resolve against the current directory.
        /// </summary>
        private static bool IsWithinFolder(string baseDir, string path)
        {
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string fullBase = Path.GetFullPath(baseDir).TrimEnd(separators) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path).TrimEnd(separators) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
        #endregion Save/Restore

	}
}
