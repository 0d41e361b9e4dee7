/*
 * Turns user edits and on-screen drags into validated device commands, keeps an on-screen view
 * port rectangle in step with the stored picture position and size, and shows, hides or enables
 * controls by device model, firmware, admin rights and the selected input. Most setters check a
 * value with an IsValid* helper, wrap it in an object array and raise it through
 * RaiseOnCtrlCmdEvent, while preset and auto-image buttons go through SubmitCommand. Shared state
 * lives in mRgbDviHdmiData (the selected input, mute, freeze and output data), in globalResSize
 * and globalResScale, and in viewPort, whose settings must be written before ViewPortReset and
 * RelocateViewPorts run. Most methods catch every exception and pass its message to LogException.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public partial class RGBToDVI_HDMI300Control : DeviceControl
    {
        #region commands

        #region control of screen update and moving program controls

        //updates program control with the screen changes
        private void ScreenUpdateProgram(Control cont, Rectangle rect)
        {
            // Called with a control and its new rectangle. The position and size come from the
            // control's text first and from the rectangle second. Each field that passes its range
            // check and differs from the value shown in the image list updates that list. Only
            // fields that changed are sent to the device.
            try
            {
                string text = cont.Text;
                bool bHPosUpdated = false;
                bool bVPosUpdated = false;
                bool bHSizeUpdated = false;
                bool bVSizeUpdated = false;
                PosAndSize tmpDims = new PosAndSize();
                // DVSControl fills only the fields it can read from the text, so any of the four
                // nullable values may still be empty here.
                DVSControl.GetPosAndSizeFromControlText(text, tmpDims);

                // Each field the text does not supply is taken from the rectangle. After these
                // four steps all four fields hold a value, which the Rectangle built below depends
                // on.
                if (!tmpDims.nHPos.HasValue)
                    tmpDims.nHPos = rect.X;
                if (!tmpDims.nVPos.HasValue)
                    tmpDims.nVPos = rect.Y;
                if (!tmpDims.nHSize.HasValue)
                    tmpDims.nHSize = rect.Width;
                if (!tmpDims.nVSize.HasValue)
                    tmpDims.nVSize = rect.Height;


                // A value is written to the list and flagged only when it is in range and differs
                // from what the list already shows. An out-of-range value is neither shown nor
                // sent.
                if ((tmpDims.nHPos.HasValue) && (IsValidHorizPos(tmpDims.nHPos.Value)))
                {
                    int curVHPos = GetLsvImageItemCurrentValue(CmdName.HorzPosition);
                    if (curVHPos != tmpDims.nHPos.GetValueOrDefault() || !tmpDims.nHPos.HasValue)
                    {
                        UpdateLsvImageItemValue(CmdName.HorzPosition, tmpDims.nHPos.Value);
                        bHPosUpdated = true;
                    }
                }

                if ((tmpDims.nVPos.HasValue) && (IsValidVertPos(tmpDims.nVPos.Value)))
                {
                    int curVVPos = GetLsvImageItemCurrentValue(CmdName.VertPosition);
                    if (curVVPos != tmpDims.nVPos.GetValueOrDefault() || !tmpDims.nVPos.HasValue)
                    {
                        UpdateLsvImageItemValue(CmdName.VertPosition, tmpDims.nVPos.Value);
                        bVPosUpdated = true;
                    }
                }

                if ((tmpDims.nHSize.HasValue) && (IsValidHorizSize(tmpDims.nHSize.Value)))
                {
                    int curHSize = GetLsvImageItemCurrentValue(CmdName.HorzSize);
                    if (curHSize != tmpDims.nHSize.GetValueOrDefault() || !tmpDims.nHSize.HasValue)
                    {
                        UpdateLsvImageItemValue(CmdName.HorzSize, tmpDims.nHSize.Value);
                        bHSizeUpdated = true;
                    }
                }

                if ((tmpDims.nVSize.HasValue) && (IsValidVertSize(tmpDims.nVSize.Value)))
                {
                    int curVSize = GetLsvImageItemCurrentValue(CmdName.VertSize);
                    if (curVSize != tmpDims.nVSize.GetValueOrDefault() || !tmpDims.nVSize.HasValue)
                    {
                        UpdateLsvImageItemValue(CmdName.VertSize, tmpDims.nVSize.Value);
                        bVSizeUpdated = true;
                    }
                }


                // The stored input data is updated only for the output button and only when a
                // valid input is selected. Other controls change the list and the device but leave
                // SelectedInput as it was.
                if (cont.Equals(btnOutput) && IsValidInput(mRgbDviHdmiData.VidInputSelect))
                {
                    if (bHPosUpdated)
                    {
                        mRgbDviHdmiData.SelectedInput.HorzPosition = tmpDims.nHPos.Value;
                    }

                    if (bVPosUpdated)
                    {
                        mRgbDviHdmiData.SelectedInput.VertPosition = tmpDims.nVPos.Value;
                    }

                    if (bHSizeUpdated)
                    {
                        mRgbDviHdmiData.SelectedInput.HorzSize = tmpDims.nHSize.Value;
                    }

                    if (bVSizeUpdated)
                    {
                        mRgbDviHdmiData.SelectedInput.VertSize = tmpDims.nVSize.Value;
                    }
                }



                // The hashtable holds a key only for each changed field, and SendPosSizeCommand
                // sends a command only for the keys present. If nothing changed, the table stays
                // empty and no command is sent.
                Hashtable posAndSizeHash = new Hashtable();
                if (bHPosUpdated)
                    posAndSizeHash.Add("hPosUpdated", bHPosUpdated);
                if (bVPosUpdated)
                    posAndSizeHash.Add("vPosUpdated", bVPosUpdated);
                if (bHSizeUpdated)
                    posAndSizeHash.Add("hSizeUpdated", bHSizeUpdated);
                if (bVSizeUpdated)
                    posAndSizeHash.Add("vSizeUpdated", bVSizeUpdated);

                if ((posAndSizeHash != null) && (posAndSizeHash.Count > 0))
                {
                    // Unchanged fields still go into the rectangle, but they carry no key and so
                    // are not sent.
                    Rectangle rectPosAndSize = new Rectangle(tmpDims.nHPos.Value, tmpDims.nVPos.Value,
                        tmpDims.nHSize.Value, tmpDims.nVSize.Value);

                    // For example, a rectangle of (10, 20, 640, 480) with text that gives only a
                    // horizontal position of 12, while the list shows 10. Only "hPosUpdated" is
                    // set, the rectangle becomes (12, 20, 640, 480), and only SetHorizontalPos is
                    // called, with 12 plus the offset.
                    SendPosSizeCommand(rectPosAndSize, posAndSizeHash, false);
                }                
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SendPosSizeCommand(Rectangle rect, Hashtable elementHash, bool bBlock)
        {
            // Sends one device command for each key whose value is true, in this order: horizontal
            // position, vertical position, horizontal size, vertical size. A missing key skips
            // that command.
            try
            {
                //Horizontal Position
                if (elementHash.ContainsKey("hPosUpdated") && (bool)elementHash["hPosUpdated"] == true)
                {
                    // Positions are sent with H_AND_V_POS_OFFSET added. SetHorizontalPos and
                    // SetVerticalPos subtract it again before their range check, so the check sees
                    // the same value the list shows.
                    SetHorizontalPos(rect.X + H_AND_V_POS_OFFSET);
                }
                //Vertical Position
                if (elementHash.ContainsKey("vPosUpdated") && (bool)elementHash["vPosUpdated"] == true)
                {
                    SetVerticalPos(rect.Y + H_AND_V_POS_OFFSET);                    
                }

                //Horizontal Size 
                if (elementHash.ContainsKey("hSizeUpdated") && (bool)elementHash["hSizeUpdated"] == true)
                {
                    // Sizes are sent as they are, with no offset.
                    SetHorizontalSize(rect.Width);
                }
                //Vertical Size
                if (elementHash.ContainsKey("vSizeUpdated") && (bool)elementHash["vSizeUpdated"] == true)
                {
                    SetVerticalSize(rect.Height);
                }

            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void GetResolutionSizeAndScale(int resolution)
        {
            // Looks the output resolution code up in DicOutputResolution. If the code is found,
            // the method stores the new pixel size and scale in the globals and redraws the view
            // port. If the code is not in the dictionary, nothing changes.
            try
            {
                // Starts from a copy of the current global size and scale, so a failure before the
                // globals are assigned leaves them as they were.
                Point resSize = new Point(globalResSize.X, globalResSize.Y);
                int resScale = globalResScale;

                if (DicOutputResolution.ContainsKey(resolution))
                {
                    // An entry with a zero width or height takes its size from the selected input
                    // instead. For example, an entry of 0 x 0 with an input of 1024 x 768 gives
                    // 1024 x 768.
                    if (DicOutputResolution[resolution].Width != 0 && DicOutputResolution[resolution].Height != 0)
                    {
                        resSize.X = DicOutputResolution[resolution].Width;
                        resSize.Y = DicOutputResolution[resolution].Height;
                    }
                    else
                    {
                        resSize.X = mRgbDviHdmiData.SelectedInput.HorzSize;
                        resSize.Y = mRgbDviHdmiData.SelectedInput.VertSize;
                    }
                    // The scale is worked out from the chosen size. The size and scale are then
                    // stored in the globals before the view port is reset and moved, because
                    // ResetViewPorts reads them from its arguments.
                    resScale = DVSControl.GetResScale(resSize.X, resSize.Y);
                    globalResSize.X = resSize.X;
                    globalResSize.Y = resSize.Y;
                    globalResScale = resScale;
                    ResetViewPorts(globalResSize, globalResScale);
                    RelocateViewPorts();                  

                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion


        #region control of originals locations among controls and groupboxes

        //set grp and controls original locations
        private void SetControlsToOriginalLocation()
        {
            // Moves the group boxes back to their starting Y positions and keeps their current X.
            // The picture group also gets its starting X, Y and height, and the three list views
            // get their starting heights back.
            grpImgControls.Location = new Point(grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y);
            grpAVMute.Location = new Point(grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y);
            grpUserPresets.Location = new Point(grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y);
            groupBoxInp4Presets.Location = new Point(groupBoxInp4Presets.Location.X, GRP_INPUT_PRESETS_ORIG_Y);
            groupBoxPicture.Location = new Point(GRP_PICTURE_ORIG_X, GRP_PICTURE_ORIG_Y);
            groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT;
            lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT;
            lsvInpSettings.Height = LSV_INPUT_SAMPLING_ORIG_HEIGHT;
            lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT;
            // The output view label is made visible again as part of this reset.
            lblOutputView.Visible = true; 
        }

        #endregion

        #region  view port operations
        //reset view port
        private void ResetViewPorts(Point resSize, int resScale)
        {
            // The resolution and scale must go into the view port settings before ViewPortReset,
            // which rebuilds the view port from those settings.
            try
            {
                viewPort.settings.screenRes = new Point(resSize.X, resSize.Y);
                viewPort.settings.screenScale = resScale;
                viewPort.ViewPortReset();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //update view port
        private void UpdateViewPort(Rectangle rectControl, Control control)
        {
            // Makes the view port rectangle for the output button match the position and size
            // stored for the selected input. Any other control, or a null control, is ignored.
            try
            {
                bool bHorizPosUpdated = false;
                bool bVertPosUpdated = false;
                bool bHorizSizeUpdated = false;
                bool bVertSizeUpdated = false;

                // Rectangle is a value type, so rectControl is a local copy. Changing it here does
                // not change the caller's rectangle until it is passed to ControlUpdate.
                if (control != null && control.Equals(btnOutput))
                {
                    if (rectControl.X != mRgbDviHdmiData.SelectedInput.HorzPosition)
                    {
                        rectControl.X = mRgbDviHdmiData.SelectedInput.HorzPosition;
                        bHorizPosUpdated = true;
                    }

                    if (rectControl.Y != mRgbDviHdmiData.SelectedInput.VertPosition)
                    {
                        rectControl.Y = mRgbDviHdmiData.SelectedInput.VertPosition;
                        bVertPosUpdated = true;
                    }

                    if (rectControl.Width != mRgbDviHdmiData.SelectedInput.HorzSize)
                    {
                        rectControl.Width = mRgbDviHdmiData.SelectedInput.HorzSize;
                        bHorizSizeUpdated = true;
                    }

                    if (rectControl.Height != mRgbDviHdmiData.SelectedInput.VertSize)
                    {
                        rectControl.Height = mRgbDviHdmiData.SelectedInput.VertSize;
                        bVertSizeUpdated = true;
                    }
                    
                    // The view port is updated and the control reselected only when at least one
                    // of the four values differed, so calling this with matching values does
                    // nothing.
                    if (bHorizPosUpdated || bVertPosUpdated || bHorizSizeUpdated || bVertSizeUpdated)
                    {
                        viewPort.ControlUpdate(control, rectControl, false);
                        viewPort.SelectControl(control, false);
                    }
                }

            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
        #region update original device controls
        //RGBHDMI300A supported controls
        private void UpdateOnRGBHDMI300AModel()
        {
            // A null data object counts as a model that is not this one, so the controls fall back
            // to the disabled state.
            bool bRGBHDMI300AModel = mRgbDviHdmiData != null && mRgbDviHdmiData.IsModelRgbHdmi300A();
            if (bRGBHDMI300AModel)
            {
                mComboBoxAudioBitDepth.Enabled = bRGBHDMI300AModel;
                // On this model the audio controls are visible. Mute, gain and delay are enabled
                // only in admin mode, and the bit-depth combo is enabled for any user.
                checkMuteAudio.Enabled = bRGBHDMI300AModel && mRgbDviHdmiData.IsAdmin();
                grpAudioDepthBit.Visible = bRGBHDMI300AModel;
                grpAudioGain.Visible = bRGBHDMI300AModel;
                grpAudioDelay.Visible = bRGBHDMI300AModel;
                grpAudioGain.Enabled = bRGBHDMI300AModel && mRgbDviHdmiData.IsAdmin();
                grpAudioDelay.Enabled = bRGBHDMI300AModel && mRgbDviHdmiData.IsAdmin();
            }
            else
            {
                // On other models the bit-depth combo holds a single "N/A" item that is selected
                // and disabled, and every audio group is hidden.
                mComboBoxAudioBitDepth.Items.Clear();
                mComboBoxAudioBitDepth.Items.Add("N/A");
                mComboBoxAudioBitDepth.SelectedIndex = 0;
                mComboBoxAudioBitDepth.Enabled = false;
                checkMuteAudio.Enabled = false;
                grpAudioDepthBit.Visible = false;
                grpAudioGain.Visible = false;
                grpAudioDelay.Visible = false;
                grpAudioGain.Enabled = false;
                grpAudioDelay.Enabled = false;                
            }
        }           

        //HDMI data supported controls
        private void UpdateOnHDMIDataSupported()
        {
            try
            {
                // A null data object is treated as not supported.
                bool bHdmiDataSupported = mRgbDviHdmiData != null && mRgbDviHdmiData.IsHdmiDataSupported();
                if (!bHdmiDataSupported)
                {
                    // When unsupported, the combo shows a single selected "N/A" item and is
                    // disabled.
                    mComboHDMIData.Items.Clear();
                    mComboHDMIData.Items.Add("N/A");
                    mComboHDMIData.SelectedIndex = 0;
                    mComboHDMIData.Enabled = bHdmiDataSupported;
                }
                else
                {
                    mComboHDMIData.Enabled = bHdmiDataSupported;
                    // When supported, InitHdmiDataCombo runs before UpdateHDMIDataCombox receives
                    // the stored HdmiData value.
                    InitHdmiDataCombo();
                    UpdateHDMIDataCombox(mRgbDviHdmiData.HdmiData);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //show or hide controls if necessary
        private void ShowHideControls()
        {
            // The auto-memories checkbox is hidden only when a nonzero firmware version below 1.01
            // is known. For example, 1.00 hides it, while 0 or 1.01 leaves its visibility
            // unchanged. Nothing here ever makes it visible again.
            try
            {
                
                //show or hide "Auto Memories" support
                if (mFirmwareVersionAsDouble != 0 && mFirmwareVersionAsDouble < 1.01)
                {
                    checkAutoMemories.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //enable or disable components on admin mode or user mode
        private void EnableDisableControls()
        {
            try
            {
                // When called from a thread other than the UI thread, the method calls itself
                // through Invoke on the UI thread and does no work on the calling thread.
                if (InvokeRequired)
                {                    
                    EnableDisableControlsCallback d = new EnableDisableControlsCallback(EnableDisableControls);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    if (mRgbDviHdmiData != null)
                    {
                        // Each listed group and control is enabled only in admin mode.
                        bool bAdmin = mRgbDviHdmiData.IsAdmin();
                        btnAutoImage.Enabled = bAdmin;
                        lsvImageZoomPan.Enabled = bAdmin;
                        lsvInpSettings.Enabled = bAdmin;
                        grpUserPresets.Enabled = bAdmin;
                        grpAutImage.Enabled = bAdmin;
                        grpOutputConfig.Enabled = bAdmin;
                        groupBoxInp4Presets.Enabled = bAdmin;
                        grpMenuTimeout.Enabled = bAdmin;
                        grpRGBDelay.Enabled = bAdmin;
                        grpTestPattern.Enabled = bAdmin;
                        checkExecutiveMode.Enabled = bAdmin;
                        checkAutoMemories.Enabled = bAdmin;
                        if (bAdmin)
                        {
                            // In admin mode the image list gets back the real stored values of the
                            // selected input, and the pan controls follow its zoom. The picture
                            // controls are then re-enabled for the current input.
                            if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                            {
                                ShowHidePanControls(mRgbDviHdmiData.SelectedInput.Zoom);
                                UpdateLsvImageItemValue(CmdName.Contrast, mRgbDviHdmiData.SelectedInput.Contrast);
                                UpdateLsvImageItemValue(CmdName.Brightness, mRgbDviHdmiData.SelectedInput.Brightness);
                                UpdateLsvImageItemValue(CmdName.Detail, mRgbDviHdmiData.SelectedInput.Detail);
                                UpdateLsvImageItemValue(CmdName.HorzPosition, mRgbDviHdmiData.SelectedInput.HorzPosition);
                                UpdateLsvImageItemValue(CmdName.VertPosition, mRgbDviHdmiData.SelectedInput.VertPosition);
                                UpdateLsvImageItemValue(CmdName.HorzSize, mRgbDviHdmiData.SelectedInput.HorzSize);
                                UpdateLsvImageItemValue(CmdName.VertSize, mRgbDviHdmiData.SelectedInput.VertSize);
                            }

                            EnableDisablePictureControls();
                        }
                        else
                        {
                            // Outside admin mode the seven image values are replaced by
                            // notAvailable, and the picture controls are not touched.
                            UpdateLsvImageItemValue(CmdName.Contrast, notAvailable);
                            UpdateLsvImageItemValue(CmdName.Brightness, notAvailable);
                            UpdateLsvImageItemValue(CmdName.Detail, notAvailable);
                            UpdateLsvImageItemValue(CmdName.HorzPosition, notAvailable);
                            UpdateLsvImageItemValue(CmdName.VertPosition, notAvailable);
                            UpdateLsvImageItemValue(CmdName.HorzSize, notAvailable);
                            UpdateLsvImageItemValue(CmdName.VertSize, notAvailable);
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }           
        }

        //enable or disable picture related controls basing on current input
        private void EnableDisablePictureControls()
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // The output button is shown only when an input is selected.
                    btnOutput.Visible = mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null;
                    EnableDisableLsvImageCtrlsAndInputSettings();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //reloactate console view nad view port
        private void RelocateViewPorts()
        {
            // Places the output screen above the picture group box, and places the output label
            // and the view port to match. The view port shares the screen's location.
            try
            {
                /************** Reposition Output Display Window ***********************/
                Point winLocation = groupBoxPicture.Location;
                // The screen is shifted right by a quarter of the width difference, using integer
                // division. For example, a group 400 wide and a screen 200 wide give (400 - 200) /
                // 4 = 50 pixels.
                int winWidthDeltaX = (groupBoxPicture.Width - screenOutput.Width) / 4;
                winLocation.X += winWidthDeltaX;
                winLocation.Y -= screenOutput.Height;
                // The screen's top is set at the group's top, less the screen's height, less
                // MAX_RECONFIG_COUNTER pixels.
                winLocation.Y -= MAX_RECONFIG_COUNTER;
                screenOutput.Location = winLocation;

                // The label sits directly above the screen, at the same X.
                winLocation.Y -= lblOutputView.Height;
                lblOutputView.Location = winLocation;

                viewPort.Location = screenOutput.Location;

                // Refresh repaints the control after it has been moved.
                Refresh();

            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
        #region set controls read only
        //set controls read only
        private void SetReadOnlyControls()
        {
            try
            {
                // The method marshals itself onto the UI thread, in the same way as
                // EnableDisableControls.
                if (InvokeRequired)
                {
                    SetReadOnlyCallback d = new SetReadOnlyCallback(SetReadOnlyControls);
                    Invoke(d, new object[] { });
                }
                else
                {
                    // Any current selection is dropped before the read-only state is worked out.
                    viewPort.DropSelection();
                    if (IsValidInput(mRgbDviHdmiData.VidInputSelect))
                    {
                        // The first view port control is read-only when any of these hold:
                        // SecurityLevel is 11, freeze or video mute is 1, either input frequency
                        // is below 10, or the first output's resolution code is 0x1E or 0x1F.
                        viewPort.settings.controls[0].readOnly = (SecurityLevel == 11) || (mRgbDviHdmiData.Freeze == 1) || (mRgbDviHdmiData.VidMute == 1) ||
                                                                 (mRgbDviHdmiData.SelectedInput.HorizFrequency < 10) || (mRgbDviHdmiData.SelectedInput.VertFrequency < 10) ||
                                                                  mRgbDviHdmiData.DeviceOutputArray[0].Resol == 0x1E || mRgbDviHdmiData.DeviceOutputArray[0].Resol == 0x1F;
                        
                        // The output button is selected again only when a valid input is selected.
                        viewPort.SelectControl(btnOutput, true);
                    }
                    else
                    {
                        // With no valid input, the control is always read-only and is not
                        // selected.
                        viewPort.settings.controls[0].readOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {                
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
          
        }
        #endregion
        #region execution commands
        //Freeze Check Event
        private void checkFreeze_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 on a bool gives 1 when checked and 0 when not.
            int value = Convert.ToInt32(checkFreeze.Checked);
            SetFreeze(value);
        }

        //set freeze	
        public void SetFreeze(int nOnOff)
        {
            try
            {
                // Values that fail IsValidOnOff are dropped without any message.
                if (IsValidOnOff(nOnOff))
                {
                    object[] commandParams = new object[] { nOnOff };
                    RaiseOnCtrlCmdEvent(CmdName.Freeze, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set HDMI data
        public void SetHdmiData(int nHdmiData)
        {
            try
            {
                // Sends only when the value is valid, data is loaded and the value differs from
                // the stored HdmiData, so repeating the same choice sends nothing.
                if (IsValidHdmiData(nHdmiData) && mRgbDviHdmiData != null && mRgbDviHdmiData.HdmiData != nHdmiData)
                {
                    object[] commandParams = new object[] { nHdmiData };
                    RaiseOnCtrlCmdEvent(CmdName.HdmiData, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set audio bit depth
        public void SetAudioBitDepth(int nAudioDepthBit)
        {
            try
            {
                // Like SetHdmiData, this skips sending when the value matches the stored bit depth
                // or when there is no data.
                if (IsValidAudioBitDepth(nAudioDepthBit) && mRgbDviHdmiData != null && mRgbDviHdmiData.AudioBitDepth != nAudioDepthBit)
                {
                    object[] commandParams = new object[] { nAudioDepthBit };
                    RaiseOnCtrlCmdEvent(CmdName.AudioBitDepth, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Error, Log, Exception Handling (Event Raisers and Display Properties for status)

        /// <summary>
        /// Set while LogException is logging its own failure. It limits that recursion to one extra
        /// level and is cleared in the finally block.
        /// </summary>
        private bool mbLoggingExceptionFailure;

        public void LogException(string ex, string exMethod)
        {
            // Replaces each "\r\n" pair with a space before the message is raised. A lone "\n" or
            // "\r" is left as it is.
            try
            {
                //remove cr/lf from string
                ex = ex.Replace("\r\n", " ");
                OnLogErrorEvent(ex, exMethod);
            }
            catch (Exception exOnEx)
            {
                // If raising the log event throws, this logs once more. A second failure while
                // doing so is dropped.
                if (!mbLoggingExceptionFailure)
                {
                    mbLoggingExceptionFailure = true;
                    try
                    {
                        LogException(exOnEx.Message, MethodBase.GetCurrentMethod().Name);
                    }
                    finally
                    {
                        // Cleared in finally so that a later, unrelated failure can be logged
                        // again.
                        mbLoggingExceptionFailure = false;
                    }
                }
            }
        }

        #endregion

        #region Button Clicks For RGB & RGBHD211

        //auto image
        private void btnAutoImage_Click(object sender, EventArgs e)
        {
            // Auto image goes through SubmitCommand with no parameters, not through
            // RaiseOnCtrlCmdEvent.
            SubmitCommand(CmdName.ExecuteAutoImage, CmdType.Set, null, false, false);
        }
        #endregion 

        #region Set Analog/Digital RGB Values

        //set horizontal position
        public void SetHorizontalPos(int nHorizontalPos)
        {
            try
            {
                // The range check uses the value with the offset removed, but the device is sent
                // the value with the offset still in it.
                if (IsValidHorizPos(nHorizontalPos - H_AND_V_POS_OFFSET))
                {
                    object[] commandParams = new object[] { nHorizontalPos };
                    RaiseOnCtrlCmdEvent(CmdName.HorzPosition, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set vertical position
        public void SetVerticalPos(int nVerticalPos)
        {
            try
            {
                if (IsValidVertPos(nVerticalPos - H_AND_V_POS_OFFSET))
                {
                    object[] commandParams = new object[] { nVerticalPos };
                    RaiseOnCtrlCmdEvent(CmdName.VertPosition, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set horizontal size
        public void SetHorizontalSize(int nHorizontalSize)
        {
            try
            {
                // Sizes are checked and sent as they are, with no offset.
                if (IsValidHorizSize(nHorizontalSize))
                {
                    object[] commandParams = new object[] { nHorizontalSize };
                    RaiseOnCtrlCmdEvent(CmdName.HorzSize, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set vertical size
        public void SetVerticalSize(int nVerticalSize)
        {
            try
            {
                if (IsValidVertSize(nVerticalSize))
                {
                    object[] commandParams = new object[] { nVerticalSize };
                    RaiseOnCtrlCmdEvent(CmdName.VertSize, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        internal override void IncrementDecrementVerticalSize(char cValue)
        {
            try
            {
                // Only '+' or '-' is accepted. The command carries a string made of a space
                // followed by that sign, not a number.
                if (IsValidSizeChar(cValue))
                {
                    String strValue = " " + cValue;
                    object[] commandParams = new object[] { strValue };
                    RaiseOnCtrlCmdEvent(CmdName.VertSize, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private bool IsValidSizeChar(char cValue)
        {
            // SetZoom uses the same check.
            return (cValue == '+') || (cValue == '-');
        }

        #endregion

        #region Detail, Brightness, Contrast

        //set detail
        private void SetDetail(int value)
        {
            try
            {
                // Only the range is checked. Unlike brightness, a value equal to the stored one is
                // still sent.
                if (IsValidImageValue(value))
                {
                    object[] commandParams = new object[] { value };
                    RaiseOnCtrlCmdEvent(CmdName.Detail, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set Brightness
        private void SetBrightness(int nBrightness)
        {
            try
            {
                // Skips sending when there is no selected input or when the brightness already
                // matches the stored value.
                if ((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedInput != null) && (mRgbDviHdmiData.SelectedInput.Brightness != nBrightness) && IsValidImageValue(nBrightness))
                {
                    object[] commandParams = new object[] { nBrightness };
                    RaiseOnCtrlCmdEvent(CmdName.Brightness, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set Contrast
        private void SetContrast(int nContrast)
        {
            try
            {
                // Only the range is checked. A repeated value is sent again.
                if (IsValidImageValue(nContrast))
                {
                    object[] commandParams = new object[] { nContrast };
                    RaiseOnCtrlCmdEvent(CmdName.Contrast, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Sampling Setting Values

        //set total Pixel	
        private void SetTotalPixels(int nTotalPixel)
        {
            try
            {
                // The bounds come from the selected input only when the input is valid. Otherwise
                // both stay 0 and are passed to IsValidSamplingVal as they are.
                int nMinValue = 0;
                int nMaxValue = 0;

                if (mRgbDviHdmiData != null)
                {
                    if (IsValidInput(mRgbDviHdmiData.VidInputSelect))
                    {
                        nMinValue = mRgbDviHdmiData.SelectedInput.MinTotalPixel;
                        nMaxValue = mRgbDviHdmiData.SelectedInput.MaxTotalPixel;
                    }
                    if (IsValidSamplingVal(nTotalPixel, nMinValue, nMaxValue))
                    {
                        object[] commandParams = new object[] { nTotalPixel };
                        RaiseOnCtrlCmdEvent(CmdName.TotalPixel, CmdType.Set, commandParams, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set horizontal start
        private void SetHorizontalStart(int nHorizontalStart)
        {
            try
            {
                int nMinValue = 0;
                // The lower bound is always 0, and the upper bound comes from GetHorzStartMax.
                int nMaxValue = GetHorzStartMax();

                if (IsValidSamplingVal(nHorizontalStart, nMinValue, nMaxValue))
                {
                    object[] commandParams = new object[] { nHorizontalStart };
                    RaiseOnCtrlCmdEvent(CmdName.HorzStart, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set vertical start
        private void SetVerticalStart(int nVerticalStart)
        {
            try
            {
                // Nothing is sent when there is no selected input. The allowed range is 0 up to
                // the input's MaxVertStart.
                if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nMaxValue = mRgbDviHdmiData.SelectedInput.MaxVertStart;
                    const int nMinValue = 0;

                    if (IsValidSamplingVal(nVerticalStart, nMinValue, nMaxValue))
                    {
                        object[] commandParams = new object[] { nVerticalStart };
                        RaiseOnCtrlCmdEvent(CmdName.VertStart, CmdType.Set, commandParams, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set pixel phase
        private void SetPixelPhase(int nPixelPhase)
        {
            try
            {
                // The phase is checked only by IsValidPixelPhase, with no bounds taken from the
                // input.
                if (IsValidPixelPhase(nPixelPhase))
                {
                    object[] commandParams = new object[] { nPixelPhase };
                    RaiseOnCtrlCmdEvent(CmdName.PixelPhase, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set active pixels
        private void SetActivePixels(int nActivePixel)
        {
            try
            {
                int nMinValue = 0;
                int nMaxValue = 0;
                // The range is taken from the selected input's MinActivePixel and MaxActivePixel.
                // Without an input nothing is sent.
                if ((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedInput != null))
                {
                    nMinValue = mRgbDviHdmiData.SelectedInput.MinActivePixel;
                    nMaxValue = mRgbDviHdmiData.SelectedInput.MaxActivePixel;


                    if (IsValidSamplingVal(nActivePixel, nMinValue, nMaxValue))
                    {
                        object[] commandParams = new object[] { nActivePixel };
                        RaiseOnCtrlCmdEvent(CmdName.ActivePixel, CmdType.Set, commandParams, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set active lines	
        private void SetActiveLines(int nActiveLine)
        {
            try
            {
                // Works the same way as SetActivePixels, using the input's active-line limits.
                if ((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedInput != null))
                {
                    int nMinValue = mRgbDviHdmiData.SelectedInput.MinActiveLine;
                    int nMaxValue = mRgbDviHdmiData.SelectedInput.MaxActiveLine;
                    if (IsValidSamplingVal(nActiveLine, nMinValue, nMaxValue))
                    {
                        object[] commandParams = new object[] { nActiveLine };
                        RaiseOnCtrlCmdEvent(CmdName.ActiveLine, CmdType.Set, commandParams, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region AV Mute
        //Video Mute	
        private void checkMuteVideo_Click(object sender, EventArgs e)
        {
            // The value is 1 when checked and 0 when not, and it is validated again in
            // SetVideoMute.
            int value = Convert.ToInt32(checkMuteVideo.Checked);
            SetVideoMute(value);
        }

        //Set video mute	
        public void SetVideoMute(int nOnOff)
        {
            try
            {
                if (IsValidOnOff(nOnOff))
                {
                    object[] commandParams = new object[] { nOnOff };
                    // Mute commands pass false as the last argument, where the picture setters in
                    // this class pass true.
                    RaiseOnCtrlCmdEvent(CmdName.VidMute, CmdType.Set, commandParams, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //Audio Mute	
        private void checkMuteAudio_Click(object sender, EventArgs e)
        {
            int value = Convert.ToInt32(checkMuteAudio.Checked);
            // The value is checked here and again inside SetAudioMute.
            if (IsValidOnOff(value))
            {
                SetAudioMute(value);
            }
        }

        //Set audio mute
        public void SetAudioMute(int nAudioOnOff)
        {
            try
            {
                if (IsValidOnOff(nAudioOnOff))
                {
                    object[] commandParams = new object[] { nAudioOnOff };
                    RaiseOnCtrlCmdEvent(CmdName.AudMute, CmdType.Set, commandParams, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Zoom and Pan

        //set zoom
        private void SetZoom(char nZoom)
        {
            try
            {
                // Accepts only '+' or '-', the same as the size step.
                if (IsValidSizeChar(nZoom))
                {
                    // The zoom command carries the char itself, while the vertical size step wraps
                    // the sign in a string.
                    object[] commandParams = new object[] { nZoom };
                    RaiseOnCtrlCmdEvent(CmdName.Zoom, CmdType.Set, commandParams, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //checks valid zoom values
        private bool IsValidZoom(int nZoom)
        {
            // Checks the value with the shared IsValidValue under the Zoom command name.
            return IsValidValue(CmdName.Zoom, nZoom);
        }

        //set pan left	
        private void SetPanLeft()
        {
            try
            {
                // Horizontal pan left is sent as "+" and pan right as "-". Neither is validated.
                object[] commandParams = new object[] { "+" };
                RaiseOnCtrlCmdEvent(CmdName.HorzPan, CmdType.Set, commandParams, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set pan right
        private void SetPanRight()
        {
            try
            {
                object[] commandParams = new object[] { "-" };
                RaiseOnCtrlCmdEvent(CmdName.HorzPan, CmdType.Set, commandParams, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set pan down
        private void SetPanDown()
        {
            try
            {
                //"+" is used to get "Pan down" functionality
                object[] commandParams = new object[] { "+" };
                RaiseOnCtrlCmdEvent(CmdName.VertPan, CmdType.Set, commandParams, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //set pan up
        private void SetPanUp()
        {
            try
            {
                // Vertical pan up is sent as "-". Together with pan down as "+", this matches the
                // horizontal pattern, where "+" goes left.
                object[] commandParams = new object[] { "-" };
                RaiseOnCtrlCmdEvent(CmdName.VertPan, CmdType.Set, commandParams, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
        #region  User Presets
        private void comboUserPreset_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = sender as ComboBox;
                // Reacts only to a committed choice in comboUserPreset with an item selected, and
                // then refreshes the save and recall buttons.
                if (cb != null && cb.SelectedIndex >= 0 && cb.Equals(comboUserPreset))
                {
                    UpdateUserPresetButtons();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        //on button save or recall  for user preset clicked
        private void buttonUserPreset_Click(object sender, EventArgs e)
        {
            try
            {
                // CmdName.Unknown stays only if no branch picks a command. Every branch that
                // reaches the submit sets one.
                CmdName cmdName = CmdName.Unknown;
                Button b = sender as Button;
                int selIdx = comboUserPreset.SelectedIndex;
                // The index is read first and the combo is then cleared, so every click leaves no
                // preset selected, even when the click ends early.
                comboUserPreset.SelectedIndex = -1;
                // Presets are numbered from 1. Index 0 is preset 1, and the same number is sent as
                // the command parameter.
                if (IsValidUserPreset(selIdx + 1))
                {
                    if (b.Equals(btnSaveUserPreset))
                    {
                        if (IsValidInput(mRgbDviHdmiData.VidInputSelect) && mRgbDviHdmiData.SelectedInput.UserPresetArray[selIdx] == 0x31)
                        {
                            // if it is already saved it is 0x31 (49)
                            // if it is already saved, and you say [n]o, the button will be disabled
                            // if you say [y]es it will be saved again
                            string strQuest = string.Format("Preset {0} is already saved.  Would you like to overwrite it?", (selIdx + 1));
                            // Answering No disables the save button and returns, so no command is
                            // sent.
                            DialogResult choice = MessageBox.Show(strQuest, Globals.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (choice == DialogResult.No)
                            {
                                btnSaveUserPreset.Enabled = false;
                                return;
                            }
                        }
                        // The clicked button is disabled before the command is submitted. Any
                        // button other than save takes the recall path.
                        btnSaveUserPreset.Enabled = false;
                        cmdName = CmdName.SaveUserPreset;
                    }
                    else
                    {
                        btnRecallUserPreset.Enabled = false;
                        cmdName = CmdName.RecallUserPreset;
                    }
                    if (cmdName != CmdName.Unknown)
                    {

                        // Save and recall both go through SubmitCommand with the preset number.
                        object[] commandParams = new object[] {selIdx + 1 };
                        SubmitCommand(cmdName, CmdType.Set, commandParams, false, false);                        
                    }
                }
                else
                {
                    // An invalid preset disables both buttons.
                    btnSaveUserPreset.Enabled = btnRecallUserPreset.Enabled = false;
                }
                
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion 

        #endregion
    }
}
