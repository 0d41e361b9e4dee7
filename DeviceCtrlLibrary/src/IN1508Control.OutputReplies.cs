/*
 * Turns parsed device replies for image, output and PIP settings into stored state and on-screen
 * controls. Each Update handler checks a RespEntry for its command and parses its parameters.
 * Accepted values are written to mIN1508Data (the selected input, the selected output, or
 * device-level fields) and then shown in WinForms controls. Resolution replies feed SetPosLimits
 * and SetSizeLimits, which recompute per-input min/max ranges and write them as "min/max" text
 * into the image-controls list view. Size replies widen those ranges and resize the viewport. PIP
 * mode, swap and size replies switch the viewport between the output and PIP buttons and may issue
 * follow-up queries.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Reflection;
using Microsoft.Win32;

namespace DeviceCtrlLibrary
{
    public partial class IN1508Control
    {
        #region Image Controls

        /// <summary>To update horizontal size</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateHorzSize(RespEntry respData)
        {
            // Errors inside a handler are logged, not rethrown, so a bad reply cannot stop the
            // reply dispatch; any state changed before the throw stays changed.
            try
            {
                // The reply is handled only if it is a valid HorzSize response and an input is
                // selected; otherwise it is dropped with no UI change.
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzSize) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    // -1 marks "no size parsed"; it changes only if UpdateSizeAndPos assigns it
                    // through the ref parameter, and the check below relies on that.
                    int horzSize = -1;
                    // The stored limits go in by ref so UpdateSizeAndPos can adjust them, and they
                    // are written back even when no size value was produced.
                    int maxHorzSize = mIN1508Data.SelectedInput.MaxHorzSize;
                    int minHorzSize = mIN1508Data.SelectedInput.MinHorzSize;

                    UpdateSizeAndPos(respData, numericUpDnSize, ref horzSize, ref minHorzSize, ref maxHorzSize);
                    mIN1508Data.SelectedInput.MaxHorzSize = maxHorzSize;
                    mIN1508Data.SelectedInput.MinHorzSize = minHorzSize;

                    if (horzSize != -1)
                    {
                        mIN1508Data.SelectedInput.HorzSize = horzSize;
                        // Min and max are both size minus one on each axis, which pins the
                        // viewport rectangle to the current dimensions; the vertical value comes
                        // from the stored input because this reply carries only the horizontal
                        // size.
                        viewPort.SetSizeLimits((horzSize - 1), (horzSize - 1), (mIN1508Data.SelectedInput.VertSize - 1), (mIN1508Data.SelectedInput.VertSize - 1));
                        UpdateLsvImageItem(CmdName.HorzSize, horzSize);
                        // Items[7] is the horizontal-size row; its "min/max" text is widened if
                        // the new size falls outside it.
                        UpdateLsvImageCtrlsRange(lsvImageControls.Items[7], horzSize);
                        // Redraws the viewport for whichever window is selected, so the new size
                        // shows at once.
                        UpdateViewPort(mRectControl, SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                // The current method's name, taken via reflection, is logged with the message so
                // the failing handler can be identified.
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Widens a "min/max" range stored as text in the row's third column so that it includes
        /// nValue. Example: "100/1920" with nValue 2000 becomes "100/2000", and with nValue 50 it
        /// becomes "50/1920". Text that does not split into exactly two parts, such as "Variable",
        /// is left as it is.
        /// </summary>
        private void UpdateLsvImageCtrlsRange(ListViewItem item, int nValue)
        {
            try
            {
                string subItemText = item.SubItems[2].Text;
                string[] minMaxPositions = subItemText.Split('/');

                if (minMaxPositions.Length == 2)
                {
                    int minPos, maxPos;
                    bool b1 = false;
                    bool b2 = false;

                    // If a side fails to parse, its flag stays false and the original text for
                    // that side is kept, even though TryParse has set the out value to 0.
                    if (int.TryParse(minMaxPositions[0], out minPos) && nValue < minPos) { minPos = nValue; b1 = true; }
                    if (int.TryParse(minMaxPositions[1], out maxPos) && nValue > maxPos) { maxPos = nValue; b2 = true; }

                    // The text is rewritten only when a bound actually moved; a value already
                    // inside the range leaves the row untouched.
                    if (b1 || b2)
                    {
                        // The unchanged side keeps its original text rather than a re-formatted
                        // number.
                        string left = (b1) ? minPos.ToString() : minMaxPositions[0];
                        string right = (b2) ? maxPos.ToString() : minMaxPositions[1];
                        subItemText = string.Format("{0}/{1}", left, right);

                        UpdateLsvImageCtrlsRange(item, subItemText);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Writes range text straight into the row's third column and ignores a null row or null
        /// text. It has no try/catch, so a row with too few sub-items throws to the caller's
        /// handler.
        /// </summary>
        private void UpdateLsvImageCtrlsRange(ListViewItem listViewItem, string subItemText)
        {
            if (listViewItem != null && subItemText != null)
            {
                listViewItem.SubItems[2].Text = subItemText;
            }
        }

        /// <summary>To update vertical size</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateVertSize(RespEntry respData)
        {
            try
            {
                // Same flow as UpdateHorzSize but for the vertical axis; the same numericUpDnSize
                // control is passed for both axes.
                if (CmdUtility.IsValidResponse(respData, CmdName.VertSize) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int vertSize = -1;
                    int maxVertSize = mIN1508Data.SelectedInput.MaxVertSize;
                    int minVertSize = mIN1508Data.SelectedInput.MinVertSize;

                    UpdateSizeAndPos(respData, numericUpDnSize, ref vertSize, ref minVertSize, ref maxVertSize);
                    mIN1508Data.SelectedInput.MaxVertSize = maxVertSize;
                    mIN1508Data.SelectedInput.MinVertSize = minVertSize;

                    // A vertical size is applied only when UpdateSizeAndPos replaced the -1
                    // sentinel.
                    if (vertSize != -1)
                    {
                        mIN1508Data.SelectedInput.VertSize = vertSize;
                        // The horizontal limits come from the stored input's HorzSize, so both
                        // axes stay pinned to their current values.
                        viewPort.SetSizeLimits((mIN1508Data.SelectedInput.HorzSize - 1), (mIN1508Data.SelectedInput.HorzSize - 1), (vertSize - 1), (vertSize - 1));
                        UpdateLsvImageItem(CmdName.VertSize, vertSize);
                        // Items[8] is the vertical-size row of the image-controls list.
                        UpdateLsvImageCtrlsRange(lsvImageControls.Items[8], vertSize);
                        UpdateViewPort(mRectControl, SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To show and hide the pan controls depending on the zoom value </summary>
        /// <param name="nZoom">Zoom value</param>
        private void ShowHidePanControls(int nZoom)
        {
            try
            {
                // A zoom above 100 that also passes IsValidZoom marks both pan rows with
                // DontTouchValue. Any other zoom, including an invalid one, marks them with
                // DontChangeValue. Example: 150 takes the first branch; 100 takes the second.
                if (IsValidZoom(nZoom) && nZoom > 100)
                {
                    UpdateLsvZoomPanItem(CmdName.HorzPan, (int)IN1508CommandValue.DontTouchValue);
                    UpdateLsvZoomPanItem(CmdName.VertPan, (int)IN1508CommandValue.DontTouchValue);
                }
                else
                {
                    UpdateLsvZoomPanItem(CmdName.HorzPan, (int)IN1508CommandValue.DontChangeValue);
                    UpdateLsvZoomPanItem(CmdName.VertPan, (int)IN1508CommandValue.DontChangeValue);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateHorzPan(RespEntry respData)
        {
        }

        public void UpdateVertPan(RespEntry respData)
        {
        }

        #endregion Image Controls

        #region Output Settings

        /// <summary>To update volume</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateVolume(RespEntry respData)
        {
            try
            {
                // ParseParams gives null or the reply's parameter strings; only the first one, the
                // volume, is used.
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.Volume);

                if (respValues != null && respValues.Length >= 1)
                {
                    int nValue = 0;
                    bool parse = int.TryParse(respValues[0], out nValue);

                    // The value must parse, pass IsValidVolume, and have a selected output to
                    // store into; any failure leaves both the trackbar and the model unchanged.
                    if (parse && IsValidVolume(nValue) && mIN1508Data != null && mIN1508Data.SelectedOutput != null)
                    {
                        // The trackbar is set before the model. If the value is outside the
                        // trackbar's range, TrackBar.Value throws ArgumentOutOfRangeException, the
                        // error is logged, and the model keeps its old volume.
                        trackVolume.Value = nValue;
                        mIN1508Data.SelectedOutput.Volume = nValue;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To update output resolution</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateResolutionAndRefreshRate(RespEntry respData)
        {
            try
            {
                // The resolution and the refresh rate come in one reply, split on '*'. For
                // example, "12*60" yields a resolution field of "12" and a rate field of "60".
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.ResolRate, '*');

                // Both fields must be present; a reply with only one field is ignored entirely,
                // even if that field is valid.
                if (respValues != null && respValues.Length >= 2)
                {
                    int resolution, refreshRate;
                    bool parse1 = int.TryParse(respValues[0], out resolution);
                    bool parse2 = int.TryParse(respValues[1], out refreshRate);

                    if (parse1 && IsValidResolution(resolution) && mIN1508Data != null && mIN1508Data.SelectedOutput != null)
                    {
                        // The difference is computed before the overwrite, so a resolution change
                        // can trigger a position and size re-query further down.
                        bool diff = (mIN1508Data.SelectedOutput.Resol != resolution);
                        mIN1508Data.SelectedOutput.Resol = resolution;

                        // The combo changes only if the resolution has an entry in
                        // DicOutputResolution; otherwise it keeps its previous selection while the
                        // model still takes the new value.
                        if (DicOutputResolution.ContainsKey(resolution))
                        {
                            comboResolution.SelectedItem = DicOutputResolution[resolution];
                        }

                        // The refresh-rate combo is refilled for the new resolution before the
                        // rate is selected further down, so the matching rate item is searched
                        // among the new items. Position and size limits are recomputed for the
                        // same resolution.
                        FillRefreshRateCombo(resolution);
                        GetResolutionSizeAndScale(resolution);
                        SetPosLimits(resolution);
                        SetSizeLimits(resolution);

                        // A re-query is sent only when no query is already running and the
                        // resolution actually changed, so repeated identical replies do not start
                        // new query rounds.
                        if (!IsQueryInProgress())
                        {
                            if (diff)
                            {
                                QueryPositionAndSize();
                            }
                        }
                    }

                    // The refresh rate is handled apart from the resolution: a rejected resolution
                    // with a valid rate still updates the rate. The combo is updated even when no
                    // output is selected to store into.
                    if (parse2 && IsValidRefreshRate(refreshRate))
                    {
                        if (mIN1508Data != null && mIN1508Data.SelectedOutput != null)
                        {
                            mIN1508Data.SelectedOutput.Rate = refreshRate;
                        }

                        SetRefreshRateComboSelectedItem(refreshRate);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Selects the first combo item whose RefreshRateId equals the given rate; if no item
        /// matches, the current selection is left alone.
        /// </summary>
        private void SetRefreshRateComboSelectedItem(int nRefreshRate)
        {
            try
            {
                OutputRefreshRate refreshRate = new OutputRefreshRate();

                foreach (OutputRefreshRate rr in comboRefreshRate.Items)
                {
                    if (rr.RefreshRateId == nRefreshRate)
                    {
                        comboRefreshRate.SelectedItem = rr;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To check whether resolution count is valid</summary>
        /// <param name="nResolution">
        /// Resolution
        /// </param>
        /// <returns>
        /// True/False
        /// </returns>
        public bool IsValidResolution(int nResolution)
        {
            // Checks run from the newest firmware threshold down, so the first matching range
            // wins. At 2.31 or later the lower bound is IN1508EDIDResolution.None; from 2.29 the
            // lower bound is _640x480 with the same upper bound, P2560x1440_HDMI; older firmware
            // allows only _640x480 through _852x480. Example: firmware 2.30 skips the first test
            // and takes the second range.
            if (mFirmwareVersionAsDouble >= 2.31)
            {
                return ((nResolution >= (int)IN1508EDIDResolution.None) && (nResolution <= (int)IN1508EDIDResolution.P2560x1440_HDMI));
            }

            if (mFirmwareVersionAsDouble >= 2.29)
            {
                return ((nResolution >= (int)IN1508Resolution._640x480) && (nResolution <= (int)IN1508EDIDResolution.P2560x1440_HDMI));
            }

            return ((nResolution >= (int)IN1508Resolution._640x480) && (nResolution <= (int)IN1508Resolution._852x480));
        }

        /// <summary>To update output polarity</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateOutputPolarity(RespEntry respData)
        {
            try
            {
                // The polarity value is checked with IsValidSyncFormat and then used directly as a
                // combo index.
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.OutpPolarity);

                if (respValues != null && respValues.Length >= 1)
                {
                    int nPolarity;
                    bool parse = int.TryParse(respValues[0], out nPolarity);

                    if (parse && IsValidSyncFormat(nPolarity) && mIN1508Data != null && mIN1508Data.SelectedOutput != null)
                    {
                        // The model is updated before the combo. If SelectedIndex is out of range,
                        // the setter throws and is logged, leaving the model and the combo out of
                        // step.
                        mIN1508Data.SelectedOutput.Polarity = nPolarity;
                        comboSyncPolarity.SelectedIndex = nPolarity;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To update sync format</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateOutputSyncFormat(RespEntry respData)
        {
            try
            {
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.OutpSyncFormat);

                if (respValues != null && respValues.Length >= 1)
                {
                    int syncFormat;
                    bool parse = int.TryParse(respValues[0], out syncFormat);

                    if (parse && IsValidSyncFormat(syncFormat) && mIN1508Data != null && mIN1508Data.SelectedOutput != null)
                    {
                        mIN1508Data.SelectedOutput.SyncFormat = syncFormat;
                        // The sync format value is used as the combo index, so the enum order must
                        // match the combo's item order.
                        comboSyncFormat.SelectedIndex = syncFormat;

                        // The polarity combo is enabled only for RGBHV and disabled for every
                        // other sync format.
                        comboSyncPolarity.Enabled = (mIN1508Data.SelectedOutput.SyncFormat == (int)IN1508SyncFormat.RGBHV);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To update test pattern</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateTestPattern(RespEntry respData)
        {
            try
            {
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.TestPattern);

                if (respValues != null && respValues.Length >= 1)
                {
                    int testPatern;
                    bool parse = int.TryParse(respValues[0], out testPatern);

                    if (parse && IsValidTestPattern(testPatern) && mIN1508Data != null && mIN1508Data.SelectedOutput != null)
                    {
                        mIN1508Data.SelectedOutput.TestPattern = testPatern;

                        // The currently selected item is compared first. The index is set only
                        // when nothing is selected or the selected pattern's value differs, and
                        // the reply value is used as the index.
                        TestPattern tp = (TestPattern)comboTestPatterns.SelectedItem;

                        if (tp != null)
                        {
                            if (tp.PatternValue != testPatern)
                            {
                                comboTestPatterns.SelectedIndex = testPatern;
                            }
                        }
                        else
                        {
                            comboTestPatterns.SelectedIndex = testPatern;
                        }
                    }
                }
                else if (respData != null && !string.IsNullOrEmpty(respData.RxData) && respData.RxData.Contains("Tst"))
                {
                    ShowOrHideTestPattern(true);
                }
                else
                {
                    ShowOrHideTestPattern(false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To update freeze</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateFreeze(RespEntry respData)
        {
            try
            {
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.Freeze);

                if (respValues != null && respValues.Length >= 1)
                {
                    int nFreeze = 0;
                    bool parse = int.TryParse(respValues[0], out nFreeze);

                    // Unlike the output handlers, this one does not check mIN1508Data for null; a
                    // null reference throws inside the try and is logged.
                    if (parse && IsValidOnOff(nFreeze))
                    {
                        mIN1508Data.Freeze = nFreeze;
                        // Only the value 1 checks the box; any other valid on/off value unchecks
                        // it.
                        checkFreeze.Checked = (nFreeze == 1);

                        // Freezing disables the picture and PIP controls, the image list and the
                        // input settings list. Unfreezing re-enables through the helper's default
                        // and then disables the PIP tab again if no valid PIP channel is set.
                        if (checkFreeze.Checked)
                        {
                            EnableDisablePicAndPipControls(false);
                            lsvImageControls.Enabled = false;
                            lsvInpSettings.Enabled = false;
                        }
                        else
                        {
                            EnableDisablePicAndPipControls();

                            if (!IsValidInput(mIN1508Data.PipChannel))
                            {
                                EnableDisablePipTabControls(false);
                            }
                        }

                        // Read-only states are recomputed after either branch so they reflect the
                        // new freeze state.
                        SetReadOnlyControls();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void SetFreezeBtnColor()
        {
            // Convert.ToBoolean treats any non-zero Freeze value as true, so only 0 restores the
            // transparent background.
            if (Convert.ToBoolean(mIN1508Data.Freeze)) checkFreeze.BackColor = Colors.video;
            else checkFreeze.BackColor = Color.Transparent;
        }

        /// <summary>To update blue screen</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateBlueScreen(RespEntry respData)
        {
            try
            {
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.BlueScreen);

                if (respValues != null && respValues.Length >= 1)
                {
                    int nBlueScreen;
                    bool parse = int.TryParse(respValues[0], out nBlueScreen);

                    if (parse && IsValidOnOff(nBlueScreen))
                    {
                        mIN1508Data.BlueScreen = nBlueScreen;
                        checkBlueMode.Checked = (nBlueScreen == 1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To check whether osd text length is valid or not</summary>
        /// <param name="osdText">Osd text</param>
        /// <returns>True/False</returns>
        public bool IsValidOSDTextLength(string osdText)
        {
            // Validates the text length against the OsdTextLabel limits; a null string throws
            // here, since this method has no try/catch.
            return IsValidValue(CmdName.OsdTextLabel, osdText.Length);
        }

        /// <summary>To update re-config</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateReconfig(RespEntry respData)
        {
            try
            {
                // A Reconfig acknowledgement starts a new query round only when neither the common
                // nor the device settings query has already begun, so overlapping query rounds are
                // avoided.
                if (respData != null && respData.RxCmdName.Equals(CmdName.Reconfig) && respData.RxValid &&
                   !CommonSettingsCalled && !DeviceSettingsCalled)
                {
                    if (startUp)
                    {
                        // At startup the calling thread is blocked for one second before the full
                        // device settings query; after startup only the common settings are
                        // queried.
                        Thread.Sleep(1000);
                        QueryDeviceSettings();
                    }
                    else
                    {
                        QueryCommonSettings(true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To update pip</summary>
        /// <param name="respData">Response Value</param>
        public void UpdatePip(RespEntry respData)
        {
            try
            {
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.Pip);

                if (respValues != null && respValues.Length >= 1)
                {
                    int nPipMode;
                    bool parse = int.TryParse(respValues[0], out nPipMode);

                    // A PIP reply is applied only when its mode differs from the stored one;
                    // repeating the current mode changes nothing.
                    if (parse && IsValidPipMode(nPipMode) && mIN1508Data.PipMode != nPipMode)
                    {
                        // The current method is passed so SetPipModeRelatedControls can tell from
                        // the method's name that it was called from here.
                        SetPipModeRelatedControls(nPipMode, MethodInfo.GetCurrentMethod());

                        SetReadOnlyControls();
                        SetInputButtonColor();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Applies a PIP mode to the radio buttons, buttons and viewport. The old mode's radio
        /// button is cleared before PipMode is overwritten, because it is found through the stored
        /// value. Both the old and new values index radioBtnsPip directly.
        /// </summary>
        private void SetPipModeRelatedControls(int nPipMode, MethodBase method)
        {
            ctrls.radioBtnsPip[mIN1508Data.PipMode].Checked = false;
            ctrls.radioBtnsPip[mIN1508Data.PipMode].BackColor = Color.Transparent;

            mIN1508Data.PipMode = nPipMode;
            ctrls.radioBtnsPip[nPipMode].Checked = true;
            ctrls.radioBtnsPip[nPipMode].BackColor = Color.LightBlue;

            // Any mode above Off turns PIP on. Audio and video selection is then forced to Both,
            // the PIP window button replaces the output button, and the viewport follows the PIP
            // window.
            if (nPipMode > (int)IN1508PIPMode.Off)
            {
                EnableDisablePipTabControls(true);
                btnPIPSwap.Enabled = true;
                btnPipWindow.Visible = true;
                btnOutput.Visible = false;
                btnSelectAudio.Enabled = false;
                btnSelectVideo.Enabled = false;
                btnSelectAudio.BackColor = btnSelectVideo.BackColor = Color.Transparent;
                ctrls.selAV = SelAV.Both;
                btnSelectBoth.BackColor = Colors.audioAndVideo;
                btnPipWindow.Tag = "PIP " + mIN1508Data.PipChannel;

                if (IsValidInput(mIN1508Data.AudInputSelect))
                {
                    // Input buttons are indexed from Input1. For example, an AudInputSelect two
                    // above Input1 clears btnsInput[2].
                    ctrls.btnsInput[mIN1508Data.AudInputSelect - (int)IN1508Inputs.Input1].Checked = false;
                }

                // The follow-up query is sent only when the caller's method name is exactly
                // "UpdatePip" and IsQueryRequired is set; renaming that handler would silently
                // stop the query.
                if (method.Name.Equals("UpdatePip") && IsQueryRequired)
                {
                    QueryCommonSettings(false);
                }

                if (numericUpDnImageCtrls.Visible)
                {
                    // While PIP is on, the value editor is made read-only only when it is showing
                    // a horizontal or vertical position; in that state SetPosLimits labels those
                    // rows "Variable".
                    if (numericUpDnImageCtrls.Tag != null &&
                        ((CmdName)numericUpDnImageCtrls.Tag == CmdName.HorzPosition ||
                        (CmdName)numericUpDnImageCtrls.Tag == CmdName.VertPosition))
                    {
                        numericUpDnImageCtrls.ReadOnly = true;
                    }
                }

                UpdateViewPort(mRectControl, btnPipWindow);
            }
            else
            {
                // With PIP off, the output button returns, audio and video selection are enabled
                // again, and the value editor is always made editable.
                EnableDisablePipTabControls(false);
                btnPipWindow.Visible = false;
                btnOutput.Visible = true;
                btnSelectVideo.Enabled = true;
                btnSelectAudio.Enabled = true;

                if (method.Name.Equals("UpdatePip") && IsQueryRequired)
                {
                    QueryCommonSettings(false);
                }

                numericUpDnImageCtrls.ReadOnly = false;
                UpdateViewPort(mRectControl, btnOutput);
            }
        }

        /// <summary>To update pip swap</summary>
        /// <param name="respData">Response Value</param>
        public void UpdatePipSwap(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.PipSwap))
                {
                    // The reply counts as a swap acknowledgement only if its tag appears in the
                    // raw text; IndexOf returns -1 when it does not.
                    int index = respData.RxData.IndexOf(respData.RxTag);

                    if (index >= 0)
                    {
                        // The PIP and main video inputs are swapped only when they differ; equal
                        // channels leave everything, including the UI, as it is.
                        if (mIN1508Data.PipChannel != mIN1508Data.VidInputSelect)
                        {
                            int temp = mIN1508Data.PipChannel;
                            mIN1508Data.PipChannel = mIN1508Data.VidInputSelect;
                            mIN1508Data.VidInputSelect = temp;

                            // After the swap, the stored PIP mode decides which window the
                            // viewport shows. A common-settings query is sent in both branches
                            // when IsQueryRequired is set.
                            if (mIN1508Data.PipMode > (int)IN1508PIPMode.Off)
                            {
                                EnableDisablePipTabControls(true);
                                btnPIPSwap.Enabled = true;
                                btnPipWindow.Visible = true;
                                btnOutput.Visible = false;

                                if (IsQueryRequired)
                                {
                                    QueryCommonSettings(true);
                                }

                                UpdateViewPort(mRectControl, btnPipWindow);
                            }
                            else
                            {
                                EnableDisablePipTabControls(false);
                                btnPipWindow.Visible = false;
                                btnOutput.Visible = true;

                                if (IsQueryRequired)
                                {
                                    QueryCommonSettings(true);
                                }

                                UpdateViewPort(mRectControl, btnOutput);
                            }

                            // Read-only states are refreshed only when a swap actually happened.
                            SetReadOnlyControls();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion Output Settings

        #region PIP Controls

        public bool IsValidPipMode(int nPipMode)
        {
            // Uses the range configured for the Pip command.
            return IsValidValue(CmdName.Pip, nPipMode);
        }

        /// <summary>To update pip size</summary>
        /// <param name="respData">Response Value</param>
        public void UpdatePipSize(RespEntry respData)
        {
            try
            {
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.PipSize);

                if (respValues != null && respValues.Length >= 1)
                {
                    int nPipSize;
                    bool parse = int.TryParse(respValues[0], out nPipSize);

                    // A valid size is always stored, selected in the combo (the value is used as
                    // the index), and written to the image list, whatever the PIP mode.
                    if (parse && IsValidPipSize(nPipSize))
                    {
                        mIN1508Data.PipSize = nPipSize;
                        comboPIPSize.SelectedIndex = nPipSize;
                        UpdateLsvImageItem(CmdName.PipSize, nPipSize);

                        // Full or Large size disables the PIP tab and marks all four position and
                        // size rows DontChangeValue. Smaller sizes re-query position and size only
                        // while PIP is on. A small size with PIP off updates nothing beyond the
                        // lines above.
                        if (nPipSize == (int)IN1508PIPSize.Full || nPipSize == (int)IN1508PIPSize.Large)
                        {
                            EnableDisablePipTabControls(false);
                            UpdateLsvImageItem(CmdName.HorzPosition, (int)IN1508CommandValue.DontChangeValue);
                            UpdateLsvImageItem(CmdName.HorzSize, (int)IN1508CommandValue.DontChangeValue);
                            UpdateLsvImageItem(CmdName.VertPosition, (int)IN1508CommandValue.DontChangeValue);
                            UpdateLsvImageItem(CmdName.VertSize, (int)IN1508CommandValue.DontChangeValue);

                            EnableDisablePicAndPipControls();
                            SetReadOnlyControls();
                        }
                        else if (mIN1508Data.PipMode > (int)IN1508PIPMode.Off)
                        {
                            if (IsQueryRequired)
                            {
                                QueryPositionAndSize();
                            }

                            EnableDisablePicAndPipControls();
                            SetReadOnlyControls();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        public bool IsValidPipSize(int nPipSize)
        {
            return IsValidValue(CmdName.PipSize, nPipSize);
        }

        /// <summary>To update pip audio follow</summary>
        /// <param name="respData">Response Value</param>
        public void UpdatePipAudioFollow(RespEntry respData)
        {
            try
            {
                string[] respValues = CmdUtility.ParseParams(respData, CmdName.PipAudioFollow);

                if (respValues != null && respValues.Length >= 1)
                {
                    int nPipAudioFollow = 0;
                    bool parse = int.TryParse(respValues[0], out nPipAudioFollow);

                    if (parse && IsValidPipAudioFollow(nPipAudioFollow))
                    {
                        mIN1508Data.PipAudioFollow = nPipAudioFollow;

                        // Only the two follow modes set a radio button; any other valid value is
                        // stored but leaves both radio buttons as they were.
                        switch (nPipAudioFollow)
                        {
                            case (int)IN1508PIPAudioFollow.FollowPIPWindow: radioAudioFollowPIP.Checked = true; break;
                            case (int)IN1508PIPAudioFollow.FollowMainWindow: radioAudioFollowMain.Checked = true; break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To check whether pip audio follow value is valid</summary>
        /// <param name="nPipAudioFollow">Pip audio follow value</param>
        public bool IsValidPipAudioFollow(int nPipAudioFollow)
        {
            return IsValidValue(CmdName.PipAudioFollow, nPipAudioFollow);
        }

        #endregion PIP Controls

        #region Other Functions

        /// <summary>To set size limits</summary>
        public void SetSizeLimits(int resolution)
        {
            // The limits apply to the PIP channel when it is a valid input, otherwise to the main
            // video input. If neither is valid, nInputSel stays -1, nothing is stored, and the
            // list rows are not updated.
            try
            {
                int nInputSel = -1;
                int maxHorzSize = 0;
                int maxVertSize = 0;
                int minHorzSize = 0;
                int minVertSize = 0;

                if (IsValidInput(mIN1508Data.PipChannel))
                {
                    nInputSel = mIN1508Data.PipChannel;

                    // Values inside these two enum ranges have names such as "_1024x768". Dropping
                    // the first character and splitting on 'x' gives the maximum size: "_1024x768"
                    // becomes "1024x768", then 1024 and 768. On this PIP path the minimums stay 0.
                    if (((resolution >= (int)IN1508Resolution._640x480) && (resolution <= (int)IN1508Resolution._1600x1200)) ||
                        ((resolution >= (int)IN1508Resolution._1280x768) && (resolution <= (int)IN1508Resolution._852x480)))
                    {
                        string enumName = Enum.GetName(typeof(IN1508Resolution), resolution);
                        enumName = enumName.Remove(0, 1);
                        string[] xySize = enumName.Split('x');

                        if (xySize.Length == 2)
                        {
                            int xOrYSize;

                            if (int.TryParse(xySize[0], out xOrYSize))
                            {
                                maxHorzSize = xOrYSize;
                            }

                            if (int.TryParse(xySize[1], out xOrYSize))
                            {
                                maxVertSize = xOrYSize;
                            }
                        }
                    }
                    else
                    {
                        // Other resolutions use fixed sizes. Here 480p gives a height of 483,
                        // while the main-input table below uses 480. An unmatched resolution
                        // leaves both maximums at 0.
                        switch (resolution)
                        {
                            case (int)IN1508Resolution._480p: maxHorzSize = 720; maxVertSize = 483; break;
                            case (int)IN1508Resolution._576p: maxHorzSize = 720; maxVertSize = 576; break;
                            case (int)IN1508Resolution._720p: maxHorzSize = 1280; maxVertSize = 720; break;
                            case (int)IN1508Resolution._1080p:
                            case (int)IN1508Resolution._1080i: maxHorzSize = 1920; maxVertSize = 1080; break;
                        }
                    }

                    mIN1508Data.GetInput(nInputSel).MinHorzSize = minHorzSize;
                    mIN1508Data.GetInput(nInputSel).MinVertSize = minVertSize;
                    mIN1508Data.GetInput(nInputSel).MaxHorzSize = maxHorzSize;
                    mIN1508Data.GetInput(nInputSel).MaxVertSize = maxVertSize;

                    // After startup, a current size outside the new range moves the nearest bound
                    // to it so the value stays inside. Example: maximum 1280 with HorzSize 1920
                    // raises the maximum to 1920. Because of else-if, only one bound per axis can
                    // change.
                    if (!startUp && maxHorzSize < mIN1508Data.GetInput(nInputSel).HorzSize)
                    {
                        maxHorzSize = mIN1508Data.GetInput(nInputSel).MaxHorzSize = mIN1508Data.GetInput(nInputSel).HorzSize;
                    }
                    else if (!startUp && minHorzSize > mIN1508Data.GetInput(nInputSel).HorzSize)
                    {
                        minHorzSize = mIN1508Data.GetInput(nInputSel).MinHorzSize = mIN1508Data.GetInput(nInputSel).HorzSize;
                    }

                    if (!startUp && maxVertSize < mIN1508Data.GetInput(mIN1508Data.PipChannel).VertSize)
                    {
                        maxVertSize = mIN1508Data.GetInput(nInputSel).MaxVertSize = mIN1508Data.GetInput(nInputSel).VertSize;
                    }
                    else if (!startUp && minVertSize > mIN1508Data.GetInput(nInputSel).VertSize)
                    {
                        minVertSize = mIN1508Data.GetInput(nInputSel).MinVertSize = mIN1508Data.GetInput(nInputSel).VertSize;
                    }

                    UpdateViewPort(mRectControl, btnPipWindow);
                }
                else if (IsValidInput(mIN1508Data.VidInputSelect))
                {
                    nInputSel = mIN1508Data.VidInputSelect;

                    // For the main input both minimums are 100 for every listed resolution. An
                    // unlisted resolution leaves minHorzSize at 100 but the vertical minimum and
                    // both maximums at 0.
                    minHorzSize = 100;

                    switch (resolution)
                    {
                        case (int)IN1508Resolution._640x480: { maxHorzSize = 640; minVertSize = 100; maxVertSize = 480; break; }
                        case (int)IN1508Resolution._800x600: { maxHorzSize = 800; minVertSize = 100; maxVertSize = 600; break; }
                        case (int)IN1508Resolution._1024x768: { maxHorzSize = 1024; minVertSize = 100; maxVertSize = 768; break; }
                        case (int)IN1508Resolution._1280x768: { maxHorzSize = 1280; minVertSize = 100; maxVertSize = 768; break; }
                        case (int)IN1508Resolution._1024x852: { maxHorzSize = 1024; minVertSize = 100; maxVertSize = 852; break; }
                        case (int)IN1508Resolution._1024x1024: { maxHorzSize = 1024; minVertSize = 100; maxVertSize = 1024; break; }
                        case (int)IN1508Resolution._1280x1024: { maxHorzSize = 1280; minVertSize = 100; maxVertSize = 1024; break; }
                        case (int)IN1508Resolution._1366x768: { maxHorzSize = 1366; minVertSize = 100; maxVertSize = 768; break; }
                        case (int)IN1508Resolution._1365x1024: { maxHorzSize = 1365; minVertSize = 100; maxVertSize = 1024; break; }
                        case (int)IN1508Resolution._1400x1050: { maxHorzSize = 1400; minVertSize = 100; maxVertSize = 1050; break; }
                        case (int)IN1508Resolution._1600x1200: { maxHorzSize = 1600; minVertSize = 100; maxVertSize = 1200; break; }
                        case (int)IN1508Resolution._480p: { maxHorzSize = 720; minVertSize = 100; maxVertSize = 480; break; }
                        case (int)IN1508Resolution._576p: { maxHorzSize = 720; minVertSize = 100; maxVertSize = 576; break; }
                        case (int)IN1508Resolution._720p: { maxHorzSize = 1280; minVertSize = 100; maxVertSize = 720; break; }
                        case (int)IN1508Resolution._1080p: { maxHorzSize = 1920; minVertSize = 100; maxVertSize = 1080; break; }
                        case (int)IN1508Resolution._1080i: { maxHorzSize = 1920; minVertSize = 100; maxVertSize = 1080; break; }
                        case (int)IN1508Resolution._1440x900: { maxHorzSize = 1440; minVertSize = 100; maxVertSize = 900; break; }
                        case (int)IN1508Resolution._1680x1050: { maxHorzSize = 1680; minVertSize = 100; maxVertSize = 1050; break; }
                        case (int)IN1508Resolution._1280x800: { maxHorzSize = 1280; minVertSize = 100; maxVertSize = 800; break; }
                        case (int)IN1508Resolution._852x480: { maxHorzSize = 852; minVertSize = 100; maxVertSize = 480; break; }
                    }

                    mIN1508Data.GetInput(nInputSel).MinHorzSize = minHorzSize;
                    mIN1508Data.GetInput(nInputSel).MinVertSize = minVertSize;
                    mIN1508Data.GetInput(nInputSel).MaxHorzSize = maxHorzSize;
                    mIN1508Data.GetInput(nInputSel).MaxVertSize = maxVertSize;

                    // Applies the same post-startup widening as the PIP path, this time to the
                    // main video input's stored size.
                    if (!startUp && maxHorzSize < mIN1508Data.GetInput(nInputSel).HorzSize)
                    {
                        maxHorzSize = mIN1508Data.GetInput(nInputSel).MaxHorzSize = mIN1508Data.GetInput(nInputSel).HorzSize;
                    }
                    else if (!startUp && minHorzSize > mIN1508Data.GetInput(nInputSel).HorzSize)
                    {
                        minHorzSize = mIN1508Data.GetInput(nInputSel).MinHorzSize = mIN1508Data.GetInput(nInputSel).HorzSize;
                    }

                    if (!startUp && maxVertSize < mIN1508Data.GetInput(mIN1508Data.VidInputSelect).VertSize)
                    {
                        maxVertSize = mIN1508Data.GetInput(nInputSel).MaxVertSize = mIN1508Data.GetInput(nInputSel).VertSize;
                    }
                    else if (!startUp && minVertSize > mIN1508Data.GetInput(nInputSel).VertSize)
                    {
                        minVertSize = mIN1508Data.GetInput(nInputSel).MinVertSize = mIN1508Data.GetInput(nInputSel).VertSize;
                    }

                    UpdateViewPort(mRectControl, btnOutput);
                }

                // The row text is read back from the stored input, so any widening done above is
                // included. Items[7] is the horizontal-size row and Items[8] the vertical-size
                // row.
                if (IsValidInput(nInputSel))
                {
                    string subItemText = string.Format("{0}/{1}", mIN1508Data.GetInput(nInputSel).MinHorzSize, mIN1508Data.GetInput(nInputSel).MaxHorzSize);
                    UpdateLsvImageCtrlsRange(lsvImageControls.Items[7], subItemText);
                    subItemText = string.Format("{0}/{1}", mIN1508Data.GetInput(nInputSel).MinVertSize, mIN1508Data.GetInput(nInputSel).MaxVertSize);
                    UpdateLsvImageCtrlsRange(lsvImageControls.Items[8], subItemText);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Computes the maximum positions from the resolution, using the same name parsing and
        /// fixed table as SetSizeLimits. They are applied to SelectedInputNumber with minimums of
        /// 0; a resolution matching neither rule gives maximums of 0.
        /// </summary>
        public void SetPosLimits(int resolution)
        {
            try
            {
                int maxHorzPos = 0;
                int maxVertPos = 0;

                if (((resolution >= (int)IN1508Resolution._640x480) && (resolution <= (int)IN1508Resolution._1600x1200)) ||
                    ((resolution >= (int)IN1508Resolution._1280x768) && (resolution <= (int)IN1508Resolution._852x480)) ||
                    (resolution == ((int)IN1508EDIDResolution._800x600_56E)))
                {
                    string enumName = Enum.GetName(typeof(IN1508Resolution), resolution);
                    enumName = enumName.Remove(0, 1);
                    string[] xySize = enumName.Split('x');

                    if (xySize.Length == 2)
                    {
                        int xOrYSize;

                        if (int.TryParse(xySize[0], out xOrYSize))
                        {
                            maxHorzPos = xOrYSize;
                        }

                        if (int.TryParse(xySize[1], out xOrYSize))
                        {
                            maxVertPos = xOrYSize;
                        }
                    }
                }
                else
                {
                    switch (resolution)
                    {
                        case (int)IN1508Resolution._480p: maxHorzPos = 720; maxVertPos = 480; break;
                        case (int)IN1508Resolution._576p: maxHorzPos = 720; maxVertPos = 576; break;
                        case (int)IN1508Resolution._720p: maxHorzPos = 1280; maxVertPos = 720; break;
                        case (int)IN1508Resolution._1080p:
                        case (int)IN1508Resolution._1080i:
                        case (int)IN1508EDIDResolution.P562_1920x1080_30P: maxHorzPos = 1920; maxVertPos = 1080; break;
                    }
                }

                int nInputSel = mIN1508Data.SelectedInputNumber;

                if (IsValidInput(nInputSel))
                {
                    mIN1508Data.GetInput(nInputSel).MinHorzPosition = 0;
                    mIN1508Data.GetInput(nInputSel).MinVertPosition = 0;
                    mIN1508Data.GetInput(nInputSel).MaxHorzPosition = maxHorzPos;
                    mIN1508Data.GetInput(nInputSel).MaxVertPosition = maxVertPos;

                    string minMaxPositionText = string.Empty;
                    string minMaxVerPosition = string.Empty;

                    // When a PIP channel is valid, both position rows show "Variable" instead of
                    // numbers. The int overload of UpdateLsvImageCtrlsRange then leaves such a row
                    // unchanged, because "Variable" does not split into two parts.
                    if (IsValidInput(mIN1508Data.PipChannel))
                    {
                        minMaxPositionText = "Variable";
                        minMaxVerPosition = "Variable";
                    }
                    else
                    {
                        minMaxPositionText = string.Format("{0}/{1}", mIN1508Data.GetInput(nInputSel).MinHorzPosition, mIN1508Data.GetInput(nInputSel).MaxHorzPosition);
                        minMaxVerPosition = string.Format("{0}/{1}", mIN1508Data.GetInput(nInputSel).MinVertPosition, mIN1508Data.GetInput(nInputSel).MaxVertPosition);
                    }

                    // Items[5] is the horizontal-position row and Items[6] the vertical-position
                    // row.
                    UpdateLsvImageCtrlsRange(lsvImageControls.Items[5], minMaxPositionText);
                    UpdateLsvImageCtrlsRange(lsvImageControls.Items[6], minMaxVerPosition);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>Creates Viewport</summary>
        public void CreateViewPorts()
        {
            try
            {
                // The viewport is added to the tab control and given callbacks for control
                // selection and screen updates before its settings are filled.
                tabControl.Controls.Add(viewPort);
                viewPort.settings.viewPort = screenOutput;
                viewPort.settings.SelectedControlMethod = new SelectedControlDelegate(SelectedControlProgram);
                viewPort.settings.ScreenUpdateMethod = new ScreenUpdateDelegate(ScreenUpdateProgram);
                // The viewport tracks two controls: slot 0 is the output button and slot 1 is the
                // PIP window button. Both are read-only and show their text.
                viewPort.settings.controls = new Controls[]
                    {
                        new Controls(),
                        new Controls()
                    };

                viewPort.settings.controls[0].control = btnOutput;
                viewPort.settings.controls[0].readOnly = true;
                viewPort.settings.controls[0].showText = true;

                viewPort.settings.controls[1].control = btnPipWindow;
                viewPort.settings.controls[1].readOnly = true;
                viewPort.settings.controls[1].showText = true;

                // The screen resolution comes from globalResSize at scale 1. The viewport is then
                // reset and moved to the top of the z-order so it draws over the other tab
                // contents.
                viewPort.settings.screenRes = new Point(globalResSize.X, globalResSize.Y);
                viewPort.settings.screenScale = 1;
                viewPort.ViewPortReset();
                viewPort.BringToFront();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>To drop the viewport selection when a control is selected</summary>
        /// <param name="cont">Current control</param>
        private void SelectedControlProgram(Control cont)
        {
            // Selecting any tracked control clears the viewport's current selection.
            viewPort.DropSelection();
        }
        #endregion Other Functions
    }
}
