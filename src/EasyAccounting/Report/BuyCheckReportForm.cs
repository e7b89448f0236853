using System;

namespace EasyAccounting.Report
{
    /// <summary>The paid cheques of a date range (the debit side of the cheques that ValdaLor.Classes.Check keeps), by their date.</summary>
    public class BuyCheckReportForm : DateReportForm
    {
        public BuyCheckReportForm()
            : base("گزارش چک پرداختی", "شماره", "تاریخ", "نام", "بانک", "وضعیت", "مبلغ")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT * FROM easy_accounting_checks WHERE Financial_DebtorFinanceID IS NOT NULL ORDER BY Check_IssueDate", "Check_IssueDate", from, to,
                r => AddRow(Amount(r["Check_Price"]), r["Check_Number"].ToString(), Date(r["Check_IssueDate"]), r["Debtor_PersonName"].ToString(), r["Check_BankName"].ToString(), r["Check_Status"].ToString(), Money(r["Check_Price"])));
        }
    }
}
