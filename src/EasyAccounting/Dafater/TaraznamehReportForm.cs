using System;
using EasyAccounting.Report;

namespace EasyAccounting.Dafater
{
    /// <summary>
    /// The balance at the end date: each account's remainder from the first document to that date
    /// (the start date is not used), so the sum is the money in hand on that day.
    /// </summary>
    public class TaraznamehReportForm : DateReportForm
    {
        public TaraznamehReportForm()
            : base("ترازنامه", "حساب", "مانده")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Kind, SUM(Debit) AS DebitSum, SUM(Credit) AS CreditSum FROM " + EntriesTable + " GROUP BY Kind", "CreDate", null, to, r =>
            {
                double remain = Amount(r["DebitSum"]) - Amount(r["CreditSum"]);
                AddRow(remain, r["Kind"].ToString(), Money(remain));
            });
        }
    }
}
