using System;
using System.Collections.Generic;
using System.Globalization;
using ChartReportPrinting;
using EasyAccounting.Report;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace EasyAccounting.Charting
{
    /// <summary>
    /// The sales of a date range month by month (months of the date language, as ReportPrinter
    /// names them), from the sale invoices (Factors), as a list and as ReportPrinter's chart.
    /// </summary>
    public class FactorChartForm : DateReportForm
    {
        /// <summary>The points of the chart, one a month.</summary>
        internal readonly List<ChartData> Data = new List<ChartData>();

        public FactorChartForm()
            : base("نمودار فروش", "سال", "ماه", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            Data.Clear();
            Calendar calendar = Utils.DisplayData.DateLanguage == 1 ? new GregorianCalendar() : (Calendar)new PersianCalendar();
            ReadRows("SELECT DocDate AS FactorDate, FactorSumAll AS Amount FROM Factors WHERE FactorKind = ? ORDER BY DocDate", "DocDate", from, to, r =>
            {
                DateTime date = (DateTime)r["FactorDate"];
                int year = calendar.GetYear(date), month = calendar.GetMonth(date);
                if (Data.Count == 0 || Data[Data.Count - 1].year != year || Data[Data.Count - 1].month != month)
                    Data.Add(new ChartData { date = date, year = year, month = month });
                Data[Data.Count - 1].amount += Amount(r["Amount"]);
            }, (int)DocTypes.SellFactor);
            foreach (ChartData point in Data)
                AddRow(point.amount, point.year.ToString(), point.month.ToString(), Utils.ToNumberStringList(point.amount, true));
        }

        /// <summary>The chart page, months as its labels (period 2).</summary>
        internal override string BuildHtml()
        {
            return ReportPrinter.BuildChartReport(Text, new List<string> { "سال", "ماه", "مبلغ" }, Data, true, Chart.ChartModel.Pie, 2);
        }
    }
}
