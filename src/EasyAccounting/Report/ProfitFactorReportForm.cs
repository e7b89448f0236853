using System;
using ValdaLor.Code;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The profit of each sale invoice of a date range (Factors, FactorItems): its sale without its
    /// tax, less the cost of its rows at their products' buy price, the fee that the buy invoices
    /// paid for a product, averaged over the quantities bought (a product never bought costs 0).
    /// An invoice key gives that invoice alone, 0 every invoice.
    /// </summary>
    public class ProfitFactorReportForm : DateReportForm
    {
        /// <summary>The buy price of each product bought: its buy invoices' rows, the fee averaged over the quantity; one placeholder, the buy kind.</summary>
        private const string BuyPrices = "(SELECT FactorItems.ProductID, SUM(FactorItems.Quantity * FactorItems.Fee) / SUM(FactorItems.Quantity) AS Price FROM FactorItems INNER JOIN Factors ON FactorItems.FactorID = Factors.FactorID WHERE Factors.FactorKind = ? GROUP BY FactorItems.ProductID) AS BuyPrices";

        private readonly int factorID;

        public ProfitFactorReportForm(int factorID)
            : base("گزارش سود فاکتور", "شماره فاکتور", "تاریخ", "خریدار", "مبلغ فروش", "بهای خرید", "سود")
        {
            this.factorID = factorID;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Factors.FactorID, Factors.FactorNo, Factors.DocDate, tblCusts.StfName, Factors.FactorSumAll - Factors.FactorSumTax AS Sale, SUM(FactorItems.Quantity * BuyPrices.Price) AS Cost FROM ((Factors INNER JOIN FactorItems ON Factors.FactorID = FactorItems.FactorID) LEFT JOIN " + BuyPrices + " ON FactorItems.ProductID = BuyPrices.ProductID) LEFT JOIN tblCusts ON Factors.CustID = tblCusts.CustID WHERE Factors.FactorKind = ? GROUP BY Factors.FactorID, Factors.FactorNo, Factors.DocDate, tblCusts.StfName, Factors.FactorSumAll, Factors.FactorSumTax ORDER BY Factors.DocDate, Factors.FactorNo", "Factors.DocDate", from, to, r =>
            {
                if (factorID != 0 && (int)r["FactorID"] != factorID)
                    return;
                double sale = Amount(r["Sale"]), cost = Amount(r["Cost"]);
                AddRow(sale - cost, r["FactorNo"].ToString(), Date(r["DocDate"]), r["StfName"].ToString(), Money(sale), Money(cost), Money(sale - cost));
            }, (int)DocTypes.BuyFactor, (int)DocTypes.SellFactor);
        }
    }
}
