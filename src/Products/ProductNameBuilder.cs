using System.Collections.Generic;

namespace Products
{
    /// <summary>
    /// The name of a product as printed on a line of an invoice.
    /// </summary>
    public static class ProductNameBuilder
    {
        /// <summary>
        /// Joins the product's code (or serial), name, text and its two barcodes with " - ",
        /// leaving out the parts that are blank.
        /// </summary>
        public static string BuildDisplayName(string code, string title, string name, string barcode, string buyBarcode)
        {
            List<string> parts = new List<string>();
            foreach (string part in new[] { code, title, name, barcode, buyBarcode })
            {
                if (part.Trim() != "")
                    parts.Add(part.Trim());
            }
            return string.Join(" - ", parts);
        }
    }
}
