/*
 * Applies device replies to the control's data model and its Windows Forms controls.
 * UpdateUserControl first moves the call onto the UI thread, then chooses a handler by the reply's
 * command name. Most handlers read parameters through CmdUtility.ParseParams and check them with
 * an IsValid* helper. They store the value in mRgbDviHdmiData and then change the matching control
 * only when it shows something different. Some replies, such as auto-image, preset recalls and
 * resets, start follow-up queries instead of setting a control. Handlers catch their own
 * exceptions and pass the message and method name to LogException, so a malformed reply is logged
 * rather than thrown to the caller.
 */
namespace DeviceCtrlLibrary
{
    using DeviceCtrlLibrary.RGB300;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Timers;
    using System.Windows.Forms;

    public partial class RGBToDVI_HDMI300Control : DeviceControl
    {
        /// <summary>
        /// Entry point for every parsed reply. When called from a non-UI thread it passes the same
        /// entry back to itself through Invoke, so the switch below only ever runs on the thread
        /// that owns the controls. A null entry, or a command name with no case here, is ignored.
        /// </summary>
        public override void UpdateUserControl(RespEntry respData)
        {
            try
            {
                if (InvokeRequired)
                {
                    // The delegate wraps this same method, so the marshalled call goes through the
                    // InvokeRequired check again, finds it false and falls through to the
                    // dispatch.
                    UpdateUserControlCallback d = UpdateUserControl;
                    object[] args = new object[] { respData };
                    // Invoke is synchronous, so the reply-processing thread waits here until the
                    // UI thread has finished applying this reply. Replies are therefore applied
                    // one at a time, in arrival order.
                    Invoke(d, args);
                }
                else if (respData != null)
                {
                    // Each case hands the whole entry to a handler, which parses its own
                    // parameters. The switch only decides where the entry goes.
                    switch (respData.RxCmdName)
                    {
                        case CmdName.FirmwareVersion:
                            UpdateFirmwareVersion(respData);
                            break;

                        case CmdName.AudioBitDepth:
                            UpdateAudioBitDepth(respData);
                            break;

                        case CmdName.InfoRequest:
                            UpdateInfoRequest(respData);
                            break;

                        case CmdName.PixelInfo:
                            UpdatePixelInfoRequest(respData);
                            break;

                        case CmdName.InpVidType:
                            UpdateInpVidType(respData);
                            break;

                        case CmdName.InpAutoImage:
                            UpdateInpAutoImage(respData);
                            break;

                        case CmdName.ExecuteAutoImage:
                            UpdateExecuteAutoImage(respData);
                            break;

                        case CmdName.InpAudGain:
                            UpdateInpAudioGain(respData);
                            break;

                        case CmdName.PixelPhase:
                            UpdatePixelPhase(respData);
                            break;

                        case CmdName.ActivePixel:
                            UpdateActivePixel(respData);
                            break;

                        case CmdName.ActiveLine:
                            UpdateActiveLine(respData);
                            break;

                        case CmdName.TotalPixel:
                            UpdateTotalPixel(respData);
                            break;

                        case CmdName.HorzStart:
                            UpdateHorzStart(respData);
                            break;

                        case CmdName.VertStart:
                            UpdateVertStart(respData);
                            break;

                        case CmdName.AspectMode:
                            UpdateAspectMode(respData);
                            break;

                        case CmdName.VidMute:
                            UpdateVidMute(respData);
                            break;

                        case CmdName.Freeze:
                            UpdateFreeze(respData);
                            break;

                        case CmdName.AudMute:
                            UpdateAudMute(respData);
                            break;

                        case CmdName.Contrast:
                            UpdateContrast(respData);
                            break;

                        case CmdName.Brightness:
                            UpdateBrightness(respData);
                            break;

                        case CmdName.Detail:
                            UpdateDetail(respData);
                            break;

                        case CmdName.ResolRate:
                            UpdateResolutionAndRefreshRate(respData);
                            break;

                        case CmdName.HorzPosition:
                            UpdateHorzPosition(respData);
                            break;

                        case CmdName.VertPosition:
                            UpdateVertPosition(respData);
                            break;

                        case CmdName.HorzSize:
                            UpdateHorzSize(respData);
                            break;

                        case CmdName.VertSize:
                            UpdateVertSize(respData);
                            break;

                        case CmdName.Zoom:
                            UpdateZoom(respData);
                            break;

                        case CmdName.OutpSyncFormat:
                            UpdateOutputSyncFormat(respData);
                            break;

                        case CmdName.RecallUserPreset:
                            UpdateRecallUserPresets(respData);
                            break;

                        case CmdName.SystemReset:
                            UpdateSystemReset(respData);
                            break;

                        case CmdName.EDIDEmulation:
                            UpdateEDIDEmulation(respData);
                            break;

                        case CmdName.AudioDelay:
                            UpdateAudioDelay(respData);
                            break;

                        case CmdName.SaveUserPreset:
                            UpdateSaveUserPresets(respData);
                            break;

                        case CmdName.RecallInpPreset:
                            UpdateRecallInputPresets(respData);
                            break;

                        case CmdName.SaveInpPreset:
                            UpdateSavedInputPresets(respData);
                            break;

                        case CmdName.ViewInputPresets:
                            UpdateViewInputPresets(respData);
                            break;

                        case CmdName.AutoMemory:
                            UpdateAutoMemory(respData);
                            break;

                        case CmdName.TestPattern:
                            UpdateTestPattern(respData);
                            break;

                        case CmdName.RgbDelay:
                            UpdateRgbDelay(respData);
                            break;

                        case CmdName.ExeMode:
                            UpdateExeMode(respData);
                            break;

                        case CmdName.PCBVer:
                            UpdatePCBVer(respData);
                            break;

                        case CmdName.Reconfig:
                            UpdateReconfig(respData);
                            break;

                        case CmdName.ResetPicImgPosSize:
                            UpdateResetPicImgPosSize(respData);
                            break;

                        case CmdName.MenuDuration:
                            UpdateMenuDuration(respData);
                            break;

                        case CmdName.OverScan:
                            UpdateOverScan(respData);
                            break;

                        case CmdName.HdmiData:
                            UpdateHdmiData(respData);
                            break;

                        case CmdName.PowerSaveMode:
                            UpdatePowerSaveMode(respData);
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed, so a failure in one reply does not stop
                // later replies from being dispatched.
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the first parameter as an on/off flag and stores it in the model. The checkbox is
        /// then moved only when its state differs from the reply.
        /// </summary>
        private void UpdatePowerSaveMode(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.PowerSaveMode, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidOnOff(num))
                    {
                        mRgbDviHdmiData.PowerSaveMode = num;
                        // Convert.ToInt32 turns the checkbox state into 1 for checked and 0 for
                        // unchecked, so it can be compared directly with the 0/1 value the device
                        // sends. Example: the reply is 1 and the box is unchecked, so num2 is 0,
                        // the values differ and the box becomes checked.
                        int num2 = Convert.ToInt32(checkPowerSaveMode.Checked);
                        if (num != num2)
                        {
                            checkPowerSaveMode.Checked = num == 1;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Maps the aspect-mode number onto one of two radio buttons. A value that IsValidValue
        /// accepts but that is neither Fill nor Follow leaves both radio buttons as they are.
        /// Unlike most handlers, this one does not store the value in mRgbDviHdmiData.
        /// </summary>
        private void UpdateAspectMode(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.AspectMode, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidValue(CmdName.AspectMode, num))
                    {
                        // The parsed integer is cast straight to the enum, so the device's
                        // numbering must match the RGB300AspectMode values. mode2 is only a second
                        // copy that the branch tests.
                        RGB300AspectMode mode = (RGB300AspectMode)num;
                        RGB300AspectMode mode2 = mode;
                        if (mode2 != RGB300AspectMode.Fill)
                        {
                            if (mode2 == RGB300AspectMode.Follow)
                            {
                                radioBtnAspectModeFollow.Checked = true;
                            }
                        }
                        else
                        {
                            radioBtnAspectModeFill.Checked = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores the firmware version string, then prunes the resolution table and refills the
        /// resolution combo. A missing or empty first parameter leaves all three steps undone.
        /// </summary>
        private void UpdateFirmwareVersion(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.FirmwareVersion, '\0');
                if (((strArray != null) && (strArray.Length >= 1)) && !string.IsNullOrEmpty(strArray[0]))
                {
                    string str = strArray[0];
                    FirmwareVersion = str;
                    // Pruning runs before the combo is refilled, so the combo only lists
                    // resolutions that survive the firmware check.
                    UpdateResolutionAndRefreshRateTable();
                    LoadResolutionComboBox();
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Rebuilds the resolution combo from DicOutputResolution in the dictionary's enumeration
        /// order. It then reselects the model's current output resolution if that key is still
        /// present. If the key was pruned, or no output is selected yet, the combo has no selection
        /// after the Clear.
        /// </summary>
        private void LoadResolutionComboBox()
        {
            try
            {
                comboResolution.Items.Clear();
                foreach (KeyValuePair<int, OutputResolution> pair in DicOutputResolution)
                {
                    comboResolution.Items.Add(pair.Value);
                }
                if (((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedOutput != null)) && DicOutputResolution.ContainsKey(mRgbDviHdmiData.SelectedOutput.Resol))
                {
                    // Selection uses the dictionary's own OutputResolution instance, the same
                    // object that was just added to Items, so the combo finds it by reference.
                    comboResolution.SelectedItem = DicOutputResolution[mRgbDviHdmiData.SelectedOutput.Resol];
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Removes every resolution entry whose FWVersion is greater than mFirmwareVersionAsDouble.
        /// Example: if the device version is 1.2, an entry marked 1.5 is dropped, while entries
        /// marked 1.2 or 1.0 stay, because the test is a strict greater-than.
        /// </summary>
        private void UpdateResolutionAndRefreshRateTable()
        {
            try
            {
                DicOutputResolution.RemoveAll(kvp => kvp.Value.FWVersion > mFirmwareVersionAsDouble);
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles a two-part reply separated by '*': the EDID resolution first, then the refresh
        /// rate. Each part is parsed, checked and applied on its own, so a bad refresh rate does
        /// not stop a good resolution from being applied, and the reverse.
        /// </summary>
        private void UpdateEDIDEmulation(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.EDIDEmulation, '*');
                if ((strArray != null) && (strArray.Length >= 2))
                {
                    int num;
                    int num2;
                    bool flag = int.TryParse(strArray[0], out num);
                    bool flag2 = int.TryParse(strArray[1], out num2);
                    if (flag && (IsValidEdidResolution(num) && (mRgbDviHdmiData != null)))
                    {
                        mRgbDviHdmiData.EDIDResolution = num;
                        if (DicEdidEmulation.ContainsKey(num))
                        {
                            // The current selection is compared by ResolutionId rather than by
                            // reference, so an equal entry that is a different object does not
                            // count as a change.
                            OutputResolution selectedItem = (OutputResolution)comboEDIDResolution.SelectedItem;
                            OutputResolution objB = DicEdidEmulation[num];
                            // With nothing selected yet, the device's resolution is selected at
                            // once. Otherwise the selection changes only when the IDs differ,
                            // which avoids re-setting a combo that already matches.
                            if (selectedItem == null)
                            {
                                comboEDIDResolution.SelectedItem = DicEdidEmulation[num];
                            }
                            else if ((selectedItem != null) && (objB != null))
                            {
                                if (selectedItem.ResolutionId != objB.ResolutionId)
                                {
                                    comboEDIDResolution.SelectedItem = DicEdidEmulation[num];
                                }
                            }
                        }
                        // The refresh-rate list is rebuilt for the reported resolution before the
                        // refresh rate is selected further down.
                        // SetEdidRefreshRateComboSelectedItem only searches the combo's current
                        // items, so reversing the order could search a list that belongs to the
                        // old resolution. The refill also runs when the resolution is valid but
                        // missing from DicEdidEmulation.
                        FillEDIDRefreshRateCombo(num);
                    }
                    if (flag2 && (IsValidRefreshRate(num2) && (mRgbDviHdmiData != null)))
                    {
                        mRgbDviHdmiData.EDIDRefreshRate = num2;
                        SetEdidRefreshRateComboSelectedItem(num2);
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Searches the EDID refresh-rate combo for the first item whose RefreshRateId equals
        /// nRefreshRate. It selects that item unless it is already selected, and always stops at
        /// that first match. If no item matches, the current selection is left unchanged.
        /// </summary>
        private void SetEdidRefreshRateComboSelectedItem(int nRefreshRate)
        {
            try
            {
                foreach (OutputRefreshRate rate in comboEDIDRefreshRate.Items)
                {
                    OutputRefreshRate selectedItem = (OutputRefreshRate)comboEDIDRefreshRate.SelectedItem;
                    if ((rate != null) && (rate.RefreshRateId == nRefreshRate))
                    {
                        if (selectedItem == null)
                        {
                            // Setting SelectedItem does not change the Items collection, and the
                            // loop breaks straight after, so the foreach over Items is not
                            // disturbed.
                            comboEDIDRefreshRate.SelectedItem = rate;
                            break;
                        }
                        if ((selectedItem != null) && (selectedItem.RefreshRateId != nRefreshRate))
                        {
                            comboEDIDRefreshRate.SelectedItem = rate;
                            break;
                        }
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores the reported audio bit depth and mirrors it in a two-entry combo. 0x10 (16)
        /// selects index 0 and 0x18 (24) selects index 1. Any other value that IsValidAudioBitDepth
        /// accepts is stored but leaves the combo's selection as it was.
        /// </summary>
        private void UpdateAudioBitDepth(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.AudioBitDepth, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidAudioBitDepth(num))
                    {
                        mRgbDviHdmiData.AudioBitDepth = num;
                        if (num == 0x10)
                        {
                            mComboBoxAudioBitDepth.SelectedIndex = 0;
                        }
                        else if (num == 0x18)
                        {
                            mComboBoxAudioBitDepth.SelectedIndex = 1;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores the HDMI data setting in the model, then brings the combo in line through
        /// UpdateHDMIDataCombox.
        /// </summary>
        private void UpdateHdmiData(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.HdmiData, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidHdmiData(num))
                    {
                        mRgbDviHdmiData.HdmiData = num;
                        UpdateHDMIDataCombox(num);
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The combo holds RGB300.HdmiData enum values, so the integer is cast to that enum before
        /// Contains and before selection. A boxed int never equals a boxed enum value, so an uncast
        /// lookup would find nothing. A value the combo does not list is ignored, and so is any
        /// value when the combo is empty.
        /// </summary>
        private void UpdateHDMIDataCombox(int nHdmiData)
        {
            try
            {
                if (IsValidHdmiData(nHdmiData) && ((mComboHDMIData.Items.Count > 0) && mComboHDMIData.Items.Contains((RGB300.HdmiData)nHdmiData)))
                {
                    if (mComboHDMIData.SelectedItem == null)
                    {
                        mComboHDMIData.SelectedItem = (RGB300.HdmiData)nHdmiData;
                    }
                    else
                    {
                        RGB300.HdmiData data = (RGB300.HdmiData)mComboHDMIData.SelectedItem;
                        // The selected enum is cast back to int so it can be compared with the
                        // reply. The selection is rewritten only on a real difference.
                        if (((int)data) != nHdmiData)
                        {
                            mComboHDMIData.SelectedItem = (RGB300.HdmiData)nHdmiData;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stores the audio delay, then moves the track bar if it shows a different value. If the
        /// value lies outside the track bar's Minimum..Maximum, WinForms throws
        /// ArgumentOutOfRangeException. That exception is logged, and the model keeps the new
        /// value.
        /// </summary>
        private void UpdateAudioDelay(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.AudioDelay, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidAudioDelay(num))
                    {
                        mRgbDviHdmiData.AudioDelay = num;
                        if (trackBarAudioDelay.Value != mRgbDviHdmiData.AudioDelay)
                        {
                            trackBarAudioDelay.Value = mRgbDviHdmiData.AudioDelay;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles a two-part reply separated by '*': the input video format, then the overscan
        /// setting. Both parts must parse as integers before anything is applied. Range checks
        /// happen in UpdateOverScanDataControl.
        /// </summary>
        private void UpdateOverScan(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.OverScan, '*');
                if ((strArray != null) && (strArray.Length >= 2))
                {
                    int nInpVidFormat = 0;
                    int result = 0;
                    bool flag = int.TryParse(strArray[0], out nInpVidFormat);
                    bool flag2 = int.TryParse(strArray[1], out result);
                    if (flag && flag2)
                    {
                        UpdateOverScanDataControl(nInpVidFormat, result);
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Routes the overscan value by format: 1 updates the RGB setting and 2 updates the YUV
        /// setting. Other valid formats are ignored. The value is used directly as the combo index,
        /// guarded by the item count. Example: the reply "2*3" stores YUVOverScan = 3 and selects
        /// index 3 of comboYUVOverScan if it has at least four items.
        /// </summary>
        private void UpdateOverScanDataControl(int nInpVidFormat, int nOverScanPercent)
        {
            try
            {
                if (IsValidFormat(nInpVidFormat) && IsValidOverScanPercent(nOverScanPercent))
                {
                    int num = nInpVidFormat;
                    if (num == 1)
                    {
                        mRgbDviHdmiData.RGBOverScan = nOverScanPercent;
                        if (nOverScanPercent < comboRGBOverScan.Items.Count)
                        {
                            comboRGBOverScan.SelectedIndex = nOverScanPercent;
                        }
                    }
                    else if (num == 2)
                    {
                        mRgbDviHdmiData.YUVOverScan = nOverScanPercent;
                        if (nOverScanPercent < comboYUVOverScan.Items.Count)
                        {
                            comboYUVOverScan.SelectedIndex = nOverScanPercent;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Overscan values share the range table of the OverScan command through IsValidValue.
        /// </summary>
        private bool IsValidOverScanPercent(int nOverScanPercent)
        {
            return IsValidValue(CmdName.OverScan, nOverScanPercent);
        }

        /// <summary>
        /// Stores the device's input-preset occupancy flags. The reply text is trimmed and kept as
        /// ASCII bytes, one per preset slot, and is stored only if every byte is the character '0'
        /// or '1'.
        /// </summary>
        private void UpdateViewInputPresets(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ViewInputPresets) && (mRgbDviHdmiData != null))
                {
                    byte[] inputPresetBytes = Encoding.ASCII.GetBytes(respData.RxData.Trim());
                    if (IsValidPresetMemFlags(inputPresetBytes, 0x10))
                    {
                        mRgbDviHdmiData.InputPresetsArray = inputPresetBytes;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns true only for a non-empty array in which every byte is 0x30 or 0x31 (the ASCII
        /// characters '0' and '1'). It returns false at the first other byte. A null or empty array
        /// returns false because flag keeps its initial value. Example: "0110" passes, while "01x"
        /// fails when it reaches 'x'.
        /// </summary>
        private bool IsValidPresetMemFlags(byte[] inputPresetBytes, int nLenght)
        {
            bool flag = false;
            try
            {
                if ((inputPresetBytes != null) && (inputPresetBytes.Length > 0))
                {
                    foreach (byte num in inputPresetBytes)
                    {
                        flag = (num == 0x30) || (num == 0x31);
                        if (!flag)
                        {
                            return flag;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                flag = false;
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
            return flag;
        }

        /// <summary>
        /// Treats a valid acknowledgement of auto-image as the cue to read back the settings that
        /// auto-image may have changed. The read-back is skipped while another query sequence is
        /// running, so the two sequences do not overlap.
        /// </summary>
        private void UpdateExecuteAutoImage(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ExecuteAutoImage))
                {
                    if (!IsQueryInProgress())
                    {
                        QueryAutoImageRelatedInfo();
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The menu-duration control holds strings, so the comparison and the selection both use
        /// MenuDurationString of the number. A null SelectedItem casts to a null string, never
        /// equals the formatted value, and so always triggers a selection.
        /// </summary>
        private void UpdateMenuDuration(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.MenuDuration, '\0');
                int menuDuration = 0;
                if ((((strArray != null) && (strArray.Length >= 1)) && int.TryParse(strArray[0], out menuDuration)) && IsValidDuration(menuDuration))
                {
                    mRgbDviHdmiData.MenuDuration = menuDuration;
                    if (((string)numUpDownMenuDuration.SelectedItem) != MenuDurationString(menuDuration))
                    {
                        numUpDownMenuDuration.SelectedItem = MenuDurationString(menuDuration);
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Menu duration shares the MenuDuration command's range table through IsValidValue.
        /// </summary>
        private bool IsValidDuration(int duration)
        {
            return IsValidValue(CmdName.MenuDuration, duration);
        }

        /// <summary>
        /// After the device confirms that it recalled an input preset, this waits and then queries
        /// the settings that preset affects. The wait runs on the UI thread, so the form does not
        /// respond for those 500 ms. No re-query happens while another query sequence is running.
        /// </summary>
        private void UpdateRecallInputPresets(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.RecallInpPreset, '\0');
                if ((((strArray != null) && (strArray.Length >= 1)) && !string.IsNullOrEmpty(strArray[0])) && !IsQueryInProgress())
                {
                    System.Threading.Thread.Sleep(500);
                    QueryInputPresetRelatedInfo();
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same pattern as the input-preset recall, with a 100 ms wait on the UI thread before the
        /// user-preset settings are queried again.
        /// </summary>
        private void UpdateRecallUserPresets(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.RecallUserPreset, '\0');
                if ((((strArray != null) && (strArray.Length >= 1)) && !string.IsNullOrEmpty(strArray[0])) && !IsQueryInProgress())
                {
                    System.Threading.Thread.Sleep(100);
                    QueryUserPresetRelatedInfo();
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// On a valid system-reset acknowledgement, sets every user-preset slot of the selected
        /// input to 0 and disables the recall button. It then starts a re-query of the reset
        /// settings with the argument 0x7d0 (2000). The query is started even when the model is
        /// null.
        /// </summary>
        private void UpdateSystemReset(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.SystemReset))
                {
                    if (mRgbDviHdmiData != null)
                    {
                        for (int i = 0; i < mRgbDviHdmiData.SelectedInput.UserPresetArray.Length; i++)
                        {
                            if ((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedInput != null))
                            {
                                mRgbDviHdmiData.SelectedInput.UserPresetArray[i] = 0;
                            }
                        }
                        btnRecallUserPreset.Enabled = false;
                    }
                    QueryDeviceResettings(0x7d0);
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A valid acknowledgement of the picture/image position and size reset starts the matching
        /// re-query, with the same 0x7d0 (2000) argument used after a system reset.
        /// </summary>
        private void UpdateResetPicImgPosSize(RespEntry respData)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respData, CmdName.ResetPicImgPosSize))
                {
                    QueryResetPicImgPosSize(0x7d0);
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Preset numbers in the reply are 1-based, so preset n marks slot n - 1 as saved with
        /// ASCII '1' (0x31), the same form that ViewInputPresets stores. Example: saving preset 3
        /// sets InputPresetsArray[2]. An index outside the array throws, and that exception is
        /// logged.
        /// </summary>
        private void UpdateSavedInputPresets(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.SaveInpPreset, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidInpPreset(num))
                    {
                        mRgbDviHdmiData.InputPresetsArray[num - 1] = 0x31;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same 1-based slot marking as for input presets, but written into the selected input's
        /// UserPresetArray. Nothing happens when no input is selected.
        /// </summary>
        private void UpdateSaveUserPresets(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.SaveUserPreset, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if ((flag && IsValidUserPreset(num)) && (mRgbDviHdmiData.SelectedInput != null))
                    {
                        mRgbDviHdmiData.SelectedInput.UserPresetArray[num - 1] = 0x31;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// User-preset numbers are checked against the SaveUserPreset range table.
        /// </summary>
        private bool IsValidUserPreset(int nPreset)
        {
            return IsValidValue(CmdName.SaveUserPreset, nPreset);
        }

        /// <summary>
        /// Gives the upper limit for the horizontal-start setting. The limit is 255 when the
        /// selected input's video type is 1 or 2. For any other type, or when there is no model or
        /// no selected input, it is 127.
        /// </summary>
        public int GetHorzStartMax()
        {
            int num = 127;
            try
            {
                if ((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedInput != null))
                {
                    switch (mRgbDviHdmiData.SelectedInput.InpVidType)
                    {
                        case 1:
                        case 2:
                            num = 255;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
            return num;
        }

        /// <summary>
        /// Gives the upper limit for the vertical-start setting. As with the horizontal limit, it
        /// is 255 for input video types 1 and 2. Otherwise, including when no input is selected, it
        /// is 93.
        /// </summary>
        public int GetVertStartMax()
        {
            int num = 93;
            try
            {
                if ((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedInput != null))
                {
                    switch (mRgbDviHdmiData.SelectedInput.InpVidType)
                    {
                        case 1:
                        case 2:
                            num = 255;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
            return num;
        }

        /// <summary>
        /// Executive-mode reply: same store-then-sync pattern as power-save mode. The 0/1 value
        /// goes into the model, and the checkbox changes only if its state differs.
        /// </summary>
        public void UpdateExeMode(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.ExeMode, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidOnOff(num))
                    {
                        mRgbDviHdmiData.ExecutiveMode = num;
                        int num2 = Convert.ToInt32(checkExecutiveMode.Checked);
                        if (num != num2)
                        {
                            checkExecutiveMode.Checked = num == 1;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Auto-memory reply: same store-then-sync pattern, using the checkAutoMemories checkbox.
        /// </summary>
        public void UpdateAutoMemory(RespEntry respData)
        {
            try
            {
                string[] strArray = CmdUtility.ParseParams(respData, CmdName.AutoMemory, '\0');
                if ((strArray != null) && (strArray.Length >= 1))
                {
                    int num;
                    bool flag = int.TryParse(strArray[0], out num);
                    if (flag && IsValidOnOff(num))
                    {
                        mRgbDviHdmiData.AutoMemory = num;
                        int num2 = Convert.ToInt32(checkAutoMemories.Checked);
                        if (num2 != num)
                        {
                            checkAutoMemories.Checked = num == 1;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Scans the space-split tokens of an info reply for tagged fields. Each token is matched
        /// against the tags in a fixed order (Vid, Typ, Blk, Pre, Hrt, Vrt), and only the first tag
        /// found applies. The value is the text after that three-character tag. A later token with
        /// the same tag overwrites an earlier one. Tokens with no known tag are skipped.
        /// </summary>
        public void ParseInfoRequestResponses(string[] strRespSplit, ref int nVidInput, ref int nVidType,
            ref int nBlk, ref string strPre, ref double nHrtFreq, ref double nVrtFreq)
        {
            try
            {
                if ((strRespSplit != null) && (strRespSplit.Length > 0))
                {
                    foreach (string str in strRespSplit)
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            str.Trim();
                            int index = str.IndexOf("Vid");
                            if (index >= 0)
                            {
                                // Example: the token "Vid2" gives index 0, and Substring(3) is
                                // "2", so nVidInput becomes 2. TryParse writes 0 to its out
                                // argument when parsing fails, so a tag followed by bad text
                                // resets that ref value to 0 instead of keeping the caller's
                                // default.
                                int.TryParse(str.Substring(index + 3), out nVidInput);
                            }
                            else
                            {
                                index = str.IndexOf("Typ");
                                if (index >= 0)
                                {
                                    int.TryParse(str.Substring(index + 3), out nVidType);
                                }
                                else
                                {
                                    index = str.IndexOf("Blk");
                                    if (index >= 0)
                                    {
                                        int.TryParse(str.Substring(index + 3), out nBlk);
                                    }
                                    else
                                    {
                                        index = str.IndexOf("Pre");
                                        if (index >= 0)
                                        {
                                            // The preset field is kept as raw text, unparsed, so
                                            // the caller can turn it into per-slot flag bytes.
                                            strPre = str.Substring(index + 3);
                                        }
                                        else
                                        {
                                            index = str.IndexOf("Hrt");
                                            if (index >= 0)
                                            {
                                                // Frequencies are parsed as doubles, so a token such
                                                // as "Hrt31.5" yields 31.5.
                                                double.TryParse(str.Substring(index + 3), out nHrtFreq);
                                            }
                                            else
                                            {
                                                index = str.IndexOf("Vrt");
                                                if (index >= 0)
                                                {
                                                    double.TryParse(str.Substring(index + 3), out nVrtFreq);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Applies a space-separated info reply to the model and the UI. It parses the tagged
        /// fields, records the active input, that input's video type and frequencies, video mute
        /// and preset flags, then recomputes which control groups are enabled. Repeated spaces
        /// produce empty tokens, which the parser skips.
        /// </summary>
        public void UpdateInfoRequest(RespEntry respEntry)
        {
            try
            {
                if (CmdUtility.IsValidResponse(respEntry, CmdName.InfoRequest))
                {
                    int nVidInput = 0;
                    int nVidType = 0;
                    // nBlk starts at -1 rather than 0, so a reply with no Blk field is not
                    // mistaken for "mute off".
                    int nBlk = -1;
                    double nHrtFreq = 0.0;
                    double nVrtFreq = 0.0;
                    string strPre = string.Empty;
                    string rxData = respEntry.RxData;
                    string[] strArrayNLen = rxData.Split(new char[] { ' ' });
                    if ((strArrayNLen != null) && (strArrayNLen.Length > 0))
                    {
                        ParseInfoRequestResponses(strArrayNLen, ref nVidInput, ref nVidType, ref nBlk,
                            ref strPre, ref nHrtFreq, ref nVrtFreq);
                    }
                    if (IsValidInput(nVidInput))
                    {
                        mRgbDviHdmiData.VidInputSelect = nVidInput;
                        mRgbDviHdmiData.InputSelect = nVidInput;
                    }
                    else
                    {
                        // With no valid input reported, VidInputSelect becomes 0, which
                        // IsValidInput rejects. InputSelect keeps its previous value.
                        mRgbDviHdmiData.VidInputSelect = 0;
                    }
                    if (IsValidFormat(nVidType) && IsValidInput(nVidInput))
                    {
                        mRgbDviHdmiData.GetInput(nVidInput).InpVidType = nVidType;
                    }
                    if (IsValidOnOff(nBlk))
                    {
                        mRgbDviHdmiData.VidMute = nBlk;
                        checkMuteVideo.Checked = nBlk == 1;
                    }
                    // The preset text is stored as ASCII bytes on the selected input, one byte per
                    // slot. This is only done when the input just recorded is valid, and the
                    // preset buttons are then refreshed from those bytes.
                    if (!string.IsNullOrEmpty(strPre) && ((mRgbDviHdmiData != null) && IsValidInput(mRgbDviHdmiData.VidInputSelect)))
                    {
                        byte[] inputPresetBytes = Encoding.ASCII.GetBytes(strPre);
                        mRgbDviHdmiData.SelectedInput.UserPresetArray = inputPresetBytes;
                        UpdateUserPresetButtons();
                    }
                    SetReadOnlyControls();
                    if (IsValidInput(nVidInput))
                    {
                        mRgbDviHdmiData.GetInput(nVidInput).HorizFrequency = nHrtFreq;
                        mRgbDviHdmiData.GetInput(nVidInput).VertFrequency = nVrtFreq;
                        // A frequency below 10 on either axis, for example 0 when no signal is
                        // present, disables the image and input-settings lists straight away.
                        if ((nHrtFreq < 10) || (nVrtFreq < 10))
                        {
                            lsvImageControls.Enabled = false;
                            lsvInpSettings.Enabled = false;
                        }
                    }
                    // This recomputes the enable state from the selected input's stored
                    // frequencies, mute and freeze, and sets the lists directly, so it decides
                    // their final state.
                    EnableDisableLsvImageCtrlsAndInputSettings();
                    if (IsValidInput(nVidInput))
                    {
                        // Enum.GetName returns null when the type number has no named
                        // RGB300VideoFormat value, which leaves both texts empty.
                        lblOutputFormat.Text = Enum.GetName(typeof(RGB300VideoFormat),
                            mRgbDviHdmiData.GetInput(nVidInput).InpVidType);
                        viewPort.InputStandard = "N/A";
                        viewPort.InputFormat = Enum.GetName(typeof(RGB300VideoFormat),
                            mRgbDviHdmiData.GetInput(nVidInput).InpVidType);

                        // When the input's total and phase pixel values are not usable, both
                        // sampling entries are shown as not available rather than keeping stale
                        // numbers.
                        if (!IsValidTotalAndPhasePixels(nVidInput))
                        {
                            UpdateLsvInpSamplingItem(CmdName.PixelPhase, notAvailable);
                            UpdateLsvInpSamplingItem(CmdName.TotalPixel, notAvailable);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enables the control groups from the selected input's state. flag requires both
        /// frequencies to be strictly above 10 and video not muted, and flag2 also requires freeze
        /// to be off. Zoom/pan only needs flag. Example: a good signal with freeze on leaves
        /// zoom/pan enabled and the image and input-settings lists disabled. A frequency of exactly
        /// 10 disables all three.
        /// </summary>
        private void EnableDisableLsvImageCtrlsAndInputSettings()
        {
            try
            {
                if ((mRgbDviHdmiData != null) && (mRgbDviHdmiData.SelectedInput != null))
                {
                    bool flag = (mRgbDviHdmiData.SelectedInput.VertFrequency > 10) &&
                                (mRgbDviHdmiData.SelectedInput.HorizFrequency > 10) &&
                                (mRgbDviHdmiData.VidMute == 0);
                    bool flag2 = flag && (mRgbDviHdmiData.Freeze == 0);
                    lsvInpSettings.Enabled = flag2;
                    lsvImageControls.Enabled = flag2;
                    lsvImageZoomPan.Enabled = flag;
                }
            }
            catch (Exception exception)
            {
                LogException(exception.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void EnableDisableDataGridViewAudioLevelControls()
        {
        }

        /// <summary>
        /// Inputs are numbered from 1 to mMaxInput inclusive. 0, the value stored when an info
        /// reply has no valid input, fails this check, and so do negative numbers.
        /// </summary>
        public override bool IsValidInput(int input)
        {
            return ((input >= 1) && (input <= mMaxInput));
        }

        /// <summary>
        /// A video format is valid when it lies in the InpVidType command's range table.
        /// </summary>
        public bool IsValidFormat(int format)
        {
            return IsValidValue(CmdName.InpVidType, format);
        }
    }
}
