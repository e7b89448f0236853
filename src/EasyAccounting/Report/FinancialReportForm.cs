using System;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The financial documents of a date range kind by kind: the count and sum of each kind's table,
    /// money in counted plus and money out minus, so the sum is what the range left in hand.
    /// </summary>
    public class FinancialReportForm : DateReportForm
    {
        public FinancialReportForm()
            : base("گزارش مالی", "نوع سند", "تعداد", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Kind, COUNT(ID) AS Number, SUM(Debit) AS DebitSum, SUM(Credit) AS CreditSum FROM " + EntriesTable + " GROUP BY Kind", "CreDate", from, to, r =>
            {
                double amount = Amount(r["DebitSum"]) - Amount(r["CreditSum"]);
                AddRow(amount, r["Kind"].ToString(), r["Number"].ToString(), Money(amount));
            });
        }
    }
}
