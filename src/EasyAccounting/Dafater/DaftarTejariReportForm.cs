/*
 * Merges the entries into one row per calendar day. Each row holds that day's debit and credit and
 * the remainder carried over all earlier days. Because the rows are read in CreDate order, each
 * day's entries are contiguous.
 */
using System;
using EasyAccounting.Report;
using ValdaLor.Code;

namespace EasyAccounting.Dafater
{
    /// <summary>The day book: the debit and credit of each day of a date range and the remainder carried from day to day.</summary>
    public class DaftarTejariReportForm : DateReportForm
    {
        public DaftarTejariReportForm()
            : base("دفاتر تجاری", "تاریخ", "بدهکار", "بستانکار", "مانده")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            // Null until the first entry, which tells the loop there is no day yet to close.
            DateTime? day = null;
            double debit = 0, credit = 0, remain = 0;
            // Adds the day's net to the carried remainder and writes its row. For example, debit
            // 100 and credit 40 give a row of 60 and a remainder of 60. A next day with credit 30
            // gives a row of -30 and a remainder of 30.
            Action close = () =>
            {
                remain += debit - credit;
                AddRow(debit - credit, Date(day.Value), Utils.ToNumberStringList(debit, true), Utils.ToNumberStringList(credit, true), Utils.ToNumberStringList(remain, true));
            };
            ReadRows(EntriesQuery + " ORDER BY CreDate", "CreDate", from, to, r =>
            {
                // The time part is dropped so that entries at different hours of one day group
                // together.
                DateTime date = ((DateTime)r["CreDate"]).Date;
                if (day.HasValue && day != date)
                {
                    close();
                    // Only the day's sums restart; remain carries over.
                    debit = credit = 0;
                }
                day = date;
                debit += Amount(r["Debit"]);
                credit += Amount(r["Credit"]);
            });
            // The last day is written after the loop. An empty range leaves day null and writes no
            // row.
            if (day.HasValue)
                close();
        }
    }
}
