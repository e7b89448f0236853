/*
 * Drives the main window that ProgramSession provides. Every menu leaf and toolbar button is
 * clicked, and the screens it opens are recorded and closed again. The tests check which screens
 * the administrator gets, what a user with a one-entry access list sees and is refused, that
 * closing all empties the MDI children, and that exit asks before closing when the automatic
 * backup fails. Items named in Leaving are never clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>The main window's menus and tool buttons, begun behind the licence as the start opens the window.</summary>
    [Collection("Program state")]
    public class MenuTests : ProgramSession
    {
        // Items that end or restart the program, or start a browser on the vendor's pages.
        private static readonly string[] Leaving = { "خروج", "اجرای دوباره برنامه", "پشتیبانی", "وب سایت", "راهنمای کاربر" };

        /// <summary>
        /// Walks the menu depth first. An item with a drop-down gives its leaves instead of itself,
        /// and separators are skipped.
        /// </summary>
        private static IEnumerable<ToolStripItem> Leaves(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripMenuItem menu && menu.DropDownItems.Count > 0)
                {
                    foreach (ToolStripItem leaf in Leaves(menu.DropDownItems))
                        yield return leaf;
                }
                else if (!(item is ToolStripSeparator))
                {
                    yield return item;
                }
            }
        }

        /// <summary>Clicks the item and gives the types of the screens it opened, as MDI children, windows or dialogs; each is closed again.</summary>
        private List<Type> Open(ToolStripItem item)
        {
            var opened = new List<Type>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            // PerformClick doesn't return while a modal dialog it opened is running. This UI timer
            // ticks inside the dialog's message loop every 100 ms, records and closes new modal
            // dialogs, and leaves MessageBoxFa boxes alone.
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is ValdaLor.Controls.MessageBoxFa) && !before.Contains(f)).ToList())
                {
                    opened.Add(dialog.GetType());
                    dialog.Close();
                }
            };
            closer.Start();
            item.PerformClick();
            // The timer is disposed once the click returns, so it can't close anything later.
            closer.Dispose();
            // Non-modal windows and MDI children that the click opened are still open here, and
            // they are recorded and closed the same way.
            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToList())
            {
                opened.Add(window.GetType());
                window.Close();
            }
            return opened;
        }

        [Fact]
        public void ForTheAdministrator_EachWiredItemAndButtonOpensItsScreen()
        {
            // The toolbar is the one ToolStrip holding buttons. Single fails the test if there are
            // none or several.
            ToolStrip tools = Main.Controls.OfType<ToolStrip>().Single(t => t.Items.OfType<ToolStripButton>().Any());
            var screens = new Dictionary<string, List<Type>>();
            // Each key is the owner's text, a slash and the item's text. Toolbar buttons have no
            // owner item, so their keys start with '/'. When two items share a key, the later
            // result replaces the earlier.
            foreach (ToolStripItem item in Leaves(Main.MainMenuStrip.Items).Concat(tools.Items.Cast<ToolStripItem>()).Where(i => !Leaving.Contains(i.Text)))
                screens[item.OwnerItem?.Text + "/" + item.Text] = Open(item);

            Assert.Equal(typeof(Framework.PersonListForm), Assert.Single(screens["اشخاص و کالا/مشتریان"]));
            Assert.Equal(typeof(Financial.FinancialListForm), Assert.Single(screens["مالی/دریافت ها"]));
            Assert.Equal(typeof(Report.AllFactorReportForm), Assert.Single(screens["/گزارش فروش"]));
            Assert.Equal(typeof(LoginForm), Assert.Single(screens["تنظیمات/تنظیمات سیستم"]));
            Assert.Equal(typeof(Backup.BackupForm), Assert.Single(screens["/پشتیبان"]));
            Assert.Equal(typeof(Tools.ZamanForm), Assert.Single(screens["ابزارها/ساعت"]));
            // Every item that the code gives a handler opens one screen; the others, and the window
            // and toolbar toggles, open nothing.
            Assert.Equal(115, screens.Count(s => s.Value.Count == 1));
            Assert.Equal(0, screens.Count(s => s.Value.Count > 1));
        }

        [Fact]
        public void AUserWithoutTheRight_DoesNotSeeItsItem_AndIsRefusedItsScreen()
        {
            User.CurrentUser = new User { ID = 2, AccessList = { new UserAccess { FormTag = Resources.FormName.PersonListForm } } };
            using (MainForm main = new MainForm())
            {
                main.Show();
                // Messages raised while showing the window are cleared, so only the click's
                // message is compared.
                Messages.Clear();
                ToolStripItem persons = Leaves(main.MainMenuStrip.Items).Single(i => i.Text == "مشتریان");
                ToolStripItem products = Leaves(main.MainMenuStrip.Items).Single(i => i.Text == "کالاها");
                Assert.False(persons.Visible);
                Assert.True(products.Available);

                products.PerformClick();
                // The refused click opens no child window.
                Assert.Empty(main.MdiChildren);
                Assert.Equal(new[] { "شما دسترسی لازم برای این عملیات را ندارید" }, Messages);
            }
        }

        [Fact]
        public void CloseAll_ClosesEveryChild()
        {
            new Form { MdiParent = Main }.Show();
            new Form { MdiParent = Main }.Show();
            // Clicking through Open closes any dialog the item raises.
            Open(Leaves(Main.MainMenuStrip.Items).Single(i => i.Text == "بستن همه"));
            Assert.Empty(Main.MdiChildren);
        }

        [Fact]
        public void Exit_AsksWhenTheAutomaticBackupFails_AndNoKeepsTheWindowOpen()
        {
            Utils.DisplayData.BackupAuto = true;
            // A folder under the database file can't be made: the backup fails.
            Utils.DisplayData.BackupPath = System.IO.Path.Combine(Folder, "450196", "backup");
            // With AnswerYes not yet set, the question is answered no and the window stays shown.
            Main.Close();
            Assert.Contains("آیا مطمئن هستید که می خواهید از نرم افزار خارج شوید؟", Messages);
            Assert.True(Main.Visible);

            AnswerYes = true;
            // Answered yes, the same close goes through.
            Main.Close();
            Assert.False(Main.Visible);
        }
    }
}
