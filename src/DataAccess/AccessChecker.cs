using System;
using System.Data.OleDb;
using ValdaLor.Classes;

namespace DataAccess
{
    /// <summary>
    /// The checks that DatabaseMaintenance.Check021 and HasPageAccess ask for: whether postings
    /// use a sub-ledger account, and whether the current user may open a page.
    /// </summary>
    internal static class AccessChecker
    {
        /// <summary>
        /// True when the bank or the cash sub-ledger holds a posting to this account.
        /// </summary>
        public static bool CheckSubLedgerIsInUsed(int subID)
        {
            bool isOpen = DataHelper.EnsureConnectionOpen();
            int count = 0;
            foreach (string table in new[] { "BankSubLedger", "CashSubLedger" })
            {
                OleDbCommand command = new OleDbCommand("SELECT COUNT(*) FROM " + table + " WHERE SubID = ?", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@SubID", subID.ToString());
                count += (int)command.ExecuteScalar();
            }
            DataHelper.CloseIfOpened(isOpen);
            return count > 0;
        }

        /// <summary>
        /// True when the current user may view the form of UserAccess.AccessForms with this id.
        /// </summary>
        public static bool HasPageAccess(int subID)
        {
            AccessForm form = Array.Find(UserAccess.AccessForms, f => f.Id == subID);
            return form != null && UserAccess.GetFromTag(form.Tag).HasAccess(AccessRules.View, false);
        }
    }
}
