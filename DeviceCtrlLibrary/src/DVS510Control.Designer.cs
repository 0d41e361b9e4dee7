
namespace DeviceCtrlLibrary
{
    partial class DVS510Control
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Zoom",
            "",
            "100/200%"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Left/Right Pan",
            "",
            ""}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Up/Down Pan",
            "",
            ""}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "Pixel Phase",
            "",
            "0/31"}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "Total Pixel",
            "",
            "0/5000"}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "Active Pixel",
            "",
            "0/5000"}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "Active Lines",
            "",
            "0/5000"}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "Horizontal Start",
            "",
            "0/255"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vertical Start",
            "",
            "0/255"}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Color", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, ""),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "0/127", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.GrayText, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            "Tint",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "Brightness",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "Contrast",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            "Detail",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "Horizontal Center",
            "",
            "0/2048"}, -1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vertical Center",
            "",
            "0/2048"}, -1);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
            "Horizontal Size",
            "",
            "0/4095"}, -1);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vertical Size",
            "",
            "0/4095"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVS510Control));
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
            "Auto Memories",
            "",
            "On/Off"}, -1);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
            "Aspect Ratio",
            "",
            "n/a"}, -1);
            System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] {
            "RGB Delay",
            "",
            "0-5.0 Sec"}, -1);
            System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem(new string[] {
            "Switch Effect",
            "",
            "n/a"}, -1);
            System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem(new string[] {
            "Power Save Mode",
            "",
            "n/a"}, -1);
            System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem(new string[] {
            "IR Enable",
            "",
            "On/Off"}, -1);
            System.Windows.Forms.ListViewItem listViewItem25 = new System.Windows.Forms.ListViewItem(new string[] {
            "Audio Format",
            "",
            "n/a"}, -1);
            System.Windows.Forms.ListViewItem listViewItem26 = new System.Windows.Forms.ListViewItem(new string[] {
            "Bass",
            "",
            "-12dB/+12dB"}, -1);
            System.Windows.Forms.ListViewItem listViewItem27 = new System.Windows.Forms.ListViewItem(new string[] {
            "Treble",
            "",
            "-12dB/+12dB"}, -1);
            System.Windows.Forms.ListViewItem listViewItem29 = new System.Windows.Forms.ListViewItem(new string[] {
            "Power Amp Limiter",
            "",
            "On/Off"}, -1);
            System.Windows.Forms.ListViewItem listViewItem30 = new System.Windows.Forms.ListViewItem(new string[] {
            "Audio Delay",
            "",
            "On/Off"}, -1);
            System.Windows.Forms.ListViewItem listViewItem31 = new System.Windows.Forms.ListViewItem(new string[] {
            "Audio Startup Limiter",
            "",
            "0-100"}, -1);
            System.Windows.Forms.ListViewItem listViewItem32 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Output Sync Mute", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, ""),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "On/Off", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.GrayText, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem33 = new System.Windows.Forms.ListViewItem(new string[] {
            "Overscan RGB",
            "",
            "0-5%"}, -1);
            System.Windows.Forms.ListViewItem listViewItem34 = new System.Windows.Forms.ListViewItem(new string[] {
            "Overscan YUVp/HDTV",
            "",
            "0-5%"}, -1);
            System.Windows.Forms.ListViewItem listViewItem35 = new System.Windows.Forms.ListViewItem(new string[] {
            "Overscan RGBcvS",
            "",
            "0-5%"}, -1);
            System.Windows.Forms.ListViewItem listViewItem36 = new System.Windows.Forms.ListViewItem(new string[] {
            "Overscan YUVi",
            "",
            "0-5%"}, -1);
            System.Windows.Forms.ListViewItem listViewItem37 = new System.Windows.Forms.ListViewItem(new string[] {
            "Overscan S-Video",
            "",
            "0-5%"}, -1);
            System.Windows.Forms.ListViewItem listViewItem38 = new System.Windows.Forms.ListViewItem(new string[] {
            "Overscan Composite",
            "",
            "0-5%"}, -1);
            System.Windows.Forms.ListViewItem listViewItem39 = new System.Windows.Forms.ListViewItem(new string[] {
            "Overscan DVI Auto",
            "",
            "0-5%"}, -1);
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.groupBoxImageControl = new System.Windows.Forms.GroupBox();
            this.checkFreeze = new System.Windows.Forms.CheckBox();
            this.comboPIPSize = new System.Windows.Forms.ComboBox();
            this.lblOutputView = new System.Windows.Forms.Label();
            this.mScreenOutput = new System.Windows.Forms.Panel();
            this.btnPipWindow = new System.Windows.Forms.Button();
            this.contextMenuStripPIP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeToFullScreenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.positionAtCenterScreenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOutput = new System.Windows.Forms.Button();
            this.contextMenuStripInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeToFullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionAtCenterScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxInfoOutput = new System.Windows.Forms.GroupBox();
            this.lblStandard = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblOutputFormat = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpUserPresets = new System.Windows.Forms.GroupBox();
            this.btnRecallUserPreset = new System.Windows.Forms.Button();
            this.btnSaveUserPreset = new System.Windows.Forms.Button();
            this.comboUserPreset = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.hScrollBarPan = new System.Windows.Forms.HScrollBar();
            this.vScrollBarPan = new System.Windows.Forms.VScrollBar();
            this.groupBoxInputPresets = new System.Windows.Forms.GroupBox();
            this.txtInputPresetName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRecallInputPreset = new System.Windows.Forms.Button();
            this.btnSaveInputPreset = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.comboInputPreset = new System.Windows.Forms.ComboBox();
            this.numericUpDnInputSampling = new NumericUpDnWithUpDnBtnEventHandlers();
            this.groupBoxPicture = new System.Windows.Forms.GroupBox();
            this.lsvImageZoomPan = new ExtendedListView();
            this.columnHdrZoomPan = new System.Windows.Forms.ColumnHeader();
            this.columnHdrZoomPanValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrZoomPanMinMax = new System.Windows.Forms.ColumnHeader();
            this.lsvInpSettings = new ExtendedListView();
            this.columnHdrInpSettings = new System.Windows.Forms.ColumnHeader();
            this.columnHdrInpSettingsValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrInpSettingsMinMax = new System.Windows.Forms.ColumnHeader();
            this.lsvImageControls = new ExtendedListView();
            this.columnHdrImage = new System.Windows.Forms.ColumnHeader();
            this.columnHdrImgValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrImgMinMax = new System.Windows.Forms.ColumnHeader();
            this.numericUpDnZoom = new NumericUpDnWithUpDnBtnEventHandlers();
            this.grpImgControls = new System.Windows.Forms.GroupBox();
            this.buttonFollow = new System.Windows.Forms.Button();
            this.buttonFillImage = new System.Windows.Forms.Button();
            this.btnAutoImage = new System.Windows.Forms.Button();
            this.numericUpDnImageCtrls = new NumericUpDnWithUpDnBtnEventHandlers();
            this.groupBoxVolume = new System.Windows.Forms.GroupBox();
            this.lblVolume100 = new System.Windows.Forms.Label();
            this.trackVolume = new System.Windows.Forms.TrackBar();
            this.lblVol0 = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.mGroupBoxIOControl = new System.Windows.Forms.GroupBox();
            this.mGroupBoxPipInputs = new System.Windows.Forms.GroupBox();
            this.radioPipInput10 = new System.Windows.Forms.RadioButton();
            this.radioPipInput9 = new System.Windows.Forms.RadioButton();
            this.radioPipInput5 = new System.Windows.Forms.RadioButton();
            this.radioPipInput8 = new System.Windows.Forms.RadioButton();
            this.radioPipInput7 = new System.Windows.Forms.RadioButton();
            this.radioPipInput4 = new System.Windows.Forms.RadioButton();
            this.radioPipInput6 = new System.Windows.Forms.RadioButton();
            this.radioPipInput3 = new System.Windows.Forms.RadioButton();
            this.radioPipInput2 = new System.Windows.Forms.RadioButton();
            this.radioPipInput1 = new System.Windows.Forms.RadioButton();
            this.grpPipControls = new System.Windows.Forms.GroupBox();
            this.radioPIPOff = new System.Windows.Forms.RadioButton();
            this.btnPIPSwap = new System.Windows.Forms.Button();
            this.mGroupBoxInputs = new System.Windows.Forms.GroupBox();
            this.radioInput10 = new System.Windows.Forms.RadioButton();
            this.radioInput9 = new System.Windows.Forms.RadioButton();
            this.radioInput5 = new System.Windows.Forms.RadioButton();
            this.radioInput8 = new System.Windows.Forms.RadioButton();
            this.radioInput7 = new System.Windows.Forms.RadioButton();
            this.radioInput4 = new System.Windows.Forms.RadioButton();
            this.radioInput6 = new System.Windows.Forms.RadioButton();
            this.radioInput3 = new System.Windows.Forms.RadioButton();
            this.radioInput2 = new System.Windows.Forms.RadioButton();
            this.radioInput1 = new System.Windows.Forms.RadioButton();
            this.grpSelectAV = new System.Windows.Forms.GroupBox();
            this.mButtonSelectBoth = new System.Windows.Forms.Button();
            this.mButtonSelectAudio = new System.Windows.Forms.Button();
            this.mButtonSelectVideo = new System.Windows.Forms.Button();
            this.grpAVMute = new System.Windows.Forms.GroupBox();
            this.checkMuteAudio = new System.Windows.Forms.CheckBox();
            this.checkMuteVideo = new System.Windows.Forms.CheckBox();
            this.tabIOConfig = new System.Windows.Forms.TabPage();
            this.grpInputConfiguration = new System.Windows.Forms.GroupBox();
            this.lblCurrentAudioInput = new System.Windows.Forms.Label();
            this.lblAudioLevelNote = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSelectedVideoInput = new System.Windows.Forms.Label();
            this.mDataGridViewIOConfig = new System.Windows.Forms.DataGridView();
            this.ColumnInput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnVideoType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnFilmMode = new DataGridViewDisableCheckBoxColumn();
            this.ColumnAudioLevel = new DataGridViewNumericUpDownColumn();
            this.ColumnInputAutoImage = new DataGridViewDisableCheckBoxColumn();
            this.ColumnEdidEmulation = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.grpOutputConfig = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.comboSyncPolarity = new System.Windows.Forms.ComboBox();
            this.comboSyncFormat = new System.Windows.Forms.ComboBox();
            this.comboResolution = new System.Windows.Forms.ComboBox();
            this.grpPipAudioFollow = new System.Windows.Forms.GroupBox();
            this.radioAudioFollowPIP = new System.Windows.Forms.RadioButton();
            this.radioAudioFollowMain = new System.Windows.Forms.RadioButton();
            this.tabAdvancedSetup = new System.Windows.Forms.TabPage();
            this.comboAdvancedSettingOnOff = new System.Windows.Forms.ComboBox();
            this.comboOverScan = new System.Windows.Forms.ComboBox();
            this.comboBoxSwitchEffect = new System.Windows.Forms.ComboBox();
            this.numericUpDnRGBDelay = new NumericUpDnWithUpDnBtnEventHandlers();
            this.comboAudioFormat = new System.Windows.Forms.ComboBox();
            this.comboAspectRatio = new System.Windows.Forms.ComboBox();
            this.comboHDMIData = new System.Windows.Forms.ComboBox();
            this.comboPowerSave = new System.Windows.Forms.ComboBox();
            this.numericUpDnAudioLimitOnPowerUp = new NumericUpDnWithUpDnBtnEventHandlers();
            this.numericUpDnAudioTrebleAndBass = new NumericUpDnWithUpDnBtnEventHandlers();
            this.numericUpDnAudioLimiter = new NumericUpDnWithUpDnBtnEventHandlers();
            this.groupBoxAdvancedFunctions = new System.Windows.Forms.GroupBox();
            this.lsvAdvancedSettings = new ExtendedListView();
            this.columnHdrOther = new System.Windows.Forms.ColumnHeader();
            this.columnHdrOtherValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrOtherRange = new System.Windows.Forms.ColumnHeader();
            this.lsvAdvancedAudioSettings = new ExtendedListView();
            this.columnHdrAudioSetting = new System.Windows.Forms.ColumnHeader();
            this.columnHdrAudValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrAudRange = new System.Windows.Forms.ColumnHeader();
            this.lsvAdvancedVideoSettings = new ExtendedListView();
            this.columnHdrVideoSetting = new System.Windows.Forms.ColumnHeader();
            this.columnHdrVidValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrRange = new System.Windows.Forms.ColumnHeader();
            this.grpTestPattern = new System.Windows.Forms.GroupBox();
            this.pictureBoxTestPatterns = new System.Windows.Forms.PictureBox();
            this.mComboxTestPatterns = new System.Windows.Forms.ComboBox();
            this.contextMenuStripComboBoxes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.groupBoxImageControl.SuspendLayout();
            this.mScreenOutput.SuspendLayout();
            this.contextMenuStripPIP.SuspendLayout();
            this.contextMenuStripInput.SuspendLayout();
            this.groupBoxInfoOutput.SuspendLayout();
            this.grpUserPresets.SuspendLayout();
            this.groupBoxInputPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnInputSampling)).BeginInit();
            this.groupBoxPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnZoom)).BeginInit();
            this.grpImgControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnImageCtrls)).BeginInit();
            this.groupBoxVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).BeginInit();
            this.mGroupBoxIOControl.SuspendLayout();
            this.mGroupBoxPipInputs.SuspendLayout();
            this.grpPipControls.SuspendLayout();
            this.mGroupBoxInputs.SuspendLayout();
            this.grpSelectAV.SuspendLayout();
            this.grpAVMute.SuspendLayout();
            this.tabIOConfig.SuspendLayout();
            this.grpInputConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridViewIOConfig)).BeginInit();
            this.grpOutputConfig.SuspendLayout();
            this.grpPipAudioFollow.SuspendLayout();
            this.tabAdvancedSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnRGBDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioLimitOnPowerUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioTrebleAndBass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioLimiter)).BeginInit();
            this.groupBoxAdvancedFunctions.SuspendLayout();
            this.grpTestPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPatterns)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabControl);
            this.tabControlMain.Controls.Add(this.tabIOConfig);
            this.tabControlMain.Controls.Add(this.tabAdvancedSetup);
            this.tabControlMain.Location = new System.Drawing.Point(20, 9);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(892, 736);
            this.tabControlMain.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.SystemColors.Control;
            this.tabControl.Controls.Add(this.groupBoxImageControl);
            this.tabControl.Controls.Add(this.comboPIPSize);
            this.tabControl.Controls.Add(this.lblOutputView);
            this.tabControl.Controls.Add(this.mScreenOutput);
            this.tabControl.Controls.Add(this.groupBoxInfoOutput);
            this.tabControl.Controls.Add(this.grpUserPresets);
            this.tabControl.Controls.Add(this.hScrollBarPan);
            this.tabControl.Controls.Add(this.vScrollBarPan);
            this.tabControl.Controls.Add(this.groupBoxInputPresets);
            this.tabControl.Controls.Add(this.numericUpDnInputSampling);
            this.tabControl.Controls.Add(this.groupBoxPicture);
            this.tabControl.Controls.Add(this.numericUpDnZoom);
            this.tabControl.Controls.Add(this.grpImgControls);
            this.tabControl.Controls.Add(this.numericUpDnImageCtrls);
            this.tabControl.Controls.Add(this.groupBoxVolume);
            this.tabControl.Controls.Add(this.mGroupBoxIOControl);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(4, 22);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabControl.Size = new System.Drawing.Size(884, 710);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "Control";
            // 
            // groupBoxImageControl
            // 
            this.groupBoxImageControl.Controls.Add(this.checkFreeze);
            this.groupBoxImageControl.Location = new System.Drawing.Point(656, 379);
            this.groupBoxImageControl.Name = "groupBoxImageControl";
            this.groupBoxImageControl.Size = new System.Drawing.Size(111, 73);
            this.groupBoxImageControl.TabIndex = 29;
            this.groupBoxImageControl.TabStop = false;
            this.groupBoxImageControl.Text = "Image Control";
            // 
            // checkFreeze
            // 
            this.checkFreeze.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkFreeze.Location = new System.Drawing.Point(14, 25);
            this.checkFreeze.Name = "checkFreeze";
            this.checkFreeze.Size = new System.Drawing.Size(84, 26);
            this.checkFreeze.TabIndex = 1;
            this.checkFreeze.Text = "Freeze";
            this.checkFreeze.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkFreeze.UseVisualStyleBackColor = true;
            this.checkFreeze.Click += new System.EventHandler(this.checkFreeze_Click);
            // 
            // comboPIPSize
            // 
            this.comboPIPSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPIPSize.FormattingEnabled = true;
            this.comboPIPSize.Items.AddRange(new object[] {
            "1/4",
            "1/9",
            "1/16",
            "1/25",
            "Side Normal",
            "Side Full"});
            this.comboPIPSize.Location = new System.Drawing.Point(455, 224);
            this.comboPIPSize.Name = "comboPIPSize";
            this.comboPIPSize.Size = new System.Drawing.Size(68, 21);
            this.comboPIPSize.TabIndex = 16;
            this.comboPIPSize.Visible = false;
            // 
            // lblOutputView
            // 
            this.lblOutputView.AutoSize = true;
            this.lblOutputView.Location = new System.Drawing.Point(76, 3);
            this.lblOutputView.Name = "lblOutputView";
            this.lblOutputView.Size = new System.Drawing.Size(65, 13);
            this.lblOutputView.TabIndex = 32;
            this.lblOutputView.Text = "Output View";
            // 
            // mScreenOutput
            // 
            this.mScreenOutput.BackColor = System.Drawing.Color.Gray;
            this.mScreenOutput.Controls.Add(this.btnPipWindow);
            this.mScreenOutput.Controls.Add(this.btnOutput);
            this.mScreenOutput.Location = new System.Drawing.Point(80, 21);
            this.mScreenOutput.Name = "mScreenOutput";
            this.mScreenOutput.Size = new System.Drawing.Size(360, 240);
            this.mScreenOutput.TabIndex = 0;
            this.mScreenOutput.DoubleClick += new System.EventHandler(this.screenOutput_DoubleClick);
            // 
            // btnPipWindow
            // 
            this.btnPipWindow.BackColor = System.Drawing.Color.LightBlue;
            this.btnPipWindow.ContextMenuStrip = this.contextMenuStripPIP;
            this.btnPipWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPipWindow.Location = new System.Drawing.Point(180, 42);
            this.btnPipWindow.Name = "btnPipWindow";
            this.btnPipWindow.Size = new System.Drawing.Size(163, 152);
            this.btnPipWindow.TabIndex = 1;
            this.btnPipWindow.TabStop = false;
            this.btnPipWindow.Tag = "PIP";
            this.btnPipWindow.Text = "PIP";
            this.btnPipWindow.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnPipWindow.UseVisualStyleBackColor = false;
            this.btnPipWindow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPipWindow_MouseUp);
            // 
            // contextMenuStripPIP
            // 
            this.contextMenuStripPIP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizeToFullScreenToolStripMenuItem1,
            this.positionAtCenterScreenToolStripMenuItem1});
            this.contextMenuStripPIP.Name = "contextMenuStripPIP";
            this.contextMenuStripPIP.Size = new System.Drawing.Size(207, 48);
            // 
            // sizeToFullScreenToolStripMenuItem1
            // 
            this.sizeToFullScreenToolStripMenuItem1.Name = "sizeToFullScreenToolStripMenuItem1";
            this.sizeToFullScreenToolStripMenuItem1.Size = new System.Drawing.Size(206, 22);
            this.sizeToFullScreenToolStripMenuItem1.Text = "Size to Full Screen";
            this.sizeToFullScreenToolStripMenuItem1.Click += new System.EventHandler(this.sizeToFullScreenToolStripMenuItemPip_Click);
            // 
            // positionAtCenterScreenToolStripMenuItem1
            // 
            this.positionAtCenterScreenToolStripMenuItem1.Name = "positionAtCenterScreenToolStripMenuItem1";
            this.positionAtCenterScreenToolStripMenuItem1.Size = new System.Drawing.Size(206, 22);
            this.positionAtCenterScreenToolStripMenuItem1.Text = "Position at Center Screen";
            this.positionAtCenterScreenToolStripMenuItem1.Click += new System.EventHandler(this.positionAtCenterScreenToolStripMenuItemPip_Click);
            // 
            // btnOutput
            // 
            this.btnOutput.BackColor = System.Drawing.Color.LightGray;
            this.btnOutput.ContextMenuStrip = this.contextMenuStripInput;
            this.btnOutput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOutput.Location = new System.Drawing.Point(12, 17);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(277, 156);
            this.btnOutput.TabIndex = 0;
            this.btnOutput.Tag = "Input";
            this.btnOutput.Text = "Input X";
            this.btnOutput.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnOutput.UseVisualStyleBackColor = false;
            this.btnOutput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOutput_MouseUp);
            // 
            // contextMenuStripInput
            // 
            this.contextMenuStripInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizeToFullScreenToolStripMenuItem,
            this.positionAtCenterScreenToolStripMenuItem});
            this.contextMenuStripInput.Name = "contextMenuStripInput";
            this.contextMenuStripInput.Size = new System.Drawing.Size(207, 48);
            // 
            // sizeToFullScreenToolStripMenuItem
            // 
            this.sizeToFullScreenToolStripMenuItem.Name = "sizeToFullScreenToolStripMenuItem";
            this.sizeToFullScreenToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.sizeToFullScreenToolStripMenuItem.Text = "Size to Full Screen";
            this.sizeToFullScreenToolStripMenuItem.Click += new System.EventHandler(this.sizeToFullScreenToolStripMenuItemInput_Click);
            // 
            // positionAtCenterScreenToolStripMenuItem
            // 
            this.positionAtCenterScreenToolStripMenuItem.Name = "positionAtCenterScreenToolStripMenuItem";
            this.positionAtCenterScreenToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.positionAtCenterScreenToolStripMenuItem.Text = "Position at Center Screen";
            this.positionAtCenterScreenToolStripMenuItem.Click += new System.EventHandler(this.positionAtCenterScreenToolStripMenuItemInput_Click);
            // 
            // groupBoxInfoOutput
            // 
            this.groupBoxInfoOutput.Controls.Add(this.lblStandard);
            this.groupBoxInfoOutput.Controls.Add(this.label4);
            this.groupBoxInfoOutput.Controls.Add(this.lblOutputFormat);
            this.groupBoxInfoOutput.Controls.Add(this.label1);
            this.groupBoxInfoOutput.Location = new System.Drawing.Point(147, -7);
            this.groupBoxInfoOutput.Name = "groupBoxInfoOutput";
            this.groupBoxInfoOutput.Size = new System.Drawing.Size(219, 26);
            this.groupBoxInfoOutput.TabIndex = 1;
            this.groupBoxInfoOutput.TabStop = false;
            this.groupBoxInfoOutput.Visible = false;
            // 
            // lblStandard
            // 
            this.lblStandard.Location = new System.Drawing.Point(156, 10);
            this.lblStandard.Name = "lblStandard";
            this.lblStandard.Size = new System.Drawing.Size(60, 13);
            this.lblStandard.TabIndex = 7;
            this.lblStandard.Text = "N/A";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(132, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Std:";
            // 
            // lblOutputFormat
            // 
            this.lblOutputFormat.AutoSize = true;
            this.lblOutputFormat.Location = new System.Drawing.Point(42, 10);
            this.lblOutputFormat.Name = "lblOutputFormat";
            this.lblOutputFormat.Size = new System.Drawing.Size(56, 13);
            this.lblOutputFormat.TabIndex = 1;
            this.lblOutputFormat.Text = "Composite";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Format:";
            // 
            // grpUserPresets
            // 
            this.grpUserPresets.Controls.Add(this.btnRecallUserPreset);
            this.grpUserPresets.Controls.Add(this.btnSaveUserPreset);
            this.grpUserPresets.Controls.Add(this.comboUserPreset);
            this.grpUserPresets.Controls.Add(this.label15);
            this.grpUserPresets.Location = new System.Drawing.Point(546, 10);
            this.grpUserPresets.Name = "grpUserPresets";
            this.grpUserPresets.Size = new System.Drawing.Size(318, 106);
            this.grpUserPresets.TabIndex = 6;
            this.grpUserPresets.TabStop = false;
            this.grpUserPresets.Text = "User Presets";
            // 
            // btnRecallUserPreset
            // 
            this.btnRecallUserPreset.Enabled = false;
            this.btnRecallUserPreset.Location = new System.Drawing.Point(181, 58);
            this.btnRecallUserPreset.Name = "btnRecallUserPreset";
            this.btnRecallUserPreset.Size = new System.Drawing.Size(67, 23);
            this.btnRecallUserPreset.TabIndex = 2;
            this.btnRecallUserPreset.Text = "Recall";
            this.btnRecallUserPreset.UseVisualStyleBackColor = true;
            this.btnRecallUserPreset.Click += new System.EventHandler(this.btnRecallUserPreset_Click);
            // 
            // btnSaveUserPreset
            // 
            this.btnSaveUserPreset.Enabled = false;
            this.btnSaveUserPreset.Location = new System.Drawing.Point(104, 58);
            this.btnSaveUserPreset.Name = "btnSaveUserPreset";
            this.btnSaveUserPreset.Size = new System.Drawing.Size(67, 23);
            this.btnSaveUserPreset.TabIndex = 1;
            this.btnSaveUserPreset.Text = "Save";
            this.btnSaveUserPreset.UseVisualStyleBackColor = true;
            this.btnSaveUserPreset.Click += new System.EventHandler(this.btnSaveUserPreset_Click);
            // 
            // comboUserPreset
            // 
            this.comboUserPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUserPreset.FormattingEnabled = true;
            this.comboUserPreset.Location = new System.Drawing.Point(104, 28);
            this.comboUserPreset.Name = "comboUserPreset";
            this.comboUserPreset.Size = new System.Drawing.Size(144, 21);
            this.comboUserPreset.TabIndex = 0;
            this.comboUserPreset.SelectionChangeCommitted += new System.EventHandler(this.comboUserPreset_SelectionChangeCommitted);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(27, 32);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Preset:";
            // 
            // hScrollBarPan
            // 
            this.hScrollBarPan.Location = new System.Drawing.Point(454, 195);
            this.hScrollBarPan.Minimum = 1;
            this.hScrollBarPan.Name = "hScrollBarPan";
            this.hScrollBarPan.Size = new System.Drawing.Size(16, 18);
            this.hScrollBarPan.TabIndex = 14;
            this.hScrollBarPan.Value = 2;
            this.hScrollBarPan.Visible = false;
            this.hScrollBarPan.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarPan_Scroll);
            this.hScrollBarPan.ValueChanged += new System.EventHandler(this.hScrollBarPan_ValueChanged);
            // 
            // vScrollBarPan
            // 
            this.vScrollBarPan.LargeChange = 1;
            this.vScrollBarPan.Location = new System.Drawing.Point(497, 195);
            this.vScrollBarPan.Maximum = 3;
            this.vScrollBarPan.Minimum = 1;
            this.vScrollBarPan.Name = "vScrollBarPan";
            this.vScrollBarPan.Size = new System.Drawing.Size(16, 18);
            this.vScrollBarPan.TabIndex = 15;
            this.vScrollBarPan.Value = 1;
            this.vScrollBarPan.Visible = false;
            this.vScrollBarPan.ValueChanged += new System.EventHandler(this.vScrollBarPan_ValueChanged);
            // 
            // groupBoxInputPresets
            // 
            this.groupBoxInputPresets.Controls.Add(this.txtInputPresetName);
            this.groupBoxInputPresets.Controls.Add(this.label3);
            this.groupBoxInputPresets.Controls.Add(this.btnRecallInputPreset);
            this.groupBoxInputPresets.Controls.Add(this.btnSaveInputPreset);
            this.groupBoxInputPresets.Controls.Add(this.label28);
            this.groupBoxInputPresets.Controls.Add(this.comboInputPreset);
            this.groupBoxInputPresets.Location = new System.Drawing.Point(546, 123);
            this.groupBoxInputPresets.Name = "groupBoxInputPresets";
            this.groupBoxInputPresets.Size = new System.Drawing.Size(318, 133);
            this.groupBoxInputPresets.TabIndex = 7;
            this.groupBoxInputPresets.TabStop = false;
            this.groupBoxInputPresets.Text = "Input Presets";
            // 
            // txtInputPresetName
            // 
            this.txtInputPresetName.Location = new System.Drawing.Point(104, 64);
            this.txtInputPresetName.MaxLength = 16;
            this.txtInputPresetName.Name = "txtInputPresetName";
            this.txtInputPresetName.Size = new System.Drawing.Size(141, 20);
            this.txtInputPresetName.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Name:";
            // 
            // btnRecallInputPreset
            // 
            this.btnRecallInputPreset.Enabled = false;
            this.btnRecallInputPreset.Location = new System.Drawing.Point(181, 97);
            this.btnRecallInputPreset.Name = "btnRecallInputPreset";
            this.btnRecallInputPreset.Size = new System.Drawing.Size(67, 23);
            this.btnRecallInputPreset.TabIndex = 2;
            this.btnRecallInputPreset.Text = "Recall";
            this.btnRecallInputPreset.UseVisualStyleBackColor = true;
            this.btnRecallInputPreset.Click += new System.EventHandler(this.btnRecallInputPreset_Click);
            // 
            // btnSaveInputPreset
            // 
            this.btnSaveInputPreset.Enabled = false;
            this.btnSaveInputPreset.Location = new System.Drawing.Point(104, 97);
            this.btnSaveInputPreset.Name = "btnSaveInputPreset";
            this.btnSaveInputPreset.Size = new System.Drawing.Size(67, 23);
            this.btnSaveInputPreset.TabIndex = 1;
            this.btnSaveInputPreset.Text = "Save";
            this.btnSaveInputPreset.UseVisualStyleBackColor = true;
            this.btnSaveInputPreset.Click += new System.EventHandler(this.btnSaveInputPreset_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(27, 33);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(40, 13);
            this.label28.TabIndex = 3;
            this.label28.Text = "Preset:";
            // 
            // comboInputPreset
            // 
            this.comboInputPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputPreset.FormattingEnabled = true;
            this.comboInputPreset.Location = new System.Drawing.Point(104, 30);
            this.comboInputPreset.Name = "comboInputPreset";
            this.comboInputPreset.Size = new System.Drawing.Size(144, 21);
            this.comboInputPreset.TabIndex = 0;
            this.comboInputPreset.SelectionChangeCommitted += new System.EventHandler(this.comboInputPreset_SelectionChangeCommitted);
            // 
            // numericUpDnInputSampling
            // 
            this.numericUpDnInputSampling.CallBase = true;
            this.numericUpDnInputSampling.Location = new System.Drawing.Point(454, 158);
            this.numericUpDnInputSampling.Name = "numericUpDnInputSampling";
            this.numericUpDnInputSampling.Size = new System.Drawing.Size(61, 20);
            this.numericUpDnInputSampling.TabIndex = 13;
            this.numericUpDnInputSampling.Visible = false;
            this.numericUpDnInputSampling.ValueChanged += new System.EventHandler(this.numericUpDnImageCtrls_ValueChanged);
            this.numericUpDnInputSampling.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnInputSampling_KeyUp);
            this.numericUpDnInputSampling.Leave += new System.EventHandler(this.numericUpDnInputSampling_Leave);
            // 
            // groupBoxPicture
            // 
            this.groupBoxPicture.Controls.Add(this.lsvImageZoomPan);
            this.groupBoxPicture.Controls.Add(this.lsvInpSettings);
            this.groupBoxPicture.Controls.Add(this.lsvImageControls);
            this.groupBoxPicture.Location = new System.Drawing.Point(19, 460);
            this.groupBoxPicture.Name = "groupBoxPicture";
            this.groupBoxPicture.Size = new System.Drawing.Size(846, 238);
            this.groupBoxPicture.TabIndex = 5;
            this.groupBoxPicture.TabStop = false;
            this.groupBoxPicture.Text = "Picture Adjustments";
            // 
            // lsvImageZoomPan
            // 
            this.lsvImageZoomPan.AllowColumnReorder = true;
            this.lsvImageZoomPan.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHdrZoomPan,
            this.columnHdrZoomPanValue,
            this.columnHdrZoomPanMinMax});
            this.lsvImageZoomPan.DoubleClickActivation = false;
            this.lsvImageZoomPan.FullRowSelect = true;
            this.lsvImageZoomPan.GridLines = true;
            this.lsvImageZoomPan.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvImageZoomPan.ItemIndex = null;
            this.lsvImageZoomPan.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.lsvImageZoomPan.Location = new System.Drawing.Point(571, 22);
            this.lsvImageZoomPan.Name = "lsvImageZoomPan";
            this.lsvImageZoomPan.Size = new System.Drawing.Size(257, 198);
            this.lsvImageZoomPan.SubItemIndex = 0;
            this.lsvImageZoomPan.TabIndex = 2;
            this.lsvImageZoomPan.UseCompatibleStateImageBehavior = false;
            this.lsvImageZoomPan.View = System.Windows.Forms.View.Details;
            this.lsvImageZoomPan.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvPictureControls_SubItemClicked);
            // 
            // columnHdrZoomPan
            // 
            this.columnHdrZoomPan.Text = "Zoom/Pan";
            this.columnHdrZoomPan.Width = 106;
            // 
            // columnHdrZoomPanValue
            // 
            this.columnHdrZoomPanValue.Text = "Value";
            this.columnHdrZoomPanValue.Width = 75;
            // 
            // columnHdrZoomPanMinMax
            // 
            this.columnHdrZoomPanMinMax.Text = "Min/Max";
            this.columnHdrZoomPanMinMax.Width = 70;
            // 
            // lsvInpSettings
            // 
            this.lsvInpSettings.AllowColumnReorder = true;
            this.lsvInpSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHdrInpSettings,
            this.columnHdrInpSettingsValue,
            this.columnHdrInpSettingsMinMax});
            this.lsvInpSettings.DoubleClickActivation = false;
            this.lsvInpSettings.FullRowSelect = true;
            this.lsvInpSettings.GridLines = true;
            this.lsvInpSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvInpSettings.ItemIndex = null;
            this.lsvInpSettings.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9});
            this.lsvInpSettings.Location = new System.Drawing.Point(295, 23);
            this.lsvInpSettings.Name = "lsvInpSettings";
            this.lsvInpSettings.Size = new System.Drawing.Size(257, 198);
            this.lsvInpSettings.SubItemIndex = 0;
            this.lsvInpSettings.TabIndex = 1;
            this.lsvInpSettings.UseCompatibleStateImageBehavior = false;
            this.lsvInpSettings.View = System.Windows.Forms.View.Details;
            this.lsvInpSettings.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvPictureControls_SubItemClicked);
            this.lsvInpSettings.EnabledChanged += new System.EventHandler(this.lsvInpSettings_EnabledChanged);
            // 
            // columnHdrInpSettings
            // 
            this.columnHdrInpSettings.Text = "Input Settings";
            this.columnHdrInpSettings.Width = 106;
            // 
            // columnHdrInpSettingsValue
            // 
            this.columnHdrInpSettingsValue.Text = "Value";
            this.columnHdrInpSettingsValue.Width = 74;
            // 
            // columnHdrInpSettingsMinMax
            // 
            this.columnHdrInpSettingsMinMax.Text = "Min/Max";
            this.columnHdrInpSettingsMinMax.Width = 70;
            // 
            // lsvImageControls
            // 
            this.lsvImageControls.AllowColumnReorder = true;
            this.lsvImageControls.AutoArrange = false;
            this.lsvImageControls.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHdrImage,
            this.columnHdrImgValue,
            this.columnHdrImgMinMax});
            this.lsvImageControls.DoubleClickActivation = false;
            this.lsvImageControls.FullRowSelect = true;
            this.lsvImageControls.GridLines = true;
            this.lsvImageControls.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvImageControls.ItemIndex = null;
            this.lsvImageControls.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15,
            listViewItem16,
            listViewItem17,
            listViewItem18});
            this.lsvImageControls.Location = new System.Drawing.Point(19, 24);
            this.lsvImageControls.Name = "lsvImageControls";
            this.lsvImageControls.Size = new System.Drawing.Size(257, 198);
            this.lsvImageControls.SubItemIndex = 0;
            this.lsvImageControls.TabIndex = 0;
            this.lsvImageControls.UseCompatibleStateImageBehavior = false;
            this.lsvImageControls.View = System.Windows.Forms.View.Details;
            this.lsvImageControls.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvPictureControls_SubItemClicked);
            this.lsvImageControls.EnabledChanged += new System.EventHandler(this.lsvImageControls_EnabledChanged);
            // 
            // columnHdrImage
            // 
            this.columnHdrImage.Text = "Image";
            this.columnHdrImage.Width = 106;
            // 
            // columnHdrImgValue
            // 
            this.columnHdrImgValue.Text = "Value";
            this.columnHdrImgValue.Width = 76;
            // 
            // columnHdrImgMinMax
            // 
            this.columnHdrImgMinMax.Text = "Min/Max";
            this.columnHdrImgMinMax.Width = 70;
            // 
            // numericUpDnZoom
            // 
            this.numericUpDnZoom.CallBase = true;
            this.numericUpDnZoom.Location = new System.Drawing.Point(459, 100);
            this.numericUpDnZoom.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDnZoom.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDnZoom.Name = "numericUpDnZoom";
            this.numericUpDnZoom.Size = new System.Drawing.Size(54, 20);
            this.numericUpDnZoom.TabIndex = 11;
            this.numericUpDnZoom.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDnZoom.Visible = false;
            this.numericUpDnZoom.ValueChanged += new System.EventHandler(this.numericUpDnZoom_ValueChanged);
            this.numericUpDnZoom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnZoom_KeyUp);
            this.numericUpDnZoom.Leave += new System.EventHandler(this.numericUpDnZoom_Leave);
            this.numericUpDnZoom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnZoom_MouseUp);
            // 
            // grpImgControls
            // 
            this.grpImgControls.Controls.Add(this.buttonFollow);
            this.grpImgControls.Controls.Add(this.buttonFillImage);
            this.grpImgControls.Controls.Add(this.btnAutoImage);
            this.grpImgControls.Location = new System.Drawing.Point(656, 263);
            this.grpImgControls.Name = "grpImgControls";
            this.grpImgControls.Size = new System.Drawing.Size(111, 112);
            this.grpImgControls.TabIndex = 2;
            this.grpImgControls.TabStop = false;
            this.grpImgControls.Text = "Auto Image";
            // 
            // buttonFollow
            // 
            this.buttonFollow.Location = new System.Drawing.Point(14, 76);
            this.buttonFollow.Name = "buttonFollow";
            this.buttonFollow.Size = new System.Drawing.Size(84, 26);
            this.buttonFollow.TabIndex = 3;
            this.buttonFollow.Text = "Follow Aspect";
            this.buttonFollow.UseVisualStyleBackColor = true;
            this.buttonFollow.Click += new System.EventHandler(this.btnFollow_Click);
            // 
            // buttonFillImage
            // 
            this.buttonFillImage.Location = new System.Drawing.Point(14, 47);
            this.buttonFillImage.Name = "buttonFillImage";
            this.buttonFillImage.Size = new System.Drawing.Size(84, 26);
            this.buttonFillImage.TabIndex = 2;
            this.buttonFillImage.Text = "Fill Output";
            this.buttonFillImage.UseVisualStyleBackColor = true;
            this.buttonFillImage.Click += new System.EventHandler(this.btnFill_Click);
            // 
            // btnAutoImage
            // 
            this.btnAutoImage.Location = new System.Drawing.Point(14, 18);
            this.btnAutoImage.Name = "btnAutoImage";
            this.btnAutoImage.Size = new System.Drawing.Size(84, 26);
            this.btnAutoImage.TabIndex = 1;
            this.btnAutoImage.Text = "Execute Image";
            this.btnAutoImage.UseVisualStyleBackColor = true;
            this.btnAutoImage.Click += new System.EventHandler(this.btnAutoImage_Click);
            // 
            // numericUpDnImageCtrls
            // 
            this.numericUpDnImageCtrls.CallBase = true;
            this.numericUpDnImageCtrls.Location = new System.Drawing.Point(454, 128);
            this.numericUpDnImageCtrls.Name = "numericUpDnImageCtrls";
            this.numericUpDnImageCtrls.Size = new System.Drawing.Size(59, 20);
            this.numericUpDnImageCtrls.TabIndex = 12;
            this.numericUpDnImageCtrls.Visible = false;
            this.numericUpDnImageCtrls.UpButtonClicked += new System.EventHandler(this.numericUpDnImageCtrls_UpButtonClicked);
            this.numericUpDnImageCtrls.DownButtonClicked += new System.EventHandler(this.numericUpDnImageCtrls_DownButtonClicked);
            this.numericUpDnImageCtrls.ValueChanged += new System.EventHandler(this.numericUpDnImageCtrls_ValueChanged);
            this.numericUpDnImageCtrls.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnImageCtrls_KeyUp);
            this.numericUpDnImageCtrls.Leave += new System.EventHandler(this.numericUpDnImageCtrls_Leave);
            // 
            // groupBoxVolume
            // 
            this.groupBoxVolume.Controls.Add(this.lblVolume100);
            this.groupBoxVolume.Controls.Add(this.trackVolume);
            this.groupBoxVolume.Controls.Add(this.lblVol0);
            this.groupBoxVolume.Controls.Add(this.lblVolume);
            this.groupBoxVolume.Location = new System.Drawing.Point(776, 263);
            this.groupBoxVolume.Name = "groupBoxVolume";
            this.groupBoxVolume.Size = new System.Drawing.Size(89, 191);
            this.groupBoxVolume.TabIndex = 4;
            this.groupBoxVolume.TabStop = false;
            this.groupBoxVolume.Text = "Volume %";
            // 
            // lblVolume100
            // 
            this.lblVolume100.AutoSize = true;
            this.lblVolume100.Location = new System.Drawing.Point(4, 63);
            this.lblVolume100.Name = "lblVolume100";
            this.lblVolume100.Size = new System.Drawing.Size(25, 13);
            this.lblVolume100.TabIndex = 3;
            this.lblVolume100.Text = "100";
            // 
            // trackVolume
            // 
            this.trackVolume.Location = new System.Drawing.Point(34, 57);
            this.trackVolume.Maximum = 100;
            this.trackVolume.Name = "trackVolume";
            this.trackVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackVolume.Size = new System.Drawing.Size(45, 125);
            this.trackVolume.TabIndex = 1;
            this.trackVolume.TickFrequency = 4;
            this.trackVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackVolume.Scroll += new System.EventHandler(this.trackVolume_Scroll);
            // 
            // lblVol0
            // 
            this.lblVol0.AutoSize = true;
            this.lblVol0.Location = new System.Drawing.Point(17, 162);
            this.lblVol0.Name = "lblVol0";
            this.lblVol0.Size = new System.Drawing.Size(13, 13);
            this.lblVol0.TabIndex = 2;
            this.lblVol0.Text = "0";
            // 
            // lblVolume
            // 
            this.lblVolume.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVolume.Location = new System.Drawing.Point(16, 26);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(54, 19);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "0";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mGroupBoxIOControl
            // 
            this.mGroupBoxIOControl.Controls.Add(this.mGroupBoxPipInputs);
            this.mGroupBoxIOControl.Controls.Add(this.grpPipControls);
            this.mGroupBoxIOControl.Controls.Add(this.mGroupBoxInputs);
            this.mGroupBoxIOControl.Controls.Add(this.grpSelectAV);
            this.mGroupBoxIOControl.Controls.Add(this.grpAVMute);
            this.mGroupBoxIOControl.Location = new System.Drawing.Point(19, 263);
            this.mGroupBoxIOControl.Name = "mGroupBoxIOControl";
            this.mGroupBoxIOControl.Size = new System.Drawing.Size(629, 191);
            this.mGroupBoxIOControl.TabIndex = 1;
            this.mGroupBoxIOControl.TabStop = false;
            this.mGroupBoxIOControl.Text = "I/O Control";
            // 
            // mGroupBoxPipInputs
            // 
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput10);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput9);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput5);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput8);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput7);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput4);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput6);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput3);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput2);
            this.mGroupBoxPipInputs.Controls.Add(this.radioPipInput1);
            this.mGroupBoxPipInputs.Location = new System.Drawing.Point(93, 100);
            this.mGroupBoxPipInputs.Name = "mGroupBoxPipInputs";
            this.mGroupBoxPipInputs.Size = new System.Drawing.Size(421, 82);
            this.mGroupBoxPipInputs.TabIndex = 28;
            this.mGroupBoxPipInputs.TabStop = false;
            this.mGroupBoxPipInputs.Text = "PIP Input";
            // 
            // radioPipInput10
            // 
            this.radioPipInput10.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput10.Location = new System.Drawing.Point(376, 27);
            this.radioPipInput10.Name = "radioPipInput10";
            this.radioPipInput10.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput10.TabIndex = 5;
            this.radioPipInput10.TabStop = true;
            this.radioPipInput10.Text = "10";
            this.radioPipInput10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPipInput10, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioPipInput10.UseVisualStyleBackColor = true;
            this.radioPipInput10.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput9
            // 
            this.radioPipInput9.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput9.Location = new System.Drawing.Point(335, 27);
            this.radioPipInput9.Name = "radioPipInput9";
            this.radioPipInput9.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput9.TabIndex = 3;
            this.radioPipInput9.TabStop = true;
            this.radioPipInput9.Text = "9";
            this.radioPipInput9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPipInput9, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioPipInput9.UseVisualStyleBackColor = true;
            this.radioPipInput9.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput5
            // 
            this.radioPipInput5.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput5.Location = new System.Drawing.Point(171, 27);
            this.radioPipInput5.Name = "radioPipInput5";
            this.radioPipInput5.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput5.TabIndex = 4;
            this.radioPipInput5.Text = "5";
            this.radioPipInput5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPipInput5.UseVisualStyleBackColor = true;
            this.radioPipInput5.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput8
            // 
            this.radioPipInput8.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput8.Location = new System.Drawing.Point(294, 27);
            this.radioPipInput8.Name = "radioPipInput8";
            this.radioPipInput8.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput8.TabIndex = 2;
            this.radioPipInput8.TabStop = true;
            this.radioPipInput8.Text = "8";
            this.radioPipInput8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPipInput8, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioPipInput8.UseVisualStyleBackColor = true;
            this.radioPipInput8.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput7
            // 
            this.radioPipInput7.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput7.Location = new System.Drawing.Point(253, 27);
            this.radioPipInput7.Name = "radioPipInput7";
            this.radioPipInput7.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput7.TabIndex = 1;
            this.radioPipInput7.TabStop = true;
            this.radioPipInput7.Text = "7";
            this.radioPipInput7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPipInput7, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioPipInput7.UseVisualStyleBackColor = true;
            this.radioPipInput7.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput4
            // 
            this.radioPipInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput4.Location = new System.Drawing.Point(130, 27);
            this.radioPipInput4.Name = "radioPipInput4";
            this.radioPipInput4.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput4.TabIndex = 3;
            this.radioPipInput4.Text = "4";
            this.radioPipInput4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPipInput4.UseVisualStyleBackColor = true;
            this.radioPipInput4.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput6
            // 
            this.radioPipInput6.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput6.Location = new System.Drawing.Point(212, 27);
            this.radioPipInput6.Name = "radioPipInput6";
            this.radioPipInput6.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput6.TabIndex = 0;
            this.radioPipInput6.TabStop = true;
            this.radioPipInput6.Tag = "";
            this.radioPipInput6.Text = "6";
            this.radioPipInput6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPipInput6, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioPipInput6.UseVisualStyleBackColor = true;
            this.radioPipInput6.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput3
            // 
            this.radioPipInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput3.Location = new System.Drawing.Point(89, 27);
            this.radioPipInput3.Name = "radioPipInput3";
            this.radioPipInput3.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput3.TabIndex = 2;
            this.radioPipInput3.Text = "3";
            this.radioPipInput3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPipInput3.UseVisualStyleBackColor = true;
            this.radioPipInput3.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput2
            // 
            this.radioPipInput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput2.Location = new System.Drawing.Point(48, 27);
            this.radioPipInput2.Name = "radioPipInput2";
            this.radioPipInput2.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput2.TabIndex = 1;
            this.radioPipInput2.Text = "2";
            this.radioPipInput2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPipInput2.UseVisualStyleBackColor = true;
            this.radioPipInput2.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPipInput1
            // 
            this.radioPipInput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPipInput1.Location = new System.Drawing.Point(7, 27);
            this.radioPipInput1.Name = "radioPipInput1";
            this.radioPipInput1.Size = new System.Drawing.Size(36, 36);
            this.radioPipInput1.TabIndex = 0;
            this.radioPipInput1.Text = "1";
            this.radioPipInput1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPipInput1.UseVisualStyleBackColor = true;
            this.radioPipInput1.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // grpPipControls
            // 
            this.grpPipControls.Controls.Add(this.radioPIPOff);
            this.grpPipControls.Controls.Add(this.btnPIPSwap);
            this.grpPipControls.Location = new System.Drawing.Point(524, 100);
            this.grpPipControls.Name = "grpPipControls";
            this.grpPipControls.Size = new System.Drawing.Size(95, 82);
            this.grpPipControls.TabIndex = 3;
            this.grpPipControls.TabStop = false;
            this.grpPipControls.Text = "PIP Control";
            // 
            // radioPIPOff
            // 
            this.radioPIPOff.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPOff.Location = new System.Drawing.Point(18, 46);
            this.radioPIPOff.Name = "radioPIPOff";
            this.radioPIPOff.Size = new System.Drawing.Size(60, 23);
            this.radioPIPOff.TabIndex = 1;
            this.radioPIPOff.TabStop = true;
            this.radioPIPOff.Tag = "PIPOff";
            this.radioPIPOff.Text = "Off";
            this.radioPIPOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPIPOff.UseVisualStyleBackColor = true;
            this.radioPIPOff.Click += new System.EventHandler(this.radioPipOff_Click);
            // 
            // btnPIPSwap
            // 
            this.btnPIPSwap.Enabled = false;
            this.btnPIPSwap.Location = new System.Drawing.Point(18, 18);
            this.btnPIPSwap.Name = "btnPIPSwap";
            this.btnPIPSwap.Size = new System.Drawing.Size(60, 23);
            this.btnPIPSwap.TabIndex = 0;
            this.btnPIPSwap.Text = "Swap";
            this.btnPIPSwap.UseVisualStyleBackColor = true;
            this.btnPIPSwap.Click += new System.EventHandler(this.btnPIPSwap_Click);
            // 
            // mGroupBoxInputs
            // 
            this.mGroupBoxInputs.Controls.Add(this.radioInput10);
            this.mGroupBoxInputs.Controls.Add(this.radioInput9);
            this.mGroupBoxInputs.Controls.Add(this.radioInput5);
            this.mGroupBoxInputs.Controls.Add(this.radioInput8);
            this.mGroupBoxInputs.Controls.Add(this.radioInput7);
            this.mGroupBoxInputs.Controls.Add(this.radioInput4);
            this.mGroupBoxInputs.Controls.Add(this.radioInput6);
            this.mGroupBoxInputs.Controls.Add(this.radioInput3);
            this.mGroupBoxInputs.Controls.Add(this.radioInput2);
            this.mGroupBoxInputs.Controls.Add(this.radioInput1);
            this.mGroupBoxInputs.Location = new System.Drawing.Point(94, 15);
            this.mGroupBoxInputs.Name = "mGroupBoxInputs";
            this.mGroupBoxInputs.Size = new System.Drawing.Size(421, 82);
            this.mGroupBoxInputs.TabIndex = 1;
            this.mGroupBoxInputs.TabStop = false;
            this.mGroupBoxInputs.Text = "A/V Input";
            // 
            // radioInput10
            // 
            this.radioInput10.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput10.Location = new System.Drawing.Point(376, 23);
            this.radioInput10.Name = "radioInput10";
            this.radioInput10.Size = new System.Drawing.Size(36, 36);
            this.radioInput10.TabIndex = 5;
            this.radioInput10.TabStop = true;
            this.radioInput10.Text = "10";
            this.radioInput10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioInput10, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioInput10.UseVisualStyleBackColor = true;
            this.radioInput10.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput9
            // 
            this.radioInput9.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput9.Location = new System.Drawing.Point(335, 23);
            this.radioInput9.Name = "radioInput9";
            this.radioInput9.Size = new System.Drawing.Size(36, 36);
            this.radioInput9.TabIndex = 3;
            this.radioInput9.TabStop = true;
            this.radioInput9.Text = "9";
            this.radioInput9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioInput9, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioInput9.UseVisualStyleBackColor = true;
            this.radioInput9.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput5
            // 
            this.radioInput5.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput5.Location = new System.Drawing.Point(171, 23);
            this.radioInput5.Name = "radioInput5";
            this.radioInput5.Size = new System.Drawing.Size(36, 36);
            this.radioInput5.TabIndex = 4;
            this.radioInput5.Text = "5";
            this.radioInput5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput5.UseVisualStyleBackColor = true;
            this.radioInput5.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput8
            // 
            this.radioInput8.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput8.Location = new System.Drawing.Point(294, 23);
            this.radioInput8.Name = "radioInput8";
            this.radioInput8.Size = new System.Drawing.Size(36, 36);
            this.radioInput8.TabIndex = 2;
            this.radioInput8.TabStop = true;
            this.radioInput8.Text = "8";
            this.radioInput8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioInput8, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioInput8.UseVisualStyleBackColor = true;
            this.radioInput8.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput7
            // 
            this.radioInput7.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput7.Location = new System.Drawing.Point(253, 23);
            this.radioInput7.Name = "radioInput7";
            this.radioInput7.Size = new System.Drawing.Size(36, 36);
            this.radioInput7.TabIndex = 1;
            this.radioInput7.TabStop = true;
            this.radioInput7.Text = "7";
            this.radioInput7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioInput7, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioInput7.UseVisualStyleBackColor = true;
            this.radioInput7.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput4
            // 
            this.radioInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput4.Location = new System.Drawing.Point(130, 23);
            this.radioInput4.Name = "radioInput4";
            this.radioInput4.Size = new System.Drawing.Size(36, 36);
            this.radioInput4.TabIndex = 3;
            this.radioInput4.Text = "4";
            this.radioInput4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput4.UseVisualStyleBackColor = true;
            this.radioInput4.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput6
            // 
            this.radioInput6.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput6.Location = new System.Drawing.Point(212, 23);
            this.radioInput6.Name = "radioInput6";
            this.radioInput6.Size = new System.Drawing.Size(36, 36);
            this.radioInput6.TabIndex = 0;
            this.radioInput6.TabStop = true;
            this.radioInput6.Text = "6";
            this.radioInput6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioInput6, "Pip mode can only be enabled when one selected input is hi-Resolution and the othe" +
                    "r is low-Resolution or vice versa.");
            this.radioInput6.UseVisualStyleBackColor = true;
            this.radioInput6.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput3
            // 
            this.radioInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput3.Location = new System.Drawing.Point(89, 23);
            this.radioInput3.Name = "radioInput3";
            this.radioInput3.Size = new System.Drawing.Size(36, 36);
            this.radioInput3.TabIndex = 2;
            this.radioInput3.Text = "3";
            this.radioInput3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput3.UseVisualStyleBackColor = true;
            this.radioInput3.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput2
            // 
            this.radioInput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput2.Location = new System.Drawing.Point(48, 23);
            this.radioInput2.Name = "radioInput2";
            this.radioInput2.Size = new System.Drawing.Size(36, 36);
            this.radioInput2.TabIndex = 1;
            this.radioInput2.Text = "2";
            this.radioInput2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput2.UseVisualStyleBackColor = true;
            this.radioInput2.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput1
            // 
            this.radioInput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput1.Location = new System.Drawing.Point(7, 23);
            this.radioInput1.Name = "radioInput1";
            this.radioInput1.Size = new System.Drawing.Size(36, 36);
            this.radioInput1.TabIndex = 0;
            this.radioInput1.Text = "1";
            this.radioInput1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput1.UseVisualStyleBackColor = true;
            this.radioInput1.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // grpSelectAV
            // 
            this.grpSelectAV.Controls.Add(this.mButtonSelectBoth);
            this.grpSelectAV.Controls.Add(this.mButtonSelectAudio);
            this.grpSelectAV.Controls.Add(this.mButtonSelectVideo);
            this.grpSelectAV.Location = new System.Drawing.Point(10, 18);
            this.grpSelectAV.Name = "grpSelectAV";
            this.grpSelectAV.Size = new System.Drawing.Size(76, 164);
            this.grpSelectAV.TabIndex = 0;
            this.grpSelectAV.TabStop = false;
            this.grpSelectAV.Text = "Select A/V";
            // 
            // mButtonSelectBoth
            // 
            this.mButtonSelectBoth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mButtonSelectBoth.Location = new System.Drawing.Point(9, 110);
            this.mButtonSelectBoth.Name = "mButtonSelectBoth";
            this.mButtonSelectBoth.Size = new System.Drawing.Size(54, 29);
            this.mButtonSelectBoth.TabIndex = 2;
            this.mButtonSelectBoth.Text = "Both";
            this.mButtonSelectBoth.UseVisualStyleBackColor = true;
            this.mButtonSelectBoth.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // mButtonSelectAudio
            // 
            this.mButtonSelectAudio.Location = new System.Drawing.Point(9, 69);
            this.mButtonSelectAudio.Name = "mButtonSelectAudio";
            this.mButtonSelectAudio.Size = new System.Drawing.Size(54, 29);
            this.mButtonSelectAudio.TabIndex = 1;
            this.mButtonSelectAudio.Text = "Audio";
            this.mButtonSelectAudio.UseVisualStyleBackColor = true;
            this.mButtonSelectAudio.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // mButtonSelectVideo
            // 
            this.mButtonSelectVideo.Location = new System.Drawing.Point(9, 28);
            this.mButtonSelectVideo.Name = "mButtonSelectVideo";
            this.mButtonSelectVideo.Size = new System.Drawing.Size(54, 29);
            this.mButtonSelectVideo.TabIndex = 0;
            this.mButtonSelectVideo.Text = "Video";
            this.mButtonSelectVideo.UseVisualStyleBackColor = true;
            this.mButtonSelectVideo.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // grpAVMute
            // 
            this.grpAVMute.Controls.Add(this.checkMuteAudio);
            this.grpAVMute.Controls.Add(this.checkMuteVideo);
            this.grpAVMute.Location = new System.Drawing.Point(524, 15);
            this.grpAVMute.Name = "grpAVMute";
            this.grpAVMute.Size = new System.Drawing.Size(95, 82);
            this.grpAVMute.TabIndex = 3;
            this.grpAVMute.TabStop = false;
            this.grpAVMute.Text = "Mute";
            // 
            // checkMuteAudio
            // 
            this.checkMuteAudio.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteAudio.Location = new System.Drawing.Point(18, 46);
            this.checkMuteAudio.Name = "checkMuteAudio";
            this.checkMuteAudio.Size = new System.Drawing.Size(60, 23);
            this.checkMuteAudio.TabIndex = 1;
            this.checkMuteAudio.Text = "Audio";
            this.checkMuteAudio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteAudio.UseVisualStyleBackColor = true;
            this.checkMuteAudio.Click += new System.EventHandler(this.checkMuteAudio_Click);
            // 
            // checkMuteVideo
            // 
            this.checkMuteVideo.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteVideo.Location = new System.Drawing.Point(18, 18);
            this.checkMuteVideo.Name = "checkMuteVideo";
            this.checkMuteVideo.Size = new System.Drawing.Size(60, 23);
            this.checkMuteVideo.TabIndex = 0;
            this.checkMuteVideo.Text = "Video";
            this.checkMuteVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteVideo.UseVisualStyleBackColor = true;
            this.checkMuteVideo.Click += new System.EventHandler(this.checkMuteVideo_Click);
            // 
            // tabIOConfig
            // 
            this.tabIOConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tabIOConfig.Controls.Add(this.grpInputConfiguration);
            this.tabIOConfig.Controls.Add(this.grpOutputConfig);
            this.tabIOConfig.Controls.Add(this.grpPipAudioFollow);
            this.tabIOConfig.Location = new System.Drawing.Point(4, 22);
            this.tabIOConfig.Name = "tabIOConfig";
            this.tabIOConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabIOConfig.Size = new System.Drawing.Size(884, 710);
            this.tabIOConfig.TabIndex = 1;
            this.tabIOConfig.Text = "I/O Configuration";
            // 
            // grpInputConfiguration
            // 
            this.grpInputConfiguration.Controls.Add(this.lblCurrentAudioInput);
            this.grpInputConfiguration.Controls.Add(this.lblAudioLevelNote);
            this.grpInputConfiguration.Controls.Add(this.label7);
            this.grpInputConfiguration.Controls.Add(this.lblSelectedVideoInput);
            this.grpInputConfiguration.Controls.Add(this.mDataGridViewIOConfig);
            this.grpInputConfiguration.Location = new System.Drawing.Point(18, 8);
            this.grpInputConfiguration.Name = "grpInputConfiguration";
            this.grpInputConfiguration.Size = new System.Drawing.Size(837, 341);
            this.grpInputConfiguration.TabIndex = 0;
            this.grpInputConfiguration.TabStop = false;
            this.grpInputConfiguration.Text = "Input Configuration";
            // 
            // lblCurrentAudioInput
            // 
            this.lblCurrentAudioInput.AutoSize = true;
            this.lblCurrentAudioInput.Location = new System.Drawing.Point(112, 295);
            this.lblCurrentAudioInput.Name = "lblCurrentAudioInput";
            this.lblCurrentAudioInput.Size = new System.Drawing.Size(116, 13);
            this.lblCurrentAudioInput.TabIndex = 17;
            this.lblCurrentAudioInput.Text = "Current Audio Input = 4";
            // 
            // lblAudioLevelNote
            // 
            this.lblAudioLevelNote.AutoSize = true;
            this.lblAudioLevelNote.Location = new System.Drawing.Point(283, 295);
            this.lblAudioLevelNote.Name = "lblAudioLevelNote";
            this.lblAudioLevelNote.Size = new System.Drawing.Size(244, 13);
            this.lblAudioLevelNote.TabIndex = 16;
            this.lblAudioLevelNote.Text = "Audio Level can only be set for current audio input";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(248, 317);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(268, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Note:  Film Mode can only be set for current video input";
            this.label7.Visible = false;
            // 
            // lblSelectedVideoInput
            // 
            this.lblSelectedVideoInput.AutoSize = true;
            this.lblSelectedVideoInput.Location = new System.Drawing.Point(112, 317);
            this.lblSelectedVideoInput.Name = "lblSelectedVideoInput";
            this.lblSelectedVideoInput.Size = new System.Drawing.Size(116, 13);
            this.lblSelectedVideoInput.TabIndex = 14;
            this.lblSelectedVideoInput.Text = "Current Video Input = 4";
            this.lblSelectedVideoInput.Visible = false;
            // 
            // mDataGridViewIOConfig
            // 
            this.mDataGridViewIOConfig.AllowUserToAddRows = false;
            this.mDataGridViewIOConfig.AllowUserToDeleteRows = false;
            this.mDataGridViewIOConfig.AllowUserToResizeColumns = false;
            this.mDataGridViewIOConfig.AllowUserToResizeRows = false;
            this.mDataGridViewIOConfig.BackgroundColor = System.Drawing.SystemColors.Window;
            this.mDataGridViewIOConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mDataGridViewIOConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mDataGridViewIOConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnInput,
            this.ColumnVideoType,
            this.ColumnFilmMode,
            this.ColumnAudioLevel,
            this.ColumnInputAutoImage,
            this.ColumnEdidEmulation});
            this.mDataGridViewIOConfig.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.mDataGridViewIOConfig.Location = new System.Drawing.Point(22, 27);
            this.mDataGridViewIOConfig.MultiSelect = false;
            this.mDataGridViewIOConfig.Name = "mDataGridViewIOConfig";
            this.mDataGridViewIOConfig.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mDataGridViewIOConfig.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mDataGridViewIOConfig.RowHeadersVisible = false;
            this.mDataGridViewIOConfig.RowHeadersWidth = 50;
            this.mDataGridViewIOConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.mDataGridViewIOConfig.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.mDataGridViewIOConfig.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mDataGridViewIOConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.mDataGridViewIOConfig.Size = new System.Drawing.Size(792, 249);
            this.mDataGridViewIOConfig.TabIndex = 0;
            this.mDataGridViewIOConfig.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mDataGridViewIOConfig_CellContentClick);
            this.mDataGridViewIOConfig.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewInputConfig_CellValueChanged);
            this.mDataGridViewIOConfig.CurrentCellDirtyStateChanged += new System.EventHandler(this.mDataGridViewIOConfig_CurrentCellDirtyStateChanged);
            this.mDataGridViewIOConfig.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewInputConfig_DataError);
            this.mDataGridViewIOConfig.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewInputConfig_EditingControlShowing);
            // 
            // ColumnInput
            // 
            this.ColumnInput.HeaderText = "Input";
            this.ColumnInput.Name = "ColumnInput";
            this.ColumnInput.ReadOnly = true;
            this.ColumnInput.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnInput.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnInput.Width = 50;
            // 
            // ColumnVideoType
            // 
            this.ColumnVideoType.HeaderText = "Video Type";
            this.ColumnVideoType.Name = "ColumnVideoType";
            this.ColumnVideoType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnVideoType.Width = 150;
            // 
            // ColumnFilmMode
            // 
            this.ColumnFilmMode.HeaderText = "Film Mode";
            this.ColumnFilmMode.Name = "ColumnFilmMode";
            this.ColumnFilmMode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnFilmMode.Width = 90;
            // 
            // ColumnAudioLevel
            // 
            this.ColumnAudioLevel.HeaderText = "Audio Level";
            this.ColumnAudioLevel.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.ColumnAudioLevel.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
            this.ColumnAudioLevel.Name = "ColumnAudioLevel";
            this.ColumnAudioLevel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnAudioLevel.Width = 90;
            // 
            // ColumnInputAutoImage
            // 
            this.ColumnInputAutoImage.HeaderText = "Auto Image";
            this.ColumnInputAutoImage.Name = "ColumnInputAutoImage";
            this.ColumnInputAutoImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnInputAutoImage.Width = 90;
            // 
            // ColumnEdidEmulation
            // 
            this.ColumnEdidEmulation.HeaderText = "EDID Emulation";
            this.ColumnEdidEmulation.Name = "ColumnEdidEmulation";
            this.ColumnEdidEmulation.Width = 320;
            // 
            // grpOutputConfig
            // 
            this.grpOutputConfig.Controls.Add(this.label33);
            this.grpOutputConfig.Controls.Add(this.label32);
            this.grpOutputConfig.Controls.Add(this.label30);
            this.grpOutputConfig.Controls.Add(this.comboSyncPolarity);
            this.grpOutputConfig.Controls.Add(this.comboSyncFormat);
            this.grpOutputConfig.Controls.Add(this.comboResolution);
            this.grpOutputConfig.Location = new System.Drawing.Point(18, 368);
            this.grpOutputConfig.Name = "grpOutputConfig";
            this.grpOutputConfig.Size = new System.Drawing.Size(297, 131);
            this.grpOutputConfig.TabIndex = 3;
            this.grpOutputConfig.TabStop = false;
            this.grpOutputConfig.Text = "Output Configuration";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(162, 67);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(68, 13);
            this.label33.TabIndex = 7;
            this.label33.Text = "Sync Polarity";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(29, 67);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(66, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Sync Format";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(29, 23);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(179, 13);
            this.label30.TabIndex = 4;
            this.label30.Text = "Output Resolution and Refresh Rate";
            // 
            // comboSyncPolarity
            // 
            this.comboSyncPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSyncPolarity.FormattingEnabled = true;
            this.comboSyncPolarity.Items.AddRange(new object[] {
            "H- / V-",
            "H- / V+",
            "H+ / V-",
            "H+ / V+"});
            this.comboSyncPolarity.Location = new System.Drawing.Point(159, 84);
            this.comboSyncPolarity.Name = "comboSyncPolarity";
            this.comboSyncPolarity.Size = new System.Drawing.Size(109, 21);
            this.comboSyncPolarity.TabIndex = 3;
            this.comboSyncPolarity.SelectionChangeCommitted += new System.EventHandler(this.comboSyncPolarity_SelectionChangeCommitted);
            // 
            // comboSyncFormat
            // 
            this.comboSyncFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSyncFormat.FormattingEnabled = true;
            this.comboSyncFormat.Items.AddRange(new object[] {
            "RGBHV",
            "RGBS",
            "RGsB",
            "YUV Bi-level",
            "YUV Tri-level"});
            this.comboSyncFormat.Location = new System.Drawing.Point(30, 84);
            this.comboSyncFormat.Name = "comboSyncFormat";
            this.comboSyncFormat.Size = new System.Drawing.Size(109, 21);
            this.comboSyncFormat.TabIndex = 2;
            this.comboSyncFormat.SelectionChangeCommitted += new System.EventHandler(this.comboSyncFormat_SelectionChangeCommitted);
            // 
            // comboResolution
            // 
            this.comboResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboResolution.FormattingEnabled = true;
            this.comboResolution.Items.AddRange(new object[] {
            "Match Scaler\'s Current Output",
            "Match Output #1",
            "Match Output #2",
            "Custom EDID",
            "Custom EDID",
            "Custom EDID",
            "640 x 480",
            "800 x 600",
            "852 x 480",
            "1024 x 768",
            "1024 x 852",
            "1024 x 1024",
            "1280 x 768",
            "1280 x 800",
            "1280 x 1024",
            "1360 x 765",
            "1360 x 768",
            "1365 x 768",
            "1366 x 768",
            "1365 x 1024",
            "1440 x 900",
            "1400 x 1050",
            "1680 x 1050",
            "1600 x 1200",
            "1920 x 1200",
            "480p",
            "576p",
            "720p",
            "1080i",
            "1080p",
            "2048 x 1080"});
            this.comboResolution.Location = new System.Drawing.Point(30, 40);
            this.comboResolution.Name = "comboResolution";
            this.comboResolution.Size = new System.Drawing.Size(238, 21);
            this.comboResolution.TabIndex = 0;
            this.comboResolution.SelectionChangeCommitted += new System.EventHandler(this.comboResolution_SelectionChangeCommitted);
            // 
            // grpPipAudioFollow
            // 
            this.grpPipAudioFollow.Controls.Add(this.radioAudioFollowPIP);
            this.grpPipAudioFollow.Controls.Add(this.radioAudioFollowMain);
            this.grpPipAudioFollow.Location = new System.Drawing.Point(342, 368);
            this.grpPipAudioFollow.Name = "grpPipAudioFollow";
            this.grpPipAudioFollow.Size = new System.Drawing.Size(129, 131);
            this.grpPipAudioFollow.TabIndex = 4;
            this.grpPipAudioFollow.TabStop = false;
            this.grpPipAudioFollow.Text = "Audio Follow";
            // 
            // radioAudioFollowPIP
            // 
            this.radioAudioFollowPIP.AutoSize = true;
            this.radioAudioFollowPIP.Location = new System.Drawing.Point(38, 73);
            this.radioAudioFollowPIP.Name = "radioAudioFollowPIP";
            this.radioAudioFollowPIP.Size = new System.Drawing.Size(42, 17);
            this.radioAudioFollowPIP.TabIndex = 1;
            this.radioAudioFollowPIP.TabStop = true;
            this.radioAudioFollowPIP.Tag = "1";
            this.radioAudioFollowPIP.Text = "PIP";
            this.radioAudioFollowPIP.UseVisualStyleBackColor = true;
            this.radioAudioFollowPIP.Click += new System.EventHandler(this.radioPipAudioFollow_Click);
            // 
            // radioAudioFollowMain
            // 
            this.radioAudioFollowMain.AutoSize = true;
            this.radioAudioFollowMain.Location = new System.Drawing.Point(38, 40);
            this.radioAudioFollowMain.Name = "radioAudioFollowMain";
            this.radioAudioFollowMain.Size = new System.Drawing.Size(48, 17);
            this.radioAudioFollowMain.TabIndex = 0;
            this.radioAudioFollowMain.TabStop = true;
            this.radioAudioFollowMain.Tag = "0";
            this.radioAudioFollowMain.Text = "Main";
            this.radioAudioFollowMain.UseVisualStyleBackColor = true;
            this.radioAudioFollowMain.Click += new System.EventHandler(this.radioPipAudioFollow_Click);
            // 
            // tabAdvancedSetup
            // 
            this.tabAdvancedSetup.BackColor = System.Drawing.SystemColors.Control;
            this.tabAdvancedSetup.Controls.Add(this.comboAdvancedSettingOnOff);
            this.tabAdvancedSetup.Controls.Add(this.comboOverScan);
            this.tabAdvancedSetup.Controls.Add(this.comboBoxSwitchEffect);
            this.tabAdvancedSetup.Controls.Add(this.numericUpDnRGBDelay);
            this.tabAdvancedSetup.Controls.Add(this.comboAudioFormat);
            this.tabAdvancedSetup.Controls.Add(this.comboAspectRatio);
            this.tabAdvancedSetup.Controls.Add(this.comboHDMIData);
            this.tabAdvancedSetup.Controls.Add(this.comboPowerSave);
            this.tabAdvancedSetup.Controls.Add(this.numericUpDnAudioLimitOnPowerUp);
            this.tabAdvancedSetup.Controls.Add(this.numericUpDnAudioTrebleAndBass);
            this.tabAdvancedSetup.Controls.Add(this.numericUpDnAudioLimiter);
            this.tabAdvancedSetup.Controls.Add(this.groupBoxAdvancedFunctions);
            this.tabAdvancedSetup.Controls.Add(this.grpTestPattern);
            this.tabAdvancedSetup.Location = new System.Drawing.Point(4, 22);
            this.tabAdvancedSetup.Name = "tabAdvancedSetup";
            this.tabAdvancedSetup.Size = new System.Drawing.Size(884, 710);
            this.tabAdvancedSetup.TabIndex = 2;
            this.tabAdvancedSetup.Text = "Advanced Settings";
            // 
            // comboAdvancedSettingOnOff
            // 
            this.comboAdvancedSettingOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAdvancedSettingOnOff.FormattingEnabled = true;
            this.comboAdvancedSettingOnOff.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.comboAdvancedSettingOnOff.Location = new System.Drawing.Point(477, 446);
            this.comboAdvancedSettingOnOff.Name = "comboAdvancedSettingOnOff";
            this.comboAdvancedSettingOnOff.Size = new System.Drawing.Size(91, 21);
            this.comboAdvancedSettingOnOff.TabIndex = 38;
            this.comboAdvancedSettingOnOff.Visible = false;
            this.comboAdvancedSettingOnOff.SelectionChangeCommitted += new System.EventHandler(this.comboAdvancedSettings_SelectionChangeCommitted);
            // 
            // comboOverScan
            // 
            this.comboOverScan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOverScan.FormattingEnabled = true;
            this.comboOverScan.Items.AddRange(new object[] {
            "0.0 %",
            "2.5 %",
            "5.0 %"});
            this.comboOverScan.Location = new System.Drawing.Point(20, 456);
            this.comboOverScan.Name = "comboOverScan";
            this.comboOverScan.Size = new System.Drawing.Size(91, 21);
            this.comboOverScan.TabIndex = 37;
            this.comboOverScan.Visible = false;
            this.comboOverScan.SelectionChangeCommitted += new System.EventHandler(this.comboOverScan_SelectionChangeCommitted);
            // 
            // comboBoxSwitchEffect
            // 
            this.comboBoxSwitchEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSwitchEffect.FormattingEnabled = true;
            this.comboBoxSwitchEffect.Items.AddRange(new object[] {
            "Cut",
            "Fade"});
            this.comboBoxSwitchEffect.Location = new System.Drawing.Point(637, 476);
            this.comboBoxSwitchEffect.Name = "comboBoxSwitchEffect";
            this.comboBoxSwitchEffect.Size = new System.Drawing.Size(90, 21);
            this.comboBoxSwitchEffect.TabIndex = 8;
            this.comboBoxSwitchEffect.Visible = false;
            this.comboBoxSwitchEffect.SelectionChangeCommitted += new System.EventHandler(this.comboAdvancedSettings_SelectionChangeCommitted);
            // 
            // numericUpDnRGBDelay
            // 
            this.numericUpDnRGBDelay.CallBase = true;
            this.numericUpDnRGBDelay.DecimalPlaces = 1;
            this.numericUpDnRGBDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDnRGBDelay.Location = new System.Drawing.Point(636, 591);
            this.numericUpDnRGBDelay.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            65536});
            this.numericUpDnRGBDelay.Name = "numericUpDnRGBDelay";
            this.numericUpDnRGBDelay.Size = new System.Drawing.Size(91, 20);
            this.numericUpDnRGBDelay.TabIndex = 10;
            this.numericUpDnRGBDelay.Visible = false;
            this.numericUpDnRGBDelay.ValueChanged += new System.EventHandler(this.OnNumericUpDnCtrl_ValueChanged);
            // 
            // comboAudioFormat
            // 
            this.comboAudioFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAudioFormat.FormattingEnabled = true;
            this.comboAudioFormat.Items.AddRange(new object[] {
            "Mono",
            "Stereo"});
            this.comboAudioFormat.Location = new System.Drawing.Point(284, 456);
            this.comboAudioFormat.Name = "comboAudioFormat";
            this.comboAudioFormat.Size = new System.Drawing.Size(90, 21);
            this.comboAudioFormat.TabIndex = 22;
            this.comboAudioFormat.Visible = false;
            this.comboAudioFormat.SelectionChangeCommitted += new System.EventHandler(this.comboAdvancedSettings_SelectionChangeCommitted);
            // 
            // comboAspectRatio
            // 
            this.comboAspectRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAspectRatio.FormattingEnabled = true;
            this.comboAspectRatio.Items.AddRange(new object[] {
            "Fill",
            "Follow"});
            this.comboAspectRatio.Location = new System.Drawing.Point(638, 447);
            this.comboAspectRatio.Name = "comboAspectRatio";
            this.comboAspectRatio.Size = new System.Drawing.Size(90, 21);
            this.comboAspectRatio.TabIndex = 21;
            this.comboAspectRatio.Visible = false;
            this.comboAspectRatio.SelectionChangeCommitted += new System.EventHandler(this.comboAdvancedSettings_SelectionChangeCommitted);
            // 
            // comboHDMIData
            // 
            this.comboHDMIData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDMIData.FormattingEnabled = true;
            this.comboHDMIData.Items.AddRange(new object[] {
            "Off",
            "On",
            "Auto"});
            this.comboHDMIData.Location = new System.Drawing.Point(638, 516);
            this.comboHDMIData.Name = "comboHDMIData";
            this.comboHDMIData.Size = new System.Drawing.Size(90, 21);
            this.comboHDMIData.TabIndex = 20;
            this.comboHDMIData.Visible = false;
            this.comboHDMIData.SelectionChangeCommitted += new System.EventHandler(this.comboAdvancedSettings_SelectionChangeCommitted);
            // 
            // comboPowerSave
            // 
            this.comboPowerSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPowerSave.FormattingEnabled = true;
            this.comboPowerSave.Items.AddRange(new object[] {
            "Black Screen",
            "Blue Screen",
            "Blue Screen Timeout"});
            this.comboPowerSave.Location = new System.Drawing.Point(638, 551);
            this.comboPowerSave.Name = "comboPowerSave";
            this.comboPowerSave.Size = new System.Drawing.Size(90, 21);
            this.comboPowerSave.TabIndex = 19;
            this.comboPowerSave.Visible = false;
            this.comboPowerSave.SelectionChangeCommitted += new System.EventHandler(this.comboAdvancedSettings_SelectionChangeCommitted);
            // 
            // numericUpDnAudioLimitOnPowerUp
            // 
            this.numericUpDnAudioLimitOnPowerUp.CallBase = true;
            this.numericUpDnAudioLimitOnPowerUp.Location = new System.Drawing.Point(284, 543);
            this.numericUpDnAudioLimitOnPowerUp.Name = "numericUpDnAudioLimitOnPowerUp";
            this.numericUpDnAudioLimitOnPowerUp.Size = new System.Drawing.Size(90, 20);
            this.numericUpDnAudioLimitOnPowerUp.TabIndex = 16;
            this.numericUpDnAudioLimitOnPowerUp.Visible = false;
            this.numericUpDnAudioLimitOnPowerUp.ValueChanged += new System.EventHandler(this.OnNumericUpDnCtrl_ValueChanged);
            // 
            // numericUpDnAudioTrebleAndBass
            // 
            this.numericUpDnAudioTrebleAndBass.CallBase = true;
            this.numericUpDnAudioTrebleAndBass.DecimalPlaces = 1;
            this.numericUpDnAudioTrebleAndBass.Increment = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.numericUpDnAudioTrebleAndBass.Location = new System.Drawing.Point(284, 487);
            this.numericUpDnAudioTrebleAndBass.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDnAudioTrebleAndBass.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
            this.numericUpDnAudioTrebleAndBass.Name = "numericUpDnAudioTrebleAndBass";
            this.numericUpDnAudioTrebleAndBass.Size = new System.Drawing.Size(89, 20);
            this.numericUpDnAudioTrebleAndBass.TabIndex = 12;
            this.numericUpDnAudioTrebleAndBass.Visible = false;
            this.numericUpDnAudioTrebleAndBass.ValueChanged += new System.EventHandler(this.OnNumericUpDnCtrl_ValueChanged);
            // 
            // numericUpDnAudioLimiter
            // 
            this.numericUpDnAudioLimiter.CallBase = true;
            this.numericUpDnAudioLimiter.Location = new System.Drawing.Point(284, 515);
            this.numericUpDnAudioLimiter.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDnAudioLimiter.Name = "numericUpDnAudioLimiter";
            this.numericUpDnAudioLimiter.Size = new System.Drawing.Size(90, 20);
            this.numericUpDnAudioLimiter.TabIndex = 11;
            this.numericUpDnAudioLimiter.Visible = false;
            this.numericUpDnAudioLimiter.ValueChanged += new System.EventHandler(this.OnNumericUpDnCtrl_ValueChanged);
            // 
            // groupBoxAdvancedFunctions
            // 
            this.groupBoxAdvancedFunctions.Controls.Add(this.lsvAdvancedSettings);
            this.groupBoxAdvancedFunctions.Controls.Add(this.lsvAdvancedAudioSettings);
            this.groupBoxAdvancedFunctions.Controls.Add(this.lsvAdvancedVideoSettings);
            this.groupBoxAdvancedFunctions.Location = new System.Drawing.Point(9, 17);
            this.groupBoxAdvancedFunctions.Name = "groupBoxAdvancedFunctions";
            this.groupBoxAdvancedFunctions.Size = new System.Drawing.Size(854, 226);
            this.groupBoxAdvancedFunctions.TabIndex = 6;
            this.groupBoxAdvancedFunctions.TabStop = false;
            this.groupBoxAdvancedFunctions.Text = "Advanced Functions";
            // 
            // lsvAdvancedSettings
            // 
            this.lsvAdvancedSettings.AllowColumnReorder = true;
            this.lsvAdvancedSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHdrOther,
            this.columnHdrOtherValue,
            this.columnHdrOtherRange});
            this.lsvAdvancedSettings.DoubleClickActivation = false;
            this.lsvAdvancedSettings.FullRowSelect = true;
            this.lsvAdvancedSettings.GridLines = true;
            this.lsvAdvancedSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvAdvancedSettings.ItemIndex = null;
            this.lsvAdvancedSettings.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem19,
            listViewItem20,
            listViewItem21,
            listViewItem22,
            listViewItem23,
            listViewItem24});
            this.lsvAdvancedSettings.Location = new System.Drawing.Point(552, 26);
            this.lsvAdvancedSettings.Name = "lsvAdvancedSettings";
            this.lsvAdvancedSettings.Size = new System.Drawing.Size(286, 181);
            this.lsvAdvancedSettings.SubItemIndex = 0;
            this.lsvAdvancedSettings.TabIndex = 2;
            this.lsvAdvancedSettings.UseCompatibleStateImageBehavior = false;
            this.lsvAdvancedSettings.View = System.Windows.Forms.View.Details;
            this.lsvAdvancedSettings.SubItemClicked += new ExtendedSubItemEventHandler(this.OnLsvAvancedFunctions_SubItemClicked);
            // 
            // columnHdrOther
            // 
            this.columnHdrOther.Text = "Advanced Settings";
            this.columnHdrOther.Width = 105;
            // 
            // columnHdrOtherValue
            // 
            this.columnHdrOtherValue.Text = "Value";
            this.columnHdrOtherValue.Width = 111;
            // 
            // columnHdrOtherRange
            // 
            this.columnHdrOtherRange.Text = "Range";
            this.columnHdrOtherRange.Width = 64;
            // 
            // lsvAdvancedAudioSettings
            // 
            this.lsvAdvancedAudioSettings.AllowColumnReorder = true;
            this.lsvAdvancedAudioSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHdrAudioSetting,
            this.columnHdrAudValue,
            this.columnHdrAudRange});
            this.lsvAdvancedAudioSettings.DoubleClickActivation = false;
            this.lsvAdvancedAudioSettings.FullRowSelect = true;
            this.lsvAdvancedAudioSettings.GridLines = true;
            this.lsvAdvancedAudioSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvAdvancedAudioSettings.ItemIndex = null;
            this.lsvAdvancedAudioSettings.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem25,
            listViewItem26,
            listViewItem27,
            listViewItem29,
            listViewItem30,
            listViewItem31});
            this.lsvAdvancedAudioSettings.Location = new System.Drawing.Point(278, 26);
            this.lsvAdvancedAudioSettings.Name = "lsvAdvancedAudioSettings";
            this.lsvAdvancedAudioSettings.Size = new System.Drawing.Size(260, 181);
            this.lsvAdvancedAudioSettings.SubItemIndex = 0;
            this.lsvAdvancedAudioSettings.TabIndex = 1;
            this.lsvAdvancedAudioSettings.UseCompatibleStateImageBehavior = false;
            this.lsvAdvancedAudioSettings.View = System.Windows.Forms.View.Details;
            this.lsvAdvancedAudioSettings.SubItemClicked += new ExtendedSubItemEventHandler(this.OnLsvAvancedFunctions_SubItemClicked);
            // 
            // columnHdrAudioSetting
            // 
            this.columnHdrAudioSetting.Text = "Audio Settings";
            this.columnHdrAudioSetting.Width = 108;
            // 
            // columnHdrAudValue
            // 
            this.columnHdrAudValue.Text = "Value";
            this.columnHdrAudValue.Width = 65;
            // 
            // columnHdrAudRange
            // 
            this.columnHdrAudRange.Text = "Range";
            this.columnHdrAudRange.Width = 82;
            // 
            // lsvAdvancedVideoSettings
            // 
            this.lsvAdvancedVideoSettings.AllowColumnReorder = true;
            this.lsvAdvancedVideoSettings.AutoArrange = false;
            this.lsvAdvancedVideoSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHdrVideoSetting,
            this.columnHdrVidValue,
            this.columnHdrRange});
            this.lsvAdvancedVideoSettings.DoubleClickActivation = false;
            this.lsvAdvancedVideoSettings.FullRowSelect = true;
            this.lsvAdvancedVideoSettings.GridLines = true;
            this.lsvAdvancedVideoSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvAdvancedVideoSettings.ItemIndex = null;
            this.lsvAdvancedVideoSettings.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem32,
            listViewItem33,
            listViewItem34,
            listViewItem35,
            listViewItem36,
            listViewItem37,
            listViewItem38,
            listViewItem39});
            this.lsvAdvancedVideoSettings.Location = new System.Drawing.Point(14, 26);
            this.lsvAdvancedVideoSettings.Name = "lsvAdvancedVideoSettings";
            this.lsvAdvancedVideoSettings.Size = new System.Drawing.Size(250, 181);
            this.lsvAdvancedVideoSettings.SubItemIndex = 0;
            this.lsvAdvancedVideoSettings.TabIndex = 0;
            this.lsvAdvancedVideoSettings.UseCompatibleStateImageBehavior = false;
            this.lsvAdvancedVideoSettings.View = System.Windows.Forms.View.Details;
            this.lsvAdvancedVideoSettings.SubItemClicked += new ExtendedSubItemEventHandler(this.OnLsvAvancedFunctions_SubItemClicked);
            // 
            // columnHdrVideoSetting
            // 
            this.columnHdrVideoSetting.Text = "Video Settings";
            this.columnHdrVideoSetting.Width = 121;
            // 
            // columnHdrVidValue
            // 
            this.columnHdrVidValue.Text = "Value";
            this.columnHdrVidValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHdrVidValue.Width = 64;
            // 
            // columnHdrRange
            // 
            this.columnHdrRange.Text = "Range";
            this.columnHdrRange.Width = 61;
            // 
            // grpTestPattern
            // 
            this.grpTestPattern.Controls.Add(this.pictureBoxTestPatterns);
            this.grpTestPattern.Controls.Add(this.mComboxTestPatterns);
            this.grpTestPattern.Location = new System.Drawing.Point(19, 270);
            this.grpTestPattern.Name = "grpTestPattern";
            this.grpTestPattern.Size = new System.Drawing.Size(277, 160);
            this.grpTestPattern.TabIndex = 0;
            this.grpTestPattern.TabStop = false;
            this.grpTestPattern.Text = "Test Pattern";
            // 
            // pictureBoxTestPatterns
            // 
            this.pictureBoxTestPatterns.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTestPatterns.Image")));
            this.pictureBoxTestPatterns.Location = new System.Drawing.Point(92, 65);
            this.pictureBoxTestPatterns.Name = "pictureBoxTestPatterns";
            this.pictureBoxTestPatterns.Size = new System.Drawing.Size(100, 76);
            this.pictureBoxTestPatterns.TabIndex = 1;
            this.pictureBoxTestPatterns.TabStop = false;
            // 
            // mComboxTestPatterns
            // 
            this.mComboxTestPatterns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboxTestPatterns.FormattingEnabled = true;
            this.mComboxTestPatterns.Items.AddRange(new object[] {
            "Off",
            "Color Bars",
            "Crosshatch",
            "4x4 Crosshatch",
            "Grayscale",
            "Ramp",
            "Alternating Pixels",
            "Crop",
            "1.33 Aspect Ratio",
            "1.78 Aspect Ratio",
            "1.85 Aspect Ratio",
            "2.35 Aspect Ratio",
            "Blue Mode",
            ""});
            this.mComboxTestPatterns.Location = new System.Drawing.Point(76, 26);
            this.mComboxTestPatterns.Name = "mComboxTestPatterns";
            this.mComboxTestPatterns.Size = new System.Drawing.Size(134, 21);
            this.mComboxTestPatterns.TabIndex = 0;
            this.mComboxTestPatterns.SelectedIndexChanged += new System.EventHandler(this.comboTestPatterns_SelectedIndexChanged);
            // 
            // contextMenuStripComboBoxes
            // 
            this.contextMenuStripComboBoxes.Name = "contextMenuStripComboBoxes";
            this.contextMenuStripComboBoxes.Size = new System.Drawing.Size(61, 4);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // DVS510Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "DVS510Control";
            this.Size = new System.Drawing.Size(918, 753);
            this.Load += new System.EventHandler(this.DVSControl_Load);
            this.tabControlMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.groupBoxImageControl.ResumeLayout(false);
            this.mScreenOutput.ResumeLayout(false);
            this.contextMenuStripPIP.ResumeLayout(false);
            this.contextMenuStripInput.ResumeLayout(false);
            this.groupBoxInfoOutput.ResumeLayout(false);
            this.groupBoxInfoOutput.PerformLayout();
            this.grpUserPresets.ResumeLayout(false);
            this.grpUserPresets.PerformLayout();
            this.groupBoxInputPresets.ResumeLayout(false);
            this.groupBoxInputPresets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnInputSampling)).EndInit();
            this.groupBoxPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnZoom)).EndInit();
            this.grpImgControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnImageCtrls)).EndInit();
            this.groupBoxVolume.ResumeLayout(false);
            this.groupBoxVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).EndInit();
            this.mGroupBoxIOControl.ResumeLayout(false);
            this.mGroupBoxPipInputs.ResumeLayout(false);
            this.grpPipControls.ResumeLayout(false);
            this.mGroupBoxInputs.ResumeLayout(false);
            this.grpSelectAV.ResumeLayout(false);
            this.grpAVMute.ResumeLayout(false);
            this.tabIOConfig.ResumeLayout(false);
            this.grpInputConfiguration.ResumeLayout(false);
            this.grpInputConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridViewIOConfig)).EndInit();
            this.grpOutputConfig.ResumeLayout(false);
            this.grpOutputConfig.PerformLayout();
            this.grpPipAudioFollow.ResumeLayout(false);
            this.grpPipAudioFollow.PerformLayout();
            this.tabAdvancedSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnRGBDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioLimitOnPowerUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioTrebleAndBass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioLimiter)).EndInit();
            this.groupBoxAdvancedFunctions.ResumeLayout(false);
            this.grpTestPattern.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPatterns)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
