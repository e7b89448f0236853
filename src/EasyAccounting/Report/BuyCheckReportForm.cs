using System;

namespace EasyAccounting.Report
{
    /// <summary>The purchase cheques of a date range, with their traders, from the cheques that the financial print reads.</summary>
    public class BuyCheckReportForm : DateReportForm
    {
        public BuyCheckReportForm()
            : base("گزارش چک های خرید", "شماره", "تاریخ", "نام", "وضعیت", "تخفیف", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT BuyChecks.*, Traders.TraderName FROM BuyChecks LEFT JOIN Traders ON BuyChecks.BuyerID = Traders.TraderID ORDER BY BuyChecks.DatePay", "BuyChecks.DatePay", from, to,
                r => AddRow(Amount(r["Price"]), r["Pay"].ToString(), Date(r["DatePay"]), r["TraderName"].ToString(), r["STATUS"].ToString(), Money(r["Discount"]), Money(r["Price"])));
        }
    }
}
