/*
 * Builds receipt reports from Receive_Temp_Tbl for a chosen date range and shows them as HTML in
 * an embedded browser, where they can be printed, previewed, or exported to Excel or PDF. The load
 * handler fills the group and bank filters from the database and sets the default columns, sort
 * order and dates. The report button then hands off to one of three builders, chosen by the report
 * mode: a detailed list, totals per customer, or totals per bank. Each builder rebuilds the
 * headersExcel and dataExcel fields, and the Excel export reuses them, so an export always
 * reflects the last report built rather than the current filter settings. Database reads open the
 * shared Program.connection first and close it once the readers are done.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections.Generic;
using FarsiLibrary.Win;
using FarsiLibrary.Win.Controls;
using System.Drawing;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Report
{
    /// <summary>
    /// Report window for receipts; all state beyond the controls lives in the sort map and the two
    /// export buffers below.
    /// </summary>
    public class ReceiveReportForm : LocalForm
    {
        /// <summary>
        /// ORDER BY columns indexed by cmbSort.SelectedIndex. cmbSort holds checkedListBox1 items 1
        /// to 8, so entry k matches list item k+1; for example, index 0 sorts by Date_Doc, the
        /// column shown at list position 1.
        /// </summary>
        readonly string[] sort = new string[] { "Date_Doc", "Number_Fish", "Date_Pass", "Name_Master", "Code_Type", "Bank_Name", "Summary", "Amount" };
        /// <summary>
        /// Column titles of the last built report, kept for the Excel export; null until a report
        /// has been built.
        /// </summary>
        List<string> headersExcel;
        /// <summary>
        /// One string array per report row, with the same width as headersExcel, filled by
        /// whichever builder ran last.
        /// </summary>
        List<string[]> dataExcel;

        /// <summary>
        /// Designer container whose components are released in Dispose.
        /// </summary>
        private IContainer components = null;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton printToolStripButton;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripComboBox toolStripComboBox1;
        private SplitContainer splitContainer1;
        private CheckedListBox checkedListBox1;
        private WebBrowser webBrowser1;
        private ToolStripButton toolStripButton4;
        private SaveFileDialog saveFileDialog1;
        private ComboBox cmbSort;
        private ComboBox cmbASC;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripLabel toolStripLabel1;
        private FADatePickerStrip faDatePickerStrip1;
        private ToolStripLabel toolStripLabel2;
        private FADatePickerStrip faDatePickerStrip2;
        private ToolStripLabel toolStripLabel4;
        private EasyCompletionToolStripComboBox cmbGroupList;
        private EasyCompletionToolStripComboBox cmbBank;
        private ToolStripButton toolStripButton5;
        private ToolStripLabel toolStripLabel5;
        private ToolStripComboBox toolDateInterval;
        private ToolStripLabel toolStripLabel6;
        private ToolStripComboBox cmbMode;

        public ReceiveReportForm()
        {
            InitializeComponent();
            Utils.EditCheckedListCurrency(ref checkedListBox1);
        }

        private void ReceiveReportForm_Load(object sender, EventArgs e)
        {
            // Setting index 0 raises SelectedIndexChanged, but the handler ignores index 0, so the
            // one-month default range set below stands.
            toolDateInterval.SelectedIndex = 0;
            toolStripComboBox1.SelectedIndex = 0;
            cmbMode.SelectedIndex = 0;
            faDatePickerStrip1.FADatePicker.SelectedDateTime = DateTime.Today.AddMonths(-1);
            faDatePickerStrip2.FADatePicker.SelectedDateTime = DateTime.Today; 
            cmbASC.SelectedIndex = 0;
            // Every column except list index 1 starts checked. Index 0 (the running row number) is
            // left out of cmbSort, which is why cmbSort positions are shifted by one against the
            // list.
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                if (i != 1)
                    checkedListBox1.SetItemChecked(i, true);
                if (i != 0)
                    cmbSort.Items.Add(checkedListBox1.Items[i]);
            }
            // Index 1 maps to sort[1], so reports sort by Number_Fish until the user picks another
            // column.
            cmbSort.SelectedIndex = 1;

            // Both lookups share one open connection; each reader is closed before the next
            // command runs on it.
            Program.connection.Open();

            string Req = "SELECT * FROM Group_Tbl WHERE Code_Group_Level=1";
            OleDbCommand command = new OleDbCommand(Req, Program.connection);
            OleDbDataReader read = command.ExecuteReader();
            while (read.Read())
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Text = read["Title_Group"].ToString();
                // The cast requires Code_Group to come back as an int; any other column type
                // throws InvalidCastException here.
                item.Value = (int)read["Code_Group"];
                cmbGroupList.Items.Add(item);
                cmbGroupList.AutoCompleteCustomSource.Add(read["Title_Group"].ToString());
            }
            read.Close();

            // The banks that the reports join (Banks_Tbl).
            Req = "SELECT * FROM Banks_Tbl";
            command = new OleDbCommand(Req, Program.connection);
            read = command.ExecuteReader();
            while (read.Read())
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Text = read["Bank_Name"].ToString();
                // Bank_Id is stored as the item value and later spliced into the bank filter of
                // every report query.
                item.Value = (int)read["Bank_Id"];
                cmbBank.Items.Add(item);
                cmbBank.AutoCompleteCustomSource.Add(read["Bank_Name"].ToString());
            }
            read.Close();
            Program.connection.Close();
        }

        /// <summary>
        /// Replaces each ASCII digit with its Extended Arabic-Indic counterpart one character at a
        /// time, leaving separators untouched; "305" becomes "۳۰۵".
        /// </summary>
        private string GetFarsiNumber(string str)
        {
            str = str.Replace("0", "۰"); str = str.Replace("1", "۱"); str = str.Replace("2", "۲"); str = str.Replace("3", "۳"); str = str.Replace("4", "۴");
            str = str.Replace("5", "۵"); str = str.Replace("6", "۶"); str = str.Replace("7", "۷"); str = str.Replace("8", "۸"); str = str.Replace("9", "۹");
            return str;
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintDialog();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintPreviewDialog();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPageSetupDialog();
        }

        /// <summary>
        /// Mode index 0 gives the detailed list and 1 gives per-customer totals; any other index
        /// falls through to per-bank totals, matching the order of the cmbMode items.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (cmbMode.SelectedIndex == 0)
                PrintMethod();
            else if (cmbMode.SelectedIndex == 1)
                PrintMethodSumPerson();
            else
                PrintMethodSumBank();
        }
        /// <summary>
        /// Detailed report: one output row per receipt in the range, restricted to the checked
        /// columns and sorted by the cmbSort column.
        /// </summary>
        private void PrintMethod()
        {
            int numChk = checkedListBox1.CheckedItems.Count;
            // With no checked columns, allData would have zero width, so the report is refused
            // before anything is queried.
            if (numChk == 0)
            {
                MessageBoxFa.Show("حداقل یکی از مقدارها را برای نمایش انتخاب نمایید.", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            // Both ends of the range are required; the browser is cleared so a stale report is not
            // left on screen.
            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("لطفا باز عی زمانی را به طور کامل وارد کنید.", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";
                return;
            }
            DateTime sdate = faDatePickerStrip1.FADatePicker.SelectedDateTime.Value;
            DateTime edate = faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;
            headersExcel= new List<string>();
            dataExcel= new List<string[]>();
            string grp = "";
            string grpname = "";
            // When nothing is selected, SelectedItem is null, so CB.Value throws and the empty
            // catch leaves the group filter and title suffix blank, meaning all groups. Value is
            // an int, so only digits are spliced into the SQL.
            try
            {
                ComboBoxItem CB = (ComboBoxItem)cmbGroupList.SelectedItem;
                grp = "AND Group_Tbl.Group_Id=" + CB.Value + " ";
                grpname = ", " + CB.Text;
            }
            catch { }
            string bank = "";
            try
            {
                ComboBoxItem CB = (ComboBoxItem)cmbBank.SelectedItem;
                bank = "AND Banks_Tbl.Bank_Id=" + CB.Value + " ";
            }
            catch { }
            // The title carries the optional group name and both range ends as Shamsi dates
            // written in Persian digits.
            string head = "تفصیل دریافت" + grpname+ " از تاریخ " + GetFarsiNumber(Utils.GetShamsiDate2(sdate)) + " لغایت " + GetFarsiNumber(Utils.GetShamsiDate2(edate));
            // Footer pair: a label, then a placeholder that is replaced by the amount total, or
            // the whole footer is dropped.
            string[] footer = { "جمع در صفحه", "Page_Footer1" };
            bool isVertical = true;
            // Index 1 of the orientation combo selects landscape; anything else keeps portrait.
            if (toolStripComboBox1.SelectedIndex == 1)
                isVertical = false;
            string orderDE = "";
            if (cmbASC.SelectedIndex != 0)
                orderDE = " DESC";
            
            // Headers follow list order, so they line up with the compacted allData arrays built
            // per row.
            foreach (var item in checkedListBox1.CheckedItems)
            {
                headersExcel.Add(item.ToString());
            }

            Program.connection.Open();
            // The group filter reads Group_Tbl, joined by the person: a person's row there (its
            // Code_Group) carries in Group_Id the group it is under, the code the group list holds.
            string Req = string.Format(@"SELECT Receive_Temp_Tbl.Number_Fish,Receive_Temp_Tbl.Date_Pass,Receive_Temp_Tbl.Receiver_Sender_Id,
            Persons.Name_Master,Receive_Temp_Tbl.Amount,Receive_Type.Type_Name,Receive_Temp_Tbl.Code_Type,
            Banks_Tbl.Bank_Name,Receive_Temp_Tbl.Summary,Receive_Temp_Tbl.Date_Doc FROM (((Receive_Type INNER JOIN 
            Receive_Temp_Tbl ON Receive_Type.Type_Id = Receive_Temp_Tbl.Code_Type) LEFT OUTER JOIN Banks_Tbl ON 
            Receive_Temp_Tbl.Bank_Id=Banks_Tbl.Bank_Id) LEFT OUTER JOIN Persons ON 
            Receive_Temp_Tbl.Receiver_Sender_Id = Persons.Code_Master) LEFT OUTER JOIN Group_Tbl ON 
            Persons.Code_Master = Group_Tbl.Code_Group 
            WHERE Receive_Temp_Tbl.Date_Pass BETWEEN @date1 AND @date2
            {0}{1}ORDER BY {2}{3}", bank, grp, sort[cmbSort.SelectedIndex], orderDE);
            
            // The inner join with Receive_Type drops receipts whose Code_Type has no type row,
            // while the outer joins keep receipts that have no bank or person.
            OleDbCommand command = new OleDbCommand(Req, Program.connection);
            // OleDb binds parameters by position, not by name, so these two must be added in the
            // order @date1 and @date2 appear in the SQL. The .Date strips the time so BETWEEN
            // covers whole days, inclusive at both ends.
            command.Parameters.AddWithValue("@date1", sdate.Date);
            command.Parameters.AddWithValue("@date2", edate.Date);

            OleDbDataReader read = command.ExecuteReader();
            string let;
            double sumVal = 0; int num = 0;
            while (read.Read())
            {
                num++;
                let = "نامعلوم";
                // Column 6 is Code_Type. The value 1 and the value 2 each get their own label; any
                // other code keeps the fallback label set just above.
                if (read[6].ToString() == "1")
                    let = "حاضر";
                else if(read[6].ToString() == "2")
                    let = "واگذار";
                
                // Slots 0 to 8 match checkedListBox1 item positions, so list index i always picks
                // row[i]; read[0], read[1], read[3] and read[4] are Number_Fish, Date_Pass,
                // Name_Master and Amount from the select list.
                string[] row = new string[checkedListBox1.Items.Count];
                row[0] = num.ToString();
                row[1] = Utils.GetShamsiDate2(DateTime.Parse(read["Date_Doc"].ToString()));
                row[2] = read[0].ToString();
                row[3] = Utils.GetShamsiDate2(DateTime.Parse(read[1].ToString()));
                row[4] = read[3].ToString();
                row[5] = let;
                row[6] = read["Bank_Name"].ToString();
                row[7] = read["Summary"].ToString();
                row[8] = Utils.ToNumberString(double.Parse(read[4].ToString()), true);

                // Copies only the checked slots, in order. For example, with items 0, 2 and 8
                // checked, allData is [row number, Number_Fish, formatted amount].
                int j = 0;
                string[] allData = new string[headersExcel.Count];
                for (int i = 0; i < checkedListBox1.Items.Count; i++)
                {
                    if (checkedListBox1.GetItemChecked(i))
                    {
                        allData[j] = row[i];
                        j++;
                    }
                }
                dataExcel.Add(allData);
                // The raw amount is summed, not the formatted text, so the total does not depend
                // on which columns are shown.
                sumVal += double.Parse(read[4].ToString());
            }
            // The total is shown only when the last list item, the amount column, is checked
            // together with at least one other column; otherwise no footer is passed.
            if (checkedListBox1.GetItemChecked(checkedListBox1.Items.Count - 1) && numChk > 1)
            {
                footer[1] = Utils.ToNumberString(sumVal, true);
            }
            else
            {
                footer = null;
            }
            read.Close();
            Program.connection.Close();
            // The built HTML replaces the browser content; print, preview and PDF all act on what
            // is loaded here.
            webBrowser1.Refresh();
            webBrowser1.DocumentText = Reports.GetReport(head, headersExcel, dataExcel, footer, isVertical, null);
        }
        /// <summary>
        /// Per-bank totals, with three fixed columns (row number, bank, sum) and no column choice
        /// or sort order, under the same date, group and bank filters as the detailed report.
        /// </summary>
        private void PrintMethodSumBank()
        {
            headersExcel = new List<string>();
            dataExcel = new List<string[]>();
            // The export buffers are reset before the date check, so a refused run leaves an empty
            // header list and blocks the Excel export.
            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("لطفا باز عی زمانی را به طور کامل وارد کنید.", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";
                return;
            }
            DateTime sdate = faDatePickerStrip1.FADatePicker.SelectedDateTime.Value;
            DateTime edate = faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;

            string grp = "";
            string grpname = "";
            try
            {
                ComboBoxItem CB = (ComboBoxItem)cmbGroupList.SelectedItem;
                grp = "AND Group_Tbl.Group_Id=" + CB.Value + " ";
                grpname = ", " + CB.Text;
            }
            catch { }
            string bank = "";
            try
            {
                ComboBoxItem CB = (ComboBoxItem)cmbBank.SelectedItem;
                bank = "AND Banks_Tbl.Bank_Id=" + CB.Value + " ";
            }
            catch { }

            bool isVertical = true;
            if (toolStripComboBox1.SelectedIndex == 1)
                isVertical = false;
            
            string head = "تفصیل دریافت به تفکیک بانک های دریافت کننده" + grpname + " از تاریخ " + GetFarsiNumber(Utils.GetShamsiDate2(sdate)) + " لغایت " + GetFarsiNumber(Utils.GetShamsiDate2(edate));
            string[] footer = { "جمع در صفحه", "Page_Footer1" };

            Program.connection.Open();
            // Unlike the detailed query, this one has no Receive_Type join, so receipts of any
            // Code_Type are counted. Receipts with no bank all fall into one group whose Bank_Name
            // is null.
            string Req = @"SELECT SUM(Receive_Temp_Tbl.Amount) as TOL,Banks_tbl.Bank_Name FROM ((Receive_Temp_Tbl LEFT OUTER JOIN Banks_Tbl ON 
            Receive_Temp_Tbl.Bank_Id=Banks_Tbl.Bank_Id) LEFT OUTER JOIN Persons ON 
            Receive_Temp_Tbl.Receiver_Sender_Id = Persons.Code_Master) LEFT OUTER JOIN Group_Tbl ON 
            Persons.Code_Master = Group_Tbl.Code_Group 
            WHERE Receive_Temp_Tbl.Date_Pass BETWEEN @date1 AND @date2
            " + bank + grp + "GROUP BY Banks_tbl.Bank_Name";

            OleDbCommand command = new OleDbCommand(Req, Program.connection);
            command.Parameters.AddWithValue("@date1", sdate.Date);
            command.Parameters.AddWithValue("@date2", edate.Date);

            OleDbDataReader read = command.ExecuteReader();
            headersExcel.Add("ردبف");
            headersExcel.Add("عنوان حساب");
            headersExcel.Add("مبلغ " + CurrencyLabel.Currency + "ریال");
            double sumVal = 0; int num = 0;
            while (read.Read())
            {
                num++;
                string[] row = new string[3];
                row[0] = num.ToString();
                row[1] = read["Bank_Name"].ToString();
                // The null-bank group reads back as an empty string and is shown under a fallback
                // title instead of a blank cell.
                if (row[1] == "")
                    row[1] = "بدون حساب";
                row[2] = Utils.ToNumberString(double.Parse(read["TOL"].ToString()), true);

                int j = 0;
                string[] allData = new string[headersExcel.Count];
                // Fixed width of three, equal to headersExcel.Count, so every slot is copied
                // unchanged.
                for (int i = 0; i < 3; i++)
                {
                    allData[j] = row[i];
                    j++;
                }
                dataExcel.Add(allData);
                sumVal += double.Parse(read["TOL"].ToString());
            }
            // The footer is always set here, even when no rows were read, in which case it shows a
            // zero total.
            footer[1] = Utils.ToNumberString(sumVal, true);
            read.Close();
            Program.connection.Close();
            webBrowser1.Refresh();
            webBrowser1.DocumentText = Reports.GetReport(head, headersExcel, dataExcel, footer, isVertical, null);
        }
        /// <summary>
        /// Per-customer totals: same structure and filters as the per-bank report, grouped by the
        /// person's name.
        /// </summary>
        private void PrintMethodSumPerson()
        {
            headersExcel = new List<string>();
            dataExcel = new List<string[]>();
            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("لطفا باز عی زمانی را به طور کامل وارد کنید.", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";
                return;
            }
            DateTime sdate = faDatePickerStrip1.FADatePicker.SelectedDateTime.Value;
            DateTime edate = faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;

            string grp = "";
            string grpname = "";
            try
            {
                ComboBoxItem CB = (ComboBoxItem)cmbGroupList.SelectedItem;
                grp = "AND Group_Tbl.Group_Id=" + CB.Value + " ";
                grpname = ", " + CB.Text;
            }
            catch { }
            string bank = "";
            try
            {
                ComboBoxItem CB = (ComboBoxItem)cmbBank.SelectedItem;
                bank = "AND Banks_Tbl.Bank_Id=" + CB.Value + " ";
            }
            catch { }

            bool isVertical = true;
            if (toolStripComboBox1.SelectedIndex == 1)
                isVertical = false;
            
            string head = "تفصیل دریافت به تفکیک مشتری ها" + grpname + " از تاریخ " + GetFarsiNumber(Utils.GetShamsiDate2(sdate)) + " لغایت " + GetFarsiNumber(Utils.GetShamsiDate2(edate));
            string[] footer = { "جمع در صفحه", "Page_Footer1" };

            Program.connection.Open();
            // Grouping by Name_Master merges different persons who share a name into one row.
            // Receipts with no matching person form one group with a null name.
            string Req = @"SELECT SUM(Receive_Temp_Tbl.Amount) as TOL,Persons.Name_Master FROM ((Receive_Temp_Tbl LEFT OUTER JOIN Banks_Tbl ON 
            Receive_Temp_Tbl.Bank_Id=Banks_Tbl.Bank_Id) LEFT OUTER JOIN Persons ON 
            Receive_Temp_Tbl.Receiver_Sender_Id = Persons.Code_Master) LEFT OUTER JOIN Group_Tbl ON 
            Persons.Code_Master = Group_Tbl.Code_Group 
            WHERE Receive_Temp_Tbl.Date_Pass BETWEEN @date1 AND @date2
            " + bank + grp + "GROUP BY Persons.Name_Master";

            OleDbCommand command = new OleDbCommand(Req, Program.connection);
            command.Parameters.AddWithValue("@date1", sdate.Date);
            command.Parameters.AddWithValue("@date2", edate.Date);

            OleDbDataReader read = command.ExecuteReader();
            headersExcel.Add("ردبف");
            headersExcel.Add("مشتری");
            headersExcel.Add("مبلغ " + CurrencyLabel.Currency + "ریال");
            double sumVal = 0; int num = 0;
            while (read.Read())
            {
                num++;
                string[] row = new string[3];
                row[0] = num.ToString();
                // Unlike the bank report, an empty name gets no fallback, so the no-person group
                // shows a blank customer cell.
                row[1] = read["Name_Master"].ToString();
                row[2] = Utils.ToNumberString(double.Parse(read["TOL"].ToString()), true);

                int j = 0;
                string[] allData = new string[headersExcel.Count];
                for (int i = 0; i < 3; i++)
                {
                    allData[j] = row[i];
                    j++;
                }
                dataExcel.Add(allData);
                sumVal += double.Parse(read["TOL"].ToString());
            }
            footer[1] = Utils.ToNumberString(sumVal, true);
            read.Close();
            Program.connection.Close();
            webBrowser1.Refresh();
            webBrowser1.DocumentText = Reports.GetReport(head, headersExcel, dataExcel, footer, isVertical, null);
        }

        /// <summary>
        /// Exports the buffers from the last report build rather than re-running the query, so
        /// later filter changes are not reflected until the report is rebuilt.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // DocumentText is checked first, so headersExcel is only read once a report has
            // produced HTML; an empty header list also blocks a refused run.
            if (webBrowser1.DocumentText == "" || headersExcel.Count == 0)
            {
                MessageBoxFa.Show("لطفا ابتدا گزارش را تهیه نمایید.", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Utils.ExportExcel(saveFileDialog1.FileName, headersExcel, dataExcel);
            }
        }
        /// <summary>
        /// PDF export works from the browser content itself, so it needs a built report but not the
        /// Excel buffers.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (webBrowser1.DocumentText == "")
            {
                MessageBoxFa.Show("لطفا ابتدا گزارش را تهیه نمایید.", "هشدار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            Utils.ExportPdf(webBrowser1);
        }
        /// <summary>
        /// Index 0 is the custom range and leaves the pickers alone; higher indexes let
        /// Utils.SetDates overwrite both ends, starting from today.
        /// </summary>
        private void toolDateInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolDateInterval.SelectedIndex > 0)
            {
                DateTime date1 = DateTime.Today;
                DateTime date2 = DateTime.Today;
                Utils.SetDates(toolDateInterval.SelectedIndex, ref date1, ref date2);
                faDatePickerStrip1.FADatePicker.SelectedDateTime = date1;
                faDatePickerStrip2.FADatePicker.SelectedDateTime = date2;
            }
        }

        /// <summary>
        /// Releases designer components, then lets the base form dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of the checkedListBox1 items must stay aligned with the row
        /// slots in PrintMethod and the sort array, and the order of the cmbMode items with the
        /// dispatch in toolStripButton3_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReceiveReportForm));
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton1 = new ToolStripButton();
            this.printToolStripButton = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripComboBox1 = new ToolStripComboBox();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripButton5 = new ToolStripButton();
            this.splitContainer1 = new SplitContainer();
            this.checkedListBox1 = new CheckedListBox();
            this.cmbSort = new ComboBox();
            this.cmbASC = new ComboBox();
            this.webBrowser1 = new WebBrowser();
            this.saveFileDialog1 = new SaveFileDialog();
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabel6 = new ToolStripLabel();
            this.cmbMode = new ToolStripComboBox();
            this.toolStripLabel3 = new ToolStripLabel();
            this.cmbGroupList = new EasyCompletionToolStripComboBox();
            this.toolStripLabel4 = new ToolStripLabel();
            this.cmbBank = new EasyCompletionToolStripComboBox();
            this.toolStripLabel1 = new ToolStripLabel();
            this.faDatePickerStrip1 = new FADatePickerStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.faDatePickerStrip2 = new FADatePickerStrip();
            this.toolStripLabel5 = new ToolStripLabel();
            this.toolDateInterval = new ToolStripComboBox();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::EasyAccounting.Properties.Resources.PrintSetup_16;
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(101, 22);
            this.toolStripButton2.Text = "تنظیم صفحه";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::EasyAccounting.Properties.Resources.PrintPreview_16;
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(87, 22);
            this.toolStripButton1.Text = "پیش نمایش";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.Image = global::EasyAccounting.Properties.Resources.Print_16;
            this.printToolStripButton.ImageTransparentColor = Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new Size(49, 22);
            this.printToolStripButton.Text = "چاپ";
            this.printToolStripButton.Click += new EventHandler(this.printToolStripButton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.printToolStripButton,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolStripComboBox1,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1059, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.FlatStyle = FlatStyle.Standard;
            this.toolStripComboBox1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "عمودی",
            "افقی"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new Size(75, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::EasyAccounting.Properties.Resources.Report_16;
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(60, 22);
            this.toolStripButton3.Text = "گزارش";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = global::EasyAccounting.Properties.Resources.Excel_16;
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(102, 22);
            this.toolStripButton4.Text = "خروجی اکسل";
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::EasyAccounting.Properties.Resources.pdf_161;
            this.toolStripButton5.ImageTransparentColor = Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new Size(92, 22);
            this.toolStripButton5.Text = "خروجی PDF";
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton5_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 50);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.checkedListBox1);
            this.splitContainer1.Panel1.Controls.Add(this.cmbSort);
            this.splitContainer1.Panel1.Controls.Add(this.cmbASC);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.Yes;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.Yes;
            this.splitContainer1.Size = new Size(1059, 333);
            this.splitContainer1.SplitterDistance = 167;
            this.splitContainer1.TabIndex = 10;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Dock = DockStyle.Fill;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Items.AddRange(new object[] {
            "ردبف",
            "تاریخ ثبت",
            "شماره فیش",
            "تاریخ وصول",
            "مشتری",
            "نوع",
            "بانک",
            "شرح",
            "مبلغ"});
            this.checkedListBox1.Location = new Point(0, 42);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(167, 291);
            this.checkedListBox1.TabIndex = 10;
            // 
            // cmbSort
            // 
            this.cmbSort.Dock = DockStyle.Top;
            this.cmbSort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSort.FormattingEnabled = true;
            this.cmbSort.Location = new Point(0, 21);
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.Size = new Size(167, 21);
            this.cmbSort.TabIndex = 14;
            // 
            // cmbASC
            // 
            this.cmbASC.Dock = DockStyle.Top;
            this.cmbASC.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbASC.FormattingEnabled = true;
            this.cmbASC.Items.AddRange(new object[] {
            "صعودی",
            "نزولی"});
            this.cmbASC.Location = new Point(0, 0);
            this.cmbASC.Name = "cmbASC";
            this.cmbASC.Size = new Size(167, 21);
            this.cmbASC.TabIndex = 13;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(888, 333);
            this.webBrowser1.TabIndex = 9;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "Report";
            this.saveFileDialog1.Filter = "Excel Files (*.xls)|*.xls";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel6,
            this.cmbMode,
            this.toolStripLabel3,
            this.cmbGroupList,
            this.toolStripLabel4,
            this.cmbBank,
            this.toolStripLabel1,
            this.faDatePickerStrip1,
            this.toolStripLabel2,
            this.faDatePickerStrip2,
            this.toolStripLabel5,
            this.toolDateInterval});
            this.toolStrip2.Location = new Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(1059, 25);
            this.toolStrip2.TabIndex = 11;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new Size(63, 22);
            this.toolStripLabel6.Text = "نوع گزارش:";
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMode.DropDownWidth = 100;
            this.cmbMode.FlatStyle = FlatStyle.Standard;
            this.cmbMode.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbMode.Items.AddRange(new object[] {
            "تفصیلی",
            "به تفکیک مشتری",
            "به تفکیک بانک"});
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new Size(125, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(45, 22);
            this.toolStripLabel3.Text = "گروه:";
            // 
            // cmbGroupList
            // 
            this.cmbGroupList.FlatStyle = FlatStyle.Standard;
            this.cmbGroupList.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbGroupList.HighlightMatches = false;
            this.cmbGroupList.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmbGroupList.Name = "cmbGroupList";
            this.cmbGroupList.Size = new Size(121, 25);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new Size(64, 22);
            this.toolStripLabel4.Text = "بانک:";
            // 
            // cmbBank
            // 
            this.cmbBank.FlatStyle = FlatStyle.Standard;
            this.cmbBank.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbBank.HighlightMatches = false;
            this.cmbBank.MatchingMethod = StringMatchingMethod.UseRegexs;
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new Size(121, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(44, 22);
            this.toolStripLabel1.Text = "از تاریخ:";
            // 
            // faDatePickerStrip1
            // 
            this.faDatePickerStrip1.BackColor = SystemColors.Window;
            this.faDatePickerStrip1.Name = "faDatePickerStrip1";
            this.faDatePickerStrip1.Size = new Size(120, 22);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(44, 22);
            this.toolStripLabel2.Text = "تا تاریخ:";
            // 
            // faDatePickerStrip2
            // 
            this.faDatePickerStrip2.BackColor = SystemColors.Window;
            this.faDatePickerStrip2.Name = "faDatePickerStrip2";
            this.faDatePickerStrip2.Size = new Size(120, 22);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new Size(61, 22);
            this.toolStripLabel5.Text = "بازه زمانی:";
            // 
            // toolDateInterval
            // 
            this.toolDateInterval.AutoSize = false;
            this.toolDateInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolDateInterval.FlatStyle = FlatStyle.Standard;
            this.toolDateInterval.Font = new Font("Tahoma", 9F);
            this.toolDateInterval.Items.AddRange(new object[] {
            "دلخواه",
            "امروز",
            "هفته جاری",
            "ماه جاری",
            "سال جاری"});
            this.toolDateInterval.Name = "toolDateInterval";
            this.toolDateInterval.Size = new Size(80, 22);
            this.toolDateInterval.SelectedIndexChanged += new EventHandler(this.toolDateInterval_SelectedIndexChanged);
            // 
            // ReceiveReportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1059, 383);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReceiveReportForm";
            this.Text = "گزارش دریافت";
            this.Load += new EventHandler(this.ReceiveReportForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pairs a database id with its display text for the group and bank combo boxes.
        /// </summary>
        class ComboBoxItem
        {
            public int Value { set; get; }
            public string Text { set; get; }
            /// <summary>
            /// The combo boxes display ToString, so items show their Text while Value carries the
            /// id used in the filters.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
    }
}
