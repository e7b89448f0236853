using System;
using ValdaLor.Code;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The profit of a date range: sales less their returns, less purchases net of their returns,
    /// plus incomes less costs, from the invoices (Factors: the returns from sale are the ReturnFactor
    /// list's, the returns from purchase the BackFactor list's, as the lists' titles say) and the
    /// incomes and costs lists' tables. Each part is a row with its sign; the sum is the profit.
    /// </summary>
    public class ProfitReportForm : DateReportForm
    {
        public ProfitReportForm()
            : base("گزارش سود و زیان", "شرح", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            Part("فروش", 1, Invoices(DocTypes.SellFactor, from, to));
            Part("برگشت از فروش", -1, Invoices(DocTypes.ReturnFactor, from, to));
            Part("خرید", -1, Invoices(DocTypes.BuyFactor, from, to));
            Part("برگشت از خرید", 1, Invoices(DocTypes.BackFactor, from, to));
            Part("درآمد ها", 1, SumOf("SELECT SUM(MainRls) FROM tblIncomes", "CreDate", from, to));
            Part("هزینه ها", -1, SumOf("SELECT SUM(MainRls) FROM tblCosts", "CreDate", from, to));
        }

        /// <summary>The amount of the invoices of a kind in the range.</summary>
        private static double Invoices(DocTypes kind, DateTime? from, DateTime? to)
        {
            return SumOf("SELECT SUM(FactorSumAll) FROM Factors WHERE FactorKind = ?", "DocDate", from, to, (int)kind);
        }

        private void Part(string caption, int sign, double amount)
        {
            AddRow(sign * amount, caption, Money(sign * amount));
        }
    }
}
