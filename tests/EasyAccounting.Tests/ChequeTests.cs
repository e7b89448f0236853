using System;
using System.Linq;
using System.Windows.Forms;
using DateFormat;
using EasyAccounting.Evidence;
using EasyAccounting.Financial;
using EasyAccounting.Framework;
using EasyAccounting.PrintCheck;
using EasyAccounting.Report;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The cheques, entered where a user enters them: two banks through the bank list, a person
    /// through the person list, cheque 731920 of 2,600,000 received for a sale (its payment in the
    /// sale entry) and cheque 556677 of 1,800,000 paid by a payment document; each read in its
    /// cheque list, its cheque report and, the paid one, in the cheque print, as the main window opens them.
    /// </summary>
    [Collection("Program state")]
    public class ChequeTests : ProgramSession
    {
        private static void Choose(ComboBox box, string text) => box.SelectedIndex = box.FindStringExact(text);

        /// <summary>The cells of a list's rows but the last (the status), joined.</summary>
        private static string[] Rows(ListView list) =>
            list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(c => c.Text))).ToArray();

        [Fact]
        public void AReceivedAndAPaidCheque_AreListedReportedAndThePaidOnePrinted()
        {
            AddRows(new BankListForm(), "ملت", "ملی");
            AddRows(new PersonListForm(), "کریمی");
            EnterProduct("میز", price: 2600000);
            EnterInvoice(DocTypes.SellFactor, DateTime.Today, "میز", 1, payment: payment =>
            {
                Field<ComboBox>(payment, "typeBox").SelectedIndex = 2; // cheque
                Field<NumericTextBox>(payment, "priceBox").Text = "2600000";
                Field<TextBox>(payment, "peygiriBox").Text = "731920";
                Choose(Field<ComboBox>(payment, "bankBox"), "ملت");
            });

            WhenShown<PayAddForm>(doc =>
            {
                Field<TextBox>(doc, "txtDocName").Text = "خرید میز";
                Field<NumericTextBox>(doc, "txtAmount").Text = "1800000";
                Choose(Field<ComboBox>(doc, "cmbLink"), "چک بانکی");
                Field<TextBox>(doc, "txtLinkNum").Text = "556677";
                Choose(Field<ComboBox>(doc, "cmbPerson"), "کریمی");
                Choose(Field<ComboBox>(doc, "cmbBank"), "ملی");
                Field<Button>(doc, "btnSave").PerformClick();
            });
            Field<ToolStripButton>(Open(new FinancialListForm(DocTypes.Pay, 0, "")), "TStripAdd").PerformClick();

            // Each in its list (number, person, date, amount, bank) and in its report (number, date, person, bank, status, amount).
            string today = PersianDateHelper.FormatDateByLanguage(DateTime.Today);
            string received = Utils.ToNumberStringList(2600000, true), paid = Utils.ToNumberStringList(1800000, true);
            Assert.Equal(new[] { "731920|کریمی|" + today + "|" + received + "|ملت" }, Rows(Field<ListView>(Open(new SellCheckListForm(0, "")), "lvChecks")));
            Assert.Equal(new[] { "556677|کریمی|" + today + "|" + paid + "|ملی" }, Rows(Field<ListView>(Open(new BuyCheckListForm(0, "")), "lvChecks")));
            // The sale's receipt keeps the cheque's bank, as the payment document does: the bank report takes both.
            foreach (var (report, row) in new (DateReportForm, string)[] { (new SellCheckReportForm(), "731920|" + today + "|کریمی|ملت||" + received), (new BuyCheckReportForm(), "556677|" + today + "|کریمی|ملی||" + paid), (new BankReportForm(), "ملت|" + received) })
            {
                Open(report);
                report.ToolNumDatePrev.Value = report.ToolNumDateSlide.Value = DateTime.Today;
                Press(report, "نمایش");
                Assert.Equal(report is BankReportForm ? 2 : 1, report.Rows.Count);
                Assert.Equal(row, string.Join("|", report.Rows[0].Take(row.Count(c => c == '|') + 1)));
            }

            string page = null;
            int listed = 0;
            WhenShown<CheckPrintForm>(print =>
            {
                ToolStripComboBox choice = Field<ToolStripComboBox>(print, "comboChecks");
                listed = choice.Items.Count;
                choice.SelectedIndex = choice.Items.Cast<string>().ToList().FindIndex(c => c.StartsWith("556677"));
                page = Field<string>(print, "page");
                print.Close();
            });
            new CheckPrintForm(0, DocTypes.BuyCheck).ShowDialog();
            Assert.Equal(1, listed); // the paid cheque alone
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage("556677"), page);
            Assert.Contains(PersianDateHelper.FormatNumberByLanguage(Utils.ToNumberString(1800000, true)), page);
            // The amount in words, as NumberToWords joins its groups.
            Assert.Contains("یک میلیون وهشتصد هزار", page);
            Assert.Empty(Messages);
        }
    }
}
