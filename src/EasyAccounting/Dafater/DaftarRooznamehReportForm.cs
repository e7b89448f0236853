/*
 * Lists the rows of EntriesQuery in date order, then id order, one row per entry. It adds up debit
 * and credit while it lists them, and Totals returns those sums for the closing row.
 */
using System;
using EasyAccounting.Report;
using ValdaLor.Code;

namespace EasyAccounting.Dafater
{
    /// <summary>The journal: every financial document of a date range in date order, money in as debit and money out as credit.</summary>
    public class DaftarRooznamehReportForm : DateReportForm
    {
        /// <summary>
        /// Written by FillRows and read by Totals, so Totals reflects the range of the last fill.
        /// </summary>
        private double debitSum, creditSum;

        public DaftarRooznamehReportForm()
            : base("دفتر روزنامه", "تاریخ", "نوع سند", "شماره", "شرح", "بدهکار", "بستانکار")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            // Zeroed first so that refilling for another range does not add to the old sums.
            debitSum = creditSum = 0;
            ReadRows(EntriesQuery + " ORDER BY CreDate, ID", "CreDate", from, to, r =>
            {
                debitSum += Amount(r["Debit"]);
                creditSum += Amount(r["Credit"]);
                // The first argument is the row's signed value, debit minus credit.
                AddRow(Amount(r["Debit"]) - Amount(r["Credit"]), Date(r["CreDate"]), r["Kind"].ToString(), r["ID"].ToString(), r["DocName"].ToString(), Money(r["Debit"]), Money(r["Credit"]));
            });
        }

        protected override string[] Totals()
        {
            return new[] { "جمع", Utils.ToNumberStringList(debitSum, true), Utils.ToNumberStringList(creditSum, true) };
        }
    }
}
