/*
 * Turns the editors of the device control screen into device commands. These editors are in-place
 * list view editors, scroll bars, combo boxes and data grid cells. A click on a value cell of a
 * list view reads the CmdName stored in the row's Tag, picks an editor, sets the editor's range
 * from the selected input and starts editing there. The editor's KeyUp, Leave and ValueChanged
 * handlers all forward to one MouseUp handler. That handler reads the row Tag again and calls the
 * matching Set method when the cached value in mDVS304Data differs. The grid handlers share the
 * bCellClicked flag. Mouse down and mouse move set it, and it gates the film mode command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Object 'DVSControl' is derived from object 'DeviceControl'.
    /// </summary>
    public partial class DVSControl : DeviceControl
    {
        /// <summary>
        /// Starts an in-place editor for a value in the input settings list. It acts only when all
        /// of these hold: the click is on column 1, the cell text is not NotAvailable, the row has
        /// a Tag, and device data with a selected input exists. The spinner
        /// numericUpDnInputSampling is shared by several rows, so its range is set again on every
        /// click.
        /// </summary>
        private void lsvInpSettings_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                // The conditions are checked left to right and stop at the first false one. This
                // is why mDVS304Data is tested before SelectedInput is read, and e before e.Item.
                if ((e != null) && 
                    (e.SubItem == 1) && 
                    (e.Item.SubItems[1].Text != DeviceStrings.NotAvailable) &&
                    (e.Item.Tag != null) &&
                    (this.mDVS304Data != null) && 
                    (this.mDVS304Data.SelectedInput != null))
                {
                    // The row Tag holds a boxed CmdName. A Tag of any other type makes this
                    // unboxing throw InvalidCastException, which the catch below logs.
                    CmdName cmdName = (CmdName)e.Item.Tag;
                    switch (cmdName)
                    {
                        // Pixel phase is the only setting here with a fixed range of 0 to 31,
                        // which is 32 steps. The other settings read their limits from the
                        // selected input.
                        case CmdName.PixelPhase:
                            // NumericUpDown pulls its Value into a new Minimum/Maximum range. If
                            // that changes Value it raises ValueChanged, which this file routes to
                            // numericUpDnInputSampling_MouseUp.
                            this.numericUpDnInputSampling.Maximum = 31;
                            this.numericUpDnInputSampling.Minimum = 0;
                            // The spinner's Tag records the setting being edited.
                            // numericUpDnInputSampling_MouseUp picks its target from the list
                            // row's Tag, not from this one.
                            this.numericUpDnInputSampling.Tag = cmdName;
                            this.lsvInpSettings.StartEditing(this.numericUpDnInputSampling, e.Item, e.SubItem);
                            break;
                        case CmdName.TotalPixel:
                            // These limits come from the currently selected input, so the allowed
                            // range follows whichever input is selected when the cell is clicked.
                            this.numericUpDnInputSampling.Maximum = (int)this.mDVS304Data.SelectedInput.MaxTotalPixel;
                            this.numericUpDnInputSampling.Minimum = (int)this.mDVS304Data.SelectedInput.MinTotalPixel;
                            this.numericUpDnInputSampling.Tag = cmdName;
                            this.lsvInpSettings.StartEditing(this.numericUpDnInputSampling, e.Item, e.SubItem);
                            break;
                        case CmdName.ActivePixel:
                            this.numericUpDnInputSampling.Maximum = (int)this.mDVS304Data.SelectedInput.MaxActivePixel;
                            this.numericUpDnInputSampling.Minimum = (int)this.mDVS304Data.SelectedInput.MinActivePixel;
                            this.numericUpDnInputSampling.Tag = cmdName;
                            this.lsvInpSettings.StartEditing(this.numericUpDnInputSampling, e.Item, e.SubItem);
                            break;
                        case CmdName.ActiveLine:
                            this.numericUpDnInputSampling.Maximum = (int)this.mDVS304Data.SelectedInput.MaxActiveLine;
                            this.numericUpDnInputSampling.Minimum = (int)this.mDVS304Data.SelectedInput.MinActiveLine;
                            this.numericUpDnInputSampling.Tag = cmdName;
                            this.lsvInpSettings.StartEditing(this.numericUpDnInputSampling, e.Item, e.SubItem);
                            break;
                        case CmdName.HorzStart:
                            this.numericUpDnInputSampling.Maximum = (int)this.mDVS304Data.SelectedInput.MaxHorzStart;
                            this.numericUpDnInputSampling.Minimum = (int)this.mDVS304Data.SelectedInput.MinHorzStart;
                            this.numericUpDnInputSampling.Tag = cmdName;
                            this.lsvInpSettings.StartEditing(this.numericUpDnInputSampling, e.Item, e.SubItem);
                            break;
                        case CmdName.VertStart:
                            this.numericUpDnInputSampling.Maximum = (int)this.mDVS304Data.SelectedInput.MaxVertStart;
                            this.numericUpDnInputSampling.Minimum = (int)this.mDVS304Data.SelectedInput.MinVertStart;
                            this.numericUpDnInputSampling.Tag = cmdName;
                            this.lsvInpSettings.StartEditing(this.numericUpDnInputSampling, e.Item, e.SubItem);
                            break;
                        // Aspect ratio uses a combo box and no range. Its change is sent from
                        // comboAspectRatio_SelectionChangeCommitted.
                        case CmdName.AspectRatio:
                            this.lsvInpSettings.StartEditing(this.comboAspectRatio, e.Item, e.SubItem);
                            break;
                        // For rows with any other command, the spinner is marked Unknown and no
                        // editor is started.
                        default:
                            this.numericUpDnInputSampling.Tag = CmdName.Unknown;
                            break;
                     }
            	}
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
	    }

        /// <summary>
        /// Only Up, Down and Return send the value. Typed digits wait until the spinner loses focus
        /// or its Value changes.
        /// </summary>
        private void numericUpDnInputSampling_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) ||
                (e.KeyCode == Keys.Down) ||
                (e.KeyCode == Keys.Return))
                this.numericUpDnInputSampling_MouseUp(sender, null);
        }

        private void numericUpDnInputSampling_Leave(object sender, System.EventArgs e)
        {
            this.numericUpDnInputSampling_MouseUp(sender, null);
        }

        /// <summary>
        /// ValueChanged, KeyUp and Leave can all run for one edit. numericUpDnInputSampling_MouseUp
        /// skips the send when the cached value already equals the spinner value.
        /// </summary>
        private void numericUpDnInputSampling_ValueChanged(object sender, System.EventArgs e)
        {
            this.numericUpDnInputSampling_MouseUp(sender, null);
        }

        /// <summary>
        /// This is the common commit path for the input sampling spinner. It ignores its
        /// MouseEventArgs, so callers pass null. The decimal Value is cast to Int32, which drops
        /// any fractional part.
        /// </summary>
        private void numericUpDnInputSampling_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                Int32 currentValue = (Int32)this.numericUpDnInputSampling.Value;
                // The row under edit, not the spinner, decides which setting the value goes to.
                // The same spinner serves pixel phase, total pixel, active pixel, active line,
                // horizontal start and vertical start.
                ListViewItem lsvItemIndex = this.lsvInpSettings.ItemIndex;
                if ((lsvItemIndex != null) && 
                    (this.mDVS304Data != null) && 
                    (this.mDVS304Data.SelectedInput != null) &&
                    (lsvItemIndex.Tag != null))
                {
                    CmdName cmdName = (CmdName)lsvItemIndex.Tag;
                    // There is no default branch. Aspect ratio and unknown rows do nothing here.
                    switch (cmdName)
                    {
                        case CmdName.PixelPhase:
                            if (this.mDVS304Data.SelectedInput.PixelPhase != currentValue)
                                this.SetPixelPhase(currentValue);
                            break;
                        case CmdName.TotalPixel:
                            if (this.mDVS304Data.SelectedInput.TotalPixel != currentValue)
                                this.SetTotalPixels(currentValue);
                            break;
                        case CmdName.ActivePixel:
                            if (this.mDVS304Data.SelectedInput.ActivePixel != currentValue)
                                this.SetActivePixels(currentValue);
                            break;
                        case CmdName.ActiveLine:
                            if (this.mDVS304Data.SelectedInput.ActiveLine != currentValue)
                                this.SetActiveLines(currentValue);
                            break;
                        case CmdName.HorzStart:
                            if (this.mDVS304Data.SelectedInput.HorzStart != currentValue)
                                this.SetHorizontalStart(currentValue);
                            break;
                        case CmdName.VertStart:
                            if (this.mDVS304Data.SelectedInput.VertStart != currentValue)
                                this.SetVerticalStart(currentValue);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// This follows the same commit pattern as the input sampling spinner, but for the image
        /// controls list, and it checks e for null first.
        /// </summary>
        private void numericUpDnImageCtrls_KeyUp(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                if ((e.KeyCode == Keys.Up) || 
                    (e.KeyCode == Keys.Down) ||
                    (e.KeyCode == Keys.Return))
                    this.numericUpDnImageCtrls_MouseUp(sender, null);
            }
        }

        private void numericUpDnImageCtrls_Leave(object sender, System.EventArgs e)
        {
            this.numericUpDnImageCtrls_MouseUp(sender, null);
        }

        private void numericUpDnImageCtrls_ValueChanged(object sender, System.EventArgs e)
        {
            this.numericUpDnImageCtrls_MouseUp(sender, null);
        }

        /// <summary>
        /// Sends the image control value for the row being edited, and only when it differs from
        /// the cached value of the selected input.
        /// </summary>
        private void numericUpDnImageCtrls_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ListViewItem lsvItemIndex = this.lsvImageControls.ItemIndex;
                if (lsvItemIndex != null)
                {
                    Int32 currentValue = (Int32)this.numericUpDnImageCtrls.Value;
                    if ((this.mDVS304Data != null) && 
                        (this.mDVS304Data.SelectedInput != null) && 
                        (lsvItemIndex.Tag != null))
                    {
                        CmdName cmdName = (CmdName)lsvItemIndex.Tag;
                        switch (cmdName)
                        {
                            case CmdName.Color:
                                if (this.mDVS304Data.SelectedInput.Color != currentValue)
                                    this.SetColor(currentValue);
                                break;
                            case CmdName.Tint:
                                if (this.mDVS304Data.SelectedInput.Tint != currentValue)
                                    this.SetTint(currentValue);
                                break;
                            case CmdName.Brightness:
                                if (this.mDVS304Data.SelectedInput.Brightness != currentValue)
                                    this.SetBrightness(currentValue);
                                break;
                            case CmdName.Contrast:
                                // Contrast is the only case with an else branch. For example, if
                                // the cached contrast is 40 and the spinner shows 40, no command
                                // is sent, but the list row is refreshed to show 40.
                                if (this.mDVS304Data.SelectedInput.Contrast != currentValue)
                                    this.SetContrast(currentValue);
                                else
                                    this.UpdateLsvImageItem(CmdName.Contrast, currentValue);
                                break;
                            case CmdName.Detail:
                                if (this.mDVS304Data.SelectedInput.Detail != currentValue)
                                    this.SetDetail(currentValue);
                                break;
                            case CmdName.HorzPosition:
                                if (this.mDVS304Data.SelectedInput.HorzPosition != currentValue)
                                    this.SetHorizontalPos(currentValue);
                                break;
                            case CmdName.VertPosition:
                                if (this.mDVS304Data.SelectedInput.VertPosition != currentValue)
                                    this.SetVerticalPos(currentValue);
                                break;
                            case CmdName.HorzSize:
                                if (this.mDVS304Data.SelectedInput.HorzSize != currentValue)
                                    this.SetHorizontalSize(currentValue);
                                break;
                            case CmdName.VertSize:
                                if (this.mDVS304Data.SelectedInput.VertSize != currentValue)
                                    this.SetVerticalSize(currentValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Tags the zoom and pan rows in a fixed order: row 0 zoom, row 1 horizontal pan, row 2
        /// vertical pan. The sub-item and scroll bar handlers depend on these tags. With fewer than
        /// three rows, the indexer throws ArgumentOutOfRangeException, which is logged. Rows before
        /// the failing index keep their tags.
        /// </summary>
        private void InitLsvImageZoomPan()
        {
            try
            {
                this.lsvImageZoomPan.Items[0].Tag = CmdName.Zoom;
                this.lsvImageZoomPan.Items[1].Tag = CmdName.HorzPan;
                this.lsvImageZoomPan.Items[2].Tag = CmdName.VertPan;                    
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Picks the editor for a zoom or pan row: a spinner for zoom and a scroll bar for each pan
        /// direction. Unlike the input settings list, no range is set and mDVS304Data is not
        /// checked here.
        /// </summary>
        private void lsvImageZoomPan_SubItemClicked(object sender, ExtendedSubItemEventArgs e)
        {
            try
            {
                if ((e != null) && 
                    (e.SubItem == 1) && 
                    (e.Item.SubItems[1].Text != DeviceStrings.NotAvailable) &&
                    (e.Item.Tag != null))
                {
                    CmdName cmdName = (CmdName)e.Item.Tag;
                    switch (cmdName)
                    {
                        case CmdName.Zoom:
                            this.lsvImageZoomPan.StartEditing(this.numericUpDnZoom, e.Item, e.SubItem);
                            break;
                        case CmdName.HorzPan:
                            this.lsvImageZoomPan.StartEditing(this.hScrollBarPan, e.Item, e.SubItem);
                            break;
                        case CmdName.VertPan:
                            this.lsvImageZoomPan.StartEditing(this.vScrollBarPan, e.Item, e.SubItem);
                            break;
                    }
            	}
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void numericUpDnZoom_Leave(object sender, System.EventArgs e)
        {
            this.numericUpDnZoom_MouseUp(sender, null);
        }

        private void numericUpDnZoom_ValueChanged(object sender, System.EventArgs e)
        {
            this.numericUpDnZoom_MouseUp(sender, null);
        }

        /// <summary>
        /// The comparison is made in decimal against the spinner's Value. SetZoom receives that
        /// value cast to Int32.
        /// </summary>
        private void numericUpDnZoom_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                Int32 currentValue = (Int32)this.numericUpDnZoom.Value;
                if ((this.mDVS304Data != null) && (this.mDVS304Data.SelectedInput != null) &&
                    ((decimal)this.mDVS304Data.SelectedInput.Zoom != this.numericUpDnZoom.Value))
                    this.SetZoom(currentValue);
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Like the other spinners, only Up, Down and Return send the zoom immediately.
        /// </summary>
        private void numericUpDnZoom_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Up) ||
                (e.KeyCode == Keys.Down) ||
                (e.KeyCode == Keys.Return))
                this.numericUpDnZoom_MouseUp(sender, null);
        }

        /// <summary>
        /// The horizontal scroll bar works as a pair of arrow buttons. Value 3 pans right, value 1
        /// pans left, and 2 is the resting position.
        /// </summary>
        private void hScrollBarPan_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                ListViewItem lsvItemIdx = this.lsvImageZoomPan.ItemIndex;
                if ((lsvItemIdx != null) && (lsvItemIdx.Tag != null))
                {
                    CmdName cmdName = (CmdName)lsvItemIdx.Tag;
                    if (cmdName == CmdName.HorzPan)
                    {
                        // For example, clicking the right arrow moves the value from 2 to 3, and
                        // SetPanRight is called. The reset below sets it back to 2, which raises
                        // ValueChanged again. That second call sees 2 and returns before
                        // resetting.
                        if (this.hScrollBarPan.Value == 3)
                            this.SetPanRight();
                        else if (this.hScrollBarPan.Value == 1)
                            this.SetPanLeft();
                        else
                            return;
                    }
                    // Returning to 2 lets the next click on either arrow change the Value again
                    // and raise the event. If the edited row is not the horizontal pan row, the
                    // bar is reset without sending anything.
                    this.hScrollBarPan.Value = 2; //Reset to second button
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The vertical counterpart of hScrollBarPan_ValueChanged, with the directions reversed:
        /// value 1 pans up and 3 pans down. It has no try/catch, so an exception from a pan call
        /// reaches the event source.
        /// </summary>
        private void vScrollBarPan_ValueChanged(object sender, System.EventArgs e)
        {
            ListViewItem lsvItemIdx = this.lsvImageZoomPan.ItemIndex;
            if ((lsvItemIdx != null) && (lsvItemIdx.Tag != null))
            {
                CmdName cmdName = (CmdName)lsvItemIdx.Tag;
                if (cmdName == CmdName.VertPan)
                {
                    if (this.vScrollBarPan.Value == 1)
                        this.SetPanUp();
                    else if (this.vScrollBarPan.Value == 3)
                        this.SetPanDown();
                    else
                        return;
                }
                this.vScrollBarPan.Value = 2; //Reset to second button
            }
        }

        /// <summary>
        /// Repeats the ValueChanged mapping. It reads the bar's current Value rather than
        /// e.NewValue, so the result depends on what Value holds when Scroll is raised.
        /// </summary>
        private void vScrollBarPan_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            ListViewItem lsvItemIdx = this.lsvImageZoomPan.ItemIndex;
            if ((lsvItemIdx != null) && (lsvItemIdx.Tag != null))
            {
                CmdName cmdName = (CmdName)lsvItemIdx.Tag;
                if (cmdName == CmdName.VertPan)
                {
                    if (this.vScrollBarPan.Value == 1)
                        this.SetPanUp();
                    else if (this.vScrollBarPan.Value == 3)
                        this.SetPanDown();
                    else
                        return;
                }
                this.vScrollBarPan.Value = 2; //Reset to second button
            }
        }

        /// <summary>
        /// The combo's SelectedIndex is used directly as the aspect ratio code of the video input.
        /// The command is sent only when that code differs from the cached value of that input. If
        /// mDVS304Data is null, the first condition throws and the catch logs it.
        /// </summary>
        private void comboAspectRatio_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (this.IsValidInput(this.mDVS304Data.VidInputSelect))
                {
                    int aspectRatio = this.comboAspectRatio.SelectedIndex;
                    int inputId = this.mDVS304Data.VidInputSelect;
                    if ((this.mDVS304Data != null) && this.IsValidInput(inputId) &&
                        (this.mDVS304Data.GetInput(inputId) != null) &&
                        (this.mDVS304Data.GetInput(inputId).AspectRatio != aspectRatio))
                        this.SetInputAspectRatio(aspectRatio);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void numericUpDnAudioLevel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
           
        }
       
        /// <summary>
        /// Sends the film mode when a checkbox in the film mode column changes. The change counts
        /// only while bCellClicked is set by a mouse down or move over the grid. The flag is
        /// cleared after every handled change, including changes in other columns.
        /// </summary>
        private void dataGridViewInputConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int currentInput;
                if (this.bCellClicked)
                {
                    int rowIndex = e.RowIndex;
                    if (this.dataGridViewInputConfig.Columns[e.ColumnIndex].Name == "ColumnFilmMode")
                    {
                        // Convert.ToInt32 turns a checked cell into 1, an unchecked one into 0,
                        // and a null value into 0. SetFilmMode receives only that state.
                        DataGridViewCheckBoxCell cell = ((DataGridViewCheckBoxCell)(this.dataGridViewInputConfig.Rows[e.RowIndex].Cells["ColumnFilmMode"]));
                        if (cell != null)
                        {
                            currentInput = Convert.ToInt32(cell.Value);
                            this.SetFilmMode(currentInput);
                        }
                    }

                    // Repaints the grid so the cell shows the committed state.
                    this.dataGridViewInputConfig.Invalidate();
                    this.bCellClicked = false;
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Maps the text shown in a video type combo box to a VideoFormat value. Text that matches
        /// no case, including null, stays -1, and callers reject that with IsValidFormat. "Auto
        /// Detect" and "YUV Auto" map to the same value. This undoes the renaming for input 2 in
        /// dgvComboVideoType_Leave.
        /// </summary>
        private int GetInputVideoType(string vidTypeStr)
        {
            int vidType = -1;
            try
            {
                switch (vidTypeStr)
                {
                    case "Composite":
                        vidType = (int)VideoFormat.Composite;
                        break;
                    case "S-video":
                        vidType = (int)VideoFormat.S_video;
                        break;
                    case "RGBcvS":
                        vidType = (int)VideoFormat.RGBcvS;
                        break;
                    case "YUVi":
                        vidType = (int)VideoFormat.YUVi;
                        break;
                    case "YUVp":
                        vidType = (int)VideoFormat.YUVp;
                        break;
                    case "RGB scaled":
                        vidType = (int)VideoFormat.RGB_scaled;
                        break;
                    case "RGB pass through":
                        vidType = (int)VideoFormat.RGB_pass_through;
                        break;
                    case "Auto Detect":
                    case "YUV Auto":
                        vidType = (int)VideoFormat.Auto_Detect;
                        break;
                    case "SDI":
                        vidType = (int)VideoFormat.SDI;
                        break;
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
                vidType = -1;
            }
            return vidType;
        }

        /// <summary>
        /// Arms the flag that lets dataGridViewInputConfig_CellValueChanged send film mode changes.
        /// </summary>
        private void dataGridViewInputConfig_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.bCellClicked = true;
        }

        /// <summary>
        /// Non-numeric cells such as checkboxes and combos are committed as soon as they become
        /// dirty. Without this, CellValueChanged would fire only when the cell is left. Numeric
        /// up-down cells stay uncommitted. Their audio gain is sent by the grid's MouseUp and
        /// CellLeave handlers and by the editing control's key and wheel handlers.
        /// </summary>
        private void dataGridViewInputConfig_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridViewInputConfig.IsCurrentCellDirty)
                {
                    DataGridView dgView = ((DataGridView)sender);
                    // Compares exact types, so a cell of a type derived from
                    // DataGridViewNumericUpDownCell takes the commit branch.
                    if (!dgView.CurrentCell.GetType().Equals(typeof(DataGridViewNumericUpDownCell)))
                    {
                        this.dataGridViewInputConfig.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                    else
                    {
                        int columnIndex = dgView.CurrentCell.ColumnIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            
        }

        /// <summary>
        /// Sends the audio gain typed into the audio level column, but only for the row of the
        /// selected audio input. Rows count from 0 and inputs from 1, so AudInputSelect 3 matches
        /// row 2. A null CurrentCell throws here and is logged.
        /// </summary>
        private void dataGridViewInputConfig_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                DataGridView dgView = (DataGridView)sender;
                if (dgView != null)
                {
                    int rowIndex = dgView.CurrentCell.RowIndex;
                    int columnIndex = dgView.CurrentCell.ColumnIndex;
                    if ((rowIndex != -1) && (columnIndex != -1) &&
                        (this.dataGridViewInputConfig.Columns[columnIndex].Name == "ColumnAudioLevel") &&
                        rowIndex == this.mDVS304Data.AudInputSelect - 1)
                    {
                        DataGridViewNumericUpDownCell cell = ((DataGridViewNumericUpDownCell)(this.dataGridViewInputConfig.Rows[rowIndex].Cells["ColumnAudioLevel"]));
                        int intValue;

                        // The edited text is used, so a value still being typed counts. Text that
                        // does not parse as an integer sends nothing. IsValidInput runs before
                        // DeviceInputArray is indexed with AudInputSelect - 1.
                        if (cell != null && Int32.TryParse((string)cell.EditedFormattedValue, out intValue) &&
                            this.IsValidInput(this.mDVS304Data.AudInputSelect) &&
                            intValue != this.mDVS304Data.DeviceInputArray[this.mDVS304Data.AudInputSelect - 1].InpAudGain)
                            this.SetAudioGainAndAttenuation(intValue);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reuses the MouseUp handler, which ignores its MouseEventArgs, so a typed gain is also
        /// sent when the cell loses focus.
        /// </summary>
        private void dataGridViewInputConfig_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.dataGridViewInputConfig_MouseUp(sender, null);
        }

        private void screenOutput_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handling this event keeps the grid from showing its default error dialog. The error is
        /// only written to the console.
        /// </summary>
        private void dataGridViewInputConfig_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e != null)
            {
                Console.WriteLine(e.Exception.Message + " " + e.ToString());
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Any mouse movement over the grid arms bCellClicked, not only a click.
        /// </summary>
        private void dataGridViewInputConfig_MouseMove(object sender, MouseEventArgs e)
        {
            this.bCellClicked = true;
        }

        /// <summary>
        /// Disarms the flag once the mouse leaves. When the focus move to tabIOConfig succeeds, any
        /// open editing control loses focus and runs its Leave handler, such as
        /// dgvComboVideoType_Leave.
        /// </summary>
        private void dataGridViewInputConfig_MouseLeave(object sender, EventArgs e)
        {
            this.bCellClicked = false;
            this.tabIOConfig.Focus();
        }

        /// <summary>
        /// The grid can reuse one editing control for many cells, so each handler is removed before
        /// it is added. Delegates with the same target and method compare equal, so removing a
        /// freshly created delegate removes the earlier subscription, and each control keeps
        /// exactly one.
        /// </summary>
        private void dataGridViewInputConfig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (sender != null && e != null)
                {
                    DataGridView dgView = (DataGridView)sender;
                    Control ctrl = e.Control;
                    if (ctrl != null)
                    {
                        if (ctrl is ComboBox)
                        {
                            ComboBox comboBox = ctrl as ComboBox;
                            if (comboBox != null && dgView != null)
                            {
                                // The combo box's Tag stores the 1-based input number of its row:
                                // row 0 becomes input 1. The Leave and SelectionChangeCommitted
                                // handlers read it.
                                comboBox.Tag = dgView.CurrentCell.RowIndex + 1;
                                comboBox.SelectionChangeCommitted -= new EventHandler(dgvComboVideoType_SelectionChangeCommitted);
                                comboBox.SelectionChangeCommitted += new EventHandler(dgvComboVideoType_SelectionChangeCommitted);
                                comboBox.KeyPress -= new KeyPressEventHandler(dgvComboVideoType_KeyPress);
                                comboBox.KeyPress += new KeyPressEventHandler(dgvComboVideoType_KeyPress);
                                comboBox.Leave -= new EventHandler(dgvComboVideoType_Leave);
                                comboBox.Leave += new EventHandler(dgvComboVideoType_Leave);
                            }
                        }
                        else if (ctrl is CheckBox)
                        {
                            CheckBox cb = ctrl as CheckBox;
                            if (cb != null)
                            {
                                cb.CheckedChanged -= new EventHandler(checkBox_CheckedChanged);
                                cb.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
                            }
                        }
                        else if (ctrl is NumericUpDown)
                        {
                            // The is check above guarantees this cast is not null.
                            NumericUpDown numUpDn = ctrl as NumericUpDown;

                            numUpDn.KeyDown -= new KeyEventHandler(dgvNumUpDown_KeyDown);
                            numUpDn.KeyDown += new KeyEventHandler(dgvNumUpDown_KeyDown);
                            numUpDn.KeyUp -= new KeyEventHandler(dgvNumUpDown_KeyUp);
                            numUpDn.KeyUp += new KeyEventHandler(dgvNumUpDown_KeyUp);
                            numUpDn.MouseWheel -= new MouseEventHandler(dgvNumUpDown_MouseWheel);
                            numUpDn.MouseWheel += new MouseEventHandler(dgvNumUpDown_MouseWheel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// When the video type combo loses focus, it is set back to the input's cached video type,
        /// so a selection that was never committed is discarded. The enum name is turned into the
        /// display text. For example, RGB_pass_through becomes "RGB pass through", S_video becomes
        /// "S-video", and input 2's Auto_Detect becomes "YUV Auto". The item is selected only if
        /// the list contains that text.
        /// </summary>
        private void dgvComboVideoType_Leave(object sender, EventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox comboBox = (ComboBox)sender;
                    if (comboBox != null && comboBox.Tag != null)
                    {
                        // Tag holds the 1-based input number set in
                        // dataGridViewInputConfig_EditingControlShowing. IsValidInput is checked
                        // before DeviceInputArray is indexed with input - 1.
                        int input = (int)comboBox.Tag;
                        if (this.IsValidInput(input))
                        {
                            int videoType = this.mDVS304Data.DeviceInputArray[input - 1].InpVidType;
                            // Enum.GetName returns null for a value with no VideoFormat name, and
                            // then the combo is left as it is.
                            string vidTypeStr = Enum.GetName(typeof(VideoFormat), videoType);
                            if (!String.IsNullOrEmpty(vidTypeStr))
                            {
                                vidTypeStr = vidTypeStr.Replace('_', ' ');
                                if (vidTypeStr.Equals("S video"))
                                    vidTypeStr = vidTypeStr.Replace(' ', '-');

                                // For Input 2 "Auto Detect" is used to represent "YUV Auto"
                                // Therefore, use a different string value for the enum name
                                if (input == 2 && vidTypeStr.Equals("Auto Detect"))
                                    vidTypeStr = "YUV Auto";

                                if (comboBox.Items.Contains((object)vidTypeStr))
                                    comboBox.SelectedItem = vidTypeStr; //Set current value
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void dgvComboVideoType_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e != null)
                {

                    // A '.' key is marked handled. Any other key goes to this control's own base
                    // OnKeyPress with the same args, not to the combo box.
                    if (e.KeyChar == '.')
                        e.Handled = true;
                    else
                        base.OnKeyPress(e);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Each wheel notch moves the audio gain by SystemInformation.MouseWheelScrollLines,
        /// whatever the size of Delta. For example, with a value of 5 and 3 scroll lines, wheel up
        /// gives 8. An invalid result is clamped to the range reported for InpAudGain, so 26 with a
        /// maximum of 24 becomes 24. If the range query fails, nothing is sent.
        /// </summary>
        private void dgvNumUpDown_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender is NumericUpDown)
                {
                    NumericUpDown numUd = (NumericUpDown)sender;
                    if (numUd != null)
                    {
                        int? newValue = null;
                        int scrollLines = SystemInformation.MouseWheelScrollLines;
                        // A null e leaves newValue null, so no command is sent.
                        if (e != null)
                        {
                            if (e.Delta > 0)
                            {
                                newValue = (int)numUd.Value + scrollLines;
                            }
                            else
                            {
                                newValue = (int)numUd.Value - scrollLines;
                            }
                        }
                        if (newValue.HasValue && !this.IsValidAudGain(newValue.Value))
                        {
                            // Invalid gain value, get the max/min
                            CmdMinMaxEventArgs vrtArgs = new CmdMinMaxEventArgs(CmdName.InpAudGain, 0, 0);
                            if (this.OnGetCmdMinMaxEvent(ref vrtArgs) && vrtArgs != null)
                            {
                                if (newValue > vrtArgs.Max && newValue.HasValue)
                                    newValue = vrtArgs.Max;
                                else if (newValue < vrtArgs.Min && newValue.HasValue)
                                    newValue = vrtArgs.Min;
                            }
                            else
                                newValue = null;
                        }
                        // The gain goes to the selected audio input, and only when it differs from
                        // that input's cached gain.
                        if (newValue.HasValue && this.IsValidInput(this.mDVS304Data.AudInputSelect) &&
                            newValue.Value != this.mDVS304Data.GetInput(this.mDVS304Data.AudInputSelect).InpAudGain)
                            this.SetAudioGainAndAttenuation(newValue.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the spinner value as the selected audio input's gain after an Up or Down key is
        /// released, when it differs from the cached gain. A null sender throws in ToString and is
        /// logged.
        /// </summary>
        private void dgvNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    if (((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up)))
                    {
                        string str = String.Format("Key Up called for {0} with Keycode {1}", sender.ToString(), e.KeyCode);
                        Console.WriteLine(str);
                        if (sender is NumericUpDown)
                        {
                            NumericUpDown numUd = (NumericUpDown)sender;
                            if (this.IsValidInput(this.mDVS304Data.AudInputSelect) && (int)numUd.Value != this.mDVS304Data.GetInput(this.mDVS304Data.AudInputSelect).InpAudGain)
                                this.SetAudioGainAndAttenuation((int)numUd.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Only writes a trace line. The film mode command is sent from
        /// dataGridViewInputConfig_CellValueChanged.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && e != null)
                {
                    string str = String.Format("Checked Changed called for {0} with Check state {1}", sender.ToString(), e.ToString());
                    Console.WriteLine(str);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Only writes a trace line for Up and Down. The gain is sent on KeyUp.
        /// </summary>
        private void dgvNumUpDown_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    if (((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up)))
                    {
                        string str = String.Format("Key Down called for {0} with Keycode {1}", sender.ToString(), e.KeyCode);
                        Console.WriteLine(str);
                        if (sender is NumericUpDown)
                        {
                            NumericUpDown numUd = (NumericUpDown)sender;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the video type picked in a grid combo box for the input number stored in its Tag.
        /// For example, choosing "YUV Auto" in row 1 (Tag 2) sends Auto_Detect for input 2. A null
        /// selection maps to -1, and IsValidFormat rejects it.
        /// </summary>
        private void dgvComboVideoType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string str = String.Format("Selection Change Committed called for {0} with event state {1}", sender.ToString(), e.ToString());
                Console.WriteLine(str);
                if (sender is ComboBox)
                {
                    ComboBox comboBox = (ComboBox)sender;
                    if (comboBox != null)
                    {
                        string vidTypeStr = (string)comboBox.SelectedItem;
                        int videoType = this.GetInputVideoType(vidTypeStr);
                        if (this.IsValidFormat(videoType) && this.IsValidInput((int)comboBox.Tag))
                            this.SetInpVidType((int)comboBox.Tag, videoType);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Only disables the recall and save buttons. A selected index of 0 or more leaves them
        /// unchanged.
        /// </summary>
        private void comboUserPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboUserPreset.SelectedIndex < 0)
                this.btnRecallUserPreset.Enabled = this.btnSaveUserPreset.Enabled = false;
        }

        /// <summary>
        /// Index -1 disables the preset controls. Index 0 disables recall and shows the current OSD
        /// text label. Index n of 1 or more refers to preset slot n - 1, where a 1 in
        /// InputPresetsArray means the slot holds a preset. Only then is recall enabled and the
        /// saved name shown. For example, index 3 reads slot 2. None of these branches enables
        /// save, the text box or the label again.
        /// </summary>
        private void comboInput4Preset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboInput4Preset.SelectedIndex < 0)
            {
                this.btnSaveInput4Preset.Enabled = false;
                this.btnRecallInput4Preset.Enabled = false;
                this.txtInput4Text.Enabled = false;
                this.lblInput4PresetName.Enabled = false;
            }
            else if (this.comboInput4Preset.SelectedIndex == 0)
            {
                this.btnRecallInput4Preset.Enabled = false;
                this.txtInput4Text.Text = this.mDVS304Data.OsdTextLabel;
            }
            else if (this.IsValidInpPreset(this.comboInput4Preset.SelectedIndex))
            {
                string inpPreset;
                if (this.mDVS304Data.InputPresetsArray[this.comboInput4Preset.SelectedIndex - 1] == 1)
                {
                    this.btnRecallInput4Preset.Enabled = true;
                    inpPreset = this.mDVS304Data.InpPresetNamesArray[this.comboInput4Preset.SelectedIndex - 1];
                }
                else
                {
                    this.btnRecallInput4Preset.Enabled = false;
                    inpPreset = string.Empty;
                }
                this.txtInput4Text.Text = inpPreset;
            }
        }

        /// <summary>
        /// Each scroll step runs the same handling as trackRGBDelay_MouseCaptureChanged, with the
        /// same args.
        /// </summary>
        private void trackRGBDelay_Scroll(object sender, EventArgs e)
        {
            this.trackRGBDelay_MouseCaptureChanged(sender, e);
        }

        private void checkSDIFieldFlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 sends 1 when checked and 0 when unchecked. Click is used instead
                // of CheckedChanged, so setting Checked in code sends nothing.
                this.SetSdiFieldFlip(Convert.ToInt32(this.checkSDIFieldFlip.Checked));
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Hides any in-place editor when the list is disabled, so it does not stay over a list
        /// that cannot be edited. Enabling the list again does not show the editors.
        /// </summary>
        private void lsvInpSettings_EnabledChanged(object sender, EventArgs e)
        {
            if (!this.lsvInpSettings.Enabled)
            {
                this.numericUpDnInputSampling.Visible = false;
                this.comboAspectRatio.Visible = false;
            }
        }

        private void lsvImageControls_EnabledChanged(object sender, EventArgs e)
        {
            if (!this.lsvImageControls.Enabled)
            {
                this.numericUpDnImageCtrls.Visible = false;
                this.comboPIPSize.Visible = false;
            }
        }

        private void checkFreeze_Click(object sender, EventArgs e)
        {
            // Sends 1 when checked and 0 when unchecked. There is no try/catch here, so an
            // exception from SetFreeze reaches the event source.
            int checkFreezeStatus = Convert.ToInt32(this.checkFreeze.Checked);
            this.SetFreeze(checkFreezeStatus);
        }

        /// <summary>
        /// Sends a stored command again by rebuilding its event args from the entry's name, type
        /// and parameters. The entry's byte buffer flag is copied so the resend uses the same
        /// sending mode.
        /// </summary>
        public override void ReSubmitCommand(CmdEntry cmdEntry)
        {
            try
            {
                if (cmdEntry != null)
                {
                    Console.WriteLine("Command " + cmdEntry.TxCmdName.ToString() + " sent " + cmdEntry.NumOfTimesCmdSent.ToString() + " times");
                    CtrlCmdEventArgs ccea = new CtrlCmdEventArgs(cmdEntry.TxCmdName, cmdEntry.TxCmdType, cmdEntry.ParamArray, null, false);
                    ccea.SendCmdAsByteBuffer = cmdEntry.SendCmdAsByteBuffer;
                    this.OnControlCmdEvent(ref ccea);
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void comboEDIDEmulation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (this.comboEDIDEmulation.SelectedItem != null)
                {
                    // The selected item must be an EdidEmulation, or the cast throws and the catch
                    // logs it. The command is sent only when an output is selected, the id differs
                    // from its current EdidResol, and IsValidEdidEmulation accepts it.
                    int edidEmulationId = ((EdidEmulation)comboEDIDEmulation.SelectedItem).EdidId;
                    if (this.mDVS304Data.SelectedOutput != null &&
                        this.mDVS304Data.SelectedOutput.EdidResol != edidEmulationId &&
                        this.IsValidEdidEmulation(edidEmulationId))
                        this.SetEdidEmulation(edidEmulationId);

                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
    }
}
