using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyAccounting.Backup;
using EasyAccounting.Charting;
using EasyAccounting.Dafater;
using EasyAccounting.Framework;
using EasyAccounting.Products;
using EasyAccounting.Report;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The report forms that the main window's report menus open, each with its handler's
    /// constructor as an MDI child, on what the screens save in the last week and one row of each
    /// kind two months before: persons, a bank, an income and a cost kind through their lists, the
    /// documents through each kind's entry form, a product through the product list, a backup
    /// through the backup window.
    /// </summary>
    [Collection("Program state")]
    public class ReportFormTests : ProgramSession
    {
        private static readonly DateTime From = DateTime.Today.AddDays(-7), To = DateTime.Today;

        /// <summary>Enters the rows that the reports list, as a user enters them.</summary>
        private void EnterTheWeek()
        {
            DateTime day = DateTime.Today.AddDays(-2), before = DateTime.Today.AddDays(-60);
            AddRows(new PersonListForm(), "علی", "رضا");
            AddRows(new BankListForm(), "ملت");
            AddRows(new IncomeTypeListForm(), "اجاره");
            AddRows(new CostTypeListForm(), "برق");
            foreach (var (type, name, amount, date, person, bank) in new (DocTypes, string, double, DateTime, string, string)[]
            {
                (DocTypes.Received, "نقد", 1000, day, "علی", "ملت"), (DocTypes.Received, "نقد", 500, before, "علی", null),
                (DocTypes.Pay, "نقد", 300, To, "علی", "ملت"), (DocTypes.Pay, "نقد", 50, before, "رضا", null), (DocTypes.Pay, "نقد", 80, day.AddDays(1), "رضا", null),
                (DocTypes.Fund, "واریز", 400, day, "علی", null), (DocTypes.Fund, "واریز", 1, before, "علی", null),
                (DocTypes.Harvest, "برداشت", 100, day, "علی", null), (DocTypes.Harvest, "برداشت", 1, before, "علی", null),
                (DocTypes.Income, "اجاره", 250, day, null, null), (DocTypes.Income, "اجاره", 1, before, null, null),
                (DocTypes.Cost, "برق", 150, day, null, null), (DocTypes.Cost, "برق", 1, before, null, null),
                (DocTypes.Creditor, "علی", 70, day, null, null), (DocTypes.Creditor, "رضا", 1, before, null, null),
            })
                Enter(OpenDocuments(type), amount, person, bank, type == DocTypes.Income || type == DocTypes.Cost ? name : null, date, name);
            WhenShown<ProductAddForm>(add =>
            {
                Field<TextBox>(add, "txtTitle").Text = "پیچ";
                Field<TextBox>(add, "txtCode").Text = "P-10";
                Field<NumericTextBox>(add, "txtPrice").Text = "10";
                ((Button)add.AcceptButton).PerformClick();
            });
            var products = new ProductListForm { MdiParent = Main };
            products.Show();
            products.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripButton>()).First(b => b.Text == "جدید").PerformClick();
            WhenShown<BackupForm>(form => ((Button)form.AcceptButton).PerformClick());
            new BackupForm().ShowDialog();
            Messages.Clear();
            // No screen writes the transfers and the dealings (their lists only delete).
            TestDatabase.Execute("INSERT INTO Transfers (TransferID, Pay, DateTransfer, FromName, ToName, Price) VALUES (1, 1, ?, 'صندوق', 'بانک', 90), (2, 2, ?, 'بانک', 'صندوق', 1)", day, before);
            TestDatabase.Execute("INSERT INTO Dealings (TransferID, Pay, DatePay, FromName, Price) VALUES (1, 1, ?, 'علی', 60), (2, 2, ?, 'علی', 1)", day, before);
        }

        /// <summary>
        /// Each form as its menu handler makes it, with the rows it lists for the last week: the ledger's
        /// accounts are the two persons, the two kinds, the fund, the bank and the cash; the log holds the backup.
        /// </summary>
        private static IEnumerable<(Func<DateReportForm> Open, int Rows)> Forms() => new (Func<DateReportForm>, int)[]
        {
            (() => new TransferReportForm(), 1), (() => new AllFinanceReportForm(DocTypes.Received), 1),
            (() => new AllFinanceReportForm(DocTypes.Pay), 2), (() => new CostReportForm(), 1),
            (() => new ProfitReportForm(), 6), (() => new FullReportForm(), 7), (() => new CreditorDebtorReportForm(), 1),
            (() => new FinancialReportForm(), 6),
            (() => new IncomeReportForm(), 1), (() => new ProductPriceReportForm(), 1), (() => new BackupReportForm(), 1),
            (() => new UserLogReportForm(), 1), (() => new DealingReportForm(), 1), (() => new GardeshReportForm(0), 7),
            (() => new DaftarKolReportForm(), 7), (() => new DaftarRooznamehReportForm(), 7),
            (() => new DaftarTejariReportForm(), 3), (() => new FinanceChartForm(), 6),
        };

        /// <summary>Opens the form as the handler does and lists the range through its show button.</summary>
        private T Show<T>(T form, DateTime from, DateTime to) where T : DateReportForm
        {
            form.MdiParent = Main;
            form.Show();
            form.ToolNumDatePrev.Value = from;
            form.ToolNumDateSlide.Value = to;
            form.Controls.OfType<ToolStrip>().Single(t => !(t is StatusStrip)).Items.OfType<ToolStripButton>().First().PerformClick();
            return form;
        }

        [Fact]
        public void EachReportListsTheRowsOfItsRangeAndPrintsThem()
        {
            EnterTheWeek();
            foreach (var (open, rows) in Forms())
            {
                DateReportForm form = Show(open(), From, To);
                Assert.True(rows == form.Rows.Count, form.GetType().Name + ": " + form.Rows.Count + " rows");
                // The page holds the first row's first cell that is more than a row number or id.
                string cell = form.Rows[0].First(c => c.Length > 2);
                Assert.True(form.BuildHtml().Contains(Cell(cell)), form.GetType().Name + ": " + cell);
                form.Close();
            }
            Assert.Empty(Messages);
        }

        /// <summary>A cell as the printed page writes it.</summary>
        private static string Cell(string text) => DateFormat.PersianDateHelper.FormatNumberByLanguage(text);

        [Fact]
        public void ARangeWithoutRowsSumsToZeroAndTheChartsStillPrint()
        {
            // SUM over no rows: the profit lists its six parts, each 0; a chart without points still prints.
            foreach (DateReportForm form in new DateReportForm[] { new ProfitReportForm(), new FactorChartForm(), new FinanceChartForm() })
            {
                Show(form, new DateTime(2020, 1, 1), new DateTime(2020, 1, 31));
                Assert.Equal(form is ProfitReportForm ? 6 : 0, form.Rows.Count);
                Assert.Equal(0, form.Sum);
                Assert.NotEmpty(form.BuildHtml());
                form.Close();
            }
        }
    }
}
