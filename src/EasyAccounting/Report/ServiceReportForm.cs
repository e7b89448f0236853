using System;
using ValdaLor.Code;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The services sold in a date range, with their counts, average fees and amounts, from the rows
    /// of the sale invoices (FactorItems of Factors). A service is a product that keeps no stock
    /// (Products.StockKind 0): the invoice entries write a stock-exit line only for the others.
    /// </summary>
    public class ServiceReportForm : DateReportForm
    {
        public ServiceReportForm()
            : base("گزارش خدمات", "نام خدمت", "واحد", "تعداد", "فی", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Products.id, Products.title, units.title AS UnitName, SUM(FactorItems.Quantity) AS Total, SUM(FactorItems.RowSum) AS Amount FROM ((FactorItems INNER JOIN Factors ON FactorItems.FactorID = Factors.FactorID) INNER JOIN Products ON FactorItems.ProductID = Products.id) LEFT JOIN units ON Products.uid = units.id WHERE Factors.FactorKind = ? AND Products.StockKind = ? GROUP BY Products.id, Products.title, units.title ORDER BY Products.title", "Factors.DocDate", from, to, r =>
            {
                double count = Amount(r["Total"]), amount = Amount(r["Amount"]);
                AddRow(amount, r["title"].ToString(), r["UnitName"].ToString(), count.ToString(), Money(amount / count), Money(amount));
            }, (int)DocTypes.SellFactor, 0);
        }
    }
}
