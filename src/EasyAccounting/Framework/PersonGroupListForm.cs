namespace EasyAccounting.Framework
{
    /// <summary>
    /// The groups of persons: the first-level rows of Group_Tbl, the groups that the receipt report offers.
    /// </summary>
    public class PersonGroupListForm : TableListForm
    {
        public PersonGroupListForm()
            : base("گروه های اشخاص", "Group_Tbl", "Code_Group", new[] { "Title_Group" }, new[] { "نام گروه" }, new bool[1], "Code_Group_Level", 1)
        {
        }
    }
}
