using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            "Horz. Start",
            "",
            "0/255"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Start",
            "",
            "0/255"}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            "Aspect Ratio",
            "",
            "4:3/16:9"}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Color", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, ""),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "0/127", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.GrayText, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "Tint",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "Brightness",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            "Contrast",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "Detail",
            "",
            "0/127"}, -1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            "Horz. Position",
            "",
            "0/2048"}, -1);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Position",
            "",
            "0/2048"}, -1);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
            "Horz. Size",
            "",
            "0/4095"}, -1);
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Size",
            "",
            "0/4095"}, -1);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
            "Pip size",
            "",
            "n/a"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVSControl));
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.grpPipPredefinedSize = new System.Windows.Forms.GroupBox();
            this.comboPIPSize = new System.Windows.Forms.ComboBox();
            this.lblOutputView = new System.Windows.Forms.Label();
            this.btnRefreshInp4Presets = new System.Windows.Forms.Button();
            this.screenOutput = new System.Windows.Forms.Panel();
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
            this.comboAspectRatio = new System.Windows.Forms.ComboBox();
            this.vScrollBarPan = new System.Windows.Forms.VScrollBar();
            this.groupBoxInp4Presets = new System.Windows.Forms.GroupBox();
            this.label49 = new System.Windows.Forms.Label();
            this.comboOSDDuration = new System.Windows.Forms.ComboBox();
            this.btnRecallInput4Preset = new System.Windows.Forms.Button();
            this.lblInput4PresetName = new System.Windows.Forms.Label();
            this.btnSaveInput4Preset = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.comboInput4Preset = new System.Windows.Forms.ComboBox();
            this.txtInput4Text = new System.Windows.Forms.TextBox();
            this.contextMenuStripComboBoxes = new System.Windows.Forms.ContextMenuStrip(this.components);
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
            this.groupBoxVolume = new System.Windows.Forms.GroupBox();
            this.lblVolume100 = new System.Windows.Forms.Label();
            this.trackVolume = new System.Windows.Forms.TrackBar();
            this.lblVol0 = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.grpIOControl = new System.Windows.Forms.GroupBox();
            this.grpPipControls = new System.Windows.Forms.GroupBox();
            this.radioPIPInput0 = new System.Windows.Forms.RadioButton();
            this.btnPIPSwap = new System.Windows.Forms.Button();
            this.lblCtrlInp4Format = new System.Windows.Forms.Label();
            this.lblCtrlInp3Format = new System.Windows.Forms.Label();
            this.lblCtrlInp2Format = new System.Windows.Forms.Label();
            this.lblCtrlInp1Format = new System.Windows.Forms.Label();
            this.lblFormat = new System.Windows.Forms.Label();
            this.grpPipInputs = new System.Windows.Forms.GroupBox();
            this.radioPIPInput4 = new System.Windows.Forms.RadioButton();
            this.radioPIPInput3 = new System.Windows.Forms.RadioButton();
            this.radioPIPInput2 = new System.Windows.Forms.RadioButton();
            this.radioPIPInput1 = new System.Windows.Forms.RadioButton();
            this.grpInputs = new System.Windows.Forms.GroupBox();
            this.radioInput4 = new System.Windows.Forms.RadioButton();
            this.radioInput3 = new System.Windows.Forms.RadioButton();
            this.radioInput2 = new System.Windows.Forms.RadioButton();
            this.radioInput1 = new System.Windows.Forms.RadioButton();
            this.grpSelectAV = new System.Windows.Forms.GroupBox();
            this.btnSelectBoth = new System.Windows.Forms.Button();
            this.btnSelectAudio = new System.Windows.Forms.Button();
            this.btnSelectVideo = new System.Windows.Forms.Button();
            this.tabIOConfig = new System.Windows.Forms.TabPage();
            this.groupEDIDEmulation = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboEDIDEmulation = new System.Windows.Forms.ComboBox();
            this.lsvAudioLevel = new DeviceCtrlLibrary.ExtendedListView();
            this.columnHdrAudioLevel = new System.Windows.Forms.ColumnHeader();
            this.grpSdiFieldFlip = new System.Windows.Forms.GroupBox();
            this.checkSDIFieldFlip = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtOSDText = new System.Windows.Forms.TextBox();
            this.grpInputConfiguration = new System.Windows.Forms.GroupBox();
            this.lblCurrentAudioInput = new System.Windows.Forms.Label();
            this.lblAudioLevelNote = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblCurrentVideoInput = new System.Windows.Forms.Label();
            this.dataGridViewInputConfig = new System.Windows.Forms.DataGridView();
            this.ColumnInput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnVideoType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnFilmMode = new DeviceCtrlLibrary.DataGridViewDisableCheckBoxColumn();
            this.ColumnAudioLevel = new DeviceCtrlLibrary.DataGridViewNumericUpDownColumn();
            this.grpAutImage = new System.Windows.Forms.GroupBox();
            this.checkAutoImgAllInputs = new System.Windows.Forms.CheckBox();
            this.grpOutputConfig = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.comboSyncPolarity = new System.Windows.Forms.ComboBox();
            this.comboSyncFormat = new System.Windows.Forms.ComboBox();
            this.comboRefreshRate = new System.Windows.Forms.ComboBox();
            this.comboResolution = new System.Windows.Forms.ComboBox();
            this.grpOSD = new System.Windows.Forms.GroupBox();
            this.grpPipAudioFollow = new System.Windows.Forms.GroupBox();
            this.btnToggleAudioSource = new System.Windows.Forms.Button();
            this.radioAudioFollowPIP = new System.Windows.Forms.RadioButton();
            this.radioAudioFollowMain = new System.Windows.Forms.RadioButton();
            this.tabAdvancedSetup = new System.Windows.Forms.TabPage();
            this.groupBoxAspectMode = new System.Windows.Forms.GroupBox();
            this.radioBtnAspectModeFollow = new System.Windows.Forms.RadioButton();
            this.radioBtnAspectModeFill = new System.Windows.Forms.RadioButton();
            this.grpAdvancedOptions = new System.Windows.Forms.GroupBox();
            this.radioButtonExecutiveMode1 = new System.Windows.Forms.RadioButton();
            this.radioButtonExecutiveMode2 = new System.Windows.Forms.RadioButton();
            this.checkBoxExecuteMode = new System.Windows.Forms.CheckBox();
            this.checkRefreshLock = new System.Windows.Forms.CheckBox();
            this.checkEnhancedMode = new System.Windows.Forms.CheckBox();
            this.checkAutoMemories = new System.Windows.Forms.CheckBox();
            this.checkAutoSwitching = new System.Windows.Forms.CheckBox();
            this.checkBlueMode = new System.Windows.Forms.CheckBox();
            this.grpRGBDelay = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lblRGBDelay = new System.Windows.Forms.Label();
            this.trackRGBDelay = new System.Windows.Forms.TrackBar();
            this.grpTestPattern = new System.Windows.Forms.GroupBox();
            this.pictureBoxTestPatterns = new System.Windows.Forms.PictureBox();
            this.comboTestPatterns = new System.Windows.Forms.ComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.screenOutput.SuspendLayout();
            this.contextMenuStripPIP.SuspendLayout();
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
            this.groupBoxVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).BeginInit();
            this.grpIOControl.SuspendLayout();
            this.grpPipControls.SuspendLayout();
            this.grpPipInputs.SuspendLayout();
            this.grpInputs.SuspendLayout();
            this.grpSelectAV.SuspendLayout();
            this.tabIOConfig.SuspendLayout();
            this.groupEDIDEmulation.SuspendLayout();
            this.grpSdiFieldFlip.SuspendLayout();
            this.grpInputConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInputConfig)).BeginInit();
            this.grpAutImage.SuspendLayout();
            this.grpOutputConfig.SuspendLayout();
            this.grpPipAudioFollow.SuspendLayout();
            this.tabAdvancedSetup.SuspendLayout();
            this.groupBoxAspectMode.SuspendLayout();
            this.grpAdvancedOptions.SuspendLayout();
            this.grpRGBDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackRGBDelay)).BeginInit();
            this.grpTestPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPatterns)).BeginInit();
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
            this.tabControlMain.Size = new System.Drawing.Size(793, 666);
            this.tabControlMain.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.SystemColors.Control;
            this.tabControl.Controls.Add(this.grpPipPredefinedSize);
            this.tabControl.Controls.Add(this.comboPIPSize);
            this.tabControl.Controls.Add(this.lblOutputView);
            this.tabControl.Controls.Add(this.btnRefreshInp4Presets);
            this.tabControl.Controls.Add(this.screenOutput);
            this.tabControl.Controls.Add(this.groupBoxInfoOutput);
            this.tabControl.Controls.Add(this.grpUserPresets);
            this.tabControl.Controls.Add(this.hScrollBarPan);
            this.tabControl.Controls.Add(this.comboAspectRatio);
            this.tabControl.Controls.Add(this.vScrollBarPan);
            this.tabControl.Controls.Add(this.groupBoxInp4Presets);
            this.tabControl.Controls.Add(this.numericUpDnInputSampling);
            this.tabControl.Controls.Add(this.groupBoxPicture);
            this.tabControl.Controls.Add(this.numericUpDnZoom);
            this.tabControl.Controls.Add(this.grpImgControls);
            this.tabControl.Controls.Add(this.numericUpDnImageCtrls);
            this.tabControl.Controls.Add(this.grpAVMute);
            this.tabControl.Controls.Add(this.groupBoxVolume);
            this.tabControl.Controls.Add(this.grpIOControl);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(4, 22);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabControl.Size = new System.Drawing.Size(785, 640);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "Control";
            // 
            // grpPipPredefinedSize
            // 
            this.grpPipPredefinedSize.Location = new System.Drawing.Point(11, 40);
            this.grpPipPredefinedSize.Name = "grpPipPredefinedSize";
            this.grpPipPredefinedSize.Size = new System.Drawing.Size(55, 71);
            this.grpPipPredefinedSize.TabIndex = 17;
            this.grpPipPredefinedSize.TabStop = false;
            this.grpPipPredefinedSize.Text = "Pip Predefined Size";
            this.grpPipPredefinedSize.Visible = false;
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
            this.comboPIPSize.Location = new System.Drawing.Point(453, 224);
            this.comboPIPSize.Name = "comboPIPSize";
            this.comboPIPSize.Size = new System.Drawing.Size(68, 21);
            this.comboPIPSize.TabIndex = 16;
            this.comboPIPSize.Visible = false;
            this.comboPIPSize.SelectionChangeCommitted += new System.EventHandler(this.comboPIPSize_SelectionChangeCommitted);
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
            // btnRefreshInp4Presets
            // 
            this.btnRefreshInp4Presets.Location = new System.Drawing.Point(446, 19);
            this.btnRefreshInp4Presets.Name = "btnRefreshInp4Presets";
            this.btnRefreshInp4Presets.Size = new System.Drawing.Size(65, 48);
            this.btnRefreshInp4Presets.TabIndex = 9;
            this.btnRefreshInp4Presets.Text = "Refresh Input 4 Presets";
            this.btnRefreshInp4Presets.UseVisualStyleBackColor = true;
            this.btnRefreshInp4Presets.Visible = false;
            this.btnRefreshInp4Presets.Click += new System.EventHandler(this.btnRefreshInp4Presets_Click);
            // 
            // screenOutput
            // 
            this.screenOutput.BackColor = System.Drawing.Color.Gray;
            this.screenOutput.Controls.Add(this.btnPipWindow);
            this.screenOutput.Controls.Add(this.btnOutput);
            this.screenOutput.Location = new System.Drawing.Point(80, 19);
            this.screenOutput.Name = "screenOutput";
            this.screenOutput.Size = new System.Drawing.Size(360, 240);
            this.screenOutput.TabIndex = 0;
            this.screenOutput.DoubleClick += new System.EventHandler(this.screenOutput_DoubleClick);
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
            this.grpUserPresets.Location = new System.Drawing.Point(528, 20);
            this.grpUserPresets.Name = "grpUserPresets";
            this.grpUserPresets.Size = new System.Drawing.Size(235, 78);
            this.grpUserPresets.TabIndex = 6;
            this.grpUserPresets.TabStop = false;
            this.grpUserPresets.Text = "User Presets";
            // 
            // btnRecallUserPreset
            // 
            this.btnRecallUserPreset.Enabled = false;
            this.btnRecallUserPreset.Location = new System.Drawing.Point(162, 45);
            this.btnRecallUserPreset.Name = "btnRecallUserPreset";
            this.btnRecallUserPreset.Size = new System.Drawing.Size(67, 23);
            this.btnRecallUserPreset.TabIndex = 2;
            this.btnRecallUserPreset.Text = "Recall";
            this.btnRecallUserPreset.UseVisualStyleBackColor = true;
            this.btnRecallUserPreset.Click += new System.EventHandler(this.buttonUserPreset_Click);
            // 
            // btnSaveUserPreset
            // 
            this.btnSaveUserPreset.Enabled = false;
            this.btnSaveUserPreset.Location = new System.Drawing.Point(85, 45);
            this.btnSaveUserPreset.Name = "btnSaveUserPreset";
            this.btnSaveUserPreset.Size = new System.Drawing.Size(67, 23);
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
            this.comboUserPreset.Location = new System.Drawing.Point(85, 15);
            this.comboUserPreset.Name = "comboUserPreset";
            this.comboUserPreset.Size = new System.Drawing.Size(144, 21);
            this.comboUserPreset.TabIndex = 0;
            this.comboUserPreset.SelectedIndexChanged += new System.EventHandler(this.comboUserPreset_SelectedIndexChanged);
            this.comboUserPreset.SelectionChangeCommitted += new System.EventHandler(this.comboUserPreset_SelectionChangeCommitted);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 19);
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
            this.hScrollBarPan.ValueChanged += new System.EventHandler(this.hScrollBarPan_ValueChanged);
            // 
            // comboAspectRatio
            // 
            this.comboAspectRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAspectRatio.FormattingEnabled = true;
            this.comboAspectRatio.Items.AddRange(new object[] {
            "4:3",
            "16:9"});
            this.comboAspectRatio.Location = new System.Drawing.Point(446, 73);
            this.comboAspectRatio.Name = "comboAspectRatio";
            this.comboAspectRatio.Size = new System.Drawing.Size(67, 21);
            this.comboAspectRatio.TabIndex = 10;
            this.comboAspectRatio.Visible = false;
            this.comboAspectRatio.SelectionChangeCommitted += new System.EventHandler(this.comboAspectRatio_SelectionChangeCommitted);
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
            this.vScrollBarPan.Value = 2;
            this.vScrollBarPan.Visible = false;
            this.vScrollBarPan.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarPan_Scroll);
            this.vScrollBarPan.ValueChanged += new System.EventHandler(this.vScrollBarPan_ValueChanged);
            // 
            // groupBoxInp4Presets
            // 
            this.groupBoxInp4Presets.Controls.Add(this.label49);
            this.groupBoxInp4Presets.Controls.Add(this.comboOSDDuration);
            this.groupBoxInp4Presets.Controls.Add(this.btnRecallInput4Preset);
            this.groupBoxInp4Presets.Controls.Add(this.lblInput4PresetName);
            this.groupBoxInp4Presets.Controls.Add(this.btnSaveInput4Preset);
            this.groupBoxInp4Presets.Controls.Add(this.label28);
            this.groupBoxInp4Presets.Controls.Add(this.comboInput4Preset);
            this.groupBoxInp4Presets.Controls.Add(this.txtInput4Text);
            this.groupBoxInp4Presets.Enabled = false;
            this.groupBoxInp4Presets.Location = new System.Drawing.Point(528, 104);
            this.groupBoxInp4Presets.Name = "groupBoxInp4Presets";
            this.groupBoxInp4Presets.Size = new System.Drawing.Size(235, 145);
            this.groupBoxInp4Presets.TabIndex = 7;
            this.groupBoxInp4Presets.TabStop = false;
            this.groupBoxInp4Presets.Text = "Input 4 Presets/OSD";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(6, 114);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(76, 13);
            this.label49.TabIndex = 2;
            this.label49.Text = "OSD Duration:";
            // 
            // comboOSDDuration
            // 
            this.comboOSDDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOSDDuration.FormattingEnabled = true;
            this.comboOSDDuration.Items.AddRange(new object[] {
            "Off",
            "1 sec",
            "2 sec",
            "3 sec",
            "4 sec",
            "5 sec"});
            this.comboOSDDuration.Location = new System.Drawing.Point(85, 111);
            this.comboOSDDuration.Name = "comboOSDDuration";
            this.comboOSDDuration.Size = new System.Drawing.Size(144, 21);
            this.comboOSDDuration.TabIndex = 1;
            this.comboOSDDuration.SelectionChangeCommitted += new System.EventHandler(this.comboOSDDuration_SelectionChangeCommitted);
            // 
            // btnRecallInput4Preset
            // 
            this.btnRecallInput4Preset.Enabled = false;
            this.btnRecallInput4Preset.Location = new System.Drawing.Point(162, 79);
            this.btnRecallInput4Preset.Name = "btnRecallInput4Preset";
            this.btnRecallInput4Preset.Size = new System.Drawing.Size(67, 23);
            this.btnRecallInput4Preset.TabIndex = 2;
            this.btnRecallInput4Preset.Text = "Recall";
            this.btnRecallInput4Preset.UseVisualStyleBackColor = true;
            this.btnRecallInput4Preset.Click += new System.EventHandler(this.buttonInput4Preset_Click);
            // 
            // lblInput4PresetName
            // 
            this.lblInput4PresetName.Location = new System.Drawing.Point(11, 39);
            this.lblInput4PresetName.Name = "lblInput4PresetName";
            this.lblInput4PresetName.Size = new System.Drawing.Size(68, 45);
            this.lblInput4PresetName.TabIndex = 3;
            this.lblInput4PresetName.Text = "OSD Text/Preset Name:";
            this.lblInput4PresetName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSaveInput4Preset
            // 
            this.btnSaveInput4Preset.Location = new System.Drawing.Point(85, 79);
            this.btnSaveInput4Preset.Name = "btnSaveInput4Preset";
            this.btnSaveInput4Preset.Size = new System.Drawing.Size(67, 23);
            this.btnSaveInput4Preset.TabIndex = 1;
            this.btnSaveInput4Preset.Text = "Save";
            this.btnSaveInput4Preset.UseVisualStyleBackColor = true;
            this.btnSaveInput4Preset.Click += new System.EventHandler(this.buttonInput4Preset_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 22);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(68, 13);
            this.label28.TabIndex = 3;
            this.label28.Text = "Preset/OSD:";
            // 
            // comboInput4Preset
            // 
            this.comboInput4Preset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInput4Preset.FormattingEnabled = true;
            this.comboInput4Preset.Location = new System.Drawing.Point(85, 19);
            this.comboInput4Preset.Name = "comboInput4Preset";
            this.comboInput4Preset.Size = new System.Drawing.Size(144, 21);
            this.comboInput4Preset.TabIndex = 0;
            this.comboInput4Preset.SelectedIndexChanged += new System.EventHandler(this.comboInput4Preset_SelectedIndexChanged);
            this.comboInput4Preset.SelectionChangeCommitted += new System.EventHandler(this.comboInput4Preset_SelectionChangeCommitted);
            // 
            // txtInput4Text
            // 
            this.txtInput4Text.ContextMenuStrip = this.contextMenuStripComboBoxes;
            this.txtInput4Text.Location = new System.Drawing.Point(85, 50);
            this.txtInput4Text.MaxLength = 16;
            this.txtInput4Text.Name = "txtInput4Text";
            this.txtInput4Text.Size = new System.Drawing.Size(144, 20);
            this.txtInput4Text.TabIndex = 0;
            // 
            // contextMenuStripComboBoxes
            // 
            this.contextMenuStripComboBoxes.Name = "contextMenuStripComboBoxes";
            this.contextMenuStripComboBoxes.Size = new System.Drawing.Size(61, 4);
            // 
            // numericUpDnInputSampling
            // 
            this.numericUpDnInputSampling.CallBase = true;
            this.numericUpDnInputSampling.Location = new System.Drawing.Point(454, 158);
            this.numericUpDnInputSampling.Name = "numericUpDnInputSampling";
            this.numericUpDnInputSampling.Size = new System.Drawing.Size(61, 20);
            this.numericUpDnInputSampling.TabIndex = 13;
            this.numericUpDnInputSampling.Visible = false;
            this.numericUpDnInputSampling.ValueChanged += new System.EventHandler(this.numericUpDnInputSampling_ValueChanged);
            this.numericUpDnInputSampling.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnInputSampling_KeyUp);
            this.numericUpDnInputSampling.Leave += new System.EventHandler(this.numericUpDnInputSampling_Leave);
            this.numericUpDnInputSampling.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnInputSampling_MouseUp);
            // 
            // groupBoxPicture
            // 
            this.groupBoxPicture.Controls.Add(this.lsvImageZoomPan);
            this.groupBoxPicture.Controls.Add(this.lsvInpSettings);
            this.groupBoxPicture.Controls.Add(this.lsvImageControls);
            this.groupBoxPicture.Location = new System.Drawing.Point(42, 419);
            this.groupBoxPicture.Name = "groupBoxPicture";
            this.groupBoxPicture.Size = new System.Drawing.Size(721, 218);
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
            this.lsvImageZoomPan.Location = new System.Drawing.Point(493, 15);
            this.lsvImageZoomPan.Name = "lsvImageZoomPan";
            this.lsvImageZoomPan.Size = new System.Drawing.Size(220, 198);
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
            listViewItem9,
            listViewItem10});
            this.lsvInpSettings.Location = new System.Drawing.Point(257, 15);
            this.lsvInpSettings.Name = "lsvInpSettings";
            this.lsvInpSettings.Size = new System.Drawing.Size(220, 198);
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
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15,
            listViewItem16,
            listViewItem17,
            listViewItem18,
            listViewItem19,
            listViewItem20});
            this.lsvImageControls.Location = new System.Drawing.Point(10, 15);
            this.lsvImageControls.Name = "lsvImageControls";
            this.lsvImageControls.Size = new System.Drawing.Size(232, 198);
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
            this.columnHdrImage.Width = 76;
            // 
            // columnHdrImgValue
            // 
            this.columnHdrImgValue.Text = "Value";
            this.columnHdrImgValue.Width = 81;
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
            this.grpImgControls.Controls.Add(this.btnAutoImage);
            this.grpImgControls.Controls.Add(this.checkFreeze);
            this.grpImgControls.Location = new System.Drawing.Point(528, 261);
            this.grpImgControls.Name = "grpImgControls";
            this.grpImgControls.Size = new System.Drawing.Size(109, 76);
            this.grpImgControls.TabIndex = 2;
            this.grpImgControls.TabStop = false;
            this.grpImgControls.Text = "Image Controls";
            // 
            // btnAutoImage
            // 
            this.btnAutoImage.Location = new System.Drawing.Point(18, 45);
            this.btnAutoImage.Name = "btnAutoImage";
            this.btnAutoImage.Size = new System.Drawing.Size(75, 26);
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
            this.checkFreeze.Size = new System.Drawing.Size(75, 26);
            this.checkFreeze.TabIndex = 0;
            this.checkFreeze.Text = "Freeze";
            this.checkFreeze.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkFreeze.UseVisualStyleBackColor = true;
            this.checkFreeze.Click += new System.EventHandler(this.checkFreeze_Click);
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
            this.numericUpDnImageCtrls.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnImageCtrls_MouseUp);
            // 
            // grpAVMute
            // 
            this.grpAVMute.Controls.Add(this.checkMuteAudio);
            this.grpAVMute.Controls.Add(this.checkMuteVideo);
            this.grpAVMute.Location = new System.Drawing.Point(528, 340);
            this.grpAVMute.Name = "grpAVMute";
            this.grpAVMute.Size = new System.Drawing.Size(109, 76);
            this.grpAVMute.TabIndex = 3;
            this.grpAVMute.TabStop = false;
            this.grpAVMute.Text = "Mute";
            // 
            // checkMuteAudio
            // 
            this.checkMuteAudio.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteAudio.Location = new System.Drawing.Point(18, 45);
            this.checkMuteAudio.Name = "checkMuteAudio";
            this.checkMuteAudio.Size = new System.Drawing.Size(75, 26);
            this.checkMuteAudio.TabIndex = 1;
            this.checkMuteAudio.Text = "Audio";
            this.checkMuteAudio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteAudio.UseVisualStyleBackColor = true;
            this.checkMuteAudio.Click += new System.EventHandler(this.checkMuteAudio_Click);
            // 
            // checkMuteVideo
            // 
            this.checkMuteVideo.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteVideo.Location = new System.Drawing.Point(18, 13);
            this.checkMuteVideo.Name = "checkMuteVideo";
            this.checkMuteVideo.Size = new System.Drawing.Size(75, 26);
            this.checkMuteVideo.TabIndex = 0;
            this.checkMuteVideo.Text = "Video";
            this.checkMuteVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteVideo.UseVisualStyleBackColor = true;
            this.checkMuteVideo.Click += new System.EventHandler(this.checkMuteVideo_Click);
            // 
            // groupBoxVolume
            // 
            this.groupBoxVolume.Controls.Add(this.lblVolume100);
            this.groupBoxVolume.Controls.Add(this.trackVolume);
            this.groupBoxVolume.Controls.Add(this.lblVol0);
            this.groupBoxVolume.Controls.Add(this.lblVolume);
            this.groupBoxVolume.Location = new System.Drawing.Point(669, 261);
            this.groupBoxVolume.Name = "groupBoxVolume";
            this.groupBoxVolume.Size = new System.Drawing.Size(94, 156);
            this.groupBoxVolume.TabIndex = 4;
            this.groupBoxVolume.TabStop = false;
            this.groupBoxVolume.Text = "Volume %";
            // 
            // lblVolume100
            // 
            this.lblVolume100.AutoSize = true;
            this.lblVolume100.Location = new System.Drawing.Point(8, 44);
            this.lblVolume100.Name = "lblVolume100";
            this.lblVolume100.Size = new System.Drawing.Size(25, 13);
            this.lblVolume100.TabIndex = 3;
            this.lblVolume100.Text = "100";
            // 
            // trackVolume
            // 
            this.trackVolume.Location = new System.Drawing.Point(38, 38);
            this.trackVolume.Maximum = 100;
            this.trackVolume.Name = "trackVolume";
            this.trackVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackVolume.Size = new System.Drawing.Size(45, 112);
            this.trackVolume.TabIndex = 1;
            this.trackVolume.TickFrequency = 4;
            this.trackVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackVolume.Scroll += new System.EventHandler(this.trackVolume_Scroll);
            this.trackVolume.ValueChanged += new System.EventHandler(this.trackVolume_ValueChanged);
            // 
            // lblVol0
            // 
            this.lblVol0.AutoSize = true;
            this.lblVol0.Location = new System.Drawing.Point(21, 130);
            this.lblVol0.Name = "lblVol0";
            this.lblVol0.Size = new System.Drawing.Size(13, 13);
            this.lblVol0.TabIndex = 2;
            this.lblVol0.Text = "0";
            // 
            // lblVolume
            // 
            this.lblVolume.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVolume.Location = new System.Drawing.Point(36, 16);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(45, 19);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "0";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpIOControl
            // 
            this.grpIOControl.Controls.Add(this.grpPipControls);
            this.grpIOControl.Controls.Add(this.lblCtrlInp4Format);
            this.grpIOControl.Controls.Add(this.lblCtrlInp3Format);
            this.grpIOControl.Controls.Add(this.lblCtrlInp2Format);
            this.grpIOControl.Controls.Add(this.lblCtrlInp1Format);
            this.grpIOControl.Controls.Add(this.lblFormat);
            this.grpIOControl.Controls.Add(this.grpPipInputs);
            this.grpIOControl.Controls.Add(this.grpInputs);
            this.grpIOControl.Controls.Add(this.grpSelectAV);
            this.grpIOControl.Location = new System.Drawing.Point(42, 261);
            this.grpIOControl.Name = "grpIOControl";
            this.grpIOControl.Size = new System.Drawing.Size(469, 155);
            this.grpIOControl.TabIndex = 1;
            this.grpIOControl.TabStop = false;
            this.grpIOControl.Text = "I/O Control";
            // 
            // grpPipControls
            // 
            this.grpPipControls.Controls.Add(this.radioPIPInput0);
            this.grpPipControls.Controls.Add(this.btnPIPSwap);
            this.grpPipControls.Location = new System.Drawing.Point(378, 19);
            this.grpPipControls.Name = "grpPipControls";
            this.grpPipControls.Size = new System.Drawing.Size(76, 104);
            this.grpPipControls.TabIndex = 3;
            this.grpPipControls.TabStop = false;
            this.grpPipControls.Text = "PIP Control";
            // 
            // radioPIPInput0
            // 
            this.radioPIPInput0.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPInput0.Location = new System.Drawing.Point(10, 63);
            this.radioPIPInput0.Name = "radioPIPInput0";
            this.radioPIPInput0.Size = new System.Drawing.Size(60, 23);
            this.radioPIPInput0.TabIndex = 1;
            this.radioPIPInput0.TabStop = true;
            this.radioPIPInput0.Text = "Off";
            this.radioPIPInput0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPIPInput0.UseVisualStyleBackColor = true;
            this.radioPIPInput0.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // btnPIPSwap
            // 
            this.btnPIPSwap.Enabled = false;
            this.btnPIPSwap.Location = new System.Drawing.Point(10, 28);
            this.btnPIPSwap.Name = "btnPIPSwap";
            this.btnPIPSwap.Size = new System.Drawing.Size(60, 23);
            this.btnPIPSwap.TabIndex = 0;
            this.btnPIPSwap.Text = "Swap";
            this.btnPIPSwap.UseVisualStyleBackColor = true;
            this.btnPIPSwap.Click += new System.EventHandler(this.btnPIPSwap_Click);
            // 
            // lblCtrlInp4Format
            // 
            this.lblCtrlInp4Format.AutoSize = true;
            this.lblCtrlInp4Format.Location = new System.Drawing.Point(304, 136);
            this.lblCtrlInp4Format.Name = "lblCtrlInp4Format";
            this.lblCtrlInp4Format.Size = new System.Drawing.Size(76, 13);
            this.lblCtrlInp4Format.TabIndex = 20;
            this.lblCtrlInp4Format.Text = "RGB pass thru";
            // 
            // lblCtrlInp3Format
            // 
            this.lblCtrlInp3Format.AutoSize = true;
            this.lblCtrlInp3Format.Location = new System.Drawing.Point(242, 136);
            this.lblCtrlInp3Format.Name = "lblCtrlInp3Format";
            this.lblCtrlInp3Format.Size = new System.Drawing.Size(43, 13);
            this.lblCtrlInp3Format.TabIndex = 19;
            this.lblCtrlInp3Format.Text = "S-video";
            // 
            // lblCtrlInp2Format
            // 
            this.lblCtrlInp2Format.AutoSize = true;
            this.lblCtrlInp2Format.Location = new System.Drawing.Point(179, 136);
            this.lblCtrlInp2Format.Name = "lblCtrlInp2Format";
            this.lblCtrlInp2Format.Size = new System.Drawing.Size(56, 13);
            this.lblCtrlInp2Format.TabIndex = 18;
            this.lblCtrlInp2Format.Text = "Composite";
            // 
            // lblCtrlInp1Format
            // 
            this.lblCtrlInp1Format.AutoSize = true;
            this.lblCtrlInp1Format.Location = new System.Drawing.Point(118, 136);
            this.lblCtrlInp1Format.Name = "lblCtrlInp1Format";
            this.lblCtrlInp1Format.Size = new System.Drawing.Size(56, 13);
            this.lblCtrlInp1Format.TabIndex = 17;
            this.lblCtrlInp1Format.Text = "Composite";
            // 
            // lblFormat
            // 
            this.lblFormat.ForeColor = System.Drawing.Color.Blue;
            this.lblFormat.Location = new System.Drawing.Point(63, 136);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(42, 13);
            this.lblFormat.TabIndex = 16;
            this.lblFormat.Text = "Format:";
            // 
            // grpPipInputs
            // 
            this.grpPipInputs.Controls.Add(this.radioPIPInput4);
            this.grpPipInputs.Controls.Add(this.radioPIPInput3);
            this.grpPipInputs.Controls.Add(this.radioPIPInput2);
            this.grpPipInputs.Controls.Add(this.radioPIPInput1);
            this.grpPipInputs.Location = new System.Drawing.Point(105, 74);
            this.grpPipInputs.Name = "grpPipInputs";
            this.grpPipInputs.Size = new System.Drawing.Size(258, 57);
            this.grpPipInputs.TabIndex = 2;
            this.grpPipInputs.TabStop = false;
            this.grpPipInputs.Text = "PIP Input";
            // 
            // radioPIPInput4
            // 
            this.radioPIPInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPInput4.Location = new System.Drawing.Point(200, 13);
            this.radioPIPInput4.Name = "radioPIPInput4";
            this.radioPIPInput4.Size = new System.Drawing.Size(36, 36);
            this.radioPIPInput4.TabIndex = 3;
            this.radioPIPInput4.TabStop = true;
            this.radioPIPInput4.Text = "4";
            this.radioPIPInput4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPIPInput4, "Pip mode can only be enabled when one nSelectedInput is hi-nResolution and the othe" +
        "r is low-nResolution or vice versa.");
            this.radioPIPInput4.UseVisualStyleBackColor = true;
            this.radioPIPInput4.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPIPInput3
            // 
            this.radioPIPInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPInput3.Location = new System.Drawing.Point(138, 15);
            this.radioPIPInput3.Name = "radioPIPInput3";
            this.radioPIPInput3.Size = new System.Drawing.Size(36, 36);
            this.radioPIPInput3.TabIndex = 2;
            this.radioPIPInput3.TabStop = true;
            this.radioPIPInput3.Text = "3";
            this.radioPIPInput3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPIPInput3, "Pip mode can only be enabled when one nSelectedInput is hi-nResolution and the othe" +
        "r is low-nResolution or vice versa.");
            this.radioPIPInput3.UseVisualStyleBackColor = true;
            this.radioPIPInput3.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPIPInput2
            // 
            this.radioPIPInput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPInput2.Location = new System.Drawing.Point(76, 14);
            this.radioPIPInput2.Name = "radioPIPInput2";
            this.radioPIPInput2.Size = new System.Drawing.Size(36, 36);
            this.radioPIPInput2.TabIndex = 1;
            this.radioPIPInput2.TabStop = true;
            this.radioPIPInput2.Text = "2";
            this.radioPIPInput2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPIPInput2, "Pip mode can only be enabled when one nSelectedInput is hi-nResolution and the othe" +
        "r is low-nResolution or vice versa.");
            this.radioPIPInput2.UseVisualStyleBackColor = true;
            this.radioPIPInput2.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPIPInput1
            // 
            this.radioPIPInput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPInput1.Location = new System.Drawing.Point(14, 14);
            this.radioPIPInput1.Name = "radioPIPInput1";
            this.radioPIPInput1.Size = new System.Drawing.Size(36, 36);
            this.radioPIPInput1.TabIndex = 0;
            this.radioPIPInput1.TabStop = true;
            this.radioPIPInput1.Text = "1";
            this.radioPIPInput1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.radioPIPInput1, "Pip mode can only be enabled when one nSelectedInput is hi-nResolution and the othe" +
        "r is low-nResolution or vice versa.");
            this.radioPIPInput1.UseVisualStyleBackColor = true;
            this.radioPIPInput1.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // grpInputs
            // 
            this.grpInputs.Controls.Add(this.radioInput4);
            this.grpInputs.Controls.Add(this.radioInput3);
            this.grpInputs.Controls.Add(this.radioInput2);
            this.grpInputs.Controls.Add(this.radioInput1);
            this.grpInputs.Location = new System.Drawing.Point(105, 13);
            this.grpInputs.Name = "grpInputs";
            this.grpInputs.Size = new System.Drawing.Size(258, 57);
            this.grpInputs.TabIndex = 1;
            this.grpInputs.TabStop = false;
            this.grpInputs.Text = "A/V Input";
            // 
            // radioInput4
            // 
            this.radioInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput4.Location = new System.Drawing.Point(201, 13);
            this.radioInput4.Name = "radioInput4";
            this.radioInput4.Size = new System.Drawing.Size(36, 36);
            this.radioInput4.TabIndex = 3;
            this.radioInput4.Text = "4";
            this.radioInput4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput4.UseVisualStyleBackColor = true;
            this.radioInput4.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // radioInput3
            // 
            this.radioInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioInput3.Location = new System.Drawing.Point(138, 13);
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
            this.radioInput2.Location = new System.Drawing.Point(75, 13);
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
            this.radioInput1.Location = new System.Drawing.Point(12, 13);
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
            this.grpSelectAV.Controls.Add(this.btnSelectBoth);
            this.grpSelectAV.Controls.Add(this.btnSelectAudio);
            this.grpSelectAV.Controls.Add(this.btnSelectVideo);
            this.grpSelectAV.Location = new System.Drawing.Point(14, 19);
            this.grpSelectAV.Name = "grpSelectAV";
            this.grpSelectAV.Size = new System.Drawing.Size(76, 104);
            this.grpSelectAV.TabIndex = 0;
            this.grpSelectAV.TabStop = false;
            this.grpSelectAV.Text = "Select A/V";
            // 
            // btnSelectBoth
            // 
            this.btnSelectBoth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectBoth.Location = new System.Drawing.Point(12, 72);
            this.btnSelectBoth.Name = "btnSelectBoth";
            this.btnSelectBoth.Size = new System.Drawing.Size(52, 26);
            this.btnSelectBoth.TabIndex = 2;
            this.btnSelectBoth.Text = "Both";
            this.btnSelectBoth.UseVisualStyleBackColor = true;
            this.btnSelectBoth.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // btnSelectAudio
            // 
            this.btnSelectAudio.Location = new System.Drawing.Point(12, 43);
            this.btnSelectAudio.Name = "btnSelectAudio";
            this.btnSelectAudio.Size = new System.Drawing.Size(52, 26);
            this.btnSelectAudio.TabIndex = 1;
            this.btnSelectAudio.Text = "Audio";
            this.btnSelectAudio.UseVisualStyleBackColor = true;
            this.btnSelectAudio.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // btnSelectVideo
            // 
            this.btnSelectVideo.Location = new System.Drawing.Point(12, 14);
            this.btnSelectVideo.Name = "btnSelectVideo";
            this.btnSelectVideo.Size = new System.Drawing.Size(52, 26);
            this.btnSelectVideo.TabIndex = 0;
            this.btnSelectVideo.Text = "Video";
            this.btnSelectVideo.UseVisualStyleBackColor = true;
            this.btnSelectVideo.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // tabIOConfig
            // 
            this.tabIOConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tabIOConfig.Controls.Add(this.groupEDIDEmulation);
            this.tabIOConfig.Controls.Add(this.lsvAudioLevel);
            this.tabIOConfig.Controls.Add(this.grpSdiFieldFlip);
            this.tabIOConfig.Controls.Add(this.label24);
            this.tabIOConfig.Controls.Add(this.txtOSDText);
            this.tabIOConfig.Controls.Add(this.grpInputConfiguration);
            this.tabIOConfig.Controls.Add(this.grpAutImage);
            this.tabIOConfig.Controls.Add(this.grpOutputConfig);
            this.tabIOConfig.Controls.Add(this.grpOSD);
            this.tabIOConfig.Controls.Add(this.grpPipAudioFollow);
            this.tabIOConfig.Location = new System.Drawing.Point(4, 22);
            this.tabIOConfig.Name = "tabIOConfig";
            this.tabIOConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabIOConfig.Size = new System.Drawing.Size(785, 640);
            this.tabIOConfig.TabIndex = 1;
            this.tabIOConfig.Text = "I/O Configuration";
            // 
            // groupEDIDEmulation
            // 
            this.groupEDIDEmulation.Controls.Add(this.label2);
            this.groupEDIDEmulation.Controls.Add(this.comboEDIDEmulation);
            this.groupEDIDEmulation.Location = new System.Drawing.Point(18, 424);
            this.groupEDIDEmulation.Name = "groupEDIDEmulation";
            this.groupEDIDEmulation.Size = new System.Drawing.Size(297, 82);
            this.groupEDIDEmulation.TabIndex = 19;
            this.groupEDIDEmulation.TabStop = false;
            this.groupEDIDEmulation.Text = "EDID Emulation";
            this.groupEDIDEmulation.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(180, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Output Resolution with Refresh Rate";
            // 
            // comboEDIDEmulation
            // 
            this.comboEDIDEmulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEDIDEmulation.FormattingEnabled = true;
            this.comboEDIDEmulation.Items.AddRange(new object[] {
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
            "Output Rate"});
            this.comboEDIDEmulation.Location = new System.Drawing.Point(18, 39);
            this.comboEDIDEmulation.Name = "comboEDIDEmulation";
            this.comboEDIDEmulation.Size = new System.Drawing.Size(179, 21);
            this.comboEDIDEmulation.TabIndex = 6;
            this.comboEDIDEmulation.SelectionChangeCommitted += new System.EventHandler(this.comboEDIDEmulation_SelectionChangeCommitted);
            // 
            // lsvAudioLevel
            // 
            this.lsvAudioLevel.AllowColumnReorder = true;
            this.lsvAudioLevel.AutoArrange = false;
            this.lsvAudioLevel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHdrAudioLevel});
            this.lsvAudioLevel.DoubleClickActivation = false;
            this.lsvAudioLevel.FullRowSelect = true;
            this.lsvAudioLevel.GridLines = true;
            this.lsvAudioLevel.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvAudioLevel.ItemIndex = null;
            this.lsvAudioLevel.Location = new System.Drawing.Point(605, 49);
            this.lsvAudioLevel.Name = "lsvAudioLevel";
            this.lsvAudioLevel.Size = new System.Drawing.Size(88, 111);
            this.lsvAudioLevel.SubItemIndex = 0;
            this.lsvAudioLevel.TabIndex = 18;
            this.lsvAudioLevel.UseCompatibleStateImageBehavior = false;
            this.lsvAudioLevel.View = System.Windows.Forms.View.Details;
            this.lsvAudioLevel.Visible = false;
            // 
            // columnHdrAudioLevel
            // 
            this.columnHdrAudioLevel.Text = "Audio Level";
            this.columnHdrAudioLevel.Width = 83;
            // 
            // grpSdiFieldFlip
            // 
            this.grpSdiFieldFlip.Controls.Add(this.checkSDIFieldFlip);
            this.grpSdiFieldFlip.Location = new System.Drawing.Point(188, 202);
            this.grpSdiFieldFlip.Name = "grpSdiFieldFlip";
            this.grpSdiFieldFlip.Size = new System.Drawing.Size(127, 71);
            this.grpSdiFieldFlip.TabIndex = 2;
            this.grpSdiFieldFlip.TabStop = false;
            this.grpSdiFieldFlip.Text = "SDI Field Flip ";
            // 
            // checkSDIFieldFlip
            // 
            this.checkSDIFieldFlip.AutoSize = true;
            this.checkSDIFieldFlip.Location = new System.Drawing.Point(20, 31);
            this.checkSDIFieldFlip.Name = "checkSDIFieldFlip";
            this.checkSDIFieldFlip.Size = new System.Drawing.Size(52, 17);
            this.checkSDIFieldFlip.TabIndex = 0;
            this.checkSDIFieldFlip.Text = "Apply";
            this.checkSDIFieldFlip.UseVisualStyleBackColor = true;
            this.checkSDIFieldFlip.Click += new System.EventHandler(this.checkSDIFieldFlip_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(605, 196);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(28, 13);
            this.label24.TabIndex = 2;
            this.label24.Text = "Text";
            this.label24.Visible = false;
            // 
            // txtOSDText
            // 
            this.txtOSDText.ContextMenuStrip = this.contextMenuStripComboBoxes;
            this.txtOSDText.Location = new System.Drawing.Point(605, 213);
            this.txtOSDText.MaxLength = 16;
            this.txtOSDText.Name = "txtOSDText";
            this.txtOSDText.Size = new System.Drawing.Size(100, 20);
            this.txtOSDText.TabIndex = 0;
            this.txtOSDText.Visible = false;
            this.txtOSDText.TextChanged += new System.EventHandler(this.txtOSDText_TextChanged);
            // 
            // grpInputConfiguration
            // 
            this.grpInputConfiguration.Controls.Add(this.lblCurrentAudioInput);
            this.grpInputConfiguration.Controls.Add(this.lblAudioLevelNote);
            this.grpInputConfiguration.Controls.Add(this.label7);
            this.grpInputConfiguration.Controls.Add(this.lblCurrentVideoInput);
            this.grpInputConfiguration.Controls.Add(this.dataGridViewInputConfig);
            this.grpInputConfiguration.Location = new System.Drawing.Point(18, 8);
            this.grpInputConfiguration.Name = "grpInputConfiguration";
            this.grpInputConfiguration.Size = new System.Drawing.Size(444, 179);
            this.grpInputConfiguration.TabIndex = 0;
            this.grpInputConfiguration.TabStop = false;
            this.grpInputConfiguration.Text = "Input Configuration";
            // 
            // lblCurrentAudioInput
            // 
            this.lblCurrentAudioInput.AutoSize = true;
            this.lblCurrentAudioInput.Location = new System.Drawing.Point(20, 155);
            this.lblCurrentAudioInput.Name = "lblCurrentAudioInput";
            this.lblCurrentAudioInput.Size = new System.Drawing.Size(116, 13);
            this.lblCurrentAudioInput.TabIndex = 17;
            this.lblCurrentAudioInput.Text = "Current Audio Input = 4";
            // 
            // lblAudioLevelNote
            // 
            this.lblAudioLevelNote.AutoSize = true;
            this.lblAudioLevelNote.Location = new System.Drawing.Point(180, 155);
            this.lblAudioLevelNote.Name = "lblAudioLevelNote";
            this.lblAudioLevelNote.Size = new System.Drawing.Size(293, 13);
            this.lblAudioLevelNote.TabIndex = 16;
            this.lblAudioLevelNote.Text = "Audio Level can only be set for current audio nSelectedInput";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(156, 139);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(317, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Note:  Film Mode can only be set for current video nSelectedInput";
            // 
            // lblCurrentVideoInput
            // 
            this.lblCurrentVideoInput.AutoSize = true;
            this.lblCurrentVideoInput.Location = new System.Drawing.Point(20, 139);
            this.lblCurrentVideoInput.Name = "lblCurrentVideoInput";
            this.lblCurrentVideoInput.Size = new System.Drawing.Size(116, 13);
            this.lblCurrentVideoInput.TabIndex = 14;
            this.lblCurrentVideoInput.Text = "Current Video Input = 4";
            // 
            // dataGridViewInputConfig
            // 
            this.dataGridViewInputConfig.AllowUserToAddRows = false;
            this.dataGridViewInputConfig.AllowUserToDeleteRows = false;
            this.dataGridViewInputConfig.AllowUserToResizeColumns = false;
            this.dataGridViewInputConfig.AllowUserToResizeRows = false;
            this.dataGridViewInputConfig.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewInputConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewInputConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInputConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnInput,
            this.ColumnVideoType,
            this.ColumnFilmMode,
            this.ColumnAudioLevel});
            this.dataGridViewInputConfig.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewInputConfig.Location = new System.Drawing.Point(20, 19);
            this.dataGridViewInputConfig.MultiSelect = false;
            this.dataGridViewInputConfig.Name = "dataGridViewInputConfig";
            this.dataGridViewInputConfig.RowHeadersVisible = false;
            this.dataGridViewInputConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewInputConfig.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewInputConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewInputConfig.Size = new System.Drawing.Size(404, 111);
            this.dataGridViewInputConfig.TabIndex = 0;
            this.dataGridViewInputConfig.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewInputConfig_CellLeave);
            this.dataGridViewInputConfig.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewInputConfig_CellMouseDown);
            this.dataGridViewInputConfig.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewInputConfig_CellValueChanged);
            this.dataGridViewInputConfig.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewInputConfig_CurrentCellDirtyStateChanged);
            this.dataGridViewInputConfig.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewInputConfig_DataError);
            this.dataGridViewInputConfig.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewInputConfig_EditingControlShowing);
            this.dataGridViewInputConfig.MouseLeave += new System.EventHandler(this.dataGridViewInputConfig_MouseLeave);
            this.dataGridViewInputConfig.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewInputConfig_MouseMove);
            this.dataGridViewInputConfig.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewInputConfig_MouseUp);
            // 
            // ColumnInput
            // 
            this.ColumnInput.HeaderText = "Input";
            this.ColumnInput.Name = "ColumnInput";
            this.ColumnInput.ReadOnly = true;
            this.ColumnInput.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnInput.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnVideoType
            // 
            this.ColumnVideoType.HeaderText = "Video Type";
            this.ColumnVideoType.Name = "ColumnVideoType";
            this.ColumnVideoType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnFilmMode
            // 
            this.ColumnFilmMode.HeaderText = "Film Mode";
            this.ColumnFilmMode.Name = "ColumnFilmMode";
            this.ColumnFilmMode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnAudioLevel
            // 
            this.ColumnAudioLevel.HeaderText = "Audio Level";
            this.ColumnAudioLevel.Maximum = 9;
            this.ColumnAudioLevel.Minimum = -15;
            this.ColumnAudioLevel.Name = "ColumnAudioLevel";
            this.ColumnAudioLevel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // grpAutImage
            // 
            this.grpAutImage.Controls.Add(this.checkAutoImgAllInputs);
            this.grpAutImage.Location = new System.Drawing.Point(18, 202);
            this.grpAutImage.Name = "grpAutImage";
            this.grpAutImage.Size = new System.Drawing.Size(127, 71);
            this.grpAutImage.TabIndex = 1;
            this.grpAutImage.TabStop = false;
            this.grpAutImage.Text = "Auto Image (All Inputs)";
            // 
            // checkAutoImgAllInputs
            // 
            this.checkAutoImgAllInputs.AutoSize = true;
            this.checkAutoImgAllInputs.Location = new System.Drawing.Point(20, 31);
            this.checkAutoImgAllInputs.Name = "checkAutoImgAllInputs";
            this.checkAutoImgAllInputs.Size = new System.Drawing.Size(52, 17);
            this.checkAutoImgAllInputs.TabIndex = 0;
            this.checkAutoImgAllInputs.Text = "Apply";
            this.checkAutoImgAllInputs.UseVisualStyleBackColor = true;
            this.checkAutoImgAllInputs.Click += new System.EventHandler(this.checkAutoImgAllInputs_Click);
            // 
            // grpOutputConfig
            // 
            this.grpOutputConfig.Controls.Add(this.label33);
            this.grpOutputConfig.Controls.Add(this.label32);
            this.grpOutputConfig.Controls.Add(this.label31);
            this.grpOutputConfig.Controls.Add(this.label30);
            this.grpOutputConfig.Controls.Add(this.comboSyncPolarity);
            this.grpOutputConfig.Controls.Add(this.comboSyncFormat);
            this.grpOutputConfig.Controls.Add(this.comboRefreshRate);
            this.grpOutputConfig.Controls.Add(this.comboResolution);
            this.grpOutputConfig.Location = new System.Drawing.Point(18, 292);
            this.grpOutputConfig.Name = "grpOutputConfig";
            this.grpOutputConfig.Size = new System.Drawing.Size(297, 120);
            this.grpOutputConfig.TabIndex = 3;
            this.grpOutputConfig.TabStop = false;
            this.grpOutputConfig.Text = "Output Configuration";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(170, 64);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(68, 13);
            this.label33.TabIndex = 7;
            this.label33.Text = "Sync Polarity";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(17, 64);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(66, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Sync Format";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(170, 15);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(70, 13);
            this.label31.TabIndex = 5;
            this.label31.Text = "Refresh Rate";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(17, 15);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(57, 13);
            this.label30.TabIndex = 4;
            this.label30.Text = "Resolution";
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
            this.comboSyncPolarity.Location = new System.Drawing.Point(170, 81);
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
            "Y_R_Y_B_Y"});
            this.comboSyncFormat.Location = new System.Drawing.Point(18, 81);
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
            "50 Hz",
            "60 Hz",
            "72 Hz",
            "96 Hz",
            "100 Hz",
            "120 Hz"});
            this.comboRefreshRate.Location = new System.Drawing.Point(170, 32);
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
            "1280 x 1024",
            "1360 x 765",
            "1365 x 768",
            "1365 x 1024",
            "1366 x 768",
            "1400 x 1050",
            "1600 x 1200",
            "480p",
            "576p",
            "720p",
            "1080i",
            "1080p",
            "1440 x 900",
            "1680 x 1050",
            "1280 x 800"});
            this.comboResolution.Location = new System.Drawing.Point(18, 32);
            this.comboResolution.Name = "comboResolution";
            this.comboResolution.Size = new System.Drawing.Size(109, 21);
            this.comboResolution.TabIndex = 0;
            this.comboResolution.SelectionChangeCommitted += new System.EventHandler(this.comboResolution_SelectionChangeCommitted);
            // 
            // grpOSD
            // 
            this.grpOSD.Location = new System.Drawing.Point(608, 274);
            this.grpOSD.Name = "grpOSD";
            this.grpOSD.Size = new System.Drawing.Size(140, 120);
            this.grpOSD.TabIndex = 5;
            this.grpOSD.TabStop = false;
            this.grpOSD.Text = "OSD";
            this.grpOSD.Visible = false;
            // 
            // grpPipAudioFollow
            // 
            this.grpPipAudioFollow.Controls.Add(this.btnToggleAudioSource);
            this.grpPipAudioFollow.Controls.Add(this.radioAudioFollowPIP);
            this.grpPipAudioFollow.Controls.Add(this.radioAudioFollowMain);
            this.grpPipAudioFollow.Location = new System.Drawing.Point(18, 519);
            this.grpPipAudioFollow.Name = "grpPipAudioFollow";
            this.grpPipAudioFollow.Size = new System.Drawing.Size(154, 106);
            this.grpPipAudioFollow.TabIndex = 4;
            this.grpPipAudioFollow.TabStop = false;
            this.grpPipAudioFollow.Text = "PIP Audio Follow";
            // 
            // btnToggleAudioSource
            // 
            this.btnToggleAudioSource.Location = new System.Drawing.Point(21, 63);
            this.btnToggleAudioSource.Name = "btnToggleAudioSource";
            this.btnToggleAudioSource.Size = new System.Drawing.Size(111, 34);
            this.btnToggleAudioSource.TabIndex = 2;
            this.btnToggleAudioSource.Text = "Toggle Audio Source";
            this.btnToggleAudioSource.UseVisualStyleBackColor = true;
            this.btnToggleAudioSource.Click += new System.EventHandler(this.buttonToggleAudioSource_Click);
            // 
            // radioAudioFollowPIP
            // 
            this.radioAudioFollowPIP.AutoSize = true;
            this.radioAudioFollowPIP.Location = new System.Drawing.Point(75, 31);
            this.radioAudioFollowPIP.Name = "radioAudioFollowPIP";
            this.radioAudioFollowPIP.Size = new System.Drawing.Size(42, 17);
            this.radioAudioFollowPIP.TabIndex = 1;
            this.radioAudioFollowPIP.TabStop = true;
            this.radioAudioFollowPIP.Tag = "2";
            this.radioAudioFollowPIP.Text = "PIP";
            this.radioAudioFollowPIP.UseVisualStyleBackColor = true;
            this.radioAudioFollowPIP.Click += new System.EventHandler(this.radioPipAudioFollow_Click);
            // 
            // radioAudioFollowMain
            // 
            this.radioAudioFollowMain.AutoSize = true;
            this.radioAudioFollowMain.Location = new System.Drawing.Point(20, 31);
            this.radioAudioFollowMain.Name = "radioAudioFollowMain";
            this.radioAudioFollowMain.Size = new System.Drawing.Size(48, 17);
            this.radioAudioFollowMain.TabIndex = 0;
            this.radioAudioFollowMain.TabStop = true;
            this.radioAudioFollowMain.Tag = "1";
            this.radioAudioFollowMain.Text = "Main";
            this.radioAudioFollowMain.UseVisualStyleBackColor = true;
            this.radioAudioFollowMain.Click += new System.EventHandler(this.radioPipAudioFollow_Click);
            // 
            // tabAdvancedSetup
            // 
            this.tabAdvancedSetup.BackColor = System.Drawing.SystemColors.Control;
            this.tabAdvancedSetup.Controls.Add(this.groupBoxAspectMode);
            this.tabAdvancedSetup.Controls.Add(this.grpAdvancedOptions);
            this.tabAdvancedSetup.Controls.Add(this.grpRGBDelay);
            this.tabAdvancedSetup.Controls.Add(this.grpTestPattern);
            this.tabAdvancedSetup.Location = new System.Drawing.Point(4, 22);
            this.tabAdvancedSetup.Name = "tabAdvancedSetup";
            this.tabAdvancedSetup.Size = new System.Drawing.Size(785, 640);
            this.tabAdvancedSetup.TabIndex = 2;
            this.tabAdvancedSetup.Text = "Advanced Settings";
            // 
            // groupBoxAspectMode
            // 
            this.groupBoxAspectMode.Controls.Add(this.radioBtnAspectModeFollow);
            this.groupBoxAspectMode.Controls.Add(this.radioBtnAspectModeFill);
            this.groupBoxAspectMode.Location = new System.Drawing.Point(24, 334);
            this.groupBoxAspectMode.Name = "groupBoxAspectMode";
            this.groupBoxAspectMode.Size = new System.Drawing.Size(133, 90);
            this.groupBoxAspectMode.TabIndex = 72;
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
            this.radioBtnAspectModeFill.Location = new System.Drawing.Point(12, 19);
            this.radioBtnAspectModeFill.Name = "radioBtnAspectModeFill";
            this.radioBtnAspectModeFill.Size = new System.Drawing.Size(37, 17);
            this.radioBtnAspectModeFill.TabIndex = 0;
            this.radioBtnAspectModeFill.TabStop = true;
            this.radioBtnAspectModeFill.Text = "Fill";
            this.radioBtnAspectModeFill.UseVisualStyleBackColor = true;
            this.radioBtnAspectModeFill.Click += new System.EventHandler(this.radioBtnAspectModeFill_Click);
            // 
            // grpAdvancedOptions
            // 
            this.grpAdvancedOptions.Controls.Add(this.radioButtonExecutiveMode1);
            this.grpAdvancedOptions.Controls.Add(this.radioButtonExecutiveMode2);
            this.grpAdvancedOptions.Controls.Add(this.checkBoxExecuteMode);
            this.grpAdvancedOptions.Controls.Add(this.checkRefreshLock);
            this.grpAdvancedOptions.Controls.Add(this.checkEnhancedMode);
            this.grpAdvancedOptions.Controls.Add(this.checkAutoMemories);
            this.grpAdvancedOptions.Controls.Add(this.checkAutoSwitching);
            this.grpAdvancedOptions.Controls.Add(this.checkBlueMode);
            this.grpAdvancedOptions.Location = new System.Drawing.Point(24, 35);
            this.grpAdvancedOptions.Name = "grpAdvancedOptions";
            this.grpAdvancedOptions.Size = new System.Drawing.Size(133, 276);
            this.grpAdvancedOptions.TabIndex = 2;
            this.grpAdvancedOptions.TabStop = false;
            this.grpAdvancedOptions.Text = "Advanced Functions";
            // 
            // radioButtonExecutiveMode1
            // 
            this.radioButtonExecutiveMode1.AutoSize = true;
            this.radioButtonExecutiveMode1.Location = new System.Drawing.Point(35, 214);
            this.radioButtonExecutiveMode1.Name = "radioButtonExecutiveMode1";
            this.radioButtonExecutiveMode1.Size = new System.Drawing.Size(61, 17);
            this.radioButtonExecutiveMode1.TabIndex = 9;
            this.radioButtonExecutiveMode1.TabStop = true;
            this.radioButtonExecutiveMode1.Text = "Mode 1";
            this.radioButtonExecutiveMode1.UseVisualStyleBackColor = true;
            this.radioButtonExecutiveMode1.Click += new System.EventHandler(this.OnExecutiveMode_Click);
            // 
            // radioButtonExecutiveMode2
            // 
            this.radioButtonExecutiveMode2.AutoSize = true;
            this.radioButtonExecutiveMode2.Location = new System.Drawing.Point(35, 241);
            this.radioButtonExecutiveMode2.Name = "radioButtonExecutiveMode2";
            this.radioButtonExecutiveMode2.Size = new System.Drawing.Size(61, 17);
            this.radioButtonExecutiveMode2.TabIndex = 8;
            this.radioButtonExecutiveMode2.TabStop = true;
            this.radioButtonExecutiveMode2.Text = "Mode 2";
            this.radioButtonExecutiveMode2.UseVisualStyleBackColor = true;
            this.radioButtonExecutiveMode2.Click += new System.EventHandler(this.OnExecutiveMode_Click);
            // 
            // checkBoxExecuteMode
            // 
            this.checkBoxExecuteMode.AutoSize = true;
            this.checkBoxExecuteMode.Location = new System.Drawing.Point(12, 187);
            this.checkBoxExecuteMode.Name = "checkBoxExecuteMode";
            this.checkBoxExecuteMode.Size = new System.Drawing.Size(103, 17);
            this.checkBoxExecuteMode.TabIndex = 10;
            this.checkBoxExecuteMode.Text = "Executive Mode";
            this.checkBoxExecuteMode.UseVisualStyleBackColor = true;
            this.checkBoxExecuteMode.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkRefreshLock
            // 
            this.checkRefreshLock.AutoSize = true;
            this.checkRefreshLock.Location = new System.Drawing.Point(12, 155);
            this.checkRefreshLock.Name = "checkRefreshLock";
            this.checkRefreshLock.Size = new System.Drawing.Size(90, 17);
            this.checkRefreshLock.TabIndex = 5;
            this.checkRefreshLock.Text = "Refresh Lock";
            this.checkRefreshLock.UseVisualStyleBackColor = true;
            this.checkRefreshLock.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkEnhancedMode
            // 
            this.checkEnhancedMode.AutoSize = true;
            this.checkEnhancedMode.Location = new System.Drawing.Point(12, 91);
            this.checkEnhancedMode.Name = "checkEnhancedMode";
            this.checkEnhancedMode.Size = new System.Drawing.Size(105, 17);
            this.checkEnhancedMode.TabIndex = 3;
            this.checkEnhancedMode.Text = "Enhanced Mode";
            this.checkEnhancedMode.UseVisualStyleBackColor = true;
            this.checkEnhancedMode.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkAutoMemories
            // 
            this.checkAutoMemories.AutoSize = true;
            this.checkAutoMemories.Location = new System.Drawing.Point(12, 123);
            this.checkAutoMemories.Name = "checkAutoMemories";
            this.checkAutoMemories.Size = new System.Drawing.Size(96, 17);
            this.checkAutoMemories.TabIndex = 4;
            this.checkAutoMemories.Text = "Auto Memories";
            this.checkAutoMemories.UseVisualStyleBackColor = true;
            this.checkAutoMemories.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkAutoSwitching
            // 
            this.checkAutoSwitching.AutoSize = true;
            this.checkAutoSwitching.Location = new System.Drawing.Point(12, 59);
            this.checkAutoSwitching.Name = "checkAutoSwitching";
            this.checkAutoSwitching.Size = new System.Drawing.Size(97, 17);
            this.checkAutoSwitching.TabIndex = 2;
            this.checkAutoSwitching.Text = "Auto Switching";
            this.checkAutoSwitching.UseVisualStyleBackColor = true;
            this.checkAutoSwitching.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkBlueMode
            // 
            this.checkBlueMode.AutoSize = true;
            this.checkBlueMode.Location = new System.Drawing.Point(12, 27);
            this.checkBlueMode.Name = "checkBlueMode";
            this.checkBlueMode.Size = new System.Drawing.Size(77, 17);
            this.checkBlueMode.TabIndex = 1;
            this.checkBlueMode.Text = "Blue Mode";
            this.checkBlueMode.UseVisualStyleBackColor = true;
            this.checkBlueMode.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // grpRGBDelay
            // 
            this.grpRGBDelay.Controls.Add(this.label36);
            this.grpRGBDelay.Controls.Add(this.label35);
            this.grpRGBDelay.Controls.Add(this.lblRGBDelay);
            this.grpRGBDelay.Controls.Add(this.trackRGBDelay);
            this.grpRGBDelay.Location = new System.Drawing.Point(374, 35);
            this.grpRGBDelay.Name = "grpRGBDelay";
            this.grpRGBDelay.Size = new System.Drawing.Size(103, 276);
            this.grpRGBDelay.TabIndex = 1;
            this.grpRGBDelay.TabStop = false;
            this.grpRGBDelay.Text = "RGB Delay";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(10, 42);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(13, 13);
            this.label36.TabIndex = 3;
            this.label36.Text = "5";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 174);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(13, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "0";
            // 
            // lblRGBDelay
            // 
            this.lblRGBDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRGBDelay.Location = new System.Drawing.Point(30, 17);
            this.lblRGBDelay.Name = "lblRGBDelay";
            this.lblRGBDelay.Size = new System.Drawing.Size(35, 18);
            this.lblRGBDelay.TabIndex = 0;
            this.lblRGBDelay.Text = "0";
            this.lblRGBDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackRGBDelay
            // 
            this.trackRGBDelay.LargeChange = 2;
            this.trackRGBDelay.Location = new System.Drawing.Point(26, 35);
            this.trackRGBDelay.Name = "trackRGBDelay";
            this.trackRGBDelay.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackRGBDelay.Size = new System.Drawing.Size(45, 159);
            this.trackRGBDelay.TabIndex = 1;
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
            this.grpTestPattern.Location = new System.Drawing.Point(186, 35);
            this.grpTestPattern.Name = "grpTestPattern";
            this.grpTestPattern.Size = new System.Drawing.Size(159, 276);
            this.grpTestPattern.TabIndex = 0;
            this.grpTestPattern.TabStop = false;
            this.grpTestPattern.Text = "Test Pattern";
            // 
            // pictureBoxTestPatterns
            // 
            this.pictureBoxTestPatterns.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTestPatterns.Image")));
            this.pictureBoxTestPatterns.Location = new System.Drawing.Point(29, 84);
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
            "Crop",
            "Alt Pixels",
            "Color Bars"});
            this.comboTestPatterns.Location = new System.Drawing.Point(21, 38);
            this.comboTestPatterns.Name = "comboTestPatterns";
            this.comboTestPatterns.Size = new System.Drawing.Size(116, 21);
            this.comboTestPatterns.TabIndex = 0;
            this.comboTestPatterns.SelectedIndexChanged += new System.EventHandler(this.comboTestPatterns_SelectedIndexChanged);
            this.comboTestPatterns.SelectionChangeCommitted += new System.EventHandler(this.comboTestPatterns_SelectionChangeCommitted);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // DVSControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "DVSControl";
            this.Size = new System.Drawing.Size(796, 668);
            this.Load += new System.EventHandler(this.DVSControl_Load);
            this.tabControlMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.screenOutput.ResumeLayout(false);
            this.contextMenuStripPIP.ResumeLayout(false);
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
            this.groupBoxVolume.ResumeLayout(false);
            this.groupBoxVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).EndInit();
            this.grpIOControl.ResumeLayout(false);
            this.grpIOControl.PerformLayout();
            this.grpPipControls.ResumeLayout(false);
            this.grpPipInputs.ResumeLayout(false);
            this.grpInputs.ResumeLayout(false);
            this.grpSelectAV.ResumeLayout(false);
            this.tabIOConfig.ResumeLayout(false);
            this.tabIOConfig.PerformLayout();
            this.groupEDIDEmulation.ResumeLayout(false);
            this.groupEDIDEmulation.PerformLayout();
            this.grpSdiFieldFlip.ResumeLayout(false);
            this.grpSdiFieldFlip.PerformLayout();
            this.grpInputConfiguration.ResumeLayout(false);
            this.grpInputConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInputConfig)).EndInit();
            this.grpAutImage.ResumeLayout(false);
            this.grpAutImage.PerformLayout();
            this.grpOutputConfig.ResumeLayout(false);
            this.grpOutputConfig.PerformLayout();
            this.grpPipAudioFollow.ResumeLayout(false);
            this.grpPipAudioFollow.PerformLayout();
            this.tabAdvancedSetup.ResumeLayout(false);
            this.groupBoxAspectMode.ResumeLayout(false);
            this.groupBoxAspectMode.PerformLayout();
            this.grpAdvancedOptions.ResumeLayout(false);
            this.grpAdvancedOptions.PerformLayout();
            this.grpRGBDelay.ResumeLayout(false);
            this.grpRGBDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackRGBDelay)).EndInit();
            this.grpTestPattern.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPatterns)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
