/*
 * Moves configuration files between the device and a PC folder and drives the image and
 * input-settings list views of the control. SaveConfiguration asks the device to prepare its
 * settings, fetches the file list through GetFileList, then downloads each entry into a mirrored
 * folder tree under folderPath. RestoreConfiguration uploads files from in1508FolderPC, then sends
 * RestoreConfig commands and reconnects when the IP settings changed. Every device exchange is
 * raised through OnControlCmdEvent or file events, and a reply counts as success only when its
 * RxData contains its RxTag. Both long operations set Globals.processDone in a finally block so a
 * waiting caller is released even after an exception.
 */
#region
using System;
using System.IO;using System.Linq;
using System.Reflection;
using System.Windows.Forms;
#endregion

namespace DeviceCtrlLibrary
{
// ReSharper disable UnusedMember.Global
    public partial class IN1508Control : DeviceControl
    {
        #region Methods


        #region Save/Restore Settings
        /// <summary>
        /// Lets SaveConfiguration re-invoke itself on the control's UI thread when called from a
        /// worker thread.
        /// </summary>
        private delegate void SaveConfigurationCallback();
        private void SaveConfiguration()
        {
            // The catch logs any failure, and the finally always marks the process done and
            // repaints. When the call is marshalled, the finally runs once inside the invoked call
            // and again in the outer one.
            try
            {
                // Control members and the modal replace dialog used by DownloadFile must run on
                // the thread that owns the control, so a cross-thread call is re-dispatched
                // through Invoke and blocks until the UI thread finishes it.
                if (InvokeRequired)
                {
                    var method = new SaveConfigurationCallback(SaveConfiguration);
                    Invoke(method);
                }
                else
                {
                    // GetFileList first has the device prepare its configuration and then lists
                    // its files. The download loop only runs if every step of that exchange was
                    // acknowledged.
                    var bSuccess = GetFileList("All");
                    if (bSuccess)
                    {
                        if (in1508Folder.Count > 0)
                        {
                            foreach (FileFolder fileFolder in in1508Folder)
                            {
                                // The process-wide current directory is reset to folderPath for
                                // every entry. That way each relative device path is resolved from
                                // the save root, not from the folder chosen for the previous file.
                                Directory.SetCurrentDirectory(folderPath);
                                
                                if (fileFolder.filePath != null)
                                {
                                    // Device paths use forward slashes. Turning them into
                                    // backslashes lets the same relative path, such as "cfg/sub",
                                    // create the nested folder cfg\sub under folderPath.
                                    var path = fileFolder.filePath.Replace(@"/", @"\");
                                    if (!Directory.Exists(path))
                                    {
                                        Directory.CreateDirectory(path);
                                    }

                                    // DownloadFile checks for an existing copy by bare file name,
                                    // so the current directory must be the entry's target folder
                                    // before it runs.
                                    Directory.SetCurrentDirectory(path);
                                }

                                // A false result means the user chose Cancel in the replace dialog
                                // or the transfer failed, and either one stops the rest of the
                                // save. Files skipped with No or No to All return true and the
                                // loop continues.
                                if (!DownloadFile(fileFolder.filePath, fileFolder.fileName, fileFolder.fileSize, fileFolder.fileDate))
                                {
                                    break;
                                }
                            }
                        }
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
                Refresh();
            }
        }
        
        /// <summary>
        /// Pushes saved files back to the device. The flags bAllSettings, bBoxSettings and
        /// bIPSettings choose which files go and which activation follows. Unlike
        /// SaveConfiguration, this method does not marshal itself onto the UI thread.
        /// </summary>
        private void RestoreConfiguration()
        {
            // Set when an ip.cfg upload succeeds; it later triggers the Ethernet activation and
            // the reconnect after the finally block.
            var bRestartEthernet = false;
            // Set when a box.cfg upload succeeds; together with bBoxSettings it triggers
            // ActivateSettings(2).
            var bSettingsFailed = false;
            try
            {
                // After a failed root change, the message box appears and processDone is already
                // set, but the uploads below are still attempted. Each upload also changes to the
                // root again itself.
                var bSuccess = GoToRoot(true);
                if (!bSuccess)
                {
                    Globals.processDone = true;
                    MessageBox.Show(DeviceStrings.ErrorSettingToRoot, Globals.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // In the all-settings path, every file in in1508FolderPC is sent. The two
                // configuration files go with verify true, which places them under the backup
                // prefix on the device. Every other file keeps its relative path.
                if (bAllSettings)
                {
                    foreach (var fileFolder in in1508FolderPC)
                    {
                        // Both names are compared case-insensitively, so "BOX.CFG" and "box.cfg"
                        // take the same branch.
                        if (fileFolder.fileName.Equals(DeviceStrings.BoxCfg, StringComparison.OrdinalIgnoreCase) ||
                            fileFolder.fileName.Equals("ip.cfg", StringComparison.OrdinalIgnoreCase))
                        {
                            // A failed upload of a configuration file does not stop the loop. It
                            // only leaves its flag unset, so the matching activation step is
                            // skipped.
                            var tempBool = UploadFile(fileFolder.filePath, fileFolder.fileName, true);
                            if (tempBool)
                            {
                                if (fileFolder.fileName.Equals(DeviceStrings.BoxCfg, StringComparison.OrdinalIgnoreCase))
                                {
                                    bSettingsFailed = true;
                                }
                                else
                                {
                                    bRestartEthernet = true; // it's the IP Settings, and the upload succeeded
                                }
                            }
                        }
                        else
                        {
                            // Files whose names contain the manifest name are never uploaded. A
                            // failed upload of any other file ends the loop, and files later in
                            // the list are not sent.
                            if (!fileFolder.fileName.Contains(DeviceStrings.ManifestXml) && !UploadFile(fileFolder.filePath, fileFolder.fileName, false))
                            {
                                break;
                            }
                        }

                    }
                }
                else
                {
                    // In the selective path, only box.cfg and ip.cfg are considered, each gated by
                    // its own flag. Every other file in the list is ignored.
                    foreach (var fileFolder in in1508FolderPC)
                    {
                        if (bBoxSettings)
                        {
                            if (fileFolder.fileName.Equals("box.cfg", StringComparison.OrdinalIgnoreCase))
                            {
                                if(UploadFile(fileFolder.filePath, fileFolder.fileName, true))
                                {
                                    bSettingsFailed = true;
                                }
                            }
                        }

                        if (bIPSettings)
                        {
                            if (fileFolder.fileName.Equals("ip.cfg", StringComparison.OrdinalIgnoreCase))
                            {
                                if(UploadFile(fileFolder.filePath, fileFolder.fileName, true))
                                {
                                    bRestartEthernet = true;
                                }
                            }
                        }
                    }
                }

                // Box settings are activated with type 2, and only when that upload succeeded.
                // Type 2 is checked against the reply, so a missing acknowledgement shows the
                // timeout message.
                if (bBoxSettings && bSettingsFailed)
                {
                    if (!ActivateSettings(2))
                    {
                        MessageBox.Show(DeviceStrings.TimeoutRestoringBoxConfig);
                    }
                }

                // Type 0 is sent only after a successful ip.cfg upload. ActivateSettings does not
                // check the reply for type 0, and its return value is not read here.
                if (bIPSettings)
                {
                    if (bRestartEthernet)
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
                Refresh();
            }

            // Reconnect runs after the finally block, so processDone is already true and the
            // control has been refreshed before the connection is rebuilt with the new IP
            // settings. bSilent false is passed.
            if (bIPSettings)
            {
                if (bRestartEthernet)
                {
                    Reconnect(false);
                }
            }
        }
        #endregion
        
        #region File Transfer Methods

        /// <summary>
        /// Returns true when the file was sent. The device path is derived from the PC path, the
        /// device is first set to its root directory, and SendFile raises the upload event.
        /// </summary>
        private bool UploadFile(string sourceFile, string fileName, bool verify)
        {
            var bSuccess = true;

            try
            {
                // For example, with folderPath "C:\Save\" and sourceFile "C:\Save\cfg\box.cfg",
                // the root is stripped to "cfg\box.cfg" and then becomes "cfg/box.cfg". A file
                // outside folderPath keeps its full path with only the slashes swapped.
                string path = sourceFile;
                if(sourceFile.StartsWith(folderPath))
                {
                    path = sourceFile.Substring(folderPath.Length);
                }
                path = path.Replace(@"\", @"/");
                // With verify, the path is prefixed once with the backup folder. A path that
                // already starts with it is left alone, so "cfg/box.cfg" becomes the prefix plus
                // "/cfg/box.cfg".
                if (verify)
                {
                    if (!path.StartsWith("nortxe-backup/"))
                    {
                        path = "nortxe-backup/" + path;
                    }
                }

                // Every upload returns to the device root first, because the destination path is
                // built relative to the root.
                bSuccess = GoToRoot(true);
                if (!bSuccess)
                {
                    bSuccess = false;
                    MessageBox.Show(string.Format(DeviceStrings.ErrorSettingToRootForFile, fileName), Globals.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // SendFile receives the original PC path as its source and the built device path
                // as its destination.
                if (bSuccess)
                {
                    bSuccess = SendFile(sourceFile, path);
                }
            }
            catch (Exception ex)
            {
                // An exception whose message contains "reserved" is reported as success; any other
                // exception as failure. Both are logged.
                bSuccess = ex.Message.Contains("reserved");
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

            return bSuccess;
        }
        
        /// <summary>
        /// Fetches one device file into the current directory. Returns false only on Cancel or an
        /// error, so the caller's loop keeps going after skipped files.
        /// </summary>
        private bool DownloadFile(string filePath, string fileName, int fileSize, string fileDate)
        {
            try
            {
                // replaceChoice is a field, so a Yes to All or No to All answer carries over to
                // every later call. With Yes to All, existing files are overwritten without
                // asking.
                if (replaceChoice != ButtonChoice.YesAll)
                {
                    if (File.Exists(fileName))
                    {
                        // No to All skips any file that already exists, reporting success without
                        // downloading it.
                        if (replaceChoice == ButtonChoice.NoAll)
                        {
                            return true;
                        }
                        var file        = new FileInfo(fileName);
                        var lastWrTM    = File.GetLastWriteTime(fileName);
                        var lastWrt     = lastWrTM.ToLongDateString() + ", " + lastWrTM.ToLongTimeString();
                        // The last four characters of the device's date text are dropped before
                        // parsing. A date string that is too short or does not parse throws, and
                        // the catch returns false, which stops SaveConfiguration.
                        var sourceTM    = DateTime.Parse(fileDate.Substring(0, fileDate.Length - 4));
                        var source      = sourceTM.ToLongDateString() + ", " + sourceTM.ToLongTimeString();
                        // The replace dialog is given the name, the local size and time, and the
                        // device size and time, so the user can compare the two copies.
                        var replace     = new FileReplace(fileName, file.Length.ToString(), lastWrt, fileSize.ToString(), source);
                        replace.ShowDialog();
                        // Repaints the control after the modal dialog closes, before the answer is
                        // acted on.
                        Refresh();
                        // The answer is stored in the field, so later calls reuse it if it was Yes
                        // to All or No to All.
                        replaceChoice   = replace.buttonSelected;
                        if (replaceChoice == ButtonChoice.Cancel)
                        {
                            return false;
                        }
                        // No skips only this file; No to All skips this file and, through the
                        // check above, every later existing file.
                        if (replaceChoice == ButtonChoice.No || replaceChoice == ButtonChoice.NoAll)
                        {
                            return true;
                        }
                    }
                }

                // The directory and name are joined by plain concatenation, so any separator must
                // already be at the end of filePath.
                filePath += fileName;
                // The download goes through OnGetFileFromDeviceEvent with folderPath as the
                // destination argument. Its result becomes this method's result.
                var bSuccess = OnGetFileFromDeviceEvent(filePath, folderPath);

                return bSuccess;
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }
        
        /// <summary>
        /// Runs three blocking commands in a fixed order: SaveConfig with 0, SaveConfig with 2,
        /// then a directory listing. It returns false as soon as any reply is missing or lacks its
        /// tag, so a true result means all three were acknowledged.
        /// </summary>
        public bool GetFileList(string get)
        {
            var bSuccess = false;

            try
            {
                // The list is emptied first, so after this call in1508Folder holds only entries
                // gathered by this listing. On an early failure it stays empty.
                in1508Folder.Clear();

                // The result of the root change is not checked; the SaveConfig exchange below
                // decides success.
                GoToRoot(true);

                // First SaveConfig command, with argument 0. The reply is accepted only if RxData
                // contains RxTag. A null reply, or one with null data or a null tag, fails.
                object[] data = {0};
                var args = new CtrlCmdEventArgs(CmdName.SaveConfig, CmdType.Set, data, null, true);
                OnControlCmdEvent(ref args);
                if (args.RespEntry != null)
                {
                    if (args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                    {
                        if (!args.RespEntry.RxData.Contains(args.RespEntry.RxTag))
                        {
                            return false;
                        }
                        bSuccess = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                // Second SaveConfig command, with argument 2. It is only sent after the first one
                // was acknowledged, and its reply is checked the same way.
                data = new object[] { 2};
                args = new CtrlCmdEventArgs(CmdName.SaveConfig, CmdType.Set, data, null, true);
                OnControlCmdEvent(ref args);
                if (args.RespEntry != null)
                {
                    if (args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                    {
                        if (!args.RespEntry.RxData.Contains(args.RespEntry.RxTag))
                        {
                            return false;
                        }
                        bSuccess = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                // buildDirectory is set before the listing command, so the reply handling can tell
                // that this reply should build the folder list.
                buildDirectory = true;
                // The listing command takes "LF" as its argument. Only an acknowledged reply is
                // passed to UpdateUserControl.
                data = new object[] { "LF" };
                args = new CtrlCmdEventArgs(CmdName.ListFilesInDirectory, CmdType.View, data, null, true);
                OnControlCmdEvent(ref args);
                if (args.RespEntry != null)
                {
                    if (args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                    {
                        if (!args.RespEntry.RxData.Contains(args.RespEntry.RxTag))
                        {
                            return false;
                        }
                        UpdateUserControl(args.RespEntry);
                        bSuccess = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false, the same as a missing
                // acknowledgement.
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Public wrapper that raises the get-file event with the caller's source and destination
        /// paths and returns its result.
        /// </summary>
        public bool GetFile(string sourceFilePath, string destinationFilePath)
        {
            var bSuccess = OnGetFileFromDeviceEvent(sourceFilePath, destinationFilePath);
            return bSuccess;
        }

        /// <summary>
        /// Sets the device's current directory to "/". When block is true, the result depends on
        /// the reply containing its tag. When block is false, the command is sent without waiting
        /// and the method returns true unless the send throws.
        /// </summary>
        internal bool GoToRoot(bool block)
        {
            var bSuccess = false;
            try
            {
                bSuccess = true;
                object[] data = { "/" };
                var args = new CtrlCmdEventArgs(CmdName.Directory, CmdType.Set, data, null, block);
                OnControlCmdEvent(ref args);
                if (block)
                {
                    if (args.RespEntry != null && args.RespEntry.RxData != null && args.RespEntry.RxTag != null)
                    {
                        bSuccess = args.RespEntry.RxData.Contains(args.RespEntry.RxTag);
                    }
                    else
                    {
                        bSuccess = false;
                    }
                }
                else
                {
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                bSuccess = false;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return bSuccess;
        }

        /// <summary>
        /// Sends a RestoreConfig command with the given type. For any type other than 0, success
        /// requires a reply containing its tag. For type 0, the method returns true without looking
        /// at the reply.
        /// </summary>
        internal bool ActivateSettings(int type)
        {
            var bSuccess = false;
            try
            {
                object[] data = { type };
                var args = new CtrlCmdEventArgs(CmdName.RestoreConfig, CmdType.Set, data, null, true);
                OnControlCmdEvent(ref args);
                if (type != 0)
                {
                    if (args.RespEntry != null && args.RespEntry.RxData != null && args.RespEntry.RxTag != null && args.RespEntry.RxData.Contains(args.RespEntry.RxTag))
                    {
                        bSuccess = true;
                    }
                    else
                    {
                        bSuccess = false;
                    }
                }
                else
                {
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                bSuccess = false;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

            return bSuccess;
        }

        /// <summary>
        /// Raises the reconnect event and passes bSilent through; RestoreConfiguration calls it
        /// with false after new IP settings are applied.
        /// </summary>
        internal void Reconnect(bool bSilent)
        {
            OnReconnectEvent(bSilent);
        }

        /// <summary>
        /// Raises the upload event with a PC source path and a device destination path, and returns
        /// whether the event reports success.
        /// </summary>
        internal bool SendFile(string sourceFile, string destFile)
        {
            var bSuccess = OnUploadFileToDeviceEvent(sourceFile, destFile);
            return bSuccess;
        }

        #endregion
        
        #region General Methods
        
        /// <summary>
        /// Empty override: this control has no menu to show or hide.
        /// </summary>
        public override void ShowHideMenu(bool bShow){}


        /// <summary>
        /// Sends one horizontal size step to the device. IsValidSizeChar decides which characters
        /// are sent; the size handlers below pass '+' or '-'. Invalid characters are dropped
        /// silently.
        /// </summary>
        internal override void IncrementDecrementHorizontalSize(char cValue)
        {
            try
            {
                if (IsValidSizeChar(cValue))
                {
                    object[] data = { cValue };

                    // The step is sent as a Set command with both trailing flags false, without
                    // reading any reply.
                    RaiseOnCtrlCmdEvent(CmdName.HorzSize, CmdType.Set, data, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Releases anything waiting on a long operation, but only while the device reports itself
        /// connected. It marks the process done, ends the device status query and re-enables the
        /// control with its child controls.
        /// </summary>
        public override void KillWaitDialog()
        {
            if (OnIsDeviceConnectedEvent(this, new EventArgs()))
            {
                if (!Globals.processDone)
                {
                    Globals.processDone = true;
                }
                if (mIN1508Data != null)
                {
                    mIN1508Data.QueryDeviceStatus = QueryStatus.QueryDone;
                }
                // EnableDisableControls runs only when the control was disabled, so an already
                // enabled control is not refreshed again.
                if (!Enabled)
                {
                    Enabled = true;
                    EnableDisableControls();
                }
            }
        }
        #endregion

        #region Video Format
        
        /// <summary>
        /// Runs for both the radio button being cleared and the one being selected. Only the
        /// selected button whose text parses as an integer refills the format list; for example,
        /// text "3" calls FillComboFormat(3).
        /// </summary>
        private void radioIocInput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                var rdoCtr = (RadioButton)sender;
                int iValue;

                if (rdoCtr.Checked && int.TryParse(rdoCtr.Text, out iValue))
                {
                    FillComboFormat(iValue);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Rebuilds the video format list for one input and selects the entry that matches that
        /// input's InpVidType in the device data. The list is cleared even when the input is not
        /// valid, which leaves it empty.
        /// </summary>
        private void FillComboFormat(int input)
        {
            try
            {
                comboVidFormat.Items.Clear();

                if (IsValidInput(input))
                {
                    switch (input)
                    {
                        //Input 1
                        case 1:
                            // Input 1 offers Composite, and SDI as well when PartNumber matches
                            // one of the two listed values. Only InpVidType 1 or 9 selects an
                            // entry; any other value leaves the selection unchanged.
                            comboVidFormat.Items.Add("Composite");
                            if (PartNumber.Equals("60-736-03") || PartNumber.Equals("60-736-04"))
                            {
                                comboVidFormat.Items.Add("SDI");
                            }
                            switch (mIN1508Data.DeviceInputArray[input - 1].InpVidType)
                            {
                                case 1:
                                    comboVidFormat.SelectedIndex = 0;
                                    break;

                                case 9:
                                    comboVidFormat.SelectedIndex = 1;
                                    break;
                            }
                            break;

                        // Input 2 lists five formats, plus SDI for the two listed part numbers.
                        // The current type is read through iocInpSelected rather than input.
                        case 2:
                            //Input 2
                            comboVidFormat.Items.Add("Composite");
                            comboVidFormat.Items.Add("S-Video");
                            comboVidFormat.Items.Add("YUVi");
                            comboVidFormat.Items.Add("YUVp");
                            comboVidFormat.Items.Add("YUV Auto");
                            if (PartNumber.Equals("60-736-03") || PartNumber.Equals("60-736-04"))
                            {
                                comboVidFormat.Items.Add("SDI");
                            }
                            // Maps InpVidType onto list positions. Types 1 and 2 map to 0 and 1,
                            // types 3 to 5 map to 1 through 3, and types 8 and 9 map to 4 and 5.
                            // Index 5 exists only when SDI was added. An index outside the list
                            // throws, and the catch logs it.
                            if (mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType <= 2)
                            {
                                comboVidFormat.SelectedIndex = mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType - 1;
                            }
                            else if ((mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType > 2) && (mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType <= 5))
                            {
                                comboVidFormat.SelectedIndex = mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType - 2;
                            }
                            else if (mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType >= 8)
                            {
                                comboVidFormat.SelectedIndex = mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType - 4;
                            }
                            break;

                        case 3:
                            //Input 3
                            comboVidFormat.Items.Add("S-Video");
                            if (PartNumber.Equals("60-736-03") || PartNumber.Equals("60-736-04"))
                            {
                                comboVidFormat.Items.Add("SDI");
                            }
                            // Input 3 offers S-Video, and SDI for the listed part numbers. Type 2
                            // selects S-Video and type 9 selects SDI; other types select nothing.
                            switch (mIN1508Data.DeviceInputArray[input - 1].InpVidType)
                            {
                                case 2:
                                    comboVidFormat.SelectedIndex = 0;
                                    break;

                                case 9:
                                    comboVidFormat.SelectedIndex = 1;
                                    break;
                            }
                            break;

                        // Input 4 lists eight formats, plus SDI for the listed part numbers, and
                        // selects position InpVidType − 1. For example, type 3 selects RGBcvS at
                        // index 2 and type 9 selects SDI at index 8. The type is read through
                        // iocInpSelected.
                        case 4:
                            comboVidFormat.Items.Add("Composite");
                            comboVidFormat.Items.Add("S-Video");
                            comboVidFormat.Items.Add("RGBcvS");
                            comboVidFormat.Items.Add("YUVi");
                            comboVidFormat.Items.Add("YUVp");
                            comboVidFormat.Items.Add("RGB scaled");
                            comboVidFormat.Items.Add("RGB pass-through");
                            comboVidFormat.Items.Add("Auto Detect");
                            if (PartNumber.Equals("60-736-03") || PartNumber.Equals("60-736-04"))
                            {
                                comboVidFormat.Items.Add("SDI");
                            }
                            comboVidFormat.SelectedIndex = mIN1508Data.DeviceInputArray[iocInpSelected - 1].InpVidType - 1;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region LsvImageControls

        /// <summary>
        /// Binds each of the first ten image rows to the command it edits through its Tag. The
        /// click, button and mouse-up handlers switch on that Tag. With fewer than ten rows nothing
        /// is tagged, and those handlers skip rows whose Tag is null.
        /// </summary>
        private void InitLsvImageControl()
        {
            try
            {
                if (lsvImageControls != null)
                {
                    if (lsvImageControls.Items.Count >= 10)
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
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Opens an inline editor on column 1 of an image row. The row's Tag picks the editor and
        /// its limits, and rows showing the not-available text stay read-only. The clicked
        /// arguments are stored in LsvSubItemEventArgs before any editor opens.
        /// </summary>
        private void lsvImageControls_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    if ((e.SubItem == 1) && (e.Item != null))
                    {
                        if (e.Item.SubItems[1].Text == DeviceStrings.NotAvailable)
                        {
                            return;
                        }
                        LsvSubItemEventArgs = e;
                        // Rows after index 9 carry no command tag. They are edited with the pan
                        // scroll bar, and the device data need not be loaded.
                        if (e.Item.Index > 9)
                        {
                            
                            //PAN
                            lsvImageControls.StartEditing(vScrollBarPan, e.Item, 1);
                        }
                        else if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null) && (e.Item.Tag != null))
                        {
                            // Colour, tint, brightness, contrast and detail all share one numeric
                            // editor limited to 0–127. Position and size take their limits from
                            // the selected input's data.
                            NumericUpDnWithUpDnBtnEventHandlers numEditCtrl = null;
                            switch ((CmdName)e.Item.Tag)
                            {
                                case CmdName.Color:
                                    numericUpDnImageCtrls.Minimum = 0;
                                    numericUpDnImageCtrls.Maximum = 127;
                                    numericUpDnImageCtrls.Tag = CmdName.Color;
                                    numericUpDnImageCtrls.ReadOnly = false;
                                    numericUpDnImageCtrls.CallBase = true;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;

                                case CmdName.Tint:
                                    numericUpDnImageCtrls.Minimum = 0;
                                    numericUpDnImageCtrls.Maximum = 127;
                                    numericUpDnImageCtrls.Tag = CmdName.Tint;
                                    numericUpDnImageCtrls.ReadOnly = false;
                                    numericUpDnImageCtrls.CallBase = true;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;

                                case CmdName.Brightness:
                                    numericUpDnImageCtrls.Minimum = 0;
                                    numericUpDnImageCtrls.Maximum = 127;
                                    numericUpDnImageCtrls.Tag = CmdName.Brightness;
                                    numericUpDnImageCtrls.ReadOnly = false;
                                    numericUpDnImageCtrls.CallBase = true;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;

                                case CmdName.Contrast:
                                    numericUpDnImageCtrls.Minimum = 0;
                                    numericUpDnImageCtrls.Maximum = 127;
                                    numericUpDnImageCtrls.Tag = CmdName.Contrast;
                                    numericUpDnImageCtrls.ReadOnly = false;
                                    numericUpDnImageCtrls.CallBase = true;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;

                                case CmdName.Detail:
                                    numericUpDnImageCtrls.Minimum = 0;
                                    numericUpDnImageCtrls.Maximum = 127;
                                    numericUpDnImageCtrls.Tag = CmdName.Detail;
                                    numericUpDnImageCtrls.ReadOnly = false;
                                    numericUpDnImageCtrls.CallBase = true;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;

                                case CmdName.HorzPosition:
                                    numericUpDnImageCtrls.Minimum = mIN1508Data.SelectedInput.MinHorzPosition;
                                    numericUpDnImageCtrls.Maximum = mIN1508Data.SelectedInput.MaxHorzPosition;
                                    numericUpDnImageCtrls.Tag = CmdName.HorzPosition;
                                    // In PIP mode (PipMode above 0) the position box is read-only
                                    // and CallBase is false. In that mode the up and down buttons
                                    // send relative '+' or '-' steps through the button handlers,
                                    // instead of the box sending an absolute value.
                                    numericUpDnImageCtrls.ReadOnly = mIN1508Data.PipMode > 0;
                                    numericUpDnImageCtrls.CallBase = mIN1508Data.PipMode <= 0;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;

                                case CmdName.VertPosition:
                                    numericUpDnImageCtrls.Minimum = mIN1508Data.SelectedInput.MinVertPosition;
                                    numericUpDnImageCtrls.Maximum = mIN1508Data.SelectedInput.MaxVertPosition;
                                    numericUpDnImageCtrls.Tag = CmdName.VertPosition;
                                    numericUpDnImageCtrls.ReadOnly = mIN1508Data.PipMode > 0;
                                    numericUpDnImageCtrls.CallBase = mIN1508Data.PipMode <= 0;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;

                                case CmdName.HorzSize:
                                    // Sizes use a separate numeric editor with its own button
                                    // handlers. Those handlers only step the size while the cached
                                    // value is inside the input's limits.
                                    numericUpDnSize.Minimum = mIN1508Data.SelectedInput.MinHorzSize;
                                    numericUpDnSize.Maximum = mIN1508Data.SelectedInput.MaxHorzSize;
                                    numericUpDnSize.Tag = CmdName.HorzSize;
                                    numEditCtrl = numericUpDnSize;
                                    break;

                                case CmdName.VertSize:
                                    numericUpDnSize.Minimum = mIN1508Data.SelectedInput.MinVertSize;
                                    numericUpDnSize.Maximum = mIN1508Data.SelectedInput.MaxVertSize;
                                    numericUpDnSize.Tag = CmdName.VertSize;
                                    numEditCtrl = numericUpDnSize;
                                    break;
                                
                                // Any other tag, including PipSize on row 9, falls here and tags
                                // the shared editor as Unknown. The mouse-up handler has no case
                                // for Unknown, so it sends nothing.
                                default:
                                    numericUpDnImageCtrls.Minimum = 0;
                                    numericUpDnImageCtrls.Maximum = 127;
                                    numericUpDnImageCtrls.Tag = CmdName.Unknown;
                                    numEditCtrl = numericUpDnImageCtrls;
                                    break;
                            }
                            // Row 9 always opens the PIP size combo box, even though the switch
                            // above has already set up the numeric editor.
                            if (e.Item.Index == 9)
                            {
                                //PIP SIZE
                                lsvImageControls.StartEditing(comboPIPSize, e.Item, 1);
                            }
                            else if (numEditCtrl != null)
                            {
                                lsvImageControls.StartEditing(numEditCtrl, e.Item, 1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        
        #region Numeric Up Down - Image

        
        /// <summary>
        /// A down-button press on a position row sends a relative '-' step, and only when
        /// PipChannel is a valid input. Otherwise the new value is sent as an absolute setting by
        /// the mouse-up path.
        /// </summary>
        private void numericUpDnImageCtrls_DownButtonClicked(object sender, EventArgs e)
        {
            try
            {
                var lvi = lsvImageControls.ItemIndex;
                if ((lvi != null) && (lvi.Tag != null))
                {
                    var cmdSubItem = (CmdName)lvi.Tag;
                    switch (cmdSubItem)
                    {
                        case CmdName.VertPosition:
                            if (IsValidInput(mIN1508Data.PipChannel))
                            {
                                IncrementDecrementVerticalPos('-');
                            }
                            break;
                        case CmdName.HorzPosition:
                            if (IsValidInput(mIN1508Data.PipChannel))
                            {
                                IncrementDecrementHorizontalPos('-');
                            }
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
        /// Sends one vertical position step without waiting for a reply; characters rejected by
        /// IsValidSizeChar send nothing.
        /// </summary>
        private void IncrementDecrementVerticalPos(char cValue)
        {
            try
            {
                if (IsValidSizeChar(cValue))
                {
                    object[] data = {cValue};

                    RaiseOnCtrlCmdEvent(CmdName.VertPosition, CmdType.Set, data, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Horizontal counterpart of IncrementDecrementVerticalPos, sending a HorzPosition Set
        /// command.
        /// </summary>
        private void IncrementDecrementHorizontalPos(char cValue)
        {
            try
            {
                if (IsValidSizeChar(cValue))
                {
                    object[] data = { cValue };

                    RaiseOnCtrlCmdEvent(CmdName.HorzPosition, CmdType.Set, data, false, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// The arrow keys and Enter commit the edited value through the same path as a mouse
        /// release. The null MouseEventArgs is not read there.
        /// </summary>
        private void numericUpDnImageCtrls_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Enter))
            {
                numericUpDnImageCtrls_MouseUp(sender, null);
            }
        }
        /// <summary>
        /// Leaving the editor also commits its value, so a typed value is not lost when focus moves
        /// away.
        /// </summary>
        private void numericUpDnImageCtrls_Leave(object sender, EventArgs e)
        {
            numericUpDnImageCtrls_MouseUp(sender, null);
        }
        /// <summary>
        /// Sends the shared editor's value for the selected row's command, but only when it differs
        /// from the value cached for the selected input. Releasing the mouse, pressing a key or
        /// leaving focus therefore does not resend an unchanged setting.
        /// </summary>
        private void numericUpDnImageCtrls_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                var lvi = lsvImageControls.ItemIndex;
                if (lvi != null)
                {
                    // The decimal box value is truncated to int. The 0–127 limits set on open keep
                    // it within int range.
                    var iValue = (int) numericUpDnImageCtrls.Value;
                    if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null) && (lvi.Tag != null))
                    {
                        var cmdSubItem = (CmdName)lvi.Tag;
                        switch (cmdSubItem)
                        {
                            case CmdName.Color:
                                if (mIN1508Data.SelectedInput.Color != iValue)
                                {
                                    SetColor(iValue);
                                }
                                break;

                            case CmdName.Tint:
                                if (mIN1508Data.SelectedInput.Tint != iValue)
                                {
                                    SetTint(iValue);
                                }
                                break;

                            case CmdName.Brightness:
                                if (mIN1508Data.SelectedInput.Brightness != iValue)
                                {
                                    SetBrightness(iValue);
                                }
                                break;

                            case CmdName.Contrast:
                                if (mIN1508Data.SelectedInput.Contrast != iValue)
                                {
                                    SetContrast(iValue);
                                }
                                break;

                            case CmdName.Detail:
                                if (mIN1508Data.SelectedInput.Detail != iValue)
                                {
                                    SetDetail(iValue);
                                }
                                break;

                            case CmdName.HorzPosition:
                                // Positions are only set absolutely when PipChannel is not a valid
                                // input. With a PIP channel active, the button handlers' relative
                                // steps are used instead.
                                if ((mIN1508Data.SelectedInput.HorzPosition != iValue) && !IsValidInput(mIN1508Data.PipChannel))
                                {
                                    SetHorizontalPos(iValue);
                                }
                                break;

                            case CmdName.VertPosition:
                                if ((mIN1508Data.SelectedInput.VertPosition != iValue) && !IsValidInput(mIN1508Data.PipChannel))
                                {
                                    SetVerticalPos(iValue);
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
        /// An up-button press on a position row sends a relative '+' step, and only when PipChannel
        /// is a valid input.
        /// </summary>
        private void numericUpDnImageCtrls_UpButtonClicked(object sender, EventArgs e)
        {
            try
            {
                var lvi = lsvImageControls.ItemIndex;
                if ((lvi != null) && (lvi.Tag != null))
                {
                    var cmdSubItem = (CmdName)lvi.Tag;
                    switch (cmdSubItem)
                    {
                        case CmdName.VertPosition:
                            if (IsValidInput(mIN1508Data.PipChannel))
                            {
                                IncrementDecrementVerticalPos('+');
                            }
                            break;
                        case CmdName.HorzPosition:
                            if (IsValidInput(mIN1508Data.PipChannel))
                            {
                                IncrementDecrementHorizontalPos('+');
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Numeric Up Down - Size
        /// <summary>
        /// Steps the size up only while the cached size is below its maximum. For example, HorzSize
        /// 99 with MaxHorzSize 100 sends '+', and at 100 nothing is sent. The limits come from the
        /// device data and are not re-read here.
        /// </summary>
        private void numericUpDnSize_UpButtonClicked(object sender, EventArgs e)
        {
            try
            {
                var lvi = lsvImageControls.ItemIndex;
                if ((lvi != null) && (lvi.Tag != null))
                {
                    var cmdSubItem = (CmdName)lvi.Tag;
                    switch (cmdSubItem)
                    {
                        case CmdName.VertSize:
                            if (mIN1508Data.SelectedInput.VertSize < mIN1508Data.SelectedInput.MaxVertSize)
                            {
                                IncrementDecrementVerticalSize('+');
                            }
                            break;
                        case CmdName.HorzSize:
                            if (mIN1508Data.SelectedInput.HorzSize < mIN1508Data.SelectedInput.MaxHorzSize)
                            {
                                IncrementDecrementHorizontalSize('+');
                            }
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
        /// Steps the size down only while the cached size is above its minimum; at the minimum, a
        /// press sends nothing.
        /// </summary>
        private void numericUpDnSize_DownButtonClicked(object sender, EventArgs e)
        {
            try
            {
                var lvi = lsvImageControls.ItemIndex;
                if ((lvi != null) && (lvi.Tag != null))
                {
                    var cmdSubItem = (CmdName)lvi.Tag;
                    switch (cmdSubItem)
                    {
                        case CmdName.VertSize:
                            if (mIN1508Data.SelectedInput.VertSize > mIN1508Data.SelectedInput.MinVertSize)
                            {
                                IncrementDecrementVerticalSize('-');
                            }
                            break;
                        case CmdName.HorzSize:
                            if (mIN1508Data.SelectedInput.HorzSize > mIN1508Data.SelectedInput.MinHorzSize)
                            {
                                IncrementDecrementHorizontalSize('-');
                            }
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
        /// Sends a size step only while the cached size lies strictly between its limits. At either
        /// limit it sends nothing in either direction; for example, HorzSize equal to MaxHorzSize
        /// blocks both '+' and '-'. Nothing is sent while the device data or the selected input is
        /// null.
        /// </summary>
        private void IncrementDecrementHVSize(CmdName cmdName, char cValue)
        {
            if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null))
            {
                switch (cmdName)
                {
                    case CmdName.HorzSize:
                        if ((mIN1508Data.SelectedInput.HorzSize > mIN1508Data.SelectedInput.MinHorzSize) &&
                            (mIN1508Data.SelectedInput.HorzSize < mIN1508Data.SelectedInput.MaxHorzSize))
                        {
                            IncrementDecrementHorizontalSize(cValue);
                        }
                        break;
                    case CmdName.VertSize:
                        if ((mIN1508Data.SelectedInput.VertSize > mIN1508Data.SelectedInput.MinVertSize) &&
                            (mIN1508Data.SelectedInput.VertSize < mIN1508Data.SelectedInput.MaxVertSize))
                        {
                            IncrementDecrementVerticalSize(cValue);
                        }
                        break;
                }
            }
        }
        #endregion
        #endregion

        #region LsvInpSettings
        /// <summary>
        /// Binds the first seven input-setting rows to their commands through Tag, in the same way
        /// InitLsvImageControl does. A list with fewer than seven rows is left untagged.
        /// </summary>
        private void InitLsvInpSettings()
        {
            try
            {
                if (lsvInpSettings != null)
                {
                    if (lsvInpSettings.Items.Count >= 7)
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
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion
        #endregion
    }
    
    // ReSharper restore UnusedMember.Global
}
