/*
 * Drives the people, tools, about and backup screens through their own controls on the
 * ProgramSession database, then checks what they show and what they write to it. Small helpers
 * find a form's single ListView, a toolbar button by its text or a TextBox by its name, so Single
 * fails a test when a screen has no match or two. Modal dialogs are answered by handlers
 * registered with WhenShown before ShowDialog is called. Confirmations are answered through
 * AnswerYes, and the texts of shown messages are read back from Messages.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyAccounting.Framework;
using ValdaLor.Classes;
using ValdaLor.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The screens of the main window's people, tools, about and backup menus, each opened as its
    /// handler in MainForm.MenuHandlers.cs/MainForm.MenuAndWindowHandlers.cs opens it.
    /// </summary>
    [Collection("Program state")]
    public class ScreenTests : ProgramSession
    {
        /// <summary>The backups go beside the session's folder, in a folder named after it and the company.</summary>
        public override void Dispose()
        {
            // The session's own cleanup runs first; the backup folder's path is then built by
            // plain string concatenation of Folder and the company name, as the summary describes.
            base.Dispose();
            // Only tests that make a backup create this folder, and Directory.Delete throws on a
            // missing one, so it is checked first.
            if (Directory.Exists(Folder + AppShell.AppSetup.CompanyName))
                Directory.Delete(Folder + AppShell.AppSetup.CompanyName, true);
        }

        /// <summary>The rows of a list after its code column.</summary>
        private static string[] Rows(Form form)
        {
            // SubItems[1] skips the code column, so tests compare names only; Single throws unless
            // the form holds exactly one ListView.
            return form.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        private static void Click(Form form, string text)
        {
            // Searches the items of every ToolStrip on the form; Single fails the test if the text
            // is missing or appears on two buttons.
            form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(b => b.Text == text).PerformClick();
        }

        private static TextBox Box(Form form, string name)
        {
            // Find with searchAllChildren set also reaches boxes nested in containers; the cast
            // fails if the named control is not a TextBox.
            return (TextBox)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void EachListShowsItsTablesRows()
        {
            // Rows are added through each list's own screen first, so the new copies opened below
            // can show them only by reading the database.
            AddRows(new CostTypeListForm(), "اجاره");
            AddRows(new IncomeTypeListForm(), "فروش ضایعات");
            AddRows(new PersonGroupListForm(), "مشتریان");

            // Opened anew: a plain list, the two that share a table by its kind column and the groups.
            var lists = new Dictionary<Form, string[]>
            {
                { new UserListForm(), new[] { "admin" } },
                { new CostTypeListForm(), new[] { "اجاره" } },
                { new IncomeTypeListForm(), new[] { "فروش ضایعات" } },
                { new PersonGroupListForm(), new[] { "مشتریان" } },
            };
            // Each form is made an MDI child of Main and shown before its rows are read;
            // UserListForm expects only the seeded admin user.
            foreach (var list in lists)
            {
                list.Key.MdiParent = Main;
                list.Key.Show();
                Assert.Equal(list.Value, Rows(list.Key));
            }
        }

        [Fact]
        public void PersonIsAddedEditedAndDeletedThroughItsList()
        {
            var form = new PersonListForm { MdiParent = Main };
            form.Show();

            // The name box is filled before the new button is pressed, and afterwards both the
            // table and the list must hold that one name.
            Box(form, "StfName").Text = "حسن";
            Click(form, "جدید");
            Assert.Equal("حسن", TestDatabase.Scalar("SELECT StfName FROM tblCusts"));
            Assert.Equal(new[] { "حسن" }, Rows(form));

            // Edit acts on the selected item, so item 0 is selected before the name is changed.
            form.Controls.OfType<ListView>().Single().Items[0].Selected = true;
            Box(form, "StfName").Text = "حسین";
            Click(form, "ویرایش");
            Assert.Equal("حسین", TestDatabase.Scalar("SELECT StfName FROM tblCusts"));

            // The delete's confirmation is answered yes, and the item is selected again rather
            // than relying on the selection made before the edit.
            AnswerYes = true;
            form.Controls.OfType<ListView>().Single().Items[0].Selected = true;
            Click(form, "حذف");
            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM tblCusts")));
            Assert.Empty(Rows(form));
        }

        /// <summary>
        /// Types the seeded admin name and the given password into the login form's first two text
        /// boxes by their order, then reports whether accepting set DialogResult to OK.
        /// </summary>
        private bool LogsIn(string password)
        {
            using (LoginForm login = new LoginForm())
            {
                login.Show();
                TextBox[] boxes = login.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "admin";
                boxes[1].Text = password;
                login.AcceptButton.PerformClick();
                return login.DialogResult == DialogResult.OK;
            }
        }

        /// <summary>
        /// Queues the answers for the next UserPassForm. Each answer fills the form's first three
        /// boxes in order (current password, new one, repeat) and presses accept, so one dialog can
        /// take several attempts.
        /// </summary>
        private void AnswerPasswords(params string[][] answers)
        {
            var queue = new Queue<string[]>(answers);
            WhenShown<UserPassForm>(form =>
            {
                foreach (string[] values in queue)
                {
                    TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                    for (int i = 0; i < 3; i++)
                        boxes[i].Text = values[i];
                    ((Button)form.AcceptButton).PerformClick();
                }
                // An accepted change closes the form itself; it is closed here only if every
                // answer was refused, which makes ShowDialog return Cancel.
                if (form.Visible)
                    form.Close();
            });
        }

        [Fact]
        public void PasswordIsChangedAndTheOldOneRefusedAtLogin()
        {
            // The current password comes first, then the new one and its repeat.
            AnswerPasswords(new[] { "admin", "new-secret", "new-secret" });
            Assert.Equal(DialogResult.OK, new UserPassForm(User.CurrentUser.ID).ShowDialog());

            // The old password must now fail and the new one succeed for the same stored user.
            Assert.False(LogsIn("admin"));
            Assert.True(LogsIn("new-secret"));
        }

        [Fact]
        public void BackupIsMadeAndRestoredThroughDataHelper()
        {
            // One person is added before the backup and another after it, so the restore can be
            // checked by which name remains.
            AddRows(new PersonListForm(), "پیش از پشتیبان");
            WhenShown<Backup.BackupForm>(form => ((Button)form.AcceptButton).PerformClick());
            new Backup.BackupForm().ShowDialog();
            // The success message is expected to end with the backup file's path after its last
            // newline; Single also requires that only one message was shown.
            string copy = Messages.Single().Split('\n').Last();
            Assert.True(File.Exists(copy));

            // The next start no longer warns that no backup was made; a week on, it reminds again.
            var reminders = new List<Form>();
            // Each reminder form is recorded and closed, so the main window's start can go on.
            WhenShown<Backup.CheckBackupForm>(form => { reminders.Add(form); form.Close(); });
            using (MainForm next = new MainForm())
                next.Show();
            // Setting every row's time eight days back gives the second start a last backup older
            // than a week, so exactly one reminder is expected across the two starts.
            TestDatabase.Execute("UPDATE tblProducts SET [time] = ?", DateTime.Now.AddDays(-8));
            using (MainForm next = new MainForm())
                next.Show();
            // Still one message: neither start warned that no backup was made.
            Assert.Single(Messages);
            Assert.Single(reminders);

            AddRows(new PersonListForm(), "پس از پشتیبان");
            WhenShown<Backup.RestoreForm>(form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = copy;
                ((Button)form.AcceptButton).PerformClick();
            });
            // The restore handler writes the backup's path into the form's only text box and
            // accepts.
            Assert.Equal(DialogResult.OK, new Backup.RestoreForm().ShowDialog());

            // Only the person entered before the backup is left, so the later row was overwritten
            // by the copy.
            Assert.Equal("پیش از پشتیبان", TestDatabase.Scalar("SELECT StfName FROM tblCusts"));
            Assert.Equal(1L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM tblCusts")));
            // The restored copy holds its own backup's time: the next start doesn't warn.
            using (MainForm next = new MainForm())
                next.Show();
            Assert.Equal("اطلاعات بازیابی شد", Messages.Last());
            Assert.Single(reminders);
        }

        [Fact]
        public void AutomaticBackupSetHereIsMadeAtTheCloseAndRecorded()
        {
            string folder = Path.Combine(Folder, "backups");
            WhenShown<Backup.AutoBackupForm>(form =>
            {
                // The check box turns automatic backup on; by their order the first text box takes
                // the interval of 3 days and the second the target folder.
                form.Controls.OfType<CheckBox>().Single().Checked = true;
                TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "3";
                boxes[1].Text = folder;
                ((Button)form.AcceptButton).PerformClick();
            });
            new Backup.AutoBackupForm().ShowDialog();
            Assert.True(ValdaLor.Code.Utils.DisplayData.BackupAuto);
            Assert.Equal(3, ValdaLor.Code.Utils.DisplayData.BackupDays);

            // The close makes the backup that is due, and the next start reads its date.
            Assert.True(DataAccess.DataHelper.RunAutoBackup());
            Assert.NotEmpty(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
            // Read reloads the display settings from storage, so LastBackup is the recorded date,
            // not a value still in memory.
            ValdaLor.Code.Utils.DisplayData.Read();
            Assert.Equal(DateTime.Today, ValdaLor.Code.Utils.DisplayData.LastBackup);
        }

        [Fact]
        public void NewYearEmptiesTheDocumentsAndInvoicesAndKeepsTheLists()
        {
            AddRows(new PersonListForm(), "علی");
            EnterProduct("قلم", price: 250);
            // A sale with its receipt.
            EnterInvoice(ValdaLor.Code.DocTypes.SellFactor, DateTime.Today, "قلم", 1, payment: receipt => Field<NumericTextBox>(receipt, "priceBox").Text = "250");
            // One query adds three counts: the sale, its single item and its receipt make 3.
            const string yearRows = "SELECT (SELECT COUNT(*) FROM Factors) + (SELECT COUNT(*) FROM FactorItems) + (SELECT COUNT(*) FROM tblReceived)";
            Assert.Equal(3L, Convert.ToInt64(TestDatabase.Scalar(yearRows)));
            AnswerYes = true;
            // The confirmation is answered by AnswerYes, and the form's button is found by its
            // text.
            WhenShown<Backup.NewYearForm>(form => form.Controls.OfType<Button>().Single(b => b.Text == "تایید").PerformClick());
            Assert.Equal(DialogResult.OK, new Backup.NewYearForm().ShowDialog());

            // Invoices, items and receipts are gone, while the one person and the admin user
            // remain.
            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar(yearRows)));
            Assert.Equal(1L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM tblCusts")));
            Assert.Equal("admin", TestDatabase.Scalar("SELECT UserName FROM tblUsers"));
        }

        [Fact]
        public void WebBackupIsRefused()
        {
            // Accepting fails with a message, so the form is closed here and ShowDialog returns
            // Cancel.
            WhenShown<Backup.WebBackupForm>(form =>
            {
                ((Button)form.AcceptButton).PerformClick();
                form.Close();
            });
            Assert.Equal(DialogResult.Cancel, new Backup.WebBackupForm().ShowDialog());

            Assert.StartsWith("ارسال پشتیبان انجام نشد", Messages.Single());
            // Val2 of settings row 21 stays DBNull, so nothing is recorded for a refused send.
            Assert.Equal(DBNull.Value, TestDatabase.Scalar("SELECT Val2 FROM Settings WHERE ID = 21"));
        }

        [Fact]
        public void EmptyOrWrongEntriesAreRefused()
        {
            // A row without its name is not added: the balloon names the missing field.
            var form = new PersonListForm { MdiParent = Main };
            // Pressing new with an empty name box must leave tblCusts empty.
            form.Show();
            Click(form, "جدید");
            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM tblCusts")));
            // The balloon as Mono's ToolTip shows it.
            ToolTip balloon = Field<ToolTip>(typeof(TableListForm).GetField("validatorExtender1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form), "prvErrorMessage");
            Assert.Equal("نام را وارد کنید", Field<Control>(balloon, "tooltip_window").Text);

            // An empty new password, two that differ, and a wrong current one leave the password.
            AnswerPasswords(new[] { "admin", "", "" }, new[] { "admin", "a", "b" }, new[] { "wrong", "a", "a" });
            // Three attempts in one dialog are all refused, so the handler closes the form and the
            // result is Cancel.
            Assert.Equal(DialogResult.Cancel, new UserPassForm(User.CurrentUser.ID).ShowDialog());
            // The stored password is still the seeded one.
            Assert.Equal("admin", TestDatabase.Scalar("SELECT UserPass FROM tblUsers WHERE UserID = 1"));

            // A restore names a file that is there.
            WhenShown<Backup.RestoreForm>(restore =>
            {
                ((Button)restore.AcceptButton).PerformClick();
                restore.Close();
            });
            new Backup.RestoreForm().ShowDialog();

            // A group message has a text.
            WhenShown<Tools.SMSGroupSendForm>(sms =>
            {
                sms.Controls.OfType<Button>().Single(b => b.Text == "ارسال").PerformClick();
                sms.Close();
            });
            new Tools.SMSGroupSendForm().ShowDialog();

            // Messages are kept in the order the dialogs showed them: the three password refusals,
            // the missing backup file, then the missing message text or recipients.
            Assert.Equal(new[] { "رمز جدید را وارد کنید", "رمز جدید و تکرار آن یکسان نیستند", "رمز فعلی اشتباه است", "فایل پشتیبان پیدا نشد", "متن پیامک و گیرندگان را وارد کنید" }, Messages);
        }

        [Fact]
        public void ToolsWindowConvertsAreasLengthsSpeedsWeightsAndTemperatures()
        {
            // The tools window as MainForm opens it after the login.
            var tools = new ValdaLor.Forms.MainToolsForm { MdiParent = Main };
            tools.Show();
            // Relies on control order: box 0 picks the kind of quantity, box 1 the unit converted
            // from and box 2 the unit converted to; the single label shows the result.
            ComboBox[] boxes = tools.Controls.OfType<ComboBox>().ToArray();
            TextBox value = tools.Controls.OfType<TextBox>().Single();
            Label result = tools.Controls.OfType<Label>().Single();
            string Convert(string unit, string to, string amount)
            {
                // This local Convert hides System.Convert inside the method. It selects the unit
                // group that holds the source symbol, then both units from that group, and sets
                // the amount last before reading the label.
                boxes[0].SelectedIndex = Array.FindIndex(UnitConverter.Units, units => units.Any(u => u.UnitSymbol == unit));
                boxes[1].SelectedItem = UnitConverter.Units[boxes[0].SelectedIndex].Single(u => u.UnitSymbol == unit);
                boxes[2].SelectedItem = UnitConverter.Units[boxes[0].SelectedIndex].Single(u => u.UnitSymbol == to);
                value.Text = amount;
                return result.Text;
            }

            // For example, 2 ha × 10000 = 20000 m², 90 km/h ÷ 3.6 = 25 m/s, 100 °C + 273.15 =
            // 373.15 K and 100 × 9/5 + 32 = 212 °F.
            Assert.Equal("20000", Convert("ha", "m²", "2"));
            Assert.Equal("1", Convert("Å", "nm", "10"));
            Assert.Equal("25", Convert("km/h", "m/s", "90"));
            Assert.Equal("13.4112", Convert("mi/h", "m/s", "30"));
            Assert.Equal("3.106856", Convert("km", "mi", "5"));
            Assert.Equal("4.4092452", Convert("kg", "lb", "2"));
            Assert.Equal("373.15", Convert("C", "K", "100"));
            Assert.Equal("212", Convert("C", "F", "100"));
        }
    }
}
