/*
 * Reports whether the name of any font family installed on the system contains the given text,
 * reading the installed font collection fresh on each call.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace ValdaLor.Classes
{
    public class FontHelper
    {
        public static bool HasFont(string fontName)
        {
            InstalledFontCollection fontCollection = new InstalledFontCollection();
            FontFamily[] familys = fontCollection.Families;
            for (int i = 0; i < familys.Length; i++)
            {
                // The Contains check is a case-sensitive substring match, so "Arial" also matches
                // "Arial Black".
                if (familys[i].Name.Contains(fontName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
