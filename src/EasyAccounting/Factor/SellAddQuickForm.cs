/*
 * Defines the product record of the quick sales form and predicates that test one record against
 * current control state. A record is matched on product code or search name against
 * productBox.Text, on customer name against customerBox.Text, or on ProductId against the Tag of
 * the first selected itemsList item. Comparisons are exact, case-sensitive string or integer
 * equality.
 */
using System.Windows.Forms;
using EasyAccounting.Classes;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ValdaLor.Globalization;
using ValdaLor.Properties;
using Properties;

namespace EasyAccounting.Factor
{
    public partial class SellAddQuickForm : LocalForm
    {
        /// <summary>
        /// Value type: reading a row from a list yields a copy, so edits to that copy do not reach
        /// the stored row.
        /// </summary>
        private struct ProductRow
        {
            public int ProductId;
            public string Name;
            public double Price;
            public string CustomerName;
            public string Code;
            public string SearchName;
            public double Quantity;
            public double Total;
            public int SortOrder;
            public double Discount;
            public string Unit;
            public int Stock;
            public string Note;
            public string Category;
            public string Brand;
            public string Remark;
            // Methods
            public override string ToString()
            {
                // List controls show items through ToString, so rows appear by Name.
                return Name;
            }
        }

        private bool Finder(ProductRow a)
        {
            return a.Code == productBox.Text;
        }

        private bool NextFinder(ProductRow a)
        {
            return a.Code == productBox.Text;
        }
        /// <summary>
        /// Matches on SearchName instead of Code.
        /// </summary>
        private bool Finder3(ProductRow a)
        {
            return a.SearchName == productBox.Text;
        }

        private bool NextFinder3(ProductRow a)
        {
            return a.SearchName == productBox.Text;
        }
        private bool Finder2(ProductRow a)
        {
            return a.Code == productBox.Text;
        }

        private bool NextFinder2(ProductRow a)
        {
            return a.Code == productBox.Text;
        }

        private bool Finder4(ProductRow a)
        {
            return a.SearchName == productBox.Text;
        }

        private bool NextFinder4(ProductRow a)
        {
            return a.SearchName == productBox.Text;
        }

        /// <summary>
        /// Needs a selected itemsList item whose Tag text parses as an int; otherwise indexing
        /// SelectedItems or int.Parse throws.
        /// </summary>
        private bool FinderID(ProductRow a)
        {
            return a.ProductId == int.Parse(itemsList.SelectedItems[0].Tag.ToString());
        }

        private bool FinderIDDiscountSetting(ProductRow a)
        {
            return a.ProductId == int.Parse(itemsList.SelectedItems[0].Tag.ToString());
        }
        private bool CatFinder(ProductRow a)
        {
            return a.CustomerName == customerBox.Text;
        }
    }
}
