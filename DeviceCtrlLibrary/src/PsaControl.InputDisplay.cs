/*
 * Queues read-only status queries for a PSA unit, turns its replies into values stored in psaData,
 * and mirrors those values onto the Windows Forms controls of the input, image and PIP panels.
 * Each Query method appends CmdEntry items to psaCmds and then switches on timerQuery if it is
 * off. Replies arrive as RespEntry objects. The Update methods check them with IsValidResponse,
 * parse and store the fields, refresh the controls, and remove the answered command with ClearCmd;
 * failed replies go to HandleInvalidResp. Radio-button availability depends on the selected input,
 * the stored video type of input 3 and PartNumber.
 */
namespace DeviceCtrlLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Represents control of a PSA connected to RS-232 or Ethernet ports.
    /// </summary>
    public partial class PsaControl : DeviceControl
    {
        /// <summary>
        /// Queries the scan converter.
        /// </summary>
        private void QueryScanConverter()
        {
            // One local is reused for every entry, but each assignment below builds a new CmdEntry
            // before it is added, so no list item is shared.
            CmdEntry cmdEntry = null;

            // Every entry here has CmdType.View, two null arguments and CmdStatus.Ready, and they
            // are appended in the order written, horizontal and vertical position first.
            cmdEntry = new CmdEntry(
                CmdName.ScanHorzPosition,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            
            cmdEntry = new CmdEntry(
                CmdName.ScanVertPosition,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScanHorzSize,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScanVertSize,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScanFlickerFilter,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScanHFilter,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScanEncoderFilter,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScanOutpFormat,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScanOutpStandard,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            // Nine scan converter entries are queued in total.
            psaCmds.Add(cmdEntry);

            // The timer is only switched on when it is off, so repeated calls just lengthen
            // psaCmds and do not touch a timer that is already running.
            if (!this.timerQuery.Enabled)
            {
                this.timerQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Queries the scaler card.
        /// </summary>
        private void QueryScalerCard()
        {
            // The same single-local pattern as QueryScanConverter, here queuing six scaler card
            // View entries.
            CmdEntry cmdEntry = null;

            // The resolution and rate query goes first, followed by polarity, sync format, aspect
            // ratio, detail and test pattern.
            cmdEntry = new CmdEntry(
                CmdName.ScalerCardResolRate,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);
            
            cmdEntry = new CmdEntry(
                CmdName.ScalerCardOutpPolarity,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScalerCardOutpSyncFormat,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScalerCardAspectRatio,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScalerCardDetail,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.ScalerCardTestPattern,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            // This is the same guard as in QueryScanConverter, so calling both methods back to
            // back enables the timer at most once.
            if (!this.timerQuery.Enabled)
            {
                this.timerQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Queries the on screen display configuration.
        /// </summary>
        private void QueryOnScreenDisplayConfig()
        {
            // An annotator model queues nine entries and any other model queues three, because the
            // first six are added only when IsAnnotator is true.
            CmdEntry cmdEntry = null;

            // Annotation, cursor, menu, menu duration, capture mode and drop shadow queries are
            // added only for annotator units.
            if (this.IsAnnotator())
            {
                cmdEntry = new CmdEntry(
                    CmdName.AnnotationDisplay,
                    CmdType.View,
                    null,
                    null,
                    CmdStatus.Ready);
                psaCmds.Add(cmdEntry);

                cmdEntry = new CmdEntry(
                    CmdName.CursorDisplay,
                    CmdType.View,
                    null,
                    null,
                    CmdStatus.Ready);
                psaCmds.Add(cmdEntry);

                cmdEntry = new CmdEntry(
                    CmdName.MenuDisplay,
                    CmdType.View,
                    null,
                    null,
                    CmdStatus.Ready);
                psaCmds.Add(cmdEntry);

                cmdEntry = new CmdEntry(
                    CmdName.MenuDuration,
                    CmdType.View,
                    null,
                    null,
                    CmdStatus.Ready);
                psaCmds.Add(cmdEntry);

                cmdEntry = new CmdEntry(
                    CmdName.OsdCaptureMode,
                    CmdType.View,
                    null,
                    null,
                    CmdStatus.Ready);
                psaCmds.Add(cmdEntry);

                cmdEntry = new CmdEntry(
                    CmdName.DropShadow,
                    CmdType.View,
                    null,
                    null,
                    CmdStatus.Ready);
                psaCmds.Add(cmdEntry);
            }

            // The three clock queries are added for every model, after any annotator entries, so
            // their place in psaCmds depends on the model.
            cmdEntry = new CmdEntry(
                CmdName.OsdClockDisplayMode,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.OsdClockHorzPosition,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            cmdEntry = new CmdEntry(
                CmdName.OsdClockVertPosition,
                CmdType.View,
                null,
                null,
                CmdStatus.Ready);
            psaCmds.Add(cmdEntry);

            // The timer starts only once all entries are in psaCmds, whichever branch ran above.
            if (!this.timerQuery.Enabled)
            {
                this.timerQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Allow only one edit control to exist at a time.
        /// </summary>
        /// <param name="unitResp">Unit response.</param>
        private void CleanLsvImageItem(RespEntry unitResp)
        {
            try
            {
                // The inline spinner is closed only for a reply that carries no TxParams while the
                // spinner is showing, so a reply with parameters leaves an edit in progress alone.
                if (unitResp.TxParams == null && this.numUpDownImageControls.Visible)
                {
                    // The list view's EndEditing is called with false, and then the spinner is
                    // hidden so only one edit control stays on screen.
                    this.lsvImageControls.EndEditing(false);
                    this.numUpDownImageControls.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Logs the message and rethrows, so the caller still sees the original exception.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Updates image controls.
        /// </summary>
        /// <param name="cmdName">Command name.</param>
        /// <param name="imgVal">Image value.</param>
        private void UpdateLsvImageItem(CmdName cmdName, int imgVal)
        {
            try
            {
                // Starts empty, so any value that is below positionMin and matches neither
                // sentinel also leaves the cell blank.
                string imgSetting = string.Empty;
                // The numeric test runs first, so the notAvailable and blankValue sentinels only
                // take effect for values below positionMin.
                if (imgVal >= PsaControl.positionMin)
                {
                    // Value is a valid number..
                    imgSetting = imgVal.ToString();
                }
                else if (imgVal == PsaControl.notAvailable)
                {
                    // Value is not available...
                    imgSetting = DeviceStrings.NotAvailable;
                }
                else if (imgVal == PsaControl.blankValue)
                {
                    // Cell value will be blank...
                    imgSetting = string.Empty;
                }

                // Rows are addressed by fixed index and column 1 holds the value: Color 0, Tint 1,
                // Brightness 2, Contrast 3, Detail 4, HorzPosition 5, VertPosition 6, HorzSize 7
                // and VertSize 8. The row order of lsvImageControls must match this, and any other
                // command name changes nothing.
                switch (cmdName)
                {
                    case CmdName.Color:
                        this.lsvImageControls.Items[0].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.Tint:
                        this.lsvImageControls.Items[1].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.Brightness:
                        this.lsvImageControls.Items[2].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.Contrast:
                        this.lsvImageControls.Items[3].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.Detail:
                        this.lsvImageControls.Items[4].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.HorzPosition:
                        this.lsvImageControls.Items[5].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.VertPosition:
                        this.lsvImageControls.Items[6].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.HorzSize:
                        this.lsvImageControls.Items[7].SubItems[1].Text = imgSetting;
                        break;
                    case CmdName.VertSize:
                        this.lsvImageControls.Items[8].SubItems[1].Text = imgSetting;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions such as a missing row index are logged and then rethrown to the
                // caller.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Update image field value.
        /// </summary>
        /// <param name="fieldVal">Field value.</param>
        private void UpdateLsvImages(int fieldVal)
        {
            // Writes the same value to every image row, so passing notAvailable or blankValue
            // marks or clears the whole list in one call.
            this.UpdateLsvImageItem(CmdName.Color, fieldVal);
            this.UpdateLsvImageItem(CmdName.Tint, fieldVal);
            this.UpdateLsvImageItem(CmdName.Contrast, fieldVal);
            this.UpdateLsvImageItem(CmdName.Brightness, fieldVal);
            this.UpdateLsvImageItem(CmdName.Detail, fieldVal);
            this.UpdateLsvImageItem(CmdName.HorzPosition, fieldVal);
            this.UpdateLsvImageItem(CmdName.VertPosition, fieldVal);
            this.UpdateLsvImageItem(CmdName.HorzSize, fieldVal);
            this.UpdateLsvImageItem(CmdName.VertSize, fieldVal);
            this.UpdateLsvImageItem(CmdName.Zoom, fieldVal);
        }

        /// <summary>
        /// Updates input list view item.
        /// </summary>
        /// <param name="lsvItem">List view item.</param>
        /// <param name="subItemText">Sub item text.</param>
        private void UpdateLsvInpSettingRange(
            ListViewItem lsvItem,
            string subItemText)
        {
                // Both the item and the text must be non-null; only column 2 is written, and the
                // value column 1 is left as it is.
                if (lsvItem != null && subItemText != null)
                {
                    lsvItem.SubItems[2].Text = subItemText;
                }
        }

        /// <summary>
        /// Allow only one edit control to exist at a time.
        /// </summary>
        /// <param name="unitResp">Unit response.</param>
        private void CleanLsvInpSettingItem(RespEntry unitResp)
        {
            try
            {
                // Mirrors CleanLsvImageItem for the input settings list and its own spinner.
                if (unitResp.TxParams == null && this.numUpDownInpSettings.Visible)
                {
                    this.lsvInpSettings.EndEditing(false);
                    this.numUpDownInpSettings.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Logs the message and rethrows, like the image list version.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Update input settings controls.
        /// </summary>
        /// <param name="cmdName">Command name.</param>
        /// <param name="imgVal">Image value.</param>
        private void UpdateLsvInpSettingItem(CmdName cmdName, int imgVal)
        {
            // Starts empty, so a negative value that matches neither sentinel clears the cell.
            string imgSetting = string.Empty;
            // The threshold is 0 here rather than positionMin, so zero and every positive value
            // are shown as numbers; for example, 0 gives "0".
            if (imgVal >= 0)
            {
                // Value is a valid number..
                imgSetting = imgVal.ToString();
            }
            else if (imgVal == PsaControl.notAvailable)
            {
                // Value is not available...
                imgSetting = DeviceStrings.NotAvailable;
            }
            else if (imgVal == PsaControl.blankValue)
            {
                // Cell value will be blank...
                imgSetting = string.Empty;
            }

            // Fixed row mapping in column 1: PixelPhase 0, TotalPixel 1, ActivePixel 2, ActiveLine
            // 3, HorzStart 4 and VertStart 5. There is no try block, so a bad index goes straight
            // to the caller.
            switch (cmdName)
            {
                case CmdName.PixelPhase:
                    this.lsvInpSettings.Items[0].SubItems[1].Text = imgSetting;
                    break;
                case CmdName.TotalPixel:
                    this.lsvInpSettings.Items[1].SubItems[1].Text = imgSetting;
                    break;
                case CmdName.ActivePixel:
                    this.lsvInpSettings.Items[2].SubItems[1].Text = imgSetting;
                    break;
                case CmdName.ActiveLine:
                    this.lsvInpSettings.Items[3].SubItems[1].Text = imgSetting;
                    break;
                case CmdName.HorzStart:
                    this.lsvInpSettings.Items[4].SubItems[1].Text = imgSetting;
                    break;
                case CmdName.VertStart:
                    this.lsvInpSettings.Items[5].SubItems[1].Text = imgSetting;
                    break;
            }
        }

        /// <summary>
        /// Update input field value.
        /// </summary>
        /// <param name="fieldVal">Field value.</param>
        private void UpdateLsvInpSettings(int fieldVal)
        {
            // Writes one value to all six input setting rows, in the same order as the switch
            // rows.
            this.UpdateLsvInpSettingItem(CmdName.PixelPhase, fieldVal);
            this.UpdateLsvInpSettingItem(CmdName.TotalPixel, fieldVal);
            this.UpdateLsvInpSettingItem(CmdName.ActivePixel, fieldVal);
            this.UpdateLsvInpSettingItem(CmdName.ActiveLine, fieldVal);
            this.UpdateLsvInpSettingItem(CmdName.HorzStart, fieldVal);
            this.UpdateLsvInpSettingItem(CmdName.VertStart, fieldVal);
        }

        /// <summary>
        /// Shows input which is selected.
        /// </summary>
        /// <param name="selInp">Selected input.</param>
        public void ShowInpSelect(int selInp)
        {
            // An input number that IsValidInput rejects leaves the radio buttons and their
            // backgrounds untouched.
            if (this.IsValidInput(selInp))
            {
                // Each InpNum value maps to its own main-input radio button; a valid number with
                // no case here checks nothing.
                switch (selInp)
                {
                    case (int)InpNum.One:
                        this.radBtnInput1.Checked = true;
                        break;
                    case (int)InpNum.Two:
                        this.radBtnInput2.Checked = true;
                        break;
                    case (int)InpNum.Three:
                        this.radBtnInput3.Checked = true;
                        break;
                    case (int)InpNum.Four:
                        this.radBtnInput4.Checked = true;
                        break;
                    case (int)InpNum.Five:
                        this.radBtnInput5.Checked = true;
                        break;
                    case (int)InpNum.Six:
                        this.radBtnInput6.Checked = true;
                        break;
                    case (int)InpNum.Seven:
                        this.radBtnInput7.Checked = true;
                        break;
                }

                // Runs after the Checked change so the button backgrounds reflect the newly
                // checked input.
                this.UpdateBtnInpBackground();
            }
        }

        /// <summary>
        /// Update input select.
        /// </summary>
        /// <param name="inpResp">Input response.</param>
        private void UpdateInpSelect(RespEntry inpResp)
        {
            try
            {
                if (this.IsValidResponse(inpResp))
                {
                    // The -1 start value is overwritten, because int.TryParse sets 0 when parsing
                    // fails, so a malformed reply reaches ShowInpSelect as 0.
                    int inpNum = -1;
                    string rxTag = inpResp.RxData;
                    // The input number is the text after the RxTag prefix. For example, a reply of
                    // the tag followed by 4 gives inpNum 4. Substring throws when RxData is
                    // shorter than the tag, and only ArgumentNullException is caught below.
                    int.TryParse(rxTag.Substring(inpResp.RxTag.Length), out inpNum);

                    // After the radio update, the viewport video is redrawn with this input and
                    // the PIP mode already stored in psaData.
                    this.ShowInpSelect(inpNum);

                    // Update video screen
                    this.UpdateViewPortVideo(inpNum, this.psaData.PipMode);

                    // ClearCmd is called only while psaCmds still holds entries.
                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.InputSelect);
                    }
                }
                else
                {
                    // Any reply that fails validation is handed to HandleInvalidResp with true.
                    this.HandleInvalidResp(inpResp, true);
                }
            }
            catch (ArgumentNullException ex)
            {
                // Only null-argument errors are logged here; other exceptions propagate.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        #region Pip Stuff
        /// <summary>
        /// Shows the available pip input.
        /// </summary>
        /// <param name="selInp">Selected input.</param>
        private void ShowAvailablePipInput(int selInp)
        {
            try
            {
                if (this.IsValidInput(selInp))
                {
                    // Input 3 is always read, whatever selInp is, because its video type decides
                    // which group input 3 joins.
                    PsaInput inp = (PsaInput)this.psaData.GetInput(3);
                    int vidType = inp.InpVidType;
                    // A stored type of 10 is replaced by InpRealVidType, which UpdateInfoRequest
                    // and UpdateInpVidType fill in for input 3.
                    if (vidType == 10)
                    {
                        vidType = inp.InpRealVidType;
                    }

                    if (inp != null)
                    {
                        // Inputs form two groups, {1, 2, 6} and {4, 5, 7}. Input 3 joins the first
                        // group when vidType is 1 or 2 and the second group otherwise. Choosing a
                        // main input disables the PIP buttons of its own group and enables those
                        // of the other group.
                        switch (selInp)
                        {
                            case (int)InpNum.One:
                            case (int)InpNum.Two:
                            case (int)InpNum.Six:
                                radBtnPipInput1.Enabled = false;
                                radBtnPipInput2.Enabled = false;
                                radBtnPipInput6.Enabled = false;
                                radBtnPipInput4.Enabled = true;
                                radBtnPipInput5.Enabled = true;
                                // radBtnPipInput7 is changed only for the listed part numbers; for
                                // any other PartNumber its Enabled state is left as it was.
                                if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                                    || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                    || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                    || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                {
                                    radBtnPipInput7.Enabled = true;
                                }

                                // Input 3 is in this group when vidType is 1 or 2, so its PIP
                                // button is disabled then and enabled otherwise.
                                if (vidType == 1 || vidType == 2)
                                {
                                    radBtnPipInput3.Enabled = false;
                                }
                                else
                                {
                                    radBtnPipInput3.Enabled = true;
                                }

                                break;
                            case (int)InpNum.Four:
                            case (int)InpNum.Five:
                            case (int)InpNum.Seven:
                                radBtnPipInput1.Enabled = true;
                                radBtnPipInput2.Enabled = true;
                                radBtnPipInput6.Enabled = true;
                                radBtnPipInput4.Enabled = false;
                                radBtnPipInput5.Enabled = false;
                                if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                                    || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                    || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                    || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                {
                                    radBtnPipInput7.Enabled = false;
                                }

                                // The reverse of the first group: with vidType 1 or 2, input 3
                                // belongs to the other group, so its PIP button stays available.
                                if (vidType == 1 || vidType == 2)
                                {
                                    radBtnPipInput3.Enabled = true;
                                }
                                else
                                {
                                    radBtnPipInput3.Enabled = false;
                                }

                                break;
                            case (int)InpNum.Three:
                                // Input 3 cannot be its own PIP source. The group it joins then
                                // decides which of the other buttons are disabled.
                                this.radBtnPipInput3.Enabled = false;

                                if (vidType == 1 || vidType == 2)
                                {
                                    radBtnPipInput1.Enabled = false;
                                    radBtnPipInput2.Enabled = false;
                                    radBtnPipInput6.Enabled = false;
                                    radBtnPipInput4.Enabled = true;
                                    radBtnPipInput5.Enabled = true;
                                    if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                                        || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                        || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                        || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                    {
                                        radBtnPipInput7.Enabled = true;
                                    }
                                }
                                else
                                {
                                    radBtnPipInput1.Enabled = true;
                                    radBtnPipInput2.Enabled = true;
                                    radBtnPipInput6.Enabled = true;
                                    radBtnPipInput4.Enabled = false;
                                    radBtnPipInput5.Enabled = false;
                                    if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13" 
                                        || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                        || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                        || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                    {
                                        radBtnPipInput7.Enabled = false;
                                    }
                                }

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the buttons may be left partly updated.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }
        #endregion Pip Stuff

        /// <summary>
        /// Shows the available input.
        /// </summary>
        /// <param name="pipInp">Selected input.</param>
        private void ShowAvailableInput(int pipInp)
        {
            try
            {
                if (this.IsValidInput(pipInp))
                {
                    // Mirrors ShowAvailablePipInput for the main-input radio buttons, with the
                    // current PIP input deciding which main inputs are allowed.
                    PsaInput inp = (PsaInput)this.psaData.GetInput(3);
                    int vidType = inp.InpVidType;
                    // Same substitution as in ShowAvailablePipInput: a stored type of 10 falls
                    // back to InpRealVidType.
                    if (vidType == 10)
                    {
                        vidType = inp.InpRealVidType;
                    }

                    if (inp != null)
                    {
                        // The same two-group rule is used: the PIP input's group is disabled for
                        // the main selection and the other group is enabled, with input 3 placed
                        // by vidType.
                        switch (pipInp)
                        {
                            case (int)InpNum.One:
                            case (int)InpNum.Two:
                            case (int)InpNum.Six:
                                this.radBtnInput1.Enabled = false;
                                this.radBtnInput2.Enabled = false;
                                this.radBtnInput6.Enabled = false;
                                this.radBtnInput4.Enabled = true;
                                this.radBtnInput5.Enabled = true;
                                // radBtnInput7 is changed only for these part numbers and is
                                // untouched for others.
                                if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                                    || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                    || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                    || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                {
                                    radBtnInput7.Enabled = true;
                                }

                                if (vidType == 1 || vidType == 2)
                                {
                                    this.radBtnInput3.Enabled = false;
                                }
                                else
                                {
                                    this.radBtnInput3.Enabled = true;
                                }

                                break;
                            case (int)InpNum.Four:
                            case (int)InpNum.Five:
                            case (int)InpNum.Seven:
                                this.radBtnInput1.Enabled = true;
                                this.radBtnInput2.Enabled = true;
                                this.radBtnInput6.Enabled = true;
                                this.radBtnInput4.Enabled = false;
                                this.radBtnInput5.Enabled = false;
                                if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                                    || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                    || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                    || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                {
                                    radBtnInput7.Enabled = false;
                                }

                                if (vidType == 1 || vidType == 2)
                                {
                                    this.radBtnInput3.Enabled = true;
                                }
                                else
                                {
                                    this.radBtnInput3.Enabled = false;
                                }

                                break;
                            case (int)InpNum.Three:
                                // With input 3 as the PIP source, main input 3 is disabled, and
                                // vidType picks which group stays selectable.
                                this.radBtnInput3.Enabled = false;

                                if (vidType == 1 || vidType == 2)
                                {
                                    radBtnInput1.Enabled = false;
                                    radBtnInput2.Enabled = false;
                                    radBtnInput6.Enabled = false;
                                    radBtnInput4.Enabled = true;
                                    radBtnInput5.Enabled = true;
                                    if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                                        || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                        || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                        || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                    {
                                        radBtnInput7.Enabled = true;
                                    }
                                }
                                else
                                {
                                    radBtnInput1.Enabled = true;
                                    radBtnInput2.Enabled = true;
                                    radBtnInput6.Enabled = true;
                                    radBtnInput4.Enabled = false;
                                    radBtnInput5.Enabled = false;
                                    if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                                        || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                                        || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                                        || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                                    {
                                        radBtnInput7.Enabled = false;
                                    }
                                }

                                break;
                        }
                    }
                }
                else
                {
                    // For any pipInp that IsValidInput rejects, all main-input buttons are
                    // re-enabled, including button 7 only for the listed part numbers.
                    this.radBtnInput1.Enabled = true;
                    this.radBtnInput2.Enabled = true;
                    this.radBtnInput3.Enabled = true;
                    this.radBtnInput4.Enabled = true;
                    this.radBtnInput5.Enabled = true;
                    this.radBtnInput6.Enabled = true;
                    if (PartNumber == "60-968-12" || PartNumber == "60-968-11" || PartNumber == "60-968-13"
                        || PartNumber == "60-968-14" || PartNumber == "60-968-16" || PartNumber == "60-1055-16"
                        || PartNumber == "60-1055-12" || PartNumber == "60-1055-11" || PartNumber == "60-1055-13"
                        || PartNumber == "60-1055-14" || PartNumber == "60-968-15" || PartNumber == "60-1055-15")
                    {
                        radBtnInput7.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like the PIP version.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Update PSA information request.
        /// </summary>
        /// <param name="infoResp">Information response.</param>
        private void UpdateInfoRequest(RespEntry infoResp)
        {
            try
            {
                if (this.IsValidResponse(infoResp))
                {
                    // Only a reply that begins with "Vid" and contains "Std" is parsed; any other
                    // valid reply still reaches ClearCmd below.
                    if (infoResp.RxData.StartsWith("Vid") && infoResp.RxData.Contains("Std"))
                    {
                        // The reply is split on runs of whitespace, and at least seven fields are
                        // needed, since indexes 0 to 6 are read.
                        string[] partRxData = System.Text.RegularExpressions.Regex.Split(infoResp.RxData, "\\s+");
                        if (partRxData.GetLength(0) > 6)
                        {
                            int selInp = -1;
                            // Each field loses its first three characters before parsing. For
                            // example, a first field of "Vid4" becomes "4", so selInp is 4. A
                            // field shorter than three characters makes Remove throw
                            // ArgumentOutOfRangeException, which the catch at the end logs.
                            int.TryParse(partRxData[0].Remove(0, 3), out selInp);    // Video Input Select

                            int selInpVidType = -1;
                            int.TryParse(partRxData[1].Remove(0, 3), out selInpVidType);  // Video Input Select Type.

                            int selInpVidStd = -1;
                            // The success flag is kept because a failed parse yields 0, and the
                            // standard must then be stored as notAvailable rather than 0.
                            bool result = int.TryParse(partRxData[2].Remove(0, 3), out selInpVidStd);    // Video standard.

                            int vidMute = -1;
                            int.TryParse(partRxData[3].Remove(0, 3), out vidMute);   // Video Mute.

                            double fifthField = -1;
                            double.TryParse(partRxData[4].Remove(0, 3), out fifthField);

                            double sixthField = -1;
                            double.TryParse(partRxData[5].Remove(0, 3), out sixthField);

                            int pipMode = -1;
                            int.TryParse(partRxData[6].Remove(0, 3), out pipMode);  // Pip Mode.

                            // Update Input Config cell.
                            if (this.psaData != null)
                            {
                                // The selected input is stored before its PsaInput is looked up
                                // and before the radio and viewport updates below read it.
                                this.psaData.InputSelect = selInp;
                                PsaInput inp = (PsaInput)this.psaData.GetInput(selInp);
                                if (inp != null)
                                {
                                    // For input 3 the reported type goes to InpRealVidType and
                                    // leaves InpVidType alone, which matches the 10-to-real-type
                                    // substitution in the availability methods.
                                    if (selInp == 3)
                                    {
                                        inp.InpRealVidType = selInpVidType;
                                    }
                                    else
                                    {
                                        inp.InpVidType = selInpVidType;
                                    }

                                    if (result)
                                    {
                                        inp.InpVidStandard = selInpVidStd;
                                    }
                                    else
                                    {
                                        inp.InpVidStandard = PsaControl.notAvailable;
                                    }
                                }

                                // The mute state is stored first. Only the values 1 and 0 change
                                // controls; any other value leaves them as they were.
                                this.psaData.VidMute = vidMute;
                                {
                                    if (vidMute == 1)
                                    {
                                        // While muted, auto image and all three list views are
                                        // disabled.
                                        this.chbVidMute.Checked = true;
                                        this.chbVidMute.ForeColor = Color.OrangeRed;
                                        this.btnAutoImage.Enabled = false;

                                        // The freeze box stays usable only when psaData.Freeze is
                                        // nonzero, and it is then coloured OrangeRed; otherwise it
                                        // is disabled and black.
                                        if (this.psaData.Freeze == 0)
                                        {
                                            this.chbFreeze.Enabled = false;
                                            this.chbFreeze.ForeColor = Color.Black;
                                        }
                                        else
                                        {
                                            this.chbFreeze.Enabled = true;
                                            this.chbFreeze.ForeColor = Color.OrangeRed;
                                        }

                                        this.lsvImageControls.Enabled = false;
                                        this.lsvInpSettings.Enabled = false;
                                        this.lsvImageZoomPan.Enabled = false;
                                    }
                                    else if (vidMute == 0)
                                    {
                                        this.chbVidMute.Checked = false;
                                        this.chbVidMute.ForeColor = Color.Black;
                                        this.btnAutoImage.Enabled = true;
                                        // When unmuted, the freeze box is always enabled, and its
                                        // checked state decides whether the three list views are
                                        // usable.
                                        this.chbFreeze.Enabled = true;

                                        if (this.chbFreeze.Checked)
                                        {
                                            this.chbFreeze.ForeColor = Color.OrangeRed;
                                            this.lsvImageControls.Enabled = false;
                                            this.lsvInpSettings.Enabled = false;
                                            this.lsvImageZoomPan.Enabled = false;
                                        }
                                        else
                                        {
                                            this.chbFreeze.ForeColor = Color.Black;
                                            this.lsvImageControls.Enabled = true;
                                            this.lsvInpSettings.Enabled = true;
                                            this.lsvImageZoomPan.Enabled = true;
                                        }
                                    }
                                }

                                // Order matters. Both availability methods and ShowPipInpSelect
                                // run with the freshly parsed values, and PipMode is stored before
                                // the later checks read this.psaData.PipMode.
                                this.ShowInpSelect(selInp);
                                this.ShowAvailablePipInput(selInp);
                                this.psaData.PipMode = pipMode;
                                this.ShowPipInpSelect(pipMode);
                                this.ShowAvailableInput(pipMode);

                                if (!this.IsAnnotator())
                                {
                                    // The resolution, viewport, input windows and preset button
                                    // are refreshed only on non-annotator units.
                                    this.GetResolutionSizeAndScale(this.psaOutput.Resol);
                                    this.UpdateViewPortVideo(selInp, pipMode);

                                    this.EnableDisableInpWindows();
                                    // Saving a PIP preset needs the Admin security level and a PIP
                                    // mode other than INPUT_PIP_OFF.
                                    if (this.securityLevel == (int)EnumSecurityLevel.Admin && this.psaData.PipMode != (int)PsaInput.InputType.INPUT_PIP_OFF)
                                    {
                                        this.btnPipPresetSave.Enabled = true;
                                    }
                                    else
                                    {
                                        this.btnPipPresetSave.Enabled = false;
                                    }
                                }

                                // Query the current active window.
                                if (this.psaData.PipMode == (int)PsaInput.InputType.INPUT_PIP_OFF)
                                {
                                    // Dependent data is queried for the main input when PIP is
                                    // off, and for the PIP input otherwise.
                                    this.QueryInpDependentData(selInp);
                                }
                                else
                                {
                                    this.QueryInpDependentData(pipMode);
                                }
                            }
                        }
                    }

                    // The InfoRequest entry is cleared for every valid reply, even one that failed
                    // the format or field-count check above.
                    if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.InfoRequest);
                    }
                }
                else
                {
                    this.HandleInvalidResp(infoResp, true);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Only out-of-range errors are caught, such as a short field or Substring past the
                // end; other exceptions propagate.
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Update the video input type.
        /// </summary>
        /// <param name="inpResp">Input response.</param>
        private void UpdateInpVidType(RespEntry inpResp)
        {
            try
            {
                if (this.IsValidResponse(inpResp))
                {
                    // Response of the form
                    // Reply: VideoInput*VideoInputType
                    // Command: 2VC (Response: 2*7)
                    if (inpResp.RxData.StartsWith(inpResp.RxTag) &&
                        inpResp.RxData.Contains(DeviceStrings.Asterik))
                    {
                        // After the tag is stripped, the rest is split at
                        // DeviceStrings.AsterikDelimeter into the input number and the type. More
                        // than one part is required.
                        string[] partRxData = Regex.Split(
                            inpResp.RxData.Remove(0, inpResp.RxTag.Length),
                            DeviceStrings.AsterikDelimeter);
                        if (partRxData.GetLength(0) > 1)
                        {
                            // Failed parses give 0, because int.TryParse sets its out value to 0
                            // on failure.
                            int selInp = -1;

                            // Video Input Number.
                            int.TryParse(partRxData[0], out selInp);

                            // Update Input Config cell.
                            int selInpVidType = -1;
                            int.TryParse(partRxData[1], out selInpVidType);
                            // The input is looked up by the parsed number. A null result skips
                            // both the model update and the grid update.
                            PsaInput inp = (PsaInput)this.psaData.GetInput(selInp);
                            if (inp != null)
                            {
                                // A real-type reply only updates InpRealVidType and does not touch
                                // the grid.
                                if (inpResp.RxCmdName == CmdName.InpRealVidType)
                                {
                                    inp.InpRealVidType = selInpVidType;
                                }
                                else
                                {
                                    inp.InpVidType = selInpVidType;
                                    // Grid rows are zero-based, so input 1 is row 0. Input 0 or a
                                    // negative number makes the Rows indexer throw, and that is
                                    // caught below.
                                    DataGridViewComboBoxCell cboInp = (DataGridViewComboBoxCell)this.dgvInpConfig.Rows[selInp - 1].Cells["colVidType"];

                                    // Each input's combo list starts at its lowest allowed type,
                                    // with type 10 directly after that range. For example, input 3
                                    // with type 4 selects Items[3] and with type 10 selects
                                    // Items[6]; input 4 with type 5 selects Items[1] and with type
                                    // 10 selects Items[3]. A type outside an input's range leaves
                                    // the cell unchanged.
                                    switch (selInp)
                                    {
                                        case (int)InpNum.One:
                                        case (int)InpNum.Two:
                                            if (selInpVidType >= 1 && selInpVidType <= 2)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 1];
                                            }
                                            else if (selInpVidType == 10)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 8];
                                            }

                                            break;
                                        case (int)InpNum.Three:
                                            if (selInpVidType >= 1 && selInpVidType <= 6)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 1];
                                            }
                                            else if (selInpVidType == 10)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 4];

                                                // Actual Type.
                                                if (this.psaCmds.Count < 2)
                                                {
                                                    // The real type of input 3 is requested only while
                                                    // fewer than two commands are pending.
                                                    this.GetInpRealVideoType(selInp);
                                                }
                                            }

                                            break;
                                        case (int)InpNum.Four:
                                            if (selInpVidType >= 4 && selInpVidType <= 6)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 4];
                                            }
                                            else if (selInpVidType == 10)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 7];
                                            }

                                            break;
                                        case (int)InpNum.Five:
                                            if (selInpVidType >= 5 && selInpVidType <= 6)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 5];
                                            }
                                            else if (selInpVidType == 10)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 8];
                                            }

                                            break;
                                        case (int)InpNum.Six:
                                            if (selInpVidType == 9)
                                            {
                                                // Input 6 accepts only type 9, which maps to the
                                                // first item.
                                                cboInp.Value = cboInp.Items[selInpVidType - 9];
                                            }

                                            break;
                                        case (int)InpNum.Seven:
                                            if (selInpVidType >= 7 && selInpVidType <= 8)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 7];
                                            }
                                            else if (selInpVidType == 10)
                                            {
                                                cboInp.Value = cboInp.Items[selInpVidType - 8];
                                            }

                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // The command that is cleared matches the kind of reply, so a real-type reply
                    // never clears a pending InpVidType entry.
                    if (inpResp.RxCmdName == CmdName.InpRealVidType)
                    {
                        if (this.psaCmds.Count > 0)
                        {
                            this.ClearCmd(CmdName.InpRealVidType);
                        }
                    }
                    else if (this.psaCmds.Count > 0)
                    {
                        this.ClearCmd(CmdName.InpVidType);
                    }
                }
                else
                {
                    // A reply that fails validation goes to HandleInvalidResp with true, as in the
                    // other handlers.
                    this.HandleInvalidResp(inpResp, true);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
        }

        /// <summary>
        /// Determines whether valid resolution.
        /// </summary>
        /// <param name="resol">Resolution.</param>
        /// <returns>True or false.</returns>
        private bool IsValidResolution(int resol)
        {
            // Zero and negative values are rejected on every branch.
            bool result = false;

            // Compare to max output resolution value
            if (this.IsAnnotator())
            {
                // On annotators, firmware 2.07 and later accepts 1 to 26; earlier firmware accepts
                // up to MaximumOutputResolutionSISValue.
                if (FirmwareVersion >= 2.07)
                {
                    result = resol > 0 && resol < 27;
                }
                else
                {
                    result = resol > 0 && resol <= PsaControl.MaximumOutputResolutionSISValue;
                }
            }
            else
            {
                // Checked from the newest firmware down, so 1.09 and later uses the USP1280x960
                // maximum, 1.02 up to 1.09 accepts 1 to 26, and older firmware uses
                // MaximumOutputResolutionSISValue.
                if (FirmwareVersion >= 1.09)
                {
                    result = resol > 0 && resol <= PsaControl.USP1280x960ResFirmwareVersionMaximumOutputResolutionSISValue;
                }
                else if (FirmwareVersion >= 1.02)
                {
                    result = resol > 0 && resol < 27;
                }
                else
                {
                    result = resol > 0 && resol <= PsaControl.MaximumOutputResolutionSISValue;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether valid rate.
        /// </summary>
        /// <param name="rate">Rate.</param>
        /// <returns>True or false</returns>
        private bool IsValidRate(int rate)
        {
            // Accepts the ten values 0 to 9 inclusive.
            return rate >= 0 && rate <= 9;
        }

        /// <summary>
        /// Populates rate.
        /// </summary>
        /// <param name="resol">Resolution.</param>
        /// <param name="cmBoxRate">Rate combo box.</param>
        private void PopulateRate(int resol, ComboBox cmBoxRate)
        {
            try
            {
                // The combo is cleared first, so a resolution with no case below leaves it empty.
                cmBoxRate.Items.Clear();

                // Items are added from the lowest rate to the highest, so the same rate can sit at
                // different indexes. For example, Rate60 is index 1 for 640x480 but index 0 for
                // 1080pCVT.
                switch (resol)
                {
                    // MatchOutput offers only the single RateNone entry.
                    case (int)PsaResolution.MatchOutput:
                        cmBoxRate.Items.Add(DeviceStrings.RateNone);
                        break;
                    case (int)PsaResolution.Res640x480:
                    case (int)PsaResolution.Res800x600:
                    case (int)PsaResolution.Res852x480:
                    case (int)PsaResolution.Res1024x768:
                    case (int)PsaResolution.Res1024x852:
                    case (int)PsaResolution.Res1024x1024:
                    case (int)PsaResolution.Res1280x768:
                    case (int)PsaResolution.Res1280x800:
                    case (int)PsaResolution.Res1280x1024:
                    case (int)PsaResolution.Res1360x765:
                    case (int)PsaResolution.Res1360x768:
                    case (int)PsaResolution.Res1365x768:
                    case (int)PsaResolution.Res1366x768:
                    case (int)PsaResolution.Res1365x1024:
                    case (int)PsaResolution.Res1440x900:
                        cmBoxRate.Items.Add(DeviceStrings.Rate50);
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        cmBoxRate.Items.Add(DeviceStrings.Rate75);
                        break;
                    case (int)PsaResolution.Res1400x1050:
                    case (int)PsaResolution.Res1680x1050:
                    case (int)PsaResolution.Res1600x1200:
                    case (int)PsaResolution.Res1920x1200:
                        cmBoxRate.Items.Add(DeviceStrings.Rate50);
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        break;
                    case (int)PsaResolution.Res480p:
                        cmBoxRate.Items.Add(DeviceStrings.Rate59P94);
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        break;
                    case (int)PsaResolution.Res576p:
                        cmBoxRate.Items.Add(DeviceStrings.Rate50);
                        break;
                    case (int)PsaResolution.Res720p:
                        cmBoxRate.Items.Add(DeviceStrings.Rate25);
                        cmBoxRate.Items.Add(DeviceStrings.Rate29P97);
                        cmBoxRate.Items.Add(DeviceStrings.Rate30);
                        cmBoxRate.Items.Add(DeviceStrings.Rate50);
                        cmBoxRate.Items.Add(DeviceStrings.Rate59P94);
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        break;
                    case (int)PsaResolution.Res1080i:
                        cmBoxRate.Items.Add(DeviceStrings.Rate50);
                        cmBoxRate.Items.Add(DeviceStrings.Rate59P94);
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        break;
                    case (int)PsaResolution.Res1080p:
                    case (int)PsaResolution.Res2048x1080:
                        cmBoxRate.Items.Add(DeviceStrings.Rate23P98);
                        cmBoxRate.Items.Add(DeviceStrings.Rate24);
                        cmBoxRate.Items.Add(DeviceStrings.Rate25);
                        cmBoxRate.Items.Add(DeviceStrings.Rate29P97);
                        cmBoxRate.Items.Add(DeviceStrings.Rate30);
                        cmBoxRate.Items.Add(DeviceStrings.Rate50);
                        cmBoxRate.Items.Add(DeviceStrings.Rate59P94);
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        break;
                    case (int)PsaResolution.Res1080pCVT:
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        break;
                    case (int)PsaResolution.Res1280x960:
                        cmBoxRate.Items.Add(DeviceStrings.Rate60);
                        break;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
                // Logged and then rethrown to the caller.
                throw;
            }
        }
    }
}
