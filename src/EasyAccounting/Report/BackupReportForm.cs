using System;
using DateFormat;
using ValdaLor.Classes;

namespace EasyAccounting.Report
{
    /// <summary>The backups of a date range: the log rows that a backup writes (type 1), with their user.</summary>
    public class BackupReportForm : DateReportForm
    {
        public BackupReportForm()
            : base("گزارش پشتیبان گیری", "زمان", "نوع پشتیبان", "محل", "کاربر")
        {
            HasSum = false;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            foreach (Log log in Log.GetList(EasyAccounting.Data.Constants.LogDateAndTimeField, true, from, to, null))
                if (log.Type == 1)
                    AddRow(0, PersianDateHelper.FormatDateTimeByLanguage(log.DateAndTime), log.Name, log.Desc, log.UserFullName);
        }
    }
}
