/*
 * Drives the IN1508 panel's exchange with the device. It builds the panel and its data model,
 * queues queries, sends them one at a time, and routes the responses back into the controls. Each
 * Query method sets flags on mIN1508Data, then QueryDeviceThread starts a thread that runs
 * GetDeviceSettings and shows a wait dialog while the panel is disabled. GetDeviceSettings moves
 * onto the control's thread, dequeues commands, filters each one in SubmitCommand, and sends it
 * through RaiseOnCtrlCmdEvent, which retries and passes the response to UpdateUserControl. The
 * parsed firmware version in mFirmwareVersionAsDouble decides the freeze-button layout, whether
 * test-pattern commands are sent, and which EDID refresh rates are offered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Schema;
using System.Threading;

namespace DeviceCtrlLibrary
{
    public partial class IN1508Control : DeviceControl
    {
        /// <summary>
        /// Fallback original positions. The constructor replaces both with the designer layout once
        /// InitializeComponent has run, so these literals only remain if InitializeComponent throws
        /// first.
        /// </summary>
        private int BTN_FREEZE_ORIG_Y = 17;
        private int GRP_TEST_PATTERN_ORIG_X = 23;
        /// <summary>
        /// Positions and selects the output and PIP window buttons. GetDeviceSettings calls
        /// ControlUpdate and SelectControl on it after a full device-settings query.
        /// </summary>
        private ViewPort viewPort = new ViewPort(true);
        /// <summary>
        /// InitDeviceControl and QueryDeviceSettings set this to true. It becomes false only when
        /// GetDeviceSettings finishes a queue whose status is QueryDeviceSettings.
        /// </summary>
        private bool startUp = true;
        private List<FileFolder> in1508Folder = new List<FileFolder>();
        private List<FileFolder> in1508FolderPC = new List<FileFolder>();
        /// <summary>
        /// Raw version text as the device reports it. The field initializer does not parse it, so
        /// mFirmwareVersionAsDouble stays NaN until the FirmwareVersion setter runs, even though
        /// "0.0" would parse to 0.
        /// </summary>
        private string firmwareVersion = "0.0";

        // mFirmwareVersionAsDouble added on 2017.03.30 to ease controlling shown or hidden controls depending on firmware version; see PositionControlsPerFirmware method.
        private double mFirmwareVersionAsDouble = double.NaN;   // will get assigned valid value in FirmwareVersion Property

        /// <summary>
        /// Rectangle with -1 position and size. GetDeviceSettings passes it to
        /// viewPort.ControlUpdate and to UpdateViewPort.
        /// </summary>
        private Rectangle mRectControl = new Rectangle(new System.Drawing.Point(-1,-1), new System.Drawing.Size(-1, -1));

        /// <summary>
        /// Stores the part number, the input and output counts and the security level, builds the
        /// designer controls, records two original control positions, and builds the resolution
        /// tables. Any exception is logged and the control is still constructed, though possibly
        /// only partly set up.
        /// </summary>
        public IN1508Control(string strPartNum, int nNumOfInputs, int nNumOfOutputs, int nSecurityLevel)
            : base()           
        {
            try
            {
                // These values are stored before anything else. InitDeviceControl later reads
                // mMaxInput, mMaxOutput, PartNumber and SecurityLevel to create the data model and
                // the input grid rows.
                this.PartNumber = strPartNum;
                this.mMaxInput = nNumOfInputs;
                this.mMaxOutput = nNumOfOutputs;
                this.SecurityLevel = nSecurityLevel;

                InitializeComponent();
                // The positions are read after InitializeComponent, so they are the designer's
                // values. PositionControlsPerFirmware moves the controls relative to these saved
                // values and can therefore run more than once without drifting.
                BTN_FREEZE_ORIG_Y = checkFreeze.Location.Y;
                GRP_TEST_PATTERN_ORIG_X = grpTestPattern.Location.X;
                // Both tables are built here while mFirmwareVersionAsDouble is still NaN. The
                // FirmwareVersion setter rebuilds them once a version is known.
                dicOutputRes = BuildOutputResTable();
                m_edidResoultionsDictionary = BuildEdidResTable();
            }
            catch (Exception ex)
            {
                // Only the message and the method name are logged. The exception is not rethrown,
                // so a failure here leaves later members to run against whatever was set up before
                // it.
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Static accessor, so every IN1508Control instance reads and writes the same
        /// lsvSubItemEventArgs value.
        /// </summary>
        public static ExtendedSubItemEventArgs LsvSubItemEventArgs
        {
            get
            {
                return IN1508Control.lsvSubItemEventArgs;
            }
            set
            {
                IN1508Control.lsvSubItemEventArgs = value;
            }
        }
        /// <summary>
        /// Exposes the model created in InitDeviceControl. Each call to InitDeviceControl replaces
        /// the instance returned here.
        /// </summary>
        public override CtrlData DeviceData
        {
            get { return this.mIN1508Data; }
        }

        public override string FirmwareVersion
        {
            // The steps run in this order: store the text, parse it, rebuild the output and EDID
            // tables, load the output XML file, update the resolution/refresh table, then reload
            // both resolution combo boxes. Each step after the parse runs with the new
            // mFirmwareVersionAsDouble already in place.
            set
            {
                this.firmwareVersion = value;
               
                // Parsed once here and cached, so version checks elsewhere compare doubles instead
                // of reparsing the string. For example, "2.29" becomes 2.29, while "abc", an empty
                // string or null becomes NaN.
                mFirmwareVersionAsDouble = GetFirmwareVersionAsDouble();
                this.dicOutputRes = this.BuildOutputResTable();
                this.m_edidResoultionsDictionary = this.BuildEdidResTable();
                LoadOutputXMLFile();                      
                this.UpdateResolutionAndRefreshRateTable();
                this.LoadResolutionComboBox();
                this.LoadEdidResolutionComboBox();
            }
            // Returns the unparsed text, not the cached double.
            get { return this.firmwareVersion; }
        }

        //fimrmware is returned as a string (as sent by the device). This method converts it to a number.
        //the number is returned as a double.
        public double GetFirmwareVersionAsDouble()
        {
            // Stays NaN unless the parse succeeds. Comparisons with NaN are always false, so
            // callers comparing against a version constant treat an unparsable version as neither
            // old nor new.
            double FIRMWARE = double.NaN;

            try
            {
                // The parse uses InvariantCulture, so "2.29" reads as 2.29 even on a system whose
                // decimal separator is a comma. NumberStyles.Float also accepts surrounding
                // whitespace, a sign and an exponent.
                double tryParseResult;

                //TryParse returns false if the string can't be converted.
                if (double.TryParse(this.firmwareVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out tryParseResult))
                {
                    FIRMWARE = tryParseResult;
                }
            }
            catch (Exception ex)
            {
                // Resets to NaN and logs the error, so the method returns NaN instead of throwing.
                FIRMWARE = double.NaN;
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return FIRMWARE;
        }

        /// <summary>
        /// Picks the viewport button for the current routing. The PIP window wins whenever the PIP
        /// channel is a valid input; otherwise the output button is used if the video input is
        /// valid; otherwise the result is null. The result is also null when no data model exists
        /// yet. GetDeviceSettings uses the same order of precedence.
        /// </summary>
        private Button SelectedViewportOutputWindow
        {
            get
            {
                if (mIN1508Data != null)
                {
                    if (IsValidInput(mIN1508Data.PipChannel))
                    {
                        return this.btnPipWindow;
                    }
                    else if (IsValidInput(mIN1508Data.VidInputSelect))
                    {
                        return this.btnOutput;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Invalid modes are ignored without logging or an event.
        /// </summary>
        public override void SetExeMode (int nExeMode)
        {
            if (IsValidExecutiveMode(nExeMode))
            {
                this.SetExecutiveMode(nExeMode);
            }            
        }

        /// <summary>
        /// Resets and rebuilds the panel for a fresh connection, then starts the full
        /// device-settings query. The order matters: the data model and ctrls must exist before
        /// InitCtrlsAndIN1508Data indexes into them, and the firmware request is issued before the
        /// layout is adjusted for the firmware.
        /// </summary>
        public override void InitDeviceControl()
        {
            try
            {
                // Marks start-up again, so a re-initialised panel behaves as on first connect
                // until the device-settings query completes.
                this.startUp = true;
                mIN1508Data = new IN1508CtrlData(mMaxInput, mMaxOutput, this.PartNumber,this.SecurityLevel);

                if (mIN1508Data != null)
                {
                    mIN1508Data.InitDevice();
                    // Passes the cached version text to the new model, which on a first call is
                    // the initial "0.0" unless the FirmwareVersion setter has already run.
                    mIN1508Data.FirmwareVersion = this.firmwareVersion;
                }

                // A new control map is created on every init, so the button references assigned in
                // InitCtrlsAndIN1508Data always belong to the current session.
                ctrls = new IN1508Controls();

                this.dataGridViewInputConfig.Rows.Clear();
                // Adds one row per input, labelled "1" to mMaxInput. With zero inputs no rows are
                // added and the height check below is skipped.
                for (int i = 1; i <= mMaxInput; i++)
                {
                    this.dataGridViewInputConfig.Rows.Add(new object[] {
                            string.Format("{0}", i)
                        });
                }

                if (this.dataGridViewInputConfig.Rows.Count > 0 && this.dataGridViewInputConfig.Height < DATA_GRID_VIEW_DEFAULT_HEIGHT)
                {
                    // Sizes the grid to show eight rows plus the header. For example, rows 22 px
                    // high and a 23 px header give 22*8+23 = 199 px. This only happens when the
                    // grid is shorter than DATA_GRID_VIEW_DEFAULT_HEIGHT.
                    this.dataGridViewInputConfig.Height = (this.dataGridViewInputConfig.Rows[0].Height * 8) + this.dataGridViewInputConfig.ColumnHeadersHeight;
                }

                // Must follow the creation of mIN1508Data and ctrls, because it reads PipMode from
                // the model and fills the ctrls arrays.
                InitCtrlsAndIN1508Data();

                if (double.IsNaN(mFirmwareVersionAsDouble))
                {
                    // Asks for the firmware version only while none has been parsed yet. It is
                    // sent blocking, so a response is passed to UpdateFirmwareVersion through
                    // UpdateUserControl before the layout step below.
                    this.RaiseOnCtrlCmdEvent(CmdName.FirmwareVersion, CmdType.View, null, true, false);
                }

                InitTestPatternImageList();
                InitLsvImageControl();
                InitLsvInpSettings();
                InitLsvImageZoomPan();

                // Runs before PositionControlsPerFirmware, so the firmware-based move is applied
                // to the controls as ShowHideControls left them.
                ShowHideControls();

                // added on 2017.03.30 to ease controlling shown or hidden controls depending on firmware version
                PositionControlsPerFirmware();

                // Last step: queues the full settings query and hands off to the worker and
                // wait-dialog threads.
                QueryDeviceSettings();
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        // added on 2017.03.30 to ease controlling shown or hidden controls depending on firmware version
        private void PositionControlsPerFirmware()
        {
            try
            {
                // A NaN version fails this comparison, so an unknown firmware takes the else
                // branch and keeps the original top position. With 2.28 the check box moves 13 px
                // below its saved Y. With 2.29 or later it returns to the saved Y.
                if (mFirmwareVersionAsDouble < IN1508FirmwareVersions.VERSION_2_29)
                {
                    // move this control without the middle spacer below the other two buttons
                    this.checkFreeze.Location = new Point(this.checkFreeze.Location.X, BTN_FREEZE_ORIG_Y +13);
                    this.grpAdvancedOptions.Location = new Point(GRP_TEST_PATTERN_ORIG_X, this.grpAdvancedOptions.Location.Y); //: KLUDGE so that checkFreeze is behind this group
                   
                }
                else
                {
                    // Uses the saved designer Y, not the current one, so switching between
                    // firmware levels never accumulates offsets.
                    this.checkFreeze.Location = new Point(this.checkFreeze.Location.X, BTN_FREEZE_ORIG_Y);   // move this control back up top with other controls
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Wires the designer controls into ctrls, sets the initial PIP, audio/video and viewport
        /// state, and computes size and position limits. If any step throws, the remaining steps
        /// are skipped and the exception is only logged.
        /// </summary>
        private void InitCtrlsAndIN1508Data()
        {
            try
            {
                // Eight fixed slots map array indexes 0 to 7 onto the buttons for inputs 1 to 8.
                this.ctrls.btnsInput[0] = this.btnInput1;
                this.ctrls.btnsInput[1] = this.btnInput2;
                this.ctrls.btnsInput[2] = this.btnInput3;
                this.ctrls.btnsInput[3] = this.btnInput4;
                this.ctrls.btnsInput[4] = this.btnInput5;
                this.ctrls.btnsInput[5] = this.btnInput6;
                this.ctrls.btnsInput[6] = this.btnInput7;
                this.ctrls.btnsInput[7] = this.btnInput8;

                this.ctrls.radioBtnsPip[0] = this.radioPIPOff;
                this.ctrls.radioBtnsPip[1] = this.radioPIPOn;
                // PipMode is used as an index into a two-element array, so only 0 and 1 work. Any
                // other value throws an IndexOutOfRangeException, which is caught below and skips
                // the rest of this setup.
                this.ctrls.radioBtnsPip[mIN1508Data.PipMode].Checked = true;
                this.ctrls.radioBtnsPip[mIN1508Data.PipMode].BackColor = System.Drawing.Color.LightBlue;

                this.ctrls.selAV = SelAV.Both;
                this.btnSelectBoth.BackColor = Colors.audioAndVideo;
                
                // The global resolution size starts as the pixel size of the screenOutput control,
                // with a scale of 1.
                this.globalResSize = new Point(this.screenOutput.Width, this.screenOutput.Height);
                this.globalResScale = 1;

                SetPipButtonColor(0);

                // Viewports are created before the size and position limits and the resolution
                // scale are computed.
                CreateViewPorts();
                SetSizeLimits(2);
                SetPosLimits(2);
                this.GetResolutionSizeAndScale(2);
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Flags every device setting for a forced query, then drains the queue on a worker thread
        /// behind a wait dialog.
        /// </summary>
        private void QueryDeviceSettings()
        {
            try
            {
                if (mIN1508Data != null)
                {
                    // Set again here as well as in InitDeviceControl, so a direct re-query is also
                    // treated as start-up until it completes.
                    this.startUp = true;

                    string strThreadName = "Device Settings Thread";
                    string strWaitingMsg = "Program queries device settings.  Please wait ...";
                    bool bForceQuery = true;
                    // The model is told what to query before the thread starts, because
                    // GetDeviceSettings only processes what is already queued.
                    this.mIN1508Data.SetQueryDeviceSettings(bForceQuery);
                    this.QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same pattern as QueryDeviceSettings for the common settings; bQueryPipMode is passed
        /// through to the model to say whether PIP mode is included.
        /// </summary>
        private void QueryCommonSettings(bool bQueryPipMode)
        {
            try
            {
                if (mIN1508Data != null)
                {
                    bool bForceQuery = true;
                    string strThreadName = "Common Settings Thread";
                    string strWaitingMsg = "Program queries common settings.  Please wait ...";
                    // Blocks the calling thread for half a second before the queue is filled and
                    // the worker is started.
                    Thread.Sleep(500);
                    this.mIN1508Data.SetQueryCommonSettings(bQueryPipMode, bForceQuery);
                    this.QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues the audio common settings; bQueryInputSelectAudio is passed to the model, and
        /// SubmitCommand may still drop an InputSelectAudio command when PIP is in use.
        /// </summary>
        private void QueryCommonAudioSettings(bool bQueryInputSelectAudio)
        {
            try
            {
                if (mIN1508Data != null)
                {
                    bool bForceQuery = true;
                    string strThreadName = "Common Audio Settings Thread";
                    string strWaitingMsg = "Program queries audio settings.  Please wait ...";
                    this.mIN1508Data.SetQueryAudioCommonSettings(bQueryInputSelectAudio, bForceQuery);
                    this.QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues the input auto-image query and drains it through the shared worker and
        /// wait-dialog path.
        /// </summary>
        private void QueryInpAutoImage()
        {
            try
            {
                if (mIN1508Data != null)
                {
                    bool bForceQuery = true;
                    string strThreadName = "Auto Image Thread";
                    string strWaitingMsg = "Program queries image settings.  Please wait ...";
                    this.mIN1508Data.SetQueryInpAutoImage(bForceQuery);
                    this.QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues the input sampling values and drains them the same way. SubmitCommand may drop
        /// individual sampling commands and update their list view items instead.
        /// </summary>
        private void QueryInpSampling()
        {
            try
            {
                if (mIN1508Data != null)
                {
                    bool bForceQuery = true;
                    string strThreadName = "Input Sampling Thread";
                    string strWaitingMsg = "Program queries nSelectedInput sampling.  Please wait ...";
                    this.mIN1508Data.SetQueryInpSampling(bForceQuery);
                    this.QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues position and size queries and drains them through QueryDeviceThread.
        /// </summary>
        private void QueryPositionAndSize()
        {
            try
            {
                if(mIN1508Data != null)
                {
                    bool bForceQuery = true;
                    string strThreadName = "Query Position and Size Thread";
                    string strWaitingMsg = "Program queries position and size.  Please wait ...";
                    this.mIN1508Data.SetQueryPosAndSize(bForceQuery);
                    this.QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Starts GetDeviceSettings on a named thread, then starts the wait dialog, which also
        /// disables this control. All Query methods share this one path.
        /// </summary>
        private void QueryDeviceThread(string strThreadName, string strWaitingMsg)
        {
            try
            {
                Thread thread = new Thread(new ThreadStart(this.GetDeviceSettings));
                if (thread != null)
                {
                    thread.Name = strThreadName;
                    thread.Start();
                    // The wait dialog runs on its own thread. GetDeviceSettings re-enables the
                    // control and stops the dialog timer once the queue is finished.
                    this.StartWaitDialogThread(strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public delegate void GetDeviceSettingsCallback();
        /// <summary>
        /// Drains the command queue, updates the viewport selection after a full device-settings
        /// query, marks the query done, and restores the UI. When called off the UI thread it
        /// re-invokes itself with Control.Invoke, so the work runs on the control's thread while
        /// the starting thread waits.
        /// </summary>
        public void GetDeviceSettings()
        {
            try
            {
                if(this.InvokeRequired)
                {
                    GetDeviceSettingsCallback d = new GetDeviceSettingsCallback(this.GetDeviceSettings);               
                    this.Invoke(d);
                }
                else
                {
                    // Pauses the connection-alive check so it does not interleave with the queued
                    // commands. It is restarted at the end of this method and in the catch block.
                    this.OnStopCheckConnectAliveEvent(this, new EventArgs());
                    Thread.Sleep(50);

                    // The loop ends when the queue is empty, the device reports it is
                    // disconnected, or Globals.maxNumOfTimeoutsOccured is set. In the last two
                    // cases any commands left stay in the queue.
                    while (mIN1508Data != null && mIN1508Data.QueryCount > 0)
                    {
                        bool bDeviceConnected = this.OnIsDeviceConnectedEvent(this, new EventArgs());
                        if (!bDeviceConnected || Globals.maxNumOfTimeoutsOccured == true)
                        {
                            break;
                        }
                        // Null or Unknown commands are dequeued and skipped, so they still count
                        // toward emptying the queue.
                        CtrlCmdEventArgs ctrlCmd = mIN1508Data.DequeueCommand();
                        if (ctrlCmd != null && ctrlCmd.TxClass != CmdName.Unknown)
                        {
                            this.SubmitCommand(ctrlCmd);
                            // After each command the loop pauses 50 ms and repaints so the
                            // controls show the response as it arrives.
                            Thread.Sleep(50);
                            this.Refresh();
                        }
                    }

                    // Input button colours are refreshed once for the whole batch rather than per
                    // command.
                    this.SetInputButtonColor();

                    // Only a full device-settings query selects the viewport button and ends
                    // start-up. Common, audio, sampling and position queries leave startUp
                    // unchanged.
                    if (mIN1508Data != null && mIN1508Data.QueryDeviceStatus == QueryStatus.QueryDeviceSettings)
                    {
                        // The PIP window is preferred over the output whenever the PIP channel is
                        // a valid input, matching SelectedViewportOutputWindow.
                        if (IsValidInput(mIN1508Data.PipChannel))
                        {
                            this.viewPort.ControlUpdate(this.btnPipWindow, this.mRectControl, false);
                            this.viewPort.SelectControl(this.btnPipWindow, false);
                        }
                        else if (IsValidInput(mIN1508Data.VidInputSelect))
                        {
                            this.viewPort.ControlUpdate(this.btnOutput, this.mRectControl, false);
                            this.viewPort.SelectControl(this.btnOutput, false);
                        }
                        this.startUp = false;
                    }
                    if (mIN1508Data != null)
                    {
                        // Marked done whatever the loop's exit reason, including a disconnect or
                        // timeouts.
                        mIN1508Data.QueryDeviceStatus = QueryStatus.QueryDone;
                    }

                    UpdateGroupEDIDEmulation();
                    
                    UpdateViewPort(this.mRectControl, this.btnOutput);
                    // Closing sequence: start the wait-dialog timer, set Globals.processDone,
                    // re-enable the control, refresh control enable states, stop the timer,
                    // repaint, and resume the connection-alive check.
                    this.OnStartWaitDialogTimerEvent(this, new EventArgs());
                    Globals.processDone = true;
                    this.Enabled = true;
                    this.EnableDisableControls();
                    this.OnStopWaitDialogTimerEvent(this, new EventArgs());
                    this.Refresh();
                    this.OnStartCheckConnectAliveEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                // On failure the alive check is resumed and the wait dialog is killed, so the
                // connection monitor keeps running and the dialog does not stay open.
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                this.OnStartCheckConnectAliveEvent(this, new EventArgs());
                KillWaitDialog();
            }
        }

        /// <summary>
        /// Decides whether a dequeued command is sent, based on current model state and firmware.
        /// Several skipped commands update their list view item with -5000 instead of being sent.
        /// Commands that pass go to RaiseOnCtrlCmdEvent, after an extra 20 ms pause for non-sync
        /// commands.
        /// </summary>
        private void SubmitCommand(CtrlCmdEventArgs ctrlCmd)
        {
            try
            {
                // Starts as true, so every command not matched by a case below is sent.
                bool submit = true;
                if (ctrlCmd != null)
                {
                    switch (ctrlCmd.TxClass)
                    {
                        case CmdName.InfoRequest:
                            Thread.Sleep(100); //important because it can interfere the comport activities
                            break;
                        case CmdName.InputSelectAudio:
                            // The audio input select goes out only while PipMode and PipChannel
                            // are both 0. Any active PIP state drops it.
                            if(mIN1508Data.PipMode == 0 && mIN1508Data.PipChannel== 0)
                            {
                                submit = true;
                            }
                            else
                            {
                                submit = false;
                            }
                            break;
                        case CmdName.Unknown:
                            submit = false;
                            break;
                        case CmdName.TestPattern:
                            // Uses the cached double. A version of 0 (from "0.0") or 2.29 and up
                            // sends the test-pattern command. A lower version, or NaN because
                            // nothing was parsed, drops it, since NaN is neither equal to 0 nor at
                            // least 2.29.
                            if (mFirmwareVersionAsDouble == 0 || mFirmwareVersionAsDouble >= IN1508FirmwareVersions.VERSION_2_29)
                            {
                                submit = true;
                            }
                            else
                            {
                                submit = false;
                            }
                            break;
                        case CmdName.Color:
                            // The empty branch leaves submit true. Only when the model says colour
                            // may not be asked does the list view item get -5000 and the command
                            // get dropped.
                            if (this.IsOkToAskColor())
                            {
                            }
                            else
                            {                                
                                // When no model exists, IsOkToAskColor returns false, so this path
                                // is taken.
                                this.UpdateLsvImageItem(CmdName.Color, -5000);
                                submit = false;
                            }
                            break;
                        case CmdName.Tint:
                            if (this.IsOkToAskTint())
                            {
                            }
                            else
                            {                                
                                this.UpdateLsvImageItem(CmdName.Tint, -5000);
                                submit = false;
                            }
                            break;
                        case CmdName.PixelPhase:
                            // Pixel phase and total pixel share one validity check. If it fails,
                            // the sampling list item is updated instead of querying.
                            if (this.IsValidTotalAndPhasePixels())
                            {
                                // do nothing ... cmd will get submitted below
                            }
                            else
                            {
                                submit = false;
                                this.UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
                            }
                            break;
                        case CmdName.TotalPixel:
                            if (this.IsValidTotalAndPhasePixels())
                            {
                                //if valid just let slide on queue
                            }
                            else
                            {
                                submit = false;
                                this.UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                            }
                            break;
                        case CmdName.HorzStart:
                            // Horizontal and vertical start share IsValidHorizAndVertStart, which
                            // fails only for video input 8 with DVIAutoDetect at 1, or on an
                            // exception.
                            if (this.IsValidHorizAndVertStart())
                            {
                                // valid or no 'nSelectedInput' selected yet ... okay to execute command
                            }
                            else
                            {
                                submit = false;
                                this.UpdateLsvInpSamplingItem(CmdName.HorzStart, -5000);        // cmd is not entirely valid (need size and double-click on pos val)
                            }
                            break;
                        case CmdName.VertStart:
                            if (this.IsValidHorizAndVertStart())
                            {
                                //if valid just let slide on queue
                            }
                            else
                            {
                                submit = false;
                                this.UpdateLsvInpSamplingItem(CmdName.VertStart, -5000);       // cmd is not entirely valid (need size and double-click on pos val)
                            }
                            break;
                        default:
                            break;
                    }
                    // Unknown is already excluded by its case, so this second check only matters
                    // for commands reaching here with submit still true.
                    if (submit && ctrlCmd.TxClass != CmdName.Unknown)
                    {
                        if (!ctrlCmd.Sync)
                        {
                            Thread.Sleep(20);
                        }
                        // ctrlCmd.Sync is passed as block, but RaiseOnCtrlCmdEvent sets block to
                        // true whenever the device is connected.
                        this.RaiseOnCtrlCmdEvent(ctrlCmd.TxClass, ctrlCmd.TxType, ctrlCmd.TxParams, ctrlCmd.Sync, ctrlCmd.SendCmdAsByteBuffer);
                    }
                } 
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public delegate string RaiseOnCtrlCmdEventCallback(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer);
        /// <summary>
        /// Sends one command through OnControlCmdEvent and returns the response text, or null. It
        /// runs on the control's thread, using Invoke when needed. Blocking sends are retried on
        /// error or missing responses. Repeated failures of a critical command show a message and
        /// raise the disconnect event. A good response is passed to UpdateUserControl before
        /// returning.
        /// </summary>
        private string RaiseOnCtrlCmdEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool block = false, bool bSendCmdAsByteBuffer = false)
        {
            string responseStr = null;
            // Control.Invoke runs this method again on the UI thread and returns its boxed result,
            // which is cast back to the response string.
            if(this.InvokeRequired)
            {
                RaiseOnCtrlCmdEventCallback d = new RaiseOnCtrlCmdEventCallback(this.RaiseOnCtrlCmdEvent);
                responseStr = (string)this.Invoke(d, cmdName, cmdType, objParams, block, bSendCmdAsByteBuffer);
            }
            else
            {
                try
                {
                    // When the device is not connected nothing is sent and null is returned.
                    bool bDeviceConnected = this.OnIsDeviceConnectedEvent(this, new EventArgs());
                    if (bDeviceConnected)
                    {
                        block = true;       // forces each command to wait for its response before timing out

                        CtrlCmdEventArgs ctrlCmd = new CtrlCmdEventArgs(cmdName, cmdType, objParams, null, block);
                        ctrlCmd.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;
                        // The two failure counters are separate, so error replies and missing
                        // replies are each limited to three. A mix can take up to five sends, for
                        // example error, error, none, none, then a third of either kind.
                        int nNumOfResponseErrorResp = 0;
                        int nNumOfIncompleteResp = 0;
                        bool bIncompleteResp = false;
                        bool bResponseIsError = false;
                        if (block)
                        {
                            // Re-sends while the last try was an error with fewer than three
                            // errors, or had no response with fewer than three misses. For
                            // example, an error followed by a good reply stops after two sends.
                            // Error replies are only detected for critical commands, so a
                            // non-critical error reply ends the loop at once.
                            do
                            {
                                bResponseIsError = false;
                                bIncompleteResp = false;

                                // Passed by ref, so the handler can fill RespEntry on the same
                                // object that this loop checks.
                                this.OnControlCmdEvent(ref ctrlCmd);

                                if (ctrlCmd.RespEntry != null && ctrlCmd.RespEntry.RxData != null)
                                {
                                    // PsaControl.IsErrorResponse inspects the raw reply only when
                                    // the model marks this command as critical.
                                    if (this.IsCriticalCommand(cmdName))
                                    {
                                        if (PsaControl.IsErrorResponse(ctrlCmd.RespEntry.RxData))
                                        {
                                            bResponseIsError = true;
                                            nNumOfResponseErrorResp++;
                                        }
                                    }
                                }
                                else
                                {
                                    // signify that there was an incomplete response  (response is not get to the device but no timeout).
                                    bIncompleteResp = true;
                                    nNumOfIncompleteResp++;
                                }

                            } while (( (bResponseIsError == true && nNumOfResponseErrorResp < 3) 
                                    || (bIncompleteResp == true && nNumOfIncompleteResp < 3))
                                );
                        }
                        else
                        {
                            this.OnControlCmdEvent(ref ctrlCmd);
                        }
     
                        if (block && ctrlCmd.RespEntry != null && ctrlCmd.RespEntry.RxData != null)
                        {
                            // Three error replies means the last reply was an error, so its data
                            // is neither returned nor applied to the controls.
                            if (nNumOfResponseErrorResp >= 3)
                            {
                                // Set even for non-critical commands, but the message box and
                                // disconnect below happen only for critical ones.
                                Globals.processDone = true;
                                if (this.IsCriticalCommand(cmdName))
                                {
                                    String message = "Communication error";
                                    if (bResponseIsError == true && nNumOfResponseErrorResp >= 3)
                                    {
                                        message = "The device is responding with errors.  The program will disconnect from the device.\n\nPlease check the connection and try to reconnect.";
                                    }
                                    
                                    Globals.WaitForWaitDialog();
                                    MessageBox.Show(message, Globals.AssemblyTitle);
                                    // Raised after the user closes the message box, since
                                    // MessageBox.Show blocks until it is dismissed.
                                    this.OnDisconnectEvent(this, new EventArgs());
                                }
                            }
                            else
                            {
                                // Only this branch returns data and updates the controls, so
                                // failed or errored sends return null.
                                responseStr = ctrlCmd.RespEntry.RxData;
                                this.UpdateUserControl(ctrlCmd.RespEntry);

                            }
                            
                        }
                        else if (block)
                        {
                            // Reached when the last send got no response data. After three misses
                            // a critical command shows the not-responding message and disconnects;
                            // fewer misses cannot reach here, because the loop would have retried.
                            if (bIncompleteResp == true && nNumOfIncompleteResp >= 3)
                            {
                                Globals.processDone = true;
                                if (this.IsCriticalCommand(cmdName))
                                {
                                    String message = "Communication error";
                                    if (bIncompleteResp == true && nNumOfIncompleteResp >= 3)
                                    {
                                        message = "The device is not responding.  The program will disconnect from the device.\n\nPlease check the connection and try to reconnect.";
                                    }
                                   
                                    Globals.WaitForWaitDialog();
                                    MessageBox.Show(message, Globals.AssemblyTitle);
                                    this.OnDisconnectEvent(this, new EventArgs());
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                }
            }
            return responseStr;
        }

        /// <summary>
        /// Builds the dialog data with no timeout and zero wait time, disables this control, and
        /// runs Globals.ShowWaitDialog on its own named thread with that data.
        /// </summary>
        private void StartWaitDialogThread(String strMsg)
        {
            WaitData waitData = new WaitData();
            waitData.message = strMsg;
            waitData.timeIsOut = false;
            waitData.waitTime = 0;
            // Disabling the control stops user input while the queue is drained. GetDeviceSettings
            // sets Enabled back to true.
            this.Enabled = false;
            Thread thread = new Thread(new ParameterizedThreadStart(Globals.ShowWaitDialog));
            thread.Name = "Wait Dialog Thread";
            thread.Start(waitData);
        }

        /// <summary>
        /// Returns false when no model exists, so responses then get no error detection and no
        /// disconnect handling.
        /// </summary>
        private bool IsCriticalCommand(CmdName cmdName)
        {
            bool bRC = false;
            if(mIN1508Data != null)
            {
                bRC = mIN1508Data.IsCriticalCommand(cmdName);
            }
            return bRC;
        }

        /// <summary>
        /// False without a model, which makes SubmitCommand drop colour queries and mark their item
        /// with -5000.
        /// </summary>
        private bool IsOkToAskColor()
        {
            bool bRC = false;
            if (mIN1508Data != null)
            {
                bRC = mIN1508Data.IsOkToAskColor();
            }
            return bRC; 
        }

        /// <summary>
        /// False without a model, so tint queries are then dropped the same way as colour.
        /// </summary>
        private bool IsOkToAskTint()
        {
            bool bRC = false;
            if (mIN1508Data != null)
            {
                bRC = mIN1508Data.IsOkToAskTint();
            }
            return bRC;
        }

        /// <summary>
        /// Starts as true, so any input other than 8, or DVIAutoDetect other than 1, lets
        /// horizontal and vertical start commands through.
        /// </summary>
        private bool IsValidHorizAndVertStart()
        {
            bool bRC = true;
            try
            {
                // With no model, reading VidInputSelect throws; the catch logs it and returns
                // false.
                if (IsValidInput(this.mIN1508Data.VidInputSelect) &&
                    this.mIN1508Data.VidInputSelect == 8 && this.mIN1508Data.DVIAutoDetect == 1)
                {
                    bRC = false;
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                bRC = false;
            }
            return bRC;
        }

        public delegate void UpdateUserControlCallback(RespEntry respData);
        /// <summary>
        /// Applies one device response to the panel by dispatching on RxCmdName to the matching
        /// Update method. Off the UI thread it re-invokes itself with Control.Invoke. A null
        /// response is ignored, and the names grouped with a bare break are accepted without
        /// changing any control.
        /// </summary>
        public override void UpdateUserControl(RespEntry respData)
        {
            try
            {
                // Invoke waits for the UI thread, so RaiseOnCtrlCmdEvent does not continue until
                // the controls reflect this response.
                if (this.InvokeRequired)
                {
                    UpdateUserControlCallback d = new UpdateUserControlCallback(this.UpdateUserControl);
                    this.Invoke(d, new object[] { respData });
                }
                else
                {
                    if (respData != null)
                    {
                        switch (respData.RxCmdName)
                        {
                            // Responses for these names are accepted without updating any control.
                            case CmdName.InpSettingRanges:
                            case CmdName.Zoom:
                            case CmdName.HorzPan:
                            case CmdName.VertPan:
                            case CmdName.ScanOutpFormat:
                            case CmdName.ScanOutpStandard:
                            case CmdName.ScanHorzPosition:
                            case CmdName.ScanVertPosition:
                            case CmdName.ScanHorzSize:
                            case CmdName.ScanVertSize:
                            case CmdName.ScanFlickerFilter:
                            case CmdName.ScanEncoderFilter:
                                break;
                            case CmdName.InfoRequest:
                                this.UpdateInfoRequest(respData);                                
                                break;
                            case CmdName.Pip:
                                this.UpdatePip(respData);                                
                                break;
                            case CmdName.ExeMode:
                                this.UpdateExeMode(respData);                                
                                break;
                            case CmdName.InputSelect:
                                this.UpdateInputAV(respData);                                
                                break;
                            case CmdName.InputSelectAudio:
                                this.UpdateInputAudio(respData);                                
                                break;
                            case CmdName.InputSelectVideo:
                                this.UpdateInputVideo(respData);                                
                                break;
                            case CmdName.ScalerVer:
                                this.UpdateScalerVer(respData);                                
                                break;
                            case CmdName.InpVidType:
                                this.UpdateInpVidType(respData);                                
                                break;
                            case CmdName.InpVidStandard:
                                this.UpdateInpVidStandard(respData);                                
                                break;
                            case CmdName.ExecuteAutoImage:
                                this.UpdateInpAutoImage(respData);                                
                                break;
                            case CmdName.HorzStart:
                                this.UpdateHorzStart(respData);                                
                                break;
                            case CmdName.VertStart:
                                this.UpdateVertStart(respData);                                
                                break;
                            case CmdName.PixelPhase:
                                this.UpdatePixelPhase(respData);                                
                                break;
                            case CmdName.ActivePixel:
                                this.UpdateActivePixel(respData);                                
                                break;
                            case CmdName.ActiveLine:
                                this.UpdateActiveLine(respData);                                
                                break;
                            case CmdName.TotalPixel:
                                this.UpdateTotalPixel(respData);                                
                                break;
                            case CmdName.AspectRatio:
                                this.UpdateAspectRatio(respData);                                
                                break;
                            case CmdName.VidMute:
                                this.UpdateVidMute(respData);                                
                                break;
                            case CmdName.AudMute:
                                this.UpdateAudMute(respData);                                
                                break;
                            case CmdName.InpAudGain:
                                this.UpdateInpAudioGain(respData);                                
                                break;
                            case CmdName.Volume:
                                this.UpdateVolume(respData);                                
                                break;
                            case CmdName.Freeze:
                                this.UpdateFreeze(respData);                                
                                break;
                            case CmdName.Color:
                                this.UpdateColor(respData);                                
                                break;
                            case CmdName.Tint:
                                this.UpdateTint(respData);                                
                                break;
                            case CmdName.Contrast:
                                this.UpdateContrast(respData);                                
                                break;
                            case CmdName.Brightness:
                                this.UpdateBrightness(respData);                                
                                break;
                            case CmdName.Detail:
                                this.UpdateDetail(respData);                                
                                break;
                            case CmdName.ResolRate:
                                this.UpdateResolutionAndRefreshRate(respData);                                
                                break;
                            case CmdName.HorzPosition:
                                this.UpdateHorzPosition(respData);                              
                                break;
                            case CmdName.VertPosition:
                                this.UpdateVertPosition(respData);                                
                                break;
                            case CmdName.HorzSize:
                                this.UpdateHorzSize(respData);                                
                                break;
                            case CmdName.VertSize:
                                this.UpdateVertSize(respData);                                
                                break;
                            case CmdName.PipSwap:
                                this.UpdatePipSwap(respData);                                
                                break;
                            case CmdName.PipSize:
                                this.UpdatePipSize(respData);                                
                                break;
                            case CmdName.PipAudioFollow:
                                this.UpdatePipAudioFollow(respData);                                
                                break;
                            case CmdName.OutpPolarity:
                                this.UpdateOutputPolarity(respData);                                
                                break;
                            case CmdName.OutpSyncFormat:
                                this.UpdateOutputSyncFormat(respData);                                
                                break;
                            case CmdName.TestPattern:
                                this.UpdateTestPattern(respData); 
                                break;
                            case CmdName.AudioDelay:
                                this.UpdateAudioDelay(respData);
                                break;
                            case CmdName.FadeMode:
                                this.UpdateFadeMode(respData);
                                break;
                            case CmdName.IRReceiverEnable:
                                this.UpdateIRReceiverEnable(respData);
                                break;
                            case CmdName.DVIAutoDetect:
                                this.UpdateDVIAutoDetect(respData);
                                break;
                            case CmdName.EDIDEmulation:             // added Oct.5.2013
                                this.UpdateEDIDEmulation(respData);
                                break;
                            case CmdName.BlueScreen:                // added Oct.5.2013
                                this.UpdateBlueScreen(respData);
                                break;
                            case CmdName.Reconfig:                  // added Oct.5.2013
                                this.UpdateReconfig(respData);
                                break;
                            case CmdName.ResetIN1508:               // added Oct.5.2013
                                this.UpdateSystemReset(respData);
                                break;
                            case CmdName.ListFilesInDirectory:
                                this.UpdateDirectoryList(respData);            
                                break;
                            case CmdName.FirmwareVersion:
                                // Passes the reply to UpdateFirmwareVersion; the FirmwareVersion
                                // request from InitDeviceControl gets its answer through this
                                // case.
                                UpdateFirmwareVersion(respData);
                                break;
                            // These names are also accepted without updating any control, just
                            // like the default case.
                            case CmdName.FirmwareVerWithBuild:
                            case CmdName.FullModelName:
                            case CmdName.GatewayAddress:
                            case CmdName.IpAddress:
                            case CmdName.KernelVersion:
                            case CmdName.MacAddress:
                            case CmdName.MailServer:
                            case CmdName.ModelDescription:
                            case CmdName.OffsetGMT:
                            case CmdName.PartNumber:
                            case CmdName.ReadEventBuffer:
                            case CmdName.RestoreConfig:
                            case CmdName.SaveConfig:
                            case CmdName.SerialPortFlow:
                            case CmdName.SerialPortType:
                            case CmdName.StartEvents:
                            case CmdName.StopEvents:
                            case CmdName.SubnetMask:
                            case CmdName.SystemReset:
                            case CmdName.TelnetTimeout:
                            case CmdName.Temperature:
                            case CmdName.UnitName:
                            case CmdName.UserPassword:
                            case CmdName.Verbose:
                            case CmdName.AudioBitDepth:
                            case CmdName.Bass:
                            case CmdName.Treble:
                            case CmdName.AudioFormat:
                            case CmdName.PixelInfo:
                            case CmdName.InpRealVidType:
                            case CmdName.InpName:
                            case CmdName.InpAutoImage:
                            case CmdName.SdiFieldFlip:
                            case CmdName.ExecuteAndFillAutoImage:
                            case CmdName.ExecuteAndFollowAutoImage:
                            case CmdName.SelectSDI:
                            case CmdName.FilmMode:
                            case CmdName.AspectMode:
                            case CmdName.ScanHFilter:
                            case CmdName.AutoSwitching:
                            case CmdName.RgbDelay:
                            case CmdName.EnhancedMode:
                            case CmdName.RefreshLock:
                            case CmdName.SwitchEffect:
                            case CmdName.MtpPrePeaking:
                            case CmdName.AutoImage:
                            case CmdName.ErrorCode:
                            case CmdName.HdmiData:
                                break;                            
                            default:
                                break;
                        }
                        respData = null;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Lists the refresh-rate choices offered for an EDID resolution code as OutputRefreshRate
        /// entries, in the order they are added. A code with no case returns an empty list. Some
        /// 59.94 Hz choices depend on the firmware version.
        /// </summary>
        private ArrayList GetRefreshRatesForEdidResolution(int nResolution)
        {
            ArrayList refreshCodes = new ArrayList();
            try
            {
                // The int is cast straight to IN1508Resolution; a value with no matching case
                // falls through and leaves the list empty.
                switch ((IN1508Resolution)nResolution)
                {
                    case IN1508Resolution._640x480:
                    case IN1508Resolution._800x600:
                    case IN1508Resolution._1024x768:
                    case IN1508Resolution._1280x1024:
                    case IN1508Resolution._1024x852:
                    case IN1508Resolution._1024x1024:
                    case IN1508Resolution._1366x768:
                    case IN1508Resolution._1365x1024:
                         refreshCodes.Add(new OutputRefreshRate(1, "50 Hz", 64, 1.15));
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz", 64, 1.15));
                         refreshCodes.Add(new OutputRefreshRate(3, "75 Hz", 64, 1.15));
                        break;
                    case IN1508Resolution._1400x1050:
                    case IN1508Resolution._1600x1200:
                    case IN1508Resolution._1280x800:
                    case IN1508Resolution._852x480:
                         refreshCodes.Add(new OutputRefreshRate(1, "50 Hz", 64, 1.15));
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz", 64, 1.15));
                        break;
                    case IN1508Resolution._720p:
                    case IN1508Resolution._1080i:
                         refreshCodes.Add(new OutputRefreshRate(1, "50 Hz",     64, 1.15));
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz",     64, 1.15));
                         // NaN fails this check, so 59.94 Hz is added only once a version of 2.29
                         // or later has been parsed. For example, 720p gives 50 and 60 Hz on 2.28,
                         // and 50, 60 and 59.94 Hz on 2.29.
                         if (mFirmwareVersionAsDouble >= IN1508FirmwareVersions.VERSION_2_29)
                         {
                             refreshCodes.Add(new OutputRefreshRate(4, "59.94 Hz",  64, 1.15));
                         }
                        break;
                    case IN1508Resolution._1440x900:
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz", 64, 1.15));
                         refreshCodes.Add(new OutputRefreshRate(3, "75 Hz", 64, 1.15));
                        break;
                    case IN1508Resolution._480p:
                         // For 480p the 59.94 Hz entry comes before 60 Hz. On older or unknown
                         // firmware 60 Hz is the only choice.
                         if (mFirmwareVersionAsDouble >= IN1508FirmwareVersions.VERSION_2_29)
                         {
                             refreshCodes.Add(new OutputRefreshRate(4, "59.94 Hz", 64, 1.15));
                         }
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz", 64, 1.15));
                        break;
                    // On 2.29 or later this yields 24, 50, 59.94 and 60 Hz with codes 3, 1, 4 and
                    // 2. Otherwise it yields 24, 50 and 60 Hz.
                    case IN1508Resolution._1080p:
                         refreshCodes.Add(new OutputRefreshRate(3, "24 Hz", 64, 1.15));
                         refreshCodes.Add(new OutputRefreshRate(1, "50 Hz", 64, 1.15));
                         if (mFirmwareVersionAsDouble >= IN1508FirmwareVersions.VERSION_2_29)
                         {
                             refreshCodes.Add(new OutputRefreshRate(4, "59.94 Hz", 64, 1.15));
                         }
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz", 64, 1.15));
                        break;
                    case IN1508Resolution._1280x768:
                    case IN1508Resolution._1680x1050:
                    case IN1508Resolution._1080pSharp:
                    case IN1508Resolution._1920x1200:
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz", 64, 1.15));  
                        break;
                    case IN1508Resolution._576p:
                         refreshCodes.Add(new OutputRefreshRate(1, "50 Hz", 64, 1.15));
                        break;
                    // These two cases differ from the rest in the last constructor argument, 2.31
                    // and 2.3 instead of 1.15. Auto offers only code 0, "Match output rate".
                    case IN1508Resolution._1080pCVT:
                         refreshCodes.Add(new OutputRefreshRate(2, "60 Hz", 64, 2.31));
                        break;
                    case IN1508Resolution._Auto_0x0:
                         refreshCodes.Add(new OutputRefreshRate(0, "Match output rate", 64, 2.3));
                        break;
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            // Returned even after an exception, holding whatever entries were added before it.
            return refreshCodes;
        }
    }
}
