using System;

namespace EasyAccounting.Report
{
    /// <summary>The sale cheques of a date range, with their traders, from the cheques that the financial print reads.</summary>
    public class SellCheckReportForm : DateReportForm
    {
        public SellCheckReportForm()
            : base("گزارش چک های فروش", "شماره", "تاریخ", "نام", "وضعیت", "تخفیف", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT SellChecks.*, Traders.TraderName FROM SellChecks LEFT JOIN Traders ON SellChecks.SellerID = Traders.TraderID ORDER BY SellChecks.DatePay", "SellChecks.DatePay", from, to,
                r => AddRow(Amount(r["Price"]), r["Pay"].ToString(), Date(r["DatePay"]), r["TraderName"].ToString(), r["STATUS"].ToString(), Money(r["Discount"]), Money(r["Price"])));
        }
    }
}
