/*
 * Hosts the WinForms control panel for a DVS510-type device: it builds the device data object,
 * fills its lists and grids through a DVS510Mgr helper, and turns requests for device state into
 * queued commands that are sent one at a time. Each Query* method flags a group of settings on
 * mDVS510Data, sets mStartUp and calls QueryDeviceThread. QueryDeviceThread starts a worker thread
 * that immediately marshals GetDeviceSettings back onto the UI thread. GetDeviceSettings pauses
 * the connection-alive check, drains the queue through SubmitCommandFromQueue and SubmitCommand,
 * then restarts the check, clears mStartUp and closes the wait dialog. Commands reach the device
 * through RaiseOnCtrlCmdEvent, both directly and through the data object's event. Setting
 * FirmwareVersion rebuilds the resolution and EDID tables that the resolution combo box and the
 * input grid depend on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;


namespace DeviceCtrlLibrary
{
    public partial class DVS510Control : DeviceControl
    {
        public delegate void UpdateQueryCommandCallback(CtrlCmdEventArgs ctrlCmd);

        private ViewPort mViewPort = new ViewPort(false);
        /// <summary>
        /// True while a query batch is being prepared or sent; each Query* method sets it, and
        /// GetDeviceSettings clears it once the queue has been drained or an exception has been
        /// caught.
        /// </summary>
        private bool mStartUp = true;
        private List<FileFolder> mDvs510Folder = new List<FileFolder>();
        private List<FileFolder> mDvsFolderPC = new List<FileFolder>();
        /// <summary>
        /// Records whether the select buttons currently target audio, video or both;
        /// InitCtrlsAndDVSData resets it to Both.
        /// </summary>
        private SelAV mSelAV = SelAV.Both;
        /// <summary>
        /// Created in InitDeviceControl, so it is null before that call; the Query* methods do
        /// nothing while it is still null.
        /// </summary>
        private DVS510CtrlData mDVS510Data;
        private DVS510Mgr mDVS510Mgr = new DVS510Mgr();
        /// <summary>
        /// Set to the width and height of the mScreenOutput panel in InitCtrlsAndDVSData, at the
        /// same time as globalResScale is set to 1.
        /// </summary>
        private Point globalResSize;
        private int globalResScale;
        /// <summary>
        /// The layout defaults below are overwritten in the constructor with the sizes and
        /// positions the designer actually produced, so these literal values only remain if the
        /// constructor throws before reaching them.
        /// </summary>
        private int DVS_CONTROL_NORMAL_HEIGHT = 670;
        private int GRP_IO_CONTROL_ORIG_HEIGHT = 155;
        private int GRPS_IO_IMG_VOLUME_ORIG_Y = 261;
        private int GRP_AVMUTE_ORIG_Y = 340;
        private int GRP_PICTURE_ORIG_Y = 419;
        private int GRP_PICTURE_ORIG_HEIGHT = 218;

        private int LSV_IMG_CTRLS_ORIG_HEIGHT = 198;
        private int LSV_INPUT_SETTINGS_ORIG_HEIGHT = 198;
        private int LSV_ZOOM_PAN_ORIG_HEIGHT = 198;

        private int DATA_GRID_VIEW_INPUT_CONFIG_ORIG_WIDTH = 404;
        private int GRP_INPUT_CONFIGURATION_ORIG_HEIGHT = 179;

        private int GRP_IO_CONTROL_ORIG_WIDTH = 469;
        private int GRP_IO_CONTROL_ORIG_X = 42;
        private int GRP_INPUTS_ORIG_X = 105;
        private int GRP_PIP_CTRLS_ORIG_X = 378;

        private int GRP_USER_PRESETS_ORIG_Y = 30;
        private int GRP_INPUT4_PRESETS_ORIG_Y = 114;

        private int GRP_PIP_AUDIO_FOLLOW_Y_WITH_EDID = 519;

        private string mFolderPath;
        private bool mAllSettings;
        private bool mBoxSettings;
        private ButtonChoice replaceChoice;
        /// <summary>
        /// Output resolution table keyed by int, built by the FirmwareVersion setter; it stays null
        /// until that setter runs.
        /// </summary>
        private Dictionary<int, OutputResolutionAndRate> mDicOutputRes;
        /// <summary>
        /// EDID emulation table, built together with mDicOutputRes in the FirmwareVersion setter
        /// and null before then.
        /// </summary>
        private Dictionary<int, EdidEmulation> mDicEdidEmulation;
        private bool mBuildDirectory;

        private TabControl tabControlMain;
        private TabPage tabControl;
        private GroupBox grpUserPresets;
        private Button btnRecallUserPreset;
        private Button btnSaveUserPreset;
        private ComboBox comboUserPreset;
        private Label label15;
        private GroupBox grpSelectAV;
        private Button mButtonSelectBoth;
        private Button mButtonSelectAudio;
        private Button mButtonSelectVideo;
        private GroupBox groupBoxInfoOutput;
        private Label lblStandard;
        private Label label4;
        private Label lblOutputFormat;
        private Label label1;
        private Button btnOutput;
        private GroupBox mGroupBoxIOControl;
        private GroupBox mGroupBoxInputs;
        private RadioButton radioInput4;
        private RadioButton radioInput3;
        private RadioButton radioInput2;
        private RadioButton radioInput1;
        private GroupBox grpAVMute;
        private CheckBox checkMuteAudio;
        private CheckBox checkMuteVideo;
        private TabPage tabIOConfig;
        private TabPage tabAdvancedSetup;
        private GroupBox groupBoxVolume;
        private GroupBox grpOutputConfig;
        private Label label33;
        private Label label32;
        private Label label30;
        private ComboBox comboSyncPolarity;
        private ComboBox comboSyncFormat;
        private ComboBox comboResolution;
        private GroupBox grpPipAudioFollow;
        private RadioButton radioAudioFollowPIP;
        private RadioButton radioAudioFollowMain;
        private GroupBox grpTestPattern;
        private GroupBox grpImgControls;
        private Button btnAutoImage;
        private RadioButton radioPIPOff;
        private Button btnPIPSwap;
        private ComboBox comboPIPSize;
        private Label lblVolume100;
        private TrackBar trackVolume;
        private Label lblVol0;
        private Label lblVolume;
        private ComboBox mComboxTestPatterns;
        private Button btnPipWindow;
        private PictureBox pictureBoxTestPatterns;
        private ContextMenuStrip contextMenuStripInput;
        private ToolStripMenuItem sizeToFullScreenToolStripMenuItem;
        private ToolStripMenuItem positionAtCenterScreenToolStripMenuItem;
        private ContextMenuStrip contextMenuStripPIP;
        private ToolStripMenuItem sizeToFullScreenToolStripMenuItem1;
        private ToolStripMenuItem positionAtCenterScreenToolStripMenuItem1;
        private ToolTip toolTip;
        private GroupBox groupBoxInputPresets;
        private Button btnRecallInputPreset;
        private Button btnSaveInputPreset;
        private Label label28;
        private ComboBox comboInputPreset;
        private GroupBox groupBoxPicture;
        private ExtendedListView lsvImageZoomPan;
        private ColumnHeader columnHdrZoomPan;
        private ColumnHeader columnHdrZoomPanValue;
        private ColumnHeader columnHdrZoomPanMinMax;
        private ExtendedListView lsvInpSettings;
        private ColumnHeader columnHdrInpSettings;
        private ColumnHeader columnHdrInpSettingsValue;
        private ColumnHeader columnHdrInpSettingsMinMax;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnImageCtrls;
        private VScrollBar vScrollBarPan;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnInputSampling;
        private HScrollBar hScrollBarPan;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnZoom;
        private GroupBox grpPipControls;
        private Panel mScreenOutput;
        private Label lblOutputView;
        private DataGridView mDataGridViewIOConfig;
        private GroupBox grpInputConfiguration;
        private Label lblSelectedVideoInput;
        private Label label7;
        private Label lblAudioLevelNote;
        private Label lblCurrentAudioInput;
        private ContextMenuStrip contextMenuStripComboBoxes;
        private RadioButton radioInput5;
        private RadioButton radioInput10;
        private RadioButton radioInput9;
        private RadioButton radioInput8;
        private RadioButton radioInput7;
        private RadioButton radioInput6;
        private GroupBox groupBoxAdvancedFunctions;
        private ExtendedListView lsvAdvancedSettings;
        private ColumnHeader columnHdrOther;
        private ColumnHeader columnHdrOtherValue;
        private ColumnHeader columnHdrOtherRange;
        private ExtendedListView lsvAdvancedAudioSettings;
        private ColumnHeader columnHdrAudioSetting;
        private ColumnHeader columnHdrAudValue;
        private ColumnHeader columnHdrAudRange;
        private ExtendedListView lsvAdvancedVideoSettings;
        private ColumnHeader columnHdrVideoSetting;
        private ColumnHeader columnHdrVidValue;
        private ColumnHeader columnHdrRange;
        private ComboBox comboBoxSwitchEffect;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnRGBDelay;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnAudioLimiter;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnAudioTrebleAndBass;
        private GroupBox mGroupBoxPipInputs;
        private RadioButton radioPipInput10;
        private RadioButton radioPipInput9;
        private RadioButton radioPipInput5;
        private RadioButton radioPipInput8;
        private RadioButton radioPipInput7;
        private RadioButton radioPipInput4;
        private RadioButton radioPipInput6;
        private RadioButton radioPipInput3;
        private RadioButton radioPipInput2;
        private RadioButton radioPipInput1;
        private TextBox txtInputPresetName;
        private Label label3;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnAudioLimitOnPowerUp;
        private ComboBox comboPowerSave;
        private ComboBox comboHDMIData;
        private ComboBox comboAspectRatio;
        private ComboBox comboAudioFormat;
        private ExtendedListView lsvImageControls;
        private ColumnHeader columnHdrImage;
        private ColumnHeader columnHdrImgValue;
        private ColumnHeader columnHdrImgMinMax;
        private ComboBox comboOverScan;
        private ComboBox comboAdvancedSettingOnOff;
        private Button buttonFillImage;
        private Button buttonFollow;
        private GroupBox groupBoxImageControl;
        private CheckBox checkFreeze;
        private DataGridViewTextBoxColumn ColumnInput;
        private DataGridViewComboBoxColumn ColumnVideoType;
        private DataGridViewDisableCheckBoxColumn ColumnFilmMode;
        private DataGridViewNumericUpDownColumn ColumnAudioLevel;
        private DataGridViewDisableCheckBoxColumn ColumnInputAutoImage;
        private DataGridViewComboBoxColumn ColumnEdidEmulation;

        /// <summary>
        /// Returns null until FirmwareVersion has been assigned at least once.
        /// </summary>
        public Dictionary<int, OutputResolutionAndRate> DicOutputResolution
        {
            get { return mDicOutputRes; }
        }

        /// <summary>
        /// Builds the table from the part number and the firmware version converted to a double, so
        /// it must run after mFirmwareVersion has been assigned; the 64.0 argument is passed
        /// through unchanged.
        /// </summary>
        private Dictionary<int, OutputResolutionAndRate> BuildOutputResTable()
        {
            DVS510Resolutions DVS510Resolutions = new DVS510Resolutions(PartNumber,
                                                64.0,
                                                FirmwareVersionAsDouble);
            Dictionary<int, OutputResolutionAndRate> dicDVS510Resolutions = DVS510Resolutions.BuildOutputResTable();
            return dicDVS510Resolutions;
        }

        public Dictionary<int, EdidEmulation> DicEdidEmulation
        {
            get { return mDicEdidEmulation; }
        }

        /// <summary>
        /// Follows the same pattern as BuildOutputResTable for EDID emulation, but takes the part
        /// number as a parameter instead of reading PartNumber.
        /// </summary>
        public Dictionary<int, EdidEmulation> BuildEdidEmulationTable(string strPartNumber)
        {
            DVS510EdidEmulations DVS510EdidEmulations = new DVS510EdidEmulations(strPartNumber,
                                                64.0,
                                                FirmwareVersionAsDouble);
            Dictionary<int, EdidEmulation> dicDVS510EdidEmulations = DVS510EdidEmulations.BuildEdidEmulationTable();
            return dicDVS510EdidEmulations;
        }

        /// <summary>
        /// Returns the list object itself, so a caller that changes it changes this control's
        /// folder list.
        /// </summary>
        public List<FileFolder> Folder
        {
            get { return mDvs510Folder; }
        }


        /// <summary>
        /// Stores the part number, connection type, security level and input and output counts,
        /// then builds the designer controls. Any exception is logged and swallowed, so a partly
        /// built control can still reach the caller.
        /// </summary>
        public DVS510Control(string strPartNumber, ConnectionType connType, int nMaxInputs, int nMaxOutputs, int nSecurityLevel)
        {
            try
            {
                PartNumber = strPartNumber;
                ConnectionType = connType;
                SecurityLevel = nSecurityLevel;
                MaxInputs = nMaxInputs;
                MaxOutputs = nMaxOutputs;
                InitializeComponent();

                // These reads have to follow InitializeComponent, because the control fields are
                // unassigned before it. They replace the field defaults with the real designer
                // geometry; for example, DVS_CONTROL_NORMAL_HEIGHT becomes this.Height after
                // layout instead of 670.
                DVS_CONTROL_NORMAL_HEIGHT = this.Height;
                GRP_IO_CONTROL_ORIG_HEIGHT = mGroupBoxIOControl.Height;
                GRPS_IO_IMG_VOLUME_ORIG_Y = mGroupBoxIOControl.Location.Y;
                GRP_AVMUTE_ORIG_Y = grpAVMute.Location.Y;
                GRP_PICTURE_ORIG_Y = groupBoxPicture.Location.Y;
                GRP_PICTURE_ORIG_HEIGHT = groupBoxPicture.Height;

                LSV_IMG_CTRLS_ORIG_HEIGHT = lsvImageControls.Height;
                LSV_INPUT_SETTINGS_ORIG_HEIGHT = lsvInpSettings.Height;
                LSV_ZOOM_PAN_ORIG_HEIGHT = lsvImageZoomPan.Height;

                DATA_GRID_VIEW_INPUT_CONFIG_ORIG_WIDTH = mDataGridViewIOConfig.Width;
                GRP_INPUT_CONFIGURATION_ORIG_HEIGHT = grpInputConfiguration.Height;

                GRP_IO_CONTROL_ORIG_WIDTH = mGroupBoxIOControl.Width;
                GRP_IO_CONTROL_ORIG_X = mGroupBoxIOControl.Location.X;
                GRP_INPUTS_ORIG_X = mGroupBoxInputs.Location.X;
                GRP_PIP_CTRLS_ORIG_X = grpPipControls.Location.X;

                GRP_INPUT4_PRESETS_ORIG_Y = groupBoxInputPresets.Location.Y;

                GRP_PIP_AUDIO_FOLLOW_Y_WITH_EDID = grpPipAudioFollow.Location.Y;
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Prepares the control in a fixed order: a new data object, event wiring, the input grid,
        /// default selections, the list views, the enable state, and finally a full settings query.
        /// Calling it again replaces mDVS510Data with a fresh object, so commands still queued on
        /// the old object are no longer drained by this control.
        /// </summary>
        public override void InitDeviceControl()
        {
            try
            {
                mStartUp = true;
                mDVS510Data = new DVS510CtrlData(MaxInputs, MaxOutputs);                              // DVS510 Data
                mDVS510Data.PartNumber = PartNumber;
                // Must be wired before any query, because commands that the data object raises are
                // forwarded through this handler to RaiseOnCtrlCmdEvent.
                mDVS510Data.OnDVS510CtrlDataRaiseEvent += new RaiseCtrlCmdEvent(mDVS510Data_OnDVS510CtrlDataRaiseEvent);

                InitDataGridViewInputConfig(MaxInputs);

                InitCtrlsAndDVSData();
                if (mDVS510Mgr != null)
                {
                    mDVS510Mgr.InitTestPatternImageList(mComboxTestPatterns);
                    mDVS510Mgr.InitLsvImageControls(lsvImageControls);
                    mDVS510Mgr.InitLsvInpSettings(lsvInpSettings);
                    mDVS510Mgr.InitLsvImageZoomPan(lsvImageZoomPan);
                    mDVS510Mgr.InitLvAdvVidFunctionsControls(lsvAdvancedVideoSettings);
                    mDVS510Mgr.InitLsvAdvancedAudioSettings(lsvAdvancedAudioSettings);
                    mDVS510Mgr.InitLsvAdvancedSettings(lsvAdvancedSettings);
                }

                EnableDisableControls();
                // Runs last, after every control has been initialised, and starts the first query
                // batch with its wait dialog.
                QueryDeviceSettings();
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Forwards each command raised by the data object to the base event unchanged and returns
        /// the string that RaiseOnCtrlCmdEvent returns.
        /// </summary>
        public string mDVS510Data_OnDVS510CtrlDataRaiseEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool bBlockingCmd, bool bSendCmdAsByteBuffer)
        {
            return RaiseOnCtrlCmdEvent(cmdName, cmdType, objParams, bBlockingCmd, bSendCmdAsByteBuffer);
        }

        /// <summary>
        /// Builds the input configuration grid in four passes over nMaxInputs rows: the rows, the
        /// video column, disabling the audio level, then the EDID emulation choices. The last pass
        /// reads DicEdidEmulation, which is null unless FirmwareVersion has been set before this
        /// runs.
        /// </summary>
        public void InitDataGridViewInputConfig(int nMaxInputs)
        {
            if (mDVS510Mgr != null)
            {
                mDVS510Mgr.InitInputRows(mDataGridViewIOConfig, nMaxInputs);
                mDVS510Mgr.InitDataGridInputConfigVideo(mDataGridViewIOConfig, nMaxInputs);
                mDVS510Mgr.DisableDataGridInputConfigAudioLevel(mDataGridViewIOConfig, nMaxInputs);
                mDVS510Mgr.InitDataGridInputConfigEdidEmulation(mDataGridViewIOConfig, nMaxInputs, DicEdidEmulation);
            }
        }

        public override CtrlData DeviceData
        {
            get { return mDVS510Data; }
        }

        /// <summary>
        /// Finds the radio button by number among the input group's controls using the static
        /// DVS510Mgr helper; GetPIPInputButton does the same over the PIP input group.
        /// </summary>
        public RadioButton GetInputButton(int nInput)
        {
            RadioButton button = DVS510Mgr.GetInputButton(mGroupBoxInputs.Controls, nInput);
            return button;
        }

        public RadioButton GetPIPInputButton(int nPIPInput)
        {
            RadioButton button = DVS510Mgr.GetInputButton(mGroupBoxPipInputs.Controls, nPIPInput);
            return button;
        }

        #region Private Methods

        /// <summary>
        /// Resets the selection to input 0 for both video and audio, PIP mode 0 and both audio and
        /// video, and highlights the Both button. It then takes the preview size from the
        /// mScreenOutput panel at scale 1, creates the view ports and applies the size, position
        /// and resolution helpers with the argument 2.
        /// </summary>
        private void InitCtrlsAndDVSData()
        {
            try
            {
                mDVS510Data.VidInputSelect = 0;
                mDVS510Data.AudInputSelect = 0;
                mDVS510Data.PipMode = 0;
                mSelAV = SelAV.Both;
                mButtonSelectBoth.BackColor = Colors.audioAndVideo;

                globalResSize.X = mScreenOutput.Width;
                globalResSize.Y = mScreenOutput.Height;
                globalResScale = 1;

                CreateViewPorts();
                SetSizeLimits(2);
                SetPosLimits(2);
                GetResolutionSizeAndScale(2);
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Flags a full device settings query on the data object and starts the worker that drains
        /// the queue, which is read through QueryCount and DequeueCommand. The Query* methods below
        /// follow the same pattern, each with a narrower flag.
        /// </summary>
        private void QueryDeviceSettings()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool queryDeviceSettings = true;

                    mDVS510Data.SetQueryDeviceSettings(queryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same pattern as QueryDeviceSettings, flagging only the auto-image query.
        /// </summary>
        private void QueryAutoImage()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool queryDeviceSettings = true;

                    mDVS510Data.SetQueryAutoImage(queryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Flags the position and size query, then starts the worker.
        /// </summary>
        private void QueryPositionAndSize()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool queryDeviceSettings = true;

                    mDVS510Data.SetQueryPosAndSize(queryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Flags the video-type dependency query, then starts the worker.
        /// </summary>
        private void QueryVideoTypeDependency()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool queryDeviceSettings = true;

                    mDVS510Data.SetQueryVideoTypeDependency(queryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// bGetPipMode is handed to SetQueryInputDependency unchanged, together with the query
        /// flag.
        /// </summary>
        private void QueryInputSettings(bool bGetPipMode)
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool bQueryDeviceSettings = true;

                    mDVS510Data.SetQueryInputDependency(bGetPipMode, bQueryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same as QueryInputSettings, but goes through SetQueryReconfigSettings; bGetPipMode is
        /// passed on unchanged.
        /// </summary>
        private void QueryReconfigSettings(bool bGetPipMode)
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool queryDeviceSettings = true;

                    mDVS510Data.SetQueryReconfigSettings(bGetPipMode, queryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same as QueryInputSettings, but goes through SetQueryCommonSettings.
        /// </summary>
        private void QueryCommonSettings(bool bGetPipMode)
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool bQueryDeviceSettings = true;

                    mDVS510Data.SetQueryCommonSettings(bGetPipMode, bQueryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Unlike the other Query* methods, it waits 500 ms on the calling thread before flagging
        /// the audio query; when called from the UI thread, the interface does not respond for that
        /// time.
        /// </summary>
        private void QueryCommonAudioSettings()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool bQueryDeviceSettings = true;

                    Thread.Sleep(500);

                    mDVS510Data.SetQueryCommonAudioSettings(bQueryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Flags the query that depends on recalling a user preset, then starts the worker.
        /// </summary>
        private void QueryUserPresetRecallDependency()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool bQueryDeviceSettings = true;

                    mDVS510Data.SetQueryUserPresetDependency(bQueryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }



        /// <summary>
        /// Follows the Query* pattern: flags the input preset dependency query on the data object
        /// and starts the worker.
        /// </summary>
        private void SetQueryInputPresetDependency()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    mStartUp = true;
                    string displayStr = "Device Settings Thread";
                    string strWaitingMessage = DeviceStrings.strQueryWaitingMsg;
                    bool bQueryDeviceSettings = true;

                    mDVS510Data.SetQueryInputPresetDependency(bQueryDeviceSettings);
                    QueryDeviceThread(displayStr, strWaitingMessage);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Assigning a version rebuilds both lookup tables, reloads the output XML for the part
        /// number and refills the resolution combo box. mFirmwareVersion is stored first because
        /// both Build methods read it through FirmwareVersionAsDouble; storing it later would build
        /// the tables for the previous version.
        /// </summary>
        public override string FirmwareVersion
        {
            get { return mFirmwareVersion; }
            set
            {
                mFirmwareVersion = value;
                mDicOutputRes = BuildOutputResTable();
                mDicEdidEmulation = BuildEdidEmulationTable(PartNumber);
                // The XML loader and the combo box both receive the resolution table that was
                // built two lines earlier.
                DVS510Mgr.LoadOutputXMLFile(PartNumber, DicOutputResolution);
                LoadResolutionComboBox(DicOutputResolution);
            }
        }

        /// <summary>
        /// Converted from the stored string on every read by the DVS510Mgr helper, so it always
        /// reflects the latest assignment to FirmwareVersion.
        /// </summary>
        public double FirmwareVersionAsDouble
        {
            get
            {
                return DVS510Mgr.GetFirmwareVersionAsDouble(mFirmwareVersion);
            }
        }
        private System.Drawing.Rectangle rectControl = new System.Drawing.Rectangle(new Point(-1, -1), new Size(-1, -1));
        private string mFirmwareVersion = "0.0";

        /// <summary>
        /// Starts GetDeviceSettings on a named worker thread, then opens the wait dialog on the
        /// calling thread. Because the worker immediately calls Invoke, the queue is drained on the
        /// UI thread once that thread processes the marshalled call; the worker itself blocks until
        /// the call finishes.
        /// </summary>
        private void QueryDeviceThread(string strThreadName, string strWaitingMsg)
        {
            try
            {
                Thread workerThread = new Thread(GetDeviceSettings);
                if (workerThread != null)
                {
                    workerThread.Name = strThreadName;
                    workerThread.Start();
                    StartWaitDialogThread(strWaitingMsg);
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs the queued commands on the UI thread. When it is called from the worker, it calls
        /// itself through Invoke and returns after that call completes.
        /// </summary>
        private void GetDeviceSettings()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GetDeviceSettingsCallback del = new GetDeviceSettingsCallback(GetDeviceSettings);
                    this.Invoke(del);
                }
                else
                {
                    // The connection-alive check is paused before any queued command is sent and
                    // is restarted only after the queue has been drained.
                    OnStopCheckConnectAliveEvent(this, new EventArgs());
                    System.Threading.Thread.Sleep(50);

                    // When QueryCount is 0, the whole block is skipped, so mStartUp, the alive
                    // check and the wait dialog stay as they are.
                    if ((mDVS510Data != null) && (mDVS510Data.QueryCount > 0))
                    {
                        SubmitCommandFromQueue();

                        UpdateSelectedViewport();

                        mStartUp = false;

                        OnStartWaitDialogTimerEvent(this, new EventArgs());
                        OnStartCheckConnectAliveEvent(this, new EventArgs());

                        // Marks the query as finished on the data object before the wait dialog is
                        // closed.
                        mDVS510Data.QueryDeviceStatus = DVS510CtrlData.QueryStatus.QueryDone;
                        KillWaitDialog();
                    }
                }
            }
            catch (Exception eX)
            {
                // On an exception, the same cleanup runs as on success, except that
                // QueryDeviceStatus is not set to QueryDone.
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
                mStartUp = false;

                OnStartWaitDialogTimerEvent(this, new EventArgs());
                OnStartCheckConnectAliveEvent(this, new EventArgs());
                KillWaitDialog();
            }

        }

        /// <summary>
        /// Sends queued commands one at a time until the queue is empty, the device reports it is
        /// disconnected, or the global timeout flag is set; in the last two cases the remaining
        /// commands stay queued.
        /// </summary>
        private void SubmitCommandFromQueue()
        {
            try
            {
                OnStopCheckConnectAliveEvent(this, new EventArgs());
                System.Threading.Thread.Sleep(50);

                while ((mDVS510Data != null) && (mDVS510Data.QueryCount > 0))
                {
                    if (!OnIsDeviceConnectedEvent(this, new EventArgs()) || Globals.maxNumOfTimeoutsOccured)
                    {
                        break;
                    }
                    // Null entries and Unknown commands are dequeued and dropped without being
                    // sent.
                    CtrlCmdEventArgs ctrlCmd = (CtrlCmdEventArgs)mDVS510Data.DequeueCommand();
                    if ((ctrlCmd != null) && (ctrlCmd.TxClass != CmdName.Unknown))
                    {
                        SubmitCommand(ctrlCmd);

                        // Waits 50 ms after every sent command. For example, a batch of 20
                        // commands spends at least 1000 ms in these waits, plus 20 × 20 ms = 400
                        // ms more on a serial link if none of them is blocking.
                        System.Threading.Thread.Sleep(50);

                        if (ctrlCmd.TxClass != CmdName.InpPresetName)
                        {
                            this.Refresh();
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Filters one command before it goes out. Some command types are checked against what the
        /// data object reports as supported; an unsupported one may have its list-view entry or
        /// grid cell updated and is not sent. Two types have their parameters rewritten. Every
        /// command that passes is raised through RaiseOnCtrlCmdEvent with its type, parameters,
        /// blocking flag and byte-buffer flag.
        /// </summary>
        private void SubmitCommand(CtrlCmdEventArgs ctrlCmd)
        {
            try
            {
                bool bSupported = true;

                if (ctrlCmd != null)
                {
                    switch (ctrlCmd.TxClass)
                    {
                        case CmdName.Unknown:
                            bSupported = false;
                            break;


                        // TxParams[0] is unboxed as the int input index; a boxed value of another
                        // type throws InvalidCastException, which is caught and logged, so the
                        // command is not sent.
                        case CmdName.FilmMode:
                            if (!mDVS510Data.IsFilmModeSupported((int)ctrlCmd.TxParams[0]))
                            {
                                // Updates the film mode cells for that input instead of sending
                                // the command.
                                EnableDisableDataGridViewFilmModeControls((int)ctrlCmd.TxParams[0]);
                                bSupported = false;
                            }

                            break;



                        case CmdName.Color:
                            if (!mDVS510Data.IsColorSupported())
                            {
                                // Passes -5000 to the image list view for the unsupported setting;
                                // the other unsupported branches below pass the same value to
                                // their own views.
                                UpdateLsvImageItem(CmdName.Color, -5000);
                                bSupported = false;
                            }
                            break;

                        case CmdName.Tint:
                            if (!mDVS510Data.IsTintSupported())
                            {
                                UpdateLsvImageItem(CmdName.Tint, -5000);
                                bSupported = false;
                            }
                            break;

                        case CmdName.PixelInfo:
                            if (mDVS510Data != null)
                            {
                                // The queued parameters are replaced with the input selected at
                                // send time, so the command targets whichever input is selected
                                // when the queue is drained, not when the command was queued.
                                ctrlCmd.TxParams = new object[] { mDVS510Data.SelectedInputNumber };
                            }
                            break;

                        case CmdName.PixelPhase:
                            if (!mDVS510Data.IsPixelPhaseSupported())
                            {
                                UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
                                bSupported = false;
                            }
                            break;

                        case CmdName.HorzStart:
                            if (!mDVS510Data.IsHorzStartSupported())
                            {
                                UpdateLsvInpSamplingItem(CmdName.HorzStart, -5000);
                                bSupported = false;
                            }
                            break;

                        case CmdName.VertStart:
                            if (!mDVS510Data.IsVertStartSupported())
                            {
                                UpdateLsvInpSamplingItem(CmdName.VertStart, -5000);
                                bSupported = false;
                            }
                            break;

                        case CmdName.TotalPixel:
                            if (!mDVS510Data.IsTotalPixelsSupported())
                            {
                                UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                                bSupported = false;
                            }
                            break;

                        case CmdName.ViewUserPresets:
                            if (mDVS510Data != null)
                            {
                                // Same parameter rewrite as for PixelInfo.
                                ctrlCmd.TxParams = new object[] { mDVS510Data.SelectedInputNumber };
                            }
                            break;

                        // These command types pass through with no support check and are always
                        // sent.
                        case CmdName.InpAudGain:
                        case CmdName.SelectSDI:
                        case CmdName.InpSettingRanges:
                        case CmdName.InpPresetName:
                        case CmdName.ActivePixel:
                        case CmdName.ActiveLine:

                            break;


                        // Only bSupported is cleared here; no list-view item is updated for an
                        // unsupported EDID emulation.
                        case CmdName.EDIDEmulation:
                            if (!mDVS510Data.IsEDIDSupported((int)ctrlCmd.TxParams[0]))
                            {
                                bSupported = false;
                            }
                            break;

                        case CmdName.PowerAmpLimiter:
                            if (!mDVS510Data.IsPowerAmpLimiterSupported())
                            {
                                UpdateLsvAdvVidFunctionsItem(lsvAdvancedAudioSettings, CmdName.PowerAmpLimiter, -5000);
                                bSupported = false;
                            }
                            break;

                        default:                                                                        
                            break;
                    }

                    if (bSupported && (ctrlCmd.TxClass != CmdName.Unknown))
                    {
                        // Only non-blocking commands on a serial link get the extra 20 ms wait;
                        // blocking commands are raised without it.
                        if (IsSerialConnection() && (!ctrlCmd.Sync))
                        {
                            System.Threading.Thread.Sleep(20);                                          // Allows serial command to be processed
                        }
                        RaiseOnCtrlCmdEvent(ctrlCmd.TxClass, ctrlCmd.TxType, ctrlCmd.TxParams, ctrlCmd.Sync, ctrlCmd.SendCmdAsByteBuffer);
                    }
                }
            }
            catch (Exception eX)
            {
                LogException(eX.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
#endregion
    }
}
