/*
 * Builds and caches the lookup tables the DVS device control uses for its output formats and for
 * its input EDID emulation choices, and hands its device data and folder list to the base
 * DeviceControl. DicOutputResolution and DicEdidEmulation each build their dictionary on the first
 * read and rebuild it only while it is null or empty, so the first read fixes what later reads
 * see. The output table gives each resolution a refresh-rate list from
 * GetRefreshRatesForResolution. Some of those rates depend on firmwareVersionAsDouble, and entry
 * 25 depends on PartNumber, so both must be set before DicOutputResolution is first read. Errors
 * while building are caught, and the caller gets a partly filled table instead of an exception.
 */
namespace DeviceCtrlLibrary
{
    using System;

    /// <summary>
    /// Summary description for DVSControl.
    /// </summary>
    public partial class DVSControl : DeviceControl
    {
        #region Class Variables

        #region "General Purpose"
        public const int HW_VERSION_64 = 64;

        private DVS304CtrlData mDVS304Data;

        private DVSControls ctrls;

        private System.Drawing.Point globalResSize = new System.Drawing.Point(640, 480);

        private int globalResScale = 1;

        private int mMaxInput;

        private int mMaxOutput;
        #endregion

        #region "Exporting"

        private bool buildDirectory = false;

        /// <summary>
        /// Numeric firmware version read by GetRefreshRatesForResolution. At 1.25 or above, 1080p
        /// gains a 24 Hz rate. At 2.02 or above, 480p, 720p, 1080i and 1080p gain 59.94 Hz. The
        /// default of 0 adds neither. DicOutputResolution caches the lists built from this value,
        /// so changing it after that property's first read does not change the cached table.
        /// </summary>
        private double firmwareVersionAsDouble;

        private string folderPath;
        #endregion
    #endregion

        /// <summary>
        /// The fields from here down are the Windows Forms parts of the control page. They include
        /// a main TabControl with three TabPage fields, group boxes, buttons, radio buttons, check
        /// boxes, track bars, combo boxes, list views, numeric spinners, scroll bars, context menus
        /// and a DataGridView with four typed columns.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabControl;
        private System.Windows.Forms.GroupBox grpUserPresets;
        private System.Windows.Forms.Button btnRecallUserPreset;
        private System.Windows.Forms.Button btnSaveUserPreset;
        private System.Windows.Forms.ComboBox comboUserPreset;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox grpSelectAV;
        private System.Windows.Forms.Button btnSelectBoth;
        private System.Windows.Forms.Button btnSelectAudio;
        private System.Windows.Forms.Button btnSelectVideo;
        private System.Windows.Forms.GroupBox groupBoxInfoOutput;
        private System.Windows.Forms.Label lblStandard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblOutputFormat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.GroupBox grpIOControl;
        private System.Windows.Forms.GroupBox grpPipInputs;
        private System.Windows.Forms.GroupBox grpInputs;
        private System.Windows.Forms.RadioButton radioInput4;
        private System.Windows.Forms.RadioButton radioInput3;
        private System.Windows.Forms.RadioButton radioInput2;
        private System.Windows.Forms.RadioButton radioInput1;
        private System.Windows.Forms.CheckBox checkFreeze;
        private System.Windows.Forms.GroupBox grpAVMute;
        private System.Windows.Forms.CheckBox checkMuteAudio;
        private System.Windows.Forms.CheckBox checkMuteVideo;
        private System.Windows.Forms.TabPage tabIOConfig;
        private System.Windows.Forms.TabPage tabAdvancedSetup;
        private System.Windows.Forms.GroupBox groupBoxVolume;
        private System.Windows.Forms.GroupBox grpOutputConfig;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox comboSyncPolarity;
        private System.Windows.Forms.ComboBox comboSyncFormat;
        private System.Windows.Forms.ComboBox comboRefreshRate;
        private System.Windows.Forms.ComboBox comboResolution;
        private System.Windows.Forms.GroupBox grpPipAudioFollow;
        private System.Windows.Forms.RadioButton radioPIPInput4;
        private System.Windows.Forms.RadioButton radioPIPInput3;
        private System.Windows.Forms.RadioButton radioPIPInput2;
        private System.Windows.Forms.RadioButton radioPIPInput1;
        private System.Windows.Forms.RadioButton radioAudioFollowPIP;
        private System.Windows.Forms.RadioButton radioAudioFollowMain;
        private System.Windows.Forms.GroupBox grpOSD;
        private System.Windows.Forms.GroupBox grpRGBDelay;
        private System.Windows.Forms.GroupBox grpTestPattern;
        private System.Windows.Forms.Label lblRGBDelay;
        private System.Windows.Forms.TrackBar trackRGBDelay;
        private System.Windows.Forms.GroupBox grpAdvancedOptions;
        private System.Windows.Forms.CheckBox checkBlueMode;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.GroupBox grpAutImage;
        private System.Windows.Forms.CheckBox checkAutoImgAllInputs;
        private System.Windows.Forms.CheckBox checkAutoMemories;
        private System.Windows.Forms.CheckBox checkAutoSwitching;
        private System.Windows.Forms.GroupBox grpImgControls;
        private System.Windows.Forms.Button btnAutoImage;
        private System.Windows.Forms.RadioButton radioPIPInput0;
        private System.Windows.Forms.Button btnPIPSwap;
        private System.Windows.Forms.ComboBox comboPIPSize;
        private System.Windows.Forms.GroupBox grpPipPredefinedSize;
        private System.Windows.Forms.Label lblVolume100;
        private System.Windows.Forms.TrackBar trackVolume;
        private System.Windows.Forms.Label lblVol0;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtOSDText;
        private System.Windows.Forms.ComboBox comboTestPatterns;
        private System.Windows.Forms.CheckBox checkRefreshLock;
        private System.Windows.Forms.CheckBox checkEnhancedMode;
        private System.Windows.Forms.Button btnPipWindow;
        private System.Windows.Forms.PictureBox pictureBoxTestPatterns;
        private System.Windows.Forms.Button btnToggleAudioSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripInput;
        private System.Windows.Forms.ToolStripMenuItem sizeToFullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionAtCenterScreenToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPIP;
        private System.Windows.Forms.ToolStripMenuItem sizeToFullScreenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem positionAtCenterScreenToolStripMenuItem1;
        private System.Windows.Forms.Label lblCtrlInp4Format;
        private System.Windows.Forms.Label lblCtrlInp3Format;
        private System.Windows.Forms.Label lblCtrlInp2Format;
        private System.Windows.Forms.Label lblCtrlInp1Format;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBoxInp4Presets;
        private System.Windows.Forms.Button btnRefreshInp4Presets;
        private System.Windows.Forms.TextBox txtInput4Text;
        private System.Windows.Forms.Button btnRecallInput4Preset;
        private System.Windows.Forms.Button btnSaveInput4Preset;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox comboInput4Preset;
        private System.Windows.Forms.GroupBox groupBoxPicture;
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
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnImageCtrls;
        private System.Windows.Forms.VScrollBar vScrollBarPan;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnInputSampling;
        private System.Windows.Forms.HScrollBar hScrollBarPan;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnZoom;
        private System.Windows.Forms.ComboBox comboAspectRatio;
        private System.Windows.Forms.Label lblInput4PresetName;
        private System.Windows.Forms.GroupBox grpPipControls;
        private System.Windows.Forms.Panel screenOutput;
        private System.Windows.Forms.Label lblOutputView;
        private System.Windows.Forms.DataGridView dataGridViewInputConfig;
        private System.Windows.Forms.GroupBox grpInputConfiguration;
        private System.Windows.Forms.Label lblCurrentVideoInput;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblAudioLevelNote;
        private System.Windows.Forms.Label lblCurrentAudioInput;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripComboBoxes;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInput;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnVideoType;
        private DataGridViewDisableCheckBoxColumn ColumnFilmMode;
        private DataGridViewNumericUpDownColumn ColumnAudioLevel;
        private System.Windows.Forms.GroupBox grpSdiFieldFlip;
        private System.Windows.Forms.CheckBox checkSDIFieldFlip;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox comboOSDDuration;
        private ExtendedListView lsvAudioLevel;
        private System.Windows.Forms.ColumnHeader columnHdrAudioLevel;
        private System.Windows.Forms.GroupBox groupEDIDEmulation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboEDIDEmulation;
        private System.Windows.Forms.RadioButton radioButtonExecutiveMode1;
        private System.Windows.Forms.RadioButton radioButtonExecutiveMode2;
        private System.Windows.Forms.CheckBox checkBoxExecuteMode;
        private System.Windows.Forms.GroupBox groupBoxAspectMode;
        private System.Windows.Forms.RadioButton radioBtnAspectModeFollow;
        private System.Windows.Forms.RadioButton radioBtnAspectModeFill;
        private bool bAllSettings = false;
        private bool bBoxSettings = false;
        private bool bIPSettings = false;
        #region new properties

        private ButtonChoice replaceChoice = ButtonChoice.BadChoice;
        #endregion
        /// <summary>
        /// Cache behind DicOutputResolution, keyed by resolution id; it stays null until the
        /// property is first read.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, OutputResolution> dicOutputRes;

        /// <summary>
        /// OutputResolution class describes a type of OUTPUT signal.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, OutputResolution> DicOutputResolution
        {
            get
            {
                // An empty dictionary also triggers a rebuild, so a build that failed before its
                // first Add is tried again on the next read. A build that failed after some Adds
                // returns a non-empty dictionary, which is kept with only the entries added before
                // the failure.
                if (dicOutputRes == null || dicOutputRes.Count == 0)
                {
                    // The result is stored in the field, so later reads on the same control reuse
                    // this dictionary instead of building a new one.
                    dicOutputRes = BuildOutputResTable();
                }
                return dicOutputRes;
            }
        }

        #region Methods
        /// <summary>
        /// Returns true only when the inherited ConnectionType equals ConnectionType.Serial; any
        /// other connection type gives false.
        /// </summary>
        public override bool IsSerialConnection()
        {
            return ConnectionType == ConnectionType.Serial;
        }


        /// <summary>
        /// Add Output Resolution to Dictionary
        /// </summary>
        private System.Collections.Generic.Dictionary<int, OutputResolution> BuildOutputResTable()
        {
            // Each resolution is added under a key equal to its own id, the first constructor
            // argument, so a lookup by id and a lookup by key give the same entry. Entries go in
            // in ascending id order from 1 to 25. An exception stops the build at that point, and
            // the entries added so far are returned.
            System.Collections.Generic.Dictionary<int, OutputResolution> retVal = new System.Collections.Generic.Dictionary<int, OutputResolution>();
            retVal.Clear();

            try
            {
                // This 60 Hz rate, id 2, is passed as the default rate of every resolution below
                // except 576p. The list attached by GetRefreshRatesForResolution is a separate
                // value stored in RefreshRateList.
                OutputRefreshRate refreshRate = new OutputRefreshRate(2, "60 Hz", 64.0, 1.15);
                // Worked through for this entry: id 1 is cast to Resolution inside
                // GetRefreshRatesForResolution. If that member is the 640x480 case, the list holds
                // six rates from 50 to 120 Hz, and the entry is stored under key 1.
                OutputResolution outputResolution = new OutputResolution(1, "640 x 480", 640, 480, 64.0, 1.15, refreshRate);
                // GetRefreshRatesForResolution casts this int to Resolution, so each entry gets
                // the list of whichever switch case matches the Resolution member with the same
                // numeric value. A value with no case gets an empty list.
                System.Collections.ArrayList arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                // Dictionary.Add throws on a repeated key, and here that throw would end the whole
                // build through the catch below. A new entry therefore needs a key not used above.
                retVal.Add(1, outputResolution);

                outputResolution = new OutputResolution(2, "800 x 600", 800, 600, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(2, outputResolution);

                outputResolution = new OutputResolution(3, "852 x 480", 852, 480, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(3, outputResolution);

                outputResolution = new OutputResolution(4, "1024 x 768", 1024, 768, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(4, outputResolution);

                outputResolution = new OutputResolution(5, "1024 x 852", 1024, 852, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(5, outputResolution);

                outputResolution = new OutputResolution(6, "1024 x 1024", 1024, 1024, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(6, outputResolution);

                outputResolution = new OutputResolution(7, "1280 x 768", 1280, 768, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(7, outputResolution);

                outputResolution = new OutputResolution(8, "1280 x 1024", 1280, 1024, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(8, outputResolution);

                outputResolution = new OutputResolution(9, "1360 x 765", 1360, 765, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(9, outputResolution);

                outputResolution = new OutputResolution(10, "1365 x 768", 1365, 768, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(10, outputResolution);

                outputResolution = new OutputResolution(11, "1365 x 1024", 1365, 1024, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(11, outputResolution);

                outputResolution = new OutputResolution(12, "1366 x 768", 1366, 768, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(12, outputResolution);

                outputResolution = new OutputResolution(13, "1400 x 1050", 1400, 1050, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(13, outputResolution);

                outputResolution = new OutputResolution(14, "1600 x 1200", 1600, 1200, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(14, outputResolution);

                // The label and the stored size differ for this entry and for 1080i below. 480p is
                // stored as 720 by 483, and 1080i as 1920 by 540. The EDID table stores the same
                // sizes for these formats.
                outputResolution = new OutputResolution(15, "480p", 720, 483, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(15, outputResolution);

                // 576p is the only entry whose default rate is not the shared 60 Hz object but its
                // own 50 Hz rate, id 1. The 576p case in GetRefreshRatesForResolution offers 50
                // and 100 Hz with no 60 Hz at all.
                outputResolution = new OutputResolution(16, "576p", 720, 576, 64.0, 1.15, new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(16, outputResolution);

                // In GetRefreshRatesForResolution, 720p and 1080i share one case. Both get 50 Hz
                // and 60 Hz, and from firmware 2.02 they also get 59.94 Hz between those two.
                outputResolution = new OutputResolution(17, "720p", 1280, 720, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(17, outputResolution);

                outputResolution = new OutputResolution(18, "1080i", 1920, 540, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(18, outputResolution);

                // The 1080p case is the only one with two firmware gates. Its list can hold two,
                // three or four rates depending on firmwareVersionAsDouble when this table is
                // first built.
                outputResolution = new OutputResolution(19, "1080p", 1920, 1080, 64.0, 1.15, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(19, outputResolution);

                // From id 20 onward the last constructor argument moves from 1.15 to 1.18, then
                // 1.25, 1.28 and, for entry 25, 2.0 or 2.02. The values 1.25 and 2.02 are also the
                // thresholds that firmwareVersionAsDouble is compared against in
                // GetRefreshRatesForResolution.
                outputResolution = new OutputResolution(20, "1440 x 900", 1440, 900, 64.0, 1.18, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(20, outputResolution);

                outputResolution = new OutputResolution(21, "1680 x 1050", 1680, 1050, 64.0, 1.18, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(21, outputResolution);

                // Ids are not ordered by size: 1280 x 800 comes at 22, after the HD formats and
                // after larger computer resolutions.
                outputResolution = new OutputResolution(22, "1280 x 800", 1280, 800, 64.0, 1.25, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(22, outputResolution);

                // 1080p Sharp has the same 1920 by 1080 size as 1080p at id 19. The id and label
                // are what separate the two. The 1080pSharp case in GetRefreshRatesForResolution
                // offers 60 Hz only.
                outputResolution = new OutputResolution(23, "1080p Sharp", 1920, 1080, 64.0, 1.28, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(23, outputResolution);

                outputResolution = new OutputResolution(24, "1920 x 1200", 1920, 1200, 64.0, 1.28, refreshRate);
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(24, outputResolution);

                // Entry 25 is the only one whose arguments depend on the device. The first six
                // characters of PartNumber are compared with one prefix. Only if that fails are
                // the first seven compared with the other prefix. The last argument becomes 2.0 or
                // 2.02. A null PartNumber, or one too short for the Substring that is reached,
                // throws, and the catch then leaves the table at entries 1 to 24.
                if (PartNumber.Substring(0, 6).Equals("60-736"))
                {
                    outputResolution = new OutputResolution(25, "1080p CVT", 1920, 1200, 64.0, 2.0, refreshRate);
                }
                else if (PartNumber.Substring(0, 7).Equals("60-1027"))
                {
                    outputResolution = new OutputResolution(25, "1080p CVT", 1920, 1200, 64.0, 2.02, refreshRate);
                }
                arrayList = GetRefreshRatesForResolution(outputResolution.ResolutionId);
                outputResolution.RefreshRateList = arrayList;
                retVal.Add(25, outputResolution);

            }
            catch (System.Exception err)
            {
                // The error message goes only to the console. The caller gets whatever entries
                // were added before the failure and has no sign that the table is short.
                System.Console.WriteLine(err.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Cache behind DicEdidEmulation, keyed by emulation id; it stays null until the property
        /// is first read.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EdidEmulation> dicEdidEmulation;

        private bool bCellClicked;

        /// <summary>
        /// EdidEmulation class describes a type of INPUT signal.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, EdidEmulation> DicEdidEmulation
        {
            get
            {
                // Same rule as DicOutputResolution: the table is built on the first read and
                // rebuilt only while it is null or empty. A build that failed part way stays
                // cached with its partial contents.
                if (dicEdidEmulation == null || dicEdidEmulation.Count == 0)
                {
                    dicEdidEmulation = BuildEdidEmulationTable();
                }
                return dicEdidEmulation;
            }
        }

        /// <summary>
        /// Add Edid Emulation Table to Dictionary
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EdidEmulation> BuildEdidEmulationTable()
        {
            // Builds 74 entries, each keyed by its own id. Ids 0 to 4 are choices with no fixed
            // size, ids 5 to 9 are not used, and ids 10 to 78 run without gaps, each naming one
            // resolution at one rate. A key in the 5 to 9 gap, below 0 or above 78 is not in the
            // dictionary.
            System.Collections.Generic.Dictionary<int, EdidEmulation> retVal = new System.Collections.Generic.Dictionary<int, EdidEmulation>();
            retVal.Clear();

            try
            {
                // These five entries store a width and height of 0 and a rate of "N/A" because
                // none of them names a single format. Code that reads sizes or rates from this
                // table has to handle those zeros and that string.
                EdidEmulation edidEmulation = new EdidEmulation(0, "Match Output Rate", 0, 0, "N/A");
                retVal.Add(0, edidEmulation);

                edidEmulation = new EdidEmulation(1, "Match Display", 0, 0, "N/A");
                retVal.Add(1, edidEmulation);

                edidEmulation = new EdidEmulation(2, "Custom 1", 0, 0, "N/A");
                retVal.Add(2, edidEmulation);

                edidEmulation = new EdidEmulation(3, "Custom 2", 0, 0, "N/A");
                retVal.Add(3, edidEmulation);

                edidEmulation = new EdidEmulation(4, "Custom 3", 0, 0, "N/A");
                retVal.Add(4, edidEmulation);

                // From here the resolutions follow the same order as the output table, with rates
                // rising within each resolution. Each resolution offers exactly the rates of its
                // full list in GetRefreshRatesForResolution. Here, though, the 24 Hz and 59.94 Hz
                // entries are always present and are not gated by firmware version.
                edidEmulation = new EdidEmulation(10, "640 x 480 @ 50Hz", 640, 480, "50Hz");
                retVal.Add(10, edidEmulation);

                edidEmulation = new EdidEmulation(11, "640 x 480 @ 60Hz", 640, 480, "60Hz");
                retVal.Add(11, edidEmulation);

                edidEmulation = new EdidEmulation(12, "640 x 480 @ 72Hz", 640, 480, "72Hz");
                retVal.Add(12, edidEmulation);

                edidEmulation = new EdidEmulation(13, "640 x 480 @ 96Hz", 640, 480, "96Hz");
                retVal.Add(13, edidEmulation);

                edidEmulation = new EdidEmulation(14, "640 x 480 @ 100Hz", 640, 480, "100Hz");
                retVal.Add(14, edidEmulation);

                edidEmulation = new EdidEmulation(15, "640 x 480 @ 120Hz", 640, 480, "120Hz");
                retVal.Add(15, edidEmulation);

                edidEmulation = new EdidEmulation(16, "800 x 600 @ 50Hz", 800, 600, "50Hz");
                retVal.Add(16, edidEmulation);

                edidEmulation = new EdidEmulation(17, "800 x 600 @ 60Hz", 800, 600, "60Hz");
                retVal.Add(17, edidEmulation);

                edidEmulation = new EdidEmulation(18, "800 x 600 @ 72Hz", 800, 600, "72Hz");
                retVal.Add(18, edidEmulation);

                edidEmulation = new EdidEmulation(19, "800 x 600 @ 96Hz", 800, 600, "96Hz");
                retVal.Add(19, edidEmulation);

                edidEmulation = new EdidEmulation(20, "800 x 600 @ 100Hz", 800, 600, "100Hz");
                retVal.Add(20, edidEmulation);

                edidEmulation = new EdidEmulation(21, "800 x 600 @ 120Hz", 800, 600, "120Hz");
                retVal.Add(21, edidEmulation);

                edidEmulation = new EdidEmulation(22, "852 x 480 @ 50Hz", 852, 480, "50Hz");
                retVal.Add(22, edidEmulation);

                edidEmulation = new EdidEmulation(23, "852 x 480 @ 60Hz", 852, 480, "60Hz");
                retVal.Add(23, edidEmulation);

                edidEmulation = new EdidEmulation(24, "1024 x 768 @ 50Hz", 1024, 768, "50Hz");
                retVal.Add(24, edidEmulation);

                edidEmulation = new EdidEmulation(25, "1024 x 768 @ 60Hz", 1024, 768, "60Hz");
                retVal.Add(25, edidEmulation);

                edidEmulation = new EdidEmulation(26, "1024 x 768 @ 72Hz", 1024, 768, "72Hz");
                retVal.Add(26, edidEmulation);

                edidEmulation = new EdidEmulation(27, "1024 x 768 @ 96Hz", 1024, 768, "96Hz");
                retVal.Add(27, edidEmulation);

                edidEmulation = new EdidEmulation(28, "1024 x 852 @ 50Hz", 1024, 852, "50Hz");
                retVal.Add(28, edidEmulation);

                edidEmulation = new EdidEmulation(29, "1024 x 852 @ 60Hz", 1024, 852, "60Hz");
                retVal.Add(29, edidEmulation);

                edidEmulation = new EdidEmulation(30, "1024 x 852 @ 72Hz", 1024, 852, "72Hz");
                retVal.Add(30, edidEmulation);

                edidEmulation = new EdidEmulation(31, "1024 x 852 @ 96Hz", 1024, 852, "96Hz");
                retVal.Add(31, edidEmulation);

                edidEmulation = new EdidEmulation(32, "1024 x 1024 @ 50Hz", 1024, 1024, "50Hz");
                retVal.Add(32, edidEmulation);

                edidEmulation = new EdidEmulation(33, "1024 x 1024 @ 60Hz", 1024, 1024, "60Hz");
                retVal.Add(33, edidEmulation);

                edidEmulation = new EdidEmulation(34, "1024 x 1024 @ 72Hz", 1024, 1024, "72Hz");
                retVal.Add(34, edidEmulation);

                edidEmulation = new EdidEmulation(35, "1280 x 768 @ 50Hz", 1280, 768, "50Hz");
                retVal.Add(35, edidEmulation);

                edidEmulation = new EdidEmulation(36, "1280 x 768 @ 60Hz", 1280, 768, "60Hz");
                retVal.Add(36, edidEmulation);

                edidEmulation = new EdidEmulation(37, "1280 x 768 @ 72Hz", 1280, 768, "72Hz");
                retVal.Add(37, edidEmulation);

                edidEmulation = new EdidEmulation(38, "1280 x 768 @ 96Hz", 1280, 768, "96Hz");
                retVal.Add(38, edidEmulation);

                edidEmulation = new EdidEmulation(39, "1280 x 1024 @ 50Hz", 1280, 1024, "50Hz");
                retVal.Add(39, edidEmulation);

                edidEmulation = new EdidEmulation(40, "1280 x 1024 @ 60Hz", 1280, 1024, "60Hz");
                retVal.Add(40, edidEmulation);

                edidEmulation = new EdidEmulation(41, "1280 x 1024 @ 72Hz", 1280, 1024, "72Hz");
                retVal.Add(41, edidEmulation);

                edidEmulation = new EdidEmulation(42, "1360 x 765 @ 50Hz", 1360, 765, "50Hz");
                retVal.Add(42, edidEmulation);

                edidEmulation = new EdidEmulation(43, "1360 x 765 @ 60Hz", 1360, 765, "60Hz");
                retVal.Add(43, edidEmulation);

                edidEmulation = new EdidEmulation(44, "1360 x 765 @ 72Hz", 1360, 765, "72Hz");
                retVal.Add(44, edidEmulation);

                edidEmulation = new EdidEmulation(45, "1365 x 768 @ 50Hz", 1365, 768, "50Hz");
                retVal.Add(45, edidEmulation);

                edidEmulation = new EdidEmulation(46, "1365 x 768 @ 60Hz", 1365, 768, "60Hz");
                retVal.Add(46, edidEmulation);

                edidEmulation = new EdidEmulation(47, "1365 x 768 @ 72Hz", 1365, 768, "72Hz");
                retVal.Add(47, edidEmulation);

                edidEmulation = new EdidEmulation(48, "1365 x 1024 @ 50Hz", 1365, 1024, "50Hz");
                retVal.Add(48, edidEmulation);

                edidEmulation = new EdidEmulation(49, "1365 x 1024 @ 60Hz", 1365, 1024, "60Hz");
                retVal.Add(49, edidEmulation);

                edidEmulation = new EdidEmulation(50, "1366 x 768 @ 50Hz", 1366, 768, "50Hz");
                retVal.Add(50, edidEmulation);

                edidEmulation = new EdidEmulation(51, "1366 x 768 @ 60Hz", 1366, 768, "60Hz");
                retVal.Add(51, edidEmulation);

                edidEmulation = new EdidEmulation(52, "1366 x 768 @ 72Hz", 1366, 768, "72Hz");
                retVal.Add(52, edidEmulation);

                edidEmulation = new EdidEmulation(53, "1400 x 1050 @ 50Hz", 1400, 1050, "50Hz");
                retVal.Add(53, edidEmulation);

                edidEmulation = new EdidEmulation(54, "1400 x 1050 @ 60Hz", 1400, 1050, "60Hz");
                retVal.Add(54, edidEmulation);

                edidEmulation = new EdidEmulation(55, "1600 x 1200 @ 50Hz", 1600, 1200, "50Hz");
                retVal.Add(55, edidEmulation);

                edidEmulation = new EdidEmulation(56, "1600 x 1200 @ 60Hz", 1600, 1200, "60Hz");
                retVal.Add(56, edidEmulation);

                // For 59.94 Hz entries the rate string is shortened to "59Hz" while the label
                // keeps "59.94Hz". Code matching on the rate string has to use the short form, and
                // it cannot tell 59.94 from a true 59 Hz.
                edidEmulation = new EdidEmulation(57, "480p @ 59.94Hz", 720, 483, "59Hz");
                retVal.Add(57, edidEmulation);

                edidEmulation = new EdidEmulation(58, "480p @ 60Hz", 720, 483, "60Hz");
                retVal.Add(58, edidEmulation);

                edidEmulation = new EdidEmulation(59, "576p @ 50Hz", 720, 576, "50Hz");
                retVal.Add(59, edidEmulation);

                edidEmulation = new EdidEmulation(60, "576p @ 100Hz", 720, 576, "100Hz");
                retVal.Add(60, edidEmulation);

                edidEmulation = new EdidEmulation(61, "720p @ 50Hz", 1280, 720, "50Hz");
                retVal.Add(61, edidEmulation);

                edidEmulation = new EdidEmulation(62, "720p @ 59.94Hz", 1280, 720, "59Hz");
                retVal.Add(62, edidEmulation);

                edidEmulation = new EdidEmulation(63, "720p @ 60Hz", 1280, 720, "60Hz");
                retVal.Add(63, edidEmulation);

                // As in the output table, 1080i is stored with a height of 540 rather than the
                // 1080 in its name.
                edidEmulation = new EdidEmulation(64, "1080i @ 50Hz", 1920, 540, "50Hz");
                retVal.Add(64, edidEmulation);

                edidEmulation = new EdidEmulation(65, "1080i @ 59.94Hz", 1920, 540, "59Hz");
                retVal.Add(65, edidEmulation);

                edidEmulation = new EdidEmulation(66, "1080i @ 60Hz", 1920, 540, "60Hz");
                retVal.Add(66, edidEmulation);

                // The 1080p group, ids 67 to 70, runs 24, 50, 59.94 and 60 Hz. That is the same
                // order as the 1080p output list at firmware 2.02 or later.
                edidEmulation = new EdidEmulation(67, "1080p @ 24Hz", 1920, 1080, "24Hz");
                retVal.Add(67, edidEmulation);

                edidEmulation = new EdidEmulation(68, "1080p @ 50Hz", 1920, 1080, "50Hz");
                retVal.Add(68, edidEmulation);

                edidEmulation = new EdidEmulation(69, "1080p @ 59.94Hz", 1920, 1080, "59Hz");
                retVal.Add(69, edidEmulation);

                edidEmulation = new EdidEmulation(70, "1080p @ 60Hz", 1920, 1080, "60Hz");
                retVal.Add(70, edidEmulation);

                edidEmulation = new EdidEmulation(71, "1440 x 900 @ 60Hz", 1440, 900, "60Hz");
                retVal.Add(71, edidEmulation);

                edidEmulation = new EdidEmulation(72, "1440 x 900 @ 75Hz", 1440, 900, "75Hz");
                retVal.Add(72, edidEmulation);

                edidEmulation = new EdidEmulation(73, "1680 x 1050 @ 60Hz", 1680, 1050, "60Hz");
                retVal.Add(73, edidEmulation);

                edidEmulation = new EdidEmulation(74, "1280 x 800 @ 50Hz", 1280, 800, "50Hz");
                retVal.Add(74, edidEmulation);

                edidEmulation = new EdidEmulation(75, "1280 x 800 @ 60Hz", 1280, 800, "60Hz");
                retVal.Add(75, edidEmulation);

                // This entry has the same 1920 by 1080 size and 60Hz rate as id 70. Only the id
                // and label tell them apart.
                edidEmulation = new EdidEmulation(76, "1080p Sharp @ 60Hz", 1920, 1080, "60Hz");
                retVal.Add(76, edidEmulation);

                edidEmulation = new EdidEmulation(77, "1920 x 1200 @ 60Hz", 1920, 1200, "60Hz");
                retVal.Add(77, edidEmulation);

                // 1080p CVT is stored at 1920 by 1200 with 60Hz, the same values as id 77. Width,
                // height and rate alone cannot separate these two; the id or label can.
                edidEmulation = new EdidEmulation(78, "1080p CVT @ 60Hz", 1920, 1200, "60Hz");
                retVal.Add(78, edidEmulation);
            }
            catch (System.Exception err)
            {
                // As with the output table, a failure is only printed and the entries added so far
                // are returned. If any were added, DicEdidEmulation keeps that partial dictionary.
                System.Console.WriteLine(err.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Add Refresh Rate For Resolution
        /// </summary>
        private System.Collections.ArrayList GetRefreshRatesForResolution(int nResolution)
        {
            // The list starts empty and stays empty for a Resolution value that no case below
            // matches, because the switch has no default. Rates are returned in the order they are
            // added, which within each case is rising frequency.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            try
            {
                // An OutputRefreshRate id marks an entry within one list, not one frequency across
                // all lists. Throughout, 1 is 50 Hz, 2 is 60 Hz, 4 is 96 Hz, 5 is 100 Hz, 6 is 120
                // Hz and 7 is 59.94 Hz. Id 3 is 72 Hz for most resolutions, but 24 Hz for 1080p
                // and 75 Hz for 1440x900.
                switch ((Resolution)nResolution)
                {
                    // Cases that fall through together share one list. 640x480 and 800x600 both
                    // get all six rates, 50 Hz through 120 Hz.
                    case Resolution._640x480:
                    case Resolution._800x600:
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(3, "72 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(4, "96 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(5, "100 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(6, "120 Hz", 64.0, 1.15));
                        break;
                    case Resolution._852x480:
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        break;
                    case Resolution._1024x768:
                    case Resolution._1024x852:
                    case Resolution._1280x768:
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(3, "72 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(4, "96 Hz", 64.0, 1.15));
                        break;
                    case Resolution._1024x1024:
                    case Resolution._1280x1024:
                    case Resolution._1360x765:
                    case Resolution._1365x768:
                    case Resolution._1366x768:
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(3, "72 Hz", 64.0, 1.15));
                        break;
                    case Resolution._720p:
                    case Resolution._1080i:
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        // The 59.94 Hz rate is inserted between 50 and 60 Hz only when
                        // firmwareVersionAsDouble is at least 2.02. At 2.01 the list for 720p or
                        // 1080i holds just 50 Hz and 60 Hz.
                        if (firmwareVersionAsDouble >= 2.02)
                            arrayList.Add(new OutputRefreshRate(7, "59.94 Hz", 64.0, 2.02));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        break;
                    case Resolution._1365x1024:
                    case Resolution._1400x1050:
                    case Resolution._1600x1200:
                    case Resolution._1280x800:
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        break;
                    case Resolution._480p:
                        // 480p has no 50 Hz rate. Below firmware 2.02 its list holds only the 60
                        // Hz entry; from 2.02 it holds 59.94 Hz and then 60 Hz.
                        if (firmwareVersionAsDouble >= 2.02)
                            arrayList.Add(new OutputRefreshRate(7, "59.94 Hz", 64.0, 2.02));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        break;
                    case Resolution._1680x1050:
                    case Resolution._1080pSharp:
                    case Resolution._1920x1200:
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        break;
                    // The 576p list matches the 50 Hz default that the output table gives 576p.
                    // The shared 60 Hz default used by the other resolutions does not appear here.
                    case Resolution._576p:
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(5, "100 Hz", 64.0, 1.15));
                        break;
                    case Resolution._1080p:
                        // Traced: firmware 2.02 gives 24, 50, 59.94 and 60 Hz, which are ids 3, 1,
                        // 7 and 2. Firmware 1.30 gives 24, 50 and 60 Hz. Firmware 1.20 gives only
                        // 50 and 60 Hz.
                        if (firmwareVersionAsDouble >= 1.25)
                            arrayList.Add(new OutputRefreshRate(3, "24 Hz", 64.0, 1.25));
                        arrayList.Add(new OutputRefreshRate(1, "50 Hz", 64.0, 1.15));
                        if (firmwareVersionAsDouble >= 2.02)
                            arrayList.Add(new OutputRefreshRate(7, "59.94 Hz", 64.0, 2.02));
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        break;
                    // Here id 3 means 75 Hz, so code that treats id 3 as one fixed frequency would
                    // read this list wrongly.
                    case Resolution._1440x900:
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 1.15));
                        arrayList.Add(new OutputRefreshRate(3, "75 Hz", 64.0, 1.15));
                        break;
                    // The single 60 Hz rate for 1080p CVT has a last argument of 2.0. Every other
                    // 60 Hz entry in this method uses 1.15.
                    case Resolution._1080pCVT:
                        arrayList.Add(new OutputRefreshRate(2, "60 Hz", 64.0, 2.0));
                        break;
                }
            }
            catch (System.Exception err)
            {
                // This method reports failures through LogException with its own name, unlike the
                // table builders, which print to the console. The list built so far is still
                // returned.
                LogException(err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // The list is created before the try, so this method returns a list, possibly empty,
            // and does not return null.
            return arrayList;
        }

        /// <summary>
        /// Returns the dvsFolder list itself rather than a copy. Changes a caller makes to the list
        /// therefore change the control's own list.
        /// </summary>
        public System.Collections.Generic.List<FileFolder> Folder
        {
            get { return dvsFolder; }
        }

        /// <summary>
        /// Overrides the base property so code holding a DeviceControl reaches the DVS304CtrlData
        /// object as CtrlData. It returns mDVS304Data as it is, so the result is null until that
        /// field is assigned.
        /// </summary>
        public override CtrlData DeviceData
        {
            get { return mDVS304Data; }
        }
        #endregion
    }
}
