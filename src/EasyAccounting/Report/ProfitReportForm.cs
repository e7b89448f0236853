using System;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The profit of a date range: sales less their returns, less purchases net of their returns,
    /// plus incomes less costs, from the invoice amounts that the person summary reads and the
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
            Part("فروش", 1, SumOf("SELECT SUM([داده های مالی فاکتور فروش].[مبلغ فاکتور]) FROM [داده های مالی فاکتور فروش] INNER JOIN [فاکتور فروش] ON [داده های مالی فاکتور فروش].[شماره فاکتور] = [فاکتور فروش].[شماره فاکتور]", "[فاکتور فروش].[تاریخ فاکتور]", from, to));
            Part("برگشت از فروش", -1, SumOf("SELECT SUM([داده های مالی فاکتور برگشت از فروش].[مبلغ در فاکتور]) FROM [داده های مالی فاکتور برگشت از فروش] INNER JOIN [فاکتور برگشت از فروش] ON [داده های مالی فاکتور برگشت از فروش].[شماره فاکتور] = [فاکتور برگشت از فروش].[شماره فاکتور]", "[فاکتور برگشت از فروش].[تاریخ فاکتور]", from, to));
            Part("خرید", -1, SumOf("SELECT SUM([داده های مالی خرید].[مبلغ کل در فاکتور]) FROM [داده های مالی خرید] INNER JOIN [خرید] ON [داده های مالی خرید].[شماره خرید] = [خرید].[شماره خرید]", "[خرید].[تاریخ خرید]", from, to));
            Part("برگشت از خرید", 1, SumOf("SELECT SUM([داده های مالی فاکتور برگشت از خرید].[مبلغ در فاکتور]) FROM [داده های مالی فاکتور برگشت از خرید] INNER JOIN [فاکتور برگشت از خرید] ON [داده های مالی فاکتور برگشت از خرید].[شماره فاکتور] = [فاکتور برگشت از خرید].[شماره فاکتور]", "[فاکتور برگشت از خرید].[تاریخ فاکتور]", from, to));
            Part("درآمد ها", 1, SumOf("SELECT SUM(MainRls) FROM tblIncomes", "CreDate", from, to));
            Part("هزینه ها", -1, SumOf("SELECT SUM(MainRls) FROM tblCosts", "CreDate", from, to));
        }

        private void Part(string caption, int sign, double amount)
        {
            AddRow(sign * amount, caption, Money(sign * amount));
        }
    }
}
