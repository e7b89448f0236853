namespace EasyAccounting.Products
{
    /// <summary>
    /// The product sub-list that the main menu opens: the sub-group tree of Framework.SubListForm.
    /// </summary>
    public class SubListForm : Framework.SubListForm
    {
    }
}
