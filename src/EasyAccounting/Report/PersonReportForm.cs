using System;
using System.Collections.Generic;

namespace EasyAccounting.Report
{
    /// <summary>
    /// What each person paid in and was paid in a date range, from the received and paid documents
    /// and the people they name; the remainder is what was paid to the person less what was received.
    /// </summary>
    public class PersonReportForm : DateReportForm
    {
        public PersonReportForm()
            : base("گزارش اشخاص", "نام", "دریافت", "پرداخت", "مانده")
        {
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            var sums = new SortedDictionary<int, double[]>();
            var names = new Dictionary<int, string>();
            foreach (string table in new[] { "tblReceived", "tblPays" })
            {
                int side = table == "tblReceived" ? 0 : 1;
                ReadRows("SELECT tblCusts.CustID, tblCusts.StfName, SUM(" + table + ".MainRls) AS Total FROM " + table + " INNER JOIN tblCusts ON " + table + ".CustID = tblCusts.CustID GROUP BY tblCusts.CustID, tblCusts.StfName", table + ".CreDate", from, to, r =>
                {
                    int id = (int)r["CustID"];
                    if (!sums.ContainsKey(id))
                        sums[id] = new double[2];
                    names[id] = r["StfName"].ToString();
                    sums[id][side] = Amount(r["Total"]);
                });
            }
            foreach (var person in sums)
                AddRow(person.Value[1] - person.Value[0], names[person.Key], Money(person.Value[0]), Money(person.Value[1]), Money(person.Value[1] - person.Value[0]));
        }
    }
}
