using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EasyAccounting.Report;
using FarsiLibrary.Win.Controls;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The report screens, each opened as an MDI child of the main window (as MainForm's handlers
    /// open theirs) on a database made from data/schema.sql, with a date range and the report
    /// button. Under Mono the browser keeps no HTML, so the tests read the rows that a report keeps
    /// for its export, and the HTML from the builder the reports write with.
    /// </summary>
    [Collection("Program state")]
    public class ReportTests : ProgramSession
    {
        private static readonly DateTime March1 = new DateTime(2024, 3, 1), March31 = new DateTime(2024, 3, 31);

        /// <summary>Sets the range on the form's two date pickers and presses its report button.</summary>
        private static List<string[]> Run(Form form, DateTime? from, DateTime? to)
        {
            Field<FADatePickerStrip>(form, "faDatePickerStrip1").FADatePicker.SelectedDateTime = from;
            Field<FADatePickerStrip>(form, "faDatePickerStrip2").FADatePicker.SelectedDateTime = to;
            Field<ToolStripButton>(form, "toolStripButton3").PerformClick();
            return Field<List<string[]>>(form, "dataExcel");
        }

        private static void Choose(Form form, string combo, string text)
        {
            ComboBox box = Field<ToolStripComboBox>(form, combo).ComboBox;
            box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == text);
        }

        private static string Money(double value) => Utils.ToNumberString(value, true);

        private static void Sale(int code, DateTime date, string number, int person, double amount, double discount)
        {
            TestDatabase.Execute("INSERT INTO SaleReg ([ثبت], [کد], [گروه], [تاریخ], [شماره], [مبلغ], [تخفیف], [نهایی], [شخص], [توضیحات]) VALUES (?, ?, 1, ?, ?, ?, ?, ?, ?, ?)",
                date, code, date, number, amount, discount, amount - discount, person, "شرح " + number);
        }

        [Fact]
        public void SalesReportListsTheSalesOfTheRange()
        {
            AddRows(new Products.GroupListForm(), "لبنیات");
            // No screen writes the older version's sales (SaleReg) and customers (Customer).
            TestDatabase.Execute("INSERT INTO Customer (Code, Name) VALUES (1, 'علی'), (2, 'رضا')");
            Sale(12, new DateTime(2024, 3, 20), "F-12", 2, 3000, 0);
            Sale(11, new DateTime(2024, 3, 5), "F-11", 1, 1000, 100);
            Sale(13, new DateTime(2024, 4, 2), "F-13", 1, 500, 0);

            List<string[]> rows = Run(Open(new SellReportForm()), March1, March31);

            // Row, code, number, person, invoice date, description, amount, discount, final amount.
            Assert.Equal(new[] { "1", "11", "F-11", "علی", Utils.GetShamsiDate2(new DateTime(2024, 3, 5)), "شرح F-11", Money(1000), Money(100), Money(900) }, rows[0]);
            Assert.Equal(new[] { "2", "12", "F-12", "رضا" }, rows[1].Take(4));
            Assert.Equal(2, rows.Count);
        }

        [Fact]
        public void SalesReportOfNoRangeAsksForIt()
        {
            Run(Open(new SellReportForm()), null, March31);

            Assert.Equal("بازه زمانی گزارش باید مشخص گردد", Assert.Single(Messages));
        }

        [Fact]
        public void BuyReportListsTheBillsWithTheirSupplierAndAmounts()
        {
            // No screen writes the older version's bills (BuyBill) and their suppliers (Person).
            TestDatabase.Execute("INSERT INTO Person (ID, Name) VALUES (1, 'تامین')");
            TestDatabase.Execute("INSERT INTO BuyBill (ID, BillRegData, BillDate, BillRegID, BillNumber, Person, BillData, Payments, ServiceExtraCost, ServiceCost, ServicePayAmount) VALUES (1, ?, ?, 7, 'B-7', 1, ?, 2, 50, 1000, 400)",
                new DateTime(2024, 3, 3), new DateTime(2024, 3, 2), new DateTime(2024, 3, 4));

            List<string[]> rows = Run(Open(new BuyReportForm()), March1, March31);

            // Row, bill number, number, supplier, document date, payment, amount, debt, paid.
            Assert.Equal(new[] { "1", "7", "B-7", "تامین", Utils.GetShamsiDate2(new DateTime(2024, 3, 4)), "2", Money(1000), Money(650), Money(400) }, Assert.Single(rows));
        }

        [Fact]
        public void BuyReportOfOneSupplierLeavesTheOthersOut()
        {
            // No screen writes BuyBill and Person.
            TestDatabase.Execute("INSERT INTO Person (ID, Name) VALUES (1, 'تامین'), (2, 'پخش')");
            TestDatabase.Execute("INSERT INTO BuyBill (ID, BillRegData, BillData, BillRegID, BillNumber, Person, ServiceExtraCost, ServiceCost, ServicePayAmount) VALUES (1, ?, ?, 7, 'B-7', 1, 0, 100, 0), (2, ?, ?, 8, 'B-8', 2, 0, 200, 0)",
                new DateTime(2024, 3, 3), new DateTime(2024, 3, 3), new DateTime(2024, 3, 4), new DateTime(2024, 3, 4));
            BuyReportForm form = Open(new BuyReportForm());
            Choose(form, "cmbGroupList", "پخش");

            Assert.Equal("پخش", Assert.Single(Run(form, March1, March31))[3]);
        }

        [Fact]
        public void BackReportListsTheReturnedItems()
        {
            // No screen writes the older version's returns (RegDBack, DBackItem) and customers (Customer).
            TestDatabase.Execute("INSERT INTO Customer (Code, Name) VALUES (1, 'علی')");
            TestDatabase.Execute("INSERT INTO RegDBack (ID, Number, RegDate, CustomerID) VALUES (4, 'R-4', ?, 1)", new DateTime(2024, 3, 6));
            TestDatabase.Execute("INSERT INTO DBackItem (ID, [Date], ProductID, ProductName, NetSalePrice, [Count], TotalSale, GroupID) VALUES (4, ?, 3, 'شیر', 200, 3, 600, 1)", new DateTime(2024, 3, 5));

            List<string[]> rows = Run(Open(new BackReportForm()), March1, March31);

            // Row, document, invoice number, customer, invoice date, product, count, unit price, total.
            Assert.Equal(new[] { "1", "4", "R-4", "علی", Utils.GetShamsiDate2(new DateTime(2024, 3, 5)), "3", Utils.ToNumberString(3), Utils.ToNumberString(200), Utils.ToNumberString(600) }, Assert.Single(rows));
        }

        /// <summary>
        /// Rice entered through the product list's add form and a person through the person list, then
        /// each invoice (its kind, date and quantity of rice) through the add button of its kind's
        /// list, as the main window's menus open them; the kardex opened as its menu opens it.
        /// </summary>
        private ProductKardeksReportForm EnterInvoicesOfRice(params (DocTypes Kind, DateTime Date, double Quantity)[] invoices)
        {
            AddRows(new Framework.PersonListForm(), "علی");
            EnterProduct("برنج");
            foreach (var invoice in invoices)
                EnterInvoice(invoice.Kind, invoice.Date, "برنج", invoice.Quantity);
            return Open(new ProductKardeksReportForm());
        }

        [Fact]
        public void StockCardListsTheProductEnteredWithItsMovementByTheSavedInvoices()
        {
            ProductKardeksReportForm form = EnterInvoicesOfRice((DocTypes.BuyFactor, DateTime.Today, 20), (DocTypes.SellFactor, DateTime.Today, 3), (DocTypes.SellFactor, DateTime.Today, 2));

            // The default range, a year back through today.
            Field<ToolStripButton>(form, "toolStripButton3").PerformClick();

            // Code, title; then opening 0, in 20, out 5, returned 0, left 15.
            string[] row = Assert.Single(Field<List<string[]>>(form, "dataExcel"));
            Assert.Equal(new[] { "1", "1", "برنج" }, row.Take(3));
            Assert.Equal(new[] { 0.0, 20, 5, 0, 15 }.Select(value => Utils.ToNumberString(value, false)), row.Skip(7));
            Assert.Empty(Messages);
        }

        [Fact]
        public void StockCardCountsTheInvoicesOfTheEndDayAndNoneAfterIt()
        {
            ProductKardeksReportForm form = EnterInvoicesOfRice((DocTypes.BuyFactor, March31, 20), (DocTypes.SellFactor, March31.AddDays(1), 3));

            Assert.Equal(new[] { 0.0, 20, 0, 0, 20 }.Select(value => Utils.ToNumberString(value, false)), Assert.Single(Run(form, March1, March31)).Skip(7));
            Assert.Equal(new[] { 20.0, 0, 3, 0, 17 }.Select(value => Utils.ToNumberString(value, false)), Assert.Single(Run(form, March31.AddDays(1), March31.AddDays(1))).Skip(7));
        }

        [Fact]
        public void ReportHtmlWritesTheTextInItsFontsAndTheTotalRow()
        {
            string font = "<SPAN STYLE=\"font-family: '" + Reports.ConvertFontFrom("Tahoma, 9pt").FontFamily.Name + "'; font-size: 9pt;\">";
            string html = Reports.GetReport("گزارش فروش", new List<string> { "ردیف", "مبلغ" }, new List<string[]> { new[] { "1", "900" } }, new[] { "جمع کل :", "900" }, true, null);

            Assert.Contains(font + "گزارش فروش</SPAN>", html);
            // The total row: its label under the shade of the totals, then the sum.
            Assert.Contains("<TD COLSPAN=\"1\" BGCOLOR=\"#e3e3e3\"><P>" + font + "جمع کل :</SPAN></P></TD><TD HEIGHT=\"24\" BGCOLOR=\"#e3e3e3\"><P>" + font + "۹۰۰</SPAN>", html);
        }

        [Fact]
        public void ReportFontTextReadsItsStyles()
        {
            Font font = Reports.ConvertFontFrom("Tahoma, 9pt, \"style=Bold, Italic\"");

            Assert.Equal(9f, font.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, font.Style);
        }
    }
}
