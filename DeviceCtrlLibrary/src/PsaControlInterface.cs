/*
 * Sets up the device control panel for this unit and drives its command traffic to the device.
 * InitDeviceControl builds the input and output data objects and fills the widgets. It bases that
 * setup on input-7 support, annotator type, firmware version, connection type, security level and
 * part number, then issues the first queries and starts a wait-dialog thread. Most Get and Set
 * methods append a CmdEntry to the psaCmds queue and call EnableTimer(true). On each timerQuery
 * tick the head entry is turned into CtrlCmdEventArgs by GetCmdEventArgs and sent through
 * OnControlCmdEvent, and it is resent until three sends have gone out, after which a NotReceived
 * response is reported and the entry dropped. ClearCmd and HandleInvalidResp remove entries by
 * command name, and EnableTimer pauses the connection-alive check while commands are queued and
 * resumes it once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;

namespace DeviceCtrlLibrary
{
    public partial class PsaControl : DeviceControl
    {
        /// <summary>
        /// Step order matters here: widgets and combo lists are filled first, psaData and psaOutput
        /// are created only after that, and the Query calls come last, once psaData exists.
        /// </summary>
        public override void InitDeviceControl()
        {
            // Seven input objects are always built, even for units without input 7; inpMax only
            // limits how many grid rows get a video-type list.
            PsaInput[]  psaInputs  = new PsaInput[7];
            for (int index = 0; index < 7; index++)
            {
                psaInputs[index] = new PsaInput();
            }

            // A single output object is created; it is read back below as output 1 through
            // psaData.GetOutput(1).
            PsaOutput[] psaOutputs = new PsaOutput[1];
            for (int index = 0; index < 1; index++)
            {
                psaOutputs[index] = new PsaOutput();
            }

            // if unit is not capable of input 7, disable related widgets
            if (IsUnitNoInput7())
            {
                radBtnInput7.Enabled = false;
                radBtnPipInput7.Enabled = false;
                // inpMax bounds the video-type loop below, so it has to match the six or seven
                // rows added from the inputs array.
                inpMax = 6;
            }
            else
            {
                radBtnInput7.Enabled = true;
                radBtnPipInput7.Enabled = true;
                inpMax = 7;
            }

            // preselect combo box items
            cmbInpPresetSave.SelectedIndex = 0;
            cmbUserPresetSave.SelectedIndex = 0;

            // populate input config
            object[] inputs;
            // The row labels follow the same input-7 test as inpMax, giving six rows for units
            // without input 7 and seven otherwise.
            if (IsUnitNoInput7())
                inputs = new object[] { "1", "2", "3", "4", "5", "6" };
            else
                inputs = new object[] { "1", "2", "3", "4", "5", "6", "7" };
            DataGridViewComboBoxCell comboCell;
            // Rows are cleared first so that running InitDeviceControl again does not duplicate
            // the input rows.
            dgvInpConfig.Rows.Clear();
            foreach (string input in inputs)
            {
                // Each new row gets only its first cell, the input label; the video-type cell is
                // filled in the next loop.
                dgvInpConfig.Rows.Add(new object[] { input });
            }

            for (int index = 0; index < inpMax; index++)
            {
                // Each row's colVidType cell gets its own item list because the selectable types
                // differ per input; index is zero-based, so index 2 is input 3, which has the
                // widest list at seven entries.
                comboCell = (DataGridViewComboBoxCell)dgvInpConfig.Rows[index].Cells["colVidType"];
                switch (index)
                {
                    //input 1, 2
                    case 0: case 1:
                        comboCell.Items.AddRange(new object[] { "RGB", "YUVp-HDTV", "Auto" });
                        break;
                    // input 3
                    case 2:
                        comboCell.Items.AddRange(new object[] { "RGB", "YUVp-HDTV", "RGBcvS", "YUVi", "S-Video", "Composite", "Auto" });
                        break;
                    // input 4
                    case 3:
                        comboCell.Items.AddRange(new object[] { "YUVi", "S-Video", "Composite", "Auto" });
                        break;
                    // input 5
                    case 4:
                        comboCell.Items.AddRange(new object[] { "S-Video", "Composite", "Auto" });
                        break;
                    // input 6
                    case 5:
                        comboCell.Items.AddRange(new object[] { "DVI" });
                        break;
                    // input 7
                    case 6:
                        comboCell.Items.AddRange(new object[] { "SDI", "HD-SDI", "Auto" });
                        break;
                }
                // The first listed type is preselected, e.g. RGB for inputs 1 to 3, YUVi for input
                // 4 and DVI for input 6; Sorted stays false so the shown order matches this list.
                comboCell.Value = comboCell.Items[0];
                comboCell.Sorted = false;
            }

            //  test pattern
            testPatternImages[0] = null;
            // Slot 0 stays null, so a lookup at index 0 yields no picture, while slots 1 to 14
            // hold the bundled pattern bitmaps.
            testPatternImages[1] = Properties.Resources.testpat_colorbars;
            testPatternImages[2] = Properties.Resources.testpat_crosshatch;
            testPatternImages[3] = Properties.Resources.testpat_crosshatch4_4;
            testPatternImages[4] = Properties.Resources.testpat_grayscale;
            testPatternImages[5] = Properties.Resources.testpat_ramp;
            testPatternImages[6] = Properties.Resources.testpat_altpix;
            testPatternImages[7] = Properties.Resources.testpat_white;
            testPatternImages[8] = Properties.Resources.testpat_rasterbrdr;
            testPatternImages[9] = Properties.Resources.testpat_133crop;
            testPatternImages[10] = Properties.Resources.testpat_178crop;
            testPatternImages[11] = Properties.Resources.testpat_185crop;
            testPatternImages[12] = Properties.Resources.testpat_235crop;
            testPatternImages[13] = Properties.Resources.testpat_safe;
            testPatternImages[14] = Properties.Resources.testpat_blue;

            // populate typefaces combo box
            if (IsAnnotator())
            {
                // Only families offering both Regular and Bold are listed, matching the two styles
                // the style combo can offer.
                InstalledFontCollection installedFontCollection = new InstalledFontCollection();
                for (int i = 0; i < installedFontCollection.Families.Length; i++)
                {
                    if (installedFontCollection.Families[i].IsStyleAvailable(FontStyle.Regular) &&
                        installedFontCollection.Families[i].IsStyleAvailable(FontStyle.Bold))
                    {
                        cmbFontType.Items.Add(installedFontCollection.Families[i].Name);
                    }
                }
                // Times New Roman is chosen when it is in the filtered list; otherwise the first
                // listed family is selected.
                if (cmbFontType.FindStringExact("Times New Roman") >= 0)
                     cmbFontType.SelectedIndex = cmbFontType.FindStringExact("Times New Roman");
                else
                     cmbFontType.SelectedIndex = 0;

                FontFamily fontFamily = GetFontType();
                cmbFontStyle.Items.Clear();
                // Regular is added before Bold, so SelectedIndex 0 selects Regular whenever both
                // styles are present.
                if (fontFamily.IsStyleAvailable(FontStyle.Regular) && fontFamily.IsStyleAvailable(FontStyle.Bold))
                {
                    if (fontFamily.IsStyleAvailable(FontStyle.Regular))
                        cmbFontStyle.Items.Add("Regular");
                    if (fontFamily.IsStyleAvailable(FontStyle.Bold))
                        cmbFontStyle.Items.Add("Bold");
                    cmbFontStyle.SelectedIndex = 0;
                    // The preview box shows the chosen family and style at 9.75 points.
                    txtFontPreview.Font = new Font(GetFontType(), 9.75F, GetFontStyle(), GraphicsUnit.Point, (byte)0);

                    btnFontLoad.Enabled = true;
                }

                // preset some important options
                cmbFontCountry.SelectedIndex = 7;


                // only enable the main menu aspect ratio if annotator is at least at firmware revision 2.05
                if (FirmwareVersion >= 2.05)
                    groupBoxMainAspectRatio.Enabled  = true;
            }
            else //  not annotator
            {
                // Non-annotator units get the USP widgets and viewports instead of the font setup.
                ShowUspGui();
                CreateViewPorts();

                // only enable the main menu embedded aspect ratio if the unit is at least, firmware version 1.05
                if (FirmwareVersion >= 1.05)
                    groupBoxMainAspectRatio.Enabled = true;
            }

            // Both loaders run before psaOutput is assigned below; their null check means no item
            // is preselected here unless psaOutput already held a value.
            LoadResolutionComboBox();
            LoadEdidEmulationComboBox();

            if (connectionType == ConnectionType.Local)
            {
                // This check runs after the font block, so a remote connection disables
                // btnFontLoad even if the font block enabled it; image capture and preview also
                // need a local connection.
                if (IsAnnotator()) btnFontLoad.Enabled         = true;
                btnImageCapture.Enabled         = true;
                btnPreviewCaptureImage.Enabled  = true;
            }
            else
            {
                if (IsAnnotator()) btnFontLoad.Enabled = false;
                btnImageCapture.Enabled = false;
                btnPreviewCaptureImage.Enabled = false;
            }

            // Security level 12 grants the admin controls; any other value disables them.
            if (securityLevel == 12)
                EnableAdminControls(true);
            else
                EnableAdminControls(false);

            // psaData is built from the two arrays above, and psaOutput is taken as output 1 so
            // the resolution and EDID selections can read from it.
            psaData = new PsaCtrlData(psaInputs, psaOutputs);
            psaOutput = (PsaOutput)psaData.GetOutput(1);
            
            QueryGlobalData();      // for verbose and other settings as needed.
            QueryInpConfig();
            QueryOutpConfig();
            QueryAdvancedConfig();
            QueryOnScreenDisplayConfig();

            // The -03 and -13 part numbers keep the scan converter tab and drop the second scaler
            // tab, the -05 and -15 numbers keep the scaler card tab instead, and any other part
            // number removes both tabs.
            if(PartNumber == "60-968-03" || PartNumber == "60-968-13" || PartNumber == "60-1055-03" || PartNumber == "60-1055-13")
            {
                QueryScanConverter();
                tabControlMain.TabPages.Remove(tabPageScaler2);
            }
            else if(PartNumber == "60-968-05" || PartNumber == "60-968-15" || PartNumber == "60-1055-05" || PartNumber == "60-1055-15")
            {
                QueryScalerCard();
                tabControlMain.TabPages.Remove(tabPageScanConverter);
            }
            else
            {
                tabControlMain.TabPages.Remove(tabPageScanConverter);
                tabControlMain.TabPages.Remove(tabPageScaler2);
            }

            QueryInfoRequest();

            // The wait dialog runs on its own thread so this method returns while the queued
            // queries are processed; the wait time, time-out flag and message reach
            // Globals.ShowWaitDialog through the WaitData object.
            WaitData waitData = new WaitData();
            waitData.waitTime = 0;
            waitData.timeIsOut = false;
            waitData.message = "Getting Device Settings.  Please wait ...";
            Thread dialogThread = new Thread(new ParameterizedThreadStart(Globals.ShowWaitDialog));
            dialogThread.Name = "Wait Dialog Thread";
            dialogThread.Start(waitData);
        }
    
        /// <summary>
        /// Fills the EDID combo with every OutputResolution in DicEdidEmulation in dictionary
        /// enumeration order, then selects the entry keyed by psaOutput.EdidResol; if psaOutput is
        /// null or the key is absent, nothing is selected. Exceptions are logged with this method's
        /// name and not rethrown.
        /// </summary>
        private void LoadEdidEmulationComboBox()
        {
            try
            {
                cmbEdidResolution.Items.Clear();
                foreach (KeyValuePair<int, OutputResolution> pair in DicEdidEmulation)
                {
                    cmbEdidResolution.Items.Add(pair.Value);
                }

                if (psaOutput != null && DicEdidEmulation.ContainsKey(psaOutput.EdidResol))
                {
                    cmbEdidResolution.SelectedItem = DicEdidEmulation[psaOutput.EdidResol];
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same pattern as the EDID loader, but it uses DicOutputResolution and selects the entry
        /// keyed by psaOutput.Resol.
        /// </summary>
        private void LoadResolutionComboBox()
        {
            try
            {
                cmbResolution.Items.Clear();

                foreach (KeyValuePair<int, OutputResolution> pair in DicOutputResolution)
                {
                    cmbResolution.Items.Add(pair.Value);
                }

                if (psaOutput != null && DicOutputResolution.ContainsKey(psaOutput.Resol))
                {
                    cmbResolution.SelectedItem = DicOutputResolution[psaOutput.Resol];
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Disabling the tab control disables every page and child at once while keeping each
        /// child's own Enabled value for when it is re-enabled.
        /// </summary>
        public override void EnableDeviceControl(bool ctrlStatus)
        {
            tabControlMain.Enabled = ctrlStatus;
        }

        /// <summary>
        /// Switches the editable groups and preset buttons on or off together; any exception is
        /// written to the console and rethrown to the caller.
        /// </summary>
        public void EnableAdminControls(bool admin)
        {
            try
            {
                btnInpPresetSave.Enabled = admin;
                btnUserPresetSave.Enabled = admin;
                chbFreeze.Enabled = admin;
                btnAutoImage.Enabled = admin;  
                groupBoxPicture.Enabled = admin;
                groupBoxInpConfig.Enabled = admin;
                groupBoxOutpConfig.Enabled = admin;
                groupBoxEdidEmulation.Enabled = admin;
                groupBoxTestPattern.Enabled = admin;
                groupBoxAdvFeatures.Enabled = admin;
                groupBoxOsd.Enabled = admin;
                groupBoxScanPicture.Enabled = admin;
                groupBoxScanOutpConfig.Enabled = admin;
                groupBoxImageCapture.Enabled = admin;
                btnDeleteCaptureImage.Enabled = admin;
                groupBoxFontGeneration.Enabled = admin;
                groupBoxFontSelection.Enabled = admin;

                // restricted
                auxGroupBoxAspectRatio.Enabled = admin;
                auxGroupBoxDetail.Enabled = admin;
                auxGroupBoxOutputConfig.Enabled = admin;
                auxGroupBoxTestPattern.Enabled = admin;
                // EnableAdminControls runs after the connection and firmware checks in
                // InitDeviceControl. The values it sets for btnPreviewCaptureImage and
                // groupBoxMainAspectRatio keep the connection and firmware conditions used there.
                btnPreviewCaptureImage.Enabled = admin && connectionType == ConnectionType.Local;

                // Admin alone is not enough here: a non-annotator on firmware 1.04 keeps this
                // group disabled even at security level 12.
                groupBoxMainAspectRatio.Enabled = admin && (IsAnnotator() ? FirmwareVersion >= 2.05 : FirmwareVersion >= 1.05);

                // certain units do not have PIP
                if (!IsAnnotator())
                    btnPipPresetSave.Enabled = admin;

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                throw;
            }
        }
        #region Private Methods

        /// <summary>
        /// Returns the timer interval in milliseconds for the next tick, which is also the wait
        /// before a resend. Restoring a configuration waits 60000, executing auto image 6000,
        /// saving or recalling a pip preset 10000, and setting or recalling resolution 1500. Input
        /// select, pip and text font wait 1000 for any type, and every other case, including other
        /// types of those listed commands, uses defaultInterval.
        /// </summary>
        private int AdjustTimerInterval(CmdEntry cmd)
        {
            int interval = defaultInterval;
            CmdName cmdName = cmd.TxCmdName;

            switch (cmdName)
            {
                case CmdName.RestoreConfig:
                    if (cmd.TxCmdType == CmdType.Set)
                        interval = 60000;
                    else
                        interval = defaultInterval;
                    break;
                case CmdName.InpAutoImage:
                    if (cmd.TxCmdType == CmdType.Execute)
                        interval = 6000;
                    else
                        interval = defaultInterval;
                    break;
                case CmdName.InputSelect:
                case CmdName.Pip:
                case CmdName.TextFont:
                    interval = 1000;
                    break;
                case CmdName.ResolRate:
                    if (cmd.TxCmdType == CmdType.Set || cmd.TxCmdType == CmdType.Recall)
                        interval = 1500;
                    else
                        interval = defaultInterval;
                    break;
                case CmdName.RecallPipPreset:
                case CmdName.SavePipPreset:
                    if (cmd.TxCmdType == CmdType.Recall || cmd.TxCmdType == CmdType.Save)
                        interval = 10000;
                    else
                        interval = defaultInterval;
                    break;
                default:
                    interval = defaultInterval;
                    break;
            }

            return interval;
        }

        /// <summary>
        /// Handles only the head of psaCmds on each tick. The head stays queued after sending, so
        /// it is resent every tick while its count is below 3; counts 0, 1 and 2 give three sends,
        /// and the next tick reports it as NotReceived and drops it.
        /// </summary>
        private void timerQuery_Tick(object sender, EventArgs e)
        {
            try
            {
                if (psaCmds != null && psaCmds.Count > 0)
                {
                    CmdEntry cmd = (CmdEntry)psaCmds[0];
                    CtrlCmdEventArgs args = GetCmdEventArgs(cmd);
                    // When GetCmdEventArgs returns null, the entry is neither sent nor counted and
                    // the interval is left unchanged.
                    if (args != null)
                    {
                        // The interval is set before sending so the wait until the next tick, and
                        // thus the next resend or give-up, fits this command.
                        timerQuery.Interval = AdjustTimerInterval(cmd);

                        if (cmd.NumOfTimesCmdSent < 3)
                        {
                            // The entry stays at the head after this send until ClearCmd,
                            // HandleInvalidResp or the give-up branch below removes it.
                            OnControlCmdEvent(ref args);
                            Console.WriteLine("Timer Start: {0}   {1}", cmd.TxCmdName.ToString(), System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
                        }
                        else
                        {
                            // The time-out is passed to UpdateUserControl as a RespEntry carrying
                            // NotReceived and a false flag before the entry is removed.
                            RespEntry cmdResponse = new RespEntry(cmd.TxCmdName, "NotReceived", null, false);
                            UpdateUserControl(cmdResponse);
                            psaCmds.Remove(cmd);
                        }
                        // The count also rises after removal, but the removed entry is no longer
                        // in the queue, so later ticks do not see it.
                        cmd.NumOfTimesCmdSent++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Couples the command timer with the connection-alive check: starting the timer raises the
        /// stop event, and stopping it raises the start event only when psaCmds is empty. A true
        /// call while the timer already runs does nothing, so repeated Get and Set calls do not
        /// restart the countdown.
        /// </summary>
        private void EnableTimer(bool stat)
        {
            try
            {
                if (stat)
                {
                    if (!timerQuery.Enabled)
                    {
                        timerQuery.Enabled = true;
                        OnStopCheckConnectAliveEvent(this, new EventArgs());
                    }
                }
                else
                {
                    if (timerQuery.Enabled)
                    {
                        timerQuery.Enabled = false;
                    }

                    // With entries still queued after the timer stops, neither the timer nor the
                    // alive check runs until EnableTimer(true) is called again.
                    if (psaCmds.Count == 0)
                    {
                        OnStartCheckConnectAliveEvent(this, new EventArgs());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }
        
        /// <summary>
        /// Maps a queued entry to the event arguments sent to the device, choosing first by command
        /// name and then by CmdType. Parameters are copied into a fixed three-slot array, so unused
        /// slots stay null. More than three parameters, or a null ParamArray where a copy is made,
        /// throws inside the try and yields null, and names or types not listed also yield null.
        /// </summary>
        private CtrlCmdEventArgs GetCmdEventArgs(CmdEntry cmd)
        {
            CtrlCmdEventArgs args = null;
            object[] parameters = new object[3];
            CmdName cmdName = cmd.TxCmdName;

            try
            {
                switch (cmdName)
                {
                    case CmdName.Verbose:
                        cmd.ParamArray.CopyTo(parameters, 0);
                        // Verbose is always sent as Set, and it is the only case whose last
                        // constructor argument is true.
                        args = new CtrlCmdEventArgs(cmdName, CmdType.Set, parameters, null, true);
                        break;
                    case CmdName.InfoRequest:
                    case CmdName.Pip:
                    case CmdName.InputSelect:
                    case CmdName.PixelPhase:
                    case CmdName.TotalPixel:
                    case CmdName.ActivePixel:
                    case CmdName.ActiveLine:
                    case CmdName.HorzStart:
                    case CmdName.VertStart:
                    case CmdName.AspectRatio:
                    case CmdName.Freeze:
                    case CmdName.VidMute:
                    case CmdName.Color:
                    case CmdName.Tint:
                    case CmdName.Contrast:
                    case CmdName.Brightness:
                    case CmdName.Detail:
                    case CmdName.HorzPosition:
                    case CmdName.VertPosition:
                    case CmdName.HorzSize:
                    case CmdName.VertSize:
                    case CmdName.Zoom:
                    case CmdName.HorzPan:
                    case CmdName.VertPan:
                    case CmdName.ResolRate:
                    case CmdName.OutpPolarity:
                    case CmdName.OutpSyncFormat:
                    case CmdName.ScanOutpFormat:
                    case CmdName.ScanOutpStandard:
                    case CmdName.ScanHorzPosition:
                    case CmdName.ScanVertPosition:
                    case CmdName.ScanHorzSize:
                    case CmdName.ScanVertSize:
                    case CmdName.ScanHFilter:
                    case CmdName.ScanFlickerFilter:
                    case CmdName.ScanEncoderFilter:
                    case CmdName.ScalerCardResolRate:
                    case CmdName.ScalerCardOutpPolarity:
                    case CmdName.ScalerCardOutpSyncFormat:
                    case CmdName.ScalerCardAspectRatio:
                    case CmdName.ScalerCardDetail:
                    case CmdName.ScalerCardTestPattern:
                    case CmdName.RecallUserPreset:
                    case CmdName.SaveUserPreset:
                    case CmdName.ViewUserPresets:
                    case CmdName.RecallInpPreset:
                    case CmdName.SaveInpPreset:
                    case CmdName.ViewInputPresets:
                    case CmdName.RecallPipPreset:
                    case CmdName.SavePipPreset:
                    case CmdName.AutoMemory:
                    case CmdName.TestPattern:
                    case CmdName.RgbDelay:
                    case CmdName.ExeMode:
                    case CmdName.SwitchEffect:
                    case CmdName.MtpPrePeaking:
                    case CmdName.EDIDEmulation:
                    case CmdName.CurrentImage:
                    case CmdName.TextFont:
                    case CmdName.AnnotationDisplay:
                    case CmdName.CursorDisplay:
                    case CmdName.MenuDisplay:
                    case CmdName.MenuDuration:
                    case CmdName.OsdClockHorzPosition:
                    case CmdName.OsdClockVertPosition:
                    case CmdName.OsdClockDisplayMode:
                    case CmdName.OsdCaptureMode:
                    case CmdName.DropShadow:
                        // In this group View requests carry no parameters; Set, Save and Recall
                        // copy the entry's parameters, and any other type, such as Execute, leaves
                        // args null.
                        if (cmd.TxCmdType == CmdType.View)
                            args = new CtrlCmdEventArgs(cmdName, CmdType.View, null, null, false);
                        else if (cmd.TxCmdType == CmdType.Set)
                        {
                            cmd.ParamArray.CopyTo(parameters, 0);
                            args = new CtrlCmdEventArgs(cmdName, CmdType.Set, parameters, null, false);
                        }
                        else if (cmd.TxCmdType == CmdType.Save)
                        {
                            cmd.ParamArray.CopyTo(parameters, 0);
                            args = new CtrlCmdEventArgs(cmdName, CmdType.Save, parameters, null, false);
                        }
                        else if (cmd.TxCmdType == CmdType.Recall)
                        {
                            cmd.ParamArray.CopyTo(parameters, 0);
                            args = new CtrlCmdEventArgs(cmdName, CmdType.Recall, parameters, null, false);
                        }
                        break;
                    case CmdName.PipSwap:
                        // PipSwap is sent as Set with no parameters, whatever type the entry
                        // holds.
                        args = new CtrlCmdEventArgs(cmdName, CmdType.Set, null, null, false);
                        break;
                    case CmdName.InpVidType:
                    case CmdName.InpRealVidType:
                    case CmdName.InpAutoImage:
                    case CmdName.InpSettingRanges:
                    case CmdName.FilmMode:
                        // Unlike the group above, View copies parameters here because these
                        // queries carry an input number, as GetInpVideoType and GetFilmMode show;
                        // Execute sends no parameters.
                        if (cmd.TxCmdType == CmdType.View)
                        {
                            cmd.ParamArray.CopyTo(parameters, 0);
                            args = new CtrlCmdEventArgs(cmdName, CmdType.View, parameters, null, false);
                        }
                        else if (cmd.TxCmdType == CmdType.Set)
                        {
                            cmd.ParamArray.CopyTo(parameters, 0);
                            args = new CtrlCmdEventArgs(cmdName, CmdType.Set, parameters, null, false);
                        }
                        else if (cmd.TxCmdType == CmdType.Execute)
                        {
                            args = new CtrlCmdEventArgs(cmdName, CmdType.Execute, null, null, false);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                args = null;
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }

            return args;
        }

        /// <summary>
        /// Returns the response's RxValid flag; any exception while reading it, for example a null
        /// resp, gives false.
        /// </summary>
        private bool IsValidResponse(RespEntry resp)
        {
            bool valid = false;

            try
            {
                if (resp.RxValid)
                {
                    valid = true;
                }
                else
                    valid = false;
            }
            catch (System.Exception ex)
            {
                valid = false;
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }

            return valid;
        }

        /// <summary>
        /// Treats a reply as an error only if it is exactly three characters starting with 'E', so
        /// "E10" counts but "E1" and "1E0" do not; a null string throws, since nothing here catches
        /// it.
        /// </summary>
        public static bool IsErrorResponse(string response)
        {
            if (response.Length == 3 && response.IndexOf('E') == 0) return true;
            return false;
        }

        /// <summary>
        /// Removes the first queued entry whose name matches the invalid response. When the failure
        /// is critical and the entry has been sent enough times, the timer stops and the user
        /// chooses: Cancel exits the application, OK re-queries the settings tied to input select,
        /// pip, input video type or resolution. In all other cases the entry is dropped silently
        /// and is not resent.
        /// </summary>
        private void HandleInvalidResp(RespEntry cmdResponse, bool critical)
        {
            CmdEntry cmd = null;
            int index = -1;
            try
            {
                CmdName cmdName = cmdResponse.RxCmdName;
                for (int i = 0; i < psaCmds.Count; i++)
                {
                    // The first matching name wins; later entries with the same name stay queued.
                    CmdEntry tmp = (CmdEntry)psaCmds[i];
                    if (tmp.TxCmdName == cmdName)
                    {
                        cmd = (CmdEntry)psaCmds[i];
                        index = i;
                        break;
                    }
                }

                if (cmd != null)
                {
                    // Each tick send raises the count, so a count above 2 means three sends have
                    // gone out; count 3 prompts, count 2 does not.
                    if (critical && cmd.NumOfTimesCmdSent > 2)
                    {
                        EnableTimer(false);
                        
                        string message = string.Format(DeviceStrings.CriticalError, cmdName.ToString());
                        DialogResult dlgResult = MessageBox.Show(message, DeviceName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                        if (dlgResult == DialogResult.Cancel)
                        {
                            Application.Exit();
                        }
                        else
                        {
                            switch (cmdName)
                            {
                                case CmdName.Pip:
                                case CmdName.InputSelect:
                                    QueryInfoRequest();
                                    break;
                                case CmdName.InpVidType:
                                    QueryInpConfig();
                                    break;
                                case CmdName.ResolRate:
                                    QueryOutpConfig();
                                    break;
                            }
                        }
                    }
                    // The index found before the prompt is used, so the failed entry leaves the
                    // queue whichever branch ran.
                    psaCmds.RemoveAt(index);
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Removes only the first queued entry with the given name, then moves the queue along. If
        /// the timer was already stopped, the remaining entries wait until EnableTimer(true) runs.
        /// </summary>
        private void ClearCmd(CmdName cmdName)
        {
            try
            {
                for (int i = 0; i < psaCmds.Count; i++)
                {
                    CmdEntry tmp = (CmdEntry)psaCmds[i];
                    if (tmp.TxCmdName == cmdName)
                    {
                        psaCmds.RemoveAt(i);
                        break;
                    }
                }

                // Turning Enabled off and on restarts the countdown, so with entries left the next
                // one goes out after 5 ms instead of the previous command's interval.
                if (timerQuery.Enabled)
                {
                    timerQuery.Enabled = false;
                    if (psaCmds.Count > 0)
                    {
                        timerQuery.Interval = 5;
                        timerQuery.Enabled = true;
                    }
                }

                // An empty queue goes through EnableTimer(false), which also resumes the
                // connection-alive check.
                if (psaCmds.Count == 0)
                {
                    EnableTimer(false);
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        #endregion Private Methods
        #region Messages to VDC

        #region Global Commands

        /// <summary>
        /// Queues a Verbose Set, which GetCmdEventArgs sends with the flag that differs from other
        /// commands.
        /// </summary>
        public void SetVerbose(int verbose)
        {
            object[] paramArray = { verbose };
            CmdEntry cmdEntry = new CmdEntry(CmdName.Verbose, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        #endregion Global Commands

        #region Input Commands

        /// <summary>
        /// Like the other Get methods, this only appends a View entry and starts the timer; no
        /// reply is returned here.
        /// </summary>
        public void GetInputSelect()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.InputSelect, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// Sent at once through OnControlCmdEvent rather than queued, so there is no resend, no
        /// NotReceived report and the timer is not started.
        /// </summary>
        public void SetInputSelect(int input)
        {
            object[] paramArray = { input };
            CtrlCmdEventArgs args = new CtrlCmdEventArgs(CmdName.InputSelect, CmdType.Set, paramArray, null, false);
            OnControlCmdEvent(ref args);
        }

        public void GetInfoRequest()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.InfoRequest, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void ViewInpPresets()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.ViewInputPresets, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// Preset listings are queued as View requests with no parameters.
        /// </summary>
        public void ViewUserPresets()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.ViewUserPresets, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// The input number is the single parameter, which GetCmdEventArgs copies for View requests
        /// of this command.
        /// </summary>
        public void GetInpRealVideoType(int input)
        {
            object[] paramArray = { input };
            CmdEntry cmdEntry = new CmdEntry(CmdName.InpRealVidType, CmdType.View, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetInpVideoType(int input)
        {
            object[] paramArray = { input };
            CmdEntry cmdEntry = new CmdEntry(CmdName.InpVidType, CmdType.View, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// Input and video type fill the first two of the three parameter slots in GetCmdEventArgs.
        /// </summary>
        public void SetInpVideoType(int input, int vidType)
        {
            object[] paramArray = { input, vidType };
            CmdEntry cmdEntry = new CmdEntry(CmdName.InpVidType, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        #endregion Input Commands

        #region Output Commands

        /// <summary>
        /// A ResolRate View uses defaultInterval, while a Set or Recall of the same command waits
        /// 1500 ms.
        /// </summary>
        public void GetResolRate()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.ResolRate, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// Resolution and rate fill the first two parameter slots; AdjustTimerInterval gives this
        /// Set 1500 ms between sends.
        /// </summary>
        public void SetResolRate(int resol, int rate)
        {
            object[] paramArray = { resol, rate };
            CmdEntry cmdEntry = new CmdEntry(CmdName.ResolRate, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetEdidResolRate()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.EDIDEmulation, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// Uses the same resolution-then-rate order as SetResolRate but queues the EDIDEmulation
        /// command, which keeps the default interval.
        /// </summary>
        public void SetEdidResolRate(int resol, int rate)
        {
            object[] paramArray = { resol, rate };
            CmdEntry cmdEntry = new CmdEntry(CmdName.EDIDEmulation, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetOutpPolarity()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.OutpPolarity, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetOutpPolarity(int polarity)
        {
            object[] paramArray = { polarity };
            CmdEntry cmdEntry = new CmdEntry(CmdName.OutpPolarity, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetOutpSyncFormat()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.OutpSyncFormat, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetOutpSyncFormat(int syncFormat)
        {
            object[] paramArray = { syncFormat };
            CmdEntry cmdEntry = new CmdEntry(CmdName.OutpSyncFormat, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        
        #endregion Output Commands
        
        #region Picture Commands

        public void GetTestPattern()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.TestPattern, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetTestPattern(int tPattern)
        {
            object[] paramArray = { tPattern };
            CmdEntry cmdEntry = new CmdEntry(CmdName.TestPattern, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetFreeze()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.Freeze, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetFreeze(int freeze)
        {
            object[] paramArray = { freeze };
            CmdEntry cmdEntry = new CmdEntry(CmdName.Freeze, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetAutoMemory()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.AutoMemory, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetAutoMemory(int autoMemory)
        {
            object[] paramArray = { autoMemory };
            CmdEntry cmdEntry = new CmdEntry(CmdName.AutoMemory, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }
        /// <summary>
        /// Film mode is queried per input, so the View request carries the input number that
        /// GetCmdEventArgs copies.
        /// </summary>
        public void GetFilmMode(int input)
        {
            object[] paramArray = { input };
            CmdEntry cmdEntry = new CmdEntry(CmdName.FilmMode, CmdType.View, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetFilmMode(int input, int fMode)
        {
            object[] paramArray = { input, fMode };
            CmdEntry cmdEntry = new CmdEntry(CmdName.FilmMode, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        #endregion Picture Commands

        #region Advanced Commands

        public void GetRgbDelay()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.RgbDelay, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetRgbDelay(int delay)
        {
            object[] paramArray = { delay };
            CmdEntry cmdEntry = new CmdEntry(CmdName.RgbDelay, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetExeMode()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.ExeMode, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// The override queues an ExeMode Set like the other setters here, so it gets the usual
        /// resends.
        /// </summary>
        public override void SetExeMode(int eMode)
        {
            object[] paramArray = { eMode };
            CmdEntry cmdEntry = new CmdEntry(CmdName.ExeMode, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// OsdMenuMode has no case in GetCmdEventArgs, so a queued entry would never be sent; it is
        /// raised directly instead, with no resend.
        /// </summary>
        public void SetOsdMenuMode(int osdMode)
        {
            object[] paramArray = { osdMode };
            CtrlCmdEventArgs args = new CtrlCmdEventArgs(CmdName.OsdMenuMode, CmdType.Set, paramArray, null, false);
            OnControlCmdEvent(ref args);
        }

        public void GetSwitchEffect()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.SwitchEffect, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetSwitchEffect(int sEffect)
        {
            object[] paramArray = { sEffect };
            CmdEntry cmdEntry = new CmdEntry(CmdName.SwitchEffect, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetMtpPrePeaking()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.MtpPrePeaking, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetMtpPrePeaking(int prePeaking)
        {
            object[] paramArray = { prePeaking };
            CmdEntry cmdEntry = new CmdEntry(CmdName.MtpPrePeaking, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        #endregion Advanced Commands

        #region Color Space Commands

        public void GetColor()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.Color, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        /// <summary>
        /// Color, Tint and Contrast share the general group in GetCmdEventArgs, so their View
        /// requests carry no parameter and a Set sends the single value.
        /// </summary>
        public void SetColor(int color)
        {
            object[] paramArray = { color };
            CmdEntry cmdEntry = new CmdEntry(CmdName.Color, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetTint()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.Tint, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void SetTint(int tint)
        {
            object[] paramArray = { tint };
            CmdEntry cmdEntry = new CmdEntry(CmdName.Tint, CmdType.Set, paramArray, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }

        public void GetContrast()
        {
            CmdEntry cmdEntry = new CmdEntry(CmdName.Contrast, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            EnableTimer(true);
        }
        #endregion Color Space Commands

        #endregion Messages to VDC
    }
}
