/*
 * Sums each account's postings in the date range and writes its turnover and its remainder on the
 * side where the remainder falls. The same four figures are added into a running total, which
 * Totals returns.
 */
using System;
using EasyAccounting.Report;
using ValdaLor.Code;

namespace EasyAccounting.Dafater
{
    /// <summary>The trial balance of a date range: each account's debit and credit turnover and its remainder on the side it falls.</summary>
    public class TarazAzmayeshiReportForm : DateReportForm
    {
        /// <summary>
        /// The column totals, in order: debit turnover, credit turnover, debit remainder, credit
        /// remainder.
        /// </summary>
        private readonly double[] sums = new double[4];

        public TarazAzmayeshiReportForm()
            : base("تراز آزمایشی", "حساب", "گردش بدهکار", "گردش بستانکار", "مانده بدهکار", "مانده بستانکار")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            // Cleared so that a refill does not add to the previous range's totals.
            Array.Clear(sums, 0, sums.Length);
            ReadRows("SELECT Account, SUM(Debit) AS DebitSum, SUM(Credit) AS CreditSum FROM " + PostingsTable + " GROUP BY Account", "CreDate", from, to, r =>
            {
                double debit = Amount(r["DebitSum"]), credit = Amount(r["CreditSum"]);
                // Only one remainder column is ever non-zero. For example, debit 500 and credit
                // 200 give 500, 200, 300, 0; equal sums give 0 in both.
                double[] row = { debit, credit, Math.Max(debit - credit, 0), Math.Max(credit - debit, 0) };
                for (int i = 0; i < row.Length; i++)
                    sums[i] += row[i];
                AddRow(debit - credit, r["Account"].ToString(), Money(row[0]), Money(row[1]), Money(row[2]), Money(row[3]));
            });
        }

        protected override string[] Totals()
        {
            // The label plus the four sums, in the order of the sums array.
            return new[] { "جمع", Utils.ToNumberStringList(sums[0], true), Utils.ToNumberStringList(sums[1], true), Utils.ToNumberStringList(sums[2], true), Utils.ToNumberStringList(sums[3], true) };
        }
    }
}
