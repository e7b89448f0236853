using Strings;

namespace EasyAccounting.InventoryManagement
{
    /// <summary>
    /// The program's numbered texts and words, a table that is not in the repository: like the
    /// hidden strings (StringLookup), an item gives the digits of its number.
    /// </summary>
    public static class Internal
    {
        public static class Text
        {
            public static string Item16 => StringLookup.Lookup(16);
            public static string Item17 => StringLookup.Lookup(17);
            public static string Item19 => StringLookup.Lookup(19);
            public static string Item20 => StringLookup.Lookup(20);
            public static string Item21 => StringLookup.Lookup(21);
            public static string Item90 => StringLookup.Lookup(90);
            public static string Item107 => StringLookup.Lookup(107);
            public static string Item108 => StringLookup.Lookup(108);
            public static string Item109 => StringLookup.Lookup(109);
            public static string Item110 => StringLookup.Lookup(110);
            public static string Item111 => StringLookup.Lookup(111);
            public static string Item131 => StringLookup.Lookup(131);
            public static string Item146 => StringLookup.Lookup(146);
            public static string Item322 => StringLookup.Lookup(322);
        }

        public static class Word
        {
            public static string Item17 => StringLookup.Lookup(17);
            public static string Item18 => StringLookup.Lookup(18);
        }
    }
}
