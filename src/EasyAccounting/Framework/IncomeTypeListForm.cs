namespace EasyAccounting.Framework
{
    /// <summary>
    /// The kinds of income that income documents name: the rows of tblCustIncomes (joined by the cost and income lists) of kind 1.
    /// </summary>
    public class IncomeTypeListForm : TableListForm
    {
        public IncomeTypeListForm()
            : base("انواع درآمد", "tblCustIncomes", "InCostID", new[] { "InCostName" }, new[] { "نوع درآمد" }, new bool[1], "InCostKind", 1)
        {
        }
    }
}
