using System;
using ValdaLor.Controls;

namespace ValdaLor.Classes
{
    /// <summary>
    /// The kinds of access to a form; one bit each, in the order of UserAccess.TypesEnable.
    /// </summary>
    [Flags]
    public enum AccessRules
    {
        View = 1,
        Add = 2,
        Edit = 4,
        Delete = 8
    }

    /// <summary>
    /// A form whose access is granted per user: its id, name, tag, title and the access level
    /// that it needs.
    /// </summary>
    public class AccessForm
    {
        public int Id;
        public string Name;
        public string Tag;
        public string Title;
        public int Level;

        public AccessForm(int id, string name, string tag, string title, int level)
        {
            Id = id;
            Name = name;
            Tag = tag;
            Title = title;
            Level = level;
        }
    }

    /// <summary>
    /// A user's access to one form: TypesEnable holds View, Add, Edit and Delete in the order of
    /// AccessRules. AccessForms lists the forms that access is given for (AppSetup fills it).
    /// </summary>
    public class UserAccess
    {
        public static AccessForm[] AccessForms;

        public string FormTag;
        public bool[] TypesEnable = new bool[4];

        /// <summary>
        /// The current user's access to the form with this tag; none is given when the user's list
        /// has no entry for it.
        /// </summary>
        public static UserAccess GetFromTag(string tag)
        {
            UserAccess access = User.CurrentUser.AccessList.Find(a => a.FormTag == tag);
            return access ?? new UserAccess { FormTag = tag };
        }

        /// <summary>
        /// True when every kind of access in rules is enabled; the administrator has them all. When
        /// one is missing and showMsg is set, the user is told.
        /// </summary>
        public bool HasAccess(AccessRules rules, bool showMsg)
        {
            bool allowed = User.CurrentUser.ID == 1;
            if (!allowed)
            {
                allowed = true;
                for (int i = 0; i < TypesEnable.Length; i++)
                {
                    if (((int)rules & (1 << i)) != 0 && !TypesEnable[i])
                    {
                        allowed = false;
                    }
                }
            }
            if (!allowed && showMsg)
            {
                MessageBoxFa.Show("شما دسترسی لازم برای این عملیات را ندارید", "دسترسی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
            return allowed;
        }
    }
}
