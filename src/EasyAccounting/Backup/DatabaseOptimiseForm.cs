using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// Compacts and repairs the database with the database tool that DataHelper runs
    /// (CreateManualBackup: a backup first, then the tool), and shows the tool's answer.
    /// </summary>
    public class DatabaseOptimiseForm : ActionForm
    {
        public DatabaseOptimiseForm()
            : base("بهینه سازی اطلاعات", "پایگاه داده فشرده و ترمیم می شود. پیش از آن از اطلاعات پشتیبان تهیه می شود.", "بهینه سازی", "انصراف")
        {
        }

        protected override void Act()
        {
            MessageBoxFa.Show(DataHelper.CreateManualBackup(), Text);
        }
    }
}
