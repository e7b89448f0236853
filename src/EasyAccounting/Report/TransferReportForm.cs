using System;

namespace EasyAccounting.Report
{
    /// <summary>The transfers between accounts of a date range, from the transfers that the financial print reads.</summary>
    public class TransferReportForm : DateReportForm
    {
        public TransferReportForm()
            : base("گزارش انتقال ها", "شماره", "تاریخ", "از", "به", "شرح", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT * FROM Transfers ORDER BY DateTransfer", "DateTransfer", from, to, r => AddRow(Amount(r["Price"]), r["Pay"].ToString(), Date(r["DateTransfer"]), r["FromName"].ToString(), r["ToName"].ToString(), r["ActionName"].ToString(), Money(r["Price"])));
        }
    }
}
