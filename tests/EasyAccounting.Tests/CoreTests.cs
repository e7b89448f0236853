/*
 * Checks the program's shared helpers without a database: display defaults, money and value
 * formatting, date-range query building, period dates, document number layouts, access checks,
 * settings setup, backup and folder copying, and word replacement across a form. A test that
 * changes a static value (Utils.DisplayData, User.CurrentUser, the AppSetup paths) saves it first
 * and restores it in finally, so a failed assert still leaves the next test the state it expects.
 * A test that writes files does so under a new Guid-named folder in the temp path and deletes it
 * afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AppShell;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The collection keeps apart the tests that change the program's shared state (AppSetup,
    /// Utils.DisplayData, User.CurrentUser, the DataHelper connections).
    /// </summary>
    [Collection("Program state")]
    public class CoreTests
    {
        [Fact]
        public void DisplayData_BeforeTheDatabase_HoldsTheDefaultsTheScreensRead()
        {
            DisplayInfo info = Utils.DisplayData;
            // These are the values DisplayInfo holds before any settings are read, which screens
            // opened early depend on.
            Assert.Equal(2, info.Logo);
            Assert.Equal(2, info.FactorNumber);
            Assert.Equal(2, info.PaperSize);
            Assert.Equal(1000, info.FormatMoney);
            Assert.Equal(5, info.SignDescList.Length);
            Assert.Equal(14, DisplayInfo.Backgrounds.Length);
        }

        [Fact]
        public void ToNumberString_RoundsMoneyByTheMoneyFormat_AndValuesByTheValueFormat()
        {
            // The format texts are hidden strings (digits under the stand-in); the number itself
            // stands at the format's last digit place.
            DisplayInfo info = new DisplayInfo { FormatMoney = 3, FormatValue = 0 };
            // With FormatMoney 3 the money figure ends in 12000, its last three digits zeroed;
            // with FormatValue 0 the same number as a value keeps all of 12345.
            Assert.EndsWith("12000", Utils.ToNumberString(12345, true, info));
            Assert.EndsWith("12345", Utils.ToNumberString(12345, false, info));

            // The one-argument overload formats as money by the shared Utils.DisplayData, so the
            // test changes FormatMoney there and restores it even if the assert fails; 2 zeroes
            // two digits, 12345 giving 12300.
            int money = Utils.DisplayData.FormatMoney;
            Utils.DisplayData.FormatMoney = 2;
            try
            {
                Assert.EndsWith("12300", Utils.ToNumberString(12345));
            }
            finally
            {
                Utils.DisplayData.FormatMoney = money;
            }
        }

        [Fact]
        public void GetDateCmd_AddsTheRangeAsParameters_IntoTheQuerysWhereBeforeItsOrder()
        {
            // The 15:30 in from is dropped, so the first parameter is midnight of 1 March. The
            // upper bound is the day after `to`, compared with <, so rows of 10 March at any hour
            // stay in range.
            DateTime from = new DateTime(2024, 3, 1, 15, 30, 0), to = new DateTime(2024, 3, 10);

            var command = Utils.GetDateCmd("SELECT MAX(No) FROM [tblFactors]", "DocDate", from, to);
            Assert.Equal("SELECT MAX(No) FROM [tblFactors] WHERE DocDate >= @FromDate AND DocDate < @ToDate", command.CommandText);
            Assert.Equal(2, command.Parameters.Count);
            Assert.Equal(new DateTime(2024, 3, 1), command.Parameters[0].Value);
            Assert.Equal(new DateTime(2024, 3, 11), command.Parameters[1].Value);

            command = Utils.GetDateCmd("select * from T where A = 1 or B = 2 ORDER BY ID", "DocDate", from, null);
            // An existing WHERE is wrapped in parentheses, so its OR cannot take in the added date
            // condition; ORDER BY stays at the end. With only from given there is one parameter.
            Assert.Equal("select * from T WHERE (A = 1 or B = 2) AND DocDate >= @FromDate ORDER BY ID", command.CommandText);
            Assert.Single(command.Parameters);

            command = Utils.GetDateCmd("SELECT * FROM (SELECT ID FROM T WHERE A = 'x (y)') AS R ORDER BY ID", "DocDate", null, to);
            // A WHERE inside the subquery and parentheses inside a quoted literal are not read as
            // the outer query's, so a new WHERE goes before the outer ORDER BY.
            Assert.Equal("SELECT * FROM (SELECT ID FROM T WHERE A = 'x (y)') AS R WHERE DocDate < @ToDate ORDER BY ID", command.CommandText);

            command = Utils.GetDateCmd("SELECT * FROM T ORDER BY ID", "DocDate", null, null);
            // With neither date the text and parameters are left untouched.
            Assert.Equal("SELECT * FROM T ORDER BY ID", command.CommandText);
            Assert.Empty(command.Parameters);
        }

        [Fact]
        public void SetDates_GivesTodayTheWeekFromSaturdayAndTheMonthAndYearOfTheCalendar()
        {
            PersianCalendar persian = new PersianCalendar();
            DateTime today = DateTime.Today;
            DateTime from = DateTime.MinValue, to = DateTime.MinValue;

            // Period 1 is today, 2 the week, 3 the month and 4 the year; from and to are set
            // through ref.
            Utils.SetDates(1, ref from, ref to);
            Assert.Equal(today, from);
            Assert.Equal(today, to);

            Utils.SetDates(2, ref from, ref to);
            Assert.Equal(DayOfWeek.Saturday, from.DayOfWeek);
            // The week begins on Saturday and holds seven days, from and to both included: to
            // minus from is 6 days.
            Assert.Equal(6, (to - from).Days);
            Assert.InRange(today, from, to);

            Utils.SetDates(3, ref from, ref to);
            Assert.Equal(1, persian.GetDayOfMonth(from));
            Assert.Equal(persian.GetMonth(today), persian.GetMonth(to));
            // The month and year follow the Persian calendar: from is day 1, and the day after
            // `to` is day 1 again, so `to` is the last day.
            Assert.Equal(1, persian.GetDayOfMonth(to.AddDays(1)));

            Utils.SetDates(4, ref from, ref to);
            Assert.Equal(1, persian.GetDayOfYear(from));
            Assert.Equal(1, persian.GetDayOfYear(to.AddDays(1)));
            Assert.Equal(persian.GetYear(today), persian.GetYear(to));

            DateTime? start = null, end = null;
            // With false the month is the Gregorian one: the 1st to the day before the 1st of the
            // next month.
            Utils.SetDates(3, ref start, ref end, false);
            Assert.Equal(new DateTime(today.Year, today.Month, 1), start);
            Assert.Equal(new DateTime(today.Year, today.Month, 1).AddMonths(1).AddDays(-1), end);

            // Other periods (0 custom, 7 never reset) leave the dates as they are.
            start = end = null;
            Utils.SetDates(7, ref start, ref end, true);
            Assert.Null(start);
            Assert.Null(end);
        }

        [Fact]
        public void Pattern_LaysOutTheNumberWithThePersianDate_AndTheResetPeriod()
        {
            DateTime date = new DateTime(2024, 3, 25);
            // 25 March 2024 is 6 Farvardin 1403. yyyy, MM and dd take the Persian date, and the
            // zeros pad the counter to their width, so 7 becomes 0007. A counter wider than its
            // zeros, like 12345 under "000", is written whole after the two-digit year 03.
            Assert.Equal("1403-01-06/0007", Pattern.GetFactorNumber(date, 7, "yyyy-MM-dd/0000"));
            Assert.Equal("03-12345", Pattern.GetFactorNumber(date, 12345, "yy-000"));
            // A layout without a digit place ignores the counter, which ends the numbering loop.
            Assert.Equal(Pattern.GetFactorNumber(date, 1, "1 1"), Pattern.GetFactorNumber(date, 2, "1 1"));
            Assert.Equal(5, Pattern.GetResetID("5 0 0"));
        }

        [Fact]
        public void HasAccess_GivesTheAdministratorAll_AndOthersOnlyTheKindsEnabledForTheForm()
        {
            User saved = User.CurrentUser;
            try
            {
                // The user with ID 1 gets every rule with an empty access list.
                User.CurrentUser = new User { ID = 1 };
                Assert.True(UserAccess.GetFromTag("Cost").HasAccess(AccessRules.Add | AccessRules.Delete, false));

                User.CurrentUser = new User { ID = 7 };
                // Every requested rule must be enabled: with the first two flags on, View|Add
                // passes but Add|Edit fails. A form with no entry, here Income, grants nothing.
                User.CurrentUser.AccessList.Add(new UserAccess { FormTag = "Cost", TypesEnable = new[] { true, true, false, false } });
                Assert.True(UserAccess.GetFromTag("Cost").HasAccess(AccessRules.View | AccessRules.Add, false));
                Assert.False(UserAccess.GetFromTag("Cost").HasAccess(AccessRules.Add | AccessRules.Edit, false));
                Assert.False(UserAccess.GetFromTag("Income").HasAccess(AccessRules.View, false));
            }
            finally
            {
                User.CurrentUser = saved;
            }
        }

        [Fact]
        public void InitializeSettings_NumbersTheAccessFormsFromOneInOrder()
        {
            // InitializeSettings returns the culture it stores in AppSetup.Culture; it also fills
            // the access forms, whose Ids must run 1 to 89 in array order.
            string culture = AppSetup.InitializeSettings();
            Assert.Equal(AppSetup.Culture, culture);
            Assert.Equal(89, UserAccess.AccessForms.Length);
            for (int i = 0; i < UserAccess.AccessForms.Length; i++)
            {
                Assert.Equal(i + 1, UserAccess.AccessForms[i].Id);
            }
        }

        [Fact]
        public void BuildBackupPath_CopiesTheDatabaseIntoTheYearFolderOfItsKind()
        {
            string root = Path.Combine(Path.GetTempPath(), "core-backup-" + Guid.NewGuid().ToString("N"));
            string program = Path.Combine(root, "program"), target = Path.Combine(root, "backups");
            Directory.CreateDirectory(program);
            // ExecutableDirectory points at the temp program folder and WebsiteAddress names the
            // file the backup copies; all three settings are restored in finally.
            string savedDirectory = AppSetup.ExecutableDirectory, savedFile = AppSetup.WebsiteAddress, savedCompany = AppSetup.CompanyName;
            try
            {
                AppSetup.ExecutableDirectory = program;
                AppSetup.WebsiteAddress = "data.db";
                AppSetup.CompanyName = "company";
                File.WriteAllText(Path.Combine(program, "data.db"), "rows");
                // The year folder is the current year in parentheses, followed by _Bank or
                // _Accounting by backup kind, under a folder named after the company.
                string year = DateTime.Now.ToString("(yyyy)");

                string copy = DataHelper.BuildBackupPath(target, DataHelper.BackupKind.BankDatabaseBackup, false);
                Assert.Equal(Path.Combine(target, "company", year + "_Bank", "data.db"), copy);
                Assert.Equal("rows", File.ReadAllText(copy));

                copy = DataHelper.BuildBackupPath(target, DataHelper.BackupKind.DatabaseBackup, false);
                Assert.Equal(Path.Combine(target, "company", year + "_Accounting", "data.db"), copy);
                Assert.True(File.Exists(copy));
            }
            finally
            {
                AppSetup.ExecutableDirectory = savedDirectory;
                AppSetup.WebsiteAddress = savedFile;
                AppSetup.CompanyName = savedCompany;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void CopyDirectory_CopiesFilesAndSubfolders_ReplacingOlderFiles()
        {
            string root = Path.Combine(Path.GetTempPath(), "core-copy-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "a"), target = Path.Combine(root, "b");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "one.txt"), "new");
            File.WriteAllText(Path.Combine(source, "sub", "two.txt"), "2");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "one.txt"), "old");
            try
            {
                // An existing target file is overwritten ("old" becomes "new"), and the missing
                // subfolder is created with its file.
                Utils.CopyDirectory(source, target);
                Assert.Equal("new", File.ReadAllText(Path.Combine(target, "one.txt")));
                Assert.Equal("2", File.ReadAllText(Path.Combine(target, "sub", "two.txt")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void TextReplace_ChangesTheWordInControlsColumnsAndToolStripItems()
        {
            using (Form form = new Form { Text = "Payer list" })
            {
                Label label = new Label { Text = "Payer:" };
                ListView list = new ListView();
                list.Columns.Add("Payer name");
                ToolStrip strip = new ToolStrip();
                strip.Items.Add("New Payer");
                Panel panel = new Panel();
                panel.Controls.Add(label);
                form.Controls.Add(panel);
                form.Controls.Add(list);
                form.Controls.Add(strip);

                // The replacement reaches the form's own text, a label nested in a panel, ListView
                // column headers and ToolStrip items. It replaces the word inside longer text.
                Utils.TextReplace(form, "Payer", "Issuer");

                Assert.Equal("Issuer list", form.Text);
                Assert.Equal("Issuer:", label.Text);
                Assert.Equal("Issuer name", list.Columns[0].Text);
                Assert.Equal("New Issuer", strip.Items[0].Text);
            }
        }
    }
}
