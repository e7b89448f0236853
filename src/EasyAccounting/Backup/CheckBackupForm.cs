using System;
using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// The reminder that the main window shows when nothing has been entered for over a week
    /// (DataHelper.CheckLastBackupDate): it offers to back up the database now.
    /// </summary>
    public class CheckBackupForm : ActionForm
    {
        public CheckBackupForm()
            : base("پشتیبان اطلاعات", "از اطلاعات برنامه پشتیبان تهیه کنید.", "تهیه پشتیبان", "بعدا")
        {
        }

        protected override void Act()
        {
            string path = DataHelper.CreateBackup(DataHelper.BackupKind.DatabaseBackup);
            MessageBoxFa.Show("پشتیبان تهیه شد" + Environment.NewLine + path, Text);
        }
    }
}
