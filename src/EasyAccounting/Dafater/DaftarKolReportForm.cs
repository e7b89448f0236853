using System;
using EasyAccounting.Report;

namespace EasyAccounting.Dafater
{
    /// <summary>The general ledger: each kind of financial document as an account, with its debit and credit of a date range and what remains.</summary>
    public class DaftarKolReportForm : DateReportForm
    {
        public DaftarKolReportForm()
            : base("دفتر کل", "حساب", "بدهکار", "بستانکار", "مانده")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Kind, SUM(Debit) AS DebitSum, SUM(Credit) AS CreditSum FROM " + EntriesTable + " GROUP BY Kind", "CreDate", from, to, r =>
            {
                double remain = Amount(r["DebitSum"]) - Amount(r["CreditSum"]);
                AddRow(remain, r["Kind"].ToString(), Money(r["DebitSum"]), Money(r["CreditSum"]), Money(remain));
            });
        }
    }
}
