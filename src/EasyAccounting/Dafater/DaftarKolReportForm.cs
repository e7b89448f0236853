using System;
using EasyAccounting.Report;

namespace EasyAccounting.Dafater
{
    /// <summary>The general ledger: each account that the documents are posted to (persons, kinds, the cash and the banks), with its debit and credit of a date range and what remains.</summary>
    public class DaftarKolReportForm : DateReportForm
    {
        public DaftarKolReportForm()
            : base("دفتر کل", "حساب", "بدهکار", "بستانکار", "مانده")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Account, SUM(Debit) AS DebitSum, SUM(Credit) AS CreditSum FROM " + PostingsTable + " GROUP BY Account", "CreDate", from, to, r =>
            {
                double remain = Amount(r["DebitSum"]) - Amount(r["CreditSum"]);
                AddRow(remain, r["Account"].ToString(), Money(r["DebitSum"]), Money(r["CreditSum"]), Money(remain));
            });
        }
    }
}
