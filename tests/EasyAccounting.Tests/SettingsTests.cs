/*
 * Tests the settings window opened as a child of Main at a chosen tab: the page each tab shows,
 * the printed previews, and the settings each page saves, read back from the database or from the
 * program's static state. It also checks that the clock and calendar tools show today's Persian
 * date. Pages are found by control type, and their fields by their position among the page's first
 * child's controls. The tests change static state: DataHelper.UseLocalStorage,
 * DataHelper.LocalConnection and PriceBarcodes. Each one is put back in a finally block or in
 * Dispose.
 */
using System;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using EasyAccounting.Setting;
using EasyAccounting.Tools;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using ValdaLor.SettingsUC;
using ValdaLor.ToolsUC;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The settings window as MainForm's handlers open it (an MDI child at tab 0, 7 or 8), its pages
    /// and previews, and the clock and calendar tools.
    /// </summary>
    [Collection("Program state")]
    public class SettingsTests : ProgramSession
    {
        /// <summary>
        /// Captured when each test instance is built and restored in Dispose, because
        /// EachAddedPageSavesWhatItShows points LocalConnection at the test database.
        /// </summary>
        private readonly OleDbConnection savedLocal = DataHelper.LocalConnection;

        private MainSettingsForm Open(int index)
        {
            MainSettingsForm form = new MainSettingsForm(index) { MdiParent = Main };
            form.Show();
            return form;
        }

        private static TabControl Tabs(Form form)
        {
            // Single throws unless the form holds exactly one TabControl directly, so a nested or
            // extra tab control fails the helper.
            return form.Controls.OfType<TabControl>().Single();
        }

        /// <summary>The page of type T, its tab selected so that its save button can be clicked.</summary>
        private static T Page<T>(MainSettingsForm form) where T : Control
        {
            // Each page is the first control of its tab, and Single fails if no tab, or more than
            // one, holds a T.
            TabPage tab = Tabs(form).TabPages.Cast<TabPage>().Single(t => t.Controls[0] is T);
            Tabs(form).SelectedTab = tab;
            return (T)tab.Controls[0];
        }

        private static Control[] Fields(Control page)
        {
            // Labels are dropped and the rest keep their Controls order, so the indexes the tests
            // use (0 for currency, 1 and 2 for the rounding numbers) depend on that order.
            return page.Controls[0].Controls.Cast<Control>().Where(c => !(c is Label)).ToArray();
        }

        private static DisplayInfo Stored()
        {
            DisplayInfo info = new DisplayInfo();
            // A fresh DisplayInfo is read on each call, so assertions see what was saved, not the
            // form's in-memory Info.
            info.Read();
            return info;
        }

        private static object Scalar(OleDbConnection connection, string sql)
        {
            // Expects the connection closed, since OleDbConnection.Open throws on one that is
            // already open, and leaves it closed after the query.
            connection.Open();
            object value = new OleDbCommand(sql, connection).ExecuteScalar();
            connection.Close();
            return value;
        }

        [Fact]
        public void TheSettingsWindowOpensAtTheTabOfEachMenuAndBuildsItsPreviews()
        {
            foreach (var (index, page) in new[] { (0, typeof(ProfileSettings)), (7, typeof(SMSSettings)), (8, typeof(PatternSettings)) })
            {
                MainSettingsForm form = Open(index);
                // All thirteen pages are added whichever tab is selected.
                Assert.Equal(13, Tabs(form).TabCount);
                Assert.IsType(page, Tabs(form).SelectedTab.Controls[0]);
                // A4, A5 and thermal: the sample invoice with the currency of the display page.
                if (index == 0)
                {
                    Assert.All(new[] { 0, 1, 2 }, layout => Assert.Contains("ريال", form.PrintMethod(layout)));
                    // The printed date in the Gregorian date language.
                    form.Info.DateLanguage = 1;
                    form.Info.PrintDate = 2;
                    // Today's date is formatted with the en-US short pattern, such as "5/3/2024",
                    // and compared after the preview's digits are turned into Western ones.
                    Assert.All(new[] { 0, 2 }, layout => Assert.Contains(DateTime.Today.ToString("d", new CultureInfo("en-US")), DateFormat.PersianDateHelper.ToEnglishDigits(form.PrintMethod(layout))));
                }
                form.Close();
            }

            // On the network database only the network page is added: a later tab opens at it.
            DataHelper.UseLocalStorage = true;
            try
            {
                MainSettingsForm form = Open(8);
                Assert.IsType<NetworkSettings>(Tabs(form).SelectedTab.Controls[0]);
                form.Close();
            }
            finally
            {
                // Reset so later tests in the collection build the full set of pages.
                DataHelper.UseLocalStorage = false;
            }
        }

        [Fact]
        public void ADisplaySettingSavedOnItsPageIsReadBackByTheProgram()
        {
            MainSettingsForm form = Open(0);
            DisplaySettings page = Page<DisplaySettings>(form);
            Fields(page)[0].Text = "تومان";
            // The rounding of amounts and of values, the two numbers of its row.
            ((NumericUpDown)Fields(page)[1]).Value = 2;
            ((NumericUpDown)Fields(page)[2]).Value = -1;
            // The preview already uses the typed currency before anything is saved.
            Assert.Contains("تومان", form.PrintMethod(0));
            page.SaveButton.PerformClick();
            Assert.Equal("تومان", Stored().Currency);

            // Closing the window takes the saved settings into the program (Utils.ReadDisplayInfo).
            form.Close();
            // The values are compared as a tuple (currency, money rounding, value rounding),
            // matching the 2 and -1 set above.
            Assert.Equal(("تومان", 2, -1), (Utils.DisplayData.Currency, Utils.DisplayData.FormatMoney, Utils.DisplayData.FormatValue));
        }

        [Fact]
        public void EachAddedPageSavesWhatItShows()
        {
            MainSettingsForm form = Open(8);

            PatternSettings patterns = Page<PatternSettings>(form);
            ((DataGridView)Fields(patterns)[0]).Rows[1].Cells[2].Value = "yyyy0000";
            patterns.SaveButton.PerformClick();
            // The grid's second row is expected to be stored as the pattern whose ID is 0.
            Assert.Equal("yyyy0000", Scalar(DataHelper.MainConnection, "SELECT PatternCode FROM tblPatterns WHERE ID=0"));

            // The print layout set in the print settings, as MainForm opens them, stays.
            WhenShown<PrintSettingForm>(print =>
            {
                // Runs once the dialog is shown; accepting it closes the modal ShowDialog below
                // with the first number set to 3.
                print.Controls.OfType<NumericUpDown>().First().Value = 3;
                ((Button)print.AcceptButton).PerformClick();
            });
            new PrintSettingForm().ShowDialog();
            FactorSettings factor = Page<FactorSettings>(form);
            CheckedListBox flags = (CheckedListBox)Fields(factor)[0];
            flags.SetItemChecked(flags.Items.IndexOf("FactorNumber"), false);
            flags.SetItemChecked(flags.Items.IndexOf("FactorDate"), true);
            factor.SaveButton.PerformClick();
            // Unchecking FactorNumber stores 1 and checking FactorDate stores 2, while FactorA4
            // keeps the 3 from the print dialog.
            Assert.Equal((1, 2, 3), (Stored().FactorNumber, Stored().FactorDate, Stored().FactorA4));
            // And the print settings saved again keep the invoice page's values.
            new PrintSettingForm().ShowDialog();
            Assert.Equal((1, 2, 3), (Stored().FactorNumber, Stored().FactorDate, Stored().FactorA4));

            // A new connection to the main database file, so the tblUserMngr writes land in the
            // test database.
            DataHelper.LocalConnection = new OleDbConnection(DataHelper.MainConnection.ConnectionString);
            NetworkSettings network = Page<NetworkSettings>(form);
            Fields(network)[0].Text = @"\\server\accounting\";
            ((CheckBox)Fields(network)[1]).Checked = true;
            network.SaveButton.PerformClick();
            Assert.Equal(@"\\server\accounting\", Scalar(DataHelper.LocalConnection, "SELECT adrs FROM tblUserMngr"));
            Assert.Equal(true, Scalar(DataHelper.LocalConnection, "SELECT activate FROM tblUserMngr"));

            // Row 10 holds pipe-separated codes, and the expected result takes the first part,
            // "1234", as the postal code and the fourth, "111", as the economical code.
            TestDatabase.Execute("UPDATE Settings SET Val=? WHERE ID=10", "1234|5678|90|111");
            MovadianSettings movadian = Page<MovadianSettings>(form);
            Fields(movadian)[1].Text = "A1B2C3";
            Fields(movadian)[3].Text = "private key";
            movadian.SaveButton.PerformClick();
            DisplayInfo stored = Stored();
            Assert.Equal(("1234", "111", "A1B2C3", "private key"), (stored.PostalCodeText, stored.EconomicalCodeText, stored.YektaTax, stored.PrivateKey));

            PriceBarcodeSettings barcode = Page<PriceBarcodeSettings>(form);
            ((CheckBox)Fields(barcode)[0]).Checked = true;
            Fields(barcode)[1].Text = "12";
            Fields(barcode)[4].Text = "5";
            barcode.SaveButton.PerformClick();
            try
            {
                // Called only to run Read, since the assertion checks the PriceBarcodes static
                // fields that Read is expected to fill.
                Stored();
                Assert.Equal((true, 12, 5), (PriceBarcodes.PriceBarcodeEnable, PriceBarcodes.ProductID, PriceBarcodes.BarcodeCount));
            }
            finally
            {
                // Cleared so that other tests see price barcodes disabled.
                PriceBarcodes.PriceBarcodeEnable = false;
                PriceBarcodes.ProductID = PriceBarcodes.BarcodeCount = 0;
            }
        }

        [Fact]
        public void TheClockAndCalendarToolsShowTodaysPersianDate()
        {
            PersianCalendar calendar = new PersianCalendar();
            DateTime today = DateTime.Today;
            using (ZamanForm form = new ZamanForm())
            {
                form.Show();
                // The expected date is zero-padded, as in year 1403, month 2, day 5 giving
                // "1403/02/05", and a label must start with it.
                string date = calendar.GetYear(today) + "/" + calendar.GetMonth(today).ToString("00") + "/" + calendar.GetDayOfMonth(today).ToString("00");
                Assert.Contains(form.Controls.OfType<Label>(), label => label.Text.StartsWith(date));
            }
            // The calendar shows the day unpadded and followed by a space, and its label ends with
            // the year; only the labels of the first child control are searched.
            using (ZamanTools tools = new ZamanTools())
                Assert.Contains(tools.Controls[0].Controls.OfType<Label>(), label => label.Text.Contains("/" + calendar.GetDayOfMonth(today) + " ") && label.Text.EndsWith(" " + calendar.GetYear(today)));
        }

        public override void Dispose()
        {
            // Puts back the connection captured at construction before the base session cleans up.
            DataHelper.LocalConnection = savedLocal;
            base.Dispose();
        }
    }
}
