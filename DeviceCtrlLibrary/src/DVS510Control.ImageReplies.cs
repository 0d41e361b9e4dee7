/*
 * Applies DVS-510 replies to the control's model and screen. Most public Update methods split a
 * RespEntry with CmdUtility.ParseParams, parse an integer and check it with IsValidValue. They
 * then store it on mDVS510Data (selected input, selected output or device-wide fields) and push it
 * to the matching widget. Picture values share one path through ParsePictureAdjustment and
 * UpdateLsvImageItem, whose text GetLsvImageItemCurrentValue reads back with the same sentinel
 * mapping, so the two must change together. Position, size, resolution and PIP replies also redraw
 * the viewport via UpdateViewPort(SelectedViewportOutputWindow), and start follow-up queries only
 * when mDVS510Data reports no query in progress.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Supported device : DVS-510
    /// </summary>
    public partial class DVS510Control : DeviceControl
    {
        /// <summary>
        ///  Set the Image control item value
        /// </summary>
        private void UpdateLsvImageItem(CmdName cmdName, int imgVal)
        {
            // Any exception from the lookup or the text assignment is logged and swallowed, so a
            // missing row or sub-item simply leaves the list unchanged.
            try
            {
                // Converts the integer with the shared sentinel mapping: 42 becomes "42",
                // DeviceStrings.UnsupportedCmd becomes the not-available text and
                // DeviceStrings.OldRefreshTime becomes an empty string.
                string textValue = GetImageValueText(cmdName, imgVal);
                DVS510Input dvs510Input = SelectedInput();
                //Get the listViewItem from the LsvImageControls
                ListViewItem lsvItem = DVS510Mgr.FindListViewItem(lsvImageControls, cmdName);
                // Nothing is written when the command has no row in lsvImageControls; the row's
                // second column holds the displayed value.
                if (lsvItem != null && lsvItem.SubItems[1] != null)
                {
                    switch (cmdName)
                    {
                        // For PIP size an empty text, which comes from OldRefreshTime, is ignored
                        // so the last known size stays visible; every other command is blanked by
                        // the same value.
                        case CmdName.PipSize:
                            if (!String.IsNullOrEmpty(textValue))
                            {
                                lsvItem.SubItems[1].Text = textValue;
                            }
                            break;
                        default:
                            lsvItem.SubItems[1].Text = textValue;
                            break;
                    }
                }
                // Refresh runs even when no row was found, forcing a repaint of the whole list.
                lsvImageControls.Refresh();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Pure mapping with no UI access; any value other than the two sentinels is shown as its
        /// decimal digits, negative numbers included.
        /// </summary>
        private string GetImageValueText(CmdName cmdName, int nImgVal)
        {
            string strValue = string.Format("{0}", nImgVal);
            if (nImgVal == DeviceStrings.UnsupportedCmd)
            {
                strValue = DeviceStrings.NotAvailable;
            }
            else if (nImgVal == DeviceStrings.OldRefreshTime)
            {
                strValue = string.Empty;
            }
            return strValue;
        }
        /// <summary>
        /// Gets the current control value in the Input->ImageControl('Tint', 'Brightness', 'Contrast', 'Color',
        ///     'Detail', 'Horz.Size', 'Vert.Size', 'Horz.Postn', 'VertPosition', 'Zoom', 'HorzPan', 'VertPan')
        /// </summary>
        /// <param name="cmdName">Command Name</param>
        /// <returns>Current value of the control</returns>
        private int GetLsvImageItemCurrentValue(CmdName cmdName)
        {
            // Starts at UnsupportedCmd, which is also the result when the row is missing, the text
            // is not numeric or an exception is thrown.
            int returnValue = DeviceStrings.UnsupportedCmd;
            try
            {
                string strValue = string.Empty;
                ListViewItem lsvItem = DVS510Mgr.FindListViewItem(lsvImageControls, cmdName);
                if (lsvItem != null && lsvItem.SubItems[1] != null)
                {
                    strValue = lsvItem.SubItems[1].Text;
                }

                #region Convert the text from ListViewItem to int
                // Reverses GetImageValueText: the not-available text gives UnsupportedCmd, empty
                // text gives OldRefreshTime and digit text gives the number, so "42" written by
                // UpdateLsvImageItem reads back as 42.
                if (strValue == DeviceStrings.NotAvailable)
                {
                    returnValue = DeviceStrings.UnsupportedCmd;
                }
                else if (string.IsNullOrEmpty(strValue))
                {
                    returnValue = DeviceStrings.OldRefreshTime;
                }
                else
                {
                    int number;
                    if (int.TryParse(strValue, out number))
                    {
                        returnValue = number;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            return returnValue;
        }

        /// <summary>
        /// Takes the last '*'-separated field of the reply as the value, so fields "1" and "35"
        /// give 35 if IsValidValue accepts 35 for the received command; parse failure, rejection or
        /// an exception all give DeviceStrings.UnknownValue.
        /// </summary>
        private int ParsePictureAdjustment(RespEntry respData)
        {
            int returnValue = DeviceStrings.UnknownValue;
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');
                if (sRespParams != null && sRespParams.Length > 0)
                {
                    int val = DeviceStrings.UnknownValue;
                    // Reading the last field instead of a fixed index means replies with a
                    // different number of leading fields still yield their final field.
                    if (int.TryParse(sRespParams[sRespParams.Length - 1], out val))
                    {
                        if (IsValidValue(respData.RxCmdName, val))
                        {
                            returnValue = val;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                returnValue = DeviceStrings.UnknownValue;       //Set to unknown value if there is an exception
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            return returnValue;
        }

        public void UpdateTint(RespEntry respData)
        {
            try
            {
                // A reply that fails CmdUtility.IsValidResponse for Tint goes to the else branch
                // instead of being parsed.
                if (CmdUtility.IsValidResponse(respData, CmdName.Tint))
                {
                    // Reads the selected input straight from mDVS510Data, unlike the sibling
                    // handlers that call SelectedInput(); a null selection skips the update.
                    DVS510Input dvs510Input = mDVS510Data.SelectedInput;
                    if (dvs510Input != null)
                    {
                        int nVal = ParsePictureAdjustment(respData);
                        // The parsed value is validated again, so an UnknownValue from
                        // ParsePictureAdjustment stops here unless IsValidValue accepts it.
                        if (IsValidValue(CmdName.Tint, nVal))
                        {
                            // The model is updated first; the admin list view is written only for
                            // administrators, while the numeric up-down picture control is updated
                            // for every user.
                            dvs510Input.Tint = nVal;

                            if (IsAdmin())
                            {
                                UpdateLsvImageItem(respData.RxCmdName, nVal);
                            }

                            #region InnerTabPage-->Picture Controls
                            DVS510Mgr.UpdateNumericUpDnControlValue(numericUpDnImageCtrls, respData.RxCmdName, nVal);
                            #endregion
                        }
                    }
                }
                else
                {
                    //Set value N/A for Tint in the adv. pic controls admin pane when the tin response is unknown type.
                    if (DVS510CtrlData.IsPictureAdjustmentResponseError(respData))
                    {
                        // Unlike the success path, this write runs whether or not the user is an
                        // administrator.
                        UpdateLsvImageItem(CmdName.Tint, DeviceStrings.UnsupportedCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to return the Current Input9HD15/HD Input)
        /// </summary>
        /// <returns>Selected input(9HD15/HD)</returns>
        public DVS510Input SelectedInput()
        {
            // Returns null when no device data exists yet, so callers must test the result before
            // using it.
            DVS510Input dvs510 = null;
            if (mDVS510Data != null)
            {
                dvs510 = mDVS510Data.SelectedInput;
            }
            return dvs510;
        }

        public void UpdateContrast(RespEntry respData)
        {
            try
            {
                // Same flow as UpdateTint, but Contrast has no error branch, so an invalid or
                // error reply leaves the displayed contrast unchanged.
                if (CmdUtility.IsValidResponse(respData, CmdName.Contrast))
                {
                    DVS510Input dvs510Input = SelectedInput();
                    if (dvs510Input != null)
                    {
                        int nVal = ParsePictureAdjustment(respData);
                        if (IsValidValue(CmdName.Contrast, nVal))
                        {
                            dvs510Input.Contrast = nVal;

                            if (IsAdmin())
                            {
                                UpdateLsvImageItem(respData.RxCmdName, nVal);
                            }
                            #region InnerTabPage-->Picture Controls
                            DVS510Mgr.UpdateNumericUpDnControlValue(numericUpDnImageCtrls, respData.RxCmdName, nVal);
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateColor(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.Color))
                {
                    DVS510Input dvs510Input = SelectedInput();
                    if (dvs510Input != null)
                    {
                        int nVal = ParsePictureAdjustment(respData);
                        if (IsValidValue(CmdName.Color, nVal))
                        {
                            dvs510Input.Color = nVal;

                            if (IsAdmin())
                            {
                                UpdateLsvImageItem(respData.RxCmdName, nVal);
                            }

                            #region InnerTabPage-->Picture Controls
                            DVS510Mgr.UpdateNumericUpDnControlValue(numericUpDnImageCtrls, respData.RxCmdName, nVal);
                            #endregion
                        }
                    }
                }
                else
                {
                    //Color value will be not available in the control in case the device doesnt support Color (Hdmi)
                    if (DVS510CtrlData.IsPictureAdjustmentResponseError(respData))
                    {
                        // Runs without the IsAdmin check, so the list shows the not-available text
                        // for any user once the device rejects Color.
                        UpdateLsvImageItem(CmdName.Color, DeviceStrings.UnsupportedCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Writes a value both to its editing control and to the second column of the matching row
        /// in extendedListView; it has no try/catch, so a failed cast or lookup propagates to the
        /// caller.
        /// </summary>
        private void UpdateAdvancedSettingControl(Control control, CmdName cmdName, object objValue, ExtendedListView extendedListView)
        {
            ListViewItem item = DVS510Mgr.FindListViewItem(extendedListView, cmdName);
            // Both the control and the row must exist; otherwise nothing happens, not even the
            // refresh.
            if (control != null && item != null && item.SubItems[1] != null)
            {
                // Types are compared exactly with GetType, so a subclass of ComboBox or CheckBox
                // matches no branch and only the list is refreshed.
                if (control.GetType() == typeof(NumericUpDnWithUpDnBtnEventHandlers))
                {
                    // The boxed type of objValue selects the display format; a boxed type other
                    // than decimal, int or double updates neither the control nor the row.
                    if (objValue.GetType() == typeof(decimal))
                    {
                        decimal nVal = (decimal)objValue;
                        DVS510Mgr.UpdateNumericUpDnControlValue((NumericUpDnWithUpDnBtnEventHandlers)control, cmdName, nVal);
                        // Decimals show two decimal places, so 1.5m becomes "1.50".
                        item.SubItems[1].Text = String.Format("{0:F2}", objValue);
                    }
                    else if (objValue.GetType() == typeof(int))
                    {
                        int nVal = (int)objValue;
                        DVS510Mgr.UpdateNumericUpDnControlValue((NumericUpDnWithUpDnBtnEventHandlers)control, cmdName, nVal);
                        item.SubItems[1].Text = String.Format("{0}", objValue);
                    }
                    else if (objValue.GetType() == typeof(double))
                    {
                        // A double is converted to decimal before use and shown with one decimal
                        // place, so 2.5 becomes "2.5" and 2.46 becomes "2.5".
                        decimal nVal = new decimal((double)objValue);
                        DVS510Mgr.UpdateNumericUpDnControlValue((NumericUpDnWithUpDnBtnEventHandlers)control, cmdName, nVal);
                        item.SubItems[1].Text = String.Format("{0:F1}", nVal);
                    }
                }
                else if (control.GetType() == typeof(ComboBox))
                {
                    // objValue must be a boxed int here; only the power amp limiter turns
                    // UnsupportedCmd into the literal "N/A", without touching the combo box.
                    if (cmdName == CmdName.PowerAmpLimiter && (int)objValue == DeviceStrings.UnsupportedCmd)
                    {
                        item.SubItems[1].Text = String.Format("{0}", "N/A");
                    }
                    else
                    {
                        ComboBox cbo = (ComboBox)control;
                        int nVal = (int)objValue;
                        // The integer is used directly as the item index; setting -1 clears the
                        // selection, and then the row text is not changed.
                        cbo.SelectedIndex = nVal;
                        if (cbo.SelectedIndex >= 0)
                        {
                            item.SubItems[1].Text = cbo.Items[cbo.SelectedIndex].ToString();
                        }
                    }
                }
                else if (control.GetType() == typeof(CheckBox))
                {
                    CheckBox chkControl = (CheckBox)control;
                    // The check box is enabled every time a value arrives; any nonzero value
                    // checks it and zero clears it, and the row text is not written for check
                    // boxes.
                    control.Enabled = true;
                    if (chkControl != null)
                    {
                        chkControl.Checked = Convert.ToBoolean((int)objValue);
                    }
                }
                extendedListView.Refresh();
            }
        }

        public void UpdateBrightness(RespEntry respData)
        {
            try
            {
                // Brightness has no error branch; an error reply leaves the old value shown.
                if (CmdUtility.IsValidResponse(respData, CmdName.Brightness))
                {
                    DVS510Input dvs510Input = SelectedInput();
                    if (dvs510Input != null)
                    {
                        int nVal = ParsePictureAdjustment(respData);
                        if (IsValidValue(CmdName.Brightness, nVal))
                        {
                            dvs510Input.Brightness = nVal;
                            if (IsAdmin())
                            {
                                UpdateLsvImageItem(respData.RxCmdName, nVal);
                            }

                            #region InnerTabPage-->Picture Controls
                            DVS510Mgr.UpdateNumericUpDnControlValue(numericUpDnImageCtrls, respData.RxCmdName, nVal);
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public void UpdateDetail(RespEntry respData)
        {
            try
            {
                // Same pattern as Tint: an error reply marks Detail as not available in the list
                // for any user.
                if (CmdUtility.IsValidResponse(respData, CmdName.Detail))
                {
                    DVS510Input dvs510Input = SelectedInput();
                    if (dvs510Input != null)
                    {
                        int nVal = ParsePictureAdjustment(respData);
                        if (IsValidValue(CmdName.Detail, nVal))
                        {
                            dvs510Input.Detail = nVal;

                            if (IsAdmin())
                            {
                                UpdateLsvImageItem(respData.RxCmdName, nVal);
                            }

                            #region InnerTabPage-->Picture Controls
                            DVS510Mgr.UpdateNumericUpDnControlValue(numericUpDnImageCtrls, respData.RxCmdName, nVal);
                            #endregion
                        }
                    }
                }
                else
                {
                    //Set value N/A for Detail in the adv. pic controls admin pane when the detail is unsupported type.
                    if (DVS510CtrlData.IsPictureAdjustmentResponseError(respData))
                    {
                        UpdateLsvImageItem(CmdName.Detail, DeviceStrings.UnsupportedCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to update the horizontal position from the device response.
        /// </summary>
        /// <param name="respData">Response to the horizontal position query</param>
        public void UpdateHorzPosition(RespEntry respData)
        {
            try
            {
                // Splits on '*' and reads the second field as the position, so at least two fields
                // are required.
                string[] sRespParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');
                if (sRespParams != null && sRespParams.Length >= 2)
                {
                    int nVal = -1;
                    bool bCheck = int.TryParse(sRespParams[1], out nVal);
                    if (bCheck)
                    {
                        // The device number is mapped through DVS510Mgr.ConvertSISHVCenterToWcp
                        // before it is stored or shown, and every later step uses the converted
                        // value.
                        int convertedVal = DVS510Mgr.ConvertSISHVCenterToWcp(nVal);
                        mDVS510Data.SelectedInput.HorzPosition = convertedVal;

                        // The allowed range is reset to -2048 through 2047 on every reply and then
                        // read back to set the numeric up-down range together with its value.
                        mDVS510Data.SelectedInput.MinHorzPosition = -2048;
                        mDVS510Data.SelectedInput.MaxHorzPosition = 2047;

                        int minVal = mDVS510Data.SelectedInput.MinHorzPosition;
                        int maxVal = mDVS510Data.SelectedInput.MaxHorzPosition;
                        DVS510Mgr.UpdateNumericUpDnRangeAndValue(respData.RxCmdName, numericUpDnImageCtrls, convertedVal, minVal, maxVal);
                        if (IsAdmin())
                        {
                            UpdateLsvImageItem(respData.RxCmdName, convertedVal);
                        }
                        // Redraws the viewport so the output window follows the new position.
                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateVertPosition(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');
                // This handler checks that device data and a selected input exist before touching
                // them.
                if (sRespParams != null && sRespParams.Length >= 2 && mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    int nVal = -1;
                    bool bCheck = int.TryParse(sRespParams[1], out nVal);
                    if (bCheck)
                    {
                        int convertedVal = DVS510Mgr.ConvertSISHVCenterToWcp(nVal);
                        mDVS510Data.SelectedInput.VertPosition = convertedVal;

                        mDVS510Data.SelectedInput.MinVertPosition = -2048;
                        mDVS510Data.SelectedInput.MaxVertPosition = 2047;

                        int minVal = mDVS510Data.SelectedInput.MinVertPosition;
                        int maxVal = mDVS510Data.SelectedInput.MaxVertPosition;
                        DVS510Mgr.UpdateNumericUpDnRangeAndValue(respData.RxCmdName, numericUpDnImageCtrls, convertedVal, minVal, maxVal);

                        if (IsAdmin())
                        {
                            // Passes the stored VertPosition, which at this point equals
                            // convertedVal.
                            UpdateLsvImageItem(respData.RxCmdName, mDVS510Data.SelectedInput.VertPosition);
                        }
                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to update the Horizontal size based upon the response from the device
        /// </summary>
        /// <param name="respData">Response for query "HH CR"</param>
        public void UpdateHorzSize(RespEntry respData)
        {
            try
            {
                //Ex: Size[1]*D1549 	for Pip __ Horizontal Size = 1549
                //Size[1]*D1528 	For inputs __ Horizontal size = 1528
                string[] sRespParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');

                // Needs at least two '*'-separated fields and a selected input; the second field
                // carries the size, as in the sample replies above.
                if (sRespParams != null && sRespParams.Length >= 2 && mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    int nVal = -1;
                    bool bCheck = int.TryParse(sRespParams[1], out nVal);

                    // A parsed value of -1 counts as no data and is ignored.
                    if (bCheck && nVal != -1)
                    {
                        // The new size is stored before the limits are read, and the limits come
                        // from the input's stored MinHorzSize and MaxHorzSize, not from the reply.
                        mDVS510Data.SelectedInput.HorzSize = nVal;
                        int minVal = mDVS510Data.SelectedInput.MinHorzSize;
                        int maxVal = mDVS510Data.SelectedInput.MaxHorzSize;
                        DVS510Mgr.UpdateNumericUpDnRangeAndValue(respData.RxCmdName, numericUpDnImageCtrls, nVal, minVal, maxVal);
                        // The viewport receives the horizontal limits just read plus the input's
                        // current vertical limits, so both axes stay in step.
                        mViewPort.SetSizeLimits(minVal, maxVal, mDVS510Data.SelectedInput.MinVertSize, mDVS510Data.SelectedInput.MaxVertSize);

                        if (IsAdmin())
                        {
                            UpdateLsvImageItem(respData.RxCmdName, nVal);
                        }
                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Method to update the Vertical size based upon the response from the device
        /// </summary>
        /// <param name="respData">Response for query "HV CR"</param>
        public void UpdateVertSize(RespEntry respData)
        {
            try
            {
                //Ex: Size[1]*D862 	For inputs __Vertical Size = 862
                //Size[1]*D863 	For Pip __ Vertical Size = 863 
                string[] sRespParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');

                if (sRespParams != null && sRespParams.Length >= 2 && mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    int nVal = -1;
                    bool bCheck = int.TryParse(sRespParams[1], out nVal);

                    if (bCheck && nVal != -1)
                    {
                        mDVS510Data.SelectedInput.VertSize = nVal;
                        int minVal = mDVS510Data.SelectedInput.MinVertSize;
                        int maxVal = mDVS510Data.SelectedInput.MaxVertSize;
                        DVS510Mgr.UpdateNumericUpDnRangeAndValue(respData.RxCmdName, numericUpDnImageCtrls, nVal, minVal, maxVal);
                        // Mirror of the horizontal case: the viewport gets the input's stored
                        // horizontal limits and the vertical limits just read.
                        mViewPort.SetSizeLimits(mDVS510Data.SelectedInput.MinHorzSize, mDVS510Data.SelectedInput.MaxHorzSize, minVal, maxVal);

                        if (IsAdmin())
                        {
                            // The row is found by CmdName.VertSize rather than by the received
                            // command name.
                            UpdateLsvImageItem(CmdName.VertSize, nVal);
                        }
                        UpdateViewPort(SelectedViewportOutputWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateZoom(RespEntry respData)
        {
            try
            {
                // The first field is parsed as an input index but only has to be numeric; its
                // value is not compared with the selected input.
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.Zoom, '*');
                if (sRespParams != null && sRespParams.Length >= 2)
                {
                    int nInputIndex, nVal;
                    bool bStatusV1 = Int32.TryParse(sRespParams[0], out nInputIndex);
                    bool bStatusV2 = Int32.TryParse(sRespParams[1], out nVal);
                    if (bStatusV1)
                    {
                        if (bStatusV2 && IsValidValue(CmdName.Zoom, nVal))
                        {
                            DVS510Input dvs510Input = mDVS510Data.SelectedInput;
                            if (dvs510Input != null)
                            {
                                // Zoom is stored on the selected input and shown in both the zoom
                                // and pan list and the zoom numeric up-down.
                                dvs510Input.Zoom = nVal;
                                //Update the value in the Image center pane --> ListViewItem
                                UpdateLsvZoomPanItem(lsvImageZoomPan, CmdName.Zoom, nVal);
                                //Update the value in the Input->Controls --> NumericUpdown
                                DVS510Mgr.UpdateNumericUpDnControlValue(numericUpDnZoom, CmdName.Zoom, nVal);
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
        /// Method to update the item value in the Image&amp;Pan Zoom List view
        /// </summary>
        /// <param name="lsvImageZoomPan">The Image PanZoom listView</param>
        /// <param name="cmdName">Command Name given by the user in the request. Ex: Sending Query "ZFY", then use CmdName.Zoom </param>
        /// <param name="imgVal">Value of the zoom or pan item</param>
        public void UpdateLsvZoomPanItem(ExtendedListView lsvImageZoomPan, CmdName cmdName, int imgVal)
        {
            // Rows are addressed by position, row 0 zoom, row 1 horizontal pan and row 2 vertical
            // pan, so the list must keep that order and at least three rows.
            try
            {
                string strValue = string.Empty;
                // Only negative values reach the sentinel checks, and a negative value matching
                // neither sentinel shows as empty text.
                if (imgVal >= 0)    //-1 will be used show nothing in the control text
                {
                    strValue = imgVal.ToString();
                }
                else if (imgVal == DeviceStrings.UnsupportedCmd)
                {
                    strValue = DeviceStrings.NotAvailable;
                }
                else if (imgVal == DeviceStrings.OldRefreshTime)
                {
                    strValue = string.Empty;
                }

                switch (cmdName)
                {
                    case CmdName.Zoom:
                        {
                            lsvImageZoomPan.Items[0].SubItems[1].Text = strValue;
                            // A zoom of exactly 100 marks both pan rows as not available and hides
                            // both pan scroll bars; any other zoom clears the pan rows with
                            // DeviceStrings.Empty but does not show the scroll bars again.
                            if (imgVal == 100)
                            {
                                lsvImageZoomPan.Items[1].SubItems[1].Text = DeviceStrings.NotAvailable;
                                lsvImageZoomPan.Items[2].SubItems[1].Text = DeviceStrings.NotAvailable;

                                //hide the Zoom control
                                if (hScrollBarPan.Visible)
                                    hScrollBarPan.Visible = false;
                                if (vScrollBarPan.Visible)
                                    vScrollBarPan.Visible = false;
                            }
                            else
                            {
                                lsvImageZoomPan.Items[1].SubItems[1].Text = DeviceStrings.Empty;
                                lsvImageZoomPan.Items[2].SubItems[1].Text = DeviceStrings.Empty;
                            }
                        }
                        break;
                    // Pan commands set only their own row; any other command name changes no row
                    // but still refreshes the list.
                    case CmdName.HorzPan:
                        lsvImageZoomPan.Items[1].SubItems[1].Text = strValue;
                        break;
                    case CmdName.VertPan:
                        lsvImageZoomPan.Items[2].SubItems[1].Text = strValue;
                        break;
                }
                lsvImageZoomPan.Refresh();      //Added to fix item not getting updated when this method is being called from inside a timer
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        ///<summary>
        /// Updates the HPAN and VPAN items based on the Zoom value given.
        /// If ZoomValue is greater than 100, the items are cleared, else they are set to N/A
        /// </summary>
        /// <param name="nZoom">Value of the Zoom</param>
        private void ShowHidePanControls(int nZoom)
        {
            try
            {
                // A zoom above 100 that passes IsValidValue clears both pan rows through the
                // OldRefreshTime sentinel, which maps to empty text; anything else, including 100
                // or an invalid zoom, shows them as not available.
                if (IsValidValue(CmdName.Zoom, nZoom) && nZoom > 100)
                {
                    UpdateLsvZoomPanItem(lsvImageZoomPan, CmdName.HorzPan, DeviceStrings.OldRefreshTime);
                    UpdateLsvZoomPanItem(lsvImageZoomPan, CmdName.VertPan, DeviceStrings.OldRefreshTime);
                }
                else
                {
                    UpdateLsvZoomPanItem(lsvImageZoomPan, CmdName.VertPan, DeviceStrings.UnsupportedCmd);
                    UpdateLsvZoomPanItem(lsvImageZoomPan, CmdName.HorzPan, DeviceStrings.UnsupportedCmd);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateHorzPan(RespEntry respData)
        {
        }

        public void UpdateVertPan(RespEntry respData)
        {
        }

        public void UpdateVolume(RespEntry respData)
        {
            try
            {
                // Volume replies are parsed without a separator argument and use their first
                // field.
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.Volume);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal = 0;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    if (bCheck && IsValidValue(CmdName.Volume, nVal))
                    {
                        // Setting TrackBar.Value outside the bar's Minimum and Maximum throws
                        // ArgumentOutOfRangeException, which the catch logs, leaving the label and
                        // stored volume unchanged.
                        trackVolume.Value = nVal;
                        lblVolume.Text = String.Format("{0}", nVal);
                        //Update the value in device data class
                        if (mDVS510Data != null)
                        {
                            // Volume is kept on output 0 of DeviceOutputArray whichever output is
                            // selected.
                            mDVS510Data.DeviceOutputArray[0].Volume = nVal;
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
        /// Method to update the value of the 'Resolution' combobox and gets the limit values of the PIP size for the updated resolution
        /// </summary>
        /// <param name="respData">Response for the command 'RES CR'</param>
        public void UpdateResolutionRate(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.ResolRate, '*');
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    if (bCheck && IsValidValue(CmdName.ResolRate, nVal) && mDVS510Data != null)
                    {
                        #region Update the Resolution Combobox
                        // Compares with the stored resolution before overwriting it; swapping
                        // these two lines would always report no change and skip the position and
                        // size query.
                        bool resolChanged = (mDVS510Data.SelectedOutput != null) && (mDVS510Data.SelectedOutput.Resol != nVal);
                        mDVS510Data.SelectedOutput.Resol = nVal;
                        // Codes missing from DicOutputResolution update the model but leave the
                        // combo box selection as it was.
                        if (DicOutputResolution.ContainsKey(nVal))
                        {
                            comboResolution.SelectedItem = DicOutputResolution[nVal];
                        }

                        //Get the current resolution dimensions for the selected valid output number.
                        GetResolutionSizeAndScale(nVal);
                        // The position and size query runs only when the resolution actually
                        // changed and no other query is running, so a repeated reply with the same
                        // code does not query again.
                        if (!mDVS510Data.IsQueryInProgress())
                        {
                            if (resolChanged)
                            {
                                QueryPositionAndSize();
                            }
                        }

                        //Get the limits for Horizontal position, Vertical Position, Horizontal Size, Vertical Size
                        SetPosLimits(nVal);
                        // Position and size limits are recomputed for the code on every valid
                        // reply, changed or not; see SetSizeLimits below.
                        SetSizeLimits(nVal);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateOutputPolarity(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.OutpPolarity);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    if (bCheck && IsValidValue(CmdName.OutpPolarity, nVal) && mDVS510Data != null)
                    {
                        // The reply value is used directly as the polarity combo box index.
                        mDVS510Data.SelectedOutput.Polarity = nVal;
                        comboSyncPolarity.SelectedIndex = nVal;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateOutputSyncFormat(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.OutpSyncFormat);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    if (bCheck && IsValidValue(CmdName.OutpSyncFormat, nVal) && mDVS510Data != null)
                    {
                        mDVS510Data.SelectedOutput.SyncFormat = nVal;
                        comboSyncFormat.SelectedIndex = mDVS510Data.SelectedOutput.SyncFormat;
                        // Polarity is enabled only after the new sync format is stored, because
                        // IsSyncPolaritySupported is asked of the selected output that now holds
                        // it.
                        comboSyncPolarity.Enabled = mDVS510Data.SelectedOutput.IsSyncPolaritySupported();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateTestPattern(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.TestPattern);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    if (bCheck && IsValidValue(CmdName.TestPattern, nVal))
                    {
                        if (mDVS510Data != null && mDVS510Data.SelectedOutput != null)
                        {
                            mDVS510Data.SelectedOutput.TestPattern = nVal;
                        }
                        // The combo box changes only when no pattern is selected or the selected
                        // PatternValue differs, so a matching selection is not set again; the
                        // reply value is used as the item index, so item order must follow pattern
                        // values.
                        TestPattern testpattern = (TestPattern)mComboxTestPatterns.SelectedItem;
                        if (testpattern != null)
                        {
                            if (testpattern.PatternValue != nVal)
                            {
                                mComboxTestPatterns.SelectedIndex = nVal;
                            }
                        }
                        else
                        {
                            mComboxTestPatterns.SelectedIndex = nVal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateFreeze(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.Freeze);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal = 0;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    if (bCheck && mDVS510Data != null && IsValidValue(CmdName.Freeze, nVal))
                    {
                        mDVS510Data.Freeze = nVal;
                        // Only 1 checks the freeze box; any other valid value clears it.
                        checkFreeze.Checked = (nVal == 1) ? true : false;
                        // Picture and PIP controls and the viewport's read-only state are then
                        // recomputed from the new freeze state.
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
        public void SetFreezeBtnColor()
        {
            // Any nonzero Freeze gives the highlight colour; zero or missing device data gives a
            // transparent background.
            if (mDVS510Data != null && Convert.ToBoolean(mDVS510Data.Freeze))
            {
                checkFreeze.BackColor = Colors.video;     //Dark Pink
            }
            else
            {
                checkFreeze.BackColor = Color.Transparent;
            }
        }
        public void UpdateRgbDelay(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.RgbDelay);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    // The reply is applied only when it differs from the stored RgbDelay, so
                    // repeated identical replies leave the list alone.
                    if (bCheck && IsValidValue(CmdName.RgbDelay, nVal) && mDVS510Data != null && mDVS510Data.RgbDelay != nVal)
                    {
                        mDVS510Data.RgbDelay = nVal;
                        // The device value is in tenths: 25 becomes 2.5, passed on as a decimal.
                        double dVal = (double)((double)nVal / 10.0);
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings, CmdName.RgbDelay, (decimal)dVal);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdateSwitchEffect(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.SwitchEffect);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    // TryParse overwrites this start value with 0 on failure, and bCheck then
                    // blocks the update.
                    int nVal = DeviceStrings.UnknownValue;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);
                    if (bCheck && IsValidValue(CmdName.SwitchEffect, nVal) && mDVS510Data != null)
                    {
                        mDVS510Data.SwitchEffect = nVal;
                        UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings, CmdName.SwitchEffect, nVal);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public bool IsValidInpPresetName(string strText)
        {
            // Validates a preset name by its length only; strText must not be null.
            return IsValidValue(CmdName.InpPresetName, strText.Length);
        }

        /// <summary>
        /// Updates the PIP controls, reloads after getting the list of updated control values
        /// </summary>
        /// <param name="respData">Response for the command "ECHO RCFG"</param>
        public void UpdateReconfig(RespEntry respData)
        {
            try
            {
                //Process the query only when it is valid response and the response is valid
                if (respData != null && respData.RxCmdName.Equals(CmdName.Reconfig) && respData.RxValid)
                {
                    // Waits half a second on the calling thread, then queries settings with
                    // isForlsvSSNS true unless another query is already running.
                    System.Threading.Thread.Sleep(500);
                    if (!mDVS510Data.IsQueryInProgress())
                    {
                        bool isForlsvSSNS = true;
                        QueryReconfigSettings(isForlsvSSNS);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void UpdatePip(RespEntry respData)
        {
            try
            {
                // Uses the first field of the PIP reply as the PIP mode and lets UpdatePipMode
                // apply it.
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.Pip);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int nVal;
                    bool bCheck = int.TryParse(sRespParams[0], out nVal);

                    if (bCheck && (IsValidValue(CmdName.Pip, nVal)))
                    {
                        UpdatePipMode(nVal);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void ClearCurrentPipMode()
        {
            try
            {
                // Only a PIP mode that is a valid input has a button; that button is made
                // transparent, unchecked and repainted, while PipMode itself is left as it is.
                if (mDVS510Data != null && IsValidInput(mDVS510Data.PipMode) && IsValidInput(mDVS510Data.PipMode))
                {
                    GetPIPInputButton(mDVS510Data.PipMode).BackColor = Color.Transparent;
                    GetPIPInputButton(mDVS510Data.PipMode).Checked = false;
                    GetPIPInputButton(mDVS510Data.PipMode).Refresh();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void UpdatePipMode(int nPipMode)
        {
            try
            {
                // Nothing happens unless the mode is valid and differs from the stored one, so
                // repeated replies are ignored.
                if (IsValidValue(CmdName.Pip, nPipMode) && mDVS510Data != null && mDVS510Data.PipMode != nPipMode)
                {
                    int oldPipMode = mDVS510Data.PipMode;
                    mDVS510Data.PipMode = nPipMode;
                    UpdateInputButtons();
                    EnableDisablePicAndPipControls();
                    // A valid input here means PIP is on; the audio and video selection is then
                    // set to both.
                    if (IsValidInput(mDVS510Data.PipMode))
                    {
                        mSelAV = SelAV.Both;
                        UpdateAVButtons(mSelAV);
                        // Settings are queried again only when PIP turns on from mode 0, so moving
                        // PIP from one input to another does not query.
                        if (oldPipMode == 0 && !mDVS510Data.IsQueryInProgress())
                        {
                            //updates for 'nativeRefreshRates', 'reconfig', 'pipaudiofollow','lsvSS/NS' 
                            bool isForlsvSSNS = false;
                            QueryReconfigSettings(isForlsvSSNS);
                        }
                    }
                    else
                    {
                        // Turning PIP off queries again unless another query is running.
                        if (!mDVS510Data.IsQueryInProgress())
                        {
                            //updates for 'nativeRefreshRates', 'reconfig'
                            bool isForlsvSSNS = false;
                            QueryReconfigSettings(isForlsvSSNS);
                        }
                    }
                    // These steps run in both branches: aspect ratio, viewport redraw and viewport
                    // read-only state.
                    EnableDisableAspectRatio();
                    UpdateViewPort(SelectedViewportOutputWindow);
                    SetViewportWindowReadOnly();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        private Button SelectedViewportOutputWindow
        {
            get
            {
                // The PIP window button wins over the output button when both modes are valid;
                // with neither valid, or no device data, the result is null.
                if (mDVS510Data != null)
                {
                    if (IsValidInput(mDVS510Data.PipMode))
                    {
                        return btnPipWindow;
                    }
                    else if (IsValidInput(mDVS510Data.VidInputSelect))
                    {
                        return btnOutput;
                    }
                    return null;
                }
                return null;
            }
        }

        private void EnableDisableAspectRatio()
        {
            if (mDVS510Data != null)
            {
                // With PIP active the aspect ratio is shown as unsupported; otherwise the stored
                // value is shifted down by one, so 1 becomes 0; with no valid input the item is
                // left alone.
                if (IsValidInput(mDVS510Data.PipMode))
                {
                    UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings, CmdName.AspectRatio, DeviceStrings.UnsupportedCmd);
                }
                else if (IsValidInput(mDVS510Data.VidInputSelect))
                {
                    UpdateLsvAdvVidFunctionsItem(lsvAdvancedSettings, CmdName.AspectRatio, mDVS510Data.AspectRatio - 1);
                }
            }
        }

        /// <summary>
        /// Method to update the input buttons from the device response value
        /// </summary>
        /// <param name="respData">Response for the PIP swap command</param>
        public void UpdatePipSwap(RespEntry respData)
        {
            try
            {
                // Requires a valid PipSwap reply whose data contains its tag and a PIP input that
                // differs from the main input.
                if (CmdUtility.IsValidResponse(respData, CmdName.PipSwap) && (respData.RxData.IndexOf(respData.RxTag) >= 0) && mDVS510Data != null && mDVS510Data.PipMode != mDVS510Data.VidInputSelect)
                {
                    // Exchanges the two input numbers through a temporary: PipMode 3 and
                    // VidInputSelect 1 become 1 and 3.
                    int swap = mDVS510Data.PipMode;
                    mDVS510Data.PipMode = mDVS510Data.VidInputSelect;
                    mDVS510Data.VidInputSelect = swap;
                    UpdateInputButtons();
                    EnableDisablePicAndPipControls();
                    UpdateViewPort(SelectedViewportOutputWindow);
                    SetViewportWindowReadOnly();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public bool IsValidPipSize(int nPipSize)
        {
            return IsValidValue(CmdName.PipSize, nPipSize);
        }

        public void UpdatePipAudioFollow(RespEntry respData)
        {
            try
            {
                string[] sRespParams = CmdUtility.ParseParams(respData, CmdName.PipAudioFollow);
                if (sRespParams != null && sRespParams.Length >= 1)
                {
                    int value = 0;
                    bool bCheck = int.TryParse(sRespParams[0], out value);
                    if (bCheck && IsValidValue(CmdName.PipAudioFollow, value) && mDVS510Data != null)
                    {
                        mDVS510Data.PipAudioFollow = value;
                        // 0 selects the main radio and 1 the PIP radio; any other valid value
                        // clears both.
                        radioAudioFollowMain.Checked = (value == 0) ? true : false;
                        radioAudioFollowPIP.Checked = (value == 1) ? true : false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        public void SetSizeLimits(int nResolution)
        {
            try
            {
                //Get the minimum and maximum values of the responses for the command 'H H CR' & 'H V CR' & 'HSZ? CR' & HSV? CR
                Size minLimit = DVS510Mgr.GetMinSizeLimit(nResolution, mDVS510Data.PipMode > 0);
                // The limit tables depend on the resolution code and on whether PIP is on, meaning
                // PipMode above 0.
                Size maxLimit = DVS510Mgr.GetMaxSizeLimit(nResolution, mDVS510Data.PipMode > 0);
                if (mDVS510Data != null && mDVS510Data.SelectedInput != null)
                {
                    int inputNumber = mDVS510Data.SelectedInputNumber;
                    int minH = minLimit.Width;
                    int minV = minLimit.Height;
                    int maxH = maxLimit.Width;
                    int maxV = maxLimit.Height;
                    //Update the Min and Max Limit based upon the current horzsize and vertsize
                    if (!mStartUp && (maxH < mDVS510Data.GetInput(inputNumber).HorzSize))
                    {
                        // Outside startup, a current size beyond a table limit widens that limit
                        // and stores it on the input: a maximum width of 1920 with a current width
                        // of 1949 makes both maxH and MaxHorzSize 1949.
                        maxH = mDVS510Data.GetInput(inputNumber).MaxHorzSize = mDVS510Data.GetInput(inputNumber).HorzSize;
                    }
                    else if (!mStartUp && (minH > mDVS510Data.GetInput(inputNumber).HorzSize))
                    {
                        // Because of the else, at most one side per axis is widened; when none is
                        // needed the table limits go to the viewport but the input's stored limits
                        // stay unchanged.
                        minH = mDVS510Data.GetInput(inputNumber).MinHorzSize = mDVS510Data.GetInput(inputNumber).HorzSize;
                    }
                    if (!mStartUp && (maxV < mDVS510Data.GetInput(inputNumber).VertSize))
                    {
                        maxV = mDVS510Data.GetInput(inputNumber).MaxVertSize = mDVS510Data.GetInput(inputNumber).VertSize;
                    }
                    else if (!mStartUp && (minV > mDVS510Data.GetInput(inputNumber).VertSize))
                    {
                        minV = mDVS510Data.GetInput(inputNumber).MinVertSize = mDVS510Data.GetInput(inputNumber).VertSize;
                    }
                    // The viewport gets the final limits and is redrawn for the current output
                    // window.
                    mViewPort.SetSizeLimits(minH, maxH, minV, maxV);
                    UpdateViewPort(SelectedViewportOutputWindow);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }  
    }
}
