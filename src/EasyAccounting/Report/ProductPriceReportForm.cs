using System;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The prices of the products, subgroup by subgroup, as the price form writes them (cash and
    /// credit price of the two selected prices). Prices carry no date, so the dates select nothing.
    /// </summary>
    public class ProductPriceReportForm : DateReportForm
    {
        public ProductPriceReportForm()
            : base("گزارش قیمت کالاها", "زیر گروه", "قیمت نقدی ۱", "قیمت نسیه ۱", "قیمت نقدی ۲", "قیمت نسیه ۲")
        {
            HasSum = false;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT ProductSubGroup.title, Products.Selected1PriceCash, Products.Selected1PriceCredit, Products.Selected2PriceCash, Products.Selected2PriceCredit FROM Products INNER JOIN ProductSubGroup ON Products.SubGroupId = ProductSubGroup.id ORDER BY ProductSubGroup.title", null, from, to,
                r => AddRow(0, r["title"].ToString(), Money(r["Selected1PriceCash"]), Money(r["Selected1PriceCredit"]), Money(r["Selected2PriceCash"]), Money(r["Selected2PriceCredit"])));
        }
    }
}
