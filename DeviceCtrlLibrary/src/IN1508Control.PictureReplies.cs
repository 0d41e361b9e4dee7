/*
 * Carries device state between the IN1508 device and its panels in both directions. Reply handlers
 * check a RespEntry, parse its value, store it in mIN1508Data or its SelectedInput and then write
 * it to a list-view row through UpdateLsvImageItem or UpdateLsvInpSamplingItem; these hop to the
 * UI thread and end in UpdateLsvItemValue. The designer handlers go the other way: they read a
 * combo, grid cell, scroll bar or numeric editor and call a Set method, in most cases only when
 * the value differs from the stored one. Rows are tied to commands by a CmdName in their Tag, and
 * a row is treated as locked when its ForeColor is GrayText. Exceptions are logged through
 * LogException and never reach the caller.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// IN1508Control members its other files call: reply handlers, list view helpers, validators
    /// and designer handlers.
    /// </summary>
    public partial class IN1508Control : DeviceControl
    {
        #region Reply Handlers

        /// <summary>To update horizontal position</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateHorzPosition(RespEntry respData)
        {
            try
            {
                // With no model or no selected input the reply is dropped, because there is
                // nowhere to store the position.
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzPosition) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    // -1 marks "no value". If UpdateSizeAndPos leaves it at -1, only the limits
                    // are stored back and the row and viewport stay as they were.
                    int horzPos = -1;
                    // The current limits go in by ref so UpdateSizeAndPos can hand back new ones.
                    // They are written back on the next lines even when no position value came
                    // back.
                    int maxHorzPos = mIN1508Data.SelectedInput.MaxHorzPosition;
                    int minHorzPos = mIN1508Data.SelectedInput.MinHorzPosition;

                    UpdateSizeAndPos(respData, numericUpDnImageCtrls, ref horzPos, ref minHorzPos, ref maxHorzPos);
                    mIN1508Data.SelectedInput.MaxHorzPosition = maxHorzPos;
                    mIN1508Data.SelectedInput.MinHorzPosition = minHorzPos;

                    if (horzPos != -1)
                    {
                        mIN1508Data.SelectedInput.HorzPosition = horzPos;
                        UpdateLsvImageItem(CmdName.HorzPosition, horzPos);
                        // The row is picked by a fixed index (5) in lsvImageControls, so the
                        // designer order of that list decides which row gets its range updated.
                        UpdateLsvImageCtrlsRange(lsvImageControls.Items[5], horzPos);
                        // Redrawn only after the new position has been stored, so the viewport is
                        // drawn from the updated model.
                        UpdateViewPort(mRectControl, SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name and then swallowed, so a malformed
                // reply cannot break the caller's reply loop.
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>To update vertical position</summary>
        /// <param name="respData">Response Value</param>
        public void UpdateVertPosition(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertPosition) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    // Same -1 marker and by-ref limits as the horizontal handler; the vertical
                    // limits are stored back whether or not a value came back.
                    int vertPos = -1;
                    int maxVertPos = mIN1508Data.SelectedInput.MaxVertPosition;
                    int minVertPos = mIN1508Data.SelectedInput.MinVertPosition;

                    UpdateSizeAndPos(respData, numericUpDnImageCtrls, ref vertPos, ref minVertPos, ref maxVertPos);
                    mIN1508Data.SelectedInput.MaxVertPosition = maxVertPos;
                    mIN1508Data.SelectedInput.MinVertPosition = minVertPos;

                    if (vertPos != -1)
                    {
                        mIN1508Data.SelectedInput.VertPosition = vertPos;
                        UpdateLsvImageItem(CmdName.VertPosition, vertPos);
                        // Fixed index 6 in lsvImageControls, next to the horizontal position row
                        // at index 5.
                        UpdateLsvImageCtrlsRange(lsvImageControls.Items[6], vertPos);
                        UpdateViewPort(mRectControl, SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdatePixelPhase(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.PixelPhase) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nValue = -1;
                    // Pixel phase has fixed limits. They are passed by ref but never stored back,
                    // so any change UpdateSizeAndPos makes to them is discarded.
                    int nMin = IN1508SpecialImageValue.MIN_PIXEL_PHASE;
                    int nMax = IN1508SpecialImageValue.MAX_PIXEL_PHASE;
                    UpdateSizeAndPos(respData, numericUpDnInputSampling, ref nValue, ref nMin, ref nMax);
                    // Unlike the other sampling values, the parsed value must also pass
                    // IsValidPixelPhase before it is stored or shown.
                    if (nValue != -1 && IsValidPixelPhase(nValue))
                    {
                        mIN1508Data.SelectedInput.PixelPhase = nValue;
                        UpdateLsvInpSamplingItem(CmdName.PixelPhase, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateTotalPixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.TotalPixel) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nValue = -1;
                    // Total pixel limits belong to the selected input and are kept up to date from
                    // each reply, even one that carries no value.
                    int nMin = mIN1508Data.SelectedInput.MinTotalPixel;
                    int nMax = mIN1508Data.SelectedInput.MaxTotalPixel;
                    UpdateSizeAndPos(respData, numericUpDnInputSampling, ref nValue, ref nMin, ref nMax);
                    mIN1508Data.SelectedInput.MinTotalPixel = nMin;
                    mIN1508Data.SelectedInput.MaxTotalPixel = nMax;
                    if (nValue != -1)
                    {
                        mIN1508Data.SelectedInput.TotalPixel = nValue;
                        UpdateLsvInpSamplingItem(CmdName.TotalPixel, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateActivePixel(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ActivePixel) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nValue = -1;
                    // Same pattern as total pixel: the active pixel limits are refreshed from the
                    // reply and stored even when nValue stays -1.
                    int nMin = mIN1508Data.SelectedInput.MinActivePixel;
                    int nMax = mIN1508Data.SelectedInput.MaxActivePixel;
                    UpdateSizeAndPos(respData, numericUpDnInputSampling, ref nValue, ref nMin, ref nMax);
                    mIN1508Data.SelectedInput.MinActivePixel = nMin;
                    mIN1508Data.SelectedInput.MaxActivePixel = nMax;
                    if (nValue != -1)
                    {
                        mIN1508Data.SelectedInput.ActivePixel = nValue;
                        UpdateLsvInpSamplingItem(CmdName.ActivePixel, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateActiveLine(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ActiveLine) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nValue = -1;
                    // Same pattern for active lines, using the selected input's own limits.
                    int nMin = mIN1508Data.SelectedInput.MinActiveLine;
                    int nMax = mIN1508Data.SelectedInput.MaxActiveLine;
                    UpdateSizeAndPos(respData, numericUpDnInputSampling, ref nValue, ref nMin, ref nMax);
                    mIN1508Data.SelectedInput.MinActiveLine = nMin;
                    mIN1508Data.SelectedInput.MaxActiveLine = nMax;
                    if (nValue != -1)
                    {
                        mIN1508Data.SelectedInput.ActiveLine = nValue;
                        UpdateLsvInpSamplingItem(CmdName.ActiveLine, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateHorzStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzStart) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nValue = -1;
                    // The lower bound is fixed at 0 and the upper bound comes from
                    // GetHorzStartMax. Neither is stored back, unlike the total and active limits.
                    int nMin = 0;
                    int nMax = GetHorzStartMax();
                    UpdateSizeAndPos(respData, numericUpDnInputSampling, ref nValue, ref nMin, ref nMax);
                    if (nValue != -1)
                    {
                        mIN1508Data.SelectedInput.HorzStart = nValue;
                        UpdateLsvInpSamplingItem(CmdName.HorzStart, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateVertStart(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertStart) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nValue = -1;
                    int nMin = 0;
                    // Same as horizontal start, with the upper bound from GetVertStartMax.
                    int nMax = GetVertStartMax();
                    UpdateSizeAndPos(respData, numericUpDnInputSampling, ref nValue, ref nMin, ref nMax);
                    if (nValue != -1)
                    {
                        mIN1508Data.SelectedInput.VertStart = nValue;
                        UpdateLsvInpSamplingItem(CmdName.VertStart, nValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateAspectRatio(RespEntry respData)
        {
            try
            {
                // Only the first parameter is used. A reply with no parameters leaves everything
                // unchanged.
                string[] param = CmdUtility.ParseParams(respData, CmdName.AspectRatio);
                if (param != null && param.Length >= 1)
                {
                    int aspectRatio;
                    if (int.TryParse(param[0], out aspectRatio) && IsValidOnOff(aspectRatio) &&
                        mIN1508Data != null && mIN1508Data.SelectedInput != null)
                    {
                        mIN1508Data.SelectedInput.AspectRatio = aspectRatio;
                        // Setting SelectedIndex in code does not raise SelectionChangeCommitted,
                        // so showing the device's value does not send it back through
                        // comboAspectRatio_SelectionChangeCommitted.
                        comboAspectRatio.SelectedIndex = aspectRatio;
                        UpdateLsvInpSamplingItem(CmdName.AspectRatio, aspectRatio);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateVidMute(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.VidMute, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nMute;
                    // Mute lives on mIN1508Data itself, so no selected input is needed here.
                    if (int.TryParse(param[0], out nMute) && IsValidOnOff(nMute) && mIN1508Data != null)
                    {
                        // The model and check box are updated before the two calls below, which
                        // recompute enabled and read-only states after the mute change.
                        mIN1508Data.VidMute = nMute;
                        checkMuteVideo.Checked = (nMute == (int)OnOff.On);

                        EnableDisablePicAndPipControls();
                        SetReadOnlyControls();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateAudMute(RespEntry respData)
        {
            try
            {
                string[] param = CmdUtility.ParseParams(respData, CmdName.AudMute, '\0');
                if (param != null && param.Length >= 1)
                {
                    int nMute;
                    if (int.TryParse(param[0], out nMute) && IsValidOnOff(nMute) && mIN1508Data != null)
                    {
                        // Audio mute only updates the model and the check box; no other controls
                        // depend on it here.
                        mIN1508Data.AudMute = nMute;
                        checkMuteAudio.Checked = (nMute == (int)OnOff.On);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Takes the last '*'-separated field of a picture reply. Returns -1 when it is missing,
        /// does not parse or lies outside 0-127.
        /// </summary>
        private int ParsePictureValue(RespEntry respData)
        {
            int nValue = -1;
            try
            {
                // The command name comes from the reply itself, so one parser serves brightness,
                // contrast, detail, color and tint.
                string[] param = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');
                if (param != null && param.Length > 0)
                {
                    int nTemp;
                    // Only the last field is used. For example, fields {"A", " 12 "} give "12"
                    // after Trim, and 12 is returned if IsValidImageValue(12) holds.
                    if (int.TryParse(param[param.Length - 1].Trim(), out nTemp) && IsValidImageValue(nTemp))
                    {
                        nValue = nTemp;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception also yields -1, so the callers' single -1 check covers a parse
                // failure as well.
                nValue = -1;
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            return nValue;
        }

        public void UpdateBrightness(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Brightness) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    // -1 leaves both the stored brightness and the row untouched.
                    int nVal = ParsePictureValue(respData);
                    if (nVal != -1)
                    {
                        mIN1508Data.SelectedInput.Brightness = nVal;
                        UpdateLsvImageItem(CmdName.Brightness, nVal);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateContrast(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Contrast) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nVal = ParsePictureValue(respData);
                    if (nVal != -1)
                    {
                        mIN1508Data.SelectedInput.Contrast = nVal;
                        UpdateLsvImageItem(CmdName.Contrast, nVal);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateDetail(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Detail) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    int nVal = ParsePictureValue(respData);
                    if (nVal != -1)
                    {
                        mIN1508Data.SelectedInput.Detail = nVal;
                        UpdateLsvImageItem(CmdName.Detail, nVal);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Color is shown only while the selected input may be asked for it; otherwise the row
        /// reads not available.
        /// </summary>
        public void UpdateColor(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Color) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    // When the selected input may not be asked for color, the reply is not parsed
                    // at all and the stored Color keeps its old value.
                    if (IsOkToAskColor())
                    {
                        int nVal = ParsePictureValue(respData);
                        if (nVal != -1)
                        {
                            mIN1508Data.SelectedInput.Color = nVal;
                            UpdateLsvImageItem(CmdName.Color, nVal);
                        }
                    }
                    else
                    {
                        // UpdateLsvItemValue compares this value with
                        // IN1508SpecialImageValue.NOT_AVAILABLE. Matching that constant is what
                        // makes the row show DeviceStrings.NotAvailable.
                        UpdateLsvImageItem(CmdName.Color, -5000);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateTint(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Tint) && mIN1508Data != null && mIN1508Data.SelectedInput != null)
                {
                    // Tint follows the same rule as color, gated by IsOkToAskTint.
                    if (IsOkToAskTint())
                    {
                        int nVal = ParsePictureValue(respData);
                        if (nVal != -1)
                        {
                            mIN1508Data.SelectedInput.Tint = nVal;
                            UpdateLsvImageItem(CmdName.Tint, nVal);
                        }
                    }
                    else
                    {
                        UpdateLsvImageItem(CmdName.Tint, -5000);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region List Views

        public ListViewItem FindListViewItem(ExtendedListView listViewCtrl, CmdName cmdName)
        {
            // The lookup is delegated to DVS510Mgr. A null result is handled by
            // UpdateLsvItemValue, which then only refreshes the list.
            return DVS510Mgr.FindListViewItem(listViewCtrl, cmdName);
        }

        /// <summary>
        /// Writes a value into column 1 of the row tagged with cmdName. -5000 shows the
        /// not-available text and -5500 an empty cell; the IN1508CommandValue markers keep the
        /// text and lock (DontChangeValue) or unlock (DontTouchValue) the row.
        /// </summary>
        private void UpdateLsvItemValue(ExtendedListView listView, CmdName cmdName, int nValue, string strValue)
        {
            ListViewItem item = FindListViewItem(listView, cmdName);
            // The value lives in SubItems[1], so a row with a single column, or no matching row,
            // is left alone.
            if (item != null && item.SubItems.Count > 1)
            {
                // The marker values are tested before the text branches, so a marker is never
                // written as text. They change only ForeColor, which IsLsvItemLocked reads.
                if (nValue == (int)IN1508CommandValue.DontChangeValue)
                {
                    item.ForeColor = SystemColors.GrayText;
                }
                else if (nValue == (int)IN1508CommandValue.DontTouchValue)
                {
                    item.ForeColor = SystemColors.WindowText;
                }
                else if (nValue == IN1508SpecialImageValue.NOT_AVAILABLE)
                {
                    item.SubItems[1].Text = DeviceStrings.NotAvailable;
                }
                else if (nValue == IN1508SpecialImageValue.BLANK_VALUE)
                {
                    item.SubItems[1].Text = string.Empty;
                }
                else
                {
                    item.SubItems[1].Text = strValue;
                }
            }
            // Refresh runs even when no row matched.
            listView.Refresh();
        }

        /// <summary>A row locked with IN1508CommandValue.DontChangeValue is not edited.</summary>
        private bool IsLsvItemLocked(ListViewItem item)
        {
            // The lock exists only as a colour. Any code that sets GrayText on a row also makes
            // this return true and blocks editing in the SubItemClicked handlers.
            return item != null && item.ForeColor == SystemColors.GrayText;
        }

        private void UpdateLsvImageItem(CmdName cmdName, int imgVal)
        {
            try
            {
                // Replies may arrive off the UI thread. Invoke re-enters this method on the UI
                // thread and waits for it, and that second pass takes the else branch.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateLsvImageItemCallback(UpdateLsvImageItem), cmdName, imgVal);
                }
                else
                {
                    string strValue = imgVal.ToString();
                    // The PIP size row shows the size name the combo holds at that index.
                    if (cmdName == CmdName.PipSize && imgVal >= 0 && imgVal < comboPIPSize.Items.Count)
                    {
                        strValue = comboPIPSize.Items[imgVal].ToString();
                    }
                    UpdateLsvItemValue(lsvImageControls, cmdName, imgVal, strValue);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void UpdateLsvInpSamplingItem(CmdName cmdName, int nImgSamplingValue)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Same marshalling as UpdateLsvImageItem, with its own callback type.
                    this.Invoke(new UpdateLsvInpSmplingItemCallback(UpdateLsvInpSamplingItem), cmdName, nImgSamplingValue);
                }
                else
                {
                    string strValue = nImgSamplingValue.ToString();
                    // Aspect ratio 0 is 4:3 and 1 is 16:9, as in comboAspectRatio.
                    if (cmdName == CmdName.AspectRatio && nImgSamplingValue >= 0)
                    {
                        // An aspect value past the end of the combo gives an empty cell, not the
                        // number. Negative values skip this branch and keep their number text.
                        strValue = (nImgSamplingValue < comboAspectRatio.Items.Count) ? comboAspectRatio.Items[nImgSamplingValue].ToString() : string.Empty;
                    }
                    UpdateLsvItemValue(lsvInpSettings, cmdName, nImgSamplingValue, strValue);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A zoom value also locks or unlocks the pan rows (ShowHidePanControls).
        /// </summary>
        private void UpdateLsvZoomPanItem(CmdName cmdName, int nZoomPanValue)
        {
            try
            {
                // There is no InvokeRequired check here, so callers must already be on the UI
                // thread.
                UpdateLsvItemValue(lsvImageZoomPan, cmdName, nZoomPanValue, nZoomPanValue.ToString());

                // Only values of 0 or more reach ShowHidePanControls; lower values update the row
                // but leave the pan rows as they are.
                if (cmdName == CmdName.Zoom && nZoomPanValue >= 0)
                {
                    ShowHidePanControls(nZoomPanValue);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores tags in image ZOOM and PAN controls listview.
        /// </summary>
        private void InitLsvImageZoomPan()
        {
            try
            {
                // The tags are set by position. The scroll-bar and SubItemClicked handlers cast
                // Tag to CmdName, so this must run before those fire, and a list with fewer than
                // three rows gets no tags.
                if (lsvImageZoomPan != null && lsvImageZoomPan.Items.Count >= 3)
                {
                    lsvImageZoomPan.Items[0].Tag = CmdName.Zoom;
                    lsvImageZoomPan.Items[1].Tag = CmdName.HorzPan;
                    lsvImageZoomPan.Items[2].Tag = CmdName.VertPan;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The EDID group is usable with multiple EDID emulation (firmware 2.31 or later and a
        /// scaler reporting it); its combos are then refilled from the EDID tables.
        /// </summary>
        private void UpdateGroupEDIDEmulation()
        {
            try
            {
                // When this is false the group is only disabled; its combos keep whatever they
                // last held.
                bool bMultipleEDID = IsMultipleEDIDEmulation();
                groupEDIDEmulation.Enabled = bMultipleEDID;

                if (bMultipleEDID)
                {
                    // The resolution combo is loaded before the rate combo is filled for the
                    // stored EDIDResolution.
                    LoadEdidResolutionComboBox();
                    if (mIN1508Data != null)
                    {
                        FillEdidRefreshRateCombobox(mIN1508Data.EDIDResolution);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Validators

        public bool IsValidHorizPos(int nHPos)
        {
            bool bIsValid = false;

            if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null))
            {
                // Inclusive range against the limits last stored by UpdateHorzPosition. With min 0
                // and max 100, 100 is valid and 101 is not. Without a selected input the result is
                // always false.
                bIsValid = ((nHPos >= mIN1508Data.SelectedInput.MinHorzPosition) && (nHPos <= mIN1508Data.SelectedInput.MaxHorzPosition));
            }

            return bIsValid;
        }

        public bool IsValidVertPos(int nVPos)
        {
            bool bIsValid = false;

            if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null))
            {
                // Same inclusive check against the vertical limits kept by UpdateVertPosition.
                bIsValid = ((nVPos >= mIN1508Data.SelectedInput.MinVertPosition) && (nVPos <= mIN1508Data.SelectedInput.MaxVertPosition));
            }

            return bIsValid;
        }

        public bool IsValidHorizSize(int nHSize)
        {
            bool bIsValid = false;

            if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null))
            {
                // The size limits are read from the selected input; with no input the answer is
                // false.
                bIsValid = ((nHSize >= mIN1508Data.SelectedInput.MinHorzSize) && (nHSize <= mIN1508Data.SelectedInput.MaxHorzSize));
            }

            return bIsValid;
        }

        public bool IsValidVertSize(int nVSize)
        {
            bool bIsValid = false;

            if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null))
            {
                bIsValid = ((nVSize >= mIN1508Data.SelectedInput.MinVertSize) && (nVSize <= mIN1508Data.SelectedInput.MaxVertSize));
            }

            return bIsValid;
        }

        /// <summary>
        /// Executive mode 2 (2X) needs firmware 2.31 or later, as IsValidExecutiveMode.
        /// </summary>
        public bool Is2XModeSupported()
        {
            // Compares firmware as a double: 2.30 gives false and 2.31 or higher gives true.
            return mFirmwareVersionAsDouble >= IN1508FirmwareVersions.VERSION_2_31;
        }

        #endregion

        #region Designer Handlers

        private void comboAspectRatio_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The combo index is sent as the aspect value itself, so the order of the combo
                // items must match the device values.
                int aspectRatio = comboAspectRatio.SelectedIndex;
                // The command is sent only when the choice differs from the stored value, so
                // picking the current entry again sends nothing.
                if ((mIN1508Data != null) && (mIN1508Data.SelectedInput != null) &&
                    (mIN1508Data.SelectedInput.AspectRatio != aspectRatio))
                {
                    SetInputAspectRatio(aspectRatio);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboTestPatterns_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This only previews the pattern. Commands go out only from
                // SelectionChangeCommitted, so a selection made in code changes the picture
                // without sending anything.
                TestPattern pattern = (TestPattern)comboTestPatterns.SelectedItem;
                if (pattern != null)
                {
                    pictureBoxTestPatterns.Image = pattern.PatternImage;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboTestPatterns_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                TestPattern pattern = (TestPattern)comboTestPatterns.SelectedItem;
                if (pattern != null)
                {
                    pictureBoxTestPatterns.Image = pattern.PatternImage;
                    // A pattern that fails IsValidTestPattern is still previewed but not sent.
                    if (IsValidTestPattern(pattern.PatternValue))
                    {
                        SetTestPattern(pattern.PatternValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboEDIDResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                OutputResolution resolution = comboEDIDResolution.SelectedItem as OutputResolution;
                if (resolution != null)
                {
                    // The rate list belongs to the resolution, so it is refilled before the rate
                    // is read.
                    FillEdidRefreshRateCombobox(resolution.ResolutionId);
                    OutputRefreshRate rate = comboEDIDRefreshRate.SelectedItem as OutputRefreshRate;
                    // When the refilled rate combo has no selection, rate id 0 is sent with the
                    // resolution.
                    SetEDIDEmulation(resolution.ResolutionId, (rate != null) ? rate.RefreshRateId : 0);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboEDIDRefreshRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                OutputResolution resolution = comboEDIDResolution.SelectedItem as OutputResolution;
                OutputRefreshRate rate = comboEDIDRefreshRate.SelectedItem as OutputRefreshRate;
                // Both combos must have a selection; otherwise nothing is sent.
                if (resolution != null && rate != null)
                {
                    SetEDIDEmulation(resolution.ResolutionId, rate.RefreshRateId);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void dataGridViewInputConfig_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e != null)
            {
                // Handling this event replaces the grid's default error dialog; the message goes
                // only to the console.
                Console.WriteLine(e.Exception.Message + " " + e.ToString());
                e.Cancel = true;
            }
        }

        private void dataGridViewInputConfig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only numeric up-down editors get the key hook; other editing controls are left
                // as they are.
                if (e != null && e.Control is NumericUpDown)
                {
                    NumericUpDown numUpDn = (NumericUpDown)e.Control;
                    // The grid reuses its editing control, so the handler is detached first.
                    numUpDn.KeyUp -= new KeyEventHandler(dgvNumUpDown_KeyUp);
                    numUpDn.KeyUp += new KeyEventHandler(dgvNumUpDown_KeyUp);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void dgvNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the arrow keys send, since they are what step the value. Typed digits are
                // picked up by the MouseUp handler instead.
                if (e != null && ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up)) && sender is NumericUpDown)
                {
                    NumericUpDown numUd = (NumericUpDown)sender;
                    // The edited value is compared with the stored gain of the selected audio
                    // input, so an unchanged value sends nothing.
                    if (IsValidInput(mIN1508Data.AudInputSelect) && (int)numUd.Value != mIN1508Data.GetInput(mIN1508Data.AudInputSelect).InpAudGain)
                    {
                        SetAudioGainAndAttenuation((int)numUd.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void dataGridViewInputConfig_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView dgView = (DataGridView)sender;
                if (dgView != null && dgView.CurrentCell != null && mIN1508Data != null)
                {
                    // AudInputSelect counts from 1 and rows from 0, so input 3 is row 2 in the
                    // check below.
                    int rowIndex = dgView.CurrentCell.RowIndex;
                    int columnIndex = dgView.CurrentCell.ColumnIndex;
                    // Only the row of the current audio input is editable.
                    if ((rowIndex != -1) && (columnIndex != -1) &&
                        (dataGridViewInputConfig.Columns[columnIndex].Name == "ColumnAudioLevel") &&
                        rowIndex == mIN1508Data.AudInputSelect - 1)
                    {
                        DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)dataGridViewInputConfig.Rows[rowIndex].Cells["ColumnAudioLevel"];
                        int intValue;
                        // EditedFormattedValue is read so the value still in the editor is used
                        // before the cell commits it.
                        if (cell != null && cell.EditedFormattedValue != null &&
                            int.TryParse(cell.EditedFormattedValue.ToString(), out intValue) &&
                            IsValidInput(mIN1508Data.AudInputSelect) &&
                            intValue != mIN1508Data.GetInput(mIN1508Data.AudInputSelect).InpAudGain)
                        {
                            SetAudioGainAndAttenuation(intValue);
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
        /// The pan bars act as three-position rockers: 1 and 3 are the arrow ends and 2 is the rest
        /// position they are set back to.
        /// </summary>
        private void hScrollBarPan_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The list's ItemIndex row decides whether this bar drives horizontal pan; on any
                // other row the bar does nothing.
                ListViewItem lsvItemIdx = lsvImageZoomPan.ItemIndex;
                if ((lsvItemIdx != null) && (lsvItemIdx.Tag != null) && ((CmdName)lsvItemIdx.Tag == CmdName.HorzPan))
                {
                    if (hScrollBarPan.Value == 3)
                        SetPanRight();
                    else if (hScrollBarPan.Value == 1)
                        SetPanLeft();
                    else
                        return;

                    hScrollBarPan.Value = 2;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The vertical rocker pans up/down on the pan row and zooms in/out on the zoom row.
        /// </summary>
        private void vScrollBarPan_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                ListViewItem lsvItemIdx = lsvImageZoomPan.ItemIndex;
                if ((lsvItemIdx != null) && (lsvItemIdx.Tag != null))
                {
                    CmdName cmdName = (CmdName)lsvItemIdx.Tag;
                    if (cmdName == CmdName.VertPan)
                    {
                        // Value 1 pans up and 3 pans down; on the zoom row, 1 zooms in with '+'
                        // and 3 zooms out with '-'.
                        if (vScrollBarPan.Value == 1)
                            SetPanUp();
                        else if (vScrollBarPan.Value == 3)
                            SetPanDown();
                        else
                            return;
                    }
                    else if (cmdName == CmdName.Zoom)
                    {
                        if (vScrollBarPan.Value == 1)
                            SetZoom('+');
                        else if (vScrollBarPan.Value == 3)
                            SetZoom('-');
                        else
                            return;
                    }
                    else
                    {
                        // Rows other than zoom and vertical pan leave the bar where it is.
                        return;
                    }

                    // Back to the rest value, which re-enters this handler and returns without
                    // sending.
                    vScrollBarPan.Value = 2;
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void lsvImageZoomPan_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                // Editing starts only in column 1, on rows that are not locked, not showing the
                // not-available text and carrying a tag.
                if ((e != null) && (e.SubItem == 1) && (e.Item != null) &&
                    (e.Item.SubItems[1].Text != DeviceStrings.NotAvailable) &&
                    !IsLsvItemLocked(e.Item) && (e.Item.Tag != null))
                {
                    switch ((CmdName)e.Item.Tag)
                    {
                        case CmdName.Zoom:
                        case CmdName.VertPan:
                            // Zoom and vertical pan share the vertical bar;
                            // vScrollBarPan_ValueChanged tells them apart by the row's tag.
                            lsvImageZoomPan.StartEditing(vScrollBarPan, e.Item, e.SubItem);
                            break;
                        case CmdName.HorzPan:
                            lsvImageZoomPan.StartEditing(hScrollBarPan, e.Item, e.SubItem);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void lsvInpSettings_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                if ((e != null) && (e.SubItem == 1) && (e.Item != null) &&
                    (e.Item.SubItems[1].Text != DeviceStrings.NotAvailable) &&
                    !IsLsvItemLocked(e.Item) && (e.Item.Tag != null) &&
                    (mIN1508Data != null) && (mIN1508Data.SelectedInput != null))
                {
                    // The editor's range is chosen per row before editing starts, so the numeric
                    // editor never offers a value outside the current limits.
                    CmdName cmdName = (CmdName)e.Item.Tag;
                    int nMin = 0;
                    int nMax = 0;
                    switch (cmdName)
                    {
                        case CmdName.PixelPhase:
                            nMin = IN1508SpecialImageValue.MIN_PIXEL_PHASE;
                            nMax = IN1508SpecialImageValue.MAX_PIXEL_PHASE;
                            break;
                        case CmdName.TotalPixel:
                            nMin = mIN1508Data.SelectedInput.MinTotalPixel;
                            nMax = mIN1508Data.SelectedInput.MaxTotalPixel;
                            break;
                        case CmdName.ActivePixel:
                            nMin = mIN1508Data.SelectedInput.MinActivePixel;
                            nMax = mIN1508Data.SelectedInput.MaxActivePixel;
                            break;
                        case CmdName.ActiveLine:
                            nMin = mIN1508Data.SelectedInput.MinActiveLine;
                            nMax = mIN1508Data.SelectedInput.MaxActiveLine;
                            break;
                        case CmdName.HorzStart:
                            // The start rows keep a lower bound of 0 and take their upper bound
                            // from the same Get...Max methods the reply handlers use.
                            nMax = GetHorzStartMax();
                            break;
                        case CmdName.VertStart:
                            nMax = GetVertStartMax();
                            break;
                        case CmdName.AspectRatio:
                            // Aspect ratio is edited with the combo and returns before the numeric
                            // editor's range or tag are touched.
                            lsvInpSettings.StartEditing(comboAspectRatio, e.Item, e.SubItem);
                            return;
                        default:
                            // Untagged commands get no editor, and the numeric editor's tag is
                            // cleared to Unknown.
                            numericUpDnInputSampling.Tag = CmdName.Unknown;
                            return;
                    }

                    // Minimum is set before Maximum. NumericUpDown also clamps its current Value
                    // into the new range, so a leftover value from another row cannot be out of
                    // range.
                    numericUpDnInputSampling.Minimum = nMin;
                    numericUpDnInputSampling.Maximum = nMax;
                    numericUpDnInputSampling.Tag = cmdName;
                    lsvInpSettings.StartEditing(numericUpDnInputSampling, e.Item, e.SubItem);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void numericUpDnAudioLevel_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Enter))
            {
                // The null mouse arguments are fine because the MouseUp handler does not read
                // them.
                numericUpDnAudioLevel_MouseUp(sender, null);
            }
        }

        private void numericUpDnAudioLevel_Leave(object sender, EventArgs e)
        {
            // Leaving the control also commits, so a typed level is not lost when focus moves
            // away.
            numericUpDnAudioLevel_MouseUp(sender, null);
        }

        /// <summary>
        /// Sends the level of the current audio input when it differs from the stored one.
        /// </summary>
        private void numericUpDnAudioLevel_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int nValue = (int)numericUpDnAudioLevel.Value;
                if ((mIN1508Data != null) && IsValidInput(mIN1508Data.AudInputSelect) &&
                    (mIN1508Data.GetInput(mIN1508Data.AudInputSelect).InpAudGain != nValue))
                {
                    SetAudioGainAndAttenuation(nValue);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void numericUpDnInputSampling_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Enter))
            {
                // Up, Down and Enter, focus loss and both spin buttons all go through the same
                // MouseUp handler. It sends only when the value differs, so repeated calls for one
                // value send nothing.
                numericUpDnInputSampling_MouseUp(sender, null);
            }
        }

        private void numericUpDnInputSampling_Leave(object sender, EventArgs e)
        {
            numericUpDnInputSampling_MouseUp(sender, null);
        }

        private void numericUpDnInputSampling_UpButtonClicked(object sender, EventArgs e)
        {
            numericUpDnInputSampling_MouseUp(sender, null);
        }

        private void numericUpDnInputSampling_DownButtonClicked(object sender, EventArgs e)
        {
            numericUpDnInputSampling_MouseUp(sender, null);
        }

        /// <summary>
        /// Commits the edited sampling value of the row being edited when it differs from the
        /// stored one.
        /// </summary>
        private void numericUpDnInputSampling_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int currentValue = (int)numericUpDnInputSampling.Value;
                // The target command comes from the row lsvInpSettings is editing, not from
                // numericUpDnInputSampling.Tag.
                ListViewItem lvi = lsvInpSettings.ItemIndex;
                if ((lvi != null) && (lvi.Tag != null) && (mIN1508Data != null) && (mIN1508Data.SelectedInput != null))
                {
                    // Aspect ratio and unknown rows have no case here, so nothing is sent for
                    // them.
                    switch ((CmdName)lvi.Tag)
                    {
                        case CmdName.PixelPhase:
                            // For example, with a stored phase of 10, a value of 10 sends nothing
                            // and 11 calls SetPixelPhase(11).
                            if (mIN1508Data.SelectedInput.PixelPhase != currentValue)
                                SetPixelPhase(currentValue);
                            break;
                        case CmdName.TotalPixel:
                            if (mIN1508Data.SelectedInput.TotalPixel != currentValue)
                                SetTotalPixels(currentValue);
                            break;
                        case CmdName.ActivePixel:
                            if (mIN1508Data.SelectedInput.ActivePixel != currentValue)
                                SetActivePixels(currentValue);
                            break;
                        case CmdName.ActiveLine:
                            if (mIN1508Data.SelectedInput.ActiveLine != currentValue)
                                SetActiveLines(currentValue);
                            break;
                        case CmdName.HorzStart:
                            if (mIN1508Data.SelectedInput.HorzStart != currentValue)
                                SetHorizontalStart(currentValue);
                            break;
                        case CmdName.VertStart:
                            if (mIN1508Data.SelectedInput.VertStart != currentValue)
                                SetVerticalStart(currentValue);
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
    }
}
