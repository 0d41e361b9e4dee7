/*
 * Turns user actions on the IN1508 control panel into device commands. Each Set method usually
 * checks its value with an IsValid helper, many of which call IsValidValue keyed by command name.
 * It then boxes the value into an object array and hands it, with a CmdName and CmdType.Set, to
 * RaiseOnCtrlCmdEvent. WinForms handlers read check boxes, track bars, combos, radio buttons and
 * context menus and route the values to these setters; some first compare against cached device
 * state in mIN1508Data so unchanged values are not resent. Most methods catch exceptions and log
 * them with LogException instead of letting them reach the event loop. The DeviceControl overrides
 * at the end send reset commands and run configuration save or restore on a worker thread behind a
 * wait dialog.
 */
#region references
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

#endregion

namespace DeviceCtrlLibrary
{
    #region class IN1508Control
    /// <summary>
    /// Device control for the device/model: IN1508
    /// </summary>
    public partial class IN1508Control : DeviceControl
    {
        #region private methods
        /// <summary>
        /// sets the ActiveLine status to be monitored or not
        /// <para>WE</para> controlled by the host for the event behavior
        /// </summary>
        /// <param name="nActiveLine"></param>
        void SetActiveLines(int nActiveLine)
        {
            try
            {
                // No validity check guards this value, so whatever integer the caller supplies
                // goes into the single-element argument array unchanged.
                object[] objectArray = new object[] { nActiveLine };
                // Two explicit false flags follow the argument array. Other calls in this file
                // pass one flag or none, leaving any further parameters to RaiseOnCtrlCmdEvent.
                RaiseOnCtrlCmdEvent(CmdName.ActiveLine, CmdType.Set, objectArray, false, false);
            }
            catch (Exception err)
            {
                // The exception is logged with its message and the name of the running method,
                // found through reflection, and is not rethrown. The UI handler that called this
                // setter therefore carries on as if nothing happened.
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for Mute Video check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void checkMuteVideo_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 on a bool gives 1 for checked and 0 for unchecked, which is the
            // on/off encoding the mute setters accept.
            int onOff = Convert.ToInt32(this.checkMuteVideo.Checked);

            // The check box state is not compared with cached device state, so every click sends a
            // command even if the device already has that value.
            this.SetVideoMute(onOff);
        }

        /// <summary>
        /// Set video mute to on or off
        /// </summary>
        /// <param name="nOnOff">1or 0</param>
        public void SetVideoMute(int nOnOff)
        {
            try
            {
                // A value rejected by IsValidOnOff is dropped silently, with no exception and no
                // log entry, so a bad caller value simply produces no command.
                if (IsValidOnOff(nOnOff))
                {
                    object[] objectArray = new object[] { nOnOff };
                    // Only a single false flag is passed here; the command name and the
                    // one-element array are all the device layer gets for this setting.
                    RaiseOnCtrlCmdEvent(CmdName.VidMute, CmdType.Set, objectArray, false);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for MuteAudio check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void checkMuteAudio_Click(object sender, EventArgs e)
        {
            // Checked maps to 1 and unchecked to 0, mirroring the video mute handler.
            int onOff = Convert.ToInt32(this.checkMuteAudio.Checked);

            this.SetAudioMute(onOff);
        }

        /// <summary>
        /// Set audio mute to on or off
        /// </summary>
        /// <param name="nOnOff">1or 0</param>
        public void SetAudioMute(int nOnOff)
        {
            try
            {
                // The same on/off check as video mute; out-of-range values send nothing.
                if (IsValidOnOff(nOnOff))
                {
                    object[] objectArray = new object[] { nOnOff };
                    RaiseOnCtrlCmdEvent(CmdName.AudMute, CmdType.Set, objectArray, false);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Zoom area with character
        /// </summary>
        /// <param name="cZoom">+ for +V and -H; - for -V and +H</param>
        void SetZoom(char cZoom)
        {
            try
            {
                // The char is boxed as a char, so the Zoom command receives '+' or '-' as a
                // character. The pan setters below pass strings instead.
                object[] objectArray = new object[] { cZoom };
                // No range check is made on the character here; any char is forwarded.
                RaiseOnCtrlCmdEvent(CmdName.Zoom, CmdType.Set, objectArray, false);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check if the zoom area is in the range of values specified in the spcification
        /// </summary>
        /// <param name="nZoom">value</param>
        /// <returns></returns>
        bool IsValidZoom(int nZoom)
        {
            // The allowed range is not held in this method; IsValidValue looks it up by the Zoom
            // command name.
            return (IsValidValue(CmdName.Zoom, nZoom));
        }

        /// <summary>
        /// Set Pan left
        /// </summary>
        void SetPanLeft()
        {
            try
            {
                // Horizontal pan direction travels only in the sign string: "+" here for left, "-"
                // in SetPanRight. Both use the same HorzPan command.
                object[] objectArray = new object[] { "+" };
                RaiseOnCtrlCmdEvent(CmdName.HorzPan, CmdType.Set, objectArray, false);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Pan right
        /// </summary>
        void SetPanRight()
        {
            try
            {
                // "-" on HorzPan moves the picture right, the opposite sign to SetPanLeft.
                object[] objectArray = new object[] { "-" };
                RaiseOnCtrlCmdEvent(CmdName.HorzPan, CmdType.Set, objectArray);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set pan down
        /// </summary>
        void SetPanDown()
        {
            try
            {
                // On VertPan, "+" means down and "-" means up, as in SetPanUp.
                object[] objectArray = new object[] { "+" };
                RaiseOnCtrlCmdEvent(CmdName.VertPan, CmdType.Set, objectArray);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set pan up
        /// </summary>
        void SetPanUp()
        {
            try
            {
                // "-" on VertPan pans up; the sign convention is the reverse of screen Y growing
                // downward.
                object[] objectArray = new object[] { "-" };
                RaiseOnCtrlCmdEvent(CmdName.VertPan, CmdType.Set, objectArray);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnChanged for Volume Track bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void trackVolume_Scroll(object sender, EventArgs e)
        {
            // The label is updated before validation, so it follows the slider even when SetVolume
            // rejects the value and sends nothing.
            lblVolume.Text = trackVolume.Value.ToString();
            // A command is raised on every Scroll event, so a drag can produce many Volume
            // commands, one per tick that passes validation.
            this.SetVolume(trackVolume.Value);
        }

        /// <summary>
        /// Set volume
        /// </summary>
        /// <param name="nVolume">value</param>
        public void SetVolume(int nVolume)
        {
            try
            {
                // Out-of-range volumes are dropped silently by IsValidVolume.
                if (IsValidVolume(nVolume))
                {
                    object[] objectArray = new object[] { nVolume };
                    RaiseOnCtrlCmdEvent(CmdName.Volume, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check the volume value specified in the spec
        /// </summary>
        /// <param name="vol">value</param>
        /// <returns></returns>
        public bool IsValidVolume(int vol)
        {
            // Public so callers outside this class can check a volume before calling SetVolume;
            // the range comes from IsValidValue for the Volume command.
            return IsValidValue(CmdName.Volume, vol);
        }

        /// <summary>
        /// OnClick for ioc Input Radio Buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void radioIocInput_Click(object sender, EventArgs e)
        {
            try
            {
                // The handler relies on sender being a RadioButton. Any other sender throws
                // InvalidCastException, which the catch below logs.
                RadioButton radioButton = (RadioButton)sender;
                // TryParse writes straight into the field iocInpSelected. On a non-numeric label
                // it stores 0, so the field changes even when nothing else happens.
                bool bIsParsed = Int32.TryParse(radioButton.Text, out iocInpSelected);

                if (bIsParsed)
                {
                    // The format combo is refilled only for a parsed, valid input number; the
                    // selection itself sends no command.
                    if (IsValidInput(iocInpSelected))
                        this.FillComboFormat(iocInpSelected);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnSelectionCommitted for IN1508 Input Video Format Combo - Absence of Default Video Type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboVidFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The combo's SelectedIndex is used directly as the format code, so the combo's
                // item order must match the device's numbering. SelectedIndex is -1 when nothing
                // is selected, and IsValidFormat decides whether that passes.
                int nFormat = this.comboVidFormat.SelectedIndex;

                if (IsValidFormat(nFormat))
                {
                    // SetInpVidType repeats the IsValidFormat check, so the value is validated
                    // twice on this path.
                    this.SetInpVidType(nFormat);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set video type for input video (Absence of Default Video Type)
        /// </summary>
        /// <param name="nInpVidType"></param>
        public void SetInpVidType(int nInpVidType)
        {
            try
            {
                // Public entry point, so it validates on its own rather than trusting the caller.
                if (IsValidFormat(nInpVidType))
                {
                    const CmdName cmdname = CmdName.InpVidType;
                    object[] objectArray = new object[] { nInpVidType };
                    RaiseOnCtrlCmdEvent(cmdname, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enable/Disable Film Mode functions depending on the input video type
        /// </summary>
        /// <param name="nInput">SVideo/Composite/RGB/Component/DVI/SDI</param>
        private void EnableDisableFilmMode(int nInput)
        {
            try
            {
                // GetInput is reached only after IsValidInput accepts the index, which keeps the
                // lookup within the inputs the data object holds.
                if (IsValidInput(nInput))
                {
                    // The input's video type comes from the cached device data, not from the UI
                    // combo.
                    switch (this.mIN1508Data.GetInput(nInput).InpVidType)
                    {
                        case 5:
                            break;
                        case 6:
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check if the total pixels and phase pixels are valid
        /// </summary>
        /// <returns></returns>
        bool IsValidTotalAndPhasePixels()
        {
            // Returns false rather than throwing when no device data has been loaded yet.
            return (mIN1508Data != null ? mIN1508Data.IsValidTotalAndPhasePixels() : false);
        }

        /// <summary>
        /// Set Film Mode to on or off
        /// </summary>
        /// <param name="nMode"></param>
        void SetFilmMode(int nMode)
        {
            try
            {
                // Film mode is treated as a plain on/off setting and shares the IsValidOnOff
                // check.
                if (IsValidOnOff(nMode))
                {
                    object[] objectArray = new object[] { nMode };
                    RaiseOnCtrlCmdEvent(CmdName.FilmMode, CmdType.Set, objectArray, false);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Auto Image for all inputs
        /// </summary>
        /// <param name="nAutoImage"></param>
        private void SetAutoImageAllInputs(int nAutoImage)
        {
            try
            {
                // One on/off value applies to every input; there is no per-input argument.
                if (IsValidOnOff(nAutoImage))
                {
                    object[] values = new object[] { nAutoImage };
                    RaiseOnCtrlCmdEvent(CmdName.InpAutoImage, CmdType.Set, values);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Arrow keys move the track bar without mouse capture, so key release is forwarded to the
        /// capture handler. This makes keyboard changes send the gain the same way a finished mouse
        /// drag does.
        /// </summary>
        void trackBarAudioGain_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right)
                || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down))
            {
                // Null is passed for the EventArgs because the capture handler reads only
                // trackBarAudioGain.Value, never e.
                this.trackBarAudioGain_MouseCaptureChanged(sender, null);
            }
        }

        /// <summary>
        /// OnScroll for Gain track bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void trackBarAudioGain_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // Sending on MouseCaptureChanged rather than on every value change means a mouse
                // drag produces one command when the button is released. The label, by contrast,
                // updates live in the ValueChanged handler.
                this.SetAudioGainAndAttenuation(trackBarAudioGain.Value);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Audio gain or attenuation level
        /// </summary>
        /// <param name="nAudioGainOrAtten"></param>
        void SetAudioGainAndAttenuation(int nAudioGainOrAtten)
        {
            try
            {
                // The signed value is range-checked before the sign is split off, so the limits
                // apply to the full gain and attenuation span.
                if (IsValidAudGain(nAudioGainOrAtten))
                {
                    // 'G' marks gain; a negative value switches to 'g' and its magnitude. Example:
                    // -6 becomes (6, 'g'), +4 stays (4, 'G'), and 0 is sent as (0, 'G').
                    char cOption = 'G';
                    if (nAudioGainOrAtten < 0)
                    {
                        cOption = 'g';
                        nAudioGainOrAtten = Math.Abs(nAudioGainOrAtten);
                    }

                    // The order is magnitude first, option character second; the command
                    // formatting downstream depends on this order.
                    object[] objectArray = new object[] { nAudioGainOrAtten, cOption };
                    RaiseOnCtrlCmdEvent(CmdName.InpAudGain, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Onchanged for Gain trackbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void trackBarAudioGain_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the label changes here; the command goes out in MouseCaptureChanged or
                // KeyUp, not on each value change.
                lblAudioLevel.Text = trackBarAudioGain.Value.ToString() + " dB";
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Input Aspect Ratio
        /// </summary>
        /// <param name="nTag">Local or Follow</param>
        private void SetInputAspectRatio(int nTag)
        {
            try
            {
                // The aspect ratio tag uses the same on/off check as the mute setters, so only
                // values that check accepts are sent.
                if (IsValidOnOff(nTag))
                {
                    object[] objectArray = new object[] { nTag };
                    RaiseOnCtrlCmdEvent(CmdName.AspectRatio, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for pip Audio radio buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void radioPipAudioFollow_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag.ToString throws NullReferenceException when a radio button has no Tag; the
                // catch below logs it.
                RadioButton radiobutton = (RadioButton)sender;
                int nPipAudio = -1;
                // The out argument is always assigned, so the -1 set above never survives. A Tag
                // that does not parse becomes 0.
                Int32.TryParse(radiobutton.Tag.ToString(), out nPipAudio);

                // The command is skipped only when device data exists, no valid PIP channel is
                // set, and the cached value already equals the clicked one. With no data loaded,
                // or with a valid PIP channel, it is always sent.
                if ((mIN1508Data != null) && (!IsValidInput(mIN1508Data.PipChannel) && (mIN1508Data.PipAudioFollow == nPipAudio)))
                {
                    return;
                }

                this.SetPipAudioFollow(nPipAudio);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set PIP Audio Follow
        /// </summary>
        /// <param name="nTag">Local or Follow</param>
        void SetPipAudioFollow(int nTag)
        {
            try
            {
                // IsValidPipAudioFollow, not the on/off check, decides which tag values are
                // accepted.
                if (IsValidPipAudioFollow(nTag))
                {
                    object[] objectArray = new object[] { nTag };
                    RaiseOnCtrlCmdEvent(CmdName.PipAudioFollow, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for toggle Audio Source button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonToggleAudioSource_Click(object sender, EventArgs e)
        {
            try
            {
                // The toggle button reuses the PIP audio follow command with the value 2. Whether
                // that is sent depends on IsValidPipAudioFollow accepting 2.
                SetPipAudioFollow(2);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnSelectionCommitted for Output Resolution Combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when nothing is selected, and casting null succeeds, so the
                // null test below is what guards the property reads.
                OutputResolution sel = (OutputResolution)comboResolution.SelectedItem;

                if (sel != null)
                {
                    int nResol = ((OutputResolution)comboResolution.SelectedItem).ResolutionId;

                    if (IsValidResolution(nResol))
                    {
                        // Selecting the resolution the output already has does nothing: no combo
                        // refill and no command. A null data object or a null selected output also
                        // blocks the change.
                        if ((mIN1508Data != null) &&
                            (mIN1508Data.SelectedOutput != null) && (mIN1508Data.SelectedOutput.Resol != nResol))
                        {
                            // The refresh rate combo is rebuilt for the new resolution before the
                            // command is sent, so its list matches what was requested.
                            this.FillRefreshRateCombo(nResol);

                            // On a resolution change, always select the default refresh rate
                            int nRate = -1;
                            // The resolution's own default rate wins when it has one. Otherwise
                            // resolution 12 falls back to rate 1 and any other resolution to rate
                            // 2; for example, resolution 5 with no default sends rate 2.
                            if (sel.DefaultRefreshRate != null)
                            {
                                nRate = sel.DefaultRefreshRate.RefreshRateId;
                            }
                            else
                            {
                                nRate = (nResol == 12 ? 1 : 2); // VGA 60, UVGA 30
                            }

                            // nRate can only be -1 here if the default rate object itself carries
                            // the id -1; both branches above otherwise assign a real rate.
                            if (nRate != -1)
                            {
                                // Resolution and rate always travel together in one ResolRate
                                // command, so changing resolution also resends a rate.
                                this.SetOutputScalerRate(nResol, nRate);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set output resolution and frequency rate
        /// </summary>
        /// <param name="nResolution">VGA/UVGA</param>
        /// <param name="nRefreshRate">60/30</param>
        void SetOutputScalerRate(int nResolution, int nRefreshRate)
        {
            try
            {
                // Both parts must pass. Rate 0, for example, is rejected on firmware older than
                // 2.31 (see IsValidRefreshRate), and then nothing is sent.
                if (IsValidResolution(nResolution) && IsValidRefreshRate(nRefreshRate))
                {
                    // The order is resolution then refresh rate, matching what
                    // comboRefreshRate_SelectionChangeCommitted passes.
                    object[] objectArray = new object[] { nResolution, nRefreshRate };
                    RaiseOnCtrlCmdEvent(CmdName.ResolRate, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set EDID Emulation
        /// </summary>
        /// <param name="nResolution"></param>
        /// <param name="nRefreshRate"></param>
        void SetEDIDEmulation(int nResolution, int nRefreshRate)
        {
            try
            {
                object[] objectArray = null;
                // Resolution 0 skips validation entirely and sends the pair (0, 0) whatever
                // nRefreshRate holds.
                if (nResolution == 0)
                {
                    objectArray = new object[] { 0, 0 }; // disable EDID
                    RaiseOnCtrlCmdEvent(CmdName.EDIDEmulation, CmdType.Set, objectArray);
                }
                else
                {
                    // Any other resolution needs both a valid resolution and a valid refresh rate.
                    // If either fails, no EDID command is raised and no error is logged.
                    if (IsValidResolution(nResolution) && IsValidRefreshRate(nRefreshRate))
                    {
                        objectArray = new object[] { nResolution, nRefreshRate };
                        RaiseOnCtrlCmdEvent(CmdName.EDIDEmulation, CmdType.Set, objectArray);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fill the output Refresh Rates combo with values associated with panel
        /// </summary>
        /// <param name="nResolution"></param>
        void FillRefreshRateCombo(int nResolution)
        {
            try
            {
                // Items and text are cleared first, so a resolution missing from
                // DicOutputResolution leaves the combo empty rather than showing the previous
                // list.
                comboRefreshRate.Items.Clear();
                comboRefreshRate.Text = string.Empty;

                if (DicOutputResolution.ContainsKey(nResolution))
                {
                    // Rates are added as OutputRefreshRate objects, which
                    // comboRefreshRate_SelectionChangeCommitted later casts back to read
                    // RefreshRateId.
                    foreach (OutputRefreshRate rate in DicOutputResolution[nResolution].RefreshRateList)
                    {
                        comboRefreshRate.Items.Add(rate);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnSelectionCommitted for Output Refresh Rate Combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboRefreshRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (comboRefreshRate.SelectedItem != null)
                {
                    // This cast assumes every item came from FillRefreshRateCombo; any other item
                    // type throws and is logged.
                    int nRate = ((OutputRefreshRate)comboRefreshRate.SelectedItem).RefreshRateId;

                    if (IsValidRefreshRate(nRate))
                    {
                        if ((mIN1508Data != null) && (mIN1508Data.SelectedOutput != null))
                        {
                            // The resolution comes from the cached selected output, not from
                            // comboResolution, so the pair sent matches what the device last
                            // reported.
                            SetOutputScalerRate(mIN1508Data.SelectedOutput.Resol, nRate);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check if the refresh rate specified in the specification
        /// </summary>
        /// <param name="nRate"></param>
        /// <returns></returns>
        bool IsValidRefreshRate(int nRate)
        {
            // The lower bound depends on firmware. At 2.31 or later rates 0 to 4 pass, while older
            // firmware accepts only 1 to 4; rate 0 on firmware 2.30, for example, returns false.
            if (mFirmwareVersionAsDouble >= 2.31)
            {
                return (nRate >= 0 && nRate <= 4);
            }
            else
            {
                return (nRate >= 1 && nRate <= 4);
            }
        }

        /// <summary>
        /// OnSelectionCommitted for Output Sync Format Combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboSyncFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (mIN1508Data != null)
                {
                    // With a valid PIP channel the sync format is always sent. Otherwise it is
                    // sent only when the combo index differs from the cached output's SyncFormat,
                    // and not at all when there is no selected output.
                    if (IsValidInput(mIN1508Data.PipChannel))
                    {
                        // SelectedIndex is passed straight through, so -1 with no selection relies
                        // on IsValidSyncFormat to reject it.
                        this.SetOutputSyncFormat(comboSyncFormat.SelectedIndex);
                    }
                    else if ((mIN1508Data.SelectedOutput != null) && (mIN1508Data.SelectedOutput.SyncFormat != this.comboSyncFormat.SelectedIndex))
                    {
                        this.SetOutputSyncFormat(comboSyncFormat.SelectedIndex);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set output Sync Format
        /// </summary>
        /// <param name="nSyncFormat">RGBHV/RGBS/YUV/SOG</param>
        void SetOutputSyncFormat(int nSyncFormat)
        {
            try
            {
                // Invalid indices are dropped without logging.
                if (IsValidSyncFormat(nSyncFormat))
                {
                    object[] objectArray = new object[] { nSyncFormat };
                    RaiseOnCtrlCmdEvent(CmdName.OutpSyncFormat, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check if the Sync Format value specified in the specification
        /// </summary>
        /// <param name="nSynFormat"></param>
        /// <returns></returns>
        bool IsValidSyncFormat(int nSynFormat)
        {
            // The range comes from IsValidValue for the OutpSyncFormat command.
            return (IsValidValue(CmdName.OutpSyncFormat, nSynFormat));
        }

        /// <summary>
        /// OnSelection for SyncPolarity Combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboSyncPolarity_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (mIN1508Data != null)
                {
                    // Same gating as sync format: always send with a valid PIP channel, otherwise
                    // only when the polarity differs from the cached output's Polarity.
                    if (IsValidInput(mIN1508Data.PipChannel))
                    {
                        this.SetOutputSyncPolarity(comboSyncPolarity.SelectedIndex);
                    }
                    else if ((mIN1508Data.SelectedOutput != null) && (mIN1508Data.SelectedOutput.Polarity != this.comboSyncPolarity.SelectedIndex))
                    {
                        this.SetOutputSyncPolarity(comboSyncPolarity.SelectedIndex);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set output Sync Polarity
        /// </summary>
        /// <param name="nSyncPolarity">0 STD / 1 REV</param>
        void SetOutputSyncPolarity(int nSyncPolarity)
        {
            try
            {
                if (IsValidSyncFormat(nSyncPolarity))
                {
                    // The polarity is sent as the raw combo index; the parameter doc gives 0 for
                    // standard and 1 for reverse.
                    object[] objectArray = new object[] { nSyncPolarity };
                    RaiseOnCtrlCmdEvent(CmdName.OutpPolarity, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Osd Duration (11/18)
        /// </summary>
        /// <param name="nDuration"></param>
        void SetOSDDuration(int nDuration)
        {
            try
            {
                // Durations outside the range IsValidValue holds for OsdDuration send nothing.
                if (IsValidOSDDuration(nDuration))
                {
                    object[] objectArray = new object[] { nDuration };
                    RaiseOnCtrlCmdEvent(CmdName.OsdDuration, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// check if the OSD Duration value specified in the specification
        /// </summary>
        /// <param name="nOsdDuration"></param>
        /// <returns></returns>
        bool IsValidOSDDuration(int nOsdDuration)
        {
            // Range lookup is by command name, like the other IsValidValue-based checks.
            return IsValidValue(CmdName.OsdDuration, nOsdDuration);
        }

        /// <summary>
        /// Input Preset recall (1-10) 
        /// </summary>
        /// <param name="nPreset">1-10</param>
        void RecallInputPreset(int nPreset)
        {
            try
            {
                // The 1 to 10 range in the doc comment is not checked here; any integer is
                // forwarded to RecallInpPreset.
                object[] objectArray = new object[] { nPreset };
                RaiseOnCtrlCmdEvent(CmdName.RecallInpPreset, CmdType.Set, objectArray);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Save input preset name (1-10)
        /// </summary>
        /// <param name="nPreset">1-10</param>
        /// <param name="strPresetName"></param>
        void SaveInputPresetName(int nPreset, string strPresetName)
        {
            try
            {
                // Preset number and name go in that order. The name string is forwarded as given,
                // with no length or null check in this method.
                object[] objectArray = new object[] { nPreset, strPresetName };
                RaiseOnCtrlCmdEvent(CmdName.InpPresetName, CmdType.Set, objectArray);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Save input preset (1-10)
        /// </summary>
        /// <param name="nPreset">1-10</param>
        void SaveInputPreset(int nPreset)
        {
            try
            {
                // Like recall, the preset number is not range-checked here.
                object[] objectArray = new object[] { nPreset };
                RaiseOnCtrlCmdEvent(CmdName.SaveInpPreset, CmdType.Set, objectArray);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Advanced Test Pattern with a number
        /// </summary>
        /// <param name="nPattern">0-9/ON/OFF</param>
        void SetTestPattern(int nPattern)
        {
            try
            {
                // Pattern numbers outside the TestPattern range are dropped.
                if (IsValidTestPattern(nPattern))
                {
                    object[] objectArray = new object[] { nPattern };
                    // The trailing false flag is passed here as in the mute and film mode setters.
                    RaiseOnCtrlCmdEvent(CmdName.TestPattern, CmdType.Set, objectArray, false);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check if the pattern value specified in pattern specification
        /// </summary>
        /// <param name="nPattern"></param>
        /// <returns></returns>
        bool IsValidTestPattern(int nPattern)
        {
            return (IsValidValue(CmdName.TestPattern, nPattern));
        }

        /// <summary>
        /// OnChanged for RGB Delay Trackbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void trackRGBDelay_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The track bar counts half steps, so the label shows Value / 2 to one decimal: a
                // value of 7 displays "3.5" and 0 displays "0.0".
                lblRGBDelay.Text = string.Format("{0:F1}", trackRGBDelay.Value / 2.0);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Execute the command on keyboard arrows not GUI update, it is update by ctrlCmdEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void trackRGBDelay_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) ||
                (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right))
            {
                // Null EventArgs is safe because the capture handler reads only
                // trackRGBDelay.Value.
                this.trackRGBDelay_MouseCaptureChanged(sender, null);
            }
        }

        /// <summary>
        /// OnScroll for RGB Delay Trackbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void trackRGBDelay_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // The value is validated here and again inside SetRGBDelay; both use the same
                // RgbDelay range.
                if (IsValidRGBDelay(trackRGBDelay.Value))
                {
                    this.SetRGBDelay(trackRGBDelay.Value);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set RGB Delay
        /// </summary>
        /// <param name="nDelay"></param>
        void SetRGBDelay(int nDelay)
        {
            try
            {
                if (IsValidRGBDelay(nDelay))
                {
                    object[] objectArray = new object[] { nDelay };
                    // The raw track bar integer is sent, not the halved figure in the label; a
                    // label of 3.5 corresponds to 7 on the wire.
                    RaiseOnCtrlCmdEvent(CmdName.RgbDelay, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check if RGB Delay value is in the range specified in the specification
        /// </summary>
        /// <param name="nDelay"></param>
        /// <returns></returns>
        bool IsValidRGBDelay(int nDelay)
        {
            return (IsValidValue(CmdName.RgbDelay, nDelay));
        }

        /// <summary>
        /// OnClick for Advanced tab check boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void checkBoxAdvancedFunctions_Click(object sender, EventArgs e)
        {
            try
            {
                // Casting a null sender yields null without throwing, which is the only case the
                // null test below catches. A non-CheckBox sender throws and is logged.
                CheckBox checkbox = (CheckBox)sender;
                if (checkbox != null)
                {
                    // Every branch except executive mode validates this 0/1 value again before its
                    // setter, which checks it a second time.
                    int onOff = Convert.ToInt32(checkbox.Checked);

                    // Equals on controls compares references here, so the branch is chosen by
                    // which field holds the clicked check box.
                    if (checkbox.Equals(this.checkBlueMode))
                    {
                        if (IsValidOnOff(onOff))
                            this.SetBlueScreen(onOff);
                    }
                    else if (checkbox.Equals(this.checkFadeMode))
                    {
                        if (IsValidOnOff(onOff))
                            this.SetFadeMode(onOff);
                    }
                    else if (checkbox.Equals(this.checkAudioDelay))
                    {
                        if (IsValidOnOff(onOff))
                            this.SetAudioDelay(onOff);
                    }
                    else if (checkbox.Equals(this.checkIRReceiverEnable))
                    {
                        // The IR receiver value is inverted: checked (1) sends 0 and unchecked (0)
                        // sends 1, so the box's meaning is the opposite of the device value.
                        onOff = 1 - onOff;
                        if (IsValidOnOff(onOff))
                            this.SetIRReceiverEnable(onOff);
                    }
                    else if (checkbox.Equals(this.checkDVIAutoDetect))
                    {
                        if (IsValidOnOff(onOff))
                            this.SetDVIAutoDetect(onOff);
                    }
                    else if (checkbox.Equals(this.checkBoxExecuteMode))
                    {
                        // Mode 1 becomes selectable whenever the box is checked; mode 2 also needs
                        // Is2XModeSupported to return true.
                        this.radioButtonExecutiveMode1.Enabled = (onOff == 1);
                        this.radioButtonExecutiveMode2.Enabled = (onOff == 1) && Is2XModeSupported();

                        // The 0/1 check box value itself is passed as the executive mode number.
                        // IsValidExecutiveMode and the cached-mode comparison inside
                        // SetExecutiveMode decide whether it is sent.
                        this.SetExecutiveMode(onOff);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for "Execute mode" radio buttons 1X/2X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnExecutiveMode_Click(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = (RadioButton)sender;

                // -1 remains only when the sender is neither executive mode radio button;
                // IsValidExecutiveMode then decides whether that value is sent.
                int nExecutiveMode = -1;
                // A radio button's Click also fires when it is unchecked through code; the Checked
                // guard limits the command to the button that ends up selected.
                if ((radioButton != null) && (radioButton.Checked))
                {
                    if (radioButton.Equals(this.radioButtonExecutiveMode2))
                    {
                        // When 2X is not supported, clicking the 2X button quietly falls back to
                        // 1X mode instead of doing nothing.
                        nExecutiveMode = (Is2XModeSupported() ? (int)ExecutiveMode.TwoXMode : (int)ExecutiveMode.OneXMode);
                    }
                    else if (radioButton.Equals(this.radioButtonExecutiveMode1))
                    {
                        nExecutiveMode = (int)ExecutiveMode.OneXMode;
                    }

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

        /// <summary>
        /// Sends DVI auto-detect on or off; the on/off value has already been checked once by
        /// checkBoxAdvancedFunctions_Click and is checked again here.
        /// </summary>
        void SetDVIAutoDetect(int nVal)
        {
            try
            {
                if (IsValidOnOff(nVal))
                {
                    object[] objectArray = new object[] { nVal };
                    RaiseOnCtrlCmdEvent(CmdName.DVIAutoDetect, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Receives the value already inverted by checkBoxAdvancedFunctions_Click, so 1 here comes
        /// from an unchecked box.
        /// </summary>
        void SetIRReceiverEnable(int nVal)
        {
            try
            {
                if (IsValidOnOff(nVal))
                {
                    object[] objectArray = new object[] { nVal };
                    RaiseOnCtrlCmdEvent(CmdName.IRReceiverEnable, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the audio delay on/off flag after the shared on/off check.
        /// </summary>
        void SetAudioDelay(int nVal)
        {
            try
            {
                if (IsValidOnOff(nVal))
                {
                    object[] objectArray = new object[] { nVal };
                    RaiseOnCtrlCmdEvent(CmdName.AudioDelay, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends fade mode on or off; invalid values produce no command and no log entry.
        /// </summary>
        void SetFadeMode(int nVal)
        {
            try
            {
                if (IsValidOnOff(nVal))
                {
                    object[] objectArray = new object[] { nVal };
                    RaiseOnCtrlCmdEvent(CmdName.FadeMode, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Executive Mode 1/2
        /// </summary>
        /// <param name="nExecutiveMode"></param>
        void SetExecutiveMode(int nExecutiveMode)
        {
            try
            {
                // Nothing is sent until device data exists, because the comparison below needs the
                // cached ExecutiveMode.
                if (IsValidExecutiveMode(nExecutiveMode) && mIN1508Data != null)
                {
                    // Re-selecting the mode the device already reports is skipped, so repeated
                    // clicks do not resend the same command.
                    if (mIN1508Data.ExecutiveMode != nExecutiveMode)
                    {
                        object[] objectArray = new object[] { nExecutiveMode };
                        RaiseOnCtrlCmdEvent(CmdName.ExeMode, CmdType.Set, objectArray);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Blue screen
        /// </summary>
        /// <param name="nVal"></param>
        void SetBlueScreen(int nVal)
        {
            try
            {
                // Blue screen uses the shared on/off check, like the other advanced toggles.
                if (IsValidOnOff(nVal))
                {
                    object[] objectArray = new object[] { nVal };
                    RaiseOnCtrlCmdEvent(CmdName.BlueScreen, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Update display with track bar change value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void trackVolume_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the label in step with changes that do not come from Scroll, such as
                // setting Value in code.
                lblVolume.Text = trackVolume.Value.ToString();
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #region 2x mode

        /// <summary>
        /// "Output" Mouse Up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOutput_MouseUp(object sender, MouseEventArgs e)
        {
            // Index 0 of the view port controls belongs to the output view; a read-only setting
            // ends the handler before any data is touched.
            if (viewPort.settings.controls[0].readOnly)
                return; // do nothing, it is read only

            // Geometry is read only when device data exists and the selected video input is valid;
            // each GetInput call looks up that same input.
            if ((mIN1508Data != null) && IsValidInput(mIN1508Data.VidInputSelect))
            {
                Rectangle recSize = new Rectangle();
                recSize.X = mIN1508Data.GetInput(mIN1508Data.VidInputSelect).HorzPosition;
                recSize.Y = mIN1508Data.GetInput(mIN1508Data.VidInputSelect).VertPosition;
                recSize.Width = mIN1508Data.GetInput(mIN1508Data.VidInputSelect).HorzSize;
                recSize.Height = mIN1508Data.GetInput(mIN1508Data.VidInputSelect).VertSize;
            }
        }

        /// <summary>
        /// "PIP window" Mouse Up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnPipWindow_MouseUp(object sender, MouseEventArgs e)
        {
            // Index 1 of the view port controls belongs to the PIP window view.
            if (viewPort.settings.controls[1].readOnly)
                return; // do nothing, it is read only

            // Uses the PIP channel, not the main selected input, as the source of the position and
            // size.
            if ((mIN1508Data != null) && IsValidInput(mIN1508Data.PipChannel))
            {
                Rectangle recSize = new Rectangle();
                recSize.X = mIN1508Data.GetInput(mIN1508Data.PipChannel).HorzPosition;
                recSize.Y = mIN1508Data.GetInput(mIN1508Data.PipChannel).VertPosition;
                recSize.Width = mIN1508Data.GetInput(mIN1508Data.PipChannel).HorzSize;
                recSize.Height = mIN1508Data.GetInput(mIN1508Data.PipChannel).VertSize;
            }
        }

        /// <summary>
        /// OnClick for Size to Full Screen Input Context Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void sizeToFullScreenToolStripMenuItemInput_Click(object sender, EventArgs e)
        {
            try
            {
                // Zero is sent for both axes without the IsValidHorizPos or IsValidVertPos checks
                // that the centring handlers use.
                this.SetHorizontalPos(0);
                this.SetVerticalPos(0);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for Position at center screen for Input Context Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void positionAtCenterScreenToolStripMenuItemInput_Click(object sender, EventArgs e)
        {
            try
            {
                // The centre is half the global resolution size on each axis; for X = 1024 and Y =
                // 768, 512 and 384 are sent.
                if (IsValidInput(mIN1508Data.VidInputSelect))
                {
                    int nHorzPos = this.globalResSize.X / 2;
                    // Each axis is checked separately, so one position can be sent while the other
                    // is rejected and left unchanged.
                    if (IsValidHorizPos(nHorzPos))
                    {
                        this.SetHorizontalPos(nHorzPos);
                    }

                    int nVertPos = this.globalResSize.Y / 2;
                    if (IsValidVertPos(nVertPos))
                    {
                        this.SetVerticalPos(nVertPos);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for Size to Full Screen Input Context Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void sizeToFullScreenToolStripMenuItemPip_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the input menu item, this sends zero for both positions without a range
                // check.
                this.SetHorizontalPos(0);
                this.SetVerticalPos(0);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnClick for Position at center screen for Input Context Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void positionAtCenterScreenToolStripMenuItemPip_Click(object sender, EventArgs e)
        {
            try
            {
                // The PIP variant also requires loaded device data and a valid PIP channel before
                // computing the centre.
                if ((mIN1508Data != null) && IsValidInput(mIN1508Data.PipChannel))
                {
                    int nHorzPos = this.globalResSize.X / 2;
                    if (IsValidHorizPos(nHorzPos))
                    {
                        this.SetHorizontalPos(nHorzPos);
                    }

                    int nVertPos = this.globalResSize.Y / 2;
                    if (IsValidVertPos(nVertPos))
                    {
                        this.SetVerticalPos(nVertPos);
                    }
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OnSelectionCommitted for comboPIPSize/Input, associated with resolution changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboPIPSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The size is sent when a valid PIP channel exists or when the combo index differs
                // from the cached PipSize; with no device data nothing is sent.
                if ((mIN1508Data != null) && (IsValidInput(mIN1508Data.PipChannel) || (mIN1508Data.PipSize != comboPIPSize.SelectedIndex)))
                {
                    this.SetPipSize(comboPIPSize.SelectedIndex);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Set Pip Size
        /// </summary>
        /// <param name="nPipSize"></param>
        void SetPipSize(int nPipSize)
        {
            try
            {
                // SelectedIndex is passed through, so -1 with no selection is left to
                // IsValidPipSize.
                if (IsValidPipSize(nPipSize))
                {
                    object[] objectArray = new object[] { nPipSize };
                    RaiseOnCtrlCmdEvent(CmdName.PipSize, CmdType.Set, objectArray);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
        #endregion

        #region protected methods
        /// <summary>
        /// Reset all audio input levels to factory default '0'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ResetAudioInputLevels(object sender, EventArgs e)
        {
            try
            {
                // Only these two part numbers get the audio input reset; on any other part the
                // menu action does nothing.
                if (PartNumber.Equals("60-736-02") || PartNumber.Equals("60-736-04"))
                {
                    // Reset commands carry no arguments, so null is passed in place of an array,
                    // with the flag set to true.
                    RaiseOnCtrlCmdEvent(CmdName.ResetAudioInputs, CmdType.Set, null, true);
                }
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reset all position, size, aspect ratio settings in Picture Image Position Context menu under File menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ResetPictureImagePositionAndSizeControls(object sender, EventArgs e)
        {
            try
            {
                // Sent unconditionally, with no part number check, unlike the audio input reset.
                RaiseOnCtrlCmdEvent(CmdName.ResetPicImgPosSize, CmdType.Set, null, true);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reset IN1508 to factory default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ResetToFactoryDefaults(object sender, EventArgs e)
        {
            try
            {
                // A second true flag is passed here, unlike the other resets.
                RaiseOnCtrlCmdEvent(CmdName.ResetIN1508, CmdType.Set, null, true, true);
            }
            catch (Exception err)
            {
                this.LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Called on Save and Restore configuration menu items onClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void SaveRestoreConfiguration(object sender, EventArgs e)
        {
            try
            {
                // The menu item's Text alone decides whether this is a save or a restore.
                ToolStripMenuItem toolMenuItem = (ToolStripMenuItem)sender;

                Config configForm = null;
                SaveRestore eSaveRestore = SaveRestore.None;
                // The match is a case-insensitive substring, and "Save" is checked first, so text
                // containing both words is treated as a save.
                if (toolMenuItem.Text.IndexOf("Save", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    eSaveRestore = SaveRestore.Save;
                }
                else if (toolMenuItem.Text.IndexOf("Restore", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    eSaveRestore = SaveRestore.Restore;
                }
                else
                {
                    // Text with neither word returns before any dialog is created.
                    return;
                }

                // The configuration dialog is always opened with the serial connection type.
                configForm = new Config(eSaveRestore, ConnectionType.Serial);

                // Only an OK result continues; cancelling leaves the folder path and settings
                // flags unchanged.
                if ((configForm != null) && (configForm.ShowDialog() == DialogResult.OK))
                {
                    // reset the folder path to use for save and restore as is
                    // check the settings for all, basic, ip, flash to determine what to save and restore
                    this.folderPath = configForm.PathFolder;
                    // These fields are set on the UI thread before the worker starts, so
                    // SaveConfiguration or RestoreConfiguration can read them when it runs.
                    this.bAllSettings = configForm.AllSettings;
                    this.bBoxSettings = configForm.BoxSettings; // aka basic settings
                    this.bIPSettings = configForm.IPSettings;
                    this.in1508FolderPC = configForm.FolderPC;

                    string waitMsg = "";
                    Thread thread = null;
                    // The worker method is picked from the enum set above, which the earlier
                    // return limits to Save or Restore.
                    if (eSaveRestore == SaveRestore.Save)
                    {
                        waitMsg = "Saving Configuration";
                        thread = new Thread(this.SaveConfiguration);
                    }
                    else if (eSaveRestore == SaveRestore.Restore)
                    {
                        waitMsg = "Restoring Configuration ...";
                        thread = new Thread(this.RestoreConfiguration);
                    }

                    if (thread != null)
                    {
                        // The worker starts before the wait dialog is shown, so the save or
                        // restore runs while the dialog is on screen. The thread is not joined
                        // here.
                        thread.Start();
                        // A waitTime of 0 with timeIsOut false is passed to Globals.ShowWaitDialog
                        // together with the message chosen above.
                        Globals.ShowWaitDialog(new WaitData() { waitTime = 0, timeIsOut = false, message = waitMsg });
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
    #endregion
}
