using System;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The prices of the products, each product with its code, as the product form and the price form
    /// write them (cash and credit price of the two selected prices). Prices carry no date, so the
    /// dates select nothing.
    /// </summary>
    public class ProductPriceReportForm : DateReportForm
    {
        public ProductPriceReportForm()
            : base("گزارش قیمت کالاها", "کد", "کالا", "قیمت نقدی ۱", "قیمت نسیه ۱", "قیمت نقدی ۲", "قیمت نسیه ۲")
        {
            HasSum = false;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT code, title, Selected1PriceCash, Selected1PriceCredit, Selected2PriceCash, Selected2PriceCredit FROM Products ORDER BY title", null, from, to,
                r => AddRow(0, r["code"].ToString(), r["title"].ToString(), Money(r["Selected1PriceCash"]), Money(r["Selected1PriceCredit"]), Money(r["Selected2PriceCash"]), Money(r["Selected2PriceCredit"])));
        }
    }
}
