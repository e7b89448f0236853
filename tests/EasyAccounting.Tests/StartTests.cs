/*
 * Runs the program's start steps against a private copy of the built database: the file check, the
 * activation check, the login and the opening of the main window. The constructor saves the static
 * connection, settings, display data and current user, then points them at the copy in a temporary
 * folder. Dispose puts each saved value back and deletes the folders, so no test depends on
 * another having run. A timer closes each MessageBoxFa that opens and keeps its text in
 * shownMessages, which tests read to see which warnings appeared.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppShell;
using DataAccess;
using DateFormat;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.MdiTabStrip;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The start behind the licence, on the database that the program's build wrote (the tests
    /// begin after the activation check, as DESIGN says): the database checks, the login and the
    /// main window.
    /// </summary>
    [Collection("Program state")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// A random name gives each test instance its own folder and its own copy of the database.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string built;
        private readonly string savedDirectory, savedFile;
        private readonly OleDbConnection savedConnection;
        /// <summary>
        /// Field initializers run before the constructor, so these hold the values from before the
        /// test replaces them.
        /// </summary>
        private readonly DisplayInfo savedDisplay = Utils.DisplayData;
        private readonly User savedUser = User.CurrentUser;
        private readonly List<string> shownMessages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread while messages are pumped, so it can close
        /// boxes that are shown while a test waits inside a modal loop.
        /// </summary>
        private readonly Timer boxCloser = new Timer { Interval = 100 };

        public StartTests()
        {
            // As at the start: the licence first, which fills AppSetup, then the database.
            _ = Launcher.Program.License;
            AppSetup.InitializeSettings();
            savedDirectory = AppSetup.ExecutableDirectory;
            savedFile = AppSetup.WebsiteAddress;
            savedConnection = DataHelper.MainConnection;
            // The built database is found in the test output directory under the file name that
            // AppSetup.WebsiteAddress gives.
            built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppSetup.WebsiteAddress);

            Directory.CreateDirectory(folder);
            // Tests write to the copy, so the built file stays as the build left it.
            File.Copy(built, Path.Combine(folder, AppSetup.WebsiteAddress));
            AppSetup.ExecutableDirectory = folder;
            DataHelper.MainConnection = Connect(Path.Combine(folder, AppSetup.WebsiteAddress));
            // A fresh user and fresh display data keep state from an earlier test from reaching
            // this one.
            User.CurrentUser = new User();
            Utils.DisplayData = new DisplayInfo();

            // A message box waits for a click: each one that opens is closed, its text kept.
            boxCloser.Tick += (s, e) =>
            {
                // ToList takes a snapshot, since closing a box changes Application.OpenForms
                // during the loop.
                foreach (MessageBoxFa box in Application.OpenForms.OfType<MessageBoxFa>().ToList())
                {
                    shownMessages.Add(box.Controls.OfType<Label>().Single().Text);
                    box.Close();
                }
            };
            boxCloser.Start();
        }

        public void Dispose()
        {
            // The timer is disposed first so no box is closed during the restore, and the
            // connection is closed before the folder is deleted, so the database file is no longer
            // held open.
            boxCloser.Dispose();
            DataHelper.MainConnection.Close();
            DataHelper.MainConnection = savedConnection;
            AppSetup.ExecutableDirectory = savedDirectory;
            AppSetup.WebsiteAddress = savedFile;
            Utils.DisplayData = savedDisplay;
            User.CurrentUser = savedUser;
            Directory.Delete(folder, true);
            // A backup made during a test goes beside the folder, in a path that appends the
            // company name to it.
            if (Directory.Exists(folder + AppSetup.CompanyName))
                Directory.Delete(folder + AppSetup.CompanyName, true);
        }

        private static OleDbConnection Connect(string file)
        {
            // Builds an ACE OLE DB connection to the given Access file.
            return new OleDbConnection("Provider = Microsoft.ACE.OLEDB.12.0; Data Source = " + file + " ; Jet OlEdB:DataBase PassWord = 1");
        }

        /// <summary>The main window as Launcher.Program opens it after the login.</summary>
        private MainForm OpenMainWindow()
        {
            // ID 1 is the seeded admin user, whose name the status strip then shows.
            User.CurrentUser = new User { ID = 1, FirstName = "مدیر", LastName = "سیستم" };
            // InitValues reads the display settings first; its older steps run hidden SQL, which
            // fails under the hidden-string stand-in, so the window is built after that first step.
            Utils.ReadDisplayInfo();
            MainForm main = new MainForm();
            main.Show();
            return main;
        }

        [Fact]
        public void DatabaseCheck_FindsTheFileThatTheBuildWrote_AndRefusesAMissingOne()
        {
            // This check reads the built file in place rather than the copy.
            AppSetup.ExecutableDirectory = Path.GetDirectoryName(built);
            DataHelper.MainConnection = Connect(built);
            Assert.True(DataHelper.CheckDatabaseFile());
            Assert.Empty(shownMessages);

            // A file name that isn't there makes the check fail with one message that holds the
            // full path it looked for.
            AppSetup.WebsiteAddress = "missing";
            Assert.False(DataHelper.CheckDatabaseFile());
            Assert.Contains(Path.Combine(AppSetup.ExecutableDirectory, "missing"), Assert.Single(shownMessages));
        }

        [Fact]
        public void LicenceCheck_OnTheBuiltDatabase_OpensTheActivationScreen_AndRefusesAWrongCode()
        {
            var opened = new List<Form>();
            // Each activation screen not yet handled gets 64 'A' characters in its third text box,
            // then is accepted and cancelled; the opened list keeps a screen from being answered
            // twice.
            var answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (Form activation in Application.OpenForms.OfType<tnpg3yTZqNrVPobRrtO.ActivationForm>().Except(opened).ToList())
                {
                    opened.Add(activation);
                    TextBox[] boxes = activation.Controls.OfType<TextBox>().ToArray();
                    boxes[2].Text = new string('A', 64);
                    activation.AcceptButton.PerformClick();
                    activation.CancelButton.PerformClick();
                }
            };
            answer.Start();
            // CheckActivation waits in the activation screen until the timer cancels it.
            Assert.False(Launcher.Program.License.CheckActivation(DataHelper.MainConnection));
            answer.Dispose();
            Assert.Single(opened);
            Assert.NotEmpty(shownMessages);
            Assert.False(Launcher.Program.License.IsRegistered);
        }

        [Fact]
        public void Login_AcceptsTheSeededUser_AndRefusesAWrongPasswordAndAnEmptyName()
        {
            using (LoginForm login = new LoginForm())
            {
                login.Show();
                TextBox[] boxes = login.Controls.OfType<TextBox>().ToArray();
                Label message = login.Controls.OfType<Label>().Last();

                boxes[0].Text = "admin";
                boxes[1].Text = "wrong";
                login.AcceptButton.PerformClick();
                // A refused login leaves DialogResult at None, keeping the form open, and its last
                // label shows the reason.
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.Equal("نام کاربری یا رمز عبور اشتباه است", message.Text);

                // A name of one space counts as empty, and the refused attempt leaves CurrentUser
                // at ID 0.
                boxes[0].Text = " ";
                boxes[1].Text = "admin";
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.Equal("نام کاربری را وارد کنید", message.Text);
                Assert.Equal(0, User.CurrentUser.ID);

                boxes[0].Text = "admin";
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal(1, User.CurrentUser.ID);
                Assert.Equal("مدیر سیستم", User.CurrentUser.FirstName + " " + User.CurrentUser.LastName);
            }
        }

        [Fact]
        public void MainWindow_BehindTheLicence_OpensWithItsMenus_TheUsersNameAndTodaysPersianDate()
        {
            // A backup made today (beside the folder, as the program makes it): no backup reminder.
            DataHelper.CreateBackup(DataHelper.BackupKind.DatabaseBackup);
            using (MainForm main = OpenMainWindow())
            {
                string[] status = main.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Contains("کاربر: مدیر سیستم", status);
                Assert.Contains(status, t => t.EndsWith(PersianDateHelper.FormatPersianDateWords(DateTime.Today)));
                // Sixteen top-level menu items, of which the first twelve must have drop-down
                // entries.
                Assert.Equal(16, main.MainMenuStrip.Items.Count);
                Assert.All(main.MainMenuStrip.Items.Cast<ToolStripItem>().Take(12), m => Assert.NotEmpty(((ToolStripMenuItem)m).DropDownItems));
                Assert.Empty(shownMessages);

                // A child window brings up the tab strip.
                MdiTabStrip tabs = main.Controls.OfType<MdiTabStrip>().Single();
                // The tab strip stays hidden until a child window is open.
                Assert.False(tabs.Visible);
                new Form { MdiParent = main }.Show();
                Assert.True(tabs.Visible);
            }
        }

        [Fact]
        public void MainWindow_OpensTheDueReminders_AndWarnsWhenNothingWasEverEntered()
        {
            // Two reminders dated today, one unseen and one seen, both with yesterday's expiry;
            // the reminder list is expected to show both.
            TestDatabase.Execute("INSERT INTO reminders (rid, [date], remind, IsSeen, Expire) VALUES (1, ?, ?, FALSE, ?)", DateTime.Today, "call the bank", DateTime.Today.AddDays(-1));
            TestDatabase.Execute("INSERT INTO reminders (rid, [date], remind, IsSeen, Expire) VALUES (2, ?, ?, TRUE, ?)", DateTime.Today, "seen", DateTime.Today.AddDays(-1));
            using (MainForm main = OpenMainWindow())
            {
                // The warning is a message, not a backup made under its text.
                Assert.Equal(new[] { "پشتیبان اطلاعات تهیه نشده است" }, shownMessages);
                // No folder beside the session folder means no backup was made when the warning
                // was shown.
                Assert.False(Directory.Exists(folder + AppSetup.CompanyName));

                Form reminders = Assert.Single(main.MdiChildren);
                Assert.IsType<Framework.ReminderForm>(reminders);
                Assert.Equal(2, reminders.Controls.OfType<ListView>().Single().Items.Count);
            }
        }
    }
}
