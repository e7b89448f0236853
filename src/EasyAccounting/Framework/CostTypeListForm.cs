namespace EasyAccounting.Framework
{
    /// <summary>
    /// The kinds of cost that cost documents name: the rows of tblCustIncomes (joined by the cost and income lists) of kind 0.
    /// </summary>
    public class CostTypeListForm : TableListForm
    {
        public CostTypeListForm()
            : base("انواع هزینه", "tblCustIncomes", "InCostID", new[] { "InCostName" }, new[] { "نوع هزینه" }, new bool[1], "InCostKind", 0)
        {
        }
    }
}
