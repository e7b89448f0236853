/*
 * Lists each tblCosts row in the chosen CreDate range, oldest first, with its id, DocName and
 * date, adding its MainRls amount to the form's sum.
 */
using System;

namespace EasyAccounting.Report
{
    /// <summary>The costs of a date range, from the costs list's table.</summary>
    public class CostReportForm : DateReportForm
    {
        public CostReportForm()
            : base("گزارش هزینه ها", "شماره", "نوع هزینه", "تاریخ", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            // An empty MainRls counts 0 toward the sum through Amount, and Money shows it as the
            // formatted amount.
            ReadRows("SELECT * FROM tblCosts ORDER BY CreDate", "CreDate", from, to, r => AddRow(Amount(r["MainRls"]), r["ID"].ToString(), r["DocName"].ToString(), Date(r["CreDate"]), Money(r["MainRls"])));
        }
    }
}
