using System;
using ValdaLor.Code;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The turnover of a date range: the financial documents in date order with the remainder
    /// running after each (money in plus, money out minus). A person's id keeps the documents of
    /// that person alone, 0 keeps all.
    /// </summary>
    public class GardeshReportForm : DateReportForm
    {
        private readonly int personID;

        public GardeshReportForm(int personID)
            : base("گزارش گردش حساب", "تاریخ", "نوع سند", "شماره", "شرح", "نام", "دریافت", "پرداخت", "مانده")
        {
            this.personID = personID;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            double remain = 0;
            ReadRows(PersonEntriesQuery + " ORDER BY CreDate, ID", "CreDate", from, to, r =>
            {
                if (personID != 0 && !personID.Equals(r["CustID"]))
                    return;
                double amount = Amount(r["Debit"]) - Amount(r["Credit"]);
                remain += amount;
                AddRow(amount, Date(r["CreDate"]), r["Kind"].ToString(), r["ID"].ToString(), r["DocName"].ToString(), r["StfName"].ToString(), Money(r["Debit"]), Money(r["Credit"]), Utils.ToNumberStringList(remain, true));
            });
        }
    }
}
