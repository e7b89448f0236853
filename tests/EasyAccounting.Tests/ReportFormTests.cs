using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyAccounting.Charting;
using EasyAccounting.Dafater;
using EasyAccounting.Report;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The report forms that the main window's report menus open, each with its handler's
    /// constructor as an MDI child, on rows seeded in March 2024 and one row of each table before it.
    /// </summary>
    [Collection("Program state")]
    public class ReportFormTests : ProgramSession
    {
        private static readonly DateTime From = new DateTime(2024, 3, 1), To = new DateTime(2024, 3, 31);

        public ReportFormTests()
        {
            foreach (string sql in new[]
            {
                "INSERT INTO tblCusts (CustID, StfName) VALUES (1, 'علی'), (2, 'رضا')",
                "INSERT INTO Traders VALUES (1, 'بازرگانی')",
                "INSERT INTO tblReceived (ID, DocName, CreDate, MainRls, CustID, UserID, BankAccNo) VALUES (1, 'نقد', '2024-03-10 00:00:00', 1000, 1, 1, '111'), (2, 'نقد', '2024-01-05 00:00:00', 500, 1, 1, '')",
                "INSERT INTO tblPays (ID, DocName, CreDate, MainRls, CustID, UserID, BankAccNo) VALUES (1, 'نقد', '2024-03-12 00:00:00', 300, 1, 1, '111'), (2, 'نقد', '2024-01-05 00:00:00', 50, 2, 1, ''), (3, 'نقد', '2024-03-11 00:00:00', 80, 2, 1, '')",
                "INSERT INTO tblFundDocs (ID, DocName, CreDate, MainRls, MemberID, UserID) VALUES (1, 'واریز', '2024-03-10 00:00:00', 400, 1, 1), (2, 'واریز', '2024-01-05 00:00:00', 1, 1, 1)",
                "INSERT INTO tblHarvestDocs (ID, DocName, CreDate, MainRls, MemberID, UserID) VALUES (1, 'برداشت', '2024-03-10 00:00:00', 100, 1, 1), (2, 'برداشت', '2024-01-05 00:00:00', 1, 1, 1)",
                "INSERT INTO tblIncomes (ID, DocName, CreDate, MainRls, InCostID, UserID) VALUES (1, 'اجاره', '2024-03-10 00:00:00', 250, 1, 1), (2, 'اجاره', '2024-01-05 00:00:00', 1, 1, 1)",
                "INSERT INTO tblCosts (ID, DocName, CreDate, MainRls, InCostID, UserID) VALUES (1, 'برق', '2024-03-10 00:00:00', 150, 1, 1), (2, 'برق', '2024-01-05 00:00:00', 1, 1, 1)",
                "INSERT INTO tblCredsDebs (ID, DocName, CreDate, MainRls) VALUES (1, 'علی', '2024-03-10 00:00:00', 70), (2, 'رضا', '2024-01-05 00:00:00', 1)",
                "INSERT INTO Transfers (TransferID, Pay, DateTransfer, FromName, ToName, Price) VALUES (1, 1, '2024-03-10 00:00:00', 'صندوق', 'بانک', 90), (2, 2, '2024-01-05 00:00:00', 'بانک', 'صندوق', 1)",
                "INSERT INTO Dealings (TransferID, Pay, DatePay, FromName, Price) VALUES (1, 1, '2024-03-10 00:00:00', 'علی', 60), (2, 2, '2024-01-05 00:00:00', 'علی', 1)",
                "INSERT INTO Products (id, title, code, Selected1PriceCash, Selected1PriceCredit, Selected2PriceCash, Selected2PriceCredit) VALUES (10, 'پیچ', 'P-10', 10, 12, 9, 11)",
                "INSERT INTO tblLogs VALUES (1, 'پشتیبان دستی', 1, '2024-03-10 09:00:00', 'backup', 1), (2, 'ورود', 2, '2024-03-10 08:00:00', '', 1), (3, 'ورود', 2, '2024-01-05 08:00:00', '', 1)",
            })
                TestDatabase.Execute(sql);
        }

        /// <summary>Each form as its menu handler makes it, with the rows it lists for March 2024.</summary>
        private static IEnumerable<(Func<DateReportForm> Open, int Rows)> Forms() => new (Func<DateReportForm>, int)[]
        {
            (() => new TransferReportForm(), 1), (() => new AllFinanceReportForm(DocTypes.Received), 1),
            (() => new AllFinanceReportForm(DocTypes.Pay), 2), (() => new CostReportForm(), 1),
            (() => new ProfitReportForm(), 6), (() => new FullReportForm(), 7), (() => new CreditorDebtorReportForm(), 1),
            (() => new FinancialReportForm(), 6),
            (() => new IncomeReportForm(), 1), (() => new ProductPriceReportForm(), 1), (() => new BackupReportForm(), 1),
            (() => new UserLogReportForm(), 2), (() => new DealingReportForm(), 1), (() => new GardeshReportForm(0), 7),
            (() => new DaftarKolReportForm(), 6), (() => new DaftarRooznamehReportForm(), 7),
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
