using System;
using System.Collections.Generic;

namespace EasyAccounting.Report
{
    /// <summary>
    /// How much of each product was bought, sold and returned in a date range, from the invoice
    /// counts that the product kardex reads (FactorType 1 purchases, 2 sales, 3 returns).
    /// </summary>
    public class ProductReportForm : DateReportForm
    {
        public ProductReportForm()
            : base("گزارش کالاها", "کد", "نام کالا", "خرید", "فروش", "برگشتی", "گردش")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            var products = new SortedDictionary<int, double[]>();
            var names = new Dictionary<int, string>();
            ReadRows("SELECT Product.code, Product.Name, ProductCounting.FactorType, SUM(ProductCounting.[Count]) AS Total FROM (ProductCounting INNER JOIN Factor ON ProductCounting.FactorID = Factor.ID) INNER JOIN Product ON ProductCounting.ProductID = Product.ID GROUP BY Product.code, Product.Name, ProductCounting.FactorType", "Factor.FactorDate", from, to, r =>
            {
                int code = (int)r["code"];
                int type = (int)r["FactorType"];
                if (!products.ContainsKey(code))
                    products[code] = new double[4];
                names[code] = r["Name"].ToString();
                if (type >= 1 && type <= 3)
                    products[code][type] = Amount(r["Total"]);
            });
            // Purchases and returns come in, sales go out.
            foreach (var product in products)
            {
                double[] c = product.Value;
                AddRow(0, product.Key.ToString(), names[product.Key], c[1].ToString(), c[2].ToString(), c[3].ToString(), (c[1] - c[2] + c[3]).ToString());
            }
        }
    }
}
