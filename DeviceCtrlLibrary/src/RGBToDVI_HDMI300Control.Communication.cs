/*
 * Drives an RGB to DVI/HDMI converter panel by sending commands through host events and applying
 * each reply to the RGB300CtrlData object and the matching controls. The constructor stores the
 * part settings and captures layout positions; InitDeviceControl then builds the data object,
 * fills the lists and combos, and calls QueryDeviceSettings. Each Query method prepares the data
 * object, starts a background thread whose GetDeviceSettings marshals itself to the UI thread, and
 * starts a wait dialog thread while the panel is disabled. GetDeviceSettings dequeues commands
 * into SubmitCommand and RaiseOnCtrlCmdEvent, which retries and hands replies to the Update
 * handlers. Designer handlers check edited values against host limits and send Set commands on the
 * same path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceCtrlLibrary.RGB300;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Holds the panel's control groups; the RGB300 panel has one input, so it groups none.
    /// </summary>
    public class RGBToDVI_HDMI300Controls
    {
    }

    /// <summary>
    /// Dictionary helpers used by the panels.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Removes every entry the predicate matches and returns how many were removed.
        /// </summary>
        public static int RemoveAll<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, Func<KeyValuePair<TKey, TValue>, bool> match)
        {
            // The matching keys are copied into a list first because removing entries from a
            // Dictionary while enumerating it throws InvalidOperationException.
            List<TKey> keys = dictionary.Where(match).Select(kvp => kvp.Key).ToList();
            foreach (TKey key in keys)
            {
                dictionary.Remove(key);
            }
            // Returns the number removed, 0 for an empty dictionary or no match; for example {1:a,
            // 2:b, 3:c} with kvp.Key > 1 removes keys 2 and 3 and returns 2.
            return keys.Count;
        }
    }

    public partial class RGBToDVI_HDMI300Control : DeviceControl
    {
        #region Layout and view port fields
        // Designer defaults only; the constructor reads the real positions after InitializeComponent.
        private int GRPS_IO_IMG_VOLUME_ORIG_Y = 6;
        private int GRP_AVMUTE_ORIG_Y = 6;
        private int GRP_USER_PRESETS_ORIG_Y = 6;
        private int GRP_INPUT_PRESETS_ORIG_Y = 6;
        private int GRP_PICTURE_ORIG_X = 44;
        private int GRP_PICTURE_ORIG_Y = 287;
        private int GRP_PICTURE_ORIG_HEIGHT = 196;
        private int LSV_IMG_CTRLS_ORIG_HEIGHT = 170;
        private int LSV_INPUT_SAMPLING_ORIG_HEIGHT = 170;
        private int LSV_ZOOM_PAN_ORIG_HEIGHT = 170;

        /// <summary>
        /// One view port instance per control; GetDeviceSettings updates it and selects the output
        /// button once a full settings query ends.
        /// </summary>
        private ViewPort viewPort = new ViewPort(false);
        /// <summary>
        /// Starts as a rectangle at (-1, -1) with size (-1, -1) and is passed to the view port
        /// updates when a query finishes.
        /// </summary>
        private Rectangle mRectControl = new Rectangle(new Point(-1, -1), new Size(-1, -1));
        /// <summary>
        /// Kept as text; the FirmwareVersion setter stores its parsed number separately, and
        /// InitDeviceControl copies this text into the new data object.
        /// </summary>
        private string firmwareVersion = "0.0";
        #endregion

        #region Delegates
        /// <summary>
        /// These delegate types let a method re-call itself through Control.Invoke when it is
        /// reached from a worker thread, so the body always runs on the UI thread.
        /// </summary>
        private delegate void UpdateUserControlCallback(RespEntry respData);
        private delegate void EnableDisableControlsCallback();
        private delegate void SetReadOnlyCallback();
        private delegate void UpdateUserPresetButtonsCallback();
        private delegate void GetDeviceSettingsCallback();
        /// <summary>
        /// Returns string so the object that Invoke returns can be cast back to the reply text.
        /// </summary>
        private delegate string RaiseOnCtrlCmdEventCallback(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer);
        #endregion

        #region Constructor and overrides
        /// <summary>
        /// Settings are stored before InitializeComponent; the layout originals are read from the
        /// designer afterwards.
        /// </summary>
        public RGBToDVI_HDMI300Control(string strPartNum, int nNumOfInputs, int nNumOfOutputs, int nSecurityLevel)
            : base()
        {
            // Any exception during construction is logged and swallowed, so the control still
            // exists; if InitializeComponent throws, the layout fields keep their designer
            // defaults such as 6, 44 and 287.
            try
            {
                PartNumber = strPartNum;
                // The input and output counts are handed to RGB300CtrlData when InitDeviceControl
                // builds the data object.
                mMaxInput = nNumOfInputs;
                mMaxOutput = nNumOfOutputs;
                SecurityLevel = nSecurityLevel;

                InitializeComponent();

                // The output and EDID resolution tables are built once per control, after the
                // designer controls exist.
                dicOutputRes = BuildOutputResTable();
                dicEdidResolutions = BuildEdidResTable();

                // Read after InitializeComponent so the fields hold the designer's actual
                // coordinates and heights instead of the field defaults.
                GRPS_IO_IMG_VOLUME_ORIG_Y = grpImgControls.Location.Y;
                GRP_AVMUTE_ORIG_Y = grpAVMute.Location.Y;
                GRP_USER_PRESETS_ORIG_Y = grpUserPresets.Location.Y;
                GRP_INPUT_PRESETS_ORIG_Y = groupBoxInp4Presets.Location.Y;
                GRP_PICTURE_ORIG_X = groupBoxPicture.Location.X;
                GRP_PICTURE_ORIG_Y = groupBoxPicture.Location.Y;
                GRP_PICTURE_ORIG_HEIGHT = groupBoxPicture.Height;
                LSV_IMG_CTRLS_ORIG_HEIGHT = lsvImageControls.Height;
                LSV_INPUT_SAMPLING_ORIG_HEIGHT = lsvInpSettings.Height;
                LSV_ZOOM_PAN_ORIG_HEIGHT = lsvImageZoomPan.Height;
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The backing field is static, so this value is shared by every instance of the control,
        /// not kept per panel.
        /// </summary>
        public static ExtendedSubItemEventArgs LsvSubItemEventArgs
        {
            get { return RGBToDVI_HDMI300Control.lsvSubItemEventArgs; }
            set { RGBToDVI_HDMI300Control.lsvSubItemEventArgs = value; }
        }

        public override CtrlData DeviceData
        {
            // Null until InitDeviceControl creates the data object.
            get { return mRgbDviHdmiData; }
        }

        /// <summary>
        /// Keeps the text, its number (0 when it does not parse) and the device data's copy in step.
        /// </summary>
        public override string FirmwareVersion
        {
            set
            {
                firmwareVersion = value;
                double dVersion;
                // Parsed with the invariant culture so a '.' separator works under any user
                // locale: "1.25" gives 1.25, while "abc", an empty string or null gives 0.
                mFirmwareVersionAsDouble = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out dVersion) ? dVersion : 0;
                // The setter may run before InitDeviceControl creates the data object; that method
                // copies firmwareVersion into the new object to cover that order.
                if (mRgbDviHdmiData != null)
                {
                    mRgbDviHdmiData.FirmwareVersion = value;
                }
            }
            get { return firmwareVersion; }
        }

        /// <summary>
        /// Builds the device data, fills the panel's lists and starts the settings query thread,
        /// which disables the control until GetDeviceSettings finishes.
        /// </summary>
        public override void InitDeviceControl()
        {
            try
            {
                // Each call replaces the whole data object, so any earlier device state is
                // discarded.
                mRgbDviHdmiData = new RGB300CtrlData(mMaxInput, mMaxOutput, PartNumber, SecurityLevel);
                mRgbDviHdmiData.InitDevice();
                mRgbDviHdmiData.FirmwareVersion = firmwareVersion;
                ctrls = new RGBToDVI_HDMI300Controls();
                InitReconfigQueue();

                // A number of 0 means the version was never set or did not parse; a blocking View
                // command asks the device before the lists are built, and its reply is passed to
                // UpdateUserControl.
                if (mFirmwareVersionAsDouble == 0)
                {
                    RaiseOnCtrlCmdEvent(CmdName.FirmwareVersion, CmdType.View, null, true, false);
                }

                InitTestPatternList();
                InitLsvImageControl();
                InitLsvInpSettings();
                InitLsvImageZoomPan();
                InitMenuDurationAndAudioGainItems();
                LoadResolutionComboBox();
                LoadEdidResolutionComboBox();
                UpdateOnRGBHDMI300AModel();

                // The resolution size starts as the preview screen's pixel size with scale 1
                // before the view ports are created from it.
                globalResSize = new Point(screenOutput.Width, screenOutput.Height);
                globalResScale = 1;
                CreateViewPorts();
                ShowHideControls();

                // Runs last so the query replies find the lists, combos and view ports already
                // built.
                QueryDeviceSettings();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The pattern number is the combo index, so the designer's names keep their order.
        /// </summary>
        private void InitTestPatternList()
        {
            // Each image's index is the combo index of its pattern, and index 0 has no image.
            Image[] images = { null, Properties.Resources.testpat_colorbars, Properties.Resources.testpat_grayscale,
                               Properties.Resources.testpat_crosshatch4_4, Properties.Resources.testpat_altpix,
                               Properties.Resources.testpat_178crop, Properties.Resources.testpat_133crop,
                               Properties.Resources.testpat_178crop, Properties.Resources.testpat_185crop,
                               Properties.Resources.testpat_235crop };
            mTestPatternList = new List<TestPattern>();
            // The loop stops at the shorter of the two: with 12 designer names only 10 patterns
            // are made, with 8 names only 8.
            for (int i = 0; i < comboTestPatterns.Items.Count && i < images.Length; i++)
            {
                mTestPatternList.Add(new TestPattern(images[i], comboTestPatterns.Items[i].ToString(), i));
            }
            // The designer's text items are replaced by the TestPattern objects, so any designer
            // name beyond the image count is dropped and SelectedItem is now a TestPattern.
            comboTestPatterns.Items.Clear();
            comboTestPatterns.Items.AddRange(mTestPatternList.ToArray());
        }

        /// <summary>
        /// Fills the menu time-out and audio gain spinners from the host's limits, highest first so
        /// the up arrow raises the value.
        /// </summary>
        private void InitMenuDurationAndAudioGainItems()
        {
            // The host fills Min and Max through the ref argument; when it returns false the
            // spinner is left empty.
            CmdMinMaxEventArgs args = new CmdMinMaxEventArgs(CmdName.MenuDuration, 0, 0);
            numUpDownMenuDuration.Items.Clear();
            if (OnGetCmdMinMaxEvent(ref args))
            {
                // Counting down from Max puts the largest value at index 0; with Min 0 and Max 3
                // the items are "3 mins", "2 mins", "1 mins", "Always On", so item index i stands
                // for Max - i, which the menu duration handler relies on.
                for (int n = args.Max; n >= args.Min; n--)
                {
                    numUpDownMenuDuration.Items.Add(MenuDurationString(n));
                }
            }

            // Same scheme for the audio gain; its items are plain numbers, so the reply handler
            // can select a reply value by its string.
            args = new CmdMinMaxEventArgs(CmdName.InpAudGain, 0, 0);
            domainUpDownAudioGain.Items.Clear();
            if (OnGetCmdMinMaxEvent(ref args))
            {
                for (int n = args.Max; n >= args.Min; n--)
                {
                    domainUpDownAudioGain.Items.Add(n.ToString());
                }
            }
        }

        private string MenuDurationString(int nDuration)
        {
            // 0 is shown as "Always On"; any other value, such as 5, becomes "5 mins".
            return nDuration == 0 ? "Always On" : string.Format("{0} mins", nDuration);
        }

        private void InitHdmiDataCombo()
        {
            // The items are the enum values themselves, so the combo shows their names and the
            // selection handler can unbox SelectedItem back to HdmiData.
            mComboHDMIData.Items.Clear();
            mComboHDMIData.Items.Add(RGB300.HdmiData.Off);
            mComboHDMIData.Items.Add(RGB300.HdmiData.On);
            mComboHDMIData.Items.Add(RGB300.HdmiData.Auto);
        }

        private void LoadEdidResolutionComboBox()
        {
            try
            {
                comboEDIDResolution.Items.Clear();
                // Items are added in the dictionary's enumeration order.
                foreach (KeyValuePair<int, OutputResolution> pair in DicEdidEmulation)
                {
                    comboEDIDResolution.Items.Add(pair.Value);
                }
                // The stored EDID resolution is reselected only when the table has that key;
                // otherwise the combo is left with no selection.
                if (mRgbDviHdmiData != null && DicEdidEmulation.ContainsKey(mRgbDviHdmiData.EDIDResolution))
                {
                    comboEDIDResolution.SelectedItem = DicEdidEmulation[mRgbDviHdmiData.EDIDResolution];
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void FillEDIDRefreshRateCombo(int nResolution)
        {
            try
            {
                comboEDIDRefreshRate.Items.Clear();
                // Text is cleared as well so an old rate does not stay visible when the new
                // resolution has no rate list.
                comboEDIDRefreshRate.Text = string.Empty;
                if (DicEdidEmulation.ContainsKey(nResolution))
                {
                    foreach (OutputRefreshRate item in DicEdidEmulation[nResolution].RefreshRateList)
                    {
                        comboEDIDRefreshRate.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// EDID resolutions take the output rates; "Output Rate" offers only itself.
        /// </summary>
        private ArrayList SetSupportedRefreshRatesForEdidResolution(int nRes)
        {
            ArrayList lstRefreshRateVal = new ArrayList();
            try
            {
                // The Output_Rate entry gets a single rate of its own; every other resolution
                // takes the output table's supported rates.
                if (nRes == (int)RGBToDVI_HDMI300EdidResolutions.Output_Rate)
                {
                    lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._Auto_Lock_OutputRate, "Output Rate", 64, 1));
                }
                else
                {
                    lstRefreshRateVal = SetSupportedRefreshRatesForResolution(nRes);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            // On an exception the list built so far is returned, which is empty if the failure
            // came before any rate was added.
            return lstRefreshRateVal;
        }
        #endregion

        #region Queries
        private bool IsQueryInProgress()
        {
            // Any status other than QueryDone counts as in progress, including the reconfigure
            // waits; with no data object it is false.
            return mRgbDviHdmiData != null && mRgbDviHdmiData.QueryDeviceStatus != QueryStatus.QueryDone;
        }

        private void QueryDeviceSettings()
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // The data object is prepared before the thread starts because
                    // GetDeviceSettings drains whatever QueryCount reports, and it later checks
                    // for the QueryDeviceSettings status.
                    mRgbDviHdmiData.SetQueryDeviceSettings(true);
                    QueryDeviceThread("Device Settings Thread", "Program queries device settings.  Please wait ...");
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void QueryUserPresetRelatedInfo()
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // Same pattern as QueryDeviceSettings: prepare the data object for the user
                    // preset query, then run the worker and the wait dialog.
                    mRgbDviHdmiData.SetUserPresetRelatedInfoQuery(true);
                    QueryDeviceThread("User Preset Thread", "Program queries user preset settings.  Please wait ...");
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void QueryInputPresetRelatedInfo()
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // Prepares the input preset query before the worker thread starts draining the
                    // queue.
                    mRgbDviHdmiData.SetInputPresetRelatedInfoQuery(true);
                    QueryDeviceThread("Input Preset Thread", "Program queries input preset settings.  Please wait ...");
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void QueryAutoImageRelatedInfo()
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // Prepares the auto image query before the worker thread starts draining the
                    // queue.
                    mRgbDviHdmiData.SetQueryAutoImageRelatedInfo(true);
                    QueryDeviceThread("Auto Image Thread", "Program queries image settings.  Please wait ...");
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void QueryPosAndSize()
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // Prepares the position and size query before the worker thread starts
                    // draining the queue.
                    mRgbDviHdmiData.SetQueryPosAndSize(true);
                    QueryDeviceThread("Query Position and Size Thread", "Program queries position and size.  Please wait ...");
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Waits nMilliseconds on the calling thread before queueing the reconfiguration queries.
        /// </summary>
        private void QueryReconfigSettings(int nMilliseconds)
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // The wait happens on the calling thread before the reconfiguration query is
                    // prepared or any thread starts.
                    Thread.Sleep(nMilliseconds);
                    mRgbDviHdmiData.SetQueryReconfigSettings(true);
                    QueryDeviceThread("Reconfig Settings Thread", "Program queries device settings.  Please wait ...");
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// After a factory reset: the reconfigure timer waits nMilliseconds (or a reconfigure
        /// notice) before DeviceResettings reads everything again.
        /// </summary>
        private void QueryDeviceResettings(int nMilliseconds)
        {
            StartReconfigWait(QueryStatus.QueryDeviceResettings, nMilliseconds);
        }

        /// <summary>
        /// After a picture position and size reset: as QueryDeviceResettings, then the
        /// reconfiguration queries.
        /// </summary>
        private void QueryResetPicImgPosSize(int nMilliseconds)
        {
            StartReconfigWait(QueryStatus.QueryResetPicImgPosSize, nMilliseconds);
        }

        private void StartReconfigWait(QueryStatus status, int nMilliseconds)
        {
            try
            {
                if (mRgbDviHdmiData != null)
                {
                    // The timer is stopped first so a wait already running restarts from a zero
                    // counter with the new interval instead of keeping the old one.
                    mReconfigTimer.Stop();
                    // From here IsQueryInProgress returns true, since the status is no longer
                    // QueryDone.
                    mRgbDviHdmiData.QueryDeviceStatus = status;
                    mRegconfigCounter = 0;
                    // The total wait is split into MAX_RECONFIG_COUNTER ticks; if that constant
                    // were 10, 5000 ms would give 500 ms ticks, and Math.Max keeps the interval at
                    // 1 because integer division gives 0 for waits shorter than the tick count and
                    // a timer interval must be positive.
                    mReconfigTimer.Interval = Math.Max(1, nMilliseconds / MAX_RECONFIG_COUNTER);
                    mReconfigTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void DeviceResettings()
        {
            // A reset is followed by the same full settings query used at start-up.
            QueryDeviceSettings();
        }

        private void QueryDeviceThread(string strThreadName, string strWaitingMsg)
        {
            try
            {
                // The thread body is GetDeviceSettings, which immediately re-invokes itself on the
                // UI thread, so the worker only blocks in Invoke while the commands run there.
                Thread thread = new Thread(new ThreadStart(GetDeviceSettings));
                thread.Name = strThreadName;
                // A background thread does not keep the process alive if the application exits
                // during a query.
                thread.IsBackground = true;
                thread.Start();
                // The wait dialog is started after the worker, and the same call disables the
                // panel.
                StartWaitDialogThread(strWaitingMsg);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void StartWaitDialogThread(String strMsg)
        {
            WaitData waitData = new WaitData();
            waitData.message = strMsg;
            waitData.timeIsOut = false;
            waitData.waitTime = 0;
            // Disabled here on the calling thread; GetDeviceSettings enables the panel again when
            // the queue is drained.
            Enabled = false;
            // Globals.ShowWaitDialog receives the WaitData object on its own thread, so the dialog
            // keeps running while the UI thread is busy sending commands.
            Thread thread = new Thread(new ParameterizedThreadStart(Globals.ShowWaitDialog));
            thread.Name = "Wait Dialog Thread";
            thread.IsBackground = true;
            thread.Start(waitData);
        }

        /// <summary>
        /// Drains the command queue on the UI thread, then ends the query and enables the panel.
        /// </summary>
        public void GetDeviceSettings()
        {
            try
            {
                // From a worker thread Invoke blocks that thread until the UI thread has run the
                // whole method body.
                if (InvokeRequired)
                {
                    GetDeviceSettingsCallback d = new GetDeviceSettingsCallback(GetDeviceSettings);
                    Invoke(d);
                }
                else
                {
                    // The connection keep-alive checks are paused while the queue is drained and
                    // restarted at the end of the method.
                    OnStopCheckConnectAliveEvent(this, new EventArgs());
                    // The loop ends when the queue is empty, when the device reports it is
                    // disconnected, or when Globals.maxNumOfTimeoutsOccured is set; in the last
                    // two cases the commands still queued are not sent.
                    while (mRgbDviHdmiData != null && mRgbDviHdmiData.QueryCount > 0)
                    {
                        if (!OnIsDeviceConnectedEvent(this, new EventArgs()) || Globals.maxNumOfTimeoutsOccured)
                        {
                            break;
                        }
                        CtrlCmdEventArgs ctrlCmd = mRgbDviHdmiData.DequeueCommand();
                        // A null entry or an Unknown command is dequeued and skipped.
                        if (ctrlCmd != null && ctrlCmd.TxClass != CmdName.Unknown)
                        {
                            SubmitCommand(ctrlCmd.TxClass, ctrlCmd.TxType, ctrlCmd.TxParams, ctrlCmd.Sync, ctrlCmd.SendCmdAsByteBuffer);
                            // Repaints after each command because the UI thread stays inside this
                            // loop until the queue is empty.
                            Refresh();
                        }
                    }

                    // Only a full device settings query with a valid selected input updates the
                    // view port and selects the output button.
                    if (mRgbDviHdmiData != null && mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryDeviceSettings &&
                        IsValidInput(mRgbDviHdmiData.VidInputSelect))
                    {
                        viewPort.ControlUpdate(btnOutput, mRectControl, false);
                        viewPort.SelectControl(btnOutput, false);
                    }
                    if (mRgbDviHdmiData != null)
                    {
                        // The status is set to QueryDone whether the loop emptied the queue or
                        // broke off early.
                        mRgbDviHdmiData.QueryDeviceStatus = QueryStatus.QueryDone;
                    }

                    UpdateViewPort(mRectControl, btnOutput);
                    OnStartWaitDialogTimerEvent(this, new EventArgs());
                    // processDone lets the wait dialog thread finish.
                    Globals.processDone = true;
                    // The panel is enabled before EnableDisableControls so the per-control enable
                    // rules are applied afterwards.
                    Enabled = true;
                    EnableDisableControls();
                    OnStopWaitDialogTimerEvent(this, new EventArgs());
                    Refresh();
                    OnStartCheckConnectAliveEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends one command after nSleep milliseconds.
        /// </summary>
        public void SubmitCommand(CmdName cmdName, CmdType cmdType, object[] objParams, bool bBlockMode, bool bSendCmdAsByteBuffer, int nSleep = 0)
        {
            try
            {
                // Unknown commands are ignored; the reply text from RaiseOnCtrlCmdEvent is not
                // returned to the caller.
                if (cmdName != CmdName.Unknown)
                {
                    if (nSleep > 0)
                    {
                        // The delay blocks the calling thread before the command is sent.
                        Thread.Sleep(nSleep);
                    }
                    RaiseOnCtrlCmdEvent(cmdName, cmdType, objParams, bBlockMode, bSendCmdAsByteBuffer);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends a command and applies its reply. Each command is tried up to three times: an error
        /// reply counts for critical commands, a missing reply for any. A critical command that
        /// still fails shows a message and disconnects.
        /// </summary>
        private string RaiseOnCtrlCmdEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer)
        {
            string responseStr = null;
            // From another thread the whole call is marshalled to the UI thread, and the returned
            // object is cast back to the reply string.
            if (InvokeRequired)
            {
                RaiseOnCtrlCmdEventCallback d = new RaiseOnCtrlCmdEventCallback(RaiseOnCtrlCmdEvent);
                responseStr = (string)Invoke(d, cmdName, cmdType, objParams, block, bSendCmdAsByteBuffer);
            }
            else
            {
                try
                {
                    // When the device is not connected nothing is sent and null is returned.
                    if (OnIsDeviceConnectedEvent(this, new EventArgs()))
                    {
                        // Whether the command is critical is decided once, before any attempt.
                        bool bCritical = mRgbDviHdmiData != null && mRgbDviHdmiData.IsCriticalCommand(cmdName);
                        // One argument object is reused for every attempt; RespEntry is cleared at
                        // the start of each so an earlier attempt's reply is never taken for the
                        // current one.
                        CtrlCmdEventArgs ctrlCmd = new CtrlCmdEventArgs(cmdName, cmdType, objParams, null, true);
                        ctrlCmd.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;
                        int nNumOfResponseErrorResp = 0;
                        int nNumOfIncompleteResp = 0;
                        bool bIncompleteResp = false;
                        bool bResponseIsError = false;
                        // Counters are kept separately: a non-critical command with an error reply
                        // is sent once and its reply applied; a critical one answered error,
                        // error, good is sent three times; a reply missing three times ends the
                        // loop with RespEntry null; alternating error and missing replies can give
                        // up to five sends before the error count reaches 3.
                        do
                        {
                            bResponseIsError = false;
                            bIncompleteResp = false;
                            ctrlCmd.RespEntry = null;

                            OnControlCmdEvent(ref ctrlCmd);

                            if (ctrlCmd.RespEntry != null && ctrlCmd.RespEntry.RxData != null)
                            {
                                if (bCritical && PsaControl.IsErrorResponse(ctrlCmd.RespEntry.RxData))
                                {
                                    bResponseIsError = true;
                                    nNumOfResponseErrorResp++;
                                }
                            }
                            else
                            {
                                bIncompleteResp = true;
                                nNumOfIncompleteResp++;
                            }
                        } while ((bResponseIsError && nNumOfResponseErrorResp < 3) || (bIncompleteResp && nNumOfIncompleteResp < 3));

                        // A reply after the loop is either three error replies to a critical
                        // command, which disconnects, or any other reply, which is applied; a
                        // non-critical error reply is applied like a normal one.
                        if (ctrlCmd.RespEntry != null && ctrlCmd.RespEntry.RxData != null)
                        {
                            if (nNumOfResponseErrorResp >= 3)
                            {
                                Globals.processDone = true;
                                // Waits for the wait dialog before the message box is shown, so
                                // the box is not shown alongside it.
                                Globals.WaitForWaitDialog();
                                MessageBox.Show("The device is responding with errors.  The program will disconnect from the device.\n\nPlease check the connection and try to reconnect.", Globals.AssemblyTitle);
                                OnDisconnectEvent(this, new EventArgs());
                            }
                            else
                            {
                                responseStr = ctrlCmd.RespEntry.RxData;
                                UpdateUserControl(ctrlCmd.RespEntry);
                            }
                        }
                        else if (nNumOfIncompleteResp >= 3)
                        {
                            // After three missing replies processDone is set for every command,
                            // but only a critical command shows the message and disconnects; a
                            // non-critical one just returns null.
                            Globals.processDone = true;
                            if (bCritical)
                            {
                                Globals.WaitForWaitDialog();
                                MessageBox.Show("The device is not responding.  The program will disconnect from the device.\n\nPlease check the connection and try to reconnect.", Globals.AssemblyTitle);
                                OnDisconnectEvent(this, new EventArgs());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                }
            }
            // Null when the device is not connected, no reply came, the errors led to a
            // disconnect, or an exception was logged.
            return responseStr;
        }
        #endregion

        #region Reply handlers
        private void UpdateInpVidType(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.InpVidType, '\0');
                int num;
                // The reply is applied only when its first field parses, passes IsValidFormat and
                // a selected input exists; anything else leaves the data and controls unchanged.
                if (strArray != null && strArray.Length >= 1 && int.TryParse(strArray[0], out num) && IsValidFormat(num) &&
                    mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    mRgbDviHdmiData.SelectedInput.InpVidType = num;
                    // The combo lists RGB and YUV, formats 1 and 2.
                    if (num - 1 < comboInputVidFormat.Items.Count && comboInputVidFormat.SelectedIndex != num - 1)
                    {
                        // Format 2 selects index 1; the handler listens to
                        // SelectionChangeCommitted, which fires only for user choices, so setting
                        // it here sends nothing back.
                        comboInputVidFormat.SelectedIndex = num - 1;
                    }
                    // Enum.GetName returns null for a value outside RGB300VideoFormat, which
                    // leaves the label empty.
                    lblOutputFormat.Text = Enum.GetName(typeof(RGB300VideoFormat), num);
                    viewPort.InputFormat = lblOutputFormat.Text;
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateInpAutoImage(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.InpAutoImage, '\0');
                int num;
                if (strArray != null && strArray.Length >= 1 && int.TryParse(strArray[0], out num) && IsValidOnOff(num) && mRgbDviHdmiData != null)
                {
                    mRgbDviHdmiData.AutoImageAllInputs = num;
                    // 1 checks the box and 0 clears it.
                    checkAutoImgAllInputs.Checked = num == (int)OnOff.On;
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateInpAudioGain(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.InpAudGain, '\0');
                int num;
                if (strArray != null && strArray.Length >= 1 && int.TryParse(strArray[0], out num) && IsValidAudGain(num) && mRgbDviHdmiData != null)
                {
                    // The gain is stored on the data object, and also on the selected input when
                    // there is one.
                    mRgbDviHdmiData.AudioGain = num;
                    if (mRgbDviHdmiData.SelectedInput != null)
                    {
                        mRgbDviHdmiData.SelectedInput.InpAudGain = num;
                    }
                    string strGain = num.ToString();
                    // A reply value that is not one of the host-limit items leaves the spinner
                    // unchanged; selecting an item changes Text, which raises TextChanged and so
                    // calls SetAudioGainAndAttenuation with the value just read.
                    if (domainUpDownAudioGain.Items.Contains(strGain) && domainUpDownAudioGain.Text != strGain)
                    {
                        domainUpDownAudioGain.SelectedItem = strGain;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A sampling reply's value is its last '*' field; -1 when there is none.
        /// </summary>
        private int ParseInpSampling(RespEntry respData)
        {
            int nValue = -1;
            // The fields are split on '*' from the reply's own command name, so one parser serves
            // every sampling and picture reply.
            string[] strArray = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');
            // Fields "1", "12" give 12; a last field "abc", or no fields at all, give -1, so a
            // real value of -1 cannot be told apart from a failed parse.
            if (strArray == null || strArray.Length < 1 || !int.TryParse(strArray[strArray.Length - 1], out nValue))
            {
                nValue = -1;
            }
            return nValue;
        }

        private void UpdatePixelPhase(RespEntry respData)
        {
            try
            {
                // A valid reply with a value updates the input and its row; an error reply shows
                // the not-available text; a valid reply that does not parse leaves the row as it
                // was.
                if (CmdUtility.IsValidResponse(respData, CmdName.PixelPhase) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.PixelPhase = nValue;
                        UpdateLsvInpSamplingItem(CmdName.PixelPhase, nValue);
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.PixelPhase, notAvailable);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateTotalPixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.TotalPixel) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.TotalPixel = nValue;
                        UpdateLsvInpSamplingItem(CmdName.TotalPixel, nValue);
                    }
                    else
                    {
                        // Unlike the other sampling rows, a valid total pixel reply that does not
                        // parse marks the row as not available.
                        UpdateLsvInpSamplingItem(CmdName.TotalPixel, notAvailable);
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.TotalPixel, notAvailable);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateActivePixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ActivePixel) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.ActivePixel = nValue;
                        UpdateLsvInpSamplingItem(CmdName.ActivePixel, nValue);
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.ActivePixel, notAvailable);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateActiveLine(RespEntry respData)
        {
            try
            {
                // Only a valid reply is applied here; any other reply leaves the active line row
                // as it was.
                if (CmdUtility.IsValidResponse(respData, CmdName.ActiveLine) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.ActiveLine = nValue;
                        UpdateLsvInpSamplingItem(CmdName.ActiveLine, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateHorzStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzStart) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.HorzStart = nValue;
                        UpdateLsvInpSamplingItem(CmdName.HorzStart, nValue);
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.HorzStart, notAvailable);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateVertStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertStart) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.VertStart = nValue;
                        UpdateLsvInpSamplingItem(CmdName.VertStart, nValue);
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && PsaControl.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.VertStart, notAvailable);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Ten '*' fields (eleven with a leading input): min/max of total pixel, active pixel,
        /// active line, horizontal and vertical start. The range column shows the first three.
        /// </summary>
        private void UpdatePixelInfoRequest(RespEntry respEntry)
        {
            try
            {
                string[] respParams = CmdUtility.ParseParams(respEntry, CmdName.PixelInfo, '*');
                // Ten fields are the min/max pairs; an eleventh leading field shifts the offset n
                // to 1, so with 11 fields MinTotalPixel comes from index 1 and MaxVertStart from
                // index 10.
                if (respParams != null && (respParams.Length == 10 || respParams.Length == 11) &&
                    mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int n = respParams.Length - 10;
                    RGB300DeviceInput input = mRgbDviHdmiData.SelectedInput;
                    // int.Parse throws FormatException on a non-numeric field; the exception is
                    // logged, and the limits assigned before that field keep their new values.
                    input.MinTotalPixel = int.Parse(respParams[n]);
                    input.MaxTotalPixel = int.Parse(respParams[n + 1]);
                    input.MinActivePixel = int.Parse(respParams[n + 2]);
                    input.MaxActivePixel = int.Parse(respParams[n + 3]);
                    input.MinActiveLine = int.Parse(respParams[n + 4]);
                    input.MaxActiveLine = int.Parse(respParams[n + 5]);
                    input.MinHorzStart = int.Parse(respParams[n + 6]);
                    input.MaxHorzStart = int.Parse(respParams[n + 7]);
                    input.MinVertStart = int.Parse(respParams[n + 8]);
                    input.MaxVertStart = int.Parse(respParams[n + 9]);

                    // Only these three rows show a range; the horizontal and vertical start limits
                    // are kept for the sampling editor's bounds.
                    UpdateLsvImageItemRange(FindListViewItem(lsvInpSettings, CmdName.TotalPixel), input.MinTotalPixel, input.MaxTotalPixel);
                    UpdateLsvImageItemRange(FindListViewItem(lsvInpSettings, CmdName.ActivePixel), input.MinActivePixel, input.MaxActivePixel);
                    UpdateLsvImageItemRange(FindListViewItem(lsvInpSettings, CmdName.ActiveLine), input.MinActiveLine, input.MaxActiveLine);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateVidMute(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.VidMute, '\0');
                int nMute;
                if (strArray != null && strArray.Length >= 1 && int.TryParse(strArray[0], out nMute) && IsValidOnOff(nMute) && mRgbDviHdmiData != null)
                {
                    mRgbDviHdmiData.VidMute = nMute;
                    // The picture controls' enabled and read-only states are recomputed after
                    // every accepted mute reply.
                    checkMuteVideo.Checked = nMute == (int)OnOff.On;
                    EnableDisablePictureControls();
                    SetReadOnlyControls();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateAudMute(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.AudMute, '\0');
                int nMute;
                if (strArray != null && strArray.Length >= 1 && int.TryParse(strArray[0], out nMute) && IsValidOnOff(nMute) && mRgbDviHdmiData != null)
                {
                    mRgbDviHdmiData.AudMute = nMute;
                    // 1 checks the box and 0 clears it; no other controls are updated.
                    checkMuteAudio.Checked = nMute == (int)OnOff.On;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Picture values: the last '*' field, 0 - 127, shown in the list to admins only.
        /// </summary>
        private int ParsePictureAdjustment(RespEntry respData)
        {
            int nValue = ParseInpSampling(respData);
            // A value that fails IsValidImageValue, or a failed parse, gives -1, so the caller
            // skips it.
            return IsValidImageValue(nValue) ? nValue : -1;
        }

        private void UpdateBrightness(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Brightness) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nVal = ParsePictureAdjustment(respData);
                    if (nVal != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.Brightness = nVal;
                        // For non-admins the value is still stored on the input, but the list row
                        // is not updated.
                        if (mRgbDviHdmiData.IsAdmin())
                        {
                            UpdateLsvImageItemValue(CmdName.Brightness, nVal);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateContrast(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Contrast) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nVal = ParsePictureAdjustment(respData);
                    if (nVal != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.Contrast = nVal;
                        if (mRgbDviHdmiData.IsAdmin())
                        {
                            UpdateLsvImageItemValue(CmdName.Contrast, nVal);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateDetail(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Detail) && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    int nVal = ParsePictureAdjustment(respData);
                    if (nVal != -1)
                    {
                        mRgbDviHdmiData.SelectedInput.Detail = nVal;
                        if (mRgbDviHdmiData.IsAdmin())
                        {
                            UpdateLsvImageItemValue(CmdName.Detail, nVal);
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
        /// Stores the board version; HDMI data needs 2.0 or the 300A.
        /// </summary>
        private void UpdatePCBVer(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.PCBVer, '\0');
                double dVersion;
                if (strArray != null && strArray.Length >= 1 && mRgbDviHdmiData != null &&
                    double.TryParse(strArray[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out dVersion))
                {
                    mRgbDviHdmiData.PCBVersion = dVersion;
                    // The HDMI data support is recomputed each time a board version is accepted.
                    UpdateOnHDMIDataSupported();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region List views
        public ListViewItem FindListViewItem(ExtendedListView listViewCtrl, CmdName cmdName)
        {
            // The lookup by CmdName is done by DVS510Mgr.FindListViewItem.
            return DVS510Mgr.FindListViewItem(listViewCtrl, cmdName);
        }

        /// <summary>
        /// notAvailable shows the not-available text and blankValue an empty cell (both lie inside
        /// the position range, so they are tested first); other values down to the lowest position
        /// are shown as numbers.
        /// </summary>
        private void UpdateLsvImageItemValue(CmdName cmdName, int imgVal)
        {
            try
            {
                string imgSetting = string.Empty;
                // A value that matches neither sentinel and is below
                // MIN_IMAGE_CTRL_VALUE_FOR_H_AND_V_POS falls through every branch and leaves the
                // cell empty.
                if (imgVal == notAvailable)
                {
                    imgSetting = DeviceStrings.NotAvailable;
                }
                else if (imgVal == blankValue)
                {
                    imgSetting = string.Empty;
                }
                else if (imgVal >= MIN_IMAGE_CTRL_VALUE_FOR_H_AND_V_POS)
                {
                    imgSetting = imgVal.ToString();
                }

                ListViewItem item = FindListViewItem(lsvImageControls, cmdName);
                // With no matching row nothing is written, but the list is still refreshed.
                if (item != null && item.SubItems[1] != null)
                {
                    item.SubItems[1].Text = imgSetting;
                }
                lsvImageControls.Refresh();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads an image row back: notAvailable for the not-available text or a missing row,
        /// blankValue for an empty cell.
        /// </summary>
        private int GetLsvImageItemCurrentValue(CmdName cmdName)
        {
            // Starting at notAvailable means a missing row, an exception or text that is neither
            // empty nor a number all return notAvailable; "12" gives 12 and "" gives blankValue.
            int nVal = notAvailable;
            try
            {
                string strValue = string.Empty;
                ListViewItem item = FindListViewItem(lsvImageControls, cmdName);
                if (item != null && item.SubItems[1] != null)
                {
                    strValue = item.SubItems[1].Text;
                }

                if (strValue == DeviceStrings.NotAvailable)
                {
                    nVal = notAvailable;
                }
                else if (strValue == string.Empty)
                {
                    nVal = blankValue;
                }
                else
                {
                    int tempInt;
                    if (int.TryParse(strValue, out tempInt))
                    {
                        nVal = tempInt;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return nVal;
        }

        private void UpdateLsvInpSamplingItem(CmdName cmdName, int nImgSamplingValue)
        {
            try
            {
                string strValue = string.Empty;
                // Zero and positive values are shown as numbers; any negative value other than
                // notAvailable clears the cell.
                if (nImgSamplingValue >= 0)
                {
                    strValue = nImgSamplingValue.ToString();
                }
                else if (nImgSamplingValue == notAvailable)
                {
                    strValue = DeviceStrings.NotAvailable;
                }

                ListViewItem listViewItem = FindListViewItem(lsvInpSettings, cmdName);
                if (listViewItem != null && listViewItem.SubItems[1] != null)
                {
                    listViewItem.SubItems[1].Text = strValue;
                }
                lsvInpSettings.Refresh();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Validators
        public bool IsValidOnOff(int nOnOff)
        {
            // Only 0 and 1 pass.
            return nOnOff >= 0 && nOnOff <= 1;
        }

        /// <summary>
        /// The host supplies the command's limits; without them every value is rejected.
        /// </summary>
        private bool IsValidValue(CmdName cName, int nValue)
        {
            // The limits start at 0 and are filled by the host through the ref argument; with
            // limits -10 to 10, 5 passes and 11 fails, inclusive at both ends.
            CmdMinMaxEventArgs e = new CmdMinMaxEventArgs(cName, 0, 0);
            if (OnGetCmdMinMaxEvent(ref e) && e != null)
            {
                if (nValue >= e.Min && nValue <= e.Max)
                    return true;
            }
            return false;
        }

        public bool IsValidAudGain(int nAudGain)
        {
            return IsValidValue(CmdName.InpAudGain, nAudGain);
        }

        private bool IsValidEdidResolution(int nResolution)
        {
            // Only values declared in RGBToDVI_HDMI300EdidResolutions pass.
            return Enum.IsDefined(typeof(RGBToDVI_HDMI300EdidResolutions), nResolution);
        }

        public bool IsValidHorizPos(int nHPos)
        {
            // The bounds are inclusive and come from the selected input; with no data object or no
            // selected input every value fails, and the three methods below follow the same rule.
            return mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null &&
                   nHPos >= mRgbDviHdmiData.SelectedInput.MinHorzPosition && nHPos <= mRgbDviHdmiData.SelectedInput.MaxHorzPosition;
        }

        public bool IsValidVertPos(int nVPos)
        {
            return mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null &&
                   nVPos >= mRgbDviHdmiData.SelectedInput.MinVertPosition && nVPos <= mRgbDviHdmiData.SelectedInput.MaxVertPosition;
        }

        public bool IsValidHorizSize(int nHSize)
        {
            return mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null &&
                   nHSize >= mRgbDviHdmiData.SelectedInput.MinHorzSize && nHSize <= mRgbDviHdmiData.SelectedInput.MaxHorzSize;
        }

        public bool IsValidVertSize(int nVSize)
        {
            return mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null &&
                   nVSize >= mRgbDviHdmiData.SelectedInput.MinVertSize && nVSize <= mRgbDviHdmiData.SelectedInput.MaxVertSize;
        }
        #endregion

        #region Designer handlers
        private void RGBToDVI_HDMI300Control_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs on Load as well as in InitDeviceControl, so the show, enable and resolution
                // states are applied again when the control is first shown.
                ShowHideControls();
                EnableDisableControls();
                LoadResolutionComboBox();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboUserPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Losing the selection disables both preset buttons; nothing here enables them again.
            if (comboUserPreset.SelectedIndex < 0)
                btnRecallUserPreset.Enabled = btnSaveUserPreset.Enabled = false;
        }

        private void comboInput4Preset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the user presets: no selection disables both input preset buttons.
            if (comboInputPreset.SelectedIndex < 0)
                btnRecallInputPreset.Enabled = btnSaveInputPreset.Enabled = false;
        }

        private void hScrollBarPan_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // ItemIndex is the row being edited, whose Tag holds the CmdName.
                ListViewItem lsvItemIdx = lsvImageZoomPan.ItemIndex;
                if (lsvItemIdx != null && lsvItemIdx.Tag != null)
                {
                    if ((CmdName)lsvItemIdx.Tag == CmdName.HorzPan)
                    {
                        // A three-position rocker: 1 and 3 are the arrows, 2 the rest position.
                        if (hScrollBarPan.Value == 3)
                            SetPanRight();
                        else if (hScrollBarPan.Value == 1)
                            SetPanLeft();
                        else
                            return;
                    }
                    // The thumb goes back to the middle so the next click registers as a move;
                    // setting 2 raises ValueChanged again, and for the pan row that call reaches
                    // the middle case and returns, so it does not loop.
                    hScrollBarPan.Value = 2;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void vScrollBarPan_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                ListViewItem lsvItemIdx = lsvImageZoomPan.ItemIndex;
                if (lsvItemIdx != null && lsvItemIdx.Tag != null)
                {
                    if ((CmdName)lsvItemIdx.Tag == CmdName.VertPan)
                    {
                        // Unlike the horizontal bar, 1 moves up and 3 moves down.
                        if (vScrollBarPan.Value == 1)
                            SetPanUp();
                        else if (vScrollBarPan.Value == 3)
                            SetPanDown();
                        else
                            return;
                    }
                    vScrollBarPan.Value = 2;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void lsvImageControls_EnabledChanged(object sender, EventArgs e)
        {
            // The floating editor is hidden when the list is disabled so it does not stay over a
            // list that cannot be edited.
            if (!lsvImageControls.Enabled)
                numericUpDnImageCtrls.Visible = false;
        }

        private void lsvInpSettings_EnabledChanged(object sender, EventArgs e)
        {
            if (!lsvInpSettings.Enabled)
                numericUpDnInputSampling.Visible = false;
        }

        private void lsvImageZoomPan_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                // Only the value column can be edited, rows showing the not-available text are
                // skipped, and the row's Tag picks the editor.
                if (e != null && e.SubItem == 1 && e.Item.SubItems[1].Text != DeviceStrings.NotAvailable && e.Item.Tag != null)
                {
                    switch ((CmdName)e.Item.Tag)
                    {
                        case CmdName.Zoom:
                            lsvImageZoomPan.StartEditing(numericUpDnZoom, e.Item, e.SubItem);
                            break;
                        case CmdName.HorzPan:
                            lsvImageZoomPan.StartEditing(hScrollBarPan, e.Item, e.SubItem);
                            break;
                        case CmdName.VertPan:
                            lsvImageZoomPan.StartEditing(vScrollBarPan, e.Item, e.SubItem);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Pixel phase runs 0 - 31; the other sampling limits come from the selected input.
        /// </summary>
        private void lsvInpSettings_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                if (e != null && e.SubItem == 1 && e.Item.SubItems[1].Text != DeviceStrings.NotAvailable && e.Item.Tag != null &&
                    mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    RGB300DeviceInput input = mRgbDviHdmiData.SelectedInput;
                    CmdName cmdName = (CmdName)e.Item.Tag;
                    switch (cmdName)
                    {
                        case CmdName.PixelPhase:
                            // Each case sets the shared spinner's bounds and CmdName before
                            // editing starts.
                            SetNumericUpDnCtrl(numericUpDnInputSampling, RGB300PixPhaseRange.MIN, RGB300PixPhaseRange.MAX, cmdName);
                            break;
                        case CmdName.TotalPixel:
                            SetNumericUpDnCtrl(numericUpDnInputSampling, input.MinTotalPixel, input.MaxTotalPixel, cmdName);
                            break;
                        case CmdName.ActivePixel:
                            SetNumericUpDnCtrl(numericUpDnInputSampling, input.MinActivePixel, input.MaxActivePixel, cmdName);
                            break;
                        case CmdName.ActiveLine:
                            SetNumericUpDnCtrl(numericUpDnInputSampling, input.MinActiveLine, input.MaxActiveLine, cmdName);
                            break;
                        case CmdName.HorzStart:
                            // The start rows use 0 as their lower bound rather than the input's
                            // stored minimum; the horizontal maximum comes from GetHorzStartMax.
                            SetNumericUpDnCtrl(numericUpDnInputSampling, 0, GetHorzStartMax(), cmdName);
                            break;
                        case CmdName.VertStart:
                            SetNumericUpDnCtrl(numericUpDnInputSampling, 0, input.MaxVertStart, cmdName);
                            break;
                        default:
                            // Any other row is marked Unknown and no editor is opened.
                            numericUpDnInputSampling.Tag = CmdName.Unknown;
                            return;
                    }
                    lsvInpSettings.StartEditing(numericUpDnInputSampling, e.Item, e.SubItem);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void numericUpDnInputSampling_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys and Enter go through the same send path as a mouse release, so each arrow
            // key release can send a value.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                numericUpDnInputSampling_MouseUp(sender, null);
        }

        private void numericUpDnInputSampling_Leave(object sender, EventArgs e)
        {
            // Leaving the spinner sends the current value as well.
            numericUpDnInputSampling_MouseUp(sender, null);
        }

        /// <summary>
        /// Sends the edited sampling value when it differs from the stored one.
        /// </summary>
        private void numericUpDnInputSampling_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The decimal value is truncated to int and compared with the input's stored
                // value; a Set call is made only when they differ.
                int currentValue = (int)numericUpDnInputSampling.Value;
                ListViewItem item = lsvInpSettings.ItemIndex;
                if (item != null && item.Tag != null && mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null)
                {
                    RGB300DeviceInput input = mRgbDviHdmiData.SelectedInput;
                    switch ((CmdName)item.Tag)
                    {
                        case CmdName.PixelPhase:
                            if (input.PixelPhase != currentValue)
                                SetPixelPhase(currentValue);
                            break;
                        case CmdName.TotalPixel:
                            if (input.TotalPixel != currentValue)
                                SetTotalPixels(currentValue);
                            break;
                        case CmdName.ActivePixel:
                            if (input.ActivePixel != currentValue)
                                SetActivePixels(currentValue);
                            break;
                        case CmdName.ActiveLine:
                            if (input.ActiveLine != currentValue)
                                SetActiveLines(currentValue);
                            break;
                        case CmdName.HorzStart:
                            if (input.HorzStart != currentValue)
                                SetHorizontalStart(currentValue);
                            break;
                        case CmdName.VertStart:
                            if (input.VertStart != currentValue)
                                SetVerticalStart(currentValue);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Arrow keys and Enter send the zoom through the same path as a mouse release.
        /// </summary>
        private void numericUpDnZoom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                numericUpDnZoom_MouseUp(sender, null);
        }

        private void numericUpDnZoom_Leave(object sender, EventArgs e)
        {
            numericUpDnZoom_MouseUp(sender, null);
        }

        /// <summary>
        /// The unit zooms in steps: a higher value than the last one sent goes as '+', a lower one
        /// as '-'.
        /// </summary>
        private void numericUpDnZoom_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int currentValue = (int)numericUpDnZoom.Value;
                if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null &&
                    mRgbDviHdmiData.SelectedInput.Zoom != currentValue && IsValidZoom(currentValue))
                {
                    // Only one step is sent per change: with 2 stored and 4 in the spinner a
                    // single '+' goes out and 4 is stored locally without waiting for a reply.
                    SetZoom(currentValue > mRgbDviHdmiData.SelectedInput.Zoom ? '+' : '-');
                    mRgbDviHdmiData.SelectedInput.Zoom = currentValue;
                    // The pan controls are shown or hidden according to the new zoom value.
                    ShowHidePanControls(currentValue);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void screenOutput_DoubleClick(object sender, EventArgs e)
        {
        }

        private void comboHDMIData_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The type check skips any selected item that is not an HdmiData value.
                if (mComboHDMIData.SelectedItem is RGB300.HdmiData)
                {
                    SetHdmiData((int)(RGB300.HdmiData)mComboHDMIData.SelectedItem);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The combo lists 16 and 24 bits.
        /// </summary>
        private void comboBoxAudioBitDepth_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Index 0 sends 16 and index 1 sends 24; no selection sends nothing.
                if (mComboBoxAudioBitDepth.SelectedIndex == 0)
                    SetAudioBitDepth(16);
                else if (mComboBoxAudioBitDepth.SelectedIndex == 1)
                    SetAudioBitDepth(24);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The combo lists RGB and YUV, formats 1 and 2.
        /// </summary>
        private void comboInputVidFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (mRgbDviHdmiData != null && comboInputVidFormat.SelectedIndex >= 0)
                {
                    // Index 0 sends format 1 (RGB) and index 1 format 2 (YUV) for the input in
                    // VidInputSelect.
                    SetInpVidType(mRgbDviHdmiData.VidInputSelect, comboInputVidFormat.SelectedIndex + 1);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void domainUpDownAudioGain_MouseUp(object sender, MouseEventArgs e)
        {
            // A click runs the TextChanged logic even when the text did not change, so the current
            // gain is sent again.
            domainUpDownAudioGain_TextChanged(sender, e);
        }

        private void domainUpDownAudioGain_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int nGain;
                if (int.TryParse(domainUpDownAudioGain.Text, out nGain))
                {
                    SetAudioGainAndAttenuation(nGain);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void trackBarAudioDelay_Scroll(object sender, EventArgs e)
        {
            try
            {
                // A value equal to the stored delay is not sent.
                if (mRgbDviHdmiData != null && mRgbDviHdmiData.AudioDelay != trackBarAudioDelay.Value)
                {
                    SetAudioDelay(trackBarAudioDelay.Value);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void trackBarAudioDelay_ValueChanged(object sender, EventArgs e)
        {
            // ValueChanged updates the label and then runs the Scroll logic, so both dragging and
            // value changes made in code can send the delay.
            lblAdioDelay.Text = trackBarAudioDelay.Value.ToString();
            trackBarAudioDelay_Scroll(sender, e);
        }

        /// <summary>
        /// Sends the EDID resolution with its default rate.
        /// </summary>
        private void comboEDIDResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                OutputResolution edidResolution = comboEDIDResolution.SelectedItem as OutputResolution;
                if (edidResolution != null && IsValidEdidResolution(edidResolution.ResolutionId) && mRgbDviHdmiData != null &&
                    mRgbDviHdmiData.EDIDResolution != edidResolution.ResolutionId)
                {
                    // The rate combo is refilled for the new resolution, but no rate is selected
                    // in it.
                    FillEDIDRefreshRateCombo(edidResolution.ResolutionId);
                    // A resolution with no default rate sends rate id 0, which must still pass
                    // IsValidRefreshRate or nothing is sent.
                    int nRate = edidResolution.DefaultRefreshRate != null ? edidResolution.DefaultRefreshRate.RefreshRateId : 0;
                    SetEdidEmulation(edidResolution.ResolutionId, nRate);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboEDIDRefreshRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                OutputRefreshRate rate = comboEDIDRefreshRate.SelectedItem as OutputRefreshRate;
                if (rate != null && mRgbDviHdmiData != null && mRgbDviHdmiData.EDIDRefreshRate != rate.RefreshRateId)
                {
                    // A rate change keeps the stored EDID resolution.
                    SetEdidEmulation(mRgbDviHdmiData.EDIDResolution, rate.RefreshRateId);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetEdidEmulation(int nResolution, int nRefreshRate)
        {
            // Both ids must pass their checks; the command is sent non-blocking and as a byte
            // buffer.
            if (IsValidEdidResolution(nResolution) && IsValidRefreshRate(nRefreshRate))
            {
                object[] parameters = { nResolution, nRefreshRate };
                RaiseOnCtrlCmdEvent(CmdName.EDIDEmulation, CmdType.Set, parameters, false, true);
            }
        }

        private void comboRGBOverScan_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Both over-scan combos share SetOverScan and differ only in the video format they
            // pass.
            SetOverScan((int)RGB300VideoFormat.RGB, comboRGBOverScan.SelectedIndex);
        }

        private void comboYUVOverScan_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetOverScan((int)RGB300VideoFormat.YUV, comboYUVOverScan.SelectedIndex);
        }

        /// <summary>
        /// Over-scan is set per input format; the combo index is the over-scan value.
        /// </summary>
        private void SetOverScan(int nInpVidFormat, int nOverScan)
        {
            try
            {
                // The format and the over-scan value are checked before sending; a failed check
                // sends nothing.
                if (IsValidFormat(nInpVidFormat) && IsValidOverScanPercent(nOverScan))
                {
                    object[] parameters = { nInpVidFormat, nOverScan };
                    RaiseOnCtrlCmdEvent(CmdName.OverScan, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void radioBtnAspectModeFill_Click(object sender, EventArgs e)
        {
            SetAspectMode((int)RGB300AspectMode.Fill);
        }

        private void radioBtnAspectModeFollow_Click(object sender, EventArgs e)
        {
            SetAspectMode((int)RGB300AspectMode.Follow);
        }

        private void SetAspectMode(int nAspectMode)
        {
            try
            {
                // The mode is checked against the host's limits for AspectMode before it is sent.
                if (IsValidValue(CmdName.AspectMode, nAspectMode))
                {
                    object[] parameters = { nAspectMode };
                    RaiseOnCtrlCmdEvent(CmdName.AspectMode, CmdType.Set, parameters, false, true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the chosen time-out when it differs from the unit's.
        /// </summary>
        private void numUpDownMenuDuration_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The text is mapped back to its item index; text that is not an item gives -1 and
                // nothing is sent.
                int nIndex = numUpDownMenuDuration.Items.IndexOf(numUpDownMenuDuration.Text);
                CmdMinMaxEventArgs args = new CmdMinMaxEventArgs(CmdName.MenuDuration, 0, 0);
                if (nIndex >= 0 && mRgbDviHdmiData != null && OnGetCmdMinMaxEvent(ref args))
                {
                    // Index i stands for Max - i: with Max 3, "1 mins" at index 2 gives 1 and
                    // "Always On" at index 3 gives 0; the host limits are asked again here, so the
                    // mapping holds only while they match the ones used to fill the list.
                    int nDuration = args.Max - nIndex;
                    if (IsValidDuration(nDuration) && mRgbDviHdmiData.MenuDuration != nDuration)
                    {
                        object[] parameters = { nDuration };
                        RaiseOnCtrlCmdEvent(CmdName.MenuDuration, CmdType.Set, parameters, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
    }
}
