using System.Collections.Generic;

namespace ValdaLor.Classes
{
    /// <summary>
    /// The user of the program. CurrentUser is the one logged in; until the login it is an empty
    /// user with ID 0. ID 1 is the administrator, who has every access.
    /// </summary>
    public class User
    {
        public static User CurrentUser = new User();

        public int ID;
        public string FirstName = "";
        public string LastName = "";
        /// <summary>
        /// The user's access to each form, by the form's tag.
        /// </summary>
        public List<UserAccess> AccessList = new List<UserAccess>();
    }

    /// <summary>
    /// Permission groups that the main window asks the user for.
    /// </summary>
    public enum UGPerms
    {
        Settings, All_Asset, None, Manage_Facotr
    }
}
