using EasyAccounting.Framework;

namespace EasyAccounting.Products
{
    /// <summary>The product groups: the groups of tblSubGroup that the sub-group tree (SubListForm) shows.</summary>
    public class GroupListForm : TableListForm
    {
        public GroupListForm()
            : base("گروه های کالا", "tblSubGroup", "ID", new[] { "GroupName" }, new[] { "نام گروه" }, new[] { false })
        {
        }
    }
}
