using System;
using EasyAccounting.Report;

namespace EasyAccounting.Dafater
{
    /// <summary>
    /// The persons' accounts of a date range: each person's debit (paid to them), credit (received
    /// from them) and remainder. A person's id gives that person's account alone, -1 every person's.
    /// </summary>
    public class DaftarMHReportForm : DateReportForm
    {
        private readonly int personID;

        public DaftarMHReportForm(int personID)
            : base("مانده حساب اشخاص", "نام", "بدهکار", "بستانکار", "مانده")
        {
            this.personID = personID;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT Entries.CustID, tblCusts.StfName, SUM(Credit) AS DebitSum, SUM(Debit) AS CreditSum FROM " + EntriesTable + " INNER JOIN tblCusts ON Entries.CustID = tblCusts.CustID GROUP BY Entries.CustID, tblCusts.StfName ORDER BY tblCusts.StfName", "CreDate", from, to, r =>
            {
                if (personID != -1 && (int)r["CustID"] != personID)
                    return;
                double remain = Amount(r["DebitSum"]) - Amount(r["CreditSum"]);
                AddRow(remain, r["StfName"].ToString(), Money(r["DebitSum"]), Money(r["CreditSum"]), Money(remain));
            });
        }
    }
}
