using System;

namespace EasyAccounting.Report
{
    /// <summary>The creditor and debtor accounts of a date range, from the table that their lists share.</summary>
    public class CreditorDebtorReportForm : DateReportForm
    {
        public CreditorDebtorReportForm()
            : base("گزارش بدهکاران و بستانکاران", "شماره", "نام و نام خانوادگی", "تاریخ", "موبایل", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT * FROM tblCredsDebs ORDER BY CreDate", "CreDate", from, to, r => AddRow(Amount(r["MainRls"]), r["ID"].ToString(), r["DocName"].ToString(), Date(r["CreDate"]), r["StfMobile"].ToString(), Money(r["MainRls"])));
        }
    }
}
