/*
 * Drives a DVS device panel: it captures the designer layout, fills the input grid and control
 * arrays, and reads the device's settings into the UI. Each Query method tells mDVS304Data which
 * commands to queue. QueryDeviceThread then starts a thread whose GetDeviceSettings call marshals
 * back to the UI thread and drains that queue. SubmitCommand filters each command, and
 * RaiseOnCtrlCmdEvent sends it with retries. A wait dialog runs on its own thread while the
 * control is disabled, and the startUp flag together with mDVS304Data.QueryDeviceStatus tells
 * callers whether a query is running or another may start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {
        /// <summary>
        /// Layout metrics for the designer controls. The literals here, down to
        /// GRP_INPUT4_PRESETS_ORIG_Y, are only starting values: the constructor overwrites each one
        /// with the real size or position read after InitializeComponent, so layout code works from
        /// what the designer actually produced.
        /// </summary>
        private int DVS_CONTROL_NORMAL_HEIGHT       = 670;
        private int GRP_IO_CONTROL_ORIG_HEIGHT      = 155;
        private int GRPS_IO_IMG_VOLUME_ORIG_Y       = 261;
        private int GRP_AVMUTE_ORIG_Y               = 340;
        private int GRP_PICTURE_ORIG_Y              = 419;
        private int GRP_PICTURE_ORIG_HEIGHT         = 218;

        private int LSV_IMG_CTRLS_ORIG_HEIGHT       = 198;
        private int LSV_INPUT_SETTINGS_ORIG_HEIGHT  = 198;
        private int LSV_ZOOM_PAN_ORIG_HEIGHT        = 198;

        private int DATA_GRID_VIEW_INPUT_CONFIG_ORIG_WIDTH = 404;

        private int GRP_INPUT_CONFIGURATION_ORIG_HEIGHT = 179;        

        private int GRP_IO_CONTROL_ORIG_WIDTH       = 469;
        private int GRP_IO_CONTROL_ORIG_X           = 42;
        private int GRP_INPUTS_ORIG_X               = 105;
        private int GRP_PIP_CTRLS_ORIG_X            = 378;
        private int GRP_PIP_INPUTS_ORIG_X           = 105;

        private int LBL_FORMAT_ORIG_X               = 63;
        private int LBL_CTRL_INPUT1_FORMAT_ORIG_X   = 118;
        private int LBL_CTRL_INPUT2_FORMAT_ORIG_X   = 179;
        private int LBL_CTRL_INPUT3_FORMAT_ORIG_X   = 242;
        private int LBL_CTRL_INPUT4_FORMAT_ORIG_X   = 304;

        private int GRP_USER_PRESETS_ORIG_Y         = 30;
        private int GRP_INPUT4_PRESETS_ORIG_Y       = 114;

        /// <summary>
        /// Of this pair, only the WITH_EDID value is refreshed from grpPipAudioFollow in the
        /// constructor. The WITHOUT_EDID value keeps its literal, so a designer change does not
        /// reach it.
        /// </summary>
        private int GRP_PIP_AUDIO_FOLLOW_Y_WITHOUT_EDID = 424;
        private int GRP_PIP_AUDIO_FOLLOW_Y_WITH_EDID = 519;

        /// <summary>
        /// Viewport model used by the query code. GetDeviceSettings pushes the selected output
        /// window and rectControl into it, and UpdateViewportInputFormat writes its InputFormat
        /// text.
        /// </summary>
        private ViewPort viewPort = new ViewPort(false);


        /// <summary>
        /// True while a full device read is being set up or run. InitDeviceControl and
        /// QueryDeviceSettings set it. GetDeviceSettings clears it when a full settings query
        /// completes or when any query run throws, and only then can IsQueryRequired become true.
        /// </summary>
        private bool startUp = true;
        /// <summary>
        /// Starts as a rectangle at (-1, -1) with size (-1, -1), and is passed as it stands to
        /// viewPort.ControlUpdate after each query run.
        /// </summary>
        private Rectangle rectControl = new Rectangle(new Point(-1, -1), new Size(-1, -1));
        /// <summary>
        /// Indexed by test pattern choice: slot 0 is left null, and slots 1 to 3 receive the
        /// bundled pattern images in InitCtrlsAndDVSData.
        /// </summary>
        private Image[] testPatternImages = new Image[4];
        /// <summary>
        /// Raw version text as set through FirmwareVersion. GetFirmwareVersionAsDouble parses it,
        /// and the default "0.0" yields 0.0 rather than NaN.
        /// </summary>
        private string firmwareVersion = "0.0";
        private List<FileFolder> dvsFolder = new List<FileFolder>();
        private List<FileFolder> dvsFolderPC = new List<FileFolder>();

        /// <summary>
        /// Stores the part number, connection type, input and output counts and security level
        /// before InitializeComponent. It then reads the designed sizes and positions back into the
        /// layout fields and builds the output resolution table. Any exception is logged and
        /// swallowed, so construction itself does not fail, and fields not yet reached keep their
        /// literal values.
        /// </summary>
        public DVSControl(string strPartNum,
                          ConnectionType connType,
                          int numOfInputs,
                          int numOfOutputs,
                          int nSecurityLevel) 
        {
            try
            {
                PartNumber = strPartNum;
                ConnectionType = connType;
                mMaxInput = numOfInputs;
                mMaxOutput = numOfOutputs;
                SecurityLevel = nSecurityLevel;
                
                InitializeComponent();

                // These reads must follow InitializeComponent, because the designer controls they
                // read do not exist before it runs.
                DVS_CONTROL_NORMAL_HEIGHT = this.Height;
                GRP_IO_CONTROL_ORIG_HEIGHT = grpIOControl.Height;
                GRPS_IO_IMG_VOLUME_ORIG_Y = grpIOControl.Location.Y;
                GRP_AVMUTE_ORIG_Y = grpAVMute.Location.Y;
                GRP_PICTURE_ORIG_Y = groupBoxPicture.Location.Y;
                GRP_PICTURE_ORIG_HEIGHT = groupBoxPicture.Height;

                LSV_IMG_CTRLS_ORIG_HEIGHT = lsvImageControls.Height;
                LSV_INPUT_SETTINGS_ORIG_HEIGHT = lsvInpSettings.Height;
                LSV_ZOOM_PAN_ORIG_HEIGHT = lsvImageZoomPan.Height;
                DATA_GRID_VIEW_INPUT_CONFIG_ORIG_WIDTH = dataGridViewInputConfig.Width;

                GRP_INPUT_CONFIGURATION_ORIG_HEIGHT = grpInputConfiguration.Height; 
                GRP_IO_CONTROL_ORIG_WIDTH = grpIOControl.Width;
                GRP_IO_CONTROL_ORIG_X = grpIOControl.Location.X;
                GRP_INPUTS_ORIG_X = grpInputs.Location.X;
                GRP_PIP_CTRLS_ORIG_X = grpPipControls.Location.X;
                GRP_PIP_INPUTS_ORIG_X = grpPipInputs.Location.X;
                LBL_FORMAT_ORIG_X = lblFormat.Location.X;
                LBL_CTRL_INPUT1_FORMAT_ORIG_X = lblCtrlInp1Format.Location.X;
                LBL_CTRL_INPUT2_FORMAT_ORIG_X = lblCtrlInp2Format.Location.X;
                LBL_CTRL_INPUT3_FORMAT_ORIG_X = lblCtrlInp3Format.Location.X;
                LBL_CTRL_INPUT4_FORMAT_ORIG_X = lblCtrlInp4Format.Location.X;
                GRP_USER_PRESETS_ORIG_Y = grpUserPresets.Location.Y;
                GRP_INPUT4_PRESETS_ORIG_Y = groupBoxInp4Presets.Location.Y;

                GRP_PIP_AUDIO_FOLLOW_Y_WITH_EDID = grpPipAudioFollow.Location.Y;                

                // Built here with whatever version is current at construction. The FirmwareVersion
                // setter rebuilds it each time a new version is assigned.
                dicOutputRes = BuildOutputResTable();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Assigning the version drives a chain of refreshes. The numeric form is parsed first, so
        /// the resolution table rebuild, the output XML load, the resolution and refresh rate table
        /// update and the resolution combo reload all run after it has changed. Last, the aspect
        /// mode group is shown or hidden according to IsAspectModeSupported.
        /// </summary>
        public override string FirmwareVersion 
        { 
            get { return firmwareVersion; } 
            set 
            { 
                firmwareVersion = value;
                firmwareVersionAsDouble = GetFirmwareVersionAsDouble();
                dicOutputRes = BuildOutputResTable();

                //Load horizontal and vertical data into the User's Computer list
                LoadOutputXMLFile();

                UpdateResolutionAndRefreshRateTable();
                LoadResolutionComboBox();

                groupBoxAspectMode.Visible = IsAspectModeSupported();
            } 
        }

        /// <summary>
        /// Parses firmwareVersion with the invariant culture and NumberStyles.Float. "1.13" gives
        /// 1.13 under any machine locale, while "1,13" or "V1.13" gives NaN because neither
        /// thousands separators nor letters are allowed. NaN compares false against every
        /// threshold, so version-gated entries such as YUV Auto stay off.
        /// </summary>
        public double GetFirmwareVersionAsDouble()
        {
            double firmVersion = Double.NaN;

            try
            {
                var result = 0.0;
                if (Double.TryParse(firmwareVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                {
                    firmVersion = result;
                }                
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                firmVersion = Double.NaN;
            }

            return firmVersion;        
        }

        /// <summary>
        /// Rebuilds the data model and control arrays, then starts a full device read. Order
        /// matters: mDVS304Data and ctrls must exist before InitCtrlsAndDVSData writes into them,
        /// and QueryDeviceSettings runs last so its queue is built over the fresh model. If any
        /// step throws, it is logged and the remaining steps are skipped.
        /// </summary>
        public override void InitDeviceControl()
        {
            try
            {
                // Set before anything is built, so IsQueryRequired stays false throughout
                // initialization.
                startUp = true;

                // Initialize data
                mDVS304Data = new DVS304CtrlData(mMaxInput, 
                                                 mMaxOutput, 
                                                 PartNumber,
                                                 SecurityLevel);

                // The new model receives the version text that is known at this point.
                mDVS304Data.FirmwareVersion = FirmwareVersion;



                // Initialize controls
                ctrls = new DVSControls();


                // The grid is filled using the current numeric version, so its video type lists
                // match whatever version was parsed before this call.
                InitInputConfigDataGridView();
                InitCtrlsAndDVSData();
                InitLsvImageControls();
                InitLsvInpSettings();
                InitLsvImageZoomPan();

                // This blocking firmware request is sent only when the stored number is NaN.
                if (Double.IsNaN(firmwareVersionAsDouble))  // initial when we don't have DVS yet to get firmware
                {
                    RaiseOnCtrlCmdEvent(CmdName.FirmwareVersion, CmdType.View, null, true, false);
                }
                
                ShowHideControls();
                EnableDisableControls();

                // The full read is started last, once the grid, lists and arrays it will update
                // are in place.
                QueryDeviceSettings();

            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns the video type names offered in one input's grid row, or null for any input
        /// outside 1 to 4. On the four listed SDI part numbers, every input gets "SDI" as its last
        /// entry, and input 2 adds "YUV Auto" only from firmware 1.13 up. For example, input 2 on
        /// "60-736-04" at 1.13 yields Composite, S-video, YUVi, YUVp, YUV Auto, SDI; at 1.12 or NaN
        /// the YUV Auto entry is absent.
        /// </summary>
        public List<string> GetVideoInputTypeList(int nInput, double firmwareVersion)
        {
            List<string> lstVideoInputType = new List<string>();

            switch (nInput)
            {
                case 1:
                    if (PartNumber.Equals("60-736-04")
                        || PartNumber.Equals("60-736-03")
                        || PartNumber.Equals("60-1027-04")
                        || PartNumber.Equals("60-1027-03")) // SDI
                    {
                        lstVideoInputType.Add("Composite");
                        lstVideoInputType.Add("SDI");
                    }
                    else
                    {
                        lstVideoInputType.Add("Composite");
                    };
                    break;
                case 2:
                    lstVideoInputType.Add("Composite");
                    lstVideoInputType.Add("S-video");
                    lstVideoInputType.Add("YUVi");
                    lstVideoInputType.Add("YUVp");
                    // A NaN version fails this test, so YUV Auto appears only after a version of
                    // 1.13 or more has been parsed.
                    if (firmwareVersion >= 1.13)
                    {
                        lstVideoInputType.Add("YUV Auto");
                    }
                    if (PartNumber.Equals("60-736-04")
                        || PartNumber.Equals("60-736-03")
                        || PartNumber.Equals("60-1027-04")
                        || PartNumber.Equals("60-1027-03")) // SDI
                    {
                        lstVideoInputType.Add("SDI");
                    }
                    break;
                case 3:
                    if (PartNumber.Equals("60-736-04")
                        || PartNumber.Equals("60-736-03")
                        || PartNumber.Equals("60-1027-04")
                        || PartNumber.Equals("60-1027-03")) // SDI
                    {
                        lstVideoInputType.Add("S-video");
                        lstVideoInputType.Add("SDI");
                    }
                    else
                    {
                        lstVideoInputType.Add("S-video");
                    }

                    break;
                case 4:
                    if (PartNumber.Equals("60-736-04")
                        || PartNumber.Equals("60-736-03")
                        || PartNumber.Equals("60-1027-04")
                        || PartNumber.Equals("60-1027-03")) // SDI
                    {
                        lstVideoInputType.Add("Composite");
                        lstVideoInputType.Add("S-video");
                        lstVideoInputType.Add("RGBcvS");
                        lstVideoInputType.Add("YUVi");
                        lstVideoInputType.Add("YUVp");
                        lstVideoInputType.Add("RGB scaled");
                        lstVideoInputType.Add("RGB pass through");
                        lstVideoInputType.Add("Auto Detect");
                        lstVideoInputType.Add("SDI");
                    }
                    else
                    {
                        lstVideoInputType.Add("Composite");
                        lstVideoInputType.Add("S-video");
                        lstVideoInputType.Add("RGBcvS");
                        lstVideoInputType.Add("YUVi");
                        lstVideoInputType.Add("YUVp");
                        lstVideoInputType.Add("RGB scaled");
                        lstVideoInputType.Add("RGB pass through");
                        lstVideoInputType.Add("Auto Detect");
                    }
                    break;
                default:
                    lstVideoInputType = null;
                    break;
            }

            return lstVideoInputType;
        }

        /// <summary>
        /// Rebuilds one row per input, labelled "1" up to mMaxInput. It then fills each row's video
        /// type combo from GetVideoInputTypeList using the current numeric firmware version, and
        /// selects the combo's first item. With no inputs, the grid stays empty and the sizing and
        /// filling steps are skipped.
        /// </summary>
        public void InitInputConfigDataGridView()
        {
            try
            {
                dataGridViewInputConfig.Rows.Clear();
                for (var i = 1; i <= mMaxInput; i++)
                {
                    // Each row gets the input number as text in its first cell; the other cells
                    // are filled below.
                    dataGridViewInputConfig.Rows.Add(new object[] { string.Format("{0}", i) });
                }

                if (dataGridViewInputConfig.Rows.Count > 0)
                {
                    // The height always fits four rows plus the header, whatever the input count.
                    // For example, 22-pixel rows and a 23-pixel header give 4 × 22 + 23 = 111
                    // pixels.
                    dataGridViewInputConfig.Height = dataGridViewInputConfig.Rows[0].Height * 4 + dataGridViewInputConfig.ColumnHeadersHeight;

                    for (var i = 0; i < dataGridViewInputConfig.RowCount; i++)
                    {
                        // The cell is looked up by the column name "ColumnVideoType" and cast to a
                        // combo cell before its items are filled.
                        var cell = (DataGridViewComboBoxCell)dataGridViewInputConfig.Rows[i].Cells["ColumnVideoType"];

                        if (cell != null)
                        {
                            // Rows are zero-based while inputs start at 1, so row 0 receives input
                            // 1's list.
                            var nInput = i + 1;
                            var lstInputTypes = GetVideoInputTypeList(nInput, firmwareVersionAsDouble);

                            if (lstInputTypes != null)
                            {
                                cell.Items.AddRange(lstInputTypes.ToArray());
                            }

                            cell.Value = cell.Items[0];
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
        /// Wires the designer controls into the ctrls arrays so they can be indexed, and sets the
        /// starting state. That state is video and audio on input 1, PiP mode 0, both audio and
        /// video selected, a scale of 1 over the output screen's size, the test pattern images, and
        /// the viewports with their limits. It must run after ctrls and mDVS304Data exist.
        /// </summary>
        private void InitCtrlsAndDVSData()
        {
            try
            {
                ctrls.radioBtnsInput[0] = radioInput1;
                ctrls.radioBtnsInput[1] = radioInput2;
                ctrls.radioBtnsInput[2] = radioInput3;
                ctrls.radioBtnsInput[3] = radioInput4;

                // The PiP array has five slots because radioPIPInput0 sits alongside inputs 1 to
                // 4. PipMode indexes the array directly, so PipMode 0 checks radioPIPInput0.
                ctrls.radioBtnsPip[0] = radioPIPInput0;
                ctrls.radioBtnsPip[1] = radioPIPInput1;
                ctrls.radioBtnsPip[2] = radioPIPInput2;
                ctrls.radioBtnsPip[3] = radioPIPInput3;
                ctrls.radioBtnsPip[4] = radioPIPInput4;

                ctrls.labelsCtrlInpFormat[0] = lblCtrlInp1Format;
                ctrls.labelsCtrlInpFormat[1] = lblCtrlInp2Format;
                ctrls.labelsCtrlInpFormat[2] = lblCtrlInp3Format;
                ctrls.labelsCtrlInpFormat[3] = lblCtrlInp4Format;

                // Chained assignment: both the video selection and the audio selection start at
                // input 1.
                mDVS304Data.VidInputSelect = 
                            mDVS304Data.AudInputSelect = 1;
                
                mDVS304Data.PipMode = 0;
                ctrls.radioBtnsPip[mDVS304Data.PipMode].Checked = true;

                // Both audio and video start selected, and the both-button is given the matching
                // colour.
                ctrls.selAV = SelAV.Both;
                btnSelectBoth.BackColor = Colors.audioAndVideo;
                // The global resolution starts as the output screen control's own pixel size, at a
                // scale of 1.
                globalResSize.X = screenOutput.Width;
                globalResSize.Y = screenOutput.Height;
                globalResScale = 1;

                SetInputButtonColor();

                testPatternImages[0] = null;
                testPatternImages[1] = Properties.Resources.testpat_133crop;
                testPatternImages[2] = Properties.Resources.testpat_altpix;
                testPatternImages[3] = Properties.Resources.testpat_colorbars;

                CreateViewPorts();
                SetSizeLimits(2);
                SetPosLimits(2);
                GetResolutionSizeAndScale(2);

                //// Init OSD Controls
                mDVS304Data.OsdTextLabel = "";

                // Setting ContextMenuStrip to null removes the shortcut menu from each of these
                // combo boxes.
                comboAspectRatio.ContextMenuStrip = null;
                comboOSDDuration.ContextMenuStrip = null;
                comboRefreshRate.ContextMenuStrip = null;
                comboResolution.ContextMenuStrip = null;
                comboSyncFormat.ContextMenuStrip = null;
                comboSyncPolarity.ContextMenuStrip = null;

                // Each aspect mode radio button carries its AspectMode in Tag, so the mode can be
                // read back from the button itself.
                radioBtnAspectModeFill.Tag = AspectMode.Fill;
                radioBtnAspectModeFollow.Tag = AspectMode.Follow;
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Starts a thread on GetDeviceSettings, then shows the wait dialog. Because
        /// GetDeviceSettings marshals itself onto the UI thread with Invoke, the new thread only
        /// blocks while the queue drains there. When this method runs on the UI thread, the dialog
        /// is started and the control disabled before the drain begins, since the marshalled call
        /// waits for the UI thread to be free. The caller must have filled mDVS304Data's queue
        /// first.
        /// </summary>
        private void QueryDeviceThread(string strThreadName, string strWaitingMsg)
        {
            try
            {
                Thread threadQueryDevice = new Thread(this.GetDeviceSettings);

                if (threadQueryDevice != null)
                {
                    threadQueryDevice.Name = strThreadName;
                    threadQueryDevice.Start();
                    StartWaitDialogThread(strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues a read of every device setting. startUp is set again so IsQueryRequired reports
        /// false until GetDeviceSettings clears it at the end of the run.
        /// </summary>
        private void QueryDeviceSettings()
        {
            try
            {
                if (mDVS304Data != null)
                {
                    startUp = true;

                    // Action #1: Query ALL device settings
                    var strThreadName   = "Device Settings Thread";
                    var strWaitingMsg   = DeviceStrings.strQueryWaitingMsg;
                    var bQueryAll       = true;
                    // bQueryAll is true in every query method here.
                    mDVS304Data.SetQueryDeviceSettings(bQueryAll);
                    QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch(Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues the input preset data and runs it like the other queries. When the status is
        /// QueryInputPresetRelatedInfo, GetDeviceSettings refreshes the viewport's input format
        /// afterwards. Unlike QueryDeviceSettings, this method leaves startUp unchanged.
        /// </summary>
        private void QueryInputPresetRelatedInfo()
        {
            try
            {
                if (mDVS304Data != null)
                {
                    // Action: Query input preset related data
                    var strThreadName   = "Input Preset Thread";
                    var strWaitingMsg   = DeviceStrings.strQueryWaitingMsg;
                    var bQueryAll       = true;
                    mDVS304Data.SetQueryInputPresetRelatedInfo(bQueryAll);
                    QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch(Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues the user preset data and runs it through the same thread and dialog path. It
        /// leaves startUp unchanged, and GetDeviceSettings has no completion branch of its own for
        /// this kind.
        /// </summary>
        private void QueryUserPresetRelatedInfo()
        {
            try
            {
                if (mDVS304Data != null)
                {
                    // Action: Query user preset related data
                    var strThreadName = "User preset Thread";
                    var strWaitingMsg = DeviceStrings.strQueryWaitingMsg;
                    var bQueryAll = true;
                    mDVS304Data.SetQueryUserPresetRelatedInfo(bQueryAll);
                    QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues the settings common to all inputs, including the PiP mode when bQueryPipMode is
        /// true. The half-second sleep blocks the calling thread before anything is queued.
        /// </summary>
        private void QueryCommonSettings(bool bQueryPipMode)
        {
            try
            {
                if (mDVS304Data != null)
                {
                    var strThreadName   = "Common settings Thread";
                    var strWaitingMsg   = DeviceStrings.strQueryWaitingMsg;
                    var bQueryAll       = true;

                    // Give viewport time to initialize and not return E35-E22          
                    Thread.Sleep(500);
                    mDVS304Data.SetQueryCommonSettings(bQueryPipMode, bQueryAll);
                    QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }        
        }

        /// <summary>
        /// Queues the auto image query and runs it through the same thread and dialog path.
        /// </summary>
        private void QueryInpAutoImage()
        {
            try
            {
                if (mDVS304Data != null)
                {
                    // Auto Image
                    var strThreadName = "Auto Image Thread";
                    var strWaitingMsg = DeviceStrings.strQueryWaitingMsg;
                    var bQueryAll = true;
                    mDVS304Data.SetQueryInpAutoImage(bQueryAll);
                    QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Queues the common audio settings and runs them through the same thread and dialog path.
        /// </summary>
        private void QueryCommonAudioSettings()
        {
            try
            {
                if (mDVS304Data != null)
                {
                    var strThreadName   = "Common Audio Settings Thread";
                    var strWaitingMsg   = DeviceStrings.strQueryWaitingMsg;
                    var bQueryAll       = true;

                    mDVS304Data.SetQueryCommonAudioSettings(bQueryAll);
                    QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }        
        }

        /// <summary>
        /// Queues the position and size queries and runs them through the same thread and dialog
        /// path.
        /// </summary>
        private void QueryPosAndSize()
        {
            try
            {

                if (mDVS304Data != null)
                {
                    // Action: Query position and size
                    var strThreadName   = "QueryPosAndSizeThread";
                    var strWaitingMsg   = DeviceStrings.strQueryWaitingMsg;
                    var bQueryAll       = true;

                    mDVS304Data.SetQueryPosAndSize(bQueryAll);
                    QueryDeviceThread(strThreadName, strWaitingMsg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private delegate void GetDeviceSettingsCallback();
        /// <summary>
        /// Drains mDVS304Data's command queue on the UI thread one command at a time, runs the
        /// completion step for the current query kind, and returns everything to idle. Connection
        /// monitoring is paused for the run and restarted at the end. The loop stops early when the
        /// device is no longer connected or Globals.maxNumOfTimeoutsOccured is set. Whether the run
        /// succeeds or throws, QueryDeviceStatus ends as QueryDone and the wait dialog is closed.
        /// </summary>
        public void GetDeviceSettings()
        {
            try
            {
                if (this.InvokeRequired) // Using Invoke() to execute commands for this->controls; control should be created in main thread, not non-main thread
                {
                    GetDeviceSettingsCallback delegateObj = new GetDeviceSettingsCallback(GetDeviceSettings);
                    // Invoke blocks the worker thread until the whole drain below has run on the
                    // UI thread.
                    this.Invoke(delegateObj);
                }
                else
                {
                    //stop connection monitoring on our device thread 
                    OnStopCheckConnectAliveEvent(this, new EventArgs());
                    Thread.Sleep(50);

                    // Each pass removes one command, so the loop ends when QueryCount reaches 0. A
                    // command that dequeues as null or as Unknown is dropped without being sent.
                    while (mDVS304Data != null && mDVS304Data.QueryCount > 0)
                    {
                        if (!(OnIsDeviceConnectedEvent(this, new EventArgs())) || Globals.maxNumOfTimeoutsOccured)                        
                        {
                            //abort if connection dropped in middle of our query or if we 
                            //reached our max number of serial timeouts
                            break;
                        }

                        var ctrlCmd = mDVS304Data.DequeueCommand();
                        if (ctrlCmd != null && ctrlCmd.TxClass != CmdName.Unknown)
                        {
                            SubmitCommand(ctrlCmd);
                            
                            // After each sent command, the UI thread sleeps 50 ms and repaints.
                            // This keeps the panel updating during a long read, even though the
                            // message loop is busy inside this loop.
                            Thread.Sleep(50);

                            // Suppress error messages by preventing display of error messages during initialization
                            if (ctrlCmd.TxClass != CmdName.InpPresetName)
                            {
                                this.Refresh();
                            }
                        }
                    }

                    // Only a full settings query clears startUp and loads the input 4 preset
                    // combos, selecting the first entry when one exists. An input preset query
                    // only refreshes the viewport's input format.
                    if (mDVS304Data.QueryDeviceStatus == QueryStatus.QueryDeviceSettings)
                    {
                        // Load Input Configuration Datagridview Member Combobox Lists
                        UpdateViewportInputFormat(mDVS304Data.SelectedInputNumber);
                        UpdateInput4PresetComboBoxes();

                        // Initialisation completed
                        startUp = false;

                        if (comboInput4Preset.Items.Count > 0)
                        {
                            comboInput4Preset.SelectedIndex = 0;
                        }
                    }
                    else if (mDVS304Data.QueryDeviceStatus == QueryStatus.QueryInputPresetRelatedInfo)
                    {
                        UpdateViewportInputFormat(mDVS304Data.SelectedInputNumber);
                    }

                    // After any query kind, the selected output window, if there is one, is pushed
                    // back into the viewport with rectControl and selected again.
                    if (SelectedViewportOutputWindow != null)
                    {
                        viewPort.ControlUpdate(SelectedViewportOutputWindow, rectControl, false);
                        viewPort.SelectControl(SelectedViewportOutputWindow, false);
                    }

                    // Connection monitoring stopped at the start of the run is restarted here, so
                    // it runs again once the queue is done.
                    OnStartWaitDialogTimerEvent(this, new EventArgs());
                    OnStartCheckConnectAliveEvent(this, new EventArgs());

                    mDVS304Data.QueryDeviceStatus = QueryStatus.QueryDone;
                    KillWaitDialog();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                // startUp is cleared on failure so IsQueryRequired can become true again.
                // QueryDeviceStatus is reset and the wait dialog is closed on this path too.
                startUp = false;

                OnStartWaitDialogTimerEvent(this, new EventArgs());
                OnStartCheckConnectAliveEvent(this, new EventArgs());

                if (mDVS304Data != null)
                {
                    mDVS304Data.QueryDeviceStatus = QueryStatus.QueryDone;
                }
                KillWaitDialog();
            }
        }

        /// <summary>
        /// True only when a data model exists and that model reports audio support.
        /// </summary>
        public bool IsAudioSupported()
        {
            return (mDVS304Data != null && mDVS304Data.IsAudioSupported());
        }

        /// <summary>
        /// Sets the viewport's input format text from the VideoFormat enum name. Underscores become
        /// hyphens when input nInput's type is 2 and spaces otherwise, so a name A_B becomes A-B or
        /// A B. The name itself is taken from SelectedInput, while the null check and the separator
        /// choice use input nInput. Nothing happens when the viewport, the data model or that input
        /// is missing.
        /// </summary>
        private void UpdateViewportInputFormat(int nInput)
        {
            if (viewPort != null && mDVS304Data != null && mDVS304Data.GetInput(nInput) != null)
            {
                viewPort.InputFormat = Enum.GetName(typeof(VideoFormat), mDVS304Data.SelectedInput.InpVidType);

                if (mDVS304Data.GetInput(nInput).InpVidType == 2)
                {
                    viewPort.InputFormat = viewPort.InputFormat.Replace('_', '-');
                }
                else
                {
                    viewPort.InputFormat = viewPort.InputFormat.Replace('_', ' ');
                }
            }
        }

        /// <summary>
        /// Filters a dequeued command before it is sent. SDI field flip goes out only when the SDI
        /// input is valid and is the current video input. Film mode, color and tint go out only
        /// when the data model allows them, with the UI updated in their place otherwise. Pixel
        /// phase and total pixel need valid totals. Every other command passes, and sent commands
        /// go through RaiseOnCtrlCmdEvent with their own Sync and byte buffer flags.
        /// </summary>
        private void SubmitCommand(CtrlCmdEventArgs ctrlCmd)
        {
            try
            {
                // Starts true and is cleared by the gating cases, so any command not listed in the
                // switch is sent.
                var bSend = true;

                if (ctrlCmd != null)
                {
                    switch (ctrlCmd.TxClass)
                    {
                        case CmdName.Unknown:
                            bSend = false;
                            break;


                        case CmdName.SdiFieldFlip:

                            // For example, with SdiInput 2 and VidInputSelect 1 the query is
                            // skipped and grpSdiFieldFlip is disabled. With both at 2, the query
                            // is sent and the group is left as it is.
                            if (!IsValidInput(mDVS304Data.SdiInput) || mDVS304Data.SdiInput != mDVS304Data.VidInputSelect)
                            {
                                grpSdiFieldFlip.Enabled = false;
                                bSend = false;
                            }

                            break;


                        case CmdName.FilmMode:
                            if (!IsOkToAskFilmMode())
                            {
                                // Instead of querying, the film mode cells in the grid are
                                // refreshed to match what can currently be asked.
                                EnableDisableDataGridViewFilmModeControls();
                                bSend = false;
                            }
                            break;

                        case CmdName.Color:
                            if(!IsOkToAskColor())
                            {
                                // Get color fail and prevent further query
                                UpdateLsvImageItem(CmdName.Color, -5000);
                                bSend = false;
                            }
                            break;

                        case CmdName.Tint:
                            if (!IsOkToAskTint())
                            {
                                // Get Tint fail and prevent further query
                                UpdateLsvImageItem(CmdName.Tint, -5000);
                                bSend = false;
                            }
                            break;

                        case CmdName.PixelPhase:
                        case CmdName.TotalPixel:
                            // Pixel phase and total pixel share this check, so either both are
                            // asked or both are skipped.
                            if(!IsValidTotalAndPhasePixels())
                            {
                                bSend = false;
                            }
                            break;

                        default:
                            break;
                    }

                    if (bSend && ctrlCmd.TxClass != CmdName.Unknown)
                    {
                        if (IsSerialConnection() && !ctrlCmd.Sync)     // throttle serial commands so Cortex doesn't get overloaded
                        {
                            System.Threading.Thread.Sleep(20);
                        }
                        RaiseOnCtrlCmdEvent(ctrlCmd.TxClass, ctrlCmd.TxType, ctrlCmd.TxParams, ctrlCmd.Sync, ctrlCmd.SendCmdAsByteBuffer);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);	
            }
        }

        // Handle Cortex.ControlCmdSend calls in context of the main thread for this control
        private delegate string RaiseOnCtrlCmdEventCallback(CmdName cmdName, CmdType cmdType, object[] objParams, bool bBlockCommand, bool bSendCmdAsByteBuffer);
        /// <summary>
        /// Sends one command to the device and returns the raw reply text. It returns null when the
        /// device is not connected, when no reply came, or when the error limit was reached. Off
        /// the UI thread, it re-runs itself there through Invoke with the same five arguments, so
        /// every send and every UI update from a reply happens on the UI thread. The bBlockCommand
        /// argument is set to true before use.
        /// </summary>
        private string RaiseOnCtrlCmdEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool bBlockCommand = false, bool bSendCmdAsByteBuffer = false)
        {
            string strResponseMsg = null;

            if (this.InvokeRequired) // Using Invoke() to execute commands for this->controls; control should be created in main thread, not non-main thread
            {
                RaiseOnCtrlCmdEventCallback delegateObj = new RaiseOnCtrlCmdEventCallback(RaiseOnCtrlCmdEvent);
                return (string) this.Invoke(delegateObj, new object[] { cmdName, cmdType, objParams, bBlockCommand, bSendCmdAsByteBuffer });
            }

            try
            {
                if (OnIsDeviceConnectedEvent(this, new EventArgs()))
                {
                    // SEND RECEIVE SYNCHRONOUS COMMANDS
                    bBlockCommand = true;
                    CtrlCmdEventArgs ctrlCmd = new CtrlCmdEventArgs(cmdName,
                                                                   cmdType,
                                                                   objParams,
                                                                   null,
                                                                   bBlockCommand);

                    ctrlCmd.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;

                    // Two separate counters are kept: one for missing replies, and one for error
                    // replies to critical commands. Each stops the retrying once it reaches 3.
                    var counterForNoResponse = 0;
                    var noResponse = false;
                    var communicationError = false;
                    var communicationErrorCounter = 0;


                    if (bBlockCommand)
                    {
                        // In this loop, a missing reply raises counterForNoResponse and repeats;
                        // an error reply to a critical command raises communicationErrorCounter
                        // and repeats; any other reply ends the loop at once. For example, no
                        // reply, no reply, then a good reply means three sends, and the reply is
                        // returned. The counters never reset inside the loop, so mixed failures
                        // can take up to five sends.
                        do
                        {
                            communicationError = false;
                            noResponse = false;
                            OnControlCmdEvent(ref ctrlCmd);

                            if (ctrlCmd.RespEntry != null && ctrlCmd.RespEntry.RxData != null)
                            {
                                // PsaControl.IsErrorResponse decides what counts as an error
                                // reply. For a command that is not critical, an error reply is
                                // treated like any other and returned to the caller.
                                if (IsCriticalCommand(cmdName) && PsaControl.IsErrorResponse(ctrlCmd.RespEntry.RxData))
                                {
                                    communicationError = true;
                                    communicationErrorCounter++;
                                }
                            }
                            else
                            {
                                noResponse = true;
                                counterForNoResponse++;
                            }

                            if (communicationError && communicationErrorCounter < 3)
                                continue;

                            // The loop exits here on a good reply, a non-critical error reply, a
                            // third error reply, or a third missing reply.
                            if (!noResponse || counterForNoResponse >= 3)
                                break;

                        } while (true);
                    }
                    else // for writes to device (subject to faster data flow, no require to wait for response)
                    {
                        OnControlCmdEvent(ref ctrlCmd);
                    }

                    // A reply with the error limit reached, or no reply after three sends, sets
                    // Globals.processDone. For a critical command it also waits for the wait
                    // dialog, shows a message and raises the disconnect event; the message
                    // assigned last on both paths is DeviceResponseError. A non-critical command
                    // with no reply returns null with no dialog, and any other reply is returned
                    // and handed to UpdateUserControl.
                    if (bBlockCommand)
                    {
                        if (ctrlCmd.RespEntry != null && ctrlCmd.RespEntry.RxData != null)
                        {   
                            if (communicationError && communicationErrorCounter >= 3)
                            {
                                Globals.processDone = true;
                                if (IsCriticalCommand(cmdName)) // Respond Timeout (E22)
                                {
                                    string strErrMsg = DeviceStrings.CommunicationError;

                                    if (communicationError && communicationErrorCounter >= 3)
                                    {
                                        strErrMsg = DeviceStrings.DeviceResponseError;
                                    }

                                    Globals.WaitForWaitDialog();
                                    MessageBox.Show(strErrMsg, Globals.AssemblyTitle);
                                    OnDisconnectEvent(this, new EventArgs());
                                }                                        
                            }
                            else
                            {
                                strResponseMsg = ctrlCmd.RespEntry.RxData;
                                UpdateUserControl(ctrlCmd.RespEntry);
                            }
                        }
                        else
                        {
                            if (noResponse && counterForNoResponse >= 3)
                            {
                                Globals.processDone = true;
                                if (IsCriticalCommand(cmdName)) // Respond Timeout (E22)
                                {
                                    string strErrMsg = DeviceStrings.CommunicationError;

                                    if (noResponse && counterForNoResponse >= 3)
                                    {
                                        strErrMsg = DeviceStrings.DeviceResponseError;
                                    }

                                    Globals.WaitForWaitDialog();
                                    MessageBox.Show(strErrMsg, Globals.AssemblyTitle);
                                    OnDisconnectEvent(this, new EventArgs());
                                }
                            }
                        }
                    }

                    // After ResetAudioInputs, processDone is always set, and the control is
                    // enabled again unless either counter reached 3.
                    if (cmdName == CmdName.ResetAudioInputs)
                    {
                        Globals.processDone = true;
                        if (counterForNoResponse < 3 && communicationErrorCounter < 3)
                        {
                            this.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

            return strResponseMsg;
        }

        /// <summary>
        /// Shows the wait dialog on its own thread through Globals.ShowWaitDialog, passing the
        /// message with timeIsOut false and waitTime 0. This whole control is disabled first, so
        /// its controls take no input while the dialog is up.
        /// </summary>
        private void StartWaitDialogThread(string strMsg)
        {
            // create a thread and pass wait time and message
            WaitData wait = new WaitData();

            if (wait != null)
            {
                wait.message = strMsg;
                wait.timeIsOut = false;
                wait.waitTime = 0;
                this.Enabled = false;

                Thread thread = new Thread(new ParameterizedThreadStart(Globals.ShowWaitDialog));
                thread.Name = "Wait Dialog Thread";
                thread.Start(wait);
            }
        }

        /// <summary>
        /// True only when a data model exists and marks this command as critical.
        /// RaiseOnCtrlCmdEvent uses it to decide which error replies are retried and which failures
        /// show the error dialog and disconnect.
        /// </summary>
        private bool IsCriticalCommand(CmdName cmdName)
        {
            return mDVS304Data != null && mDVS304Data.IsCriticalCommand(cmdName);        
        }

        /// <summary>
        /// Reads the SDI field flip setting with the given block flag; any reply is applied through
        /// RaiseOnCtrlCmdEvent's response handling.
        /// </summary>
        private void GetSdiFieldFlip(bool block)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.SdiFieldFlip, CmdType.View, null, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }


// ////////////////////////////////////////////////////////////////////////////////////////
// Get... Family of Methods to Get Specific DeviceSetting Data

        public bool DeviceSettingsCalled
        { 
            // True while the status is QueryDeviceSettings, until GetDeviceSettings resets the
            // status to QueryDone; false when there is no data model.
            get { return (mDVS304Data != null && mDVS304Data.QueryDeviceStatus == QueryStatus.QueryDeviceSettings); } 
        }

        public bool CommonSettingsCalled
        {
            // True while the status is QueryCommonSettings, until GetDeviceSettings resets the
            // status to QueryDone; false when there is no data model.
            get { return (mDVS304Data != null && mDVS304Data.QueryDeviceStatus == QueryStatus.QueryCommonSettings); }
        }

        /// <summary>
        /// These three wrappers return false when there is no data model, so SubmitCommand skips
        /// film mode, color and tint before the model exists.
        /// </summary>
        private bool IsOkToAskFilmMode()
        {
            return (mDVS304Data != null && mDVS304Data.IsOkToAskFilmMode());
        }
    
        private bool IsOkToAskTint()
        {
            return (mDVS304Data != null && mDVS304Data.IsOkToAskTint());        
        }

        private bool IsOkToAskColor()
        {
            return (mDVS304Data != null && mDVS304Data.IsOkToAskColor());
        }

        public bool IsQueryRequired
        { 
            get 
            { 
                // True only when startUp is clear and the last query has finished; it is false
                // during the first full read and whenever there is no data model. For example,
                // after a failed first read, the catch path clears startUp and sets QueryDone, so
                // this becomes true and a new query may start.
                return (!startUp && (mDVS304Data != null && mDVS304Data.QueryDeviceStatus == QueryStatus.QueryDone));
            } 
        }

        public bool IsQueryInProgress()
        {
            // Any status other than QueryDone counts as running. With no data model this returns
            // false, as IsQueryRequired does, so both can be false at the same time.
            return (mDVS304Data != null && mDVS304Data.QueryDeviceStatus != QueryStatus.QueryDone);
        }

        /// <summary>
        /// Reads the PiP mode with the given block flag. A TimeoutException is logged the same way
        /// as any other exception.
        /// </summary>
        public void GetPipMode(bool block)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.Pip, CmdType.View, null, block, false);
            }
            catch (TimeoutException tex)
            {
                LogException(tex.Message, MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Requests the device's info block with the given block flag; the request takes no
        /// parameters.
        /// </summary>
        public void GetInfo(bool block)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.InfoRequest, CmdType.View, null, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }        
        }

        /// <summary>
        /// Sends one video type read for a single input, with the input number as the only
        /// parameter.
        /// </summary>
        public void GetInputVideoType(int input, bool block)
        {
            try
            {
                var objParams = new object[] { input };
                RaiseOnCtrlCmdEvent(CmdName.InpVidType, CmdType.View, objParams, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void GetAllInputsVideoType(bool block)
        {
            try
            {
                // One read per input from 1 to mMaxInput. An exception from one read is caught
                // inside GetInputVideoType, so the remaining inputs are still read.
                for (var i = 1; i <= mMaxInput; i++)
                {
                    GetInputVideoType(i, block);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        
        /// <summary>
        /// Requests the pixel information with the given block flag; the request takes no
        /// parameters.
        /// </summary>
        public void GetPixelInfo(bool block)
        {   
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.PixelInfo, CmdType.View, null, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the input sampling values. Pixel phase and total pixel are read only when
        /// IsValidTotalAndPhasePixels allows, and total pixel is always read blocking. Active
        /// pixels, active lines, horizontal start and vertical start follow in that order. On a
        /// serial link with block false, 20 ms pauses separate these four reads, matching the
        /// throttle SubmitCommand applies to non-synchronous commands.
        /// </summary>
        public void GetInpSampling(bool block)
        {
            try
            {
                if (IsValidTotalAndPhasePixels())
                {
                    GetPixelPhase();
                    GetTotalPixel();                    
                }

                if (IsSerialConnection() && !block)     // throttle serial commands so Cortex doesn't get overloaded
                {
                    System.Threading.Thread.Sleep(20);
                }

                GetActivePixel(block);

                if (IsSerialConnection() && !block)
                {
                    System.Threading.Thread.Sleep(20);
                }

                GetActiveLines(block);

                if (IsSerialConnection() && !block)
                {
                    System.Threading.Thread.Sleep(20);
                }

                GetHorizStart(block);

                if (IsSerialConnection() && !block)
                {
                    System.Threading.Thread.Sleep(20);
                }

                GetVerticalStart(block);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the vertical start value with the given block flag.
        /// </summary>
        private void GetVerticalStart(bool block)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.VertStart, CmdType.View, null, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the horizontal start value with the given block flag.
        /// </summary>
        private void GetHorizStart(bool block)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.HorzStart, CmdType.View, null, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the active line count with the given block flag.
        /// </summary>
        private void GetActiveLines(bool block)
        {        
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.ActiveLine, CmdType.View, null, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the active pixel count with the given block flag.
        /// </summary>
        private void GetActivePixel(bool block)
        {
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.ActivePixel, CmdType.View, null, block, false);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private delegate string GetTotalPixelCallback();
        /// <summary>
        /// Reads the total pixel count on the UI thread, always blocking, and returns the raw reply
        /// or null. A reply containing E13 or E14 causes -5000 to be passed to the sampling list
        /// for TotalPixel. Any other reply, including an empty one, gets no extra handling here.
        /// </summary>
        private string GetTotalPixel()
        {
            string strResponse = null;

            try
            {
                if (this.InvokeRequired) // Using Invoke() to execute commands for this->controls; control should be created in main thread, not non-main thread
                {
                    GetTotalPixelCallback delegateObj = new GetTotalPixelCallback(GetTotalPixel);
                    // Invoke returns the reply computed on the UI thread, so callers on other
                    // threads still receive the text.
                    return (string)this.Invoke(delegateObj);
                }
                else
                {
                    strResponse = RaiseOnCtrlCmdEvent(CmdName.TotalPixel, CmdType.View, null, true, false);

                    if (!string.IsNullOrEmpty(strResponse))
                    {
                        if (strResponse.Contains("E13") 
                            || strResponse.Contains("E14"))
                        {
                            // -5000 is the same value SubmitCommand passes for color and tint when
                            // those cannot be asked.
                            UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);

            }
            return strResponse;
        }
    }
}
