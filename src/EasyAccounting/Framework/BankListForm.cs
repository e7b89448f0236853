namespace EasyAccounting.Framework
{
    /// <summary>
    /// The banks that the receipts name (Banks_Tbl, the table that the receipt report joins).
    /// </summary>
    public class BankListForm : TableListForm
    {
        public BankListForm()
            : base("بانک ها", "Banks_Tbl", "Bank_Id", new[] { "Bank_Name" }, new[] { "نام بانک" }, new bool[1])
        {
        }
    }
}
