using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyAccounting.Dafater;
using EasyAccounting.Evidence;
using EasyAccounting.Financial;
using EasyAccounting.Framework;
using EasyAccounting.Report;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The reports of the financial documents, each opened as its menu handler opens it, on persons
    /// and a bank entered through their lists and documents entered today through the entry form
    /// that each kind's list opens: receipts of 5,000,000 from علی رضایی in cash and of 3,000,000
    /// from مریم احمدی through بانک ملت, a payment of 20,000,000 to شرکت پارس کالا through بانک ملت,
    /// a fund deposit of 5,000,000 by علی رضایی in cash and a withdrawal of 1,000,000 by him.
    /// </summary>
    [Collection("Program state")]
    public class DocumentReportTests : ProgramSession
    {
        public DocumentReportTests()
        {
            AddRows(new PersonListForm(), "علی رضایی", "مریم احمدی", "شرکت پارس کالا");
            AddRows(new BankListForm(), "بانک ملت");
            var documents = new Queue<(string Person, double Amount, string Bank)>(new (string, double, string)[]
            {
                ("علی رضایی", 5000000, null), ("مریم احمدی", 3000000, "بانک ملت"), ("شرکت پارس کالا", 20000000, "بانک ملت"),
                ("علی رضایی", 5000000, null), ("علی رضایی", 1000000, null),
            });
            WhenShown<DocAddForm>(form =>
            {
                var document = documents.Dequeue();
                Choose(form, "cmbPerson", document.Person);
                if (document.Bank != null)
                {
                    Field<ComboBox>(form, "cmbLink").SelectedIndex = 2;
                    Choose(form, "cmbBank", document.Bank);
                }
                Field<NumericTextBox>(form, "txtAmount").Text = document.Amount.ToString();
                Field<Button>(form, "btnSave").PerformClick();
            });
            foreach (DocTypes kind in new[] { DocTypes.Received, DocTypes.Received, DocTypes.Pay, DocTypes.Fund, DocTypes.Harvest })
                Field<ToolStripButton>(Open(new FinancialListForm(kind, 0, "")), "TStripAdd").PerformClick();
        }

        private static void Choose(Form form, string combo, string name)
        {
            ComboBox box = Field<ComboBox>(form, combo);
            box.SelectedItem = box.Items.Cast<DBField>().Single(f => f.SubName == name);
        }

        private static string Money(double value) => Utils.ToNumberStringList(value, true);

        [Fact]
        public void EachPersonsDocumentsStandInThePersonReportAndBothLedgers()
        {
            // Name, received, paid.
            Assert.Equal(new[] { new[] { "علی رضایی", Money(5000000), Money(0) }, new[] { "مریم احمدی", Money(3000000), Money(0) }, new[] { "شرکت پارس کالا", Money(0), Money(20000000) } },
                Open(new PersonReportForm()).Rows.Select(r => r.Take(3).ToArray()));
            // Name, debit (paid to the person), credit (received from them), remainder.
            Assert.Equal(new[] { new[] { "علی رضایی", Money(0), Money(5000000) }, new[] { "مریم احمدی", Money(0), Money(3000000) }, new[] { "شرکت پارس کالا", Money(20000000), Money(0) } },
                Open(new DaftarMoeenReportForm(0)).Rows.Select(r => new[] { r[0], r[5], r[6] }));
            Assert.Equal(new[] { new[] { "شرکت پارس کالا", Money(20000000), Money(0) }, new[] { "علی رضایی", Money(0), Money(5000000) }, new[] { "مریم احمدی", Money(0), Money(3000000) } },
                Open(new DaftarMHReportForm(-1)).Rows.Select(r => r.Take(3).ToArray()));
        }

        [Fact]
        public void BankReportShowsWhatWentInAndOutThroughTheBank()
        {
            Assert.Equal(new[] { "بانک ملت", Money(3000000), Money(20000000), Money(-17000000) }, Assert.Single(Open(new BankReportForm()).Rows));
        }

        [Fact]
        public void FundAndWithdrawalReportsListTheMembersDocuments()
        {
            // Number, description, date, name, amount.
            Assert.Equal(new[] { "علی رضایی", Money(5000000) }, Assert.Single(Open(new AllFinanceReportForm(DocTypes.Fund)).Rows).Skip(3));
            Assert.Equal(new[] { "علی رضایی", Money(1000000) }, Assert.Single(Open(new AllFinanceReportForm(DocTypes.Harvest)).Rows).Skip(3));
        }

        [Fact]
        public void ReceiptReportListsTheReceiptsWithTheirPersonAndBank()
        {
            ReceiveReportForm form = Open(new ReceiveReportForm());
            Field<ToolStripButton>(form, "toolStripButton3").PerformClick();

            // Row, number, date, customer, type, bank, description, amount: the two receipts, 8,000,000 in all.
            Assert.Equal(new[] { new[] { "علی رضایی", "حاضر", "", Utils.ToNumberString(5000000, true) }, new[] { "مریم احمدی", "حاضر", "بانک ملت", Utils.ToNumberString(3000000, true) } },
                Field<List<string[]>>(form, "dataExcel").Select(r => new[] { r[3], r[4], r[5], r[7] }));

            // The bank chosen keeps the receipt of that bank alone.
            ComboBox banks = Field<ToolStripComboBox>(form, "cmbBank").ComboBox;
            banks.SelectedIndex = 0;
            Field<ToolStripButton>(form, "toolStripButton3").PerformClick();
            Assert.Equal("مریم احمدی", Assert.Single(Field<List<string[]>>(form, "dataExcel"))[3]);
        }

        [Fact]
        public void TrialBalancePostsEachDocumentToItsAccountAndToTheCashOrBank()
        {
            // Each document once on each side.
            string[] totals = (string[])Call(Open(new TarazAzmayeshiReportForm()), "Totals");
            Assert.Equal(new[] { Money(34000000), Money(34000000) }, totals.Skip(1).Take(2));

            // The cash holds the receipt and the deposit less the withdrawal; the remainders sum to nothing.
            TaraznamehReportForm balance = Open(new TaraznamehReportForm());
            Assert.Equal(Money(9000000), balance.Rows.Single(r => r[0] == "صندوق")[1]);
            Assert.Equal(0, balance.Sum);
        }
    }
}
