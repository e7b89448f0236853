namespace EasyAccounting.Framework
{
    /// <summary>
    /// The persons (customers and suppliers) that the documents name: tblCusts, the table that the financial list joins for a person's name.
    /// </summary>
    public class PersonListForm : TableListForm
    {
        public PersonListForm()
            : base("اشخاص", "tblCusts", "CustID", new[] { "StfName" }, new[] { "نام" }, new bool[1])
        {
        }
    }
}
