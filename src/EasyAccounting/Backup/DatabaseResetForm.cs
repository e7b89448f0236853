/*
 * Asks for confirmation, backs up the database, then deletes every row of each table that Clears
 * accepts. The public constructor supplies the full-reset texts; a subclass passes its own texts
 * through the protected constructor and overrides Clears to choose which tables are emptied.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// Empties the database after backing it up (DataHelper.CreateBackup): every table that
    /// DataHelper.GetTableNames finds loses its rows, except those that the start, the login, the
    /// settings and the backups' times need. NewYearForm empties the year's documents alone.
    /// </summary>
    public class DatabaseResetForm : LocalForm
    {
        /// <summary>
        /// These are the tables whose rows survive a full reset.
        /// </summary>
        private static readonly string[] keptTables = { "tblSettings", "tblDialogs", "tblUserMngr", "Clients", "Settings", "SystemSettings", "tblUsers", "tblPatterns", "CustomShows", "CustomSorts", "Pos", "tblProducts" };
        private readonly string question;

        public DatabaseResetForm()
            : this("بازنشانی اطلاعات", "همه اطلاعات ثبت شده پاک می شود. پیش از آن از اطلاعات پشتیبان تهیه می شود.", "آیا از پاک کردن همه اطلاعات اطمینان دارید؟")
        {
        }

        protected DatabaseResetForm(string title, string text, string question)
        {
            this.question = question;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 120);

            Controls.Add(new Label { Text = text, Location = new Point(12, 16), Size = new Size(336, 40) });
            // The reset button is not the AcceptButton, so pressing Enter alone never starts the
            // deletion; Esc still cancels.
            var resetButton = new Button { Text = "تایید", Location = new Point(80, 76), Size = new Size(100, 28) };
            resetButton.Click += ResetButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(190, 76), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(resetButton);
            Controls.Add(cancelButton);
            CancelButton = cancelButton;
        }

        /// <summary>Whether the reset empties the table.</summary>
        protected virtual bool Clears(string table)
        {
            // Names are matched ordinally and without regard to case, so tblUsers and TBLUSERS are
            // both kept, and any name not in the list is emptied.
            return !keptTables.Contains(table, StringComparer.OrdinalIgnoreCase);
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves the database untouched and the dialog open.
            if (MessageBoxFa.Show(question, Text, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes)
            {
                return;
            }
            // The backup is taken before any row is deleted, and its path is shown at the end.
            string path = DataHelper.CreateBackup(DataHelper.BackupKind.Maintenance);
            string[] tables = DataHelper.GetTableNames(DataHelper.MainConnection).Where(Clears).ToArray();
            Utils.OpenConnection();
            foreach (string table in tables)
            {
                // Square brackets let table names that contain spaces or reserved words through;
                // DELETE removes the rows but keeps each table and its columns.
                DataHelper.ExecuteCommand("DELETE FROM [" + table + "]");
            }
            DataHelper.MainConnection.Close();
            MessageBoxFa.Show("اطلاعات پاک شد. پشتیبان:" + Environment.NewLine + path, Text);
            DialogResult = DialogResult.OK;
        }
    }
}
