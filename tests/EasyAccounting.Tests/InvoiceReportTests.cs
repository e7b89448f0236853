using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyAccounting.Charting;
using EasyAccounting.Factor;
using EasyAccounting.Framework;
using EasyAccounting.Report;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The invoice reports on what the screens save: a customer through the person list, a pen and a
    /// service through the product list's add form, then, through the invoice lists' add button, a buy
    /// of 20 pens at 400,000, two sales, 8,300,000 in Esfand 1402 and 5,900,000 in Farvardin 1403, and
    /// a pen of 830,000 returned from sale.
    /// </summary>
    [Collection("Program state")]
    public class InvoiceReportTests : ProgramSession
    {
        private static readonly DateTime March1 = new DateTime(2024, 3, 1), March31 = new DateTime(2024, 3, 31);

        private readonly Queue<Action<SellAddForm>> invoices = new Queue<Action<SellAddForm>>();

        public InvoiceReportTests()
        {
            WhenShown<SellAddForm>(entry => invoices.Dequeue()(entry));

            AddRows(new PersonListForm(), "Nima Stores");
            EnterProduct("pen", "101", 830000, true);
            EnterProduct("setup", "201", 900000, false);

            // The sales take the products' prices but for the second sale's pens.
            Enter(DocTypes.BuyFactor, March1, ("pen", 20, 400000));
            Enter(DocTypes.SellFactor, new DateTime(2024, 3, 10), ("pen", 10, null));
            Enter(DocTypes.SellFactor, new DateTime(2024, 3, 25), ("pen", 5, 1000000), ("setup", 1, null));
            Enter(DocTypes.ReturnFactor, new DateTime(2024, 3, 28), ("pen", 1, null));
        }

        /// <summary>An invoice of the kind entered through its list's add button.</summary>
        private void Enter(DocTypes kind, DateTime date, params (string Product, double Count, double? Fee)[] rows)
        {
            invoices.Enqueue(entry =>
            {
                Field<ComboBox>(entry, "VCustomer").SelectedIndex = 0;
                Field<EasyDateTime.EasyDateTimePicker>(entry, "DateControl").Value = date;
                foreach (var row in rows)
                {
                    ComboBox items = Field<ComboBox>(entry, "VItems");
                    items.SelectedIndex = items.FindStringExact(row.Product);
                    Field<NumericTextBox>(entry, "VQ").Text = row.Count.ToString();
                    if (row.Fee != null)
                        Field<NumericTextBox>(entry, "VFee").Text = row.Fee.ToString();
                    Field<Button>(entry, "addRowButton").PerformClick();
                }
                Field<Button>(entry, "saveButton").PerformClick();
            });
            Field<ToolStripButton>(Open(new FactorListForm(kind)), "AddButton").PerformClick();
        }

        /// <summary>A report form as its menu handler opens it, listed for March 2024 through its show button.</summary>
        private T Show<T>(T form) where T : DateReportForm
        {
            Open(form);
            form.ToolNumDatePrev.Value = March1;
            form.ToolNumDateSlide.Value = March31;
            Press(form, "نمایش");
            return form;
        }

        private static string Money(double amount) => Utils.ToNumberString(amount, true);

        [Fact]
        public void TheSalesReportListsTheSalesOfTheTypedRange_AndTheChartPutsThemInTheirMonths()
        {
            AllFactorReportForm report = Open(new AllFactorReportForm(DocTypes.SellFactor));
            // The dates are typed into the boxes, which are wide enough to show them.
            foreach (var (box, text) in new[] { ("fromDate", "1402/12/11"), ("toDate", "1403/01/11") })
            {
                ValdaLor.ToolStripEasyDateTime date = Field<ValdaLor.ToolStripEasyDateTime>(report, box);
                date.Control.Controls.OfType<TextBox>().Single().Text = text;
                Assert.True(date.Width >= 100, box + " is " + date.Width + " wide");
            }

            Field<ToolStripComboBox>(report, "reportTypeBox").SelectedIndex = 1;

            List<string[]> rows = Field<List<string[]>>(report, "reportRows");
            Assert.Equal(new[] { "1", "1", DateFormat.PersianDateHelper.FormatDateByLanguage(new DateTime(2024, 3, 10)), "Nima Stores", Money(8300000) }, rows[0]);
            Assert.Equal(new[] { "2", "2", DateFormat.PersianDateHelper.FormatDateByLanguage(new DateTime(2024, 3, 25)), "Nima Stores", Money(5900000) }, rows[1]);
            Assert.Equal(2, rows.Count);
            Assert.Equal(Money(14200000), Field<string[]>(report, "reportTotal")[1]);

            FactorChartForm chart = Show(new FactorChartForm());
            Assert.Equal(new[] { (1402, 12, 8300000d), (1403, 1, 5900000d) }, chart.Data.Select(p => (p.year, p.month, p.amount)));
            // In the Gregorian date language, whose month names the chart then gives, both are sales of March 2024.
            Utils.DisplayData.DateLanguage = 1;
            try
            {
                Assert.Equal(new[] { (2024, 3, 14200000d) }, Show(new FactorChartForm()).Data.Select(p => (p.year, p.month, p.amount)));
            }
            finally
            {
                Utils.DisplayData.DateLanguage = 2;
            }
        }

        [Fact]
        public void TheProfitOfAnInvoiceIsItsSaleLessItsRowsAtTheirBuyPrice_AndTheProfitAndLossTakesTheInvoices()
        {
            // 10 pens at 400,000; 5 pens at 400,000 and a service that was never bought.
            ProfitFactorReportForm profit = Show(new ProfitFactorReportForm(0));
            Assert.Equal(new[] { Money(8300000), Money(4000000), Money(4300000) }, profit.Rows[0].Skip(3));
            Assert.Equal(new[] { Money(5900000), Money(2000000), Money(3900000) }, profit.Rows[1].Skip(3));
            Assert.Equal(8200000, profit.Sum);

            // Sales 14,200,000 less the return of 830,000 and the buy of 8,000,000.
            Assert.Equal(5370000, Show(new ProfitReportForm()).Sum);
        }

        [Fact]
        public void TheProductReportCountsEachProductsMoves_AndTheServiceReportTheServicesSold()
        {
            ProductReportForm moves = Show(new ProductReportForm());
            Assert.Equal(new[] { "101", "pen", "20", "15", "1", "0", "6" }, moves.Rows[0]);
            Assert.Equal(2, moves.Rows.Count);

            ServiceReportForm services = Show(new ServiceReportForm());
            Assert.Equal(new[] { "setup", "", "1", Money(900000), Money(900000) }, Assert.Single(services.Rows));
        }
    }
}
