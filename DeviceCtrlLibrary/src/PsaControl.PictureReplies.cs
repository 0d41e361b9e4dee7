/*
 * Turns device replies (RespEntry) into model values and control states for PsaControl. Each
 * Update handler follows the same path: it checks the reply with IsValidResponse, strips the RxTag
 * prefix from RxData, and parses either one integer or two integers split by
 * DeviceStrings.AsterikDelimeter. It then range-checks the value where a validator exists, stores
 * it in psaOutput, psaData or a per-input PsaInput, and mirrors it into a combo box, check box,
 * numeric control, grid cell or list-view item. A valid reply removes its pending entry from
 * psaCmds through ClearCmd, and an invalid one goes to HandleInvalidResp. Resolution and rate
 * replies run PopulateRate before SetCurRate, which matches combo box text back to numbers through
 * GetNumericRate. Parse offsets and the EDID resolution limit depend on IsAnnotator and
 * FirmwareVersion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DeviceCtrlLibrary
{
    public partial class PsaControl : DeviceControl
    {
        #region Other Methods
        /// <summary>
        /// Gets numeric refresh rate.
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        private int GetNumericRate(string rate)
        {
            int numRate = -1;
            try
            {
                // The table maps each rate display string from DeviceStrings to its PsaRate value
                // as an int. It is rebuilt on every call, and SetCurRate calls this method once
                // per combo box item it visits.
                Hashtable htblRate = new Hashtable()
                {
                      {DeviceStrings.RateNone, (int)PsaRate.None},
                      {DeviceStrings.Rate23P98, (int)PsaRate.Rate23P98Hz},
                      {DeviceStrings.Rate24, (int)PsaRate.Rate24Hz},
                      {DeviceStrings.Rate25, (int)PsaRate.Rate25Hz},
                      {DeviceStrings.Rate29P97, (int)PsaRate.Rate29P97Hz},
                      {DeviceStrings.Rate30, (int)PsaRate.Rate30Hz},
                      {DeviceStrings.Rate50, (int)PsaRate.Rate50Hz},
                      {DeviceStrings.Rate59P94, (int)PsaRate.Rate59P94Hz},
                      {DeviceStrings.Rate60, (int)PsaRate.Rate60Hz},
                      {DeviceStrings.Rate75, (int)PsaRate.Rate75Hz},
                };

                // The Hashtable indexer returns null for a string that is not a key, and unboxing
                // null to int throws NullReferenceException. A null rate makes the indexer throw
                // ArgumentNullException. For example, DeviceStrings.Rate60 returns
                // (int)PsaRate.Rate60Hz.
                numRate = (int)htblRate[rate];
            }
            catch (Exception ex)
            {
                numRate = -1;
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                // The exception is logged and rethrown, so the -1 assigned above is never
                // returned. The method either returns a table value or throws to its caller.
                throw;
            }
            return numRate;
        }

        /// <summary>
        /// Sets current rate.
        /// </summary>
        /// <param name="cmBoxRate"></param>
        /// <param name="rate"></param>
        private void SetCurRate(ComboBox cmBoxRate, int rate)
        {
            // Holds the position that FindString reports for the Rate60 entry; FindString gives -1
            // when no item starts with that text.
            int index = -1;
            try
            {
                // When the combo box is null or IsValidRate rejects the number, nothing is
                // selected and the current selection stays.
                if (cmBoxRate != null && this.IsValidRate(rate))
                {
                    // Items are compared by turning each item's text back into a number with
                    // GetNumericRate. Every item visited must therefore be a string present in
                    // that table; otherwise the cast or lookup throws, and the exception is
                    // rethrown below.
                    for (int i = 0; i < cmBoxRate.Items.Count; i++)
                    {
                        if (rate == GetNumericRate((string)cmBoxRate.Items[i]))
                        {
                            if (cmBoxRate.Items.Count > 0)
                            {
                                // On the first match the item is selected and the loop stops, so
                                // later items are never looked at.
                                cmBoxRate.SelectedIndex = i;
                            }
                            break;
                        }
                        else
                        {
                            // Each non-matching item visited before the match resets the selection
                            // to a fallback: the Rate60 item if it sits above index 0, else item
                            // 0. Example: for items built from Rate50, Rate59P94, Rate60 and
                            // Rate75 and a rate of Rate75Hz, items 0 to 2 each select index 2,
                            // then item 3 matches and selects 3. With no match, the fallback
                            // remains.
                            index = cmBoxRate.FindString(DeviceStrings.Rate60);
                            if (index > 0)
                            {
                                cmBoxRate.SelectedIndex = index;
                            }
                            else
                            {
                                // Reached when FindString returns -1 or 0; both cases end with the
                                // first item selected.
                                cmBoxRate.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // An ArgumentOutOfRangeException is only logged, and whatever selection was made
                // so far stays. Every other exception is logged and rethrown.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Updates Resolution and Rate.
        /// </summary>
        /// <param name="resRateResp"></param>
        private void UpdateResolRate(RespEntry resRateResp)
        {
            // Both values stay -1 when the reply has fewer than two fields, and the range checks
            // below then reject them.
            int res = -1;
            int rate = -1;

            try
            {
                // Only replies that IsValidResponse accepts are parsed. Any other reply goes to
                // HandleInvalidResp in the else branch.
                if (this.IsValidResponse(resRateResp))
                {
                    string data = resRateResp.RxData;
                    // Removes the RxTag prefix from RxData and splits the rest with the
                    // regular-expression pattern DeviceStrings.AsterikDelimeter. If RxData is
                    // shorter than RxTag, Remove throws ArgumentOutOfRangeException, which is
                    // caught at the end of the method.
                    string[] data1 = Regex.Split(
                        data.Remove(0, resRateResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        // The first field is the resolution code and the second the rate, so
                        // fields "12" and "8" give res 12 and rate 8. int.TryParse writes 0 for a
                        // non-numeric field, so such a field reaches the range checks as 0, not
                        // -1. Any fields after the second are ignored.
                        int.TryParse(data1[0], out res);
                        int.TryParse(data1[1], out rate);
                    }

                    // Both values must pass before the model or the controls change. If either
                    // fails, nothing is updated, but the pending command is still cleared below.
                    if (this.IsValidResolution(res) && this.IsValidRate(rate))
                    {
                        if (psaOutput != null)
                        {
                            // The model is written before any control changes, so an exception
                            // while updating a control leaves psaOutput already holding the new
                            // pair.
                            psaOutput.Resol = res;
                            psaOutput.Rate = rate;

                            // update resolution and rate
                            if (this.DicOutputResolution.ContainsKey(res))
                            {
                                // Selects the display entry mapped to this resolution code. If
                                // DicOutputResolution has no such key, cmbResolution keeps its
                                // current item, yet the rate list is still rebuilt for the new
                                // code.
                                cmbResolution.SelectedItem = DicOutputResolution[res];
                            }
                            // PopulateRate must refill cmbRate for the new resolution before
                            // SetCurRate runs, because SetCurRate can only select among items
                            // already in the list.
                            this.PopulateRate(res, cmbRate);
                            this.SetCurRate(this.cmbRate, rate);

                            // The preview viewport is maintained only when IsAnnotator is false.
                            if (!this.IsAnnotator())
                            {
                                // update the viewport of the preview area
                                this.GetResolutionSizeAndScale(psaOutput.Resol);

                                // GetResolutionSizeAndScale has just been run with the stored
                                // resolution. The video viewport is then redrawn for psaData's
                                // current InputSelect and PipMode; this step is skipped when
                                // psaData is null.
                                if (this.psaData != null)
                                {
                                    int input = this.psaData.InputSelect;
                                    int pipMode = this.psaData.PipMode;
                                    this.UpdateViewPortVideo(input, pipMode);
                                }                     
                            }

                            // A count is never negative, so image controls are queried whenever
                            // zero or one command is pending. With more commands pending,
                            // QueryImageControls is not called from here.
                            if (this.psaCmds.Count >= 0 && this.psaCmds.Count <= 1)
                            {
                                this.QueryImageControls();
                            }
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // The ResolRate command is cleared for every valid reply while commands
                        // are pending, whether or not the values passed the range checks.
                        this.ClearCmd(CmdName.ResolRate);
                    }
                }
                else
                {
                    // This handler passes true to HandleInvalidResp; every other handler here
                    // passes false.
                    HandleInvalidResp(resRateResp, true);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Only ArgumentOutOfRangeException is caught, for example from Remove or from a
                // combo box index. Other exceptions, such as one rethrown by SetCurRate, leave the
                // method.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates EDID Resolution and Rate.
        /// </summary>
        /// <param name="resRateResp"></param>
        private void UpdateEdidResolRate(RespEntry resRateResp)
        {
            // Parses the same two-field layout as UpdateResolRate, but writes the EDID fields and
            // EDID controls and skips the viewport and image-control steps.
            int res = -1;
            int rate = -1;

            try
            {
                if (this.IsValidResponse(resRateResp))
                {
                    string data = resRateResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, resRateResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out res);
                        int.TryParse(data1[1], out rate);
                    }

                    // The resolution is checked with IsValidEdidResolution, whose upper limit
                    // depends on device type and firmware. The rate uses the same IsValidRate as
                    // the output path.
                    if (this.IsValidEdidResolution(res) && this.IsValidRate(rate))
                    {
                        if (psaOutput != null)
                        {
                            // Both EDID values are stored before DicEdidEmulation is consulted, so
                            // an unmapped code is still kept in psaOutput.
                            psaOutput.EdidResol = res;
                            psaOutput.EdidRate = rate;

                            // update resolution and rate
                            if (this.DicEdidEmulation.ContainsKey(res))
                            {
                                // If DicEdidEmulation lacks the code, cmbEdidResolution keeps its
                                // current item.
                                cmbEdidResolution.SelectedItem = DicEdidEmulation[res];
                            }
                            // The rate list is refilled for the new EDID resolution first, so
                            // SetCurRate can find the reported rate among the new items.
                            this.PopulateRate(res, cmbEdidRate);
                            this.SetCurRate(this.cmbEdidRate, rate);
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // The EDIDEmulation command is cleared for every valid reply while
                        // commands are pending, even when the values were rejected.
                        this.ClearCmd(CmdName.EDIDEmulation);
                    }
                }
                else
                {
                    this.HandleInvalidResp(resRateResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Validates EDID resolution value.
        /// </summary>
        /// <param name="resol"></param>
        /// <returns></returns>
        private bool IsValidEdidResolution(int resol)
        {
            // The lower bound is 0 in every branch; only the upper bound changes with IsAnnotator
            // and FirmwareVersion.
            bool isValid = false;

            if (this.IsAnnotator())
            {
                // For annotator devices at firmware 2.07 or later, the limit is one below
                // USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue.
                if (FirmwareVersion >= 2.07)
                {
                    isValid = (0 <= resol && resol <= PsaControl.USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue - 1);
                }
                else
                {
                    // Annotator devices below firmware 2.07 accept up to
                    // MaximumOutputResolutionSISValue.
                    isValid = (0 <= resol && resol <= PsaControl.MaximumOutputResolutionSISValue);
                }
            }
            else
            {
                // Other devices use three tiers: 1.09 and later accept up to the USP1280x960
                // constant; 1.02 up to below 1.09 accept one past MaximumOutputResolutionSISValue;
                // older firmware accepts up to MaximumOutputResolutionSISValue. Example: firmware
                // 1.05 accepts 0 through MaximumOutputResolutionSISValue + 1.
                if (FirmwareVersion >= 1.09)
                {
                    isValid = (0 <= resol && resol <= PsaControl.USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue);
                }
                else if (FirmwareVersion >= 1.02)
                {
                    isValid = (0 <= resol && resol <= PsaControl.MaximumOutputResolutionSISValue + 1);
                }
                else
                {
                    isValid = (0 <= resol && resol <= PsaControl.MaximumOutputResolutionSISValue);
                }
            }

            return isValid;
        }

        /// <summary>
        /// Validates output type value.
        /// </summary>
        /// <param name="syncFormat"></param>
        /// <returns></returns>
        private bool IsValidOutpSyncFormat(int syncFormat)
        {
            // Accepts 0 through 3 inclusive. UpdateOutpSyncFormat uses the value directly as the
            // cmbOutpType index.
            return (0 <= syncFormat && syncFormat <= 3);
        }

        /// <summary>
        /// Updates Output Sync Format.
        /// </summary>
        /// <param name="outpSyncResp"></param>
        private void UpdateOutpSyncFormat(RespEntry outpSyncResp)
        {
            int syncFormat = -1;

            try
            {
                if (this.IsValidResponse(outpSyncResp))
                {
                    string data = outpSyncResp.RxData;
                    // The value is the text after the tag. Substring throws
                    // ArgumentOutOfRangeException when RxData is shorter than RxTag, and a
                    // non-numeric remainder parses to 0, which counts as a valid format.
                    int.TryParse(data.Substring(outpSyncResp.RxTag.Length), out syncFormat);

                    if (psaOutput != null && this.IsValidOutpSyncFormat(syncFormat))
                    {
                        psaOutput.SyncFormat = syncFormat;
                        // If cmbOutpType has fewer items than the value needs, SelectedIndex
                        // throws ArgumentOutOfRangeException. The model already holds the new
                        // value when that happens, and the exception is only logged.
                        cmbOutpType.SelectedIndex = syncFormat;

                        // Format 0 enables the polarity selector, and formats 1 to 3 disable it.
                        // UpdateOutpPolarity still sets cmbPolarity's index while it is disabled.
                        if (syncFormat > 0)
                        {
                            // disable cmbPolarity
                            cmbPolarity.Enabled = false;
                        }
                        else
                        {
                            // enable cmbPolarity
                            cmbPolarity.Enabled = true;
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // The pending OutpSyncFormat command is cleared after any valid reply,
                        // including one whose value was out of range.
                        this.ClearCmd(CmdName.OutpSyncFormat);
                    }
                }
                else
                {
                    this.HandleInvalidResp(outpSyncResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Validates output sync polarity value.
        /// </summary>
        /// <param name="polarity"></param>
        /// <returns></returns>
        private bool IsValidOutpPolarity(int polarity)
        {
            // Accepts 0 through 3 inclusive, used directly as the cmbPolarity index.
            return (0 <= polarity && polarity <= 3);
        }

        /// <summary>
        /// Updates Output Sync Polarity.
        /// </summary>
        /// <param name="outpPolarityResp"></param>
        private void UpdateOutpPolarity(RespEntry outpPolarityResp)
        {
            int polarity = -1;

            try
            {
                if (this.IsValidResponse(outpPolarityResp))
                {
                    string data = outpPolarityResp.RxData;
                    // Parses the text after the tag; a non-numeric remainder becomes 0, which is
                    // accepted as polarity 0.
                    int.TryParse(data.Substring(outpPolarityResp.RxTag.Length), out polarity);

                    if (psaOutput != null && this.IsValidOutpPolarity(polarity))
                    {
                        psaOutput.Polarity = polarity;
                        // An index beyond cmbPolarity's items throws ArgumentOutOfRangeException
                        // after psaOutput.Polarity is already set.
                        cmbPolarity.SelectedIndex = polarity;
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.OutpPolarity);
                    }
                }
                else
                {
                    this.HandleInvalidResp(outpPolarityResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Validates test pattern value.
        /// </summary>
        /// <param name="tPattern"></param>
        /// <returns></returns>
        private bool IsValidTestPattern(int tPattern)
        {
            // Accepts 0 through 14, which is 15 values. UpdateTestPattern uses the value as an
            // index into both cmbTestPattern and testPatternImages, so each needs at least 15
            // entries.
            return (0 <= tPattern && tPattern <= 14);
        }

        /// <summary>
        /// Updates Test Pattern.
        /// </summary>
        /// <param name="testPatternResp"></param>
        private void UpdateTestPattern(RespEntry testPatternResp)
        {
            int tPattern = -1;

            try
            {
                if (this.IsValidResponse(testPatternResp))
                {
                    string data = testPatternResp.RxData;
                    // A non-numeric remainder parses to 0 and selects pattern 0.
                    int.TryParse(data.Substring(testPatternResp.RxTag.Length), out tPattern);

                    if (psaOutput != null && this.IsValidTestPattern(tPattern))
                    {
                        psaOutput.TestPattern = tPattern;
                        cmbTestPattern.SelectedIndex = tPattern;

                        // Pattern 9 places the preview picture box at Y 58; every other pattern
                        // places it at Y 48. X stays unchanged.
                        if (tPattern == 9)
                        {
                            pictureBoxTestPattern.Location = new Point(pictureBoxTestPattern.Location.X, 58);
                        }
                        else
                        {
                            pictureBoxTestPattern.Location = new Point(pictureBoxTestPattern.Location.X, 48);
                        }

                        // The preview image uses the same index as the combo box, so the two
                        // always show the same pattern.
                        pictureBoxTestPattern.Image = this.testPatternImages[tPattern];

                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // The TestPattern command is cleared after any valid reply while commands
                        // are pending.
                        this.ClearCmd(CmdName.TestPattern);
                    }

                }
                else
                {
                    this.HandleInvalidResp(testPatternResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Auto Memory Settings.
        /// </summary>
        /// <param name="autoMemResp"></param>
        private void UpdateAutoMemory(RespEntry autoMemResp)
        {
            int autoMemory = -1;

            try
            {
                if (this.IsValidResponse(autoMemResp))
                {
                    string data = autoMemResp.RxData;
                    // There is no range check here: the parsed number is stored as is, and a parse
                    // failure stores 0.
                    int.TryParse(data.Substring(autoMemResp.RxTag.Length), out autoMemory);

                    if (psaData != null)
                    {
                        psaData.AutoMemory = autoMemory;
                        // Convert.ToBoolean on an int is true for any nonzero value, so 1 and 2
                        // both check the box and 0 clears it.
                        bool autoMem = Convert.ToBoolean(autoMemory);
                        chbAutoMemory.Checked = autoMem;
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // The AutoMemory command is cleared after a valid reply even when psaData
                        // is null and nothing was updated.
                        this.ClearCmd(CmdName.AutoMemory);
                    }
                }
                else
                {
                    this.HandleInvalidResp(autoMemResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Film Mode Settings.
        /// </summary>
        /// <param name="filmModeResp"></param>
        private void UpdateFilmMode(RespEntry filmModeResp)
        {
            int input = -1;
            int mode = -1;

            try
            {
                if (this.IsValidResponse(filmModeResp))
                {
                    string data = filmModeResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, filmModeResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    // The first field is the input number and the second the film mode; with fewer
                    // than two fields, only the command clearing below happens.
                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        int.TryParse(data1[1], out mode);

                        // psaData.GetInput returns the input object, which is cast to PsaInput. A
                        // null result skips the model and grid updates, but the command is still
                        // cleared.
                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.FilmMode = mode;
                            // Any nonzero mode shows as checked in the grid's colFilmMode cell.
                            bool filmMode = Convert.ToBoolean(mode);

                            // Grid rows are indexed by input - 1, so input 1 is row 0. An input
                            // number with no matching row throws ArgumentOutOfRangeException after
                            // psaInput.FilmMode is already stored; the exception is caught and
                            // logged.
                            if (dgvInpConfig.CurrentCell != null)
                            {
                                int rowIndex = dgvInpConfig.CurrentCell.RowIndex;

                                // When the current cell is on this input's row, colInput is
                                // selected, the value is written, and then colFilmMode is
                                // selected. For other rows, or when there is no current cell, only
                                // the value is written.
                                if (rowIndex == (input - 1))
                                {
                                    dgvInpConfig.Rows[input - 1].Cells["colInput"].Selected = true;
                                    dgvInpConfig.Rows[input - 1].Cells["colFilmMode"].Value = filmMode;
                                    dgvInpConfig.Rows[input - 1].Cells["colFilmMode"].Selected = true;
                                }
                                else
                                {
                                    dgvInpConfig.Rows[input - 1].Cells["colFilmMode"].Value = filmMode;
                                }
                            }
                            else
                            {
                                dgvInpConfig.Rows[input - 1].Cells["colFilmMode"].Value = filmMode;
                            }
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.FilmMode);
                    }
                }
                else
                {
                    this.HandleInvalidResp(filmModeResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Switch Effect Settings.
        /// </summary>
        /// <param name="switchEffectResp"></param>
        private void UpdateSwitchEffect(RespEntry switchEffectResp)
        {
            int switchEffect = -1;

            try
            {
                if (this.IsValidResponse(switchEffectResp))
                {
                    string data = switchEffectResp.RxData;
                    // The value is stored without a range check, and a parse failure stores 0.
                    int.TryParse(data.Substring(switchEffectResp.RxTag.Length), out switchEffect);

                    if (psaData != null)
                    {
                        psaData.SwitchEffect = switchEffect;
                        // When PartNumber contains "60-1055", the value is shown as a
                        // cmbSwitchEffect index, and an index beyond its items throws
                        // ArgumentOutOfRangeException, which is caught below. Otherwise the value
                        // is shown as a check box that is checked for any nonzero value.
                        if (this.PartNumber.Contains("60-1055"))
                        {
                            cmbSwitchEffect.SelectedIndex = switchEffect;
                        }
                        else
                        {
                            bool fadeEffect = Convert.ToBoolean(switchEffect);
                            chbSwitchEffect.Checked = fadeEffect;
                            
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.SwitchEffect);
                    }
                }
                else
                {
                    this.HandleInvalidResp(switchEffectResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates MTP Pre-Peaking Settings.
        /// </summary>
        /// <param name="prePeakingResp"></param>
        private void UpdateMtpPrePeaking(RespEntry prePeakingResp)
        {
            int prePeaking = -1;

            try
            {
                if (this.IsValidResponse(prePeakingResp))
                {
                    string data = prePeakingResp.RxData;
                    // A parse failure stores 0, which clears the check box.
                    int.TryParse(data.Substring(prePeakingResp.RxTag.Length), out prePeaking);

                    if (psaData != null)
                    {
                        psaData.MtpPrePeaking = prePeaking;
                        bool prePeakingMode = Convert.ToBoolean(prePeaking);
                        // Checked for any nonzero value, with no range check on the stored number.
                        chbMtpPrePeaking.Checked = prePeakingMode;
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.MtpPrePeaking);
                    }
                }
                else
                {
                    this.HandleInvalidResp(prePeakingResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates RGB Delay Settings.
        /// </summary>
        /// <param name="rgbDelayResp"></param>
        private void UpdateRgbDelay(RespEntry rgbDelayResp)
        {
            int rgbDelay = -1;

            try
            {
                if (this.IsValidResponse(rgbDelayResp))
                {
                    string data = rgbDelayResp.RxData;
                    // The device reports the delay in tenths, stored as an integer.
                    int.TryParse(data.Substring(rgbDelayResp.RxTag.Length), out rgbDelay);

                    if (psaData != null)
                    {
                        psaData.RgbDelay = rgbDelay;

                        // Converts to the displayed unit by dividing by 10 in floating point, so
                        // 25 becomes 2.5 and 7 becomes 0.7.
                        double rgbDelayVal = (double)rgbDelay / 10;
                        String rgbDelayStr = String.Format("{0:0.0}", rgbDelayVal);
                        
                        // While mouseDown is set, psaData.RgbDelay still changes but the numeric
                        // control keeps its value. A value outside the control's Minimum..Maximum
                        // makes NumericUpDown throw ArgumentOutOfRangeException, which is caught
                        // below.
                        if (!this.mouseDown)
                        {
                            numUpDownRgbDelay.Value = (decimal)rgbDelayVal;
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // The RgbDelay command is cleared after a valid reply, including one
                        // received while mouseDown is set.
                        this.ClearCmd(CmdName.RgbDelay);
                    }
                }
                else
                {
                    this.HandleInvalidResp(rgbDelayResp, false);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Color Settings.
        /// </summary>
        /// <param name="colorResp"></param>
        private void UpdateColor(RespEntry colorResp)
        {
            int input = -1;
            int color = -1;
            try
            {
                if (this.IsValidResponse(colorResp))
                {
                    string data = colorResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, colorResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    // The first field is the input number and the second the color value; parse
                    // failures give 0 for either.
                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        int.TryParse(data1[1], out color);

                        // Only the PsaInput returned for the reported input is changed; a null
                        // result leaves the model and list view as they are.
                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.Color = color;
                            // CleanLsvImageItem receives the whole reply before UpdateLsvImageItem
                            // writes the new value into the Color item.
                            this.CleanLsvImageItem(colorResp);
                            this.UpdateLsvImageItem(CmdName.Color, color);
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // The Color command is cleared after a valid reply whether or not the
                        // input was found.
                        this.ClearCmd(CmdName.Color);
                    }
                }
                else
                {
                    this.HandleInvalidResp(colorResp, false);
                    // An invalid reply, after HandleInvalidResp, makes the Color item show the
                    // notAvailable marker instead of a number.
                    this.UpdateLsvImageItem(CmdName.Color, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Tint Settings.
        /// </summary>
        /// <param name="tintResp"></param>
        private void UpdateTint(RespEntry tintResp)
        {
            int input = -1;
            int tint = -1;
            try
            {
                if (this.IsValidResponse(tintResp))
                {
                    string data = tintResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, tintResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        // A non-numeric tint field parses to 0 and is stored without a range
                        // check.
                        int.TryParse(data1[1], out tint);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.Tint = tint;
                            this.CleanLsvImageItem(tintResp);
                            // The stored tint is shown unchanged in the Tint list-view item, after
                            // CleanLsvImageItem has handled the reply.
                            this.UpdateLsvImageItem(CmdName.Tint, tint);
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.Tint);
                    }
                }
                else
                {
                    this.HandleInvalidResp(tintResp, false);
                    // An invalid tint reply shows notAvailable in the Tint item.
                    this.UpdateLsvImageItem(CmdName.Tint, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Contrast Settings.
        /// </summary>
        /// <param name="contrastResp"></param>
        private void UpdateContrast(RespEntry contrastResp)
        {
            int input = -1;
            int contrast = -1;
            try
            {
                if (this.IsValidResponse(contrastResp))
                {
                    string data = contrastResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, contrastResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        // The contrast value is stored and displayed as parsed, with no range
                        // check.
                        int.TryParse(data1[1], out contrast);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.Contrast = contrast;
                            this.CleanLsvImageItem(contrastResp);
                            // Same order as the other image controls: clean using the reply, then
                            // write the Contrast item.
                            this.UpdateLsvImageItem(CmdName.Contrast, contrast);
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.Contrast);
                    }
                }
                else
                {
                    this.HandleInvalidResp(contrastResp, false);
                    // An invalid contrast reply shows notAvailable in the Contrast item.
                    this.UpdateLsvImageItem(CmdName.Contrast, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Brightness Settings.
        /// </summary>
        /// <param name="brightnessResp"></param>
        private void UpdateBrightness(RespEntry brightnessResp)
        {
            int input = -1;
            int brightness = -1;
            try
            {
                if (this.IsValidResponse(brightnessResp))
                {
                    string data = brightnessResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, brightnessResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        // The brightness value is stored and displayed as parsed; a parse failure
                        // gives 0.
                        int.TryParse(data1[1], out brightness);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.Brightness = brightness;
                            this.CleanLsvImageItem(brightnessResp);
                            // The Brightness list-view item receives the raw device value with no
                            // offset.
                            this.UpdateLsvImageItem(CmdName.Brightness, brightness);
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.Brightness);
                    }
                }
                else
                {
                    this.HandleInvalidResp(brightnessResp, false);
                    // An invalid brightness reply shows notAvailable in the Brightness item.
                    this.UpdateLsvImageItem(CmdName.Brightness, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Detail Settings.
        /// </summary>
        /// <param name="detailResp"></param>
        private void UpdateDetail(RespEntry detailResp)
        {
            int input = -1;
            try
            {
                if (this.IsValidResponse(detailResp))
                {
                    // Declared inside the valid-reply branch, since only that branch parses it.
                    int detail = -1;
                    string data = detailResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, detailResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        int.TryParse(data1[1], out detail);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.Detail = detail;
                            this.CleanLsvImageItem(detailResp);
                            // The Detail item receives the raw value after CleanLsvImageItem has
                            // processed the reply.
                            this.UpdateLsvImageItem(CmdName.Detail, detail);
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.Detail);
                    }
                }
                else
                {
                    this.HandleInvalidResp(detailResp, false);
                    // An invalid detail reply shows notAvailable in the Detail item.
                    this.UpdateLsvImageItem(CmdName.Detail, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Horizontal Position based on given response.
        /// </summary>
        /// <param name="hPositionResp"></param>
        private void UpdateHorzPosition(RespEntry hPositionResp)
        {
            int input = -1;
            int hPosition = -1;
            try
            {
                if (this.IsValidResponse(hPositionResp))
                {
                    string data = hPositionResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, hPositionResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        // The second field is the raw horizontal position for the input in the
                        // first field.
                        int.TryParse(data1[1], out hPosition);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.HorzPosition = hPosition;
                            this.CleanLsvImageItem(hPositionResp);
                            // PsaInput keeps the raw value, but the list view shows it minus 2048.
                            // For example, 2048 displays as 0, 2100 as 52, and 2000 as -48.
                            this.UpdateLsvImageItem(CmdName.HorzPosition, hPosition - 2048);

                            if (!this.IsAnnotator())
                            {
                                // update the viewport on the preview monitor
                                if (IsValidInput( this.psaData.PipMode))
                                {
                                    // When IsValidInput accepts psaData.PipMode, the PIP window's
                                    // viewport is redrawn; otherwise the output window's is. This
                                    // happens only when IsAnnotator is false.
                                    this.UpdateViewPort(btnPipWindow); 
                                }
                                else
                                {
                                    this.UpdateViewPort(btnOutpWindow); 
                                }
                            }
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.HorzPosition);
                    }
                }
                else
                {
                    this.HandleInvalidResp(hPositionResp, false);
                    // An invalid reply shows notAvailable in the HorzPosition item without
                    // changing any stored position.
                    this.UpdateLsvImageItem(CmdName.HorzPosition, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Horizontal Scan Position based on given response.
        /// </summary>
        /// <param name="hPositionResp"></param>
        private void UpdateScanHorzPosition(RespEntry hPositionResp)
        {
            int hPosition = -1;
            try
            {
                if (this.IsValidResponse(hPositionResp))
                {
                    string data = hPositionResp.RxData;
                    // The firmware version is read once and used to choose the parse offset below.
                    double firmwareVer = this.FirmwareVersion;

                    if (this.IsAnnotator())
                    {
                        // Annotator devices at 1.02 or later, and other devices at 1.03 or later,
                        // parse from just after the tag. Older firmware parses from one character
                        // earlier, so the parsed text also includes the tag's last character. With
                        // a tag of length 4, parsing starts at index 4 in the first case and at
                        // index 3 in the second.
                        if (firmwareVer >= 1.02)
                        {
                            int.TryParse(data.Substring(hPositionResp.RxTag.Length), out hPosition);
                        }
                        else
                        {
                            int.TryParse(data.Substring(hPositionResp.RxTag.Length - 1), out hPosition);
                        }
                    }
                    else
                    {
                        if (firmwareVer >= 1.03)
                        {
                            int.TryParse(data.Substring(hPositionResp.RxTag.Length), out hPosition);
                        }
                        else
                        {
                            int.TryParse(data.Substring(hPositionResp.RxTag.Length - 1), out hPosition);
                        }                        
                    }

                    // The scan value belongs to psaOutput, not to an input, and is stored with no
                    // range check; a parse failure stores 0.
                    if (psaOutput != null)
                    {
                        psaOutput.ScanHorzPosition = hPosition;
                        this.CleanLsvScanImageItem(hPositionResp);
                        // The scan list view receives the raw value, without the 2048 offset used
                        // for input positions.
                        this.UpdateLsvScanImageItem(CmdName.ScanHorzPosition, hPosition);
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.ScanHorzPosition);
                    }
                }
                else
                {
                    this.HandleInvalidResp(hPositionResp, false);
                    this.UpdateLsvScanImageItem(CmdName.ScanHorzPosition, PsaControl.notAvailable);
                }

                // This ClearCmd runs after both branches. A valid reply with commands pending
                // therefore calls ClearCmd(ScanHorzPosition) twice, and an invalid reply also
                // clears that command.
                if (this.psaCmds.Count > 0)
                {
                    this.ClearCmd(CmdName.ScanHorzPosition);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Vertical Position based on given response.
        /// </summary>
        /// <param name="vPositionResp"></param>
        private void UpdateVertPosition(RespEntry vPositionResp)
        {
            int input = -1;
            int vPosition = -1;
            try
            {
                if (this.IsValidResponse(vPositionResp))
                {
                    string data = vPositionResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, vPositionResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        // The second field is the raw vertical position for the input in the first
                        // field.
                        int.TryParse(data1[1], out vPosition);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.VertPosition = vPosition;
                            this.CleanLsvImageItem(vPositionResp);
                            // Shown offset by 2048 like the horizontal position: a raw 2060
                            // displays as 12, and the PsaInput keeps 2060.
                            this.UpdateLsvImageItem(CmdName.VertPosition, vPosition - 2048);

                            if (!this.IsAnnotator())
                            {
                                // update the viewport on the preview monitor
                                if (IsValidInput(this.psaData.PipMode))
                                {
                                    // Vertical moves redraw the same viewport as horizontal ones:
                                    // the PIP window when PipMode is a valid input, otherwise the
                                    // output window.
                                    this.UpdateViewPort(btnPipWindow);
                                }
                                else
                                {
                                    this.UpdateViewPort(btnOutpWindow); 
                                }
                            }
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.VertPosition);
                    }
                }
                else
                {
                    this.HandleInvalidResp(vPositionResp, false);
                    // An invalid reply shows notAvailable in the VertPosition item.
                    this.UpdateLsvImageItem(CmdName.VertPosition, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Vertical Scan Position based on given response.
        /// </summary>
        /// <param name="vPositionResp"></param>
        private void UpdateScanVertPosition(RespEntry vPositionResp)
        {
            int vPosition = -1;
            try
            {
                if (this.IsValidResponse(vPositionResp))
                {
                    string data = vPositionResp.RxData;

                    double firmwareVer = this.FirmwareVersion;

                    // Same firmware thresholds as the horizontal scan position: 1.02 for annotator
                    // devices and 1.03 for the others decide whether parsing starts at the tag
                    // length or one character before it.
                    if (this.IsAnnotator())
                    {
                        if (firmwareVer >= 1.02)
                        {
                            int.TryParse(data.Substring(vPositionResp.RxTag.Length), out vPosition);
                        }
                        else
                        {
                            int.TryParse(data.Substring(vPositionResp.RxTag.Length - 1), out vPosition);
                        }
                    }
                    else
                    {
                        if (firmwareVer >= 1.03)
                        {
                            int.TryParse(data.Substring(vPositionResp.RxTag.Length), out vPosition);
                        }
                        else
                        {
                            int.TryParse(data.Substring(vPositionResp.RxTag.Length - 1), out vPosition);
                        }
                    }

                    if (psaOutput != null)
                    {
                        psaOutput.ScanVertPosition = vPosition;
                        this.CleanLsvScanImageItem(vPositionResp);
                        // psaOutput.ScanVertPosition and the scan list view both hold the raw
                        // parsed value.
                        this.UpdateLsvScanImageItem(CmdName.ScanVertPosition, vPosition);
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        // Unlike the horizontal scan handler, this one clears its command only
                        // inside the valid-reply branch.
                        this.ClearCmd(CmdName.ScanVertPosition);
                    }
                }
                else
                {
                    this.HandleInvalidResp(vPositionResp, false);
                    // An invalid reply shows notAvailable in the ScanVertPosition scan item.
                    this.UpdateLsvScanImageItem(CmdName.ScanVertPosition, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Horizontal Size based on given response.
        /// </summary>
        /// <param name="hSizeResp"></param>
        private void UpdateHorzSize(RespEntry hSizeResp)
        {
            int input = -1;
            int size = -1;
            try
            {
                if (this.IsValidResponse(hSizeResp))
                {
                    string data = hSizeResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, hSizeResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        // The size value is stored and displayed without an offset, unlike the
                        // position values.
                        int.TryParse(data1[1], out size);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.HorzSize = size;
                            this.CleanLsvImageItem(hSizeResp);
                            this.UpdateLsvImageItem(CmdName.HorzSize, size);

                            // A size change also moves the preview viewport when IsAnnotator is
                            // false, choosing the PIP or output window by PipMode as the position
                            // handlers do.
                            if (!this.IsAnnotator())
                            {
                                // update viewport on the preview monitor
                                if (this.IsValidInput(this.psaData.PipMode))
                                {
                                    this.UpdateViewPort(btnPipWindow); 
                                }
                                else
                                {
                                    this.UpdateViewPort(btnOutpWindow); 
                                }
                            }
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.HorzSize);
                    }
                }
                else
                {
                    this.HandleInvalidResp(hSizeResp, false);
                    // An invalid reply shows notAvailable in the HorzSize item.
                    this.UpdateLsvImageItem(CmdName.HorzSize, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Horizontal Scan Size based on given response.
        /// </summary>
        /// <param name="hSizeResp"></param>
        private void UpdateScanHorzSize(RespEntry hSizeResp)
        {
            int size = -1;
            try
            {
                if (this.IsValidResponse(hSizeResp))
                {
                    string data = hSizeResp.RxData;

                    double firmwareVer = this.FirmwareVersion;

                    // The parse offset follows the same firmware split as the other scan handlers;
                    // older firmware starts one character before the end of the tag.
                    if (this.IsAnnotator())
                    {
                        if (firmwareVer >= 1.02)
                        {
                            int.TryParse(data.Substring(hSizeResp.RxTag.Length), out size);
                        }
                        else
                        {
                            int.TryParse(data.Substring(hSizeResp.RxTag.Length - 1), out size);
                        }
                    }
                    else
                    {
                        if (firmwareVer >= 1.03)
                        {
                            int.TryParse(data.Substring(hSizeResp.RxTag.Length), out size);
                        }
                        else
                        {
                            int.TryParse(data.Substring(hSizeResp.RxTag.Length - 1), out size);
                        }
                    }


                    if (psaOutput != null)
                    {
                        psaOutput.ScanHorzSize = size;
                        this.CleanLsvScanImageItem(hSizeResp);
                        // The raw scan size, including 0 from a failed parse, goes to psaOutput
                        // and the scan list view.
                        this.UpdateLsvScanImageItem(CmdName.ScanHorzSize, size);
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.ScanHorzSize);
                    }
                }
                else
                {
                    this.HandleInvalidResp(hSizeResp, false);
                    // An invalid reply shows notAvailable in the ScanHorzSize scan item.
                    this.UpdateLsvScanImageItem(CmdName.ScanHorzSize, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Vertical Size based on given response.
        /// </summary>
        /// <param name="vSizeResp"></param>
        private void UpdateVertSize(RespEntry vSizeResp)
        {
            int input = -1;
            int size = -1;
            try
            {
                if (this.IsValidResponse(vSizeResp))
                {
                    string data = vSizeResp.RxData;
                    string[] data1 = Regex.Split(
                        data.Remove(0, vSizeResp.RxTag.Length), DeviceStrings.AsterikDelimeter);

                    if (data1.GetLength(0) > 1)
                    {
                        int.TryParse(data1[0], out input);
                        int.TryParse(data1[1], out size);

                        PsaInput psaInput = (PsaInput)psaData.GetInput(input);
                        if (psaInput != null)
                        {
                            psaInput.VertSize = size;
                            this.CleanLsvImageItem(vSizeResp);
                            // The VertSize item shows the raw size; the viewport is then refreshed
                            // like the other geometry handlers.
                            this.UpdateLsvImageItem(CmdName.VertSize, size);

                            if (!this.IsAnnotator())
                            {
                                // Update viewport on the preview monitor
                                if (IsValidInput(this.psaData.PipMode))
                                {
                                    this.UpdateViewPort(btnPipWindow); 
                                }
                                else
                                {
                                    this.UpdateViewPort(btnOutpWindow); 
                                }
                            }
                        }
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.VertSize);
                    }
                }
                else
                {
                    this.HandleInvalidResp(vSizeResp, false);
                    // An invalid reply shows notAvailable in the VertSize item.
                    this.UpdateLsvImageItem(CmdName.VertSize, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Updates Vertical Scan Size based on given response.
        /// </summary>
        /// <param name="vSizeResp"></param>
        private void UpdateScanVertSize(RespEntry vSizeResp)
        {
            int size = -1;
            try
            {
                if (this.IsValidResponse(vSizeResp))
                {
                    string data = vSizeResp.RxData;

                    double firmwareVer = this.FirmwareVersion;

                    // Annotator devices switch to the tag-length offset at firmware 1.02, other
                    // devices at 1.03.
                    if (this.IsAnnotator())
                    {
                        if (firmwareVer >= 1.02)
                        {
                            int.TryParse(data.Substring(vSizeResp.RxTag.Length), out size);
                        }
                        else
                        {
                            int.TryParse(data.Substring(vSizeResp.RxTag.Length - 1), out size);
                        }
                    }
                    else
                    {
                        if (firmwareVer >= 1.03)
                        {
                            int.TryParse(data.Substring(vSizeResp.RxTag.Length), out size);
                        }
                        else
                        {
                            int.TryParse(data.Substring(vSizeResp.RxTag.Length - 1), out size);
                        }

                    }

                    if (psaOutput != null)
                    {
                        psaOutput.ScanVertSize = size;
                        this.CleanLsvScanImageItem(vSizeResp);
                        // The raw vertical scan size is written to psaOutput and the ScanVertSize
                        // scan item.
                        this.UpdateLsvScanImageItem(CmdName.ScanVertSize, size);
                    }

                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.ScanVertSize);
                    }
                }
                else
                {
                    this.HandleInvalidResp(vSizeResp, false);
                    // An invalid reply shows notAvailable in the ScanVertSize scan item.
                    this.UpdateLsvScanImageItem(CmdName.ScanVertSize, PsaControl.notAvailable);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }
        #endregion // Other Methods
    }
}
