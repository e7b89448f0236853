namespace EasyAccounting.Tools
{
    /// <summary>
    /// The telephone book: names and mobile numbers of tblStaffs, where the text messages take the numbers from.
    /// </summary>
    public class TellListForm : EasyAccounting.Framework.TableListForm
    {
        public TellListForm()
            : base("دفترچه تلفن", "tblStaffs", "StfID", new[] { "StfName", "StfMobile" }, new[] { "نام", "تلفن همراه" }, new bool[2])
        {
        }
    }
}
