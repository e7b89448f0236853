using System;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// The reminder that the main window shows when nothing has been entered for over a week
    /// (DataHelper.CheckLastBackupDate): it offers to back up the database now.
    /// </summary>
    public class CheckBackupForm : LocalForm
    {
        public CheckBackupForm()
        {
            Text = "پشتیبان اطلاعات";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 120);

            Controls.Add(new Label { Text = "از اطلاعات برنامه پشتیبان تهیه کنید.", Location = new Point(12, 16), Size = new Size(336, 40) });
            var backupButton = new Button { Text = "تهیه پشتیبان", Location = new Point(80, 76), Size = new Size(100, 28) };
            backupButton.Click += BackupButton_Click;
            var laterButton = new Button { Text = "بعدا", Location = new Point(190, 76), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(backupButton);
            Controls.Add(laterButton);
            AcceptButton = backupButton;
            CancelButton = laterButton;
        }

        private void BackupButton_Click(object sender, EventArgs e)
        {
            string path = DataHelper.CreateBackup(DataHelper.BackupKind.DatabaseBackup);
            MessageBoxFa.Show("پشتیبان تهیه شد" + Environment.NewLine + path, Text);
            DialogResult = DialogResult.OK;
        }
    }
}
