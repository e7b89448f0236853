namespace EasyAccounting.Backup
{
    /// <summary>
    /// The backup window of the menu: CheckBackupForm, which backs up the database through
    /// DataHelper.CreateBackup.
    /// </summary>
    public class BackupForm : CheckBackupForm
    {
    }
}
