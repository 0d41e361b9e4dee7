/*
 * Holds the core of the PSA device panel: the constructor and fields, the resolution tables, the
 * output preview viewport, the reply handlers for aspect ratio, scaler card, on-screen display and
 * reset replies, the device file lists, and the designer's event handlers. User actions either
 * queue Set commands in psaCmds and enable the timer, or call the Set... methods. Device replies
 * come back through the Update... handlers, which check the reply, copy the value into psaData or
 * the controls, and clear the matching pending command. Stored window positions are offset by 2048
 * from preview coordinates. The resolution tables are rebuilt whenever the parsed firmware version
 * changes, and CreateViewPorts must run before the window handlers can move anything.
 */
namespace DeviceCtrlLibrary
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Constructor, fields and the members the other PsaControl files call but do not hold.
    /// </summary>
    public partial class PsaControl : DeviceControl
    {
        #region Constants

        private const int notAvailable = -5000;
        private const int blankValue = -5500;
        private const int positionMin = -2048;
        /// <summary>
        /// Public int copies of two PsaResolution codes, 2048x1080 and 1280x960, for callers that
        /// compare plain ints; the tables below run up to Res1280x960.
        /// </summary>
        public const int MaximumOutputResolutionSISValue = (int)PsaResolution.Res2048x1080;
        public const int USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue = (int)PsaResolution.Res1280x960;

        #endregion

        #region Enums

        /// <summary>
        /// Rows of lsvImageZoomPan, in the designer's order.
        /// </summary>
        private static class LsvImageZoomPan
        {
            /// <summary>
            /// The values are row indices: the explicit 0 makes HORZ_PAN 1 and VERT_PAN 2.
            /// </summary>
            public enum LsvImageZoomPanItem
                : int
            {
                LSV_ZOOM_PAN_ITEM_ZOOM = 0,
                LSV_ZOOM_PAN_ITEM_HORZ_PAN,
                LSV_ZOOM_PAN_ITEM_VERT_PAN
            }
        }

        private enum PipPreset
            : int
        {
            PIP_PRESET_1 = 1,
            PIP_PRESET_16 = 16
        }

        #endregion

        #region Fields

        private int pixelPhaseMax = 31;
        private int defaultInterval = 500;

        /// <summary>
        /// Untyped queue of CmdEntry objects; the Set handlers append to it, and each reply handler
        /// removes its own entry by CmdName through ClearCmd, after a Count check.
        /// </summary>
        private ArrayList psaCmds = new ArrayList();
        /// <summary>
        /// Device state that the reply handlers write and the viewport reads; while it is null,
        /// GetViewPortInput returns null, EnableDisableInpWindows does nothing and the OSD handlers
        /// skip their updates.
        /// </summary>
        private PsaCtrlData psaData = null;
        private PsaOutput psaOutput = null;
        /// <summary>
        /// The constructor allocates fifteen slots; UpdateScalerCardTestPattern reaches them
        /// through scalerCardTestPatternImages, whose largest entry is 9.
        /// </summary>
        private Image[] testPatternImages = null;
        /// <summary>
        /// A private copy of the constructor's security level; the same value is also handed to the
        /// base SecurityLevel property.
        /// </summary>
        private int securityLevel = 11;
        private ConnectionType connectionType;
        private int inpMin = 1;
        private int inpMax = 7;
        /// <summary>
        /// Set while the mouse is held on numUpDownMenuDuration, numUpDownRgbDelay or
        /// numUpDownSoDetail; one flag serves all three, and while it is set UpdateScalerCardDetail
        /// does not overwrite the displayed detail value.
        /// </summary>
        private bool mouseDown = false;
        private int startTickCount = 0;
        private string saveVidType = string.Empty;
        private bool cellClicked = false;
        private DataGridViewComboBoxCell dgvSelComboBoxCell = null;
        private ViewPort viewPort = new ViewPort(false);
        /// <summary>
        /// The last rectangle UpdateViewPort pushed, for either window; its -1 size never equals a
        /// real rectangle, so after a reset the next update always goes through.
        /// </summary>
        private Rectangle rectControl = new Rectangle(new Point(-1, -1), new Size(-1, -1));
        /// <summary>
        /// The last detail value taken from a reply, compared in numUpDownSoDetail_ValueChanged so
        /// that showing a reply does not send it back; -1 until the first valid reply.
        /// </summary>
        private int scalerCardDetail = -1;

        /// <summary>
        /// PsaRate codes of cmbSoRate's items, in the designer's order.
        /// </summary>
        private static readonly int[] scalerCardRates = { (int)PsaRate.Rate24Hz, (int)PsaRate.Rate25Hz, (int)PsaRate.Rate30Hz,
                                                          (int)PsaRate.Rate50Hz, (int)PsaRate.Rate60Hz, (int)PsaRate.Rate75Hz };

        /// <summary>
        /// testPatternImages index of each cmbSoTestPattern item, in the designer's order.
        /// </summary>
        private static readonly int[] scalerCardTestPatternImages = { 0, 1, 3, 4, 5, 6, 9 };

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.Label lblOutputView;
        private System.Windows.Forms.GroupBox groupBoxPipPresets;
        private System.Windows.Forms.ComboBox cmbPipPresetSave;
        private System.Windows.Forms.ComboBox cmbPipPresetRecall;
        private System.Windows.Forms.Button btnPipPresetRecall;
        private System.Windows.Forms.Button btnPipPresetSave;
        private System.Windows.Forms.Panel screenOutput;
        private System.Windows.Forms.Button btnPipWindow;
        private System.Windows.Forms.ContextMenuStrip contextMenuPipInput;
        private System.Windows.Forms.ToolStripMenuItem sizeToFullPipScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionAtCenterPipScreenToolStripMenuItem;
        private System.Windows.Forms.Button btnOutpWindow;
        private System.Windows.Forms.ContextMenuStrip contextMenuMainInput;
        private System.Windows.Forms.ToolStripMenuItem sizeToFullMainScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionAtCenterMainScreenToolStripMenuItem;
        private System.Windows.Forms.HScrollBar hsbPan;
        private System.Windows.Forms.NumericUpDown numUpDownZoom;
        private System.Windows.Forms.CheckBox chbFreeze;
        private System.Windows.Forms.CheckBox chbVidMute;
        private System.Windows.Forms.Button btnAutoImage;
        private System.Windows.Forms.GroupBox groupBoxPipInputs;
        private System.Windows.Forms.RadioButton radBtnPipInput7;
        private System.Windows.Forms.RadioButton radBtnPipInput6;
        private System.Windows.Forms.RadioButton radBtnPipInput5;
        private System.Windows.Forms.RadioButton radBtnPipInput4;
        private System.Windows.Forms.RadioButton radBtnPipInput3;
        private System.Windows.Forms.RadioButton radBtnPipInput2;
        private System.Windows.Forms.RadioButton radBtnPipInput1;
        private System.Windows.Forms.RadioButton radBtnPipOff;
        private System.Windows.Forms.Button btnPipSwap;
        private System.Windows.Forms.GroupBox groupBoxUserPresets;
        private System.Windows.Forms.ComboBox cmbUserPresetSave;
        private System.Windows.Forms.ComboBox cmbUserPresetRecall;
        private System.Windows.Forms.Button btnUserPresetRecall;
        private System.Windows.Forms.Button btnUserPresetSave;
        private System.Windows.Forms.VScrollBar vsbPan;
        private System.Windows.Forms.NumericUpDown numUpDownInpSettings;
        private System.Windows.Forms.NumericUpDown numUpDownImageControls;
        private System.Windows.Forms.GroupBox groupBoxPicture;
        private ExtendedListView lsvImageZoomPan;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private ExtendedListView lsvInpSettings;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private ExtendedListView lsvImageControls;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.GroupBox groupBoxInputs;
        private System.Windows.Forms.RadioButton radBtnInput7;
        private System.Windows.Forms.RadioButton radBtnInput6;
        private System.Windows.Forms.RadioButton radBtnInput5;
        private System.Windows.Forms.RadioButton radBtnInput4;
        private System.Windows.Forms.RadioButton radBtnInput3;
        private System.Windows.Forms.RadioButton radBtnInput2;
        private System.Windows.Forms.RadioButton radBtnInput1;
        private System.Windows.Forms.GroupBox groupBoxInpPresets;
        private System.Windows.Forms.ComboBox cmbInpPresetSave;
        private System.Windows.Forms.ComboBox cmbInpPresetRecall;
        private System.Windows.Forms.Button btnInpPresetRecall;
        private System.Windows.Forms.Button btnInpPresetSave;
        private System.Windows.Forms.TabPage tabPageIOConfig;
        private System.Windows.Forms.GroupBox groupBoxEdidEmulation;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbEdidRate;
        private System.Windows.Forms.ComboBox cmbEdidResolution;
        private System.Windows.Forms.GroupBox groupBoxInpConfig;
        private System.Windows.Forms.DataGridView dgvInpConfig;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInput;
        private System.Windows.Forms.DataGridViewComboBoxColumn colVidType;
        private DataGridViewDisableCheckBoxColumn colAutoImage;
        private DataGridViewDisableCheckBoxColumn colFilmMode;
        private System.Windows.Forms.GroupBox groupBoxOutpConfig;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbPolarity;
        private System.Windows.Forms.ComboBox cmbOutpType;
        private System.Windows.Forms.ComboBox cmbRate;
        private System.Windows.Forms.ComboBox cmbResolution;
        private System.Windows.Forms.TabPage tabPageAdvConfig;
        private System.Windows.Forms.GroupBox groupBoxMainAspectRatio;
        private System.Windows.Forms.RadioButton radioBtnMainAspectRatioFollow;
        private System.Windows.Forms.RadioButton radioBtnMainAspectRatioFill;
        private System.Windows.Forms.Label labelSwitchEffect;
        private System.Windows.Forms.ComboBox cmbSwitchEffect;
        private System.Windows.Forms.GroupBox groupBoxOsd;
        private System.Windows.Forms.CheckBox chbDropShadow;
        private System.Windows.Forms.GroupBox groupBoxCaptureMode;
        private System.Windows.Forms.RadioButton radioBtnExternalLocation;
        private System.Windows.Forms.RadioButton radioBtnInternalMemory;
        private System.Windows.Forms.GroupBox groupBoxMenu;
        private System.Windows.Forms.CheckBox chbMenuDuration;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbMenuDisplay;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown numUpDownMenuDuration;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.GroupBox groupBoxClock;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown numUpDownOsdClockVertPositon;
        private System.Windows.Forms.ComboBox cmbOsdClockDisplayMode;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown numUpDownOsdClockHorzPosition;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbAnnotationDisplay;
        private System.Windows.Forms.Label labelAnnotationDisplay;
        private System.Windows.Forms.Label labelCursorDisplay;
        private System.Windows.Forms.ComboBox cmbCursorDisplay;
        private System.Windows.Forms.GroupBox groupBoxAdvFeatures;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chbAutoMemory;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numUpDownRgbDelay;
        private System.Windows.Forms.CheckBox chbSwitchEffect;
        private System.Windows.Forms.CheckBox chbMtpPrePeaking;
        private System.Windows.Forms.GroupBox groupBoxTestPattern;
        private System.Windows.Forms.PictureBox pictureBoxTestPattern;
        private System.Windows.Forms.ComboBox cmbTestPattern;
        private System.Windows.Forms.TabPage tabPageScanConverter;
        private System.Windows.Forms.NumericUpDown numUpDownScanImageControls;
        private System.Windows.Forms.GroupBox groupBoxScanPicture;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox cmbScEncoder;
        private System.Windows.Forms.ComboBox cmbScHorizontal;
        private System.Windows.Forms.ComboBox cmbScFlicker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private ExtendedListView lsvScanImageControls;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.GroupBox groupBoxScanOutpConfig;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.RadioButton radBtnPalStandard;
        private System.Windows.Forms.RadioButton radBtnNtscStandard;
        private System.Windows.Forms.ComboBox cmbScanOutpFormat;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPageScaler2;
        private System.Windows.Forms.GroupBox auxGroupBoxDetail;
        private System.Windows.Forms.NumericUpDown numUpDownSoDetail;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox auxGroupBoxAspectRatio;
        private System.Windows.Forms.RadioButton radBtnAspectRatioFollow;
        private System.Windows.Forms.RadioButton radBtnAspectRatioFill;
        private System.Windows.Forms.GroupBox auxGroupBoxTestPattern;
        private System.Windows.Forms.PictureBox pictureBoxSoTestPattern;
        private System.Windows.Forms.ComboBox cmbSoTestPattern;
        private System.Windows.Forms.GroupBox auxGroupBoxOutputConfig;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cmbSoSyncFormat;
        private System.Windows.Forms.ComboBox cmbSoOutpPolarity;
        private System.Windows.Forms.ComboBox cmbSoRate;
        private System.Windows.Forms.ComboBox cmbSoResolution;
        private System.Windows.Forms.TabPage tabPageImageCapture;
        private System.Windows.Forms.GroupBox groupBoxFbRecall;
        private System.Windows.Forms.RadioButton radBtnBackground;
        private System.Windows.Forms.RadioButton radBtnForeground;
        private System.Windows.Forms.GroupBox groupBoxImageCapture;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnImageCapture;
        private System.Windows.Forms.TextBox txbSaveImageName;
        private System.Windows.Forms.GroupBox groupBoxImageRecall;
        private System.Windows.Forms.Label labImageDisplay;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnBlankImage;
        private System.Windows.Forms.Label lblFreeSpace;
        private System.Windows.Forms.Button btnImageRecall;
        private System.Windows.Forms.ListView lsvImageSave;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.Button btnPreviewCaptureImage;
        private System.Windows.Forms.Button btnDeleteCaptureImage;
        private System.Windows.Forms.TabPage tabPageFont;
        private System.Windows.Forms.GroupBox groupBoxFontSelection;
        private System.Windows.Forms.CheckBox chbDefaultFont;
        private System.Windows.Forms.Label lblFreeSpace2;
        private System.Windows.Forms.Button btnApplyFont;
        private System.Windows.Forms.Button btnDeleteFont;
        private System.Windows.Forms.ListView lsvFontFiles;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.Label lblCurFontFile;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox groupBoxFontGeneration;
        private System.Windows.Forms.ComboBox cmbFontCountry;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtFontPreview;
        private System.Windows.Forms.ComboBox cmbFontStyle;
        private System.Windows.Forms.ComboBox cmbFontType;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnFontLoad;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Timer timerQuery;
        private System.Windows.Forms.ToolTip toolTipPsa;

        #endregion

        /// <summary>
        /// Any exception, including one from InitializeComponent, is logged and not rethrown, so
        /// the object is returned even then. The part number, inputs, outputs, connection type and
        /// security level go to the base properties; the connection type and security level are
        /// also kept in private fields.
        /// </summary>
        public PsaControl(string partNum,
                          ConnectionType connType,
                          int nIn,
                          int nOut,
                          int securityLevel)
        {
            try
            {
                PartNumber = partNum;
                ConnectionType = connType;
                MaxInputs = nIn;
                MaxOutputs = nOut;
                SecurityLevel = securityLevel;
                this.securityLevel = securityLevel;
                this.connectionType = connType;
                psaCmds = new ArrayList();
                testPatternImages = new Image[15];

                InitializeComponent();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Static, so one value is shared by every PsaControl instance and read or replaced through
        /// LsvSubItemEventArgs.
        /// </summary>
        private static ExtendedSubItemEventArgs lsvSubItemEventArgs = null;

        public static ExtendedSubItemEventArgs LsvSubItemEventArgs
        {
            get
            {
                return PsaControl.lsvSubItemEventArgs;
            }
            set
            {
                PsaControl.lsvSubItemEventArgs = value;
            }
        }

        /// <summary>
        /// The device sends its firmware as a string; PSA compares it as a number.
        /// </summary>
        public new double FirmwareVersion
        {
            get
            {
                double firmware = 0.0;
                // InvariantCulture keeps '.' as the decimal point under any system locale, so
                // "1.25" gives 1.25. An unparsable or null string leaves 0.0, because TryParse
                // sets its out value to 0 on failure. Code that holds a DeviceControl reference
                // still sees the base string, since this property hides it with new.
                double.TryParse(base.FirmwareVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out firmware);
                return firmware;
            }
        }

        #region Unit Type

        /// <summary>
        /// PSA407 (60-968-xx) carries the annotator; USP507 (60-1055-xx) does not.
        /// </summary>
        private bool IsAnnotator()
        {
            // A null part number counts as no annotator; the test is a prefix match, so any suffix
            // after 60-968 qualifies.
            return PartNumber != null && PartNumber.StartsWith("60-968");
        }

        /// <summary>
        /// Only the part numbers listed at ShowAvailablePipInput have input 7.
        /// </summary>
        private bool IsUnitNoInput7()
        {
            string[] input7Units = { "60-968-11", "60-968-12", "60-968-13", "60-968-14", "60-968-15", "60-968-16",
                                     "60-1055-11", "60-1055-12", "60-1055-13", "60-1055-14", "60-1055-15", "60-1055-16" };
            // Array.IndexOf uses an exact, case-sensitive match; a null or unlisted part number
            // gives -1 and so returns true, meaning no input 7.
            return Array.IndexOf(input7Units, PartNumber) < 0;
        }

        /// <summary>
        /// The layout of the unit without annotator: the output preview and the PIP presets are
        /// shown (the panel grows to hold them), the font tab is left out.
        /// </summary>
        private void ShowUspGui()
        {
            lblOutputView.Visible = true;
            screenOutput.Visible = true;
            btnOutpWindow.Visible = true;
            groupBoxPipPresets.Visible = true;
            // Removing the page takes it out of the TabControl only; the tabPageFont field still
            // refers to it.
            tabControlMain.TabPages.Remove(tabPageFont);

            // The preview and the PIP presets lie below and right of the annotator's layout.
            tabControlMain.Size = new Size(Math.Max(tabControlMain.Width, groupBoxPipPresets.Right + 16),
                                           Math.Max(tabControlMain.Height, screenOutput.Bottom + 40));
            // Math.Max above only grows the tab control and never shrinks it; the panel is then
            // fitted around it with 4 pixels to the right and 3 below.
            this.Size = new Size(tabControlMain.Right + 4, tabControlMain.Bottom + 3);
        }

        private FontFamily GetFontType()
        {
            // GenericSerif is used while nothing is picked; otherwise the family is built from the
            // selected item's text.
            FontFamily fontFamily = FontFamily.GenericSerif;
            if (cmbFontType.SelectedItem != null)
            {
                fontFamily = new FontFamily((string)cmbFontType.SelectedItem);
            }
            return fontFamily;
        }

        private FontStyle GetFontStyle()
        {
            FontStyle fontStyle = FontStyle.Regular;
            // Only the exact item "Bold" gives bold; any other item, or no selection, gives
            // Regular.
            if ((string)cmbFontStyle.SelectedItem == "Bold")
            {
                fontStyle = FontStyle.Bold;
            }
            return fontStyle;
        }

        #endregion

        #region Resolution Tables

        /// <summary>
        /// Indexed by PsaResolution code, from Match Output at 0 to 1280x960 at 27, the same bounds
        /// the loop in BuildResolutionTables uses.
        /// </summary>
        private static readonly string[] resolutionLabels = { "Match Output", "640x480", "800x600", "852x480", "1024x768", "1024x852",
            "1024x1024", "1280x768", "1280x800", "1280x1024", "1360x765", "1360x768", "1365x768", "1366x768", "1365x1024",
            "1440x900", "1400x1050", "1680x1050", "1600x1200", "1920x1200", "480p", "576p", "720p", "1080i", "1080p",
            "2048x1080", "1080p CVT", "1280x960" };

        /// <summary>
        /// Width and height for each code, parallel to resolutionLabels. Match Output is 0 by 0;
        /// 480p is 720x480, 576p is 720x576 and 720p is 1280x720; 1080i, 1080p and 1080p CVT all
        /// share 1920x1080.
        /// </summary>
        private static readonly int[,] resolutionSizes = { { 0, 0 }, { 640, 480 }, { 800, 600 }, { 852, 480 }, { 1024, 768 }, { 1024, 852 },
            { 1024, 1024 }, { 1280, 768 }, { 1280, 800 }, { 1280, 1024 }, { 1360, 765 }, { 1360, 768 }, { 1365, 768 }, { 1366, 768 }, { 1365, 1024 },
            { 1440, 900 }, { 1400, 1050 }, { 1680, 1050 }, { 1600, 1200 }, { 1920, 1200 }, { 720, 480 }, { 720, 576 }, { 1280, 720 }, { 1920, 1080 }, { 1920, 1080 },
            { 2048, 1080 }, { 1920, 1080 }, { 1280, 960 } };

        /// <summary>
        /// Keyed by PsaResolution code; BuildResolutionTables replaces both tables together, so
        /// read them through DicOutputResolution and DicEdidEmulation to get a current build.
        /// </summary>
        private Dictionary<int, OutputResolution> dicOutputResolution = null;
        private Dictionary<int, OutputResolution> dicEdidEmulation = null;
        /// <summary>
        /// The firmware version the tables were built for; it starts as NaN, and the null check on
        /// dicOutputResolution also forces the first build.
        /// </summary>
        private double resolutionTablesFirmware = double.NaN;

        /// <summary>
        /// Output resolutions (PsaResolution 1 to 27) the unit's firmware accepts; built once per
        /// firmware version, so the combo box items stay the same objects.
        /// </summary>
        private Dictionary<int, OutputResolution> DicOutputResolution
        {
            get
            {
                BuildResolutionTables();
                return dicOutputResolution;
            }
        }

        /// <summary>
        /// EDID resolutions (PsaResolution 0 to 27) the unit's firmware accepts.
        /// </summary>
        private Dictionary<int, OutputResolution> DicEdidEmulation
        {
            get
            {
                BuildResolutionTables();
                return dicEdidEmulation;
            }
        }

        private void BuildResolutionTables()
        {
            // Rebuilds on first use and whenever the parsed firmware differs, running the validity
            // checks again for that version; otherwise the existing OutputResolution objects are
            // kept, so combo items built from them still match.
            if (dicOutputResolution == null || resolutionTablesFirmware != FirmwareVersion)
            {
                resolutionTablesFirmware = FirmwareVersion;
                dicOutputResolution = new Dictionary<int, OutputResolution>();
                dicEdidEmulation = new Dictionary<int, OutputResolution>();
                for (int resol = (int)PsaResolution.MatchOutput; resol <= (int)PsaResolution.Res1280x960; resol++)
                {
                    // Match Output is never an output resolution, but it enters the EDID table
                    // when IsValidEdidResolution accepts it.
                    if (resol != (int)PsaResolution.MatchOutput && IsValidResolution(resol))
                    {
                        dicOutputResolution.Add(resol, NewOutputResolution(resol));
                    }
                    if (IsValidEdidResolution(resol))
                    {
                        // A second call makes a separate object, so the output and EDID tables
                        // never share an entry.
                        dicEdidEmulation.Add(resol, NewOutputResolution(resol));
                    }
                }
            }
        }

        private OutputResolution NewOutputResolution(int resol)
        {
            // Each entry starts with a 60 Hz default rate, version fields of 0 and an empty
            // RefreshRateList; its label and size come from the two tables at the same code, e.g.
            // code 4 gives "1024x768", 1024 by 768.
            OutputRefreshRate defaultRate = new OutputRefreshRate((int)PsaRate.Rate60Hz, DeviceStrings.Rate60, 0, 0);
            return new OutputResolution(resol, resolutionLabels[resol], resolutionSizes[resol, 0], resolutionSizes[resol, 1], 0, 0, defaultRate);
        }

        #endregion

        #region Viewport

        /// <summary>
        /// Output size in pixels, X as width and Y as height; 1024x768 until
        /// GetResolutionSizeAndScale finds a resolution in the output table. SizeToFullScreen and
        /// PositionAtCenterScreen use it as the extent of the output.
        /// </summary>
        private Point globalResSize = new Point(1024, 768);

        /// <summary>Creates the viewport over the output preview.</summary>
        public void CreateViewPorts()
        {
            try
            {
                // The viewport is added to tabPageMain, moved to screenOutput's location and
                // brought to the front, so it covers the preview panel; the designer controls must
                // already exist when this runs.
                tabPageMain.Controls.Add(viewPort);
                viewPort.settings.viewPort = screenOutput;
                // These are the viewport's two callbacks: selecting a window drops the selection
                // at once, and moving a window turns into position commands through
                // ScreenUpdateProgram.
                viewPort.settings.SelectedControlMethod = new SelectedControlDelegate(SelectedControlProgram);
                viewPort.settings.ScreenUpdateMethod = new ScreenUpdateDelegate(ScreenUpdateProgram);
                // Slot 0 is the output window and slot 1 the PIP window; both are read-only and
                // show their text.
                viewPort.settings.controls = new Controls[] { new Controls(), new Controls() };
                viewPort.settings.controls[0].control = btnOutpWindow;
                viewPort.settings.controls[0].readOnly = true;
                viewPort.settings.controls[0].showText = true;
                viewPort.settings.controls[1].control = btnPipWindow;
                viewPort.settings.controls[1].readOnly = true;
                viewPort.settings.controls[1].showText = true;
                // The start values are the 1024x768 default at scale 1; GetResolutionSizeAndScale
                // later replaces both and resets the viewport again.
                viewPort.settings.screenRes = new Point(globalResSize.X, globalResSize.Y);
                viewPort.settings.screenScale = 1;
                viewPort.ViewPortReset();
                viewPort.Location = screenOutput.Location;
                viewPort.BringToFront();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SelectedControlProgram(Control cont)
        {
            // The selection is dropped at once, so no window stays selected after it is clicked.
            viewPort.DropSelection();
        }

        /// <summary>
        /// A window moved on the preview: the position is sent when it differs from the stored one.
        /// </summary>
        private void ScreenUpdateProgram(Control cont, Rectangle rect)
        {
            try
            {
                PsaInput inp = GetViewPortInput(cont);
                if (inp != null)
                {
                    // Stored positions carry the 2048 offset, so a stored HorzPosition of 2048 is
                    // preview X 0. Each axis is sent only when it changed, and a size change made
                    // in the preview is not sent from here.
                    if (rect.X != inp.HorzPosition - 2048)
                        SetHorzPosition(rect.X);
                    if (rect.Y != inp.VertPosition - 2048)
                        SetVertPosition(rect.Y);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The input a preview window shows: the main input for the output window, the PIP input
        /// for the PIP window.
        /// </summary>
        private PsaInput GetViewPortInput(Control cont)
        {
            PsaInput inp = null;
            if (psaData != null && cont != null)
            {
                // The output window follows InputSelect and the PIP window follows PipMode; a
                // value that IsValidInput rejects gives null, and so does any other control.
                if (cont.Equals(btnOutpWindow) && IsValidInput(psaData.InputSelect))
                    inp = (PsaInput)psaData.GetInput(psaData.InputSelect);
                else if (cont.Equals(btnPipWindow) && IsValidInput(psaData.PipMode))
                    inp = (PsaInput)psaData.GetInput(psaData.PipMode);
            }
            return inp;
        }

        /// <summary>
        /// Moves the preview window to the stored position and size of its input.
        /// </summary>
        private void UpdateViewPort(Control cont)
        {
            try
            {
                PsaInput inp = GetViewPortInput(cont);
                if (inp != null)
                {
                    // Stored values become preview coordinates through the same 2048 offset; e.g.
                    // HorzPosition 2148, VertPosition 2048 and size 640x480 give a 640 by 480
                    // rectangle at 100,0.
                    Rectangle rect = new Rectangle(inp.HorzPosition - 2048, inp.VertPosition - 2048, inp.HorzSize, inp.VertSize);
                    // rectControl holds the last rectangle pushed for either window, so only an
                    // exact repeat of that rectangle is skipped.
                    if (rect != rectControl)
                    {
                        rectControl = rect;
                        viewPort.ControlUpdate(cont, rectControl, false);
                        viewPort.SelectControl(cont, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Names the preview windows after the main and PIP inputs; the PIP window shows only
        /// while PIP is on.
        /// </summary>
        private void UpdateViewPortVideo(int input, int pipMode)
        {
            try
            {
                // Each window is labelled with its input number, e.g. "Input 3" or "PIP 5". An
                // invalid main input leaves the output window as it was, while an invalid pipMode
                // hides the PIP window.
                if (IsValidInput(input))
                {
                    btnOutpWindow.Text = "Input " + input.ToString();
                    UpdateViewPort(btnOutpWindow);
                }

                if (IsValidInput(pipMode))
                {
                    btnPipWindow.Text = "PIP " + pipMode.ToString();
                    btnPipWindow.Visible = true;
                    UpdateViewPort(btnPipWindow);
                }
                else
                {
                    btnPipWindow.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Scales the preview to the output resolution: the larger of width/360 and height/240,
        /// each plus 0.6, rounded. A resolution of no fixed size leaves the preview as it is.
        /// </summary>
        private void GetResolutionSizeAndScale(int resolution)
        {
            try
            {
                // Only codes in the output table have a size; Match Output is never in it, so that
                // code leaves the preview unchanged.
                if (DicOutputResolution.ContainsKey(resolution))
                {
                    globalResSize = new Point(DicOutputResolution[resolution].Width, DicOutputResolution[resolution].Height);
                    // For 1024x768, 1024/360+0.6 is about 3.44 and 768/240+0.6 is 3.8, so the
                    // scale is 4; for 1920x1080 the values 5.93 and 5.1 give 6. Math.Round rounds
                    // an exact midpoint to the even integer.
                    double widthScale = ((double)globalResSize.X / 360.0) + 0.6;
                    double heightScale = ((double)globalResSize.Y / 240.0) + 0.6;

                    viewPort.settings.screenRes = new Point(globalResSize.X, globalResSize.Y);
                    viewPort.settings.screenScale = (int)Math.Round(Math.Max(widthScale, heightScale));
                    viewPort.ViewPortReset();
                    // Resetting rectControl forces the next UpdateViewPort to push both windows
                    // again onto the freshly reset viewport.
                    rectControl = new Rectangle(new Point(-1, -1), new Size(-1, -1));
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The preview windows take input only while the image is neither frozen nor muted.
        /// </summary>
        private void EnableDisableInpWindows()
        {
            if (psaData != null)
            {
                // Both device values are compared with 1; any other value, 0 included, counts as
                // not frozen or not muted.
                bool enable = (psaData.Freeze != 1) && (psaData.VidMute != 1);
                btnOutpWindow.Enabled = enable;
                btnPipWindow.Enabled = enable;
            }
        }

        private void btnOutput_MouseUp(object sender, MouseEventArgs e)
        {
            // On release the window is redrawn at the position stored in psaData, not at the point
            // where it was dropped.
            UpdateViewPort(btnOutpWindow);
        }

        private void btnPipWindow_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateViewPort(btnPipWindow);
        }

        /// <summary>
        /// Each context menu entry passes its own window's button to the shared helpers below.
        /// </summary>
        private void sizeToFullMainScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SizeToFullScreen(btnOutpWindow);
        }

        private void sizeToFullPipScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SizeToFullScreen(btnPipWindow);
        }

        private void positionAtCenterMainScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PositionAtCenterScreen(btnOutpWindow);
        }

        private void positionAtCenterPipScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PositionAtCenterScreen(btnPipWindow);
        }

        /// <summary>
        /// The window takes the whole output: its size is the output resolution at position 0.
        /// </summary>
        private void SizeToFullScreen(Control cont)
        {
            try
            {
                // Nothing is sent unless psaData is set and the window's input is valid.
                if (GetViewPortInput(cont) != null)
                {
                    // Position 0 is in preview space, the same space in which ScreenUpdateProgram
                    // passes rect.X; the size is the whole output, e.g. 1024 by 768 with the
                    // default globalResSize.
                    SetHorzPosition(0);
                    SetVertPosition(0);
                    SetHorzSize(globalResSize.X);
                    SetVertSize(globalResSize.Y);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The window keeps its size and is moved to the middle of the output.
        /// </summary>
        private void PositionAtCenterScreen(Control cont)
        {
            try
            {
                PsaInput inp = GetViewPortInput(cont);
                if (inp != null)
                {
                    // Integer division: a 640x480 window on a 1024x768 output goes to 192,144, and
                    // a window larger than the output gets a negative position.
                    SetHorzPosition((globalResSize.X - inp.HorzSize) / 2);
                    SetVertPosition((globalResSize.Y - inp.VertSize) / 2);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Reply Handlers

        /// <summary>
        /// Reads the number that follows the reply tag; -1 when there is none.
        /// </summary>
        private int GetRespValue(RespEntry resp)
        {
            int value = -1;
            // Substring throws ArgumentOutOfRangeException when RxData is shorter than the tag,
            // which the reply handlers catch. An empty or non-numeric tail gives -1, as does a
            // reply that really holds -1.
            if (!int.TryParse(resp.RxData.Substring(resp.RxTag.Length), out value))
            {
                value = -1;
            }
            return value;
        }

        private void UpdateAspectRatio(RespEntry aspectRatioResp)
        {
            try
            {
                // An invalid reply goes to HandleInvalidResp with false and leaves the radio
                // buttons alone. A valid reply with a value other than Fill or Follow changes
                // nothing on screen but still clears the pending AspectRatio command.
                if (IsValidResponse(aspectRatioResp))
                {
                    int aspectRatio = GetRespValue(aspectRatioResp);
                    if (aspectRatio == (int)AspectMode.Fill)
                        radioBtnMainAspectRatioFill.Checked = true;
                    else if (aspectRatio == (int)AspectMode.Follow)
                        radioBtnMainAspectRatioFollow.Checked = true;

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.AspectRatio);
                }
                else
                {
                    HandleInvalidResp(aspectRatioResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // The catch covers ArgumentOutOfRangeException from GetRespValue's Substring or
                // from a control setter, and only writes it to the console; when it fires before
                // ClearCmd, the pending command stays queued.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates the scaler card's resolution and rate: "resolution*rate", resolution 1 is the
        /// first item of cmbSoResolution.
        /// </summary>
        private void UpdateScalerCardResolRate(RespEntry resRateResp)
        {
            // Both start at -1, so a reply with fewer than two parts changes neither combo.
            int res = -1;
            int rate = -1;

            try
            {
                if (IsValidResponse(resRateResp))
                {
                    // The text after the tag is split with DeviceStrings.AsterikDelimeter used as
                    // a regular expression. For example, a first part of "3" selects
                    // cmbSoResolution index 2, and a rate code found at scalerCardRates index 4
                    // selects cmbSoRate index 4.
                    string[] data = Regex.Split(resRateResp.RxData.Remove(0, resRateResp.RxTag.Length), DeviceStrings.AsterikDelimeter);
                    if (data.GetLength(0) > 1)
                    {
                        int.TryParse(data[0], out res);
                        int.TryParse(data[1], out rate);
                    }

                    if (res >= 1 && res <= cmbSoResolution.Items.Count)
                        cmbSoResolution.SelectedIndex = res - 1;
                    // IndexOf turns the rate code into its combo position; a code not in
                    // scalerCardRates leaves cmbSoRate as it is, and a resolution part that fails
                    // to parse becomes 0, which the check above rejects.
                    if (Array.IndexOf(scalerCardRates, rate) >= 0)
                        cmbSoRate.SelectedIndex = Array.IndexOf(scalerCardRates, rate);

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.ScalerCardResolRate);
                }
                else
                {
                    HandleInvalidResp(resRateResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        private void UpdateScalerCardOutpPolarity(RespEntry outpPolarityResp)
        {
            try
            {
                if (IsValidResponse(outpPolarityResp))
                {
                    int polarity = GetRespValue(outpPolarityResp);
                    // The polarity value is used directly as the combo index, the same mapping
                    // cmbSoOutpPolarity_SelectionChangeCommitted_1 uses when it sends the index.
                    if (IsValidOutpPolarity(polarity))
                        cmbSoOutpPolarity.SelectedIndex = polarity;

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.ScalerCardOutpPolarity);
                }
                else
                {
                    HandleInvalidResp(outpPolarityResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// As on the main output, only sync format 0 allows a polarity choice.
        /// </summary>
        private void UpdateScalerCardOutpSyncFormat(RespEntry outpSyncResp)
        {
            try
            {
                if (IsValidResponse(outpSyncResp))
                {
                    int syncFormat = GetRespValue(outpSyncResp);
                    if (IsValidOutpSyncFormat(syncFormat))
                    {
                        cmbSoSyncFormat.SelectedIndex = syncFormat;
                        cmbSoOutpPolarity.Enabled = (syncFormat == 0);
                    }

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.ScalerCardOutpSyncFormat);
                }
                else
                {
                    HandleInvalidResp(outpSyncResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        private void UpdateScalerCardAspectRatio(RespEntry aspectRatioResp)
        {
            try
            {
                if (IsValidResponse(aspectRatioResp))
                {
                    int aspectRatio = GetRespValue(aspectRatioResp);
                    if (aspectRatio == (int)AspectMode.Fill)
                        radBtnAspectRatioFill.Checked = true;
                    else if (aspectRatio == (int)AspectMode.Follow)
                        radBtnAspectRatioFollow.Checked = true;

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.ScalerCardAspectRatio);
                }
                else
                {
                    HandleInvalidResp(aspectRatioResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        private void UpdateScalerCardDetail(RespEntry detailResp)
        {
            try
            {
                if (IsValidResponse(detailResp))
                {
                    int detail = GetRespValue(detailResp);
                    if (IsValidImageValue(detail))
                    {
                        // scalerCardDetail is set before Value, so numUpDownSoDetail_ValueChanged
                        // sees the same number and sends nothing. While mouseDown is set, the
                        // display is left alone so a reply does not fight the user's clicks. A
                        // value outside the control's Minimum to Maximum makes the Value setter
                        // throw ArgumentOutOfRangeException, which is caught below.
                        scalerCardDetail = detail;
                        if (!this.mouseDown)
                            numUpDownSoDetail.Value = detail;
                    }

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.ScalerCardDetail);
                }
                else
                {
                    HandleInvalidResp(detailResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        private void UpdateScalerCardTestPattern(RespEntry testPatternResp)
        {
            try
            {
                if (IsValidResponse(testPatternResp))
                {
                    int tPattern = GetRespValue(testPatternResp);
                    // The combo index maps to an image slot through scalerCardTestPatternImages,
                    // e.g. pattern 2 shows testPatternImages[3]; an index beyond the combo's items
                    // changes nothing.
                    if (0 <= tPattern && tPattern < cmbSoTestPattern.Items.Count)
                    {
                        cmbSoTestPattern.SelectedIndex = tPattern;
                        pictureBoxSoTestPattern.Image = testPatternImages[scalerCardTestPatternImages[tPattern]];
                    }

                    if (psaCmds.Count > 0)
                        ClearCmd(CmdName.ScalerCardTestPattern);
                }
                else
                {
                    HandleInvalidResp(testPatternResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        private void UpdateOsdClockDisplayMode(RespEntry displayModeResp)
        {
            try
            {
                if (IsValidResponse(displayModeResp))
                {
                    int displayMode = GetRespValue(displayModeResp);
                    // Unlike the aspect and scaler card handlers, an invalid reply is not passed
                    // to HandleInvalidResp, and the pending OsdClockDisplayMode command is cleared
                    // whether the reply was valid or not.
                    if (psaData != null && IsClockDisplayMode(displayMode))
                    {
                        psaData.OsdClockDisplayMode = displayMode;
                        // psaData is written before the combo, and the mode accepted by
                        // IsClockDisplayMode is used directly as the combo index.
                        cmbOsdClockDisplayMode.SelectedIndex = displayMode;
                    }
                }
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.OsdClockDisplayMode);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Capture mode 0 saves to internal memory, 1 to an external location.
        /// </summary>
        private void UpdateOsdCaptureMode(RespEntry captureModeResp)
        {
            try
            {
                if (IsValidResponse(captureModeResp))
                {
                    int captureMode = GetRespValue(captureModeResp);
                    // psaData and both radio buttons change only for 0 or 1; any other value
                    // leaves them as they were.
                    if (psaData != null && (captureMode == 0 || captureMode == 1))
                    {
                        psaData.OsdCaptureMode = captureMode;
                        radioBtnInternalMemory.Checked = (captureMode == 0);
                        radioBtnExternalLocation.Checked = (captureMode == 1);
                    }
                }
                // The pending command is cleared on any reply, valid or not, as in
                // UpdateOsdClockDisplayMode.
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.OsdCaptureMode);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        private void UpdateDropShadow(RespEntry dropShadowResp)
        {
            try
            {
                if (IsValidResponse(dropShadowResp))
                {
                    int dropShadow = GetRespValue(dropShadowResp);
                    // Only the OnOff.Off and OnOff.On codes are accepted; the check box is ticked
                    // for On.
                    if (psaData != null && (dropShadow == (int)OnOff.Off || dropShadow == (int)OnOff.On))
                    {
                        psaData.DropShadow = dropShadow;
                        chbDropShadow.Checked = (dropShadow == (int)OnOff.On);
                    }
                }
                // The pending command is cleared on any reply, as in the other OSD handlers.
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.DropShadow);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// After a reset the device settings are read again.
        /// </summary>
        private void UpdateSystemReset(RespEntry resetResp)
        {
            // An invalid reply is ignored here: it is not passed to HandleInvalidResp, the
            // settings are not read again, and the pending command stays.
            if (IsValidResponse(resetResp))
            {
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.SystemReset);
                // The re-query runs after the pending command is cleared.
                QueryDeviceSettings();
            }
        }

        private void UpdateAbsoluteReset(RespEntry resetResp)
        {
            if (IsValidResponse(resetResp))
            {
                if (psaCmds.Count > 0)
                    ClearCmd(CmdName.AbsoluteReset);
                // The same flow as UpdateSystemReset, for the AbsoluteReset command.
                QueryDeviceSettings();
            }
        }

        /// <summary>
        /// Queues the queries InitDeviceControl sends at start.
        /// </summary>
        private void QueryDeviceSettings()
        {
            QueryGlobalData();
            QueryInpConfig();
            QueryOutpConfig();
            QueryAdvancedConfig();
            QueryOnScreenDisplayConfig();
            // The scan converter and scaler card are queried only while their tab pages are still
            // in tabControlMain, so removing a page also stops its queries.
            if (tabControlMain.TabPages.Contains(tabPageScanConverter))
                QueryScanConverter();
            if (tabControlMain.TabPages.Contains(tabPageScaler2))
                QueryScalerCard();
            QueryInfoRequest();
        }

        #endregion

        #region Device Files

        /// <summary>
        /// Asks the device for its file list; the reply fills the image and font lists.
        /// </summary>
        private void ShowDeviceFiles()
        {
            // A View command with the single parameter "LF", raised through OnControlCmdEvent with
            // args passed by ref, instead of being queued in psaCmds like the Set commands.
            object[] p = { "LF" };
            CtrlCmdEventArgs args = new CtrlCmdEventArgs(CmdName.ListFilesInDirectory, CmdType.View, p, null, false);
            OnControlCmdEvent(ref args);
        }

        /// <summary>
        /// Each record is "name date GMT size\r\n": images (.bmp) go to lsvImageSave, fonts (.fnt)
        /// to lsvFontFiles; a trailing "... Bytes Left" line gives the free space.
        /// </summary>
        private void UpdateDirectoryList(RespEntry respData)
        {
            try
            {
                if (IsValidResponse(respData) && respData.RxData != null)
                {
                    string data = respData.RxData;
                    // Both lists are cleared before parsing, so a valid reply that holds no
                    // records leaves them empty.
                    lsvImageSave.Items.Clear();
                    lsvFontFiles.Items.Clear();

                    while (data.Length > 0)
                    {
                        // Each pass searches what remains of data; records already handled have
                        // been cut from its front at the end of the pass before.
                        int nIndex = data.IndexOf(" ");
                        int nIndex2 = data.IndexOf("GMT");
                        int nIndex3 = data.IndexOf("\r\n");
                        // A record needs a space, then "GMT" after it, then CRLF after that. The
                        // first line that fails this, such as the "Bytes Left" line with no GMT,
                        // ends the loop and stays in data.
                        if (nIndex < 0 || nIndex2 < nIndex || nIndex3 < nIndex2)
                            break;

                        string devicePath = data.Substring(0, nIndex);
                        // For "/a.bmp X GMT 42\r\n" the space is at 6, GMT at 9 and CRLF at 15:
                        // the path is "/a.bmp", the date runs 5 characters from 7 and keeps "X
                        // GMT", the size is "42" and the name is "a.bmp".
                        string fileDate = data.Substring(nIndex + 1, nIndex2 - nIndex + 2).Trim();
                        string fileSize = data.Substring(nIndex2 + 3, nIndex3 - (nIndex2 + 3)).Trim();
                        string fileName = devicePath.Substring(devicePath.LastIndexOf('/') + 1);

                        ListViewItem item = new ListViewItem(new string[] { fileName, fileDate, fileSize });
                        // Tag keeps the full device path for delete and preview; the item's Text
                        // is only the file name, which the font handlers send to SetTextFont.
                        item.Tag = devicePath;
                        // Case is ignored, and files that are neither .bmp nor .fnt are parsed but
                        // not listed.
                        if (fileName.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase))
                            lsvImageSave.Items.Add(item);
                        else if (fileName.EndsWith(".fnt", StringComparison.OrdinalIgnoreCase))
                            lsvFontFiles.Items.Add(item);

                        // Skips past the CRLF; the loop also ends when data is used up.
                        data = data.Substring(nIndex3 + 2);
                    }

                    // After the loop, data starts at the first line that did not parse; e.g. "5000
                    // Bytes Left" shows "Free Space: 5000 Bytes" on both tabs. Without that text
                    // both labels keep their old value.
                    int bytesLeft = data.IndexOf("Bytes Left", StringComparison.OrdinalIgnoreCase);
                    if (bytesLeft >= 0)
                    {
                        lblFreeSpace.Text = "Free Space: " + data.Substring(0, bytesLeft).Trim() + " Bytes";
                        lblFreeSpace2.Text = lblFreeSpace.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The device path of the list's selected file, or null after telling the user why there
        /// is none.
        /// </summary>
        private string GetSelectedDeviceFile(ListView listView)
        {
            string devicePath = null;
            // An empty list and a missing selection each get their own warning; only the first
            // selected item is used.
            if (listView.Items.Count == 0)
            {
                MessageBox.Show(DeviceStrings.FileNotAvailable, DeviceName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (listView.SelectedItems.Count == 0)
            {
                MessageBox.Show(DeviceStrings.FileSelected, DeviceName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                devicePath = (string)listView.SelectedItems[0].Tag;
            }
            return devicePath;
        }

        private void btnBlankImage_Click(object sender, EventArgs e)
        {
            BlankCurrentImage();
        }

        private void btnDeleteCaptureImage_Click(object sender, EventArgs e)
        {
            string devicePath = GetSelectedDeviceFile(lsvImageSave);
            if (devicePath != null)
            {
                // The list is requested again after the delete, so it changes once the device's
                // reply arrives.
                OnDeleteDeviceFileEvent(devicePath);
                ShowDeviceFiles();
            }
        }

        /// <summary>
        /// Copies the selected image from the device to the temporary folder and shows it.
        /// </summary>
        private void btnPreviewCaptureImage_Click(object sender, EventArgs e)
        {
            try
            {
                string devicePath = GetSelectedDeviceFile(lsvImageSave);
                if (devicePath != null)
                {
                    string folder = Path.GetTempPath();
                    // The local copy goes to the temp folder under the part of the path after the
                    // last '/'; the preview opens only when the transfer reports success and the
                    // file is there.
                    string localFile = Path.Combine(folder, devicePath.Substring(devicePath.LastIndexOf('/') + 1));
                    if (OnGetFileFromDeviceEvent(devicePath, folder) && File.Exists(localFile))
                    {
                        // Image.FromFile keeps the file open until the image is disposed; both are
                        // disposed only after the modal dialog closes, and the picture box is
                        // disposed with the form as one of its controls.
                        using (Image image = Image.FromFile(localFile))
                        using (Form previewForm = new Form())
                        {
                            PictureBox pictureBox = new PictureBox();
                            pictureBox.Dock = DockStyle.Fill;
                            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                            pictureBox.Image = image;
                            previewForm.Text = Path.GetFileName(localFile);
                            previewForm.ClientSize = new Size(360, 240);
                            previewForm.Controls.Add(pictureBox);
                            previewForm.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void cmbFontType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Both font combos rebuild the preview font at 9.75 points from both current
            // selections, so either change shows the combined result.
            txtFontPreview.Font = new Font(GetFontType(), 9.75F, GetFontStyle(), GraphicsUnit.Point, (byte)0);
        }

        private void cmbFontStyle_SelectionChangeCommitted(object sender, EventArgs e)
        {
            txtFontPreview.Font = new Font(GetFontType(), 9.75F, GetFontStyle(), GraphicsUnit.Point, (byte)0);
        }

        /// <summary>
        /// Font "0" is the device's default font.
        /// </summary>
        private void chbDefaultFont_Click(object sender, EventArgs e)
        {
            if (chbDefaultFont.Checked)
            {
                // Unticking sends the selected font's name when a font is selected; with no
                // selection nothing is sent.
                SetTextFont("0");
            }
            else if (lsvFontFiles.SelectedItems.Count > 0)
            {
                SetTextFont(lsvFontFiles.SelectedItems[0].Text);
            }
        }

        /// <summary>
        /// Loads a font file from the computer to the device.
        /// </summary>
        private void btnFontLoad_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = "Font files (*.fnt)|*.fnt";
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The file goes to the device root as "/" plus its name; a failed upload
                        // shows an error, and the file list is requested again either way.
                        if (!OnUploadFileToDeviceEvent(openFileDialog.FileName, "/" + Path.GetFileName(openFileDialog.FileName)))
                        {
                            MessageBox.Show(string.Format(DeviceStrings.ErrorSettingToRootForFile, Path.GetFileName(openFileDialog.FileName)),
                                DeviceName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        ShowDeviceFiles();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void btnApplyFont_Click(object sender, EventArgs e)
        {
            string devicePath = GetSelectedDeviceFile(lsvFontFiles);
            if (devicePath != null)
            {
                // The item's Text, the file name, is sent and not the device path above; the path
                // only shows that a selection exists.
                SetTextFont(lsvFontFiles.SelectedItems[0].Text);
            }
        }

        private void btnDeleteFont_Click(object sender, EventArgs e)
        {
            // The same select, delete and refresh sequence as the image delete, on the font list.
            string devicePath = GetSelectedDeviceFile(lsvFontFiles);
            if (devicePath != null)
            {
                OnDeleteDeviceFileEvent(devicePath);
                ShowDeviceFiles();
            }
        }

        #endregion

        #region Designer Handlers

        private void cmbEdidResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedItem is an OutputResolution from the EDID table; any other item, or no
            // selection, does nothing.
            OutputResolution edidResolution = cmbEdidResolution.SelectedItem as OutputResolution;
            if (edidResolution != null)
            {
                try
                {
                    // The current rate stays when the new resolution offers it, else 60 Hz, else
                    // the first rate listed.
                    int curRate = (cmbEdidRate.SelectedIndex >= 0) ? GetNumericRate((string)cmbEdidRate.Items[cmbEdidRate.SelectedIndex]) : -1;
                    // PopulateRate refills cmbEdidRate for the new resolution, which is why
                    // curRate is read before it.
                    PopulateRate(edidResolution.ResolutionId, cmbEdidRate);
                    int newRate = -1;
                    // With items for rates A, 60 Hz and B and current rate B: A sets newRate to
                    // the first item, the 60 Hz item replaces it, and B matches and breaks, giving
                    // B. With the current rate absent the result is 60 Hz, and without a 60 Hz
                    // item it is the first item.
                    for (int i = 0; i < cmbEdidRate.Items.Count; i++)
                    {
                        int rate = GetNumericRate((string)cmbEdidRate.Items[i]);
                        if (rate == curRate)
                        {
                            newRate = rate;
                            break;
                        }
                        if (rate == (int)PsaRate.Rate60Hz)
                            newRate = rate;
                        else if (newRate != (int)PsaRate.Rate60Hz)
                            newRate = GetNumericRate((string)cmbEdidRate.Items[0]);
                    }

                    // An empty rate list leaves newRate at -1 and nothing is sent; otherwise
                    // resolution and rate are sent together, even when the rate stayed the same.
                    if (newRate != -1)
                        SetEdidResolRate(edidResolution.ResolutionId, newRate);
                }
                catch (Exception ex)
                {
                    LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        private void cmbEdidRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OutputResolution edidResolution = cmbEdidResolution.SelectedItem as OutputResolution;
            if (edidResolution != null && cmbEdidRate.SelectedIndex >= 0)
            {
                try
                {
                    // The rate is sent as the code GetNumericRate makes from the item's text,
                    // together with the selected resolution's id.
                    SetEdidResolRate(edidResolution.ResolutionId, GetNumericRate((string)cmbEdidRate.Items[cmbEdidRate.SelectedIndex]));
                }
                catch (Exception ex)
                {
                    LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Either combo sends both values, so changing one resends the other's current choice.
        /// </summary>
        private void cmbSoResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetScalerCardResolRateFromCombos();
        }

        private void cmbSoRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetScalerCardResolRateFromCombos();
        }

        /// <summary>
        /// The scaler card takes resolution and rate together; both combos must hold a choice.
        /// </summary>
        private void SetScalerCardResolRateFromCombos()
        {
            if (cmbSoResolution.SelectedIndex >= 0 && cmbSoRate.SelectedIndex >= 0)
            {
                // The resolution code is the index plus 1 and the rate is the scalerCardRates
                // entry; e.g. the first resolution with the fifth rate item sends 1 and
                // PsaRate.Rate60Hz.
                SetScalerCardResolRate(cmbSoResolution.SelectedIndex + 1, scalerCardRates[cmbSoRate.SelectedIndex]);
            }
        }

        private void cmbSoOutpPolarity_SelectionChangeCommitted_1(object sender, EventArgs e)
        {
            // The combo index is the device value, as UpdateScalerCardOutpPolarity reads it back.
            SetScalerCardOutpPolarity(cmbSoOutpPolarity.SelectedIndex);
        }

        private void cmbSoSyncFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetScalerCardOutpSyncFormat(cmbSoSyncFormat.SelectedIndex);
        }

        private void cmbSoTestPattern_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetScalerCardTestPattern(cmbSoTestPattern.SelectedIndex);
        }

        private void numUpDownSoDetail_ValueChanged(object sender, EventArgs e)
        {
            // The decimal Value is cast to int, which drops any fraction.
            int value = (int)numUpDownSoDetail.Value;
            // A value shown from the device's reply is not sent back.
            if (value != scalerCardDetail)
            {
                SetScalerCardDetail(value);
            }
        }

        private void radBtnAspectRatioFill_Click(object sender, EventArgs e)
        {
            // Click, unlike CheckedChanged, is not raised when the reply handlers set Checked, so
            // showing a reply does not send a command back.
            SetScalerCardAspectRatio((int)AspectMode.Fill);
        }

        private void radBtnAspectRatioFollow_Click(object sender, EventArgs e)
        {
            SetScalerCardAspectRatio((int)AspectMode.Follow);
        }

        private void radioBtnMainAspectRatioFill_Click(object sender, EventArgs e)
        {
            SetAspectRatio((int)AspectMode.Fill);
        }

        private void radioBtnMainAspectRatioFollow_Click(object sender, EventArgs e)
        {
            SetAspectRatio((int)AspectMode.Follow);
        }

        private void cmbSwitchEffect_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetSwitchEffect(cmbSwitchEffect.SelectedIndex);
        }

        private void cmbOsdClockDisplayMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetOsdClockDisplayMode(cmbOsdClockDisplayMode.SelectedIndex);
        }

        private void chbDropShadow_Click(object sender, EventArgs e)
        {
            // Click is not raised when UpdateDropShadow sets Checked, so only the user's clicks
            // queue a command. The new state is queued as a Ready Set command, the timer is
            // enabled, and UpdateDropShadow clears the DropShadow entry when the reply comes.
            object[] p = { chbDropShadow.Checked ? (int)OnOff.On : (int)OnOff.Off };
            CmdEntry cmd = new CmdEntry(CmdName.DropShadow, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        private void radioBtnExternalLocation_Click(object sender, EventArgs e)
        {
            SetOsdCaptureMode(1);
        }

        private void radioBtnInternalMemory_Click(object sender, EventArgs e)
        {
            SetOsdCaptureMode(0);
        }

        private void SetOsdCaptureMode(int captureMode)
        {
            // The same queue-and-timer path as chbDropShadow_Click; the two radio buttons pass the
            // values UpdateOsdCaptureMode reads back.
            object[] p = { captureMode };
            CmdEntry cmd = new CmdEntry(CmdName.OsdCaptureMode, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        private void numUpDownMenuDuration_MouseDown(object sender, MouseEventArgs e)
        {
            // All three numeric boxes share SetTickCount, ResetTickCount and the single mouseDown
            // flag: pressing any of them sets it and releasing clears it.
            SetTickCount();
            mouseDown = true;
        }

        private void numUpDownMenuDuration_MouseUp(object sender, MouseEventArgs e)
        {
            ResetTickCount();
            mouseDown = false;
        }

        private void numUpDownRgbDelay_MouseDown(object sender, MouseEventArgs e)
        {
            SetTickCount();
            mouseDown = true;
        }

        private void numUpDownRgbDelay_MouseUp(object sender, MouseEventArgs e)
        {
            ResetTickCount();
            mouseDown = false;
        }

        private void numUpDownSoDetail_MouseDown(object sender, MouseEventArgs e)
        {
            SetTickCount();
            mouseDown = true;
        }

        private void numUpDownSoDetail_MouseUp(object sender, MouseEventArgs e)
        {
            ResetTickCount();
            mouseDown = false;
        }

        #endregion

        #region Exception Handling
        public void LogException(string ex, string exMethod)
        {
            try
            {
                // Line breaks become spaces so each log entry stays on one line; a null message
                // throws here and, like a failing log event, only reaches the console.
                ex = ex.Replace("\r\n", " ");
                OnLogErrorEvent(ex, exMethod);
            }
            catch (Exception e)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, e.Message);
            }
        }
        #endregion
    }
}
