using System;
using System.Collections;
using System.Windows.Forms;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Sorts the rows of a ListView by the text of one column, in the given order.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int col;
        private SortOrder order;

        public ListViewItemComparer(int column, SortOrder order)
        {
            this.col = column;
            this.order = order;
        }

        public int Compare(object x, object y)
        {
            int returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
                                           ((ListViewItem)y).SubItems[col].Text);
            // Descending order reverses the comparison.
            if (order == SortOrder.Descending)
                returnVal *= -1;
            return returnVal;
        }
    }
}
