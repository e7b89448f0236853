/*
 * Drives the product, buy and summary screens through their own controls, as a user would.
 * Controls are found by name at any depth, tool strip items are clicked by their text, and dialogs
 * are filled in by `ProgramSession`'s `Answer` while they wait. Rows that no screen writes are
 * inserted with `TestDatabase`. Results are checked in the screens' lists, message boxes and SQL
 * counts, so each test sees the work of the forms it opened.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using EasyAccounting.Factor;
using EasyAccounting.Framework;
using EasyAccounting.Products;
using FarsiLibrary.Win.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The product and buy screens, each opened as the main menu opens it (an MDI child) or, for
    /// those that nothing opens, on its own: the buy list, the product list and its add form, the
    /// bulk price change, the sub-group tree, and the price and person summaries.
    /// </summary>
    [Collection("Program state")]
    public class ProductTests : ProgramSession
    {
        /// <summary>
        /// `Controls.Find` with true searches all descendants, and `Single` throws when the name is
        /// missing or appears twice.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void Click(Form form, string text)
        {
            // `Single` makes a missing or repeated button text fail the test rather than click the
            // wrong item; `PerformClick` runs the handler before returning, modal dialogs
            // included.
            Strips(form).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == text).PerformClick();
        }

        private static System.Collections.Generic.IEnumerable<ToolStrip> Strips(Control root)
        {
            // Descends into every child control but stops at a `ToolStrip`, so only the top-level
            // items of each strip are searched, not dropdown entries.
            return root.Controls.Cast<Control>().SelectMany(c => c is ToolStrip strip ? new[] { strip } : Strips(c));
        }

        /// <summary>An amount as the summaries show it (its format is a hidden text).</summary>
        private static string Num(double amount)
        {
            return ValdaLor.Code.Utils.ToNumberStringList(amount, true);
        }

        [Fact]
        public void BuyListShowsTheBuysOfTheDateRangeWithTheirSums()
        {
            // No screen writes the parties of the buys.
            TestDatabase.Execute("INSERT INTO Polls (id, name) VALUES (1, 'رضا')");
            // Opened as an MDI child of the main window, as the menu opens it.
            var form = new BuyListForm { MdiParent = Main };
            form.Show();
            // Number, date, sums (total, discount, final, all) and the settlement state, entered through the list's add form.
            foreach (var (number, date, sums, state) in new[] { ("101", new DateTime(2024, 3, 5), new[] { "12000", "2000", "10000", "3" }, 1), ("102", new DateTime(2024, 4, 1), new[] { "500", "0", "500", "1" }, 0) })
                Answer<BuyAddForm>(() => Click(form, "جدید"), add =>
                {
                    Find<NumericTextBox>(add, "txtNumber").Text = number;
                    // Index 0 is the only party, inserted above.
                    Find<ComboBox>(add, "cmbParty").SelectedIndex = 0;
                    Find<FADatePicker>(add, "dateBuy").SelectedDateTime = date;
                    // Same order as the sums in each tuple: total, discount, final, all.
                    string[] boxes = { "txtCostSum", "txtDiscountSum", "txtFinalCost", "txtKol" };
                    for (int i = 0; i < boxes.Length; i++)
                        Find<NumericTextBox>(add, boxes[i]).Text = sums[i];
                    Find<ComboBox>(add, "cmbState").SelectedIndex = state;
                    ((Button)add.AcceptButton).PerformClick();
                });
            // The first picker of the date strip is the start of the range, the second the end.
            FADatePickerStrip[] pickers = form.Controls.OfType<ToolStrip>().Single(s => s.Items.OfType<FADatePickerStrip>().Any()).Items.OfType<FADatePickerStrip>().ToArray();
            pickers[0].FADatePicker.SelectedDateTime = new DateTime(2024, 3, 1);
            pickers[1].FADatePicker.SelectedDateTime = new DateTime(2024, 3, 31);
            // The range takes effect only when the list is shown again.
            Click(form, "نمایش مجدد");

            // `Single` proves that the April buy was left out.
            ListViewItem row = Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Single();
            // Sums get thousands separators but the last count column stays as entered; settlement
            // state index 1 shows as "تسویه شده".
            Assert.Equal(new[] { "101", "رضا", ValdaLor.Code.Utils.GetShamsiDate2(new DateTime(2024, 3, 5)), "12,000", "2,000", "10,000", "3", "تسویه شده" },
                row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // The row's `Tag` carries 1, the key the first saved buy got.
            Assert.Equal(1, row.Tag);
            // The second item of the status strip counts the listed rows.
            Assert.Equal("1", form.Controls.OfType<StatusStrip>().Single().Items[1].Text);
        }

        /// <summary>
        /// Enters a group through the product groups' list and its items (code, name) through the
        /// sub-group tree's add form, as the main menu opens them.
        /// </summary>
        private void EnterGroup(string name, params string[] items)
        {
            // The group is typed into the group list and saved with its "جدید" button.
            AddRows(new GroupListForm(), name);
            var form = new EasyAccounting.Products.SubListForm { MdiParent = Main };
            form.Show();
            TreeView tree = Find<TreeView>(form, "treeView1");
            // The root's children are the groups; selecting the named one makes the add form
            // attach the items to it.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            foreach (string item in items)
                Answer<SubAddForm>(() => Click(form, "جدید"), add =>
                {
                    // Each item is "code name" split at the space, so a name can't contain a
                    // space.
                    Find<TextBox>(add, "txtCode").Text = item.Split(' ')[0];
                    Find<TextBox>(add, "txtName").Text = item.Split(' ')[1];
                    ((Button)add.AcceptButton).PerformClick();
                });
        }

        /// <summary>
        /// Enters pen P-1001 at 12,500, stock kept, of the sub-group "قلم" (the second item) and unit
        /// "عدد", through the add form of the product list as "اشخاص و کالا/کالاها" opens it.
        /// </summary>
        private ProductListForm EnterProduct()
        {
            // The sub-group box puts "none" at index 0, so A1 is at 1 and A4 is at 2.
            EnterGroup("لوازم", "A1 عمومی", "A4 قلم");
            AddRows(new UnitListForm(), "عدد");
            // Sub 2 picks "A4 قلم" and unit 1 picks "عدد"; true checks the stock box.
            return EnterProduct("خودکار آبی", "P-1001", 12500, true, 2, 1);
        }

        [Fact]
        public void ProductAddedThroughTheAddFormIsListedAndTheQuickSaleSellsItByItsCodeAtItsPrice()
        {
            ProductListForm list = EnterProduct();

            ListViewItem row = list.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single();
            // The columns are code, title, sub-group, unit and the sub-group name again.
            Assert.Equal(new[] { "P-1001", "خودکار آبی", "قلم", "عدد", "قلم" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // Product 1 is the only one saved. SQL `||` joins the three columns: 2, 2 and 1 (stock
            // kept).
            Assert.Equal("2|2|1", TestDatabase.Scalar("SELECT stid || '|' || SubGroupId || '|' || StockKind FROM Products WHERE id = 1"));
            var quick = new SellAddQuickForm { MdiParent = Main };
            quick.Show();
            Field<TextBox>(quick, "productBox").Text = "P-1001";
            // Calls the private handler directly with a null sender; Enter looks the code up and
            // adds a row.
            Call(quick, "productBox_KeyDown", null, new KeyEventArgs(Keys.Enter));
            // Title, count 1, unit price 12500, line total 1 × 12500.
            Assert.Equal(new[] { "خودکار آبی", "1", "12500", "12500" }, Field<ListView>(quick, "itemsList").Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // No message box opened during the sale.
            Assert.Empty(Messages);
        }

        [Fact]
        public void PriceListShowsEachProductEnteredWithItsPrices()
        {
            EnterProduct();
            var report = new EasyAccounting.Report.ProductPriceReportForm { MdiParent = Main };
            report.Show();

            // The first button of the non-status strip is the one that lists the report.
            report.Controls.OfType<ToolStrip>().Single(t => !(t is StatusStrip)).Items.OfType<ToolStripButton>().First().PerformClick();

            // Only one price is entered, so the three other price columns are 0.
            Assert.Equal(new[] { "P-1001", "خودکار آبی", Num(12500), Num(0), Num(0), Num(0) }, Assert.Single(report.Rows));
        }

        private void SeedPriceGroups()
        {
            // The price groups and their sub-groups are the product groups and sub-groups.
            EnterGroup("عمده", "A1 الف", "A2 ب");
            // Sub-group items get keys 1 and 2 under "عمده" and 3 under "خرده", in the order they
            // are entered.
            EnterGroup("خرده", "A3 ج");
            // Sub 1–3 are box places past "none", so the three products land in items 1, 2 and 3.
            EnterProduct("یک", sub: 1);
            EnterProduct("دو", sub: 2);
            EnterProduct("سه", sub: 3);
        }

        private static ProductPriceForm OpenPriceForm(string price)
        {
            var form = new ProductPriceForm();
            // Shown without an MDI parent. The form stays open after OK, so callers read its
            // `DialogResult` or `Visible` and dispose it.
            form.Show();
            // Index 1 in each box is the choice that the tests below read back as the `Selected2`
            // columns for sub-groups 1 and 2.
            Find<ComboBox>(form, "cmbGroupList").SelectedIndex = 1;
            Find<ComboBox>(form, "cmbPrice").SelectedIndex = 1;
            Find<ComboBox>(form, "cmbType").SelectedIndex = 1;
            Find<NumericTextBox>(form, "txtPrice").Text = price;
            Find<Button>(form, "btnOK").PerformClick();
            return form;
        }

        [Fact]
        public void BulkPriceChangeOfAGroupSetsThePriceOfEachProductOfItsSubGroups()
        {
            SeedPriceGroups();

            using (ProductPriceForm form = OpenPriceForm("5000"))
                Assert.Equal(DialogResult.OK, form.DialogResult);

            // Both products of the chosen group's items 1 and 2 got the flag and the price 5000.
            Assert.Equal(2L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM Products WHERE Selected2 = 1 AND Selected2PriceCredit = 5000 AND SubGroupId IN (1, 2)")));
            // The product of the other group's item 3 has no `Selected2` at all.
            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM Products WHERE Selected2 IS NOT NULL AND SubGroupId = 3")));
        }

        [Fact]
        public void BulkPriceChangeRefusesAnEmptyPrice()
        {
            SeedPriceGroups();

            using (ProductPriceForm form = OpenPriceForm(""))
                Assert.True(form.Visible);

            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM Products WHERE Selected2 IS NOT NULL")));
        }

        [Fact]
        public void GroupAddedAndRenamedInTheGroupListIsABranchOfTheSubGroupTree()
        {
            var groups = new GroupListForm { MdiParent = Main };
            groups.Show();
            TextBox name = Find<TextBox>(groups, "GroupName");
            name.Text = "لوازم";
            // "جدید" adds the typed name; selecting the row and pressing "ویرایش" later renames it
            // in place.
            Click(groups, "جدید");
            ListView list = groups.Controls.OfType<ListView>().Single();
            list.Items[0].Selected = true;
            name.Text = "لوازم اداری";
            Click(groups, "ویرایش");

            // Opened after the rename, the tree reads the groups as saved.
            var tree = new EasyAccounting.Products.SubListForm { MdiParent = Main };
            tree.Show();

            // Column 1 of a group row is its name.
            Assert.Equal("لوازم اداری", list.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
            Assert.Equal(new[] { "لوازم اداری" }, Find<TreeView>(tree, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void SubGroupTreeRefusesToDeleteTheReservedItemAndAnItemInUse()
        {
            EnterGroup("لوازم", "A1 عمومی", "A4 قلم");
            // The pen takes item 2 (A4), so A4 is in use and A1 is not.
            EnterProduct("خودکار", sub: 2);
            var form = new EasyAccounting.Products.SubListForm { MdiParent = Main };
            form.Show();
            TreeView tree = Find<TreeView>(form, "treeView1");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            ListView list = Find<ListView>(form, "listView1");
            Assert.Equal(new[] { "A1 عمومی", "A4 قلم" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text));

            // Each item in turn is selected and "حذف" is pressed.
            foreach (ListViewItem item in list.Items)
            {
                item.Selected = true;
                Click(form, "حذف");
            }

            // A1 is refused as the reserved item and A4 because a product uses it; one message
            // each.
            Assert.Equal(new[] { "سرفصل تفصیلی نمیتواند حذف گردد", "این آیتم تفصیلی به مجموعه ای از محصول اختصاص یافته، بنابراین امکان حذف کردن آن وجود ندارد" }, Messages);
            // Both items are still stored.
            Assert.Equal(2L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM tblSubGroupItem")));
        }

        [Fact]
        public void ShowPriceFormShowsThePricesOfItsFactor()
        {
            // No screen writes the prices of a factor (FexPrice).
            TestDatabase.Execute("INSERT INTO FexPrice (Fx_Id, PriceCode, Fx_AllPrice, FxPrice_Price, FxPrice_CostOfPrice, FxPrice_PriceSoil, FxPrice_CostOfPriceSoil) VALUES (7, 1, 900, 800, 600, 700, 650)");
            // Code 4 fills row 2: 300 with 250 − 200 = 50.
            TestDatabase.Execute("INSERT INTO FexPrice (Fx_Id, PriceCode, Fx_AllPrice, FxPrice_Price, FxPrice_CostOfPrice) VALUES (7, 4, 300, 250, 200)");

            string[][] rows;
            using (var form = new ShowPriceForm(7))
            {
                form.Show();
                rows = Find<ListView>(form, "listViewPrices").Items.Cast<ListViewItem>()
                    .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
            }
            Assert.Equal(new[] { "قیمت فروش اس ای اس", Num(900), Num(200) }, rows[0]);
            // Rows with no stored code show a plain "0", not the formatted `Num(0)`.
            Assert.Equal(new[] { "قیمت خرید 1", "0", "0" }, rows[1]);
            Assert.Equal(new[] { "قیمت خرید اسک", Num(300), Num(50) }, rows[2]);
            Assert.Equal(new[] { "قیمت فروش سفید", Num(700), Num(50) }, rows[3]);
            Assert.Equal(new[] { "قیمت خرید 2", "0", "0" }, rows[4]);
            Assert.Equal(new[] { "قیمت خرید ایرانی", "0", "0" }, rows[5]);
        }

        [Fact]
        public void ShowPersonFormShowsTheBalanceAndLargestInvoicesOfItsPerson()
        {
            var day = new DateTime(2024, 3, 5);
            // No screen writes the balances (pers_balances) and the invoices of the older version that this form reads.
            TestDatabase.Execute("INSERT INTO pers_balances (pid, amount) VALUES (5, -100), (5, -150)");
            TestDatabase.Execute("INSERT INTO [فاکتور فروش] VALUES (1, ?, 5)", day);
            TestDatabase.Execute("INSERT INTO [داده های مالی فاکتور فروش] VALUES (1, 4000)");
            TestDatabase.Execute("INSERT INTO [خرید] VALUES (1, ?, 5)", day);
            TestDatabase.Execute("INSERT INTO [داده های مالی خرید] VALUES (1, 3000)");
            // A later, smaller invoice of each kind: the largest one is shown with its own date.
            TestDatabase.Execute("INSERT INTO [فاکتور فروش] VALUES (2, ?, 5)", day.AddDays(9));
            TestDatabase.Execute("INSERT INTO [داده های مالی فاکتور فروش] VALUES (2, 1000)");
            TestDatabase.Execute("INSERT INTO [خرید] VALUES (2, ?, 5)", day.AddDays(9));
            TestDatabase.Execute("INSERT INTO [داده های مالی خرید] VALUES (2, 1000)");
            TestDatabase.Execute("INSERT INTO [فاکتور برگشت از فروش] VALUES (1, ?, 5)", day);
            TestDatabase.Execute("INSERT INTO [داده های مالی فاکتور برگشت از فروش] VALUES (1, 200)");

            ListViewItem[] rows;
            using (var form = new ShowPersonForm(5))
            {
                form.Show();
                rows = Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().ToArray();
            }

            // The dates are expected in the format of the current date language.
            string date = DateFormat.PersianDateHelper.FormatDateByLanguage(day);
            // The date and the amount are separated by "\n\r "; the last row has an empty first
            // cell and "ندارد" in its second.
            Assert.Equal(new[] { "خرید " + Num(250), "بالاترین فاکتور فروش در " + date + "\n\r " + Num(4000), "بالاترین فاکتور خرید در " + date + "\n\r " + Num(3000), "بالاترین فاکتور برگشت از فروش در " + date + "\n\r " + Num(200), " ندارد" },
                rows.Select(r => r.SubItems[0].Text + " " + r.SubItems[1].Text));
            Assert.Equal(Color.Pink, rows[0].BackColor);
        }
    }
}
