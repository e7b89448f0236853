using System;
using System.Collections.Generic;
using ValdaLor.Code;

namespace EasyAccounting.Report
{
    /// <summary>
    /// How much of each product was bought, sold and returned in a date range, from the rows of the
    /// invoices (FactorItems of Factors, by the invoice's kind) and the products (Products).
    /// </summary>
    public class ProductReportForm : DateReportForm
    {
        /// <summary>The kinds of the columns: purchases, sales, returns from sale, returns from purchase.</summary>
        private static readonly DocTypes[] Kinds = { DocTypes.BuyFactor, DocTypes.SellFactor, DocTypes.ReturnFactor, DocTypes.BackFactor };

        public ProductReportForm()
            : base("گزارش کالاها", "کد", "نام کالا", "خرید", "فروش", "برگشت از فروش", "برگشت از خرید", "گردش")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            var ids = new List<int>();
            var products = new Dictionary<int, double[]>();
            var names = new Dictionary<int, string[]>();
            ReadRows("SELECT Products.id, Products.code, Products.title, Factors.FactorKind, SUM(FactorItems.Quantity) AS Total FROM (FactorItems INNER JOIN Factors ON FactorItems.FactorID = Factors.FactorID) INNER JOIN Products ON FactorItems.ProductID = Products.id GROUP BY Products.id, Products.code, Products.title, Factors.FactorKind ORDER BY Products.code, Products.id", "Factors.DocDate", from, to, r =>
            {
                int id = (int)r["id"];
                int column = Array.IndexOf(Kinds, (DocTypes)(int)r["FactorKind"]);
                // A pre-sale moves no goods.
                if (column < 0)
                    return;
                if (!products.ContainsKey(id))
                {
                    ids.Add(id);
                    products[id] = new double[Kinds.Length];
                    names[id] = new[] { r["code"].ToString(), r["title"].ToString() };
                }
                products[id][column] = Amount(r["Total"]);
            });
            // Purchases and returns from sale come in, sales and returns from purchase go out.
            foreach (int id in ids)
            {
                double[] c = products[id];
                AddRow(0, names[id][0], names[id][1], c[0].ToString(), c[1].ToString(), c[2].ToString(), c[3].ToString(), (c[0] - c[1] + c[2] - c[3]).ToString());
            }
        }
    }
}
