using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Forms;
using PrintFormatting;
using DateFormat;
using DataAccess;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The invoices of one type for a date range: the detailed report (GenerateReport, its columns
    /// and SQL as the code gives them) or the summary (GenerateSummaryReport, one row an invoice
    /// with its amount and the total), both built by ReceiptFormatter into previewBrowser.
    /// </summary>
    public partial class AllFactorReportForm : LocalForm
    {
        // The invoice type the report is for.
        private DocTypes docType;
        // The captions, rows and totals row of the report last built.
        private List<string> checkedItemNames;
        private List<string[]> reportRows;
        private string[] reportTotal;
        // Whether account 1 and account 2 are reported in detail.
        private bool Asc1Detail;
        private bool Asc2Detail;

        public AllFactorReportForm(DocTypes docType)
        {
            InitializeComponent();
            this.docType = docType;
            this.Text = this.BuildReportHeader();
            // Index 0 of each account combo is "all", no filter.
            this.account1Combo.Items.Add(new ComboItem { Rank = 0, Title = "همه" });
            this.account2Combo.Items.Add(new ComboItem { Rank = 0, Title = "همه" });
            this.account3Combo.Items.Add(new ComboItem { Rank = 0, Title = "همه" });
            this.account1Combo.SelectedIndex = this.account2Combo.SelectedIndex = this.account3Combo.SelectedIndex = 0;
            this.orientationBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The title of the account whose code is given, from the account combos, or "".
        /// </summary>
        private string GetAccountTitle(string code)
        {
            foreach (System.Windows.Forms.ComboBox combo in new[] { this.account1Combo, this.account2Combo, this.account3Combo })
            {
                foreach (ComboItem item in combo.Items)
                {
                    if (item.Rank > 0 && item.Rank.ToString() == code)
                    {
                        return item.Title;
                    }
                }
            }
            return "";
        }

        // The returns are named as their lists name them (FactorListForm's titles).
        private string BuildReportHeader()
        {
            switch (this.docType)
            {
                case DocTypes.BuyFactor:
                    return "گزارش فاکتورهای خرید";
                case DocTypes.SellFactor:
                    return "گزارش فاکتورهای فروش";
                case DocTypes.PreSellFactor:
                    return "گزارش پیش فاکتورهای فروش";
                case DocTypes.BackFactor:
                    return "گزارش فاکتورهای برگشت از خرید";
                case DocTypes.ReturnFactor:
                    return "گزارش فاکتورهای برگشت از فروش";
                default:
                    return "گزارش فاکتورها";
            }
        }

        // The detailed report reads its columns by name from the rows of its query.
        private string GetSelectColumns()
        {
            return "*";
        }

        private string GetFactorSelectColumns()
        {
            return "*";
        }

        // The detailed report's query ends in its own condition; nothing more is added to it.
        private string GetFilterClause()
        {
            return "";
        }

        /// <summary>
        /// The status of an invoice that has no balance wording: its status, then its unit when it
        /// has one.
        /// </summary>
        private string BuildStatusText(string status, string unit)
        {
            if (unit == "")
            {
                return status;
            }
            return status + " " + unit;
        }

        /// <summary>
        /// One row an invoice of the type, in date order: its number, date, person and amount, with
        /// the total, from the invoices of the type's list (Factors); the invoices report
        /// (DocTypes.Factor) reads the sale invoices.
        /// </summary>
        private void GenerateSummaryReport()
        {
            DocTypes kind = this.docType == DocTypes.Factor ? DocTypes.SellFactor : this.docType;
            DateTime? fromValue = this.fromDate.Value;
            DateTime? toValue = this.toDate.Value;
            string reportTitle = this.BuildReportHeader();
            if (fromValue.HasValue)
            {
                reportTitle += " از " + PersianDateHelper.FormatDateByLanguage(fromValue.Value);
            }
            if (toValue.HasValue)
            {
                reportTitle += " تا " + PersianDateHelper.FormatDateByLanguage(toValue.Value);
            }
            this.checkedItemNames = new List<string> { "ردیف", "شماره فاکتور", "تاریخ فاکتور", "شخص", "مبلغ فاکتور" };
            this.reportRows = new List<string[]>();

            ValdaLor.Code.Utils.OpenConnection();
            string query = "SELECT Factors.FactorNo, Factors.DocDate AS FactorDate, tblCusts.StfName AS PersonName, Factors.FactorSumAll AS FactorSum FROM Factors LEFT JOIN tblCusts ON Factors.CustID = tblCusts.CustID WHERE Factors.FactorKind = ? ORDER BY Factors.DocDate, Factors.FactorNo";
            OleDbCommand command = ValdaLor.Code.Utils.GetDateCmd(query, "Factors.DocDate", fromValue, toValue);
            // The kind's placeholder comes before the dates.
            command.Parameters.Insert(0, new OleDbParameter { Value = (int)kind });
            OleDbDataReader reader = command.ExecuteReader();
            double sum = 0;
            while (reader.Read())
            {
                double factorSum = double.Parse(reader["FactorSum"].ToString());
                this.reportRows.Add(new string[]
                {
                    (this.reportRows.Count + 1).ToString(),
                    reader["FactorNo"].ToString(),
                    PersianDateHelper.FormatDateByLanguage((DateTime)reader["FactorDate"]),
                    reader["PersonName"].ToString(),
                    ValdaLor.Code.Utils.ToNumberString(factorSum, true)
                });
                sum += factorSum;
            }
            reader.Close();
            DataHelper.MainConnection.Close();

            this.reportTotal = new string[] { "جمع کل", ValdaLor.Code.Utils.ToNumberString(sum, true) };
            this.previewBrowser.Refresh();
            this.previewBrowser.DocumentText = ReceiptFormatter.BuildItemTableWithNotes(reportTitle, this.checkedItemNames, this.reportRows, this.reportTotal, this.orientationBox.SelectedIndex != 1, null);
        }
    }
}
