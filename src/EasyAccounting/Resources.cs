namespace EasyAccounting
{
    /// <summary>
    /// The program's resources as the main window names them: the images and texts of
    /// Properties.Resources, which bare `Resources.X` in namespace EasyAccounting reads through this
    /// class, and FormName, the names of the forms whose access is granted per user (the Tag of their
    /// menu items and the key of the user's access list).
    /// </summary>
    internal class Resources : Properties.Resources
    {
        internal static class FormName
        {
            internal const string AboutForm = nameof(AboutForm);
            internal const string AllBankListForm = nameof(AllBankListForm);
            internal const string BackFactorListForm = nameof(BackFactorListForm);
            internal const string BackupForm = nameof(BackupForm);
            internal const string BankListForm = nameof(BankListForm);
            internal const string BuyFactorListForm = nameof(BuyFactorListForm);
            internal const string CheckingForm = nameof(CheckingForm);
            internal const string CommentListForm = nameof(CommentListForm);
            internal const string CostTypeListForm = nameof(CostTypeListForm);
            internal const string GroupListForm = nameof(GroupListForm);
            internal const string HistoryForm = nameof(HistoryForm);
            internal const string IncomeTypeListForm = nameof(IncomeTypeListForm);
            internal const string PdfForm = nameof(PdfForm);
            internal const string PersonListForm = nameof(PersonListForm);
            internal const string PreSellFactorListForm = nameof(PreSellFactorListForm);
            internal const string ProductListForm = nameof(ProductListForm);
            internal const string ProfileForm = nameof(ProfileForm);
            internal const string ReminderListForm = nameof(ReminderListForm);
            internal const string RestoreForm = nameof(RestoreForm);
            internal const string ReturnFactorListForm = nameof(ReturnFactorListForm);
            internal const string SellFactorListForm = nameof(SellFactorListForm);
            internal const string ServiceListForm = nameof(ServiceListForm);
            internal const string SettingForm = nameof(SettingForm);
            internal const string TellListForm = nameof(TellListForm);
            internal const string TransferListForm = nameof(TransferListForm);
            internal const string UnitListForm = nameof(UnitListForm);
            internal const string UserListForm = nameof(UserListForm);
            internal const string ValdaLorForm = nameof(ValdaLorForm);
        }
    }
}
