/*
 * Keeps the IN1508 control's screen layout and device commands in step with its cached device
 * data. Moving or resizing the output or picture-in-picture window on the viewport flows through
 * ScreenUpdateProgram into mIN1508Data and out as position commands via SendPosSizeCommand and the
 * Set* methods. UpdateViewPort pushes cached values back onto the viewport. On load, output
 * resolutions are read from XML into DicOutputResolution and EdidResolutionDictionary, which feed
 * the resolution combo boxes and GetResolutionSizeAndScale. Firmware version, SecurityLevel and
 * the PIP, freeze and mute fields of mIN1508Data decide which controls are visible, enabled or
 * read-only. Device commands in this file all go out through RaiseOnCtrlCmdEvent, and most methods
 * catch their own exceptions and hand the message to LogException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Xml.Serialization;

using DeviceCtrlLibrary.Properties;

namespace DeviceCtrlLibrary
{
    public partial class IN1508Control : DeviceControl
    {
        #region Screen Output Zoom/Pan Events
        /// <summary>
        /// Applies a window rectangle from the viewport to the device. Position and size are parsed
        /// from the control's text, and missing fields fall back to rect. Each valid position is
        /// compared with the value shown in the image list view, and only differing positions are
        /// written into the cached input and sent. The cached input depends on which window cont
        /// is: btnOutput maps to the selected video input and btnPipWindow to the PIP channel. Any
        /// other control leaves nInput at -1, but the command step below still runs.
        /// </summary>
        private void ScreenUpdateProgram(Control cont, Rectangle rect)
        {
            try
            {
                if (cont != null)
                {  //Call Sendstream methods on each event, as appropriate
                    // GetPosAndSizeFromControlText fills ps from this text. Its fields are
                    // nullable, and any field it leaves unset is taken from rect in the four steps
                    // below.
                    string nameWindow = cont.Text;

                    // Each flag gates one cached-input write and one elementHash key. All start
                    // false, so nothing reaches the device unless a comparison below finds a
                    // difference.
                    bool sendHorzSize = false;
                    bool sendVertSize = false;
                    bool sendHorzPos = false;
                    bool sendVertPos = false;

                    PosAndSize ps = new PosAndSize();
                    DVSControl.GetPosAndSizeFromControlText(nameWindow, ps);

                    // The fallbacks guarantee every field has a value before .Value is read when
                    // tmpRect is built. Example: text yielding only nHPos = 100 with rect (10, 20,
                    // 640, 480) gives position (100, 20) and size 640 x 480.
                    if (!ps.nHPos.HasValue)
                    {
                        ps.nHPos = rect.X;
                    }

                    if (!ps.nVPos.HasValue)
                    {
                        ps.nVPos = rect.Y;
                    }

                    if (!ps.nHSize.HasValue)
                    {
                        ps.nHSize = rect.Width;
                    }

                    if (!ps.nVSize.HasValue)
                    {
                        ps.nVSize = rect.Height;
                    }

                    // After the fallbacks HasValue holds, so IsValidHorizPos decides, and an
                    // out-of-range position is neither cached nor sent. The list view may show a
                    // placeholder or empty cell, for which GetLsvImageItemCurrentValue returns
                    // -5000 or -5500. That counts as a mismatch unless the position equals it.
                    if (ps.nHPos.HasValue && IsValidHorizPos(ps.nHPos.Value))
                    {
                        //Get the displayed hPos value
                        int lsvHVal = GetLsvImageItemCurrentValue(CmdName.HorzPosition);

                        //if there is a mismatch, then update the sendStream bool
                        if (lsvHVal != ps.nHPos)
                            sendHorzPos = true;
                    }

                    // Same check for the vertical position against the VertPosition row. For
                    // example, a displayed 40 and a window at Y 55 set sendVertPos.
                    if (ps.nVPos.HasValue && IsValidVertPos(ps.nVPos.Value))
                    {
                        int lsvVVal = GetLsvImageItemCurrentValue(CmdName.VertPosition);

                        if (lsvVVal != ps.nVPos)
                            sendVertPos = true;
                    }

                    // Stays -1 when cont is neither window or its channel fails IsValidInput. The
                    // cache update below only runs for a value IsValidInput accepts.
                    int nInput = -1;

                    //Sync horizontal position of the input channel
                    if (cont.Equals(btnOutput) && IsValidInput(mIN1508Data.VidInputSelect))
                    {
                        nInput = mIN1508Data.VidInputSelect;
                    }
                    //Sync horizontal position of the pip window
                    else if (cont.Equals(btnPipWindow) && IsValidInput(mIN1508Data.PipChannel))
                    {
                        nInput = mIN1508Data.PipChannel;
                    }

                    // Writing the cached input before sending keeps mIN1508Data in line with what
                    // is sent. UpdateViewPort reads these same HorzPosition, VertPosition,
                    // HorzSize and VertSize fields back onto the viewport.
                    if (IsValidInput(nInput))
                    {
                        if (sendHorzPos)
                        {
                            ((IN1508DeviceInput)mIN1508Data.GetInput(nInput)).HorzPosition = ps.nHPos.Value;
                        }

                        if (sendVertPos)
                        {
                            ((IN1508DeviceInput)mIN1508Data.GetInput(nInput)).VertPosition = ps.nVPos.Value;
                        }

                        if (sendHorzSize)
                        {
                            ((IN1508DeviceInput)mIN1508Data.GetInput(nInput)).HorzSize = ps.nHSize.Value;
                        }

                        if (sendVertSize)
                        {
                            ((IN1508DeviceInput)mIN1508Data.GetInput(nInput)).VertSize = ps.nVSize.Value;
                        }
                    }

                    //Send Command
                    Hashtable elementHash = new Hashtable();

                    if (sendHorzPos)
                        elementHash.Add("hPosUpdated", sendHorzPos);

                    if (sendVertPos)
                        elementHash.Add("vPosUpdated", sendVertPos);

                    if (sendHorzSize)
                        elementHash.Add("hSizeUpdated", sendHorzSize);

                    if (sendVertSize)
                        elementHash.Add("vSizeUpdated", sendVertSize);

                    // The command goes out only when at least one flag was set. tmpRect carries
                    // all four values, but SendPosSizeCommand uses only the components whose keys
                    // are present.
                    if (elementHash.Count > 0)
                    {
                        Rectangle tmpRect = new Rectangle(ps.nHPos.Value, ps.nVPos.Value, ps.nHSize.Value, ps.nVSize.Value);
                        SendPosSizeCommand(tmpRect, elementHash, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the update here. Commands already raised before the exception
                // are not undone.
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the text in column 1 of the lsvImageControls row for cmdName and turns it into a
        /// number. A parsable integer is returned as is. Text equal to DeviceStrings.NotAvailable,
        /// text that does not parse, or an exception gives -5000, and empty text gives -5500. A
        /// missing row leaves strValue as string.Empty, so it is judged by the same comparisons as
        /// an empty cell.
        /// </summary>
        private int GetLsvImageItemCurrentValue(CmdName cmdName)
        {
            int nVal = -5000;

            try
            {
                string strValue = string.Empty;
                ListViewItem item = FindListViewItem(lsvImageControls, cmdName);
                // Indexing SubItems[1] on a row with only one column throws
                // ArgumentOutOfRangeException. The catch logs it, leaving the -5000 default.
                if (item != null && item.SubItems[1] != null)
                    strValue = item.SubItems[1].Text;

                if (strValue == DeviceStrings.NotAvailable)
                    nVal = -5000;
                else if (strValue == string.Empty)
                    nVal = -5500;
                else
                {
                    int tempInt;
                    if (int.TryParse(strValue, out tempInt))
                        nVal = tempInt;
                }

            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

            return nVal;
        }

        /// <summary>
        /// Turns the flag table into setter calls. Each key that is present and true sends one
        /// component of rect, in the order horizontal position, vertical position, horizontal size,
        /// vertical size. Each setter range-checks on its own, so one rejected value does not stop
        /// the others. A key whose value is not a bool makes the cast throw, and the catch then
        /// skips every later component.
        /// </summary>
        private void SendPosSizeCommand(Rectangle rect, Hashtable elementHash, bool bBlock)
        {
            try
            {
                if (elementHash.ContainsKey("hPosUpdated") && (bool)elementHash["hPosUpdated"])
                {
                    SetHorizontalPos(rect.X);
                }

                if (elementHash.ContainsKey("vPosUpdated") && (bool)elementHash["vPosUpdated"])
                {
                    SetVerticalPos(rect.Y);
                }

                if (elementHash.ContainsKey("hSizeUpdated") && (bool)elementHash["hSizeUpdated"])
                {
                    SetHorizontalSize(rect.Width);
                }

                if (elementHash.ContainsKey("vSizeUpdated") && (bool)elementHash["vSizeUpdated"])
                {
                    SetVerticalSize(rect.Height);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        /// <summary>
        /// Switches the viewport to an output resolution id, and unknown ids change nothing. A
        /// known entry supplies width and height, or, when either is zero, the size comes from the
        /// selected video input. DVSControl.GetResScale derives the scale, both values are stored
        /// in globalResSize and globalResScale, and the viewport is reset and repositioned.
        /// Example: an entry of 1920 x 1080 sets globalResSize to (1920, 1080) and globalResScale
        /// to GetResScale(1920, 1080).
        /// </summary>
        public void GetResolutionSizeAndScale(int resolution)
        {
            try
            {
                // Works on copies, so the globals are only replaced once a known resolution has
                // produced a complete size.
                Point tmpSizePoint = new Point(globalResSize.X, globalResSize.Y);
                int tmpResScale = globalResScale;

                if (DicOutputResolution.ContainsKey(resolution))
                {
                    // A zero width or height in the entry means the size is taken from the
                    // selected input's HorzSize and VertSize. For example, an entry of 0 x 0 with
                    // an input sized 1280 x 720 yields (1280, 720).
                    if (DicOutputResolution[resolution].Width == 0 || DicOutputResolution[resolution].Height == 0)
                    {
                        tmpSizePoint.X = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).HorzSize;
                        tmpSizePoint.Y = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).VertSize;
                    }
                    else
                    {
                        tmpSizePoint.X = DicOutputResolution[resolution].Width;
                        tmpSizePoint.Y = DicOutputResolution[resolution].Height;
                    }


                    tmpResScale = DVSControl.GetResScale(tmpSizePoint.X, tmpSizePoint.Y);

                    globalResSize.X = tmpSizePoint.X;
                    globalResSize.Y = tmpSizePoint.Y;
                    globalResScale = tmpResScale;

                    // The reset pushes the new resolution and scale into viewPort.settings before
                    // ViewPortReset runs. RelocateViewPorts then moves screenOutput, its label and
                    // viewPort above grpIOControl.
                    ResetViewPorts(globalResSize, globalResScale);
                    RelocateViewPorts();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The settings are written before ViewPortReset is called, so the reset works from the new
        /// resolution and scale.
        /// </summary>
        private void ResetViewPorts(Point resSize, int resScale)
        {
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

        /// <summary>
        /// Carries cached position and size from mIN1508Data onto the viewport window for cont.
        /// btnOutput uses the selected video input and btnPipWindow the PIP channel; any other
        /// control or invalid channel leaves the viewport alone. rectControl is a struct passed by
        /// value, so the edits stay local until handed to ControlUpdate. X and Y are copied only
        /// when they differ, while width and height are always copied and their flags set. Once a
        /// branch is entered, ControlUpdate and SelectControl therefore always run.
        /// </summary>
        private void UpdateViewPort(Rectangle rectControl, Control cont)
        {
            try
            {
                bool bXUpdated = false;
                bool bYUpdated = false;
                bool bW = false;
                bool bH = false;

                if (cont != null)
                {
                    if (cont.Equals(btnOutput) && IsValidInput(mIN1508Data.VidInputSelect))
                    {
                        if (rectControl.X != ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).HorzPosition)
                        {
                            rectControl.X = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).HorzPosition;
                            bXUpdated = true;
                        }
                        if (rectControl.Y != ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).VertPosition)
                        {
                            rectControl.Y = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).VertPosition;
                            bYUpdated = true;
                        }
                        rectControl.Width = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).HorzSize;
                        bW = true;
                        rectControl.Height = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.VidInputSelect)).VertSize;
                        bH = true;

                        if (bXUpdated || bYUpdated || bW || bH)
                        {
                            viewPort.ControlUpdate(cont, rectControl, false);
                            viewPort.SelectControl(cont, false);
                        }
                    }
                    else if (cont.Equals(btnPipWindow) && IsValidInput(mIN1508Data.PipChannel))
                    {
                        // Same sequence as the output branch, reading the input numbered by
                        // PipChannel.
                        if (rectControl.X != ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.PipChannel)).HorzPosition)
                        {
                            rectControl.X = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.PipChannel)).HorzPosition;
                            bXUpdated = true;
                        }
                        if (rectControl.Y != ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.PipChannel)).VertPosition)
                        {
                            rectControl.Y = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.PipChannel)).VertPosition;
                            bYUpdated = true;
                        }
                        rectControl.Width = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.PipChannel)).HorzSize;
                        bW = true;
                        rectControl.Height = ((IN1508DeviceInput)mIN1508Data.GetInput(mIN1508Data.PipChannel)).VertSize;
                        bH = true;

                        if (bXUpdated || bYUpdated || bW || bH)
                        {
                            viewPort.ControlUpdate(cont, rectControl, false);
                            viewPort.SelectControl(cont, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void IN1508Control_Load(object sender, EventArgs e)
        {
            try
            {
                // Visibility and enabled state are settled first. LoadOutputXMLFile must run
                // before LoadResolutionComboBox because the combo box is filled from
                // DicOutputResolution.
                ShowHideControls();
                EnableDisableControls();

                //Populate OutputResolution Combobox
                LoadOutputXMLFile();
                // The boolean from LoadOutputXMLFile is ignored. After a failed read the combo box
                // lists whatever DicOutputResolution already held.
                LoadResolutionComboBox();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the output resolution list for PartNumber and merges it into DicOutputResolution
        /// and EdidResolutionDictionary, both keyed by ResolutionId. Returns true when at least one
        /// entry was read. Returns false when the list is null or empty, or when anything throws;
        /// in that case entries merged before the exception stay. Entries already in the
        /// dictionaries but absent from the file are kept, and a later duplicate id overwrites an
        /// earlier one.
        /// </summary>
        private bool LoadOutputXMLFile()
        {
            bool ret = false;
            try
            {
                OutputXmlReader outputXmlReader = new OutputXmlReader(PartNumber);
                ArrayList outputResolutionList = outputXmlReader.LoadOutputXmlFile(PartNumber);

                // Nothing is merged in this case, so both dictionaries keep their previous
                // contents.
                if (outputResolutionList == null || outputResolutionList.Count <= 0)
                {
                    Console.WriteLine("No resolutions found in the Output.xml file.");
                    ret = false;
                    return ret;
                }
                else
                {
                    ret = true;

                    //Go through all the resolutions and add them to a dictionary for use through out the project
                    foreach (OutputResolution outputResolution in outputResolutionList)
                    {
                        // The ContainsKey check turns duplicate ids into replacements;
                        // Dictionary.Add alone would throw ArgumentException on a repeated key.
                        if (DicOutputResolution.ContainsKey(outputResolution.ResolutionId))
                        {
                            //update
                            DicOutputResolution[outputResolution.ResolutionId] = outputResolution;
                        }
                        else
                        {
                            DicOutputResolution.Add(outputResolution.ResolutionId, outputResolution);
                        }

                        // The same entry is merged into the EDID dictionary, so after a successful
                        // load both dictionaries hold every id from the file.
                        if (EdidResolutionDictionary.ContainsKey(outputResolution.ResolutionId))
                        {
                            //update
                            EdidResolutionDictionary[outputResolution.ResolutionId] = outputResolution;
                        }
                        else
                        {
                            EdidResolutionDictionary.Add(outputResolution.ResolutionId, outputResolution);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the output resolution list from DicOutputResolution in the dictionary's
        /// enumeration order, adding the OutputResolution objects themselves as items. The
        /// selection becomes the entry whose key equals the selected output's Resol. If there is no
        /// selected output or no such key, the combo box is left with nothing selected after the
        /// Clear.
        /// </summary>
        private void LoadResolutionComboBox()
        {
            try
            {
                comboResolution.Items.Clear();

                foreach (KeyValuePair<int, OutputResolution> keyValuePair in DicOutputResolution)
                {
                    comboResolution.Items.Add(keyValuePair.Value);
                }

                if (mIN1508Data != null && mIN1508Data.SelectedOutput != null && DicOutputResolution.ContainsKey(mIN1508Data.SelectedOutput.Resol))
                {
                    comboResolution.SelectedItem = DicOutputResolution[mIN1508Data.SelectedOutput.Resol];
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same rebuild for the EDID combo box from EdidResolutionDictionary, selecting the entry
        /// keyed by mIN1508Data.EDIDResolution when present.
        /// </summary>
        private void LoadEdidResolutionComboBox()
        {
            try
            {
                comboEDIDResolution.Items.Clear();

                foreach (KeyValuePair<int, OutputResolution> keyValuePair in EdidResolutionDictionary)
                {
                    comboEDIDResolution.Items.Add(keyValuePair.Value);
                }

                if (mIN1508Data != null && EdidResolutionDictionary.ContainsKey(mIN1508Data.EDIDResolution))
                {
                    comboEDIDResolution.SelectedItem = EdidResolutionDictionary[mIN1508Data.EDIDResolution];
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #region Show/Hide Control Methods
        /// <summary>
        /// Gates features by firmware version read as a double. Version 2.29 and later show the
        /// auto image button and the test pattern group, and 2.31 and later also show executive
        /// mode 1. Example: firmware 2.30 shows the first two and hides the executive mode 1 radio
        /// button.
        /// </summary>
        private void ShowHideControls()
        {
            try
            {
                ShowOrHideAutoImage(mFirmwareVersionAsDouble >= 2.29);

                ShowOrHideTestPattern(mFirmwareVersionAsDouble >= 2.29);

                ShowOrHideExecutiveMode1(mFirmwareVersionAsDouble >= 2.31);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void ShowOrHideTestPattern(bool bShow)
        {
            grpTestPattern.Visible = bShow;
        }

        private void ShowOrHideAutoImage(bool bShow)
        {
            btnAutoImage.Visible = bShow;
        }

        private void ShowOrHideExecutiveMode1(bool bShow)
        {
            radioButtonExecutiveMode1.Visible = bShow;
        }
        #endregion

        #region Enable/Disable Control Methods
        /// <summary>
        /// Enables or disables editing controls by SecurityLevel and refreshes placeholder values
        /// in the zoom/pan and sampling lists. Only level 12 enables the groups and check boxes;
        /// every other level disables them. Level 11 writes -5000 into the zoom, pan and aspect
        /// ratio rows and disables picture and PIP controls. Level 12 restores the selected input's
        /// zoom, writes -5500 into both pan rows and recalculates the picture and PIP controls.
        /// Other levels leave the list views as they are, and nothing happens while mIN1508Data is
        /// null.
        /// </summary>
        private void EnableDisableControls()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke runs this method again on the UI thread and blocks until it returns.
                    // The else branch is where the controls are touched, since Windows Forms
                    // controls must be changed on the thread that owns them.
                    this.Invoke(new EnableDisableControlsCallback(EnableDisableControls));
                }
                else
                {
                    if (mIN1508Data != null)
                    {
                        comboVidFormat.Enabled = (SecurityLevel == 12);
                        grpAudioLevel.Enabled = (SecurityLevel == 12);
                        grpOutputConfig.Enabled = (SecurityLevel == 12);
                        grpRGBDelay.Enabled = (SecurityLevel == 12);
                        grpTestPattern.Enabled = (SecurityLevel == 12);
                        checkBlueMode.Enabled = (SecurityLevel == 12);
                        checkFadeMode.Enabled = (SecurityLevel == 12);
                        checkBoxExecuteMode.Enabled = (SecurityLevel == 12);
                        // The executive mode radio buttons also need the executive mode check box
                        // checked, and mode 2 additionally needs Is2XModeSupported. At level 12
                        // with the box unchecked, both stay disabled.
                        radioButtonExecutiveMode1.Enabled = SecurityLevel == 12 && checkBoxExecuteMode.Checked;
                        radioButtonExecutiveMode2.Enabled = SecurityLevel == 12 && checkBoxExecuteMode.Checked && checkBoxExecuteMode.Checked && Is2XModeSupported();

                        //Disable those controls that should not be accessible in View mode
                        if (SecurityLevel == 11)
                        {
                            //Disable Zoom/Pan controls
                            UpdateLsvZoomPanItem(CmdName.Zoom, -5000);
                            EnableDisablePicAndPipControls(false);

                            //Disable Zoom/Pan & Sampling controls
                            UpdateLsvZoomPanItem(CmdName.HorzPan, -5000);
                            UpdateLsvZoomPanItem(CmdName.VertPan, -5000);
                            UpdateLsvInpSamplingItem(CmdName.AspectRatio, -5000);
                        }
                        else if (SecurityLevel == 12)
                        {
                            // The zoom row is only refreshed when a selected input exists;
                            // otherwise it keeps its previous text.
                            if (mIN1508Data != null && mIN1508Data.SelectedInput != null)
                                UpdateLsvZoomPanItem(CmdName.Zoom, mIN1508Data.SelectedInput.Zoom);

                            // Unlike the call with false in the level 11 branch, this
                            // parameterless overload decides from PIP, freeze and mute state.
                            EnableDisablePicAndPipControls();

                            UpdateLsvZoomPanItem(CmdName.HorzPan, -5500);
                            UpdateLsvZoomPanItem(CmdName.VertPan, -5500);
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
        /// Recomputes picture and PIP control state from mIN1508Data, and does nothing during
        /// startUp or without data. PipMode above zero shows the PIP window and hides the output
        /// window, otherwise the reverse, so exactly one of them is visible. VidMute 1 disables the
        /// zoom/pan list. Freeze or mute disables the image and input settings lists and calls the
        /// overload with false; otherwise those lists are enabled.
        /// </summary>
        private void EnableDisablePicAndPipControls()
        {
            try
            {
                if (!startUp && mIN1508Data != null)
                {
                    btnPIPSwap.Enabled = true;
                    btnPipWindow.Visible = (mIN1508Data.PipMode > 0);
                    btnOutput.Visible = (mIN1508Data.PipMode <= 0);

                    if (mIN1508Data.VidMute == 1)
                        lsvImageZoomPan.Enabled = false;
                    else
                        lsvImageZoomPan.Enabled = true;

                    if (mIN1508Data.Freeze == 1 || mIN1508Data.VidMute == 1)
                    {
                        EnableDisablePicAndPipControls(false);
                        lsvImageControls.Enabled = false;
                        lsvInpSettings.Enabled = false;
                    }
                    else
                    {
                        lsvImageControls.Enabled = true;
                        lsvInpSettings.Enabled = true;

                        if (mIN1508Data.PipMode > 0)
                        {
                            // PipSize 5 or 6 puts the -5000 placeholder into the four position and
                            // size rows; other sizes leave those rows as they are.
                            if (mIN1508Data.PipSize == 5 || mIN1508Data.PipSize == 6)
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
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void ShowOrHideSDIControls(bool bShow)
        {
        }

        /// <summary>
        /// Toggles the audio widgets with bShow, then, whatever bShow is, forces the video
        /// selection. selAV becomes Video, the Both button is hidden, and the video button and its
        /// mute check box move to fixed positions. Input switches through SetInput therefore use
        /// InputSelectVideo until buttonAudioVideo_Click changes selAV.
        /// </summary>
        private void ShowOrHideAudioControls(bool bShow)
        {
            try
            {
                groupBoxVolume.Visible = bShow;
                btnSelectAudio.Visible = (bShow);
                checkMuteAudio.Visible = (bShow);
                grpAudioLevel.Visible = bShow;
                grpPipAudioFollow.Visible = bShow;

                //set to video tab
                ctrls.selAV = SelAV.Video;
                btnSelectBoth.Visible = false;
                btnSelectVideo.BackColor = Colors.video;
                btnSelectVideo.Location = new Point(12, 43);
                checkMuteVideo.Location = new Point(18, 30);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        /// <summary>
        /// Stacks the output preview above grpIOControl. screenOutput is centred horizontally on
        /// the group and placed 10 pixels above it, and lblOutputView sits 10 pixels above
        /// screenOutput with the same left edge. viewPort is then moved onto screenOutput. Example:
        /// a group at (20, 300) of width 400 with a 200 x 150 screen gives an offset of 100 and a
        /// screen at (120, 140); a label 15 high lands at (120, 115).
        /// </summary>
        private void RelocateViewPorts()
        {
            try
            {
                Point tmpPoint = grpIOControl.Location;
                // Integer division rounds an odd width difference toward zero, e.g. (401 - 200) /
                // 2 = 100.
                int centerScreenBy = (grpIOControl.Width - screenOutput.Width) / 2;
                tmpPoint.X = tmpPoint.X + centerScreenBy;
                tmpPoint.Y -= screenOutput.Height;
                tmpPoint.Y -= 10;
                screenOutput.Location = tmpPoint;

                tmpPoint.Y -= lblOutputView.Height;
                tmpPoint.Y -= 10;
                lblOutputView.Location = tmpPoint;

                viewPort.Location = this.screenOutput.Location;

                this.Refresh();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the readOnly flags of the two viewport control entries after dropping the current
        /// selection. controls[0] is read-only at security level 11, with PIP on, when frozen, when
        /// video is muted, or when the selected video input's InpVidType is VGABoard. The PIP
        /// window is then selected when PipChannel is valid, else the output window when
        /// VidInputSelect is valid; with neither valid, both entries are forced read-only. It uses
        /// the same Invoke pattern as EnableDisableControls.
        /// </summary>
        private void SetReadOnlyControls()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetReadOnlyCallback(SetReadOnlyControls));
                }
                else
                {
                    viewPort.DropSelection();
                    // controls[1] is made read-only unconditionally here. In the next statement
                    // IsValidInput short-circuits before DeviceInputArray is indexed. That array
                    // is zero-based while inputs start at 1, so input 3 reads element 2.
                    viewPort.settings.controls[1].readOnly = true;

                    //Set read-only property for scaler.Should not be allowed for changes when PIP mode is enable or the video source is graphics or when freeze is enabled or video mute is set to black
                    viewPort.settings.controls[0].readOnly = ((SecurityLevel == 11) || (mIN1508Data.PipMode > 0) || (mIN1508Data.Freeze == 1) || (mIN1508Data.VidMute == 1) ||
                                                                (IsValidInput(mIN1508Data.VidInputSelect) && mIN1508Data.DeviceInputArray[mIN1508Data.VidInputSelect - 1].InpVidType == (int)InputSource.VGABoard));

                    if (IsValidInput(mIN1508Data.PipChannel))
                    {
                        viewPort.SelectControl(btnPipWindow, true);
                    }
                    else if (IsValidInput(mIN1508Data.VidInputSelect))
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
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #region Input Select Methods
        /// <summary>
        /// Switches to an input using the command that matches ctrls.selAV: Both sends InputSelect,
        /// Audio sends InputSelectAudio and Video sends InputSelectVideo. An input that fails
        /// IsValidInput, or any other selAV value, sends nothing.
        /// </summary>
        private void SetInput(int input)
        {
            try
            {
                if (IsValidInput(input))
                {
                    // default Input Switch
                    CmdName cmdName = CmdName.Unknown;

                    switch (ctrls.selAV)
                    {
                        case SelAV.Both:
                            cmdName = CmdName.InputSelect;
                            break;
                        case SelAV.Audio:
                            cmdName = CmdName.InputSelectAudio;
                            break;
                        case SelAV.Video:
                            cmdName = CmdName.InputSelectVideo;
                            break;
                    }
                    if (cmdName != CmdName.Unknown)
                    {
                        object[] paramArray = new object[1];
                        paramArray[0] = input;

                        RaiseOnCtrlCmdEvent(cmdName, CmdType.Set, paramArray, false, false);

                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The input number is parsed from the radio button's caption, so a caption that is not a
        /// plain integer is ignored. A sender that is not a RadioButton makes the cast throw, which
        /// is logged.
        /// </summary>
        private void buttonInput_Click(object sender, EventArgs e)
        {
            try
            {
                int nInput = -1;
                RadioButton rb = (RadioButton)sender;

                if (Int32.TryParse(rb.Text, out nInput))
                    SetInput(nInput);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Clears the highlight on all three selector buttons, then sets selAV and the matching
        /// colour for the one clicked. A sender that is none of them leaves all three transparent
        /// and selAV unchanged.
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
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Convert.ToInt32 maps checked to 1 and unchecked to 0. Exceptions inside SetFreeze are
        /// caught and logged there.
        /// </summary>
        private void checkFreeze_CheckedChanged(object sender, EventArgs e)
        {
            int nOnOff = Convert.ToInt32(checkFreeze.Checked);
            SetFreeze(nOnOff);
        }

        /// <summary>
        /// Values rejected by IsValidOnOff are dropped without a command or a message.
        /// </summary>
        public void SetFreeze(int nOnOff)
        {
            try
            {
                if (IsValidOnOff(nOnOff))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nOnOff;

                    RaiseOnCtrlCmdEvent(CmdName.Freeze, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Highlights the freeze box in the video colour while checked and clears it otherwise; it
        /// reads only checkFreeze.Checked.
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
        /// Turns the PIP on/off radio clicks into a mode: On means 1 and Off means 0. Clicking the
        /// option that matches mIN1508Data.PipMode returns without sending. Any other current
        /// value, such as 2 when On is clicked, counts as a change. A sender that is neither button
        /// leaves -1, which is not sent.
        /// </summary>
        private void radioPipInput_Click(object sender, EventArgs e)
        {
            try
            {
                // default Pip mode
                int nPipMode = -1;
                RadioButton rb = (RadioButton)sender;

                if (rb.Equals(radioPIPOn))
                {
                    if (mIN1508Data.PipMode == 1)
                    {
                        return;
                    }
                    else
                    {
                        nPipMode = 1;
                    }
                }
                else if (rb.Equals(radioPIPOff))
                {
                    if (mIN1508Data.PipMode == 0)
                    {
                        return;
                    }
                    else
                    {
                        nPipMode = 0;
                    }
                }

                if (nPipMode != -1)
                {
                    SetPipMode(nPipMode);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the PIP mode and inspects the error text returned by RaiseOnCtrlCmdEvent. When the
        /// text contains "E17" and the value also passes IsValidInput, a warning is shown. The
        /// radio button indexed by the requested value is then unchecked in favour of the one
        /// indexed by the current PipMode, returning the UI to the mode still held in mIN1508Data.
        /// </summary>
        public void SetPipMode(int input)
        {
            try
            {
                if (IsValidPipMode(input))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = input;

                    string strErrorMsg = RaiseOnCtrlCmdEvent(CmdName.Pip, CmdType.Set, paramArray, true, false);

                    if (!string.IsNullOrEmpty(strErrorMsg) && strErrorMsg.Contains("E17") && IsValidInput(input))
                    {
                        MessageBox.Show(DeviceStrings.DVSInvalidPipOperation, Globals.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        if (ctrls.radioBtnsPip[input].Checked)
                        {
                            ctrls.radioBtnsPip[input].Checked = false;
                            ctrls.radioBtnsPip[mIN1508Data.PipMode].Checked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void EnableDisablePipTabControls(bool bEnable)
        {
        }

        /// <summary>
        /// Repaints the input buttons from the current audio and video selections, after first
        /// clearing every button except the one numbered PipChannel. When video and audio select
        /// the same input, that button gets the combined colour and is checked. Otherwise the audio
        /// input gets the audio colour and the video input the video colour, with neither checked.
        /// Buttons are indexed by input number minus 1: video 2 and audio 4 colour btnsInput[1] for
        /// video and btnsInput[3] for audio.
        /// </summary>
        private void SetInputButtonColor()
        {
            try
            {
                int nInput = 0;
                // The tag holds the selected video input as text, e.g. "Input 3".
                btnOutput.Tag = "Input " + mIN1508Data.VidInputSelect.ToString();

                foreach (RadioButton rb in ctrls.btnsInput)
                {
                    int nInp = 0;
                    // Null entries and captions that are not integers are skipped, and the PIP
                    // channel's button keeps its colour and check state.
                    if (rb != null && Int32.TryParse(rb.Text, out nInp) && nInp != mIN1508Data.PipChannel)
                    {
                        rb.BackColor = Color.Transparent;
                        rb.Checked = false;
                    }
                }

                if (mIN1508Data.VidInputSelect == mIN1508Data.AudInputSelect)
                {
                    if (IsValidInput(mIN1508Data.VidInputSelect))
                    {
                        nInput = (int)mIN1508Data.VidInputSelect;
                        ctrls.btnsInput[nInput - 1].BackColor = Colors.audioAndVideo;
                        ctrls.btnsInput[nInput - 1].Checked = true;
                    }
                }
                else
                {
                    if (IsValidInput(mIN1508Data.AudInputSelect))
                    {
                        nInput = (int)mIN1508Data.AudInputSelect;
                        ctrls.btnsInput[nInput - 1].BackColor = Colors.audio;
                    }

                    if (IsValidInput(mIN1508Data.VidInputSelect))
                    {
                        nInput = (int)mIN1508Data.VidInputSelect;
                        ctrls.btnsInput[nInput - 1].BackColor = Colors.video;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Exception Handling
        /// <summary>
        /// Newlines are flattened so each entry stays on one line. strError is built but only the
        /// raw message is passed on. A failure here is written to the console.
        /// </summary>
        public void LogException(string ex, string exMethod)
        {
            try
            {
                // Only the "\r\n" pair is replaced; a lone "\n" stays in the message.
                ex = ex.Replace("\r\n", " ");
                string strError = string.Format("Method: {0}, Ex: {1}", exMethod, ex);

                OnLogErrorEvent(ex, exMethod);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        #endregion

        private void btnAutoImage_Click(object sender, EventArgs e)
        {
            SetAutoImageSelectedInput();
        }

        /// <summary>
        /// Sends ExecuteAutoImage with a null parameter array, so there is no value to validate.
        /// </summary>
        public void SetAutoImageSelectedInput()
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.ExecuteAutoImage, CmdType.Set, null, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnPIPSwap_Click(object sender, EventArgs e)
        {
            SetPipSwap();
        }

        /// <summary>
        /// Sends PipSwap with a null parameter array; any failure is logged here.
        /// </summary>
        public void SetPipSwap()
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.PipSwap, CmdType.Set, null, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #region Image Settings
        /// <summary>
        /// Most setters in this region follow one shape. Each range-checks the value, wraps it in a
        /// one-element array and raises a Set command with both trailing flags false; a value that
        /// fails its check is dropped without a message. This one is called by SendPosSizeCommand
        /// for the X component of a window rectangle. It checks with IsValidHorizPos, the same test
        /// ScreenUpdateProgram applied before flagging the change.
        /// </summary>
        public void SetHorizontalPos(int nValue)
        {
            try
            {
                if (IsValidHorizPos(nValue))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nValue;

                    RaiseOnCtrlCmdEvent(CmdName.HorzPosition, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void SetVerticalPos(int nValue)
        {
            try
            {
                if (IsValidVertPos(nValue))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nValue;

                    RaiseOnCtrlCmdEvent(CmdName.VertPosition, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void SetHorizontalSize(int nValue)
        {
            try
            {
                if (IsValidHorizSize(nValue))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nValue;

                    RaiseOnCtrlCmdEvent(CmdName.HorzSize, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void SetVerticalSize(int nValue)
        {
            try
            {
                if (IsValidVertSize(nValue))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nValue;

                    RaiseOnCtrlCmdEvent(CmdName.VertSize, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends a '+' or '-' step under the same VertSize command that SetVerticalSize uses,
        /// carrying a char instead of an int. Any other character is dropped.
        /// </summary>
        internal override void IncrementDecrementVerticalSize(char cValue)
        {
            try
            {
                if (IsValidSizeChar(cValue))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = cValue;

                    RaiseOnCtrlCmdEvent(CmdName.VertSize, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private bool IsValidSizeChar(char cValue)
        {
            return (cValue == '+' || cValue == '-');
        }

        /// <summary>
        /// Tint, detail, brightness, contrast and colour all share the IsValidImageValue range
        /// check.
        /// </summary>
        private void SetTint(int nTint)
        {
            try
            {
                if (IsValidImageValue(nTint))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nTint;

                    RaiseOnCtrlCmdEvent(CmdName.Tint, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetDetail(int nDetail)
        {
            try
            {
                if (IsValidImageValue(nDetail))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nDetail;

                    RaiseOnCtrlCmdEvent(CmdName.Detail, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetBrightness(int nBrightness)
        {
            try
            {
                if (IsValidImageValue(nBrightness))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nBrightness;

                    RaiseOnCtrlCmdEvent(CmdName.Brightness, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetContrast(int nContrast)
        {
            try
            {
                if (IsValidImageValue(nContrast))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nContrast;

                    RaiseOnCtrlCmdEvent(CmdName.Contrast, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetColor(int nColor)
        {
            try
            {
                if (IsValidImageValue(nColor))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nColor;

                    RaiseOnCtrlCmdEvent(CmdName.Color, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// No range check here: the value is sent as given, as SetActivePixels also does.
        /// </summary>
        private void SetTotalPixels(int nTotalPixel)
        {
            try
            {
                object[] paramArray = new object[1];
                paramArray[0] = nTotalPixel;

                RaiseOnCtrlCmdEvent(CmdName.TotalPixel, CmdType.Set, paramArray, false, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The horizontal start bounds are fixed at 0 and 200. SetVerticalStart instead asks
        /// GetVertStartMax for its upper bound.
        /// </summary>
        private void SetHorizontalStart(int nHorizontalStart)
        {
            try
            {
                int nMaxStartVal = 200;
                if (IsValidSamplingVal(nHorizontalStart, 0, nMaxStartVal))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nHorizontalStart;

                    RaiseOnCtrlCmdEvent(CmdName.HorzStart, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetVerticalStart(int nVertStart)
        {
            try
            {
                // The upper bound is fetched at call time, so it follows whatever GetVertStartMax
                // returns for the current state.
                int nMaxStartVal = GetVertStartMax();
                if (IsValidSamplingVal(nVertStart, 0, nMaxStartVal))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nVertStart;

                    RaiseOnCtrlCmdEvent(CmdName.VertStart, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Pixel phase has its own check, IsValidPixelPhase, rather than the sampling bounds used
        /// by the start setters.
        /// </summary>
        private void SetPixelPhase(int nPixelPhase)
        {
            try
            {
                if (IsValidPixelPhase(nPixelPhase))
                {
                    object[] paramArray = new object[1];
                    paramArray[0] = nPixelPhase;

                    RaiseOnCtrlCmdEvent(CmdName.PixelPhase, CmdType.Set, paramArray, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Like SetTotalPixels, this sends the value without a range check.
        /// </summary>
        private void SetActivePixels(int nActivePixel)
        {
            try
            {
                object[] paramArray = new object[1];
                paramArray[0] = nActivePixel;

                RaiseOnCtrlCmdEvent(CmdName.ActivePixel, CmdType.Set, paramArray, false, false);

            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
    }
}
