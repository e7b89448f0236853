using System;
using System.Collections.Generic;

namespace EasyAccounting.Report
{
    /// <summary>
    /// What went into and out of each bank in a date range: the received and paid documents that
    /// name the bank (its name, which the entry form keeps in BankAccNo).
    /// </summary>
    public class BankReportForm : DateReportForm
    {
        public BankReportForm()
            : base("گزارش بانک ها", "بانک", "واریز", "برداشت", "مانده")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            var accounts = new SortedDictionary<string, double[]>();
            foreach (string table in new[] { "tblReceived", "tblPays" })
            {
                int side = table == "tblReceived" ? 0 : 1;
                ReadRows("SELECT BankAccNo, SUM(MainRls) AS Total FROM " + table + " WHERE BankAccNo <> '' GROUP BY BankAccNo", "CreDate", from, to, r =>
                {
                    string account = r["BankAccNo"].ToString();
                    if (!accounts.ContainsKey(account))
                        accounts[account] = new double[2];
                    accounts[account][side] = Amount(r["Total"]);
                });
            }
            foreach (var account in accounts)
                AddRow(account.Value[0] - account.Value[1], account.Key, Money(account.Value[0]), Money(account.Value[1]), Money(account.Value[0] - account.Value[1]));
        }
    }
}
