/*
 * Turns the DVS304 device state held in mDVS304Data into what the picture controls show, and turns
 * user clicks into device commands. Part number, firmware version and SecurityLevel decide which
 * groups are shown, moved, enabled or read-only. The setters check a value first and then send it
 * through RaiseOnCtrlCmdEvent as a Set command with an object array of values. The event handlers
 * sit in front of those setters. Every method that can throw catches the exception and passes its
 * message, with the method name, to LogException, so a failure in one UI step never reaches the
 * caller.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


using System.Windows.Forms.VisualStyles;

#endregion

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {

        #region Methods

        /// <summary>
        /// Rebuilds the resolution list from DicOutputResolution and adds the values in the
        /// dictionary's enumeration order. It then selects the entry whose key matches the
        /// resolution of output 0. If there is no device data, or that key is not in the
        /// dictionary, the combo box is left with no new selection. An empty DeviceOutputArray
        /// throws here, and that exception is logged.
        /// </summary>
        private void LoadResolutionComboBox()
        {
            try
            {
                // Clearing first stops a second load from adding every resolution twice.
                comboResolution.Items.Clear();

                foreach (KeyValuePair<int, OutputResolution> item in DicOutputResolution)
                {
                    comboResolution.Items.Add(item.Value);
                }
                if (mDVS304Data != null && DicOutputResolution.ContainsKey(mDVS304Data.DeviceOutputArray[0].Resol))
                {
                    comboResolution.SelectedItem = DicOutputResolution[mDVS304Data.DeviceOutputArray[0].Resol];
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Sets visibility from the part number and firmware version. It is not run again by the
        /// state refresh methods, so its layout changes persist until something else moves the
        /// groups. Part numbers that match none of the strings leave the audio and SDI controls as
        /// they are.
        /// </summary>
        private void ShowHideControls()
        {
            try
            {
                //show and hide audio controls
                if (PartNumber.Equals("60-736-01") || PartNumber.Equals("60-1027-01"))
                {
                    // For the "-01" variants, both the audio controls and the SDI field-flip group
                    // are hidden.
                    ShowOrHideAudioControls(false);
                    ShowOrHideSDIControls(false);
                }
                else if (PartNumber.Equals("60-736-03") || PartNumber.Equals("60-1027-03"))
                {
                    // The "-03" variants keep the SDI group and hide audio.
                    ShowOrHideAudioControls(false);
                    ShowOrHideSDIControls(true);
                }
                else if (PartNumber.Equals("60-736-02") || PartNumber.Equals("60-1027-02"))
                {
                    // The "-02" variants hide SDI only, so the audio controls stay as they were.
                    ShowOrHideSDIControls(false);
                }

                // show and hide the EDID controls based on the Part Number
                if (   PartNumber.Length == 9
                    && PartNumber.Substring(0, 6).Equals("60-736")
                   )
                {
                    // A 9-character number that starts with "60-736", such as "60-736-01", hides
                    // the EDID group and moves the PIP audio-follow group to the Y position used
                    // without EDID. The length check keeps Substring(0, 6) in range and keeps a
                    // "60-1027" number from matching here.
                    ShowOrHideEdidEmulationControls(false);
                    AdjustPipAudioFollowGrpLoaction(GRP_PIP_AUDIO_FOLLOW_Y_WITHOUT_EDID);
                }
                else if (   PartNumber.Length == 10
                         && PartNumber.Substring(0, 7).Equals("60-1027"))
                {
                    // A 10-character number such as "60-1027-01" has the prefix "60-1027" in its
                    // first 7 characters. It shows the EDID group and uses the other Y position.
                    ShowOrHideEdidEmulationControls(true);
                    AdjustPipAudioFollowGrpLoaction(GRP_PIP_AUDIO_FOLLOW_Y_WITH_EDID);
                }

                // Hide 1.15 and above controls if firmware version is less than 1.15
                if (   !double.IsNaN(firmwareVersionAsDouble)
                    && firmwareVersionAsDouble < 1.15)
                {
                    // A NaN firmware version skips both checks, so every control stays visible.
                    // With version 1.20, enhanced mode stays visible but refresh lock and auto
                    // memories are hidden by the next block.
                    checkEnhancedMode.Visible = false;
                }
                // Hide 1.25 and above controls if firmware version is less than 1.25
                if (!double.IsNaN(firmwareVersionAsDouble)
                    && firmwareVersionAsDouble < 1.25)
                {
                    checkRefreshLock.Visible = false;
                    checkAutoMemories.Visible = false;
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Moves the group vertically only. It reads the current X first so that a horizontal shift
        /// made elsewhere is kept.
        /// </summary>
        private void AdjustPipAudioFollowGrpLoaction(int grpPipAudioFollowY)
        {
            try
            {
                int previousX = grpPipAudioFollow.Location.X;
                grpPipAudioFollow.Location = new Point(previousX, grpPipAudioFollowY);
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Only the EDID emulation group's visibility changes. Its contents are left as they are.
        /// </summary>
        private void ShowOrHideEdidEmulationControls(bool bShow)
        {
            try
            {
                groupEDIDEmulation.Visible = bShow;
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Admin rights depend only on SecurityLevel being exactly 12. No other level passes this
        /// check.
        /// </summary>
        private bool IsAdmin()
        {
            return SecurityLevel == 12;
        }


        /// <summary>
        /// Applies the security level to every editable control and refreshes the image list values
        /// from the selected input. A call from a non-UI thread re-invokes this method on the
        /// control's thread through Invoke, which waits for it to finish. Nothing happens until
        /// mDVS304Data is set.
        /// </summary>
        private void EnableDisableControls()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    EnableDisableControlsCallback d = new EnableDisableControlsCallback(EnableDisableControls);
                    this.Invoke(d);
                }
                else
                {

                   // Every control below is enabled only at level 12. At any other level they are
                   // all disabled.
                   if (mDVS304Data != null)
                   {
                    grpAutImage.Enabled = IsAdmin();
                    grpOutputConfig.Enabled = IsAdmin();
                    groupBoxInp4Presets.Enabled = IsAdmin();
                    btnAutoImage.Enabled = IsAdmin();
                    lsvImageZoomPan.Enabled = IsAdmin();
                    grpUserPresets.Enabled = IsAdmin();
                    checkBoxExecuteMode.Enabled = IsAdmin();
                    // The executive mode radio buttons also need the execute-mode checkbox ticked.
                    // Mode 2 further needs Is2XModeSupported to return true.
                    radioButtonExecutiveMode1.Enabled = IsAdmin() && checkBoxExecuteMode.Checked;
                    radioButtonExecutiveMode2.Enabled = IsAdmin() && checkBoxExecuteMode.Checked && Is2XModeSupported();
                    checkBlueMode.Enabled = IsAdmin();
                    checkAutoSwitching.Enabled = IsAdmin();
                    checkEnhancedMode.Enabled = IsAdmin();
                    checkRefreshLock.Enabled = IsAdmin();
                    grpOSD.Enabled = IsAdmin();
                    grpRGBDelay.Enabled = IsAdmin();
                    txtInput4Text.Enabled = IsAdmin();
                    lblInput4PresetName.Enabled = IsAdmin();
                    grpPipAudioFollow.Enabled = IsAdmin();
                    checkAutoMemories.Enabled = IsAdmin();
                    grpTestPattern.Enabled = IsAdmin();

                    // Level 11 locks the input settings and grid. Each image item is passed the
                    // value -5000 rather than a reading from the device. Levels other than 11 and
                    // 12 get only the IsAdmin-based settings above.
                    if (SecurityLevel == 11)
                    {
                        lsvInpSettings.Enabled = false;
                        this.UpdateLsvImageItem(CmdName.Color, -5000);
                        this.UpdateLsvImageItem(CmdName.Contrast, -5000);
                        this.UpdateLsvImageItem(CmdName.Tint, -5000);
                        this.UpdateLsvImageItem(CmdName.Brightness, -5000);
                        this.UpdateLsvImageItem(CmdName.Detail, -5000);
                        this.UpdateLsvImageItem(CmdName.HorzPosition, -5000);
                        this.UpdateLsvImageItem(CmdName.VertPosition, -5000);
                        this.UpdateLsvImageItem(CmdName.HorzSize, -5000);
                        this.UpdateLsvImageItem(CmdName.VertSize, -5000);
                        dataGridViewInputConfig.Enabled = false;
                        EnableDisablePicAndPipControls(false);
                        this.UpdateLsvInpSamplingItem(CmdName.AspectRatio, -5000);
                    }
                    else if (SecurityLevel == 12)
                    {
                        dataGridViewInputConfig.Enabled = true;
                        if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                        {
                            // The input settings and image lists are both enabled only when
                            // picture freeze and video mute are 0 and the selected input's video
                            // type is not 7.
                            lsvInpSettings.Enabled = lsvImageControls.Enabled = mDVS304Data.Freeze == 0 && mDVS304Data.VidMute == 0 && mDVS304Data.SelectedInput.InpVidType != 7;
                            ShowHidePanControls(mDVS304Data.SelectedInput.Zoom);//To show and hide Pan Controls

                            // Color and tint show the device value only when IsOkToAskColor or
                            // IsOkToAskTint allows it. Otherwise they get -5000, like the other
                            // items at level 11.
                            if (IsOkToAskColor())
                            {
                                UpdateLsvImageItem(CmdName.Color, mDVS304Data.SelectedInput.Color);
                            }
                            else
                            {
                                UpdateLsvImageItem(CmdName.Color, -5000);
                            }

                            if (IsOkToAskTint())
                            {
                                UpdateLsvImageItem(CmdName.Tint, mDVS304Data.SelectedInput.Tint);
                            }
                            else
                            {
                                UpdateLsvImageItem(CmdName.Tint, -5000);
                            }
                            UpdateLsvImageItem(CmdName.Contrast, mDVS304Data.SelectedInput.Contrast);
                            UpdateLsvImageItem(CmdName.Brightness, mDVS304Data.SelectedInput.Brightness);
                            UpdateLsvImageItem(CmdName.Detail, mDVS304Data.SelectedInput.Detail);
                            UpdateLsvImageItem(CmdName.HorzPosition, mDVS304Data.SelectedInput.HorzPosition);
                            UpdateLsvImageItem(CmdName.VertPosition, mDVS304Data.SelectedInput.VertPosition);
                            UpdateLsvImageItem(CmdName.HorzSize, mDVS304Data.SelectedInput.HorzSize);
                            UpdateLsvImageItem(CmdName.VertSize, mDVS304Data.SelectedInput.VertSize);
                        }
                        // The PIP and picture pass runs after the per-input values are written.
                        // Its freeze/mute and PIP size checks can then disable the lists or
                        // overwrite the position and size items set just above.
                        EnableDisablePicAndPipControls();
                        EnableDisableAspectRatio();

                        if (mDVS304Data != null)
                        {
                            // The input 4 preset box is usable only while input 4 is the video
                            // input and PIP mode is 0.
                            comboInput4Preset.Enabled = (mDVS304Data.VidInputSelect == 4) && (mDVS304Data.PipMode == 0);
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
        /// Sets the PIP buttons and image lists from the current PIP, freeze and mute state. At any
        /// moment only one of btnPipWindow and btnOutput is visible, because one needs PipMode &gt;
        /// 0 and the other PipMode &lt;= 0.
        /// </summary>
        private void EnableDisablePicAndPipControls()
        {
            try
            {
                if (mDVS304Data != null)
                {
                    btnPIPSwap.Enabled = mDVS304Data.PipMode > 0;
                    btnPipWindow.Visible = mDVS304Data.PipMode > 0;
                    btnOutput.Visible = mDVS304Data.PipMode <= 0;

                    // Freeze or video mute at 1 disables the picture controls, through the
                    // overload with false, and all three lists, whatever the security level.
                    if (mDVS304Data.Freeze == 1 || mDVS304Data.VidMute == 1)
                    {
                        EnableDisablePicAndPipControls(false);
                        lsvImageControls.Enabled = false;
                        lsvInpSettings.Enabled = false;
                        lsvImageZoomPan.Enabled = false;
                    }
                    else
                    {
                        if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                        {
                            // Input settings and zoom/pan also need level 12. Image controls
                            // depend only on the video type, so they can be enabled at level 11
                            // here.
                            lsvInpSettings.Enabled = lsvImageZoomPan.Enabled = (SecurityLevel == 12) && (mDVS304Data.SelectedInput.InpVidType != 7);
                            lsvImageControls.Enabled = mDVS304Data.SelectedInput.InpVidType != 7;
                        }

                        if (mDVS304Data.PipMode > 0)
                        {
                            // While PIP is on and PipSize is 5 or 6, the position and size items
                            // are passed -5000 in place of device values.
                            if ((mDVS304Data.PipSize == 5) || (mDVS304Data.PipSize == 6))
                            {
                                UpdateLsvImageItem(CmdName.HorzPosition, -5000);
                                UpdateLsvImageItem(CmdName.VertPosition, -5000);
                                UpdateLsvImageItem(CmdName.HorzSize, -5000);
                                UpdateLsvImageItem(CmdName.VertSize, -5000);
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
        /// The only method here without its own try/catch, so an exception it raises goes to its
        /// caller's handler.
        /// </summary>
        private void ShowOrHideSDIControls(bool bShow)
        {
            grpSdiFieldFlip.Visible = bShow;
        }

        /// <summary>
        /// With bShow false, hides the audio volume, audio select and audio mute controls and
        /// removes the grid's fourth column. The layout is then rebuilt for video-only input
        /// selection. Widths are taken from the stored ORIG constants rather than the current
        /// sizes, so repeated calls give the same layout and do not keep shrinking it.
        /// </summary>
        private void ShowOrHideAudioControls(bool bShow)
        {
            try
            {
                groupBoxVolume.Visible = bShow;
                btnSelectAudio.Visible = bShow;
                checkMuteAudio.Visible = bShow;

                // The column count check keeps Columns[3] from throwing on a grid with fewer than
                // four columns.
                if (!bShow && dataGridViewInputConfig.Columns.Count > 3)
                {
                    // The width is read before the column is hidden. For example, an original grid
                    // width of 600 and a column 3 width of 80 give a new width of 520.
                    int nColumnWidthDecVal = dataGridViewInputConfig.Columns[3].Width;
                    dataGridViewInputConfig.Columns[3].Visible = false;
                    dataGridViewInputConfig.Width = DATA_GRID_VIEW_INPUT_CONFIG_ORIG_WIDTH - nColumnWidthDecVal;// 3rd column width is subtracted to adjust the width of Data grid view.
                    dataGridViewInputConfig.Location = new Point(70, dataGridViewInputConfig.Location.Y);
                    lblAudioLevelNote.Visible = false;
                    lblCurrentAudioInput.Visible = false;
                    // The input configuration group is shortened by the height of the hidden
                    // audio-level note label.
                    grpInputConfiguration.Height = GRP_INPUT_CONFIGURATION_ORIG_HEIGHT - lblAudioLevelNote.Height;
                }

                grpPipAudioFollow.Visible = bShow;

                // Input selection is forced to video only, and the video select button gets the
                // video color, so later input clicks send InputSelectVideo.
                ctrls.selAV = SelAV.Video;
                btnSelectBoth.Visible = false;
                btnSelectVideo.BackColor = Colors.video;
                btnSelectVideo.Location = new Point(12, 43);
                checkMuteVideo.Location = new Point(18, 30);

                // Shift the group boxes to left.
                grpSelectAV.Visible = false;
                grpInputs.Text = "Video Input";

                // Every X position here is the stored original minus the hidden A/V selector's
                // width, plus a small constant (15, 20 or 17). With a selector width of 100 and an
                // original X of 300, a group moves to 215.
                grpIOControl.Width = GRP_IO_CONTROL_ORIG_WIDTH - grpSelectAV.Width + 15;
                grpInputs.Location = new Point(GRP_INPUTS_ORIG_X - grpSelectAV.Width + 15, grpInputs.Location.Y);
                grpPipControls.Location = new Point(GRP_PIP_CTRLS_ORIG_X - grpSelectAV.Width + 15, grpPipControls.Location.Y);
                grpPipInputs.Location = new Point(GRP_PIP_INPUTS_ORIG_X - grpSelectAV.Width + 15, grpPipInputs.Location.Y);
                lblFormat.Location = new Point(LBL_FORMAT_ORIG_X - grpSelectAV.Width + 20, lblFormat.Location.Y);
                lblCtrlInp1Format.Location = new Point(LBL_CTRL_INPUT1_FORMAT_ORIG_X - grpSelectAV.Width + 20, lblCtrlInp1Format.Location.Y);
                lblCtrlInp2Format.Location = new Point(LBL_CTRL_INPUT2_FORMAT_ORIG_X - grpSelectAV.Width + 20, lblCtrlInp2Format.Location.Y);
                lblCtrlInp3Format.Location = new Point(LBL_CTRL_INPUT3_FORMAT_ORIG_X - grpSelectAV.Width + 17, lblCtrlInp3Format.Location.Y);
                lblCtrlInp4Format.Location = new Point(LBL_CTRL_INPUT4_FORMAT_ORIG_X - grpSelectAV.Width + 17, lblCtrlInp4Format.Location.Y);

                // These three groups are placed at fixed X positions and keep their current Y.
                grpImgControls.Location = new Point(590, grpImgControls.Location.Y);
                grpAVMute.Location = new Point(590, grpAVMute.Location.Y);
                grpOSD.Location = new Point(18, grpOSD.Location.Y);
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Centers the output screen horizontally over grpIOControl, just above it, with the output
        /// label stacked on top. For example, a group at (100, 400) with width 500 and a 300x200
        /// screen gives an offset of 100. The screen goes to (200, 200) and the label, if 20 high,
        /// to (200, 180). The view port is then placed on the screen, and a Refresh repaints at the
        /// new positions.
        /// </summary>
        private void RelocateViewPorts()
        {
            try
            {
                Point outputScreenLocation = grpIOControl.Location;
                int nXLocationOffset = (grpIOControl.Width - screenOutput.Width) / 2;
                outputScreenLocation.X += nXLocationOffset;
                outputScreenLocation.Y -= screenOutput.Height;

                screenOutput.Location = outputScreenLocation;
                outputScreenLocation.Y -= lblOutputView.Height;

                lblOutputView.Location = outputScreenLocation;
                viewPort.Location = screenOutput.Location;
                this.Refresh();
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Decides which view port rectangles can be dragged, then selects one. A call from a
        /// non-UI thread is re-sent through Invoke with the same argument. bTabClicked is not read
        /// in this body. Unlike the other refresh methods, this one has no null check on
        /// mDVS304Data, so a null there throws and is logged.
        /// </summary>
        private void SetReadOnlyControls(bool bTabClicked)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    SetReadOnlyCallback d = new SetReadOnlyCallback(SetReadOnlyControls);
                    this.Invoke(d, new object[] { bTabClicked });
                }
                else
                {

                    // Any current selection is dropped first, so the previous rectangle is no
                    // longer selected when the new read-only flags are applied.
                    viewPort.DropSelection();

                    //Set Pip Size as Read Only
                    viewPort.settings.controls[1].readOnly = SecurityLevel == 11 || mDVS304Data.PipMode == 0 || mDVS304Data.PipSize == 5 || mDVS304Data.PipSize == 6
                                                                               || mDVS304Data.Freeze == 1
                                                                               || mDVS304Data.VidMute == 1
                                                                               || mDVS304Data.GetInput(mDVS304Data.VidInputSelect).InpVidType == 7;
                                // Set output Size as Read Only
                    viewPort.settings.controls[0].readOnly = SecurityLevel == 11 || mDVS304Data.PipMode > 0
                                                                               || mDVS304Data.Freeze == 1
                                                                               || mDVS304Data.VidMute == 1
                                                                               || mDVS304Data.DeviceInputArray[mDVS304Data.VidInputSelect - 1].InpVidType == 7;
                    // Select Controls on View Port
                    if (IsValidInput(mDVS304Data.PipMode))
                    {
                        // The PIP window is selected when PipMode is a valid input number, and the
                        // output otherwise. If neither PipMode nor VidInputSelect is a valid
                        // input, nothing is selected and both rectangles are locked.
                        viewPort.SelectControl(btnPipWindow, true);
                    }
                    else if (IsValidInput(mDVS304Data.VidInputSelect))
                    {
                        viewPort.SelectControl(btnOutput, true);
                    }
                    else
                    {
                       
                            viewPort.settings.controls[0].readOnly = true;
                            viewPort.settings.controls[1].readOnly = true;
                      
                      
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends an input select command only for a valid input, and only when it would change the
        /// device. The command depends on ctrls.selAV.
        /// </summary>
        private void SetInput(int input)
        {
            try
            {
                if (IsValidInput(input))
                {
                    CmdName name = CmdName.Unknown;
                    bool bOkToSend = false;

                    //Select the command to be constructed
                    switch (ctrls.selAV)
                    {
                        case SelAV.Both:
                            name = CmdName.InputSelect;
                            // For Both, the command is sent if either the video or the audio input
                            // differs. Selecting input 2 while video is 2 and audio is 3 still
                            // sends InputSelect.
                            bOkToSend = (mDVS304Data != null && (input != mDVS304Data.VidInputSelect || input != mDVS304Data.AudInputSelect));
                            break;

                        case SelAV.Audio:
                            name = CmdName.InputSelectAudio;
                            bOkToSend = (mDVS304Data != null && input != mDVS304Data.AudInputSelect);
                            break;

                        case SelAV.Video:
                            name = CmdName.InputSelectVideo;
                            bOkToSend = (mDVS304Data != null && input != mDVS304Data.VidInputSelect);
                            break;
                    }
                    // name stays Unknown only if selAV matches none of the three cases, and then
                    // nothing is sent.
                    if (!name.Equals(CmdName.Unknown))
                    {
                        if (bOkToSend)
                        {
                            object[] cmdValues = { input };
                            RaiseOnCtrlCmdEvent(name, CmdType.Set, cmdValues,false, false);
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
        /// The input number comes from the radio button's text. A button whose text is not an
        /// integer sends nothing. The cast throws if the sender is not a RadioButton, and that is
        /// logged.
        /// </summary>
        private void buttonInput_Click(object sender, EventArgs e)
        {
            try
            {
                int nParsedInt = 0;
                RadioButton obj = (System.Windows.Forms.RadioButton)sender;
                if (int.TryParse(obj.Text, out nParsedInt))
                {
                    SetInput(nParsedInt);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Clears all three selector highlights before the clicked button is colored, so only one
        /// selector ever shows a color. A sender that matches none of the three leaves all of them
        /// transparent and selAV unchanged.
        /// </summary>
        private void buttonAudioVideo_Click(object sender, EventArgs e)
        {
            try
            {
                btnSelectVideo.BackColor = btnSelectAudio.BackColor = btnSelectBoth.BackColor = Color.Transparent;
                if (sender.Equals(btnSelectAudio))
                {
                    ctrls.selAV = SelAV.Audio;
                    btnSelectAudio.BackColor = Colors.audio;
                }
                else if (sender.Equals(btnSelectVideo))
                {
                    ctrls.selAV = SelAV.Video;
                    btnSelectVideo.BackColor = Colors.video;
                }
                else if (sender.Equals(btnSelectBoth))
                {
                    ctrls.selAV = SelAV.Both;
                    btnSelectBoth.BackColor = Colors.audioAndVideo;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Freeze is sent only when IsValidOnOff accepts the value. No check against the current
        /// freeze state is made before sending.
        /// </summary>
        public void SetFreeze(int nOnOff)
        {
            try
            {
                if (IsValidOnOff(nOnOff))
                {
                    object[] cmdValues = { nOnOff };
                    RaiseOnCtrlCmdEvent(CmdName.Freeze, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Shows the freeze button in the video color while it is checked.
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
        /// Reads the PIP target from the clicked radio button's text. If the device is already in
        /// that PIP mode, the click sends nothing. radioPIPInput0 stands for PIP mode 0, and that
        /// is handled in the second branch.
        /// </summary>
        private void radioPipInput_Click(object sender, EventArgs e)
        {
            try
            {
                int inputToSet = -1;
                RadioButton obj = (System.Windows.Forms.RadioButton)sender;
                if (int.TryParse(obj.Text, out inputToSet) && IsValidInput(inputToSet))
                {
                    if (mDVS304Data.PipMode == inputToSet)
                    {
                        //No need to set the same Pip mode that is already selected.
                        return;
                    }
                }
                else if (obj.Equals(radioPIPInput0))
                {
                    if (mDVS304Data.PipMode == 0)
                    {
                        //No need to set the same Pip mode that is already selected.
                        return;
                    }
                    inputToSet = 0;
                }
                if (inputToSet != -1)
                {
                    // SetPipMode repeats the same-mode and validity checks before sending
                    // anything.
                    SetPipMode(inputToSet);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Sends the PIP command. Unlike the other setters, it passes true as the fourth argument
        /// and reads the returned string.
        /// </summary>
        public void SetPipMode(int input)
        {
            try
            {
                if (mDVS304Data != null && mDVS304Data.PipMode != input && IsValidPipMode(input))
                {
                    object[] cmdValues = { input };
                    string responseString = RaiseOnCtrlCmdEvent(CmdName.Pip, CmdType.Set, cmdValues,true, false);
                    // A response that contains "E17", for an input number that is valid, makes the
                    // method show a warning. The radio buttons are then reset to the PIP mode
                    // stored in mDVS304Data.
                    if (!string.IsNullOrEmpty(responseString) && responseString.Contains("E17") && IsValidInput(input))
                    {
                        MessageBox.Show(string.Format(DeviceStrings.DVSInvalidPipOperation, Environment.NewLine + Environment.NewLine), Globals.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // The clicked button is unchecked and the one for mDVS304Data.PipMode is
                        // checked again. This relies on ctrls.radioBtnsPip being indexed by PIP
                        // mode number.
                        if (ctrls.radioBtnsPip[input].Checked)
                        {
                            ctrls.radioBtnsPip[input].Checked = false;
                            //Revert the check mark to previsouly set value
                            ctrls.radioBtnsPip[mDVS304Data.PipMode].Checked = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        private void EnableDisablePipTabControls(bool bEnable)
        {
        }


        /// <summary>
        /// Colors the input radio buttons from the selected video and audio inputs. Buttons are
        /// found at index input - 1 in ctrls.radioBtnsInput. All four are reset to transparent
        /// first, so no old highlight remains. btnOutput's Tag is set before the validity checks,
        /// so it is updated even for an invalid input.
        /// </summary>
        private void SetInputButtonColor()
        {
            try
            {
                int nControlIndex = 0;
                btnOutput.Tag = "Input " + mDVS304Data.VidInputSelect;
                radioInput1.BackColor = radioInput2.BackColor = radioInput3.BackColor = radioInput4.BackColor = Color.Transparent;
                if (IsValidInput(mDVS304Data.VidInputSelect))
                {
                    nControlIndex = mDVS304Data.VidInputSelect - 1;
                    ctrls.radioBtnsInput[nControlIndex].BackColor = Colors.video;
                }

                // On the "-02" and "-04" part numbers, audio and video are colored separately. For
                // example, with video 2 and audio 3, button 2 is first set to the audio-and-video
                // color. Then button 3 gets the audio color and button 2 goes back to the video
                // color. With both on input 2, button 2 keeps the audio-and-video color.
                if (PartNumber.Equals("60-736-02") || PartNumber.Equals("60-736-04") || PartNumber.Equals("60-1027-02") || PartNumber.Equals("60-1027-04"))
                {
                    if (IsValidInput(mDVS304Data.VidInputSelect))
                    {
                        nControlIndex = mDVS304Data.VidInputSelect - 1;
                        ctrls.radioBtnsInput[nControlIndex].BackColor = Colors.audioAndVideo;
                    }

                    if (mDVS304Data.VidInputSelect != mDVS304Data.AudInputSelect)
                    {
                        if (IsValidInput(mDVS304Data.AudInputSelect))
                        {
                            nControlIndex = mDVS304Data.AudInputSelect - 1;
                            ctrls.radioBtnsInput[nControlIndex].BackColor = Colors.audio;
                        }
                        if (IsValidInput(mDVS304Data.VidInputSelect))
                        {
                            nControlIndex = mDVS304Data.VidInputSelect - 1;
                            ctrls.radioBtnsInput[nControlIndex].BackColor = Colors.video;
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
        /// Puts the message on one line by replacing CRLF pairs with spaces, then passes the
        /// message and method name to OnLogErrorEvent. If that fails, the failure is only written
        /// to the console, so an error while logging never propagates into a caller's catch block.
        /// </summary>
        public void LogException(string ex, string exMethod)
        {
            try
            {
                ex = ex.Replace("\r\n", " ");
                string exceptionMessage = String.Format("Method: {0}, Ex: {1}", exMethod, ex);
                OnLogErrorEvent(ex, exMethod);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// The button only forwards to SetAutoImageSelectedInput, so the same command can also be
        /// sent from outside the control.
        /// </summary>
        private void btnAutoImage_Click(object sender, EventArgs e)
        {
            SetAutoImageSelectedInput();
        }

        /// <summary>
        /// Sends InpAutoImage with the fixed value 2. Nothing is checked first.
        /// </summary>
        public void SetAutoImageSelectedInput()
        {
            try
            {
                object[] cmdValues = { 2 };
                RaiseOnCtrlCmdEvent(CmdName.InpAutoImage, CmdType.Set, cmdValues,false, false);
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// The swap is sent only while PIP is on, that is, while PipMode is not 0.
        /// </summary>
        private void btnPIPSwap_Click(object sender, EventArgs e)
        {
            if (mDVS304Data != null && mDVS304Data.PipMode != 0)
            {
                SetPipSwap();
            }
        }


        /// <summary>
        /// PipSwap is sent with null values, because the command carries no argument.
        /// </summary>
        public void SetPipSwap()
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.PipSwap, CmdType.Set, null,false, false);
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// This and the next three setters each check the value with their own validator, then send
        /// one integer.
        /// </summary>
        public void SetHorizontalPos(int nHorizontalPos)
        {
            try
            {
                if (IsValidHorizPos(nHorizontalPos))
                {
                    object[] cmdValues = { nHorizontalPos };
                    RaiseOnCtrlCmdEvent(CmdName.HorzPosition, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        public void SetVerticalPos(int nVerticalPos)
        {
            try
            {
                if (IsValidVertPos(nVerticalPos))
                {
                    object[] cmdValues = { nVerticalPos };
                    RaiseOnCtrlCmdEvent(CmdName.VertPosition, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        public void SetHorizontalSize(int nHorizontalSize)
        {
            try
            {
                if (IsValidHorizSize(nHorizontalSize))
                {
                    object[] cmdValues = { nHorizontalSize };
                    RaiseOnCtrlCmdEvent(CmdName.HorzSize, CmdType.Set, cmdValues,false, false);

                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        public void SetVerticalSize(int nVerticalSize)
        {
            try
            {
                if (IsValidVertSize(nVerticalSize))
                {
                    object[] cmdValues = { nVerticalSize };
                    RaiseOnCtrlCmdEvent(CmdName.VertSize, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The size is changed by a step rather than an absolute value. The '+' or '-' char is
        /// boxed into the value array, and any other char sends nothing.
        /// </summary>
        internal override void IncrementDecrementVerticalSize(char cValue)
        {
            try
            {
                if (IsValidSizeChar(cValue))
                {
                    object[] cmdValues = { cValue };
                    RaiseOnCtrlCmdEvent(CmdName.VertSize, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private bool IsValidSizeChar(char cValue)
        {
            return cValue == '+' || cValue == '-';
        }


        /// <summary>
        /// The image setters for tint, detail, brightness, contrast and color all use the same
        /// IsValidImageValue range check.
        /// </summary>
        private void SetTint(int nTint)
        {
            try
            {
                if (IsValidImageValue(nTint))
                {
                    object[] cmdValues = { nTint };
                    RaiseOnCtrlCmdEvent(CmdName.Tint, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        private void SetDetail(int nDetail)
        {
            try
            {
                if (IsValidImageValue(nDetail))
                {
                    object[] cmdValues = { nDetail };
                    RaiseOnCtrlCmdEvent(CmdName.Detail, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetBrightness(int nBrightness)
        {
            try
            {
                if (IsValidImageValue(nBrightness))
                {
                    object[] cmdValues = { nBrightness };
                    RaiseOnCtrlCmdEvent(CmdName.Brightness, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        private void SetContrast(int nContrast)
        {
            try
            {
                if (IsValidImageValue(nContrast))
                {
                    object[] cmdValues = { nContrast };
                    RaiseOnCtrlCmdEvent(CmdName.Contrast, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetColor(int nColor)
        {
            try
            {
                if (IsValidImageValue(nColor))
                {
                    object[] cmdValues = { nColor };
                    RaiseOnCtrlCmdEvent(CmdName.Color, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The allowed range comes from the selected input's MinTotalPixel and MaxTotalPixel. With
        /// no device data or no selected input, both bounds stay 0 when passed to
        /// IsValidSamplingVal.
        /// </summary>
        private void SetTotalPixels(int nTotalPixel)
        {
            try
            {
                int nMinValue = 0;
                int nMaxValue = 0;
                if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                {
                    nMinValue = mDVS304Data.SelectedInput.MinTotalPixel;
                    nMaxValue = mDVS304Data.SelectedInput.MaxTotalPixel;
                }
                if (IsValidSamplingVal(nTotalPixel, nMinValue, nMaxValue))
                {
                    object[] cmdValues = { nTotalPixel };
                    RaiseOnCtrlCmdEvent(CmdName.TotalPixel, CmdType.Set, cmdValues,false, false);

                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The start position is checked against the range from 0 to GetMaxHorzStart.
        /// </summary>
        private void SetHorizontalStart(int nHorizontalStart)
        {
            try
            {
                int nMaxValue = GetMaxHorzStart();
                if (IsValidSamplingVal(nHorizontalStart, 0, nMaxValue))
                {
                    object[] cmdValues = { nHorizontalStart };
                    RaiseOnCtrlCmdEvent(CmdName.HorzStart, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same as the horizontal start check, with GetMaxVertStart as the upper bound.
        /// </summary>
        private void SetVerticalStart(int nVerticalStart)
        {
            try
            {
                int nMaxValue = GetMaxVertStart();
                if (IsValidSamplingVal(nVerticalStart, 0, nMaxValue))
                {
                    object[] cmdValues = { nVerticalStart };
                    RaiseOnCtrlCmdEvent(CmdName.VertStart, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Pixel phase uses its own validator and does not depend on the selected input.
        /// </summary>
        private void SetPixelPhase(int nPixelPhase)
        {
            try
            {
                if (IsValidPixelPhase(nPixelPhase))
                {
                    object[] cmdValues = { nPixelPhase };
                    RaiseOnCtrlCmdEvent(CmdName.PixelPhase, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Like total pixels, the limits come from the selected input, with 0 and 0 used when it is
        /// missing.
        /// </summary>
        private void SetActivePixels(int nActivePixel)
        {
            try
            {
                int nMinValue = 0;
                int nMaxValue = 0;
                if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                {
                    nMinValue = mDVS304Data.SelectedInput.MinActivePixel;
                    nMaxValue = mDVS304Data.SelectedInput.MaxActivePixel;
                }
                if (IsValidSamplingVal(nActivePixel, nMinValue, nMaxValue))
                {
                    object[] cmdValues = { nActivePixel };
                    RaiseOnCtrlCmdEvent(CmdName.ActivePixel, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Active lines use the selected input's MinActiveLine and MaxActiveLine in the same way.
        /// </summary>
        private void SetActiveLines(int nActiveLine)
        {
            try
            {
                int nMinValue = 0;
                int nMaxValue = 0;
                if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                {
                    nMinValue = mDVS304Data.SelectedInput.MinActiveLine;
                    nMaxValue = mDVS304Data.SelectedInput.MaxActiveLine;
                }
                if (IsValidSamplingVal(nActiveLine, nMinValue, nMaxValue))
                {
                    object[] cmdValues = { nActiveLine };
                    RaiseOnCtrlCmdEvent(CmdName.ActiveLine, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Convert.ToInt32 maps the checkbox state to 1 when checked and 0 when not. That is the
        /// on/off value SetVideoMute checks.
        /// </summary>
        private void checkMuteVideo_Click(object sender, EventArgs e)
        {
            int nMute = Convert.ToInt32(checkMuteVideo.Checked);
            SetVideoMute(nMute);
        }

        public void SetVideoMute(int nOnOff)
        {
            try
            {
                if (IsValidOnOff(nOnOff))
                {
                    object[] cmdValues = { nOnOff };
                    RaiseOnCtrlCmdEvent(CmdName.VidMute, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Converts the audio mute checkbox to 1 or 0 in the same way.
        /// </summary>
        private void checkMuteAudio_Click(object sender, EventArgs e)
        {
            int nMute = Convert.ToInt32(checkMuteAudio.Checked);
            SetAudioMute(nMute);
        }

        public void SetAudioMute(int nOnOff)
        {
            try
            {
                if (IsValidOnOff(nOnOff))
                {
                    object[] cmdValues = { nOnOff };
                    RaiseOnCtrlCmdEvent(CmdName.AudMute, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Zoom is checked through IsValidZoom, which defers to the shared IsValidValue rule for
        /// CmdName.Zoom.
        /// </summary>
        private void SetZoom(int nZoom)
        {
            try
            {
                if (IsValidZoom(nZoom))
                {
                    object[] cmdValues = { nZoom };
                    RaiseOnCtrlCmdEvent(CmdName.Zoom, CmdType.Set, cmdValues,false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private bool IsValidZoom(int nZoom)
        {
            return IsValidValue(CmdName.Zoom, nZoom);
        }

        #endregion
    }

}
