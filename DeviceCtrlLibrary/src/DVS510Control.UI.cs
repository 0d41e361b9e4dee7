/*
 * Backs the DVS510 control's backup and restore of configuration files and its picture,
 * input-sampling, zoom/pan and I/O-configuration editors. Backup and restore go through one chain:
 * GoToRoot moves the device to its root directory, UploadFile and DownloadFile move files, and
 * ActivateSettings applies a restored box or IP configuration. Each device command is a
 * CtrlCmdEventArgs passed by ref to OnControlCmdEvent, and it counts as successful only when the
 * response's RxData contains its RxTag. Editing goes the other way: a list-view click sets up a
 * shared spin box, and its ValueChanged, KeyUp and button events send the value through
 * mDVS510Data only when it differs from the cached input state. Globals.processDone and
 * this.Enabled are set here so a waiting caller knows a long operation has finished.
 */
namespace DeviceCtrlLibrary
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;
    using System.IO;
    using System.Xml.XPath;


    public partial class DVS510Control : DeviceControl
    {
        /// <summary>
        /// Restores configuration files from mDvsFolderPC to the device. When mAllSettings is set
        /// it uploads box.cfg, ip.cfg and every .xml file; otherwise only box.cfg and ip.cfg. It
        /// then applies the uploaded box.cfg or ip.cfg and reconnects or re-queries as needed. The
        /// control is re-enabled in every outcome.
        /// </summary>
        private void RestoreConfiguration()
        {
            // The work touches WinForms controls and shows message boxes, so a call from a worker
            // thread is marshalled to the UI thread and the method runs again there.
            if(InvokeRequired)
            {
                RestoreConfigurationCallback callBack = new RestoreConfigurationCallback(RestoreConfiguration);
                this.Invoke(callBack, new object[] { });
                return;
            }

            // bReconnect marks a successful ip.cfg upload and bReboot a successful box.cfg upload.
            // Both are read after the finally block, so they are declared outside the try.
            bool bReconnect = false;
            bool bReboot    = false;

            try
            {
                // A failed root change raises processDone and shows an error, but the restore goes
                // on and still attempts the uploads.
                if (!GoToRoot(true))
                {
                    Globals.processDone = true;
                    MessageBox.Show(DeviceStrings.ErrorSettingToRoot, Globals.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if(mAllSettings)
                {
                    foreach (FileFolder file in mDvsFolderPC)
                    {
                        // The two .cfg files are uploaded with verify set, so UploadFile prefixes
                        // "nortxe-backup/" to their device path. The .xml files are sent without
                        // that prefix being forced, and their result does not affect the later
                        // activation.
                        if (file.fileName.Equals("box.cfg", StringComparison.OrdinalIgnoreCase) ||
                        file.fileName.Equals("ip.cfg", StringComparison.OrdinalIgnoreCase))
                        {
                            if (UploadFile(file.filePath, file.fileName, true))
                            {
                                if (file.fileName.Equals("box.cfg", StringComparison.OrdinalIgnoreCase))
                                    bReboot = true;
                                else
                                    bReconnect = true;
                            }
                        }
                        else if (file.fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                            UploadFile(file.filePath, file.fileName, false);
                    }

                }
                else
                {
                    foreach (FileFolder file in mDvsFolderPC)
                    {
                        if (file.fileName.Equals("box.cfg", StringComparison.OrdinalIgnoreCase))
                        {
                            // A failed box.cfg upload skips to the next file, so bReboot stays
                            // false and the box settings are not activated.
                            if(!UploadFile(file.filePath, file.fileName, true))
                                continue;
                            bReboot = true;
                        }

                        // This check is not an else of the box.cfg branch. A file named box.cfg
                        // still reaches it and simply fails the name test.
                        if (file.fileName.Equals("ip.cfg", StringComparison.OrdinalIgnoreCase))
                        {
                            if(UploadFile(file.filePath, file.fileName, true))
                                bReconnect = true;
                        }
                   }
                }     // End of If

                    //Attempt to re-connect if from Serial
                    if (ConnectionType == ConnectionType.Serial)      // Serial
                        Reconnect(true);
                    // ActivateSettings(2) waits for the device to echo its response tag; a false
                    // result here means the box configuration was not confirmed and a timeout
                    // message is shown.
                    if (bReboot)
                    {
                        if (!ActivateSettings(2))
                            MessageBox.Show(DeviceStrings.TimeoutRestoringBoxConfig);
                    }
                    // ActivateSettings(0) does not check the response (it always returns true for
                    // type 0), so its result is not tested.
                    if (bReconnect)
                        ActivateSettings(0);
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            finally
            {
                // Runs even after an exception, so a wait dialog polling processDone ends and the
                // control that was disabled for the restore becomes usable again.
                Globals.processDone = true;
                this.Enabled = true;            //After the process of Restore completes
            }

            // A TCP/IP link is reconnected only after the whole restore, including the finally
            // block, because applying ip.cfg can change how the device is reached. Serial links
            // were already reconnected silently inside the try.
            if (bReconnect)
                if ((int)ConnectionType == 0)   //TCP/IP
                    Reconnect(false);
            if (bReboot)
                QueryDeviceSettings();

            this.Refresh();
        }

        /// <summary>
        /// Uploads one PC file to the device and returns whether it succeeded. The device path is
        /// the source path relative to mFolderPath, using forward slashes. For example, with
        /// mFolderPath "D:\Saves\" and source "D:\Saves\input1\default.cfg", the result is
        /// "input1/default.cfg", or "nortxe-backup/input1/default.cfg" when verify is true.
        /// </summary>
        private bool UploadFile(string strSourceFile, string fileName, bool verify)
        {
            bool bSuccess = true;

            try
            {
                string strDestFile = strSourceFile;

                // The prefix is removed only when the source actually lies under mFolderPath;
                // otherwise the whole source path, slashes converted, becomes the device path.
                if (strSourceFile.StartsWith(mFolderPath))
                    strDestFile = strSourceFile.Substring(mFolderPath.Length);

                //Need to replace the \ with /
                //File naming prefix for input such as: nortxe-backup/input1/defalut.cfg ; 
                //Output  sample -> nortxe-backup/output2/description.xml      
                strDestFile = strDestFile.Replace("\\", "/");

                // The prefix is added only once: a relative path that already begins with
                // "nortxe-backup/" is left as it is.
                if (verify && !strDestFile.StartsWith("nortxe-backup/"))
                    strDestFile = "nortxe-backup/" + strDestFile;
                //Upload individual files here to the currrent directory
                if (bSuccess)
                    bSuccess = SendFile(strSourceFile, strDestFile);
            }
            catch (Exception e)
            {
                // An exception whose message contains "reserved" is logged but counted as success,
                // so RestoreConfiguration treats that file as uploaded and moves on. Every other
                // exception returns false.
                if (e.Message.Contains("reserved")) //udf file reserved, suppress exception and move on to other files
                    bSuccess = true;
                else
                    bSuccess = false;

                LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

            return bSuccess;
        }

        /// <summary>
        /// Downloads fileName from the device folder filePath into targetPath and returns false
        /// only on Cancel or on an exception. Skipping an existing file still returns true.
        /// replaceChoice is a field, so a YesAll or NoAll answer carries over to later calls
        /// without asking again.
        /// </summary>
        public bool DownloadFile(string filePath, string fileName, int fileSize, string fileDate, string targetPath)
        {
            try
            {
                // With YesAll nothing is checked and the file is always fetched. Otherwise a local
                // file of the same name triggers the replace prompt, unless NoAll was chosen,
                // which skips it at once.
                if (replaceChoice != ButtonChoice.YesAll)
                {
                    if (File.Exists(fileName))      //Target path is validated
                    {
                        if (replaceChoice == ButtonChoice.NoAll)
                            return true;

                        FileInfo aFile        = new FileInfo(fileName);
                        DateTime timeLastSave = File.GetLastWriteTime(fileName);
                        string   fileDateLocal = timeLastSave.ToLongDateString() + ", " + timeLastSave.ToLongTimeString();
                        // The device date string loses its last four characters before
                        // DateTime.Parse. A string shorter than four characters, or one that does
                        // not parse, throws; the catch logs it and returns false.
                        timeLastSave          = DateTime.Parse(fileDate.Substring(0, fileDate.Length-4));
                        fileDate              = timeLastSave.ToLongDateString() + ", " + timeLastSave.ToLongTimeString();
                        
                        //Prompt
                        FileReplace fileNotification = new FileReplace(fileName,
                                            aFile.Length.ToString(), fileDateLocal, fileSize.ToString(), fileDate);
                        // The replace dialog is modal. Its buttonSelected answer is stored in
                        // replaceChoice on the next test, so a YesAll or NoAll chosen here applies
                        // to the rest of the batch.
                        fileNotification.ShowDialog();
                        this.Refresh();

                        if ((replaceChoice = fileNotification.buttonSelected) == ButtonChoice.Cancel)
                            return false;

                        // No and NoAll both leave the local file untouched and report success, so
                        // a batch download goes on with the next file.
                        if (replaceChoice == ButtonChoice.No || replaceChoice == ButtonChoice.NoAll)
                            return true;
                    }
                    //Download it from DVS device
                }

                // The device path is built by plain concatenation, so filePath must already end
                // with the device's directory separator.
                filePath = filePath + fileName;

                bool bReturn = OnGetFileFromDeviceEvent(filePath, targetPath);

                return bReturn;
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        
        /// <summary>
        /// Sends a relative horizontal-size step rather than an absolute value. Only characters
        /// accepted by IsValidPlusMinusChar go out, as the HorzSize set command argument.
        /// </summary>
        internal override void IncrementDecrementHorizontalSize(char cValue)
        {
            try
            {
                if (IsValidPlusMinusChar(cValue))
                {
                    object[] inputValue = { cValue };
                    RaiseOnCtrlCmdEvent(CmdName.HorzSize, CmdType.Set, inputValue, false, false);
                }
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Prepares and reads the device's file listing. For get values "Box" or "All" it first
        /// sends SaveConfig with argument 2 and then with 0. Each step must answer with its
        /// response tag or the method returns false at once. The final "LF" listing response is
        /// handed to UpdateUserControl.
        /// </summary>
        public bool GetFileList(string get)
        {
            bool bCmd = false;

            try
            {
                // The previous listing is cleared first, so after any failure the folder list is
                // left empty rather than stale.
                mDvs510Folder.Clear();

                //Need to goto the root
                GoToRoot(true);
                if(get=="Box" || get == "All")
                {
                    //Set to box config
                    object[] inputValue = { 2 };
                    // Each command is blocking (last argument true), so RespEntry is read right
                    // after OnControlCmdEvent returns. A null response, or one lacking its tag,
                    // fails the whole listing.
                    CtrlCmdEventArgs e = new CtrlCmdEventArgs(CmdName.SaveConfig, CmdType.Set, inputValue, null, true);
                    OnControlCmdEvent(ref e);
                    if (e.RespEntry != null && e.RespEntry.RxData != null && e.RespEntry.RxTag != null)
                    {
                        if (!(e.RespEntry.RxData.Contains(e.RespEntry.RxTag)))
                            return false;

                        bCmd = true;
                    }
                    else
                        return false;

                    inputValue = new object[] { 0 };
                    e = new CtrlCmdEventArgs(CmdName.SaveConfig, CmdType.Set, inputValue, null, true);
                    OnControlCmdEvent(ref e);
                    if (e.RespEntry != null && e.RespEntry.RxData != null && e.RespEntry.RxTag != null)
                    {
                        if (!(e.RespEntry.RxData.Contains(e.RespEntry.RxTag)))
                            return false;

                        bCmd = true;
                    }
                    else
                        return false;
                }

                // Set before the listing request and before UpdateUserControl processes the
                // response.
                mBuildDirectory = true;

                object[] inputValueLF ={"LF"};
                CtrlCmdEventArgs eLF = new CtrlCmdEventArgs(CmdName.ListFilesInDirectory, CmdType.View, inputValueLF, null, true);
                OnControlCmdEvent(ref eLF);
                if (eLF.RespEntry != null && eLF.RespEntry.RxData != null && eLF.RespEntry.RxTag != null)
                {
                    if (!(eLF.RespEntry.RxData.Contains(eLF.RespEntry.RxTag)))
                        return false;

                    UpdateUserControl(eLF.RespEntry);
                    bCmd = true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                bCmd = false;
            }

            return bCmd;
        }

        /// <summary>
        /// Fetches one device file without the replace prompt. Empty or null paths return false
        /// without raising the event.
        /// </summary>
        public bool GetFile(string sourceFilePath, string destinationFilePath)
        {
            if (string.IsNullOrEmpty(sourceFilePath) || string.IsNullOrEmpty(destinationFilePath))
                return false;
            return OnGetFileFromDeviceEvent(sourceFilePath, destinationFilePath);
        }


        /// <summary>
        /// Sets the device's current directory to "/". In blocking mode the result is whether the
        /// response contains its tag. In non-blocking mode the command is only sent and true is
        /// returned without any response check.
        /// </summary>
        internal bool GoToRoot(bool bBlock)
        {
            bool bReturn = false;

            try
            {
                bReturn = true;
                object[] inputValue = { "/" };
                CtrlCmdEventArgs eRoot = new CtrlCmdEventArgs(CmdName.Directory, CmdType.Set, inputValue, null, bBlock);
                OnControlCmdEvent(ref eRoot);
                if (bBlock)
                {
                    if (eRoot.RespEntry != null && eRoot.RespEntry.RxData != null && eRoot.RespEntry.RxTag != null)
                        bReturn = eRoot.RespEntry.RxData.Contains(eRoot.RespEntry.RxTag);
                    else
                        bReturn = false;
                }
                else
                    bReturn = true;
            }
            catch (Exception e)
            {
                bReturn = false;
                LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

            return bReturn;

        }

        /// <summary>
        /// Sends RestoreConfig with the given type. Nonzero types (RestoreConfiguration uses 2
        /// after box.cfg) succeed only when the response contains its tag. Type 0 (used after
        /// ip.cfg) returns true without a response check. Any exception returns false.
        /// </summary>
        internal bool ActivateSettings(int type)
        {
            bool bReturn = false;

            try
            {
                object[] inputValue = { type };
                CtrlCmdEventArgs eRest = new CtrlCmdEventArgs(CmdName.RestoreConfig, CmdType.Set, inputValue, null, true);
                OnControlCmdEvent(ref eRest);
                if (type != 0)       //Reboot
                {
                    if (eRest.RespEntry != null && eRest.RespEntry.RxData != null && eRest.RespEntry.RxTag != null && 
                        eRest.RespEntry.RxData.Contains(eRest.RespEntry.RxTag))
                            bReturn = true;
                    else if (type != 0)
                        bReturn = false;
                }
                else
                    bReturn = true;
            }
            catch (Exception e)
            {
                bReturn = false;
                LogException(e.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

            return bReturn;
        }

        internal void Reconnect(bool bSilent)
        {
            OnReconnectEvent(bSilent);
        }

        /// <summary>
        /// Empty or null paths fail at once; otherwise the upload result comes from
        /// OnUploadFileToDeviceEvent.
        /// </summary>
        internal bool SendFile(string sourceFile, string destFile)
        {
            if (string.IsNullOrEmpty(sourceFile) || string.IsNullOrEmpty(destFile))
                return false;
            return OnUploadFileToDeviceEvent(sourceFile, destFile);
        }

        /// <summary>
        /// Shows the parent form's main menu strip when both the parent form and the menu exist.
        /// </summary>
        public override void ShowHideMenu(bool bShow)
        {
            Form parentForm = ParentForm;
            if(parentForm != null && parentForm.MainMenuStrip != null)
            {
                parentForm.MainMenuStrip.Show();
            }
        }

        /// <summary>
        /// Does nothing before mDVS510Data exists, so it can safely be called early in the
        /// control's life.
        /// </summary>
        public override void SetExeMode(int nExecMode)
        {
            if (mDVS510Data != null)
                mDVS510Data.SetCmdExecutiveMode(nExecMode);
        }

        /// <summary>
        /// Releases whatever is waiting on a long operation, but only while the device reports as
        /// connected. It raises processDone, marks the data object's status query as done and
        /// re-enables the control and its child controls if it was disabled.
        /// </summary>
        public override void KillWaitDialog()
        {
            if (OnIsDeviceConnectedEvent(this, new EventArgs()))
            {
                if (!Globals.processDone)
                    Globals.processDone = true;

                if (mDVS510Data != null)
                    this.mDVS510Data.QueryDeviceStatus = DVS510CtrlData.QueryStatus.QueryDone;

                if (!Enabled)
                {
                    Enabled = true;
                    EnableDisableControls();
                }
            }
        }


        /*************** IMAGE CTRLS ******************/
        private void comboTestPatterns_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when nothing is selected, so the cast can give null and the
                // picture is then left unchanged.
                TestPattern aPattern = (TestPattern)mComboxTestPatterns.SelectedItem;

                if (aPattern != null)
                {
                    pictureBoxTestPatterns.Image = aPattern.PatternImage;

                    // The pattern command goes out only when the value is valid and differs from
                    // the selected output's current pattern. Re-selecting the active pattern
                    // updates only the preview image.
                    if (IsValidValue(CmdName.TestPattern, aPattern.PatternValue) &&
                        mDVS510Data != null && mDVS510Data.SelectedOutput != null
                        && mDVS510Data.SelectedOutput.TestPattern != aPattern.PatternValue &&
                        IsValidValue(CmdName.TestPattern, aPattern.PatternValue))
                    {
                        mDVS510Data.SetCmdTestPattern(aPattern.PatternValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        
        /// <summary>
        /// A sub-item click is editable only in the value column (sub-item 1), when the value is
        /// not the "not available" text and the row carries a Tag holding its CmdName.
        /// </summary>
        private bool IsValidItem(ExtendedSubItemEventArgs e)
        {
            return e != null && e.SubItem == 1 && e.Item.SubItems[1].Text != DeviceStrings.NotAvailable && e.Item.Tag != null;
        }

        /// <summary>
        /// Gives CmdName.Unknown for any click that IsValidItem rejects, so the click handler falls
        /// to its default case and opens no editor.
        /// </summary>
        private CmdName GetCmdName(ExtendedSubItemEventArgs e)
        {
            CmdName cmdName = CmdName.Unknown;

            if (IsValidItem(e))
                cmdName = (CmdName)e.Item.Tag;

            return cmdName;
        }

        /// <summary>
        /// Opens an in-place editor over the clicked value cell. Image adjustments (0 to 127) and
        /// H/V position (-2048 to 2047) use a fixed range on numericUpDnImageCtrls. Size and
        /// sampling limits come from the selected input. Zoom and pan use their own controls. After
        /// each Init call the shared spin box is reused with the new command and limits.
        /// </summary>
        private void lsvPictureControls_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                ExtendedListView listView = sender as ExtendedListView;
                if (listView != null && mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    // SelectedInput() is called even though mDVS510Data.SelectedInput was just
                    // checked; the sampling cases read their limits from this aDVS510Input.
                    DVS510Input aDVS510Input = SelectedInput();
                    CmdName cmdName = GetCmdName(e);
                    switch (cmdName)
                    {
                        case CmdName.Color:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, 0, 127);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Tint:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, 0, 127);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Brightness:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, 0, 127);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Contrast:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, 0, 127);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.Detail:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, 0, 127);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.HorzPosition:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, -2048, 2047);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.VertPosition:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, -2048, 2047);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.HorzSize:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, mDVS510Data.SelectedInput.MinHorzSize,
                                                                mDVS510Data.SelectedInput.MaxHorzSize);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.VertSize:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnImageCtrls, cmdName, mDVS510Data.SelectedInput.MinVertSize,
                                                                mDVS510Data.SelectedInput.MaxVertSize);
                            listView.StartEditing(numericUpDnImageCtrls, e.Item, 1);
                            break;
                        case CmdName.PixelPhase:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnInputSampling, cmdName, 0, 31);
                            listView.StartEditing(numericUpDnInputSampling, e.Item, 1);
                            break;
                        case CmdName.TotalPixel:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnInputSampling, cmdName, aDVS510Input.MinTotalPixel,
                                                                aDVS510Input.MaxTotalPixel);
                            listView.StartEditing(numericUpDnInputSampling, e.Item, 1);
                            break;
                        case CmdName.ActivePixel:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnInputSampling, cmdName, aDVS510Input.MinActivePixel,
                                                               aDVS510Input.MaxActivePixel);
                            listView.StartEditing(numericUpDnInputSampling, e.Item, 1);
                            break;
                        case CmdName.ActiveLine:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnInputSampling, cmdName, aDVS510Input.MinActiveLine,
                                                               aDVS510Input.MaxActiveLine);
                            listView.StartEditing(numericUpDnInputSampling, e.Item, 1);
                            break;
                        case CmdName.HorzStart:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnInputSampling, cmdName, aDVS510Input.MinHorzStart,
                                                               aDVS510Input.MaxHorzStart);
                            listView.StartEditing(numericUpDnInputSampling, e.Item, 1);
                            break;
                        case CmdName.VertStart:
                            DVS510Mgr.InitNumericUpDnCtrl(numericUpDnInputSampling, cmdName, aDVS510Input.MinVertStart,
                                                                aDVS510Input.MaxVertStart);
                            listView.StartEditing(numericUpDnInputSampling, e.Item, 1);
                            break;
                        // Zoom and the two pan bars are not set up here; their own handlers send
                        // the commands.
                        case CmdName.Zoom:
                            listView.StartEditing(numericUpDnZoom, e.Item, 1);
                            break;
                        case CmdName.HorzPan:
                            listView.StartEditing(hScrollBarPan, e.Item, 1);
                            break;
                        case CmdName.VertPan:
                            listView.StartEditing(vScrollBarPan, e.Item, 1);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// At the top of its range the spin box cannot raise its value, so ValueChanged never
        /// fires. When the value sits at Maximum and equals the input's current size, a '+' step
        /// command is sent so the device can grow past the range shown.
        /// </summary>
        private void numericUpDnImageCtrls_UpButtonClicked(object sender, EventArgs e)
        {
            try
            {
                NumericUpDnWithUpDnBtnEventHandlers numericUpDn = sender as NumericUpDnWithUpDnBtnEventHandlers;
                if (numericUpDn != null && numericUpDn.Tag != null)
                {
                    int nValue = (int)numericUpDn.Value;
                    DVS510Input selInput = SelectedInput();
                    if (selInput != null)
                    {
                        // The Tag holds the CmdName being edited; the Leave handlers set it to
                        // null, which the check above uses to ignore clicks on an idle editor.
                        CmdName cmdName = (CmdName)numericUpDn.Tag;
                        switch (cmdName)
                        {
                            case CmdName.HorzSize:
                                if (numericUpDn.Maximum == nValue && nValue == selInput.HorzSize)
                                    IncrementDecrementHorizontalSize('+');
                                break;
                            case CmdName.VertSize:
                                if (numericUpDn.Maximum == nValue && nValue == selInput.VertSize)
                                    IncrementDecrementVerticalSize('+');
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Mirror of the up-button handler at Minimum with a '-' step. For H/V position it also
        /// pushes the current value through the common value-changed path.
        /// </summary>
        private void numericUpDnImageCtrls_DownButtonClicked(object sender, EventArgs e)  //Addded for H/V Pos and Size
        {
            try
            {
                NumericUpDnWithUpDnBtnEventHandlers numericUpDn = sender as NumericUpDnWithUpDnBtnEventHandlers;
                if (numericUpDn != null && numericUpDn.Tag != null)
                {
                    int nValue = (int)numericUpDn.Value;
                    CmdName cmdName = (CmdName)numericUpDn.Tag;
                    DVS510Input selInput = SelectedInput();
                    if (selInput != null)
                    {
                        switch (cmdName)
                        {
                            case CmdName.HorzSize:
                                if (numericUpDn.Minimum == nValue && nValue == selInput.HorzSize)
                                    IncrementDecrementHorizontalSize('-');
                                break;
                            case CmdName.VertSize:
                                if (numericUpDn.Minimum == nValue && nValue == selInput.VertSize)
                                    IncrementDecrementVerticalSize('-');
                                break;
                            case CmdName.HorzPosition:
                                OnNumericUpDnCtrl_ValueChanged(sender, null);
                                break;
                            case CmdName.VertPosition:
                                OnNumericUpDnCtrl_ValueChanged(sender, null);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Arrow keys and Enter send the current value at once, with the same rules as a value
        /// change.
        /// </summary>
        private void numericUpDnInputSampling_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                OnNumericUpDnCtrl_ValueChanged(sender, null);
        }

        /// <summary>
        /// Clearing Tag on leave makes later events from this control skip the Tag check until the
        /// next editing session sets it again.
        /// </summary>
        private void numericUpDnInputSampling_Leave(object sender, EventArgs e)
        {
            NumericUpDnWithUpDnBtnEventHandlers numericUpDn = sender as NumericUpDnWithUpDnBtnEventHandlers;
            if (numericUpDn != null)
                numericUpDn.Tag = null;
        }

        private void numericUpDnImageCtrls_KeyUp(object sender, KeyEventArgs e)
        {
            if (e != null && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return))
                OnNumericUpDnCtrl_ValueChanged(sender, null);
        }

        private void numericUpDnImageCtrls_Leave(object sender, EventArgs e)
        {
            NumericUpDnWithUpDnBtnEventHandlers numericUpDn = sender as NumericUpDnWithUpDnBtnEventHandlers;
            if (numericUpDn != null)
                numericUpDn.Tag = null;
        }

        /// <summary>
        /// The spin box events, key releases and the down button all end in
        /// OnNumericUpDnCtrl_ValueChanged, which holds the per-command send rules.
        /// </summary>
        private void numericUpDnImageCtrls_ValueChanged(object sender, EventArgs e)
        {
            OnNumericUpDnCtrl_ValueChanged(sender, e);
        }

        /// <summary>
        /// Sends the edited value as the command kept in the spin box's Tag. The value is truncated
        /// to int, and most cases send only when it differs from the selected input's cached value,
        /// so repeated events for one value do not resend. Bass, treble, RGB delay and audio limit
        /// are converted as needed and sent whenever they pass IsValidValue, without a comparison
        /// to a cached value.
        /// </summary>
        private void OnNumericUpDnCtrl_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                NumericUpDnWithUpDnBtnEventHandlers numericUpDn = sender as NumericUpDnWithUpDnBtnEventHandlers;
                if (numericUpDn != null && numericUpDn.Tag != null)
                {
                    int nValue = (int)numericUpDn.Value;
                    CmdName cmdName = (CmdName)numericUpDn.Tag;
                    DVS510Input selInput = SelectedInput();
                    if (selInput != null)
                    {
                        switch (cmdName)
                        {
                            case CmdName.Color:
                                if (nValue != selInput.Color && IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdColor(nValue);
                                break;
                            case CmdName.Tint:
                                if (nValue != selInput.Tint && IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdTint(nValue);
                                break;
                            case CmdName.Brightness:
                                if (nValue != selInput.Brightness && IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdBrightness(nValue);
                                break;
                            case CmdName.Contrast:
                                if (nValue != selInput.Contrast && IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdContrast(nValue);
                                break;
                            case CmdName.Detail:
                                if (nValue != selInput.Detail && IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdDetail(nValue);
                                break;
                            case CmdName.HorzPosition:
                                // Position is compared with the cached value as shown in the
                                // editor, then converted by ConvertWcpHVCenterToSIS before it is
                                // sent.
                                if (nValue != selInput.HorzPosition)
                                {
                                    int nWcpHorzPos  = DVS510Mgr.ConvertWcpHVCenterToSIS(nValue);
                                    mDVS510Data.SetCmdHorizontalPos(nWcpHorzPos);
                                }
                                break;
                            case CmdName.VertPosition:
                                if (nValue != selInput.VertPosition)
                                {
                                    int nWcpVertPos = DVS510Mgr.ConvertWcpHVCenterToSIS(nValue);
                                    mDVS510Data.SetCmdVerticalPos(nWcpVertPos);
                                }
                                break;
                            case CmdName.HorzSize:
                                if (nValue != selInput.HorzSize)
                                    mDVS510Data.SetCmdHorizontalSize(nValue);
                                break;
                            case CmdName.VertSize:
                                if (nValue != selInput.VertSize)
                                    mDVS510Data.SetCmdVerticalSize(nValue);
                                break;
                            case CmdName.PixelPhase:
                                if (nValue != selInput.PixelPhase && IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdPixelPhase(nValue);
                                break;
                            case CmdName.TotalPixel:
                                if (nValue != selInput.TotalPixel)
                                    mDVS510Data.SetCmdTotalPixels(nValue);
                                break;
                            case CmdName.ActivePixel:
                                if (nValue != selInput.ActivePixel)
                                    mDVS510Data.SetCmdActivePixels(nValue);
                                break;
                            case CmdName.ActiveLine:
                                if (nValue != selInput.ActiveLine)
                                    mDVS510Data.SetCmdActiveLines(nValue);
                                break;
                            case CmdName.HorzStart:
                                if (nValue != selInput.HorzStart)
                                    mDVS510Data.SetCmdHorizontalStart(nValue);
                                break;
                            case CmdName.VertStart:
                                if (nValue != selInput.VertStart)
                                    mDVS510Data.SetCmdVerticalStart(nValue);
                                break;
                            case CmdName.Bass:
                                // Bass and treble are re-read as a double because the converter
                                // needs the fractional value that the earlier int truncation
                                // dropped.
                                nValue = DVS510Mgr.ConvertWcpTrebleBassToSIS((double)numericUpDn.Value);
                                if (IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdBass(nValue);
                                break;
                            case CmdName.Treble:
                                nValue = DVS510Mgr.ConvertWcpTrebleBassToSIS((double)numericUpDn.Value);
                                if (IsValidValue(cmdName, nValue))
                                    mDVS510Data.SetCmdTreble(nValue);
                                break;
                            case CmdName.RgbDelay:
                                {
                                    // The delay is scaled by ten before validation and sending.
                                    // For example, 1.5 in the spin box becomes 15; any digits past
                                    // the first decimal are truncated.
                                    nValue = (int)(10 * (double)numericUpDn.Value);
                                    if (IsValidValue(cmdName, nValue))
                                        mDVS510Data.SetCmdRGBDelay(nValue);
                                    break;
                                }
                            case CmdName.AudioLimitOnPowerUp:
                                {
                                    nValue = (int)numericUpDn.Value;
                                    if (IsValidValue(cmdName, nValue))
                                        mDVS510Data.SetCmdAudioLimitOnPowerUp(nValue);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Leave, key and value-change events all funnel into the mouse-up handler, which sends
        /// zoom only when it differs from the input's current zoom.
        /// </summary>
        private void numericUpDnZoom_Leave(object sender, EventArgs e)
        {
            numericUpDnZoom_MouseUp(sender, null);
        }

        private void numericUpDnZoom_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The value is truncated to int for the command, while the comparison below uses
                // the full decimal value.
                int nValue = (int)numericUpDnZoom.Value;
                DVS510Input selInput = SelectedInput();
                if (selInput != null && selInput.Zoom != numericUpDnZoom.Value)
                    mDVS510Data.SetCmdZoom(nValue);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void numericUpDnZoom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                numericUpDnZoom_MouseUp(sender, null);
        }

        private void numericUpDnZoom_ValueChanged(object sender, EventArgs e)
        {
            numericUpDnZoom_MouseUp(sender, null);
        }

        /// <summary>
        /// The horizontal bar acts as a three-position switch: 3 sends pan right and 1 sends pan
        /// left. The bar is then reset to 2, which raises ValueChanged again and falls into the
        /// return branch, so no second command goes out.
        /// </summary>
        private void hScrollBarPan_ValueChanged(object sender, EventArgs e)
        {
            // Nothing happens unless the zoom/pan list has a current item.
            ListViewItem anItem = lsvImageZoomPan.ItemIndex;
            if (anItem != null)
            {
                if (this.hScrollBarPan.Value == 3)		// right
                {
                    if (mDVS510Data != null)
                        mDVS510Data.SetCmdPanRight();
                }
                else if (this.hScrollBarPan.Value == 1)	// left
                {
                    if (mDVS510Data != null)
                        mDVS510Data.SetCmdPanLeft();
                }
                else
                    return;

                this.hScrollBarPan.Value = 2;
            }
        }

        /// <summary>
        /// Same switch as the horizontal bar, with 1 as up and 3 as down, recentred at 2 after each
        /// step.
        /// </summary>
        private void vScrollBarPan_ValueChanged(object sender, EventArgs e)
        {
            ListViewItem anItem = lsvImageZoomPan.ItemIndex;
            if (anItem != null)
            {
                if (this.vScrollBarPan.Value == 1)		// up
                {
                    if (mDVS510Data != null)
                        mDVS510Data.SetCmdPanUp();
                }
                else if (this.vScrollBarPan.Value == 3)	// down
                {
                    if (mDVS510Data != null)
                        mDVS510Data.SetCmdPanDown();
                }
                else
                    return;

                this.vScrollBarPan.Value = 2;
            }
        }


        /**************** IO CONFIGURATION *****************/
        private void OnFilmModeCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    DataGridView ctrl = (DataGridView)sender;
                    if (ctrl != null)
                    {
                        ctrl.Refresh();
                        DataGridViewCheckBoxCell currentCell = DVS510Mgr.GetDataGridViewSelectedCell(sender, e) as DataGridViewCheckBoxCell;
                        if (currentCell != null)
                        {
                            int nInputNum = currentCell.RowIndex + 1;
                            int nCheckBoxValue = Convert.ToInt32(currentCell.Value);
                            if (mDVS510Data.GetInput(nInputNum).FilmMode != nCheckBoxValue && IsValidValue(CmdName.FilmMode, nCheckBoxValue))
                                mDVS510Data.SetCmdFilmMode(nInputNum, nCheckBoxValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A check box edit normally commits only when the cell loses focus. Committing here on
        /// columns 2 and 4 raises CellValueChanged as soon as the box is clicked. The second commit
        /// covers a check box cell that is still dirty after the first.
        /// </summary>
        private void mDataGridViewIOConfig_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView ctrl = (DataGridView)sender;
                if (ctrl != null && ctrl.CurrentCell != null)
                {
                    if (ctrl.CurrentCell.ColumnIndex == 2 || ctrl.CurrentCell.ColumnIndex == 4)
                    {
                        // This fires the cell value changed handler below
                        ctrl.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
                        if (ctrl.IsCurrentCellDirty && ctrl.CurrentCell.GetType().Equals(typeof(DataGridViewCheckBoxCell)))
                            ctrl.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same row-to-input mapping as film mode: row index plus one is the input number and the
        /// checked state is 0 or 1. The auto-image command goes out only when it differs from the
        /// input's stored value, without a validity check.
        /// </summary>
        private void OnAutoImageCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    DataGridView ctrl = (DataGridView)sender;
                    if (ctrl != null)
                    {
                        DataGridViewCheckBoxCell currentCell = DVS510Mgr.GetDataGridViewSelectedCell(sender, e) as DataGridViewCheckBoxCell;
                        if (currentCell != null)
                        {
                            int nInputNum = currentCell.RowIndex + 1;
                            int nCheckBoxValue = Convert.ToInt32(currentCell.Value);
                            if (mDVS510Data != null &&
                                mDVS510Data.GetInput(nInputNum).AutoImage != nCheckBoxValue)
                                mDVS510Data.SetCmdAutoImageInput(nInputNum, nCheckBoxValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

    }
}
