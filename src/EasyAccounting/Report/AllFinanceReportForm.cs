/*
 * Lists the documents of one financial kind in a date range: the constructor picks by kind the
 * table and the people it joins, and FillRows runs that query through DateReportForm's ReadRows on
 * CreDate, one row a document.
 */
using System;
using ValdaLor.Code;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The documents of one financial kind (received, paid, fund deposits or fund withdrawals) in a
    /// date range, from the tables and people that the financial lists read.
    /// </summary>
    public class AllFinanceReportForm : DateReportForm
    {
        private readonly string query;

        public AllFinanceReportForm(DocTypes docType)
            : base(Title(docType), "شماره", "شرح", "تاریخ", "نام", "مبلغ")
        {
            switch (docType)
            {
                case DocTypes.Received:
                case DocTypes.Pay:
                    string table = docType == DocTypes.Received ? "tblReceived" : "tblPays";
                    query = "SELECT " + table + ".*, tblCusts.StfName FROM " + table + " LEFT OUTER JOIN tblCusts ON " + table + ".CustID = tblCusts.CustID ORDER BY " + table + ".CreDate";
                    break;
                default:
                    // Every kind but Received and Pay lands here: Fund reads tblFundDocs and any
                    // other kind tblHarvestDocs, joined to the fund members instead of the
                    // customers.
                    table = docType == DocTypes.Fund ? "tblFundDocs" : "tblHarvestDocs";
                    query = "SELECT " + table + ".*, tblFundMembers.StfName FROM " + table + " LEFT OUTER JOIN tblFundMembers ON " + table + ".MemberID = tblFundMembers.MemberID ORDER BY " + table + ".CreDate";
                    break;
            }
        }

        /// <summary>
        /// For any kind not named, the caption falls back to the withdrawals one.
        /// </summary>
        private static string Title(DocTypes docType)
        {
            switch (docType)
            {
                case DocTypes.Received:
                    return "گزارش دریافت ها";
                case DocTypes.Pay:
                    return "گزارش پرداخت ها";
                case DocTypes.Fund:
                    return "گزارش صندوق قرض الحسنه";
                default:
                    return "گزارش برداشت های صندوق قرض الحسنه";
            }
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            // MainRls goes in twice, as the number that the sum adds and as the formatted last
            // cell, in the base columns' order.
            ReadRows(query, "CreDate", from, to, r => AddRow(Amount(r["MainRls"]), r["ID"].ToString(), r["DocName"].ToString(), Date(r["CreDate"]), r["StfName"].ToString(), Money(r["MainRls"])));
        }
    }
}
