using System;

namespace EasyAccounting.Report
{
    /// <summary>The dealings of a date range, from the dealings that the financial print reads.</summary>
    public class DealingReportForm : DateReportForm
    {
        public DealingReportForm()
            : base("گزارش معاملات", "شماره", "تاریخ", "نوع", "نام", "شرح", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT * FROM Dealings ORDER BY DatePay", "DatePay", from, to, r => AddRow(Amount(r["Price"]), r["Pay"].ToString(), Date(r["DatePay"]), r["TypePay"].ToString(), r["FromName"].ToString(), r["Description"].ToString(), Money(r["Price"])));
        }
    }
}
