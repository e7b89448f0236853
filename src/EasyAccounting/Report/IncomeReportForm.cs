/*
 * Lists the incomes of a date range from tblIncomes in date order, each with its number, its
 * DocName as the income's kind, its date and its amount.
 */
using System;

namespace EasyAccounting.Report
{
    /// <summary>The incomes of a date range, from the incomes list's table.</summary>
    public class IncomeReportForm : DateReportForm
    {
        public IncomeReportForm()
            : base("گزارش درآمد ها", "شماره", "نوع درآمد", "تاریخ", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT * FROM tblIncomes ORDER BY CreDate", "CreDate", from, to, r => AddRow(Amount(r["MainRls"]), r["ID"].ToString(), r["DocName"].ToString(), Date(r["CreDate"]), Money(r["MainRls"])));
        }
    }
}
