namespace EasyAccounting.Framework
{
    /// <summary>The units of measure that products name by products.uid.</summary>
    public class UnitListForm : TableListForm
    {
        public UnitListForm()
            : base("واحدها", "units", "id", new[] { "title" }, new[] { "نام واحد" }, new[] { false })
        {
        }
    }
}
