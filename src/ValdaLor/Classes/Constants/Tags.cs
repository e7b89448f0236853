namespace ValdaLor.Classes.Constants
{
    /// <summary>
    /// Access tags of the factor lists (UserAccess.GetFromTag).
    /// </summary>
    public static class Forms
    {
        public const string Factor_factor_buy = "Factor_factor_buy";
        public const string Factor_factor_sell = "Factor_factor_sell";
        public const string Factor_factor_return = "Factor_factor_return";
        public const string Factor_factor_back = "Factor_factor_back";
    }

    public static class AccessTags
    {
        public const string FactorNewDoc = "FactorNewDoc";
        public const string PreSellFactorEditCode = "PreSellFactorEditCode";
        public const string PreSellFactorReport = "PreSellFactorReport";
        public const string PreSellFactorElectricReport = "PreSellFactorElectricReport";
    }

    /// <summary>
    /// Added to a form's tag for the access to edit its documents.
    /// </summary>
    public static class AccessSuffix
    {
        public const string Edit = "_Edit";
    }

    /// <summary>
    /// Names of the documents that a financial document is linked to (its LnkDocName column).
    /// </summary>
    public static class DocLinks
    {
        public const string Cashdesk = "Cashdesk";
        public const string Bankdesk = "Bankdesk";
        public const string FinanceBill = "FinanceBill";
        public const string AccountingDoc = "AccountingDoc";
        public const string Contract = "Contract";
    }
}
