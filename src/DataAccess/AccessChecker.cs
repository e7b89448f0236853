using System;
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
            return DataHelper.RecordCountExists("BankSubLedger", "SubID", subID) || DataHelper.RecordCountExists("CashSubLedger", "SubID", subID);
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
