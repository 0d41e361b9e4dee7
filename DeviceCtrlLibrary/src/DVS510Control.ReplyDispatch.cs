/*
 * Turns replies from a DVS 510 device into updates of this control's stored settings and its
 * WinForms views, and sends commands while retrying failed replies. A reply reaches
 * UpdateUserControl, which moves onto the UI thread and switches on the reply's command name to
 * one of the Update methods. Most value handlers follow one pattern: parse the parameters, check
 * them with int.TryParse and IsValidValue, store the value in mDVS510Data, then refresh a list
 * view, grid cell or combo box. RaiseOnCtrlCmdEvent sends a command through OnControlCmdEvent,
 * retries on errors, and on success passes the reply back into UpdateUserControl, so a reply
 * changes the UI before its text is returned. The reset and recall handlers pause the UI thread
 * and then start further queries.
 */
using System;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;

namespace DeviceCtrlLibrary
{
    public partial class DVS510Control : DeviceControl
    {
        /// <summary>
        /// Single entry point for every parsed device reply. It is called directly by
        /// RaiseOnCtrlCmdEvent and may also be called from other threads. Any exception from a
        /// handler is caught and logged here, so one bad reply does not stop later replies from
        /// being handled.
        /// </summary>
        public override void UpdateUserControl(RespEntry respData)
        {
            try
            {
                // Controls must only be touched on the thread that created them. When called from
                // another thread, the method calls itself again through Invoke and waits for that
                // call to finish, so every handler below runs on the UI thread.
                if (this.InvokeRequired)
                {
                    UpdateUserControlCallback uuCallback = new UpdateUserControlCallback(UpdateUserControl);
                    // Invoke is synchronous. The calling thread stays blocked for as long as the
                    // handler runs, including the long Thread.Sleep calls in the reset handlers.
                    this.Invoke(uuCallback, new object[] { respData });
                }
                else
                {

                    // A null reply is ignored, so nothing is dispatched and nothing is logged.
                    if (respData != null)
                    {
                        // Dispatch is by RxCmdName only. Command names listed with just a break
                        // are accepted but change nothing, and a name that isn't listed at all is
                        // ignored in the same way.
                        switch (respData.RxCmdName)
                        {
                            case CmdName.AbsoluteReset:
                                UpdateAbsoluteReset(respData);
                                break;
                            case CmdName.AdminPassword:
                                break;
                            case CmdName.AspectMode:
                                break;
                            case CmdName.AspectRatio:
                                UpdateAspectRatio(respData);
                                break;
                            case CmdName.AudioBitDepth:
                                break;
                            case CmdName.AudioDelay:
                                UpdateAudioDelay(respData);
                                break;
                            case CmdName.AudioFormat:
                                UpdateAudioFormat(respData);
                                break;
                            case CmdName.AudioLimitOnPowerUp:
                                UpdateAudioLimitOnPowerUp(respData);
                                break;
                            case CmdName.AudMute:
                                UpdateAudMute(respData);
                                break;
                            case CmdName.AutoImage:
                                break;
                            case CmdName.AutoMemory:
                                UpdateAutoMemory(respData);
                                break;
                            case CmdName.AutoSwitching:
                                break;
                            case CmdName.Bass:
                                UpdateBass(respData);
                                break;
                            case CmdName.Baudrate:
                                break;
                            case CmdName.BlueScreen:
                                break;
                            case CmdName.Brightness:
                                UpdateBrightness(respData);
                                break;
                            case CmdName.Color:
                                UpdateColor(respData);
                                break;
                            case CmdName.Contrast:
                                UpdateContrast(respData);
                                break;
                            case CmdName.DataInMemory:
                                break;
                            case CmdName.DateTime:
                                break;
                            case CmdName.DaylightSaving:
                                break;
                            case CmdName.Detail:
                                UpdateDetail(respData);
                                break;
                            case CmdName.Dhcp:
                                break;
                            case CmdName.Directory:
                                break;
                            case CmdName.EDIDEmulation:
                                UpdateEdidEmulation(respData);
                                break;
                            case CmdName.EnhancedMode:
                                break;
                            case CmdName.EraseFile:
                                break;
                            case CmdName.ErrorCode:
                                break;
                            case CmdName.EventsRunning:
                                break;
                            case CmdName.ExecuteAndFillAutoImage:
                                break;
                            case CmdName.ExecuteAndFollowAutoImage:
                                break;
                            // Both ExecuteAutoImage and InpAutoImage replies go to the same
                            // handler, UpdateInpAutoImage.
                            case CmdName.ExecuteAutoImage:
                                UpdateInpAutoImage(respData);
                                break;
                            case CmdName.ExeMode:
                                UpdateExeMode(respData);
                                break;
                            case CmdName.FadeMode:
                                break;
                            case CmdName.FilmMode:
                                UpdateFilmMode(respData);
                                break;
                            case CmdName.FirmwareVerWithBuild:
                                break;
                            case CmdName.FirmwareVersion:
                                UpdateFirmwareVersion(respData);
                                break;
                            case CmdName.Freeze:
                                UpdateFreeze(respData);
                                break;
                            case CmdName.FullModelName:
                                break;
                            case CmdName.GatewayAddress:
                                break;
                            case CmdName.HdmiData:
                                UpdateHdmiData(respData);
                                break;
                            case CmdName.HorzPan:
                                break;
                            case CmdName.HorzPosition:
                                UpdateHorzPosition(respData);
                                break;
                            case CmdName.HorzSize:
                                UpdateHorzSize(respData);
                                break;
                            case CmdName.IpAddress:
                                break;
                            case CmdName.IRReceiverEnable:
                                UpdateIRReceiverEnable(respData);
                                break;
                            case CmdName.KernelVersion:
                                break;
                            case CmdName.MacAddress:
                                break;
                            case CmdName.MailServer:
                                break;
                            case CmdName.ModelDescription:
                                break;
                            case CmdName.MtpPrePeaking:
                                break;
                            case CmdName.OffsetGMT:
                                break;
                            case CmdName.OverScan:
                                UpdateOverscan(respData);
                                break;
                            case CmdName.PartNumber:
                                break;
                            case CmdName.PCBBitCount:
                                break;
                            case CmdName.PipAudioFollow:
                                UpdatePipAudioFollow(respData);
                                break;
                            case CmdName.Pip:
                                UpdatePip(respData);
                                break;
                            case CmdName.PipSize:
                                break;
                            case CmdName.PipSwap:
                                UpdatePipSwap(respData);
                                break;
                            case CmdName.PixelInfo:
                                UpdatePixelInfoRequest(respData);
                                break;
                            case CmdName.PowerAmpLimiter:
                                UpdatePowerAmpLimiter(respData);
                                break;
                            case CmdName.PowerSaveMode:
                                UpdatePowerSaveMode(respData);
                                break;
                            case CmdName.Reconfig:
                                UpdateReconfig(respData);
                                break;
                            case CmdName.ResetAudioInputs:
                                UpdateResetAudioInputs(respData);
                                break;
                            case CmdName.ResetIN1508:
                                break;
                            case CmdName.ResetPicImgPosSize:
                                UpdateResetPicImgPosSize(respData);
                                break;
                            case CmdName.ResolRate:
                                UpdateResolutionRate(respData);
                                break;
                            case CmdName.ReadEventBuffer:
                                break;
                            case CmdName.RecallUserPreset:
                                UpdateRecallUserPresets(respData);
                                break;
                            case CmdName.RefreshLock:
                                break;
                            case CmdName.RestoreConfig:
                                break;
                            case CmdName.RgbDelay:
                                UpdateRgbDelay(respData);
                                break;
                            case CmdName.SaveConfig:
                                break;
                            case CmdName.SaveUserPreset:
                                UpdateSaveUserPreset(respData);
                                break;
                            case CmdName.SdiFieldFlip:
                                break;
                            case CmdName.SelectSDI:
                                break;
                            case CmdName.SerialPortFlow:
                                break;
                            case CmdName.SerialPortType:
                                break;
                            case CmdName.StartEvents:
                                break;
                            case CmdName.StopEvents:
                                break;
                            case CmdName.SubnetMask:
                                break;
                            case CmdName.SystemReset:
                                UpdateSystemReset(respData);
                                break;
                            case CmdName.TelnetTimeout:
                                break;
                            case CmdName.Temperature:
                                UpdateInternalTemp(respData);
                                break;
                            case CmdName.Tint:
                                UpdateTint(respData);
                                break;
                            case CmdName.TotalPixel:
                                UpdateTotalPixel(respData);
                                break;
                            case CmdName.Treble:
                                UpdateTreble(respData);
                                break;
                            case CmdName.UnitName:
                                break;
                            case CmdName.UserPassword:
                                break;
                            case CmdName.Verbose:
                                break;
                            case CmdName.VertPan:
                                break;
                            case CmdName.VertPosition:
                                UpdateVertPosition(respData);
                                break;
                            case CmdName.VertSize:
                                UpdateVertSize(respData);
                                break;
                            case CmdName.VidMute:
                                UpdateVidMute(respData);
                                break;
                            case CmdName.Volume:
                                UpdateVolume(respData);
                                break;
                            case CmdName.Zoom:
                                UpdateZoom(respData);
                                break;
                                // Input selection menu commands
                            case CmdName.InpAudGain:
                                UpdateInpAudioGain(respData);
                                break;
                            case CmdName.InpAutoImage:
                                UpdateInpAutoImage(respData);
                                break;
                            case CmdName.InpName:
                                break;
                            case CmdName.InpPreset:
                                break;
                            case CmdName.InpPresetName:
                                UpdateInputPresetName(respData);
                                break;
                            case CmdName.InpRealVidType:
                                break;
                            case CmdName.InputHDCPStatus:
                                break;
                            // InputSelect, InputSelectAudio and InputSelectVideo each have their
                            // own handler, so a combined audio and video selection reply is
                            // handled apart from the single-type ones.
                            case CmdName.InputSelect:
                                UpdateInputAV(respData);
                                break;
                            case CmdName.InputSelectAudio:
                                UpdateInputAudioSelected(respData);
                                break;
                            case CmdName.InputSelectVideo:
                                UpdateInputVideoSelected(respData);
                                break;
                            case CmdName.InpSettingRanges:
                                break;
                            case CmdName.InpVidStandard:
                                UpdateVideoStandard(respData);
                                break;
                            case CmdName.InpVidType:
                                UpdateInpVidType(respData);
                                break;
                            case CmdName.OutputHDCPStatus:
                                break;
                            case CmdName.OutpPolarity:
                                UpdateOutputPolarity(respData);
                                break;
                            case CmdName.OutpSyncFormat:
                                UpdateOutputSyncFormat(respData);
                                break;
                            case CmdName.PipPreset:
                                break;
                            case CmdName.RecallInpPreset:
                                UpdateRecallInputPresets(respData);
                                break;
                            case CmdName.RecallPipPreset:
                                break;
                            case CmdName.SaveInpPreset:
                                UpdateSavedInputPresets(respData);
                                break;
                            case CmdName.SavePipPreset:
                                break;
                            case CmdName.SwitchEffect:
                                UpdateSwitchEffect(respData);
                                break;
                            case CmdName.ViewInputPresets:
                                UpdateViewInputPreset(respData);
                                break;
                            case CmdName.ViewUserPresets:
                                UpdateViewUserPresets(respData);
                                break;
                                // IP Link commands  
                            case CmdName.ActiveLine:
                                UpdateActiveLine(respData);
                                break;
                            case CmdName.ActivePixel:
                                UpdateActivePixel(respData);
                                break;
                            case CmdName.HorzStart:
                                UpdateHorzStart(respData);
                                break;
                            case CmdName.VertStart:
                                UpdateVertStart(respData);
                                break;
                            case CmdName.InfoRequest:
                                UpdateInfoRequest(respData);
                                break;
                            case CmdName.ListFilesInDirectory:
                                UpdateDirectoryList(respData);
                                break;
                            case CmdName.PixelPhase:
                                UpdatePixelPhase(respData);
                                break;
                                // Test commands
                            case CmdName.TestPattern:
                                UpdateTestPattern(respData);
                                break;

                        }
                        // This only clears the local parameter. The caller's RespEntry object is
                        // not changed.
                        respData = null;
                    }
                }              
            }
            catch (Exception ex)
            {
                // The handler is named through reflection, so the log line shows the method where
                // the exception was caught.
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Redraws the viewport for the input that is selected now, using that input's stored video
        /// type. Nothing happens when there is no device data or no selected input.
        /// </summary>
        private void UpdateSelectedViewport()
        {
            if (mDVS510Data != null && mDVS510Data.SelectedInput != null)
            {
                // The number and the video type are read together from the same selected input, so
                // the check in UpdateViewPortOnVideoChanged always matches for this call.
                int nInputNb = mDVS510Data.SelectedInputNumber;
                int nVideoFormat = mDVS510Data.SelectedInput.InpVidType;
                UpdateViewPortOnVideoChanged(nInputNb, nVideoFormat);
            }
        }

        /// <summary>
        /// Called with an input number and its video format code. Replies about inputs other than
        /// the selected one are ignored, because the viewport shows only the selected input.
        /// </summary>
        private void UpdateViewPortOnVideoChanged(int nInput, int nVidFormat)
        {
            if (mDVS510Data != null && mDVS510Data.SelectedInputNumber == nInput)
            {
                // The numeric format code is turned into a display name before it is given to the
                // viewport.
                mViewPort.InputFormat = DVS510VideoFormatInfo.GetName(nVidFormat);
                // The format name is stored even when no output window is selected. The redraw
                // steps run only when one is selected.
                if (SelectedViewportOutputWindow != null)
                {
                    // Order matters: the control is updated with rectControl first, then the
                    // selection call is made, and finally UpdateViewPort redraws that window.
                    mViewPort.ControlUpdate(SelectedViewportOutputWindow, rectControl, false);
                    mViewPort.SelectControl(SelectedViewportOutputWindow, false);
                    UpdateViewPort(SelectedViewportOutputWindow);
                }
            }
        }

        /// <summary>
        /// Sends one command and returns the reply text, or null when the device is not connected,
        /// when retries run out, or when an exception occurs. Like UpdateUserControl, it marshals
        /// itself onto the UI thread through Invoke, so the return value comes back across threads.
        /// </summary>
        private string RaiseOnCtrlCmdEvent(CmdName cmdName, CmdType cmdType, object[] objParams,
            bool bBlockingCmd, bool bSendCmdAsByteBuffer)
        {
            string rxData = null;

            if (this.InvokeRequired)
            {
                RaiseOnCtrlCmdEventCallback rOCCECallback =
                    new RaiseOnCtrlCmdEventCallback(RaiseOnCtrlCmdEvent);
                // Invoke returns object, so the string result has to be cast back here.
                return (string)this.Invoke(rOCCECallback, new object[] {cmdName, cmdType, objParams, bBlockingCmd, 
                    bSendCmdAsByteBuffer});
            }

            try
            {
                // Check if device is connected before raising the control command event.
                if (OnIsDeviceConnectedEvent(this, new EventArgs()) == true)
                {
                    // The caller's flag is replaced here. Every command sent while connected goes
                    // through the retry loop below and waits for its reply.
                    bBlockingCmd = true;
                    CtrlCmdEventArgs ctrlCmdEvArgs = new CtrlCmdEventArgs(cmdName, cmdType, objParams, null,
                        bBlockingCmd);
                    // Byte-buffer sending is set on the event args after construction because the
                    // constructor used here does not take it.
                    ctrlCmdEvArgs.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;
                    // These counters keep their values across loop passes: one for missing
                    // replies, one for error replies to critical commands. The two flags say only
                    // what happened on the current pass.
                    int nCommunicationErrors = 0;
                    bool commErrors = false;
                    bool deviceRespError = false;
                    int nDeviceRespErrors = 0;
                    if (bBlockingCmd == true)
                    {
                        // The loop stops on a good reply, on the third device error, or on the
                        // third missing reply. It makes at most five passes. For example: a
                        // missing reply, then an error reply to a critical command, then a good
                        // reply gives three passes and ends with a usable reply.
                        do
                        {
                            deviceRespError = false;
                            commErrors = false;

                            // The event args are passed by ref. The handler fills in RespEntry,
                            // and the same args object is sent again on each retry.
                            OnControlCmdEvent(ref ctrlCmdEvArgs);
                            if (ctrlCmdEvArgs.RespEntry != null && ctrlCmdEvArgs.RespEntry.RxData != null)
                            {
                                // An error reply counts as a failure only for commands that
                                // DVS510CtrlData.IsCriticalCommand lists. For other commands an
                                // error reply ends the loop like any other reply.
                                if (DVS510CtrlData.IsCriticalCommand(cmdName) &&
                                    DVS510CtrlData.IsErrorResponse(ctrlCmdEvArgs.RespEntry.RxData))
                                {
                                    deviceRespError = true;
                                    nDeviceRespErrors++;
                                }
                            }
                            else
                            {
                                // A missing RespEntry and a RespEntry with null RxData both count
                                // as a communication error.
                                commErrors = true;
                                nCommunicationErrors++;
                            }

                            // The empty branch is a continue: a device error below the limit of
                            // three sends the command again.
                            if (deviceRespError && (nDeviceRespErrors < 3))
                            {
                            }
                            else if ((commErrors == false))
                            {
                                break;
                            }
                            else if (nCommunicationErrors >= 3)
                            {
                                break;
                            }

                        } while (true);
                    }
                    else
                    {
                        OnControlCmdEvent(ref ctrlCmdEvArgs);
                    }

                    // After the loop there are two cases: a reply was received (a good reply or
                    // the third error reply), or the last pass had no reply.
                    if ((bBlockingCmd == true) && (ctrlCmdEvArgs.RespEntry != null) &&
                        (ctrlCmdEvArgs.RespEntry.RxData != null))
                    {
                        // Three device errors can only build up for critical commands, so the
                        // check for a critical command below is always true when this count is
                        // reached.
                        if (nDeviceRespErrors >= 3)
                        {
                            // Globals.processDone is set on every failure path and on the
                            // ResetAudioInputs path below.
                            Globals.processDone = true;
                            if (DVS510CtrlData.IsCriticalCommand(cmdName))
                            {
                                string errMessage = DeviceStrings.CommunicationError;
                                if (deviceRespError && (nDeviceRespErrors >= 3))
                                {
                                    errMessage = DeviceStrings.DeviceResponseError;
                                }
                                // For a critical command, the user is shown an error and the
                                // device is then disconnected through OnDisconnectEvent. The
                                // message box is modal, so the disconnect happens only after the
                                // user closes it.
                                MessageBox.Show(errMessage, Globals.AssemblyTitle);
                                OnDisconnectEvent(this, new EventArgs());
                            }
                        }
                        else
                        {
                            // Only this path fills rxData, so callers get null after any failure.
                            rxData = ctrlCmdEvArgs.RespEntry.RxData;
                            // Update User Control following the response just received from the device.
                            UpdateUserControl(ctrlCmdEvArgs.RespEntry);
                        }
                    }
                    else if (bBlockingCmd == true)
                    {
                        if ((commErrors == true) && (nCommunicationErrors >= 3))
                        {
                            Globals.processDone = true;
                            if (DVS510CtrlData.IsCriticalCommand(cmdName))
                            {
                                string errMessage = DeviceStrings.CommunicationError;
                                // This repeats the outer condition, so it always holds here, and
                                // the text shown in this path is
                                // DeviceStrings.DeviceResponseError.
                                if ((commErrors == true) && (nCommunicationErrors >= 3))
                                {
                                    errMessage = errMessage = DeviceStrings.DeviceResponseError;
                                }
                                MessageBox.Show(errMessage, Globals.AssemblyTitle);
                                OnDisconnectEvent(this, new EventArgs());
                            }
                        }
                    }

                    // This control is disabled by StartWaitDialogThread, and in this file only
                    // this path turns Enabled back on. It does so only if neither error count
                    // reached three. After a failure the control stays disabled.
                    if (cmdName == CmdName.ResetAudioInputs)
                    {
                        Globals.processDone = true;
                        if (nCommunicationErrors < 3
                            && nDeviceRespErrors < 3)
                        {
                            this.Enabled = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return rxData;
        }

        /// <summary>
        /// Disables this control and shows a wait message on its own thread. The data handed to
        /// that thread asks for no timeout and a wait time of zero.
        /// </summary>
        private void StartWaitDialogThread(string strMsg)
        {
            WaitData wd = new WaitData();
            wd.message = strMsg;
            wd.timeIsOut = false;
            wd.waitTime = 0;

            // The control is disabled before the thread starts, so no user input is taken while
            // the wait dialog is coming up.
            this.Enabled = false;

            // A new Thread is a foreground thread by default. Globals.ShowWaitDialog gets the
            // WaitData object as its single argument.
            Thread thrWait = new Thread(new ParameterizedThreadStart(Globals.ShowWaitDialog));
            thrWait.Name = "Wait Dialog Thread";
            thrWait.Start(wd);
        }

        /// <summary>
        /// Handles an aspect ratio reply. The first parameter must be an integer that IsValidValue
        /// accepts for AspectRatio, otherwise nothing changes.
        /// </summary>
        private void UpdateAspectRatio(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.AspectRatio);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int aspectRatio = 0;
                    if (int.TryParse(strArrayParams[0], out aspectRatio) &&
                        IsValidValue(CmdName.AspectRatio, aspectRatio))
                    {
                        // The device value is stored as it is, but the list row is given the value
                        // minus one. For example, a reply value of 2 selects item index 1.
                        mDVS510Data.AspectRatio = aspectRatio;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings,
                            CmdName.AspectRatio, aspectRatio - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same pattern as aspect ratio, shown in the advanced audio list. The stored format is
        /// kept as the device sends it.
        /// </summary>
        private void UpdateAudioFormat(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.AudioFormat);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int audioFormat = 0;
                    if (int.TryParse(strArrayParams[0], out audioFormat) &&
                        IsValidValue(CmdName.AudioFormat, audioFormat) && mDVS510Data != null)
                    {
                        mDVS510Data.AudioFormat = audioFormat;
                        // The format is shifted to a zero-based index: value 1 selects the first
                        // item.
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedAudioSettings,
                            CmdName.AudioFormat, audioFormat - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles the audio limit applied at power-up. Unlike aspect ratio and audio format, the
        /// value is passed to the list view without shifting it.
        /// </summary>
        private void UpdateAudioLimitOnPowerUp(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.AudioLimitOnPowerUp);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int audioLimit = 0;
                    if (int.TryParse(strArrayParams[0], out audioLimit) &&
                        IsValidValue(CmdName.AudioLimitOnPowerUp, audioLimit))
                    {
                        mDVS510Data.AudioLimitOnPowerUp = audioLimit;
                        // The command name is taken from the reply rather than written as a
                        // constant. It is always AudioLimitOnPowerUp here, because that is the
                        // only dispatch path into this method.
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedAudioSettings,
                            respData.RxCmdName, audioLimit);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles the power amplifier limiter reply. The starting value of -1 is replaced by
        /// TryParse and does not matter once parsing succeeds.
        /// </summary>
        private void UpdatePowerAmpLimiter(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.PowerAmpLimiter);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int limiter = -1;
                    if (int.TryParse(strArrayParams[0], out limiter) &&
                        IsValidValue(CmdName.PowerAmpLimiter, limiter) && mDVS510Data != null)
                    {
                        // The limiter value is stored and shown without conversion.
                        mDVS510Data.PowerAmpLimiter = limiter;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedAudioSettings,
                            respData.RxCmdName, limiter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Treble is stored in mDVS510Data in the device's raw integer form. Only the list view
        /// gets the converted double value.
        /// </summary>
        private void UpdateTreble(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.Treble);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int iTreble = -1;
                    if (int.TryParse(strArrayParams[0], out iTreble) &&
                        IsValidValue(CmdName.Treble, iTreble) && mDVS510Data != null)
                    {
                        mDVS510Data.Treble = iTreble;
                        // DVS510Mgr.ConvertSISToTrebleBass changes the raw integer into the
                        // display value. The same function is used for bass, so both tone controls
                        // are scaled the same way.
                        double treble = DVS510Mgr.ConvertSISToTrebleBass(iTreble);
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedAudioSettings, 
                            CmdName.Treble, treble);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Bass follows the treble pattern: the raw integer is stored and the converted double is
        /// shown.
        /// </summary>
        private void UpdateBass(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.Bass);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int iBass = -1;
                    if (int.TryParse(strArrayParams[0], out iBass) &&
                        IsValidValue(CmdName.Bass, iBass) &&
                        mDVS510Data != null && IsValidValue(CmdName.Bass, iBass))
                    {
                        mDVS510Data.Bass = iBass;
                        double bass = DVS510Mgr.ConvertSISToTrebleBass(iBass);
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedAudioSettings, 
                            CmdName.Bass, bass);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles the power save mode reply. The mode is stored and shown without shifting, in the
        /// advanced settings list next to aspect ratio and auto memory.
        /// </summary>
        private void UpdatePowerSaveMode(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.PowerSaveMode);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int powerMode = -1;
                    if (int.TryParse(strArrayParams[0], out powerMode) &&
                        IsValidValue(CmdName.PowerSaveMode, powerMode) && mDVS510Data != null)
                    {
                        mDVS510Data.PowerSaveMode = powerMode;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings,
                            CmdName.PowerSaveMode, powerMode);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles an EDID emulation reply made of an input number and a resolution code, split on
        /// the '*' separator instead of the default split. Both must parse and pass their range
        /// checks before anything changes.
        /// </summary>
        private void UpdateEdidEmulation(RespEntry respData)
        {
            try
            {
                // At least two parameters are needed. A reply carrying only one value is ignored.
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.EDIDEmulation, '*');
                if (strArrayParams != null && strArrayParams.Length >= 2)
                {
                    int nInput = -1;
                    int nResolution = -1;
                    // Both values are parsed before either is checked, and the input is checked
                    // first, so a bad input number skips the resolution check entirely.
                    bool bInput = int.TryParse(strArrayParams[0], out nInput);
                    bool bResol = int.TryParse(strArrayParams[1], out nResolution);
                    if (bInput && IsValidInput(nInput))
                    {
                        if (bResol && IsValidEdidEmulation(nResolution))
                        {
                            if (mDVS510Data != null)
                            {
                                // The resolution is stored on the selected output, not on the
                                // input named in the reply. The input number is used only to find
                                // the grid row to refresh.
                                mDVS510Data.SelectedOutput.EdidResol = nResolution;
                                // Refresh the display
                                EdidEmulation edidEmulation = mDVS510Mgr.GetDicEdidEmulation(DicEdidEmulation, nResolution);
                                if (edidEmulation != null)
                                {
                                    // The combo cell is set by the entry's EdidId, not by the raw
                                    // resolution code.
                                    DVS510Mgr.UpdateEdidEmulationComboCell(mDataGridViewIOConfig, nInput, edidEmulation.EdidId);
                                }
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

        /// <summary>
        /// Range check for EDID resolution codes. It uses the shared IsValidValue table under the
        /// EDIDEmulation command.
        /// </summary>
        private bool IsValidEdidEmulation(int nResolution)
        {
            return IsValidValue(CmdName.EDIDEmulation, nResolution);
        }

        /// <summary>
        /// Stores the firmware version from a reply that has a tag and is marked valid. A reply for
        /// any other command name is ignored.
        /// </summary>
        private void UpdateFirmwareVersion(RespEntry respData)
        {
            try
            {
                if (respData != null && respData.RxCmdName.Equals(CmdName.FirmwareVersion)
                    && respData.RxTag != null && respData.RxValid == true)
                {
                    // The whole reply text is stored after trimming surrounding whitespace. The
                    // tag is not removed.
                    FirmwareVersion = respData.RxData.Trim();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// After the device confirms an input preset recall, this pauses briefly and then asks for
        /// the settings that the recalled preset may have changed.
        /// </summary>
        private void UpdateRecallInputPresets(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.RecallInpPreset) == true)
                {
                    // The reply must contain its own tag. A valid response without the tag starts
                    // no follow-up queries.
                    int iPos = respData.RxData.IndexOf(respData.RxTag);
                    if (iPos >= 0)
                    {
                        // This sleep runs on the UI thread, since UpdateUserControl dispatches
                        // here, so the window does not respond for these 100 ms before the
                        // follow-up queries are sent.
                        Thread.Sleep(100);
                        // Request some queries that depend from an input preset recall.
                        SetQueryInputPresetDependency();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same flow as the input preset recall, but the follow-up queries come from
        /// QueryUserPresetRecallDependency.
        /// </summary>
        private void UpdateRecallUserPresets(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.RecallUserPreset) == true)
                {
                    int iPos = respData.RxData.IndexOf(respData.RxTag);
                    if (iPos >= 0)
                    {
                        // The same 100 ms pause on the UI thread comes before the user preset
                        // dependency queries.
                        Thread.Sleep(100);
                        // Request some queries that depend from a user preset recall.
                        QueryUserPresetRecallDependency();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Builds the device file list from a directory listing reply. Each CRLF-separated line
        /// becomes a FileFolder entry.
        /// </summary>
        private void UpdateDirectoryList(RespEntry respData)
        {
            try
            {
                if ((respData != null) && (respData.RxCmdName == CmdName.ListFilesInDirectory)
                    && (respData.RxData != null) && (respData.RxTag != null) && (respData.RxValid == true))
                {

                    // RemoveEmptyEntries drops blank lines, including one left by a trailing CRLF.
                    // The IsNullOrEmpty check below is a second guard on the same case.
                    string[] splittedFiles = respData.RxData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splittedFiles != null && splittedFiles.Length > 0)
                    {
                        foreach (string filename in splittedFiles)
                        {
                            if (!string.IsNullOrEmpty(filename))
                            {
                                // Lines that DVS510Mgr.GetIPLinkFile cannot turn into a FileFolder
                                // give null and are skipped.
                                FileFolder file = DVS510Mgr.GetIPLinkFile(filename);
                                // Entries are added only while mBuildDirectory is set. A listing
                                // received at any other time is parsed and then thrown away.
                                // Duplicate names are not filtered here.
                                if (file != null && mBuildDirectory)
                                {
                                    mDvs510Folder.Add(file);
                                }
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

        /// <summary>
        /// Handles the confirmation of a system reset, which needs a valid reply that contains its
        /// tag. The order is: disable preset recall, clear local audio levels, wait one second,
        /// then query every setting again.
        /// </summary>
        private void UpdateSystemReset(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.SystemReset)
                    && (respData.RxData.IndexOf(respData.RxTag) >= 0))
                {

                    // Disable the recall user preset option.
                    btnRecallUserPreset.Enabled = false;

                    // The local gains are cleared before the query, so the grid shows zero even if
                    // the later queries fail.
                    ResetAudioInputLevelsForDVSDataAndDGV();

                    // This one-second pause runs on the UI thread before QueryDeviceSettings sends
                    // its queries.
                    Thread.Sleep(1000);

                    QueryDeviceSettings();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles an absolute reset, which is acted on only over an RS232 connection. Over any
        /// other connection the reply is accepted but changes nothing in the local state.
        /// </summary>
        private void UpdateAbsoluteReset(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.AbsoluteReset)
                    && (respData.RxData.IndexOf(respData.RxTag) >= 0)
                    && (ConnectionType == ConnectionType.RS232))
                {
                    // Disable the recall user preset option.
                    btnRecallUserPreset.Enabled = false;

                    // As with the system reset, audio gains are zeroed locally before the long
                    // wait.
                    ResetAudioInputLevelsForDVSDataAndDGV();

                    // Absolute reset lasts about 90 seconds.
                    // Wait 90 seconds to let absolute reset to take effect.
                    Thread.Sleep(90000);

                    // Query the device settings.
                    QueryDeviceSettings();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// After the picture and image position and size reset is confirmed, this requests the
        /// common picture and image settings again so the views show the reset values.
        /// </summary>
        private void UpdateResetPicImgPosSize(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ResetPicImgPosSize)
                    && (respData.RxData.IndexOf(respData.RxTag) >= 0))
                {
                    // True asks QueryCommonSettings for the picture and image group of settings.
                    bool bQueryCommonPicImgSettings = true;

                    // Query the common picture and image settings.
                    QueryCommonSettings(bQueryCommonPicImgSettings);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// After an audio input reset is confirmed, this zeroes the local gains and asks the device
        /// for the common audio settings again.
        /// </summary>
        private void UpdateResetAudioInputs(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ResetAudioInputs)
                    && (respData.RxData.IndexOf(respData.RxTag) >= 0))
                {
                    ResetAudioInputLevelsForDVSDataAndDGV();
                    // Query the common audio settings.
                    QueryCommonAudioSettings();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets every input's audio gain to zero in both the stored data and the IO grid. This
        /// keeps the two in step without waiting for the device's replies.
        /// </summary>
        private void ResetAudioInputLevelsForDVSDataAndDGV()
        {
            try
            {
                // Reset audio inputs levels in DVS510 Data.
                if (mDVS510Data != null)
                {
                    // The input numbers run from 1 to the array length, and the array is indexed
                    // with nInput - 1. So every element gets a gain of 0, for example inputs 1 to
                    // 4 map to indexes 0 to 3.
                    for (int nInput = 1; nInput <= mDVS510Data.DeviceInputArray.Length; nInput++)
                    {
                        mDVS510Data.DeviceInputArray[nInput - 1].InpAudGain = 0;
                    }
                }

                // Reset audio level of the cell in the DGV.
                for (int i = 0; i < mDataGridViewIOConfig.Rows.Count; i++)
                {
                    // Update AudioLevel cell.
                    DataGridViewNumericUpDownCell cell =
                        (DataGridViewNumericUpDownCell)mDataGridViewIOConfig.Rows[i].Cells["ColumnAudioLevel"];
                    if (cell != null)
                    {
                        cell.Value = 0;
                        // RefreshEdit is called for each row, so a cell that is open for editing
                        // also shows the new zero.
                        mDataGridViewIOConfig.RefreshEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles a temperature reply. The text after the tag is taken out, but nothing is stored
        /// or shown from it.
        /// </summary>
        private void UpdateInternalTemp(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Temperature))
                {
                    int iPos = respData.RxData.IndexOf(respData.RxTag);
                    if (iPos >= 0)
                    {
                        // The value starts just after the tag. For example, a tag at position 0
                        // with length 3 gives the text from index 3 on.
                        string strTemp = respData.RxData.Substring(iPos + respData.RxTag.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Marks an input preset slot as filled after the device confirms a save. The preset number
        /// sent by the device starts at 1.
        /// </summary>
        private void UpdateSavedInputPresets(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.SaveInpPreset);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int nPreset = 0;
                    if (int.TryParse(strArrayParams[0], out nPreset) &&
                        IsValidValue(CmdName.SaveInpPreset, nPreset) && mDVS510Data != null)
                    {
                        // The 1-based preset number is changed to an array index: preset 3 sets
                        // element 2 to the EXIST flag. IsValidValue limits the number, but the
                        // array's length is not checked here.
                        mDVS510Data.InputPresetsArray[nPreset - 1] =
                            (byte)DVS510_PRESET_MEM_EXIST_FLAGS.EXIST;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles the list of user preset slots for the selected input. Each byte of the trimmed
        /// reply text is one slot's flag.
        /// </summary>
        private void UpdateViewUserPresets(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ViewUserPresets) &&
                    mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    // The ASCII bytes of the text are used directly as the flag array, one byte
                    // per character.
                    byte[] byteArrayPresets = Encoding.ASCII.GetBytes(respData.RxData.Trim());
                    // The byte array must pass IsValidPresetMemFlags for the user preset count. A
                    // reply that fails this check leaves the stored array and the combo box
                    // unchanged.
                    if (DVS510CtrlData.IsValidPresetMemFlags(byteArrayPresets, (int)DVS510_MEM_PRESET.USER_PRESET_NB))
                    {
                        // The flags are stored on the selected input, so each input has its own
                        // user preset list.
                        mDVS510Data.SelectedInput.UserPresetArray = byteArrayPresets;
                        FillComboInputPreset(comboUserPreset, byteArrayPresets);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same handling as user presets, but the flags are device-wide, apply to input presets,
        /// and are checked against the input preset count.
        /// </summary>
        private void UpdateViewInputPreset(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ViewInputPresets) &&
                    mDVS510Data != null)
                {
                    byte[] byteArrayPresets = Encoding.ASCII.GetBytes(respData.RxData.Trim());
                    if (DVS510CtrlData.IsValidPresetMemFlags(byteArrayPresets, (int)DVS510_MEM_PRESET.INPUT_PRESET_NB))
                    {
                        mDVS510Data.InputPresetsArray = byteArrayPresets;
                        // The combo box is filled from the array that was just stored, which is
                        // the same byte array as the one parsed above.
                        FillComboInputPreset(comboInputPreset, mDVS510Data.InputPresetsArray);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills the combo box again, with one entry for each flag byte. For example, three bytes
        /// give "Preset #1" to "Preset #3". The flag values themselves do not change which entries
        /// appear.
        /// </summary>
        private void FillComboInputPreset(ComboBox comboPreset, byte[] byteArrayPresets)
        {
            try
            {
                if (comboPreset != null)
                {
                    // The old items are cleared first, so repeated replies replace the list
                    // instead of adding to it.
                    comboPreset.Items.Clear();
                    for (int nPreset = 1; nPreset <= byteArrayPresets.Length; nPreset++)
                    {
                        comboPreset.Items.Add(string.Format("Preset #{0}", nPreset));
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Marks a user preset slot as filled after the device confirms a save. The selected video
        /// input must be valid.
        /// </summary>
        private void UpdateSaveUserPreset(RespEntry respData)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respData, CmdName.SaveUserPreset);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int nPreset = 0;
                    if (int.TryParse(strArrayParams[0], out nPreset) &&
                        IsValidValue(CmdName.SaveUserPreset, nPreset) && mDVS510Data != null &&
                        IsValidInput(mDVS510Data.VidInputSelect))
                    {
                        // SetUserPreset gets the 1-based preset number as it is, so any change to
                        // an index happens inside that method.
                        mDVS510Data.SelectedInput.SetUserPreset(nPreset,
                            (byte)DVS510_PRESET_MEM_EXIST_FLAGS.EXIST);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores the executive mode and passes it on as a control response event, so that
        /// listeners that depend on it can update.
        /// </summary>
        private void UpdateExeMode(RespEntry respEntry)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respEntry, CmdName.ExeMode);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int nExecMode;
                    if (Int32.TryParse(strArrayParams[0], out nExecMode) &&
                        IsValidValue(CmdName.ExeMode, nExecMode))
                    {
                        mDVS510Data.ExecutiveMode = nExecMode;
                        // This response is used to interpret whether or not
                        // the user can modify some parameters. It is necessary
                        // to update the graphic representation in ViewPort.cs
                        CtrlRespEventArgs ctrlEvArgs = new CtrlRespEventArgs(CmdName.ExeMode, 
                            new object[] { nExecMode });
                        // The event args are passed by ref, in the same way RaiseOnCtrlCmdEvent
                        // passes its command args.
                        OnControlRespEvent(ref ctrlEvArgs);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles the auto memory status reply. The value is stored and shown in the advanced
        /// settings list without shifting, like power save mode.
        /// </summary>
        private void UpdateAutoMemory(RespEntry respEntry)
        {
            try
            {
                string[] strArrayParams = CmdUtility.ParseParams(respEntry, CmdName.AutoMemory);
                if (strArrayParams != null && strArrayParams.Length >= 1)
                {
                    int autoMemoryStatus = -1;
                    if (int.TryParse(strArrayParams[0], out autoMemoryStatus) &&
                        IsValidValue(CmdName.AutoMemory, autoMemoryStatus))
                    {
                        // A status that does not parse or fails IsValidValue leaves the earlier
                        // stored value in place.
                        mDVS510Data.AutoMemory = autoMemoryStatus;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings,
                            CmdName.AutoMemory, autoMemoryStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

        }

    }
}
