/*
 * Declares a class that has only an empty parameterless constructor and no other members.
 */
using System.Resources;

namespace ValdaLor.Classes
{
    public class Language
    {
        public Language()
        {
        }
    }
}
