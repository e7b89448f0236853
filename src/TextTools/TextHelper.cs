using System;
using DateFormat;

namespace TextTools
{
    /// <summary>
    /// The same helpers as DateFormat.PersianDateHelper under other names (the printers in
    /// ReceiptPrinting and Reporting call these where their twins call PersianDateHelper): joined to it.
    /// </summary>
    public static class TextHelper
    {
        public static string Encode(string text)
        {
            return PersianDateHelper.FormatNumberByLanguage(text);
        }

        public static string EncodeText(string text)
        {
            return PersianDateHelper.FormatNumberByLanguage(text);
        }

        public static string PrepareText(string text)
        {
            return PersianDateHelper.FormatNumberForDisplaySlash(text);
        }

        public static string EncodeLines(string text)
        {
            return PersianDateHelper.ToPersianDigits(text);
        }

        public static bool IsEmpty(string value)
        {
            return PersianDateHelper.IsHolidayName(value);
        }

        public static string FormatDate(DateTime date)
        {
            return PersianDateHelper.FormatDateByLanguage(date);
        }

        public static string ToLocalDate(DateTime date)
        {
            return PersianDateHelper.FormatPersianDateNumeric(date);
        }
    }
}
