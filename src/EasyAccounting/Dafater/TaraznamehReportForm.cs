using System;
using EasyAccounting.Report;

namespace EasyAccounting.Dafater
{
    /// <summary>
    /// The balance at the end date: each account's remainder from the first document to that date
    /// (the start date is not used): the cash and the banks hold what the other accounts gave and
    /// took, so the remainders sum to nothing.
    /// </summary>
    public class TaraznamehReportForm : DateReportForm
    {
        public TaraznamehReportForm()
            : base("ترازنامه", "حساب", "مانده")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Account, SUM(Debit) AS DebitSum, SUM(Credit) AS CreditSum FROM " + PostingsTable + " GROUP BY Account", "CreDate", null, to, r =>
            {
                double remain = Amount(r["DebitSum"]) - Amount(r["CreditSum"]);
                AddRow(remain, r["Account"].ToString(), Money(remain));
            });
        }
    }
}
