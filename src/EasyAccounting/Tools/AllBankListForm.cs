namespace EasyAccounting.Tools
{
    /// <summary>
    /// The list of all banks: the bank list of Framework under the tools menu's name.
    /// </summary>
    public class AllBankListForm : EasyAccounting.Framework.BankListForm
    {
    }
}
