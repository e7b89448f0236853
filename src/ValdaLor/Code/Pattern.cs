using System;
using System.Data.OleDb;
using System.Globalization;
using DataAccess;

namespace ValdaLor.Code
{
    /// <summary>
    /// A document numbering pattern. PatternCode lays out the number: yyyy, yy, MM and dd stand for
    /// the Persian date, and the rest is a custom number format of the counter (each 0 a digit of
    /// it, other characters as written). The first digit of ResetCode tells when the counter
    /// starts again: 0 daily, 1 to 3 each Persian week, month or year, 4 to 6 each Gregorian week,
    /// month or year, 7 never.
    /// </summary>
    public class Pattern
    {
        public int ID;
        public string Name;
        public string ResetCode;
        public string PatternCode;
        public int Start;
        /// <summary>
        /// The last number used and its date, read with ReadDB; negative when not known.
        /// </summary>
        public int MaxNumber = -1;
        public DateTime MaxDate;
        public int TempNumber;

        public Pattern(int id, string name, string resetCode, string patternCode, int start)
        {
            ID = id;
            Name = name;
            ResetCode = resetCode;
            PatternCode = patternCode;
            Start = start;
        }

        public static int GetResetID(string resetCode)
        {
            return int.Parse(resetCode.Substring(0, 1));
        }

        public static string GetFactorNumber(DateTime date, int number, string patternCode)
        {
            PersianCalendar calendar = new PersianCalendar();
            string year = calendar.GetYear(date).ToString();
            string format = patternCode.Replace("yyyy", "'" + year + "'")
                .Replace("yy", "'" + year.Substring(2) + "'")
                .Replace("MM", "'" + calendar.GetMonth(date).ToString("00") + "'")
                .Replace("dd", "'" + calendar.GetDayOfMonth(date).ToString("00") + "'");
            return number.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Loads the stored patterns over the definitions of AppShell.AppSetup, by ID.
        /// </summary>
        public static void ReadDB()
        {
            Utils.OpenConnection();
            OleDbDataReader reader = new OleDbCommand("SELECT ID, ResetCode, PatternCode, Start, MaxNumber, MaxDate FROM tblPatterns", DataHelper.MainConnection).ExecuteReader();
            while (reader.Read())
            {
                Pattern pattern = Array.Find(AppShell.AppSetup.PatternDefinitions, p => p.ID == (int)reader["ID"]);
                if (pattern != null)
                {
                    pattern.ResetCode = reader["ResetCode"].ToString();
                    pattern.PatternCode = reader["PatternCode"].ToString();
                    pattern.Start = (int)reader["Start"];
                    pattern.MaxNumber = (int)reader["MaxNumber"];
                    pattern.MaxDate = reader["MaxDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["MaxDate"];
                }
            }
            reader.Close();
            DataHelper.MainConnection.Close();
        }
    }
}
