/*
 * Nested helpers for a product form: a list item pairing a product id with a display name, and
 * holders of an id whose methods fit a Predicate<ProductListItem> testing for that id.
 */
using System.Windows.Forms;
using ValdaLor.Forms;

namespace EasyAccounting.Products
{
    public partial class ProductAddForm : LocalForm
    {
        private struct ProductListItem
        {
            public int ProductId;
            public string ProductName;
            /// <summary>
            /// List controls call ToString for display text, so the item shows only its name.
            /// </summary>
            public override string ToString()
            {
                return this.ProductName;
            }
        }

        private sealed class ProductIdMatcher
        {
            /// <summary>
            /// Set this before using MatchesId; left unset, it is 0 and matches items with id 0.
            /// </summary>
            public int TargetId;

            internal bool MatchesId(ProductListItem item)
            {
                return item.ProductId == this.TargetId;
            }
        }

        private sealed class ProductIdPredicates
        {
            /// <summary>
            /// All three methods compare against this one field.
            /// </summary>
            public int ExpectedId;

            internal bool MatchesExpectedId(ProductListItem item)
            {
                return item.ProductId == this.ExpectedId;
            }

            internal bool MatchesExpectedIdForSearch(ProductListItem item)
            {
                return item.ProductId == this.ExpectedId;
            }

            internal bool MatchesExpectedIdForFilter(ProductListItem item)
            {
                return item.ProductId == this.ExpectedId;
            }
        }
    }
}
