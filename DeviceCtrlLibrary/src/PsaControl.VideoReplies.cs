// Import namespaces.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;


namespace DeviceCtrlLibrary
{
	/// <summary>
	/// User control for the PSA Plus series presentation switcher.
	/// </summary>
	/// 
	/// <remarks>
	/// <para>
	/// The user control has the functionality to control all features. It can be 
	/// connected via RS-232 or via TCP/IP.
	/// </para>
	/// 
	/// <para>
	/// This control demonstrates the functionality of the PSA Plus series presentation switcher.
	/// It shows the current state of the switcher and it allows to manipulate 
	/// the state of the switcher.
	/// </para>
	/// </remarks>
	public partial class PsaControl : DeviceControl
	{
		#region Update Methods

		#region Update Image Methods
		// Update the image listview.
		/// <summary>
		/// Function to update the individual listview with the the value input param.
		/// </summary>
		/// <param name="cmdName"> The command name of the param to update the listview with. </param>
		/// <param name="imgVal"> Current zoom psaData.InputSelect value of a input. </param>
		private void UpdateLsvZoomPanItem(CmdName cmdName, int imgVal)
		{
			string updateValue = string.Empty;
			// Negative values act as markers rather than readings. notAvailable shows the
			// not-available text, and blankValue leaves the cell empty. Any other negative value
			// also leaves it empty.
			if (imgVal >= 0)
			{
				updateValue = imgVal.ToString();
			}
			else if (imgVal == notAvailable)
			{
				updateValue = DeviceStrings.NotAvailable;
			}
			else if (imgVal == blankValue)
			{
				updateValue = string.Empty;
			}

			switch (cmdName)
			{
				case CmdName.Zoom:
					lsvImageZoomPan.Items[(int)LsvImageZoomPan.LsvImageZoomPanItem.LSV_ZOOM_PAN_ITEM_ZOOM].SubItems[1].Text = updateValue;
					// A zoom of 100 means no zoom is applied, so there is nothing to pan. Both pan
					// rows then show "not available" instead of a number.
					if (imgVal == 100)
					{
						lsvImageZoomPan.Items[(int)LsvImageZoomPan.LsvImageZoomPanItem.LSV_ZOOM_PAN_ITEM_HORZ_PAN].SubItems[1].Text = DeviceStrings.NotAvailable;
						lsvImageZoomPan.Items[(int)LsvImageZoomPan.LsvImageZoomPanItem.LSV_ZOOM_PAN_ITEM_VERT_PAN].SubItems[1].Text = DeviceStrings.NotAvailable;
					}
					else
					{
						lsvImageZoomPan.Items[(int)LsvImageZoomPan.LsvImageZoomPanItem.LSV_ZOOM_PAN_ITEM_HORZ_PAN].SubItems[1].Text = DeviceStrings.Empty;
						lsvImageZoomPan.Items[(int)LsvImageZoomPan.LsvImageZoomPanItem.LSV_ZOOM_PAN_ITEM_VERT_PAN].SubItems[1].Text = DeviceStrings.Empty;
					}
					break;
				case CmdName.HorzPan:
					lsvImageZoomPan.Items[(int)LsvImageZoomPan.LsvImageZoomPanItem.LSV_ZOOM_PAN_ITEM_HORZ_PAN].SubItems[1].Text = updateValue;
					break;
				case CmdName.VertPan:
					lsvImageZoomPan.Items[(int)LsvImageZoomPan.LsvImageZoomPanItem.LSV_ZOOM_PAN_ITEM_VERT_PAN].SubItems[1].Text = updateValue;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Function to update the Zoom amount (in percent).
		/// </summary>
		/// <param name="zoomResp"> Device response to process. </param>
		private void UpdateZoom(RespEntry zoomResp)
		{
			int inpSelect = -1;
			int imgVal = -1;

			try
			{
				if (IsValidResponse(zoomResp))
				{
					// The reply starts with the command tag, followed by "input*value". For
					// example, after the tag "12*150" splits into input 12 and zoom 150.
					string[] splitData = Regex.Split(zoomResp.RxData.Remove(0, zoomResp.RxTag.Length), DeviceStrings.AsterikDelimeter);
					if (splitData.GetLength(0) > 1)
					{
						// TryParse leaves 0 in the variable when parsing fails. GetInput then
						// receives 0 and may return null, which skips the update.
						Int32.TryParse(splitData[0], out inpSelect);
						Int32.TryParse(splitData[1], out imgVal);

						PsaInput inp = (PsaInput)psaData.GetInput(inpSelect);
						if (inp != null)
						{
							inp.Zoom = imgVal;

							// If there is no command issued against the device, update the textbox along with the listview item.
							if (zoomResp.TxParams == null)
							{
								if (numUpDownZoom.Visible)
								{
									lsvImageZoomPan.EndEditing(false);
									numUpDownZoom.Visible = false;
								}
							}

							UpdateLsvZoomPanItem(CmdName.Zoom, imgVal);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.Zoom);
					}
				}
				else
				{
					HandleInvalidResp(zoomResp, false);
					lsvImageZoomPan.EndEditing(false);

					if (numUpDownZoom.Visible)
					{
						numUpDownZoom.Visible = false;
					}
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
			finally
			{
				// These always run, even after a parse error. This makes sure the tab control and
				// the processDone flag are released once a zoom reply has been handled.
				if (this.tabControlMain.Enabled == false)
				{
					this.tabControlMain.Enabled = true;
				}

				if (Globals.processDone == false)
				{
					Globals.processDone = true;
				}
			}
		}

		/// <summary>
		/// Function to update the pan (in percent).
		/// </summary>
		/// <param name="panResp"> Device response to process. </param>
		private void UpdatePane(RespEntry panResp)
		{
			// Pan replies only clear their queued command. The pan value is not parsed here.
			if (panResp.RxCmdName == CmdName.HorzPan)
			{
				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.HorzPan);
				}
			}
			else
			{
				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.VertPan);
				}
			}
		}
		#endregion

		#region Update On-Screen Video Processing Methods

		/// <summary>
		/// Function to update the input setting minimum and maximum ranges.
		/// </summary>
		/// <param name="inpSettingRangeResp"> Device response to process. </param>
		private void UpdateInpSettingRanges(RespEntry inpSettingRangeResp)
		{
			int inpSelect = -1;
			int minTotalPixel = -1;
			int maxTotalPixel = -1;
			int minActivePixel = -1;
			int maxActivePixel = -1;

			int minActiveLine = -1;
			int maxActiveLine = -1;
			int minHorzStart = -1;
			int maxHorzStart = -1;
			int minVertStart = -1;
			int maxVertStart = -1;

			try
			{
				if (IsValidResponse(inpSettingRangeResp))
				{
					// Three more characters are skipped after the tag than in the single-value
					// replies. The remaining text must hold 11 star-separated fields: the input,
					// then five min/max pairs.
					string[] rxDataArray = Regex.Split(inpSettingRangeResp.RxData.Remove(0, inpSettingRangeResp.RxTag.Length + 3), DeviceStrings.AsterikDelimeter);
					// The check only ensures two fields. A reply with fewer than 11 throws
					// IndexOutOfRangeException, which the ArgumentOutOfRangeException handler
					// below does not catch.
					if (rxDataArray.GetLength(0) > 1)
					{
						Int32.TryParse(rxDataArray[0], out inpSelect);
						Int32.TryParse(rxDataArray[1], out minTotalPixel);
						Int32.TryParse(rxDataArray[2], out maxTotalPixel);
						Int32.TryParse(rxDataArray[3], out minActivePixel);
						Int32.TryParse(rxDataArray[4], out maxActivePixel);
						Int32.TryParse(rxDataArray[5], out minActiveLine);
						Int32.TryParse(rxDataArray[6], out maxActiveLine);
						Int32.TryParse(rxDataArray[7], out minHorzStart);
						Int32.TryParse(rxDataArray[8], out maxHorzStart);
						Int32.TryParse(rxDataArray[9], out minVertStart);
						Int32.TryParse(rxDataArray[10], out maxVertStart);

						PsaInput inpData = (PsaInput)psaData.GetInput(inpSelect);
						if (inpData != null)
						{
							inpData.MinTotalPixel = minTotalPixel;
							inpData.MaxTotalPixel = maxTotalPixel;
							inpData.MinActivePixel = minActivePixel;
							inpData.MaxActivePixel = maxActivePixel;
							inpData.MinActiveLine = minActiveLine;
							inpData.MaxActiveLine = maxActiveLine;
							inpData.MinHorzStart = minHorzStart;
							inpData.MaxHorzStart = maxHorzStart;
							inpData.MinVertStart = minVertStart;
							inpData.MaxVertStart = maxVertStart;

							// Each range is shown as "min/max". For example, 800 and 2000 display
							// as "800/2000".
							string minMaxRange = minTotalPixel.ToString() + "/" + maxTotalPixel.ToString();
							UpdateLsvInpSettingRange(lsvInpSettings.Items[(int)InpSettingItem.TotalPixel], minMaxRange);

							minMaxRange = minActivePixel.ToString() + "/" + maxActivePixel.ToString();
							UpdateLsvInpSettingRange(lsvInpSettings.Items[(int)InpSettingItem.ActivePixel], minMaxRange);

							minMaxRange = minActiveLine.ToString() + "/" + maxActiveLine.ToString();
							UpdateLsvInpSettingRange(lsvInpSettings.Items[(int)InpSettingItem.ActiveLine], minMaxRange);

							minMaxRange = minHorzStart.ToString() + "/" + maxHorzStart.ToString();
							UpdateLsvInpSettingRange(lsvInpSettings.Items[(int)InpSettingItem.HorzStart], minMaxRange);

							minMaxRange = minVertStart.ToString() + "/" + maxVertStart.ToString();
							UpdateLsvInpSettingRange(lsvInpSettings.Items[(int)InpSettingItem.VertStart], minMaxRange);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.InpSettingRanges);
					}
				}
				else
				{
					HandleInvalidResp(inpSettingRangeResp, false);
					UpdateLsvInpSettings(notAvailable);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Pixel Phase.
		/// </summary>
		/// <param name="pixPhaseResp"> Device response to process. </param>
		private void UpdatePixelPhase(RespEntry pixPhaseResp)
		{
			int inpSelect = -1;   // Index returned from the device.
			int pixPhase = -1;      // Pixel phase value returned from the device.

			try
			{
				if (IsValidResponse(pixPhaseResp))
				{
					string[] rxDataArray = Regex.Split(pixPhaseResp.RxData.Remove(0, pixPhaseResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

					if (rxDataArray.GetLength(0) > 1)
					{
						Int32.TryParse(rxDataArray[0], out inpSelect);
						Int32.TryParse(rxDataArray[1], out pixPhase);

						PsaInput inpData = (PsaInput)psaData.GetInput(inpSelect);
						if (inpData != null)
						{
							inpData.PixelPhase = pixPhase;

							CleanLsvInpSettingItem(pixPhaseResp);
							UpdateLsvInpSettingItem(CmdName.PixelPhase, pixPhase);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.PixelPhase);
					}
				}
				else
				{
					HandleInvalidResp(pixPhaseResp, false);
					UpdateLsvInpSettingItem(CmdName.PixelPhase, notAvailable);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Total Pixel.
		/// </summary>
		/// <param name="totalPixelResp"> Device response to process. </param>
		private void UpdateTotalPixel(RespEntry totalPixelResp)
		{
			int inpSelect = -1;   // Index returned from the device.
			int totalPixel = -1;      // Total Pixel value returned from the device.

			try
			{
				if (IsValidResponse(totalPixelResp))
				{
					string[] rxDataArray = Regex.Split(totalPixelResp.RxData.Remove(0, totalPixelResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

					if (rxDataArray.GetLength(0) > 1)
					{
						Int32.TryParse(rxDataArray[0], out inpSelect);
						Int32.TryParse(rxDataArray[1], out totalPixel);

						PsaInput inpData = (PsaInput)psaData.GetInput(inpSelect);
						if (inpData != null)
						{
							inpData.TotalPixel = totalPixel;

							CleanLsvInpSettingItem(totalPixelResp);
							UpdateLsvInpSettingItem(CmdName.TotalPixel, totalPixel);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.TotalPixel);
					}
				}
				else
				{
					HandleInvalidResp(totalPixelResp, false);
					UpdateLsvInpSettingItem(CmdName.TotalPixel, notAvailable);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Active Pixel.
		/// </summary>
		/// <param name="activePixelResp"> Device response to process. </param>
		private void UpdateActivePixel(RespEntry activePixelResp)
		{
			int inpSelect = -1;     // Index returned from the device.
			int activePixel = -1;       // Active Pixel value returned from the device.

			try
			{
				if (IsValidResponse(activePixelResp))
				{
					string[] rxDataArray = Regex.Split(activePixelResp.RxData.Remove(0, activePixelResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

					if (rxDataArray.GetLength(0) > 1)
					{
						Int32.TryParse(rxDataArray[0], out inpSelect);
						Int32.TryParse(rxDataArray[1], out activePixel);

						PsaInput inpData = (PsaInput)psaData.GetInput(inpSelect);
						if (inpData != null)
						{
							inpData.ActivePixel = activePixel;

							CleanLsvInpSettingItem(activePixelResp);
							UpdateLsvInpSettingItem(CmdName.ActivePixel, activePixel);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.ActivePixel);
					}
				}
				else
				{
					HandleInvalidResp(activePixelResp, false);
					UpdateLsvInpSettingItem(CmdName.ActivePixel, notAvailable);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Active Line.
		/// </summary>
		/// <param name="activeLineResp"> Device response to process. </param>
		private void UpdateActiveLine(RespEntry activeLineResp)
		{
			int inpSelect = -1;   // Input selection returned from the device.
			int activeLine = -1;      // Active Line value returned from the device.

			try
			{
				if (IsValidResponse(activeLineResp))
				{
					string[] rxDataArray = Regex.Split(activeLineResp.RxData.Remove(0, activeLineResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

					if (rxDataArray.GetLength(0) > 1)
					{
						Int32.TryParse(rxDataArray[0], out inpSelect);
						Int32.TryParse(rxDataArray[1], out activeLine);

						PsaInput inpData = (PsaInput)psaData.GetInput(inpSelect);
						if (inpData != null)
						{
							inpData.ActiveLine = activeLine;

							CleanLsvInpSettingItem(activeLineResp);
							UpdateLsvInpSettingItem(CmdName.ActiveLine, activeLine);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.ActiveLine);
					}
				}
				else
				{
					HandleInvalidResp(activeLineResp, false);
					UpdateLsvInpSettingItem(CmdName.ActiveLine, notAvailable);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Horizontal Start.
		/// </summary>
		/// <param name="horzStartResp"> Device response to process. </param>
		private void UpdateHorzStart(RespEntry horzStartResp)
		{
			int inpSelect = -1;   // Input selection returned from the device.
			int horzStart = -1;       // Horizontal Start value returned from the device.

			try
			{
				if (IsValidResponse(horzStartResp))
				{
					string[] rxDataArray = Regex.Split(horzStartResp.RxData.Remove(0, horzStartResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

					if (rxDataArray.GetLength(0) > 1)
					{
						Int32.TryParse(rxDataArray[0], out inpSelect);
						Int32.TryParse(rxDataArray[1], out horzStart);

						PsaInput inpData = (PsaInput)psaData.GetInput(inpSelect);
						if (inpData != null)
						{
							inpData.HorzStart = horzStart;

							CleanLsvInpSettingItem(horzStartResp);
							UpdateLsvInpSettingItem(CmdName.HorzStart, horzStart);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.HorzStart);
					}
				}
				else
				{
					HandleInvalidResp(horzStartResp, false);
					UpdateLsvInpSettingItem(CmdName.HorzStart, notAvailable);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Vertical Start.
		/// </summary>
		/// <param name="vertStartResp"> Device response to process. </param>
		private void UpdateVertStart(RespEntry vertStartResp)
		{
			int inpSelect = -1;   // Index returned from the device.
			int vertStart = -1;       // Vertical Start value returned from the device.

			try
			{
				if (IsValidResponse(vertStartResp))
				{
					string[] rxDataArray = Regex.Split(vertStartResp.RxData.Remove(0, vertStartResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

					if (rxDataArray.GetLength(0) > 1)
					{
						Int32.TryParse(rxDataArray[0], out inpSelect);
						Int32.TryParse(rxDataArray[1], out vertStart);

						PsaInput inpData = (PsaInput)psaData.GetInput(inpSelect);
						if (inpData != null)
						{
							inpData.VertStart = vertStart;

							CleanLsvInpSettingItem(vertStartResp);
							UpdateLsvInpSettingItem(CmdName.VertStart, vertStart);
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.VertStart);
					}
				}
				else
				{
					HandleInvalidResp(vertStartResp, false);
					UpdateLsvInpSettingItem(CmdName.VertStart, notAvailable);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Freeze state.
		/// </summary>
		/// <param name="freezeResp"> Device response to process. </param>
		private void UpdateFreeze(RespEntry freezeResp)
		{
			int freezeState = -1;

			try
			{
				if (IsValidResponse(freezeResp))
				{
					string freezeRxData = freezeResp.RxData;
					// The rest of the reply after the tag is the state: 1 means frozen and 0 means
					// unfrozen. Any other value changes only psaData.Freeze and the input windows.
					Int32.TryParse(freezeRxData.Substring(freezeResp.RxTag.Length), out freezeState);

					if (psaData != null)
					{
						psaData.Freeze = freezeState;
						if (freezeState == 1)
						{
							// Video image is in Freeze state.
							chbFreeze.Checked = true;
							lsvImageControls.Enabled = false;
							lsvInpSettings.Enabled = false;
							lsvImageZoomPan.Enabled = false;

							// Set the text color of the Freeze checkbox to red.
							chbFreeze.ForeColor = Color.OrangeRed;
						}
						else if (freezeState == 0)
						{
							// Video image is in Unfreeze (Normal) state.
							chbFreeze.Checked = false;
							lsvImageControls.Enabled = true;
							lsvInpSettings.Enabled = true;
							lsvImageZoomPan.Enabled = true;

							// Set the text color of the Freeze checkbox to black.
							chbFreeze.ForeColor = Color.Black;

							// Video mute takes priority over unfreeze. The image controls and the
							// freeze box stay disabled for as long as mute is on.
							if (psaData.VidMute == 1)
							{
								chbFreeze.Enabled = false;
								lsvImageControls.Enabled = false;
								lsvInpSettings.Enabled = false;
								lsvImageZoomPan.Enabled = false;
							}
							else
							{
								chbFreeze.Enabled = true;
							}
						}

						// The input windows are re-enabled or disabled on every state change,
						// except on annotator models.
						if (IsAnnotator() == false)
						{
							EnableDisableInpWindows();
						}
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.Freeze);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update the Video Mute state.
		/// </summary>
		/// <param name="vidMuteResp"> Device response to process. </param>
		private void UpdateVidMute(RespEntry vidMuteResp)
		{
			int vidMuteState = -1;

			try
			{
				if (IsValidResponse(vidMuteResp))
				{
					string vidMuteRxData = vidMuteResp.RxData;
					Int32.TryParse(vidMuteRxData.Substring(vidMuteResp.RxTag.Length), out vidMuteState);

					if (psaData != null)
					{
						psaData.VidMute = vidMuteState;
						if (vidMuteState == 1)
						{
							// Video image is in Video Mute state.
							chbVidMute.Checked = true;
							chbVidMute.ForeColor = Color.OrangeRed;
							btnAutoImage.Enabled = false;
							// While muted, freeze can be toggled only if the image is already
							// frozen, so it can be released. It cannot be turned on.
							if (psaData.Freeze == 0)
							{
								chbFreeze.Enabled = false;
								chbFreeze.ForeColor = Color.Black;
							}
							else
							{
								chbFreeze.Enabled = true;
								chbFreeze.ForeColor = Color.OrangeRed;
							}

							lsvImageControls.Enabled = false;
							lsvInpSettings.Enabled = false;
							lsvImageZoomPan.Enabled = false;
						}
						else if (vidMuteState == 0)
						{
							// Video image is in Unmute (Normal) state.
							chbVidMute.Checked = false;
							chbVidMute.ForeColor = Color.Black;
							btnAutoImage.Enabled = true;
							chbFreeze.Enabled = true;

							if (psaData.Freeze == 1)
							{
								chbFreeze.ForeColor = Color.Red;
								lsvImageControls.Enabled = false;
								lsvInpSettings.Enabled = false;
								lsvImageZoomPan.Enabled = false;
							}
							else
							{
								chbFreeze.ForeColor = Color.Black;
								lsvImageControls.Enabled = true;
								lsvInpSettings.Enabled = true;
								lsvImageZoomPan.Enabled = true;
							}
						}

						if (IsAnnotator() == false)
						{
							EnableDisableInpWindows();
						}
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.VidMute);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}
		#endregion

		#region Update PIP Methods
		/// <summary>
		/// Function to shows the input switcher in the PIP radio button.
		/// </summary>
		private void UpdateBtnPipInpBackground()
		{
			// The order must match the PIP input numbers, with Off first. Only the checked button
			// is highlighted.
			RadioButton[] radBtnInpPip = { radBtnPipOff, radBtnPipInput1, radBtnPipInput2, radBtnPipInput3, radBtnPipInput4, radBtnPipInput5, radBtnPipInput6, radBtnPipInput7 };

			foreach (RadioButton radBtn in radBtnInpPip)
			{
				if (radBtn.Checked == true)
				{
					radBtn.BackColor = Color.FromArgb(127, 255, 0);

					// Swap needs an active PIP source, so it is disabled when Off is selected.
					if (radBtn.Name == "radBtnPipOff")
					{
						btnPipSwap.Enabled = false;
					}
					else
					{
						btnPipSwap.Enabled = true;
					}
				}
				else
				{
					radBtn.BackColor = Color.FromArgb(221, 221, 221);
				}
			}
		}

		/// <summary>
		/// Function to show the currently display PIP input button.
		/// </summary>
		/// <param name="selPipInp"> Currently selected PIP input. </param>
		private void ShowPipInpSelect(int selPipInp)
		{
			// Values outside 0..inpMax are ignored, so the radio buttons keep their previous
			// state.
			if ((selPipInp >= 0) && (selPipInp <= inpMax))
			{
				switch (selPipInp)
				{
					case (int)PsaInput.InputType.INPUT_PIP_OFF:
						radBtnPipOff.Checked = true;
						break;
					case (int)PsaInput.InputType.INPUT_1:
						radBtnPipInput1.Checked = true;
						break;
					case (int)PsaInput.InputType.INPUT_2:
						radBtnPipInput2.Checked = true;
						break;
					case (int)PsaInput.InputType.INPUT_3:
						radBtnPipInput3.Checked = true;
						break;
					case (int)PsaInput.InputType.INPUT_4:
						radBtnPipInput4.Checked = true;
						break;
					case (int)PsaInput.InputType.INPUT_5:
						radBtnPipInput5.Checked = true;
						break;
					case (int)PsaInput.InputType.INPUT_6:
						radBtnPipInput6.Checked = true;
						break;
					case (int)PsaInput.InputType.INPUT_7:
						radBtnPipInput7.Checked = true;
						break;
					default:
						break;
				}

				UpdateBtnPipInpBackground();
			}
		}

		/// <summary>
		/// Function to update the Pip state.
		/// </summary>
		/// <param name="pipResp"> Device response to process. </param>
		private void UpdatePip(RespEntry pipResp)
		{
			int pipMode = -1;

			try
			{
				if (IsValidResponse(pipResp))
				{
					string pipRxData = pipResp.RxData;
					Int32.TryParse(pipRxData.Substring(pipResp.RxTag.Length), out pipMode);

					if (psaData != null)
					{
						psaData.PipMode = pipMode;
						ShowPipInpSelect(pipMode);
						ShowAvailableInput(pipMode);

						// A PIP mode of 0 means PIP is off. The information bar is queried again
						// to show the single-input state.
						if (pipMode == 0)
						{
							QueryInfoRequest();
						}
					}

					// Clear the command from the command queue.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.Pip);
					}
				}
				else
				{
					// Unlike most handlers here, an invalid PIP reply is passed with true to
					// HandleInvalidResp.
					HandleInvalidResp(pipResp, true);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}
		#endregion

		#region Update Auto Image Methods
		/// <summary>
		/// Function to update the auto image for the input table.
		/// </summary>
		/// <param name="autoImageResp"> Device response to process. </param>
		private void UpdateAutoImage(RespEntry autoImageResp)
		{
			int inpNum;
			int autoImageState = -1;

			try
			{
				if (IsValidResponse(autoImageResp))
				{
					string[] splitData = Regex.Split(autoImageResp.RxData.Remove(0, autoImageResp.RxTag.Length), DeviceStrings.AsterikDelimeter);
					if (splitData.GetLength(0) > 1)
					{
						Int32.TryParse(splitData[0], out inpNum);
						Int32.TryParse(splitData[1], out autoImageState);

						DeviceInput inp = psaData.GetInput(inpNum);
						if (inp != null)
						{
							inp.AutoImage = autoImageState;

							// Any nonzero state converts to true.
							bool boolAutoImageState = Convert.ToBoolean(autoImageState);
							if (dgvInpConfig.CurrentCell != null)
							{
								int currRow = dgvInpConfig.CurrentCell.RowIndex;
								// Grid rows are zero-based and inputs start at 1, so input 3 is
								// row 2. When the row being updated is the current row, the
								// selection is moved to colInput first and then back to
								// colAutoImage. An input number of 0 or one above the row count
								// throws.
								if (currRow == (inpNum - 1))
								{
									dgvInpConfig.Rows[inpNum - 1].Cells["colInput"].Selected = true;
									dgvInpConfig.Rows[inpNum - 1].Cells["colAutoImage"].Value = boolAutoImageState;
									dgvInpConfig.Rows[inpNum - 1].Cells["colAutoImage"].Selected = true;
								}
								else
								{
									// Update the auto image column for the designated input index.
									dgvInpConfig.Rows[inpNum - 1].Cells["colAutoImage"].Value = boolAutoImageState;
								}
							}
							else
							{
								// Update the auto image column for the designated input index.
								dgvInpConfig.Rows[inpNum - 1].Cells["colAutoImage"].Value = boolAutoImageState;
							}
						}
					}
					else
					{
						// The device has returned a malformed value. Query the device with updated settings.
						QueryInfoRequest();
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.InpAutoImage);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}
		#endregion

		#region Update User Preset Methods
		/// <summary>
		/// Function to update user preset information.
		/// </summary>
		/// <param name="viewUserPresetResp"> Device response to process. </param>
		private void UpdateViewUserPreset(RespEntry viewUserPresetResp)
		{
			try
			{
				if (IsValidResponse(viewUserPresetResp))
				{
					cmbUserPresetRecall.Items.Clear();
					// The reply is read from its first character with no tag removed. Character i
					// is '1' when preset i+1 exists. It needs at least 16 characters, otherwise
					// the index throws, which the general Exception handler catches.
					char[] recvArray = viewUserPresetResp.RxData.ToCharArray();
					for (int i = 0; i < 16; i++)
					{
						if (recvArray[i] == '1')
						{
							psaData.UserPresetsArray[i] = 1;

							string presetNumStr = string.Empty;
							presetNumStr = string.Format("{0}", i + 1);
							string presetNumDisplayStr = "Preset #" + presetNumStr;
							cmbUserPresetRecall.Items.Add(presetNumDisplayStr);
						}
						else
						{
							psaData.UserPresetsArray[i] = 0;
						}
					}

					// When no presets exist, a placeholder entry is added so that SelectedIndex 0
					// is still valid. Recall is disabled in this case.
					if (cmbUserPresetRecall.Items.Count == 0)
					{
						cmbUserPresetRecall.Items.Add("n/a");
						btnUserPresetRecall.Enabled = false;
					}
					else
					{
						btnUserPresetRecall.Enabled = true;
					}

					cmbUserPresetRecall.SelectedIndex = 0;
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.ViewUserPresets);
				}
			}
			catch (Exception exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update combobox with saved user preset.
		/// </summary>
		/// <param name="savUserPresetResp"> Device response to process. </param>
		private void UpdateSaveUserPreset(RespEntry savUserPresetResp)
		{
			int presetNumber = -1;

			try
			{
				if (IsValidResponse(savUserPresetResp))
				{
					string savUserPresetRxData = savUserPresetResp.RxData;
					Int32.TryParse(savUserPresetRxData.Substring(savUserPresetResp.RxTag.Length), out presetNumber);

					if (psaData != null)
					{
						// Valid input value.
						if (psaData.IsValidUserPreset(presetNumber))
						{
							// Preset numbers start at 1, so preset 5 sets array slot 4. The list
							// below is rebuilt from the cached array, not from the reply.
							psaData.UserPresetsArray[presetNumber - 1] = 1;
						}

						cmbUserPresetRecall.Items.Clear();
						for (int i = 0; i < 16; i++)
						{
							string presetNumDisplayStr = string.Empty;
							if (psaData.UserPresetsArray[i] == 1)
							{
								string presetNumStr = string.Empty;
								presetNumStr = string.Format("{0}", i + 1);
								presetNumDisplayStr = "Preset #" + presetNumStr;
								cmbUserPresetRecall.Items.Add(presetNumDisplayStr);
							}
						}

						if (cmbUserPresetRecall.Items.Count == 0)
						{
							cmbUserPresetRecall.Items.Add("n/a");
							btnUserPresetRecall.Enabled = false;
						}
						else
						{
							btnUserPresetRecall.Enabled = true;
						}

						cmbUserPresetRecall.SelectedIndex = 0;
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.SaveUserPreset);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to recall PSA user presets.
		/// </summary>
		/// <param name="recallUserPresetResp"> Device response to process. </param>
		private void UpdateRecallUserPreset(RespEntry recallUserPresetResp)
		{
			int presetNumber = -1;

			try
			{
				if (IsValidResponse(recallUserPresetResp))
				{
					string recallUserPresetRxData = recallUserPresetResp.RxData;
					// Get the value of the user preset.
					Int32.TryParse(recallUserPresetRxData.Substring(recallUserPresetResp.RxTag.Length), out presetNumber);

					if (psaData != null)
					{
						// Valid preset value.
						if (psaData.IsValidUserPreset(presetNumber))
						{
							// Update preset output dependent data.
							QueryOutpConfig();

							// Update preset input dependent data.
							if (psaData.PipMode != (int)PsaInput.InputType.INPUT_PIP_OFF)
							{
								QueryInpDependentData(psaData.PipMode);
							}
							else
							{
								QueryInpDependentData(psaData.InputSelect);
							}
						}
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.RecallUserPreset);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}
		#endregion

		#region Update Input Preset Methods
		/// <summary>
		/// Function to update input preset information.
		/// </summary>
		/// <param name="viewInpPresetResp"> Device response to process. </param>
		private void UpdateViewInpPreset(RespEntry viewInpPresetResp)
		{
			try
			{
				if (IsValidResponse(viewInpPresetResp))
				{
					cmbInpPresetRecall.Items.Clear();
					char[] recvArray = viewInpPresetResp.RxData.ToCharArray();
					// This works the same as user presets but reads 128 characters. A shorter
					// reply throws, and the general handler catches it.
					for (int i = 0; i < 128; i++)
					{
						if (recvArray[i] == '1')
						{
							psaData.InputPresetsArray[i] = 1;

							string presetNumStr = string.Empty;
							presetNumStr = string.Format("{0}", i + 1);
							string presetNumDisplayStr = "Preset #" + presetNumStr;
							cmbInpPresetRecall.Items.Add(presetNumDisplayStr);
						}
						else
						{
							psaData.InputPresetsArray[i] = 0;
						}
					}

					if (cmbInpPresetRecall.Items.Count == 0)
					{
						cmbInpPresetRecall.Items.Add("n/a");
						btnInpPresetRecall.Enabled = false;
					}
					else
					{
						btnInpPresetRecall.Enabled = true;
					}

					cmbInpPresetRecall.SelectedIndex = 0;
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.ViewInputPresets);
				}
			}
			catch (Exception exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to update combobox with saved input preset.
		/// </summary>
		/// <param name="savInpPresetResp"> Device response to process. </param>
		private void UpdateSaveInpPreset(RespEntry savInpPresetResp)
		{
			int presetNumber = -1;

			try
			{
				if (IsValidResponse(savInpPresetResp))
				{
					string savInpPresetRxData = savInpPresetResp.RxData;
					Int32.TryParse(savInpPresetRxData.Substring(savInpPresetResp.RxTag.Length), out presetNumber);

					if (psaData != null)
					{
						// Valid input value.
						if (psaData.IsValidInpPreset(presetNumber))
						{
							// Preset n sets slot n-1.
							psaData.InputPresetsArray[presetNumber - 1] = 1;
						}

						cmbInpPresetRecall.Items.Clear();
						for (int i = 0; i < 128; i++)
						{
							string presetNumDisplayStr = string.Empty;
							if (psaData.InputPresetsArray[i] == 1)
							{
								string presetNumStr = string.Empty;
								presetNumStr = string.Format("{0}", i + 1);
								presetNumDisplayStr = "Preset #" + presetNumStr;
								cmbInpPresetRecall.Items.Add(presetNumDisplayStr);
							}
						}

						if (cmbInpPresetRecall.Items.Count == 0)
						{
							cmbInpPresetRecall.Items.Add("n/a");
							btnInpPresetRecall.Enabled = false;
						}
						else
						{
							btnInpPresetRecall.Enabled = true;
						}

						cmbInpPresetRecall.SelectedIndex = 0;
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.SaveInpPreset);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Function to recall PSA input presets.
		/// </summary>
		/// <param name="recallInpPresetResp"> Device response to process. </param>
		private void UpdateRecallInpPreset(RespEntry recallInpPresetResp)
		{
			int presetNumber = -1;

			try
			{
				if (IsValidResponse(recallInpPresetResp))
				{
					string recallInpPresetRxData = recallInpPresetResp.RxData;
					// Get the value of the input preset.
					Int32.TryParse(recallInpPresetRxData.Substring(recallInpPresetResp.RxTag.Length), out presetNumber);

					if (psaData != null)
					{
						// Valid preset value.
						if (psaData.IsValidInpPreset(presetNumber))
						{
							// Update preset input configuration data.
							QueryInpConfig();

							// Update preset output dependent data.
							QueryOutpConfig();

							// Update preset input dependent data.
							if (psaData.PipMode != (int)PsaInput.InputType.INPUT_PIP_OFF)
							{
								QueryInpDependentData(psaData.PipMode);
							}
							else
							{
								QueryInpDependentData(psaData.InputSelect);
							}
						}
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.RecallInpPreset);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}
		#endregion

		#region UpdatePipPreset Methods
		/// <summary>
		/// Updates and displays the results of saving a PIP preset.
		/// </summary>
		/// <param name="savPipPresetResp"> Device response to process. </param>
		private void UpdateSavePipPreset(RespEntry savPipPresetResp)
		{
			int presetNumber = -1;   // The preset number save command.

			try
			{
				if (IsValidResponse(savPipPresetResp))
				{
					string savPipPresetRxData = savPipPresetResp.RxData;
					Int32.TryParse(savPipPresetRxData.Substring(savPipPresetResp.RxTag.Length), out presetNumber);

					// is the value valid?
					if ((presetNumber >= (int)PipPreset.PIP_PRESET_1) && (presetNumber <= (int)PipPreset.PIP_PRESET_16))
					{
						// Note: The indexes of the comboBox items (0-15) are one less than the preset numbers they represent (1-16)
						cmbPipPresetSave.SelectedIndex = presetNumber - 1;
					}
					else
					{
						// Out-of-range replies reset the user-preset recall box, not the PIP
						// combo.
						cmbUserPresetRecall.SelectedIndex = 0;
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.SavePipPreset);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Tells the PSA to save a PIP preset.
		/// </summary>
		/// <seealso cref="SavePipPreset(int)"> For further information, see the SavePipPreset() function. </seealso>
		private void btnPipPresetSave_Click(Object sender, EventArgs e)
		{
			// Get the currently selected item's index in the combo box and transform that into the corresponding preset number.
			int presetNumber = cmbPipPresetSave.SelectedIndex + 1;

			try
			{
				SavePipPreset(presetNumber);
			}
			catch (Exception exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Updates and displays the results of recalling a PIP preset.
		/// </summary>
		/// <param name="recallPipPresetResp"> Device response to process. </param>
		private void UpdateRecallPipPreset(RespEntry recallPipPresetResp)
		{
			int presetNumber = -1;   // The preset number received back from the device.

			try
			{
				if (IsValidResponse(recallPipPresetResp))
				{
					string recallPipPresetRxData = recallPipPresetResp.RxData;
					Int32.TryParse(recallPipPresetRxData.Substring(recallPipPresetResp.RxTag.Length), out presetNumber);

					// is the value valid?
					if ((presetNumber >= (int)PipPreset.PIP_PRESET_1) && (presetNumber <= (int)PipPreset.PIP_PRESET_16))
					{
						GetCurrentImage();        // Update the current image resolutions in the output table.
						QueryOutpConfig();        // Update PIP preset output configurations.
						QueryInfoRequest();       // Update the information bar.
					}
				}

				// Clear the command from the command queue.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.RecallPipPreset);
				}
			}
			catch (ArgumentOutOfRangeException exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}

		/// <summary>
		/// Tells the PSA to recall a particular PIP preset.
		/// </summary>
		/// <seealso cref="RecallPipPreset(int)"> For further information, see the RecallPipPreset() function. </seealso>
		private void btnPipPresetRecall_Click(Object sender, EventArgs e)
		{
			int presetNumber = -1;   // Preset number parsed from the selected item in the PIP combo box.

			try
			{
				// Parse the selected item so we know which preset number was selected.
				String displayStr = cmbPipPresetRecall.SelectedItem.ToString();
				// The number after '#' is parsed, so "Preset #7" gives 7. A null selection throws,
				// and the handler here catches it.
				Int32.TryParse(displayStr.Substring(displayStr.IndexOf('#') + 1), out presetNumber);

				RecallPipPreset(presetNumber);
			}
			catch (Exception exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
			}
		}
		#endregion

		#region Update a NumericUpDown Value
		/// <summary>
		/// Function to update a numeric up/down value.
		/// </summary>
		/// <param name="lsvImages"> Extended listview. </param>
		/// <param name="numUpDown"> Numeric up/down control. </param>
		/// <param name="updatedItem"> Updated listview item. </param>
		/// <param name="imgVal"> integer to update control.</param>
		private void UpdateNumUpDownImage(ExtendedListView lsvImages, NumericUpDown numUpDown, int updatedItem, int imgVal)
		{
			if ((lsvImages != null) && (numUpDown != null))
			{
				ListViewItem currentItem = lsvImages.ItemIndex;
				if ((currentItem != null) && (updatedItem == currentItem.Index))
				{
					// The spinner is updated only while it is editing the same row and the value
					// is within its limits. Setting Value outside those limits would throw.
					if ((numUpDown.Visible) && (imgVal >= numUpDown.Minimum) && (imgVal <= numUpDown.Maximum))
					{
						numUpDown.Value = imgVal;
					}
				}
			}
		}
		#endregion

		#region Update Scan Image Methods
		/// <summary>
		/// Cleans the extended listview if device response is malformed.
		/// </summary>
		/// <param name="unitResp"> Device response to process. </param>
		private void CleanLsvScanImageItem(RespEntry unitResp)
		{
			try
			{
				// If there is no command issued against the device, update the textbox along with the listview item.
				if (unitResp.TxParams == null)
				{
					if (numUpDownScanImageControls.Visible)
					{
						lsvScanImageControls.EndEditing(false);
						numUpDownScanImageControls.Visible = false;
					}
				}
			}
			catch (Exception exp)
			{
				Console.WriteLine(DeviceStrings.ExceptionMessage, exp.Message);
				// The exception is logged and then rethrown, so the calling handler still sees it.
				throw;
			}
		}

		/// <summary>
		/// Function to update the individual listview with the the value input param.
		/// </summary>
		/// <param name="cmdName"> The command name of the param to update the listview with. </param>
		/// <param name="imgVal"> Current position/size value of a input. </param>
		private void UpdateLsvScanImageItem(CmdName cmdName, int imgVal)
		{
			string updateValue = string.Empty;
			// This uses the same marker rules as the zoom/pan list: notAvailable shows the
			// not-available text, and blankValue or other negative values leave the cell empty.
			if (imgVal >= 0)
			{
				updateValue = imgVal.ToString();
			}
			else if (imgVal == notAvailable)
			{
				updateValue = DeviceStrings.NotAvailable;
			}
			else if (imgVal == blankValue)
			{
				updateValue = string.Empty;
			}

			switch (cmdName)
			{
				case CmdName.ScanHorzPosition:
					lsvScanImageControls.Items[(int)ScanPictItem.HorzPosition].SubItems[1].Text = updateValue;
					break;
				case CmdName.ScanVertPosition:
					lsvScanImageControls.Items[(int)ScanPictItem.VertPositon].SubItems[1].Text = updateValue;
					break;
				case CmdName.ScanHorzSize:
					lsvScanImageControls.Items[(int)ScanPictItem.HorzSize].SubItems[1].Text = updateValue;
					break;
				case CmdName.ScanVertSize:
					lsvScanImageControls.Items[(int)ScanPictItem.VertSize].SubItems[1].Text = updateValue;
					break;
				default:
					break;
			}
		}
		#endregion        

		#endregion
	}
}
