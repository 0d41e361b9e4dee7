/*
 * Builds and caches two fixed tables of resolutions for this device's control panel: one for
 * output resolutions and one for EDID emulation resolutions. It also manages a lock-guarded queue
 * of reconfiguration notifications. Each table is built lazily the first time its property is
 * read, and again whenever the cached dictionary is null or empty. Every entry is an
 * OutputResolution keyed by its resolution id, carrying a default refresh rate and a list of
 * allowed rates picked by a switch on that id. The queue exists only after InitReconfigQueue has
 * run; later calls to InitReconfigQueue only empty it.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using DeviceCtrlLibrary.RGB300;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Class RGBToDVI_HDMI300Control
    /// </summary>
    public partial class RGBToDVI_HDMI300Control : DeviceControl
    {
        #region Declarations
        /// <summary>
        /// Lowest value accepted for position and size settings. The upper bound depends on
        /// firmware version, as the next two constants show.
        /// </summary>
        private const int MIN_VALID_RESOLUTION_FOR_POS_AND_SIZE = 1;
        /// <summary>
        /// Upper bound when the firmware is below 1.15, giving a valid range of 1 to 25. Firmware
        /// 1.15 or above raises the bound by one, giving a range of 1 to 26.
        /// </summary>
        private const int MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_BELOW_1_15 = 25;
        private const int MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE = 26;
        private const int notAvailable = -5000;//refer to sim
        private const int blankValue = -5500;//refer to sim
        /// <summary>
        /// Floor for ordinary image control values. Horizontal and vertical position use the wider
        /// floor declared next.
        /// </summary>
        private const int MIN_IMAGE_CTRL_VALUE = -2048;
        /// <summary>
        /// Floor for horizontal and vertical position, five times the general floor: 5 × -2048 =
        /// -10240.
        /// </summary>
        private const int MIN_IMAGE_CTRL_VALUE_FOR_H_AND_V_POS = -10240;
        /// <summary>
        /// Equal in size to the position floor, so adding it to that floor gives 0, and adding it
        /// to a position of -240 gives 10000.
        /// </summary>
        private const int H_AND_V_POS_OFFSET = 10240;
        /// <summary>
        /// Ceiling of 20 whose name ties it to reconfiguration counting, alongside the
        /// mRegconfigCounter field below.
        /// </summary>
        private const int MAX_RECONFIG_COUNTER = 20;
        private const int DefaultIdleTime = 50; // Seconds

        private RGB300CtrlData mRgbDviHdmiData;
        private RGBToDVI_HDMI300Controls ctrls;

        private Point globalResSize;
        private int globalResScale;
        /// <summary>
        /// Cache behind DicOutputResolution. It is null until the first read and is rebuilt
        /// whenever it is found empty.
        /// </summary>
        private Dictionary<int, OutputResolution> dicOutputRes;
        /// <summary>
        /// Cache behind DicEdidEmulation, filled in the same lazy way as the output table.
        /// </summary>
        private Dictionary<int, OutputResolution> dicEdidResolutions;
        private int mMaxInput;
        private int mMaxOutput;
        /// <summary>
        /// Firmware version stored as a double, so it can be compared numerically with figures such
        /// as the 1.15 that appears in the constant names above and in the 1600x900 entries.
        /// </summary>
        private double mFirmwareVersionAsDouble;
        /// <summary>
        /// Declared static, so one instance is shared by every RGBToDVI_HDMI300Control object
        /// rather than held per control.
        /// </summary>
        private static ExtendedSubItemEventArgs lsvSubItemEventArgs;    // Data associated with an item being edited by the user

        private int mRegconfigCounter;
        private List<TestPattern> mTestPatternList;
        /// <summary>
        /// Non-generic queue of reconfiguration notifications. It stays null until
        /// InitReconfigQueue runs, and clearing it locks its SyncRoot.
        /// </summary>
        private System.Collections.Queue mReconfigQueue;
        private System.Threading.Thread mDeviceQueryThread;

        #endregion Declarations

        #region Reconfiguration notification handling
        /// <summary>
        /// Initializes the reconfigure queue.
        /// </summary>
        public void InitReconfigQueue()
        {
            // If queue has already been initialized then clear it
            if (mReconfigQueue != null)
            {
                // A second call keeps the existing queue object and only empties it, so code
                // already holding a reference sees the same instance afterwards.
                ClearReconfigNotification();
                return;
            }

            // else create new queue
            if (mReconfigQueue == null)
                mReconfigQueue = new System.Collections.Queue();
        }

        /// <summary>
        /// Clears the reconfigure queue.
        /// </summary>
        public void ClearReconfigNotification()
        {
            // A null queue makes this a no-op, so it can be called before InitReconfigQueue. An
            // empty queue skips taking the lock at all.
            if (mReconfigQueue != null && mReconfigQueue.Count > 0)
            {
                // Locking SyncRoot serializes the Clear with any other code that locks the same
                // root object.
                lock (mReconfigQueue.SyncRoot)
                {
                    mReconfigQueue.Clear();
                }
            }
        }
        #endregion Reconfiguration notification handling 

        #region TabControl1
        #region Designer generated code
        /// <summary>
        /// Controls of the main tab control: the control tab, the I/O configuration tab and the
        /// advanced setup tab, with their group boxes, combo boxes, list views, scroll bars and
        /// track bars.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabControl;
        private System.Windows.Forms.GroupBox grpUserPresets;
        private System.Windows.Forms.Button btnRecallUserPreset;
        private System.Windows.Forms.Button btnSaveUserPreset;
        private System.Windows.Forms.ComboBox comboUserPreset;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBoxInfoOutput;
        private System.Windows.Forms.Label lblStandard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblOutputFormat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.CheckBox checkFreeze;
        private System.Windows.Forms.GroupBox grpAVMute;
        private System.Windows.Forms.CheckBox checkMuteVideo;
        private System.Windows.Forms.TabPage tabIOConfig;
        private System.Windows.Forms.TabPage tabAdvancedSetup;
        private System.Windows.Forms.GroupBox grpOutputConfig;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox comboSyncFormat;
        private System.Windows.Forms.ComboBox comboRefreshRate;
        private System.Windows.Forms.ComboBox comboResolution;
        private System.Windows.Forms.GroupBox grpMenuTimeout;
        private System.Windows.Forms.GroupBox grpRGBDelay;
        private System.Windows.Forms.GroupBox grpTestPattern;
        private System.Windows.Forms.Label lblRGBDelay;
        private System.Windows.Forms.TrackBar trackRGBDelay;
        private System.Windows.Forms.GroupBox grpAdvancedOptions;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.GroupBox grpAutImage;
        private System.Windows.Forms.CheckBox checkAutoImgAllInputs;
        private System.Windows.Forms.CheckBox checkAutoMemories;
        private System.Windows.Forms.CheckBox checkExecutiveMode;
        private System.Windows.Forms.GroupBox grpImgControls;
        private System.Windows.Forms.Button btnAutoImage;
        private System.Windows.Forms.ComboBox comboTestPatterns;
        private System.Windows.Forms.PictureBox pictureBoxTestPatterns;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripInput;
        private System.Windows.Forms.ToolStripMenuItem sizeToFullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionAtCenterScreenToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPIP;
        private System.Windows.Forms.ToolStripMenuItem sizeToFullScreenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem positionAtCenterScreenToolStripMenuItem1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBoxInp4Presets;
        private System.Windows.Forms.Button btnRecallInputPreset;
        private System.Windows.Forms.Button btnSaveInputPreset;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox comboInputPreset;
        private System.Windows.Forms.GroupBox groupBoxPicture;
        /// <summary>
        /// Three ExtendedListView lists: zoom and pan, input settings, and image controls. Each has
        /// name, value and min-max columns, per the column headers that follow it.
        /// </summary>
        private ExtendedListView lsvImageZoomPan;
        private System.Windows.Forms.ColumnHeader columnHdrZoomPan;
        private System.Windows.Forms.ColumnHeader columnHdrZoomPanValue;
        private System.Windows.Forms.ColumnHeader columnHdrZoomPanMinMax;
        private ExtendedListView lsvInpSettings;
        private System.Windows.Forms.ColumnHeader columnHdrInpSettings;
        private System.Windows.Forms.ColumnHeader columnHdrInpSettingsValue;
        private System.Windows.Forms.ColumnHeader columnHdrInpSettingsMinMax;
        private ExtendedListView lsvImageControls;
        private System.Windows.Forms.ColumnHeader columnHdrImage;
        private System.Windows.Forms.ColumnHeader columnHdrImgValue;
        private System.Windows.Forms.ColumnHeader columnHdrImgMinMax;
        /// <summary>
        /// These numeric editors use NumericUpDnWithUpDnBtnEventHandlers rather than the stock
        /// NumericUpDown.
        /// </summary>
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnImageCtrls;
        private System.Windows.Forms.VScrollBar vScrollBarPan;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnInputSampling;
        private System.Windows.Forms.HScrollBar hScrollBarPan;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnZoom;
        private Panel screenOutput;
        private Label lblOutputView;
        private GroupBox grpInputConfiguration;
        private ContextMenuStrip contextMenuStripComboBoxes;
        private ComboBox comboInputVidFormat;
        private Label lblMenuTimeoutSeconds;
        private GroupBox grpOverScan;
        private Label label5;
        private Label label3;
        private ComboBox comboYUVOverScan;
        private ComboBox comboRGBOverScan;
        private GroupBox grpEDIDEmulation;
        private Label label6;
        private Label label7;
        private ComboBox comboEDIDRefreshRate;
        private ComboBox comboEDIDResolution;
        private DomainUpDown numUpDownMenuDuration;
        private CheckBox checkMuteAudio;
        private Label labelHDMIData;
        private ComboBox mComboHDMIData;
        private GroupBox grpAudioDelay;
        private Label label2;
        private Label label8;
        private Label lblAdioDelay;
        private TrackBar trackBarAudioDelay;
        private GroupBox grpAudioGain;
        private DomainUpDown domainUpDownAudioGain;
        private Label label9;
        private GroupBox grpAudioDepthBit;
        private ComboBox mComboBoxAudioBitDepth;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so a handler attached to it runs on
        /// the same thread that owns these controls.
        /// </summary>
        private System.Windows.Forms.Timer mReconfigTimer;
        private GroupBox groupBoxAspectMode;
        private RadioButton radioBtnAspectModeFollow;
        private RadioButton radioBtnAspectModeFill;
        private CheckBox checkPowerSaveMode;
        #endregion

        #region Private Methods
        /// <summary>
        /// Build the output res table.
        /// </summary>
        private Dictionary<int, OutputResolution> BuildOutputResTable()
        {
            // A new dictionary is built on every call, so each caller gets its own table and the
            // cache is replaced only by the property getter.
            Dictionary<int, OutputResolution> dicOutputResLoc = new Dictionary<int, OutputResolution>();
            dicOutputResLoc.Clear();

            // Any exception jumps to the catch, which prints the message and returns only the
            // entries added so far. For example, Dictionary.Add throws ArgumentException on a
            // duplicate key, so a failure on the tenth entry leaves nine resolutions in the table.
            try
            {
                // Create  Refresh Rate List
                OutputRefreshRate objOutRefRateDefault = new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1);

                // Create Output Resolution List
                OutputResolution objOutRes;

                // Default for 640 x 480
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._640x480, "640 x 480", 640, 480, 64, 1, objOutRefRateDefault);
                // Each OutputResolution is built with an id, a display name, width, height, 64, 1
                // and a default refresh rate. Its allowed rates then come from the switch in
                // SetSupportedRefreshRatesForResolution, keyed on the entry's own id.
                ArrayList arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                // Each call returns a new ArrayList, so no two resolutions share a refresh rate
                // list, even when their rates are equal.
                objOutRes.RefreshRateList = arrRefreshRateList;
                // The key is the same id passed to the constructor, so looking up an id returns
                // the entry whose ResolutionId matches it.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._640x480, objOutRes);

                // Default for 800x600
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._800x600, "800 x 600", 800, 600, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 800x600 follows the same pattern. Its list holds 50, 60 and 75 Hz, and its
                // default is the shared 60 Hz object, which is one of those rates.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._800x600, objOutRes);

                // Default for 852x480
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._852x480, "852 x 480", 852, 480, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 852x480 is in the 50/60/75 Hz group. 480p, also 480 lines high, is a separate
                // key with width 720 and only 59.94 and 60 Hz.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._852x480, objOutRes);

                // Default for 1024x768
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1024x768, "1024 x 768", 1024, 768, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1024x768, objOutRes);

                // Default for 1024x852
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1024x852, "1024 x 852", 1024, 852, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1024x852, objOutRes);

                // Default for 1024x1024
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1024x1024, "1024 x 1024", 1024, 1024, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1024x1024, objOutRes);

                // Default for 1280x768
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1280x768, "1280 x 768", 1280, 768, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1280x768, objOutRes);

                // Default for 1280x800
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1280x800, "1280 x 800", 1280, 800, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1280x800, objOutRes);

                // Default for 1280x1024
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1280x1024, "1280 x 1024", 1280, 1024, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1280x1024, objOutRes);

                // Default for 1360x765
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1360x765, "1360 x 765", 1360, 765, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 1360x765 and 1360x768 are distinct ids and keys, each with its own entry and its
                // own rate list.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1360x765, objOutRes);

                // Default for 1360x768
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1360x768, "1360 x 768", 1360, 768, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1360x768, objOutRes);

                // Default for 1365x768
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1365x768, "1365 x 768", 1365, 768, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1365x768, objOutRes);

                // Default for 1366x768
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1366x768, "1366 x 768", 1366, 768, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 1366x768 is the last size before 1440x900 that still gets 75 Hz as well as 50
                // and 60 Hz.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1366x768, objOutRes);

                // Default for 1365x1024
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1365x1024, "1365 x 1024", 1365, 1024, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 1365x1024 falls in the group with only 50 and 60 Hz. 1366x768 before it and
                // 1440x900 after it also get 75 Hz.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1365x1024, objOutRes);

                // Default for 1440x900
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1440x900, "1440 x 900", 1440, 900, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 1440x900 returns to the three-rate group of 50, 60 and 75 Hz despite following a
                // two-rate entry.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1440x900, objOutRes);

                // Default for 1400x1050
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1400x1050, "1400 x 1050", 1400, 1050, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 1400x1050, 1680x1050, 1600x1200 and 1920x1200 all get 50 and 60 Hz only. Each
                // default of 60 Hz is within that list.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1400x1050, objOutRes);

                // Default for 1680x1050
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1680x1050, "1680 x 1050", 1680, 1050, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1680x1050, objOutRes);

                // Default for 1600x1200
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1600x1200, "1600 x 1200", 1600, 1200, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1600x1200, objOutRes);

                // Default for 1920x1200
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1920x1200, "1920 x 1200", 1920, 1200, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1920x1200, objOutRes);

                // Default for 480p
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._480p, "480p", 720, 480, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 480p defaults to 60 Hz, and its list is 59.94 and 60 Hz.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._480p, objOutRes);

                // Default for 576p
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._576p, "576p", 720, 576, 64, 1, new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                // 576p is built with its own 50 Hz default instead of the shared 60 Hz object.
                // This matches its list, which holds 50 Hz alone.
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._576p, objOutRes);

                // Default for 720p
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._720p, "720p", 1280, 720, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 720p keeps the 60 Hz default, and its list offers six rates: 25, 29.97, 30, 50,
                // 59.94 and 60 Hz.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._720p, objOutRes);

                // Default for 1080i
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1080i, "1080i", 1920, 1080, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 1080i shares 1080p's 1920 by 1080 dimensions but has a separate key and a
                // shorter list: 50, 59.94 and 60 Hz.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1080i, objOutRes);

                // Default for 1080p
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1080p, "1080p", 1920, 1080, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 1080p gets the widest list, eight rates from 23.98 to 60 Hz.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1080p, objOutRes);

                // Default for 2048x1080
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._2048x1080, "2048 x 1080", 2048, 1080, 64, 1, objOutRefRateDefault);
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // 2048x1080 falls into the same switch case as 1080p and so gets the same eight
                // rates.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._2048x1080, objOutRes);

                // Default for 1600x900
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1600x900, "1600 x 900", 1600, 900, 64, 1.15, objOutRefRateDefault);
                // 1600x900 is the only entry built with 1.15 instead of 1 in the sixth argument,
                // and its two rates carry 1.15 as well.
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions._1600x900, objOutRes);

                // Default for AUTO
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions.AUTO, "AUTO", 0, 0, 64, 1, new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._Auto_Lock_OutputRate, "Auto, Lock", 64, 1));
                // AUTO has width and height 0. Its default and only allowed rate use the
                // _Auto_Lock_OutputRate id.
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions.AUTO, objOutRes);

                // Default for LOCK
                objOutRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions.LOCK, "LOCK", 0, 0, 64, 1, new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._Auto_Lock_OutputRate, "Auto, Lock", 64, 1));
                arrRefreshRateList = SetSupportedRefreshRatesForResolution(objOutRes.ResolutionId);
                objOutRes.RefreshRateList = arrRefreshRateList;
                // LOCK mirrors AUTO: zero size, and a single Auto, Lock rate from the shared
                // switch case.
                dicOutputResLoc.Add((int)RGBToDVI_HDMI300Resolutions.LOCK, objOutRes);

            }
            catch (Exception e)
            {
                // Errors here go to the console, unlike the refresh-rate helper, which calls
                // LogException.
                System.Console.WriteLine(e.Message);
            }

            // The result may be partial after an exception. The getter caches it unless it is
            // empty.
            return dicOutputResLoc;
        }
        #endregion

        /// <summary>
        /// Load Hashtable with valid output resolutions.
        /// </summary>
        public Dictionary<int, OutputResolution> DicOutputResolution
        {
            // Lazy getter: the table is built on first read and then returned from the cached
            // field.
            get
            {
                // Rebuilding on an empty cache means a build that threw before its first Add is
                // retried on the next read. A partly filled table is kept as it is.
                if (dicOutputRes == null || dicOutputRes.Count == 0)
                    dicOutputRes = BuildOutputResTable();

                // Every read after the build returns the same dictionary instance, so a change
                // made by one caller is seen by all others.
                return dicOutputRes;
            }
        }


        #region Private Methods
        /// <summary>
        /// Build the EDID emulation res table.
        /// </summary>
        private Dictionary<int, OutputResolution> BuildEdidResTable()
        {
            // Same layout as BuildOutputResTable, except rates come from
            // SetSupportedRefreshRatesForEdidResolution and the table ends with an Output Rate
            // entry instead of AUTO and LOCK.
            Dictionary<int, OutputResolution> dicEdidResolutionsLoc = new Dictionary<int, OutputResolution>();
            dicEdidResolutionsLoc.Clear();

            // Keys mix ids from RGBToDVI_HDMI300Resolutions and RGBToDVI_HDMI300EdidResolutions
            // cast to int. They must stay distinct, since a clash makes Add throw and the table is
            // returned without the later entries.
            try
            {
                // Create  Refresh Rate List
                OutputRefreshRate objEdidRefRateDefault = new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1);

                // Create Output Resolution List
                OutputResolution objEdidRes;

                // Default for 640 x 480
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._640x480, "640 x 480", 640, 480, 64, 1, objEdidRefRateDefault);
                // Entries reuse the output table's ids, names and sizes, so an id names the same
                // resolution in both tables. Only the rate lists come from a different helper.
                ArrayList arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._640x480, objEdidRes);

                // Default for 800x600
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._800x600, "800 x 600", 800, 600, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // Like the output table, each entry gets a new list from the EDID helper, so
                // changing one entry's list leaves the others untouched.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._800x600, objEdidRes);

                // Default for 852x480
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._852x480, "852 x 480", 852, 480, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._852x480, objEdidRes);

                // Default for 1024x768
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1024x768, "1024 x 768", 1024, 768, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1024x768, objEdidRes);

                // Default for 1024x852
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1024x852, "1024 x 852", 1024, 852, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1024x852, objEdidRes);

                // Default for 1024x1024
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1024x1024, "1024 x 1024", 1024, 1024, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1024x1024, objEdidRes);

                // Default for 1280x768
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1280x768, "1280 x 768", 1280, 768, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1280x768, objEdidRes);

                // Default for 1280x800
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1280x800, "1280 x 800", 1280, 800, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // The default refresh rate object created above is passed to every entry except
                // 576p and Output Rate.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1280x800, objEdidRes);

                // Default for 1280x1024
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1280x1024, "1280 x 1024", 1280, 1024, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1280x1024, objEdidRes);

                // Default for 1360x765
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1360x765, "1360 x 765", 1360, 765, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1360x765, objEdidRes);

                // Default for 1360x768
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1360x768, "1360 x 768", 1360, 768, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1360x768, objEdidRes);

                // Default for 1365x768
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1365x768, "1365 x 768", 1365, 768, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1365x768, objEdidRes);

                // Default for 1366x768
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1366x768, "1366 x 768", 1366, 768, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1366x768, objEdidRes);

                // Default for 1365x1024
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1365x1024, "1365 x 1024", 1365, 1024, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // 1365x1024 is keyed by the same int as in the output table, so a shared id
                // resolves to matching dimensions in both tables.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1365x1024, objEdidRes);

                // Default for 1440x900
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1440x900, "1440 x 900", 1440, 900, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1440x900, objEdidRes);

                // Default for 1400x1050
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1400x1050, "1400 x 1050", 1400, 1050, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1400x1050, objEdidRes);

                // Default for 1680x1050
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1680x1050, "1680 x 1050", 1680, 1050, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1680x1050, objEdidRes);

                // Default for 1600x1200
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1600x1200, "1600 x 1200", 1600, 1200, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1600x1200, objEdidRes);

                // Default for 1920x1200
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1920x1200, "1920 x 1200", 1920, 1200, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // 1920x1200 keeps width 1920 and height 1200, the same values as its output table
                // entry.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1920x1200, objEdidRes);

                // Default for 480p
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._480p, "480p", 720, 480, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // 480p is stored with width 720 and height 480 here too.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._480p, objEdidRes);

                // Default for 720x576
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._576p, "576p", 720, 576, 64, 1, new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                // 576p again uses its own 50 Hz default rather than the shared 60 Hz object.
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._576p, objEdidRes);

                // Default for 720p
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._720p, "720p", 1280, 720, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // 720p is stored as 1280 by 720, the same dimensions as in the output table.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._720p, objEdidRes);

                // Default for 1080i
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1080i, "1080i", 1920, 1080, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // 1080i and 1080p both carry 1920 by 1080 but are separate keys.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1080i, objEdidRes);

                // Default for 1080p
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1080p, "1080p", 1920, 1080, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // 1080p is keyed by the same id as in the output table, with the shared 60 Hz
                // default.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1080p, objEdidRes);

                // Default for 2048x1080
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._2048x1080, "2048 x 1080", 2048, 1080, 64, 1, objEdidRefRateDefault);
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                // 2048x1080 is the widest fixed size in the table at 2048 pixels.
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._2048x1080, objEdidRes);

                // Default for 1600x900
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300Resolutions._1600x900, "1600 x 900", 1600, 900, 64, 1.15, objEdidRefRateDefault);
                // 1600x900 carries 1.15 in the sixth constructor argument here too, matching the
                // output table.
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300Resolutions._1600x900, objEdidRes);

                // Default for Output Rate
                OutputRefreshRate objOutRefRateDefault = new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._Auto_Lock_OutputRate, "Output Rate", 64, 1);

                // Output Rate has width and height 0, like AUTO and LOCK in the output table. Its
                // default rate reuses the _Auto_Lock_OutputRate id under the label Output Rate.
                objEdidRes = new OutputResolution((int)RGBToDVI_HDMI300EdidResolutions.Output_Rate, "Output Rate", 0, 0, 64, 1, objOutRefRateDefault);
                // The rate list for this entry is whatever
                // SetSupportedRefreshRatesForEdidResolution returns for the Output_Rate id.
                arrEdidRefreshRateList = SetSupportedRefreshRatesForEdidResolution(objEdidRes.ResolutionId);
                objEdidRes.RefreshRateList = arrEdidRefreshRateList;
                dicEdidResolutionsLoc.Add((int)RGBToDVI_HDMI300EdidResolutions.Output_Rate, objEdidRes);
            }
            catch (Exception e)
            {
                // Both table builders write exceptions to the console, while
                // SetSupportedRefreshRatesForResolution reports through LogException.
                System.Console.WriteLine(e.Message);
            }

            // The dictionary may be partial if an exception stopped the build. DicEdidEmulation
            // caches it unless it is empty.
            return dicEdidResolutionsLoc;
        }

        /// <summary>
        /// Set supported refresh rate with a resolution
        /// </summary>
        private ArrayList SetSupportedRefreshRatesForResolution(int nRes)
        {
            //List of possible refresh rates for a resolution
            ArrayList lstRefreshRateVal = new ArrayList();

            // The list is never null. An id with no matching case, or an exception, returns
            // whatever rates were added, so an unknown id yields an empty list.
            try
            {
                // Cases group resolutions by their allowed rate set. Each rate is a new
                // OutputRefreshRate built with an id, a label, 64 and 1, except the 1600x900 pair,
                // which uses 1.15.
                switch (nRes)
                {
                    // Fourteen desktop sizes, from 640x480 to 1440x900, share 50, 60 and 75 Hz.
                    case (int)RGBToDVI_HDMI300Resolutions._640x480:
                    case (int)RGBToDVI_HDMI300Resolutions._800x600:
                    case (int)RGBToDVI_HDMI300Resolutions._852x480:
                    case (int)RGBToDVI_HDMI300Resolutions._1024x768:
                    case (int)RGBToDVI_HDMI300Resolutions._1024x852:
                    case (int)RGBToDVI_HDMI300Resolutions._1024x1024:
                    case (int)RGBToDVI_HDMI300Resolutions._1280x768:
                    case (int)RGBToDVI_HDMI300Resolutions._1280x800:
                    case (int)RGBToDVI_HDMI300Resolutions._1280x1024:
                    case (int)RGBToDVI_HDMI300Resolutions._1360x765:
                    case (int)RGBToDVI_HDMI300Resolutions._1360x768:
                    case (int)RGBToDVI_HDMI300Resolutions._1365x768:
                    case (int)RGBToDVI_HDMI300Resolutions._1366x768:
                    case (int)RGBToDVI_HDMI300Resolutions._1440x900:
                        // Rates are added in ascending frequency, and every group below keeps that
                        // order.
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._75Hz, "75 Hz", 64, 1));
                        break;
                    // Five larger desktop sizes get only 50 and 60 Hz.
                    case (int)RGBToDVI_HDMI300Resolutions._1365x1024:
                    case (int)RGBToDVI_HDMI300Resolutions._1400x1050:
                    case (int)RGBToDVI_HDMI300Resolutions._1680x1050:
                    case (int)RGBToDVI_HDMI300Resolutions._1600x1200:
                    case (int)RGBToDVI_HDMI300Resolutions._1920x1200:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1));
                        break;
                    // 1600x900 gets the same two rates, but each is built with 1.15 instead of 1,
                    // matching the 1.15 on its OutputResolution entries.
                    case (int)RGBToDVI_HDMI300Resolutions._1600x900:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1.15));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1.15));
                        break;

                    // 480p offers 59.94 and 60 Hz but not 50 Hz.
                    case (int)RGBToDVI_HDMI300Resolutions._480p:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._59_94Hz, "59.94 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1));
                        break;
                    // 576p offers 50 Hz alone, consistent with the 50 Hz default both tables give
                    // it.
                    case (int)RGBToDVI_HDMI300Resolutions._576p:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                        break;
                    // 720p gets six rates: 25, 29.97, 30, 50, 59.94 and 60 Hz.
                    case (int)RGBToDVI_HDMI300Resolutions._720p:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._25Hz, "25 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._29_97Hz, "29.97 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._30Hz, "30 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._59_94Hz, "59.94 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1));
                        break;
                    // 1080i gets three rates: 50, 59.94 and 60 Hz.
                    case (int)RGBToDVI_HDMI300Resolutions._1080i:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._59_94Hz, "59.94 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1));
                        break;
                    // 1080p and 2048x1080 share eight rates from 23.98 to 60 Hz, the widest set in
                    // this switch.
                    case (int)RGBToDVI_HDMI300Resolutions._1080p:
                    case (int)RGBToDVI_HDMI300Resolutions._2048x1080:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._23_98Hz, "23.98 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._24Hz, "24 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._25Hz, "25 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._29_97Hz, "29.97 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._30Hz, "30 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._50Hz, "50 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._59_94Hz, "59.94 Hz", 64, 1));
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._60Hz, "60 Hz", 64, 1));
                        break;
                    // AUTO and LOCK get a single _Auto_Lock_OutputRate entry, the same id used as
                    // their default rate.
                    case (int)RGBToDVI_HDMI300Resolutions.AUTO:
                    case (int)RGBToDVI_HDMI300Resolutions.LOCK:
                        lstRefreshRateVal.Add(new OutputRefreshRate((int)RGBToDVI_HDMI300RefreshRate._Auto_Lock_OutputRate, "Auto, Lock", 64, 1));
                        break;
                    // Any other id falls through here and leaves the list empty, with no
                    // exception.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // The exception is logged with this method's name, taken through reflection, and
                // then the partly filled list is returned.
                this.LogException(e.Message, MethodBase.GetCurrentMethod().Name);
            }
            return lstRefreshRateVal;
        }
        #endregion

        /// <summary>
        /// Gets the edid emulation resolution table.
        /// </summary>
        public Dictionary<int, OutputResolution> DicEdidEmulation
        {
            // Lazy like DicOutputResolution: the table is built on first read and rebuilt only
            // when the cache is null or empty.
            get
            {
                if (dicEdidResolutions == null || dicEdidResolutions.Count == 0)
                {
                    // The rebuilt table replaces the cached field. Later reads return this same
                    // instance until it is found empty again.
                    dicEdidResolutions = BuildEdidResTable();

                }
                return dicEdidResolutions;
            }
        }
        #endregion
    }
}
