using EasyAccounting.Framework;

namespace EasyAccounting.Products
{
    /// <summary>The services: BuyService rows (the services the buy report reads), their name and cost.</summary>
    public class ServiceListForm : TableListForm
    {
        public ServiceListForm()
            : base("خدمات", "BuyService", "ID", new[] { "Name", "ServiceCost" }, new[] { "نام خدمت", "هزینه" }, new[] { false, true })
        {
        }
    }
}
