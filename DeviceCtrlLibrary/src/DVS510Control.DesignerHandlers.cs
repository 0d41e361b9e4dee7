using System;
using System.Linq;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// DVS510Control members that the other parts of the class call and none of them holds: the
    /// designer's event handlers, the advanced-settings list updates and the input button states.
    /// </summary>
    public partial class DVS510Control : DeviceControl
    {
        #region Advanced Settings Lists

        /// <summary>
        /// Returns the editor that the advanced settings lists open over a row of this command.
        /// </summary>
        private Control GetAdvancedSettingControl(CmdName cmdName)
        {
            switch (cmdName)
            {
                case CmdName.AutoMemory:
                case CmdName.IRReceiverEnable:
                case CmdName.PowerAmpLimiter:
                case CmdName.AudioDelay:
                case CmdName.VidMute:
                    return comboAdvancedSettingOnOff;
                case CmdName.AspectRatio:
                    return comboAspectRatio;
                case CmdName.RgbDelay:
                    return numericUpDnRGBDelay;
                case CmdName.SwitchEffect:
                    return comboBoxSwitchEffect;
                case CmdName.PowerSaveMode:
                    return comboPowerSave;
                case CmdName.HdmiData:
                    return comboHDMIData;
                case CmdName.AudioFormat:
                    return comboAudioFormat;
                case CmdName.Bass:
                case CmdName.Treble:
                    return numericUpDnAudioTrebleAndBass;
                case CmdName.AudioLimitOnPowerUp:
                    return numericUpDnAudioLimitOnPowerUp;
                case CmdName.OverScan:
                    return comboOverScan;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Shows a value in the row of the command and in the row's editor. UnsupportedCmd shows
        /// the not-available text, like the other lists of the panel.
        /// </summary>
        private void UpdateLsvAdvVidFunctionsItem(ExtendedListView extendedListView, CmdName cmdName, object objValue)
        {
            try
            {
                ListViewItem item = DVS510Mgr.FindListViewItem(extendedListView, cmdName);
                if (item != null && objValue != null)
                {
                    if ((objValue is int) && ((int)objValue == DeviceStrings.UnsupportedCmd))
                    {
                        item.SubItems[1].Text = DeviceStrings.NotAvailable;
                        extendedListView.Refresh();
                    }
                    else
                    {
                        UpdateAdvancedSettingControl(GetAdvancedSettingControl(cmdName), cmdName, objValue, extendedListView);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Opens the editor of the clicked row. The editor's tag names the row's command, so the
        /// editor's change handlers know what to send.
        /// </summary>
        private void OnLsvAvancedFunctions_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                ExtendedListView listView = sender as ExtendedListView;
                if (listView != null && mDVS510Data != null)
                {
                    CmdName cmdName = GetCmdName(e);
                    Control control = GetAdvancedSettingControl(cmdName);
                    if (control != null)
                    {
                        control.Tag = cmdName;
                        listView.StartEditing(control, e.Item, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the chosen entry for the command of the row being edited. Aspect ratio and audio
        /// format are 1-based on the device (their replies are shown one lower); the output sync
        /// mute row is On for DisabledByAV, as UpdateVidMute shows it.
        /// </summary>
        private void comboAdvancedSettings_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox != null && comboBox.Tag != null && mDVS510Data != null && comboBox.SelectedIndex >= 0)
                {
                    CmdName cmdName = (CmdName)comboBox.Tag;
                    int nValue = comboBox.SelectedIndex;
                    if (cmdName == CmdName.AspectRatio || cmdName == CmdName.AudioFormat)
                    {
                        nValue = comboBox.SelectedIndex + 1;
                    }
                    else if (cmdName == CmdName.VidMute)
                    {
                        nValue = (comboBox.SelectedIndex == (int)OnOff.On) ?
                            (int)DVS510CtrlData.MuteVidType.DisabledByAV : (int)DVS510CtrlData.MuteVidType.Disable;
                    }

                    if (IsValidValue(cmdName, nValue))
                    {
                        switch (cmdName)
                        {
                            case CmdName.AutoMemory:
                                mDVS510Data.SetCmdAutoMemory(nValue);
                                break;
                            case CmdName.AspectRatio:
                                mDVS510Data.SetCmdAspectRatio(nValue);
                                break;
                            case CmdName.SwitchEffect:
                                mDVS510Data.SetCmdSwitchEffect(nValue);
                                break;
                            case CmdName.PowerSaveMode:
                                mDVS510Data.SetCmdPowerSaveMode(nValue);
                                break;
                            case CmdName.IRReceiverEnable:
                                mDVS510Data.SetCmdIRReceiverEnable(nValue);
                                break;
                            case CmdName.HdmiData:
                                mDVS510Data.SetCmdHdmiData(nValue);
                                break;
                            case CmdName.AudioFormat:
                                mDVS510Data.SetCmdAudioFormat(nValue);
                                break;
                            case CmdName.PowerAmpLimiter:
                                mDVS510Data.SetCmdPowerAmpLimiter(nValue);
                                break;
                            case CmdName.AudioDelay:
                                mDVS510Data.SetCmdAudioDelay(nValue);
                                break;
                            case CmdName.VidMute:
                                mDVS510Data.SetCmdVideoMute(nValue);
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
        /// Sends the over-scan for the video format of the row being edited (the format is the
        /// row's value tag, DVS510Mgr.InitLvAdvVidFunctionsControls).
        /// </summary>
        private void comboOverScan_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ListViewItem item = lsvAdvancedVideoSettings.ItemIndex;
                if (item != null && item.SubItems[1].Tag != null && mDVS510Data != null &&
                    IsValidValue(CmdName.OverScan, comboOverScan.SelectedIndex))
                {
                    int nVidFormat = (int)item.SubItems[1].Tag;
                    mDVS510Data.SetCmdOverscan(nVidFormat, comboOverScan.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Input Buttons

        /// <summary>
        /// Input and PIP buttons are usable only for the inputs of this unit.
        /// </summary>
        private void EnableDisableInputAndPIPButtons()
        {
            try
            {
                foreach (Control ctrl in mGroupBoxInputs.Controls)
                {
                    RadioButton button = ctrl as RadioButton;
                    if (button != null)
                    {
                        button.Enabled = IsValidInput(DVS510Mgr.GetInputButtonNumber(button));
                    }
                }

                foreach (Control ctrl in mGroupBoxPipInputs.Controls)
                {
                    RadioButton button = ctrl as RadioButton;
                    int nPipInput = DVS510Mgr.GetPIPButtonNumber(button);
                    if (button != null && nPipInput != 0)
                    {
                        button.Enabled = IsValidInput(nPipInput);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Picture Controls

        private void checkFreeze_Click(object sender, EventArgs e)
        {
            // Checked maps to 1 and unchecked to 0.
            if (mDVS510Data != null)
            {
                mDVS510Data.SetCmdFreeze(Convert.ToInt32(checkFreeze.Checked));
            }
        }

        private void screenOutput_DoubleClick(object sender, EventArgs e)
        {
            // As in DVSControl, a double click on the output view does nothing; the windows are
            // moved by dragging and through their context menus.
        }

        /// <summary>
        /// The horizontal twin of DVSControl's vScrollBarPan_Scroll: 3 pans right, 1 pans left, and
        /// the bar goes back to 2.
        /// </summary>
        private void hScrollBarPan_Scroll(object sender, ScrollEventArgs e)
        {
            ListViewItem lsvItemIdx = lsvImageZoomPan.ItemIndex;
            if ((lsvItemIdx != null) && (lsvItemIdx.Tag != null) && (mDVS510Data != null))
            {
                CmdName cmdName = (CmdName)lsvItemIdx.Tag;
                if (cmdName == CmdName.HorzPan)
                {
                    if (hScrollBarPan.Value == 3)
                        mDVS510Data.SetCmdPanRight();
                    else if (hScrollBarPan.Value == 1)
                        mDVS510Data.SetCmdPanLeft();
                    else
                        return;
                }
                hScrollBarPan.Value = 2;
            }
        }

        private void lsvInpSettings_EnabledChanged(object sender, EventArgs e)
        {
            // Hiding the floating editor keeps it from staying usable over a disabled list.
            if (!lsvInpSettings.Enabled)
            {
                numericUpDnInputSampling.Visible = false;
            }
        }

        private void lsvImageControls_EnabledChanged(object sender, EventArgs e)
        {
            if (!lsvImageControls.Enabled)
            {
                numericUpDnImageCtrls.Visible = false;
            }
        }

        #endregion

        #region IO Configuration Grid

        /// <summary>
        /// A click on a check box cell commits it at once, so its value handler runs on the click.
        /// </summary>
        private void mDataGridViewIOConfig_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && mDataGridViewIOConfig.IsCurrentCellDirty)
                {
                    mDataGridViewIOConfig.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends a grid change for the row's input (row 0 is input 1). Values written while the
        /// panel fills the grid (start-up and queries) send nothing, and a value equal to the one
        /// stored for the input is not sent again.
        /// </summary>
        private void dataGridViewInputConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!mStartUp && mDVS510Data != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    int nInput = e.RowIndex + 1;
                    DVS510Input input = mDVS510Data.GetInput(nInput);
                    object objValue = mDataGridViewIOConfig.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // Under Mono an edited combo cell holds the chosen item's text: the item is found by it.
                    DataGridViewComboBoxCell comboCell = mDataGridViewIOConfig.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                    if (comboCell != null && objValue is string)
                    {
                        objValue = comboCell.Items.Cast<object>().FirstOrDefault(item => item.ToString() == (string)objValue);
                    }
                    switch (mDataGridViewIOConfig.Columns[e.ColumnIndex].Name)
                    {
                        case "ColumnFilmMode":
                            OnFilmModeCellValueChanged(sender, e);
                            break;
                        case "ColumnInputAutoImage":
                            OnAutoImageCellValueChanged(sender, e);
                            break;
                        case "ColumnVideoType":
                            DVS510VideoFormatInfo videoFormat = objValue as DVS510VideoFormatInfo;
                            if (videoFormat != null && input != null && input.InpVidType != videoFormat.VideoFormat &&
                                IsValidValue(CmdName.InpVidType, videoFormat.VideoFormat))
                            {
                                mDVS510Data.SetCmdVidType(nInput, videoFormat.VideoFormat);
                            }
                            break;
                        case "ColumnAudioLevel":
                            if (objValue != null && input != null && nInput == mDVS510Data.AudInputSelect &&
                                Convert.ToInt32(objValue) != input.InpAudGain)
                            {
                                SetAudioGainAndAttenuation(Convert.ToInt32(objValue));
                            }
                            break;
                        case "ColumnEdidEmulation":
                            EdidEmulation edidEmulation = objValue as EdidEmulation;
                            if (edidEmulation != null && mDVS510Data.SelectedOutput != null &&
                                mDVS510Data.SelectedOutput.EdidResol != edidEmulation.EdidId &&
                                IsValidEdidEmulation(edidEmulation.EdidId))
                            {
                                RaiseOnCtrlCmdEvent(CmdName.EDIDEmulation, CmdType.Set,
                                    new object[] { nInput, edidEmulation.EdidId }, false, false);
                            }
                            break;
                        default:
                            break;
                    }
                    mDataGridViewIOConfig.Invalidate();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void dataGridViewInputConfig_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e != null)
            {
                Console.WriteLine(e.Exception.Message + " " + e.ToString());
                // Cancelling stops the grid's default error dialog; the error is only written to
                // the console.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Combo and numeric cell editors commit as soon as a value is chosen, so the value handler
        /// sends it without waiting for the cell to lose the focus.
        /// </summary>
        private void dataGridViewInputConfig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (e != null && e.Control != null)
                {
                    // The grid reuses its editing controls, so each handler is removed before it
                    // is added again.
                    ComboBox comboBox = e.Control as ComboBox;
                    if (comboBox != null)
                    {
                        comboBox.SelectionChangeCommitted -= new EventHandler(dgvEditingControl_ValueCommitted);
                        comboBox.SelectionChangeCommitted += new EventHandler(dgvEditingControl_ValueCommitted);
                    }
                    NumericUpDown numUpDn = e.Control as NumericUpDown;
                    if (numUpDn != null)
                    {
                        numUpDn.ValueChanged -= new EventHandler(dgvEditingControl_ValueCommitted);
                        numUpDn.ValueChanged += new EventHandler(dgvEditingControl_ValueCommitted);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void dgvEditingControl_ValueCommitted(object sender, EventArgs e)
        {
            if (mDataGridViewIOConfig.IsCurrentCellDirty)
            {
                mDataGridViewIOConfig.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        #endregion
    }
}
