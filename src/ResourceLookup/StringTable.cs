// The same hidden string table as Strings.StringLookup, under another name: joined to it.
namespace ResourceLookup
{
    public static class StringTable
    {
        public static string GetString(int key)
        {
            return Strings.StringLookup.Lookup(key);
        }

        public static string Get(int key)
        {
            return Strings.StringLookup.Lookup(key);
        }
    }
}
