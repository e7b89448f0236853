using System;
using DateFormat;
using ValdaLor.Classes;

namespace EasyAccounting.Report
{
    /// <summary>What the users did in a date range: the log, with each row's user.</summary>
    public class UserLogReportForm : DateReportForm
    {
        public UserLogReportForm()
            : base("گزارش عملکرد کاربران", "زمان", "عنوان", "شرح", "کاربر")
        {
            HasSum = false;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            foreach (Log log in Log.GetList(EasyAccounting.Data.Constants.LogDateAndTimeField, true, from, to, null))
                AddRow(0, PersianDateHelper.FormatDateTimeByLanguage(log.DateAndTime), log.Name, log.Desc, log.UserFullName);
        }
    }
}
