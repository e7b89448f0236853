namespace EasyAccounting.Assets
{
    /// <summary>
    /// The company's assets, kept in tblAssets.
    /// </summary>
    public class AssetListForm : EasyAccounting.Framework.TableListForm
    {
        public AssetListForm()
            : base("دارایی ها", "tblAssets", "AssetID", new[] { "AssetName", "AssetDesc" }, new[] { "نام دارایی", "توضیحات" }, new bool[2])
        {
        }
    }
}
