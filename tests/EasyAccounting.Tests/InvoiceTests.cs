/*
 * Tests the invoice lists, the sale entry with its receipts and the quick sale, all on seed data
 * laid down in the constructor: one customer, a stock-tracked pen with code 101 at 250 and a
 * discount of 10 a piece, and a book with code 102 at 800. Invoices are entered through a list's
 * add button with callbacks that fill the sale form. Lists and finance lists are opened as MDI
 * children of Main, and results are read from their ListViews, status labels and private fields,
 * or straight from the tables by SQL. Most expected amounts come from these prices. Three pens are
 * 750, less 30 of discount, plus a 10% charge on the 720 left, which makes 792.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppShell;
using DataAccess;
using EasyAccounting.Factor;
using EasyAccounting.Financial;
using ValdaLor.Classes.Constants;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The invoices: the lists that MainForm opens for each invoice type, the sale entry that a
    /// list's add button opens with the receipt that it takes, and the quick sale.
    /// </summary>
    [Collection("Program state")]
    public class InvoiceTests : ProgramSession
    {
        public InvoiceTests()
        {
            // The customer is the first and only entry, so index 0 of the customer combo selects
            // it throughout.
            AddRows(new Framework.PersonListForm(), "Nima Stores");
            // The pen is the first product, which makes its id 1 and the target of the discount
            // update below. The true flag marks it as stock-tracked, which the stock-exit test
            // depends on.
            EnterProduct("pen", "101", 250, true);
            // The book has no unit discount. In the sale form's item combo it sits at index 0 and
            // the pen at index 1.
            EnterProduct("book", "102", 800);
            // No screen writes a product's discount a piece.
            TestDatabase.Execute("UPDATE Products SET UnitDiscount = 10 WHERE id = 1");
        }

        /// <summary>An invoice of one book at the total, entered through its list.</summary>
        private void AddInvoice(DocTypes type, DateTime date, double total) => EnterInvoice(type, date, "book", 1, total);

        /// <summary>Opens the list as MainForm's Open*FactorList handlers do.</summary>
        private FactorListForm OpenList(DocTypes type)
        {
            // Opened as an MDI child of Main, as the main window's handlers open it. It is shown
            // so that it loads its rows.
            FactorListForm list = new FactorListForm(type) { MdiParent = Main };
            list.Show();
            return list;
        }

        /// <summary>
        /// Each row's Tag is the invoice id. The ids are sorted, so asserts do not depend on the
        /// list's order.
        /// </summary>
        private static int[] Listed(FactorListForm list) =>
            Field<ListView>(list, "ResultListView").Items.Cast<ListViewItem>().Select(i => (int)i.Tag).OrderBy(i => i).ToArray();

        /// <summary>
        /// The status label's text ends with the total and the currency label.
        /// </summary>
        private static string Total(FactorListForm list) => Field<ToolStripStatusLabel>(list, "totalLabel").Text;

        /// <summary>
        /// Enters an invoice of the kind through its list's add button: pens for the customer with a
        /// 10% charge, and one payment of the kind given (0 cash, 2 cheque) with its tracking number.
        /// </summary>
        private FactorListForm Pens(DocTypes type, int pens, double payment, int kind = 0)
        {
            // Charges of 10 act as a percent of the amount after discount. For three pens that is
            // 10% of 720, which is 72.
            return EnterInvoice(type, DateTime.Today, "pen", pens, charges: 10, payment: receipt => Pay(receipt, payment, kind));
        }

        private static void Pay(RAddForm receipt, double payment, int kind = 0)
        {
            // The payment type index: 0 for cash, 2 for cheque.
            Field<ComboBox>(receipt, "typeBox").SelectedIndex = kind;
            Field<NumericTextBox>(receipt, "priceBox").Text = payment.ToString();
            // The tracking number becomes the cheque number in the paid-cheque list.
            Field<TextBox>(receipt, "peygiriBox").Text = "7788";
        }

        /// <summary>The receipts or payments list as MainForm opens it: each row's amount, person and invoice.</summary>
        private string[] FinanceRows(DocTypes type)
        {
            // Lists receipts or payments as the main window opens them, reloaded through
            // GetListFromDB.
            FinancialListForm list = new FinancialListForm(type, 0, "") { MdiParent = Main };
            list.Show();
            Call(list, "GetListFromDB");
            // Each row becomes amount|person|invoice reference, for example "djFact: 1" for a
            // sale's receipt or "DrsFact: 1" for a buy's payment.
            return Field<ListView>(list, "LVData").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text + "|" + i.SubItems[7].Text + "|" + i.SubItems[8].Text).ToArray();
        }

        [Fact]
        public void Lists_ShowTheInvoicesOfTheirTypeInTheLastWeek_WithTheirTotal()
        {
            // These become invoices 1 and 2. Invoice 2, thirty days back, falls outside the list's
            // week.
            AddInvoice(DocTypes.SellFactor, DateTime.Today.AddDays(-3), 800);
            AddInvoice(DocTypes.SellFactor, DateTime.Today.AddDays(-30), 5000);
            DocTypes[] types = { DocTypes.SellFactor, DocTypes.BuyFactor, DocTypes.PreSellFactor, DocTypes.BackFactor, DocTypes.ReturnFactor };
            // One invoice of each type today, ids 3 to 7, with totals 1000 to 1004.
            for (int i = 0; i < types.Length; i++)
                AddInvoice(types[i], DateTime.Today, 1000 + i);

            FactorListForm sales = OpenList(DocTypes.SellFactor);
            // The sales list holds invoice 1 from three days back and invoice 3 from today,
            // totalling 800 plus 1000, which is 1800.
            Assert.Equal(new[] { 1, 3 }, Listed(sales));
            Assert.EndsWith("1800 " + CurrencyLabel.Currency, Total(sales));
            Assert.Equal("2", Field<ToolStripStatusLabel>(sales, "RecordCountLabel").Text);
            ListViewItem today = Field<ListView>(sales, "ResultListView").Items.Cast<ListViewItem>().First(i => (int)i.Tag == 3);
            // Sub-item 1 holds the invoice date and sub-item 2 the total, as plain digits.
            Assert.Equal(new[] { DateFormat.PersianDateHelper.FormatDateByLanguage(DateTime.Today), "1000" }, new[] { today.SubItems[1].Text, today.SubItems[2].Text });
            for (int i = 1; i < types.Length; i++)
            {
                FactorListForm list = OpenList(types[i]);
                // Each other type lists only its own invoice. The buy list, at position 1, shows
                // id 4 with a total of 1001.
                Assert.Equal(new[] { 3 + i }, Listed(list));
                Assert.EndsWith((1000 + i) + " " + CurrencyLabel.Currency, Total(list));
            }
        }

        [Fact]
        public void List_OpensTheSelectedInvoice_WhoseEditIsSavedInPlace()
        {
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 800);
            FactorListForm list = OpenList(DocTypes.SellFactor);
            string opened = null;
            // On opening, the callback records the first row's product and the customer, then adds
            // a pen and saves.
            WhenShown<SellAddForm>(sale =>
            {
                opened = Field<ListView>(sale, "VList").Items[0].SubItems[1].Text + "|" + Field<ComboBox>(sale, "VCustomer").Text;
                // Adding one pen makes the total 800 plus 240, which is 1040.
                Field<ComboBox>(sale, "VItems").SelectedIndex = 1; // one pen, 250 less 10
                Field<Button>(sale, "addRowButton").PerformClick();
                Field<Button>(sale, "saveButton").PerformClick();
            });

            Field<ListView>(list, "ResultListView").Items[0].Selected = true;
            // The view button opens the selected invoice in the sale form for editing.
            Field<ToolStripButton>(list, "ViewButton").PerformClick();

            Assert.Equal("book|Nima Stores", opened);
            // Still only invoice 1, so the edit did not create a second invoice.
            Assert.Equal(new[] { 1 }, Listed(list));
            Assert.EndsWith("1040 " + CurrencyLabel.Currency, Total(list));
            // The book row and the added pen row are both stored against invoice 1.
            Assert.Equal(2, TestDatabase.Scalar("SELECT COUNT(*) FROM FactorItems WHERE FactorID = 1"));
        }

        [Fact]
        public void Sale_EnteredFromTheListsAddButton_IsSavedWithItsRowTotals_AndListedWithItsReceipt()
        {
            // Three pens with a cash receipt of 500.
            FactorListForm list = Pens(DocTypes.SellFactor, 3, 500);

            Assert.Equal(new[] { 1 }, Listed(list));
            Assert.EndsWith("792 " + CurrencyLabel.Currency, Total(list));
            // The SQL joins the stored columns with "||" into one string. The sums read back as
            // doubles, hence "750.0", and the kind is stored as the enum's integer.
            Assert.Equal("750.0|30.0|72.0|792.0|1|" + (int)DocTypes.SellFactor, TestDatabase.Scalar("SELECT FactorSumPrice || '|' || FactorSumDiscount || '|' || FactorSumTax || '|' || FactorSumAll || '|' || CustID || '|' || FactorKind FROM Factors"));
            // The fee is stored before the discount. RowSubSum, at 792, already includes the row's
            // discount and its charge.
            Assert.Equal("pen|3.0|250.0|792.0", TestDatabase.Scalar("SELECT ProductName || '|' || Quantity || '|' || Fee || '|' || RowSubSum FROM FactorItems WHERE FactorID = 1"));
            // FactorType 1 marks the receipt that belongs to the sale, and it carries the
            // customer's name.
            Assert.Equal("500.0|Nima Stores", TestDatabase.Scalar("SELECT FinancePrice || '|' || PersonName FROM djfinance WHERE FactorType = 1 AND FactorID = 1"));
            Assert.Equal(new[] { Utils.ToNumberStringList(500, true) + "|Nima Stores|djFact: 1" }, FinanceRows(DocTypes.Received));

            // Opened and saved again with one more receipt: its receipts are replaced, not repeated.
            Field<ListView>(list, "ResultListView").Items[0].Selected = true;
            // The nested Answer calls handle the reopened sale form and then the receipt form that
            // its banking menu opens. The receipt added there is 100.
            Answer<SellAddForm>(() => Field<ToolStripButton>(list, "ViewButton").PerformClick(), sale =>
            {
                Answer<RAddForm>(() => Field<ToolStripMenuItem>(sale, "bankingAddToolStripMenuItem").PerformClick(), receipt =>
                {
                    Pay(receipt, 100);
                    Field<Button>(receipt, "okButton").PerformClick();
                });
                Field<Button>(sale, "saveButton").PerformClick();
            });
            // Two receipts, the 500 and the 100. Re-saving the existing 500 as a new receipt would
            // have made three.
            Assert.Equal(2, FinanceRows(DocTypes.Received).Length);
        }

        [Fact]
        public void Buy_EnteredFromTheBuyList_ShowsEachValueUnderItsHeading_AndItsChequeIsAPayment()
        {
            Utils.DisplayData.ShowPercent = 2; // the shares of the sums are shown
            // The cheque pays the full 1056, the same as the total.
            FactorListForm list = Pens(DocTypes.BuyFactor, 4, 1056, 2); // 1000 less 40, 96 charges

            ListView rows = Field<ListView>(list, "ResultListView");
            // Finds a column by its heading text, so the checks do not depend on column positions.
            string Under(string heading) => rows.Items[0].SubItems[rows.Columns.Cast<ColumnHeader>().Single(c => c.Text == heading).Index].Text;
            // The tax heading is built from a resource, with its placeholder replaced by the
            // configured tax text.
            string tax = EasyAccounting.Properties.Resources.NetTax2.Replace(EasyAccounting.Properties.Resources.TaxoonText, Utils.DisplayData.TaxText);
            // The document amount is 1056, the reference column shows the gross 1000, and the tax
            // column shows 96.
            Assert.Equal(new[] { "1056", "1000", "96" }, new[] { Under("مبلغ سند"), Under(EasyAccounting.Properties.Resources.RefColumn), Under(tax) });
            // The discount's share, 40 of the 960 left after it, stands beside the reduction.
            Assert.EndsWith("(" + Utils.ToNumberString(40 * 100 / 960.0, false) + "%)", Under("کسر از فاکتور"));
            // A buy's payment is listed under payments with its "DrsFact" reference, and nothing
            // is listed under receipts.
            Assert.Equal(new[] { Utils.ToNumberStringList(1056, true) + "|Nima Stores|DrsFact: 1" }, FinanceRows(DocTypes.Pay));
            Assert.Empty(FinanceRows(DocTypes.Received));
            // Its cheque is among the paid ones, as the main window opens them.
            EasyAccounting.Evidence.BuyCheckListForm cheques = new EasyAccounting.Evidence.BuyCheckListForm(0, "") { MdiParent = Main };
            cheques.Show();
            ListViewItem cheque = Assert.Single(Field<ListView>(cheques, "lvChecks").Items.Cast<ListViewItem>());
            // The cheque's number is the tracking number 7788, with the supplier's name and the
            // amount 1056.
            Assert.Equal("7788|Nima Stores|" + Utils.ToNumberStringList(1056, true), cheque.Text + "|" + cheque.SubItems[1].Text + "|" + cheque.SubItems[3].Text);
        }

        [Fact]
        public void StockExit_IsWrittenOnlyForStockTrackedProducts_AndStopsAtItsHiddenSql()
        {
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 800);
            // The software edition and AutoStore are global, so both are saved here and restored
            // in finally for the other tests in the collection.
            Softwares software = AppSetup.CurrentSoftware;
            int autoStore = Utils.DisplayData.AutoStore;
            AppSetup.CurrentSoftware = Softwares.AccountingPlus;
            Utils.DisplayData.AutoStore = 2;
            try
            {
                // Opens invoice 1, the book sale, in the sale form.
                SellAddForm sale = new SellAddForm(DocTypes.SellFactor, 1);
                sale.Show();
                // GuardarVarios is called directly by reflection, so the connection is opened
                // beforehand and closed after the checks.
                Utils.OpenConnection();
                Call(sale, "GuardarVarios"); // a book only: no stock-tracked product, nothing to write
                ListView rows = Field<ListView>(sale, "VList");
                rows.Items[0].Tag = 1; // a pen instead
                // Call goes through reflection, so the failure arrives wrapped in
                // TargetInvocationException. The inner OleDbException shows that the stock write
                // for a stock-tracked product was attempted.
                var error = Assert.Throws<TargetInvocationException>(() => Call(sale, "GuardarVarios"));
                Assert.IsType<OleDbException>(error.InnerException);
                DataHelper.MainConnection.Close();
                sale.Dispose();
            }
            finally
            {
                AppSetup.CurrentSoftware = software;
                Utils.DisplayData.AutoStore = autoStore;
            }
        }

        [Fact]
        public void List_DeletesTheSelectedInvoiceWithItsRowsAndPayments_WhenConfirmed()
        {
            // Invoice 1 is a return of a book for 900, with no payment.
            AddInvoice(DocTypes.ReturnFactor, DateTime.Today, 900);
            // Invoice 2 is a return of two pens, 500 less 20 of discount plus 48 of charge, paid
            // back with 500.
            FactorListForm list = Pens(DocTypes.ReturnFactor, 2, 500);
            // A sale's return pays the customer back.
            Assert.Equal(new[] { Utils.ToNumberStringList(500, true) + "|Nima Stores|djFact: 2" }, FinanceRows(DocTypes.Pay));
            // Answers the delete's confirmation prompt with yes.
            AnswerYes = true;

            // The row is picked by its Tag, so the row's position does not matter.
            Field<ListView>(list, "ResultListView").Items.Cast<ListViewItem>().First(i => (int)i.Tag == 2).Selected = true;
            Field<ToolStripButton>(list, "DeleteButton").PerformClick();

            Assert.Equal(new[] { 1 }, Listed(list));
            // Only invoice 1 and its single book row remain. Drsfactfinance is left with no rows,
            // and the payments list is empty.
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM Factors"));
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM FactorItems"));
            Assert.Equal(0, TestDatabase.Scalar("SELECT COUNT(*) FROM Drsfactfinance"));
            Assert.Empty(FinanceRows(DocTypes.Pay));
        }

        [Fact]
        public void List_PrintsTheSelectedInvoiceThroughTheInvoiceBuilder()
        {
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 1600);
            FactorListForm list = OpenList(DocTypes.SellFactor);
            ListViewItem selected = Field<ListView>(list, "ResultListView").Items[0];
            selected.Selected = true;
            // The button hands the page to a browser of its own, which has no engine here and keeps
            // nothing to read: the click runs through without a message, and the page is the builder's
            // for the selected invoice.
            Field<ToolStripButton>(list, "printButton").PerformClick();
            Assert.Empty(Messages);

            // BuildPrintHtml is called by reflection with the selected invoice's id to get the
            // page that the button builds.
            string html = (string)Call(list, "BuildPrintHtml", (int)selected.Tag);

            Assert.Contains("Nima Stores", html);
            Assert.Contains("book", html);
            // The total is matched with its closing tag, so 1600 counts only as a whole value, not
            // as part of a larger number.
            Assert.Contains(DateFormat.PersianDateHelper.ToPersianDigits("1600") + "</font>", html);
        }

        [Fact]
        public void QuickSale_FindsProductsByCodeNameRowAndCustomer_AndSavesTheSale()
        {
            // Invoice 1 sells one book to the customer. This earlier purchase is what the customer
            // search brings back.
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 800); // Nima Stores bought a book
            SellAddQuickForm quick = new SellAddQuickForm { MdiParent = Main };
            quick.Show();
            TextBox search = Field<TextBox>(quick, "productBox"), customer = Field<TextBox>(quick, "customerBox");
            ListView rows = Field<ListView>(quick, "itemsList");
            // Renders each row as product name, "x", quantity, for example "penx2".
            string Rows() => string.Join(",", rows.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "x" + i.SubItems[1].Text));
            // Sets the box's text, then invokes its KeyDown handler by reflection with the Enter
            // key.
            void Enter(TextBox box, string text)
            {
                box.Text = text;
                Call(quick, box == search ? "productBox_KeyDown" : "customerBox_KeyDown", box, new KeyEventArgs(Keys.Enter));
            }

            // Searching by code and then by name finds the same pen. The second hit raises its
            // quantity to 2 instead of adding a row.
            Enter(search, "101");
            Enter(search, "pen");
            Assert.Equal("penx2", Rows());
            // Entering the customer adds one row, the book from that customer's earlier sale.
            Enter(customer, "Nima Stores");
            Assert.Equal("penx2,bookx1", Rows());
            rows.Items[1].Selected = true;
            // Double-clicking the selected book row raises its quantity from 1 to 2.
            Call(quick, "itemsList_DoubleClick", rows, EventArgs.Empty);
            Assert.Equal("penx2,bookx2", Rows());
            // The unknown code 103 adds no row and raises exactly one message.
            Enter(search, "103");
            Assert.Single(Messages);

            Field<Button>(quick, "saveButton").PerformClick();
            // The quick sale is saved as invoice 2. Its 2100 is 2 pens at 250 plus 2 books at 800,
            // with no unit discount taken off the pens.
            Assert.Equal(2100.0, TestDatabase.Scalar("SELECT FactorSumAll FROM Factors WHERE FactorID = 2"));
        }

        [Fact]
        public void List_FiltersByState_AndARangeWithoutInvoicesListsNoneWithAZeroTotal()
        {
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 800);
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 900);
            FactorListForm list = OpenList(DocTypes.SellFactor);
            // The state filter and the refresh button are read once and reused for each step
            // below.
            ToolStripComboBox state = Field<ToolStripComboBox>(list, "DocumentFilterBox");
            ToolStripButton refresh = Field<ToolStripButton>(list, "RefreshButton");
            Assert.Equal(new[] { 1, 2 }, Listed(list));

            // The entry saves an invoice confirmed: none waits.
            state.SelectedIndex = 1;
            refresh.PerformClick();
            Assert.Equal(new[] { 1, 2 }, Listed(list));
            state.SelectedIndex = 2;
            refresh.PerformClick();
            Assert.Empty(Listed(list));

            state.SelectedIndex = 0;
            // Both invoices are dated today, so this range from sixty to thirty days back holds
            // none of them.
            Field<ValdaLor.ToolStripEasyDateTime>(list, "StartDatePicker").Value = DateTime.Today.AddDays(-60);
            Field<ValdaLor.ToolStripEasyDateTime>(list, "EndDatePicker").Value = DateTime.Today.AddDays(-30);
            refresh.PerformClick();
            Assert.Empty(Listed(list));
            // An empty result still shows a total of 0 with the currency.
            Assert.EndsWith("0 " + CurrencyLabel.Currency, Total(list));
        }

        [Fact]
        public void List_FollowsTheSortAndTheHiddenColumnsSavedForIt()
        {
            // Three sales of 800, 900 and 700, ids 1 to 3.
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 800);
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 900);
            AddInvoice(DocTypes.SellFactor, DateTime.Today, 700);
            // The rows below are stored under this resource's text as their FormName, the key the
            // sale list is checked against.
            string title = EasyAccounting.Properties.Resources.SlistForm_Title_Buy;
            // No screen saves a list's sort or hidden columns.
            TestDatabase.Execute("INSERT INTO CustomSorts (ID, FormName, Level1Name, Level1Asc, Level2Name, Level2Asc, UseCustomShow, RegTime, UserID) VALUES (1, ?, 'مبلغ سند (ریال)', 0, '', 1, 0, ?, 1)", title, DateTime.Now);
            // Hides the column whose Tag is FactorDesc.
            TestDatabase.Execute("INSERT INTO CustomShows (ID, FormName, ColumnName, ColumnNameFa, RegTime, UserID) VALUES (1, ?, 'FactorDesc', '', ?, 1)", title, DateTime.Now);

            FactorListForm list = OpenList(DocTypes.SellFactor);

            ListView rows = Field<ListView>(list, "ResultListView");
            Assert.Equal(new[] { 2, 1, 3 }, rows.Items.Cast<ListViewItem>().Select(i => (int)i.Tag));
            // Column Tags hold field names, so the hidden column is looked up by its Tag.
            Assert.DoesNotContain(rows.Columns.Cast<ColumnHeader>(), c => (string)c.Tag == "FactorDesc");
        }

        [Fact]
        public void Entry_RefusesASaleWithNoCustomerOrNoRow_AndAReceiptWithNoAmount_AndStoresNoReceiptOfAnUnsavedSale()
        {
            // The first OK, with no amount, is refused with a message. The second, with 500, is
            // accepted.
            WhenShown<RAddForm>(receipt =>
            {
                Field<Button>(receipt, "okButton").PerformClick();
                Field<NumericTextBox>(receipt, "priceBox").Text = "500";
                Field<Button>(receipt, "okButton").PerformClick();
            });
            int receipts = 0;
            Answer<SellAddForm>(() => Field<ToolStripButton>(OpenList(DocTypes.SellFactor), "AddButton").PerformClick(), sale =>
            {
                // The first save, with no customer, raises the first message. The second, with a
                // customer but no row, raises the second.
                Field<Button>(sale, "saveButton").PerformClick();
                Field<ComboBox>(sale, "VCustomer").SelectedIndex = 0;
                Field<Button>(sale, "saveButton").PerformClick();
                // The receipt is accepted into the form's list even though the sale was never
                // saved.
                Field<ToolStripMenuItem>(sale, "bankingAddToolStripMenuItem").PerformClick();
                receipts = Field<ListView>(sale, "VFinanceList").Items.Count;
                sale.Close();
            });

            // The form's receipt list held that one receipt before closing.
            Assert.Equal(1, receipts);
            // The three refusals appear in the order they occurred, one message each.
            Assert.Equal(new[] { "مشتری را انتخاب کنید", "هیچ ردیفی در فاکتور نیست", "مبلغ دریافت را وارد کنید" }, Messages);
            // Neither the sale nor its receipt reached the tables.
            Assert.Equal(0, TestDatabase.Scalar("SELECT COUNT(*) FROM Factors"));
            Assert.Empty(FinanceRows(DocTypes.Received));
        }

        [Fact]
        public void Entry_TheChargesFollowTheFee_AsTheyFollowTheQuantity()
        {
            string row = null;
            Answer<SellAddForm>(() => Field<ToolStripButton>(OpenList(DocTypes.SellFactor), "AddButton").PerformClick(), sale =>
            {
                // Four books, with 9 typed into the charge box, and then the fee changed to 1000.
                Field<ComboBox>(sale, "VItems").SelectedIndex = 0; // book, 800, no discount
                Field<NumericTextBox>(sale, "VQ").Text = "4";
                Field<NumericTextBox>(sale, "VBias").Text = "9";
                Field<NumericTextBox>(sale, "VFee").Text = "1000";
                row = Field<NumericTextBox>(sale, "VCharges").Text + "|" + Field<NumericTextBox>(sale, "VRowSubSum").Text;
                sale.Close();
            });

            // The charges are 9% of 4 at 1000, which is 360. The row comes to 4000 plus 360, which
            // is 4360, so changing the fee recomputed the charges.
            Assert.Equal("360|4360", row);
        }
    }
}
