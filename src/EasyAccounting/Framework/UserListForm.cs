namespace EasyAccounting.Framework
{
    /// <summary>
    /// The program's users, with the name and password that the login checks (tblUsers).
    /// </summary>
    public class UserListForm : TableListForm
    {
        public UserListForm()
            : base("کاربران", "tblUsers", "UserID", new[] { "UserName", "FirstName", "LastName", "UserPass" }, new[] { "نام کاربری", "نام", "نام خانوادگی", "رمز عبور" }, new bool[4])
        {
        }
    }
}
