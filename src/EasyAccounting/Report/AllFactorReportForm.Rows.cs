/*
 * Declares three private data types nested in the report form: a wide value-type row carrying one
 * accounting entry's period, account, posting and amount fields, and two small display items whose
 * text form is a single field. Nothing here computes; the types only hold data.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace EasyAccounting.Report
{
    public partial class AllFactorReportForm : LocalForm
    {

        /// <summary>
        /// Because this is a struct, each assignment or argument pass copies every field, so
        /// editing a copy leaves the original row unchanged.
        /// </summary>
        private struct AccountingEntry
        {
            public DateTime PeriodStart;
            public DateTime PeriodEnd;
            public string AccountCode;
            public string AccountName;
            public string Category;
            public string Description;
            public DateTime PostingDate;
            public string Reference;
            public string ExtraReference;
            public string Counterparty;
            public string Department;
            public string Project;
            public string Memo;
            public string Status;
            public string Branch;
            public string Owner;
            public double OpeningBalance;
            public double Debit;
            public double Credit;
            public string Notes;
            public double Discount;
            public double Tax;
            public double Total;
            public double Budget;
            public double ClosingBalance;
            public string Code;
            public string Caption;
        }
        private class ReportLabel
        {
            public int Number;
            public string Label;
            public override string ToString()
            {
                // Any ToString-based display shows the Label text rather than the type name, and a
                // null Label yields null.
                return Label;
            }
        }
        private struct ComboItem
        {
            public int Rank;
            public string Title;
            public int Count;
            public string Remark;
            public override string ToString()
            {
                // Only Title appears in the text form, so Rank, Count and Remark stay hidden
                // wherever the item is shown through ToString.
                return Title;
            }
        }
    }
}
