/*
 * Applies replies from the device to the shared model mRgbDviHdmiData and to the WinForms controls
 * of this panel. Each public Update* handler checks or parses one RespEntry, validates the value,
 * stores it on the model or its selected input or output, and then syncs list views, combos, the
 * freeze check box, the RGB delay track bar and the viewport preview; all of them catch and log
 * exceptions instead of throwing. Resolution replies drive position and size limits through
 * SetPosLimits and SetSizeLimits, which derive ranges from resolution enum names and show them as
 * "min/max" text in lsvImageControls. Reconfig replies are queued and debounced by mReconfigTimer,
 * whose tick handler waits for a run of quiet ticks that depends on QueryDeviceStatus before
 * re-querying or re-applying settings. Several handlers send a follow-up query only when the reply
 * changed a stored value and IsQueryInProgress is false.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceCtrlLibrary.RGB300;

#endregion

namespace DeviceCtrlLibrary {
    public partial class RGBToDVI_HDMI300Control : DeviceControl {
        /// <summary>
        /// Applies a horizontal position reply accepted by CmdUtility.IsValidResponse. The stored
        /// min and max limits and a null value are passed by ref to UpdateSizeAndPos, and whatever
        /// limits come back are written to SelectedInput before the value is looked at, so the
        /// limits are stored even when the reply yields no position.
        /// </summary>
        public void UpdateHorzPosition(RespEntry respData) {
            try {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzPosition)) {
                    if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null) {
                        int? nHorzPos = null;
                        int maxHorzPos = mRgbDviHdmiData.SelectedInput.MaxHorzPosition;
                        int minHorzPos = mRgbDviHdmiData.SelectedInput.MinHorzPosition;
                        UpdateSizeAndPos(respData, numericUpDnImageCtrls, ref nHorzPos, ref minHorzPos, ref maxHorzPos);
                        mRgbDviHdmiData.SelectedInput.MaxHorzPosition = maxHorzPos;
                        mRgbDviHdmiData.SelectedInput.MinHorzPosition = minHorzPos;
                        // The position, its list view cell, its displayed range and the viewport
                        // preview change only when UpdateSizeAndPos produced a value. The
                        // single-value range overload only widens the shown range, so "-640/640"
                        // with a value of 700 becomes "-640/700".
                        if (nHorzPos.HasValue) {
                            mRgbDviHdmiData.SelectedInput.HorzPosition = nHorzPos.Value;
                            UpdateLsvImageItemValue(CmdName.HorzPosition, nHorzPos.Value);
                            UpdateLsvImageItemRange(CmdName.HorzPosition, nHorzPos.Value);
                            UpdateViewPort(mRectControl, btnOutput);
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Vertical counterpart of UpdateHorzPosition. It reads and writes MinVertPosition,
        /// MaxVertPosition and VertPosition in the same order and widens the VertPosition range
        /// cell the same way.
        /// </summary>
        public void UpdateVertPosition(RespEntry respData) {
            try {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertPosition)) {
                    if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null) {
                        {
                            int? nVertPos = null;
                            int maxVertPos = mRgbDviHdmiData.SelectedInput.MaxVertPosition;
                            int minVertPos = mRgbDviHdmiData.SelectedInput.MinVertPosition;
                            UpdateSizeAndPos(respData, numericUpDnImageCtrls, ref nVertPos, ref minVertPos,
                                ref maxVertPos);
                            mRgbDviHdmiData.SelectedInput.MaxVertPosition = maxVertPos;
                            mRgbDviHdmiData.SelectedInput.MinVertPosition = minVertPos;
                            if (nVertPos.HasValue) {
                                mRgbDviHdmiData.SelectedInput.VertPosition = nVertPos.Value;
                                UpdateLsvImageItemValue(CmdName.VertPosition, nVertPos.Value);
                                UpdateLsvImageItemRange(CmdName.VertPosition, nVertPos.Value);
                                UpdateViewPort(mRectControl, btnOutput);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Horizontal size reply, following the same flow as the position handlers. It also pushes
        /// the returned horizontal limits to viewPort.SetSizeLimits together with the stored
        /// vertical size limits. This happens before the value check, so the preview gets the new
        /// limits even when no size value came back.
        /// </summary>
        public void UpdateHorzSize(RespEntry respData) {
            try {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzSize)) {
                    if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null) {
                        {
                            int? nHorzSize = null;
                            int maxHorzSize = mRgbDviHdmiData.SelectedInput.MaxHorzSize;
                            int minHorzSize = mRgbDviHdmiData.SelectedInput.MinHorzSize;
                            UpdateSizeAndPos(respData, numericUpDnImageCtrls, ref nHorzSize, ref minHorzSize,
                                ref maxHorzSize);
                            mRgbDviHdmiData.SelectedInput.MaxHorzSize = maxHorzSize;
                            mRgbDviHdmiData.SelectedInput.MinHorzSize = minHorzSize;
                            viewPort.SetSizeLimits(minHorzSize, maxHorzSize,
                                mRgbDviHdmiData.SelectedInput.MinVertSize,
                                mRgbDviHdmiData.SelectedInput.MaxVertSize);
                            if (nHorzSize.HasValue) {
                                mRgbDviHdmiData.SelectedInput.HorzSize = nHorzSize.Value;
                                UpdateLsvImageItemValue(CmdName.HorzSize, nHorzSize.Value);
                                UpdateLsvImageItemRange(CmdName.HorzSize, nHorzSize.Value);
                                UpdateViewPort(mRectControl, btnOutput);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Vertical size reply mirroring UpdateHorzSize. Here the horizontal limits passed to
        /// viewPort.SetSizeLimits come from the stored state and the vertical ones from
        /// UpdateSizeAndPos.
        /// </summary>
        public void UpdateVertSize(RespEntry respData) {
            try {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertSize)) {
                    if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null) {
                        {
                            int? nVertSize = null;
                            int maxVertSize = mRgbDviHdmiData.SelectedInput.MaxVertSize;
                            int minVertSize = mRgbDviHdmiData.SelectedInput.MinVertSize;
                            UpdateSizeAndPos(respData, numericUpDnImageCtrls, ref nVertSize, ref minVertSize,
                                ref maxVertSize);
                            mRgbDviHdmiData.SelectedInput.MaxVertSize = maxVertSize;
                            mRgbDviHdmiData.SelectedInput.MinVertSize = minVertSize;
                            viewPort.SetSizeLimits(mRgbDviHdmiData.SelectedInput.MinHorzSize,
                                mRgbDviHdmiData.SelectedInput.MaxHorzSize, minVertSize, maxVertSize);
                            if (nVertSize.HasValue) {
                                mRgbDviHdmiData.SelectedInput.VertSize = nVertSize.Value;
                                UpdateLsvImageItemValue(CmdName.VertSize, nVertSize.Value);
                                UpdateLsvImageItemRange(CmdName.VertSize, nVertSize.Value);
                                UpdateViewPort(mRectControl, btnOutput);
                            }
                            // When the selected output resolution lies from
                            // _RGB_with_Embedded_Sync up to, but not including,
                            // _RGB_with_Composite_Sync, GetResolutionSizeAndScale is rerun for it
                            // after every accepted vertical size reply, whether or not a size
                            // value came back.
                            if (mRgbDviHdmiData.SelectedOutput != null) {
                                if (mRgbDviHdmiData.SelectedOutput.Resol >=
                                    (int) RGBToDVI_HDMI300Resolutions._RGB_with_Embedded_Sync &&
                                    mRgbDviHdmiData.SelectedOutput.Resol <
                                    (int) RGBToDVI_HDMI300Resolutions._RGB_with_Composite_Sync) {
                                    GetResolutionSizeAndScale(mRgbDviHdmiData.SelectedOutput.Resol);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A zoom reply carries horizontal and vertical sizes separated by '*', for example
        /// "800*600". Each half is stored and shown on its own, and only if it parses and passes
        /// its validity check, so "800*x" still updates the horizontal size. The viewport is
        /// redrawn whenever at least two fields arrive, even if neither was accepted. Unlike the
        /// per-axis size handlers, this one does not widen the displayed ranges.
        /// </summary>
        public void UpdateZoom(RespEntry respData) {
            try {
                string[] parsedParams = CmdUtility.ParseParams(respData, CmdName.Zoom, '*');
                if (parsedParams != null && parsedParams.Length >= 2) {
                    int nHorzSize;
                    int nVertSize;
                    bool bResult1 = int.TryParse(parsedParams[0], out nHorzSize);
                    bool bResult2 = int.TryParse(parsedParams[1], out nVertSize);
                    if (bResult1 && IsValidHorizSize(nHorzSize)) {
                        mRgbDviHdmiData.SelectedInput.HorzSize = nHorzSize;
                        UpdateLsvImageItemValue(CmdName.HorzSize, nHorzSize);
                    }
                    if (bResult2 && IsValidVertSize(nVertSize)) {
                        mRgbDviHdmiData.SelectedInput.VertSize = nVertSize;
                        UpdateLsvImageItemValue(CmdName.VertSize, nVertSize);
                    }
                    UpdateViewPort(mRectControl, btnOutput);
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Maps a zoom or pan number to cell text. Any non-negative value prints as digits, the
        /// notAvailable sentinel prints DeviceStrings.NotAvailable, and blankValue or any other
        /// negative value yields an empty string.
        /// </summary>
        private string GetZoomPanTextValue(CmdName cmdName, int nZoomPanValue) {
            string sText = string.Empty;
            if (nZoomPanValue >= 0) {
                sText = nZoomPanValue.ToString();
            }
            else if (nZoomPanValue == notAvailable) {
                sText = DeviceStrings.NotAvailable;
            }
            else if (nZoomPanValue == blankValue) {
                sText = string.Empty;
            }
            return sText;
        }

        /// <summary>
        /// Writes zoom text into lsvImageZoomPan, where row 0 holds the zoom and rows 1 and 2 the
        /// pan entries, each in sub-item 1. Only CmdName.Zoom changes any text; every other command
        /// name reaches only the Refresh call.
        /// </summary>
        private void UpdateLsvZoomPanItem(CmdName cmdName, int imgVal) {
            try {
                string sText = GetZoomPanTextValue(cmdName, imgVal);
                switch (cmdName) {
                    case CmdName.Zoom:
                        lsvImageZoomPan.Items[0].SubItems[1].Text = sText;
                        // A zoom of exactly 100 marks both pan cells as not available and hides
                        // whichever pan scroll bars are visible. Any other zoom sets the pan cells
                        // to DeviceStrings.Empty and leaves the scroll bars as they are.
                        if (imgVal == 100) {
                            lsvImageZoomPan.Items[1].SubItems[1].Text = DeviceStrings.NotAvailable;
                            lsvImageZoomPan.Items[2].SubItems[1].Text = DeviceStrings.NotAvailable;
                            if (hScrollBarPan.Visible) {
                                hScrollBarPan.Visible = false;
                            }
                            if (vScrollBarPan.Visible) {
                                vScrollBarPan.Visible = false;
                            }
                        }
                        else {
                            lsvImageZoomPan.Items[1].SubItems[1].Text = DeviceStrings.Empty;
                            lsvImageZoomPan.Items[2].SubItems[1].Text = DeviceStrings.Empty;
                        }
                        break;
                }
                lsvImageZoomPan.Refresh();
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Picks blankValue for the pan cells when the zoom passes IsValidZoom and exceeds 100, and
        /// notAvailable otherwise. For example, 150 gives blank and 100 gives not available. Both
        /// calls pass HorzPan and VertPan to UpdateLsvZoomPanItem.
        /// </summary>
        private void ShowHidePanControls(int nZoom) {
            try {
                if (IsValidZoom(nZoom) && nZoom > 100) {
                    UpdateLsvZoomPanItem(CmdName.HorzPan, blankValue);
                    UpdateLsvZoomPanItem(CmdName.VertPan, blankValue);
                }
                else {
                    UpdateLsvZoomPanItem(CmdName.VertPan, notAvailable);
                    UpdateLsvZoomPanItem(CmdName.HorzPan, notAvailable);
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A resolution and refresh rate reply has the form "resolution*rate". Each half is handled
        /// independently when it parses, and each needs SelectedOutput to exist.
        /// </summary>
        public void UpdateResolutionAndRefreshRate(RespEntry respData) {
            try {
                string[] parsedParams = CmdUtility.ParseParams(respData, CmdName.ResolRate, '*');
                if (parsedParams != null && parsedParams.Length >= 2) {
                    int nResolution;
                    int nRefreshRate;
                    bool bResult1 = int.TryParse(parsedParams[0], out nResolution);
                    bool bResult2 = int.TryParse(parsedParams[1], out nRefreshRate);
                    if (bResult1) {
                        if (IsValidResolution(nResolution) && mRgbDviHdmiData != null &&
                            mRgbDviHdmiData.SelectedOutput != null) {
                            // bNewResolution is computed before Resol is overwritten, because it
                            // later decides whether position and size must be queried again.
                            bool bNewResolution = mRgbDviHdmiData.SelectedOutput.Resol != nResolution;
                            mRgbDviHdmiData.SelectedOutput.Resol = nResolution;
                            if (DicOutputResolution.ContainsKey(nResolution)) {
                                OutputResolution selectedOutputResolution =
                                    (OutputResolution) comboResolution.SelectedItem;
                                OutputResolution receivedOutputResolution = DicOutputResolution[nResolution];
                                // The combo is set when it has no selection, or when its selected
                                // ResolutionId differs from the received one. A reply that echoes
                                // the current selection does not reassign SelectedItem.
                                // Resolutions missing from DicOutputResolution leave the combo
                                // untouched.
                                if (selectedOutputResolution == null) {
                                    comboResolution.SelectedItem = DicOutputResolution[nResolution];
                                }
                                else {
                                    if (selectedOutputResolution != null && receivedOutputResolution != null &&
                                        selectedOutputResolution.ResolutionId != receivedOutputResolution.ResolutionId
                                        )
                                        comboResolution.SelectedItem = DicOutputResolution[nResolution];
                                }
                            }

                            // Resolutions in the position and size range enable the image cells
                            // with stored values. Special values other than composite sync show
                            // them as not available. Composite sync leaves the cells as they were.
                            if (IsValidResolutionForPosAndSize(nResolution)) {
                                EnableDisablePosAndSizeCtrls(true);
                            }
                            else if (IsValidResolutionForSpecialValues(nResolution) &&
                                     nResolution != (int) RGBToDVI_HDMI300Resolutions._RGB_with_Composite_Sync) {
                                EnableDisablePosAndSizeCtrls(false);
                            }
                            FillRefreshRateCombo(nResolution);
                            GetResolutionSizeAndScale(nResolution);
                            // Only when no query is running and the resolution actually changed,
                            // the handler sleeps one second before QueryPosAndSize. The sleep
                            // blocks whichever thread runs this handler.
                            if (!IsQueryInProgress()) {
                                if (bNewResolution) {
                                    Thread.Sleep(1000);
                                    QueryPosAndSize();
                                }
                            }
                            // Limits are recomputed for every accepted resolution, changed or not.
                            // SetPosLimits only widens the position limits, while SetSizeLimits
                            // replaces the size limits outright.
                            SetPosLimits(nResolution);
                            SetSizeLimits(nResolution);
                        }
                    }
                    if (bResult2) {
                        if (IsValidRefreshRate(nRefreshRate) && mRgbDviHdmiData != null &&
                            mRgbDviHdmiData.SelectedOutput != null) {
                            // A changed refresh rate outside a running query submits an
                            // InfoRequest view command with MAX_RECONFIG_COUNTER. An unchanged
                            // rate only resyncs the combo selection.
                            bool bNewRefreshRate = mRgbDviHdmiData.SelectedOutput.Rate != nRefreshRate;
                            mRgbDviHdmiData.SelectedOutput.Rate = nRefreshRate;
                            SetRefreshRateComboSelectedItem(nRefreshRate);
                            if (!IsQueryInProgress()) {
                                if (bNewRefreshRate) {
                                    SubmitCommand(CmdName.InfoRequest, CmdType.View, null, true, false,
                                        MAX_RECONFIG_COUNTER);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Inclusive range from _640x480 up to a ceiling chosen by firmware version, so the same
        /// resolution id can be accepted on one firmware and rejected on another.
        /// </summary>
        private bool IsValidResolutionForPosAndSize(int nResolution) {
            return nResolution >= (int) RGBToDVI_HDMI300Resolutions._640x480 &&
                   nResolution <= GetMaxValidResolutionForPosAndSize();
        }

        /// <summary>
        /// Firmware 1.15 or later uses the _FW_1_15OR_ABOVE ceiling, and anything lower uses the
        /// _FW_BELOW_1_15 ceiling. For example, 1.14 gets the lower one and 1.15 the higher one.
        /// </summary>
        private int GetMaxValidResolutionForPosAndSize() {
            int nMaxResol = MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_BELOW_1_15;
            if (mFirmwareVersionAsDouble >= 1.15) {
                nMaxResol = MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE;
            }
            return nMaxResol;
        }

        /// <summary>
        /// Scans comboRefreshRate for the first item whose RefreshRateId matches. If nothing is
        /// selected, it selects that item. If the selection already has that id, nothing is
        /// assigned. Otherwise it switches to the match. No match leaves the selection unchanged,
        /// and an item that is not an OutputRefreshRate makes the cast throw, which is logged.
        /// </summary>
        private void SetRefreshRateComboSelectedItem(int nRefreshRate) {
            try {
                foreach (object item in comboRefreshRate.Items) {
                    OutputRefreshRate objItem = (OutputRefreshRate) item;
                    OutputRefreshRate selectedItem = (OutputRefreshRate) comboRefreshRate.SelectedItem;
                    if (objItem != null && objItem.RefreshRateId == nRefreshRate) {
                        if (selectedItem == null) {
                            comboRefreshRate.SelectedItem = objItem;
                            break;
                        }
                        if (selectedItem != null && selectedItem.RefreshRateId == nRefreshRate) {
                            break;
                        }
                        comboRefreshRate.SelectedItem = objItem;
                        break;
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enabling rewrites the four position and size cells from the stored SelectedInput values.
        /// Disabling writes the notAvailable sentinel into all four cells but leaves the stored
        /// values untouched, so a later enable shows them again.
        /// </summary>
        private void EnableDisablePosAndSizeCtrls(bool bEnable) {
            try {
                if (bEnable) {
                    UpdateLsvImageItemValue(CmdName.HorzPosition, mRgbDviHdmiData.SelectedInput.HorzPosition);
                    UpdateLsvImageItemValue(CmdName.VertPosition, mRgbDviHdmiData.SelectedInput.VertPosition);
                    UpdateLsvImageItemValue(CmdName.HorzSize, mRgbDviHdmiData.SelectedInput.HorzSize);
                    UpdateLsvImageItemValue(CmdName.VertSize, mRgbDviHdmiData.SelectedInput.VertSize);
                }
                else {
                    UpdateLsvImageItemValue(CmdName.HorzPosition, notAvailable);
                    UpdateLsvImageItemValue(CmdName.VertPosition, notAvailable);
                    UpdateLsvImageItemValue(CmdName.HorzSize, notAvailable);
                    UpdateLsvImageItemValue(CmdName.VertSize, notAvailable);
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A resolution is accepted if it lies in the position and size range or is one of the
        /// special values. The accepted set therefore also depends on firmware through
        /// GetMaxValidResolutionForPosAndSize.
        /// </summary>
        public bool IsValidResolution(int nResolution) {
            bool bRes = false;
            bRes = IsValidResolutionForPosAndSize(nResolution) || IsValidResolutionForSpecialValues(nResolution);
            return bRes;
        }

        /// <summary>
        /// Inclusive range from _RGB_with_Embedded_Sync through _RGB_with_Composite_Sync, plus
        /// CUSTOM on its own.
        /// </summary>
        private bool IsValidResolutionForSpecialValues(int nResolution) {
            return (nResolution >= (int) RGBToDVI_HDMI300Resolutions._RGB_with_Embedded_Sync &&
                    nResolution <= (int) RGBToDVI_HDMI300Resolutions._RGB_with_Composite_Sync) ||
                   (nResolution == (int) RGBToDVI_HDMI300Resolutions.CUSTOM);
        }

        /// <summary>
        /// The sync format number is used directly as the comboSyncFormat index, so the combo's
        /// items must be in the numeric order of the formats. The index is assigned only when it
        /// differs from the current one.
        /// </summary>
        public void UpdateOutputSyncFormat(RespEntry respData) {
            try {
                string[] parsedParams = CmdUtility.ParseParams(respData, CmdName.OutpSyncFormat);
                if (parsedParams != null && parsedParams.Length >= 1) {
                    int nSyncFormat;
                    bool bResult = int.TryParse(parsedParams[0], out nSyncFormat);
                    if (bResult && IsValidSyncFormat(nSyncFormat)) {
                        mRgbDviHdmiData.SelectedOutput.SyncFormat = nSyncFormat;
                        if (comboSyncFormat.SelectedIndex != nSyncFormat) {
                            comboSyncFormat.SelectedIndex = nSyncFormat;
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same scheme as the sync format handler for test patterns. The value is stored on
        /// SelectedOutput and used as the comboTestPatterns index, and only when the model and
        /// selected output exist.
        /// </summary>
        public void UpdateTestPattern(RespEntry respData) {
            try {
                string[] parsedParams = CmdUtility.ParseParams(respData, CmdName.TestPattern);
                if (parsedParams != null && parsedParams.Length >= 1) {
                    int nTestPattern;
                    bool bResult = int.TryParse(parsedParams[0], out nTestPattern);
                    if (bResult && IsValidTestPattern(nTestPattern) && mRgbDviHdmiData != null &&
                        mRgbDviHdmiData.SelectedOutput != null) {
                        mRgbDviHdmiData.SelectedOutput.TestPattern = nTestPattern;
                        if (comboTestPatterns.SelectedIndex != nTestPattern) {
                            comboTestPatterns.SelectedIndex = nTestPattern;
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Freeze replies update the model flag, the check box and dependent controls. A follow-up
        /// InfoRequest is sent only when the value actually changed.
        /// </summary>
        public void UpdateFreeze(RespEntry respData) {
            try {
                string[] parsedParams = CmdUtility.ParseParams(respData, CmdName.Freeze);
                if (parsedParams != null && parsedParams.Length >= 1) {
                    int nFreeze;
                    bool bResult = int.TryParse(parsedParams[0], out nFreeze);
                    if (bResult && IsValidOnOff(nFreeze)) {
                        // The change test is done before Freeze is overwritten; afterwards both
                        // values would be equal.
                        bool bNewValue = mRgbDviHdmiData.Freeze != nFreeze;
                        mRgbDviHdmiData.Freeze = nFreeze;
                        // Convert.ToInt32 turns the check box state into 0 or 1 for comparison
                        // with the reply. Checked is then set to whether the reply equals
                        // OnOff.On.
                        int nCheckState = Convert.ToInt32(checkFreeze.Checked);
                        if (nCheckState != nFreeze) {
                            checkFreeze.Checked = nFreeze == (int) OnOff.On;
                        }
                        // After the check box is synced, picture controls are enabled or disabled,
                        // a changed value outside a running query requests info, and read-only
                        // controls are set last.
                        EnableDisablePictureControls();
                        if (!IsQueryInProgress()) {
                            if (bNewValue) {
                                SubmitCommand(CmdName.InfoRequest, CmdType.View, null, true, false,
                                    MAX_RECONFIG_COUNTER);
                            }
                        }
                        SetReadOnlyControls();
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The delay is stored in the model first, then the track bar moves only if its value
        /// differs. A value outside the track bar's Minimum..Maximum makes the Value setter throw
        /// ArgumentOutOfRangeException, which is logged while the model keeps the new delay.
        /// </summary>
        public void UpdateRgbDelay(RespEntry respData) {
            try {
                string[] parsedParams = CmdUtility.ParseParams(respData, CmdName.RgbDelay);
                if (parsedParams != null && parsedParams.Length >= 1) {
                    int nRgbDelay;
                    bool bResult = int.TryParse(parsedParams[0], out nRgbDelay);
                    if (bResult && IsValidRGBDelay(nRgbDelay)) {
                        mRgbDviHdmiData.RgbDelay = nRgbDelay;
                        if (trackRGBDelay.Value != nRgbDelay) {
                            trackRGBDelay.Value = nRgbDelay;
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks only the text's length against the limits kept for CmdName.OsdTextLabel via
        /// IsValidValue; the content is not examined.
        /// </summary>
        public bool IsValidOSDTextLength(string osdText) {
            return IsValidValue(CmdName.OsdTextLabel, osdText.Length);
        }

        /// <summary>
        /// Valid Reconfig replies are ignored while QueryDeviceStatus is QueryDeviceSettings.
        /// Otherwise each one stops the timer and resets the counter, so counting restarts from
        /// zero on every new notice. The reply data is queued under the queue's SyncRoot lock.
        /// </summary>
        public void UpdateReconfig(RespEntry respData) {
            try {
                if (respData != null && respData.RxCmdName.Equals(CmdName.Reconfig) && respData.RxValid &&
                    mRgbDviHdmiData.QueryDeviceStatus != QueryStatus.QueryDeviceSettings) {
                    mReconfigTimer.Stop();
                    mRegconfigCounter = 0;
                    if (mReconfigQueue != null) {
                        lock (mReconfigQueue.SyncRoot) {
                            mReconfigQueue.Enqueue(respData.RxData);
                        }
                    }
                    // The timer is restarted only in these four states; in any other state it
                    // stays stopped after this reply.
                    if (mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryDeviceResettings ||
                        mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryPosSize ||
                        mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryResetPicImgPosSize ||
                        mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryDone) {
                        mReconfigTimer.Start();
                    }
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Counts quiet ticks since the last Reconfig reply. In QueryDone and QueryPosSize it acts
        /// once the counter has reached MAX_RECONFIG_COUNTER. If that constant were 3, ticks 1 to 3
        /// raise the counter to 3 and tick 4 stops the timer, clears the notification and calls
        /// QueryReconfigSettings(1000).
        /// </summary>
        private void mReconfigTimer_Tick(object sender, EventArgs e) {
            if (mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryDone) {
                if (mRegconfigCounter >= MAX_RECONFIG_COUNTER) {
                    mReconfigTimer.Stop();
                    mRegconfigCounter = 0;
                    ClearReconfigNotification();
                    QueryReconfigSettings(1000);
                }
                else {
                    mRegconfigCounter += 1;
                }
            }
            else if (mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryPosSize) {
                if (mRegconfigCounter >= MAX_RECONFIG_COUNTER) {
                    mReconfigTimer.Stop();
                    mRegconfigCounter = 0;
                    ClearReconfigNotification();
                    QueryReconfigSettings(1000);
                }
                else {
                    mRegconfigCounter += 1;
                }
            }
            else if (mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryDeviceResettings) {
                if (mRegconfigCounter >= MAX_RECONFIG_COUNTER || mReconfigQueue.Count > 0) {
                    mReconfigTimer.Stop();
                    mRegconfigCounter = 0;
                    ClearReconfigNotification();
                    DeviceResettings();
                }
                else {
                    mRegconfigCounter += 1;
                }
            }
            else if (mRgbDviHdmiData.QueryDeviceStatus == QueryStatus.QueryResetPicImgPosSize) {
                if (mRegconfigCounter >= MAX_RECONFIG_COUNTER || mReconfigQueue.Count > 0) {
                    mReconfigTimer.Stop();
                    mRegconfigCounter = 0;
                    ClearReconfigNotification();
                    QueryReconfigSettings(1000);
                }
                else {
                    mRegconfigCounter += 1;
                }
            }
        }

        /// <summary>
        /// Size limits use a minimum of 10 on both axes. For resolutions from _640x480 through
        /// _1920x1080, the maximum is twice each dimension parsed from the enum name after dropping
        /// its leading character. For example, "_1024x768" becomes "1024x768", which gives maxima
        /// of 2048 and 1536.
        /// </summary>
        public void SetSizeLimits(int resolution) {
            try {
                int maxHorSize = 0;
                int maxVerSize = 0;
                int minHorSize = 10;
                int minVerSize = 10;
                if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null) {
                    if (resolution >= (int) RGBToDVI_HDMI300Resolutions._640x480 &&
                        resolution <= (int) RGBToDVI_HDMI300Resolutions._1920x1080) {
                        string res = Enum.GetName(typeof (RGBToDVI_HDMI300Resolutions), resolution);
                        res = res.Remove(0, 1);
                        string[] parsedVals = res.Split('x');
                        if (parsedVals.Length == 2) {
                            int nTmp = -1;
                            if (int.TryParse(parsedVals[0], out nTmp)) {
                                maxHorSize = nTmp*2;
                            }
                            if (int.TryParse(parsedVals[1], out nTmp)) {
                                maxVerSize = nTmp*2;
                            }
                        }
                    }
                    else {
                        // Resolutions outside that span get the fixed maxima listed per case. Any
                        // other value doubles the current stored input size, so an 800 by 600
                        // input gives 1600 by 1200.
                        switch (resolution) {
                            case (int) RGBToDVI_HDMI300Resolutions._1440x900:
                                maxHorSize = 1440;
                                maxVerSize = 960;
                                break;
                            case (int) RGBToDVI_HDMI300Resolutions._1440x1152:
                                maxHorSize = 1440;
                                maxVerSize = 1152;
                                break;
                            case (int) RGBToDVI_HDMI300Resolutions._720p:
                                maxHorSize = 2560;
                                maxVerSize = 1440;
                                break;
                            case (int) RGBToDVI_HDMI300Resolutions._2160x2160:
                                maxHorSize = 3840;
                                maxVerSize = 2160;
                                break;
                            case (int) RGBToDVI_HDMI300Resolutions._3840x1080:
                                maxHorSize = 3840;
                                maxVerSize = 2160;
                                break;
                            case (int) RGBToDVI_HDMI300Resolutions._4096x2160:
                                maxHorSize = 4096;
                                maxVerSize = 2160;
                                break;
                            default:
                                maxHorSize = mRgbDviHdmiData.SelectedInput.HorzSize*2;
                                maxVerSize = mRgbDviHdmiData.SelectedInput.VertSize*2;
                                break;
                        }
                    }
                    // Unlike SetPosLimits, these limits replace the stored ones outright. They are
                    // then pushed to the viewPort, the preview and the two "min/max" cells.
                    mRgbDviHdmiData.SelectedInput.MinHorzSize = minHorSize;
                    mRgbDviHdmiData.SelectedInput.MinVertSize = minVerSize;
                    mRgbDviHdmiData.SelectedInput.MaxHorzSize = maxHorSize;
                    mRgbDviHdmiData.SelectedInput.MaxVertSize = maxVerSize;
                    viewPort.SetSizeLimits(minHorSize, maxHorSize, minVerSize, maxVerSize);
                    UpdateViewPort(mRectControl, btnOutput);
                    UpdateLsvImageItemRange(CmdName.HorzSize, mRgbDviHdmiData.SelectedInput.MinHorzSize,
                        mRgbDviHdmiData.SelectedInput.MaxHorzSize);
                    UpdateLsvImageItemRange(CmdName.VertSize, mRgbDviHdmiData.SelectedInput.MinVertSize,
                        mRgbDviHdmiData.SelectedInput.MaxVertSize);
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Looks up the row for cmdName in lsvImageControls and writes the range only if the row
        /// exists.
        /// </summary>
        private void UpdateLsvImageItemRange(CmdName cmdName, int nMinValue, int nMaxValue) {
            try {
                ListViewItem item = FindListViewItem(lsvImageControls, cmdName);
                if (item != null) {
                    UpdateLsvImageItemRange(item, nMinValue, nMaxValue);
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Widens the displayed "min/max" range so it includes nValue and never narrows it. Text
        /// that does not split into exactly two parts is skipped, and an unparsable side is left as
        /// is. For example, "10/2048" with 2100 becomes "10/2100", while 500 leaves it unchanged.
        /// </summary>
        private void UpdateLsvImageItemRange(CmdName cmdName, int nValue) {
            ListViewItem item = FindListViewItem(lsvImageControls, cmdName);
            if (item != null && item.SubItems[2] != null) {
                string subItemText = item.SubItems[2].Text;
                string[] splitVal = subItemText.Split('/');
                if (splitVal.Length == 2) {
                    int nMinValue, nMaxValue;
                    bool bChangedMinVal = false;
                    bool bChangedMaxVal = false;
                    if (int.TryParse(splitVal[0], out nMinValue)) {
                        if (nValue < nMinValue) {
                            nMinValue = nValue;
                            bChangedMinVal = true;
                        }
                    }
                    if (int.TryParse(splitVal[1], out nMaxValue)) {
                        if (nValue > nMaxValue) {
                            nMaxValue = nValue;
                            bChangedMaxVal = true;
                        }
                    }
                    if (bChangedMinVal || bChangedMaxVal) {
                        UpdateLsvImageItemRange(item, nMinValue, nMaxValue);
                    }
                }
            }
        }

        /// <summary>
        /// Formats the range as "min/max" and writes it to sub-item 2, the column the single-value
        /// overload parses back.
        /// </summary>
        private void UpdateLsvImageItemRange(ListViewItem listViewItem, int nMinValue, int nMaxValue) {
            if (listViewItem != null && listViewItem.SubItems[2] != null) {
                string subItemText = String.Format("{0}/{1}", nMinValue, nMaxValue);
                UpdateLsvImageItemRangeString(listViewItem, subItemText);
            }
        }

        /// <summary>
        /// Null or empty text never overwrites the existing range cell.
        /// </summary>
        private void UpdateLsvImageItemRangeString(ListViewItem listViewItem, string subItemText) {
            if (listViewItem != null && listViewItem.SubItems[2] != null &&
                !string.IsNullOrEmpty(subItemText)) {
                listViewItem.SubItems[2].Text = subItemText;
            }
        }

        /// <summary>
        /// Position limits are symmetric around zero. For resolutions that can be parsed, the
        /// absolute limit is the width and height from the enum name, so _1280x1024 allows
        /// -1280..1280 horizontally and -1024..1024 vertically.
        /// </summary>
        public void SetPosLimits(int resolution) {
            try {
                int nAbsHorPos = 0;
                int nAbsVerPos = 0;
                if (IsValidResolutionForParsingEnumValue(resolution)) {
                    string res = Enum.GetName(typeof (RGBToDVI_HDMI300Resolutions), resolution);
                    res = res.Remove(0, 1);
                    string[] parsedVals = res.Split('x');
                    if (parsedVals.Length == 2) {
                        int nTmp = -1;
                        if (int.TryParse(parsedVals[0], out nTmp)) {
                            nAbsHorPos = nTmp;
                        }
                        if (int.TryParse(parsedVals[1], out nTmp)) {
                            nAbsVerPos = nTmp;
                        }
                    }
                }
                else {
                    // Other resolutions use the fixed values per case; any value not listed falls
                    // back to the current stored input size.
                    switch (resolution) {
                        case (int) RGBToDVI_HDMI300Resolutions._1440x900:
                            nAbsHorPos = 720;
                            nAbsVerPos = 480;
                            break;
                        case (int) RGBToDVI_HDMI300Resolutions._1440x1152:
                            nAbsHorPos = 720;
                            nAbsVerPos = 576;
                            break;
                        case (int) RGBToDVI_HDMI300Resolutions._720p:
                            nAbsHorPos = 1280;
                            nAbsVerPos = 720;
                            break;
                        case (int) RGBToDVI_HDMI300Resolutions._2160x2160:
                        case (int) RGBToDVI_HDMI300Resolutions._3840x1080:
                            nAbsHorPos = 1920;
                            nAbsVerPos = 1080;
                            break;
                        default:
                            nAbsHorPos = mRgbDviHdmiData.SelectedInput.HorzSize;
                            nAbsVerPos = mRgbDviHdmiData.SelectedInput.VertSize;
                            break;
                    }
                }
                // Limits are only widened: the min is lowered to -abs when that is smaller and the
                // max raised to abs when that is larger. Limits left by an earlier, larger
                // resolution therefore remain. Both range cells are rewritten afterwards.
                if (mRgbDviHdmiData != null && mRgbDviHdmiData.SelectedInput != null) {
                    if ((-nAbsHorPos) < mRgbDviHdmiData.SelectedInput.MinHorzPosition) {
                        mRgbDviHdmiData.SelectedInput.MinHorzPosition = -nAbsHorPos;
                    }
                    if ((-nAbsVerPos) < mRgbDviHdmiData.SelectedInput.MinVertPosition) {
                        mRgbDviHdmiData.SelectedInput.MinVertPosition = -nAbsVerPos;
                    }
                    if (nAbsHorPos > mRgbDviHdmiData.SelectedInput.MaxHorzPosition) {
                        mRgbDviHdmiData.SelectedInput.MaxHorzPosition = nAbsHorPos;
                    }
                    if (nAbsVerPos > mRgbDviHdmiData.SelectedInput.MaxVertPosition) {
                        mRgbDviHdmiData.SelectedInput.MaxVertPosition = nAbsVerPos;
                    }
                    UpdateLsvImageItemRange(CmdName.HorzPosition, mRgbDviHdmiData.SelectedInput.MinHorzPosition,
                        mRgbDviHdmiData.SelectedInput.MaxHorzPosition);
                    UpdateLsvImageItemRange(CmdName.VertPosition, mRgbDviHdmiData.SelectedInput.MinVertPosition,
                        mRgbDviHdmiData.SelectedInput.MaxVertPosition);
                }
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Resolutions whose enum names are parsed as "WxH": the span from _640x480 through
        /// _1920x1080, plus the two firmware-dependent ceilings.
        /// </summary>
        private bool IsValidResolutionForParsingEnumValue(int resolution) {
            return
                (resolution >= (int) RGBToDVI_HDMI300Resolutions._640x480 &&
                 resolution <= (int) RGBToDVI_HDMI300Resolutions._1920x1080) ||
                (resolution == MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_BELOW_1_15 ||
                 resolution == MAX_VALID_RESOLUTION_FOR_POS_AND_SIZE_FOR_FW_1_15OR_ABOVE);
        }

        /// <summary>
        /// Adds viewPort to tabControl and configures it: screenOutput as its surface,
        /// SelectedControlProgram and ScreenUpdateProgram as callbacks, and btnOutput as its single
        /// control, read-only with text shown. The screen resolution is copied from globalResSize
        /// at scale 1, and all settings are assigned before ViewPortReset and BringToFront.
        /// </summary>
        public void CreateViewPorts() {
            try {
                tabControl.Controls.Add(viewPort);
                viewPort.settings.viewPort = screenOutput;
                viewPort.settings.SelectedControlMethod = SelectedControlProgram;
                viewPort.settings.ScreenUpdateMethod = ScreenUpdateProgram;
                viewPort.settings.controls = new Controls[1];
                viewPort.settings.controls[0] = new Controls();
                viewPort.settings.controls[0].control = btnOutput;
                viewPort.settings.controls[0].readOnly = true;
                viewPort.settings.controls[0].showText = true;
                viewPort.settings.screenRes = new Point(globalResSize.X, globalResSize.Y);
                viewPort.settings.screenScale = 1;
                viewPort.ViewPortReset();
                viewPort.BringToFront();
            }
            catch (Exception ex) {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Answers any control selection in the viewport by calling viewPort.DropSelection; the
        /// passed control itself is not used.
        /// </summary>
        private void SelectedControlProgram(Control cont) {
            viewPort.DropSelection();
        }
    }
}
