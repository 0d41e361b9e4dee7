using System;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
	public partial class PsaControl : DeviceControl
	{
		#region Form1 event proc
		private void btnInpPresetRecall_Click(object sender, EventArgs e)
		{
			string inpPreset = cmbInpPresetRecall.SelectedItem.ToString();
			int preset = -1;
			// The preset number is the text after '#', so "Preset #2" gives 2. If there is no '#',
			// IndexOf returns -1 and the whole string is parsed. A failed parse sets preset to 0,
			// not -1.
			int.TryParse(inpPreset.Substring(inpPreset.IndexOf('#') + 1), out preset);
			RecallInpPreset(preset);
		}
		#endregion

		#region Form3 Image PIP methods
		/// <summary>
		/// PSA save the current PIP setting to a given preset number.
		/// </summary>
		/// <param name="preset">preset number: 0, 1 or 2</param>
		public void SavePipPreset(int preset)
		{
			// Each setter queues a ready command and then enables the timer, which drives the
			// sending. The parameter array carries the preset number.
			object[] parm4Obj = { preset };
			CmdEntry cmdRq = new CmdEntry(CmdName.SavePipPreset, CmdType.Save, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// PSA recall a given PIP setting preset.
		/// </summary>
		/// <param name="preset">preset number: 0, 1 or 2</param>
		public void RecallPipPreset(int preset)
		{
			object[] parm4Obj = { preset };
			CmdEntry cmdRq = new CmdEntry(CmdName.RecallPipPreset, CmdType.Recall, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		} 
		#endregion

		#region Form5 Scan Convert events & methods
		private void lsvScanImageControls_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
		{
            numUpDownScanImageControls.Minimum = 0;
            numUpDownScanImageControls.Maximum = 4095;
			lsvScanImageControls.StartEditing(numUpDownScanImageControls, e.Item, 1);
		}

		private void numUpDownScanImageControls_ValueChanged(object sender, EventArgs e)
		{
			ListViewItem lsvItem = this.lsvScanImageControls.ItemIndex;
			if (lsvItem != null)
			{
				int value = (int)this.numUpDownScanImageControls.Value;
				// The row index of the list view item selects the scan setting. This relies on the
				// row order matching ScanPictItem.
				switch ((ScanPictItem)lsvItem.Index)
				{
					case ScanPictItem.HorzPosition:
						SetScanHorzPosition(value);
						break;
					case ScanPictItem.VertPositon:
						SetScanVertPosition(value);
						break;
					case ScanPictItem.HorzSize:
						SetScanHorzSize(value);
						break;
					case ScanPictItem.VertSize:
						SetScanVertSize(value);
						break;
				}
			}
		}

		private void cmbScanOutpFormat_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// The combo box index is sent as the output format code, so the item order must match
			// the device codes.
			int outpFormat = cmbScanOutpFormat.SelectedIndex;
			SetScanOutpFormat(outpFormat);
		}

		private void radBtnNtscStandard_Click(object sender, EventArgs e)
		{
			const int outpStd = 0;  // NTSC
			SetScanOutpStandard(outpStd);
		}

		private void radBtnPalStandard_Click(object sender, EventArgs e)
		{
			const int outpStd = 1;  // PAL
			SetScanOutpStandard(outpStd);
		}

		private void cmbScFlicker_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int flickerMode = cmbScFlicker.SelectedIndex;
			SetScanFlickerFilter(flickerMode);
		}

		private void cmbScHorizontal_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int horzMode = cmbScHorizontal.SelectedIndex;
			SetScanHorzFilter(horzMode);
		}

		private void cmbEncoder_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int encoderMode = cmbScEncoder.SelectedIndex;
			SetScanEncoderFilter(encoderMode);
		}
		#endregion

		#region Form1 PIP events & methods
		private void radBtnPip_Click(object sender, EventArgs e)
		{
			int inpSel = -1;
			RadioButton radBtn = (RadioButton)sender;
			if (radBtn != null)
			{
				switch (radBtn.Name)
				{
					case "radBtnPipOff":
						inpSel = 0;
						break;
					case "radBtnPipInput1":
						inpSel = 1;
						break;
					case "radBtnPipInput2":
						inpSel = 2;
						break;
					case "radBtnPipInput3":
						inpSel = 3;
						break;
					case "radBtnPipInput4":
						inpSel = 4;
						break;
					case "radBtnPipInput5":
						inpSel = 5;
						break;
					case "radBtnPipInput6":
						inpSel = 6;
						break;
					case "radBtnPipInput7":
						inpSel = 7;
						break;
				}
				// A button already shown in this green is treated as the active PIP input, so
				// clicking it again sends no SetPip. An unrecognised button name leaves inpSel at
				// -1.
				if (radBtn.Checked && radBtn.BackColor != System.Drawing.Color.FromArgb(127, 255, 0))  // setpip command change radio button color
				{
					SetPip(inpSel);
				}
			}
		}

		private void btnPipSwap_Click(object sender, EventArgs e)
		{
			SetPipSwap();
		} 
		#endregion

		#region Form Setup On Screen Display (OSD) methods
		/// <summary>
		/// PSA OSD display mode, OSD mode with menu or on video screen.
		/// </summary>
		/// <param name="osdMode">OSD mode: 0 - OSD show in menu, 1 - OSD show on Video screen</param>
		public override void SetOnScreenDisplay(int osdMode)
		{
			// Mode 0 is sent straight to the device. Any other mode opens the OSD settings dialog.
			if (osdMode == 0)
			{
				SetOsdMenuMode(osdMode);    
			}
			else
			{
				PsaOnDisplayScreenForm osdForm = new PsaOnDisplayScreenForm(this);
				osdForm.ShowDialog();
			}
		}
		#endregion

		#region Form setup Audio Switcher Sync event & methods
		public override void SetAudioSwitcherSync()
		{
			AudioSwitcherSync audSwSyncForm = new AudioSwitcherSync(this);
			audSwSyncForm.ShowDialog();
		}
		#endregion

		#region Form setup USBControl Panel event
		public override void SetTouchScreenPanel()
		{
			try
			{
				ModuleConfig modCfgForm = new ModuleConfig(this);  
				modCfgForm.ShowDialog();
			}
			catch (Exception ex)
			{
				// Any exception from building or showing the dialog is only written to the
				// console.
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
			}
		}
		#endregion

		#region Form info events & methods
		public string GetKernelVersion()
		{
			string kernelVer = string.Empty;
			CtrlCmdEventArgs cmdArg = new CtrlCmdEventArgs(CmdName.KernelVersion, CmdType.View, null, null, true);
			OnControlCmdEvent(ref cmdArg);
			// This sends the request synchronously and reads the reply from the event arguments.
			// It returns null when there is no reply data.
			if (cmdArg.RespEntry != null && cmdArg.RespEntry.RxData != null)
			{
				kernelVer = cmdArg.RespEntry.RxData;
			}
			else
			{
				kernelVer = null;
			}
			return kernelVer; 
		} 
		#endregion

		public void StartEvents() 
		{ 
			CtrlCmdEventArgs cmdArg = new CtrlCmdEventArgs(CmdName.StartEvents, CmdType.Set, null, null, true);
			OnControlCmdEvent(ref cmdArg);
		}

		#region Form1 Zooming & Panning Events
		private void lsvImageZoomPan_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
		{
			if (e.SubItem == 1 && 
				e.Item.SubItems[1].Text != DeviceStrings.NotAvailable) 
			{
				LsvSubItemEventArgs = e;
				if (e.Item.Index == 0) 
				{
					lsvImageZoomPan.StartEditing(numUpDownZoom, e.Item, 1);
				} 
				else if (e.Item.Index == 1) 
				{
					lsvImageZoomPan.StartEditing(hsbPan, e.Item, 1);
				} 
				else if (e.Item.Index == 2) 
				{
					lsvImageZoomPan.StartEditing(vsbPan, e.Item, 1);
				}
			}
		}

		private void numUpDownZoom_ValueChanged(object sender, EventArgs e)
		{
			int zoomValue = (int)numUpDownZoom.Value;
			SetZoom(zoomValue);
		}

		private void hsbPan_ValueChanged(object sender, EventArgs e)
		{
			ListViewItem lsvItem = this.lsvImageZoomPan.ItemIndex;
			if (lsvItem != null) 
			{
				// Value 3 means a right step and 1 means a left step. Any other value, including
				// the reset value 2, sends nothing.
				if (hsbPan.Value == 3) 
				{
					System.Console.WriteLine("Pan right: {0}", hsbPan.Value);
					SetPanRight();
				} 
				else if (hsbPan.Value == 1) 
				{
					System.Console.WriteLine("Pan left: {0}", hsbPan.Value); 
					SetPanLeft();
				} 
				else 
				{
					return;
				}
				// The scroll bar acts as a three-position rocker. Resetting it to the middle (2)
				// lets the next click in the same direction raise ValueChanged again. The
				// re-entrant call with value 2 takes the return branch, so nothing more is sent.
				hsbPan.Value = 2;
			}
		}

		private void vsbPan_ValueChanged(object sender, System.EventArgs e)
		{
			ListViewItem lsvItem = this.lsvImageZoomPan.ItemIndex;
			if (lsvItem != null) 
			{
				if (vsbPan.Value == 1) 
				{
					SetPanUp();
				} 
				else if (vsbPan.Value == 3) 
				{
					SetPanDown();
				} 
				else 
				{
					return;
				}
				// Resetting to the middle position re-arms the vertical rocker. The nested
				// ValueChanged call with 2 returns without sending.
				vsbPan.Value = 2;
			}
		}

		private void btnZoomIn_Click(object sender, EventArgs e)
		{
			// Each click queues five zoom steps.
			int nCmds = 5;
			for (int i = 0; i < nCmds; i++)
				SetZoomIn();
		}

		private void btnZoomOut_Click(object sender, EventArgs e)
		{
			int nCmds = 5;
			for (int i = 0; i < nCmds; i++)
				SetZoomOut();
		}
		#endregion

		#region Form2 Input configuration methods & events
		public int GetInpVidType(string vidType)
		{
			int videoType = -1;
			// Names not listed here return -1.
			switch (vidType)
			{
				case "RGB":
					videoType = 1;
					break;
				case "YUVp-HDTV":
					videoType = 2;
					break;
				case "RGBcvS":
					videoType = 3;
					break;
				case "YUVi":
					videoType = 4;
					break;
				case "S-Video":
					videoType = 5;
					break;
				case "Composite":
					videoType = 6;
					break;
				case "SDI":
					videoType = 7;
					break;
				case "HD-SDI":
					videoType = 8;
					break;
				case "DVI":
					videoType = 9;
					break;
				case "Auto":
					videoType = 10;
					break;
			}
			return videoType;
		}

		private void dgvInpConfig_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// The flag marks the next value change as user-driven. CellValueChanged sends a
			// command only while it is set and then clears it, so changes made by code send
			// nothing.
			cellClicked = true;
			try
			{
				int row = e.RowIndex + 1; // Inp number: 1, 2, ..., 5.
				// RowIndex is -1 for the header row, so row > 0 excludes header clicks.
				if (dgvInpConfig.Columns[e.ColumnIndex].Name == "colVidType" && row > 0)
				{
					DataGridViewComboBoxCell colVidType;
					colVidType = (DataGridViewComboBoxCell)dgvInpConfig.Rows[row - 1].Cells["colVidType"];
					dgvInpConfig.CurrentCell = colVidType;
					dgvSelComboBoxCell = colVidType;
					// The current video type is saved so that the Delete key can restore it.
					saveVidType = (string)colVidType.Value;
					// Editing starts and the drop-down opens, so a single click both selects the
					// cell and shows the choices.
					dgvInpConfig.BeginEdit(true);
					DataGridViewComboBoxEditingControl comboBoxEditControl = 
						(DataGridViewComboBoxEditingControl)dgvInpConfig.EditingControl;
					comboBoxEditControl.DroppedDown = true;
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
			}
		}


		private void dgvInpConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Only one edit after a click is forwarded to the device.
			if (cellClicked)
			{
				int videoType;
				int autoImage;
				int filmMode;
				int inpNum = e.RowIndex + 1;
				if (dgvInpConfig.Columns[e.ColumnIndex].Name == "colVidType")
				{
					DataGridViewComboBoxCell colVidType = 
						(DataGridViewComboBoxCell)dgvInpConfig.Rows[inpNum - 1].Cells["colVidType"]; 
					// Get Video Type
					string vidType = (string)colVidType.Value;
					videoType = GetInpVidType(vidType);
					SetInpVideoType(inpNum, videoType);
				}
				else if (dgvInpConfig.Columns[e.ColumnIndex].Name == "colAutoImage")
				{
					DataGridViewDisableCheckBoxCell colAutoImage = 
						(DataGridViewDisableCheckBoxCell)dgvInpConfig.Rows[e.RowIndex].Cells["colAutoImage"];
					// Auto Image
					autoImage = Convert.ToInt16(colAutoImage.Value);
					SetAutoImage(inpNum, autoImage);
				}
				else if (dgvInpConfig.Columns[e.ColumnIndex].Name == "colFilmMode")
				{
					DataGridViewDisableCheckBoxCell colFilmMode = 
						(DataGridViewDisableCheckBoxCell)dgvInpConfig.Rows[e.RowIndex].Cells["colFilmMode"];
					// Film Mode
					filmMode = Convert.ToInt16(colFilmMode.Value);
					SetFilmMode(inpNum, filmMode);
				}
				dgvInpConfig.Invalidate();
				cellClicked = false;
			}
		}

		private void dgvInpConfig_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if(dgvInpConfig.IsCurrentCellDirty)
			{
				// Committing at once makes combo box picks and checkbox toggles raise
				// CellValueChanged immediately, rather than when the cell loses focus.
				dgvInpConfig.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void numUpDownRgbDelay_ValueChanged(object sender, EventArgs e)
		{
			// The spinner is in nanoseconds and the device takes tenths of a nanosecond. For
			// example, 2.5 becomes 25, and the cast truncates any finer fraction.
			int value = (int)(10M * numUpDownRgbDelay.Value);  // [.1nS]
			// The delay is sent only when it differs from the last value held in psaData. This
			// avoids echoing back a value that came from the device.
			if (psaData != null && value != psaData.RgbDelay)
			{
				SetRgbDelay(value);
			}
		}
		#endregion

		#region Form3 Image Methods
		private void UpdateImageCapture(RespEntry imageCaptureResp)
		{
			try
			{
				if (IsValidResponse(imageCaptureResp) && psaData != null)
				{
					ShowDeviceFiles();
					OnStartCheckConnectAliveEvent(this, new EventArgs());	// Start checking connection alive
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
			finally
			{
                // This is in finally so the flag is set even when parsing throws. Otherwise,
                // further commands would stay blocked.
                Globals.processDone = true;		// Allow other commands after updating is complete
				txbSaveImageName.Text = "";		// Re-clear out previous entered name
			}
		}

		private void UpdateImageRecall(RespEntry imageRecallResp)
		{
			try
			{
				if (IsValidResponse(imageRecallResp) && psaData != null)
				{
					// Only replies that end in ".bmp" carry a file name. Any other reply means no
					// stored image is in use.
					if (imageRecallResp.RxData.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase)) 
					{
						// Response from recall command: RI03*XYZ.bmp
						// Get the image file name
						string fileName = imageRecallResp.RxData.Substring(imageRecallResp.RxData.IndexOf('*') + 1);
						labImageDisplay.Text = fileName;
						if (!IsAnnotator())     // USP 507 (without annotator)
						{
							int imageType;
							// The character at index 3 of the reply selects the layer, and 0 means
							// foreground. An unparsable character also parses to 0 and is shown as
							// foreground.
							string imageTypeStr = imageRecallResp.RxData.Substring(3, 1);
							int.TryParse(imageTypeStr, out imageType);
                            const int foreground = 0;
							if (imageType == foreground)
							{
								radBtnForeground.Checked = true;
								labImageDisplay.Text += " (Foreground)";
							}
							else
							{
								radBtnBackground.Checked = true;
								labImageDisplay.Text += " (Background)";
							}
						}
					}
					else
					{
						labImageDisplay.Text = "None";	// Current image used: Source configuration (Test Pattern)
						if (!IsAnnotator())         	// USP 507 (without annotator)
						{
							radBtnForeground.Checked = true;
						}
					}
				}
				// The pending CurrentImage request is removed from the queue whenever a reply is
				// handled, whether or not the reply was valid.
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.CurrentImage);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
			finally
			{
				// Other commands are released only when fewer than 3 are still queued.
				if (psaCmds.Count < 3)		// Allow other commands after updating is complete
				{
					Globals.processDone = true;
				}
			}
		}

		/// <summary>
		/// A valid SIS file name has maximum-character limit of 16 characters. 
		/// It can only start with a letter and end with a letter or number. 
		/// The body is allowed to have letters, numbers, and dashes.
		/// </summary> 
		/// <param name="inpName">image file name</param>
		/// <returns></returns>
		private bool IsValidName(string inpName)
		{
			bool valid = false;   // initially

			// Check if name is blank
			int len = inpName.Length;
			if (len == 0)   // blank=false
				return false;

            const int maxAllowedChar = 16;
			if (len > maxAllowedChar || len == 0)
				return false;

			// For non-blank input name
			// Characters must be in a range [a-z][A-Z][0-9][-]
			for (int i = 0; i < len; i++)
			{
                char c = (char)inpName[i];
				if (Char.IsLetterOrDigit(c) || c == '-')
				{
					// The first character must be a letter and the last must be a letter or digit.
					// Dashes are allowed only in between. A one-letter name such as "a" is valid.
					if (i == 0 || i == (len - 1))	// first or last char must be alphaNumeric 
					{
						if (i == 0)
						{
							if (Char.IsLetter(c))
							{
								valid = true;
								continue;
							}
							else
							{
								valid = false;
								break;
							}
						}
						else
						{
							if (Char.IsLetterOrDigit(c))
							{
								valid = true;
							}
							else
							{
								valid = false;
							}
						}
					}
					else
					{
						valid = true;
					}
				}
				else
				{
					valid = false;
					break;
				}
			}
			return valid;
		}

		/// <summary>
		/// Display the product name in the message box
		/// </summary>
		/// <returns>device name USP 507 or PSA 407</returns>
		private string DeviceName()
		{
			string deviceName = String.Empty;
			if (IsAnnotator())
			{
				deviceName = DeviceStrings.Psa407;
			}
			else    // USP 507, without annotator
			{
				deviceName = DeviceStrings.Usp507;
			}
			return deviceName;

		}

		private void btnImageCapture_Click(object sender, EventArgs e)
		{
			string inputName = txbSaveImageName.Text;
			bool valid = false;
			if (inputName != String.Empty)
			{
				valid = IsValidName(inputName);
				if (valid)
				{
					// The extension is appended after validation, so "Pic1" becomes "Pic1.bmp".
					// Only names of at most 16 characters, including ".bmp", are captured.
					if (!inputName.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase))
					{
						inputName += ".bmp";	// automatically add extension .bmp to a valid image name
					}
					// Limit the length of name within 16 chars
					if (inputName.Length <= 16)  
					{
						if (lsvImageSave.Items.Count > 0)
						{
							DialogResult result;
							foreach (ListViewItem item in this.lsvImageSave.Items)
							{
								// The comparison ignores case. A match asks for confirmation
								// before overwriting, and Cancel aborts the capture.
								if (String.Compare(inputName, item.Text, true) == 0)
								{
									result = MessageBox.Show(DeviceStrings.FileAlreadyExisted,
												DeviceName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
									if (result == DialogResult.OK)
									{
										CaptureImage(inputName);	// proceed to save image & update listview
										break;
									}
									else
									{
										return;
									}
								}
								else
								{
									// With no match, the capture is sent once, after the last
									// listed item has been compared.
									if (item.Index == (lsvImageSave.Items.Count - 1))
										CaptureImage(inputName);    // No match & all items have been checked.
								}
							}
						}
						else
						{
							CaptureImage(inputName);	// no image files listed yet
						}
					}
				}
				else
				{
					MessageBox.Show(DeviceStrings.ValidFileName, DeviceName(),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageBox.Show(DeviceStrings.BlankImageName, DeviceName(),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnImageRecall_Click(object sender, EventArgs e)
		{
			int index = -1;
			try
			{
				if (lsvImageSave.Items.Count > 0)
				{
					if (lsvImageSave.SelectedItems.Count > 0)
					{
						// Get the selected file name
						index = lsvImageSave.SelectedIndices[0];
						string fileName = lsvImageSave.Items[index].SubItems[0].Text;
						// Check the length of the selected image file name
						if (fileName.Length <= 16)
						{
                            // The wait dialog runs on its own thread for up to 10 seconds while
                            // the recall command is queued.
                            WaitData data = new WaitData { waitTime = 10000, timeIsOut = false, 
                                                            message = "Recalling image from the unit, please wait ..." };
							System.Threading.Thread progressWaitTask = new System.Threading.Thread(Globals.ShowWaitDialog)
							{
								Name = "Wait Dialog Thread"
							};
							progressWaitTask.Start(data);
							// An annotator model recalls the image directly. Otherwise, the
							// foreground or background option chooses the command.
							if (IsAnnotator())
							{
								RecallImage(fileName);
							}
							else    // USP 507 without annotator
							{
								if (radBtnForeground.Checked)
								{
									RecallImage(fileName);
								}
								else
								{
									RecallBkgrdImage(fileName);
								}
							}
						}
						else
						{
							MessageBox.Show(DeviceStrings.RecallFileLengthNotValid, DeviceName(),
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						MessageBox.Show(DeviceStrings.FileSelected, DeviceName(),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					MessageBox.Show(DeviceStrings.FileNotAvailable, DeviceName(),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}
		#endregion

		#region Form3 Text - response update method
		private void UpdateTextFont(RespEntry textFontResp)
		{
			try
			{
				if (IsValidResponse(textFontResp) && psaData != null)
				{
					// TF*XXX.FNT or TF01*XYZ.FNT
					string txtFontStr = textFontResp.RxData.Substring((textFontResp.RxData.IndexOf('*') + 1));
					// A font part of "0" means the default font is in use.
					if (txtFontStr == "0")                         // selected default font
					{
						lblCurFontFile.Text = "Default.fnt";
						chbDefaultFont.Checked = true;
					}
					else
					{
						lblCurFontFile.Text = txtFontStr;
						chbDefaultFont.Checked = false;
					}
				}
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.TextFont);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}

		#endregion

		#region Form2 Input Configuration Methods
		private void dgvInpConfig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			DataGridViewComboBoxEditingControl combo = e.Control as DataGridViewComboBoxEditingControl;
			if (combo != null)
			{
				// Remove an existing event-handler, if present, to avoid
				// adding multiple handlers when the editing control is reused.
				combo.KeyDown -= new KeyEventHandler(dgvInpVidTypeCmbEditControl_KeyDown);

				// Add the event handler. 
				combo.KeyDown += new KeyEventHandler(dgvInpVidTypeCmbEditControl_KeyDown);
			}
		}

		private void dgvInpVidTypeCmbEditControl_KeyDown(object sender, KeyEventArgs e)
		{
			DataGridViewComboBoxEditingControl combo = (DataGridViewComboBoxEditingControl)sender;

			// Intercept the key pressed if it is the Delete key
			if (e.KeyCode == Keys.Delete)
			{
				// Restore the saved video type.
				if (dgvSelComboBoxCell != null)
				{
					DataGridViewComboBoxCell colVidType;
					int row = dgvSelComboBoxCell.RowIndex + 1;
					colVidType = (DataGridViewComboBoxCell)dgvInpConfig.Rows[row - 1].Cells["colVidType"];
					// Delete restores the video type saved when the cell was clicked, instead of
					// clearing the cell.
					colVidType.Value = saveVidType;
				}
				e.Handled = false;
				saveVidType = String.Empty;
			}
		}
		#endregion

		#region Annotation Display Methods
		/// <summary>
		/// Send a command to get the Annotation Display setting of PSA.
		/// </summary>
		public void GetAnnotationDisplay()
		{
			CmdEntry cmdRq = new CmdEntry(CmdName.AnnotationDisplay, CmdType.View, null, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// Send a command to set the Annotation Display setting of PSA.
		/// </summary>
		/// <param name="selAnnotation">selected annotation</param>
		public void SetAnnotationDisplay(int selAnnotation)
		{
			object[] parm4Obj = { selAnnotation };
			CmdEntry cmdRq = new CmdEntry(CmdName.AnnotationDisplay, CmdType.Set, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

        /// <summary>
        /// Check the given annotation display value
        /// </summary>
        /// <param name="aDisplay">annotation display value</param>
        /// <returns></returns>
		private bool IsAnnotationDisplay(int aDisplay)
		{
			bool status = false;
			// Only values 0 through 3 are accepted as annotation display values.
			if ((0 <= aDisplay) && (aDisplay <= 3))
			{
				status = true;
			}
			return status;
		}

        /// <summary>
        /// Update the response reply from PSA to the form, annotation display.
        /// </summary>
        /// <param name="annDisplayResp">response from PSA</param>
		private void UpdateAnnotationDisplay(RespEntry annDisplayResp)
		{
			int annotationDispVal = -1;
			try
			{
				if (IsValidResponse(annDisplayResp))
				{
					// A response string for a query: APTT1.  A reply string from PSA: Ann0
					string answer = annDisplayResp.RxData;
					// The reply tag is stripped and the remainder is parsed. For example, "Ann0"
					// with tag "Ann" gives 0. A failed parse yields 0, and values outside 0..3
					// leave the form unchanged.
					int.TryParse(answer.Substring(annDisplayResp.RxTag.Length), out annotationDispVal);
					if (psaData != null && IsAnnotationDisplay(annotationDispVal))
					{
						psaData.AnnotationDisplay = annotationDispVal;
						cmbAnnotationDisplay.SelectedIndex = annotationDispVal;
					}
				}
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.AnnotationDisplay);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}

		private void cmbAnnotationDisplay_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int selAnnotation = cmbAnnotationDisplay.SelectedIndex;
			SetAnnotationDisplay(selAnnotation);
		}
		#endregion

		#region Cursor Display Methods
		/// <summary>
		/// Send a command to get the Cursor Display setting of PSA.
		/// </summary>
		public void GetCursorDisplay()
		{
			CmdEntry cmdRq = new CmdEntry(CmdName.CursorDisplay, CmdType.View, null, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// Send a command to set the Cursor Display setting of PSA.
		/// </summary>
		/// <param name="selCursor">selected cursor</param>
		public void SetCursorDisplay(int selCursor)
		{
			object[] parm4Obj = { selCursor };
			CmdEntry cmdRq = new CmdEntry(CmdName.CursorDisplay, CmdType.Set, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

        /// <summary>
        /// Check the return cursor value is correct.
        /// </summary>
        /// <param name="cursor">cursor value [0..3]</param>
        /// <returns>true - correct value, false - incorrect value.</returns>
        private bool IsCursorDisplay(int cursor)
		{
			bool status = false;
			if ((0 <= cursor) && (cursor <= 3))
			{
				status = true;
			}
			return status;
		}

        /// <summary>
        /// Update the response reply from PSA to the form, cursor display.
        /// </summary>
        /// <param name="cursorDisplayResp">response from PSA</param>
		private void UpdateCursorDisplay(RespEntry cursorDisplayResp)
		{
			int cursorDispVal = -1;
			try
			{
				if (IsValidResponse(cursorDisplayResp))
				{
					// A response string for a query: CPTT1.  A reply string from PSA: Cur0
					string answer = cursorDisplayResp.RxData;
					// "Cur0" minus the tag "Cur" gives 0. Only 0..3 reaches psaData and the combo
					// box.
					int.TryParse(answer.Substring(cursorDisplayResp.RxTag.Length), out cursorDispVal);
					if (psaData != null && IsCursorDisplay(cursorDispVal))
					{
						psaData.CursorDisplay = cursorDispVal;
						cmbCursorDisplay.SelectedIndex = cursorDispVal;
					}
				}
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.CursorDisplay);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}

		private void cmbCursorDisplay_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int selCursor = cmbCursorDisplay.SelectedIndex;
			SetCursorDisplay(selCursor);
		}
		#endregion

		#region Menu Display Methods
		/// <summary>
		/// Send a command to get the Menu Display setting of PSA.
		/// </summary>
		public void GetMenuDisplay()
		{
			CmdEntry cmdRq = new CmdEntry(CmdName.MenuDisplay, CmdType.View, null, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// Send a command to set the Menu Display setting of PSA.
		/// </summary>
		/// <param name="selMenu">selected menu</param>
		public void SetMenuDisplay(int selMenu)
		{
			object[] parm4Obj = { selMenu };
			CmdEntry cmdRq = new CmdEntry(CmdName.MenuDisplay, CmdType.Set, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// Check the return menu value is correct.
		/// </summary>
		/// <param name="menu">menu value [0..3]</param>
		/// <returns>true - correct value, false - incorrect value.</returns>
		private bool IsMenuDisplay(int menu)
		{
			bool status = false;
			if ((0 <= menu) && (menu <= 3))
			{
				status = true;
			}
			return status;
		}
		/// <summary>
		/// Update the response reply from PSA to the form, menu display.
		/// </summary>
		/// <param name="menuDisplayResp">response from PSA</param>
		private void UpdateMenuDisplay(RespEntry menuDisplayResp)
		{
			int menuDispVal = -1;
			try
			{
				if (IsValidResponse(menuDisplayResp))
				{
					// A response string for a query: MPTT1.  A reply string from PSA: Menu0
					string answer = menuDisplayResp.RxData;
					// "Menu0" minus the tag "Menu" gives 0. Only 0..3 updates the form, because
					// the combo box index must exist.
					int.TryParse(answer.Substring(menuDisplayResp.RxTag.Length), out menuDispVal);
					if (psaData != null && IsMenuDisplay(menuDispVal))
					{
						psaData.MenuDisplay = menuDispVal;
						cmbMenuDisplay.SelectedIndex = menuDispVal;
					}
				}
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.MenuDisplay);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}

		private void cmbMenuDisplay_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int selMenu = cmbMenuDisplay.SelectedIndex;
			SetMenuDisplay(selMenu);
		}
		#endregion

		#region On-Screen Menu Duration Methods
		/// <summary>
		/// Send a command to get the On-Screen Menu Duration time of PSA.
		/// </summary>
		public void GetMenuDuration()
		{
			CmdEntry cmdRq = new CmdEntry(CmdName.MenuDuration, CmdType.View, null, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// Send a command to set the On-Screen Menu Duration time of PSA.
		/// </summary>
		/// <param name="menuDuration">On-Screen Menu Duration time</param>
		public void SetMenuDuration(int menuDuration)
		{
			object[] parm4Obj = { menuDuration };
			CmdEntry cmdRq = new CmdEntry(CmdName.MenuDuration, CmdType.Set, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}
		/// <summary>
		/// Update the response reply from PSA to the form, On-Screen Menu Duration.
		/// </summary>
		/// <param name="menuDurationResp">response from PSA</param>
		private void UpdateMenuDuration(RespEntry menuDurationResp)
		{
			int menuDurVal = -1;
			try
			{
				if (IsValidResponse(menuDurationResp))
				{
					// A response string for a query: MDT.  A reply string from PSA: Dur005.
					string answer = menuDurationResp.RxData;
					// "Dur005" minus the tag "Dur" gives 5. A value of 0 means no timeout, so the
					// checkbox is checked and the spinner is disabled.
					int.TryParse(answer.Substring(menuDurationResp.RxTag.Length), out menuDurVal);
					if (psaData != null)
					{
						psaData.MenuDuration = menuDurVal;
						if (menuDurVal == 0)
						{
							chbMenuDuration.Checked = true;
							numUpDownMenuDuration.Enabled = false;
						} 
						else	// 1, 2, 3, 4, ....
						{
							chbMenuDuration.Checked = false;
							numUpDownMenuDuration.Enabled = true;
							// The spinner is not overwritten while the user holds the mouse on a
							// spinner.
							if (!this.mouseDown)
							{
								numUpDownMenuDuration.Value = menuDurVal;
							}
						}
					}
					// The MenuDuration request is removed from the queue only when the reply is
					// valid.
					if (psaCmds.Count > 0)
					{
						ClearCmd(CmdName.MenuDuration);
					}
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}

		private void chbMenuDuration_Click(object sender, EventArgs e)
		{
			const int selMenuDuration = 0; // Forever returns to switcher
			// Checking the box sends 0, meaning no timeout. Unchecking it sends the spinner's
			// current value.
			if (chbMenuDuration.Checked)
			{
				SetMenuDuration(selMenuDuration);
				numUpDownMenuDuration.Enabled = false;
			}
			else
			{
				numUpDownMenuDuration.Enabled = true;
				// Save the value before calling the send command 
				SetMenuDuration((int)numUpDownMenuDuration.Value);
			}
		}

		private void numUpDownMenuDuration_ValueChanged(object sender, EventArgs e)
		{
			int value = (int)numUpDownMenuDuration.Value;
			// Only values that differ from the last reported duration are sent, so a reply setting
			// the spinner is not sent back.
			if (psaData != null && value != psaData.MenuDuration)
			{
				SetMenuDuration(value);
			}
		} 
		#endregion

		#region OSD Clock Horizontal Position Methods
		/// <summary>
		/// Send a command to get the OSD clock horizontal Position of PSA.
		/// </summary>
		public void GetOsdClockHorzPosition()
		{
			CmdEntry cmdRq = new CmdEntry(CmdName.OsdClockHorzPosition, CmdType.View, null, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// Send a command to set the OSD clock horizontal Position of PSA.
		/// </summary>
		/// <param name="clockHorzPosition">OSD clock horizontal Position</param>
		public void SetOsdClockHorzPosition(int clockHorzPosition)
		{
			object[] parm4Obj = { clockHorzPosition };
			CmdEntry cmdRq = new CmdEntry(CmdName.OsdClockHorzPosition, CmdType.Set, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}
		/// <summary>
		/// Update the response reply from PSA to the form, clock horizontal position.
		/// </summary>
		/// <param name="clockHorzPositionResp">response from PSA</param>
		private void UpdateOsdClockHorzPosition(RespEntry clockHorzPositionResp)
		{
			int clockHorzPosition = -1;
			try
			{
				if (IsValidResponse(clockHorzPositionResp))
				{
					// A response string for a query: CKHPT.  A reply string from PSA: CkXPo_31.  
					string answer = clockHorzPositionResp.RxData;
					int.TryParse(answer.Substring(clockHorzPositionResp.RxTag.Length), out clockHorzPosition);
					if (psaData != null)
					{
						psaData.OsdClockHorzPosition = clockHorzPosition;
						// While the mouse button is held on the spinner, device replies do not
						// overwrite the value the user is still changing.
						if (!this.mouseDown)
						{
							// Mouse key was released
							numUpDownOsdClockHorzPosition.Value = clockHorzPosition - 2048;
						}
					}
				}
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.OsdClockHorzPosition);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}

		private void numUpDownOsdClockHorzPosition_MouseDown(object sender, MouseEventArgs e)
		{
			SetTickCount();
            mouseDown = true;
		}

		private void numUpDownOsdClockHorzPosition_MouseUp(object sender, MouseEventArgs e)
		{
			ResetTickCount();
            mouseDown = false;
		}

		private void numUpDownOsdClockHorzPosition_ValueChanged(object sender, EventArgs e)
		{
			// The spinner shows the position relative to 2048, while the device takes the raw
			// value. For example, a spinner value of -10 is sent as 2038.
			int value = (int)numUpDownOsdClockHorzPosition.Value + 2048;
			GetElapsedTime();
			// Only values that differ from the last device-reported position are sent. Without
			// this check, setting the spinner from a reply would send the same value back to the
			// device.
			if (psaData != null && value != psaData.OsdClockHorzPosition)
			{
                // Each change blocks the UI thread for 100 ms before the command is queued. This
                // spaces out the commands produced by a held spinner arrow.
                const int delayTime = 100;
                System.Threading.Thread.Sleep(delayTime);
				SetOsdClockHorzPosition(value);
			}
        } 
        #endregion

		#region OSD Clock Vertical Position Methods
		/// <summary>
		/// Send a command to get the OSD clock vertical Position of PSA.
		/// </summary>
		public void GetOsdClockVertPosition()
		{
			CmdEntry cmdRq = new CmdEntry(CmdName.OsdClockVertPosition, CmdType.View, null, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		/// <summary>
		/// Send a command to set the OSD clock vertical Position of PSA.
		/// </summary>
		/// <param name="clockVertPosition">OSD clock vertical Position value</param>
		public void SetOsdClockVertPosition(int clockVertPosition)
		{
			object[] parm4Obj = { clockVertPosition };
			CmdEntry cmdRq = new CmdEntry(CmdName.OsdClockVertPosition, CmdType.Set, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}
		/// <summary>
		/// Update the response reply from PSA to the form, clock vertical position.
		/// </summary>
		/// <param name="clockVertPositionResp">response from PSA</param>
		private void UpdateOsdClockVertPosition(RespEntry clockVertPositionResp)
		{
			int clockVertPosition = -1;
			try
			{
				if (IsValidResponse(clockVertPositionResp))
				{
					// A response string for a query: CKVPT.  A reply string from PSA: CkYPo_31.  
					string answer = clockVertPositionResp.RxData;
					int.TryParse(answer.Substring(clockVertPositionResp.RxTag.Length), out clockVertPosition);
					if (psaData != null)
					{
						psaData.OsdClockVertPosition = clockVertPosition;
						if (!this.mouseDown)
						{
							// This is the inverse of the vertical offset, shown only while the
							// mouse is not held on the spinner.
							this.numUpDownOsdClockVertPositon.Value = clockVertPosition - 2048;
						}
					}
				}
				if (psaCmds.Count > 0)
				{
					ClearCmd(CmdName.OsdClockVertPosition);
				}
			}
			catch (ArgumentOutOfRangeException err)
			{
				System.Console.WriteLine(DeviceStrings.ExceptionMessage, err.Message);
			}
		}

		private void numUpDownOsdClockVertPositon_MouseDown(object sender, MouseEventArgs e)
		{
			SetTickCount();
            mouseDown = true;
		}

		private void numUpDownOsdClockVertPositon_MouseUp(object sender, MouseEventArgs e)
		{
			ResetTickCount();
            mouseDown = false;
		}

		private void numUpDownOsdClockVertPositon_ValueChanged(object sender, EventArgs e)
		{
			// The same ±2048 offset is used for the vertical clock position. For example, a
			// spinner value of 0 is sent as 2048.
			int value = (int)numUpDownOsdClockVertPositon.Value + 2048;
			GetElapsedTime();
			if (psaData != null && value != psaData.OsdClockVertPosition)
			{
                const int delayTime = 100;
                System.Threading.Thread.Sleep(delayTime);
				SetOsdClockVertPosition(value);
			}
		} 
		#endregion

		#region OSD Clock Display Mode Methods
		public void GetOsdClockDisplayMode()
		{
			CmdEntry cmdRq = new CmdEntry(CmdName.OsdClockDisplayMode, CmdType.View, null, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

		public void SetOsdClockDisplayMode(int displayMode)
		{
			object[] parm4Obj = { displayMode };
			CmdEntry cmdRq = new CmdEntry(CmdName.OsdClockDisplayMode, CmdType.Set, parm4Obj, null, CmdStatus.Ready);
			psaCmds.Add(cmdRq);
			EnableTimer(true);
		}

        /// <summary>
        /// Check the given OSD clock display mode value.
        /// </summary>
        /// <param name="cDisplay">clock display value [0..3]</param>
        /// <returns>true - correct value, false - incorrect value.</returns>
		private bool IsClockDisplayMode(int cDisplay)
		{
			bool status = false;
			if ((0 <= cDisplay) && (cDisplay <= 3))
			{
				status = true;
			}
			return status;
		} 
		#endregion
	}
}
