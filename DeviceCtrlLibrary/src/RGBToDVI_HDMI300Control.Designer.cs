namespace DeviceCtrlLibrary
{
    partial class RGBToDVI_HDMI300Control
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
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Zoom",
            "",
            "Variable"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Left/Right Pan",
            "",
            "Variable"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Up/Down Pan",
            "",
            "Variable"}, -1);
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
            "Horz. Start",
            "",
            "0/255"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Start",
            "",
            "0/255"}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            "Brightness",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            "Contrast",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "Detail",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "Horz. Position",
            "",
            "0/2048"}, -1);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Position",
            "",
            "0/2048"}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "Horz. Size",
            "",
            "0/4095"}, -1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Size",
            "",
            "0/4095"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RGBToDVI_HDMI300Control));
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.lblOutputView = new System.Windows.Forms.Label();
            this.screenOutput = new System.Windows.Forms.Panel();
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
            this.groupBoxInp4Presets = new System.Windows.Forms.GroupBox();
            this.btnRecallInputPreset = new System.Windows.Forms.Button();
            this.btnSaveInputPreset = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.comboInputPreset = new System.Windows.Forms.ComboBox();
            this.numericUpDnInputSampling = new DeviceCtrlLibrary.NumericUpDnWithUpDnBtnEventHandlers();
            this.groupBoxPicture = new System.Windows.Forms.GroupBox();
            this.lsvImageZoomPan = new DeviceCtrlLibrary.ExtendedListView();
            this.columnHdrZoomPan = new System.Windows.Forms.ColumnHeader();
            this.columnHdrZoomPanValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrZoomPanMinMax = new System.Windows.Forms.ColumnHeader();
            this.lsvInpSettings = new DeviceCtrlLibrary.ExtendedListView();
            this.columnHdrInpSettings = new System.Windows.Forms.ColumnHeader();
            this.columnHdrInpSettingsValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrInpSettingsMinMax = new System.Windows.Forms.ColumnHeader();
            this.lsvImageControls = new DeviceCtrlLibrary.ExtendedListView();
            this.columnHdrImage = new System.Windows.Forms.ColumnHeader();
            this.columnHdrImgValue = new System.Windows.Forms.ColumnHeader();
            this.columnHdrImgMinMax = new System.Windows.Forms.ColumnHeader();
            this.numericUpDnZoom = new DeviceCtrlLibrary.NumericUpDnWithUpDnBtnEventHandlers();
            this.grpImgControls = new System.Windows.Forms.GroupBox();
            this.btnAutoImage = new System.Windows.Forms.Button();
            this.checkFreeze = new System.Windows.Forms.CheckBox();
            this.numericUpDnImageCtrls = new DeviceCtrlLibrary.NumericUpDnWithUpDnBtnEventHandlers();
            this.grpAVMute = new System.Windows.Forms.GroupBox();
            this.checkMuteAudio = new System.Windows.Forms.CheckBox();
            this.checkMuteVideo = new System.Windows.Forms.CheckBox();
            this.tabIOConfig = new System.Windows.Forms.TabPage();
            this.grpAudioGain = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.domainUpDownAudioGain = new System.Windows.Forms.DomainUpDown();
            this.grpEDIDEmulation = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboEDIDRefreshRate = new System.Windows.Forms.ComboBox();
            this.comboEDIDResolution = new System.Windows.Forms.ComboBox();
            this.grpInputConfiguration = new System.Windows.Forms.GroupBox();
            this.comboInputVidFormat = new System.Windows.Forms.ComboBox();
            this.grpAutImage = new System.Windows.Forms.GroupBox();
            this.checkAutoImgAllInputs = new System.Windows.Forms.CheckBox();
            this.grpOutputConfig = new System.Windows.Forms.GroupBox();
            this.labelHDMIData = new System.Windows.Forms.Label();
            this.mComboHDMIData = new System.Windows.Forms.ComboBox();
            this.contextMenuStripComboBoxes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.comboSyncFormat = new System.Windows.Forms.ComboBox();
            this.comboRefreshRate = new System.Windows.Forms.ComboBox();
            this.comboResolution = new System.Windows.Forms.ComboBox();
            this.grpMenuTimeout = new System.Windows.Forms.GroupBox();
            this.numUpDownMenuDuration = new System.Windows.Forms.DomainUpDown();
            this.lblMenuTimeoutSeconds = new System.Windows.Forms.Label();
            this.tabAdvancedSetup = new System.Windows.Forms.TabPage();
            this.groupBoxAspectMode = new System.Windows.Forms.GroupBox();
            this.radioBtnAspectModeFollow = new System.Windows.Forms.RadioButton();
            this.radioBtnAspectModeFill = new System.Windows.Forms.RadioButton();
            this.grpAudioDepthBit = new System.Windows.Forms.GroupBox();
            this.mComboBoxAudioBitDepth = new System.Windows.Forms.ComboBox();
            this.grpAudioDelay = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblAdioDelay = new System.Windows.Forms.Label();
            this.trackBarAudioDelay = new System.Windows.Forms.TrackBar();
            this.grpOverScan = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboYUVOverScan = new System.Windows.Forms.ComboBox();
            this.comboRGBOverScan = new System.Windows.Forms.ComboBox();
            this.grpAdvancedOptions = new System.Windows.Forms.GroupBox();
            this.checkPowerSaveMode = new System.Windows.Forms.CheckBox();
            this.checkAutoMemories = new System.Windows.Forms.CheckBox();
            this.checkExecutiveMode = new System.Windows.Forms.CheckBox();
            this.grpRGBDelay = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lblRGBDelay = new System.Windows.Forms.Label();
            this.trackRGBDelay = new System.Windows.Forms.TrackBar();
            this.grpTestPattern = new System.Windows.Forms.GroupBox();
            this.pictureBoxTestPatterns = new System.Windows.Forms.PictureBox();
            this.comboTestPatterns = new System.Windows.Forms.ComboBox();
            this.contextMenuStripPIP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeToFullScreenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.positionAtCenterScreenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mReconfigTimer = new System.Windows.Forms.Timer(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.screenOutput.SuspendLayout();
            this.contextMenuStripInput.SuspendLayout();
            this.groupBoxInfoOutput.SuspendLayout();
            this.grpUserPresets.SuspendLayout();
            this.groupBoxInp4Presets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnInputSampling)).BeginInit();
            this.groupBoxPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnZoom)).BeginInit();
            this.grpImgControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnImageCtrls)).BeginInit();
            this.grpAVMute.SuspendLayout();
            this.tabIOConfig.SuspendLayout();
            this.grpAudioGain.SuspendLayout();
            this.grpEDIDEmulation.SuspendLayout();
            this.grpInputConfiguration.SuspendLayout();
            this.grpAutImage.SuspendLayout();
            this.grpOutputConfig.SuspendLayout();
            this.grpMenuTimeout.SuspendLayout();
            this.tabAdvancedSetup.SuspendLayout();
            this.groupBoxAspectMode.SuspendLayout();
            this.grpAudioDepthBit.SuspendLayout();
            this.grpAudioDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAudioDelay)).BeginInit();
            this.grpOverScan.SuspendLayout();
            this.grpAdvancedOptions.SuspendLayout();
            this.grpRGBDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackRGBDelay)).BeginInit();
            this.grpTestPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPatterns)).BeginInit();
            this.contextMenuStripPIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabControl);
            this.tabControlMain.Controls.Add(this.tabIOConfig);
            this.tabControlMain.Controls.Add(this.tabAdvancedSetup);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(793, 517);
            this.tabControlMain.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.SystemColors.Control;
            this.tabControl.Controls.Add(this.lblOutputView);
            this.tabControl.Controls.Add(this.screenOutput);
            this.tabControl.Controls.Add(this.groupBoxInfoOutput);
            this.tabControl.Controls.Add(this.grpUserPresets);
            this.tabControl.Controls.Add(this.hScrollBarPan);
            this.tabControl.Controls.Add(this.vScrollBarPan);
            this.tabControl.Controls.Add(this.groupBoxInp4Presets);
            this.tabControl.Controls.Add(this.numericUpDnInputSampling);
            this.tabControl.Controls.Add(this.groupBoxPicture);
            this.tabControl.Controls.Add(this.numericUpDnZoom);
            this.tabControl.Controls.Add(this.grpImgControls);
            this.tabControl.Controls.Add(this.numericUpDnImageCtrls);
            this.tabControl.Controls.Add(this.grpAVMute);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(4, 22);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabControl.Size = new System.Drawing.Size(785, 491);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "Control";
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
            // screenOutput
            // 
            this.screenOutput.BackColor = System.Drawing.Color.Gray;
            this.screenOutput.Controls.Add(this.btnOutput);
            this.screenOutput.Location = new System.Drawing.Point(80, 19);
            this.screenOutput.Name = "screenOutput";
            this.screenOutput.Size = new System.Drawing.Size(360, 240);
            this.screenOutput.TabIndex = 0;
            this.screenOutput.DoubleClick += new System.EventHandler(this.screenOutput_DoubleClick);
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
            this.groupBoxInfoOutput.Size = new System.Drawing.Size(219, MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE);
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
            this.label4.Size = new System.Drawing.Size(MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE, 13);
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
            this.grpUserPresets.Location = new System.Drawing.Point(541, 35);
            this.grpUserPresets.Name = "grpUserPresets";
            this.grpUserPresets.Size = new System.Drawing.Size(222, 75);
            this.grpUserPresets.TabIndex = 6;
            this.grpUserPresets.TabStop = false;
            this.grpUserPresets.Text = "User Presets";
            // 
            // btnRecallUserPreset
            // 
            this.btnRecallUserPreset.Enabled = false;
            this.btnRecallUserPreset.Location = new System.Drawing.Point(129, 42);
            this.btnRecallUserPreset.Name = "btnRecallUserPreset";
            this.btnRecallUserPreset.Size = new System.Drawing.Size(60, 23);
            this.btnRecallUserPreset.TabIndex = 3;
            this.btnRecallUserPreset.Text = "Recall";
            this.btnRecallUserPreset.UseVisualStyleBackColor = true;
            this.btnRecallUserPreset.Click += new System.EventHandler(this.buttonUserPreset_Click);
            // 
            // btnSaveUserPreset
            // 
            this.btnSaveUserPreset.Enabled = false;
            this.btnSaveUserPreset.Location = new System.Drawing.Point(63, 42);
            this.btnSaveUserPreset.Name = "btnSaveUserPreset";
            this.btnSaveUserPreset.Size = new System.Drawing.Size(55, 23);
            this.btnSaveUserPreset.TabIndex = 1;
            this.btnSaveUserPreset.Text = "Save";
            this.btnSaveUserPreset.UseVisualStyleBackColor = true;
            this.btnSaveUserPreset.Click += new System.EventHandler(this.buttonUserPreset_Click);
            // 
            // comboUserPreset
            // 
            this.comboUserPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUserPreset.FormattingEnabled = true;
            this.comboUserPreset.Items.AddRange(new object[] {
            "Preset #1",
            "Preset #2",
            "Preset #3"});
            this.comboUserPreset.Location = new System.Drawing.Point(64, 15);
            this.comboUserPreset.Name = "comboUserPreset";
            this.comboUserPreset.Size = new System.Drawing.Size(125, 21);
            this.comboUserPreset.TabIndex = 0;
            this.comboUserPreset.SelectedIndexChanged += new System.EventHandler(this.comboUserPreset_SelectedIndexChanged);
            this.comboUserPreset.SelectionChangeCommitted += new System.EventHandler(this.comboUserPreset_SelectionChangeCommitted);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Presets:";
            // 
            // hScrollBarPan
            // 
            this.hScrollBarPan.Location = new System.Drawing.Point(509, 192);
            this.hScrollBarPan.Minimum = 1;
            this.hScrollBarPan.Name = "hScrollBarPan";
            this.hScrollBarPan.Size = new System.Drawing.Size(16, 18);
            this.hScrollBarPan.TabIndex = 29;
            this.hScrollBarPan.Value = 2;
            this.hScrollBarPan.Visible = false;
            this.hScrollBarPan.ValueChanged += new System.EventHandler(this.hScrollBarPan_ValueChanged);
            // 
            // vScrollBarPan
            // 
            this.vScrollBarPan.LargeChange = 1;
            this.vScrollBarPan.Location = new System.Drawing.Point(507, 220);
            this.vScrollBarPan.Maximum = 3;
            this.vScrollBarPan.Minimum = 1;
            this.vScrollBarPan.Name = "vScrollBarPan";
            this.vScrollBarPan.Size = new System.Drawing.Size(16, 18);
            this.vScrollBarPan.TabIndex = MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE;
            this.vScrollBarPan.Value = 2;
            this.vScrollBarPan.Visible = false;
            this.vScrollBarPan.ValueChanged += new System.EventHandler(this.vScrollBarPan_ValueChanged);
            // 
            // groupBoxInp4Presets
            // 
            this.groupBoxInp4Presets.Controls.Add(this.btnRecallInputPreset);
            this.groupBoxInp4Presets.Controls.Add(this.btnSaveInputPreset);
            this.groupBoxInp4Presets.Controls.Add(this.label28);
            this.groupBoxInp4Presets.Controls.Add(this.comboInputPreset);
            this.groupBoxInp4Presets.Location = new System.Drawing.Point(541, 119);
            this.groupBoxInp4Presets.Name = "groupBoxInp4Presets";
            this.groupBoxInp4Presets.Size = new System.Drawing.Size(222, 75);
            this.groupBoxInp4Presets.TabIndex = 23;
            this.groupBoxInp4Presets.TabStop = false;
            this.groupBoxInp4Presets.Text = "Input Presets";
            // 
            // btnRecallInputPreset
            // 
            this.btnRecallInputPreset.Enabled = false;
            this.btnRecallInputPreset.Location = new System.Drawing.Point(129, 46);
            this.btnRecallInputPreset.Name = "btnRecallInputPreset";
            this.btnRecallInputPreset.Size = new System.Drawing.Size(60, 23);
            this.btnRecallInputPreset.TabIndex = 2;
            this.btnRecallInputPreset.Text = "Recall";
            this.btnRecallInputPreset.UseVisualStyleBackColor = true;
            this.btnRecallInputPreset.Click += new System.EventHandler(this.btnRecallInputPreset_Click);
            // 
            // btnSaveInputPreset
            // 
            this.btnSaveInputPreset.Enabled = false;
            this.btnSaveInputPreset.Location = new System.Drawing.Point(62, 46);
            this.btnSaveInputPreset.Name = "btnSaveInputPreset";
            this.btnSaveInputPreset.Size = new System.Drawing.Size(55, 23);
            this.btnSaveInputPreset.TabIndex = 3;
            this.btnSaveInputPreset.Text = "Save";
            this.btnSaveInputPreset.UseVisualStyleBackColor = true;
            this.btnSaveInputPreset.Click += new System.EventHandler(this.btnSaveInputPreset_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(14, 22);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(45, 13);
            this.label28.TabIndex = 2;
            this.label28.Text = "Presets:";
            // 
            // comboInputPreset
            // 
            this.comboInputPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputPreset.FormattingEnabled = true;
            this.comboInputPreset.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboInputPreset.Location = new System.Drawing.Point(64, 19);
            this.comboInputPreset.Name = "comboInputPreset";
            this.comboInputPreset.Size = new System.Drawing.Size(125, 21);
            this.comboInputPreset.TabIndex = 0;
            this.comboInputPreset.SelectedIndexChanged += new System.EventHandler(this.comboInput4Preset_SelectedIndexChanged);
            this.comboInputPreset.SelectionChangeCommitted += new System.EventHandler(this.comboInputPreset_SelectionChangeCommitted);
            // 
            // numericUpDnInputSampling
            // 
            this.numericUpDnInputSampling.CallBase = true;
            this.numericUpDnInputSampling.Location = new System.Drawing.Point(464, 158);
            this.numericUpDnInputSampling.Name = "numericUpDnInputSampling";
            this.numericUpDnInputSampling.Size = new System.Drawing.Size(61, MAX_RECONFIG_COUNTER);
            this.numericUpDnInputSampling.TabIndex = 27;
            this.numericUpDnInputSampling.Visible = false;
            this.numericUpDnInputSampling.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnInputSampling_KeyUp);
            this.numericUpDnInputSampling.Leave += new System.EventHandler(this.numericUpDnInputSampling_Leave);
            this.numericUpDnInputSampling.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnInputSampling_MouseUp);
            // 
            // groupBoxPicture
            // 
            this.groupBoxPicture.Controls.Add(this.lsvImageZoomPan);
            this.groupBoxPicture.Controls.Add(this.lsvInpSettings);
            this.groupBoxPicture.Controls.Add(this.lsvImageControls);
            this.groupBoxPicture.Location = new System.Drawing.Point(44, 287);
            this.groupBoxPicture.Name = "groupBoxPicture";
            this.groupBoxPicture.Size = new System.Drawing.Size(721, 196);
            this.groupBoxPicture.TabIndex = 24;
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
            this.lsvImageZoomPan.Location = new System.Drawing.Point(493, 15);
            this.lsvImageZoomPan.Name = "lsvImageZoomPan";
            this.lsvImageZoomPan.Size = new System.Drawing.Size(220, 170);
            this.lsvImageZoomPan.SubItemIndex = 0;
            this.lsvImageZoomPan.TabIndex = 2;
            this.lsvImageZoomPan.UseCompatibleStateImageBehavior = false;
            this.lsvImageZoomPan.View = System.Windows.Forms.View.Details;
            this.lsvImageZoomPan.SubItemClicked += new DeviceCtrlLibrary.ExtendedSubItemEventHandler(this.lsvImageZoomPan_SubItemClicked);
            // 
            // columnHdrZoomPan
            // 
            this.columnHdrZoomPan.Text = "Zoom/Pan";
            this.columnHdrZoomPan.Width = 84;
            // 
            // columnHdrZoomPanValue
            // 
            this.columnHdrZoomPanValue.Text = "Value";
            this.columnHdrZoomPanValue.Width = 64;
            // 
            // columnHdrZoomPanMinMax
            // 
            this.columnHdrZoomPanMinMax.Text = "Min/Max";
            this.columnHdrZoomPanMinMax.Width = 66;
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
            this.lsvInpSettings.Location = new System.Drawing.Point(257, 15);
            this.lsvInpSettings.Name = "lsvInpSettings";
            this.lsvInpSettings.Size = new System.Drawing.Size(220, 170);
            this.lsvInpSettings.SubItemIndex = 0;
            this.lsvInpSettings.TabIndex = 1;
            this.lsvInpSettings.UseCompatibleStateImageBehavior = false;
            this.lsvInpSettings.View = System.Windows.Forms.View.Details;
            this.lsvInpSettings.SubItemClicked += new DeviceCtrlLibrary.ExtendedSubItemEventHandler(this.lsvInpSettings_SubItemClicked);
            this.lsvInpSettings.EnabledChanged += new System.EventHandler(this.lsvInpSettings_EnabledChanged);
            // 
            // columnHdrInpSettings
            // 
            this.columnHdrInpSettings.Text = "Input Settings";
            this.columnHdrInpSettings.Width = 82;
            // 
            // columnHdrInpSettingsValue
            // 
            this.columnHdrInpSettingsValue.Text = "Value";
            // 
            // columnHdrInpSettingsMinMax
            // 
            this.columnHdrInpSettingsMinMax.Text = "Min/Max";
            this.columnHdrInpSettingsMinMax.Width = 71;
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
            listViewItem16});
            this.lsvImageControls.Location = new System.Drawing.Point(10, 15);
            this.lsvImageControls.Name = "lsvImageControls";
            this.lsvImageControls.Size = new System.Drawing.Size(232, 170);
            this.lsvImageControls.SubItemIndex = 0;
            this.lsvImageControls.TabIndex = 0;
            this.lsvImageControls.UseCompatibleStateImageBehavior = false;
            this.lsvImageControls.View = System.Windows.Forms.View.Details;
            this.lsvImageControls.SubItemClicked += new DeviceCtrlLibrary.ExtendedSubItemEventHandler(this.lsvImageControls_SubItemClicked);
            this.lsvImageControls.EnabledChanged += new System.EventHandler(this.lsvImageControls_EnabledChanged);
            // 
            // columnHdrImage
            // 
            this.columnHdrImage.Text = "Image";
            this.columnHdrImage.Width = 75;
            // 
            // columnHdrImgValue
            // 
            this.columnHdrImgValue.Text = "Value";
            this.columnHdrImgValue.Width = 64;
            // 
            // columnHdrImgMinMax
            // 
            this.columnHdrImgMinMax.Text = "Min/Max";
            this.columnHdrImgMinMax.Width = 86;
            // 
            // numericUpDnZoom
            // 
            this.numericUpDnZoom.CallBase = true;
            this.numericUpDnZoom.Location = new System.Drawing.Point(469, 100);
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
            this.numericUpDnZoom.Size = new System.Drawing.Size(54, MAX_RECONFIG_COUNTER);
            this.numericUpDnZoom.TabIndex = 28;
            this.numericUpDnZoom.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDnZoom.Visible = false;
            this.numericUpDnZoom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnZoom_KeyUp);
            this.numericUpDnZoom.Leave += new System.EventHandler(this.numericUpDnZoom_Leave);
            this.numericUpDnZoom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnZoom_MouseUp);
            // 
            // grpImgControls
            // 
            this.grpImgControls.Controls.Add(this.btnAutoImage);
            this.grpImgControls.Controls.Add(this.checkFreeze);
            this.grpImgControls.Location = new System.Drawing.Point(541, 203);
            this.grpImgControls.Name = "grpImgControls";
            this.grpImgControls.Size = new System.Drawing.Size(109, 76);
            this.grpImgControls.TabIndex = 3;
            this.grpImgControls.TabStop = false;
            this.grpImgControls.Text = "Image Controls";
            // 
            // btnAutoImage
            // 
            this.btnAutoImage.Location = new System.Drawing.Point(18, 45);
            this.btnAutoImage.Name = "btnAutoImage";
            this.btnAutoImage.Size = new System.Drawing.Size(75, MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE);
            this.btnAutoImage.TabIndex = 1;
            this.btnAutoImage.Text = "Auto Image";
            this.btnAutoImage.UseVisualStyleBackColor = true;
            this.btnAutoImage.Click += new System.EventHandler(this.btnAutoImage_Click);
            // 
            // checkFreeze
            // 
            this.checkFreeze.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkFreeze.Location = new System.Drawing.Point(18, 14);
            this.checkFreeze.Name = "checkFreeze";
            this.checkFreeze.Size = new System.Drawing.Size(75, MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE);
            this.checkFreeze.TabIndex = 0;
            this.checkFreeze.Text = "Freeze";
            this.checkFreeze.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkFreeze.UseVisualStyleBackColor = true;
            this.checkFreeze.Click += new System.EventHandler(this.checkFreeze_Click);
            // 
            // numericUpDnImageCtrls
            // 
            this.numericUpDnImageCtrls.CallBase = true;
            this.numericUpDnImageCtrls.Location = new System.Drawing.Point(464, 128);
            this.numericUpDnImageCtrls.Name = "numericUpDnImageCtrls";
            this.numericUpDnImageCtrls.Size = new System.Drawing.Size(59, MAX_RECONFIG_COUNTER);
            this.numericUpDnImageCtrls.TabIndex = MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_BELOW_1_15;
            this.numericUpDnImageCtrls.Visible = false;
            this.numericUpDnImageCtrls.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnImageCtrls_KeyUp);
            this.numericUpDnImageCtrls.Leave += new System.EventHandler(this.numericUpDnImageCtrls_Leave);
            this.numericUpDnImageCtrls.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnImageCtrls_MouseUp);
            // 
            // grpAVMute
            // 
            this.grpAVMute.Controls.Add(this.checkMuteAudio);
            this.grpAVMute.Controls.Add(this.checkMuteVideo);
            this.grpAVMute.Location = new System.Drawing.Point(656, 203);
            this.grpAVMute.Name = "grpAVMute";
            this.grpAVMute.Size = new System.Drawing.Size(109, 76);
            this.grpAVMute.TabIndex = 4;
            this.grpAVMute.TabStop = false;
            this.grpAVMute.Text = "Mute";
            // 
            // checkMuteAudio
            // 
            this.checkMuteAudio.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteAudio.Location = new System.Drawing.Point(17, 44);
            this.checkMuteAudio.Name = "checkMuteAudio";
            this.checkMuteAudio.Size = new System.Drawing.Size(75, MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE);
            this.checkMuteAudio.TabIndex = 1;
            this.checkMuteAudio.Text = "Audio";
            this.checkMuteAudio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteAudio.UseVisualStyleBackColor = true;
            this.checkMuteAudio.Click += new System.EventHandler(this.checkMuteAudio_Click);
            // 
            // checkMuteVideo
            // 
            this.checkMuteVideo.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteVideo.Location = new System.Drawing.Point(17, 15);
            this.checkMuteVideo.Name = "checkMuteVideo";
            this.checkMuteVideo.Size = new System.Drawing.Size(75, MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE);
            this.checkMuteVideo.TabIndex = 0;
            this.checkMuteVideo.Text = "Video";
            this.checkMuteVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteVideo.UseVisualStyleBackColor = true;
            this.checkMuteVideo.Click += new System.EventHandler(this.checkMuteVideo_Click);
            // 
            // tabIOConfig
            // 
            this.tabIOConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tabIOConfig.Controls.Add(this.grpAudioGain);
            this.tabIOConfig.Controls.Add(this.grpEDIDEmulation);
            this.tabIOConfig.Controls.Add(this.grpInputConfiguration);
            this.tabIOConfig.Controls.Add(this.grpAutImage);
            this.tabIOConfig.Controls.Add(this.grpOutputConfig);
            this.tabIOConfig.Controls.Add(this.grpMenuTimeout);
            this.tabIOConfig.Location = new System.Drawing.Point(4, 22);
            this.tabIOConfig.Name = "tabIOConfig";
            this.tabIOConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabIOConfig.Size = new System.Drawing.Size(785, 491);
            this.tabIOConfig.TabIndex = 1;
            this.tabIOConfig.Text = "I/O Configuration";
            // 
            // grpAudioGain
            // 
            this.grpAudioGain.Controls.Add(this.label9);
            this.grpAudioGain.Controls.Add(this.domainUpDownAudioGain);
            this.grpAudioGain.Location = new System.Drawing.Point(167, 91);
            this.grpAudioGain.Name = "grpAudioGain";
            this.grpAudioGain.Size = new System.Drawing.Size(136, 77);
            this.grpAudioGain.TabIndex = 17;
            this.grpAudioGain.TabStop = false;
            this.grpAudioGain.Text = "Audio Gain &&  Attn";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(116, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Min/Max -18dB/+10dB";
            // 
            // domainUpDownAudioGain
            // 
            this.domainUpDownAudioGain.BackColor = System.Drawing.SystemColors.Window;
            this.domainUpDownAudioGain.Location = new System.Drawing.Point(13, 28);
            this.domainUpDownAudioGain.Name = "domainUpDownAudioGain";
            this.domainUpDownAudioGain.ReadOnly = true;
            this.domainUpDownAudioGain.Size = new System.Drawing.Size(109, MAX_RECONFIG_COUNTER);
            this.domainUpDownAudioGain.TabIndex = 18;
            this.domainUpDownAudioGain.TextChanged += new System.EventHandler(this.domainUpDownAudioGain_TextChanged);
            this.domainUpDownAudioGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.domainUpDownAudioGain_MouseUp);
            // 
            // grpEDIDEmulation
            // 
            this.grpEDIDEmulation.Controls.Add(this.label6);
            this.grpEDIDEmulation.Controls.Add(this.label7);
            this.grpEDIDEmulation.Controls.Add(this.comboEDIDRefreshRate);
            this.grpEDIDEmulation.Controls.Add(this.comboEDIDResolution);
            this.grpEDIDEmulation.Location = new System.Drawing.Point(18, 301);
            this.grpEDIDEmulation.Name = "grpEDIDEmulation";
            this.grpEDIDEmulation.Size = new System.Drawing.Size(286, 82);
            this.grpEDIDEmulation.TabIndex = 16;
            this.grpEDIDEmulation.TabStop = false;
            this.grpEDIDEmulation.Text = "EDID Emulation";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(159, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Refresh Rate";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Resolution";
            // 
            // comboEDIDRefreshRate
            // 
            this.comboEDIDRefreshRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEDIDRefreshRate.FormattingEnabled = true;
            this.comboEDIDRefreshRate.Items.AddRange(new object[] {
            "Output Rate",
            "23.98 Hz",
            "24 Hz",
            "25 Hz",
            "29.97 Hz",
            "30 Hz",
            "50 Hz",
            "59.94 Hz",
            "60 Hz",
            "75 Hz"});
            this.comboEDIDRefreshRate.Location = new System.Drawing.Point(159, 39);
            this.comboEDIDRefreshRate.Name = "comboEDIDRefreshRate";
            this.comboEDIDRefreshRate.Size = new System.Drawing.Size(109, 21);
            this.comboEDIDRefreshRate.TabIndex = 7;
            this.comboEDIDRefreshRate.SelectionChangeCommitted += new System.EventHandler(this.comboEDIDRefreshRate_SelectionChangeCommitted);
            // 
            // comboEDIDResolution
            // 
            this.comboEDIDResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEDIDResolution.FormattingEnabled = true;
            this.comboEDIDResolution.Items.AddRange(new object[] {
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
            "2048 x 1080",
            "1600 x 900",
            "Output Rate"});
            this.comboEDIDResolution.Location = new System.Drawing.Point(11, 39);
            this.comboEDIDResolution.Name = "comboEDIDResolution";
            this.comboEDIDResolution.Size = new System.Drawing.Size(109, 21);
            this.comboEDIDResolution.TabIndex = 6;
            this.comboEDIDResolution.SelectionChangeCommitted += new System.EventHandler(this.comboEDIDResolution_SelectionChangeCommitted);
            // 
            // grpInputConfiguration
            // 
            this.grpInputConfiguration.Controls.Add(this.comboInputVidFormat);
            this.grpInputConfiguration.Location = new System.Drawing.Point(18, 8);
            this.grpInputConfiguration.Name = "grpInputConfiguration";
            this.grpInputConfiguration.Size = new System.Drawing.Size(127, 77);
            this.grpInputConfiguration.TabIndex = 14;
            this.grpInputConfiguration.TabStop = false;
            this.grpInputConfiguration.Text = "Input Video Format";
            // 
            // comboInputVidFormat
            // 
            this.comboInputVidFormat.BackColor = System.Drawing.SystemColors.Window;
            this.comboInputVidFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputVidFormat.FormattingEnabled = true;
            this.comboInputVidFormat.Items.AddRange(new object[] {
            "RGB",
            "YUV"});
            this.comboInputVidFormat.Location = new System.Drawing.Point(13, 28);
            this.comboInputVidFormat.Name = "comboInputVidFormat";
            this.comboInputVidFormat.Size = new System.Drawing.Size(97, 21);
            this.comboInputVidFormat.TabIndex = 0;
            this.comboInputVidFormat.SelectionChangeCommitted += new System.EventHandler(this.comboInputVidFormat_SelectionChangeCommitted);
            // 
            // grpAutImage
            // 
            this.grpAutImage.Controls.Add(this.checkAutoImgAllInputs);
            this.grpAutImage.Location = new System.Drawing.Point(18, 91);
            this.grpAutImage.Name = "grpAutImage";
            this.grpAutImage.Size = new System.Drawing.Size(127, 71);
            this.grpAutImage.TabIndex = 8;
            this.grpAutImage.TabStop = false;
            this.grpAutImage.Text = "Auto Image";
            // 
            // checkAutoImgAllInputs
            // 
            this.checkAutoImgAllInputs.AutoSize = true;
            this.checkAutoImgAllInputs.Location = new System.Drawing.Point(13, 31);
            this.checkAutoImgAllInputs.Name = "checkAutoImgAllInputs";
            this.checkAutoImgAllInputs.Size = new System.Drawing.Size(59, 17);
            this.checkAutoImgAllInputs.TabIndex = 0;
            this.checkAutoImgAllInputs.Text = "Enable";
            this.checkAutoImgAllInputs.UseVisualStyleBackColor = true;
            this.checkAutoImgAllInputs.Click += new System.EventHandler(this.checkAutoImgAllInputs_Click);
            // 
            // grpOutputConfig
            // 
            this.grpOutputConfig.Controls.Add(this.labelHDMIData);
            this.grpOutputConfig.Controls.Add(this.mComboHDMIData);
            this.grpOutputConfig.Controls.Add(this.label32);
            this.grpOutputConfig.Controls.Add(this.label31);
            this.grpOutputConfig.Controls.Add(this.label30);
            this.grpOutputConfig.Controls.Add(this.comboSyncFormat);
            this.grpOutputConfig.Controls.Add(this.comboRefreshRate);
            this.grpOutputConfig.Controls.Add(this.comboResolution);
            this.grpOutputConfig.Location = new System.Drawing.Point(18, 171);
            this.grpOutputConfig.Name = "grpOutputConfig";
            this.grpOutputConfig.Size = new System.Drawing.Size(286, 120);
            this.grpOutputConfig.TabIndex = 1;
            this.grpOutputConfig.TabStop = false;
            this.grpOutputConfig.Text = "Output Configuration";
            // 
            // labelHDMIData
            // 
            this.labelHDMIData.AutoSize = true;
            this.labelHDMIData.Location = new System.Drawing.Point(156, 65);
            this.labelHDMIData.Name = "labelHDMIData";
            this.labelHDMIData.Size = new System.Drawing.Size(61, 13);
            this.labelHDMIData.TabIndex = 8;
            this.labelHDMIData.Text = "HDMI Data";
            // 
            // mComboHDMIData
            // 
            this.mComboHDMIData.ContextMenuStrip = this.contextMenuStripComboBoxes;
            this.mComboHDMIData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboHDMIData.FormattingEnabled = true;
            this.mComboHDMIData.Items.AddRange(new object[] {
            "Auto",
            "On",
            "Off"});
            this.mComboHDMIData.Location = new System.Drawing.Point(159, 83);
            this.mComboHDMIData.Name = "mComboHDMIData";
            this.mComboHDMIData.Size = new System.Drawing.Size(109, 21);
            this.mComboHDMIData.TabIndex = 7;
            this.mComboHDMIData.SelectionChangeCommitted += new System.EventHandler(this.comboHDMIData_SelectionChangeCommitted);
            // 
            // contextMenuStripComboBoxes
            // 
            this.contextMenuStripComboBoxes.Name = "contextMenuStripComboBoxes";
            this.contextMenuStripComboBoxes.Size = new System.Drawing.Size(61, 4);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 65);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Color Space";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(159, 14);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(70, 13);
            this.label31.TabIndex = 5;
            this.label31.Text = "Refresh Rate";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 15);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(57, 13);
            this.label30.TabIndex = 4;
            this.label30.Text = "Resolution";
            // 
            // comboSyncFormat
            // 
            this.comboSyncFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSyncFormat.FormattingEnabled = true;
            this.comboSyncFormat.Items.AddRange(new object[] {
            "RGB",
            "YUV"});
            this.comboSyncFormat.Location = new System.Drawing.Point(11, 81);
            this.comboSyncFormat.Name = "comboSyncFormat";
            this.comboSyncFormat.Size = new System.Drawing.Size(109, 21);
            this.comboSyncFormat.TabIndex = 2;
            this.comboSyncFormat.SelectionChangeCommitted += new System.EventHandler(this.comboSyncFormat_SelectionChangeCommitted);
            // 
            // comboRefreshRate
            // 
            this.comboRefreshRate.ContextMenuStrip = this.contextMenuStripComboBoxes;
            this.comboRefreshRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRefreshRate.FormattingEnabled = true;
            this.comboRefreshRate.Items.AddRange(new object[] {
            "Auto, Lock",
            "23.98 Hz",
            "24 Hz",
            "25 Hz",
            "29.97 Hz",
            "30 Hz",
            "50 Hz",
            "59.94 Hz",
            "60 Hz",
            "75 Hz"});
            this.comboRefreshRate.Location = new System.Drawing.Point(159, 31);
            this.comboRefreshRate.Name = "comboRefreshRate";
            this.comboRefreshRate.Size = new System.Drawing.Size(109, 21);
            this.comboRefreshRate.TabIndex = 1;
            this.comboRefreshRate.SelectionChangeCommitted += new System.EventHandler(this.comboRefreshRate_SelectionChangeCommitted);
            // 
            // comboResolution
            // 
            this.comboResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboResolution.FormattingEnabled = true;
            this.comboResolution.Items.AddRange(new object[] {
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
            "2048 x 1080",
            "AUTO",
            "LOCK"});
            this.comboResolution.Location = new System.Drawing.Point(11, 32);
            this.comboResolution.Name = "comboResolution";
            this.comboResolution.Size = new System.Drawing.Size(109, 21);
            this.comboResolution.TabIndex = 0;
            this.comboResolution.SelectionChangeCommitted += new System.EventHandler(this.comboResolution_SelectionChangeCommitted);
            // 
            // grpMenuTimeout
            // 
            this.grpMenuTimeout.Controls.Add(this.numUpDownMenuDuration);
            this.grpMenuTimeout.Controls.Add(this.lblMenuTimeoutSeconds);
            this.grpMenuTimeout.Location = new System.Drawing.Point(18, 389);
            this.grpMenuTimeout.Name = "grpMenuTimeout";
            this.grpMenuTimeout.Size = new System.Drawing.Size(127, 76);
            this.grpMenuTimeout.TabIndex = 5;
            this.grpMenuTimeout.TabStop = false;
            this.grpMenuTimeout.Text = "Menu Time Out";
            // 
            // numUpDownMenuDuration
            // 
            this.numUpDownMenuDuration.BackColor = System.Drawing.SystemColors.Window;
            this.numUpDownMenuDuration.Location = new System.Drawing.Point(11, 31);
            this.numUpDownMenuDuration.Name = "numUpDownMenuDuration";
            this.numUpDownMenuDuration.ReadOnly = true;
            this.numUpDownMenuDuration.Size = new System.Drawing.Size(109, MAX_RECONFIG_COUNTER);
            this.numUpDownMenuDuration.TabIndex = 17;
            this.numUpDownMenuDuration.Text = "Never";
            this.numUpDownMenuDuration.TextChanged += new System.EventHandler(this.numUpDownMenuDuration_TextChanged);
            // 
            // lblMenuTimeoutSeconds
            // 
            this.lblMenuTimeoutSeconds.AutoSize = true;
            this.lblMenuTimeoutSeconds.Location = new System.Drawing.Point(10, 56);
            this.lblMenuTimeoutSeconds.Name = "lblMenuTimeoutSeconds";
            this.lblMenuTimeoutSeconds.Size = new System.Drawing.Size(49, 13);
            this.lblMenuTimeoutSeconds.TabIndex = 16;
            this.lblMenuTimeoutSeconds.Text = "Seconds";
            this.lblMenuTimeoutSeconds.Visible = false;
            // 
            // tabAdvancedSetup
            // 
            this.tabAdvancedSetup.BackColor = System.Drawing.SystemColors.Control;
            this.tabAdvancedSetup.Controls.Add(this.groupBoxAspectMode);
            this.tabAdvancedSetup.Controls.Add(this.grpAudioDepthBit);
            this.tabAdvancedSetup.Controls.Add(this.grpAudioDelay);
            this.tabAdvancedSetup.Controls.Add(this.grpOverScan);
            this.tabAdvancedSetup.Controls.Add(this.grpAdvancedOptions);
            this.tabAdvancedSetup.Controls.Add(this.grpRGBDelay);
            this.tabAdvancedSetup.Controls.Add(this.grpTestPattern);
            this.tabAdvancedSetup.Location = new System.Drawing.Point(4, 22);
            this.tabAdvancedSetup.Name = "tabAdvancedSetup";
            this.tabAdvancedSetup.Size = new System.Drawing.Size(785, 491);
            this.tabAdvancedSetup.TabIndex = 2;
            this.tabAdvancedSetup.Text = "Advanced Settings";
            // 
            // groupBoxAspectMode
            // 
            this.groupBoxAspectMode.Controls.Add(this.radioBtnAspectModeFollow);
            this.groupBoxAspectMode.Controls.Add(this.radioBtnAspectModeFill);
            this.groupBoxAspectMode.Location = new System.Drawing.Point(24, 393);
            this.groupBoxAspectMode.Name = "groupBoxAspectMode";
            this.groupBoxAspectMode.Size = new System.Drawing.Size(212, 85);
            this.groupBoxAspectMode.TabIndex = 73;
            this.groupBoxAspectMode.TabStop = false;
            this.groupBoxAspectMode.Text = "Aspect Mode";
            // 
            // radioBtnAspectModeFollow
            // 
            this.radioBtnAspectModeFollow.AutoSize = true;
            this.radioBtnAspectModeFollow.Location = new System.Drawing.Point(12, 53);
            this.radioBtnAspectModeFollow.Name = "radioBtnAspectModeFollow";
            this.radioBtnAspectModeFollow.Size = new System.Drawing.Size(55, 17);
            this.radioBtnAspectModeFollow.TabIndex = 1;
            this.radioBtnAspectModeFollow.TabStop = true;
            this.radioBtnAspectModeFollow.Text = "Follow";
            this.radioBtnAspectModeFollow.UseVisualStyleBackColor = true;
            this.radioBtnAspectModeFollow.Click += new System.EventHandler(this.radioBtnAspectModeFollow_Click);
            // 
            // radioBtnAspectModeFill
            // 
            this.radioBtnAspectModeFill.AutoSize = true;
            this.radioBtnAspectModeFill.Location = new System.Drawing.Point(12, 22);
            this.radioBtnAspectModeFill.Name = "radioBtnAspectModeFill";
            this.radioBtnAspectModeFill.Size = new System.Drawing.Size(37, 17);
            this.radioBtnAspectModeFill.TabIndex = 0;
            this.radioBtnAspectModeFill.TabStop = true;
            this.radioBtnAspectModeFill.Text = "Fill";
            this.radioBtnAspectModeFill.UseVisualStyleBackColor = true;
            this.radioBtnAspectModeFill.Click += new System.EventHandler(this.radioBtnAspectModeFill_Click);
            // 
            // grpAudioDepthBit
            // 
            this.grpAudioDepthBit.Controls.Add(this.mComboBoxAudioBitDepth);
            this.grpAudioDepthBit.Location = new System.Drawing.Point(436, 258);
            this.grpAudioDepthBit.Name = "grpAudioDepthBit";
            this.grpAudioDepthBit.Size = new System.Drawing.Size(138, 125);
            this.grpAudioDepthBit.TabIndex = 19;
            this.grpAudioDepthBit.TabStop = false;
            this.grpAudioDepthBit.Text = "Audio Bit Depth";
            // 
            // mComboBoxAudioBitDepth
            // 
            this.mComboBoxAudioBitDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxAudioBitDepth.FormattingEnabled = true;
            this.mComboBoxAudioBitDepth.Items.AddRange(new object[] {
            "16 Bits (Default)",
            "24 Bits"});
            this.mComboBoxAudioBitDepth.Location = new System.Drawing.Point(18, 48);
            this.mComboBoxAudioBitDepth.Name = "mComboBoxAudioBitDepth";
            this.mComboBoxAudioBitDepth.Size = new System.Drawing.Size(104, 21);
            this.mComboBoxAudioBitDepth.TabIndex = 0;
            this.mComboBoxAudioBitDepth.SelectionChangeCommitted += new System.EventHandler(this.comboBoxAudioBitDepth_SelectionChangeCommitted);
            // 
            // grpAudioDelay
            // 
            this.grpAudioDelay.Controls.Add(this.label2);
            this.grpAudioDelay.Controls.Add(this.label8);
            this.grpAudioDelay.Controls.Add(this.lblAdioDelay);
            this.grpAudioDelay.Controls.Add(this.trackBarAudioDelay);
            this.grpAudioDelay.Location = new System.Drawing.Point(436, 24);
            this.grpAudioDelay.Name = "grpAudioDelay";
            this.grpAudioDelay.Size = new System.Drawing.Size(138, 215);
            this.grpAudioDelay.TabIndex = 18;
            this.grpAudioDelay.TabStop = false;
            this.grpAudioDelay.Text = "Audio Delay";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_BELOW_1_15, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "255";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 174);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(13, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "0";
            // 
            // lblAdioDelay
            // 
            this.lblAdioDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdioDelay.Location = new System.Drawing.Point(59, 17);
            this.lblAdioDelay.Name = "lblAdioDelay";
            this.lblAdioDelay.Size = new System.Drawing.Size(35, 18);
            this.lblAdioDelay.TabIndex = 1;
            this.lblAdioDelay.Text = "0";
            this.lblAdioDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBarAudioDelay
            // 
            this.trackBarAudioDelay.LargeChange = 2;
            this.trackBarAudioDelay.Location = new System.Drawing.Point(55, 42);
            this.trackBarAudioDelay.Maximum = 255;
            this.trackBarAudioDelay.Name = "trackBarAudioDelay";
            this.trackBarAudioDelay.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarAudioDelay.Size = new System.Drawing.Size(45, 159);
            this.trackBarAudioDelay.TabIndex = 0;
            this.trackBarAudioDelay.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarAudioDelay.Scroll += new System.EventHandler(this.trackBarAudioDelay_Scroll);
            this.trackBarAudioDelay.ValueChanged += new System.EventHandler(this.trackBarAudioDelay_ValueChanged);
            // 
            // grpOverScan
            // 
            this.grpOverScan.Controls.Add(this.label5);
            this.grpOverScan.Controls.Add(this.label3);
            this.grpOverScan.Controls.Add(this.comboYUVOverScan);
            this.grpOverScan.Controls.Add(this.comboRGBOverScan);
            this.grpOverScan.Location = new System.Drawing.Point(24, 258);
            this.grpOverScan.Name = "grpOverScan";
            this.grpOverScan.Size = new System.Drawing.Size(212, 125);
            this.grpOverScan.TabIndex = 7;
            this.grpOverScan.TabStop = false;
            this.grpOverScan.Text = "Overscan";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(46, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "YUV";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(46, MAX_RECONFIG_COUNTER);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "RGB";
            // 
            // comboYUVOverScan
            // 
            this.comboYUVOverScan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboYUVOverScan.FormattingEnabled = true;
            this.comboYUVOverScan.Items.AddRange(new object[] {
            "None",
            "2.5%",
            "5.0%"});
            this.comboYUVOverScan.Location = new System.Drawing.Point(45, 86);
            this.comboYUVOverScan.Name = "comboYUVOverScan";
            this.comboYUVOverScan.Size = new System.Drawing.Size(134, 21);
            this.comboYUVOverScan.TabIndex = 1;
            this.comboYUVOverScan.SelectionChangeCommitted += new System.EventHandler(this.comboYUVOverScan_SelectionChangeCommitted);
            // 
            // comboRGBOverScan
            // 
            this.comboRGBOverScan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRGBOverScan.FormattingEnabled = true;
            this.comboRGBOverScan.Items.AddRange(new object[] {
            "None",
            "2.5%",
            "5.0%"});
            this.comboRGBOverScan.Location = new System.Drawing.Point(45, 36);
            this.comboRGBOverScan.Name = "comboRGBOverScan";
            this.comboRGBOverScan.Size = new System.Drawing.Size(134, 21);
            this.comboRGBOverScan.TabIndex = 0;
            this.comboRGBOverScan.SelectionChangeCommitted += new System.EventHandler(this.comboRGBOverScan_SelectionChangeCommitted);
            // 
            // grpAdvancedOptions
            // 
            this.grpAdvancedOptions.Controls.Add(this.checkPowerSaveMode);
            this.grpAdvancedOptions.Controls.Add(this.checkAutoMemories);
            this.grpAdvancedOptions.Controls.Add(this.checkExecutiveMode);
            this.grpAdvancedOptions.Location = new System.Drawing.Point(266, 258);
            this.grpAdvancedOptions.Name = "grpAdvancedOptions";
            this.grpAdvancedOptions.Size = new System.Drawing.Size(138, 125);
            this.grpAdvancedOptions.TabIndex = 2;
            this.grpAdvancedOptions.TabStop = false;
            this.grpAdvancedOptions.Text = "Advanced Functions";
            // 
            // checkPowerSaveMode
            // 
            this.checkPowerSaveMode.Location = new System.Drawing.Point(13, 65);
            this.checkPowerSaveMode.Name = "checkPowerSaveMode";
            this.checkPowerSaveMode.Size = new System.Drawing.Size(120, 55);
            this.checkPowerSaveMode.TabIndex = 4;
            this.checkPowerSaveMode.Text = "Power Save Mode: Output disabled if no input present";
            this.checkPowerSaveMode.UseVisualStyleBackColor = true;
            this.checkPowerSaveMode.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkAutoMemories
            // 
            this.checkAutoMemories.AutoSize = true;
            this.checkAutoMemories.Location = new System.Drawing.Point(13, 44);
            this.checkAutoMemories.Name = "checkAutoMemories";
            this.checkAutoMemories.Size = new System.Drawing.Size(96, 17);
            this.checkAutoMemories.TabIndex = 1;
            this.checkAutoMemories.Text = "Auto Memories";
            this.checkAutoMemories.UseVisualStyleBackColor = true;
            this.checkAutoMemories.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkExecutiveMode
            // 
            this.checkExecutiveMode.AutoSize = true;
            this.checkExecutiveMode.Location = new System.Drawing.Point(13, 18);
            this.checkExecutiveMode.Name = "checkExecutiveMode";
            this.checkExecutiveMode.Size = new System.Drawing.Size(103, 17);
            this.checkExecutiveMode.TabIndex = 3;
            this.checkExecutiveMode.Text = "Executive Mode";
            this.checkExecutiveMode.UseVisualStyleBackColor = true;
            this.checkExecutiveMode.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // grpRGBDelay
            // 
            this.grpRGBDelay.Controls.Add(this.label36);
            this.grpRGBDelay.Controls.Add(this.label35);
            this.grpRGBDelay.Controls.Add(this.lblRGBDelay);
            this.grpRGBDelay.Controls.Add(this.trackRGBDelay);
            this.grpRGBDelay.Location = new System.Drawing.Point(266, 24);
            this.grpRGBDelay.Name = "grpRGBDelay";
            this.grpRGBDelay.Size = new System.Drawing.Size(138, 215);
            this.grpRGBDelay.TabIndex = 1;
            this.grpRGBDelay.TabStop = false;
            this.grpRGBDelay.Text = "RGB Delay";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(21, 42);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(22, 13);
            this.label36.TabIndex = 3;
            this.label36.Text = "5.0";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE, 174);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(13, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "0";
            // 
            // lblRGBDelay
            // 
            this.lblRGBDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRGBDelay.Location = new System.Drawing.Point(55, 17);
            this.lblRGBDelay.Name = "lblRGBDelay";
            this.lblRGBDelay.Size = new System.Drawing.Size(35, 18);
            this.lblRGBDelay.TabIndex = 1;
            this.lblRGBDelay.Text = "0";
            this.lblRGBDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackRGBDelay
            // 
            this.trackRGBDelay.LargeChange = 2;
            this.trackRGBDelay.Location = new System.Drawing.Point(51, 42);
            this.trackRGBDelay.Maximum = DefaultIdleTime;
            this.trackRGBDelay.Name = "trackRGBDelay";
            this.trackRGBDelay.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackRGBDelay.Size = new System.Drawing.Size(45, 159);
            this.trackRGBDelay.TabIndex = 0;
            this.trackRGBDelay.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackRGBDelay.Scroll += new System.EventHandler(this.trackRGBDelay_Scroll);
            this.trackRGBDelay.ValueChanged += new System.EventHandler(this.trackRGBDelay_ValueChanged);
            this.trackRGBDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackRGBDelay_KeyUp);
            this.trackRGBDelay.MouseCaptureChanged += new System.EventHandler(this.trackRGBDelay_MouseCaptureChanged);
            // 
            // grpTestPattern
            // 
            this.grpTestPattern.Controls.Add(this.pictureBoxTestPatterns);
            this.grpTestPattern.Controls.Add(this.comboTestPatterns);
            this.grpTestPattern.Location = new System.Drawing.Point(24, 24);
            this.grpTestPattern.Name = "grpTestPattern";
            this.grpTestPattern.Size = new System.Drawing.Size(212, 205);
            this.grpTestPattern.TabIndex = 0;
            this.grpTestPattern.TabStop = false;
            this.grpTestPattern.Text = "Test Pattern";
            // 
            // pictureBoxTestPatterns
            // 
            this.pictureBoxTestPatterns.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTestPatterns.Image")));
            this.pictureBoxTestPatterns.Location = new System.Drawing.Point(53, 91);
            this.pictureBoxTestPatterns.Name = "pictureBoxTestPatterns";
            this.pictureBoxTestPatterns.Size = new System.Drawing.Size(100, 76);
            this.pictureBoxTestPatterns.TabIndex = 1;
            this.pictureBoxTestPatterns.TabStop = false;
            // 
            // comboTestPatterns
            // 
            this.comboTestPatterns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTestPatterns.FormattingEnabled = true;
            this.comboTestPatterns.Items.AddRange(new object[] {
            "Off",
            "Color Bars",
            "Grayscale",
            "4 x 4 crosshatch",
            "Alternating Pixels",
            "Crop",
            "1.33 Aspect Ratio",
            "1.78 Aspect Ratio",
            "1.85 Aspect Ratio",
            "2.35 Aspect Ratio"});
            this.comboTestPatterns.Location = new System.Drawing.Point(37, 45);
            this.comboTestPatterns.Name = "comboTestPatterns";
            this.comboTestPatterns.Size = new System.Drawing.Size(134, 21);
            this.comboTestPatterns.TabIndex = 0;
            this.comboTestPatterns.SelectedIndexChanged += new System.EventHandler(this.comboTestPatterns_SelectedIndexChanged);
            this.comboTestPatterns.SelectionChangeCommitted += new System.EventHandler(this.comboTestPatterns_SelectionChangeCommitted);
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
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // mReconfigTimer
            // 
            this.mReconfigTimer.Tick += new System.EventHandler(this.mReconfigTimer_Tick);
            // 
            // RGBToDVI_HDMI300Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "RGBToDVI_HDMI300Control";
            this.Size = new System.Drawing.Size(796, 520);
            this.Load += new System.EventHandler(this.RGBToDVI_HDMI300Control_Load);
            this.tabControlMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.screenOutput.ResumeLayout(false);
            this.contextMenuStripInput.ResumeLayout(false);
            this.groupBoxInfoOutput.ResumeLayout(false);
            this.groupBoxInfoOutput.PerformLayout();
            this.grpUserPresets.ResumeLayout(false);
            this.grpUserPresets.PerformLayout();
            this.groupBoxInp4Presets.ResumeLayout(false);
            this.groupBoxInp4Presets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnInputSampling)).EndInit();
            this.groupBoxPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnZoom)).EndInit();
            this.grpImgControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnImageCtrls)).EndInit();
            this.grpAVMute.ResumeLayout(false);
            this.tabIOConfig.ResumeLayout(false);
            this.grpAudioGain.ResumeLayout(false);
            this.grpAudioGain.PerformLayout();
            this.grpEDIDEmulation.ResumeLayout(false);
            this.grpEDIDEmulation.PerformLayout();
            this.grpInputConfiguration.ResumeLayout(false);
            this.grpAutImage.ResumeLayout(false);
            this.grpAutImage.PerformLayout();
            this.grpOutputConfig.ResumeLayout(false);
            this.grpOutputConfig.PerformLayout();
            this.grpMenuTimeout.ResumeLayout(false);
            this.grpMenuTimeout.PerformLayout();
            this.tabAdvancedSetup.ResumeLayout(false);
            this.groupBoxAspectMode.ResumeLayout(false);
            this.groupBoxAspectMode.PerformLayout();
            this.grpAudioDepthBit.ResumeLayout(false);
            this.grpAudioDelay.ResumeLayout(false);
            this.grpAudioDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAudioDelay)).EndInit();
            this.grpOverScan.ResumeLayout(false);
            this.grpOverScan.PerformLayout();
            this.grpAdvancedOptions.ResumeLayout(false);
            this.grpAdvancedOptions.PerformLayout();
            this.grpRGBDelay.ResumeLayout(false);
            this.grpRGBDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackRGBDelay)).EndInit();
            this.grpTestPattern.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPatterns)).EndInit();
            this.contextMenuStripPIP.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
