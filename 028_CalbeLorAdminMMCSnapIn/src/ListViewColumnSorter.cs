using System.Collections;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Sorts list view items by the text of one column, ascending or descending (None: unsorted).
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private readonly CaseInsensitiveComparer _comparer = new CaseInsensitiveComparer();

        public int SortColumn { get; set; }

        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
            {
                return 0;
            }
            int result = _comparer.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text);
            return Order == SortOrder.Ascending ? result : -result;
        }
    }
}
