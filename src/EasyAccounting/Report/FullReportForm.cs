using System;

namespace EasyAccounting.Report
{
    /// <summary>Every financial document of a date range with the person it names; money in counts plus, money out minus.</summary>
    public class FullReportForm : DateReportForm
    {
        public FullReportForm()
            : base("گزارش کامل", "تاریخ", "نوع سند", "شماره", "شرح", "نام", "دریافت", "پرداخت")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows(PersonEntriesQuery + " ORDER BY CreDate, Kind, ID", "CreDate", from, to,
                r => AddRow(Amount(r["Debit"]) - Amount(r["Credit"]), Date(r["CreDate"]), r["Kind"].ToString(), r["ID"].ToString(), r["DocName"].ToString(), r["StfName"].ToString(), Money(r["Debit"]), Money(r["Credit"])));
        }
    }
}
