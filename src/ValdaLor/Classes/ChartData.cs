using System;

namespace ValdaLor.Classes
{
    /// <summary>
    /// One point of a report chart: its amount and the label it is drawn under. The chart's period
    /// says which label is read: date (1), month (2), season (3), year (4) or free text (5).
    /// </summary>
    public class ChartData
    {
        public DateTime date;
        public int month;
        public int season;
        public int year;
        public string text = "";
        public double amount;
    }
}
