/*
 * Sorts ListView rows by one column. It compares numerically when both cells parse as numbers and
 * as text otherwise, and UpdateComparer chooses the column and the direction.
 */
using System.Collections;
using System.Windows.Forms;

namespace EasyAccounting
{
    public class ListViewItemComparer : IComparer
    {
        private int col;
        private bool asc;

        public ListViewItemComparer()
        {
            asc = true;
            col = 0;
        }

        public ListViewItemComparer(int column)
        {
            asc = true;
            col = column;
        }

        public void UpdateComparer(int column)
        {
            // Clicking the same column again flips between ascending and descending, while a
            // different column always starts ascending.
            if (col == column)
                asc = !asc;
            else
                asc = true;
            col = column;
        }

        public int Compare(object x, object y)
        {
            string textX = ((ListViewItem)x).SubItems[col].Text;
            string textY = ((ListViewItem)y).SubItems[col].Text;

            double numberX, numberY;
            int result;
            // Both cells must parse under the current culture. For example, "10" and "9" compare
            // as 10 > 9, whereas text order would put "10" first.
            if (double.TryParse(textX, out numberX) && double.TryParse(textY, out numberY))
            {
                if (numberX == numberY)
                    result = 0;
                else if (numberX > numberY)
                    result = 1;
                else
                    result = -1;
            }
            else
            {
                result = string.Compare(textX, textY);
            }

            return asc ? result : -result;
        }
    }
}
