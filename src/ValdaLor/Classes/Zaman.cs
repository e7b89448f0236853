using System;
using System.Globalization;
using DateFormat;

namespace ValdaLor.Classes
{
    /// <summary>
    /// Shamsi and Qamari (Hijri) dates for the clock and date tools.
    /// </summary>
    public static class Zaman
    {
        static readonly HijriCalendar hijri = new HijriCalendar();
        static readonly string[] qamariDays = { "الأحد", "الإثنين", "الثلاثاء", "الأربعاء", "الخميس", "الجمعة", "السبت" };
        static readonly string[] qamariMonths = { "محرم", "صفر", "ربیع الاول", "ربیع الثانی", "جمادی الاول", "جمادی الثانی", "رجب", "شعبان", "رمضان", "شوال", "ذی القعده", "ذی الحجه" };

        public static string GetPersianShortDate(DateTime date)
        {
            return PersianDateHelper.FormatPersianDateNumeric(date);
        }

        public static string GetPersianDayOfWeek(DateTime date)
        {
            return PersianDateHelper.GetPersianWeekdayName(date);
        }

        /// <summary>
        /// Arabic name of the weekday, shown beside the Qamari date.
        /// </summary>
        public static string GetQamariDay(DateTime date)
        {
            return qamariDays[(int)date.DayOfWeek];
        }

        /// <summary>
        /// Qamari date with the month's name, e.g. "10 رمضان 1445".
        /// </summary>
        public static string GetLongQamariDate(DateTime date)
        {
            return hijri.GetDayOfMonth(date) + " " + qamariMonths[hijri.GetMonth(date) - 1] + " " + hijri.GetYear(date);
        }
    }
}
