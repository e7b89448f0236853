// Stand-in for the program's hidden string table, which is not in the repository.
// It decodes nothing: a key always gives its own decimal digits, so a hidden caption shows digits
// and hidden SQL fails where it runs. This is expected.
namespace Strings
{
    public static class StringLookup
    {
        public static string Lookup(int key)
        {
            return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
