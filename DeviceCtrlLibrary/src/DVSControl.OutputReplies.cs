using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;


namespace DeviceCtrlLibrary
{
    /// <summary>
    /// VersaVideo DVS304 Control Class
    /// </summary>
    public partial class DVSControl : DeviceControl
    {
        /// <summary>
        /// Checks whether the position passed is within the range of min and max value or not
        /// </summary>
        /// <param name="nVPos">This value has to be checked for the range</param>
        /// <returns>true if the position is valid otherwise false</returns>
        public bool IsValidVertPos(int nVPos)
        {
            // The value counts as out of range when no input is selected, so callers get false
            // instead of an exception.
            bool bIsValid = false;

            if ((mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
            {
                // Both ends are inclusive.
                bIsValid = ((nVPos >= mDVS304Data.SelectedInput.MinVertPosition) && (nVPos <= mDVS304Data.SelectedInput.MaxVertPosition));
            }
            else
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        /// <summary>
        /// Checks whether the height passed is within the range of min and max value or not
        /// </summary>
        /// <param name="nVSize">This value has to be checked for the range</param>
        /// <returns>true if the height is valid otherwise false</returns>
        public bool IsValidVertSize(int nVSize)
        {
            bool bIsValid = false;

            if ((mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
            {
                // The check is inclusive against the selected input's current limits. Those limits
                // can be widened by SetSizeLimits or by replies.
                bIsValid = ((nVSize >= mDVS304Data.SelectedInput.MinVertSize) && (nVSize <= mDVS304Data.SelectedInput.MaxVertSize));
            }
            else
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        /// <summary>
        /// Updates Horizontal Position of the Pip window 
        /// </summary>
        public void UpdateHorzPosition(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzPosition) && (mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
                {
                    int nHPos = -1;
                    int nMinValue = 0;
                    int nMaxValue = mDVS304Data.SelectedInput.MaxHorzPosition;

                    // The shared helper may update the position and the limits through the ref
                    // arguments. The position stays -1 when the reply gave no usable value. In
                    // that case only the new maximum is stored, and the model and controls keep
                    // their old position.
                    UpdateSizeAndPos(respData, this.numericUpDnImageCtrls, ref nHPos, ref nMinValue, ref nMaxValue);

                    // The maximum is stored even when no position came back, so a later range
                    // check in this class uses the bound taken from the reply.
                    mDVS304Data.SelectedInput.MaxHorzPosition = nMaxValue;

                    if (nHPos != -1)
                    {
                        mDVS304Data.SelectedInput.HorzPosition = nHPos;

                        // Only at this security level is the position written into the image list
                        // item itself. The range column and viewport below are updated at every
                        // level.
                        if (SecurityLevel == 0x0C)
                        {
                            UpdateLsvImageItem(CmdName.HorzPosition, nHPos);
                        }

                        UpdateLsvImageCtrlsRange(CmdName.HorzPosition, nHPos);

                        // The viewport is redrawn last, after the model holds the new value, so it
                        // draws from the updated data.
                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates Vertical position of the Pip Window
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateVertPosition(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertPosition) && (mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
                {
                    int nVPos = -1;

                    int nMinValue = 0;
                    int nMaxValue = mDVS304Data.SelectedInput.MaxVertPosition;

                    // This follows the same sequence as the horizontal position: read the reply,
                    // store the maximum, then update the value only if one was parsed.
                    UpdateSizeAndPos(respData, this.numericUpDnImageCtrls, ref nVPos, ref nMinValue, ref nMaxValue);

                    mDVS304Data.SelectedInput.MaxVertPosition = nMaxValue;

                    if (nVPos != -1)
                    {
                        mDVS304Data.SelectedInput.VertPosition = nVPos;

                        if (SecurityLevel == 0x0C)
                        {
                            UpdateLsvImageItem(CmdName.VertPosition, nVPos);
                        }

                        UpdateLsvImageCtrlsRange(CmdName.VertPosition, nVPos);

                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates Horizontal size of the Pip Window
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateHorzSize(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.HorzSize) && (mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
                {
                    int nHSize = -1;

                    int nMaxValue = mDVS304Data.SelectedInput.MaxHorzSize;
                    int nMinValue = mDVS304Data.SelectedInput.MinHorzSize;

                    // For sizes, both bounds can come back from the reply, so the minimum is
                    // seeded from the stored value, not from 0.
                    UpdateSizeAndPos(respData, this.numericUpDnImageCtrls, ref nHSize, ref nMinValue, ref nMaxValue);

                    mDVS304Data.SelectedInput.MaxHorzSize = nMaxValue;
                    mDVS304Data.SelectedInput.MinHorzSize = nMinValue;

                    // The viewport limits are pushed before the -1 check, so a reply that only
                    // changes the bounds still takes effect. The vertical limits come unchanged
                    // from the stored input.
                    this.viewPort.SetSizeLimits(nMinValue, nMaxValue, mDVS304Data.SelectedInput.MinVertSize, mDVS304Data.SelectedInput.MaxVertSize);

                    if (nHSize != -1)
                    {
                        mDVS304Data.SelectedInput.HorzSize = nHSize;

                        if (SecurityLevel == 0x0C)
                        {
                            UpdateLsvImageItem(CmdName.HorzSize, nHSize);
                        }

                        UpdateLsvImageCtrlsRange(CmdName.HorzSize, nHSize);

                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates Vertical size of the Pip Window
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateVertSize(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.VertSize) && (mDVS304Data != null) && (mDVS304Data.SelectedInput != null))
                {
                    int nVSize = -1;

                    int nMaxValue = mDVS304Data.SelectedInput.MaxVertSize;
                    int nMinValue = mDVS304Data.SelectedInput.MinVertSize;

                    UpdateSizeAndPos(respData, this.numericUpDnImageCtrls, ref nVSize, ref nMinValue, ref nMaxValue);

                    mDVS304Data.SelectedInput.MaxVertSize = nMaxValue;
                    mDVS304Data.SelectedInput.MinVertSize = nMinValue;

                    // This mirrors the horizontal case: the new vertical bounds are paired with
                    // the stored horizontal ones.
                    this.viewPort.SetSizeLimits(mDVS304Data.SelectedInput.MinHorzSize, mDVS304Data.SelectedInput.MaxHorzSize, nMinValue, nMaxValue);

                    if (nVSize != -1)
                    {
                        mDVS304Data.SelectedInput.VertSize = nVSize;

                        if (SecurityLevel == 0x0C)
                        {
                            UpdateLsvImageItem(CmdName.VertSize, nVSize);
                        }

                        UpdateLsvImageCtrlsRange(CmdName.VertSize, nVSize);

                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates the subitem of lsvImageCtrls with the passed range
        /// </summary>
        /// <param name="cmdName">CmdName to which the range is assoc with</param>
        /// <param name="nMinValue">Minimum value</param>
        /// <param name="nMaxValue">Maximum value</param>
        private void UpdateLsvImageCtrlsRange(CmdName cmdName, int nMinValue, int nMaxValue)
        {
            ListViewItem listViewItem = FindListViewItem(lsvImageControls, cmdName);

            if ((listViewItem != null) && (listViewItem.SubItems[2] != null))
            {
                string subItem = string.Format("{0}/{1}", nMinValue, nMaxValue);
                UpdateLsvImageCtrlsRange(listViewItem, subItem);
            }
        }

        /// <summary>
        /// Updates the subitem of lsvImageCtrls with the passed range
        /// </summary>
        /// <param name="cmdName">CmdName to which the range is assoc with</param>
        /// <param name="nValue">Lower or upper range based on the passed value</param>
        private void UpdateLsvImageCtrlsRange(CmdName cmdName, int nValue)
        {
            try
            {
                ListViewItem listViewItem = FindListViewItem(lsvImageControls, cmdName);

                if ((listViewItem != null) && (listViewItem.SubItems[2] != null))
                {
                    string range = listViewItem.SubItems[2].Text;
                    string[] arrRange = range.Split(new char[] { '/' });

                    // Text that does not split into exactly two parts on '/' is left alone. A part
                    // that does not parse as an integer means that bound is not changed.
                    if (arrRange.Length == 2)
                    {
                        int nMinValue, nMaxValue;
                        bool bMinVerified = false, bMaxVerified = false;

                        // The range column only widens, never narrows. A value below the stored
                        // minimum becomes the new minimum, and a value above the maximum becomes
                        // the new maximum. For example, "0/720" with 750 becomes "0/750". A value
                        // inside the range leaves the text unchanged.
                        if (int.TryParse(arrRange[0], out nMinValue) && (nValue < nMinValue))
                        {
                            nMinValue = nValue;
                            bMinVerified = true;
                        }

                        if (int.TryParse(arrRange[1], out nMaxValue) && (nValue > nMaxValue))
                        {
                            nMaxValue = nValue;
                            bMaxVerified = true;
                        }

                        // The cell is rewritten only when a bound actually moved, which avoids a
                        // needless repaint.
                        if (bMinVerified || bMaxVerified)
                        {
                            range = string.Format("{0}/{1}", nMinValue, nMaxValue);

                            UpdateLsvImageCtrlsRange(listViewItem, range);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates the subitem for an input with the passed range
        /// </summary>
        /// <param name="listViewItem">ListViewItem whose subitem will be updated</param>
        /// <param name="subItemText">The range assocated with the ListViewItem</param>
        private void UpdateLsvImageCtrlsRange(ListViewItem listViewItem, string subItemText)
        {
            // An empty or null text is ignored, so the column is never blanked through this path.
            if (listViewItem !=  null && listViewItem.SubItems[2] != null && !string.IsNullOrEmpty(subItemText))
            {
                listViewItem.SubItems[2].Text = subItemText;
            }
        }

        /// <summary>
        /// Updates zoom in the DVS 305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateZoom(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.Zoom, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nZoom = 0;

                    bool convert = int.TryParse(arrParams[0], out nZoom);

                    // The zoom is stored in the model only when an input is selected. The list and
                    // the up/down control are updated either way.
                    if (convert && IsValidZoom(nZoom))
                    {
                        if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                        {
                            mDVS304Data.SelectedInput.Zoom = nZoom;
                        }

                        UpdateLsvZoomPanItem(CmdName.Zoom, nZoom);
                        UpdateNumericUpDnZoom(CmdName.Zoom, nZoom);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates the appropriate upDnCtrl for zoom cmd based on feedback
        /// </summary>
        /// <param name="cmdName">CmdName that has to be updated</param>
        /// <param name="imgVal">Value to be updated in the control</param>
        /// <returns>None</returns>
        private void UpdateNumericUpDnZoom(CmdName cmdName, int imgVal)
        {
            UpdateUpDnControl(this.numericUpDnZoom, cmdName, imgVal);
        }

        /// <summary>
        /// Updates value in the upDownCtrl corresponding to the cmd given
        /// </summary>
        /// <param name="upDownCtrl">UpDownCtrl that is to beupdated with value</param>
        /// <param name="cmdName">CmdName for which the upDownCtrl value has to be updated</param>
        /// <param name="imgVal">Image data to be updated in UpDownCtrl</param>
        /// <returns>None</returns>
        private void UpdateUpDnControl(NumericUpDnWithUpDnBtnEventHandlers upDownCtrl, CmdName cmdName, int imgVal)
        {
            // The control is changed only if its Tag matches the command, the value differs, and
            // the value fits the control's own Minimum..Maximum. An out-of-range reply is dropped
            // rather than letting the Value setter throw, and an equal value avoids raising a
            // change event.
            if (upDownCtrl != null && upDownCtrl.Tag != null && (CmdName)upDownCtrl.Tag == cmdName && upDownCtrl.Value != imgVal &&
                imgVal >= upDownCtrl.Minimum && imgVal <= upDownCtrl.Maximum)
            {
                upDownCtrl.Value = imgVal;
            }
        }

        /// <summary>
        /// Converts an integer value to be displayed in the text control on the device control screen
        /// </summary>
        /// <param name="cmdName">Indicates the command for which RxData has to be converted to text</param>
        /// <param name="nZoomPanValue">Value to be converted to text</param>
        /// <returns>Corresponding text value</returns>
        private string GetZoomPanTextValue(CmdName cmdName, int nZoomPanValue)
        {
            string strVal = string.Empty;

            // Zero and positive values are shown as numbers. The sentinel -5000 shows the "not
            // available" text, and -5500 gives an empty cell. Any other negative value also yields
            // an empty string.
            if (nZoomPanValue >= 0)
            {
                strVal = nZoomPanValue.ToString();
            }
            else if (nZoomPanValue == -5000)
            {
                strVal = DeviceStrings.NotAvailable;
            }
            else if (nZoomPanValue == -5500)
            {
                strVal = string.Empty;
            }

            return strVal;
        }

        /// <summary>
        /// Updates the appropriate listview item for zoom or pan cmd based on feedback
        /// </summary>
        /// <param name="cmdName">CmdName that has to be updated</param>
        /// <param name="imgVal">Value to be updated in the listView item</param>
        /// <returns>None</returns>
        private void UpdateLsvZoomPanItem(CmdName cmdName, int imgVal)
        {
            try
            {
                string toText = GetZoomPanTextValue(cmdName, imgVal);

                switch (cmdName)
                {
                    case CmdName.Zoom:
                        // Rows 0, 1 and 2 of the zoom/pan list are assumed to be zoom, horizontal
                        // pan and vertical pan, in that order.
                        lsvImageZoomPan.Items[0].SubItems[1].Text = toText;

                        // A zoom of exactly 100 disables pan. Both pan rows show "not available"
                        // and the pan scroll bars are hidden. Any other valid zoom clears the pan
                        // rows but leaves the scroll bars as they are.
                        if (imgVal == 100)
                        {
                            lsvImageZoomPan.Items[1].SubItems[1].Text = DeviceStrings.NotAvailable;
                            lsvImageZoomPan.Items[2].SubItems[1].Text = DeviceStrings.NotAvailable;

                            if (hScrollBarPan.Visible)
                            {
                                hScrollBarPan.Visible = false;
                            }
                            if (vScrollBarPan.Visible)
                            {
                                vScrollBarPan.Visible = false;
                            }
                        }
                        else
                        {
                            lsvImageZoomPan.Items[1].SubItems[1].Text = DeviceStrings.Empty;
                            lsvImageZoomPan.Items[2].SubItems[1].Text = DeviceStrings.Empty;
                        }
                        break;
                    case CmdName.HorzPan:
                        lsvImageZoomPan.Items[1].SubItems[1].Text = toText;
                        break;
                    case CmdName.VertPan:
                        lsvImageZoomPan.Items[2].SubItems[1].Text = toText;
                        break;
                }

                lsvImageZoomPan.Refresh();
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles logic for pan availability based on zoom data
        /// </summary>
        /// <param name="nZoom">Current zoom value</param>
        /// <returns>None</returns>
        private void ShowHidePanControls(int nZoom)
        {
            try
            {
                // Pan rows are cleared only when the zoom is valid and above 100. Otherwise they
                // show "not available". The two -5000 calls are in the opposite order to the -5500
                // calls, which makes no difference because each writes its own row.
                if (IsValidZoom(nZoom) && nZoom > 100)
                {
                    UpdateLsvZoomPanItem(CmdName.HorzPan, -5500);
                    UpdateLsvZoomPanItem(CmdName.VertPan, -5500);
                }
                else
                {
                    UpdateLsvZoomPanItem(CmdName.VertPan, -5000);
                    UpdateLsvZoomPanItem(CmdName.HorzPan, -5000);
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

       
        /// <summary>
        /// Updates Volume in the DVS305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateVolume(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.Volume, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nVol = 0;

                    bool convert = int.TryParse(arrParams[0], out nVol);

                    if (convert && IsValidVolume(nVol))
                    {
                        trackVolume.Value = nVol;
                        if (mDVS304Data != null)
                        {
                            // Volume is stored on output 0 only.
                            mDVS304Data.DeviceOutputArray[0].Volume = nVol;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates Resolution and Rate in the DVS305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateResolutionAndRefreshRate(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.ResolRate, '*');

                if (arrParams != null && arrParams.Length >= 2)
                {
                    int nResol, nRate;

                    bool resConvert = int.TryParse(arrParams[0], out nResol);
                    bool refConvert = int.TryParse(arrParams[1], out nRate);

                    if (resConvert && IsValidResolution(nResol) && mDVS304Data != null)
                    {
                        // Whether the resolution changed is worked out before the new value is
                        // written into output 0. After the write, the comparison could no longer
                        // see a difference when the selected output is that same entry.
                        bool bResRateChanged = this.mDVS304Data.SelectedOutput != null && mDVS304Data.SelectedOutput.Resol != nResol;
                        mDVS304Data.DeviceOutputArray[0].Resol = nResol;
                        // Resolutions missing from the display table leave the combo selection as
                        // it was. The refresh combo and the scaling are still rebuilt.
                        if (DicOutputResolution.ContainsKey(nResol))
                        {
                            this.comboResolution.SelectedItem = DicOutputResolution[nResol];
                        }

                        // The refresh-rate list is rebuilt for the new resolution before any rate
                        // is selected below. Otherwise the rate lookup could search the old list.
                        FillRefreshRateCombo(nResol);
                        GetResolutionSizeAndScale(nResol);

                        // Position and size are queried again only on a real resolution change,
                        // and only when no query is already running, so overlapping query cycles
                        // are not started.
                        if (!IsQueryInProgress())
                        {
                            if (bResRateChanged)
                            {
                                QueryPosAndSize();      //Need to query since position and size shall vary with change in output resolution
                            }
                        }

                        // Position and size limits are reapplied on every valid resolution reply,
                        // changed or not.
                        SetPosLimits(nResol);
                        SetSizeLimits(nResol);
                    }

                    // The rate is handled on its own. A bad resolution in the same reply does not
                    // stop a valid rate from being shown.
                    if (refConvert && IsValidRefreshRate(nRate))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.DeviceOutputArray[0].Rate = nRate;
                        }
                        SetRefreshRateComboSelectedItem(nRate);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets refresh rate combo selected item with the refresh rate id
        /// </summary>
        /// <param name="nRefreshRate">Refresh rate id</param>
        /// <returns>None</returns>
        private void SetRefreshRateComboSelectedItem(int nRefreshRate)
        {
            try
            {
                OutputRefreshRate refreshRate = new OutputRefreshRate();

                // Combo items are matched by rate id, not by position. An id with no matching item
                // leaves the selection unchanged.
                foreach (OutputRefreshRate refRate in comboRefreshRate.Items)
                {
                    if (refRate.RefreshRateId == nRefreshRate)
                    {
                        comboRefreshRate.SelectedItem = refRate;
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether the Resolution value is valid or not
        /// </summary>
        /// <param name="nResolution">The value given by the user to be validated</param>
        /// <returns>true if the Resolution is valid otherwise false</returns>
        public bool IsValidResolution(int nResolution)
        {
            // Resolution ids run from 1 to 25 inclusive.
            return (nResolution >= 1 && nResolution <= 25);
        }

        /// <summary>
        /// Updates Output Polarity in the DVS305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateOutputPolarity(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.OutpPolarity, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nOutpPolarity = 0;

                    bool convert = int.TryParse(arrParams[0], out nOutpPolarity);

                    if (convert && IsValidSyncFormat(nOutpPolarity))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.DeviceOutputArray[0].Polarity = nOutpPolarity;
                        }
                        // The polarity value is used directly as the combo index, so the combo
                        // items must be in the device's numeric order.
                        comboSyncPolarity.SelectedIndex = nOutpPolarity;
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates Output Sync Format in the DVS305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateOutputSyncFormat(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.OutpSyncFormat, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nSyncFormat;

                    bool convert = int.TryParse(arrParams[0], out nSyncFormat);

                    if (convert && IsValidSyncFormat(nSyncFormat))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.DeviceOutputArray[0].SyncFormat = nSyncFormat;
                            // The polarity combo is enabled only when the sync format is 0. For
                            // any other format it is disabled.
                            comboSyncPolarity.Enabled = (mDVS304Data.DeviceOutputArray[0].SyncFormat == 0); // Enable only RGBS poalrity when NOT RGB
                        }
                        comboSyncFormat.SelectedIndex = nSyncFormat;
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates Test Pattern in the DVS305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateTestPattern(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.TestPattern, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nTestPatt;

                    bool convert = int.TryParse(arrParams[0], out nTestPatt);

                    if (convert && IsValidTestPattern(nTestPatt))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.DeviceOutputArray[0].TestPattern = nTestPatt;
                        }
                        comboTestPatterns.SelectedIndex = nTestPatt;

                        // Test pattern 0 clears the preview picture. Other patterns leave the
                        // image to be set elsewhere.
                        if (nTestPatt == 0)
                        {
                            pictureBoxTestPatterns.Image = null;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles freeze feedback for updating control panel
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateFreeze(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.Freeze, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nFreeze = 0;

                    bool convert = int.TryParse(arrParams[0], out nFreeze);

                    if (convert && IsValidOnOff(nFreeze))
                    {
                        mDVS304Data.Freeze = nFreeze;
                        checkFreeze.Checked = (nFreeze == 1);

                        // While frozen, the picture, PIP, image, input-settings and zoom/pan
                        // controls are all disabled. On unfreeze, the controls are re-enabled and
                        // the PIP tab is disabled again when the PIP mode is not a valid input.
                        if (checkFreeze.Checked)
                        {
                            EnableDisablePicAndPipControls(false);
                            lsvImageControls.Enabled = false;
                            lsvInpSettings.Enabled = false;
                            lsvImageZoomPan.Enabled = false;
                        }
                        else
                        {
                            EnableDisablePicAndPipControls();
                            if (!IsValidInput(mDVS304Data.PipMode))
                            {
                                EnableDisablePipTabControls(false);
                            }
                        }

                        // The read-only state is refreshed after every freeze change, whichever
                        // direction it went.
                        SetReadOnlyControls(false);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the Freeze button color; yellow if freeze state = ON; else transparent
        /// </summary>
        public void SetFreezeBtnColor()
        {
            // Any non-zero freeze value counts as on.
            if (mDVS304Data != null && Convert.ToBoolean(mDVS304Data.Freeze))
            {
                checkFreeze.BackColor = Colors.video;
            }
            else
            {
                checkFreeze.BackColor = System.Drawing.Color.Transparent;
            }
        }

        /// <summary>
        /// Updates RGB Delay in the DVS305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateRgbDelay(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.RgbDelay, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nRGBDelay;

                    bool convert = int.TryParse(arrParams[0], out nRGBDelay);

                    if (convert && IsValidRGBDelay(nRGBDelay))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.RgbDelay = nRGBDelay;
                        }
                        // The trackbar is written only on change, so setting it does not raise its
                        // value-changed event for the same value.
                        if (trackRGBDelay.Value != nRGBDelay)
                        {
                            trackRGBDelay.Value = nRGBDelay;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles feedback for Auto Switch to update control panel
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateAutoSwitching(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.AutoSwitching, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nAutoSwitch = 0;

                    bool convert = int.TryParse(arrParams[0], out nAutoSwitch);

                    if (convert && IsValidOnOff(nAutoSwitch))
                    {
                        mDVS304Data.AutoSwitch = nAutoSwitch;
                        checkAutoSwitching.Checked = (nAutoSwitch == 1);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles feedback for Blue Screen to update control panel
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateBlueScreen(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.BlueScreen, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nBlueScreen = 0;

                    bool convert = int.TryParse(arrParams[0], out nBlueScreen);

                    if (convert && IsValidOnOff(nBlueScreen))
                    {
                        mDVS304Data.BlueScreen = nBlueScreen;
                        checkBlueMode.Checked = (nBlueScreen == 1);
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles updating control fro OSD Duration based on feedback received
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateOSDDuration(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.OsdDuration, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nOsdDuration = 0;

                    bool convert = int.TryParse(arrParams[0], out nOsdDuration);

                    if (convert && IsValidOSDDuration(nOsdDuration))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.OsdDuration = nOsdDuration;
                        }
                        comboOSDDuration.SelectedIndex = nOsdDuration;
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates OSD Text Label in the DVS305 control panel based on command feedback
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdateOSDTextLabel(RespEntry respData)
        {
            try
            {
                if (respData != null && respData.RxCmdName.Equals(CmdName.OsdTextLabel) && respData.RxValid && !string.IsNullOrEmpty(respData.RxData))
                {
                    // Trailing and leading CR and LF are removed before the length check, so the
                    // line ending does not count toward the text length.
                    respData.RxData = respData.RxData.Trim(new char[] { ('\x0D'), ('\x0A') });
                    if (IsValidOSDTextLength(respData.RxData) && mDVS304Data != null)
                    {
                        // Both the model and the text box are compared. A label that only the text
                        // box is missing is still applied.
                        if(mDVS304Data.OsdTextLabel != respData.RxData || this.txtInput4Text.Text != respData.RxData)
                        {
                            mDVS304Data.OsdTextLabel = respData.RxData;
                            // The text box shows the device label only when preset index 0 is
                            // selected. The model and the preset combos are updated whatever the
                            // selection.
                            if(this.comboInput4Preset.SelectedIndex == 0)
                            {
                                this.txtInput4Text.Text = respData.RxData;
                            }

                            this.UpdateInput4PresetComboBoxes();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool IsValidOSDTextLength(string osdText)
        {
            // The label length is validated against the same table entry as the label command.
            return IsValidValue(CmdName.OsdTextLabel, osdText.Length);
        }

        public void UpdateReconfig(RespEntry respData)
        {
            try
            {
                // A reconfigure reply is ignored while a full device-settings query is running,
                // which avoids starting a second query.
                if (respData != null && respData.RxCmdName.Equals(CmdName.Reconfig) && respData.RxValid && mDVS304Data.QueryDeviceStatus != QueryStatus.QueryDeviceSettings)
                {
                    // A half-second pause comes before re-querying. It blocks the calling thread
                    // for that time.
                    System.Threading.Thread.Sleep(500);
                    bool bSuppressQryPenalty = true;
                    QueryCommonSettings(bSuppressQryPenalty);
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles feedback for PIP Mode to update control panel
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdatePip(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.Pip, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nPip;

                    bool convert = int.TryParse(arrParams[0], out nPip);

                    if (convert && IsValidPipMode(nPip))
                    {
                        // Nothing happens when the reported mode equals the current one, so a
                        // repeated reply does not re-run the query below.
                        if ((mDVS304Data != null) && (mDVS304Data.PipMode != nPip))
                        {
                            if (ctrls != null)
                            {
                                //Deselect previous PIP mode and select new PIP mode radio buttons
                                this.ctrls.radioBtnsPip[mDVS304Data.PipMode].Checked = false;
                                // The old mode's button is cleared before PipMode is overwritten,
                                // because its index is the old mode.
                                this.ctrls.radioBtnsPip[mDVS304Data.PipMode].BackColor = System.Drawing.Color.Transparent;

                                mDVS304Data.PipMode = nPip;
                                this.ctrls.radioBtnsPip[nPip].Checked = true;

                                // Any mode above 0 turns PIP on. Audio and video selection are
                                // locked to "both", and the PIP window tag records the mode
                                // number.
                                if (nPip > 0)       //PIP enabled; LANTEREX QuickView must be shown; disable audio/video selection buttons; make first input - Video Source 4             
                                {
                                    this.ctrls.radioBtnsPip[nPip].BackColor = Colors.video;

                                    EnableDisablePicAndPipControls();

                                    this.btnSelectAudio.Enabled = false;
                                    this.btnSelectVideo.Enabled = false;
                                    this.radioPIPInput0.Enabled = true;
                                    this.btnSelectVideo.BackColor = this.btnSelectAudio.BackColor = System.Drawing.Color.Transparent;
                                    this.ctrls.selAV = SelAV.Both;
                                    this.btnSelectBoth.BackColor = Colors.audioAndVideo;
                                    this.btnPipWindow.Tag = "PIP " + mDVS304Data.PipMode;

                                    // A full settings query is started only after startup and when
                                    // none is already running.
                                    if (!startUp && !IsQueryInProgress())
                                    {
                                        bool bSuppressQryPenalty = false;
                                        QueryCommonSettings(bSuppressQryPenalty);
                                    }

                                    this.EnableDisableAspectRatio();
                                    UpdateViewPort(SelectedViewportOutputWindow);
                                }
                                else
                                {
                                    EnableDisablePicAndPipControls();
                                    btnSelectAudio.Enabled = true;
                                    btnSelectVideo.Enabled = true;
                                    radioPIPInput0.Enabled = false;

                                    if (!startUp && !IsQueryInProgress())
                                    {
                                        bool bSuppressQryPenalty = false;
                                        QueryCommonSettings(bSuppressQryPenalty);
                                    }

                                    this.EnableDisableAspectRatio();
                                    UpdateViewPort(SelectedViewportOutputWindow);
                                }
                            }

                            this.SetReadOnlyControls(false);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void EnableDisableAspectRatio()
        {
            if (this.mDVS304Data != null)
            {
                if (this.IsValidInput(this.mDVS304Data.PipMode))
                {
                    // While PIP is a valid input, the aspect ratio shows "not available".
                    // Otherwise it shows the main input's stored ratio. If neither is valid,
                    // nothing is written.
                    UpdateLsvInpSamplingItem(CmdName.AspectRatio, -5000);
                }
                else if (this.IsValidInput(this.mDVS304Data.VidInputSelect))
                {
                    UpdateLsvInpSamplingItem(CmdName.AspectRatio, this.mDVS304Data.GetInput(this.mDVS304Data.VidInputSelect).AspectRatio);
                }
            }
        }

        /// <summary>
        /// Handles feedback for PIP Swap to update control panel
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdatePipSwap(RespEntry respData)
        {
            try
            {
                // The swap is applied only when the reply echoes its tag and the PIP and main
                // inputs differ. Swapping equal values would change nothing.
                if (CmdUtility.IsValidResponse(respData, CmdName.PipSwap) && (respData.RxData.IndexOf(respData.RxTag) >= 0) && (mDVS304Data != null) && (mDVS304Data.PipMode != mDVS304Data.VidInputSelect))
                {
                    //Deselect previous PIP mode and select new PIP mode radio buttons
                    if (ctrls != null)
                    {
                        this.ctrls.radioBtnsPip[mDVS304Data.PipMode].Checked = false;
                        this.ctrls.radioBtnsPip[mDVS304Data.PipMode].BackColor = System.Drawing.Color.Transparent;

                        // The PIP and main input values are exchanged through a temporary. The new
                        // PIP button is then checked and highlighted.
                        int nSwapped = mDVS304Data.PipMode;
                        mDVS304Data.PipMode = mDVS304Data.VidInputSelect;
                        mDVS304Data.VidInputSelect = nSwapped;

                        this.ctrls.radioBtnsPip[mDVS304Data.PipMode].Checked = true;
                        this.ctrls.radioBtnsPip[mDVS304Data.PipMode].BackColor = Colors.video;
                    }


                    // After the swap, a PIP mode above 0 shows the PIP window button in place of
                    // the output button. A mode of 0 does the reverse and disables swapping.
                    if (mDVS304Data.PipMode > 0)
                    {
                        //new pip mode is Quadrant or higher in number
                        this.EnableDisablePipTabControls(true);
                        this.btnPIPSwap.Enabled = true;
                        this.btnPipWindow.Tag = "PIP " + mDVS304Data.PipMode;


                        //Show btnPipWindow for both Audio and video when PIP is ON
                        this.btnPipWindow.Visible = true;
                        this.btnOutput.Visible = false;

                        // Settings are re-queried with the query penalty suppressed in both
                        // branches, because the swap changes which input the controls show.
                        bool bSuppressQryPenalty = true;
                        QueryCommonSettings(bSuppressQryPenalty);
                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                    else
                    {
                        //new pip mode is OFF plight the Video Output Button
                        this.EnableDisablePipTabControls(false);
                        this.btnPIPSwap.Enabled = false;
                        this.btnPipWindow.Visible = false;
                        this.btnOutput.Visible = true;

                        bool bSuppressQryPenalty = true;
                        QueryCommonSettings(bSuppressQryPenalty);
                        UpdateViewPort(SelectedViewportOutputWindow);
                    }

                    this.SetReadOnlyControls(false);
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether the pipMode value is valid or not
        /// </summary>
        /// <param name="nPipMode">The pipMode passed to be validated</param>
        /// <returns>true if the pipMode is valid otherwise false</returns>
        public bool IsValidPipMode(int nPipMode)
        {
            return IsValidValue(CmdName.Pip, nPipMode);
        }

        /// <summary>
        /// Handles feedback for PIP Size to update control panel
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdatePipSize(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.PipSize, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nPipSize = 0;

                    bool convert = int.TryParse(arrParams[0], out nPipSize);

                    if (convert && IsValidPipSize(nPipSize) && mDVS304Data != null)
                    {
                        mDVS304Data.PipSize = nPipSize;
                        // PIP size values start at 1 while combo indexes start at 0, so size n
                        // selects index n-1.
                        comboPIPSize.SelectedIndex = (nPipSize - 1); //minus 1 is required, because Pip Size enums start from 1

                        UpdateLsvImageItem(CmdName.PipSize, nPipSize);

                        // The layout changes are applied only while PIP is active. Otherwise only
                        // the stored size, combo and list item change.
                        if (IsValidInput(mDVS304Data.PipMode))
                        {
                            //If PIP4 or PIP5, disable multi-window controls
                            if (nPipSize == 5 || nPipSize == 6)
                            {
                                EnableDisablePipTabControls(false);

                                UpdateLsvImageItem(CmdName.HorzPosition, -5000);
                                UpdateLsvImageItem(CmdName.HorzSize, -5000);
                                UpdateLsvImageItem(CmdName.VertPosition, -5000);
                                UpdateLsvImageItem(CmdName.VertSize, -5000);

                                EnableDisablePicAndPipControls();
                                SetReadOnlyControls(false);
                            }
                            else
                            {
                                if (!startUp && !IsQueryInProgress())
                                {
                                    QueryPosAndSize();
                                }

                                EnableDisablePicAndPipControls();
                                EnableDisablePipTabControls(true);

                                SetReadOnlyControls(false);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether the pipSize value is valid or not
        /// </summary>
        /// <param name="nPipSize">The pipSize passed to be validated</param>
        /// <returns>true if the pipSize is valid otherwise false</returns>
        public bool IsValidPipSize(int nPipSize)
        {
            return IsValidValue(CmdName.PipSize, nPipSize);
        }

        /// <summary>
        /// Handles feedback for PIP Audio Follow to update control panel
        /// </summary>
        /// <param name="respData">Prompt with CmdName and RxData</param>
        /// <returns>None</returns>
        public void UpdatePipAudioFollow(RespEntry respData)
        {
            try
            {
                string[] arrParams = CmdUtility.ParseParams(respData, CmdName.PipAudioFollow, '\0');

                if ((arrParams != null) && (arrParams.Length >= 1))
                {
                    int nPipAudioFollow = 0;

                    bool convert = int.TryParse(arrParams[0], out nPipAudioFollow);

                    if (convert && IsValidPipAudioFollow(nPipAudioFollow))
                    {
                        if (mDVS304Data != null)
                        {
                            mDVS304Data.PipAudioFollow = nPipAudioFollow;
                        }
                        // Value 1 checks the main-audio option and value 2 the PIP-audio option.
                        // Any other valid value is stored but leaves the radio buttons as they
                        // are.
                        switch (nPipAudioFollow)
                        {
                            case 1:
                                radioAudioFollowMain.Checked = true;
                                break;
                            case 2:
                                radioAudioFollowPIP.Checked = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks whether the pipAudioFollow value is valid or not
        /// </summary>
        /// <param name="nPipAudioFollow">The pipAudioFollow passed to be validated</param>
        /// <returns>true if the pipAudioFollow is valid otherwise false</returns>
        public bool IsValidPipAudioFollow(int nPipAudioFollow)
        {
            return IsValidValue(CmdName.PipAudioFollow, nPipAudioFollow);
        }

        /// <summary>
        /// Sets the Size Limits for the Video Window
        /// </summary>
        /// <param name="resolution">Resolution Id</param>
        /// <returns>None</returns>
        public void SetSizeLimits(int resolution)
        {
            List<System.Drawing.Size> lstSize = null;

            try
            {
                // The PIP mode takes priority over the main video input. Size limits come from the
                // PIP table whenever a PIP mode counts as a valid input, and otherwise from the
                // main input. If neither is valid, nothing changes.
                if (IsValidInput(this.mDVS304Data.PipMode))
                {
                    lstSize = GetSizeLimitsForPipMode(resolution);
                }
                else if (IsValidInput(this.mDVS304Data.VidInputSelect))
                {
                    lstSize = GetSizeLimitsForVidMode(resolution);
                }

                // The limit list must hold exactly two entries: index 0 is the minimum size and
                // index 1 is the maximum. Any other count leaves the stored limits untouched.
                if (lstSize != null && lstSize.Count == 2 && mDVS304Data != null && mDVS304Data.SelectedInput != null)
                {
                    int nInputIdx = mDVS304Data.SelectedInputNumber;
                    int nMinX = lstSize[0].Width;
                    int nMinY = lstSize[0].Height;
                    int nMaxX = lstSize[1].Width;
                    int nMaxY = lstSize[1].Height;

                    this.mDVS304Data.GetInput(nInputIdx).MinHorzSize = nMinX;
                    this.mDVS304Data.GetInput(nInputIdx).MinVertSize = nMinY;
                    this.mDVS304Data.GetInput(nInputIdx).MaxHorzSize = nMaxX;
                    this.mDVS304Data.GetInput(nInputIdx).MaxVertSize = nMaxY;

                    // If the input's current width is wider than the new maximum, the maximum is
                    // raised to that width. If it is narrower than the new minimum, the minimum is
                    // lowered to it. This keeps the stored size inside its own limits, so the
                    // viewport and list ranges never exclude the value already shown. For example,
                    // limits of 200..800 with a current width of 900 become 200..900. The step is
                    // skipped at startup, when sizes have not yet been read.
                    if (!startUp && nMaxX < this.mDVS304Data.GetInput(nInputIdx).HorzSize)
                    {
                        nMaxX = this.mDVS304Data.GetInput(nInputIdx).MaxHorzSize = this.mDVS304Data.GetInput(nInputIdx).HorzSize;
                    }
                    else if (!startUp && nMinX > this.mDVS304Data.GetInput(nInputIdx).HorzSize)
                    {
                        nMinX = this.mDVS304Data.GetInput(nInputIdx).MinHorzSize = this.mDVS304Data.GetInput(nInputIdx).HorzSize;
                    }

                    // The height gets the same widening as the width, done on its own, so each
                    // axis is adjusted separately.
                    if (!startUp && nMaxY < this.mDVS304Data.GetInput(nInputIdx).VertSize)
                    {
                        nMaxY = this.mDVS304Data.GetInput(nInputIdx).MaxVertSize = this.mDVS304Data.GetInput(nInputIdx).VertSize;
                    }
                    else if (!startUp && nMinY > this.mDVS304Data.GetInput(nInputIdx).VertSize)
                    {
                        nMinY = this.mDVS304Data.GetInput(nInputIdx).MinVertSize = this.mDVS304Data.GetInput(nInputIdx).VertSize;
                    }

                    // The locals passed here already hold any widened bounds, so the viewport gets
                    // the same limits that were just stored on the input.
                    this.viewPort.SetSizeLimits(nMinX, nMaxX, nMinY, nMaxY);
                    UpdateViewPort(SelectedViewportOutputWindow);

                    // The stored bounds are rewritten as "min/max" text in the list's range
                    // column. This replaces the text, unlike the one-value overload, which can
                    // only widen it.
                    this.UpdateLsvImageCtrlsRange(CmdName.HorzSize, this.mDVS304Data.GetInput(nInputIdx).MinHorzSize, this.mDVS304Data.GetInput(nInputIdx).MaxHorzSize);
                    this.UpdateLsvImageCtrlsRange(CmdName.VertSize, this.mDVS304Data.GetInput(nInputIdx).MinVertSize, this.mDVS304Data.GetInput(nInputIdx).MaxVertSize);
                }
            }
            catch (Exception err)
            {
                LogException(err.Message, MethodBase.GetCurrentMethod().Name);
            }
        }
    }
}
