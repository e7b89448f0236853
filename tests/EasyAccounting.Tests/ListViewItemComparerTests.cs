/*
 * Sorts three rows with ListViewItemComparer. A column of numbers orders by value and text orders
 * by letters, and calling UpdateComparer again on the same column flips the order.
 */
using System.Linq;
using System.Windows.Forms;
using EasyAccounting;
using Xunit;

namespace EasyAccounting.Tests
{
    public class ListViewItemComparerTests
    {
        private static string[] SortBy(ListViewItem[] rows, ListViewItemComparer comparer, int column)
        {
            // Each sort works on a copy, so every check starts from the list's first order.
            var sorted = (ListViewItem[])rows.Clone();
            System.Array.Sort(sorted, comparer);
            return sorted.Select(i => i.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void SortsNumbersByValueAndTextByLetters_ReversingOnSecondClick()
        {
            var list = new[]
            {
                new ListViewItem(new[] { "Pen", "10" }),
                new ListViewItem(new[] { "Book", "9" }),
                new ListViewItem(new[] { "Cup", "100" }),
            };

            var comparer = new ListViewItemComparer(1);
            // By value the order is 9, 10, 100. Text order would put "10" and "100" before "9".
            Assert.Equal(new[] { "9", "10", "100" }, SortBy(list, comparer, 1));
            comparer.UpdateComparer(1);
            Assert.Equal(new[] { "100", "10", "9" }, SortBy(list, comparer, 1));
            // Moving to another column starts it ascending again.
            comparer.UpdateComparer(0);
            Assert.Equal(new[] { "Book", "Cup", "Pen" }, SortBy(list, comparer, 0));
            comparer.UpdateComparer(0);
            Assert.Equal(new[] { "Pen", "Cup", "Book" }, SortBy(list, comparer, 0));
        }
    }
}
