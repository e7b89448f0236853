using System;
using ValdaLor.Code;

namespace EasyAccounting.Report
{
    /// <summary>The services bought in a date range, with their counts and costs, from the purchase bills that the purchase report reads.</summary>
    public class ServiceReportForm : DateReportForm
    {
        public ServiceReportForm()
            : base("گزارش خدمات", "نام خدمت", "واحد", "تعداد", "فی", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT BuyService.Name, BuyService.UnitName, BuyService.ServiceCost, SUM(BuyBillService.ServiceCount) AS Total FROM (BuyBillService INNER JOIN BuyBill ON BuyBillService.BillID = BuyBill.ID) INNER JOIN BuyService ON BuyBillService.ServiceID = BuyService.ID GROUP BY BuyService.Name, BuyService.UnitName, BuyService.ServiceCost ORDER BY BuyService.Name", "BuyBill.BillDate", from, to, r =>
            {
                double amount = Amount(r["Total"]) * Amount(r["ServiceCost"]);
                AddRow(amount, r["Name"].ToString(), r["UnitName"].ToString(), r["Total"].ToString(), Money(r["ServiceCost"]), Utils.ToNumberStringList(amount, true));
            });
        }
    }
}
