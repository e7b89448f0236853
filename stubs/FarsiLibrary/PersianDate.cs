// Stands in for FarsiLibrary.Utils of the third-party Persian date library FarsiLibrary (no
// registry serves it): only the Persian date text that the date picker below reads and writes.
using System;
using System.Globalization;

namespace FarsiLibrary.Utils
{
    internal static class PersianDate
    {
        private static readonly PersianCalendar calendar = new PersianCalendar();

        /// <summary>The date as Persian year/month/day, e.g. 2024-07-22 as "1403/05/01".</summary>
        public static string ToText(DateTime date)
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", calendar.GetYear(date), calendar.GetMonth(date), calendar.GetDayOfMonth(date));
        }

        /// <summary>Reads Persian year/month/day text; null when it is empty or no such day.</summary>
        public static DateTime? Parse(string text)
        {
            string[] parts = text.Split('/', '-', '.');
            int year, month, day;
            if (parts.Length != 3 || !int.TryParse(parts[0], out year) || !int.TryParse(parts[1], out month) || !int.TryParse(parts[2], out day))
                return null;
            try
            {
                return calendar.ToDateTime(year, month, day, 0, 0, 0, 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }
    }
}
