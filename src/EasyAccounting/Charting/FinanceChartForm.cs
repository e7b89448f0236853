using System;
using System.Collections.Generic;
using ChartReportPrinting;
using EasyAccounting.Report;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace EasyAccounting.Charting
{
    /// <summary>
    /// The financial documents of a date range kind by kind, the amount of each kind, as a list and
    /// as ReportPrinter's chart.
    /// </summary>
    public class FinanceChartForm : DateReportForm
    {
        /// <summary>The points of the chart, one a kind of document.</summary>
        internal readonly List<ChartData> Data = new List<ChartData>();

        public FinanceChartForm()
            : base("نمودار مالی", "نوع سند", "مبلغ")
        {
            HasSum = false;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            Data.Clear();
            ReadRows("SELECT Kind, SUM(Debit + Credit) AS Total FROM " + EntriesTable + " GROUP BY Kind", "CreDate", from, to,
                r => Data.Add(new ChartData { text = r["Kind"].ToString(), amount = Amount(r["Total"]) }));
            foreach (ChartData point in Data)
                AddRow(point.amount, point.text, Utils.ToNumberStringList(point.amount, true));
        }

        /// <summary>The chart page, the kinds as its labels (period 5).</summary>
        internal override string BuildHtml()
        {
            return ReportPrinter.BuildChartReport(Text, new List<string> { "ردیف", "نوع سند", "مبلغ" }, Data, true, Chart.ChartModel.Pie3D, 5);
        }
    }
}
