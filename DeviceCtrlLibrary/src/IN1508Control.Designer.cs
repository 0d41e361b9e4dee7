using System;
using System.Drawing;
using System.Windows.Forms;


namespace DeviceCtrlLibrary
{
    public partial class IN1508Control : DeviceControl
    {
        /// <summary>
        /// Designer-built layout; Suspend/BeginInit pairs must match the Resume/EndInit calls at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabControl = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAutoImage = new System.Windows.Forms.Button();
            this.checkFreeze = new System.Windows.Forms.CheckBox();
            this.comboPIPSize = new System.Windows.Forms.ComboBox();
            this.comboAspectRatio = new System.Windows.Forms.ComboBox();
            this.numericUpDnInputSampling = new DeviceCtrlLibrary.NumericUpDnWithUpDnBtnEventHandlers();
            this.hScrollBarPan = new System.Windows.Forms.HScrollBar();
            this.numericUpDnSize = new DeviceCtrlLibrary.NumericUpDnWithUpDnBtnEventHandlers();
            this.numericUpDnImageCtrls = new DeviceCtrlLibrary.NumericUpDnWithUpDnBtnEventHandlers();
            this.vScrollBarPan = new System.Windows.Forms.VScrollBar();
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
            this.grpAVMute = new System.Windows.Forms.GroupBox();
            this.checkMuteAudio = new System.Windows.Forms.CheckBox();
            this.checkMuteVideo = new System.Windows.Forms.CheckBox();
            this.lblOutputView = new System.Windows.Forms.Label();
            this.groupBoxVolume = new System.Windows.Forms.GroupBox();
            this.lblVolumePlus = new System.Windows.Forms.Label();
            this.trackVolume = new System.Windows.Forms.TrackBar();
            this.lblVolMinus = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.groupBoxInfoOutput = new System.Windows.Forms.GroupBox();
            this.lblStandard = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblOutputFormat = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.screenOutput = new System.Windows.Forms.Panel();
            this.btnPipWindow = new System.Windows.Forms.Button();
            this.contextMenuStripPIP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeToFullScreenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.positionAtCenterScreenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOutput = new System.Windows.Forms.Button();
            this.contextMenuStripInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeToFullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionAtCenterScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpIOControl = new System.Windows.Forms.GroupBox();
            this.grpInputs = new System.Windows.Forms.GroupBox();
            this.lblCtrlInp8Format = new System.Windows.Forms.Label();
            this.lblCtrlInp6Format = new System.Windows.Forms.Label();
            this.lblCtrlInp5Format = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblCtrlInp7Format = new System.Windows.Forms.Label();
            this.lblCtrlInp4Format = new System.Windows.Forms.Label();
            this.btnInput8 = new System.Windows.Forms.RadioButton();
            this.lblCtrlInp3Format = new System.Windows.Forms.Label();
            this.btnInput7 = new System.Windows.Forms.RadioButton();
            this.lblCtrlInp2Format = new System.Windows.Forms.Label();
            this.btnInput6 = new System.Windows.Forms.RadioButton();
            this.lblCtrlInp1Format = new System.Windows.Forms.Label();
            this.btnInput5 = new System.Windows.Forms.RadioButton();
            this.label52 = new System.Windows.Forms.Label();
            this.btnInput4 = new System.Windows.Forms.RadioButton();
            this.btnInput3 = new System.Windows.Forms.RadioButton();
            this.btnInput2 = new System.Windows.Forms.RadioButton();
            this.btnInput1 = new System.Windows.Forms.RadioButton();
            this.grpSelectAV = new System.Windows.Forms.GroupBox();
            this.btnSelectBoth = new System.Windows.Forms.Button();
            this.btnSelectAudio = new System.Windows.Forms.Button();
            this.btnSelectVideo = new System.Windows.Forms.Button();
            this.grpPIPCtrls = new System.Windows.Forms.GroupBox();
            this.radioPIPOn = new System.Windows.Forms.RadioButton();
            this.radioPIPOff = new System.Windows.Forms.RadioButton();
            this.btnPIPSwap = new System.Windows.Forms.Button();
            this.tabIOConfig = new System.Windows.Forms.TabPage();
            this.groupEDIDEmulation = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboEDIDRefreshRate = new System.Windows.Forms.ComboBox();
            this.comboEDIDResolution = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDnAudioLevel = new DeviceCtrlLibrary.NumericUpDnWithUpDnBtnEventHandlers();
            this.grpAudioLevel = new System.Windows.Forms.GroupBox();
            this.trackBarAudioGain = new System.Windows.Forms.TrackBar();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblAudioLevel = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.grpOutputConfig = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.comboSyncPolarity = new System.Windows.Forms.ComboBox();
            this.comboSyncFormat = new System.Windows.Forms.ComboBox();
            this.comboRefreshRate = new System.Windows.Forms.ComboBox();
            this.comboResolution = new System.Windows.Forms.ComboBox();
            this.radioIocInput2 = new System.Windows.Forms.RadioButton();
            this.radioIocInput3 = new System.Windows.Forms.RadioButton();
            this.radioIocInput1 = new System.Windows.Forms.RadioButton();
            this.label29 = new System.Windows.Forms.Label();
            this.radioIocInput4 = new System.Windows.Forms.RadioButton();
            this.grpPipAudioFollow = new System.Windows.Forms.GroupBox();
            this.btnToggleAudioSource = new System.Windows.Forms.Button();
            this.radioAudioFollowPIP = new System.Windows.Forms.RadioButton();
            this.radioAudioFollowMain = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lblAudioLevelNote = new System.Windows.Forms.Label();
            this.lblCurrentAudioInput = new System.Windows.Forms.Label();
            this.dataGridViewInputConfig = new System.Windows.Forms.DataGridView();
            this.ColumnInput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAudioLevel = new DeviceCtrlLibrary.DataGridViewNumericUpDownColumn();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboVidFormat = new System.Windows.Forms.ComboBox();
            this.tabAdvancedSetup = new System.Windows.Forms.TabPage();
            this.grpAdvancedOptions = new System.Windows.Forms.GroupBox();
            this.radioButtonExecutiveMode1 = new System.Windows.Forms.RadioButton();
            this.radioButtonExecutiveMode2 = new System.Windows.Forms.RadioButton();
            this.checkBoxExecuteMode = new System.Windows.Forms.CheckBox();
            this.checkDVIAutoDetect = new System.Windows.Forms.CheckBox();
            this.checkIRReceiverEnable = new System.Windows.Forms.CheckBox();
            this.checkAudioDelay = new System.Windows.Forms.CheckBox();
            this.checkFadeMode = new System.Windows.Forms.CheckBox();
            this.checkBlueMode = new System.Windows.Forms.CheckBox();
            this.grpRGBDelay = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lblRGBDelay = new System.Windows.Forms.Label();
            this.trackRGBDelay = new System.Windows.Forms.TrackBar();
            this.grpTestPattern = new System.Windows.Forms.GroupBox();
            this.comboTestPatterns = new System.Windows.Forms.ComboBox();
            this.pictureBoxTestPatterns = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnInputSampling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnImageCtrls)).BeginInit();
            this.groupBoxPicture.SuspendLayout();
            this.grpAVMute.SuspendLayout();
            this.groupBoxVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).BeginInit();
            this.groupBoxInfoOutput.SuspendLayout();
            this.screenOutput.SuspendLayout();
            this.contextMenuStripPIP.SuspendLayout();
            this.contextMenuStripInput.SuspendLayout();
            this.grpIOControl.SuspendLayout();
            this.grpInputs.SuspendLayout();
            this.grpSelectAV.SuspendLayout();
            this.grpPIPCtrls.SuspendLayout();
            this.tabIOConfig.SuspendLayout();
            this.groupEDIDEmulation.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioLevel)).BeginInit();
            this.grpAudioLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAudioGain)).BeginInit();
            this.grpOutputConfig.SuspendLayout();
            this.grpPipAudioFollow.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInputConfig)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.tabAdvancedSetup.SuspendLayout();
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
            this.tabControlMain.Location = new System.Drawing.Point(3, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(776, 685);
            this.tabControlMain.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.SystemColors.Control;
            this.tabControl.Controls.Add(this.groupBox2);
            this.tabControl.Controls.Add(this.comboPIPSize);
            this.tabControl.Controls.Add(this.comboAspectRatio);
            this.tabControl.Controls.Add(this.numericUpDnInputSampling);
            this.tabControl.Controls.Add(this.hScrollBarPan);
            this.tabControl.Controls.Add(this.numericUpDnSize);
            this.tabControl.Controls.Add(this.numericUpDnImageCtrls);
            this.tabControl.Controls.Add(this.vScrollBarPan);
            this.tabControl.Controls.Add(this.groupBoxPicture);
            this.tabControl.Controls.Add(this.grpAVMute);
            this.tabControl.Controls.Add(this.lblOutputView);
            this.tabControl.Controls.Add(this.groupBoxVolume);
            this.tabControl.Controls.Add(this.groupBoxInfoOutput);
            this.tabControl.Controls.Add(this.screenOutput);
            this.tabControl.Controls.Add(this.grpIOControl);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(4, 22);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabControl.Size = new System.Drawing.Size(768, 659);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "Control";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnAutoImage);
            this.groupBox2.Controls.Add(this.checkFreeze);
            this.groupBox2.Location = new System.Drawing.Point(560, 280);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(95, 75);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Image Controls";
            // 
            // btnAutoImage
            // 
            this.btnAutoImage.Location = new System.Drawing.Point(10, 46);
            this.btnAutoImage.Name = "btnAutoImage";
            this.btnAutoImage.Size = new System.Drawing.Size(74, 23);
            this.btnAutoImage.TabIndex = 33;
            this.btnAutoImage.Text = "Auto Image";
            this.toolTip.SetToolTip(this.btnAutoImage, "Auto Image applies  to Input 6 or 7 only");
            this.btnAutoImage.UseVisualStyleBackColor = true;
            this.btnAutoImage.Click += new System.EventHandler(this.btnAutoImage_Click);
            // 
            // checkFreeze
            // 
            this.checkFreeze.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkFreeze.Location = new System.Drawing.Point(10, 17);
            this.checkFreeze.Name = "checkFreeze";
            this.checkFreeze.Size = new System.Drawing.Size(74, 23);
            this.checkFreeze.TabIndex = 0;
            this.checkFreeze.Text = "Freeze";
            this.checkFreeze.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkFreeze.UseVisualStyleBackColor = true;
            this.checkFreeze.CheckedChanged += new System.EventHandler(this.checkFreeze_CheckedChanged);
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
            this.comboPIPSize.Location = new System.Drawing.Point(427, 194);
            this.comboPIPSize.Name = "comboPIPSize";
            this.comboPIPSize.Size = new System.Drawing.Size(113, 21);
            this.comboPIPSize.TabIndex = 30;
            this.comboPIPSize.Visible = false;
            this.comboPIPSize.SelectionChangeCommitted += new System.EventHandler(this.comboPIPSize_SelectionChangeCommitted);
            // 
            // comboAspectRatio
            // 
            this.comboAspectRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAspectRatio.FormattingEnabled = true;
            this.comboAspectRatio.Items.AddRange(new object[] {
            "4:3",
            "16:9"});
            this.comboAspectRatio.Location = new System.Drawing.Point(472, 167);
            this.comboAspectRatio.Name = "comboAspectRatio";
            this.comboAspectRatio.Size = new System.Drawing.Size(67, 21);
            this.comboAspectRatio.TabIndex = 31;
            this.comboAspectRatio.Visible = false;
            this.comboAspectRatio.SelectionChangeCommitted += new System.EventHandler(this.comboAspectRatio_SelectionChangeCommitted);
            // 
            // numericUpDnInputSampling
            // 
            this.numericUpDnInputSampling.CallBase = true;
            this.numericUpDnInputSampling.Location = new System.Drawing.Point(480, 25);
            this.numericUpDnInputSampling.Name = "numericUpDnInputSampling";
            this.numericUpDnInputSampling.Size = new System.Drawing.Size(59, 20);
            this.numericUpDnInputSampling.TabIndex = 29;
            this.numericUpDnInputSampling.Visible = false;
            this.numericUpDnInputSampling.UpButtonClicked += new System.EventHandler(this.numericUpDnInputSampling_UpButtonClicked);
            this.numericUpDnInputSampling.DownButtonClicked += new System.EventHandler(this.numericUpDnInputSampling_DownButtonClicked);
            this.numericUpDnInputSampling.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnInputSampling_KeyUp);
            this.numericUpDnInputSampling.Leave += new System.EventHandler(this.numericUpDnInputSampling_Leave);
            this.numericUpDnInputSampling.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnInputSampling_MouseUp);
            // 
            // hScrollBarPan
            // 
            this.hScrollBarPan.Location = new System.Drawing.Point(497, 129);
            this.hScrollBarPan.Minimum = 1;
            this.hScrollBarPan.Name = "hScrollBarPan";
            this.hScrollBarPan.Size = new System.Drawing.Size(16, 18);
            this.hScrollBarPan.TabIndex = 30;
            this.hScrollBarPan.Value = 2;
            this.hScrollBarPan.Visible = false;
            this.hScrollBarPan.ValueChanged += new System.EventHandler(this.hScrollBarPan_ValueChanged);
            // 
            // numericUpDnSize
            // 
            this.numericUpDnSize.CallBase = false;
            this.numericUpDnSize.Location = new System.Drawing.Point(475, 61);
            this.numericUpDnSize.Name = "numericUpDnSize";
            this.numericUpDnSize.ReadOnly = true;
            this.numericUpDnSize.Size = new System.Drawing.Size(64, 20);
            this.numericUpDnSize.TabIndex = 28;
            this.numericUpDnSize.Visible = false;
            this.numericUpDnSize.UpButtonClicked += new System.EventHandler(this.numericUpDnSize_UpButtonClicked);
            this.numericUpDnSize.DownButtonClicked += new System.EventHandler(this.numericUpDnSize_DownButtonClicked);
            // 
            // numericUpDnImageCtrls
            // 
            this.numericUpDnImageCtrls.CallBase = true;
            this.numericUpDnImageCtrls.Location = new System.Drawing.Point(463, 96);
            this.numericUpDnImageCtrls.Name = "numericUpDnImageCtrls";
            this.numericUpDnImageCtrls.Size = new System.Drawing.Size(76, 20);
            this.numericUpDnImageCtrls.TabIndex = 26;
            this.numericUpDnImageCtrls.Visible = false;
            this.numericUpDnImageCtrls.UpButtonClicked += new System.EventHandler(this.numericUpDnImageCtrls_UpButtonClicked);
            this.numericUpDnImageCtrls.DownButtonClicked += new System.EventHandler(this.numericUpDnImageCtrls_DownButtonClicked);
            this.numericUpDnImageCtrls.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnImageCtrls_KeyUp);
            this.numericUpDnImageCtrls.Leave += new System.EventHandler(this.numericUpDnImageCtrls_Leave);
            this.numericUpDnImageCtrls.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnImageCtrls_MouseUp);
            // 
            // vScrollBarPan
            // 
            this.vScrollBarPan.Location = new System.Drawing.Point(523, 129);
            this.vScrollBarPan.Name = "vScrollBarPan";
            this.vScrollBarPan.Size = new System.Drawing.Size(16, 18);
            this.vScrollBarPan.TabIndex = 27;
            this.vScrollBarPan.Visible = false;
            this.vScrollBarPan.ValueChanged += new System.EventHandler(this.vScrollBarPan_ValueChanged);
            // 
            // groupBoxPicture
            // 
            this.groupBoxPicture.Controls.Add(this.lsvImageZoomPan);
            this.groupBoxPicture.Controls.Add(this.lsvInpSettings);
            this.groupBoxPicture.Controls.Add(this.lsvImageControls);
            this.groupBoxPicture.Location = new System.Drawing.Point(35, 439);
            this.groupBoxPicture.Name = "groupBoxPicture";
            this.groupBoxPicture.Size = new System.Drawing.Size(720, 218);
            this.groupBoxPicture.TabIndex = 25;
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
            new System.Windows.Forms.ListViewItem(new string[] {
            "Zoom In/Out",
            "",
            "N/A"},-1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Left/Right Pan",
            "",
            "N/A"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Up/Down Pan",
            "",
            "N/A"}, -1)});
            this.lsvImageZoomPan.Location = new System.Drawing.Point(485, 15);
            this.lsvImageZoomPan.Name = "lsvImageZoomPan";
            this.lsvImageZoomPan.Size = new System.Drawing.Size(220, 198);
            this.lsvImageZoomPan.SubItemIndex = 0;
            this.lsvImageZoomPan.TabIndex = 2;
            this.lsvImageZoomPan.UseCompatibleStateImageBehavior = false;
            this.lsvImageZoomPan.View = System.Windows.Forms.View.Details;
            this.lsvImageZoomPan.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvImageZoomPan_SubItemClicked);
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
            new System.Windows.Forms.ListViewItem(new string[] {
            "Pixel Phase",
            "",
            "0/31"},-1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Total Pixel",
            "",
            "Variable"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Active Pixel",
            "",
            "Variable"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Active Lines",
            "",
            "Variable"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Horz. Start",
            "",
            "Variable"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                            "Vert. Start",
                            "",
                            "Variable"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Aspect Ratio",
            "",
            "4:3/16:9"},-1)});
            this.lsvInpSettings.Location = new System.Drawing.Point(248, 15);
            this.lsvInpSettings.Name = "lsvInpSettings";
            this.lsvInpSettings.Size = new System.Drawing.Size(220, 198);
            this.lsvInpSettings.SubItemIndex = 0;
            this.lsvInpSettings.TabIndex = 1;
            this.lsvInpSettings.UseCompatibleStateImageBehavior = false;
            this.lsvInpSettings.View = System.Windows.Forms.View.Details;
            this.lsvInpSettings.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvInpSettings_SubItemClicked);
            // 
            // columnHdrInpSettings
            // 
            this.columnHdrInpSettings.Text = "Input Settings";
            this.columnHdrInpSettings.Width = 80;
            // 
            // columnHdrInpSettingsValue
            // 
            this.columnHdrInpSettingsValue.Text = "Value";
            this.columnHdrInpSettingsValue.Width = 64;
            // 
            // columnHdrInpSettingsMinMax
            // 
            this.columnHdrInpSettingsMinMax.Text = "Min/Max";
            this.columnHdrInpSettingsMinMax.Width = 71;
            // 
            // lsvImageControls
            // 
            this.lsvImageControls.AllowColumnReorder = true;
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
            new System.Windows.Forms.ListViewItem(new string[] {
            "Color",
            "",
            "0/128"},-1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Tint",
            "",
            "0/128"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Brightness",
            "",
            "0/128"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Contrast",
            "",
            "0/128"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Sharpness",
            "",
            "0/128"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Horz. Position",
            "",
            "0/2048"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Position",
            "",
            "0/2048"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Horz. Size",
            "",
            "0/4095"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "Vert. Size",
            "",
            "0/4095"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                            "Pip Size",
                            "",
                            "n/a"}, -1)});
            this.lsvImageControls.Location = new System.Drawing.Point(14, 15);
            this.lsvImageControls.Name = "lsvImageControls";
            this.lsvImageControls.Size = new System.Drawing.Size(217, 198);
            this.lsvImageControls.SubItemIndex = 0;
            this.lsvImageControls.TabIndex = 0;
            this.lsvImageControls.UseCompatibleStateImageBehavior = false;
            this.lsvImageControls.View = System.Windows.Forms.View.Details;
            this.lsvImageControls.SubItemClicked += new ExtendedSubItemEventHandler(this.lsvImageControls_SubItemClicked);
            // 
            // columnHdrImage
            // 
            this.columnHdrImage.Text = "Image";
            this.columnHdrImage.Width = 74;
            // 
            // columnHdrImgValue
            // 
            this.columnHdrImgValue.Text = "Value";
            this.columnHdrImgValue.Width = 72;
            // 
            // columnHdrImgMinMax
            // 
            this.columnHdrImgMinMax.Text = "Min/Max";
            this.columnHdrImgMinMax.Width = 66;
            // 
            // grpAVMute
            // 
            this.grpAVMute.Controls.Add(this.checkMuteAudio);
            this.grpAVMute.Controls.Add(this.checkMuteVideo);
            this.grpAVMute.Location = new System.Drawing.Point(560, 358);
            this.grpAVMute.Name = "grpAVMute";
            this.grpAVMute.Size = new System.Drawing.Size(95, 77);
            this.grpAVMute.TabIndex = 4;
            this.grpAVMute.TabStop = false;
            this.grpAVMute.Text = "Mute";
            // 
            // checkMuteAudio
            // 
            this.checkMuteAudio.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteAudio.Location = new System.Drawing.Point(10, 46);
            this.checkMuteAudio.Name = "checkMuteAudio";
            this.checkMuteAudio.Size = new System.Drawing.Size(74, 23);
            this.checkMuteAudio.TabIndex = 1;
            this.checkMuteAudio.Text = "Audio";
            this.checkMuteAudio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteAudio.UseVisualStyleBackColor = true;
            this.checkMuteAudio.Click += new System.EventHandler(this.checkMuteAudio_Click);
            // 
            // checkMuteVideo
            // 
            this.checkMuteVideo.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMuteVideo.Location = new System.Drawing.Point(10, 17);
            this.checkMuteVideo.Name = "checkMuteVideo";
            this.checkMuteVideo.Size = new System.Drawing.Size(74, 23);
            this.checkMuteVideo.TabIndex = 0;
            this.checkMuteVideo.Text = "Video";
            this.checkMuteVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMuteVideo.UseVisualStyleBackColor = true;
            this.checkMuteVideo.Click += new System.EventHandler(this.checkMuteVideo_Click);
            // 
            // lblOutputView
            // 
            this.lblOutputView.AutoSize = true;
            this.lblOutputView.ForeColor = System.Drawing.Color.Blue;
            this.lblOutputView.Location = new System.Drawing.Point(12, 2);
            this.lblOutputView.Name = "lblOutputView";
            this.lblOutputView.Size = new System.Drawing.Size(65, 13);
            this.lblOutputView.TabIndex = 9;
            this.lblOutputView.Text = "Output View";
            // 
            // groupBoxVolume
            // 
            this.groupBoxVolume.Controls.Add(this.lblVolumePlus);
            this.groupBoxVolume.Controls.Add(this.trackVolume);
            this.groupBoxVolume.Controls.Add(this.lblVolMinus);
            this.groupBoxVolume.Controls.Add(this.lblVolume);
            this.groupBoxVolume.Location = new System.Drawing.Point(668, 280);
            this.groupBoxVolume.Name = "groupBoxVolume";
            this.groupBoxVolume.Size = new System.Drawing.Size(85, 155);
            this.groupBoxVolume.TabIndex = 7;
            this.groupBoxVolume.TabStop = false;
            this.groupBoxVolume.Text = "Volume %";
            // 
            // lblVolumePlus
            // 
            this.lblVolumePlus.AutoSize = true;
            this.lblVolumePlus.Location = new System.Drawing.Point(4, 41);
            this.lblVolumePlus.Name = "lblVolumePlus";
            this.lblVolumePlus.Size = new System.Drawing.Size(25, 13);
            this.lblVolumePlus.TabIndex = 2;
            this.lblVolumePlus.Text = "100";
            // 
            // trackVolume
            // 
            this.trackVolume.Location = new System.Drawing.Point(34, 36);
            this.trackVolume.Maximum = 100;
            this.trackVolume.Name = "trackVolume";
            this.trackVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackVolume.Size = new System.Drawing.Size(45, 117);
            this.trackVolume.TabIndex = 0;
            this.trackVolume.TickFrequency = 4;
            this.trackVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackVolume.Scroll += new System.EventHandler(this.trackVolume_Scroll);
            this.trackVolume.ValueChanged += new System.EventHandler(this.trackVolume_ValueChanged);
            // 
            // lblVolMinus
            // 
            this.lblVolMinus.AutoSize = true;
            this.lblVolMinus.Location = new System.Drawing.Point(15, 133);
            this.lblVolMinus.Name = "lblVolMinus";
            this.lblVolMinus.Size = new System.Drawing.Size(13, 13);
            this.lblVolMinus.TabIndex = 1;
            this.lblVolMinus.Text = "0";
            // 
            // lblVolume
            // 
            this.lblVolume.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVolume.Location = new System.Drawing.Point(33, 14);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(45, 19);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "0";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxInfoOutput
            // 
            this.groupBoxInfoOutput.Controls.Add(this.lblStandard);
            this.groupBoxInfoOutput.Controls.Add(this.label4);
            this.groupBoxInfoOutput.Controls.Add(this.lblOutputFormat);
            this.groupBoxInfoOutput.Controls.Add(this.label1);
            this.groupBoxInfoOutput.Location = new System.Drawing.Point(427, 236);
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
            // screenOutput
            // 
            this.screenOutput.BackColor = System.Drawing.Color.Gray;
            this.screenOutput.Controls.Add(this.btnPipWindow);
            this.screenOutput.Controls.Add(this.btnOutput);
            this.screenOutput.Location = new System.Drawing.Point(15, 17);
            this.screenOutput.Name = "screenOutput";
            this.screenOutput.Size = new System.Drawing.Size(360, 260);
            this.screenOutput.TabIndex = 0;
            // 
            // btnPipWindow
            // 
            this.btnPipWindow.BackColor = System.Drawing.Color.LightBlue;
            this.btnPipWindow.ContextMenuStrip = this.contextMenuStripPIP;
            this.btnPipWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPipWindow.Location = new System.Drawing.Point(181, 11);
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
            this.sizeToFullScreenToolStripMenuItem1.Text = "Position at Origin (0, 0)";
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
            this.btnOutput.Location = new System.Drawing.Point(14, 24);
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
            this.sizeToFullScreenToolStripMenuItem.Text = "Position at Origin (0, 0)";
            this.sizeToFullScreenToolStripMenuItem.Click += new System.EventHandler(this.sizeToFullScreenToolStripMenuItemInput_Click);
            // 
            // positionAtCenterScreenToolStripMenuItem
            // 
            this.positionAtCenterScreenToolStripMenuItem.Name = "positionAtCenterScreenToolStripMenuItem";
            this.positionAtCenterScreenToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.positionAtCenterScreenToolStripMenuItem.Text = "Position at Center Screen";
            this.positionAtCenterScreenToolStripMenuItem.Click += new System.EventHandler(this.positionAtCenterScreenToolStripMenuItemInput_Click);
            // 
            // grpIOControl
            // 
            this.grpIOControl.Controls.Add(this.grpInputs);
            this.grpIOControl.Controls.Add(this.grpSelectAV);
            this.grpIOControl.Controls.Add(this.grpPIPCtrls);
            this.grpIOControl.Location = new System.Drawing.Point(35, 280);
            this.grpIOControl.Name = "grpIOControl";
            this.grpIOControl.Size = new System.Drawing.Size(512, 155);
            this.grpIOControl.TabIndex = 3;
            this.grpIOControl.TabStop = false;
            this.grpIOControl.Text = "I/O Control";
            // 
            // grpInputs
            // 
            this.grpInputs.Controls.Add(this.lblCtrlInp8Format);
            this.grpInputs.Controls.Add(this.lblCtrlInp6Format);
            this.grpInputs.Controls.Add(this.lblCtrlInp5Format);
            this.grpInputs.Controls.Add(this.label34);
            this.grpInputs.Controls.Add(this.lblCtrlInp7Format);
            this.grpInputs.Controls.Add(this.lblCtrlInp4Format);
            this.grpInputs.Controls.Add(this.btnInput8);
            this.grpInputs.Controls.Add(this.lblCtrlInp3Format);
            this.grpInputs.Controls.Add(this.btnInput7);
            this.grpInputs.Controls.Add(this.lblCtrlInp2Format);
            this.grpInputs.Controls.Add(this.btnInput6);
            this.grpInputs.Controls.Add(this.lblCtrlInp1Format);
            this.grpInputs.Controls.Add(this.btnInput5);
            this.grpInputs.Controls.Add(this.label52);
            this.grpInputs.Controls.Add(this.btnInput4);
            this.grpInputs.Controls.Add(this.btnInput3);
            this.grpInputs.Controls.Add(this.btnInput2);
            this.grpInputs.Controls.Add(this.btnInput1);
            this.grpInputs.Location = new System.Drawing.Point(101, 9);
            this.grpInputs.Name = "grpInputs";
            this.grpInputs.Size = new System.Drawing.Size(300, 140);
            this.grpInputs.TabIndex = 0;
            this.grpInputs.TabStop = false;
            this.grpInputs.Text = "A/V and PIP Input";
            // 
            // lblCtrlInp8Format
            // 
            this.lblCtrlInp8Format.AutoSize = true;
            this.lblCtrlInp8Format.Location = new System.Drawing.Point(259, 121);
            this.lblCtrlInp8Format.Name = "lblCtrlInp8Format";
            this.lblCtrlInp8Format.Size = new System.Drawing.Size(25, 13);
            this.lblCtrlInp8Format.TabIndex = 24;
            this.lblCtrlInp8Format.Text = "DVI";
            // 
            // lblCtrlInp6Format
            // 
            this.lblCtrlInp6Format.AutoSize = true;
            this.lblCtrlInp6Format.Location = new System.Drawing.Point(113, 121);
            this.lblCtrlInp6Format.Name = "lblCtrlInp6Format";
            this.lblCtrlInp6Format.Size = new System.Drawing.Size(66, 13);
            this.lblCtrlInp6Format.TabIndex = 23;
            this.lblCtrlInp6Format.Text = "RGB Scaled";
            // 
            // lblCtrlInp5Format
            // 
            this.lblCtrlInp5Format.AutoSize = true;
            this.lblCtrlInp5Format.Location = new System.Drawing.Point(46, 121);
            this.lblCtrlInp5Format.Name = "lblCtrlInp5Format";
            this.lblCtrlInp5Format.Size = new System.Drawing.Size(61, 13);
            this.lblCtrlInp5Format.TabIndex = 22;
            this.lblCtrlInp5Format.Text = "Component";
            // 
            // label34
            // 
            this.label34.ForeColor = System.Drawing.Color.Blue;
            this.label34.Location = new System.Drawing.Point(4, 121);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(42, 13);
            this.label34.TabIndex = 21;
            this.label34.Text = "Format:";
            // 
            // lblCtrlInp7Format
            // 
            this.lblCtrlInp7Format.AutoSize = true;
            this.lblCtrlInp7Format.Location = new System.Drawing.Point(186, 121);
            this.lblCtrlInp7Format.Name = "lblCtrlInp7Format";
            this.lblCtrlInp7Format.Size = new System.Drawing.Size(66, 13);
            this.lblCtrlInp7Format.TabIndex = 20;
            this.lblCtrlInp7Format.Text = "RGB Scaled";
            // 
            // lblCtrlInp4Format
            // 
            this.lblCtrlInp4Format.AutoSize = true;
            this.lblCtrlInp4Format.Location = new System.Drawing.Point(252, 57);
            this.lblCtrlInp4Format.Name = "lblCtrlInp4Format";
            this.lblCtrlInp4Format.Size = new System.Drawing.Size(43, 13);
            this.lblCtrlInp4Format.TabIndex = 20;
            this.lblCtrlInp4Format.Text = "S-video";
            // 
            // btnInput8
            // 
            this.btnInput8.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput8.Location = new System.Drawing.Point(254, 82);
            this.btnInput8.Name = "btnInput8";
            this.btnInput8.Size = new System.Drawing.Size(36, 36);
            this.btnInput8.TabIndex = 7;
            this.btnInput8.Text = "8";
            this.btnInput8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput8.UseVisualStyleBackColor = true;
            this.btnInput8.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // lblCtrlInp3Format
            // 
            this.lblCtrlInp3Format.AutoSize = true;
            this.lblCtrlInp3Format.Location = new System.Drawing.Point(186, 57);
            this.lblCtrlInp3Format.Name = "lblCtrlInp3Format";
            this.lblCtrlInp3Format.Size = new System.Drawing.Size(43, 13);
            this.lblCtrlInp3Format.TabIndex = 19;
            this.lblCtrlInp3Format.Text = "S-video";
            // 
            // btnInput7
            // 
            this.btnInput7.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput7.Location = new System.Drawing.Point(188, 82);
            this.btnInput7.Name = "btnInput7";
            this.btnInput7.Size = new System.Drawing.Size(36, 36);
            this.btnInput7.TabIndex = 6;
            this.btnInput7.Text = "7";
            this.btnInput7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput7.UseVisualStyleBackColor = true;
            this.btnInput7.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // lblCtrlInp2Format
            // 
            this.lblCtrlInp2Format.AutoSize = true;
            this.lblCtrlInp2Format.Location = new System.Drawing.Point(113, 57);
            this.lblCtrlInp2Format.Name = "lblCtrlInp2Format";
            this.lblCtrlInp2Format.Size = new System.Drawing.Size(56, 13);
            this.lblCtrlInp2Format.TabIndex = 18;
            this.lblCtrlInp2Format.Text = "Composite";
            // 
            // btnInput6
            // 
            this.btnInput6.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput6.Location = new System.Drawing.Point(115, 82);
            this.btnInput6.Name = "btnInput6";
            this.btnInput6.Size = new System.Drawing.Size(36, 36);
            this.btnInput6.TabIndex = 5;
            this.btnInput6.Text = "6";
            this.btnInput6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput6.UseVisualStyleBackColor = true;
            this.btnInput6.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // lblCtrlInp1Format
            // 
            this.lblCtrlInp1Format.AutoSize = true;
            this.lblCtrlInp1Format.Location = new System.Drawing.Point(46, 57);
            this.lblCtrlInp1Format.Name = "lblCtrlInp1Format";
            this.lblCtrlInp1Format.Size = new System.Drawing.Size(56, 13);
            this.lblCtrlInp1Format.TabIndex = 17;
            this.lblCtrlInp1Format.Text = "Composite";
            // 
            // btnInput5
            // 
            this.btnInput5.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput5.Location = new System.Drawing.Point(49, 82);
            this.btnInput5.Name = "btnInput5";
            this.btnInput5.Size = new System.Drawing.Size(36, 36);
            this.btnInput5.TabIndex = 4;
            this.btnInput5.Text = "5";
            this.btnInput5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput5.UseVisualStyleBackColor = true;
            this.btnInput5.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // label52
            // 
            this.label52.ForeColor = System.Drawing.Color.Blue;
            this.label52.Location = new System.Drawing.Point(3, 58);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(42, 13);
            this.label52.TabIndex = 16;
            this.label52.Text = "Format:";
            // 
            // btnInput4
            // 
            this.btnInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput4.Location = new System.Drawing.Point(254, 18);
            this.btnInput4.Name = "btnInput4";
            this.btnInput4.Size = new System.Drawing.Size(36, 36);
            this.btnInput4.TabIndex = 3;
            this.btnInput4.Text = "4";
            this.btnInput4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput4.UseVisualStyleBackColor = true;
            this.btnInput4.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // btnInput3
            // 
            this.btnInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput3.Location = new System.Drawing.Point(188, 18);
            this.btnInput3.Name = "btnInput3";
            this.btnInput3.Size = new System.Drawing.Size(36, 36);
            this.btnInput3.TabIndex = 2;
            this.btnInput3.Text = "3";
            this.btnInput3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput3.UseVisualStyleBackColor = true;
            this.btnInput3.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // btnInput2
            // 
            this.btnInput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput2.Location = new System.Drawing.Point(115, 18);
            this.btnInput2.Name = "btnInput2";
            this.btnInput2.Size = new System.Drawing.Size(36, 36);
            this.btnInput2.TabIndex = 1;
            this.btnInput2.Text = "2";
            this.btnInput2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput2.UseVisualStyleBackColor = true;
            this.btnInput2.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // btnInput1
            // 
            this.btnInput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnInput1.Location = new System.Drawing.Point(49, 18);
            this.btnInput1.Name = "btnInput1";
            this.btnInput1.Size = new System.Drawing.Size(36, 36);
            this.btnInput1.TabIndex = 0;
            this.btnInput1.Text = "1";
            this.btnInput1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput1.UseVisualStyleBackColor = true;
            this.btnInput1.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // grpSelectAV
            // 
            this.grpSelectAV.Controls.Add(this.btnSelectBoth);
            this.grpSelectAV.Controls.Add(this.btnSelectAudio);
            this.grpSelectAV.Controls.Add(this.btnSelectVideo);
            this.grpSelectAV.Location = new System.Drawing.Point(13, 22);
            this.grpSelectAV.Name = "grpSelectAV";
            this.grpSelectAV.Size = new System.Drawing.Size(77, 114);
            this.grpSelectAV.TabIndex = 2;
            this.grpSelectAV.TabStop = false;
            this.grpSelectAV.Text = "Select A/V";
            // 
            // btnSelectBoth
            // 
            this.btnSelectBoth.Location = new System.Drawing.Point(11, 78);
            this.btnSelectBoth.Name = "btnSelectBoth";
            this.btnSelectBoth.Size = new System.Drawing.Size(55, 26);
            this.btnSelectBoth.TabIndex = 2;
            this.btnSelectBoth.Text = "Both";
            this.btnSelectBoth.UseVisualStyleBackColor = true;
            this.btnSelectBoth.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // btnSelectAudio
            // 
            this.btnSelectAudio.Location = new System.Drawing.Point(11, 47);
            this.btnSelectAudio.Name = "btnSelectAudio";
            this.btnSelectAudio.Size = new System.Drawing.Size(55, 26);
            this.btnSelectAudio.TabIndex = 1;
            this.btnSelectAudio.Text = "Audio";
            this.btnSelectAudio.UseVisualStyleBackColor = true;
            this.btnSelectAudio.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // btnSelectVideo
            // 
            this.btnSelectVideo.Location = new System.Drawing.Point(11, 15);
            this.btnSelectVideo.Name = "btnSelectVideo";
            this.btnSelectVideo.Size = new System.Drawing.Size(55, 26);
            this.btnSelectVideo.TabIndex = 0;
            this.btnSelectVideo.Text = "Video";
            this.btnSelectVideo.UseVisualStyleBackColor = true;
            this.btnSelectVideo.Click += new System.EventHandler(this.buttonAudioVideo_Click);
            // 
            // grpPIPCtrls
            // 
            this.grpPIPCtrls.Controls.Add(this.radioPIPOn);
            this.grpPIPCtrls.Controls.Add(this.radioPIPOff);
            this.grpPIPCtrls.Controls.Add(this.btnPIPSwap);
            this.grpPIPCtrls.Location = new System.Drawing.Point(417, 19);
            this.grpPIPCtrls.Name = "grpPIPCtrls";
            this.grpPIPCtrls.Size = new System.Drawing.Size(80, 113);
            this.grpPIPCtrls.TabIndex = 2;
            this.grpPIPCtrls.TabStop = false;
            this.grpPIPCtrls.Text = "PIP Control";
            // 
            // radioPIPOn
            // 
            this.radioPIPOn.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPOn.Location = new System.Drawing.Point(10, 49);
            this.radioPIPOn.Name = "radioPIPOn";
            this.radioPIPOn.Size = new System.Drawing.Size(60, 23);
            this.radioPIPOn.TabIndex = 2;
            this.radioPIPOn.TabStop = true;
            this.radioPIPOn.Text = "On";
            this.radioPIPOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPIPOn.UseVisualStyleBackColor = true;
            this.radioPIPOn.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // radioPIPOff
            // 
            this.radioPIPOff.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioPIPOff.Location = new System.Drawing.Point(10, 78);
            this.radioPIPOff.Name = "radioPIPOff";
            this.radioPIPOff.Size = new System.Drawing.Size(60, 23);
            this.radioPIPOff.TabIndex = 1;
            this.radioPIPOff.TabStop = true;
            this.radioPIPOff.Text = "Off";
            this.radioPIPOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPIPOff.UseVisualStyleBackColor = true;
            this.radioPIPOff.Click += new System.EventHandler(this.radioPipInput_Click);
            // 
            // btnPIPSwap
            // 
            this.btnPIPSwap.Location = new System.Drawing.Point(10, 20);
            this.btnPIPSwap.Name = "btnPIPSwap";
            this.btnPIPSwap.Size = new System.Drawing.Size(60, 23);
            this.btnPIPSwap.TabIndex = 0;
            this.btnPIPSwap.Text = "Swap";
            this.btnPIPSwap.UseVisualStyleBackColor = true;
            this.btnPIPSwap.Click += new System.EventHandler(this.btnPIPSwap_Click);
            // 
            // tabIOConfig
            // 
            this.tabIOConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tabIOConfig.Controls.Add(this.groupEDIDEmulation);
            this.tabIOConfig.Controls.Add(this.groupBox1);
            this.tabIOConfig.Controls.Add(this.grpAudioLevel);
            this.tabIOConfig.Controls.Add(this.grpOutputConfig);
            this.tabIOConfig.Controls.Add(this.radioIocInput2);
            this.tabIOConfig.Controls.Add(this.radioIocInput3);
            this.tabIOConfig.Controls.Add(this.radioIocInput1);
            this.tabIOConfig.Controls.Add(this.label29);
            this.tabIOConfig.Controls.Add(this.radioIocInput4);
            this.tabIOConfig.Controls.Add(this.grpPipAudioFollow);
            this.tabIOConfig.Controls.Add(this.groupBox7);
            this.tabIOConfig.Location = new System.Drawing.Point(4, 22);
            this.tabIOConfig.Name = "tabIOConfig";
            this.tabIOConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabIOConfig.Size = new System.Drawing.Size(768, 659);
            this.tabIOConfig.TabIndex = 1;
            this.tabIOConfig.Text = "I/O Configuration";
            // 
            // groupEDIDEmulation
            // 
            this.groupEDIDEmulation.Controls.Add(this.label2);
            this.groupEDIDEmulation.Controls.Add(this.label3);
            this.groupEDIDEmulation.Controls.Add(this.comboEDIDRefreshRate);
            this.groupEDIDEmulation.Controls.Add(this.comboEDIDResolution);
            this.groupEDIDEmulation.Location = new System.Drawing.Point(18, 551);
            this.groupEDIDEmulation.Name = "groupEDIDEmulation";
            this.groupEDIDEmulation.Size = new System.Drawing.Size(309, 82);
            this.groupEDIDEmulation.TabIndex = 12;
            this.groupEDIDEmulation.TabStop = false;
            this.groupEDIDEmulation.Text = "EDID Emulation (Applies to Input 8 only)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(171, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Refresh Rate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Resolution";
            // 
            // comboEDIDRefreshRate
            // 
            this.comboEDIDRefreshRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEDIDRefreshRate.FormattingEnabled = true;
            this.comboEDIDRefreshRate.Items.AddRange(new object[] {
            "50 Hz",
            "60 Hz",
            "75 Hz"});
            this.comboEDIDRefreshRate.Location = new System.Drawing.Point(172, 40);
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
            "640x480",
            "800x600        ",
            "1024x768",
            "1280x1024 ",
            "1024x852",
            "1024x1024",
            "1366x768",
            "1365x1024             ",
            "1400x1050",
            "1600x1200",
            "480p",
            "576p",
            "720p",
            "1080i",
            "1080p",
            "1280x768",
            "1440x900",
            "1680x1050",
            "1280x800",
            "852x480",
            "1080pSharp",
            "1920x1200",
            "1080pCVT"});
            this.comboEDIDResolution.Location = new System.Drawing.Point(29, 40);
            this.comboEDIDResolution.Name = "comboEDIDResolution";
            this.comboEDIDResolution.Size = new System.Drawing.Size(109, 21);
            this.comboEDIDResolution.TabIndex = 6;
            this.comboEDIDResolution.SelectionChangeCommitted += new System.EventHandler(this.comboEDIDResolution_SelectionChangeCommitted);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDnAudioLevel);
            this.groupBox1.Location = new System.Drawing.Point(413, 376);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(104, 71);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Audio Level (dB)";
            this.groupBox1.Visible = false;
            // 
            // numericUpDnAudioLevel
            // 
            this.numericUpDnAudioLevel.CallBase = true;
            this.numericUpDnAudioLevel.Location = new System.Drawing.Point(20, 29);
            this.numericUpDnAudioLevel.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericUpDnAudioLevel.Minimum = new decimal(new int[] {
            53,
            0,
            0,
            -2147483648});
            this.numericUpDnAudioLevel.Name = "numericUpDnAudioLevel";
            this.numericUpDnAudioLevel.Size = new System.Drawing.Size(62, 20);
            this.numericUpDnAudioLevel.TabIndex = 0;
            this.numericUpDnAudioLevel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDnAudioLevel_KeyUp);
            this.numericUpDnAudioLevel.Leave += new System.EventHandler(this.numericUpDnAudioLevel_Leave);
            this.numericUpDnAudioLevel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDnAudioLevel_MouseUp);
            // 
            // grpAudioLevel
            // 
            this.grpAudioLevel.Controls.Add(this.trackBarAudioGain);
            this.grpAudioLevel.Controls.Add(this.label27);
            this.grpAudioLevel.Controls.Add(this.label26);
            this.grpAudioLevel.Controls.Add(this.lblAudioLevel);
            this.grpAudioLevel.Controls.Add(this.label25);
            this.grpAudioLevel.Location = new System.Drawing.Point(403, 477);
            this.grpAudioLevel.Name = "grpAudioLevel";
            this.grpAudioLevel.Size = new System.Drawing.Size(343, 117);
            this.grpAudioLevel.TabIndex = 9;
            this.grpAudioLevel.TabStop = false;
            this.grpAudioLevel.Text = "Audio Level";
            this.grpAudioLevel.Visible = false;
            // 
            // trackBarAudioGain
            // 
            this.trackBarAudioGain.Location = new System.Drawing.Point(21, 45);
            this.trackBarAudioGain.Maximum = 9;
            this.trackBarAudioGain.Minimum = -53;
            this.trackBarAudioGain.Name = "trackBarAudioGain";
            this.trackBarAudioGain.Size = new System.Drawing.Size(300, 45);
            this.trackBarAudioGain.TabIndex = 0;
            this.trackBarAudioGain.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarAudioGain.ValueChanged += new System.EventHandler(this.trackBarAudioGain_ValueChanged);
            this.trackBarAudioGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarAudioGain_KeyUp);
            this.trackBarAudioGain.MouseCaptureChanged += new System.EventHandler(this.trackBarAudioGain_MouseCaptureChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(262, 93);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 3;
            this.label27.Text = "0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(19, 95);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(38, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "-53 dB";
            // 
            // lblAudioLevel
            // 
            this.lblAudioLevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAudioLevel.Location = new System.Drawing.Point(139, 22);
            this.lblAudioLevel.Name = "lblAudioLevel";
            this.lblAudioLevel.Size = new System.Drawing.Size(40, 18);
            this.lblAudioLevel.TabIndex = 1;
            this.lblAudioLevel.Text = "0";
            this.lblAudioLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(297, 94);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 13);
            this.label25.TabIndex = 4;
            this.label25.Text = "+9 dB";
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
            this.grpOutputConfig.Location = new System.Drawing.Point(18, 408);
            this.grpOutputConfig.Name = "grpOutputConfig";
            this.grpOutputConfig.Size = new System.Drawing.Size(309, 120);
            this.grpOutputConfig.TabIndex = 1;
            this.grpOutputConfig.TabStop = false;
            this.grpOutputConfig.Text = "Output Configuration";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(171, 64);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(68, 13);
            this.label33.TabIndex = 7;
            this.label33.Text = "Sync Polraity";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(27, 64);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(66, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Sync Format";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(169, 15);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(70, 13);
            this.label31.TabIndex = 5;
            this.label31.Text = "Refresh Rate";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(27, 15);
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
            this.comboSyncPolarity.Location = new System.Drawing.Point(172, 81);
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
            "Y, B-Y, R-Y",
            "RGBHV",
            "RGBS",
            "RGsB"});
            this.comboSyncFormat.Location = new System.Drawing.Point(29, 81);
            this.comboSyncFormat.Name = "comboSyncFormat";
            this.comboSyncFormat.Size = new System.Drawing.Size(109, 21);
            this.comboSyncFormat.TabIndex = 2;
            this.comboSyncFormat.SelectionChangeCommitted += new System.EventHandler(this.comboSyncFormat_SelectionChangeCommitted);
            // 
            // comboRefreshRate
            // 
            this.comboRefreshRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRefreshRate.FormattingEnabled = true;
            this.comboRefreshRate.Items.AddRange(new object[] {
            "50 Hz",
            "60 Hz",
            "75 Hz"});
            this.comboRefreshRate.Location = new System.Drawing.Point(172, 32);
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
            "1024 x 768",
            "1280 x 1024",
            "1024 x 852",
            "1024 x 1024",
            "1366 x 768",
            "1365 x 1024",
            "1400 x 1050",
            "1600 x 1200",
            "480p",
            "576p",
            "720p ",
            "1080i",
            "1080p",
            "1280 x 768",
            "1440 x 900",
            "1680 x 1050",
            "1280 x 800",
            "852 x 480"});
            this.comboResolution.Location = new System.Drawing.Point(29, 32);
            this.comboResolution.Name = "comboResolution";
            this.comboResolution.Size = new System.Drawing.Size(109, 21);
            this.comboResolution.TabIndex = 0;
            this.comboResolution.SelectionChangeCommitted += new System.EventHandler(this.comboResolution_SelectionChangeCommitted);
            // 
            // radioIocInput2
            // 
            this.radioIocInput2.AutoSize = true;
            this.radioIocInput2.Location = new System.Drawing.Point(577, 55);
            this.radioIocInput2.Name = "radioIocInput2";
            this.radioIocInput2.Size = new System.Drawing.Size(31, 17);
            this.radioIocInput2.TabIndex = 1;
            this.radioIocInput2.Text = "2";
            this.radioIocInput2.UseVisualStyleBackColor = true;
            this.radioIocInput2.Visible = false;
            this.radioIocInput2.CheckedChanged += new System.EventHandler(this.radioIocInput_CheckedChanged);
            this.radioIocInput2.Click += new System.EventHandler(this.radioIocInput_Click);
            // 
            // radioIocInput3
            // 
            this.radioIocInput3.AutoSize = true;
            this.radioIocInput3.Location = new System.Drawing.Point(577, 79);
            this.radioIocInput3.Name = "radioIocInput3";
            this.radioIocInput3.Size = new System.Drawing.Size(31, 17);
            this.radioIocInput3.TabIndex = 2;
            this.radioIocInput3.Text = "3";
            this.radioIocInput3.UseVisualStyleBackColor = true;
            this.radioIocInput3.Visible = false;
            this.radioIocInput3.CheckedChanged += new System.EventHandler(this.radioIocInput_CheckedChanged);
            this.radioIocInput3.Click += new System.EventHandler(this.radioIocInput_Click);
            // 
            // radioIocInput1
            // 
            this.radioIocInput1.AutoSize = true;
            this.radioIocInput1.Checked = true;
            this.radioIocInput1.Location = new System.Drawing.Point(577, 32);
            this.radioIocInput1.Name = "radioIocInput1";
            this.radioIocInput1.Size = new System.Drawing.Size(31, 17);
            this.radioIocInput1.TabIndex = 0;
            this.radioIocInput1.TabStop = true;
            this.radioIocInput1.Text = "1";
            this.radioIocInput1.UseVisualStyleBackColor = true;
            this.radioIocInput1.Visible = false;
            this.radioIocInput1.CheckedChanged += new System.EventHandler(this.radioIocInput_CheckedChanged);
            this.radioIocInput1.Click += new System.EventHandler(this.radioIocInput_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(574, 139);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(42, 13);
            this.label29.TabIndex = 11;
            this.label29.Text = "Format:";
            this.label29.Visible = false;
            // 
            // radioIocInput4
            // 
            this.radioIocInput4.AutoSize = true;
            this.radioIocInput4.Location = new System.Drawing.Point(577, 107);
            this.radioIocInput4.Name = "radioIocInput4";
            this.radioIocInput4.Size = new System.Drawing.Size(31, 17);
            this.radioIocInput4.TabIndex = 3;
            this.radioIocInput4.Text = "4";
            this.radioIocInput4.UseVisualStyleBackColor = true;
            this.radioIocInput4.Visible = false;
            this.radioIocInput4.CheckedChanged += new System.EventHandler(this.radioIocInput_CheckedChanged);
            this.radioIocInput4.Click += new System.EventHandler(this.radioIocInput_Click);
            // 
            // grpPipAudioFollow
            // 
            this.grpPipAudioFollow.Controls.Add(this.btnToggleAudioSource);
            this.grpPipAudioFollow.Controls.Add(this.radioAudioFollowPIP);
            this.grpPipAudioFollow.Controls.Add(this.radioAudioFollowMain);
            this.grpPipAudioFollow.Location = new System.Drawing.Point(361, 17);
            this.grpPipAudioFollow.Name = "grpPipAudioFollow";
            this.grpPipAudioFollow.Size = new System.Drawing.Size(140, 120);
            this.grpPipAudioFollow.TabIndex = 2;
            this.grpPipAudioFollow.TabStop = false;
            this.grpPipAudioFollow.Text = "PIP Audio Follow";
            // 
            // btnToggleAudioSource
            // 
            this.btnToggleAudioSource.Location = new System.Drawing.Point(14, 63);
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
            this.radioAudioFollowPIP.Location = new System.Drawing.Point(68, 31);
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
            this.radioAudioFollowMain.Location = new System.Drawing.Point(13, 31);
            this.radioAudioFollowMain.Name = "radioAudioFollowMain";
            this.radioAudioFollowMain.Size = new System.Drawing.Size(48, 17);
            this.radioAudioFollowMain.TabIndex = 0;
            this.radioAudioFollowMain.TabStop = true;
            this.radioAudioFollowMain.Tag = "0";
            this.radioAudioFollowMain.Text = "Main";
            this.radioAudioFollowMain.UseVisualStyleBackColor = true;
            this.radioAudioFollowMain.Click += new System.EventHandler(this.radioPipAudioFollow_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lblAudioLevelNote);
            this.groupBox7.Controls.Add(this.lblCurrentAudioInput);
            this.groupBox7.Controls.Add(this.dataGridViewInputConfig);
            this.groupBox7.Controls.Add(this.groupBox8);
            this.groupBox7.Location = new System.Drawing.Point(18, 17);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(309, 366);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Input Configuration";
            // 
            // lblAudioLevelNote
            // 
            this.lblAudioLevelNote.AutoSize = true;
            this.lblAudioLevelNote.Location = new System.Drawing.Point(19, 312);
            this.lblAudioLevelNote.Name = "lblAudioLevelNote";
            this.lblAudioLevelNote.Size = new System.Drawing.Size(322, 13);
            this.lblAudioLevelNote.TabIndex = 19;
            this.lblAudioLevelNote.Text = "Note: Audio Level can only be set for current audio nSelectedInput";
            // 
            // lblCurrentAudioInput
            // 
            this.lblCurrentAudioInput.AutoSize = true;
            this.lblCurrentAudioInput.Location = new System.Drawing.Point(89, 332);
            this.lblCurrentAudioInput.Name = "lblCurrentAudioInput";
            this.lblCurrentAudioInput.Size = new System.Drawing.Size(116, 13);
            this.lblCurrentAudioInput.TabIndex = 18;
            this.lblCurrentAudioInput.Text = "Current Audio Input = 4";
            // 
            // dataGridViewInputConfig
            // 
            this.dataGridViewInputConfig.AllowUserToAddRows = false;
            this.dataGridViewInputConfig.AllowUserToDeleteRows = false;
            this.dataGridViewInputConfig.AllowUserToResizeColumns = false;
            this.dataGridViewInputConfig.AllowUserToResizeRows = false;
            this.dataGridViewInputConfig.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewInputConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewInputConfig.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewInputConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInputConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnInput,
            this.ColumnAudioLevel});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewInputConfig.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewInputConfig.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewInputConfig.Location = new System.Drawing.Point(52, 104);
            this.dataGridViewInputConfig.MultiSelect = false;
            this.dataGridViewInputConfig.Name = "dataGridViewInputConfig";
            this.dataGridViewInputConfig.RowHeadersVisible = false;
            this.dataGridViewInputConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewInputConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewInputConfig.Size = new System.Drawing.Size(205, 174);
            this.dataGridViewInputConfig.TabIndex = 5;
            this.dataGridViewInputConfig.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewInputConfig_DataError);
            this.dataGridViewInputConfig.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewInputConfig_EditingControlShowing);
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
            // ColumnAudioLevel
            // 
            this.ColumnAudioLevel.HeaderText = "Audio Level";
            this.ColumnAudioLevel.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.ColumnAudioLevel.Minimum = new decimal(new int[] {
            53,
            0,
            0,
            -2147483648});
            this.ColumnAudioLevel.Name = "ColumnAudioLevel";
            this.ColumnAudioLevel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label9);
            this.groupBox8.Controls.Add(this.comboVidFormat);
            this.groupBox8.Location = new System.Drawing.Point(16, 31);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(275, 63);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Input 5 Video Format";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 21);
            this.label9.TabIndex = 17;
            this.label9.Text = "Select Format:";
            // 
            // comboVidFormat
            // 
            this.comboVidFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVidFormat.FormattingEnabled = true;
            this.comboVidFormat.Items.AddRange(new object[] {
            "Interlaced Component (YUVi)",
            "Progressive Component (YUVp)",
            "HDTV"});
            this.comboVidFormat.Location = new System.Drawing.Point(91, 23);
            this.comboVidFormat.Name = "comboVidFormat";
            this.comboVidFormat.Size = new System.Drawing.Size(174, 21);
            this.comboVidFormat.TabIndex = 0;
            this.comboVidFormat.SelectionChangeCommitted += new System.EventHandler(this.comboVidFormat_SelectionChangeCommitted);
            // 
            // tabAdvancedSetup
            // 
            this.tabAdvancedSetup.BackColor = System.Drawing.SystemColors.Control;
            this.tabAdvancedSetup.Controls.Add(this.grpAdvancedOptions);
            this.tabAdvancedSetup.Controls.Add(this.grpRGBDelay);
            this.tabAdvancedSetup.Controls.Add(this.grpTestPattern);
            this.tabAdvancedSetup.Location = new System.Drawing.Point(4, 22);
            this.tabAdvancedSetup.Name = "tabAdvancedSetup";
            this.tabAdvancedSetup.Size = new System.Drawing.Size(768, 659);
            this.tabAdvancedSetup.TabIndex = 2;
            this.tabAdvancedSetup.Text = "Advanced Settings";
            // 
            // grpAdvancedOptions
            // 
            this.grpAdvancedOptions.Controls.Add(this.radioButtonExecutiveMode1);
            this.grpAdvancedOptions.Controls.Add(this.radioButtonExecutiveMode2);
            this.grpAdvancedOptions.Controls.Add(this.checkBoxExecuteMode);
            this.grpAdvancedOptions.Controls.Add(this.checkDVIAutoDetect);
            this.grpAdvancedOptions.Controls.Add(this.checkIRReceiverEnable);
            this.grpAdvancedOptions.Controls.Add(this.checkAudioDelay);
            this.grpAdvancedOptions.Controls.Add(this.checkFadeMode);
            this.grpAdvancedOptions.Controls.Add(this.checkBlueMode);
            this.grpAdvancedOptions.Location = new System.Drawing.Point(23, 34);
            this.grpAdvancedOptions.Name = "grpAdvancedOptions";
            this.grpAdvancedOptions.Size = new System.Drawing.Size(154, 279);
            this.grpAdvancedOptions.TabIndex = 2;
            this.grpAdvancedOptions.TabStop = false;
            this.grpAdvancedOptions.Text = "Advanced Functions";
            // 
            // radioButtonExecutiveMode1
            // 
            this.radioButtonExecutiveMode1.AutoSize = true;
            this.radioButtonExecutiveMode1.Location = new System.Drawing.Point(39, 208);
            this.radioButtonExecutiveMode1.Name = "radioButtonExecutiveMode1";
            this.radioButtonExecutiveMode1.Size = new System.Drawing.Size(61, 17);
            this.radioButtonExecutiveMode1.TabIndex = 2;
            this.radioButtonExecutiveMode1.TabStop = true;
            this.radioButtonExecutiveMode1.Text = "Mode 1";
            this.radioButtonExecutiveMode1.UseVisualStyleBackColor = true;
            this.radioButtonExecutiveMode1.Click += new System.EventHandler(this.OnExecutiveMode_Click);
            // 
            // radioButtonExecutiveMode2
            // 
            this.radioButtonExecutiveMode2.AutoSize = true;
            this.radioButtonExecutiveMode2.Location = new System.Drawing.Point(39, 238);
            this.radioButtonExecutiveMode2.Name = "radioButtonExecutiveMode2";
            this.radioButtonExecutiveMode2.Size = new System.Drawing.Size(61, 17);
            this.radioButtonExecutiveMode2.TabIndex = 0;
            this.radioButtonExecutiveMode2.TabStop = true;
            this.radioButtonExecutiveMode2.Text = "Mode 2";
            this.radioButtonExecutiveMode2.UseVisualStyleBackColor = true;
            this.radioButtonExecutiveMode2.Click += new System.EventHandler(this.OnExecutiveMode_Click);
            // 
            // checkBoxExecuteMode
            // 
            this.checkBoxExecuteMode.AutoSize = true;
            this.checkBoxExecuteMode.Location = new System.Drawing.Point(16, 178);
            this.checkBoxExecuteMode.Name = "checkBoxExecuteMode";
            this.checkBoxExecuteMode.Size = new System.Drawing.Size(103, 17);
            this.checkBoxExecuteMode.TabIndex = 7;
            this.checkBoxExecuteMode.Text = "Executive Mode";
            this.checkBoxExecuteMode.UseVisualStyleBackColor = true;
            this.checkBoxExecuteMode.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkDVIAutoDetect
            // 
            this.checkDVIAutoDetect.AutoSize = true;
            this.checkDVIAutoDetect.Location = new System.Drawing.Point(16, 148);
            this.checkDVIAutoDetect.Name = "checkDVIAutoDetect";
            this.checkDVIAutoDetect.Size = new System.Drawing.Size(104, 17);
            this.checkDVIAutoDetect.TabIndex = 6;
            this.checkDVIAutoDetect.Text = "DVI Auto Detect";
            this.checkDVIAutoDetect.UseVisualStyleBackColor = true;
            this.checkDVIAutoDetect.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkIRReceiverEnable
            // 
            this.checkIRReceiverEnable.AutoSize = true;
            this.checkIRReceiverEnable.Location = new System.Drawing.Point(16, 118);
            this.checkIRReceiverEnable.Name = "checkIRReceiverEnable";
            this.checkIRReceiverEnable.Size = new System.Drawing.Size(119, 17);
            this.checkIRReceiverEnable.TabIndex = 5;
            this.checkIRReceiverEnable.Text = "IR Receiver Enable";
            this.checkIRReceiverEnable.UseVisualStyleBackColor = true;
            this.checkIRReceiverEnable.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkAudioDelay
            // 
            this.checkAudioDelay.AutoSize = true;
            this.checkAudioDelay.Location = new System.Drawing.Point(16, 88);
            this.checkAudioDelay.Name = "checkAudioDelay";
            this.checkAudioDelay.Size = new System.Drawing.Size(83, 17);
            this.checkAudioDelay.TabIndex = 4;
            this.checkAudioDelay.Text = "Audio Delay";
            this.checkAudioDelay.UseVisualStyleBackColor = true;
            this.checkAudioDelay.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkFadeMode
            // 
            this.checkFadeMode.AutoSize = true;
            this.checkFadeMode.Location = new System.Drawing.Point(16, 58);
            this.checkFadeMode.Name = "checkFadeMode";
            this.checkFadeMode.Size = new System.Drawing.Size(80, 17);
            this.checkFadeMode.TabIndex = 2;
            this.checkFadeMode.Text = "Fade Mode";
            this.checkFadeMode.UseVisualStyleBackColor = true;
            this.checkFadeMode.Click += new System.EventHandler(this.checkBoxAdvancedFunctions_Click);
            // 
            // checkBlueMode
            // 
            this.checkBlueMode.AutoSize = true;
            this.checkBlueMode.Location = new System.Drawing.Point(16, 28);
            this.checkBlueMode.Name = "checkBlueMode";
            this.checkBlueMode.Size = new System.Drawing.Size(77, 17);
            this.checkBlueMode.TabIndex = 0;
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
            this.grpRGBDelay.Location = new System.Drawing.Point(384, 34);
            this.grpRGBDelay.Name = "grpRGBDelay";
            this.grpRGBDelay.Size = new System.Drawing.Size(91, 279);
            this.grpRGBDelay.TabIndex = 1;
            this.grpRGBDelay.TabStop = false;
            this.grpRGBDelay.Text = "Audio Delay";
            this.grpRGBDelay.Visible = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(10, 56);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(13, 13);
            this.label36.TabIndex = 3;
            this.label36.Text = "5";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 212);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(13, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "0";
            // 
            // lblRGBDelay
            // 
            this.lblRGBDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRGBDelay.Location = new System.Drawing.Point(29, 28);
            this.lblRGBDelay.Name = "lblRGBDelay";
            this.lblRGBDelay.Size = new System.Drawing.Size(35, 18);
            this.lblRGBDelay.TabIndex = 1;
            this.lblRGBDelay.Text = "0";
            this.lblRGBDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackRGBDelay
            // 
            this.trackRGBDelay.LargeChange = 2;
            this.trackRGBDelay.Location = new System.Drawing.Point(26, 54);
            this.trackRGBDelay.Name = "trackRGBDelay";
            this.trackRGBDelay.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackRGBDelay.Size = new System.Drawing.Size(45, 183);
            this.trackRGBDelay.TabIndex = 0;
            this.trackRGBDelay.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackRGBDelay.ValueChanged += new System.EventHandler(this.trackRGBDelay_ValueChanged);
            this.trackRGBDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackRGBDelay_KeyUp);
            this.trackRGBDelay.MouseCaptureChanged += new System.EventHandler(this.trackRGBDelay_MouseCaptureChanged);
            // 
            // grpTestPattern
            // 
            this.grpTestPattern.Controls.Add(this.comboTestPatterns);
            this.grpTestPattern.Controls.Add(this.pictureBoxTestPatterns);
            this.grpTestPattern.Location = new System.Drawing.Point(205, 34);
            this.grpTestPattern.Name = "grpTestPattern";
            this.grpTestPattern.Size = new System.Drawing.Size(151, 279);
            this.grpTestPattern.TabIndex = 0;
            this.grpTestPattern.TabStop = false;
            this.grpTestPattern.Text = "Test Pattern";
            // 
            // comboTestPatterns
            // 
            this.comboTestPatterns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTestPatterns.FormattingEnabled = true;
            this.comboTestPatterns.Items.AddRange(new object[] {
            "Off",
            "Alt Pixels",
            "White Field",
            "Crop"});
            this.comboTestPatterns.Location = new System.Drawing.Point(20, 28);
            this.comboTestPatterns.Name = "comboTestPatterns";
            this.comboTestPatterns.Size = new System.Drawing.Size(113, 21);
            this.comboTestPatterns.TabIndex = 0;
            this.comboTestPatterns.SelectedIndexChanged += new System.EventHandler(this.comboTestPatterns_SelectedIndexChanged);
            this.comboTestPatterns.SelectionChangeCommitted += new System.EventHandler(this.comboTestPatterns_SelectionChangeCommitted);
            // 
            // pictureBoxTestPatterns
            // 
            this.pictureBoxTestPatterns.Image = global::DeviceCtrlLibrary.Properties.Resources.testpat_altpix;
            this.pictureBoxTestPatterns.Location = new System.Drawing.Point(27, 72);
            this.pictureBoxTestPatterns.Name = "pictureBoxTestPatterns";
            this.pictureBoxTestPatterns.Size = new System.Drawing.Size(100, 75);
            this.pictureBoxTestPatterns.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxTestPatterns.TabIndex = 1;
            this.pictureBoxTestPatterns.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // IN1508Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "IN1508Control";
            this.Size = new System.Drawing.Size(779, 688);
            this.Load += new System.EventHandler(this.IN1508Control_Load);
            this.tabControlMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabControl.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnInputSampling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnImageCtrls)).EndInit();
            this.groupBoxPicture.ResumeLayout(false);
            this.grpAVMute.ResumeLayout(false);
            this.groupBoxVolume.ResumeLayout(false);
            this.groupBoxVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).EndInit();
            this.groupBoxInfoOutput.ResumeLayout(false);
            this.groupBoxInfoOutput.PerformLayout();
            this.screenOutput.ResumeLayout(false);
            this.contextMenuStripPIP.ResumeLayout(false);
            this.contextMenuStripInput.ResumeLayout(false);
            this.grpIOControl.ResumeLayout(false);
            this.grpInputs.ResumeLayout(false);
            this.grpInputs.PerformLayout();
            this.grpSelectAV.ResumeLayout(false);
            this.grpPIPCtrls.ResumeLayout(false);
            this.tabIOConfig.ResumeLayout(false);
            this.tabIOConfig.PerformLayout();
            this.groupEDIDEmulation.ResumeLayout(false);
            this.groupEDIDEmulation.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnAudioLevel)).EndInit();
            this.grpAudioLevel.ResumeLayout(false);
            this.grpAudioLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAudioGain)).EndInit();
            this.grpOutputConfig.ResumeLayout(false);
            this.grpOutputConfig.PerformLayout();
            this.grpPipAudioFollow.ResumeLayout(false);
            this.grpPipAudioFollow.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInputConfig)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.tabAdvancedSetup.ResumeLayout(false);
            this.grpAdvancedOptions.ResumeLayout(false);
            this.grpAdvancedOptions.PerformLayout();
            this.grpRGBDelay.ResumeLayout(false);
            this.grpRGBDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackRGBDelay)).EndInit();
            this.grpTestPattern.ResumeLayout(false);
            this.grpTestPattern.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestPatterns)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
