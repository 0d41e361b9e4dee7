/*
 * Turns parsed device replies (RespEntry) for a DVS510 control into model updates and screen
 * updates. Most handlers follow the same steps: parse the reply parameters through CmdUtility,
 * check each number with IsValidValue or IsValidInput, store it in the shared mDVS510Data model,
 * and then refresh the matching list view, grid cell, label, numeric box or viewport. IsValidValue
 * takes its ranges from OnGetCmdMinMaxEvent, so no handler changes anything until the owner has
 * reported a min/max range for that command. The input-status and input-selection handlers feed
 * shared helpers that redraw labels, buttons, format-dependent controls and film-mode cells. Each
 * handler catches its own exceptions and logs the message with the method name, so a bad reply is
 * dropped instead of stopping the caller.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Threading;

namespace DeviceCtrlLibrary
{    
    public partial class DVS510Control : DeviceControl
    {
        #region DVS510Control - Methods - Events - Update Functions

        #region DVS510Control - Methods - Events - Update Functions - Query Overscan     
        /// <summary>
        /// Handles an overscan reply of two values, an input and an overscan setting. The first
        /// value is range-checked against the InpVidType limits. The second value is then used as
        /// an index into comboOverScan. The row for that input in the advanced video list shows the
        /// text of the chosen combo item. For example, parameters ["2", "1"] select combo item 1
        /// and copy its text into input 2's row.
        /// </summary>
        private void UpdateOverscan(RespEntry respEntry)
        {
            try
            {
                // Multi-value replies in this file pass '*' to ParseParams, and single-value
                // replies pass '\0'.
                String[] respParams = CmdUtility.ParseParams(respEntry, CmdName.OverScan, '*');
                
                if (respParams != null && respParams.Length >= 1)
                {
                    int VideoInput = -1;
                    int OverScan = -1;
                    bool isVideoInput = int.TryParse(respParams[0], out VideoInput);
                    int.TryParse(respParams[1], out OverScan);
                    if (isVideoInput && IsValidValue(CmdName.InpVidType, VideoInput))
                    {
                        // The reply value becomes SelectedIndex with no check against the item
                        // count. A value outside the combo's items throws
                        // ArgumentOutOfRangeException, and the catch below logs it before the list
                        // row is touched.
                        comboOverScan.SelectedIndex = OverScan;
                        ListViewItem selectedItem = DVS510Mgr.FindListViewItem(lsvAdvancedVideoSettings, CmdName.OverScan, VideoInput);
                        if (selectedItem != null)
                        {
                            selectedItem.SubItems[1].Text = comboOverScan.Items[OverScan].ToString();
                        }
                    }
                }               
            }
            catch (Exception ex)
            {
                // Any failure is only logged. The reply is dropped and the controls keep their
                // previous state.
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion DVS510Control - Methods - Events - Update Functions - Query Overscan     

        #region DVS510Control - Methods - Events - Update Functions - Set Query AudioDelay
        /// <summary>
        /// Handles a single-value audio delay reply. The value is stored in the model only when it
        /// parses and falls inside the reported AudioDelay range. Its row in the advanced audio
        /// list is looked up by the command name carried in the reply, not by a fixed command.
        /// </summary>
        private void UpdateAudioDelay(RespEntry respEntry)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respEntry, CmdName.AudioDelay, '\0');                
                if (respParams != null && respParams.Length >= 1)
                {
                    // The -1 starting value is never used on its own, because the value is only
                    // applied when TryParse succeeds and the range check passes.
                    int nAudioDelay = -1;                    
                    if (int.TryParse(respParams[0], out nAudioDelay) && IsValidValue(CmdName.AudioDelay, nAudioDelay))
                    {
                        mDVS510Data.AudioDelay = nAudioDelay;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedAudioSettings, respEntry.RxCmdName, nAudioDelay);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion DVS510Control - Methods - Events - Update Functions - Set Query AudioDelay

        #region DVS510Control - Methods - Events - Update Functions - Query IR Receiver Enable       
        /// <summary>
        /// Same parse, check and store steps as the audio delay handler, for the IR receiver
        /// setting. The result goes into the advanced settings list under IRReceiverEnable.
        /// </summary>
        private void UpdateIRReceiverEnable(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.IRReceiverEnable, '\0');
                if (respParams != null && respParams.Length >= 1)
                {
                    int nIrReceiverEnable = -1;
                    if (int.TryParse(respParams[0], out nIrReceiverEnable) && IsValidValue(CmdName.IRReceiverEnable, nIrReceiverEnable))
                    {
                        mDVS510Data.IRRceiverEnable = nIrReceiverEnable;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings, CmdName.IRReceiverEnable, nIrReceiverEnable);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion DVS510Control - Methods - Events - Update Functions - Query IR Receiver Enable       

        #region DVS510Control - Methods - Events - Update Functions - Query HDCP Data
        /// <summary>
        /// Stores the single HdmiData value in the model and in the advanced settings list, after
        /// it passes the range the owner reports for CmdName.HdmiData.
        /// </summary>
        private void UpdateHdmiData(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.HdmiData, '\0');
                if (respParams != null && respParams.Length >= 1)
                {
                    int nHdmiData = 0;
                    if (int.TryParse(respParams[0], out nHdmiData) && IsValidValue(CmdName.HdmiData, nHdmiData))
                    {
                        mDVS510Data.HdmiData = nHdmiData;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings, CmdName.HdmiData, nHdmiData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion DVS510Control - Methods - Events - Update Functions - Query HDCP Data

        #region DVS510Control - Methods - Events - Update Functions - Query Input Status
        /// <summary>
        /// Applies a full input-status reply. When the video and audio inputs are equal, one check
        /// updates both selections and labels them together. When they differ, each one is checked
        /// on its own, so a bad audio field cannot block a good video field. PIP mode is applied
        /// when in range. Last, the buttons, video format and standard are refreshed for the
        /// model's selected input. For example, a reply reporting video 2 and audio 2 stores 2 for
        /// both selections and shows it on both labels.
        /// </summary>
        private void UpdateInfoRequest(RespEntry respEntry)
        {
            try
            {
                VideoGeneralInfo generalInfo = GetInfoRequestResponses(respEntry);
                if (generalInfo != null)
                {
                    // When video and audio are the same input, checking the video number also
                    // covers the audio number.
                    if (generalInfo.VidInput == generalInfo.AudioInput)
                    {
                        if (IsValidInput(generalInfo.VidInput))
                        {
                            mDVS510Data.AudInputSelect = generalInfo.AudioInput;
                            mDVS510Data.VidInputSelect = generalInfo.VidInput;
                            UpdateInputAudio(generalInfo.AudioInput);
                            UpdateAVSelectedLabel(SelAV.Both, generalInfo.VidInput);
                        }
                    }
                    else
                    {
                        if (IsValidInput(generalInfo.VidInput))
                        {
                            mDVS510Data.VidInputSelect = generalInfo.VidInput;
                            UpdateAVSelectedLabel(SelAV.Video, generalInfo.VidInput);
                        }

                        if (IsValidInput(generalInfo.AudioInput))
                        {
                            mDVS510Data.AudInputSelect = generalInfo.AudioInput;
                            UpdateInputAudio(generalInfo.AudioInput);
                            UpdateAVSelectedLabel(SelAV.Audio, generalInfo.AudioInput);
                        }
                    }

                    if (IsValidValue(CmdName.Pip, generalInfo.PipMode))
                    {
                        UpdatePipMode(generalInfo.PipMode);
                    }

                    // This is read after the selections above have been stored, so the format and
                    // standard below apply to whichever input the model now reports as selected.
                    int nInput = mDVS510Data.SelectedInputNumber;
                    if (IsValidInput(nInput))
                    {
                        UpdateInputButtons();
                        UpdateInputVideoFormatChanged(nInput, generalInfo.VideoFormat);
                        UpdateInputVideoStandard(nInput, generalInfo.InputStandard);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Shows the current audio input label and refreshes that input's audio level controls in
        /// the IO grid. An invalid input number hides the audio label instead. Nothing happens
        /// while the model is null.
        /// </summary>
        private void UpdateInputAudio(int nAudioInput)
        {
            try
            {
                if (mDVS510Data != null)
                {
                    if (IsValidInput(nAudioInput))
                    {
                        UpdateAVSelectedLabel(SelAV.Audio, nAudioInput);
                        DVS510Mgr.UpdateDataGridViewAudioLevelControls(mDataGridViewIOConfig, nAudioInput);
                    }
                    else
                    {
                        lblCurrentAudioInput.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Writes the input number, formatted through the DeviceStrings patterns, into the video
        /// label, the audio label or both, and makes them visible. An invalid input hides only the
        /// video label. The audio label keeps whatever it showed before.
        /// </summary>
        private void UpdateAVSelectedLabel(SelAV selAV, int nSelectedInput)
        {
            try
            {
                if (mDVS510Data != null)
                {
                    if (IsValidInput(nSelectedInput))
                    {
                        switch (selAV)
                        {
                            case SelAV.Video:
                                lblSelectedVideoInput.Visible = true;
                                lblSelectedVideoInput.Text = String.Format(DeviceStrings.CurrentVideoInput, nSelectedInput);
                                break;
                            case SelAV.Audio:
                                lblCurrentAudioInput.Visible = true;
                                lblCurrentAudioInput.Text = String.Format(DeviceStrings.CurrentAudioInput, nSelectedInput);
                                break;
                            case SelAV.Both:
                                lblSelectedVideoInput.Visible = true;
                                lblSelectedVideoInput.Text = String.Format(DeviceStrings.CurrentVideoInput, nSelectedInput);
                                lblCurrentAudioInput.Visible = true;
                                lblCurrentAudioInput.Text = String.Format(DeviceStrings.CurrentAudioInput, nSelectedInput);
                                break;
                        }
                        lblCurrentAudioInput.Refresh();
                    }
                    else
                    {
                        lblSelectedVideoInput.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion DVS510Control - Methods - Events - Update Functions - Query Input Status

        #endregion DVS510Control - Methods - Events - Update Functions

        #region DVS510Control - Methods - Update Functions - Parse Response Data
        /// <summary>
        /// Builds a VideoGeneralInfo from the reply's raw RxData by splitting it on single spaces
        /// and passing every token to the constructor. Split(' ') keeps empty tokens, so two
        /// adjacent spaces produce an empty element. The result is null when RxData is null or
        /// empty, or when the constructor throws. Callers must check for null, as UpdateInfoRequest
        /// does.
        /// </summary>
        public VideoGeneralInfo GetInfoRequestResponses(RespEntry respEntry)
        {
            VideoGeneralInfo generalInfo = null;
            try
            {
                string strValue = respEntry.RxData;
                if (!string.IsNullOrEmpty(strValue))
                {
                    string[] arrVideoData = strValue.Split(' ');
                    if ((arrVideoData != null) && (arrVideoData.Length > 0))
                    {
                        generalInfo = new VideoGeneralInfo(arrVideoData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                generalInfo = null;
            }
            return generalInfo;
        }
        #endregion DVS510Control - Methods - Update Functions - Parse Response Data

        #region DVS510Control - Methods - Get Device Data
        /// <summary>
        /// Walks every row of the IO grid and enables or disables its film-mode checkbox cell,
        /// based on the model's IsFilmModeSupported for that row. Row index 0 maps to input 1, row
        /// 1 to input 2, and so on. The cast assumes the ColumnFilmMode column holds
        /// DataGridViewDisableCheckBoxCell cells.
        /// </summary>
        private void EnableDisableDataGridViewFilmModeControls(int nSelectedInput)
        {
            try
            {
                for (int nRow = 0; nRow < mDataGridViewIOConfig.Rows.Count; nRow++)
                {
                    DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)mDataGridViewIOConfig.Rows[nRow].Cells["ColumnFilmMode"];
                    if (cell != null)
                    {
                        int nInput = nRow + 1;
                        cell.Enabled = mDVS510Data.IsFilmModeSupported(nInput);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles a video input selection reply. Steps run in this order: store the video
        /// selection, update the video label, re-evaluate film-mode cells, pause if needed, then
        /// refresh the input buttons. When AutoSwitch equals 1, the calling thread is blocked for
        /// 1000 ms before the buttons are redrawn.
        /// </summary>
        public void UpdateInputVideoSelected(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.InputSelectVideo))
                {
                    int nInput = ParseInputSelected(respData, CmdName.InputSelectVideo);
                    if (IsValidInput(nInput))
                    {
                        mDVS510Data.VidInputSelect = nInput;

                        UpdateAVSelectedLabel(SelAV.Video, nInput);

                        EnableDisableDataGridViewFilmModeControls(nInput);

                        if (mDVS510Data.AutoSwitch == 1)
                        {
                            Thread.Sleep(1000);
                        }

                        UpdateInputButtons();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles an audio input selection reply. It stores the audio selection and refreshes the
        /// audio label and level controls, then pauses 1000 ms when AutoSwitch equals 1. It queries
        /// the common audio settings only when no other query is in progress, then refreshes the
        /// input buttons.
        /// </summary>
        public void UpdateInputAudioSelected(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.InputSelectAudio))
                {
                    int nInput = ParseInputSelected(respData, CmdName.InputSelectAudio);
                    if (IsValidInput(nInput))
                    {
                        mDVS510Data.AudInputSelect = nInput;
                        
                        UpdateInputAudio(nInput);
                       
                        if (mDVS510Data.AutoSwitch == 1)
                        {
                            Thread.Sleep(1000);
                        }
                        
                        // The follow-up audio query is skipped while the model reports a query in
                        // progress. In that case the audio settings are not re-read by this
                        // handler.
                        if (mDVS510Data.IsQueryInProgress() == false)
                        {
                            QueryCommonAudioSettings();
                        }
                        UpdateInputButtons();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }  
        }

        /// <summary>
        /// Handles a combined audio and video selection reply. The one input number becomes both
        /// selections, and both labels are set. The film-mode, pause and button steps match the
        /// video-only handler.
        /// </summary>
        public void UpdateInputAV(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.InputSelect))
                {
                    int nInput = ParseInputSelected(respData, CmdName.InputSelect);
                    if (IsValidInput(nInput))
                    {
                        // Both selections get the same parsed input in one chained assignment.
                        mDVS510Data.VidInputSelect = mDVS510Data.AudInputSelect = nInput;
                        
                        UpdateAVSelectedLabel(SelAV.Both, nInput);
                        
                        EnableDisableDataGridViewFilmModeControls(nInput);
                       
                        if (mDVS510Data.AutoSwitch == 1)
                        {
                            Thread.Sleep(1000);
                        }
                        
                        UpdateInputButtons();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Extracts the input number from a selection reply. It removes the "In" tag and then the
        /// reply's own RxTag from RxData, then parses what is left. It returns -1 when the reply is
        /// not valid for cmdName, when nothing is left after removing the tags, or when an
        /// exception is thrown. If text remains but is not a number, TryParse leaves nInput at 0
        /// rather than -1.
        /// </summary>
        public int ParseInputSelected(RespEntry respData, CmdName cmdName)
        {
            int nInput = -1;

            try
            {
                if (CmdUtility.IsValidResponse(respData, cmdName))
                {
                    string data = respData.RxData;
                    string strInput = CmdUtility.RemoveTag(data, "In");
                    if (String.IsNullOrEmpty(strInput) == false)
                    {
                        strInput = CmdUtility.RemoveTag(strInput, respData.RxTag);
                    }

                    if (String.IsNullOrEmpty(strInput) == false)
                    {
                        int.TryParse(strInput, out nInput);
                    }
                }
            }
            catch (Exception ex)
            {
                nInput = -1;
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

            return nInput;
        }

        /// <summary>
        /// Accepts an input number when it lies inside the InputSelect range reported by the owner.
        /// Failing that, it accepts any number from 1 to MaxInputs. So input 3 still passes when
        /// the min/max event gives no range, as long as MaxInputs is at least 3.
        /// </summary>
        public override bool IsValidInput(int input)
        {
            if (IsValidValue(CmdName.InputSelect, input))
            {
                return true;
            }

            if (input >= 1 && input <= MaxInputs)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes the tint and color rows of the image list for the selected input. Each row
        /// shows the input's stored value when that input supports the setting. Otherwise it gets
        /// -5000, the same value this file passes for unsupported settings and error replies.
        /// </summary>
        private void EnableDisableColorTint()
        {
            try
            {
                if (mDVS510Data != null)
                {
                    DVS510Input input = mDVS510Data.SelectedInput;
                    if (input != null)
                    {
                        if (input.IsTintSupported())
                        {
                            UpdateLsvImageItem(CmdName.Tint, input.Tint);
                        }
                        else
                        {
                            UpdateLsvImageItem(CmdName.Tint, -5000);
                        }
                        if (input.IsColorSupported())
                        {
                            UpdateLsvImageItem(CmdName.Color, input.Color);
                        }
                        else
                        {
                            UpdateLsvImageItem(CmdName.Color, -5000);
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
        /// Stores the min/max limits from a pixel-info reply on the selected input, then refreshes
        /// the sampling list. A 10-field reply is read from index 0. An 11-field reply is read from
        /// index 1, skipping its first field. Any other length leaves the stored limits unchanged,
        /// but the range columns are still rewritten from them. A non-numeric field makes int.Parse
        /// throw, so the remaining assignments and list updates are skipped and the error is
        /// logged.
        /// </summary>
        public void UpdatePixelInfoRequest(RespEntry respEntry)
        {
            try
            {
                string[] respParams = CmdUtility.ParseParams(respEntry, CmdName.PixelInfo, '*');

                if (respParams != null && mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    // Field order is total pixel, active pixel, active line, horizontal start and
                    // vertical start, each given as a min then a max.
                    if (respParams.Length == 10)
                    {
                        mDVS510Data.SelectedInput.MinTotalPixel = int.Parse(respParams[0]);
                        mDVS510Data.SelectedInput.MaxTotalPixel = int.Parse(respParams[1]);
                        mDVS510Data.SelectedInput.MinActivePixel = int.Parse(respParams[2]);
                        mDVS510Data.SelectedInput.MaxActivePixel = int.Parse(respParams[3]);
                        mDVS510Data.SelectedInput.MinActiveLine = int.Parse(respParams[4]);
                        mDVS510Data.SelectedInput.MaxActiveLine = int.Parse(respParams[5]);
                        mDVS510Data.SelectedInput.MinHorzStart = int.Parse(respParams[6]);
                        mDVS510Data.SelectedInput.MaxHorzStart = int.Parse(respParams[7]);
                        mDVS510Data.SelectedInput.MinVertStart = int.Parse(respParams[8]);
                        mDVS510Data.SelectedInput.MaxVertStart = int.Parse(respParams[9]);
                    }
                    else if (respParams.Length == 11)
                    {
                        mDVS510Data.SelectedInput.MinTotalPixel = int.Parse(respParams[1]);
                        mDVS510Data.SelectedInput.MaxTotalPixel = int.Parse(respParams[2]);
                        mDVS510Data.SelectedInput.MinActivePixel = int.Parse(respParams[3]);
                        mDVS510Data.SelectedInput.MaxActivePixel = int.Parse(respParams[4]);
                        mDVS510Data.SelectedInput.MinActiveLine = int.Parse(respParams[5]);
                        mDVS510Data.SelectedInput.MaxActiveLine = int.Parse(respParams[6]);
                        mDVS510Data.SelectedInput.MinHorzStart = int.Parse(respParams[7]);
                        mDVS510Data.SelectedInput.MaxHorzStart = int.Parse(respParams[8]);
                        mDVS510Data.SelectedInput.MinVertStart = int.Parse(respParams[9]);
                        mDVS510Data.SelectedInput.MaxVertStart = int.Parse(respParams[10]);
                    }
                }

                // Unsupported total-pixel and pixel-phase rows get -5000 before the range columns
                // are written.
                if (!mDVS510Data.IsTotalPixelsSupported())
                {
                    UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);
                }

                if (!mDVS510Data.IsPixelPhaseSupported())
                {
                    UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
                }

                // Only the total pixel, active line and active pixel ranges are shown here. The
                // horizontal and vertical start limits are stored but not displayed by this
                // method.
                UpdateLsvInpSamplingRange(CmdName.TotalPixel, 
                    mDVS510Data.SelectedInput.MinTotalPixel, 
                    mDVS510Data.SelectedInput.MaxTotalPixel);

                UpdateLsvInpSamplingRange(CmdName.ActiveLine,
                    mDVS510Data.SelectedInput.MinActiveLine,
                    mDVS510Data.SelectedInput.MaxActiveLine);

                UpdateLsvInpSamplingRange(CmdName.ActivePixel,
                    mDVS510Data.SelectedInput.MinActivePixel,
                    mDVS510Data.SelectedInput.MaxActivePixel);
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Finds the row for cmdName in the input sampling list and writes the min/max text into
        /// it. Nothing happens when no such row exists.
        /// </summary>
        private void UpdateLsvInpSamplingRange(CmdName cmdName, int nMin, int nMax)
        {
            try
            {
                ListViewItem item = DVS510Mgr.FindListViewItem(lsvInpSettings, cmdName);

                if (item != null)
                {
                    UpdateListViewItemRangeValue(item, nMin, nMax);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Writes the range into the third column as "min/max". For example, 0 and 31 become
        /// "0/31". An item with fewer than three subitems throws on the SubItems[2] access, and the
        /// catch logs it.
        /// </summary>
        private void UpdateListViewItemRangeValue(ListViewItem listViewItem, int nMinValue, int nMaxValue)
        {
            try
            {
                if (listViewItem != null && listViewItem.SubItems[2] != null)
                {                    
                    string strText = String.Format("{0}/{1}", nMinValue, nMaxValue);
                    if (!String.IsNullOrEmpty(strText))
                    {
                        listViewItem.SubItems[2].Text = strText;
                    }  
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Gets the display text for a sampling value from DVS510Mgr.GetSamplingTextValue and
        /// places it in the second column of the row for cmdName. The whole list is then refreshed.
        /// -5000 is passed through this same path.
        /// </summary>
        private void UpdateLsvInpSamplingItem(CmdName cmdName, int nImgSamplingValue)
        {
            try
            {
                string strText = DVS510Mgr.GetSamplingTextValue(cmdName, nImgSamplingValue);

                ListViewItem listItem = DVS510Mgr.FindListViewItem(lsvInpSettings, cmdName);

                if (listItem != null && listItem.SubItems[1] != null)
                {
                    listItem.SubItems[1].Text = strText;
                }

                lsvInpSettings.Refresh();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Handles a reply of two values, an input and a video format. Both must parse, the input
        /// must pass IsValidInput, and the format must fall inside the InpVidType range. Then the
        /// format is stored on that input and the format-dependent controls are refreshed. A
        /// missing input in the model stops the update with no change.
        /// </summary>
        public void UpdateInpVidType(RespEntry respData)
        {
            try
            { 
                
                string[] respParams = CmdUtility.ParseParams(respData, CmdName.InpVidType, '*');
                
                if (respParams != null && respParams.Length >= 2) 
                {
                    int nInput = -1;
                    int nVidFormat = -1;
                    bool isInput = int.TryParse(respParams[0], out nInput);
                    bool isVidFormat = int.TryParse(respParams[1], out nVidFormat);

                    if (isInput)
                    {
                        if ((isVidFormat == true) && IsValidInput(nInput) == true && (IsValidValue(CmdName.InpVidType, nVidFormat) == true))
                        {
                            DeviceInput input = mDVS510Data.GetInput((int)nInput);
                            if (input != null) 
                            {
                                input.InpVidType = nVidFormat;
                                UpdateInputVideoFormatChanged(nInput, nVidFormat);

		                        // Film-mode cells are re-evaluated last, after the model already
		                        // holds the new format.
		                        EnableDisableDataGridViewFilmModeControls(nInput);
                            }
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
        /// Runs the chain of screen updates that follows a change in video format. This method
        /// re-checks both numbers because UpdateInfoRequest passes its format here without checking
        /// it first. It has no try/catch of its own, so exceptions reach the catch in the calling
        /// handler.
        /// </summary>
        private void UpdateInputVideoFormatChanged(int nInput, int nVidFormat)
        {
            if ( (IsValidInput(nInput) == true) 
                && (IsValidValue(CmdName.InpVidType, nVidFormat) == true)) 
            {
                UpdateInputButtons();			    
                EnableDisableInputAndPIPButtons();
			    DVS510Mgr.UpdateVideoDataGridViewComboBoxCell(mDataGridViewIOConfig, nInput, nVidFormat);
                UpdateViewPortOnVideoChanged(nInput, nVidFormat);
                UpdatePictureControlsBasedOnFormat(nVidFormat);
                SetViewportWindowReadOnly();
            }
        }

        /// <summary>
        /// Re-evaluates the picture and PIP controls first, then the color and tint rows for the
        /// selected input.
        /// </summary>
        private void UpdatePictureControlsBasedOnFormat(int nVidFormat)
        {
            EnableDisablePicAndPipControls();
            EnableDisableColorTint();
        }

        /// <summary>
        /// Handles a video standard reply that must contain exactly one parameter. The reply
        /// carries no input number, so the standard is converted with
        /// VideoGeneralInfo.VidStandardValue and applied to the currently selected video input.
        /// </summary>
        public void UpdateVideoStandard(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '\0');

                if ((respParams != null) && (respParams.Length == 1))
                {
                    string strValue = respParams[0];
                    if ((string.IsNullOrEmpty(strValue) == false) && (IsValidInput(mDVS510Data.VidInputSelect) == true))
                    {                        
                        int nVidStandard = VideoGeneralInfo.VidStandardValue(strValue);
                        UpdateInputVideoStandard(mDVS510Data.VidInputSelect, nVidStandard);          
                    }                
                }               
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);   
            }
        }

        /// <summary>
        /// Stores the standard number on the given input and shows its name on lblStandard and the
        /// viewport. The viewport hides the standard when the input equals the model's PipMode
        /// value and that value is itself a valid input. An empty standard name leaves both texts
        /// as they were.
        /// </summary>
        private void UpdateInputVideoStandard(int nInput, int nVidStandard)
        {
            try
            {
                if (mDVS510Data != null && IsValidInput(nInput) && (mDVS510Data.GetInput(nInput) != null))
                {
                    if (nInput == mDVS510Data.PipMode && IsValidInput(mDVS510Data.PipMode))
                    {
                        mViewPort.ShowInputStandard = false;
                    }
                    else
                    {
                        mViewPort.ShowInputStandard = true;
                    }

                    mDVS510Data.GetInput(nInput).InpVidStandard = nVidStandard;

                    string strStandard = mDVS510Data.GetInput(nInput).VideoStandardName;
                    if (!string.IsNullOrEmpty(strStandard))
                    {
                        lblStandard.Text = strStandard;
                        mViewPort.InputStandard = strStandard;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);   
            }
        }

        /// <summary>
        /// Handles auto-image replies in three ways. A reply with no parameters or with one
        /// parameter triggers a fresh QueryAutoImage, unless a query is already in progress. A
        /// reply with two or more parameters is read as an input and an auto-image value and
        /// written to the grid.
        /// </summary>
        public void UpdateInpAutoImage(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');
                
                if (respParams == null)
                {
                    //no query has been initiated for AutoImage && now a response is received
                    if (mDVS510Data.IsQueryInProgress() == false)
                    {
                        // Blocks the calling thread for 3000 ms before re-querying.
                        Thread.Sleep(3000);
                        QueryAutoImage();
                    }
                }
                else if (respParams.Length == 1)
                {
                    if (mDVS510Data.IsQueryInProgress() == false)
                    {
                        Thread.Sleep(3000);
                        QueryAutoImage();
                    }
                }
                else if (respParams.Length >= 2)
                {
                    int nInput;
                    int nAutoImage;
                    bool isInput = int.TryParse(respParams[0], out nInput);
                    bool isAutoImage = int.TryParse(respParams[1], out nAutoImage);
                    if (isInput)
                    {
                        // The input is checked against the InputSelect range alone, so the 1 to
                        // MaxInputs fallback in IsValidInput does not apply here.
                        if ((isAutoImage == true) && IsValidValue(CmdName.InputSelect, nInput) == true && IsValidValue(CmdName.InpAutoImage, nAutoImage))
                        {
                            UpdateDataGridViewInpAutoImage(nInput, nAutoImage);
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
        /// Stores the auto-image value on the model input when that input exists, then sets the
        /// checkbox in grid row nInput - 1. For example, input 3 writes row index 2, which needs at
        /// least 3 rows. Larger input numbers leave the grid untouched.
        /// </summary>
        private void UpdateDataGridViewInpAutoImage(int nInput, int nAutoImage)
        {
            try
            {
                if ((IsValidValue(CmdName.InputSelect, nInput) == true) &&
                    IsValidValue(CmdName.InpAutoImage, nAutoImage))
                {	
                    if ((mDVS510Data != null) && (mDVS510Data.GetInput(nInput) != null))
                    {
                        mDVS510Data.GetInput(nInput).AutoImage = nAutoImage;
                    }

                    if (nInput <= mDataGridViewIOConfig.Rows.Count)
                    {
                        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)mDataGridViewIOConfig.Rows[nInput-1].Cells["ColumnInputAutoImage"];
                        if (cell != null)
                        {
                            cell.Value = nAutoImage;
                            cell.DataGridView.Refresh();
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
        /// Handles an audio gain reply. It carries no input number, so the gain goes to the
        /// currently selected audio input in both the model and the IO grid's audio level. It is
        /// applied only when that selection is itself a valid input.
        /// </summary>
        public void UpdateInpAudioGain(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.InpAudGain, '\0');
                if (respParams != null && respParams.Length >= 1)
                {
                    int nAudioGain = 0; 
                    if (int.TryParse(respParams[0], out nAudioGain) && (IsValidValue(CmdName.InpAudGain, nAudioGain) == true) && IsValidInput(mDVS510Data.AudInputSelect))
                    {
                        mDVS510Data.GetInput(mDVS510Data.AudInputSelect).InpAudGain = nAudioGain;                        
                        DVS510Mgr.UpdateDataGridViewAudioLevel(mDataGridViewIOConfig, mDVS510Data.AudInputSelect, nAudioGain);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);   
            }
        }

        /// <summary>
        /// Asks the owner for the command's limits through OnGetCmdMinMaxEvent. The args start at 0
        /// and 0, and the handler fills them by ref. The check is inclusive at both ends. For
        /// example, with limits 0 and 31, 31 passes and 32 fails. The result is false whenever the
        /// event returns false, so no value is valid until the owner supplies a range.
        /// </summary>
        private bool IsValidValue(CmdName cName, int nValue)
        {
            CmdMinMaxEventArgs args = new CmdMinMaxEventArgs(cName, 0, 0);

            //< this is a custom event >
            if ((OnGetCmdMinMaxEvent(ref args) == true) && (args != null))
            {
                if (nValue >= args.Min && nValue <= args.Max)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the second reply parameter as an integer, or -1 when there are fewer than two
        /// parameters, the text is not numeric, or parsing throws. For parameters ["3", "120"] the
        /// result is 120. Callers treat -1 as no value, so a reply whose real value is -1 is
        /// ignored.
        /// </summary>
        public int ParseInpSampling(RespEntry respData)
        {
            int nImgSamplingValue = -1;

            try
            {
                string[] respParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');

                if (respParams != null && respParams.Length >= 2)
                {
                    int nValue;
                    if (int.TryParse(respParams[1], out nValue))
                    {
                        nImgSamplingValue = nValue;
                    }
                    else
                    {
                        nImgSamplingValue = -1;
                    }
                }
                else
                {
                    nImgSamplingValue = -1;
                }
            }
            catch (Exception ex)
            {
                nImgSamplingValue = -1;
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

            return nImgSamplingValue;
        }

        /// <summary>
        /// Handles a horizontal start reply. A valid reply stores the value on SelectedInput() and
        /// in the sampling list. If the reply is not valid but RxData is recognised by
        /// DVS510CtrlData.IsErrorResponse, the row gets -5000. A valid reply without a numeric
        /// value changes nothing.
        /// </summary>
        public void UpdateHorzStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzStart) == true)
                {
                    DVS510Input input = SelectedInput();
                    if (input != null)
                    {
                        int nValue = ParseInpSampling(respData);
                        if (nValue != -1)
                        {
                            input.HorzStart = nValue;
                            UpdateLsvInpSamplingItem(CmdName.HorzStart, nValue);
                        }
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && DVS510CtrlData.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.HorzStart, -5000); 
                }               
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Same flow as the horizontal start handler, applied to the vertical start value and row.
        /// </summary>
        public void UpdateVertStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertStart) == true)
                {
                    DVS510Input input = SelectedInput();
                    if (input != null)
                    {
                        int nValue = ParseInpSampling(respData);
                        if (nValue != -1)
                        {
                            input.VertStart = nValue;
                            UpdateLsvInpSamplingItem(CmdName.VertStart, nValue);
                        }
                    }
                }
                else if(respData != null && !string.IsNullOrEmpty(respData.RxData) && DVS510CtrlData.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.VertStart, -5000); 
                }               
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Stores the pixel phase on the selected input and updates both the list row and the
        /// shared numeric box. The numeric box gets the fixed range 0 to 31, not limits stored on
        /// the input. Error replies mark the row with -5000.
        /// </summary>
        public void UpdatePixelPhase(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.PixelPhase) == true)
                {
                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1 && mDVS510Data != null && mDVS510Data.SelectedInput != null)
                    {
                        mDVS510Data.SelectedInput.PixelPhase = nValue;
                        UpdateLsvInpSamplingItem(CmdName.PixelPhase, nValue);
                        DVS510Mgr.UpdateNumericUpDnRangeAndValue(CmdName.PixelPhase, numericUpDnInputSampling, nValue,0,31);
                    }
                }
                else if(respData != null && !string.IsNullOrEmpty(respData.RxData) && DVS510CtrlData.IsErrorResponse(respData.RxData))
                {
                    UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000); 
                }               
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Stores the active pixel value and sets the shared numeric box to the min/max that
        /// UpdatePixelInfoRequest stores on the input. The error branch does not use
        /// IsErrorResponse. It checks the reply text directly: the command name must match, and
        /// RxData must contain "E" but not "E14". A reply containing "E14" leaves the row
        /// unchanged.
        /// </summary>
        public void UpdateActivePixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ActivePixel) == true)
                {
	                DVS510Input input = SelectedInput();
                    if (input != null) 
                    {                        
                        // The limits are read before parsing, so the numeric box uses whatever
                        // range was stored before this reply arrived.
                        int nMin = input.MinActivePixel;
                        int nMax = input.MaxActivePixel;
                        
                        int nValue = ParseInpSampling(respData);
                        if (nValue != -1)
                        {
                            input.ActivePixel = nValue;
                            UpdateLsvInpSamplingItem(CmdName.ActivePixel, nValue);
                            DVS510Mgr.UpdateNumericUpDnRangeAndValue(CmdName.ActivePixel, numericUpDnInputSampling, nValue, nMin, nMax);
                        }
                    }
                }
                else if (respData != null 
                            && respData.RxCmdName == CmdName.ActivePixel 
                            && respData.RxData != null 
                            && respData.RxData.Contains("E") == true
                            && respData.RxData.Contains("E14") == false)
                {
                    UpdateLsvInpSamplingItem(CmdName.ActivePixel, -5000); 
                }               
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Stores the active line and updates the list row and numeric box using the stored
        /// active-line limits. There is no error branch here, so rejected replies leave the row as
        /// it was.
        /// </summary>
        public void UpdateActiveLine(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ActiveLine) == true && mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    int nMin = mDVS510Data.SelectedInput.MinActiveLine;
                    int nMax = mDVS510Data.SelectedInput.MaxActiveLine;

                    int nValue = ParseInpSampling(respData);
                    if (nValue != -1)
                    {
                        mDVS510Data.SelectedInput.ActiveLine = nValue;
                        UpdateLsvInpSamplingItem(CmdName.ActiveLine, nValue);
                        DVS510Mgr.UpdateNumericUpDnRangeAndValue(CmdName.ActiveLine, numericUpDnInputSampling, nValue, nMin, nMax);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Stores the total pixel value and updates the list row and numeric box within the stored
        /// limits. Unlike the other sampling handlers, a valid reply whose value cannot be read
        /// also marks the row with -5000. The error text test is the same "E" without "E14" rule
        /// used for active pixel.
        /// </summary>
        public void UpdateTotalPixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.TotalPixel) == true)
                {
                    DVS510Input input = mDVS510Data.SelectedInput;
                    if (input != null)
                    {
                        int nMin = input.MinTotalPixel;
                        int nMax = input.MaxTotalPixel;
                        
                        int nValue = ParseInpSampling(respData);
                        if (nValue != -1)
                        {
                            input.TotalPixel = nValue;
                            UpdateLsvInpSamplingItem(CmdName.TotalPixel, nValue);
                            DVS510Mgr.UpdateNumericUpDnRangeAndValue(CmdName.TotalPixel, numericUpDnInputSampling, nValue, nMin, nMax);
                        }
                        else
                        {
                            UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000);                             
                        }
                    }
                }
                else if (respData != null 
                            && respData.RxCmdName == CmdName.TotalPixel
                            && respData.RxData != null 
                            && respData.RxData.Contains("E") == true
                            && respData.RxData.Contains("E14") == false)
                {
                    UpdateLsvInpSamplingItem(CmdName.TotalPixel, -5000); 
                }               
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }
        
        /// <summary>
        /// Handles a reply of two values, an input and a film mode setting. After both parse and
        /// pass their checks, the setting is stored on that model input and shown in its IO grid
        /// row.
        /// </summary>
        public void UpdateFilmMode(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.FilmMode, '*');
                if (respParams != null && respParams.Length >= 2)
                {
                    int nInput;
                    int nFilmMode;
                    bool isInput = int.TryParse(respParams[0], out nInput);
                    bool isFilmMode = int.TryParse(respParams[1], out nFilmMode);
                    if (isInput)
                    {
                        if (isFilmMode == true && IsValidInput(nInput) == true && IsValidValue(CmdName.FilmMode, nFilmMode))
                        {
                            mDVS510Data.GetInput(nInput).FilmMode = nFilmMode;
                            DVS510Mgr.UpdateDataGridViewFilmMode(mDataGridViewIOConfig, nInput, nFilmMode);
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
        /// Stores an in-range video mute value, then branches on it. For the Disable and Mute
        /// values, the checkbox is checked only when the value equals OnOff.On, and the advanced
        /// video row is written with MuteVidType.Disable. For DisabledByAV, the checkbox is left
        /// alone and the row gets MuteVidType.Mute. Any other in-range value changes neither. Every
        /// accepted value then re-evaluates the picture and PIP controls and the viewport's
        /// read-only state.
        /// </summary>
        public void UpdateVidMute(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.VidMute, '\0');
                if (respParams != null && respParams.Length >= 1)
                {
                    int nMute = 0;
                    if (int.TryParse(respParams[0], out nMute) && IsValidValue(CmdName.VidMute, nMute) && (mDVS510Data != null))
                    {
                        mDVS510Data.VidMute = nMute;
                        
                        if (nMute == (int)DVS510CtrlData.MuteVidType.Disable)
                        {
                            checkMuteVideo.Checked = (nMute == (int)OnOff.On);
                            UpdateLsvAdvVidFunctionsItem(lsvAdvancedVideoSettings, CmdName.VidMute, (int)DVS510CtrlData.MuteVidType.Disable);
                        }
                        else if (nMute == (int)DVS510CtrlData.MuteVidType.Mute )
                        {
                            checkMuteVideo.Checked = (nMute == (int)OnOff.On);
                            UpdateLsvAdvVidFunctionsItem(lsvAdvancedVideoSettings, CmdName.VidMute, (int)DVS510CtrlData.MuteVidType.Disable);
                        }
                        else if (nMute == (int)DVS510CtrlData.MuteVidType.DisabledByAV )
                        {
                            UpdateLsvAdvVidFunctionsItem(lsvAdvancedVideoSettings, CmdName.VidMute, (int)DVS510CtrlData.MuteVidType.Mute);    
                        }                        
                        
                        EnableDisablePicAndPipControls();
                        SetViewportWindowReadOnly();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        /// <summary>
        /// Stores an in-range audio mute value and checks the audio mute box only when the value
        /// equals OnOff.On.
        /// </summary>
        public void UpdateAudMute(RespEntry respData)
        {
            try
            {
                String[] respParams = CmdUtility.ParseParams(respData, CmdName.AudMute, '\0');
                if (respParams != null && respParams.Length >= 1)
                {
                    int nMute = 0;
                    if (int.TryParse(respParams[0], out nMute) && IsValidValue(CmdName.AudMute, nMute))
                    {
                        mDVS510Data.AudMute = nMute;
                        checkMuteAudio.Checked = (nMute == (int)OnOff.On);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }            
        }

        #endregion DVS510Control - Methods - Get Device Data
    }
}
