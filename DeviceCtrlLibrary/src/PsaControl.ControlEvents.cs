/*
 * Turns device replies into on-screen state and turns user actions on the form into device
 * commands. UpdateUserControl routes each RespEntry by its RxCmdName to an Update method. The
 * Update methods in this file read the integer after RxTag in RxData, store it on psaOutput or
 * psaData, set the matching control, and then drop the pending entry from psaCmds through
 * ClearCmd. In the other direction, event handlers read a combo box, check box, radio button or
 * spinner and call the matching Set method, while the preset methods append a CmdEntry to psaCmds
 * and enable the timer. The handlers share psaCmds, psaData, psaOutput, LsvSubItemEventArgs and
 * startTickCount, which the spinner handlers use to slow repeated commands.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public partial class PsaControl : DeviceControl
    {
        #region Application Code

        #region Update Application Controls

        /// <summary>
        /// Accepts only 0 through 3 inclusive, the range used as a combo box index by the scan
        /// filter updates. Out-of-range values are rejected before they reach SelectedIndex, so the
        /// control and psaOutput keep their previous values.
        /// </summary>
        private bool IsValidScanFilter(int scanFilter)
        {
            if ((scanFilter >= 0) && (scanFilter <= 3))
                return true;

            return false;
        }

        /// <summary>
        /// The parse offset depends on the device kind and its firmware. Annotators switch to the
        /// longer offset at firmware 1.02 and other devices at 1.03. With a three-character tag,
        /// newer firmware parses from index 4, skipping one character after the tag, and older
        /// firmware parses from index 3.
        /// </summary>
        private void UpdateScanFlickerFilter(RespEntry flickerFilterResp)
        {
            // int.TryParse writes 0 to intValue when parsing fails, so the -1 only remains if
            // neither TryParse call runs.
            int intValue = -1;

            try
            {
                if (IsValidResponse(flickerFilterResp))
                {
                    string strRxData = flickerFilterResp.RxData;
                    double firmwareVersion = this.FirmwareVersion;

                    if (IsAnnotator())
                    {
                        if (firmwareVersion >= 1.02)
                            int.TryParse(strRxData.Substring(flickerFilterResp.RxTag.Length + 1), out intValue);
                        else
                            int.TryParse(strRxData.Substring(flickerFilterResp.RxTag.Length), out intValue);
                    }
                    else
                    {
                        if (firmwareVersion >= 1.03)
                            int.TryParse(strRxData.Substring(flickerFilterResp.RxTag.Length + 1), out intValue);
                        else
                            int.TryParse(strRxData.Substring(flickerFilterResp.RxTag.Length), out intValue);
                    }

                    // Without psaOutput nothing is stored and the combo box is left unchanged, but
                    // the pending command is still cleared below.
                    if (psaOutput != null)
                    {
                        if (IsValidScanFilter(intValue))
                        {
                            psaOutput.ScanFlickerFilter = intValue;
                            cmbScFlicker.SelectedIndex = intValue;
                        }
                    }
                }

                // This runs whether or not the response was valid, so the queued ScanFlickerFilter
                // command is dropped in either case.
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.ScanFlickerFilter);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Substring throws when RxData is shorter than the start index. Because ClearCmd
                // sits inside the try, such a reply leaves the ScanFlickerFilter command in
                // psaCmds.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Uses the same firmware thresholds as the flicker filter, but each offset is one lower.
        /// With a three-character tag, newer firmware parses from index 3 and older firmware from
        /// index 2, the last tag character.
        /// </summary>
        private void UpdateScanHFilter(RespEntry detailResp)
        {
            int intValue = -1;

            try
            {
                if (IsValidResponse(detailResp))
                {
                    string strRxData = detailResp.RxData;
                    double firmwareVersion = this.FirmwareVersion;

                    if (IsAnnotator())
                    {
                        if (firmwareVersion >= 1.02)
                            int.TryParse(strRxData.Substring(detailResp.RxTag.Length), out intValue);
                        else
                            int.TryParse(strRxData.Substring(detailResp.RxTag.Length - 1), out intValue);
                    }
                    else
                    {
                        if (firmwareVersion >= 1.03)
                            int.TryParse(strRxData.Substring(detailResp.RxTag.Length), out intValue);
                        else
                            int.TryParse(strRxData.Substring(detailResp.RxTag.Length - 1), out intValue);
                    }

                    // Both psaOutput.ScanHorzFilter and the combo box are set only when the value
                    // passes IsValidScanFilter.
                    if (psaOutput != null)
                    {
                        if (IsValidScanFilter(intValue))
                        {
                            psaOutput.ScanHorzFilter = intValue;
                            cmbScHorizontal.SelectedIndex = intValue;
                        }
                    }
                }

                // Clears the pending ScanHFilter command even when IsValidResponse rejected the
                // reply, as long as the queue is not empty.
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.ScanHFilter);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Has no firmware branch: the value always starts right after the tag.
        /// </summary>
        private void UpdateScanEncoderFilter(RespEntry encoderFilterResp)
        {
            int intValue = -1;

            try
            {
                if (IsValidResponse(encoderFilterResp))
                {
                    string strRxData = encoderFilterResp.RxData;
                    // A reply with nothing after the tag parses to 0, which IsValidScanFilter
                    // accepts.
                    int.TryParse(strRxData.Substring(encoderFilterResp.RxTag.Length), out intValue);

                    if (psaOutput != null)
                    {
                        if (IsValidScanFilter(intValue))
                        {
                            psaOutput.ScanEncoderFilter = intValue;
                            cmbScEncoder.SelectedIndex = intValue;
                        }
                    }
                }

                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.ScanEncoderFilter);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// This method has no try/catch, so an ArgumentOutOfRangeException from Substring on a
        /// short reply reaches the caller, and ClearCmd is skipped.
        /// </summary>
        private void UpdateScanOutpStandard(RespEntry outpStandardResp)
        {
            int intValue = -1;

            if (IsValidResponse(outpStandardResp))
            {
                string strRxData = outpStandardResp.RxData;
                int.TryParse(strRxData.Substring(outpStandardResp.RxTag.Length), out intValue);

                if (psaOutput != null)
                {
                    // The parsed value is stored without a range check. Only 0, which checks the
                    // NTSC button, and 1, which checks the PAL button, change the radio buttons;
                    // any other value leaves them as they were.
                    psaOutput.ScanVidStandard = intValue;

                    if (intValue == 0)
                        radBtnNtscStandard.Checked = true;
                    else if (intValue == 1)
                        radBtnPalStandard.Checked = true;
                }
            }

            if (psaCmds.Count > 0)
                ClearCmd(CmdName.ScanOutpStandard);
        }

        /// <summary>
        /// Accepts 0 through 2 inclusive, used as the index range for cmbScanOutpFormat.
        /// </summary>
        private bool IsValidScanOutpFormat(int oFormat)
        {
            if ((oFormat >= 0) && (oFormat <= 2))
                return true;

            return false;
        }

        private void UpdateScanOutpFormat(RespEntry outpFormatResp)
        {
            int intValue = -1;

            try
            {
                if (IsValidResponse(outpFormatResp))
                {
                    string strRxData = outpFormatResp.RxData;
                    int.TryParse(strRxData.Substring(outpFormatResp.RxTag.Length), out intValue);

                    if (psaOutput != null)
                    {
                        // ScanVidFormat takes the parsed value before validation, so psaOutput can
                        // hold a value that the combo box refuses to show.
                        psaOutput.ScanVidFormat = intValue;

                        if (IsValidScanOutpFormat(intValue))
                            cmbScanOutpFormat.SelectedIndex = intValue;
                    }
                }

                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.ScanOutpFormat);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// On a valid reply, waits and then re-reads mute, freeze and input information. On an
        /// invalid one, the reply goes to HandleInvalidResp and the queued PipSwap entry is not
        /// cleared here.
        /// </summary>
        private void UpdatePipSwap(RespEntry pipSwapResp)
        {
            try
            {
                if (IsValidResponse(pipSwapResp))
                {
                    if (psaData != null)
                    {
                        // Blocks whichever thread delivers this response for three seconds before
                        // the follow-up queries are issued.
                        Thread.Sleep(3000);
                        // The three Get and Query calls run in this order after the swap;
                        // UpdateReconfig issues the same sequence.
                        GetVidMute();
                        GetFreeze();
                        QueryInfoRequest();
                    }

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.PipSwap);
                }
                else
                    HandleInvalidResp(pipSwapResp, false);
            }
            catch (ArgumentNullException ex)
            {
                // Only ArgumentNullException is caught here; other exceptions propagate to
                // UpdateUserControl's caller.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Checks for the literal text "Reconfig" in RxData instead of calling IsValidResponse, and
        /// never calls ClearCmd, so a Reconfig entry is not removed from psaCmds here.
        /// </summary>
        private void UpdateReconfig(RespEntry reconfigResp)
        {
            if ((reconfigResp.RxData.Contains("Reconfig")) && (psaData != null))
            {
                GetVidMute();
                GetFreeze();
                QueryInfoRequest();
            }
        }

        /// <summary>
        /// Mode 0 enables every listed control. Mode 1 keeps the first tab, the input group and
        /// freeze enabled and disables the rest. Mode 2 disables all three tabs and leaves the
        /// group boxes and buttons as they were. Any other value changes nothing. tabControlMain
        /// must contain at least three pages.
        /// </summary>
        private void ShowPsaExeGui(int exeMode)
        {
            if (exeMode == 0)
            {
                tabControlMain.TabPages[0].Enabled = true;
                tabControlMain.TabPages[1].Enabled = true;
                tabControlMain.TabPages[2].Enabled = true;
                groupBoxInputs.Enabled = true;
                groupBoxPicture.Enabled = true;
                groupBoxInpPresets.Enabled = true;
                groupBoxUserPresets.Enabled = true;
                chbFreeze.Enabled = true;
                chbVidMute.Enabled = true;
                btnAutoImage.Enabled = true;
            }
            else if (exeMode == 1)
            {
                tabControlMain.TabPages[0].Enabled = true;
                tabControlMain.TabPages[1].Enabled = false;
                tabControlMain.TabPages[2].Enabled = false;
                groupBoxInputs.Enabled = true;
                groupBoxPicture.Enabled = false;
                groupBoxInpPresets.Enabled = false;
                groupBoxUserPresets.Enabled = false;
                chbFreeze.Enabled = true;
                chbVidMute.Enabled = false;
                btnAutoImage.Enabled = false;
            }
            else if (exeMode == 2)
            {
                tabControlMain.TabPages[0].Enabled = false;
                tabControlMain.TabPages[1].Enabled = false;
                tabControlMain.TabPages[2].Enabled = false;
            }
        }

        /// <summary>
        /// Unlike the other updates, this one only requires RxData to be non-null before parsing.
        /// It then stores the value and raises the event only when RxValid is set.
        /// </summary>
        private void UpdateExeMode(RespEntry exeModeResp)
        {
            int intValue = -1;

            try
            {
                if (exeModeResp.RxData != null)
                {
                    string strRxData = exeModeResp.RxData;
                    int.TryParse(strRxData.Substring(exeModeResp.RxTag.Length), out intValue);
                    if (exeModeResp.RxValid)
                    {
                        // Writing to psaData here is inside the try, so a failure at this point
                        // goes to the general catch below.
                        psaData.ExecutiveMode = intValue;

                        // The parsed mode is passed to listeners as the single element of args;
                        // listeners receive the event arguments by ref through OnControlRespEvent.
                        object[] args = { intValue };
                        CtrlRespEventArgs e = new CtrlRespEventArgs(CmdName.ExeMode, args);
                        OnControlRespEvent(ref e);
                    }
                }

                // Clears the pending ExeMode command even when RxValid is false, since this check
                // sits outside the RxValid branch.
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.ExeMode);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
            catch (Exception ex)
            {
                // Any exception other than ArgumentOutOfRangeException is passed to LogException
                // together with this method's name, which MethodBase reports at run time.
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Update GUI based on control response data.
        /// </summary>
        public override void UpdateUserControl(RespEntry respData)
        {
            // A null respData is ignored. A RxCmdName with no case below falls through the switch
            // with no action and no error.
            if (respData != null)
            {
                switch (respData.RxCmdName)
                {
                    // SaveConfig is recognised but causes no GUI change.
                    case CmdName.SaveConfig:
                        break;
                    case CmdName.ExeMode:
                        UpdateExeMode(respData);
                        break;
                    ////////////////////////////////////////////////////////
                    // 3.0 Input Controls
                    ////////////////////////////////////////////////////////
                    case CmdName.InputSelect: // Input Select
						UpdateInpSelect(respData);
						break;

					// Update Information Request
                    case CmdName.InfoRequest:
						UpdateInfoRequest(respData);
						break;

                    case CmdName.InpVidType: // Input Video Type
					// Both the reported and the real input video type update the same controls.
					case CmdName.InpRealVidType:
						UpdateInpVidType(respData);
						break;

					case CmdName.ResolRate:
						UpdateResolRate(respData);
						break;

					case CmdName.EDIDEmulation:
						UpdateEdidResolRate(respData);
						break;

					case CmdName.OutpPolarity:
						UpdateOutpPolarity(respData);
						break;

					case CmdName.OutpSyncFormat:
						UpdateOutpSyncFormat(respData);
						break;

					case CmdName.TestPattern:
						UpdateTestPattern(respData);
						break;

                    case CmdName.RgbDelay:
			            UpdateRgbDelay(respData);
			            break;

					////////////////////////////////////////////////////////
					// 4.0 Signal Processing Controls
					////////////////////////////////////////////////////////
					case CmdName.AutoMemory:
						UpdateAutoMemory(respData);
						break;

					case CmdName.FilmMode:
						UpdateFilmMode(respData);
						break;

					case CmdName.SwitchEffect:
						UpdateSwitchEffect(respData);
						break;

					case CmdName.MtpPrePeaking:
						UpdateMtpPrePeaking(respData);
						break;

					////////////////////////////////////////////////////////
					// 5.0 Image Adjustment Controls
					////////////////////////////////////////////////////////
					case CmdName.Color: // Color
						UpdateColor(respData);
						break;

					case CmdName.Tint: // Tint
						UpdateTint(respData);
						break;

					case CmdName.Contrast: // Contrast
						UpdateContrast(respData);
						break;

					case CmdName.Brightness: // Brightness
						UpdateBrightness(respData);
						break;

					case CmdName.Detail: // Detail
						UpdateDetail(respData);
						break;

					case CmdName.HorzPosition: // Horizontal Posistion
						UpdateHorzPosition(respData);
						break;

					case CmdName.VertPosition: // Vertical Position
						UpdateVertPosition(respData);
						break;

					case CmdName.HorzSize: // Horizontal Size
						UpdateHorzSize(respData);
						break;

					case CmdName.VertSize: // Vertical Size
						UpdateVertSize(respData);
						break;

					case CmdName.InpSettingRanges:
						UpdateInpSettingRanges(respData);
						break;

					case CmdName.PixelPhase:
						UpdatePixelPhase(respData);
						break;

					case CmdName.TotalPixel:
						UpdateTotalPixel(respData);
						break;

					case CmdName.ActivePixel:
						UpdateActivePixel(respData);
						break;

					case CmdName.ActiveLine:
						UpdateActiveLine(respData);
						break;

					case CmdName.HorzStart:
						UpdateHorzStart(respData);
						break;

					case CmdName.VertStart:
						UpdateVertStart(respData);
						break;

					case CmdName.Zoom:
						UpdateZoom(respData);
						break;

					case CmdName.HorzPan: // Horizontal Pan Position
					// Horizontal and vertical pan share one handler, which must tell them apart by
					// RxCmdName.
					case CmdName.VertPan: // Vertical Pan position
						UpdatePane(respData);
						break;

					case CmdName.Freeze: // Freeze
						UpdateFreeze(respData);
						break;

					case CmdName.VidMute: // Video Mute
						UpdateVidMute(respData);
						break;

					////////////////////////////////////////////////////////
					// 6.0 Picture-in-Picture Controls
					////////////////////////////////////////////////////////
					case CmdName.Pip:
						UpdatePip(respData);
						break;

					////////////////////////////////////////////////////////
					// 7.0 Auto Image
					////////////////////////////////////////////////////////
					case CmdName.AutoImage:
					// Both auto image commands are handled alike by UpdateAutoImage.
					case CmdName.InpAutoImage:
						UpdateAutoImage(respData);
						break;

					////////////////////////////////////////////////////////
					// 8.0 Preset Functions
					////////////////////////////////////////////////////////
					case CmdName.ViewUserPresets:
						UpdateViewUserPreset(respData);
						break;

					case CmdName.SaveUserPreset:
						UpdateSaveUserPreset(respData);
						break;

					case CmdName.RecallUserPreset:
						UpdateRecallUserPreset(respData);
						break;

					case CmdName.ViewInputPresets:
						UpdateViewInpPreset(respData);
						break;

					case CmdName.SaveInpPreset:
						UpdateSaveInpPreset(respData);
						break;

					case CmdName.RecallInpPreset:
						UpdateRecallInpPreset(respData);
						break;

					case CmdName.SavePipPreset:
						UpdateSavePipPreset(respData);
						break;

					case CmdName.RecallPipPreset:
						UpdateRecallPipPreset(respData);
						break;

					////////////////////////////////////////////////////////
					// 9.0 Filter Controls
					////////////////////////////////////////////////////////
					case CmdName.AspectRatio:
						UpdateAspectRatio(respData);
						break;

					case CmdName.ImageCapture:
						UpdateImageCapture(respData);
						break;

					case CmdName.ImageRecall:
					case CmdName.ImageBkgrndRecall:
					// Three image commands share UpdateImageRecall.
					case CmdName.CurrentImage:
						UpdateImageRecall(respData);
						break;

					case CmdName.TextFont:
						UpdateTextFont(respData);
						break;

					////////////////////////////////////////////////////////
					// 10.0 General Scaler Card Controls
					////////////////////////////////////////////////////////
					case CmdName.ScanHorzPosition: // Scan Converter Horizontal Posistion
						UpdateScanHorzPosition(respData);
						break;

					case CmdName.ScanVertPosition: // Scan Converter Vertical Position
						UpdateScanVertPosition(respData);
						break;

					case CmdName.ScanHorzSize: // Scan Converter Horizontal Size
						UpdateScanHorzSize(respData);
						break;

					case CmdName.ScanVertSize: // Scan Converter Vertical Size
						UpdateScanVertSize(respData);
						break;

					case CmdName.ScanFlickerFilter:
						UpdateScanFlickerFilter(respData);
						break;

					case CmdName.ScanHFilter:
						UpdateScanHFilter(respData);
						break;

					case CmdName.ScanEncoderFilter:
						UpdateScanEncoderFilter(respData);
						break;

					case CmdName.ScanOutpFormat:
						UpdateScanOutpFormat(respData);
						break;

					case CmdName.ScanOutpStandard:
						UpdateScanOutpStandard(respData);
						break;

					////////////////////////////////////////////////////////
					// 11.0 Scaler Card Output Controls
					////////////////////////////////////////////////////////
					case CmdName.ScalerCardResolRate:
						UpdateScalerCardResolRate(respData);
						break;

					case CmdName.ScalerCardOutpPolarity:
						UpdateScalerCardOutpPolarity(respData);
						break;

					case CmdName.ScalerCardOutpSyncFormat:
						UpdateScalerCardOutpSyncFormat(respData);
						break;

					case CmdName.ScalerCardAspectRatio:
						UpdateScalerCardAspectRatio(respData);
						break;

					////////////////////////////////////////////////////////
					// 12.0 Scaler Card Signal Processing Controls
					////////////////////////////////////////////////////////
					case CmdName.ScalerCardDetail:
						UpdateScalerCardDetail(respData);
						break;

					case CmdName.ScalerCardTestPattern:
						UpdateScalerCardTestPattern(respData);
						break;

					case CmdName.PipSwap:
						// UpdatePipSwap may sleep for three seconds, which delays this dispatch.
						UpdatePipSwap(respData);
						break;


					////////////////////////////////////////////////////////
					// 13.0 On Screen Display Controls
					////////////////////////////////////////////////////////
					case CmdName.AnnotationDisplay:
						UpdateAnnotationDisplay(respData);
						break;

					case CmdName.CursorDisplay:
						UpdateCursorDisplay(respData);
						break;

					case CmdName.MenuDisplay:
						UpdateMenuDisplay(respData);
						break;

					case CmdName.MenuDuration:
						UpdateMenuDuration(respData);
						break;

					case CmdName.OsdClockDisplayMode:
						UpdateOsdClockDisplayMode(respData);
						break;

					case CmdName.OsdClockHorzPosition:
						UpdateOsdClockHorzPosition(respData);
						break;

					case CmdName.OsdClockVertPosition:
						UpdateOsdClockVertPosition(respData);
						break;

					case CmdName.OsdCaptureMode:
						UpdateOsdCaptureMode(respData);
						break;

					case CmdName.DropShadow:
						UpdateDropShadow(respData);
						break;

					/////////////////////////////////////////
					// 15.0 Miscellaneous Controls
					/////////////////////////////////////////
					case CmdName.Reconfig:
						// Reconfig replies are only tested for the "Reconfig" text and are not
						// checked by IsValidResponse.
						UpdateReconfig(respData);
						break;

					case CmdName.SystemReset:
						UpdateSystemReset(respData);
						break;

					case CmdName.AbsoluteReset:
						UpdateAbsoluteReset(respData);
						break;

					case CmdName.ListFilesInDirectory:
						UpdateDirectoryList(respData);
						break;
				}
            }
        }

		#region InputSelect Management
		
		/// <summary>
		/// Maps the changed combo box and its index to an input number and a second code, then
		/// calls SetInpVideoType. For input 1, index 1 gives (1, 2) and index 3 gives (1, 11).
		/// Input 4 shifts by 5, so index 0 gives 5. Input 6 always sends 10, whatever is selected.
		/// </summary>
		private void cmbInpVidType_SelectionChangeCommitted(Object sender, EventArgs e)
		{
			int currentInput = -1;
			int nextInput = -1;

			// A sender that is not a ComboBox throws InvalidCastException here; the null check
			// below only catches a null sender.
			ComboBox cmbBox = (ComboBox)sender;

			if (cmbBox != null)
			{
				int selectedIndex = cmbBox.SelectedIndex;

				switch (cmbBox.Name)
				{
				case "cmbInp1VidType":
					currentInput = (int)InpNum.One;

					// When nothing is selected, SelectedIndex is -1, which passes this test and
					// yields 0 as the second argument.
					if (selectedIndex <= 2)
						nextInput = selectedIndex + 1;
					else
						nextInput = 11;

					break;

				case "cmbInp2VidType":
					currentInput = (int)InpNum.Two;

					if (selectedIndex <= 2)
						nextInput = selectedIndex + 1;
					else
						nextInput = 11;

					break;

				case "cmbInp3VidType":
					currentInput = (int)InpNum.Three;

					// Input 3 accepts up to seven mapped choices (indices 0 to 6, giving 1 to 7);
					// the other inputs accept fewer.
					if (selectedIndex <= 6)
						nextInput = selectedIndex + 1;
					else
						nextInput = 11;

					break;

				case "cmbInp4VidType":
					currentInput = (int)InpNum.Four;

					if (selectedIndex <= 2)
						nextInput = selectedIndex + 5;
					else
						nextInput = 11;

					break;

				case "cmbInp5VidType":
					currentInput = (int)InpNum.Five;

					if (selectedIndex <= 1)
						nextInput = selectedIndex + 6;
					else
						nextInput = 11;

					break;

				case "cmbInp6VidType":
					currentInput = (int)InpNum.Six;
					nextInput = 10;

					break;

				case "cmbInp7VidType":
					currentInput = (int)InpNum.Seven;

					if (selectedIndex <= 1)
						nextInput = selectedIndex + 8;
					else
						nextInput = 11;

					break;
				}

				// A sender name matching no case still reaches here and sends -1 for both
				// arguments.
				SetInpVideoType(currentInput, nextInput);
			}
		}

		#endregion

		#region Resolution and Rate Management

        /// <summary>
        /// After the resolution changes, the rate list is rebuilt and a rate is chosen: the
        /// previous rate if the new list contains it, otherwise 8 if present, otherwise the first
        /// item's rate.
        /// </summary>
        private void cmbResolution_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            if ((cmbResolution.SelectedItem != null) && (cmbResolution.SelectedItem is OutputResolution))
            {
                try
                {
                    OutputResolution outptRslt = cmbResolution.SelectedItem as OutputResolution;
                    int resolId = outptRslt.ResolutionId;
					int newRateValue = -1;

                    if (resolId != -1)
					{
						// The current rate must be read before PopulateRate replaces the items. If
						// cmbRate has no selection, Items[-1] throws ArgumentOutOfRangeException
						// and the catch below skips the change.
						int curRateValue = GetNumericRate((string)cmbRate.Items[cmbRate.SelectedIndex]);
						PopulateRate(resolId, cmbRate);

						// Example: with a current rate of 6 and a new list of 5, 8, 10, item 5
						// sets the rate to 5, item 8 sets it to 8, and 10 leaves it at 8. With a
						// list of 5, 6, the match on 6 breaks out with 6.
						for (int i = 0; i < cmbRate.Items.Count; i++)
						{
							if (curRateValue == GetNumericRate((string)cmbRate.Items[i]))
							{
								newRateValue = curRateValue;
								break;
							}

							// Once 8 has been chosen, later items cannot replace it unless one
							// matches the current rate.
							if (8 == GetNumericRate((string)cmbRate.Items[i]))
								newRateValue = 8;
							else if (newRateValue != 8)
								newRateValue = GetNumericRate((string)cmbRate.Items[0]);
						}

						// An empty rate list leaves newRateValue at -1, so no command is sent.
						if (resolId != -1 && newRateValue != -1)
							SetResolRate(resolId, newRateValue);
					}
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                }
            }
        }

		/// <summary>
		/// Sends the newly chosen rate with the currently selected resolution.
		/// </summary>
		private void cmbRate_SelectionChangeCommitted(Object sender, EventArgs e)
		{
            if ((cmbResolution.SelectedItem != null) && (cmbResolution.SelectedItem is OutputResolution))
            {
                OutputResolution outptRslt = cmbResolution.SelectedItem as OutputResolution;
                int resolId = outptRslt.ResolutionId;
                // The rate is read before the try, so an invalid SelectedIndex here is not caught
                // by the catch below.
                int rateId = GetNumericRate((string)cmbRate.Items[cmbRate.SelectedIndex]);

                try
                {
                    if (resolId != -1 && rateId != -1)
                        SetResolRate(resolId, rateId);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                }
            }
		}

		#endregion

        #region Scaler Card GUI Event Handlers

		private void cmbOutpType_SelectionChangeCommitted(Object sender, EventArgs e)
		{
			// The combo box index is sent as the sync format value unchanged, so item order must
			// match the device's numbering.
			int selectedIndex = cmbOutpType.SelectedIndex;
			SetOutpSyncFormat(selectedIndex);
		}

		private void cmbPolarity_SelectionChangeCommitted(Object sender, EventArgs e)
		{
            // The polarity index is passed through as the device value.
            int selectedPolarity = cmbPolarity.SelectedIndex;
            SetOutpPolarity(selectedPolarity);
		}

        private void cmbTestPattern_SelectionChangeCommitted(Object sender, EventArgs e)
        {
            // The test pattern index is passed through unchanged.
            int selectedTestPattern = cmbTestPattern.SelectedIndex;
            SetTestPattern(selectedTestPattern);
        }

		/// <summary>
		/// With AutoCheck on, a CheckBox has already toggled when Click fires, so Checked holds the
		/// new state.
		/// </summary>
		private void chbAutoMemory_Click(Object sender, EventArgs e)
		{
			int state = -1;

			if (chbAutoMemory.Checked)
				state = (int)OnOff.On;
			else
				state = (int)OnOff.Off;

			// -1 is only a starting value; one of the two branches always replaces it before the
			// call.
			SetAutoMemory(state);
		}

		private void chbSwitchEffect_Click(Object sender, EventArgs e)
		{
			int state = -1;

			if (chbSwitchEffect.Checked)
				state = (int)OnOff.On;
			else
				state = (int)OnOff.Off;

			SetSwitchEffect(state);
		}

		private void chbMtpPrePeaking_Click(Object sender, EventArgs e)
		{
			int state = -1;

			if (chbMtpPrePeaking.Checked)
				state = (int)OnOff.On;
			else
				state = (int)OnOff.Off;

			SetMtpPrePeaking(state);
		}

		#endregion

        #region Input Select Handlers

        /// <summary>
        /// Highlights the checked input button in pale yellow and greys the others.
        /// radBtnInput_Click compares against that same yellow to skip re-sending an input that is
        /// already shown as selected.
        /// </summary>
        private void UpdateBtnInpBackground()
        {
            RadioButton[] btnInp = { radBtnInput1, radBtnInput2, radBtnInput3, radBtnInput4, radBtnInput5,
                                    radBtnInput6, radBtnInput7 };

            foreach (RadioButton btn in btnInp)
            {
                if (btn.Checked)
                    btn.BackColor = Color.FromArgb(255, 255, 153);
                else
                    btn.BackColor = Color.FromArgb(221, 221, 221);
            }
        }

        /// <summary>
        /// Returns the 1-based position of the first checked button among the first inpMax buttons,
        /// or -1 if none is checked. inpMax must not exceed the seven buttons in the array.
        /// </summary>
        private int GetCurrentInput()
		{
			RadioButton[] btnInp = { radBtnInput1, radBtnInput2, radBtnInput3, radBtnInput4, radBtnInput5,
                                    radBtnInput6, radBtnInput7 };

		    int intValue = -1;

            for (int index = 0; index < inpMax; index++)
			{
				if (btnInp[index].Checked)
				{
                    intValue = index + 1;
					break;
				}
			}
            return intValue;
		}

		/// <summary>
		/// Resolves the clicked button's name to an input number. A command is sent only if the
		/// button is checked and not already highlighted.
		/// </summary>
		private void radBtnInput_Click(Object sender, EventArgs e)
		{
			int selectedInput = -1;

			RadioButton radBtn = (RadioButton)sender;

			if (radBtn != null)
			{
				switch (radBtn.Name)
				{

				case "radBtnInput1":
					selectedInput = (int)InpNum.One;
					break;

				case "radBtnInput2":
					selectedInput = (int)InpNum.Two;
					break;

				case "radBtnInput3":
					selectedInput = (int)InpNum.Three;
					break;

				case "radBtnInput4":
					selectedInput = (int)InpNum.Four;
					break;

				case "radBtnInput5":
					selectedInput = (int)InpNum.Five;
					break;

				case "radBtnInput6":
					selectedInput = (int)InpNum.Six;
					break;

				case "radBtnInput7":
					selectedInput = (int)InpNum.Seven;
					break;
				}

				// A button that is already yellow, because UpdateBtnInpBackground marked it as the
				// current input, sends nothing when clicked again.
				if (radBtn.Checked && (radBtn.BackColor != Color.FromArgb(255, 255, 153)))
					SetInputSelect(selectedInput);
			}
		}

		#endregion

		#region Image Control Setting Functions

        /// <summary>
        /// Only the value column (SubItem 1) is editable, and rows showing NotAvailable are
        /// skipped. The spinner's range is set from the row's position in PictItem before editing
        /// starts.
        /// </summary>
        private void lsvImageControls_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            if (e.SubItem == 1 && (e.Item.SubItems[1].Text != DeviceStrings.NotAvailable))
            {
                // Stored so that later editing code can find which row and column are being
                // edited.
                LsvSubItemEventArgs = e;

                // Rows strictly between Detail and HorzSize get positionMin to 2047. Rows strictly
                // between VertPositon and Zoom get 0 to 4095. Every other row gets 0 to 127. The
                // first matching test wins.
                if ((e.Item.Index > (int)PictItem.Detail) && (e.Item.Index < (int)PictItem.HorzSize))
                {
					numUpDownImageControls.Minimum = positionMin;
					numUpDownImageControls.Maximum = 2047;
				}
				else if ((e.Item.Index > (int)PictItem.VertPositon) && (e.Item.Index < (int)PictItem.Zoom))
				{
					numUpDownImageControls.Minimum = 0;
					numUpDownImageControls.Maximum = 4095;
                }
                else
                {
                    numUpDownImageControls.Minimum = 0;
                    numUpDownImageControls.Maximum = 127;
                }

                lsvImageControls.StartEditing(numUpDownImageControls, e.Item, e.SubItem);
            }
        }

        /// <summary>
        /// Environment.TickCount is milliseconds since system start; the value stored here marks
        /// when a spinner button was pressed.
        /// </summary>
        private void SetTickCount()
        {
            startTickCount = Environment.TickCount;
        }

        private void ResetTickCount()
        {
            // After a reset, GetElapsedTime returns the raw TickCount, which is the full uptime
            // rather than a hold time.
            startTickCount = 0;
        }

        /// <summary>
        /// Example: pressed at 100000 and read at 102500 gives 2500, which is over the 2000 limit,
        /// so each position or size step below sleeps 50 ms first.
        /// </summary>
        private long GetElapsedTime()
        {
            long elapsedTime = (Environment.TickCount - startTickCount);

            return elapsedTime;
        }

        private void numUpDownImageControls_MouseDown(object sender, MouseEventArgs e)
        {
            SetTickCount();
        }

        private void numUpDownImageControls_MouseUp(object sender, MouseEventArgs e)
        {
            ResetTickCount();
        }

        private void numUpDownImageControls_ValueChanged(Object sender, EventArgs e)
        {
            // ItemIndex returns the list row currently being edited; with no row, the change is
            // ignored.
            ListViewItem lsvImageControlsItem = lsvImageControls.ItemIndex;

            if (lsvImageControlsItem != null)
            {
                // The row index is cast directly to PictItem, so list rows must keep the enum's
                // order.
                PictItem item = (PictItem)lsvImageControlsItem.Index;
            
                int value = (int)numUpDownImageControls.Value;
                long elapsedTime = GetElapsedTime();
				
                switch (item)
                {
                case PictItem.Color: // Color
                    SetColor(value);
                    break;

                case PictItem.Tint: // Tint
                    SetTint(value);
                    break;

                case PictItem.Brightness: // Brightness
                    SetBrightness(value);
                    break;

                case PictItem.Contrast: // Contrast
                    SetContrast(value);
                    break;

                case PictItem.Detail: // Detail
                    SetDetail(value);
                    break;

                case PictItem.HorzPosition: // Horizontal Position
                    // Once the spinner has been held for more than two seconds, each position and
                    // size change waits 50 ms before sending, which slows repeated commands.
                    // Colour, tint, brightness, contrast and detail changes are sent without this
                    // delay.
                    if (elapsedTime > 2000)
                        Thread.Sleep(50);

                    SetHorzPosition(value);
                    break;

                case PictItem.VertPositon: // Vertical Position
                    if (elapsedTime > 2000)
                        Thread.Sleep(50);

                    SetVertPosition(value);
                    break;

                case PictItem.HorzSize: // Horizontal Size
                    if (elapsedTime > 2000)
                        Thread.Sleep(50);

                    SetHorzSize(value);
                    break;

                case PictItem.VertSize: // Vertical Size
                    if (elapsedTime > 2000)
                        Thread.Sleep(50);

                    SetVertSize(value);
                    break;
                }
            }
        }

		#endregion

		#region Input Resolution Controls

		/// <summary>
		/// The limits come from the PIP input when PipMode is non-zero, otherwise from the selected
		/// input. Pixel phase uses the fixed pixelPhaseMax, while the other rows use that input's
		/// stored minimum and maximum.
		/// </summary>
		private void lsvInpSettings_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
		{
			if (e.SubItem == 1 && (e.Item.SubItems[1].Text != DeviceStrings.NotAvailable))
			{
				LsvSubItemEventArgs = e;

				if (e.Item.Index >= 0)
				{
					PsaInput inpData = null;

					if (psaData.PipMode != 0)
						inpData = (PsaInput)psaData.GetInput(psaData.PipMode);
					else
						inpData = (PsaInput)psaData.GetInput(psaData.InputSelect);

					// If no input data is found, or the row matches no case, the spinner keeps its
					// previous limits but editing still starts.
					if (inpData != null)
					{
						switch ((InpSettingItem)e.Item.Index)
						{
						case InpSettingItem.PixelPhase:
							numUpDownInpSettings.Maximum = pixelPhaseMax;
							numUpDownInpSettings.Minimum = 0;
							break;

						case InpSettingItem.TotalPixel:
							numUpDownInpSettings.Maximum = inpData.MaxTotalPixel;
							numUpDownInpSettings.Minimum = inpData.MinTotalPixel;
							break;

						case InpSettingItem.ActivePixel:
							numUpDownInpSettings.Maximum = inpData.MaxActivePixel;
							numUpDownInpSettings.Minimum = inpData.MinActivePixel;
							break;

						case InpSettingItem.ActiveLine:
							numUpDownInpSettings.Maximum = inpData.MaxActiveLine;
							numUpDownInpSettings.Minimum = inpData.MinActiveLine;
							break;

						case InpSettingItem.HorzStart:
							numUpDownInpSettings.Maximum = inpData.MaxHorzStart;
							numUpDownInpSettings.Minimum = inpData.MinHorzStart;
							break;

						case InpSettingItem.VertStart:
							numUpDownInpSettings.Maximum = inpData.MaxVertStart;
							numUpDownInpSettings.Minimum = inpData.MinVertStart;
							break;
						}
					}
				}

				lsvInpSettings.StartEditing(numUpDownInpSettings, e.Item, e.SubItem);
			}
		}

		/// <summary>
		/// Starts the hold timer used by numUpDownInpSettings_ValueChanged.
		/// </summary>
		private void numUpDownInpSettings_MouseDown(object sender, MouseEventArgs e)
		{
			SetTickCount();
		}

		private void numUpDownInpSettings_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing the spinner resets the start mark to 0.
			ResetTickCount();
		}

        private void numUpDownInpSettings_ValueChanged(Object sender, EventArgs e)
        {
            ListViewItem lsvInpSettingsItem = lsvInpSettings.ItemIndex;

            if (lsvInpSettingsItem != null)
            {
                // The row index is cast to InpSettingItem, so the list order must match that enum.
                InpSettingItem item = (InpSettingItem)lsvInpSettingsItem.Index;

                int value = (int)numUpDownInpSettings.Value;
                long elapsedTime = GetElapsedTime();

                switch (item)
                {
                case InpSettingItem.PixelPhase: // Pixel Phase
                    SetPixelPhase(value);
                    break;

                case InpSettingItem.TotalPixel: // Total Pixels
                    // Total pixels, active pixels and active lines are delayed by 50 ms per change
                    // after a two-second hold. Pixel phase and the start positions are always sent
                    // immediately.
                    if (elapsedTime > 2000)
                        Thread.Sleep(50);

                    SetTotalPixel(value);
                    break;

                case InpSettingItem.ActivePixel: // Active Pixels
                    if (elapsedTime > 2000)
                        Thread.Sleep(50);

                    SetActivePixel(value);
                    break;

                case InpSettingItem.ActiveLine: // Active Lines
                    if (elapsedTime > 2000)
                        Thread.Sleep(50);

                    SetActiveLine(value);
                    break;

                case InpSettingItem.HorzStart: // Horizontal Start
                    SetHorzStart(value);
                    break;

                case InpSettingItem.VertStart: // Vertical Start
                    SetVertStart(value);
                    break;
                }
            }
        }

        #endregion

        #region Miscellaneous Control Event Handlers

		/// <summary>
		/// Sends On or Off based on the already-toggled Checked state.
		/// </summary>
		private void chbFreeze_Click(Object sender, EventArgs e)
		{
			int state = -1;

			if (chbFreeze.Checked)
				state = (int)OnOff.On;
			else
				state = (int)OnOff.Off;

            SetFreeze(state);
		}

		/// <summary>
		/// Sends On or Off based on the already-toggled Checked state.
		/// </summary>
		private void chbVidMute_Click(Object sender, EventArgs e)
		{
			int state = -1;

			if (chbVidMute.Checked)
				state = (int)OnOff.On;
			else
				state = (int)OnOff.Off;

            SetVidMute(state);
		}

		private void btnAutoImage_Click(Object sender, EventArgs e)
		{
            // Turns freeze off on the device first but leaves chbFreeze checked; a later freeze
            // reply is what would update it.
            if (chbFreeze.Checked)
				SetFreeze((int)OnOff.Off);

			// Waits defaultInterval milliseconds on this thread before starting auto image, even
			// when freeze was not on.
			Thread.Sleep(defaultInterval);
			ExecuteAutoImage();
		}
		#endregion

		#region User Preset Functions

        /// <summary>
        /// Queues a Save entry carrying the slot number with status Ready, then enables the timer;
        /// this method itself sends nothing to the device.
        /// </summary>
        public void SaveUserPreset(int preset)
        {
            object[] cmdParams = { preset };
            CmdEntry saveUserPreset = new CmdEntry(CmdName.SaveUserPreset, CmdType.Save, cmdParams, null, CmdStatus.Ready);

            psaCmds.Add(saveUserPreset);
            EnableTimer(true);
        }

        /// <summary>
        /// Queues a Recall entry for the slot in the same way.
        /// </summary>
        public void RecallUserPreset(int preset)
        {
            object[] cmdParams = { preset };
            CmdEntry recallUserPreset = new CmdEntry(CmdName.RecallUserPreset, CmdType.Recall, cmdParams, null, CmdStatus.Ready);

            psaCmds.Add(recallUserPreset);
            EnableTimer(true);
        }

		private void btnUserPresetRecall_Click(Object sender, EventArgs e)
		{
			// SelectedItem must be non-null, since ToString is called on it directly.
			string selectedItem = cmbUserPresetRecall.SelectedItem.ToString();
			int preset = -1;

			// Example: with the text "Preset #4", IndexOf returns 7 and parsing starts at index 8,
			// giving 4. Text with no '#' is parsed whole, fails, and sends 0.
			int.TryParse(selectedItem.Substring(selectedItem.IndexOf('#') + 1), out preset);

            RecallUserPreset(preset);
		}

		private void btnUserPresetSave_Click(Object sender, EventArgs e)
		{
			// Save slots are numbered from 1, so slot n is stored at array index n-1. With nothing
			// selected, preset is 0 and nothing is saved.
			int preset = cmbUserPresetSave.SelectedIndex + 1;
			if (preset < 1)
				return;

			// A value of 1 at that slot marks it as already saved, so the user is asked before
			// overwriting. Answering No cancels the save.
			if (psaData.UserPresetsArray[preset - 1] == 1)
			{
                string msgTxt = string.Format("Preset {0} is already saved.  Would you like to overwrite it?", preset);

				DialogResult result = MessageBox.Show(msgTxt, Globals.AssemblyTitle, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.No)
					return;
			}

			SaveUserPreset(preset);
		}

		#endregion

		#region Input Preset Functions

        /// <summary>
        /// Builds the same kind of Save entry as SaveUserPreset but for input presets, and relies
        /// on the timer to process it.
        /// </summary>
        public void SaveInpPreset(int preset)
        {
            object[] cmdParams = { preset };
            CmdEntry saveInpPreset = new CmdEntry(CmdName.SaveInpPreset, CmdType.Save, cmdParams, null, CmdStatus.Ready);

            psaCmds.Add(saveInpPreset);
            EnableTimer(true);
        }

        /// <summary>
        /// Queues a Recall entry for an input preset and enables the timer.
        /// </summary>
        public void RecallInpPreset(int preset)
        {
            object[] cmdParams = { preset };
            CmdEntry recallInpPreset = new CmdEntry(CmdName.RecallInpPreset, CmdType.Recall, cmdParams, null, CmdStatus.Ready);

            psaCmds.Add(recallInpPreset);
            EnableTimer(true);
        }

		private void btnInpPresetSave_Click(Object sender, EventArgs e)
		{
			// Example: SelectedIndex 2 gives preset 3, which is checked at InputPresetsArray[2];
			// no selection gives 0 and returns.
			int preset = cmbInpPresetSave.SelectedIndex + 1;
			if (preset < 1)
				return;

			// A stored 1 means the slot is occupied, so overwriting needs a Yes from the user.
			if (psaData.InputPresetsArray[preset - 1] == 1)
			{
                string msgTxt = string.Format("Preset {0} is already saved.  Would you like to overwrite it?", preset);

				DialogResult result = MessageBox.Show(msgTxt, Globals.AssemblyTitle, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.No)
					return;
			}

			SaveInpPreset(preset);
		}
        #endregion

        #endregion

        #endregion
    }
}
