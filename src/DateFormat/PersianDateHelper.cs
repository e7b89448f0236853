using System;
using System.Globalization;
using System.Text;

namespace DateFormat
{
    /// <summary>
    /// Shamsi (Persian) dates, Persian/English digits and the display forms of numbers and dates
    /// that the screens and printed pages use. Language 1 is English (Latin digits, Gregorian
    /// dates); any other value is Persian, as in DisplayInfo.
    /// </summary>
    public static class PersianDateHelper
    {
        /// <summary>Display languages of numbers and dates: the program's display settings.</summary>
        public static int NumberLanguage => ValdaLor.Code.Utils.DisplayData.NumberLanguage;
        public static int DateLanguage => ValdaLor.Code.Utils.DisplayData.DateLanguage;

        static readonly PersianCalendar persian = new PersianCalendar();
        static readonly string[] weekdays = { "یکشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه", "شنبه" };
        static readonly string[] seasons = { "بهار", "تابستان", "پاییز", "زمستان" };
        static readonly string[] gregorianSeasons = { "Winter", "Spring", "Summer", "Autumn" };

        public static string ToPersianDigits(string text)
        {
            StringBuilder sb = new StringBuilder(text);
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] >= '0' && sb[i] <= '9')
                    sb[i] = (char)('۰' + (sb[i] - '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Persian (U+06F0..) and Arabic (U+0660..) digits become Latin digits.
        /// </summary>
        public static string ToEnglishDigits(string text)
        {
            StringBuilder sb = new StringBuilder(text);
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] >= '۰' && sb[i] <= '۹')
                    sb[i] = (char)('0' + (sb[i] - '۰'));
                else if (sb[i] >= '٠' && sb[i] <= '٩')
                    sb[i] = (char)('0' + (sb[i] - '٠'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Digits in the language of numbers; everything else is left as it is.
        /// </summary>
        public static string FormatNumberByLanguage(string text)
        {
            if (NumberLanguage == 1)
                return ToEnglishDigits(text);
            return ToPersianDigits(text);
        }

        /// <summary>
        /// As FormatNumberByLanguage, and the decimal point follows the language too: '.' in
        /// English, '/' in Persian (as MainSettingsForm.ToNumberString does).
        /// </summary>
        public static string FormatNumberForDisplaySlash(string text)
        {
            if (NumberLanguage == 1)
                return ToEnglishDigits(text).Replace('/', '.');
            return ToPersianDigits(text).Replace('.', '/');
        }

        /// <summary>
        /// Arabic yeh and kaf become the Persian letters and digits become Latin, so that texts
        /// typed either way compare equal in searches.
        /// </summary>
        public static string NormalizePersianText(string text)
        {
            return ToEnglishDigits(text).Replace('ي', 'ی').Replace('ك', 'ک');
        }

        /// <summary>
        /// True when a printed value is empty or zero, i.e. its column or line has nothing to show.
        /// Grouping commas, '/' as decimal point and a trailing or leading minus are read.
        /// </summary>
        public static bool IsHolidayName(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return true;
            double number;
            string text = ToEnglishDigits(value).Replace(",", "").Replace('/', '.').Trim().Trim('-');
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number == 0;
        }

        /// <summary>
        /// Shamsi date as yyyy/MM/dd with Latin digits; 2024-03-20 gives 1403/01/01.
        /// </summary>
        public static string FormatPersianDateNumeric(DateTime date)
        {
            return persian.GetYear(date).ToString("0000") + "/" + persian.GetMonth(date).ToString("00") + "/" + persian.GetDayOfMonth(date).ToString("00");
        }

        /// <summary>
        /// Shamsi date with the month's name: 2024-03-20 gives "1 فروردین 1403".
        /// </summary>
        public static string FormatPersianDateWords(DateTime date)
        {
            return persian.GetDayOfMonth(date) + " " + SpellHundredsWithTens(persian.GetMonth(date)) + " " + persian.GetYear(date);
        }

        public static string GetPersianWeekdayName(DateTime date)
        {
            return weekdays[(int)date.DayOfWeek];
        }

        /// <summary>
        /// yyyy/MM/dd in the date language: Gregorian for 1, Shamsi otherwise.
        /// </summary>
        public static string FormatDateByLanguage(DateTime date)
        {
            if (DateLanguage == 1)
                return date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            return FormatPersianDateNumeric(date);
        }

        public static string FormatDateTimeByLanguage(DateTime date)
        {
            return FormatDateByLanguage(date) + " " + FormatTimeOfDay(date);
        }

        public static string FormatTimeOfDay(DateTime date)
        {
            return date.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The body of a Jet date literal (#MM/dd/yyyy#), which Jet reads month first.
        /// </summary>
        public static string FormatMonthDayYear(DateTime date)
        {
            return date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a stored Gregorian date whatever the current culture (Persian digits too); text
        /// that is no date throws FormatException, which callers catch.
        /// </summary>
        public static DateTime ParseGregorianDateSafe(string text)
        {
            return DateTime.Parse(ToEnglishDigits(text), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An amount with grouping commas and up to two decimals, in the language of numbers:
        /// -1250.5 gives "-۱,۲۵۰/۵" in Persian.
        /// </summary>
        public static string FormatMoneyAmount(double amount)
        {
            return FormatNumberForDisplaySlash(amount.ToString("#,0.##", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Name of a Gregorian month (1-12), for charts by month in the Gregorian date language.
        /// </summary>
        public static string SpellHundredsGroup(int month)
        {
            return CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month);
        }

        /// <summary>
        /// Name of a Shamsi month (1-12), for charts by month in the Persian date language.
        /// </summary>
        public static string SpellHundredsWithTens(int month)
        {
            return new NumberWords.DateWordConverter().MonthName(month.ToString("00"));
        }

        /// <summary>
        /// Name of a Gregorian season (quarter 1-4: winter first), for charts by season.
        /// </summary>
        public static string SpellTwoDigitNumber(int season)
        {
            return gregorianSeasons[season - 1];
        }

        /// <summary>
        /// Name of a Shamsi season (1-4: spring first), for charts by season.
        /// </summary>
        public static string SpellTensDigitNumber(int season)
        {
            return seasons[season - 1];
        }
    }
}
