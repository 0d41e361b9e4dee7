/*
 * Handles the DVS control's user-interface actions and the copying of configuration files between
 * the PC and the device. The window sizing, PIP, OSD text and reset handlers check their values
 * and then send commands through RaiseOnCtrlCmdEvent. Each row of the image-control list carries a
 * CmdName tag, and that tag chooses which editor and range appear. Saving lists the device's files
 * with GetFileList and copies each one into a folder tree under folderPath with DownloadFile.
 * Restoring sends files back with UploadFile and then activates box or IP settings with
 * ActivateSettings. SaveRestoreConfiguration stores the dialog's choices in fields, disables the
 * control and starts a worker thread plus a wait dialog; the worker sets Globals.processDone and
 * re-enables the control when it finishes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceCtrlLibrary;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {
        #region Private Functions

        /// <summary>
        /// Stores one input preset's assigned flag and name from a device response. nPreset is
        /// one-based, so preset 3 is written at index 2 of InputPresetsArray and
        /// InpPresetNamesArray. Nothing changes when the response is empty or one character long,
        /// when the data or name array is missing, or when the preset number fails
        /// IsValidInpPreset.
        /// </summary>
        private void UpdateInputPresets(string strResponse, int nPreset)
        {
            Debug.WriteLine("UpdateInputPresets()");
            try
            {
                if ((!String.IsNullOrEmpty(strResponse)) && (mDVS304Data != null) && (mDVS304Data.InpPresetNamesArray != null)
                    && (IsValidInpPreset(nPreset)))
                {
                    // The length test uses the untrimmed response, and trimming happens only
                    // inside this branch, so surrounding whitespace counts toward the "more than
                    // two characters" rule.
                    if (strResponse.Length > 2)
                    {
                        strResponse = strResponse.Trim();
                        // A response containing "unassigned" marks the preset as empty (flag 0),
                        // but its text is still stored as the name.
                        if (strResponse.Contains("unassigned"))
                        {
                            mDVS304Data.InputPresetsArray[nPreset - 1] = 0;
                            mDVS304Data.InpPresetNamesArray[nPreset - 1] = strResponse;
                        }
                        else
                        {
                            // Any other longer response marks the preset as assigned. The name is
                            // kept only if it passes the OSD text length check; otherwise the
                            // previous name stays.
                            mDVS304Data.InputPresetsArray[nPreset - 1] = 1;
                            if (IsValidOSDTextLength(strResponse))
                            {
                                mDVS304Data.InpPresetNamesArray[nPreset - 1] = strResponse;
                                // The combo boxes are rebuilt only outside startup and while no
                                // query is running. This avoids a rebuild for every preset while a
                                // bulk query is still filling the arrays.
                                if (!startUp && !IsQueryInProgress())
                                {
                                    UpdateInput4PresetComboBoxes();
                                }
                            }
                        }
                    }
                    else if (strResponse.Length == 2)  // "xy" nothing is assigned to this input preset for window xy
                    {
                        mDVS304Data.InputPresetsArray[nPreset - 1] = 1;
                        mDVS304Data.InpPresetNamesArray[nPreset - 1] = "";
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Asks for the preset names again, passing true to GetInp4PresetNames, and then rebuilds
        /// the preset combo boxes from the stored names.
        /// </summary>
        private void btnRefreshInp4Presets_Click(Object sender, EventArgs e)
        {
            Debug.WriteLine("btnRefreshInp4Presets_Click");
            try
            {
                GetInp4PresetNames(true);
                UpdateInput4PresetComboBoxes();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Moves the window to the top-left corner and then sizes it to the current output
        /// resolution. A size is sent only if it passes its validity check. For 1920x1080 it sends
        /// position 0,0 and then size 1920 by 1080.
        /// </summary>
        private void sizeToFullScreenToolStripMenuItemInput_Click(object sender, EventArgs e)
        {
            Debug.WriteLine("sizeToFullScreenToolStripMenuItemInput_Click()");
            try
            {
                SetHorizontalPos(0);
                SetVerticalPos(0);
                // The variable named for horizontal size is reused below for the vertical value
                // taken from globalResSize.Y.
                int nHorizSize = globalResSize.X;
                if (IsValidHorizSize(nHorizSize))
                {
                    SetHorizontalSize(nHorizSize);
                }
                nHorizSize = globalResSize.Y;
                if (IsValidVertSize(nHorizSize))
                {
                    SetVerticalSize(nHorizSize);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Places the window at half the output resolution, but only while the selected video input
        /// is valid. For 1920x1080 the requested position is 960 horizontal and 540 vertical.
        /// Integer division rounds odd widths down, so 1365 becomes 682.
        /// </summary>
        private void positionAtCenterScreenToolStripMenuItemInput_Click(object sender, EventArgs e)
        {
            Debug.WriteLine("positionAtCenterScreenToolStripMenuItemInput_Click()");
            try
            {
                if(IsValidInput(mDVS304Data.VidInputSelect))
                {
                    int nHorizSize = globalResSize.X / 2;
                    if (IsValidHorizPos(nHorizSize))
                    {
                        SetHorizontalPos(nHorizSize);
                    }
                    nHorizSize = globalResSize.Y / 2;
                    if (IsValidVertPos(nHorizSize))
                    {
                        SetVerticalPos(nHorizSize);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the same sequence as the full-screen input handler: origin position first, then
        /// resolution-sized width and height, each checked before it is sent.
        /// </summary>
        private void sizeToFullScreenToolStripMenuItemPip_Click(object sender, EventArgs e)
        {
            Debug.WriteLine("sizeToFullScreenToolStripMenuItemPip_Click()");
            try
            {
                SetHorizontalPos(0);
                SetVerticalPos(0);
                int nHorizSize = globalResSize.X;
                if (IsValidHorizSize(nHorizSize))
                {
                    SetHorizontalSize(nHorizSize);
                }
                nHorizSize = globalResSize.Y;
                if (IsValidVertSize(nHorizSize))
                {
                    SetVerticalSize(nHorizSize);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the same half-resolution positions as the input centering handler, and only while
        /// the selected video input is valid.
        /// </summary>
        private void positionAtCenterScreenToolStripMenuItemPip_Click(object sender, EventArgs e)
        {
            Debug.WriteLine("positionAtCenterScreenToolStripMenuItemPip_Click()");
            try
            {
                if(IsValidInput(mDVS304Data.VidInputSelect))
                {
                    int nHorizSize = globalResSize.X / 2;
                    if (IsValidHorizPos(nHorizSize))
                    {
                        SetHorizontalPos(nHorizSize);
                    }
                    nHorizSize = globalResSize.Y / 2;
                    if (IsValidVertPos(nHorizSize))
                    {
                        SetVerticalPos(nHorizSize);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the Pip size of the device
        /// </summary>
        private void comboPIPSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Debug.WriteLine("comboPIPSize_SelectionChangeCommitted()");
            try
            {
				// SelectedIndex is zero-based and the PIP size is one-based, so index 0 requests
				// size 1. The command is sent only when the new size differs from the stored
				// PipSize. With no selection, index -1 gives 0, and IsValidPipSize then decides
				// whether it goes out.
				if(mDVS304Data.PipSize != (comboPIPSize.SelectedIndex+1))
				    SetPipSize(comboPIPSize.SelectedIndex+1);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void SetPipSize(int nPipSize)
        {
            Debug.WriteLine("SetPipSize(" + nPipSize + ")");
            try
            {
                // A size that fails IsValidPipSize is dropped without a message, so the combo box
                // and the device can then show different values.
                if (IsValidPipSize(nPipSize))
                {
                    object[] param = new object[] { nPipSize };
                    RaiseOnCtrlCmdEvent(CmdName.PipSize, CmdType.Set, param);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the OSD label on every edit, but only when the text differs from the stored
        /// OsdTextLabel and passes the length check. An empty box is sent as a single space.
        /// </summary>
        private void txtOSDText_TextChanged(object sender, EventArgs e)
        {
            Debug.WriteLine("txtOSDText_TextChanged()");
            try
            {
                if (!mDVS304Data.OsdTextLabel.Equals(txtOSDText.Text) && IsValidOSDTextLength(txtOSDText.Text))
                {
                    if (txtOSDText.Text.Length == 0)
                    {
                        SetOSDTextLabel(" ");       // device needs a space otherwise an error occurs
                    }
                    else
                    {
                        SetOSDTextLabel(txtOSDText.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the OsdText to the OSD 
        /// </summary>
        private void SetOSDTextLabel(string strText)
        {
            Debug.WriteLine("SetOSDTextLabel(" + strText + ")");
            try
            {
                // The length is checked again here because callers may pass text that did not come
                // through the text box check.
                if (IsValidOSDTextLength(strText))
                {
                    object[] param = new object[] { strText };
                    RaiseOnCtrlCmdEvent(CmdName.OsdTextLabel, CmdType.Set, param);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Resets the audio input levels only for the four listed part numbers; on any other device
        /// the menu action does nothing. The wait dialog is started before the command is sent, and
        /// the command is raised with its extra flag set to true.
        /// </summary>
        public override void ResetAudioInputLevels(Object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
            try
            {
                if (PartNumber.Equals("60-736-02") || PartNumber.Equals("60-736-04") ||
                    PartNumber.Equals("60-1027-02") || PartNumber.Equals("60-1027-04"))
                {
                    // The flag is named as a query-status request and is passed as the fourth
                    // argument, the same position the other reset commands fill with a literal
                    // true.
                    bool bQueryStatus = true;
                    StartWaitDialogThread("Resetting audio nSelectedInput settings ...");
                    RaiseOnCtrlCmdEvent(CmdName.ResetAudioInputs, CmdType.Set, null, bQueryStatus);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the reset command for picture image position and size, with the same true extra
        /// argument as the other reset handlers.
        /// </summary>
        public override void ResetPictureImagePositionAndSizeControls(Object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
            try
            {
                RaiseOnCtrlCmdEvent(CmdName.ResetPicImgPosSize, CmdType.Set, null, true);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the system reset command and passes the same true extra argument.
        /// </summary>
        public override void ResetToFactoryDefaults(Object sender, EventArgs e)
        {
            Debug.WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
            try
            {                
                RaiseOnCtrlCmdEvent(CmdName.SystemReset, CmdType.Set, null, true);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Chooses Save or Restore from the text of the clicked menu item, ignoring case. "Save" is
        /// tested first, so a label containing both words means Save. Any other label returns
        /// without showing a dialog. The sender must be a ToolStripMenuItem; any other type makes
        /// the cast throw, and the exception is logged.
        /// </summary>
        public override void SaveRestoreConfiguration(Object sender, EventArgs e)
        {
            Debug.WriteLine("SaveRestoreConfiguration()");
            try
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                Config config = null;
                SaveRestore Mode = SaveRestore.None;

                if (item.Text.IndexOf("Save", StringComparison.OrdinalIgnoreCase) > -1)
                    Mode = SaveRestore.Save;
                else if (item.Text.IndexOf("Restore", StringComparison.OrdinalIgnoreCase) > -1)
                    Mode = SaveRestore.Restore;
                else
                    return;

                config = new Config(Mode, ConnectionType);
                if (config != null)
                {
                    // Nothing happens unless the dialog closes with OK. After that, its choices
                    // are copied into fields because the worker thread reads them from there, not
                    // from the dialog.
                    if (config.ShowDialog() == DialogResult.OK)
                    {
                        this.Refresh();

                        folderPath = config.PathFolder;
                        bAllSettings = config.AllSettings;
                        bBoxSettings = config.BoxSettings;
                        bIPSettings = config.IPSettings;
                        dvsFolderPC = config.FolderPC;

                        string strMsg = "";
                        Thread trd = null;
                        if (Mode == SaveRestore.Save)
                        {
                            strMsg = "Saving Configuration ...";
                            trd = new Thread(SaveConfiguration);
                            trd.Name = "Save Configuration";
                        }
                        else if (Mode == SaveRestore.Restore)
                        {
                            strMsg = "Restoring Configuration ...";
                            trd = new Thread(RestoreConfiguration);
                            trd.Name = "Restore Configuration";
                        }
                        // Starts the worker first and then disables this control and opens the
                        // wait dialog on its own thread. The WaitData carries a zero wait time and
                        // the progress message.
                        if (trd != null)
                        {
                            trd.Start();

                            WaitData data = new WaitData();
                            data.waitTime = 0;
                            data.timeIsOut = false;
                            data.message = strMsg;
                            this.Enabled = false;
                            Thread thrdWait = new Thread(new ParameterizedThreadStart(Globals.ShowWaitDialog));
                            thrdWait.Start(data);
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
        /// Downloads every file the device lists into folderPath, keeping the device's subfolder
        /// layout. When it is called from the worker thread started by SaveRestoreConfiguration,
        /// InvokeRequired is true, so the whole body is re-run on the UI thread through Invoke. The
        /// calling thread waits until that finishes.
        /// </summary>
        void SaveConfiguration()
        {
            Debug.WriteLine("SaveConfiguration()");
            if (this.InvokeRequired)
            {
                SaveConfigurationCallback d = new SaveConfigurationCallback(SaveConfiguration);
                this.Invoke(d);
            }
            else
            {
                try
                {
                    // Resets the replace choice so that a "Yes to all" or "No to all" answer from
                    // an earlier save does not carry over into this one.
                    replaceChoice = ButtonChoice.None;

                    if (GetFileList("All") && dvsFolder.Count > 0)
                    {                        
                        foreach (FileFolder val in dvsFolder)
                        {
                            // The current directory goes back to folderPath before each file,
                            // because the previous file may have left it inside a subfolder. The
                            // relative file path is then resolved from the backup root. For
                            // example, "web/img/" becomes the folder web\img under folderPath.
                            Directory.SetCurrentDirectory(folderPath);

                            if (val.filePath != null)
                            {
                                string directory = val.filePath.Replace("/", @"\");
                                if (!Directory.Exists(directory))
                                {
                                    Directory.CreateDirectory(directory);
                                }
                                Directory.SetCurrentDirectory(directory);
                            }
                            // A false return, either Cancel in the replace dialog or a failed
                            // transfer, stops the loop, and later files are not downloaded.
                            if (!DownloadFile(val.filePath, val.fileName, val.fileSize, val.fileDate))
                            {
                                break;
                            }
                            // Over a serial link, the loop pauses one second between files.
                            if (IsSerialConnection())
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                        }

                        // Changes the process-wide current directory back to the application
                        // folder so that later relative paths do not resolve inside the backup
                        // tree.
                        Directory.SetCurrentDirectory(Application.StartupPath);
                    }

                    // Sets the shared completion flag and waits one second. A serial link is then
                    // reconnected silently; otherwise the control is re-enabled.
                    Globals.processDone = true;
                    System.Threading.Thread.Sleep(1000);
                    if (IsSerialConnection())
                    {
                        this.Reconnect(true);
                    }
                    else
                    {
                        this.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                    Globals.processDone = true;
                    this.Enabled = true;
                }
                finally
                {
                    // The finally block runs on success and on failure, so the control always ends
                    // up enabled and the flag set before the final Refresh.
                    Globals.processDone = true;
                    this.Enabled = true;
                }
                this.Refresh();
            }
        }


        /// <summary>
        /// Uploads the chosen PC-side files to the device and then activates the box and IP
        /// configurations that uploaded successfully. Like SaveConfiguration, it re-runs itself on
        /// the UI thread when it is called from the worker thread.
        /// </summary>
        void RestoreConfiguration()
        {
            Debug.WriteLine("RestoreConfiguration()");
            if (this.InvokeRequired)
            {
                RestoreConfigurationCallback d = new RestoreConfigurationCallback(RestoreConfiguration);
                this.Invoke(d);
            }
            else
            {
                bool bToRestoreIPConfig = false;
                bool bToRestoreBoxConfig = false;
                try
                {
                    // Moves the device to its root directory before any upload. A failure is
                    // reported with an error message box and the shared completion flag.
                    if (!GoToRoot(true))
                    {
                        Globals.processDone = true;
                        MessageBox.Show(DeviceStrings.ErrorSettingToRoot, Globals.AssemblyTitle,
                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
					
					// With all settings selected, the box and IP config files are uploaded with
					// verify set to true, which puts them under the backup prefix, and each
					// success is remembered for activation. Every other file is uploaded as is,
					// except names containing the manifest name.
					if (bAllSettings)
					{
						foreach (FileFolder val in dvsFolderPC)
						{
                            if (val.fileName.Equals(DeviceStrings.BoxCfg, StringComparison.OrdinalIgnoreCase) ||
                                val.fileName.Equals("ip.cfg", StringComparison.OrdinalIgnoreCase))
							{
                                if (UploadFile(val.filePath, val.fileName, true))
								{
                                    if (val.fileName.Equals(DeviceStrings.BoxCfg, StringComparison.OrdinalIgnoreCase))
                                        bToRestoreBoxConfig = true;
                                    else
                                        bToRestoreIPConfig = true;
								}
							}
                            else if(!val.fileName.Contains(DeviceStrings.ManifestXml) &&  
                                !UploadFile(val.filePath, val.fileName, false))
							{
								break;
							}
						}
					}
					else 
					{
                        // In selective mode, only box.cfg and ip.cfg are considered, each only
                        // when its checkbox was chosen. Their uploads use the backup prefix, and a
                        // failure does not stop the loop.
                        foreach (FileFolder val in dvsFolderPC)
                        {
                            if (bBoxSettings && val.fileName.Equals("box.cfg", StringComparison.OrdinalIgnoreCase))
                            {
                                if (UploadFile(val.filePath, val.fileName, true))
                                {
                                    bToRestoreBoxConfig = true;
                                }
                            }
                            if (bIPSettings && val.fileName.Equals("ip.cfg", StringComparison.OrdinalIgnoreCase))
                            {
                                if (UploadFile(val.filePath, val.fileName, true))
                                {
                                    bToRestoreIPConfig = true;
                                }
                            }
                        }
					}

                    // A serial link is reconnected silently before activation, because the
                    // activation commands below are sent over that connection.
                    if (IsSerialConnection())
                    {
                        this.Reconnect(true);
                    }
                    // The box configuration is activated with type 2 only when box settings were
                    // selected and its upload succeeded. If ActivateSettings returns false, a
                    // timeout message is shown. In all-settings mode, a successful box upload is
                    // therefore still not activated unless bBoxSettings is also true.
                    if(bBoxSettings)
                    {
                        if (bToRestoreBoxConfig)
                        {
                            if (!ActivateSettings(2))
                                MessageBox.Show(DeviceStrings.TimeoutRestoringBoxConfig);
                        }
                    }
                    // IP settings are activated with type 0. ActivateSettings returns true for
                    // type 0 without checking the response, so its result is not tested here.
                    if(bIPSettings)
                    {
                        if (bToRestoreIPConfig)
                        {
                            ActivateSettings(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                }
                finally
                {
                    Globals.processDone = true;
                    this.Enabled = true;
                }

                // Reconnects after the finally block, and only for Ethernet and only when new IP
                // settings were activated. The false argument makes this reconnect non-silent.
                if (bIPSettings && bToRestoreIPConfig)
                {                    
                    if (ConnectionType == ConnectionType.ETHERNET)
                    {
                        this.Reconnect(false);
                    }
                }
                // After a box restore, device settings are queried again only when IP settings
                // were not selected.
                if (bBoxSettings && bToRestoreBoxConfig)
                {
                    if (!bIPSettings)
                    {
                        QueryDeviceSettings();
                    }
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Sends a local file to the device and returns whether the transfer succeeded. The
        /// destination is the source path relative to folderPath, written with forward slashes.
        /// With verify set, the backup prefix is added if it is missing. For example, folderPath
        /// "C:\Bak\" and source "C:\Bak\cfg\box.cfg" give "cfg/box.cfg", and with verify
        /// "nortxe-backup/cfg/box.cfg".
        /// </summary>
        bool UploadFile(string sourceFile, string fileName, bool verify)
        {
            Debug.WriteLine("UploadFile()");
            bool bStatus = true;
            try
            {
                string sourceFilePath = sourceFile;
                if (sourceFile.StartsWith(folderPath))
                {
                    sourceFilePath = sourceFile.Substring(folderPath.Length);
                }
                sourceFilePath = sourceFilePath.Replace(@"\", "/");
                if (verify && !sourceFilePath.StartsWith("nortxe-backup/"))
                {
                    sourceFilePath = "nortxe-backup/" + sourceFilePath;
                }

                if (bStatus)
                {
                    // The original local path is passed as the source. Only the destination uses
                    // the rewritten device path.
                    bStatus = SendFile(sourceFile, sourceFilePath);
                }
            }
            catch (Exception ex)
            {
                // An exception whose message contains "reserved" is counted as success, so a
                // restore loop keeps going past that file. Any other exception, including one
                // caused by a null source path, returns false.
                if (ex.Message.Contains("reserved"))
                {
                    bStatus = true;
                }
                else
                {
                    bStatus = false;
                }
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return bStatus;
        }

        /// <summary>
        /// Downloads one device file into the current directory. If a local copy already exists,
        /// the earlier replace choice is followed, or the replace dialog is shown. It returns false
        /// only on Cancel or failure, which makes SaveConfiguration stop. A skipped file returns
        /// true.
        /// </summary>
        bool DownloadFile(string filePath, string fileName, int fileSize, string fileDate)
        {
            Debug.WriteLine("DownloadFile()");
            try
            {
                // File.Exists and FileInfo use the bare file name, so they look in the current
                // directory that SaveConfiguration set for this file's subfolder.
                if (replaceChoice != ButtonChoice.YesAll && File.Exists(fileName))
                {
                    if (replaceChoice == ButtonChoice.NoAll)
                    {
                        return true;
                    }
                    else
                    {
                        FileInfo info = new FileInfo(fileName);

                        DateTime dateTime = System.IO.File.GetLastWriteTime(fileName);
                        string localFileDate = dateTime.ToLongDateString() + ", " + dateTime.ToLongTimeString();

                        // The last four characters of the device date are removed before parsing.
                        // A date string shorter than four characters, or one that does not parse,
                        // throws; the exception is caught and returns false.
                        dateTime = DateTime.Parse(fileDate.Substring(0, fileDate.Length - 4));
                        fileDate = dateTime.ToLongDateString() + ", " + dateTime.ToLongTimeString();

                        FileReplace fileRplc = new FileReplace(fileName, info.Length.ToString(), localFileDate, fileSize.ToString(), fileDate);
                        fileRplc.ShowDialog();
                        this.Refresh();

                        // The dialog's answer is stored in replaceChoice so that "Yes to all" or
                        // "No to all" applies to the remaining files in the same save. Yes and Yes
                        // to all fall through to the download.
                        if ((replaceChoice = fileRplc.buttonSelected) == ButtonChoice.Cancel)
                        {
                            return false;
                        }
                        else if (replaceChoice == ButtonChoice.No || replaceChoice == ButtonChoice.NoAll)
                        {
                            return true;
                        }
                    }
                }
                // The device path is formed by plain concatenation, so filePath must already end
                // with a separator, as in "web/" + "a.htm".
                filePath = filePath + fileName;
                bool ret= OnGetFileFromDeviceEvent(filePath, folderPath);
                Debug.WriteLine("DownloadFile() returned " + ret);
                return ret;
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Prepares the device and fetches its file list through three blocking commands, stopping
        /// at the first one whose response is missing or lacks its expected tag. SaveConfig runs
        /// with parameter 0 and then 2, and then the directory listing runs. The list is handed to
        /// UpdateUserControl, and SaveConfiguration then reads dvsFolder. The get argument is not
        /// used.
        /// </summary>
        public bool GetFileList(string get)
        {
            Debug.WriteLine("GetFileList()");
            bool bStatus = false;
            try
            {
                // Clears the old list first, so a failed call leaves dvsFolder empty and
                // SaveConfiguration skips the download loop.
                dvsFolder.Clear();

                // The result of the root change is ignored; the listing that follows runs in
                // whatever directory the device is in.
                GoToRoot(true);

                object[] param = new object[1];
                param[0] = 0;
                CtrlCmdEventArgs args = new CtrlCmdEventArgs(CmdName.SaveConfig, CmdType.Set, param, null, true);
                OnControlCmdEvent(ref args);
                if (args.RespEntry != null && args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                {
                    if (!args.RespEntry.RxData.Contains(args.RespEntry.RxTag)) return false;
                    bStatus = true;
                }
                else
                    return false;

                param = new object[] { 2 };
                args = new CtrlCmdEventArgs(CmdName.SaveConfig, CmdType.Set, param, null, true);
                OnControlCmdEvent(ref args);
                if (args.RespEntry != null && args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                {
                    if (!args.RespEntry.RxData.Contains(args.RespEntry.RxTag)) return false;
                    bStatus = true;
                }
                else
                    return false;

                // Sets the buildDirectory flag before the listing command so that this response is
                // handled as a directory build when it reaches UpdateUserControl.
                buildDirectory = true;
                param = new object[] { "LF" };
                args = new CtrlCmdEventArgs(CmdName.ListFilesInDirectory, CmdType.View, param, null, true);
                OnControlCmdEvent(ref args);
                if (args.RespEntry != null && args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                {
                    if (!args.RespEntry.RxData.Contains(args.RespEntry.RxTag)) return false;
                    UpdateUserControl(args.RespEntry);
                    bStatus = true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        /// Copies one device file to a destination path and returns false at once if either path is
        /// null or empty.
        /// </summary>
        public bool GetFile(string sourceFilePath, string destinationFilePath)
        {
            Debug.WriteLine("GetFile()");
            if (!String.IsNullOrEmpty(sourceFilePath) && !String.IsNullOrEmpty(destinationFilePath))
            {
               return OnGetFileFromDeviceEvent(sourceFilePath, destinationFilePath);
            }
            return false;
        }

        /// <summary>
        /// Sets the device's current directory to "/". In blocking mode, success means the response
        /// exists and contains its expected tag. In non-blocking mode, the result is true unless
        /// sending throws.
        /// </summary>
        internal bool GoToRoot(bool block)
        {
            Debug.WriteLine("GoToRoot");
            bool bStatus = false;
            try
            {
                bStatus = true;

                object[] param = new object[1];
                param[0] = "/";
                CtrlCmdEventArgs args = new CtrlCmdEventArgs(CmdName.Directory, CmdType.Set, param, null, block);
                OnControlCmdEvent(ref args);
                if (block && args.RespEntry != null && args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                {
                    bStatus = args.RespEntry.RxData.Contains(args.RespEntry.RxTag);
                }
                else if (!block)
                    bStatus = true;
                else
                    bStatus = false;
            }
            catch (Exception ex)
            {
                bStatus = false;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return bStatus;
        }

        /// <summary>
        /// Sends the restore-config command with the given type and waits for its reply. For any
        /// nonzero type, success needs a response containing its tag. Type 0 reports success
        /// without looking at the response. RestoreConfiguration uses 2 for the box file and 0 for
        /// IP.
        /// </summary>
        internal bool ActivateSettings(int type)
        {
            Debug.WriteLine("ActivateSettings()");
            bool bStatus = false;
            try
            {
                object[] param = new object[1];
                param[0] = type;
                CtrlCmdEventArgs args = new CtrlCmdEventArgs(CmdName.RestoreConfig, CmdType.Set, param, null, true);
                OnControlCmdEvent(ref args);
                if (type != 0 && args.RespEntry != null && args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                {
                    if (args.RespEntry.RxData.Contains(args.RespEntry.RxTag))
                        bStatus = true;
                    else
                        bStatus = false;
                }
                else if (type != 0)
                    bStatus = false;
                else
                    bStatus = true;
            }
            catch (Exception ex)
            {
                bStatus = false;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return bStatus;
        }

        /// <summary>
        /// Raises the reconnect event. bSilent is passed on unchanged; SaveConfiguration and
        /// RestoreConfiguration pass true after serial transfers, and RestoreConfiguration passes
        /// false after an Ethernet IP change.
        /// </summary>
        internal void Reconnect(bool bSilent)
        {
            Debug.WriteLine("Reconnect()");
            OnReconnectEvent(bSilent);
        }

        /// <summary>
        /// Raises the upload event and returns its result. A null or empty source or destination
        /// returns false without raising it.
        /// </summary>
        internal bool SendFile(string sourceFile, string destFile)
        {
            Debug.WriteLine("SendFile()");
            if (!String.IsNullOrEmpty(sourceFile) && !String.IsNullOrEmpty(destFile))
            {                
                return OnUploadFileToDeviceEvent(sourceFile, destFile);
            }
            return false;
        }

        #endregion
        #region Public Functions


        /// <summary>
        /// Has no body, so calling it has no effect on this control.
        /// </summary>
        public override void ShowHideMenu(bool bShow)
        {
        }

        /// <summary>
        /// Increments or decrements the horizontal size
        /// </summary>
        internal override void IncrementDecrementHorizontalSize(char cValue)
        {
            Debug.WriteLine("IncrementDecrementHorizontalSize(" + cValue + ")");
            try
            {
                // Only characters accepted by IsValidSizeChar are sent; the up and down handlers
                // below send '+' and '-' as relative steps.
                if (IsValidSizeChar(cValue))
                {
                    object[] param = new object[] { cValue };
                    RaiseOnCtrlCmdEvent(CmdName.HorzSize, CmdType.Set, param);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An invalid mode is ignored without logging or a message.
        /// </summary>
        public override void SetExeMode(int nExeMode)
        {
            Debug.WriteLine("SetExeMode(" + nExeMode + ")");
            if (IsValidExecutiveMode(nExeMode))
            {
                SetExecutiveMode(nExeMode);
            }
        }

		/// <summary>
		/// Closes the wait state only while the device reports that it is connected. It sets the
		/// completion flag, marks any running query as done, and re-enables the control and its
		/// child controls if they were disabled.
		/// </summary>
		public override void KillWaitDialog()
		{
            Debug.WriteLine("KillWaitDialog()");
			if(OnIsDeviceConnectedEvent(this, new EventArgs()))
		    {
				if(!Globals.processDone)
					Globals.processDone = true;

                if (mDVS304Data != null)
                {
                    mDVS304Data.QueryDeviceStatus = QueryStatus.QueryDone;
                }
				if(!this.Enabled)
				{
					this.Enabled = true;
					EnableDisableControls();
				}
			}
		}

        private void comboTestPatterns_SelectedIndexChanged(object sender, EventArgs e)
        {
            Debug.WriteLine("comboTestPatterns_SelectedIndexChanged()");
            try
            {
                // The index is checked before it is used in testPatternImages, so a cleared
                // selection (-1) or an index without an image leaves the picture as it was.
                if(IsValidTestPattern(comboTestPatterns.SelectedIndex))
                    pictureBoxTestPatterns.Image = testPatternImages[comboTestPatterns.SelectedIndex];
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Tags the first ten image-control rows with their commands. The sub-item click handler
        /// reads these tags to pick the editor and range, so the tags must follow the row order of
        /// the list. A list with fewer rows throws, and the exception is logged.
        /// </summary>
        private void InitLsvImageControls()
        {
            Debug.WriteLine("InitLsvImageControls()");
            try
            {
                lsvImageControls.Items[0].Tag = CmdName.Color;
                lsvImageControls.Items[1].Tag = CmdName.Tint;
                lsvImageControls.Items[2].Tag = CmdName.Brightness;
                lsvImageControls.Items[3].Tag = CmdName.Contrast;
                lsvImageControls.Items[4].Tag = CmdName.Detail;
                lsvImageControls.Items[5].Tag = CmdName.HorzPosition;
                lsvImageControls.Items[6].Tag = CmdName.VertPosition;
                lsvImageControls.Items[7].Tag = CmdName.HorzSize;
                lsvImageControls.Items[8].Tag = CmdName.VertSize;
                lsvImageControls.Items[9].Tag = CmdName.PipSize;
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Opens an editor in column 1 of an image-control row, but only when the value is not
        /// marked as not available, the selected input is known and the row has a tag. The picture
        /// adjustment rows get a fixed 0 to 127 spinner, position and size rows use the selected
        /// input's own limits, and the PIP row uses the PIP combo box.
        /// </summary>
        private void lsvImageControls_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            Debug.WriteLine("lsvImageControls_SubItemClicked()");
            try
            {
                if(e != null && e.SubItem == 1 && e.Item.SubItems[1].Text != DeviceStrings.NotAvailable &&
                    mDVS304Data != null && mDVS304Data.SelectedInput != null && e.Item.Tag != null)
                {
                    CmdName tag = (CmdName)e.Item.Tag;
                    switch (tag)
                    {
                        case CmdName.Color:
                            numericUpDnImageCtrls.Minimum = 0;
                            numericUpDnImageCtrls.Maximum = 127;
                            // The spinner's Tag records which command it is editing. The
                            // value-change handling for this spinner reads it.
                            numericUpDnImageCtrls.Tag = tag;				            
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Tint:
                            numericUpDnImageCtrls.Minimum = 0;
                            numericUpDnImageCtrls.Maximum = 127;
                            numericUpDnImageCtrls.Tag = tag;
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Brightness:
                            numericUpDnImageCtrls.Minimum = 0;
                            numericUpDnImageCtrls.Maximum = 127;
                            numericUpDnImageCtrls.Tag = tag;
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Contrast:
                            numericUpDnImageCtrls.Minimum = 0;
                            numericUpDnImageCtrls.Maximum = 127;
                            numericUpDnImageCtrls.Tag = tag;
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Detail:
                            numericUpDnImageCtrls.Minimum = 0;
                            numericUpDnImageCtrls.Maximum = 127;
                            numericUpDnImageCtrls.Tag = tag;
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.HorzPosition:
                            numericUpDnImageCtrls.Minimum = mDVS304Data.SelectedInput.MinHorzPosition;
                            numericUpDnImageCtrls.Maximum = mDVS304Data.SelectedInput.MaxHorzPosition;
				            numericUpDnImageCtrls.Tag = tag;
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
				            break;
                        case CmdName.VertPosition:
                            numericUpDnImageCtrls.Minimum = mDVS304Data.SelectedInput.MinVertPosition;
                            numericUpDnImageCtrls.Maximum = mDVS304Data.SelectedInput.MaxVertPosition;
				            numericUpDnImageCtrls.Tag = tag;
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
				            break;
                        case CmdName.HorzSize:
                            numericUpDnImageCtrls.Minimum = mDVS304Data.SelectedInput.MinHorzSize;
                            numericUpDnImageCtrls.Maximum = mDVS304Data.SelectedInput.MaxHorzSize;
				            numericUpDnImageCtrls.Tag = tag;
				            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
				            break;
                        case CmdName.VertSize:
                            numericUpDnImageCtrls.Minimum = mDVS304Data.SelectedInput.MinVertSize;
                            numericUpDnImageCtrls.Maximum = mDVS304Data.SelectedInput.MaxVertSize;
				            numericUpDnImageCtrls.Tag = tag;
                            lsvImageControls.StartEditing(numericUpDnImageCtrls, e.Item, 1);
				            break;
                        case CmdName.PipSize:
                            lsvImageControls.StartEditing(comboPIPSize, e.Item, 1);
                            break;
                        // An unknown tag resets the spinner to 0 to 127 with an Unknown tag and
                        // does not start editing.
                        default:
                            numericUpDnImageCtrls.Minimum = 0;
                            numericUpDnImageCtrls.Maximum = 127;
                            numericUpDnImageCtrls.Tag = CmdName.Unknown;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Pressing up while the spinner is already at its maximum and equal to the input's current
        /// size sends a relative '+' step, so the device can move past the spinner's range. For
        /// example, with maximum 1024 and size 1024, it sends '+'. Other rows and other values are
        /// left to the spinner.
        /// </summary>
        private void numericUpDnImageCtrls_UpButtonClicked(object sender, EventArgs e)
        {
            Debug.WriteLine("numericUpDnImageCtrls_UpButtonClicked()");
            try
            {
                ListViewItem item = lsvImageControls.ItemIndex;
                if (item != null)
                {
					int nValue = (int)numericUpDnImageCtrls.Value;
					if (item.Tag != null && mDVS304Data != null && mDVS304Data.SelectedInput != null)
					{
						CmdName tag = (CmdName)item.Tag;
						switch (tag)
						{
							case CmdName.HorzSize:
								if (nValue == numericUpDnImageCtrls.Maximum && nValue == mDVS304Data.SelectedInput.HorzSize)
								{
									//If current value in max, increment the size
									IncrementDecrementHorizontalSize('+');
								}
								break;
							case CmdName.VertSize:
					            if (nValue == numericUpDnImageCtrls.Maximum && nValue == mDVS304Data.SelectedInput.VertSize)
					            {
					                //If current value in max, increment the size
					                IncrementDecrementVerticalSize('+');
					            }
					            break;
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
        /// The mirror of the up handler: at the minimum, and equal to the current size, a relative
        /// '-' step is sent for horizontal or vertical size.
        /// </summary>
        private void numericUpDnImageCtrls_DownButtonClicked(object sender, EventArgs e)
        {
            Debug.WriteLine("numericUpDnImageCtrls_DownButtonClicked()");
            try
            {
                ListViewItem item = lsvImageControls.ItemIndex;
                if (item != null)
                {
                    int nValue = (int)numericUpDnImageCtrls.Value;
                    if (item.Tag != null && mDVS304Data != null && mDVS304Data.SelectedInput != null)
                    {
                        CmdName tag = (CmdName)item.Tag;
                        switch (tag)
                        {
                            case CmdName.HorzSize:
                                if (nValue == numericUpDnImageCtrls.Minimum && nValue == mDVS304Data.SelectedInput.HorzSize)
                                {
                                    //If current value is min, decrement the size
                                    IncrementDecrementHorizontalSize('-');
                                }
                                break;
                            case CmdName.VertSize:
                                if (nValue == numericUpDnImageCtrls.Minimum && nValue == mDVS304Data.SelectedInput.VertSize)
                                {
                                    //If current value is min, decrement the size
                                    IncrementDecrementVerticalSize('-');
                                }
                                break;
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
		/// Tags the first seven input-setting rows with their commands, in the list's row order. It
		/// does nothing if the list has not been created.
		/// </summary>
		private void InitLsvInpSettings()
		{
            Debug.WriteLine("InitLsvInpSettings()");
			try
			{
                if (lsvInpSettings != null)
                {
                    lsvInpSettings.Items[0].Tag = CmdName.PixelPhase;
                    lsvInpSettings.Items[1].Tag = CmdName.TotalPixel;
                    lsvInpSettings.Items[2].Tag = CmdName.ActivePixel;
                    lsvInpSettings.Items[3].Tag = CmdName.ActiveLine;
                    lsvInpSettings.Items[4].Tag = CmdName.HorzStart;
                    lsvInpSettings.Items[5].Tag = CmdName.VertStart;
                    lsvInpSettings.Items[6].Tag = CmdName.AspectRatio;
                }
			}
			catch(Exception ex)
			{
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
			}
		}

        #endregion
    }
}
