using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ChartReportPrinting;
using DataAccess;
using DateFormat;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The plain report of a date range that the report forms share: the period and the two dates on
    /// the tool strip, the rows of the range in the list with their count and sum below, and the
    /// print button, which shows the rows in ReportPrinter's table report.
    /// </summary>
    public abstract class DateReportForm : LocalForm
    {
        /// <summary>
        /// The financial documents as entries of the cash book: money in is Debit, money out Credit; CustID is 0 where no person is named.
        /// Account is the document's own account: its person, else its income or cost kind, else its kind of document (the fund's
        /// deposits and withdrawals the fund). Through is the cash or bank that the money moved through: the bank that the
        /// document names, a bank when it is linked to a bank account, else the cash.
        /// </summary>
        protected const string EntriesTable = "("
            + "SELECT CreDate, 'دریافت' AS Kind, ID, DocName, CustID, MainRls AS Debit, 0 AS Credit, " + PersonAccount + "tblReceived.CustID), 'دریافت') AS Account, " + Through + " AS Through FROM tblReceived"
            + " UNION ALL SELECT CreDate, 'پرداخت', ID, DocName, CustID, 0, MainRls, " + PersonAccount + "tblPays.CustID), 'پرداخت'), " + Through + " FROM tblPays"
            + " UNION ALL SELECT CreDate, 'درآمد', ID, DocName, 0, MainRls, 0, " + KindAccount + "tblIncomes.InCostID), 'درآمد'), " + Through + " FROM tblIncomes"
            + " UNION ALL SELECT CreDate, 'هزینه', ID, DocName, 0, 0, MainRls, " + KindAccount + "tblCosts.InCostID), 'هزینه'), " + Through + " FROM tblCosts"
            + " UNION ALL SELECT CreDate, 'صندوق قرض الحسنه', ID, DocName, 0, MainRls, 0, 'صندوق قرض الحسنه', " + Through + " FROM tblFundDocs"
            + " UNION ALL SELECT CreDate, 'برداشت صندوق', ID, DocName, 0, 0, MainRls, 'صندوق قرض الحسنه', " + Through + " FROM tblHarvestDocs"
            + " UNION ALL SELECT CreDate, 'حقوق و دستمزد', ID, DocName, 0, 0, MainRls, 'حقوق و دستمزد', " + Through + " FROM tblWages) AS Entries";

        // The account of a document that names a person or a kind: its name, looked up by the id that the document's part
        // closes the lookup with, else the text after it.
        private const string PersonAccount = "IIF(CustID > 0, (SELECT StfName FROM tblCusts WHERE tblCusts.CustID = ";
        private const string KindAccount = "IIF(InCostID > 0, (SELECT InCostName FROM tblCustIncomes WHERE tblCustIncomes.InCostID = ";
        private const string Through = "IIF(BankAccNo <> '', BankAccNo, IIF(LnkDocName = '" + ValdaLor.Classes.Constants.DocLinks.Bankdesk + "', 'بانک', 'صندوق'))";

        /// <summary>
        /// The entries posted on both sides: each document to its own account and, the other way, to the cash or bank it
        /// moved through (money received is the cash's debit and the payer's credit), so the debits equal the credits.
        /// </summary>
        protected const string PostingsTable = "(SELECT CreDate, Account, Credit AS Debit, Debit AS Credit FROM " + EntriesTable
            + " UNION ALL SELECT CreDate, Through, Debit, Credit FROM " + EntriesTable + ") AS Postings";

        protected const string EntriesQuery = "SELECT * FROM " + EntriesTable;

        /// <summary>The entries with the name of the person that each names.</summary>
        protected const string PersonEntriesQuery = "SELECT Entries.*, tblCusts.StfName FROM " + EntriesTable + " LEFT JOIN tblCusts ON Entries.CustID = tblCusts.CustID";

        protected readonly ToolStrip TSMain = new ToolStrip { RightToLeft = RightToLeft.Yes };
        protected readonly ToolStripComboBox ToolCmbPeriod = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        protected internal readonly ToolStripEasyDateTime ToolNumDatePrev = new ToolStripEasyDateTime { RightToLeft = RightToLeft.No };
        protected internal readonly ToolStripEasyDateTime ToolNumDateSlide = new ToolStripEasyDateTime { RightToLeft = RightToLeft.No };
        protected readonly ListView LVData = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, RightToLeftLayout = true };
        private readonly StatusStrip SSMain = new StatusStrip();
        private readonly ToolStripStatusLabel TSSLCount = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel TSSLSum = new ToolStripStatusLabel();
        private readonly WebBrowser previewBrowser = new WebBrowser();
        private readonly List<string> columns;

        /// <summary>The rows of the last listing, as the list and the printout show them.</summary>
        internal readonly List<string[]> Rows = new List<string[]>();

        /// <summary>The sum of the amounts of the last listing.</summary>
        internal double Sum { get; private set; }

        /// <summary>False for a report whose rows have no amount to sum (the logs).</summary>
        protected bool HasSum = true;

        protected DateReportForm(string title, params string[] columns)
        {
            Text = title;
            ClientSize = new Size(760, 460);
            ControlTools.SetFormFont(this);
            // The date boxes are as wide as the list forms' (the tool strip sizes an item by its control).
            ToolNumDatePrev.Control.MinimumSize = ToolNumDateSlide.Control.MinimumSize = new Size(100, 22);
            this.columns = new List<string>(columns);
            foreach (string column in columns)
                LVData.Columns.Add(column, 110);
            ToolCmbPeriod.Items.AddRange(new object[] { "دلخواه", "امروز", "این هفته", "این ماه", "امسال" });
            ToolCmbPeriod.SelectedIndexChanged += TStripPeriod_SelectedIndexChanged;
            TSMain.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripLabel("از تاریخ"), ToolNumDatePrev, new ToolStripLabel("تا تاریخ"), ToolNumDateSlide, ToolCmbPeriod,
                new ToolStripButton("نمایش", null, (s, e) => GetListFromDB()),
                new ToolStripButton("چاپ", null, TStripPrint_Click)
            });
            SSMain.Items.AddRange(new ToolStripItem[] { TSSLCount, TSSLSum });
            // The browser prints the page once it has loaded it.
            previewBrowser.DocumentCompleted += (s, e) => previewBrowser.ShowPrintPreviewDialog();
            // The browser is no child of the form, so it goes with it here.
            Disposed += (s, e) => previewBrowser.Dispose();
            Controls.Add(LVData);
            Controls.Add(TSMain);
            Controls.Add(SSMain);
            Load += DateReportForm_Load;
        }

        private void DateReportForm_Load(object sender, EventArgs e)
        {
            ToolCmbPeriod.SelectedIndex = 0;
            ToolNumDatePrev.Value = DateTime.Today.AddDays(-7);
            ToolNumDateSlide.Value = DateTime.Today;
            // With DateLanguage 1, both date pickers show Gregorian dates instead of Persian ones.
            if (Utils.DisplayData.DateLanguage == 1)
            {
                ToolNumDatePrev.UsePersianFormat = false;
                ToolNumDateSlide.UsePersianFormat = false;
            }
            GetListFromDB();
        }

        private void TStripPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 leaves the two dates as the user set them.
            if (ToolCmbPeriod.SelectedIndex > 0)
            {
                DateTime? cFrom = DateTime.Today, cTo = DateTime.Today;
                Utils.SetDates(ToolCmbPeriod.SelectedIndex, ref cFrom, ref cTo);
                ToolNumDatePrev.Value = cFrom;
                ToolNumDateSlide.Value = cTo;
            }
        }

        /// <summary>Lists the rows of the dates on the tool strip.</summary>
        internal void GetListFromDB()
        {
            LVData.Items.Clear();
            Rows.Clear();
            Sum = 0;
            FillRows(ToolNumDatePrev.Value, ToolNumDateSlide.Value);
            TSSLCount.Text = "تعداد : " + Rows.Count;
            TSSLSum.Text = HasSum ? "جمع : " + Utils.ToNumberStringList(Sum, true) + " " + CurrencyLabel.Currency : "";
        }

        /// <summary>Adds the rows of the range through AddRow.</summary>
        protected abstract void FillRows(DateTime? from, DateTime? to);

        protected void AddRow(double amount, params string[] cells)
        {
            Rows.Add(cells);
            LVData.Items.Add(new ListViewItem(cells));
            Sum += amount;
        }

        /// <summary>
        /// Runs the query on the range of dateField (no range when dateField is null) and hands each row to read.
        /// The values are the query's own placeholders, which come before the range's.
        /// </summary>
        protected static void ReadRows(string query, string dateField, DateTime? from, DateTime? to, Action<OleDbDataReader> read, params object[] values)
        {
            bool opened = DataHelper.EnsureConnectionOpen();
            OleDbCommand command = dateField == null ? new OleDbCommand(query, DataHelper.MainConnection) : Utils.GetDateCmd(query, dateField, from, to);
            Bind(command, values);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
                read(reader);
            reader.Close();
            DataHelper.CloseIfOpened(opened);
        }

        /// <summary>The one value of a SUM query on the range of dateField; 0 when no row is in the range. The values as ReadRows takes them.</summary>
        protected static double SumOf(string query, string dateField, DateTime? from, DateTime? to, params object[] values)
        {
            bool opened = DataHelper.EnsureConnectionOpen();
            OleDbCommand command = Utils.GetDateCmd(query, dateField, from, to);
            Bind(command, values);
            double sum = Amount(command.ExecuteScalar());
            DataHelper.CloseIfOpened(opened);
            return sum;
        }

        /// <summary>Binds the values to the first placeholders, before those of the range.</summary>
        private static void Bind(OleDbCommand command, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                command.Parameters.Insert(i, new OleDbParameter { Value = values[i] });
        }

        protected static string Money(object value)
        {
            return Utils.ToNumberStringList(Amount(value), true);
        }

        /// <summary>A stored amount; an empty one (a SUM of no rows) is 0.</summary>
        protected static double Amount(object value)
        {
            return value is DBNull ? 0 : double.Parse(value.ToString());
        }

        protected static string Date(object value)
        {
            return PersianDateHelper.FormatDateByLanguage((DateTime)value);
        }

        /// <summary>The page that the print button prints: the rows in ReportPrinter's table report, the sum under the last column.</summary>
        internal virtual string BuildHtml()
        {
            return ReportPrinter.BuildTableReport(Text, columns, Rows, Totals(), true, new List<ChartData>(), Chart.ChartModel.Pie, 0);
        }

        /// <summary>The totals row of the printout: its caption, then one text a column, "" where a column has none.</summary>
        protected virtual string[] Totals()
        {
            if (!HasSum)
                return null;
            string[] totals = new string[columns.Count];
            for (int i = 1; i < totals.Length; i++)
                totals[i] = "";
            totals[0] = "جمع";
            totals[totals.Length - 1] = Utils.ToNumberStringList(Sum, true);
            return totals;
        }

        private void TStripPrint_Click(object sender, EventArgs e)
        {
            previewBrowser.DocumentText = BuildHtml();
        }
    }
}
