using System;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The sale invoices of a date range with their amounts, from the invoice tables that the person
    /// summary reads (they hold no cost price to set against them). An invoice number gives that
    /// invoice alone, 0 every invoice.
    /// </summary>
    public class ProfitFactorReportForm : DateReportForm
    {
        private readonly int factorID;

        public ProfitFactorReportForm(int factorID)
            : base("گزارش فاکتور های فروش", "شماره فاکتور", "تاریخ", "شماره خریدار", "مبلغ")
        {
            this.factorID = factorID;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT [فاکتور فروش].[شماره فاکتور] AS Number, [فاکتور فروش].[تاریخ فاکتور] AS FactorDate, [فاکتور فروش].[شماره شخص خریدار] AS Buyer, [داده های مالی فاکتور فروش].[مبلغ فاکتور] AS Amount FROM [فاکتور فروش] INNER JOIN [داده های مالی فاکتور فروش] ON [فاکتور فروش].[شماره فاکتور] = [داده های مالی فاکتور فروش].[شماره فاکتور] ORDER BY [فاکتور فروش].[تاریخ فاکتور]", "[فاکتور فروش].[تاریخ فاکتور]", from, to, r =>
            {
                if (factorID != 0 && (int)r["Number"] != factorID)
                    return;
                AddRow(Amount(r["Amount"]), r["Number"].ToString(), Date(r["FactorDate"]), r["Buyer"].ToString(), Money(r["Amount"]));
            });
        }
    }
}
