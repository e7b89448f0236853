using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Tools
{
    /// <summary>
    /// Checks the database with the start's own check (DataHelper.CheckDatabaseFile: the file is
    /// there and its settings table reads); a fault is told by that check, a sound file here.
    /// </summary>
    public class CheckingForm : ActionForm
    {
        public CheckingForm()
            : base("بررسی اطلاعات", "فایل اطلاعات برنامه بررسی می شود.", "بررسی", "انصراف")
        {
        }

        protected override void Act()
        {
            if (DataHelper.CheckDatabaseFile())
            {
                MessageBoxFa.Show("اطلاعات برنامه سالم است", Text);
            }
        }
    }
}
