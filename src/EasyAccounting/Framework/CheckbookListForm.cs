namespace EasyAccounting.Framework
{
    /// <summary>
    /// The cheque books, whose IDs the cheques keep (easy_accounting_checks.Check_CheckBook_ID).
    /// </summary>
    public class CheckbookListForm : TableListForm
    {
        public CheckbookListForm()
            : base("دسته چک ها", "easy_accounting_checkbooks", "CheckBook_ID", new[] { "CheckBook_Number", "CheckBook_BankName" }, new[] { "شماره دسته چک", "بانک" }, new bool[2])
        {
        }
    }
}
