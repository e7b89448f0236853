using System;
using DateFormat;

namespace EasyAccounting
{
    /// <summary>
    /// The older screens' names for DateFormat.PersianDateHelper's digits and Shamsi dates: joined to it.
    /// </summary>
    public static class Farsi
    {
        public static string EnToFa(string text)
        {
            return PersianDateHelper.ToPersianDigits(text);
        }

        public static string GetShortShamsiDate(DateTime date)
        {
            return PersianDateHelper.FormatPersianDateNumeric(date);
        }

        public static string GetLongShamsiDate(DateTime date)
        {
            return PersianDateHelper.FormatPersianDateWords(date);
        }
    }
}
