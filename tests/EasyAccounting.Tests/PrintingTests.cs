/*
 * Builds printed pages (receipts, invoices, labels, a stock report, a finance report and a chart
 * report) as HTML strings, and checks which values appear, in what order, and which are left out.
 * xUnit creates a new instance for each test. The constructor points the shared connection at a
 * new database in a random temp folder and gives the program a fresh DisplayInfo. Dispose restores
 * the saved originals and deletes the folder. The tests change these static settings, so they
 * share the "Program state" collection. Cell and AssertInOrder let the expected text match the
 * builders' output exactly.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using App.Records;
using AppShell;
using DataAccess;
using DateFormat;
using ReceiptPrinting;
using Strings;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The printed pages as the screens build them, on a database made from data/schema.sql. Hidden
    /// captions are digits (the StringLookup stand-in), so column names are given by their keys and
    /// the checks look at the values passed in: numbers come out in Persian digits.
    /// </summary>
    [Collection("Program state")]
    public class PrintingTests : IDisposable
    {
        // Column names that the builders know, by the key of their hidden caption.
        private static readonly string Row = StringLookup.Lookup(14414), Name = StringLookup.Lookup(14382),
            Count = StringLookup.Lookup(14444), Unit = StringLookup.Lookup(14458), Fee = StringLookup.Lookup(14470),
            Discount = StringLookup.Lookup(14492), ModeColumn = StringLookup.Lookup(14576);

        /// <summary>
        /// A random name per instance, so each test gets its own database folder. Dispose deletes
        /// it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Field initializers run before the constructor body, so these three hold the program's
        /// values from before the swap. Dispose puts them back.
        /// </summary>
        private readonly OleDbConnection mainConnection = DataHelper.MainConnection;
        private readonly DisplayInfo displayData = Utils.DisplayData;
        /// <summary>
        /// Saved so Dispose can restore the currency, whatever a test or builder does to it. Sum
        /// and ReceiptSum read it live.
        /// </summary>
        private readonly string currency = ValdaLor.Controls.CurrencyLabel.Currency;
        /// <summary>
        /// Reads Utils.DisplayData on each use, so after the constructor it is the fresh
        /// DisplayInfo. The displayData field keeps the old one.
        /// </summary>
        private DisplayInfo Display => Utils.DisplayData;

        public PrintingTests()
        {
            // Settings are initialised before the connection is replaced. DisplayInfo.Read is
            // called only after the test database is in place.
            AppSetup.InitializeSettings();
            DataHelper.MainConnection = TestDatabase.Create(folder);
            Utils.DisplayData = new DisplayInfo();
            Display.Read();
        }

        public void Dispose()
        {
            // Closing the test connection first releases the database file, so the recursive
            // Directory.Delete at the end can remove the folder.
            DataHelper.MainConnection.Close();
            DataHelper.MainConnection = mainConnection;
            Utils.DisplayData = displayData;
            ValdaLor.Controls.CurrencyLabel.Currency = currency;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Expected values go through the same number formatting the builders apply, so checks hold
        /// for whatever number language is set.
        /// </summary>
        private static string Fa(string text) => PersianDateHelper.FormatNumberByLanguage(text);

        /// <summary>A value as the builders write it in a font tag.</summary>
        private static string Cell(string text) => ">" + Fa(text) + "</font>";

        /// <summary>The amount column of the invoices, and of the receipts, named with the currency.</summary>
        private static string Sum => StringLookup.Lookup(14612) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(14230);
        /// <summary>
        /// Same shape as Sum, but with a different leading caption. The receipt builders recognise
        /// their amount column by this exact text.
        /// </summary>
        private static string ReceiptSum => StringLookup.Lookup(44708) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(14230);

        /// <summary>
        /// Fails at the first part not found at or after the end of the previous match. The search
        /// is ordinal, so matches cannot overlap or go backwards. Example: parts "a", "b" pass on
        /// "ab" but fail on "ba", because after "a" at 1 the search starts at 2.
        /// </summary>
        private static void AssertInOrder(string html, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                int found = html.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "\"" + part + "\" missing after position " + at);
                at = found + part.Length;
            }
        }

        /// <summary>
        /// Suffixes run from 'a' by char arithmetic: Numbered("Field-", 3) gives Field-a, Field-b,
        /// Field-c, and index 8 is Field-i. Tests use at most 24, so every suffix is a lowercase
        /// letter.
        /// </summary>
        private static List<string> Numbered(string prefix, int count) => Enumerable.Range(0, count).Select(i => prefix + (char)('a' + i)).ToList();

        /// <summary>Shows the invoice parts that the tests look at: number, date, row, count, unit price.</summary>
        private void ShowInvoiceColumns()
        {
            // Chained assignment sets all five to 2. The tests treat 2 as shown and 1 as hidden,
            // as the column test further down does.
            Display.FactorNumber = Display.FactorDate = Display.FactorRow = Display.FactorCount = Display.FactorAmountFi = 2;
        }

        [Fact]
        public void SignReceipt_WritesTheTitleHeadingsRowsAndTheTotalUnderItsColumn()
        {
            // The total 2300 is 1500 + 800, the two Amount cells. It is passed in ready-made and
            // must appear after the Total caption.
            string html = ReceiptBuilder.BuildSignReceipt("Receipt", new List<string> { "Item", "Qty", "Amount" },
                new List<string[]> { new[] { "pen", "2", "1500" }, new[] { "book", "1", "800" } },
                new[] { "Total", "", "2300" }, true, "Paid in full");

            AssertInOrder(html, Cell("Receipt"), Cell("Item"), Cell("Qty"), Cell("Amount"),
                "pen", Fa("2"), Fa("1500"), "book", Fa("1"), Fa("800"), Cell("Total"), Cell("2300"), "Paid in full");
        }

        [Fact]
        public void SignReceipt_LeavesOutATotalRowWhoseFiguresFillEveryColumn()
        {
            // The total array has three entries for two headings and no empty entry after its
            // caption. The assert below checks that its caption cell is absent.
            string html = ReceiptBuilder.BuildSignReceipt("Receipt", new List<string> { "Item", "Amount" },
                new List<string[]> { new[] { "pen", "1500" } }, new[] { "Total", "7", "1500" }, true, "");

            Assert.DoesNotContain(Cell("Total"), html);
        }

        [Fact]
        public void ItemizedReceipt_WritesTheSummaryFieldsAndTheItemsOfTheKnownColumns()
        {
            List<string> names = Numbered("Field-", 9), contents = Numbered("Value-", 9);
            contents[2] = "";
            // The third column, "Unknown", carries the "dropped" cell. The other three column
            // names are ones the receipt knows.
            string html = ReceiptBuilder.BuildItemizedReceipt("Payment", true, names, contents,
                new List<string> { Row, StringLookup.Lookup(423928), "Unknown", ReceiptSum },
                new List<string[]> { new[] { "1", "cheque", "dropped", "250000" } });

            // Field 1 comes before field 0 on their shared row; an empty field is left out.
            AssertInOrder(html, Cell("Payment"), Cell("Field-b"), "Value-b", Cell("Field-a"), "Value-a",
                Cell("Field-d"), "Value-d", Cell("Field-e"), "Value-e", Cell("Field-f"), Cell("Value-f"),
                Cell("Field-g"), "Value-g", Cell("Field-h"), "Value-h", Cell("Field-i"), "Value-i",
                Cell("1"), Cell("cheque"), Cell("250000"));
            Assert.DoesNotContain("Field-c", html);
            // A column whose name the receipt does not know is dropped with its cells.
            Assert.DoesNotContain("dropped", html);

            // With ten fields, field 8 shares its row with field 9 and is not printed again below.
            html = ReceiptBuilder.BuildItemizedReceipt("Payment", true, Numbered("Field-", 10), Numbered("Value-", 10), null, null);
            // Splitting on "Value-i" and skipping the first piece leaves one piece per occurrence.
            // Single therefore means the text appears exactly once.
            Assert.Single(html.Split(new[] { "Value-i" }, StringSplitOptions.None).Skip(1));
        }

        [Fact]
        public void CompactReceipt_WritesOnTheSlipWidthTheFieldsAndItems()
        {
            List<string> names = Numbered("Field-", 8), contents = Numbered("Value-", 8);
            string html = ReceiptBuilder.BuildCompactReceipt("Slip", names, contents,
                new List<string> { StringLookup.Lookup(423928), ReceiptSum }, new List<string[]> { new[] { "cash", "120000" } });

            // The slip is 80 wide in the settings; the rule under its header takes 80 - 6.
            Assert.Contains("width=\"74%\" cellspacing=\"0\">", html);
            // Field-a is expected before Field-b, unlike the itemized receipt, where field 1
            // precedes field 0 on their row.
            AssertInOrder(html, Cell("Slip"), Cell("Field-a"), "Value-a", Cell("Field-b"), "Value-b",
                Cell("Field-f"), Cell("Value-f"), Cell("cash"), Cell("120000"));
        }

        [Fact]
        public void PageHeaderAndItemTable_WriteTheCompanyThenTheHeadingsRowsAndTotalsSpanningTheFreeColumns()
        {
            // The company's name saved through its form (the main window's company menu).
            using (var profile = new EasyAccounting.About.ProfileForm())
            {
                // The form is shown, its first TextBox filled and its accept button clicked. That
                // is how the test saves the company name the page header prints.
                profile.Show();
                profile.Controls.OfType<System.Windows.Forms.TextBox>().First().Text = "Acme Trading";
                profile.AcceptButton.PerformClick();
            }
            // Name set to 2 prints the company name. Logo set to 1 keeps the logo off, under the
            // 2-on/1-off rule the tests use.
            Display.Name = 2;
            Display.Logo = 1;

            // Five columns. The notes row "Opening"/"100" is expected with its caption spanning
            // four columns, leaving one for its value.
            string html = PrintFormatting.ReceiptFormatter.BuildItemTableWithNotes("Sales",
                new List<string> { "No", "Item", "Qty", "Price", "Amount" },
                new List<string[]> { new[] { "1", "pen", "2", "1500", "3000" }, new[] { "2", "book", "1", "800", "800" } },
                new[] { "Total", "", "3", "", "3800" }, true, new[] { "Opening", "100" });

            AssertInOrder(html, "Acme Trading", Cell("Sales"), "<th><font", Cell("No"), Cell("Amount") + "</th></tr>",
                "<th colspan=\"4\"><font", Cell("Opening"), Cell("100"),
                "<td>" + Fa("1") + "</td><td>pen</td><td>" + Fa("2") + "</td><td>" + Fa("1500") + "</td><td>" + Fa("3000") + "</td>",
                "<td>book</td>",
                "<th colspan=\"3\"><font", Cell("Total"), Cell("3"), Cell("3800"));
        }

        /// <summary>
        /// A getter that builds new lists on each call, so no test can change the rows or columns
        /// another test sees.
        /// </summary>
        private static List<string[]> InvoiceRows => new List<string[]>
        {
            new[] { "1", "pen", "3", "1500", "4500" },
            new[] { "2", "book", "5", "800", "4000" },
        };

        private static List<string> InvoiceColumns => new List<string> { Row, Name, Count, Fee, Sum };

        /// <summary>Captions and values of an A4/A5 invoice; values[3] is the total, [6] the amount due, [7] it in words.</summary>
        private static (List<string> labels, List<string> values) InvoiceFields()
        {
            // 18 labels, Label-a to Label-r. Every value not set below stays empty, so those
            // fields print nothing.
            List<string> labels = Numbered("Label-", 18), values = Enumerable.Repeat("", 18).ToList();
            values[0] = "INV-12";
            values[1] = "1403/01/05";
            values[2] = "Nima Stores";
            values[3] = "8500";
            values[6] = "8500";
            values[7] = "eight thousand five hundred";
            // 8 is the item count, 3 + 5, and 8500 is 4500 + 4000. The A4 test expects both after
            // Label-d.
            values[9] = "8";
            return (labels, values);
        }

        [Fact]
        public void InvoiceA4_WritesTheHeaderFieldsItemsCountTotalAndAmountDue()
        {
            ShowInvoiceColumns();
            Display.FactorDuration = 2;
            var (labels, values) = InvoiceFields();

            // The fourth argument is true for A4 and false for A5, as the A5 test compares.
            string html = InvoiceTextBuilder.BuildInvoiceText3("Sales invoice", InvoiceColumns, InvoiceRows, true, labels, values, "");

            AssertInOrder(html, Cell("Sales invoice"), Cell("Label-a"), Fa("INV-12"), Cell("Label-b"), Fa("1403/01/05"),
                Cell("Label-c"), "Nima Stores",
                Cell("1"), Cell("pen"), Cell("3"), Cell("1500"), Cell("4500"),
                Cell("2"), Cell("book"), Cell("5"), Cell("800"), Cell("4000"),
                Cell("Label-d"), Cell("8"), Cell("8500"),
                Cell("Label-g"), Cell("8500"));
        }

        [Fact]
        public void Invoice_LeavesOutTheColumnsWhoseSettingIsOff_AndPrintsTheAmountInWordsWhenAsked()
        {
            ShowInvoiceColumns();
            var (labels, values) = InvoiceFields();
            // With the row and unit-price columns turned off, no "1" cell and no "1500" cell
            // should remain. The item name column is still shown.
            Display.FactorRow = 1;
            Display.FactorAmountFi = 1;
            Display.FactorAmountLetter = 1;

            string html = InvoiceTextBuilder.BuildInvoiceText3("Sales invoice", InvoiceColumns, InvoiceRows, true, labels, values, "");
            Assert.DoesNotContain(Cell("1"), html);
            Assert.DoesNotContain(Cell("1500"), html);
            Assert.Contains(Cell("pen"), html);
            Assert.DoesNotContain("eight thousand", html);

            Display.FactorAmountLetter = 2;
            html = InvoiceTextBuilder.BuildInvoiceText3("Sales invoice", InvoiceColumns, InvoiceRows, true, labels, values, "");
            AssertInOrder(html, Cell("Label-g"), Cell("8500"), Cell("Label-h"), "eight thousand five hundred");
        }

        [Fact]
        public void Invoice_OnA5_TakesTheA5FontsAndTheA5Layout()
        {
            ShowInvoiceColumns();
            var (labels, values) = InvoiceFields();
            values[11] = "600";
            // The existing family is reused, so only the sizes differ. Fonts[3] at 12pt marks the
            // A4 title and Fonts[8] at 7pt the A5 title.
            FontFamily family = Display.Fonts[3].FontFamily;
            Display.Fonts[3] = new Font(family, 12);
            Display.Fonts[8] = new Font(family, 7);
            // The discount layout is chosen for A4 only.
            Display.FactorA4 = 3;
            // FactorA5 set to 1 leaves A5 without the discount columns. The A5 output must hold no
            // "disc-" cell but still the 4500 amount.
            Display.FactorA5 = 1;
            Display.DiscountUnit = 2;
            List<string> columns = new List<string> { Row, Name, Count, Fee, Discount, ModeColumn, Sum };
            List<string[]> rows = new List<string[]> { new[] { "1", "pen", "3", "1500", "disc-a", "disc-b", "4500" } };

            string a4 = InvoiceTextBuilder.BuildInvoiceText3("Sales invoice", columns, rows, true, labels, values, "");
            string a5 = InvoiceTextBuilder.BuildInvoiceText3("Sales invoice", columns, rows, false, labels, values, "");

            Assert.Contains("size=\"12pt\">Sales invoice<", a4);
            Assert.Contains("size=\"7pt\">Sales invoice<", a5);
            AssertInOrder(a4, Cell("1500"), Cell("disc-a"), Cell("disc-b"), Cell("4500"));
            Assert.DoesNotContain("disc-", a5);
            Assert.Contains(Cell("4500"), a5);
        }

        [Fact]
        public void InvoiceA4_OfTheSecondLayout_PrintsItemsTotalAndTheTaxIdCaption()
        {
            ShowInvoiceColumns();
            // With TpUID set to 2, the caption at index 15 is expected. 'a' + 15 is 'p', hence
            // Caption-p next to the TAXID-X value.
            Display.TpUID = 2;
            List<string> captions = Numbered("Caption-", 18), values = Enumerable.Repeat("", 18).ToList();
            values[6] = "8500";
            values[15] = "TAXID-X";

            string html = InvoiceTextBuilder.FormatReceipt("Sales invoice", InvoiceColumns, InvoiceRows, true, captions, values, "");

            AssertInOrder(html, Cell("pen"), Cell("book"), Cell("8500"), Cell("Caption-p"));
        }

        /// <summary>Captions and values of an official invoice, 24 of each: pf[9] is the total, [12] the amount due.</summary>
        private static (List<string> captions, List<string> values) OfficialFields()
        {
            // 24 captions, Caption-a to Caption-x. Index 9 maps to Caption-j and index 12 to
            // Caption-m, which the official invoice test expects before the total and before the
            // amount due.
            List<string> captions = Numbered("Caption-", 24), values = Enumerable.Repeat("", 24).ToList();
            values[2] = "Nima Stores";
            values[8] = "12 Ferdowsi St";
            values[9] = "8500";
            values[12] = "8500";
            // 8 is the item count, 3 + 5, printed between Caption-j and the 8500 total.
            values[15] = "8";
            return (captions, values);
        }

        [Fact]
        public void OfficialInvoice_WritesSellerAndBuyerItemsTotalsAndAmountDue()
        {
            ShowInvoiceColumns();
            Display.FactorDuration = 2;
            Display.SellerText = "Acme Trading";
            var (captions, values) = OfficialFields();

            string html = InvoiceTextBuilder.BuildInvoiceText2("Official invoice", InvoiceColumns, InvoiceRows, true, captions, values, "");

            AssertInOrder(html, Cell("Official invoice"), "Acme Trading", Cell("Caption-c"), "Nima Stores", Cell("Caption-i"), Fa("12 Ferdowsi St"),
                Cell("pen"), Cell("4500"), Cell("book"), Cell("4000"),
                Cell("Caption-j"), Cell("8"), Cell("8500"), Cell("Caption-m"), Cell("8500"));
        }

        [Fact]
        public void OfficialInvoice_LaysOutTheTotalsRowByTheDiscountColumn_NotByTheSecondTotal()
        {
            ShowInvoiceColumns();
            Display.FactorDuration = Display.FactorUnit = Display.DiscountUnit = 2;
            // The discount and unit columns are on, and values[17] holds a discount figure. The
            // totals row is laid out around these columns.
            Display.FactorRasmi = 3;
            var (captions, values) = OfficialFields();
            values[17] = "600";
            List<string> columns = new List<string> { Row, Name, Count, Unit, Fee, Discount, ModeColumn, Sum };
            List<string[]> rows = new List<string[]> { new[] { "1", "pen", "3", "box", "1500", "200", "300", "4500" } };

            string withoutSecond = InvoiceTextBuilder.BuildInvoiceText2("Official invoice", columns, rows, true, captions, values, "");
            // Index 11 maps to Caption-l, which must follow the totals row once a second total is
            // present.
            values[11] = "450";
            string withSecond = InvoiceTextBuilder.BuildInvoiceText2("Official invoice", columns, rows, true, captions, values, "");

            // The second total gets a row of its own after the totals row and leaves that row as it is.
            string totalsRow = Cell("8500");
            // Everything before the 8500 totals cell must be identical with and without the second
            // total. This shows the second total changes nothing up to that point.
            Assert.Equal(withoutSecond.Substring(0, withoutSecond.IndexOf(totalsRow)), withSecond.Substring(0, withSecond.IndexOf(totalsRow)));
            AssertInOrder(withSecond, totalsRow, Cell("Caption-l"), Fa("450"));
        }

        [Fact]
        public void RollInvoice_WritesOnTheSlipTheItemsAndTotals()
        {
            Display.FactorNumber = Display.FactorRow = Display.FactorCount = Display.FactorAmountFi = Display.FactorDuration = 2;
            // The roll format takes the slip width, so it shares the 74% rule with the compact
            // receipt.
            Display.FactorRoll = 2;
            List<string> labels = Numbered("Label-", 18), values = Enumerable.Repeat("", 18).ToList();
            values[0] = "INV-12";
            values[2] = "Nima Stores";
            values[3] = "8500";
            values[6] = "8500";
            values[9] = "8";

            string html = InvoiceTextBuilder.BuildReceipt("Till receipt",
                new List<string> { StringLookup.Lookup(8974), StringLookup.Lookup(14402), Count, StringLookup.Lookup(15078), StringLookup.Lookup(15160) },
                InvoiceRows, labels, values, "");

            Assert.Contains("width=\"74%\" cellspacing=\"0\">", html);
            AssertInOrder(html, Cell("Till receipt"), Cell("Label-a"), Fa("INV-12"), Cell("Label-c"), "Nima Stores",
                Cell("1"), Cell("pen"), Cell("3"), Cell("1500"), Cell("4500"), Cell("2"), Cell("book"), Cell("5"), Cell("800"), Cell("4000"),
                Cell("8"), Cell("8500"), Cell("Label-g"), Cell("8500"));
        }

        [Fact]
        public void LabelSheet_WritesEachLabelsFieldsAndItsBarcode()
        {
            // Column names are compared after the digits are written in the number language.
            Display.NumberLanguage = 1;
            // The barcode column is found by this caption. Its value is expected in the page as
            // "*PEN-01*".
            string barcode = StringLookup.Lookup(261320);
            List<string> columns = new List<string> { "Product", barcode, "Price" };
            // The second label has an unusable code and an empty price, so neither its barcode nor
            // a Price field should be written.
            List<string[]> rows = new List<string[]> { new[] { "pen", "PEN-01", "1500" }, new[] { "book", "bad code", "" } };

            string html = LabelPrinting.BarcodeLabelPrinter.RenderPaperLabels(columns, rows, true, true, 1, 4, 0, 0, 0, 0);

            AssertInOrder(html, "Product", "pen", "*PEN-01*", "Price", "1500", "book");
            // A code that the barcode type can't write leaves the label without one; an empty field is left out.
            Assert.DoesNotContain("bad code", html);
            // Two pieces after splitting means "Price" appears once, on the first label only.
            Assert.Equal(2, html.Split(new[] { "Price" }, StringSplitOptions.None).Length);
        }

        [Fact]
        public void StockReport_ReadsTheDocumentsLinesAndSumsFromTheStockView()
        {
            ShowInvoiceColumns();
            // No screen writes the stock view's rows.
            TestDatabase.Execute("INSERT INTO F_ListByStockRoomWithAmount (UnitUsedCount, UnitUsedTitle, Code, Serial, [Text], Name, Barcode, BuyBarcode, [Count], UnitPrice, Added, Discount, Amount, UnitCount) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                11, "box", "P-1", "", "blue", "Pen", "6260 ", "", 3.0, 200.0, 60.0, 30.0, 0.0, 5);
            // B-2 has no text and no barcode, so its description is expected as just "B-2 - Book".
            // Its line is 2 × 1000 = 2000.
            TestDatabase.Execute("INSERT INTO F_ListByStockRoomWithAmount (UnitUsedCount, UnitUsedTitle, Code, Serial, [Text], Name, Barcode, BuyBarcode, [Count], UnitPrice, Added, Discount, Amount, UnitCount) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                12, "box", "B-2", "", "", "Book", "", "", 2.0, 1000.0, 0.0, 0.0, 0.0, 5);

            // The connection is opened before BuildReport, which reads the view's rows.
            Utils.OpenConnection();
            string html = InvoiceTextBuilder.BuildReport(5, 3);

            AssertInOrder(html, Fa("P-1 - Pen - blue - 6260"), Fa(Utils.ToNumberString(570, true)), Fa("B-2 - Book"), Fa(Utils.ToNumberString(2000, true)));
            // The payable amount: the sale, 3 x 200 + 2 x 1000, plus the added 60, less the discount 30.
            Assert.Contains(Fa(Utils.ToNumberString(2630, true)), html);
            // The header row has as many cells as a line.
            string[] rows = html.Split(new[] { "</TR>" }, StringSplitOptions.None);
            // rows[0] is the header row and rows[1] the first line. Counting "<TD" in each checks
            // that they have the same number of cells.
            Assert.Equal(Regex.Matches(rows[1], "<TD").Count, Regex.Matches(rows[0], "<TD").Count);
        }

        [Fact]
        public void EnglishFinanceReport_LabelsThePaymentAndChequeTablesWithTheDebtCaption_NotTheChequeSource()
        {
            const string chequeSource = "فروش نقدی";
            Display.FactorFinance = 2;
            // The sale entry writes an invoice's payments (djfinance) and cheques, but the builder takes
            // a payment for a cheque by its type's hidden name, which the stand-in gives as digits and
            // the entry never stores ("چک"): the payment and its cheque are written as the builder reads them.
            TestDatabase.Execute("INSERT INTO djfinance (djFinanceID, FinanceDate, PersonID, PersonName, FinancePrice, FinanceDesc, FinanceType, BankID, BankName, FactorType, FactorID, UserID, FinancePeygiri) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                31, new DateTime(2024, 5, 1), 4, "Nima", 250000.0, "", StringLookup.Lookup(7276), -1, "", 1, 9, 1, "");
            // Financial_DebtorFinanceID 31 ties this cheque to payment 31 above. That link lets
            // the report list CHQ-88, Acme and 250000 under the payment.
            TestDatabase.Execute("INSERT INTO easy_accounting_checks (Check_ID, Check_Number, Debtor_PersonID, Debtor_PersonName, Check_BankID, Check_BankName, Check_To, Check_IssueDate, Check_Price, Check_Status, Check_Desc, Check_Date, Check_Type, Check_Bank, Check_Branch, Check_AccountNumber, Check_Sayyad, Financial_DebtorFinanceType, Financial_DebtorFinanceID) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                7, "CHQ-88", 4, "Nima", 1, "", "Acme", new DateTime(2024, 6, 1), 250000.0, "", "", new DateTime(2024, 6, 1), "", "", "", "", "", 4, 31);
            // A second payment, in cash, so that the payments are printed as a table.
            TestDatabase.Execute("INSERT INTO djfinance (djFinanceID, FinanceDate, PersonID, PersonName, FinancePrice, FinanceDesc, FinanceType, BankID, BankName, FactorType, FactorID, UserID, FinancePeygiri) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                32, new DateTime(2024, 5, 2), 4, "Nima", 50000.0, "", "نقد", -1, "", 1, 9, 1, "");

            Utils.OpenConnection();
            // 9 is the FactorID both payments carry, so both are picked up.
            string html = ReportGenerator.ReceiptReport.BuildFinanceReportEn(9, "pos", chequeSource, "Customer", true, 300000, 0);

            // The cash payment of 50000 and the 300000 total are expected before the cheque table.
            AssertInOrder(html, Cell(Utils.ToNumberString(50000, true)), Cell(Utils.ToNumberString(300000, true)), Cell("CHQ-88"), Cell("Acme"), Cell(Utils.ToNumberString(250000, true)));
            Assert.DoesNotContain(Fa(chequeSource), html);
        }

        [Fact]
        public void ChartReport_WithNoData_IsWrittenWithoutTheChart()
        {
            // An empty ChartData list with the Pie model: the title must still be written, but no
            // "Pie" text, since no chart is drawn.
            string html = ChartReportPrinting.ReportPrinter.BuildChartReport("Sales by month", new List<string> { "Month", "Sales", "Returns" },
                new List<ValdaLor.Classes.ChartData>(), true, ValdaLor.Classes.Chart.ChartModel.Pie, 2);

            Assert.Contains(Cell("Sales by month"), html);
            Assert.DoesNotContain("Pie", html);
        }
    }
}
