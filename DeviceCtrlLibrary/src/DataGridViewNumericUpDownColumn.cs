/*
 * Provides grid cells whose integer values are edited through a NumericUpDown kept within a
 * per-cell range, plus numeric and check box cells that can be drawn greyed. The column is built
 * around a template cell, and its Minimum and Maximum setters write to that template and to each
 * existing cell in the column, so new rows cloned from the template match existing rows. When
 * editing starts, the grid hosts the editing control and the cell's InitializeEditingControl
 * copies its range into it and clamps the starting value. The control then marks the current cell
 * dirty on every value change so the grid commits it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Grid column whose cells are edited with a NumericUpDown within Minimum - Maximum.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        /// <summary>
        /// Passing the template to the base constructor is what makes the cast in
        /// NumericUpDownCellTemplate hold; assigning a template of another type to CellTemplate
        /// would make that cast throw InvalidCastException.
        /// </summary>
        public DataGridViewNumericUpDownColumn()
            : base(new DataGridViewNumericUpDownCell())
        {
        }

        private DataGridViewNumericUpDownCell NumericUpDownCellTemplate
        {
            get { return (DataGridViewNumericUpDownCell)CellTemplate; }
        }

        public decimal Minimum
        {
            get { return NumericUpDownCellTemplate.Minimum; }
            set
            {
                // The template is updated first so rows added later get the new bound, then
                // existing cells are updated so all rows agree.
                NumericUpDownCellTemplate.Minimum = value;
                ForEachCell(delegate(DataGridViewNumericUpDownCell cell) { cell.Minimum = value; });
            }
        }

        public decimal Maximum
        {
            get { return NumericUpDownCellTemplate.Maximum; }
            set
            {
                NumericUpDownCellTemplate.Maximum = value;
                ForEachCell(delegate(DataGridViewNumericUpDownCell cell) { cell.Maximum = value; });
            }
        }

        /// <summary>
        /// Does nothing while the column is not yet in a grid; cells of another type in this column
        /// fail the as cast and are skipped rather than throwing.
        /// </summary>
        private void ForEachCell(Action<DataGridViewNumericUpDownCell> action)
        {
            if (DataGridView == null)
            {
                return;
            }
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                DataGridViewNumericUpDownCell cell = row.Cells[Index] as DataGridViewNumericUpDownCell;
                if (cell != null)
                {
                    action(cell);
                }
            }
        }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Defaults give a 0 to 100 range; nothing here checks that minimum stays below maximum.
        /// </summary>
        private decimal minimum = 0;
        private decimal maximum = 100;

        public decimal Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        public decimal Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewNumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            // Stored values are int while the editor works in decimal, so the grid parses the
            // editor's text back into an int when committing.
            get { return typeof(int); }
        }

        public override object DefaultNewRowValue
        {
            get { return 0; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The null check skips setup if the grid is hosting some other control.
            NumericUpDown upDown = DataGridView.EditingControl as NumericUpDown;
            if (upDown != null)
            {
                // The range is set before Value because NumericUpDown throws
                // ArgumentOutOfRangeException for a value outside its current range.
                upDown.Minimum = minimum;
                upDown.Maximum = maximum;
                decimal value;
                if (initialFormattedValue != null && decimal.TryParse(initialFormattedValue.ToString(), out value))
                {
                    // Clamps into range: with 0 to 100, "150" gives Min(100, 150) = 100 and then
                    // Max(0, 100) = 100, while "-5" gives 0.
                    upDown.Value = Math.Max(minimum, Math.Min(maximum, value));
                }
                else
                {
                    // Null or unparsable text falls back to zero clamped into range, so a 10 to 20
                    // cell starts at 10.
                    upDown.Value = Math.Max(minimum, Math.Min(maximum, 0));
                }
            }
        }

        /// <summary>
        /// The base clone does not know these fields, and the grid clones cells for new rows, so
        /// the range is copied here.
        /// </summary>
        public override object Clone()
        {
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.minimum = minimum;
            cell.maximum = maximum;
            return cell;
        }
    }

    /// <summary>
    /// The NumericUpDown a DataGridViewNumericUpDownCell is edited with.
    /// </summary>
    public class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        /// <summary>
        /// Set on each value change and exposed to the grid through EditingControlValueChanged.
        /// </summary>
        private bool valueChanged;
        private int rowIndex;

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return Value.ToString(); }
            set
            {
                decimal number;
                if (value != null && decimal.TryParse(value.ToString(), out number))
                {
                    // Unparsable text is ignored and leaves Value unchanged; parsable text is
                    // clamped as in InitializeEditingControl.
                    Value = Math.Max(Minimum, Math.Min(Maximum, number));
                }
            }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken from the cell style; colours and alignment stay as the
            // control's own.
            Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// Arrow, Home and End stay in the control so the user can step the value or move the caret
        /// instead of moving between cells; any other key goes to the grid when the grid asks for
        /// it, so Tab with dataGridViewWantsInputKey true returns false and the grid moves on.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        /// <summary>
        /// The base call raises ValueChanged first; telling the grid the cell is dirty is what lets
        /// it commit the edited value, and the null check covers the control while it is not
        /// hosted.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            valueChanged = true;
            if (dataGridView != null)
            {
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }

    /// <summary>
    /// A numeric up-down cell that can be shown disabled (greyed).
    /// </summary>
    public class DataGridViewDisableNumericUpDnCell : DataGridViewNumericUpDownCell
    {
        private bool enabled = true;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public override object Clone()
        {
            DataGridViewDisableNumericUpDnCell cell = (DataGridViewDisableNumericUpDnCell)base.Clone();
            cell.enabled = enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Greying only recolours the text through the style passed to this paint call.
            if (!enabled)
            {
                cellStyle.ForeColor = SystemColors.GrayText;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
        }
    }

    /// <summary>
    /// A check box cell that can be shown disabled (greyed, not toggled by a click).
    /// </summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        private bool enabled = true;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public override object Clone()
        {
            DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
            cell.enabled = enabled;
            return cell;
        }

        /// <summary>
        /// A disabled cell swallows content clicks, so clicking it does not toggle its value.
        /// </summary>
        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            if (enabled)
            {
                base.OnContentClick(e);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (enabled)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // Background and border are drawn only when the caller asks for those parts, matching
            // the base painting contract.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush brush = new SolidBrush(cellStyle.BackColor))
                {
                    graphics.FillRectangle(brush, cellBounds);
                }
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // Centres a 13 by 13 box in the cell: a 40 by 20 cell at X, Y gives a box at X + 13, Y
            // + 3.
            Rectangle box = new Rectangle(cellBounds.X + (cellBounds.Width - 13) / 2,
                                          cellBounds.Y + (cellBounds.Height - 13) / 2, 13, 13);
            // A null or non-bool formatted value, such as an indeterminate state, is drawn
            // unchecked.
            bool isChecked = formattedValue is bool && (bool)formattedValue;
            // ButtonState.Inactive draws the box greyed, showing the checked state without the
            // normal look.
            ControlPaint.DrawCheckBox(graphics, box, ButtonState.Inactive | (isChecked ? ButtonState.Checked : ButtonState.Normal));
        }
    }
}
