using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using DateFormat;
using EasyAccounting.Evidence;
using EasyAccounting.Financial;
using EasyAccounting.Framework;
using ReceiptPrinting;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The financial documents: the list that MainForm opens for each kind (as an MDI child, with
    /// the handlers' arguments), its entry form, its delete with the cheques, and its prints.
    /// </summary>
    [Collection("Program state")]
    public class FinancialTests : ProgramSession
    {
        private FinancialListForm OpenList(DocTypes type)
        {
            var list = new FinancialListForm(type, 0, "") { MdiParent = Main };
            list.Show();
            Call(list, "GetListFromDB");
            return list;
        }

        private static ListView Rows(FinancialListForm list) => Field<ListView>(list, "LVData");

        private static int AddReceived(DateTime date, double amount, string party, string link = "")
        {
            TestDatabase.Execute("INSERT INTO tblReceived (DocName, CreDate, MainRls, LnkDocName, ContName, UserID) VALUES (?, ?, ?, ?, ?, 1)", "دریافت", date, amount, link, party);
            DataHelper.MainConnection.Open();
            int id = (int)new OleDbCommand("SELECT MAX(ID) FROM tblReceived", DataHelper.MainConnection).ExecuteScalar();
            DataHelper.MainConnection.Close();
            return id;
        }

        [Fact]
        public void PeriodOfTodayDropsEarlierDocuments()
        {
            AddReceived(DateTime.Today, 1500, "رضایی");
            AddReceived(DateTime.Today.AddDays(-1), 900, "کریمی");
            AddReceived(DateTime.Today.AddDays(-30), 400, "احمدی");
            // The list opens on the last seven days.
            FinancialListForm list = OpenList(DocTypes.Received);
            Assert.Equal(2, Rows(list).Items.Count);

            Field<ToolStripComboBox>(list, "ToolCmbPeriod").SelectedIndex = 1;
            Call(list, "GetListFromDB");

            Assert.Equal(Utils.ToNumberStringList(1500, true), Assert.Single(Rows(list).Items.Cast<ListViewItem>()).SubItems[3].Text);
        }

        private Queue<Action<DocAddForm>> entries;
        /// <summary>The kinds that the last entry form offered.</summary>
        private string[] kinds;

        /// <summary>Adds the rows to a list of the main window's menus as a user types them in its boxes ('|' between boxes).</summary>
        private void AddRows(Form form, params string[] values)
        {
            form.MdiParent = Main;
            form.Show();
            foreach (string value in values)
            {
                string[] cells = value.Split('|');
                for (int i = 0; i < cells.Length; i++)
                    Field<TextBox[]>(form, "boxes")[i].Text = cells[i];
                form.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(b => b.Text == "جدید").PerformClick();
            }
        }

        private static void Pick(ComboBox box, string name)
        {
            if (name != null) box.SelectedItem = box.Items.Cast<DBField>().Single(f => f.SubName == name);
        }

        /// <summary>Enters a document through the entry form that the list's add button opens.</summary>
        private void Enter(FinancialListForm list, double amount, string person = null, string bank = null, string kind = null)
        {
            if (entries == null)
            {
                entries = new Queue<Action<DocAddForm>>();
                WhenShown<DocAddForm>(form => entries.Dequeue()(form));
            }
            entries.Enqueue(form =>
            {
                Field<TextBox>(form, "txtDocName").Text = "سند";
                Field<NumericTextBox>(form, "txtAmount").Text = amount.ToString();
                Pick(Field<ComboBox>(form, "cmbPerson"), person);
                Pick(Field<ComboBox>(form, "cmbBank"), bank);
                kinds = Field<ComboBox>(form, "cmbOwner").Items.Cast<DBField>().Select(f => f.SubName).ToArray();
                Pick(Field<ComboBox>(form, "cmbOwner"), kind);
                Field<Button>(form, "btnSave").PerformClick();
            });
            Field<ToolStripButton>(list, "TStripAdd").PerformClick();
        }

        [Fact]
        public void DocumentNamesAPersonAndABankOfTheirLists()
        {
            AddRows(new PersonListForm(), "علی رضایی");
            AddRows(new BankListForm(), "ملت");
            FinancialListForm received = OpenList(DocTypes.Received);
            Enter(received, 2500, "علی رضایی", "ملت");

            ListViewItem row = Assert.Single(Rows(received).Items.Cast<ListViewItem>());
            Assert.Equal(Utils.ToNumberStringList(2500, true), row.SubItems[3].Text);
            Assert.Equal("علی رضایی", row.SubItems[7].Text);
            // The edit form shows the person and the bank saved.
            row.Selected = true;
            string shown = null;
            entries.Enqueue(form =>
            {
                shown = Field<ComboBox>(form, "cmbPerson").Text + "/" + Field<ComboBox>(form, "cmbBank").Text;
                form.Close();
            });
            Field<ToolStripButton>(received, "TStripEdit").PerformClick();
            Assert.Equal("علی رضایی/ملت", shown);

            // A deposit and a withdrawal of the person, listed under the fund and the withdrawals.
            foreach (DocTypes type in new[] { DocTypes.Fund, DocTypes.Harvest })
            {
                FinancialListForm list = OpenList(type);
                Enter(list, 5000000, "علی رضایی");
                row = Assert.Single(Rows(list).Items.Cast<ListViewItem>());
                Assert.Equal(Utils.ToNumberStringList(5000000, true), row.SubItems[3].Text);
                Assert.Equal("علی رضایی", row.SubItems[7].Text);
            }
            Assert.Empty(Messages);
        }

        [Fact]
        public void TextMessageOfADocumentGoesToItsPersonsMobile()
        {
            // The mobile is kept in the phone book, which lists the persons.
            AddRows(new Tools.TellListForm(), "علی رضایی|09121234567");
            AddRows(new BankListForm(), "ملت");
            FinancialListForm list = OpenList(DocTypes.Pay);
            Enter(list, 1500, "علی رضایی", "ملت");
            WhenShown<SMSSendingForm>(form => form.Close());

            Rows(list).Items[0].Selected = true;
            Field<ToolStripButton>(list, "TStripSMS").PerformClick();

            SMSMessage message = Assert.Single(Field<List<SMSMessage>>(list, "smsMessages"));
            Assert.Equal("09121234567", message.Number);
            Assert.Equal("علی رضایی", message.Name);
        }

        /// <summary>The received cheques' numbers and amounts, as the main window lists them.</summary>
        private string[] ReceivedCheques()
        {
            var cheques = new SellCheckListForm(0, "") { MdiParent = Main };
            cheques.Show();
            return Field<ListView>(cheques, "lvChecks").Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[3].Text).ToArray();
        }

        [Fact]
        public void ChequeOfAReceiptByChequeIsReplacedWhenItIsEditedAndDeletedWithIt()
        {
            AddReceived(DateTime.Today, 700, "کریمی");
            FinancialListForm list = OpenList(DocTypes.Received);
            var amounts = new Queue<string>(new[] { "1500", "1600" });
            WhenShown<ReceiveAddForm>(form =>
            {
                Field<TextBox>(form, "txtDocName").Text = "چک مشتری";
                Field<NumericTextBox>(form, "txtAmount").Text = amounts.Dequeue();
                Field<ComboBox>(form, "cmbLink").SelectedItem = "چک بانکی";
                Field<TextBox>(form, "txtLinkNum").Text = "123";
                Field<Button>(form, "btnSave").PerformClick();
            });
            Field<ToolStripButton>(list, "TStripAdd").PerformClick();
            Rows(list).Items.Cast<ListViewItem>().Single(r => r.SubItems[1].Text == "چک مشتری").Selected = true;
            Field<ToolStripButton>(list, "TStripEdit").PerformClick();
            Assert.Equal(new[] { "123|" + Utils.ToNumberStringList(1600, true) }, ReceivedCheques());

            AnswerYes = true;
            Rows(list).Items.Cast<ListViewItem>().Single(r => r.SubItems[1].Text == "چک مشتری").Selected = true;
            Field<ToolStripButton>(list, "TStripDelete").PerformClick();

            Assert.Equal(Utils.ToNumberStringList(700, true), Assert.Single(Rows(list).Items.Cast<ListViewItem>()).SubItems[3].Text);
            Assert.Empty(ReceivedCheques());
        }

        [Fact]
        public void A5ReceiptHoldsTheAmountDateAndParty()
        {
            DateTime date = new DateTime(2026, 3, 1);
            int id = AddReceived(date, 1500, "رضایی", ValdaLor.Classes.Constants.DocLinks.Cashdesk);
            FinancialListForm list = OpenList(DocTypes.Received);
            Field<ToolStripComboBox>(list, "ToolCmbPeriod").SelectedIndex = 0;
            Field<ValdaLor.ToolStripEasyDateTime>(list, "ToolNumDatePrev").Value = date;
            Call(list, "GetListFromDB");
            Rows(list).Items[0].Selected = true;
            List<string> labels = null, values = null;
            WhenShown<FinancialPrintForm>(form =>
            {
                labels = Field<List<string>>(form, "lables");
                values = Field<List<string>>(form, "values");
                form.Close();
            });

            Field<ToolStripButton>(list, "TStripFish").PerformClick();

            // The page that the form hands to its browser (which has no engine under Mono).
            string html = ReceiptBuilder.BuildItemizedReceipt("Financial.Receiveds", false, labels, values, null, null);
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(Utils.ToNumberString(1500, true)), html);
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(date)), html);
            Assert.Contains("رضایی", html);
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(id.ToString()), html);
        }

        [Fact]
        public void CostIsPrintedWithItsKind_AndTheIncomeFormOffersTheIncomeKinds()
        {
            AddRows(new CostTypeListForm(), "اجاره دفتر", "قبض برق");
            AddRows(new IncomeTypeListForm(), "سود سپرده بانکی");
            FinancialListForm costs = OpenList(DocTypes.Cost);
            Enter(costs, 350000, kind: "قبض برق");
            Assert.Equal(new[] { "اجاره دفتر", "قبض برق" }, kinds);
            Rows(costs).Items[0].Selected = true;
            List<string> labels = null, values = null;
            WhenShown<FinancialPrintForm>(form =>
            {
                labels = Field<List<string>>(form, "lables");
                values = Field<List<string>>(form, "values");
                form.Close();
            });

            Field<ToolStripButton>(costs, "TStripFish").PerformClick();

            string html = ReceiptBuilder.BuildItemizedReceipt("Financial.Costs", false, labels, values, null, null);
            Assert.Contains("قبض برق", html);
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(Utils.ToNumberString(350000, true)), html);
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(DateTime.Today)), html);
            // The connection is closed after the print: the income list opens and saves.
            FinancialListForm incomes = OpenList(DocTypes.Income);
            Enter(incomes, 1000, kind: "سود سپرده بانکی");
            Assert.Equal(new[] { "سود سپرده بانکی" }, kinds);
            Assert.Single(Rows(incomes).Items);
        }

        [Theory]
        [InlineData(DocTypes.Pay, "tblPays", 9)]
        [InlineData(DocTypes.Fund, "tblFundDocs", 8)]
        [InlineData(DocTypes.Harvest, "tblHarvestDocs", 8)]
        [InlineData(DocTypes.Income, "tblIncomes", 8)]
        [InlineData(DocTypes.Cost, "tblCosts", 8)]
        [InlineData(DocTypes.Creditor, "tblCredsDebs", 5)]
        [InlineData(DocTypes.Debtor, "tblCredsDebs", 5)]
        public void EachKindListsItsOwnDocuments(DocTypes type, string table, int columns)
        {
            AddRows(new PersonListForm(), "عضو");
            TestDatabase.Execute("INSERT INTO tblCustIncomes (InCostID) VALUES (1)");
            // One document in each table, the one of this kind's table of another amount.
            foreach (string other in new[] { "tblReceived", "tblPays", "tblFundDocs", "tblHarvestDocs", "tblIncomes", "tblCosts" })
                TestDatabase.Execute("INSERT INTO " + other + " (DocName, CreDate, MainRls, UserID, MemberID) VALUES (?, ?, ?, 1, 1)", other, DateTime.Today, other == table ? 1500 : 900);
            TestDatabase.Execute("UPDATE tblIncomes SET InCostID = 1");
            TestDatabase.Execute("UPDATE tblCosts SET InCostID = 1");
            TestDatabase.Execute("INSERT INTO tblCredsDebs (DocName, CreDate, MainRls, DocType) VALUES ('بستانکار', ?, ?, ?)", DateTime.Today, type == DocTypes.Creditor ? 1500 : 900, (int)DocTypes.Creditor);
            TestDatabase.Execute("INSERT INTO tblCredsDebs (DocName, CreDate, MainRls, DocType) VALUES ('بدهکار', ?, ?, ?)", DateTime.Today, type == DocTypes.Debtor ? 1500 : 900, (int)DocTypes.Debtor);

            FinancialListForm list = OpenList(type);

            Assert.Equal(columns, Rows(list).Columns.Count);
            Assert.Equal(Utils.ToNumberStringList(1500, true), Assert.Single(Rows(list).Items.Cast<ListViewItem>()).SubItems[3].Text);
        }

        [Fact]
        public void EntryFormRefusesAnEmptyAmount()
        {
            using (var form = new ReceiveAddForm(0, ValdaLor.Classes.Constants.DocAccessEnter.ReceivePay))
            {
                form.Show();
                Field<Button>(form, "btnSave").PerformClick();

                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal(0, (int)TestDatabase.Scalar("SELECT COUNT(*) FROM tblReceived"));
                Assert.Equal("مبلغ سند را وارد کنید", Assert.Single(Messages));
            }
        }
    }
}
