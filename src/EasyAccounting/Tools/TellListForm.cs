namespace EasyAccounting.Tools
{
    /// <summary>
    /// The telephone book: the persons (tblCusts) with their mobile numbers, which the text messages take (through tblStaffs).
    /// </summary>
    public class TellListForm : EasyAccounting.Framework.TableListForm
    {
        public TellListForm()
            : base("دفترچه تلفن", "tblCusts", "CustID", new[] { "StfName", "StfMobile" }, new[] { "نام", "تلفن همراه" }, new bool[2])
        {
        }
    }
}
