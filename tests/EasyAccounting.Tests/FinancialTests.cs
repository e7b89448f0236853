/*
 * Drives the financial-document lists as the main window opens them and checks what they show and
 * save. Each test enters persons, banks or cost and income kinds through their own list forms,
 * then enters documents by clicking a list's toolbar button with a callback, registered
 * beforehand, that fills and saves the entry form. The results are read back from the list's
 * LVData rows, from private fields of the forms, or from the receipt page rebuilt from the print
 * form's labels and values. The "Program state" collection keeps these tests from running in
 * parallel with the others that share program-wide state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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
        /// <summary>
        /// Reads the private LVData by name. Column 1 holds the document's name, column 3 the
        /// formatted amount and column 7 the person.
        /// </summary>
        private static ListView Rows(FinancialListForm list) => Field<ListView>(list, "LVData");

        [Fact]
        public void PeriodOfTodayDropsEarlierDocuments()
        {
            // The list opens on the last seven days.
            FinancialListForm list = OpenDocuments(DocTypes.Received);
            // Of the receipts dated today, yesterday and thirty days back, only the first two fall
            // within the seven-day window, which gives the count of two.
            Enter(list, 1500);
            Enter(list, 900, date: DateTime.Today.AddDays(-1));
            Enter(list, 400, date: DateTime.Today.AddDays(-30));
            Assert.Equal(2, Rows(list).Items.Count);

            // Index 1 narrows the period so that only today's receipt is left. GetListFromDB is
            // then called by reflection to reload the list with that period.
            Field<ToolStripComboBox>(list, "ToolCmbPeriod").SelectedIndex = 1;
            Call(list, "GetListFromDB");

            // Assert.Single checks that exactly one row remains and returns it, so its amount can
            // be compared with the 1500 entered today.
            Assert.Equal(Utils.ToNumberStringList(1500, true), Assert.Single(Rows(list).Items.Cast<ListViewItem>()).SubItems[3].Text);
        }

        /// <summary>The kinds that the list's entry form offers.</summary>
        private string[] KindsOffered(FinancialListForm list)
        {
            // Stays null if the entry form never opens.
            string[] kinds = null;
            NextDocument(form =>
            {
                // Captures the kind combo's DBField names, then closes the form, so this probe
                // saves nothing.
                kinds = Field<ComboBox>(form, "cmbOwner").Items.Cast<DBField>().Select(f => f.SubName).ToArray();
                form.Close();
            });
            // The callback is registered first, because this click is what opens the form.
            Field<ToolStripButton>(list, "TStripAdd").PerformClick();
            return kinds;
        }

        [Fact]
        public void DocumentNamesAPersonAndABankOfTheirLists()
        {
            AddRows(new PersonListForm(), "علی رضایی");
            AddRows(new BankListForm(), "ملت");
            FinancialListForm received = OpenDocuments(DocTypes.Received);
            // Both names must already exist in their lists, which is why the person and the bank
            // are added first.
            Enter(received, 2500, "علی رضایی", "ملت");

            ListViewItem row = Assert.Single(Rows(received).Items.Cast<ListViewItem>());
            Assert.Equal(Utils.ToNumberStringList(2500, true), row.SubItems[3].Text);
            Assert.Equal("علی رضایی", row.SubItems[7].Text);
            // The edit form shows the person and the bank saved.
            row.Selected = true;
            string shown = null;
            NextDocument(form =>
            {
                // The two combo texts are joined with "/", so one assert checks both.
                shown = Field<ComboBox>(form, "cmbPerson").Text + "/" + Field<ComboBox>(form, "cmbBank").Text;
                form.Close();
            });
            Field<ToolStripButton>(received, "TStripEdit").PerformClick();
            Assert.Equal("علی رضایی/ملت", shown);

            // A deposit and a withdrawal of the person, listed under the fund and the withdrawals.
            foreach (DocTypes type in new[] { DocTypes.Fund, DocTypes.Harvest })
            {
                // The fund and withdrawal lists each receive one 5,000,000 document. Assert.Single
                // then shows that each list holds only its own kind and not the receipt.
                FinancialListForm list = OpenDocuments(type);
                Enter(list, 5000000, "علی رضایی");
                row = Assert.Single(Rows(list).Items.Cast<ListViewItem>());
                Assert.Equal(Utils.ToNumberStringList(5000000, true), row.SubItems[3].Text);
                Assert.Equal("علی رضایی", row.SubItems[7].Text);
            }

            // The group entry of payments takes its parties from the persons list too.
            FinancialListForm paid = OpenDocuments(DocTypes.Pay);
            // The group form takes rows in gridDocs, here the person's name and the amount 700 as
            // text. Its save button stores them as payments.
            WhenShown<PayAddGroupForm>(group =>
            {
                DataGridView grid = Field<DataGridView>(group, "gridDocs");
                grid.Rows.Add("علی رضایی", "700");
                Field<Button>(group, "btnSave").PerformClick();
            });
            Field<ToolStripButton>(paid, "TStripAddGroup").PerformClick();
            // The report lists its rows only after its show button is pressed. Its first three
            // columns are the name, the amount received and the amount paid.
            Report.PersonReportForm persons = Open(new Report.PersonReportForm());
            Press(persons, "نمایش");
            // The row shows 2500 received and 700 paid. The 5,000,000 fund and withdrawal
            // documents are not counted in either column.
            Assert.Equal(new[] { "علی رضایی", Utils.ToNumberStringList(2500, true), Utils.ToNumberStringList(700, true) }, Assert.Single(persons.Rows).Take(3));
            // No message box was raised anywhere in the flow.
            Assert.Empty(Messages);
        }

        [Fact]
        public void TextMessageOfADocumentGoesToItsPersonsMobile()
        {
            // The mobile is kept in the phone book, which lists the persons.
            AddRows(new Tools.TellListForm(), "علی رضایی|09121234567");
            AddRows(new BankListForm(), "ملت");
            // The sending form is closed as soon as it shows, so the click returns. The queued
            // message is then read from the list's private smsMessages.
            WhenShown<SMSSendingForm>(form => form.Close());
            foreach (DocTypes kind in new[] { DocTypes.Pay, DocTypes.Received })
            {
                FinancialListForm list = OpenDocuments(kind);
                Enter(list, 1500, "علی رضایی", "ملت");

                // Each kind's list holds only the document just entered, so the first row is that
                // document.
                Rows(list).Items[0].Selected = true;
                Field<ToolStripButton>(list, "TStripSMS").PerformClick();

                SMSMessage message = Assert.Single(Field<List<SMSMessage>>(list, "smsMessages"));
                // For both payments and receipts, the number comes from the phone-book entry of
                // the document's person.
                Assert.Equal("09121234567", message.Number);
                Assert.Equal("علی رضایی", message.Name);
                Assert.NotEqual("", message.Text);
            }

            // A creditor names its person and keeps his mobile on the document.
            FinancialListForm creditors = OpenDocuments(DocTypes.Creditor);
            // A creditor has no person combo. Its name is typed into txtDocName, and its mobile
            // into txtMobile on the document itself.
            NextDocument(form =>
            {
                Field<TextBox>(form, "txtDocName").Text = "علی رضایی";
                Field<NumericTextBox>(form, "txtAmount").Text = "700";
                Field<TextBox>(form, "txtMobile").Text = "09351112233";
                Field<Button>(form, "btnSave").PerformClick();
            });
            Field<ToolStripButton>(creditors, "TStripAdd").PerformClick();
            Rows(creditors).Items[0].Selected = true;
            Field<ToolStripButton>(creditors, "TStripSMS").PerformClick();
            SMSMessage toCreditor = Assert.Single(Field<List<SMSMessage>>(creditors, "smsMessages"));
            // This number differs from the phone book's, which shows it is taken from the creditor
            // document.
            Assert.Equal("09351112233", toCreditor.Number);
            Assert.NotEqual("", toCreditor.Text);
        }

        /// <summary>The received cheques' numbers and amounts, as the main window lists them.</summary>
        private string[] ReceivedCheques()
        {
            // Each row gives the cheque number from the item's text and the amount from sub-item
            // 3, joined by "|".
            var cheques = new SellCheckListForm(0, "") { MdiParent = Main };
            cheques.Show();
            return Field<ListView>(cheques, "lvChecks").Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[3].Text).ToArray();
        }

        [Fact]
        public void ChequeOfAReceiptByChequeIsReplacedWhenItIsEditedAndDeletedWithIt()
        {
            FinancialListForm list = OpenDocuments(DocTypes.Received);
            // A plain receipt that must survive the later delete of the cheque receipt.
            Enter(list, 700);
            // Both callbacks are registered before either click. The add below takes the 1500 one,
            // and the edit after it takes the 1600 one.
            foreach (string amount in new[] { "1500", "1600" })
                NextDocument(form =>
                {
                    Field<TextBox>(form, "txtDocName").Text = "چک مشتری";
                    Field<NumericTextBox>(form, "txtAmount").Text = amount;
                    // Choosing this link with a number in txtLinkNum is what makes the receipt
                    // create a cheque, as the cheque list then shows.
                    Field<ComboBox>(form, "cmbLink").SelectedItem = "چک بانکی";
                    Field<TextBox>(form, "txtLinkNum").Text = "123";
                    Field<Button>(form, "btnSave").PerformClick();
                });
            Field<ToolStripButton>(list, "TStripAdd").PerformClick();
            Rows(list).Items.Cast<ListViewItem>().Single(r => r.SubItems[1].Text == "چک مشتری").Selected = true;
            Field<ToolStripButton>(list, "TStripEdit").PerformClick();
            // A single cheque of 1600 means the edit replaced the 1500 cheque instead of adding a
            // second one.
            Assert.Equal(new[] { "123|" + Utils.ToNumberStringList(1600, true) }, ReceivedCheques());

            // Answers the delete's confirmation prompt with yes.
            AnswerYes = true;
            // The row is found again by its name in column 1, not by its position.
            Rows(list).Items.Cast<ListViewItem>().Single(r => r.SubItems[1].Text == "چک مشتری").Selected = true;
            Field<ToolStripButton>(list, "TStripDelete").PerformClick();

            Assert.Equal(Utils.ToNumberStringList(700, true), Assert.Single(Rows(list).Items.Cast<ListViewItem>()).SubItems[3].Text);
            // The cheque goes with its receipt, while the plain 700 receipt stays.
            Assert.Empty(ReceivedCheques());
        }

        [Fact]
        public void A5ReceiptHoldsTheAmountDateAndParty()
        {
            DateTime date = new DateTime(2026, 3, 1);
            AddRows(new PersonListForm(), "رضایی");
            FinancialListForm list = OpenDocuments(DocTypes.Received);
            // Index 0 lists from the start date set below, so a document on the fixed date falls
            // within the listed range.
            Field<ToolStripComboBox>(list, "ToolCmbPeriod").SelectedIndex = 0;
            Field<ValdaLor.ToolStripEasyDateTime>(list, "ToolNumDatePrev").Value = date;
            Enter(list, 1500, "رضایی", date: date, link: "صندوق حسابداری");
            Rows(list).Items[0].Selected = true;
            // The row's Tag holds the document's id, which the receipt must print.
            int id = (int)Rows(list).Items[0].Tag;
            List<string> labels = null, values = null;
            // The print form's private label and value lists are captured and the form is closed.
            // The page is then rebuilt from these lists below.
            WhenShown<FinancialPrintForm>(form =>
            {
                labels = Field<List<string>>(form, "lables");
                values = Field<List<string>>(form, "values");
                form.Close();
            });

            Field<ToolStripButton>(list, "TStripFish").PerformClick();

            // The page that the form hands to its browser (which has no engine under Mono).
            string html = ReceiptBuilder.BuildItemizedReceipt("Financial.Receiveds", false, labels, values, null, null);
            // The page shows numbers and dates in the date language's digits, so the expected text
            // is passed through the same formatting.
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
            FinancialListForm costs = OpenDocuments(DocTypes.Cost);
            // The cost kinds are offered in the order they were entered, with no income kind among
            // them.
            Assert.Equal(new[] { "اجاره دفتر", "قبض برق" }, KindsOffered(costs));
            Enter(costs, 350000, kind: "قبض برق");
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
            FinancialListForm incomes = OpenDocuments(DocTypes.Income);
            // The income form offers only the income kind, not the two cost kinds.
            Assert.Equal(new[] { "سود سپرده بانکی" }, KindsOffered(incomes));
            Enter(incomes, 1000, kind: "سود سپرده بانکی");
            Assert.Single(Rows(incomes).Items);
        }

        [Fact]
        public void EachKindListsItsOwnDocuments()
        {
            AddRows(new PersonListForm(), "عضو");
            AddRows(new CostTypeListForm(), "برق");
            AddRows(new IncomeTypeListForm(), "اجاره");
            // One document of each kind, each of another amount, entered through its list.
            var kinds = new (DocTypes Type, int Columns, string Person, string Kind)[]
            {
                (DocTypes.Received, 9, "عضو", null), (DocTypes.Pay, 9, "عضو", null), (DocTypes.Fund, 8, "عضو", null), (DocTypes.Harvest, 8, "عضو", null),
                (DocTypes.Income, 8, null, "اجاره"), (DocTypes.Cost, 8, null, "برق"), (DocTypes.Creditor, 5, null, null), (DocTypes.Debtor, 5, null, null),
            };
            // Each kind gets a distinct amount of 1000 times its position plus one. The fund,
            // third in the table, gets 3000, so each list's single row identifies its kind.
            for (int i = 0; i < kinds.Length; i++)
                Enter(OpenDocuments(kinds[i].Type), 1000 * (i + 1), kinds[i].Person, kind: kinds[i].Kind);

            for (int i = 0; i < kinds.Length; i++)
            {
                FinancialListForm list = OpenDocuments(kinds[i].Type);
                // The column counts differ by kind: 9 for receipts and payments, 8 for fund,
                // withdrawal, income and cost, and 5 for creditors and debtors.
                Assert.Equal(kinds[i].Columns, Rows(list).Columns.Count);
                Assert.Equal(Utils.ToNumberStringList(1000 * (i + 1), true), Assert.Single(Rows(list).Items.Cast<ListViewItem>()).SubItems[3].Text);
            }
        }

        [Fact]
        public void EntryFormRefusesAnEmptyAmount()
        {
            var result = DialogResult.None;
            // Save is clicked with no amount. The form's DialogResult is recorded before it is
            // closed.
            NextDocument(form =>
            {
                Field<Button>(form, "btnSave").PerformClick();
                result = form.DialogResult;
                form.Close();
            });
            Field<ToolStripButton>(OpenDocuments(DocTypes.Received), "TStripAdd").PerformClick();

            Assert.NotEqual(DialogResult.OK, result);
            // A freshly opened list confirms that nothing was stored.
            Assert.Empty(Rows(OpenDocuments(DocTypes.Received)).Items);
            // The refusal raises exactly one message.
            Assert.Equal("مبلغ سند را وارد کنید", Assert.Single(Messages));
        }

        [Fact]
        public void CopyOfADocumentIsSavedAsANewOne_AndTheDocumentStays()
        {
            // The original document is entered first, so there is a row to copy.
            FinancialListForm list = OpenDocuments(DocTypes.Received);
            Enter(list, 1500);
            Rows(list).Items[0].Selected = true;
            // The copy's form is given a new amount of 900 before saving. This lets the original
            // and the copy be told apart.
            NextDocument(form =>
            {
                Field<NumericTextBox>(form, "txtAmount").Text = "900";
                Field<Button>(form, "btnSave").PerformClick();
            });
            Field<ToolStripButton>(list, "TStripCopy").PerformClick();

            // Both sides are sorted as text, so the check does not depend on the list's row order.
            Assert.Equal(new[] { 900, 1500 }.Select(amount => Utils.ToNumberStringList(amount, true)).OrderBy(text => text),
                Rows(list).Items.Cast<ListViewItem>().Select(row => row.SubItems[3].Text).OrderBy(text => text));
        }
    }
}
