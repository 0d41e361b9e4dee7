using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// The row and column of a clicked sub-item.
    /// </summary>
    public class ExtendedSubItemEventArgs : EventArgs
    {
        private ListViewItem item;
        private int subItem;

        public ExtendedSubItemEventArgs(ListViewItem item, int subItem)
        {
            this.item = item;
            this.subItem = subItem;
        }

        public ListViewItem Item
        {
            get { return item; }
        }

        public int SubItem
        {
            get { return subItem; }
        }
    }

    public class ExtendedSubItemEndEditingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A details ListView whose sub-items are edited in place: a click on a sub-item raises
    /// SubItemClicked, the handler opens an editor over it with StartEditing, and the editor closes
    /// on Enter or leaving (keeping its text) or Escape (dropping it).
    /// </summary>
    public class ExtendedListView : ListView
    {
        private bool doubleClickActivation;
        private ListViewItem itemIndex;
        private int subItemIndex;
        private Control editor;

        public event ExtendedSubItemEventHandler SubItemClicked;
        public event ExtendedSubItemEndEditingEventHandler SubItemEndEditing;

        public ExtendedListView()
        {
            FullRowSelect = true;
            View = View.Details;
        }

        /// <summary>
        /// True: a double click opens a sub-item; false: a single click.
        /// </summary>
        public bool DoubleClickActivation
        {
            get { return doubleClickActivation; }
            set { doubleClickActivation = value; }
        }

        /// <summary>
        /// The row last opened for editing.
        /// </summary>
        public ListViewItem ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }

        /// <summary>
        /// The column last opened for editing.
        /// </summary>
        public int SubItemIndex
        {
            get { return subItemIndex; }
            set { subItemIndex = value; }
        }

        /// <summary>
        /// Column under a point of the client area, -1 when none.
        /// </summary>
        public int GetSubItemAt(int x, ListViewItem item)
        {
            int left = item.Bounds.Left;
            for (int i = 0; i < Columns.Count; i++)
            {
                int width = Columns[i].Width;
                if (x >= left && x < left + width)
                {
                    return i;
                }
                left += width;
            }
            return -1;
        }

        /// <summary>
        /// Bounds of a sub-item in the client area of the list.
        /// </summary>
        public Rectangle GetSubItemBounds(ListViewItem item, int subItem)
        {
            Rectangle row = item.Bounds;
            int left = row.Left;
            for (int i = 0; i < subItem && i < Columns.Count; i++)
            {
                left += Columns[i].Width;
            }
            int width = subItem < Columns.Count ? Columns[subItem].Width : 0;
            return new Rectangle(left, row.Top, width, row.Height);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!doubleClickActivation)
            {
                RaiseSubItemClicked(e.X, e.Y);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (doubleClickActivation)
            {
                Point pt = PointToClient(Cursor.Position);
                RaiseSubItemClicked(pt.X, pt.Y);
            }
        }

        private void RaiseSubItemClicked(int x, int y)
        {
            ListViewItem item = GetItemAt(x, y);
            if (item == null)
            {
                return;
            }
            int subItem = GetSubItemAt(x, item);
            if (subItem >= 0)
            {
                OnSubItemClicked(new ExtendedSubItemEventArgs(item, subItem));
            }
        }

        protected virtual void OnSubItemClicked(ExtendedSubItemEventArgs e)
        {
            if (SubItemClicked != null)
            {
                SubItemClicked(this, e);
            }
        }

        /// <summary>
        /// Shows the editor over the sub-item with the sub-item's text (an up-down also its value)
        /// and gives it the focus.
        /// </summary>
        public void StartEditing(Control c, ListViewItem item, int subItem)
        {
            if (c == null || item == null)
            {
                return;
            }
            if (editor != null && editor != c)
            {
                EndEditing(false);
            }

            EnsureVisible(item.Index);
            Rectangle rect = GetSubItemBounds(item, subItem);
            if (c.Parent != null)
            {
                rect = c.Parent.RectangleToClient(RectangleToScreen(rect));
            }
            c.Bounds = rect;
            c.Text = item.SubItems.Count > subItem ? item.SubItems[subItem].Text : string.Empty;

            itemIndex = item;
            subItemIndex = subItem;
            // An up-down steps from its Value, which its Text does not set under Mono.
            NumericUpDown upDown = c as NumericUpDown;
            decimal number;
            if (upDown != null && decimal.TryParse(c.Text, out number))
            {
                upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, number));
            }
            if (editor != c)
            {
                editor = c;
                editor.Leave += new EventHandler(Editor_Leave);
                editor.KeyPress += new KeyPressEventHandler(Editor_KeyPress);
            }
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();
        }

        /// <summary>
        /// Closes the editor; with acceptChange its text goes into the sub-item.
        /// </summary>
        public void EndEditing(bool acceptChange)
        {
            if (editor == null)
            {
                return;
            }
            Control c = editor;
            editor = null;
            c.Leave -= new EventHandler(Editor_Leave);
            c.KeyPress -= new KeyPressEventHandler(Editor_KeyPress);

            if (acceptChange && itemIndex != null && itemIndex.SubItems.Count > subItemIndex)
            {
                itemIndex.SubItems[subItemIndex].Text = c.Text;
            }
            c.Visible = false;

            if (SubItemEndEditing != null)
            {
                SubItemEndEditing(this, new ExtendedSubItemEndEditingEventArgs());
            }
        }

        private void Editor_Leave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)Keys.Escape:
                    EndEditing(false);
                    break;
                case (char)Keys.Enter:
                    EndEditing(true);
                    break;
            }
        }
    }
}
