using System;
using System.Linq;

namespace EasyAccounting.Backup
{
    /// <summary>
    /// Begins a new year: the database is backed up (its copy goes to the year's backup folder) and
    /// the year's documents and invoices are emptied, while persons, banks, kinds and settings stay.
    /// </summary>
    public class NewYearForm : DatabaseResetForm
    {
        private static readonly string[] yearTables = { "tblReceived", "tblPays", "tblFundDocs", "tblHarvestDocs", "tblIncomes", "tblCosts", "tblCredsDebs", "tblWages", "easy_accounting_checks", "easy_accounting_reminders", "djfinance", "Drsfactfinance", "Factors", "FactorItems", "Transfers", "Dealings" };

        public NewYearForm()
            : base("سال مالی جدید", "اسناد سال جاری پاک می شود و اشخاص و تنظیمات می ماند. پیش از آن از اطلاعات پشتیبان تهیه می شود.", "آیا سال مالی جدید آغاز شود؟")
        {
        }

        protected override bool Clears(string table)
        {
            return yearTables.Contains(table, StringComparer.OrdinalIgnoreCase);
        }
    }
}
