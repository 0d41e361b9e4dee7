namespace DeviceCtrlLibrary
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    using Timer = System.Windows.Forms.Timer;
    using TrackEvent = System.Windows.Forms.ScrollEventArgs;

    public partial class PsaControl : DeviceControl
    {
        #region Component Designer generated code
        /// <summary>
        /// Builds every tab and wires its handlers while layout is suspended. Fields such as
        /// defaultInterval and pixelPhaseMax must hold their values before this runs, since they
        /// set control limits.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PsaControl));
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.lblOutputView = new System.Windows.Forms.Label();
            this.groupBoxPipPresets = new System.Windows.Forms.GroupBox();
            this.cmbPipPresetSave = new System.Windows.Forms.ComboBox();
            this.cmbPipPresetRecall = new System.Windows.Forms.ComboBox();
            this.btnPipPresetRecall = new System.Windows.Forms.Button();
            this.btnPipPresetSave = new System.Windows.Forms.Button();
            this.screenOutput = new System.Windows.Forms.Panel();
            this.btnPipWindow = new System.Windows.Forms.Button();
            this.contextMenuPipInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeToFullPipScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionAtCenterPipScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOutpWindow = new System.Windows.Forms.Button();
            this.contextMenuMainInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeToFullMainScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionAtCenterMainScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hsbPan = new System.Windows.Forms.HScrollBar();
            this.numUpDownZoom = new System.Windows.Forms.NumericUpDown();
            this.chbFreeze = new System.Windows.Forms.CheckBox();
            this.chbVidMute = new System.Windows.Forms.CheckBox();
            this.btnAutoImage = new System.Windows.Forms.Button();
            this.groupBoxPipInputs = new System.Windows.Forms.GroupBox();
            this.radBtnPipInput7 = new System.Windows.Forms.RadioButton();
            this.radBtnPipInput6 = new System.Windows.Forms.RadioButton();
            this.radBtnPipInput5 = new System.Windows.Forms.RadioButton();
            this.radBtnPipInput4 = new System.Windows.Forms.RadioButton();
            this.radBtnPipInput3 = new System.Windows.Forms.RadioButton();
            this.radBtnPipInput2 = new System.Windows.Forms.RadioButton();
            this.radBtnPipInput1 = new System.Windows.Forms.RadioButton();
            this.radBtnPipOff = new System.Windows.Forms.RadioButton();
            this.btnPipSwap = new System.Windows.Forms.Button();
            this.groupBoxUserPresets = new System.Windows.Forms.GroupBox();
            this.cmbUserPresetSave = new System.Windows.Forms.ComboBox();
            this.cmbUserPresetRecall = new System.Windows.Forms.ComboBox();
            this.btnUserPresetRecall = new System.Windows.Forms.Button();
            this.btnUserPresetSave = new System.Windows.Forms.Button();
            this.vsbPan = new System.Windows.Forms.VScrollBar();
            this.numUpDownInpSettings = new System.Windows.Forms.NumericUpDown();
            this.numUpDownImageControls = new System.Windows.Forms.NumericUpDown();
            this.groupBoxPicture = new System.Windows.Forms.GroupBox();
            this.lsvImageZoomPan = new ExtendedListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.lsvInpSettings = new ExtendedListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.lsvImageControls = new ExtendedListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxInputs = new System.Windows.Forms.GroupBox();
            this.radBtnInput7 = new System.Windows.Forms.RadioButton();
            this.radBtnInput6 = new System.Windows.Forms.RadioButton();
            this.radBtnInput5 = new System.Windows.Forms.RadioButton();
            this.radBtnInput4 = new System.Windows.Forms.RadioButton();
            this.radBtnInput3 = new System.Windows.Forms.RadioButton();
            this.radBtnInput2 = new System.Windows.Forms.RadioButton();
            this.radBtnInput1 = new System.Windows.Forms.RadioButton();
            this.groupBoxInpPresets = new System.Windows.Forms.GroupBox();
            this.cmbInpPresetSave = new System.Windows.Forms.ComboBox();
            this.cmbInpPresetRecall = new System.Windows.Forms.ComboBox();
            this.btnInpPresetRecall = new System.Windows.Forms.Button();
            this.btnInpPresetSave = new System.Windows.Forms.Button();
            this.tabPageIOConfig = new System.Windows.Forms.TabPage();
            this.groupBoxEdidEmulation = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbEdidRate = new System.Windows.Forms.ComboBox();
            this.cmbEdidResolution = new System.Windows.Forms.ComboBox();
            this.groupBoxInpConfig = new System.Windows.Forms.GroupBox();
            this.dgvInpConfig = new System.Windows.Forms.DataGridView();
            this.colInput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVidType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAutoImage = new DataGridViewDisableCheckBoxColumn();
            this.colFilmMode = new DataGridViewDisableCheckBoxColumn();
            this.groupBoxOutpConfig = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbPolarity = new System.Windows.Forms.ComboBox();
            this.cmbOutpType = new System.Windows.Forms.ComboBox();
            this.cmbRate = new System.Windows.Forms.ComboBox();
            this.cmbResolution = new System.Windows.Forms.ComboBox();
            this.tabPageAdvConfig = new System.Windows.Forms.TabPage();
            this.groupBoxMainAspectRatio = new System.Windows.Forms.GroupBox();
            this.radioBtnMainAspectRatioFollow = new System.Windows.Forms.RadioButton();
            this.radioBtnMainAspectRatioFill = new System.Windows.Forms.RadioButton();
            this.labelSwitchEffect = new System.Windows.Forms.Label();
            this.cmbSwitchEffect = new System.Windows.Forms.ComboBox();
            this.groupBoxOsd = new System.Windows.Forms.GroupBox();
            this.chbDropShadow = new System.Windows.Forms.CheckBox();
            this.groupBoxCaptureMode = new System.Windows.Forms.GroupBox();
            this.radioBtnExternalLocation = new System.Windows.Forms.RadioButton();
            this.radioBtnInternalMemory = new System.Windows.Forms.RadioButton();
            this.groupBoxMenu = new System.Windows.Forms.GroupBox();
            this.chbMenuDuration = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbMenuDisplay = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.numUpDownMenuDuration = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBoxClock = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.numUpDownOsdClockVertPositon = new System.Windows.Forms.NumericUpDown();
            this.cmbOsdClockDisplayMode = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.numUpDownOsdClockHorzPosition = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbAnnotationDisplay = new System.Windows.Forms.ComboBox();
            this.labelAnnotationDisplay = new System.Windows.Forms.Label();
            this.labelCursorDisplay = new System.Windows.Forms.Label();
            this.cmbCursorDisplay = new System.Windows.Forms.ComboBox();
            this.groupBoxAdvFeatures = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chbAutoMemory = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.numUpDownRgbDelay = new System.Windows.Forms.NumericUpDown();
            this.chbSwitchEffect = new System.Windows.Forms.CheckBox();
            this.chbMtpPrePeaking = new System.Windows.Forms.CheckBox();
            this.groupBoxTestPattern = new System.Windows.Forms.GroupBox();
            this.pictureBoxTestPattern = new System.Windows.Forms.PictureBox();
            this.cmbTestPattern = new System.Windows.Forms.ComboBox();
            this.tabPageScanConverter = new System.Windows.Forms.TabPage();
            this.numUpDownScanImageControls = new System.Windows.Forms.NumericUpDown();
            this.groupBoxScanPicture = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbScEncoder = new System.Windows.Forms.ComboBox();
            this.cmbScHorizontal = new System.Windows.Forms.ComboBox();
            this.cmbScFlicker = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lsvScanImageControls = new ExtendedListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxScanOutpConfig = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.radBtnPalStandard = new System.Windows.Forms.RadioButton();
            this.radBtnNtscStandard = new System.Windows.Forms.RadioButton();
            this.cmbScanOutpFormat = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageScaler2 = new System.Windows.Forms.TabPage();
            this.auxGroupBoxDetail = new System.Windows.Forms.GroupBox();
            this.numUpDownSoDetail = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.auxGroupBoxAspectRatio = new System.Windows.Forms.GroupBox();
            this.radBtnAspectRatioFollow = new System.Windows.Forms.RadioButton();
            this.radBtnAspectRatioFill = new System.Windows.Forms.RadioButton();
            this.auxGroupBoxTestPattern = new System.Windows.Forms.GroupBox();
            this.pictureBoxSoTestPattern = new System.Windows.Forms.PictureBox();
            this.cmbSoTestPattern = new System.Windows.Forms.ComboBox();
            this.auxGroupBoxOutputConfig = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbSoSyncFormat = new System.Windows.Forms.ComboBox();
            this.cmbSoOutpPolarity = new System.Windows.Forms.ComboBox();
            this.cmbSoRate = new System.Windows.Forms.ComboBox();
            this.cmbSoResolution = new System.Windows.Forms.ComboBox();
            this.tabPageImageCapture = new System.Windows.Forms.TabPage();
            this.groupBoxFbRecall = new System.Windows.Forms.GroupBox();
            this.radBtnBackground = new System.Windows.Forms.RadioButton();
            this.radBtnForeground = new System.Windows.Forms.RadioButton();
            this.groupBoxImageCapture = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImageCapture = new System.Windows.Forms.Button();
            this.txbSaveImageName = new System.Windows.Forms.TextBox();
            this.groupBoxImageRecall = new System.Windows.Forms.GroupBox();
            this.labImageDisplay = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnBlankImage = new System.Windows.Forms.Button();
            this.lblFreeSpace = new System.Windows.Forms.Label();
            this.btnImageRecall = new System.Windows.Forms.Button();
            this.lsvImageSave = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.btnPreviewCaptureImage = new System.Windows.Forms.Button();
            this.btnDeleteCaptureImage = new System.Windows.Forms.Button();
            this.tabPageFont = new System.Windows.Forms.TabPage();
            this.groupBoxFontSelection = new System.Windows.Forms.GroupBox();
            this.chbDefaultFont = new System.Windows.Forms.CheckBox();
            this.lblFreeSpace2 = new System.Windows.Forms.Label();
            this.btnApplyFont = new System.Windows.Forms.Button();
            this.btnDeleteFont = new System.Windows.Forms.Button();
            this.lsvFontFiles = new System.Windows.Forms.ListView();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.lblCurFontFile = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBoxFontGeneration = new System.Windows.Forms.GroupBox();
            this.cmbFontCountry = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFontPreview = new System.Windows.Forms.TextBox();
            this.cmbFontStyle = new System.Windows.Forms.ComboBox();
            this.cmbFontType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnFontLoad = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.timerQuery = new System.Windows.Forms.Timer(this.components);
            this.toolTipPsa = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.groupBoxPipPresets.SuspendLayout();
            this.screenOutput.SuspendLayout();
            this.contextMenuPipInput.SuspendLayout();
            this.contextMenuMainInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownZoom)).BeginInit();
            this.groupBoxPipInputs.SuspendLayout();
            this.groupBoxUserPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInpSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownImageControls)).BeginInit();
            this.groupBoxPicture.SuspendLayout();
            this.groupBoxInputs.SuspendLayout();
            this.groupBoxInpPresets.SuspendLayout();
            this.tabPageIOConfig.SuspendLayout();
            this.groupBoxEdidEmulation.SuspendLayout();
            this.groupBoxInpConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInpConfig)).BeginInit();
            this.groupBoxOutpConfig.SuspendLayout();
            this.tabPageAdvConfig.SuspendLayout();
            this.groupBoxMainAspectRatio.SuspendLayout();
            this.groupBoxOsd.SuspendLayout();
            this.groupBoxCaptureMode.SuspendLayout();
            this.groupBoxMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownMenuDuration)).BeginInit();
            this.groupBoxClock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownOsdClockVertPositon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownOsdClockHorzPosition)).BeginInit();
            this.groupBoxAdvFeatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRgbDelay)).BeginInit();
            this.groupBoxTestPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPattern)).BeginInit();
            this.tabPageScanConverter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownScanImageControls)).BeginInit();
            this.groupBoxScanPicture.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBoxScanOutpConfig.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPageScaler2.SuspendLayout();
            this.auxGroupBoxDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownSoDetail)).BeginInit();
            this.auxGroupBoxAspectRatio.SuspendLayout();
            this.auxGroupBoxTestPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSoTestPattern)).BeginInit();
            this.auxGroupBoxOutputConfig.SuspendLayout();
            this.tabPageImageCapture.SuspendLayout();
            this.groupBoxFbRecall.SuspendLayout();
            this.groupBoxImageCapture.SuspendLayout();
            this.groupBoxImageRecall.SuspendLayout();
            this.tabPageFont.SuspendLayout();
            this.groupBoxFontSelection.SuspendLayout();
            this.groupBoxFontGeneration.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageMain);
            this.tabControlMain.Controls.Add(this.tabPageIOConfig);
            this.tabControlMain.Controls.Add(this.tabPageAdvConfig);
            this.tabControlMain.Controls.Add(this.tabPageScanConverter);
            this.tabControlMain.Controls.Add(this.tabPageScaler2);
            this.tabControlMain.Controls.Add(this.tabPageImageCapture);
            this.tabControlMain.Controls.Add(this.tabPageFont);
            this.tabControlMain.Location = new System.Drawing.Point(3, 3);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(721, 431);
            this.tabControlMain.TabIndex = 12;
            // 
            // tabPageMain
            // 
            this.tabPageMain.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageMain.Controls.Add(this.lblOutputView);
            this.tabPageMain.Controls.Add(this.groupBoxPipPresets);
            this.tabPageMain.Controls.Add(this.screenOutput);
            this.tabPageMain.Controls.Add(this.hsbPan);
            this.tabPageMain.Controls.Add(this.numUpDownZoom);
            this.tabPageMain.Controls.Add(this.chbFreeze);
            this.tabPageMain.Controls.Add(this.chbVidMute);
            this.tabPageMain.Controls.Add(this.btnAutoImage);
            this.tabPageMain.Controls.Add(this.groupBoxPipInputs);
            this.tabPageMain.Controls.Add(this.groupBoxUserPresets);
            this.tabPageMain.Controls.Add(this.vsbPan);
            this.tabPageMain.Controls.Add(this.numUpDownInpSettings);
            this.tabPageMain.Controls.Add(this.numUpDownImageControls);
            this.tabPageMain.Controls.Add(this.groupBoxPicture);
            this.tabPageMain.Controls.Add(this.groupBoxInputs);
            this.tabPageMain.Controls.Add(this.groupBoxInpPresets);
            this.tabPageMain.Location = new System.Drawing.Point(4, 22);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMain.Size = new System.Drawing.Size(713, 405);
            this.tabPageMain.TabIndex = 0;
            this.tabPageMain.Text = "Control";
            // 
            // lblOutputView
            // 
            this.lblOutputView.AutoSize = true;
            this.lblOutputView.Location = new System.Drawing.Point(558, 472);
            this.lblOutputView.Name = "lblOutputView";
            this.lblOutputView.Size = new System.Drawing.Size(65, 13);
            this.lblOutputView.TabIndex = 62;
            this.lblOutputView.Text = "Output View";
            this.lblOutputView.Visible = false;
            // 
            // groupBoxPipPresets
            // 
            this.groupBoxPipPresets.Controls.Add(this.cmbPipPresetSave);
            this.groupBoxPipPresets.Controls.Add(this.cmbPipPresetRecall);
            this.groupBoxPipPresets.Controls.Add(this.btnPipPresetRecall);
            this.groupBoxPipPresets.Controls.Add(this.btnPipPresetSave);
            this.groupBoxPipPresets.Location = new System.Drawing.Point(544, 504);
            this.groupBoxPipPresets.Name = "groupBoxPipPresets";
            this.groupBoxPipPresets.Size = new System.Drawing.Size(240, 70);
            this.groupBoxPipPresets.TabIndex = 61;
            this.groupBoxPipPresets.TabStop = false;
            this.groupBoxPipPresets.Text = "PIP Presets";
            this.groupBoxPipPresets.Visible = false;
            // 
            // cmbPipPresetSave
            // 
            this.cmbPipPresetSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPipPresetSave.FormattingEnabled = true;
            this.cmbPipPresetSave.Items.AddRange(new object[] {
            "Preset #1",
            "Preset #2",
            "Preset #3",
            "Preset #4",
            "Preset #5",
            "Preset #6",
            "Preset #7",
            "Preset #8",
            "Preset #9",
            "Preset #10",
            "Preset #11",
            "Preset #12",
            "Preset #13",
            "Preset #14",
            "Preset #15",
            "Preset #16"});
            this.cmbPipPresetSave.Location = new System.Drawing.Point(22, 15);
            this.cmbPipPresetSave.Name = "cmbPipPresetSave";
            this.cmbPipPresetSave.Size = new System.Drawing.Size(90, 21);
            this.cmbPipPresetSave.TabIndex = 31;
            // 
            // cmbPipPresetRecall
            // 
            this.cmbPipPresetRecall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPipPresetRecall.FormattingEnabled = true;
            this.cmbPipPresetRecall.Items.AddRange(new object[] {
            "Preset #1",
            "Preset #2",
            "Preset #3",
            "Preset #4",
            "Preset #5",
            "Preset #6",
            "Preset #7",
            "Preset #8",
            "Preset #9",
            "Preset #10",
            "Preset #11",
            "Preset #12",
            "Preset #13",
            "Preset #14",
            "Preset #15",
            "Preset #16"});
            this.cmbPipPresetRecall.Location = new System.Drawing.Point(130, 15);
            this.cmbPipPresetRecall.Name = "cmbPipPresetRecall";
            this.cmbPipPresetRecall.Size = new System.Drawing.Size(90, 21);
            this.cmbPipPresetRecall.TabIndex = 30;
            // 
            // btnPipPresetRecall
            // 
            this.btnPipPresetRecall.Location = new System.Drawing.Point(143, 42);
            this.btnPipPresetRecall.Name = "btnPipPresetRecall";
            this.btnPipPresetRecall.Size = new System.Drawing.Size(60, 22);
            this.btnPipPresetRecall.TabIndex = 4;
            this.btnPipPresetRecall.Text = "Recall";
            this.btnPipPresetRecall.UseVisualStyleBackColor = true;
            this.btnPipPresetRecall.Click += new System.EventHandler(this.btnPipPresetRecall_Click);
            // 
            // btnPipPresetSave
            // 
            this.btnPipPresetSave.Location = new System.Drawing.Point(35, 42);
            this.btnPipPresetSave.Name = "btnPipPresetSave";
            this.btnPipPresetSave.Size = new System.Drawing.Size(60, 22);
            this.btnPipPresetSave.TabIndex = 3;
            this.btnPipPresetSave.Text = "Save";
            this.btnPipPresetSave.UseVisualStyleBackColor = true;
            this.btnPipPresetSave.Click += new System.EventHandler(this.btnPipPresetSave_Click);
            // 
            // screenOutput
            // 
            this.screenOutput.BackColor = System.Drawing.Color.Gray;
            this.screenOutput.Controls.Add(this.btnPipWindow);
            this.screenOutput.Controls.Add(this.btnOutpWindow);
            this.screenOutput.Location = new System.Drawing.Point(178, 470);
            this.screenOutput.Name = "screenOutput";
            this.screenOutput.Size = new System.Drawing.Size(360, 240);
            this.screenOutput.TabIndex = 60;
            this.screenOutput.Visible = false;
            // 
            // btnPipWindow
            // 
            this.btnPipWindow.BackColor = System.Drawing.Color.LightBlue;
            this.btnPipWindow.ContextMenuStrip = this.contextMenuPipInput;
            this.btnPipWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPipWindow.Location = new System.Drawing.Point(158, 33);
            this.btnPipWindow.Name = "btnPipWindow";
            this.btnPipWindow.Size = new System.Drawing.Size(163, 152);
            this.btnPipWindow.TabIndex = 1;
            this.btnPipWindow.TabStop = false;
            this.btnPipWindow.Tag = "PIP";
            this.btnPipWindow.Text = "PIP";
            this.btnPipWindow.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnPipWindow.UseVisualStyleBackColor = false;
            this.btnPipWindow.Visible = false;
            this.btnPipWindow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPipWindow_MouseUp);
            // 
            // contextMenuPipInput
            // 
            this.contextMenuPipInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizeToFullPipScreenToolStripMenuItem,
            this.positionAtCenterPipScreenToolStripMenuItem});
            this.contextMenuPipInput.Name = "contextMenuPipInput";
            this.contextMenuPipInput.Size = new System.Drawing.Size(207, 48);
            // 
            // sizeToFullPipScreenToolStripMenuItem
            // 
            this.sizeToFullPipScreenToolStripMenuItem.Name = "sizeToFullPipScreenToolStripMenuItem";
            this.sizeToFullPipScreenToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.sizeToFullPipScreenToolStripMenuItem.Text = "Size to Full Screen";
            this.sizeToFullPipScreenToolStripMenuItem.Click += new System.EventHandler(this.sizeToFullPipScreenToolStripMenuItem_Click);
            // 
            // positionAtCenterPipScreenToolStripMenuItem
            // 
            this.positionAtCenterPipScreenToolStripMenuItem.Name = "positionAtCenterPipScreenToolStripMenuItem";
            this.positionAtCenterPipScreenToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.positionAtCenterPipScreenToolStripMenuItem.Text = "Position at Center Screen";
            this.positionAtCenterPipScreenToolStripMenuItem.Click += new System.EventHandler(this.positionAtCenterPipScreenToolStripMenuItem_Click);
            // 
            // btnOutpWindow
            // 
            this.btnOutpWindow.BackColor = System.Drawing.Color.LightGray;
            this.btnOutpWindow.ContextMenuStrip = this.contextMenuMainInput;
            this.btnOutpWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOutpWindow.Location = new System.Drawing.Point(8, 13);
            this.btnOutpWindow.Name = "btnOutpWindow";
            this.btnOutpWindow.Size = new System.Drawing.Size(277, 156);
            this.btnOutpWindow.TabIndex = 0;
            this.btnOutpWindow.Tag = "Input";
            this.btnOutpWindow.Text = "Input X";
            this.btnOutpWindow.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnOutpWindow.UseVisualStyleBackColor = false;
            this.btnOutpWindow.Visible = false;
            this.btnOutpWindow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOutput_MouseUp);
            // 
            // contextMenuMainInput
            // 
            this.contextMenuMainInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizeToFullMainScreenToolStripMenuItem,
            this.positionAtCenterMainScreenToolStripMenuItem});
            this.contextMenuMainInput.Name = "contextMenuMainInput";
            this.contextMenuMainInput.Size = new System.Drawing.Size(207, 48);
            // 
            // sizeToFullMainScreenToolStripMenuItem
            // 
            this.sizeToFullMainScreenToolStripMenuItem.Name = "sizeToFullMainScreenToolStripMenuItem";
            this.sizeToFullMainScreenToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.sizeToFullMainScreenToolStripMenuItem.Text = "Size to Full Screen";
            this.sizeToFullMainScreenToolStripMenuItem.Click += new System.EventHandler(this.sizeToFullMainScreenToolStripMenuItem_Click);
            // 
            // positionAtCenterMainScreenToolStripMenuItem
            // 
            this.positionAtCenterMainScreenToolStripMenuItem.Name = "positionAtCenterMainScreenToolStripMenuItem";
            this.positionAtCenterMainScreenToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.positionAtCenterMainScreenToolStripMenuItem.Text = "Position at Center Screen";
            this.positionAtCenterMainScreenToolStripMenuItem.Click += new System.EventHandler(this.positionAtCenterMainScreenToolStripMenuItem_Click);
            // 
            // hsbPan
            // 
            this.hsbPan.Location = new System.Drawing.Point(142, 520);
            this.hsbPan.Minimum = 1;
            this.hsbPan.Name = "hsbPan";
            this.hsbPan.Size = new System.Drawing.Size(16, 18);
            this.hsbPan.TabIndex = 57;
            this.hsbPan.Value = 2;
            this.hsbPan.Visible = false;
            this.hsbPan.ValueChanged += new System.EventHandler(this.hsbPan_ValueChanged);
            // 
            // numUpDownZoom
            // 
            this.numUpDownZoom.Location = new System.Drawing.Point(7, 520);
            this.numUpDownZoom.Maximum = new decimal(new int[] {
            this.defaultInterval,
            0,
            0,
            0});
            this.numUpDownZoom.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numUpDownZoom.Name = "numUpDownZoom";
            this.numUpDownZoom.Size = new System.Drawing.Size(116, 20);
            this.numUpDownZoom.TabIndex = 55;
            this.numUpDownZoom.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numUpDownZoom.Visible = false;
            this.numUpDownZoom.ValueChanged += new System.EventHandler(this.numUpDownZoom_ValueChanged);
            // 
            // chbFreeze
            // 
            this.chbFreeze.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbFreeze.Location = new System.Drawing.Point(561, 158);
            this.chbFreeze.Name = "chbFreeze";
            this.chbFreeze.Size = new System.Drawing.Size(68, 24);
            this.chbFreeze.TabIndex = 12;
            this.chbFreeze.Text = "Freeze";
            this.chbFreeze.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbFreeze.UseVisualStyleBackColor = true;
            this.chbFreeze.Click += new System.EventHandler(this.chbFreeze_Click);
            // 
            // chbVidMute
            // 
            this.chbVidMute.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbVidMute.Location = new System.Drawing.Point(486, 158);
            this.chbVidMute.Name = "chbVidMute";
            this.chbVidMute.Size = new System.Drawing.Size(70, 24);
            this.chbVidMute.TabIndex = 13;
            this.chbVidMute.Text = "Video Mute";
            this.chbVidMute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbVidMute.UseVisualStyleBackColor = true;
            this.chbVidMute.Click += new System.EventHandler(this.chbVidMute_Click);
            // 
            // btnAutoImage
            // 
            this.btnAutoImage.Location = new System.Drawing.Point(633, 158);
            this.btnAutoImage.Name = "btnAutoImage";
            this.btnAutoImage.Size = new System.Drawing.Size(70, 24);
            this.btnAutoImage.TabIndex = 11;
            this.btnAutoImage.Text = "Auto Image";
            this.btnAutoImage.UseVisualStyleBackColor = true;
            this.btnAutoImage.Click += new System.EventHandler(this.btnAutoImage_Click);
            // 
            // groupBoxPipInputs
            // 
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipInput7);
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipInput6);
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipInput5);
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipInput4);
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipInput3);
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipInput2);
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipInput1);
            this.groupBoxPipInputs.Controls.Add(this.radBtnPipOff);
            this.groupBoxPipInputs.Controls.Add(this.btnPipSwap);
            this.groupBoxPipInputs.Location = new System.Drawing.Point(7, 92);
            this.groupBoxPipInputs.Name = "groupBoxPipInputs";
            this.groupBoxPipInputs.Size = new System.Drawing.Size(472, 90);
            this.groupBoxPipInputs.TabIndex = 1;
            this.groupBoxPipInputs.TabStop = false;
            this.groupBoxPipInputs.Text = "PIP Control";
            // 
            // radBtnPipInput7
            // 
            this.radBtnPipInput7.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipInput7.Location = new System.Drawing.Point(420, 15);
            this.radBtnPipInput7.Name = "radBtnPipInput7";
            this.radBtnPipInput7.Size = new System.Drawing.Size(36, 36);
            this.radBtnPipInput7.TabIndex = 22;
            this.radBtnPipInput7.TabStop = true;
            this.radBtnPipInput7.Text = "7";
            this.radBtnPipInput7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipInput7.UseVisualStyleBackColor = true;
            this.radBtnPipInput7.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // radBtnPipInput6
            // 
            this.radBtnPipInput6.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipInput6.Location = new System.Drawing.Point(353, 15);
            this.radBtnPipInput6.Name = "radBtnPipInput6";
            this.radBtnPipInput6.Size = new System.Drawing.Size(36, 36);
            this.radBtnPipInput6.TabIndex = 21;
            this.radBtnPipInput6.TabStop = true;
            this.radBtnPipInput6.Text = "6";
            this.radBtnPipInput6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipInput6.UseVisualStyleBackColor = true;
            this.radBtnPipInput6.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // radBtnPipInput5
            // 
            this.radBtnPipInput5.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipInput5.Location = new System.Drawing.Point(286, 15);
            this.radBtnPipInput5.Name = "radBtnPipInput5";
            this.radBtnPipInput5.Size = new System.Drawing.Size(36, 36);
            this.radBtnPipInput5.TabIndex = 20;
            this.radBtnPipInput5.TabStop = true;
            this.radBtnPipInput5.Text = "5";
            this.radBtnPipInput5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipInput5.UseVisualStyleBackColor = true;
            this.radBtnPipInput5.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // radBtnPipInput4
            // 
            this.radBtnPipInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipInput4.Location = new System.Drawing.Point(219, 15);
            this.radBtnPipInput4.Name = "radBtnPipInput4";
            this.radBtnPipInput4.Size = new System.Drawing.Size(36, 36);
            this.radBtnPipInput4.TabIndex = 19;
            this.radBtnPipInput4.TabStop = true;
            this.radBtnPipInput4.Text = "4";
            this.radBtnPipInput4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipInput4.UseVisualStyleBackColor = true;
            this.radBtnPipInput4.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // radBtnPipInput3
            // 
            this.radBtnPipInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipInput3.Location = new System.Drawing.Point(152, 15);
            this.radBtnPipInput3.Name = "radBtnPipInput3";
            this.radBtnPipInput3.Size = new System.Drawing.Size(36, 36);
            this.radBtnPipInput3.TabIndex = 18;
            this.radBtnPipInput3.TabStop = true;
            this.radBtnPipInput3.Text = "3";
            this.radBtnPipInput3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipInput3.UseVisualStyleBackColor = true;
            this.radBtnPipInput3.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // radBtnPipInput2
            // 
            this.radBtnPipInput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipInput2.Location = new System.Drawing.Point(85, 15);
            this.radBtnPipInput2.Name = "radBtnPipInput2";
            this.radBtnPipInput2.Size = new System.Drawing.Size(36, 36);
            this.radBtnPipInput2.TabIndex = 17;
            this.radBtnPipInput2.TabStop = true;
            this.radBtnPipInput2.Text = "2";
            this.radBtnPipInput2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipInput2.UseVisualStyleBackColor = true;
            this.radBtnPipInput2.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // radBtnPipInput1
            // 
            this.radBtnPipInput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipInput1.Location = new System.Drawing.Point(18, 15);
            this.radBtnPipInput1.Name = "radBtnPipInput1";
            this.radBtnPipInput1.Size = new System.Drawing.Size(36, 36);
            this.radBtnPipInput1.TabIndex = 0;
            this.radBtnPipInput1.TabStop = true;
            this.radBtnPipInput1.Text = "1";
            this.radBtnPipInput1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipInput1.UseVisualStyleBackColor = true;
            this.radBtnPipInput1.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // radBtnPipOff
            // 
            this.radBtnPipOff.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnPipOff.Checked = true;
            this.radBtnPipOff.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnPipOff.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnPipOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnPipOff.Location = new System.Drawing.Point(312, 59);
            this.radBtnPipOff.Name = "radBtnPipOff";
            this.radBtnPipOff.Size = new System.Drawing.Size(60, 22);
            this.radBtnPipOff.TabIndex = 15;
            this.radBtnPipOff.TabStop = true;
            this.radBtnPipOff.Text = "Off";
            this.radBtnPipOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnPipOff.UseVisualStyleBackColor = true;
            this.radBtnPipOff.Click += new System.EventHandler(this.radBtnPip_Click);
            // 
            // btnPipSwap
            // 
            this.btnPipSwap.Location = new System.Drawing.Point(383, 59);
            this.btnPipSwap.Name = "btnPipSwap";
            this.btnPipSwap.Size = new System.Drawing.Size(60, 22);
            this.btnPipSwap.TabIndex = 53;
            this.btnPipSwap.Text = "Swap";
            this.btnPipSwap.UseVisualStyleBackColor = true;
            this.btnPipSwap.Click += new System.EventHandler(this.btnPipSwap_Click);
            // 
            // groupBoxUserPresets
            // 
            this.groupBoxUserPresets.Controls.Add(this.cmbUserPresetSave);
            this.groupBoxUserPresets.Controls.Add(this.cmbUserPresetRecall);
            this.groupBoxUserPresets.Controls.Add(this.btnUserPresetRecall);
            this.groupBoxUserPresets.Controls.Add(this.btnUserPresetSave);
            this.groupBoxUserPresets.Location = new System.Drawing.Point(486, 77);
            this.groupBoxUserPresets.Name = "groupBoxUserPresets";
            this.groupBoxUserPresets.Size = new System.Drawing.Size(217, 70);
            this.groupBoxUserPresets.TabIndex = 4;
            this.groupBoxUserPresets.TabStop = false;
            this.groupBoxUserPresets.Text = "User Presets";
            // 
            // cmbUserPresetSave
            // 
            this.cmbUserPresetSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserPresetSave.FormattingEnabled = true;
            this.cmbUserPresetSave.Items.AddRange(new object[] {
            "Preset #1",
            "Preset #2",
            "Preset #3",
            "Preset #4",
            "Preset #5",
            "Preset #6",
            "Preset #7",
            "Preset #8",
            "Preset #9",
            "Preset #10",
            "Preset #11",
            "Preset #12",
            "Preset #13",
            "Preset #14",
            "Preset #15",
            "Preset #16"});
            this.cmbUserPresetSave.Location = new System.Drawing.Point(9, 15);
            this.cmbUserPresetSave.Name = "cmbUserPresetSave";
            this.cmbUserPresetSave.Size = new System.Drawing.Size(90, 21);
            this.cmbUserPresetSave.TabIndex = 31;
            // 
            // cmbUserPresetRecall
            // 
            this.cmbUserPresetRecall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserPresetRecall.FormattingEnabled = true;
            this.cmbUserPresetRecall.Location = new System.Drawing.Point(118, 15);
            this.cmbUserPresetRecall.Name = "cmbUserPresetRecall";
            this.cmbUserPresetRecall.Size = new System.Drawing.Size(90, 21);
            this.cmbUserPresetRecall.TabIndex = 30;
            // 
            // btnUserPresetRecall
            // 
            this.btnUserPresetRecall.Location = new System.Drawing.Point(133, 42);
            this.btnUserPresetRecall.Name = "btnUserPresetRecall";
            this.btnUserPresetRecall.Size = new System.Drawing.Size(60, 22);
            this.btnUserPresetRecall.TabIndex = 4;
            this.btnUserPresetRecall.Text = "Recall";
            this.btnUserPresetRecall.UseVisualStyleBackColor = true;
            this.btnUserPresetRecall.Click += new System.EventHandler(this.btnUserPresetRecall_Click);
            // 
            // btnUserPresetSave
            // 
            this.btnUserPresetSave.Location = new System.Drawing.Point(24, 42);
            this.btnUserPresetSave.Name = "btnUserPresetSave";
            this.btnUserPresetSave.Size = new System.Drawing.Size(60, 22);
            this.btnUserPresetSave.TabIndex = 3;
            this.btnUserPresetSave.Text = "Save";
            this.btnUserPresetSave.UseVisualStyleBackColor = true;
            this.btnUserPresetSave.Click += new System.EventHandler(this.btnUserPresetSave_Click);
            // 
            // vsbPan
            // 
            this.vsbPan.LargeChange = 1;
            this.vsbPan.Location = new System.Drawing.Point(159, 520);
            this.vsbPan.Maximum = 3;
            this.vsbPan.Minimum = 1;
            this.vsbPan.Name = "vsbPan";
            this.vsbPan.Size = new System.Drawing.Size(16, 18);
            this.vsbPan.TabIndex = 52;
            this.vsbPan.Value = 2;
            this.vsbPan.Visible = false;
            this.vsbPan.ValueChanged += new System.EventHandler(this.vsbPan_ValueChanged);
            // 
            // numUpDownInpSettings
            // 
            this.numUpDownInpSettings.Location = new System.Drawing.Point(7, 494);
            this.numUpDownInpSettings.Maximum = new decimal(new int[] {
            this.pixelPhaseMax,
            0,
            0,
            0});
            this.numUpDownInpSettings.Name = "numUpDownInpSettings";
            this.numUpDownInpSettings.Size = new System.Drawing.Size(116, 20);
            this.numUpDownInpSettings.TabIndex = 51;
            this.numUpDownInpSettings.Visible = false;
            this.numUpDownInpSettings.ValueChanged += new System.EventHandler(this.numUpDownInpSettings_ValueChanged);
            this.numUpDownInpSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numUpDownInpSettings_MouseDown);
            this.numUpDownInpSettings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numUpDownInpSettings_MouseUp);
            // 
            // numUpDownImageControls
            // 
            this.numUpDownImageControls.Location = new System.Drawing.Point(7, 470);
            this.numUpDownImageControls.Maximum = new decimal(new int[] {
            2047,
            0,
            0,
            0});
            this.numUpDownImageControls.Minimum = new decimal(new int[] {
            2048,
            0,
            0,
            -2147483648});
            this.numUpDownImageControls.Name = "numUpDownImageControls";
            this.numUpDownImageControls.Size = new System.Drawing.Size(116, 20);
            this.numUpDownImageControls.TabIndex = 46;
            this.numUpDownImageControls.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownImageControls.Visible = false;
            this.numUpDownImageControls.ValueChanged += new System.EventHandler(this.numUpDownImageControls_ValueChanged);
            this.numUpDownImageControls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numUpDownImageControls_MouseDown);
            this.numUpDownImageControls.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numUpDownImageControls_MouseUp);
            // 
            // groupBoxPicture
            // 
            this.groupBoxPicture.Controls.Add(this.lsvImageZoomPan);
            this.groupBoxPicture.Controls.Add(this.lsvInpSettings);
            this.groupBoxPicture.Controls.Add(this.lsvImageControls);
            this.groupBoxPicture.Location = new System.Drawing.Point(6, 186);
            this.groupBoxPicture.Name = "groupBoxPicture";
            this.groupBoxPicture.Size = new System.Drawing.Size(698, 214);
            this.groupBoxPicture.TabIndex = 15;
            this.groupBoxPicture.TabStop = false;
            this.groupBoxPicture.Text = "Picture Adjustments";
            // 
            // lsvImageZoomPan
            // 
            this.lsvImageZoomPan.AllowColumnReorder = true;
            this.lsvImageZoomPan.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.lsvImageZoomPan.DoubleClickActivation = false;
            this.lsvImageZoomPan.FullRowSelect = true;
            this.lsvImageZoomPan.GridLines = true;
            this.lsvImageZoomPan.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvImageZoomPan.ItemIndex = null;
            this.lsvImageZoomPan.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Zoom",
                        DeviceStrings.Empty,
                        "100/500%"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Left/Right Pan",
                        DeviceStrings.Empty,
                        DeviceStrings.Empty}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Up/Down Pan",
                        DeviceStrings.Empty,
                        DeviceStrings.Empty}, -1)});
            this.lsvImageZoomPan.Location = new System.Drawing.Point(469, 15);
            this.lsvImageZoomPan.Name = "lsvImageZoomPan";
            this.lsvImageZoomPan.Scrollable = false;
            this.lsvImageZoomPan.Size = new System.Drawing.Size(220, 190);
            this.lsvImageZoomPan.SubItemIndex = 0;
            this.lsvImageZoomPan.TabIndex = 2;
            this.lsvImageZoomPan.UseCompatibleStateImageBehavior = false;
            this.lsvImageZoomPan.View = System.Windows.Forms.View.Details;
            this.lsvImageZoomPan.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvImageZoomPan_SubItemClicked);
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Zoom/Pan";
            this.columnHeader10.Width = 84;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Value";
            this.columnHeader11.Width = 64;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Min/Max";
            this.columnHeader12.Width = 66;
            // 
            // lsvInpSettings
            // 
            this.lsvInpSettings.AllowColumnReorder = true;
            this.lsvInpSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lsvInpSettings.DoubleClickActivation = false;
            this.lsvInpSettings.FullRowSelect = true;
            this.lsvInpSettings.GridLines = true;
            this.lsvInpSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvInpSettings.ItemIndex = null;
            this.lsvInpSettings.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Pixel Phase",
                        DeviceStrings.Empty,
                        "0/31"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Total Pixel",
                        DeviceStrings.Empty,
                        "0/5000"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Active Pixel",
                        DeviceStrings.Empty,
                        "0/5000"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Active Lines",
                        DeviceStrings.Empty,
                        "0/5000"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "H Start",
                        DeviceStrings.Empty,
                        "0/255"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "V Start",
                        DeviceStrings.Empty,
                        "0/255"}, -1)});
            this.lsvInpSettings.Location = new System.Drawing.Point(245, 15);
            this.lsvInpSettings.Name = "lsvInpSettings";
            this.lsvInpSettings.Scrollable = false;
            this.lsvInpSettings.Size = new System.Drawing.Size(217, 190);
            this.lsvInpSettings.SubItemIndex = 0;
            this.lsvInpSettings.TabIndex = 1;
            this.lsvInpSettings.UseCompatibleStateImageBehavior = false;
            this.lsvInpSettings.View = System.Windows.Forms.View.Details;
            this.lsvInpSettings.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvInpSettings_SubItemClicked);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Input Settings";
            this.columnHeader4.Width = 82;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Value";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Min/Max";
            this.columnHeader6.Width = 71;
            // 
            // lsvImageControls
            // 
            this.lsvImageControls.AllowColumnReorder = true;
            this.lsvImageControls.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lsvImageControls.DoubleClickActivation = false;
            this.lsvImageControls.FullRowSelect = true;
            this.lsvImageControls.GridLines = true;
            this.lsvImageControls.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvImageControls.ItemIndex = null;
            this.lsvImageControls.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Color",
                        DeviceStrings.Empty,
                        "0/127"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Tint",
                        DeviceStrings.Empty,
                        "0/127"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Brightness",
                        DeviceStrings.Empty,
                        "0/127"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Contrast",
                        DeviceStrings.Empty,
                        "0/127"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Detail",
                        DeviceStrings.Empty,
                        "0/127"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Horz. Center",
                        DeviceStrings.Empty,
                        "-2048/2047"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Vert. Center",
                        DeviceStrings.Empty,
                        "-2048/2047"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Horz. Size",
                        DeviceStrings.Empty,
                        "0/4095"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Vert. Size",
                        DeviceStrings.Empty,
                        "0/4095"}, -1)});
            this.lsvImageControls.Location = new System.Drawing.Point(9, 15);
            this.lsvImageControls.Name = "lsvImageControls";
            this.lsvImageControls.Size = new System.Drawing.Size(230, 190);
            this.lsvImageControls.SubItemIndex = 0;
            this.lsvImageControls.TabIndex = 0;
            this.lsvImageControls.UseCompatibleStateImageBehavior = false;
            this.lsvImageControls.View = System.Windows.Forms.View.Details;
            this.lsvImageControls.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvImageControls_SubItemClicked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Image";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 62;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Min/Max";
            this.columnHeader3.Width = 82;
            // 
            // groupBoxInputs
            // 
            this.groupBoxInputs.Controls.Add(this.radBtnInput7);
            this.groupBoxInputs.Controls.Add(this.radBtnInput6);
            this.groupBoxInputs.Controls.Add(this.radBtnInput5);
            this.groupBoxInputs.Controls.Add(this.radBtnInput4);
            this.groupBoxInputs.Controls.Add(this.radBtnInput3);
            this.groupBoxInputs.Controls.Add(this.radBtnInput2);
            this.groupBoxInputs.Controls.Add(this.radBtnInput1);
            this.groupBoxInputs.Location = new System.Drawing.Point(7, 5);
            this.groupBoxInputs.Name = "groupBoxInputs";
            this.groupBoxInputs.Size = new System.Drawing.Size(472, 85);
            this.groupBoxInputs.TabIndex = 8;
            this.groupBoxInputs.TabStop = false;
            this.groupBoxInputs.Text = "Inputs";
            // 
            // radBtnInput7
            // 
            this.radBtnInput7.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnInput7.Checked = true;
            this.radBtnInput7.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnInput7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnInput7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnInput7.Location = new System.Drawing.Point(420, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.radBtnInput7.Name = "radBtnInput7";
            this.radBtnInput7.Size = new System.Drawing.Size(36, 36);
            this.radBtnInput7.TabIndex = 7;
            this.radBtnInput7.TabStop = true;
            this.radBtnInput7.Text = "7";
            this.radBtnInput7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnInput7.UseVisualStyleBackColor = true;
            this.radBtnInput7.Click += new System.EventHandler(this.radBtnInput_Click);
            // 
            // radBtnInput6
            // 
            this.radBtnInput6.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnInput6.Checked = true;
            this.radBtnInput6.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnInput6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnInput6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnInput6.Location = new System.Drawing.Point(353, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.radBtnInput6.Name = "radBtnInput6";
            this.radBtnInput6.Size = new System.Drawing.Size(36, 36);
            this.radBtnInput6.TabIndex = 6;
            this.radBtnInput6.TabStop = true;
            this.radBtnInput6.Text = "6";
            this.radBtnInput6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnInput6.UseVisualStyleBackColor = true;
            this.radBtnInput6.Click += new System.EventHandler(this.radBtnInput_Click);
            // 
            // radBtnInput5
            // 
            this.radBtnInput5.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnInput5.BackColor = System.Drawing.Color.Gainsboro;
            this.radBtnInput5.Checked = true;
            this.radBtnInput5.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnInput5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnInput5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnInput5.Location = new System.Drawing.Point(286, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.radBtnInput5.Name = "radBtnInput5";
            this.radBtnInput5.Size = new System.Drawing.Size(36, 36);
            this.radBtnInput5.TabIndex = 5;
            this.radBtnInput5.TabStop = true;
            this.radBtnInput5.Text = "5";
            this.radBtnInput5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnInput5.UseVisualStyleBackColor = false;
            this.radBtnInput5.Click += new System.EventHandler(this.radBtnInput_Click);
            // 
            // radBtnInput4
            // 
            this.radBtnInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnInput4.BackColor = System.Drawing.Color.Gainsboro;
            this.radBtnInput4.Checked = true;
            this.radBtnInput4.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnInput4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnInput4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnInput4.Location = new System.Drawing.Point(219, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.radBtnInput4.Name = "radBtnInput4";
            this.radBtnInput4.Size = new System.Drawing.Size(36, 36);
            this.radBtnInput4.TabIndex = 4;
            this.radBtnInput4.TabStop = true;
            this.radBtnInput4.Text = "4";
            this.radBtnInput4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnInput4.UseVisualStyleBackColor = false;
            this.radBtnInput4.Click += new System.EventHandler(this.radBtnInput_Click);
            // 
            // radBtnInput3
            // 
            this.radBtnInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnInput3.Checked = true;
            this.radBtnInput3.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnInput3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnInput3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnInput3.Location = new System.Drawing.Point(152, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.radBtnInput3.Name = "radBtnInput3";
            this.radBtnInput3.Size = new System.Drawing.Size(36, 36);
            this.radBtnInput3.TabIndex = 3;
            this.radBtnInput3.TabStop = true;
            this.radBtnInput3.Text = "3";
            this.radBtnInput3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnInput3.UseVisualStyleBackColor = true;
            this.radBtnInput3.Click += new System.EventHandler(this.radBtnInput_Click);
            // 
            // radBtnInput2
            // 
            this.radBtnInput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnInput2.Checked = true;
            this.radBtnInput2.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnInput2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnInput2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnInput2.Location = new System.Drawing.Point(85, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.radBtnInput2.Name = "radBtnInput2";
            this.radBtnInput2.Size = new System.Drawing.Size(36, 36);
            this.radBtnInput2.TabIndex = 2;
            this.radBtnInput2.TabStop = true;
            this.radBtnInput2.Text = "2";
            this.radBtnInput2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnInput2.UseVisualStyleBackColor = true;
            this.radBtnInput2.Click += new System.EventHandler(this.radBtnInput_Click);
            // 
            // radBtnInput1
            // 
            this.radBtnInput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radBtnInput1.BackColor = System.Drawing.SystemColors.Control;
            this.radBtnInput1.Checked = true;
            this.radBtnInput1.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radBtnInput1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Info;
            this.radBtnInput1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnInput1.Location = new System.Drawing.Point(18, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.radBtnInput1.Name = "radBtnInput1";
            this.radBtnInput1.Size = new System.Drawing.Size(36, 36);
            this.radBtnInput1.TabIndex = 1;
            this.radBtnInput1.TabStop = true;
            this.radBtnInput1.Text = "1";
            this.radBtnInput1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBtnInput1.UseVisualStyleBackColor = false;
            this.radBtnInput1.Click += new System.EventHandler(this.radBtnInput_Click);
            // 
            // groupBoxInpPresets
            // 
            this.groupBoxInpPresets.Controls.Add(this.cmbInpPresetSave);
            this.groupBoxInpPresets.Controls.Add(this.cmbInpPresetRecall);
            this.groupBoxInpPresets.Controls.Add(this.btnInpPresetRecall);
            this.groupBoxInpPresets.Controls.Add(this.btnInpPresetSave);
            this.groupBoxInpPresets.Location = new System.Drawing.Point(485, 5);
            this.groupBoxInpPresets.Name = "groupBoxInpPresets";
            this.groupBoxInpPresets.Size = new System.Drawing.Size(218, 70);
            this.groupBoxInpPresets.TabIndex = 5;
            this.groupBoxInpPresets.TabStop = false;
            this.groupBoxInpPresets.Text = "Input Presets";
            // 
            // cmbInpPresetSave
            // 
            this.cmbInpPresetSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInpPresetSave.FormattingEnabled = true;
            this.cmbInpPresetSave.Items.AddRange(new object[] {
            "Preset #1",
            "Preset #2",
            "Preset #3",
            "Preset #4",
            "Preset #5",
            "Preset #6",
            "Preset #7",
            "Preset #8",
            "Preset #9",
            "Preset #10",
            "Preset #11",
            "Preset #12",
            "Preset #13",
            "Preset #14",
            "Preset #15",
            "Preset #16",
            "Preset #17",
            "Preset #18",
            "Preset #19",
            "Preset #20",
            "Preset #21",
            "Preset #22",
            "Preset #23",
            "Preset #24",
            "Preset #25",
            "Preset #26",
            "Preset #27",
            "Preset #28",
            "Preset #29",
            "Preset #30",
            "Preset #31",
            "Preset #32",
            "Preset #33",
            "Preset #34",
            "Preset #35",
            "Preset #36",
            "Preset #37",
            "Preset #38",
            "Preset #39",
            "Preset #40",
            "Preset #41",
            "Preset #42",
            "Preset #43",
            "Preset #44",
            "Preset #45",
            "Preset #46",
            "Preset #47",
            "Preset #48",
            "Preset #49",
            "Preset #50",
            "Preset #51",
            "Preset #52",
            "Preset #53",
            "Preset #54",
            "Preset #55",
            "Preset #56",
            "Preset #57",
            "Preset #58",
            "Preset #59",
            "Preset #60",
            "Preset #61",
            "Preset #62",
            "Preset #63",
            "Preset #64",
            "Preset #65",
            "Preset #66",
            "Preset #67",
            "Preset #68",
            "Preset #69",
            "Preset #70",
            "Preset #71",
            "Preset #72",
            "Preset #73",
            "Preset #74",
            "Preset #75",
            "Preset #76",
            "Preset #77",
            "Preset #78",
            "Preset #79",
            "Preset #80",
            "Preset #81",
            "Preset #82",
            "Preset #83",
            "Preset #84",
            "Preset #85",
            "Preset #86",
            "Preset #87",
            "Preset #88",
            "Preset #89",
            "Preset #90",
            "Preset #91",
            "Preset #92",
            "Preset #93",
            "Preset #94",
            "Preset #95",
            "Preset #96",
            "Preset #97",
            "Preset #98",
            "Preset #99",
            "Preset #100",
            "Preset #101",
            "Preset #102",
            "Preset #103",
            "Preset #104",
            "Preset #105",
            "Preset #106",
            "Preset #107",
            "Preset #108",
            "Preset #109",
            "Preset #110",
            "Preset #111",
            "Preset #112",
            "Preset #113",
            "Preset #114",
            "Preset #115",
            "Preset #116",
            "Preset #117",
            "Preset #118",
            "Preset #119",
            "Preset #120",
            "Preset #121",
            "Preset #122",
            "Preset #123",
            "Preset #124",
            "Preset #125",
            "Preset #126",
            "Preset #127",
            "Preset #128"});
            this.cmbInpPresetSave.Location = new System.Drawing.Point(9, 15);
            this.cmbInpPresetSave.Name = "cmbInpPresetSave";
            this.cmbInpPresetSave.Size = new System.Drawing.Size(90, 21);
            this.cmbInpPresetSave.TabIndex = 4;
            // 
            // cmbInpPresetRecall
            // 
            this.cmbInpPresetRecall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInpPresetRecall.FormattingEnabled = true;
            this.cmbInpPresetRecall.Location = new System.Drawing.Point(118, 15);
            this.cmbInpPresetRecall.Name = "cmbInpPresetRecall";
            this.cmbInpPresetRecall.Size = new System.Drawing.Size(90, 21);
            this.cmbInpPresetRecall.TabIndex = 0;
            // 
            // btnInpPresetRecall
            // 
            this.btnInpPresetRecall.Location = new System.Drawing.Point(133, 42);
            this.btnInpPresetRecall.Name = "btnInpPresetRecall";
            this.btnInpPresetRecall.Size = new System.Drawing.Size(60, 22);
            this.btnInpPresetRecall.TabIndex = 3;
            this.btnInpPresetRecall.Text = "Recall";
            this.btnInpPresetRecall.UseVisualStyleBackColor = true;
            this.btnInpPresetRecall.Click += new System.EventHandler(this.btnInpPresetRecall_Click);
            // 
            // btnInpPresetSave
            // 
            this.btnInpPresetSave.Location = new System.Drawing.Point(24, 42);
            this.btnInpPresetSave.Name = "btnInpPresetSave";
            this.btnInpPresetSave.Size = new System.Drawing.Size(60, 22);
            this.btnInpPresetSave.TabIndex = 1;
            this.btnInpPresetSave.Text = "Save";
            this.btnInpPresetSave.UseVisualStyleBackColor = true;
            this.btnInpPresetSave.Click += new System.EventHandler(this.btnInpPresetSave_Click);
            // 
            // tabPageIOConfig
            // 
            this.tabPageIOConfig.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageIOConfig.Controls.Add(this.groupBoxEdidEmulation);
            this.tabPageIOConfig.Controls.Add(this.groupBoxInpConfig);
            this.tabPageIOConfig.Controls.Add(this.groupBoxOutpConfig);
            this.tabPageIOConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageIOConfig.Name = "tabPageIOConfig";
            this.tabPageIOConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIOConfig.Size = new System.Drawing.Size(713, 405);
            this.tabPageIOConfig.TabIndex = 1;
            this.tabPageIOConfig.Text = "I/O Configuration";
            // 
            // groupBoxEdidEmulation
            // 
            this.groupBoxEdidEmulation.Controls.Add(this.label10);
            this.groupBoxEdidEmulation.Controls.Add(this.label11);
            this.groupBoxEdidEmulation.Controls.Add(this.cmbEdidRate);
            this.groupBoxEdidEmulation.Controls.Add(this.cmbEdidResolution);
            this.groupBoxEdidEmulation.Location = new System.Drawing.Point(382, 117);
            this.groupBoxEdidEmulation.Name = "groupBoxEdidEmulation";
            this.groupBoxEdidEmulation.Size = new System.Drawing.Size(280, 68);
            this.groupBoxEdidEmulation.TabIndex = 69;
            this.groupBoxEdidEmulation.TabStop = false;
            this.groupBoxEdidEmulation.Text = "EDID Emulation";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(148, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Refresh Rate:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Resolution:";
            // 
            // cmbEdidRate
            // 
            this.cmbEdidRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEdidRate.FormattingEnabled = true;
            this.cmbEdidRate.Items.AddRange(new object[] {
            "24 Hz",
            "25 Hz",
            "30 Hz",
            "50 Hz",
            "60 Hz",
            "75 Hz"});
            this.cmbEdidRate.Location = new System.Drawing.Point(150, 31);
            this.cmbEdidRate.Name = "cmbEdidRate";
            this.cmbEdidRate.Size = new System.Drawing.Size(113, 21);
            this.cmbEdidRate.TabIndex = 8;
            this.cmbEdidRate.SelectionChangeCommitted += new System.EventHandler(this.cmbEdidRate_SelectionChangeCommitted);
            // 
            // cmbEdidResolution
            // 
            this.cmbEdidResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEdidResolution.FormattingEnabled = true;
            this.cmbEdidResolution.Items.AddRange(new object[] {
            "Match Output",
            "640x480",
            "800x600",
            "852x480",
            "1024x768",
            "1024x852",
            "1024x1024",
            "1280x768",
            "1280x800",
            "1280x1024",
            "1360x765",
            "1360x768",
            "1365x768",
            "1366x768",
            "1365x1024",
            "1440x900",
            "1400x1050",
            "1680x1050",
            "1600x1200",
            "1920x1200",
            "480p",
            "576p",
            "720p",
            "1080i",
            "1080p",
            "2048x1080"});
            this.cmbEdidResolution.Location = new System.Drawing.Point(19, 31);
            this.cmbEdidResolution.Name = "cmbEdidResolution";
            this.cmbEdidResolution.Size = new System.Drawing.Size(113, 21);
            this.cmbEdidResolution.TabIndex = 7;
            this.cmbEdidResolution.SelectionChangeCommitted += new System.EventHandler(this.cmbEdidResolution_SelectionChangeCommitted);
            // 
            // groupBoxInpConfig
            // 
            this.groupBoxInpConfig.Controls.Add(this.dgvInpConfig);
            this.groupBoxInpConfig.Location = new System.Drawing.Point(3, 3);
            this.groupBoxInpConfig.Name = "groupBoxInpConfig";
            this.groupBoxInpConfig.Size = new System.Drawing.Size(372, 183);
            this.groupBoxInpConfig.TabIndex = 62;
            this.groupBoxInpConfig.TabStop = false;
            this.groupBoxInpConfig.Text = "Input Config";
            // 
            // dgvInpConfig
            // 
            this.dgvInpConfig.AllowUserToAddRows = false;
            this.dgvInpConfig.AllowUserToDeleteRows = false;
            this.dgvInpConfig.AllowUserToResizeColumns = false;
            this.dgvInpConfig.AllowUserToResizeRows = false;
            this.dgvInpConfig.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvInpConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvInpConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInpConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInput,
            this.colVidType,
            this.colAutoImage,
            this.colFilmMode});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInpConfig.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInpConfig.Location = new System.Drawing.Point(9, 16);
            this.dgvInpConfig.MultiSelect = false;
            this.dgvInpConfig.Name = "dgvInpConfig";
            this.dgvInpConfig.RowHeadersVisible = false;
            this.dgvInpConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvInpConfig.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInpConfig.RowTemplate.Height = 19;
            this.dgvInpConfig.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInpConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvInpConfig.ShowCellToolTips = false;
            this.dgvInpConfig.Size = new System.Drawing.Size(355, 158);
            this.dgvInpConfig.TabIndex = 61;
            this.dgvInpConfig.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInpConfig_CellMouseDown);
            this.dgvInpConfig.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInpConfig_CellValueChanged);
            this.dgvInpConfig.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvInpConfig_CurrentCellDirtyStateChanged);
            this.dgvInpConfig.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvInpConfig_EditingControlShowing);
            // 
            // colInput
            // 
            this.colInput.HeaderText = "Input";
            this.colInput.Name = "colInput";
            this.colInput.ReadOnly = true;
            this.colInput.Width = 50;
            // 
            // colVidType
            // 
            this.colVidType.HeaderText = "Video Type";
            this.colVidType.Name = "colVidType";
            this.colVidType.Width = 120;
            // 
            // colAutoImage
            // 
            this.colAutoImage.HeaderText = "Auto Image";
            this.colAutoImage.Name = "colAutoImage";
            this.colAutoImage.Width = 90;
            // 
            // colFilmMode
            // 
            this.colFilmMode.HeaderText = "Film Mode";
            this.colFilmMode.Name = "colFilmMode";
            this.colFilmMode.Width = 90;
            // 
            // groupBoxOutpConfig
            // 
            this.groupBoxOutpConfig.Controls.Add(this.label15);
            this.groupBoxOutpConfig.Controls.Add(this.label19);
            this.groupBoxOutpConfig.Controls.Add(this.label20);
            this.groupBoxOutpConfig.Controls.Add(this.label21);
            this.groupBoxOutpConfig.Controls.Add(this.cmbPolarity);
            this.groupBoxOutpConfig.Controls.Add(this.cmbOutpType);
            this.groupBoxOutpConfig.Controls.Add(this.cmbRate);
            this.groupBoxOutpConfig.Controls.Add(this.cmbResolution);
            this.groupBoxOutpConfig.Location = new System.Drawing.Point(382, 3);
            this.groupBoxOutpConfig.Name = "groupBoxOutpConfig";
            this.groupBoxOutpConfig.Size = new System.Drawing.Size(280, 112);
            this.groupBoxOutpConfig.TabIndex = 8;
            this.groupBoxOutpConfig.TabStop = false;
            this.groupBoxOutpConfig.Text = "Output Config";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(147, 63);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 13);
            this.label15.TabIndex = 8;
            this.label15.Text = "Sync Polarity:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 63);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "Output Type:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(147, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(73, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "Refresh Rate:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(16, 17);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(60, 13);
            this.label21.TabIndex = 5;
            this.label21.Text = "Resolution:";
            // 
            // cmbPolarity
            // 
            this.cmbPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPolarity.FormattingEnabled = true;
            this.cmbPolarity.Items.AddRange(new object[] {
            "H- / V-",
            "H- / V+",
            "H+ / V-",
            "H+ / V+"});
            this.cmbPolarity.Location = new System.Drawing.Point(149, 79);
            this.cmbPolarity.Name = "cmbPolarity";
            this.cmbPolarity.Size = new System.Drawing.Size(113, 21);
            this.cmbPolarity.TabIndex = 3;
            this.cmbPolarity.SelectionChangeCommitted += new System.EventHandler(this.cmbPolarity_SelectionChangeCommitted);
            // 
            // cmbOutpType
            // 
            this.cmbOutpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutpType.FormattingEnabled = true;
            this.cmbOutpType.Items.AddRange(new object[] {
            "RGBHV",
            "RGsB",
            "Y,R-Y,B-Y bi-level",
            "Y,R-Y,B-Y tri-level"});
            this.cmbOutpType.Location = new System.Drawing.Point(18, 79);
            this.cmbOutpType.Name = "cmbOutpType";
            this.cmbOutpType.Size = new System.Drawing.Size(113, 21);
            this.cmbOutpType.TabIndex = 2;
            this.cmbOutpType.SelectionChangeCommitted += new System.EventHandler(this.cmbOutpType_SelectionChangeCommitted);
            // 
            // cmbRate
            // 
            this.cmbRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRate.FormattingEnabled = true;
            this.cmbRate.Items.AddRange(new object[] {
            "24 Hz",
            "25 Hz",
            "30 Hz",
            "50 Hz",
            "60 Hz",
            "75 Hz"});
            this.cmbRate.Location = new System.Drawing.Point(149, 33);
            this.cmbRate.Name = "cmbRate";
            this.cmbRate.Size = new System.Drawing.Size(113, 21);
            this.cmbRate.TabIndex = 1;
            this.cmbRate.SelectionChangeCommitted += new System.EventHandler(this.cmbRate_SelectionChangeCommitted);
            // 
            // cmbResolution
            // 
            this.cmbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResolution.FormattingEnabled = true;
            this.cmbResolution.Items.AddRange(new object[] {
            "640x480",
            "800x600",
            "852x480",
            "1024x768",
            "1024x852",
            "1024x1024",
            "1280x768",
            "1280x800",
            "1280x1024",
            "1360x765",
            "1360x768",
            "1365x768",
            "1366x768",
            "1365x1024",
            "1440x900",
            "1400x1050",
            "1680x1050",
            "1600x1200",
            "1920x1200",
            "480p",
            "576p",
            "720p",
            "1080i",
            "1080p",
            "2048x1080"});
            this.cmbResolution.Location = new System.Drawing.Point(18, 33);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Size = new System.Drawing.Size(113, 21);
            this.cmbResolution.TabIndex = 0;
            this.cmbResolution.SelectionChangeCommitted += new System.EventHandler(this.cmbResolution_SelectionChangeCommitted);
            // 
            // tabPageAdvConfig
            // 
            this.tabPageAdvConfig.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageAdvConfig.Controls.Add(this.groupBoxMainAspectRatio);
            this.tabPageAdvConfig.Controls.Add(this.labelSwitchEffect);
            this.tabPageAdvConfig.Controls.Add(this.cmbSwitchEffect);
            this.tabPageAdvConfig.Controls.Add(this.groupBoxOsd);
            this.tabPageAdvConfig.Controls.Add(this.groupBoxAdvFeatures);
            this.tabPageAdvConfig.Controls.Add(this.groupBoxTestPattern);
            this.tabPageAdvConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdvConfig.Name = "tabPageAdvConfig";
            this.tabPageAdvConfig.Size = new System.Drawing.Size(713, 405);
            this.tabPageAdvConfig.TabIndex = 3;
            this.tabPageAdvConfig.Text = "Advanced Settings";
            // 
            // groupBoxMainAspectRatio
            // 
            this.groupBoxMainAspectRatio.Controls.Add(this.radioBtnMainAspectRatioFollow);
            this.groupBoxMainAspectRatio.Controls.Add(this.radioBtnMainAspectRatioFill);
            this.groupBoxMainAspectRatio.Enabled = false;
            this.groupBoxMainAspectRatio.Location = new System.Drawing.Point(7, 145);
            this.groupBoxMainAspectRatio.Name = "groupBoxMainAspectRatio";
            this.groupBoxMainAspectRatio.Size = new System.Drawing.Size(232, 42);
            this.groupBoxMainAspectRatio.TabIndex = 71;
            this.groupBoxMainAspectRatio.TabStop = false;
            this.groupBoxMainAspectRatio.Text = "Aspect Ratio";
            // 
            // radioBtnMainAspectRatioFollow
            // 
            this.radioBtnMainAspectRatioFollow.AutoSize = true;
            this.radioBtnMainAspectRatioFollow.Location = new System.Drawing.Point(114, 16);
            this.radioBtnMainAspectRatioFollow.Name = "radioBtnMainAspectRatioFollow";
            this.radioBtnMainAspectRatioFollow.Size = new System.Drawing.Size(55, 17);
            this.radioBtnMainAspectRatioFollow.TabIndex = 1;
            this.radioBtnMainAspectRatioFollow.TabStop = true;
            this.radioBtnMainAspectRatioFollow.Text = "Follow";
            this.radioBtnMainAspectRatioFollow.UseVisualStyleBackColor = true;
            this.radioBtnMainAspectRatioFollow.Click += new System.EventHandler(this.radioBtnMainAspectRatioFollow_Click);
            // 
            // radioBtnMainAspectRatioFill
            // 
            this.radioBtnMainAspectRatioFill.AutoSize = true;
            this.radioBtnMainAspectRatioFill.Location = new System.Drawing.Point(8, 16);
            this.radioBtnMainAspectRatioFill.Name = "radioBtnMainAspectRatioFill";
            this.radioBtnMainAspectRatioFill.Size = new System.Drawing.Size(37, 17);
            this.radioBtnMainAspectRatioFill.TabIndex = 0;
            this.radioBtnMainAspectRatioFill.TabStop = true;
            this.radioBtnMainAspectRatioFill.Text = "Fill";
            this.radioBtnMainAspectRatioFill.UseVisualStyleBackColor = true;
            this.radioBtnMainAspectRatioFill.Click += new System.EventHandler(this.radioBtnMainAspectRatioFill_Click);
            // 
            // labelSwitchEffect
            // 
            this.labelSwitchEffect.AutoSize = true;
            this.labelSwitchEffect.Location = new System.Drawing.Point(18, 516);
            this.labelSwitchEffect.Name = "labelSwitchEffect";
            this.labelSwitchEffect.Size = new System.Drawing.Size(73, 13);
            this.labelSwitchEffect.TabIndex = 69;
            this.labelSwitchEffect.Text = "Switch Effect:";
            // 
            // cmbSwitchEffect
            // 
            this.cmbSwitchEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSwitchEffect.FormattingEnabled = true;
            this.cmbSwitchEffect.Items.AddRange(new object[] {
            "Cut (Blank)",
            "Cut (Freeze)",
            "Fade"});
            this.cmbSwitchEffect.Location = new System.Drawing.Point(20, 532);
            this.cmbSwitchEffect.Name = "cmbSwitchEffect";
            this.cmbSwitchEffect.Size = new System.Drawing.Size(100, 21);
            this.cmbSwitchEffect.TabIndex = 68;
            this.cmbSwitchEffect.SelectionChangeCommitted += new System.EventHandler(this.cmbSwitchEffect_SelectionChangeCommitted);
            // 
            // groupBoxOsd
            // 
            this.groupBoxOsd.Controls.Add(this.chbDropShadow);
            this.groupBoxOsd.Controls.Add(this.groupBoxCaptureMode);
            this.groupBoxOsd.Controls.Add(this.groupBoxMenu);
            this.groupBoxOsd.Controls.Add(this.groupBoxClock);
            this.groupBoxOsd.Controls.Add(this.cmbAnnotationDisplay);
            this.groupBoxOsd.Controls.Add(this.labelAnnotationDisplay);
            this.groupBoxOsd.Controls.Add(this.labelCursorDisplay);
            this.groupBoxOsd.Controls.Add(this.cmbCursorDisplay);
            this.groupBoxOsd.Location = new System.Drawing.Point(245, 4);
            this.groupBoxOsd.Name = "groupBoxOsd";
            this.groupBoxOsd.Size = new System.Drawing.Size(443, 302);
            this.groupBoxOsd.TabIndex = 67;
            this.groupBoxOsd.TabStop = false;
            this.groupBoxOsd.Text = "On Screen Display";
            // 
            // chbDropShadow
            // 
            this.chbDropShadow.AutoSize = true;
            this.chbDropShadow.Location = new System.Drawing.Point(18, 75);
            this.chbDropShadow.Name = "chbDropShadow";
            this.chbDropShadow.Size = new System.Drawing.Size(91, 17);
            this.chbDropShadow.TabIndex = 24;
            this.chbDropShadow.Text = "Drop Shadow";
            this.chbDropShadow.UseVisualStyleBackColor = true;
            this.chbDropShadow.Click += new System.EventHandler(this.chbDropShadow_Click);
            // 
            // groupBoxCaptureMode
            // 
            this.groupBoxCaptureMode.Controls.Add(this.radioBtnExternalLocation);
            this.groupBoxCaptureMode.Controls.Add(this.radioBtnInternalMemory);
            this.groupBoxCaptureMode.Location = new System.Drawing.Point(264, 13);
            this.groupBoxCaptureMode.Name = "groupBoxCaptureMode";
            this.groupBoxCaptureMode.Size = new System.Drawing.Size(172, 90);
            this.groupBoxCaptureMode.TabIndex = 23;
            this.groupBoxCaptureMode.TabStop = false;
            this.groupBoxCaptureMode.Text = "Capture Mode";
            // 
            // radioBtnExternalLocation
            // 
            this.radioBtnExternalLocation.AutoSize = true;
            this.radioBtnExternalLocation.Location = new System.Drawing.Point(12, 44);
            this.radioBtnExternalLocation.Name = "radioBtnExternalLocation";
            this.radioBtnExternalLocation.Size = new System.Drawing.Size(147, 17);
            this.radioBtnExternalLocation.TabIndex = 1;
            this.radioBtnExternalLocation.TabStop = true;
            this.radioBtnExternalLocation.Text = "Save to External Location";
            this.radioBtnExternalLocation.UseVisualStyleBackColor = true;
            this.radioBtnExternalLocation.Click += new System.EventHandler(this.radioBtnExternalLocation_Click);
            // 
            // radioBtnInternalMemory
            // 
            this.radioBtnInternalMemory.AutoSize = true;
            this.radioBtnInternalMemory.Location = new System.Drawing.Point(12, 20);
            this.radioBtnInternalMemory.Name = "radioBtnInternalMemory";
            this.radioBtnInternalMemory.Size = new System.Drawing.Size(140, 17);
            this.radioBtnInternalMemory.TabIndex = 0;
            this.radioBtnInternalMemory.TabStop = true;
            this.radioBtnInternalMemory.Text = "Save to Internal Memory";
            this.radioBtnInternalMemory.UseVisualStyleBackColor = true;
            this.radioBtnInternalMemory.Click += new System.EventHandler(this.radioBtnInternalMemory_Click);
            // 
            // groupBoxMenu
            // 
            this.groupBoxMenu.Controls.Add(this.chbMenuDuration);
            this.groupBoxMenu.Controls.Add(this.label8);
            this.groupBoxMenu.Controls.Add(this.cmbMenuDisplay);
            this.groupBoxMenu.Controls.Add(this.label25);
            this.groupBoxMenu.Controls.Add(this.numUpDownMenuDuration);
            this.groupBoxMenu.Controls.Add(this.label26);
            this.groupBoxMenu.Location = new System.Drawing.Point(6, 107);
            this.groupBoxMenu.Name = "groupBoxMenu";
            this.groupBoxMenu.Size = new System.Drawing.Size(431, 88);
            this.groupBoxMenu.TabIndex = 22;
            this.groupBoxMenu.TabStop = false;
            this.groupBoxMenu.Text = "Menu";
            // 
            // chbMenuDuration
            // 
            this.chbMenuDuration.AutoSize = true;
            this.chbMenuDuration.Location = new System.Drawing.Point(219, 39);
            this.chbMenuDuration.Name = "chbMenuDuration";
            this.chbMenuDuration.Size = new System.Drawing.Size(76, 17);
            this.chbMenuDuration.TabIndex = 70;
            this.chbMenuDuration.Text = "Always On";
            this.chbMenuDuration.UseVisualStyleBackColor = true;
            this.chbMenuDuration.Click += new System.EventHandler(this.chbMenuDuration_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(302, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 13);
            this.label8.TabIndex = 69;
            this.label8.Text = "Min/ Max: 1/64 Sec";
            // 
            // cmbMenuDisplay
            // 
            this.cmbMenuDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMenuDisplay.FormattingEnabled = true;
            this.cmbMenuDisplay.Items.AddRange(new object[] {
            "All Outputs",
            "Program Only",
            "Preview Only",
            "None"});
            this.cmbMenuDisplay.Location = new System.Drawing.Point(10, 36);
            this.cmbMenuDisplay.Name = "cmbMenuDisplay";
            this.cmbMenuDisplay.Size = new System.Drawing.Size(100, 21);
            this.cmbMenuDisplay.TabIndex = 9;
            this.cmbMenuDisplay.SelectionChangeCommitted += new System.EventHandler(this.cmbMenuDisplay_SelectionChangeCommitted);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(9, 18);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(74, 13);
            this.label25.TabIndex = 8;
            this.label25.Text = "Display Mode:";
            // 
            // numUpDownMenuDuration
            // 
            this.numUpDownMenuDuration.Location = new System.Drawing.Point(219, 15);
            this.numUpDownMenuDuration.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numUpDownMenuDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownMenuDuration.Name = "numUpDownMenuDuration";
            this.numUpDownMenuDuration.Size = new System.Drawing.Size(81, 20);
            this.numUpDownMenuDuration.TabIndex = 15;
            this.numUpDownMenuDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownMenuDuration.ValueChanged += new System.EventHandler(this.numUpDownMenuDuration_ValueChanged);
            this.numUpDownMenuDuration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numUpDownMenuDuration_MouseDown);
            this.numUpDownMenuDuration.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numUpDownMenuDuration_MouseUp);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(149, 18);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(50, 13);
            this.label26.TabIndex = 16;
            this.label26.Text = "Duration:";
            // 
            // groupBoxClock
            // 
            this.groupBoxClock.Controls.Add(this.label7);
            this.groupBoxClock.Controls.Add(this.label6);
            this.groupBoxClock.Controls.Add(this.label29);
            this.groupBoxClock.Controls.Add(this.numUpDownOsdClockVertPositon);
            this.groupBoxClock.Controls.Add(this.cmbOsdClockDisplayMode);
            this.groupBoxClock.Controls.Add(this.label28);
            this.groupBoxClock.Controls.Add(this.numUpDownOsdClockHorzPosition);
            this.groupBoxClock.Controls.Add(this.label18);
            this.groupBoxClock.Location = new System.Drawing.Point(6, 199);
            this.groupBoxClock.Name = "groupBoxClock";
            this.groupBoxClock.Size = new System.Drawing.Size(431, 92);
            this.groupBoxClock.TabIndex = 21;
            this.groupBoxClock.TabStop = false;
            this.groupBoxClock.Text = "Clock";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(303, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 13);
            this.label7.TabIndex = 69;
            this.label7.Text = "Min/Max: 0/2047";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(303, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 68;
            this.label6.Text = "Min/Max: 0/2047";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(147, 42);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(69, 13);
            this.label29.TabIndex = 22;
            this.label29.Text = "Vert Position:";
            // 
            // numUpDownOsdClockVertPositon
            // 
            this.numUpDownOsdClockVertPositon.Location = new System.Drawing.Point(219, 40);
            this.numUpDownOsdClockVertPositon.Maximum = new decimal(new int[] {
            2047,
            0,
            0,
            0});
            this.numUpDownOsdClockVertPositon.Name = "numUpDownOsdClockVertPositon";
            this.numUpDownOsdClockVertPositon.Size = new System.Drawing.Size(81, 20);
            this.numUpDownOsdClockVertPositon.TabIndex = 21;
            this.numUpDownOsdClockVertPositon.ValueChanged += new System.EventHandler(this.numUpDownOsdClockVertPositon_ValueChanged);
            this.numUpDownOsdClockVertPositon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numUpDownOsdClockVertPositon_MouseDown);
            this.numUpDownOsdClockVertPositon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numUpDownOsdClockVertPositon_MouseUp);
            // 
            // cmbOsdClockDisplayMode
            // 
            this.cmbOsdClockDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOsdClockDisplayMode.FormattingEnabled = true;
            this.cmbOsdClockDisplayMode.Items.AddRange(new object[] {
            "Disabled",
            "Date and Time",
            "Time Only",
            "Date Only"});
            this.cmbOsdClockDisplayMode.Location = new System.Drawing.Point(10, 34);
            this.cmbOsdClockDisplayMode.Name = "cmbOsdClockDisplayMode";
            this.cmbOsdClockDisplayMode.Size = new System.Drawing.Size(100, 21);
            this.cmbOsdClockDisplayMode.TabIndex = 3;
            this.cmbOsdClockDisplayMode.SelectionChangeCommitted += new System.EventHandler(this.cmbOsdClockDisplayMode_SelectionChangeCommitted);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(147, 16);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(72, 13);
            this.label28.TabIndex = 20;
            this.label28.Text = "Horz Position:";
            // 
            // numUpDownOsdClockHorzPosition
            // 
            this.numUpDownOsdClockHorzPosition.Location = new System.Drawing.Point(219, 14);
            this.numUpDownOsdClockHorzPosition.Maximum = new decimal(new int[] {
            2047,
            0,
            0,
            0});
            this.numUpDownOsdClockHorzPosition.Name = "numUpDownOsdClockHorzPosition";
            this.numUpDownOsdClockHorzPosition.Size = new System.Drawing.Size(81, 20);
            this.numUpDownOsdClockHorzPosition.TabIndex = 19;
            this.numUpDownOsdClockHorzPosition.ValueChanged += new System.EventHandler(this.numUpDownOsdClockHorzPosition_ValueChanged);
            this.numUpDownOsdClockHorzPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numUpDownOsdClockHorzPosition_MouseDown);
            this.numUpDownOsdClockHorzPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numUpDownOsdClockHorzPosition_MouseUp);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(74, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Display Mode:";
            // 
            // cmbAnnotationDisplay
            // 
            this.cmbAnnotationDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnnotationDisplay.FormattingEnabled = true;
            this.cmbAnnotationDisplay.Items.AddRange(new object[] {
            "All Outputs",
            "Program Only",
            "Preview Only",
            "None"});
            this.cmbAnnotationDisplay.Location = new System.Drawing.Point(17, 39);
            this.cmbAnnotationDisplay.Name = "cmbAnnotationDisplay";
            this.cmbAnnotationDisplay.Size = new System.Drawing.Size(100, 21);
            this.cmbAnnotationDisplay.TabIndex = 18;
            this.cmbAnnotationDisplay.SelectionChangeCommitted += new System.EventHandler(this.cmbAnnotationDisplay_SelectionChangeCommitted);
            // 
            // labelAnnotationDisplay
            // 
            this.labelAnnotationDisplay.AutoSize = true;
            this.labelAnnotationDisplay.Location = new System.Drawing.Point(15, 21);
            this.labelAnnotationDisplay.Name = "labelAnnotationDisplay";
            this.labelAnnotationDisplay.Size = new System.Drawing.Size(98, 13);
            this.labelAnnotationDisplay.TabIndex = 17;
            this.labelAnnotationDisplay.Text = "Annotation Display:";
            // 
            // labelCursorDisplay
            // 
            this.labelCursorDisplay.AutoSize = true;
            this.labelCursorDisplay.Location = new System.Drawing.Point(139, 21);
            this.labelCursorDisplay.Name = "labelCursorDisplay";
            this.labelCursorDisplay.Size = new System.Drawing.Size(77, 13);
            this.labelCursorDisplay.TabIndex = 4;
            this.labelCursorDisplay.Text = "Cursor Display:";
            // 
            // cmbCursorDisplay
            // 
            this.cmbCursorDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCursorDisplay.FormattingEnabled = true;
            this.cmbCursorDisplay.Items.AddRange(new object[] {
            "All Outputs",
            "Program Only",
            "Preview Only",
            "None"});
            this.cmbCursorDisplay.Location = new System.Drawing.Point(142, 39);
            this.cmbCursorDisplay.Name = "cmbCursorDisplay";
            this.cmbCursorDisplay.Size = new System.Drawing.Size(100, 21);
            this.cmbCursorDisplay.TabIndex = 5;
            this.cmbCursorDisplay.SelectionChangeCommitted += new System.EventHandler(this.cmbCursorDisplay_SelectionChangeCommitted);
            // 
            // groupBoxAdvFeatures
            // 
            this.groupBoxAdvFeatures.Controls.Add(this.label9);
            this.groupBoxAdvFeatures.Controls.Add(this.chbAutoMemory);
            this.groupBoxAdvFeatures.Controls.Add(this.label23);
            this.groupBoxAdvFeatures.Controls.Add(this.numUpDownRgbDelay);
            this.groupBoxAdvFeatures.Controls.Add(this.chbSwitchEffect);
            this.groupBoxAdvFeatures.Controls.Add(this.chbMtpPrePeaking);
            this.groupBoxAdvFeatures.Location = new System.Drawing.Point(7, 190);
            this.groupBoxAdvFeatures.Name = "groupBoxAdvFeatures";
            this.groupBoxAdvFeatures.Size = new System.Drawing.Size(232, 116);
            this.groupBoxAdvFeatures.TabIndex = 66;
            this.groupBoxAdvFeatures.TabStop = false;
            this.groupBoxAdvFeatures.Text = "Advanced Features";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(96, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 13);
            this.label9.TabIndex = 70;
            this.label9.Text = "Min/Max: 0.0/5.0 Sec";
            // 
            // chbAutoMemory
            // 
            this.chbAutoMemory.AutoSize = true;
            this.chbAutoMemory.Location = new System.Drawing.Point(14, 63);
            this.chbAutoMemory.Name = "chbAutoMemory";
            this.chbAutoMemory.Size = new System.Drawing.Size(88, 17);
            this.chbAutoMemory.TabIndex = 15;
            this.chbAutoMemory.Text = "Auto Memory";
            this.chbAutoMemory.UseVisualStyleBackColor = true;
            this.chbAutoMemory.Click += new System.EventHandler(this.chbAutoMemory_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 18);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(106, 13);
            this.label23.TabIndex = 14;
            this.label23.Text = "RGB Delay(Second):";
            // 
            // numUpDownRgbDelay
            // 
            this.numUpDownRgbDelay.DecimalPlaces = 1;
            this.numUpDownRgbDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numUpDownRgbDelay.Location = new System.Drawing.Point(14, 34);
            this.numUpDownRgbDelay.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numUpDownRgbDelay.Name = "numUpDownRgbDelay";
            this.numUpDownRgbDelay.Size = new System.Drawing.Size(81, 20);
            this.numUpDownRgbDelay.TabIndex = 10;
            this.numUpDownRgbDelay.ValueChanged += new System.EventHandler(this.numUpDownRgbDelay_ValueChanged);
            this.numUpDownRgbDelay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numUpDownRgbDelay_MouseDown);
            this.numUpDownRgbDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numUpDownRgbDelay_MouseUp);
            // 
            // chbSwitchEffect
            // 
            this.chbSwitchEffect.AutoSize = true;
            this.chbSwitchEffect.Location = new System.Drawing.Point(13, 87);
            this.chbSwitchEffect.Name = "chbSwitchEffect";
            this.chbSwitchEffect.Size = new System.Drawing.Size(89, 17);
            this.chbSwitchEffect.TabIndex = 13;
            this.chbSwitchEffect.Text = "Switch Effect";
            this.chbSwitchEffect.UseVisualStyleBackColor = true;
            this.chbSwitchEffect.Click += new System.EventHandler(this.chbSwitchEffect_Click);
            // 
            // chbMtpPrePeaking
            // 
            this.chbMtpPrePeaking.Location = new System.Drawing.Point(116, 87);
            this.chbMtpPrePeaking.Name = "chbMtpPrePeaking";
            this.chbMtpPrePeaking.Size = new System.Drawing.Size(111, 17);
            this.chbMtpPrePeaking.TabIndex = 3;
            this.chbMtpPrePeaking.Text = "MTP Pre-Peaking";
            this.chbMtpPrePeaking.UseVisualStyleBackColor = true;
            this.chbMtpPrePeaking.Click += new System.EventHandler(this.chbMtpPrePeaking_Click);
            // 
            // groupBoxTestPattern
            // 
            this.groupBoxTestPattern.Controls.Add(this.pictureBoxTestPattern);
            this.groupBoxTestPattern.Controls.Add(this.cmbTestPattern);
            this.groupBoxTestPattern.Location = new System.Drawing.Point(10, 3);
            this.groupBoxTestPattern.Name = "groupBoxTestPattern";
            this.groupBoxTestPattern.Size = new System.Drawing.Size(229, 136);
            this.groupBoxTestPattern.TabIndex = 65;
            this.groupBoxTestPattern.TabStop = false;
            this.groupBoxTestPattern.Text = "Test Pattern";
            // 
            // pictureBoxTestPattern
            // 
            this.pictureBoxTestPattern.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTestPattern.Image")));
            this.pictureBoxTestPattern.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxTestPattern.InitialImage")));
            this.pictureBoxTestPattern.Location = new System.Drawing.Point(64, 48);
            this.pictureBoxTestPattern.Name = "pictureBoxTestPattern";
            this.pictureBoxTestPattern.Size = new System.Drawing.Size(100, 76);
            this.pictureBoxTestPattern.TabIndex = 2;
            this.pictureBoxTestPattern.TabStop = false;
            // 
            // cmbTestPattern
            // 
            this.cmbTestPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTestPattern.FormattingEnabled = true;
            this.cmbTestPattern.Items.AddRange(new object[] {
            "Off",
            "Color Bars",
            "Crosshatch",
            "4x4 Crosshatch",
            "Grayscale",
            "Ramp",
            "Alternating Pixels",
            "White Field",
            "Crop",
            "1.33 Aspect Ratio ",
            "1.78 Aspect Ratio ",
            "1.85 Aspect Ratio ",
            "2.35 Aspect Ratio",
            "Safe Area",
            "Blue Mode"});
            this.cmbTestPattern.Location = new System.Drawing.Point(28, 19);
            this.cmbTestPattern.Name = "cmbTestPattern";
            this.cmbTestPattern.Size = new System.Drawing.Size(175, 21);
            this.cmbTestPattern.TabIndex = 0;
            this.cmbTestPattern.SelectionChangeCommitted += new System.EventHandler(this.cmbTestPattern_SelectionChangeCommitted);
            // 
            // tabPageScanConverter
            // 
            this.tabPageScanConverter.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageScanConverter.Controls.Add(this.numUpDownScanImageControls);
            this.tabPageScanConverter.Controls.Add(this.groupBoxScanPicture);
            this.tabPageScanConverter.Controls.Add(this.groupBoxScanOutpConfig);
            this.tabPageScanConverter.Location = new System.Drawing.Point(4, 22);
            this.tabPageScanConverter.Name = "tabPageScanConverter";
            this.tabPageScanConverter.Size = new System.Drawing.Size(713, 405);
            this.tabPageScanConverter.TabIndex = 2;
            this.tabPageScanConverter.Text = "Scan Converter";
            // 
            // numUpDownScanImageControls
            // 
            this.numUpDownScanImageControls.Location = new System.Drawing.Point(583, 373);
            this.numUpDownScanImageControls.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.numUpDownScanImageControls.Name = "numUpDownScanImageControls";
            this.numUpDownScanImageControls.Size = new System.Drawing.Size(116, 20);
            this.numUpDownScanImageControls.TabIndex = 47;
            this.numUpDownScanImageControls.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownScanImageControls.Visible = false;
            this.numUpDownScanImageControls.ValueChanged += new System.EventHandler(this.numUpDownScanImageControls_ValueChanged);
            // 
            // groupBoxScanPicture
            // 
            this.groupBoxScanPicture.Controls.Add(this.groupBox6);
            this.groupBoxScanPicture.Controls.Add(this.lsvScanImageControls);
            this.groupBoxScanPicture.Location = new System.Drawing.Point(7, 5);
            this.groupBoxScanPicture.Name = "groupBoxScanPicture";
            this.groupBoxScanPicture.Size = new System.Drawing.Size(424, 138);
            this.groupBoxScanPicture.TabIndex = 1;
            this.groupBoxScanPicture.TabStop = false;
            this.groupBoxScanPicture.Text = "Picture Adjustments";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbScEncoder);
            this.groupBox6.Controls.Add(this.cmbScHorizontal);
            this.groupBox6.Controls.Add(this.cmbScFlicker);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox6.Location = new System.Drawing.Point(247, 13);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(165, 113);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Image Filter";
            // 
            // cmbScEncoder
            // 
            this.cmbScEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScEncoder.FormattingEnabled = true;
            this.cmbScEncoder.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cmbScEncoder.Location = new System.Drawing.Point(78, 79);
            this.cmbScEncoder.Name = "cmbScEncoder";
            this.cmbScEncoder.Size = new System.Drawing.Size(73, 21);
            this.cmbScEncoder.TabIndex = 19;
            this.cmbScEncoder.SelectionChangeCommitted += new System.EventHandler(this.cmbEncoder_SelectionChangeCommitted);
            // 
            // cmbScHorizontal
            // 
            this.cmbScHorizontal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScHorizontal.FormattingEnabled = true;
            this.cmbScHorizontal.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cmbScHorizontal.Location = new System.Drawing.Point(78, 49);
            this.cmbScHorizontal.Name = "cmbScHorizontal";
            this.cmbScHorizontal.Size = new System.Drawing.Size(73, 21);
            this.cmbScHorizontal.TabIndex = 18;
            this.cmbScHorizontal.SelectionChangeCommitted += new System.EventHandler(this.cmbScHorizontal_SelectionChangeCommitted);
            // 
            // cmbScFlicker
            // 
            this.cmbScFlicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScFlicker.FormattingEnabled = true;
            this.cmbScFlicker.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cmbScFlicker.Location = new System.Drawing.Point(78, 19);
            this.cmbScFlicker.Name = "cmbScFlicker";
            this.cmbScFlicker.Size = new System.Drawing.Size(73, 21);
            this.cmbScFlicker.TabIndex = 17;
            this.cmbScFlicker.SelectionChangeCommitted += new System.EventHandler(this.cmbScFlicker_SelectionChangeCommitted);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Encoder:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Flicker:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Horizontal:";
            // 
            // lsvScanImageControls
            // 
            this.lsvScanImageControls.AllowColumnReorder = true;
            this.lsvScanImageControls.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            this.lsvScanImageControls.DoubleClickActivation = false;
            this.lsvScanImageControls.FullRowSelect = true;
            this.lsvScanImageControls.GridLines = true;
            this.lsvScanImageControls.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvScanImageControls.ItemIndex = null;
            this.lsvScanImageControls.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                        "H Center",
                        DeviceStrings.Empty,
                        "0/4095"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "V Center",
                        DeviceStrings.Empty,
                        "0/4095"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "H Size",
                        DeviceStrings.Empty,
                        "0/4095"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "V Size",
                        DeviceStrings.Empty,
                        "0/4095"}, -1)});
            this.lsvScanImageControls.Location = new System.Drawing.Point(11, 19);
            this.lsvScanImageControls.Name = "lsvScanImageControls";
            this.lsvScanImageControls.Size = new System.Drawing.Size(228, 107);
            this.lsvScanImageControls.SubItemIndex = 0;
            this.lsvScanImageControls.TabIndex = 1;
            this.lsvScanImageControls.UseCompatibleStateImageBehavior = false;
            this.lsvScanImageControls.View = System.Windows.Forms.View.Details;
            this.lsvScanImageControls.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvScanImageControls_SubItemClicked);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Image Controls";
            this.columnHeader7.Width = 87;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Value";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Min/Max";
            this.columnHeader9.Width = 75;
            // 
            // groupBoxScanOutpConfig
            // 
            this.groupBoxScanOutpConfig.Controls.Add(this.groupBox9);
            this.groupBoxScanOutpConfig.Controls.Add(this.cmbScanOutpFormat);
            this.groupBoxScanOutpConfig.Controls.Add(this.label17);
            this.groupBoxScanOutpConfig.Controls.Add(this.label2);
            this.groupBoxScanOutpConfig.Location = new System.Drawing.Point(438, 5);
            this.groupBoxScanOutpConfig.Name = "groupBoxScanOutpConfig";
            this.groupBoxScanOutpConfig.Size = new System.Drawing.Size(203, 137);
            this.groupBoxScanOutpConfig.TabIndex = 0;
            this.groupBoxScanOutpConfig.TabStop = false;
            this.groupBoxScanOutpConfig.Text = "Output Config";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.radBtnPalStandard);
            this.groupBox9.Controls.Add(this.radBtnNtscStandard);
            this.groupBox9.Location = new System.Drawing.Point(64, 14);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(117, USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
            this.groupBox9.TabIndex = MaximumOutputResolutionSISValue;
            this.groupBox9.TabStop = false;
            // 
            // radBtnPalStandard
            // 
            this.radBtnPalStandard.AutoSize = true;
            this.radBtnPalStandard.Location = new System.Drawing.Point(65, 8);
            this.radBtnPalStandard.Name = "radBtnPalStandard";
            this.radBtnPalStandard.Size = new System.Drawing.Size(45, 17);
            this.radBtnPalStandard.TabIndex = 1;
            this.radBtnPalStandard.TabStop = true;
            this.radBtnPalStandard.Text = "PAL";
            this.radBtnPalStandard.UseVisualStyleBackColor = true;
            this.radBtnPalStandard.Click += new System.EventHandler(this.radBtnPalStandard_Click);
            // 
            // radBtnNtscStandard
            // 
            this.radBtnNtscStandard.AutoSize = true;
            this.radBtnNtscStandard.Location = new System.Drawing.Point(8, 8);
            this.radBtnNtscStandard.Name = "radBtnNtscStandard";
            this.radBtnNtscStandard.Size = new System.Drawing.Size(54, 17);
            this.radBtnNtscStandard.TabIndex = 0;
            this.radBtnNtscStandard.TabStop = true;
            this.radBtnNtscStandard.Text = "NTSC";
            this.radBtnNtscStandard.UseVisualStyleBackColor = true;
            this.radBtnNtscStandard.Click += new System.EventHandler(this.radBtnNtscStandard_Click);
            // 
            // cmbScanOutpFormat
            // 
            this.cmbScanOutpFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScanOutpFormat.FormattingEnabled = true;
            this.cmbScanOutpFormat.Items.AddRange(new object[] {
            "S-video/Composite",
            "YUVi",
            "RGsB"});
            this.cmbScanOutpFormat.Location = new System.Drawing.Point(62, 50);
            this.cmbScanOutpFormat.Name = "cmbScanOutpFormat";
            this.cmbScanOutpFormat.Size = new System.Drawing.Size(122, 21);
            this.cmbScanOutpFormat.TabIndex = 24;
            this.cmbScanOutpFormat.SelectionChangeCommitted += new System.EventHandler(this.cmbScanOutpFormat_SelectionChangeCommitted);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(7, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = "Standard:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Format:";
            // 
            // tabPageScaler2
            // 
            this.tabPageScaler2.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageScaler2.Controls.Add(this.auxGroupBoxDetail);
            this.tabPageScaler2.Controls.Add(this.auxGroupBoxAspectRatio);
            this.tabPageScaler2.Controls.Add(this.auxGroupBoxTestPattern);
            this.tabPageScaler2.Controls.Add(this.auxGroupBoxOutputConfig);
            this.tabPageScaler2.Location = new System.Drawing.Point(4, 22);
            this.tabPageScaler2.Name = "tabPageScaler2";
            this.tabPageScaler2.Size = new System.Drawing.Size(713, 405);
            this.tabPageScaler2.TabIndex = 6;
            this.tabPageScaler2.Text = "AUX Scaler";
            // 
            // auxGroupBoxDetail
            // 
            this.auxGroupBoxDetail.Controls.Add(this.numUpDownSoDetail);
            this.auxGroupBoxDetail.Controls.Add(this.label34);
            this.auxGroupBoxDetail.Location = new System.Drawing.Point(293, 78);
            this.auxGroupBoxDetail.Name = "auxGroupBoxDetail";
            this.auxGroupBoxDetail.Size = new System.Drawing.Size(109, 61);
            this.auxGroupBoxDetail.TabIndex = 68;
            this.auxGroupBoxDetail.TabStop = false;
            this.auxGroupBoxDetail.Text = "Detail";
            // 
            // numUpDownSoDetail
            // 
            this.numUpDownSoDetail.Location = new System.Drawing.Point(14, 19);
            this.numUpDownSoDetail.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numUpDownSoDetail.Name = "numUpDownSoDetail";
            this.numUpDownSoDetail.Size = new System.Drawing.Size(81, 20);
            this.numUpDownSoDetail.TabIndex = 71;
            this.numUpDownSoDetail.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownSoDetail.ValueChanged += new System.EventHandler(this.numUpDownSoDetail_ValueChanged);
            this.numUpDownSoDetail.MouseDown += new MouseEventHandler(this.numUpDownSoDetail_MouseDown);
            this.numUpDownSoDetail.MouseUp += new MouseEventHandler(this.numUpDownSoDetail_MouseUp);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(9, 44);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(87, 13);
            this.label34.TabIndex = 70;
            this.label34.Text = "Min/ Max: 0/127";
            // 
            // auxGroupBoxAspectRatio
            // 
            this.auxGroupBoxAspectRatio.Controls.Add(this.radBtnAspectRatioFollow);
            this.auxGroupBoxAspectRatio.Controls.Add(this.radBtnAspectRatioFill);
            this.auxGroupBoxAspectRatio.Location = new System.Drawing.Point(293, 3);
            this.auxGroupBoxAspectRatio.Name = "auxGroupBoxAspectRatio";
            this.auxGroupBoxAspectRatio.Size = new System.Drawing.Size(110, 73);
            this.auxGroupBoxAspectRatio.TabIndex = 67;
            this.auxGroupBoxAspectRatio.TabStop = false;
            this.auxGroupBoxAspectRatio.Text = "Aspect Ratio";
            // 
            // radBtnAspectRatioFollow
            // 
            this.radBtnAspectRatioFollow.AutoSize = true;
            this.radBtnAspectRatioFollow.Location = new System.Drawing.Point(8, 42);
            this.radBtnAspectRatioFollow.Name = "radBtnAspectRatioFollow";
            this.radBtnAspectRatioFollow.Size = new System.Drawing.Size(55, 17);
            this.radBtnAspectRatioFollow.TabIndex = 1;
            this.radBtnAspectRatioFollow.TabStop = true;
            this.radBtnAspectRatioFollow.Text = "Follow";
            this.radBtnAspectRatioFollow.UseVisualStyleBackColor = true;
            this.radBtnAspectRatioFollow.Click += new System.EventHandler(this.radBtnAspectRatioFollow_Click);
            // 
            // radBtnAspectRatioFill
            // 
            this.radBtnAspectRatioFill.AutoSize = true;
            this.radBtnAspectRatioFill.Location = new System.Drawing.Point(8, 19);
            this.radBtnAspectRatioFill.Name = "radBtnAspectRatioFill";
            this.radBtnAspectRatioFill.Size = new System.Drawing.Size(37, 17);
            this.radBtnAspectRatioFill.TabIndex = 0;
            this.radBtnAspectRatioFill.TabStop = true;
            this.radBtnAspectRatioFill.Text = "Fill";
            this.radBtnAspectRatioFill.UseVisualStyleBackColor = true;
            this.radBtnAspectRatioFill.Click += new System.EventHandler(this.radBtnAspectRatioFill_Click);
            // 
            // auxGroupBoxTestPattern
            // 
            this.auxGroupBoxTestPattern.Controls.Add(this.pictureBoxSoTestPattern);
            this.auxGroupBoxTestPattern.Controls.Add(this.cmbSoTestPattern);
            this.auxGroupBoxTestPattern.Location = new System.Drawing.Point(409, 3);
            this.auxGroupBoxTestPattern.Name = "auxGroupBoxTestPattern";
            this.auxGroupBoxTestPattern.Size = new System.Drawing.Size(229, 136);
            this.auxGroupBoxTestPattern.TabIndex = 66;
            this.auxGroupBoxTestPattern.TabStop = false;
            this.auxGroupBoxTestPattern.Text = "Test Pattern";
            // 
            // pictureBoxSoTestPattern
            // 
            this.pictureBoxSoTestPattern.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSoTestPattern.Image")));
            this.pictureBoxSoTestPattern.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSoTestPattern.InitialImage")));
            this.pictureBoxSoTestPattern.Location = new System.Drawing.Point(64, 48);
            this.pictureBoxSoTestPattern.Name = "pictureBoxSoTestPattern";
            this.pictureBoxSoTestPattern.Size = new System.Drawing.Size(100, 76);
            this.pictureBoxSoTestPattern.TabIndex = 2;
            this.pictureBoxSoTestPattern.TabStop = false;
            // 
            // cmbSoTestPattern
            // 
            this.cmbSoTestPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSoTestPattern.FormattingEnabled = true;
            this.cmbSoTestPattern.Items.AddRange(new object[] {
            "Off",
            "Color Bars",
            "4x4 Crosshatch",
            "Grayscale",
            "Ramp",
            "Alternating Pixels",
            "Crop"});
            this.cmbSoTestPattern.Location = new System.Drawing.Point(28, 19);
            this.cmbSoTestPattern.Name = "cmbSoTestPattern";
            this.cmbSoTestPattern.Size = new System.Drawing.Size(175, 21);
            this.cmbSoTestPattern.TabIndex = 0;
            this.cmbSoTestPattern.SelectionChangeCommitted += new System.EventHandler(this.cmbSoTestPattern_SelectionChangeCommitted);
            // 
            // auxGroupBoxOutputConfig
            // 
            this.auxGroupBoxOutputConfig.Controls.Add(this.label22);
            this.auxGroupBoxOutputConfig.Controls.Add(this.label27);
            this.auxGroupBoxOutputConfig.Controls.Add(this.label31);
            this.auxGroupBoxOutputConfig.Controls.Add(this.label32);
            this.auxGroupBoxOutputConfig.Controls.Add(this.cmbSoSyncFormat);
            this.auxGroupBoxOutputConfig.Controls.Add(this.cmbSoOutpPolarity);
            this.auxGroupBoxOutputConfig.Controls.Add(this.cmbSoRate);
            this.auxGroupBoxOutputConfig.Controls.Add(this.cmbSoResolution);
            this.auxGroupBoxOutputConfig.Location = new System.Drawing.Point(7, 3);
            this.auxGroupBoxOutputConfig.Name = "auxGroupBoxOutputConfig";
            this.auxGroupBoxOutputConfig.Size = new System.Drawing.Size(280, 136);
            this.auxGroupBoxOutputConfig.TabIndex = 9;
            this.auxGroupBoxOutputConfig.TabStop = false;
            this.auxGroupBoxOutputConfig.Text = "Output Config";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(147, 63);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(71, 13);
            this.label22.TabIndex = 8;
            this.label22.Text = "Sync Polarity:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(16, 63);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(69, 13);
            this.label27.TabIndex = 7;
            this.label27.Text = "Output Type:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(147, 17);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(73, 13);
            this.label31.TabIndex = 6;
            this.label31.Text = "Refresh Rate:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(16, 17);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(60, 13);
            this.label32.TabIndex = 5;
            this.label32.Text = "Resolution:";
            // 
            // cmbSoSyncFormat
            // 
            this.cmbSoSyncFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSoSyncFormat.FormattingEnabled = true;
            this.cmbSoSyncFormat.Items.AddRange(new object[] {
            "RGBHV",
            "RGsB",
            "Y,R-Y,B-Y bi-level",
            "Y,R-Y,B-Y tri-level"});
            this.cmbSoSyncFormat.Location = new System.Drawing.Point(18, 81);
            this.cmbSoSyncFormat.Name = "cmbSoSyncFormat";
            this.cmbSoSyncFormat.Size = new System.Drawing.Size(113, 21);
            this.cmbSoSyncFormat.TabIndex = 3;
            this.cmbSoSyncFormat.SelectionChangeCommitted += new System.EventHandler(this.cmbSoSyncFormat_SelectionChangeCommitted);
            // 
            // cmbSoOutpPolarity
            // 
            this.cmbSoOutpPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSoOutpPolarity.FormattingEnabled = true;
            this.cmbSoOutpPolarity.Items.AddRange(new object[] {
            "H- / V-",
            "H- / V+",
            "H+ / V-",
            "H+ / V+"});
            this.cmbSoOutpPolarity.Location = new System.Drawing.Point(149, 81);
            this.cmbSoOutpPolarity.Name = "cmbSoOutpPolarity";
            this.cmbSoOutpPolarity.Size = new System.Drawing.Size(113, 21);
            this.cmbSoOutpPolarity.TabIndex = 2;
            this.cmbSoOutpPolarity.SelectionChangeCommitted += new System.EventHandler(this.cmbSoOutpPolarity_SelectionChangeCommitted_1);
            // 
            // cmbSoRate
            // 
            this.cmbSoRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSoRate.FormattingEnabled = true;
            this.cmbSoRate.Items.AddRange(new object[] {
            "24 Hz",
            "25 Hz",
            "30 Hz",
            "50 Hz",
            "60 Hz",
            "75 Hz"});
            this.cmbSoRate.Location = new System.Drawing.Point(149, 33);
            this.cmbSoRate.Name = "cmbSoRate";
            this.cmbSoRate.Size = new System.Drawing.Size(113, 21);
            this.cmbSoRate.TabIndex = 1;
            this.cmbSoRate.SelectionChangeCommitted += new System.EventHandler(this.cmbSoRate_SelectionChangeCommitted);
            // 
            // cmbSoResolution
            // 
            this.cmbSoResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSoResolution.FormattingEnabled = true;
            this.cmbSoResolution.Items.AddRange(new object[] {
            "640x480",
            "800x600",
            "852x480",
            "1024x768",
            "1024x852",
            "1024x1024",
            "1280x768",
            "1280x800",
            "1280x1024",
            "1360x765",
            "1360x768",
            "1365x768",
            "1366x768",
            "1365x1024",
            "1440x900",
            "1400x1050",
            "1680x1050",
            "1600x1200",
            "1920x1200",
            "480p",
            "576p",
            "720p",
            "1080i",
            "1080p",
            "2048x1080",
            "1080p CVT"});
            this.cmbSoResolution.Location = new System.Drawing.Point(18, 33);
            this.cmbSoResolution.Name = "cmbSoResolution";
            this.cmbSoResolution.Size = new System.Drawing.Size(113, 21);
            this.cmbSoResolution.TabIndex = 0;
            this.cmbSoResolution.SelectionChangeCommitted += new System.EventHandler(this.cmbSoResolution_SelectionChangeCommitted);
            // 
            // tabPageImageCapture
            // 
            this.tabPageImageCapture.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageImageCapture.Controls.Add(this.groupBoxFbRecall);
            this.tabPageImageCapture.Controls.Add(this.groupBoxImageCapture);
            this.tabPageImageCapture.Controls.Add(this.groupBoxImageRecall);
            this.tabPageImageCapture.Location = new System.Drawing.Point(4, 22);
            this.tabPageImageCapture.Name = "tabPageImageCapture";
            this.tabPageImageCapture.Size = new System.Drawing.Size(713, 405);
            this.tabPageImageCapture.TabIndex = 4;
            this.tabPageImageCapture.Text = "Image Capture";
            // 
            // groupBoxFbRecall
            // 
            this.groupBoxFbRecall.Controls.Add(this.radBtnBackground);
            this.groupBoxFbRecall.Controls.Add(this.radBtnForeground);
            this.groupBoxFbRecall.Location = new System.Drawing.Point(158, 492);
            this.groupBoxFbRecall.Name = "groupBoxFbRecall";
            this.groupBoxFbRecall.Size = new System.Drawing.Size(308, 43);
            this.groupBoxFbRecall.TabIndex = 2;
            this.groupBoxFbRecall.TabStop = false;
            this.groupBoxFbRecall.Text = "Recall Image";
            // 
            // radBtnBackground
            // 
            this.radBtnBackground.AutoSize = true;
            this.radBtnBackground.Location = new System.Drawing.Point(102, 18);
            this.radBtnBackground.Name = "radBtnBackground";
            this.radBtnBackground.Size = new System.Drawing.Size(83, 17);
            this.radBtnBackground.TabIndex = 1;
            this.radBtnBackground.TabStop = true;
            this.radBtnBackground.Text = "Background";
            this.radBtnBackground.UseVisualStyleBackColor = true;
            // 
            // radBtnForeground
            // 
            this.radBtnForeground.AutoSize = true;
            this.radBtnForeground.Location = new System.Drawing.Point(11, 18);
            this.radBtnForeground.Name = "radBtnForeground";
            this.radBtnForeground.Size = new System.Drawing.Size(79, 17);
            this.radBtnForeground.TabIndex = 0;
            this.radBtnForeground.TabStop = true;
            this.radBtnForeground.Text = "Foreground";
            this.radBtnForeground.UseVisualStyleBackColor = true;
            // 
            // groupBoxImageCapture
            // 
            this.groupBoxImageCapture.Controls.Add(this.label1);
            this.groupBoxImageCapture.Controls.Add(this.btnImageCapture);
            this.groupBoxImageCapture.Controls.Add(this.txbSaveImageName);
            this.groupBoxImageCapture.Location = new System.Drawing.Point(9, 3);
            this.groupBoxImageCapture.Name = "groupBoxImageCapture";
            this.groupBoxImageCapture.Size = new System.Drawing.Size(142, 235);
            this.groupBoxImageCapture.TabIndex = 1;
            this.groupBoxImageCapture.TabStop = false;
            this.groupBoxImageCapture.Text = "Image Capture";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Save Image As:";
            // 
            // btnImageCapture
            // 
            this.btnImageCapture.Location = new System.Drawing.Point(59, 66);
            this.btnImageCapture.Name = "btnImageCapture";
            this.btnImageCapture.Size = new System.Drawing.Size(60, 22);
            this.btnImageCapture.TabIndex = 8;
            this.btnImageCapture.Text = "Capture";
            this.btnImageCapture.UseVisualStyleBackColor = true;
            this.btnImageCapture.Click += new System.EventHandler(this.btnImageCapture_Click);
            // 
            // txbSaveImageName
            // 
            this.txbSaveImageName.Location = new System.Drawing.Point(11, 36);
            this.txbSaveImageName.MaxLength = 12;
            this.txbSaveImageName.Name = "txbSaveImageName";
            this.txbSaveImageName.Size = new System.Drawing.Size(120, 20);
            this.txbSaveImageName.TabIndex = 0;
            // 
            // groupBoxImageRecall
            // 
            this.groupBoxImageRecall.Controls.Add(this.labImageDisplay);
            this.groupBoxImageRecall.Controls.Add(this.label33);
            this.groupBoxImageRecall.Controls.Add(this.btnBlankImage);
            this.groupBoxImageRecall.Controls.Add(this.lblFreeSpace);
            this.groupBoxImageRecall.Controls.Add(this.btnImageRecall);
            this.groupBoxImageRecall.Controls.Add(this.lsvImageSave);
            this.groupBoxImageRecall.Controls.Add(this.btnPreviewCaptureImage);
            this.groupBoxImageRecall.Controls.Add(this.btnDeleteCaptureImage);
            this.groupBoxImageRecall.Location = new System.Drawing.Point(158, 3);
            this.groupBoxImageRecall.Name = "groupBoxImageRecall";
            this.groupBoxImageRecall.Size = new System.Drawing.Size(331, 235);
            this.groupBoxImageRecall.TabIndex = 0;
            this.groupBoxImageRecall.TabStop = false;
            this.groupBoxImageRecall.Text = "Image Recall";
            // 
            // labImageDisplay
            // 
            this.labImageDisplay.AutoSize = true;
            this.labImageDisplay.Location = new System.Drawing.Point(103, 180);
            this.labImageDisplay.Name = "labImageDisplay";
            this.labImageDisplay.Size = new System.Drawing.Size(33, 13);
            this.labImageDisplay.TabIndex = 11;
            this.labImageDisplay.Text = "None";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(13, 180);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(88, 13);
            this.label33.TabIndex = 10;
            this.label33.Text = "Image Displayed:";
            // 
            // btnBlankImage
            // 
            this.btnBlankImage.Location = new System.Drawing.Point(169, 203);
            this.btnBlankImage.Name = "btnBlankImage";
            this.btnBlankImage.Size = new System.Drawing.Size(65, 22);
            this.btnBlankImage.TabIndex = 9;
            this.btnBlankImage.Text = "Hide";
            this.toolTipPsa.SetToolTip(this.btnBlankImage, "Click the button to hide the current image");
            this.btnBlankImage.UseVisualStyleBackColor = true;
            this.btnBlankImage.Click += new System.EventHandler(this.btnBlankImage_Click);
            // 
            // lblFreeSpace
            // 
            this.lblFreeSpace.AutoSize = true;
            this.lblFreeSpace.Location = new System.Drawing.Point(13, 161);
            this.lblFreeSpace.Name = "lblFreeSpace";
            this.lblFreeSpace.Size = new System.Drawing.Size(65, 13);
            this.lblFreeSpace.TabIndex = 8;
            this.lblFreeSpace.Text = "Free Space:";
            // 
            // btnImageRecall
            // 
            this.btnImageRecall.Location = new System.Drawing.Point(92, 203);
            this.btnImageRecall.Name = "btnImageRecall";
            this.btnImageRecall.Size = new System.Drawing.Size(65, 22);
            this.btnImageRecall.TabIndex = 7;
            this.btnImageRecall.Text = "Recall";
            this.toolTipPsa.SetToolTip(this.btnImageRecall, "Select a file and click the button to recall an image.");
            this.btnImageRecall.UseVisualStyleBackColor = true;
            this.btnImageRecall.Click += new System.EventHandler(this.btnImageRecall_Click);
            // 
            // lsvImageSave
            // 
            this.lsvImageSave.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15});
            this.lsvImageSave.FullRowSelect = true;
            this.lsvImageSave.GridLines = true;
            this.lsvImageSave.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvImageSave.HideSelection = false;
            this.lsvImageSave.Location = new System.Drawing.Point(11, 19);
            this.lsvImageSave.MultiSelect = false;
            this.lsvImageSave.Name = "lsvImageSave";
            this.lsvImageSave.Size = new System.Drawing.Size(309, 137);
            this.lsvImageSave.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lsvImageSave.TabIndex = 6;
            this.lsvImageSave.UseCompatibleStateImageBehavior = false;
            this.lsvImageSave.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Name";
            this.columnHeader13.Width = 94;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Date";
            this.columnHeader14.Width = 134;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Size";
            this.columnHeader15.Width = 75;
            // 
            // btnPreviewCaptureImage
            // 
            this.btnPreviewCaptureImage.Location = new System.Drawing.Point(16, 203);
            this.btnPreviewCaptureImage.Name = "btnPreviewCaptureImage";
            this.btnPreviewCaptureImage.Size = new System.Drawing.Size(65, 22);
            this.btnPreviewCaptureImage.TabIndex = 4;
            this.btnPreviewCaptureImage.Text = "Preview";
            this.toolTipPsa.SetToolTip(this.btnPreviewCaptureImage, "Select a file and click the button to view an image");
            this.btnPreviewCaptureImage.UseVisualStyleBackColor = true;
            this.btnPreviewCaptureImage.Click += new System.EventHandler(this.btnPreviewCaptureImage_Click);
            // 
            // btnDeleteCaptureImage
            // 
            this.btnDeleteCaptureImage.Location = new System.Drawing.Point(245, 203);
            this.btnDeleteCaptureImage.Name = "btnDeleteCaptureImage";
            this.btnDeleteCaptureImage.Size = new System.Drawing.Size(65, 22);
            this.btnDeleteCaptureImage.TabIndex = 3;
            this.btnDeleteCaptureImage.Text = "Delete File";
            this.toolTipPsa.SetToolTip(this.btnDeleteCaptureImage, "Select a file and click the button to delete an image");
            this.btnDeleteCaptureImage.UseVisualStyleBackColor = true;
            this.btnDeleteCaptureImage.Click += new System.EventHandler(this.btnDeleteCaptureImage_Click);
            // 
            // tabPageFont
            // 
            this.tabPageFont.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageFont.Controls.Add(this.groupBoxFontSelection);
            this.tabPageFont.Controls.Add(this.groupBoxFontGeneration);
            this.tabPageFont.Location = new System.Drawing.Point(4, 22);
            this.tabPageFont.Name = "tabPageFont";
            this.tabPageFont.Size = new System.Drawing.Size(713, 405);
            this.tabPageFont.TabIndex = 5;
            this.tabPageFont.Text = "Font";
            // 
            // groupBoxFontSelection
            // 
            this.groupBoxFontSelection.Controls.Add(this.chbDefaultFont);
            this.groupBoxFontSelection.Controls.Add(this.lblFreeSpace2);
            this.groupBoxFontSelection.Controls.Add(this.btnApplyFont);
            this.groupBoxFontSelection.Controls.Add(this.btnDeleteFont);
            this.groupBoxFontSelection.Controls.Add(this.lsvFontFiles);
            this.groupBoxFontSelection.Controls.Add(this.lblCurFontFile);
            this.groupBoxFontSelection.Controls.Add(this.label30);
            this.groupBoxFontSelection.Location = new System.Drawing.Point(357, 2);
            this.groupBoxFontSelection.Name = "groupBoxFontSelection";
            this.groupBoxFontSelection.Size = new System.Drawing.Size(329, 261);
            this.groupBoxFontSelection.TabIndex = 1;
            this.groupBoxFontSelection.TabStop = false;
            this.groupBoxFontSelection.Text = "Font Selection";
            // 
            // chbDefaultFont
            // 
            this.chbDefaultFont.AutoSize = true;
            this.chbDefaultFont.Location = new System.Drawing.Point(13, 200);
            this.chbDefaultFont.Name = "chbDefaultFont";
            this.chbDefaultFont.Size = new System.Drawing.Size(115, 17);
            this.chbDefaultFont.TabIndex = 25;
            this.chbDefaultFont.Text = "Set to Default Font";
            this.chbDefaultFont.UseVisualStyleBackColor = true;
            this.chbDefaultFont.Click += new System.EventHandler(this.chbDefaultFont_Click);
            // 
            // lblFreeSpace2
            // 
            this.lblFreeSpace2.AutoSize = true;
            this.lblFreeSpace2.Location = new System.Drawing.Point(9, 153);
            this.lblFreeSpace2.Name = "lblFreeSpace2";
            this.lblFreeSpace2.Size = new System.Drawing.Size(65, 13);
            this.lblFreeSpace2.TabIndex = 24;
            this.lblFreeSpace2.Text = "Free Space:";
            // 
            // btnApplyFont
            // 
            this.btnApplyFont.Location = new System.Drawing.Point(163, 197);
            this.btnApplyFont.Name = "btnApplyFont";
            this.btnApplyFont.Size = new System.Drawing.Size(60, 21);
            this.btnApplyFont.TabIndex = 23;
            this.btnApplyFont.Text = "Apply";
            this.toolTipPsa.SetToolTip(this.btnApplyFont, "Select a file and click the button to apply the font file to the Annotator.");
            this.btnApplyFont.UseVisualStyleBackColor = true;
            this.btnApplyFont.Click += new System.EventHandler(this.btnApplyFont_Click);
            // 
            // btnDeleteFont
            // 
            this.btnDeleteFont.Location = new System.Drawing.Point(238, 197);
            this.btnDeleteFont.Name = "btnDeleteFont";
            this.btnDeleteFont.Size = new System.Drawing.Size(60, 21);
            this.btnDeleteFont.TabIndex = 22;
            this.btnDeleteFont.Text = "Delete";
            this.toolTipPsa.SetToolTip(this.btnDeleteFont, "Select a file and click the button to delete it.");
            this.btnDeleteFont.UseVisualStyleBackColor = true;
            this.btnDeleteFont.Click += new System.EventHandler(this.btnDeleteFont_Click);
            // 
            // lsvFontFiles
            // 
            this.lsvFontFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18});
            this.lsvFontFiles.FullRowSelect = true;
            this.lsvFontFiles.GridLines = true;
            this.lsvFontFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvFontFiles.HideSelection = false;
            this.lsvFontFiles.Location = new System.Drawing.Point(9, 20);
            this.lsvFontFiles.MultiSelect = false;
            this.lsvFontFiles.Name = "lsvFontFiles";
            this.lsvFontFiles.Size = new System.Drawing.Size(312, 127);
            this.lsvFontFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lsvFontFiles.TabIndex = 21;
            this.lsvFontFiles.UseCompatibleStateImageBehavior = false;
            this.lsvFontFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Name";
            this.columnHeader16.Width = 102;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Date";
            this.columnHeader17.Width = 125;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Size";
            this.columnHeader18.Width = 79;
            // 
            // lblCurFontFile
            // 
            this.lblCurFontFile.AutoSize = true;
            this.lblCurFontFile.Location = new System.Drawing.Point(75, 174);
            this.lblCurFontFile.Name = "lblCurFontFile";
            this.lblCurFontFile.Size = new System.Drawing.Size(56, 13);
            this.lblCurFontFile.TabIndex = 20;
            this.lblCurFontFile.Text = "Default.fnt";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 174);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(68, 13);
            this.label30.TabIndex = 19;
            this.label30.Text = "Current Font:";
            // 
            // groupBoxFontGeneration
            // 
            this.groupBoxFontGeneration.Controls.Add(this.cmbFontCountry);
            this.groupBoxFontGeneration.Controls.Add(this.label24);
            this.groupBoxFontGeneration.Controls.Add(this.label16);
            this.groupBoxFontGeneration.Controls.Add(this.label12);
            this.groupBoxFontGeneration.Controls.Add(this.txtFontPreview);
            this.groupBoxFontGeneration.Controls.Add(this.cmbFontStyle);
            this.groupBoxFontGeneration.Controls.Add(this.cmbFontType);
            this.groupBoxFontGeneration.Controls.Add(this.label13);
            this.groupBoxFontGeneration.Controls.Add(this.btnFontLoad);
            this.groupBoxFontGeneration.Controls.Add(this.label14);
            this.groupBoxFontGeneration.Location = new System.Drawing.Point(3, 3);
            this.groupBoxFontGeneration.Name = "groupBoxFontGeneration";
            this.groupBoxFontGeneration.Size = new System.Drawing.Size(349, 260);
            this.groupBoxFontGeneration.TabIndex = 0;
            this.groupBoxFontGeneration.TabStop = false;
            this.groupBoxFontGeneration.Text = "Font Generation";
            // 
            // cmbFontCountry
            // 
            this.cmbFontCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontCountry.FormattingEnabled = true;
            this.cmbFontCountry.Items.AddRange(new object[] {
            "France",
            "Germany",
            "Russia",
            "Spain",
            "Switzerland(French)",
            "Switzerland(German)",
            "United Kingdom",
            "United States"});
            this.cmbFontCountry.Location = new System.Drawing.Point(11, 98);
            this.cmbFontCountry.Name = "cmbFontCountry";
            this.cmbFontCountry.Size = new System.Drawing.Size(197, 21);
            this.cmbFontCountry.TabIndex = 20;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 80);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(46, 13);
            this.label24.TabIndex = 19;
            this.label24.Text = "Country:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(34, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "Type:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 172);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "Font Preview:";
            // 
            // txtFontPreview
            // 
            this.txtFontPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFontPreview.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFontPreview.Location = new System.Drawing.Point(10, 190);
            this.txtFontPreview.Multiline = true;
            this.txtFontPreview.Name = "txtFontPreview";
            this.txtFontPreview.ReadOnly = true;
            this.txtFontPreview.Size = new System.Drawing.Size(330, 55);
            this.txtFontPreview.TabIndex = 16;
            this.txtFontPreview.Text = "Lanterex Annotator \r\nAnnotation Graphic Processor";
            this.txtFontPreview.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmbFontStyle
            // 
            this.cmbFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontStyle.FormattingEnabled = true;
            this.cmbFontStyle.Items.AddRange(new object[] {
            "Regular",
            "Bold"});
            this.cmbFontStyle.Location = new System.Drawing.Point(218, 35);
            this.cmbFontStyle.Name = "cmbFontStyle";
            this.cmbFontStyle.Size = new System.Drawing.Size(125, 21);
            this.cmbFontStyle.TabIndex = 15;
            this.cmbFontStyle.SelectionChangeCommitted += new System.EventHandler(this.cmbFontStyle_SelectionChangeCommitted);
            // 
            // cmbFontType
            // 
            this.cmbFontType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontType.FormattingEnabled = true;
            this.cmbFontType.Location = new System.Drawing.Point(8, 35);
            this.cmbFontType.Name = "cmbFontType";
            this.cmbFontType.Size = new System.Drawing.Size(200, 21);
            this.cmbFontType.TabIndex = 14;
            this.cmbFontType.SelectionChangeCommitted += new System.EventHandler(this.cmbFontType_SelectionChangeCommitted);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(215, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "Style:";
            // 
            // btnFontLoad
            // 
            this.btnFontLoad.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFontLoad.Location = new System.Drawing.Point(252, 98);
            this.btnFontLoad.Name = "btnFontLoad";
            this.btnFontLoad.Size = new System.Drawing.Size(60, 21);
            this.btnFontLoad.TabIndex = 11;
            this.btnFontLoad.Text = "Load";
            this.btnFontLoad.UseVisualStyleBackColor = true;
            this.btnFontLoad.Click += new System.EventHandler(this.btnFontLoad_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(-52, -1);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(58, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "Font Type:";
            // 
            // timerQuery
            // 
            this.timerQuery.Interval = 95;
            this.timerQuery.Tick += new System.EventHandler(this.timerQuery_Tick);
            // 
            // PsaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tabControlMain);
            this.Name = "PsaControl";
            this.Size = new System.Drawing.Size(728, 434);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tabPageMain.PerformLayout();
            this.groupBoxPipPresets.ResumeLayout(false);
            this.screenOutput.ResumeLayout(false);
            this.contextMenuPipInput.ResumeLayout(false);
            this.contextMenuMainInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownZoom)).EndInit();
            this.groupBoxPipInputs.ResumeLayout(false);
            this.groupBoxUserPresets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInpSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownImageControls)).EndInit();
            this.groupBoxPicture.ResumeLayout(false);
            this.groupBoxInputs.ResumeLayout(false);
            this.groupBoxInpPresets.ResumeLayout(false);
            this.tabPageIOConfig.ResumeLayout(false);
            this.groupBoxEdidEmulation.ResumeLayout(false);
            this.groupBoxEdidEmulation.PerformLayout();
            this.groupBoxInpConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInpConfig)).EndInit();
            this.groupBoxOutpConfig.ResumeLayout(false);
            this.groupBoxOutpConfig.PerformLayout();
            this.tabPageAdvConfig.ResumeLayout(false);
            this.tabPageAdvConfig.PerformLayout();
            this.groupBoxMainAspectRatio.ResumeLayout(false);
            this.groupBoxMainAspectRatio.PerformLayout();
            this.groupBoxOsd.ResumeLayout(false);
            this.groupBoxOsd.PerformLayout();
            this.groupBoxCaptureMode.ResumeLayout(false);
            this.groupBoxCaptureMode.PerformLayout();
            this.groupBoxMenu.ResumeLayout(false);
            this.groupBoxMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownMenuDuration)).EndInit();
            this.groupBoxClock.ResumeLayout(false);
            this.groupBoxClock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownOsdClockVertPositon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownOsdClockHorzPosition)).EndInit();
            this.groupBoxAdvFeatures.ResumeLayout(false);
            this.groupBoxAdvFeatures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRgbDelay)).EndInit();
            this.groupBoxTestPattern.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPattern)).EndInit();
            this.tabPageScanConverter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownScanImageControls)).EndInit();
            this.groupBoxScanPicture.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBoxScanOutpConfig.ResumeLayout(false);
            this.groupBoxScanOutpConfig.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPageScaler2.ResumeLayout(false);
            this.auxGroupBoxDetail.ResumeLayout(false);
            this.auxGroupBoxDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownSoDetail)).EndInit();
            this.auxGroupBoxAspectRatio.ResumeLayout(false);
            this.auxGroupBoxAspectRatio.PerformLayout();
            this.auxGroupBoxTestPattern.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSoTestPattern)).EndInit();
            this.auxGroupBoxOutputConfig.ResumeLayout(false);
            this.auxGroupBoxOutputConfig.PerformLayout();
            this.tabPageImageCapture.ResumeLayout(false);
            this.groupBoxFbRecall.ResumeLayout(false);
            this.groupBoxFbRecall.PerformLayout();
            this.groupBoxImageCapture.ResumeLayout(false);
            this.groupBoxImageCapture.PerformLayout();
            this.groupBoxImageRecall.ResumeLayout(false);
            this.groupBoxImageRecall.PerformLayout();
            this.tabPageFont.ResumeLayout(false);
            this.groupBoxFontSelection.ResumeLayout(false);
            this.groupBoxFontSelection.PerformLayout();
            this.groupBoxFontGeneration.ResumeLayout(false);
            this.groupBoxFontGeneration.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
