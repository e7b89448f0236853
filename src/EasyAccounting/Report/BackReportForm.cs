/*
 * Builds a report of sales-return invoices for a date range, optionally filtered by product group
 * and, in detail mode, by product. It renders the report as HTML in the embedded browser, which
 * can then be printed, exported to Excel or exported to PDF. Load fills the filter and sort
 * controls and reads the group and product lists from the database. The report button dispatches
 * on cmbMode: PrintMethod builds the summary from joined tables, and PrintMethod2 builds the
 * detail report from ViewBack. Both store the chosen headers and rows in headersExcel and
 * dataExcel, which the Excel export later reuses. Every database step opens and closes the shared
 * Program.connection itself.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using FarsiLibrary.Win;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Report
{
    public partial class BackReportForm : LocalForm
    {
        #region fields
        /// <summary>
        /// Column captions of the last report run, in checked order. This stays null until a report
        /// is made, and the Excel export reads it.
        /// </summary>
        List<string> headersExcel;
        /// <summary>
        /// Holds one string array per report row, each the same length as headersExcel.
        /// </summary>
        List<string[]> dataExcel;
        /// <summary>
        /// ORDER BY expressions for summary mode, indexed by cmbSort position. cmbSort holds
        /// checkedListBox1 items 1 to 9, so entry k sorts by list item k+1. For example, entry 1
        /// "ds.ID" goes with list item 2. The row-number column has no entry.
        /// </summary>
        string[] sort = new[] { "RegDate", "ds.ID", "Number", "Name", "Date", "ProductID", "dsi.Count", "dsi.NetSalePrice", "dsi.TotalSale" };
        /// <summary>
        /// Same mapping for detail mode. cmbSort2 holds checkedListBox2 items 1 to 13, with row
        /// number and total skipped, so the 13 entries line up one-to-one with those captions.
        /// </summary>
        string[] sort2 = new[] { "RegDate", "ID", "Number", "Name", "Date", "ProductID", "ProductGroup", "ProductSub", "ProductName", "ProductSerial", "ProductUnit", "NetSalePrice", "Count" };
        #endregion

        #region private structures
        /// <summary>
        /// One row read from ViewBack in detail mode. The line amount is not stored here; it is
        /// computed later as count times unit price.
        /// </summary>
        private struct DetailList
        {
            public DateTime RegDate;
            public string ID;
            public string Number;
            public string PersonName;
            public DateTime Date;
            public string ProductID;
            public string ProductGroup;
            public string ProductSub;
            public string ProductName;
            public string ProductSerial;
            public string ProductUnit;
            public double ProductCount;
            public double ProductUnitPrice;
        }
        /// <summary>
        /// Pairs a database ID with its caption. ToString returns the caption, so the combo boxes
        /// show the name while Value feeds the SQL filter.
        /// </summary>
        private class ComboBoxItem
        {
            public int Value;
            public string Text;
            public override string ToString()
            {
                return Text;
            }
        }
        #endregion

        #region Load Methods
        public BackReportForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because both lists are created there.
            Utils.EditCheckedListCurrency(ref checkedListBox1);
            Utils.EditCheckedListCurrency(ref checkedListBox2);
        }

        private void BackReportForm_Load(object sender, EventArgs e)
        {
            // Index 0 makes the interval handler leave the pickers alone, so the one-month default
            // set just below is kept.
            toolDateInterval.SelectedIndex = 0;
            toolStripComboBox1.SelectedIndex = 0;

            // The default range runs from one month back to today.
            faDatePickerStrip1.FADatePicker.SelectedDateTime = DateTime.Today.AddMonths(-1);
            faDatePickerStrip2.FADatePicker.SelectedDateTime = DateTime.Today;
            // Setting index 0 raises cmbMode_SelectedIndexChanged, which shows the summary
            // controls and disables the product filter.
            cmbMode.SelectedIndex = 0;
            cmbASC.SelectedIndex = 0;
            // Every column except index 1 (registration date) starts checked. Index 0 (row number)
            // is kept out of cmbSort, so a cmbSort index equals the list index minus 1, matching
            // the sort array.
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                if (i != 1)
                    checkedListBox1.SetItemChecked(i, true);
                if (i != 0)
                    cmbSort.Items.Add(checkedListBox1.Items[i]);
            }

            for (int i = 0; i < checkedListBox2.Items.Count; i++)
            {
                if (i != 1)
                    checkedListBox2.SetItemChecked(i, true);
                // Items 0 (row number) and 14 (total) are not sortable, which leaves 13 sort
                // entries to match sort2.
                switch (i)
                {
                    case 0:
                    case 14:
                        continue;
                    default:
                        cmbSort2.Items.Add(checkedListBox2.Items[i]);
                        break;
                }
            }

            // The default sort is the second entry of each box, which maps to "ds.ID" and "ID".
            cmbSort.SelectedIndex = 1;
            cmbSort2.SelectedIndex = 1;

            var z = new ComboBoxItem();

            // Program.connection is shared, so it is opened here and closed at the end.
            // OleDbConnection.Open throws on a connection that is already open.
            Program.connection.Open();
            string SqlComm = "SELECT * FROM GroupList";

            var oCmd = new OleDbCommand(SqlComm, Program.connection);

            OleDbDataReader oRead = oCmd.ExecuteReader();

            while (oRead.Read())
            {
                z = new ComboBoxItem();
                z.Text = oRead["Name"].ToString();
                // The cast requires the ID column to come back as a 32-bit integer.
                z.Value = (int)oRead["ID"];
                cmbGroupList.Items.Add(z);
            }

            oRead.Close();

            // This product list feeds cmbProduct, which only the detail report reads.
            SqlComm = "SELECT ID AS ProductID, Name AS ProductName FROM Product";

            oCmd = new OleDbCommand(SqlComm, Program.connection);

            oRead = oCmd.ExecuteReader();

            while (oRead.Read())
            {
                z = new ComboBoxItem();
                z.Text = oRead["ProductName"].ToString();
                z.Value = (int)oRead["ProductID"];
                cmbProduct.Items.Add(z);
            }

            oRead.Close();
            Program.connection.Close();



        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Replaces each ASCII digit with its Persian digit and the percent sign with the Arabic
        /// percent sign; other characters pass through unchanged. For example, "12%" becomes "۱۲٪".
        /// It is used only for the date text in report titles.
        /// </summary>
        string GetFarsiNumber(string str)
        {
            str = str.Replace("0", "۰");
            str = str.Replace("1", "۱");
            str = str.Replace("2", "۲");
            str = str.Replace("3", "۳");
            str = str.Replace("4", "۴");
            str = str.Replace("5", "۵");
            str = str.Replace("6", "۶");
            str = str.Replace("7", "۷");
            str = str.Replace("8", "۸");
            str = str.Replace("9", "۹");
            str = str.Replace("%", "٪");
            return str;
        }
        #endregion

        #region Events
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
        /// Index 0 of cmbMode runs the summary report; any other index runs the detail report.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (cmbMode.SelectedIndex == 0)
                PrintMethod();
            else
                PrintMethod2();
        }

        /// <summary>
        /// Builds the summary report by joining return headers, their items and customers. It
        /// requires at least one column and both dates, filters by date and optional group, then
        /// lays out each row in checked-column order.
        /// </summary>
        private void PrintMethod()
        {
            int no = checkedListBox1.CheckedItems.Count;
            if (no == 0)
            {
                MessageBoxFa.Show("حدقل یک ستون گزارش را انتخاب کنید .", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            // An empty picker on either side stops the run and clears the browser.
            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("شما برای تعیین بازه زمانی گزارش دو تاریخ ابتدا و انتها را به دقت انتخاب کنید .", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";
                return;
            }
            // de is the start date and a is the end date; only their date parts go into the query.
            DateTime de = faDatePickerStrip1.FADatePicker.SelectedDateTime.Value, a = faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;

            headersExcel = new List<string>();
            dataExcel = new List<string[]>();

            string gp = "", title = "";
            try
            {
                // With nothing picked, SelectedItem is null, so reading z.Value throws. The catch
                // then leaves gp and title empty, which means no group filter is applied.
                var z = (ComboBoxItem)cmbGroupList.SelectedItem;
                gp = " And GroupID=" + z.Value;
                title = "گروه : " + z.Text;
            }
            catch
            {
            }


            string t = "گزارش فاکتورهای برگشت از فروش" + "                                           " + title + "                                           " + "از " + GetFarsiNumber(Utils.GetShamsiDate2(de)) + "                    تا                    " + GetFarsiNumber(Utils.GetShamsiDate2(a));
            // The summary row holds a caption plus a value slot. That slot is overwritten with the
            // formatted total below, or the whole array is dropped.
            var sum = new[] { "جمع کل :", "9" };
            bool t1 = true;
            // t1 is true for the first page-layout entry and false for the second, and is passed
            // unchanged to Reports.GetReport.
            if (toolStripComboBox1.SelectedIndex == 1)
            {
                t1 = false;
            }
            string mm = "";
            if (cmbASC.SelectedIndex != 0)
                mm = " DESC";

            Program.connection.Open();
            // The group ID is an int inserted into the SQL text, and the sort column comes from
            // the fixed sort array. Both dates are passed as parameters.
            string SqlComm = "SELECT ds.ID, ds.Number , Name ,RegDate , dsi.Date , dsi.ProductID , ProductName  , TotalSale, dsi.NetSalePrice , dsi.Count   FROM RegDBack ds ,  DBackItem dsi , Customer cus where ds.ID = dsi.ID AND ds.CustomerID = Code AND RegDate >=@T1 AND RegDate <=@T2" + gp + " ORDER BY " + sort[cmbSort.SelectedIndex] + mm;
            var oCmd = new OleDbCommand(SqlComm, Program.connection);
            // OleDb binds parameters by position, not by name, so @T1 must be added before @T2 to
            // match their order in the text.
            oCmd.Parameters.AddWithValue("@T1", de.Date);
            oCmd.Parameters.AddWithValue("@T2", a.Date);
            var oRead = oCmd.ExecuteReader();
            // Headers follow checkedListBox1 order, as does the row copy loop below, so header j
            // and row[j] always belong together.
            foreach (var item in checkedListBox1.CheckedItems)
            {
                headersExcel.Add(item.ToString());
            }
            var sumt = 0.0;
            var c = 0;
            while (oRead.Read())
            {
                c++;
                // The data slots are indexed by checkedListBox1 position, so data[i] must hold the
                // value for caption i. The row-building loop below depends on this one-to-one
                // match. Reader positions follow the SELECT: 2 Name, 7 TotalSale, 8 NetSalePrice,
                // 9 Count.
                var data = new string[checkedListBox1.Items.Count];
                data[0] = c.ToString();
                data[1] = Utils.GetShamsiDate2(DateTime.Parse(oRead["RegDate"].ToString()));
                data[2] = oRead[0].ToString();
                data[3] = oRead[1].ToString();
                data[4] = oRead[2].ToString();
                data[5] = Utils.GetShamsiDate2(DateTime.Parse(oRead[4].ToString()));
                data[6] = oRead["ProductID"].ToString();
                data[7] = Utils.ToNumberString(double.Parse(oRead[9].ToString()));
                data[8] = Utils.ToNumberString(double.Parse(oRead[8].ToString()));
                data[9] = Utils.ToNumberString(double.Parse(oRead[7].ToString()));

                int j = 0;
                var row = new string[headersExcel.Count];

                // Copies only the checked slots, packed to the left. For example, with items 0, 2
                // and 9 checked, the row is {row number, ID, total} and has length 3.
                for (int i = 0; i < checkedListBox1.Items.Count; i++)
                {
                    if (checkedListBox1.GetItemChecked(i))
                    {
                        row[j] = data[i];
                        j++;
                    }
                }

                dataExcel.Add(row);

                // The total is summed from reader column 7 regardless of which columns are
                // checked.
                sumt += double.Parse(oRead[7].ToString());
            }
            // The grand total appears only when the last caption (total amount) is checked along
            // with at least one other column. Otherwise the report has no summary row.
            if (checkedListBox1.GetItemChecked(checkedListBox1.Items.Count - 1) && no > 1)
            {
                sum[1] = Utils.ToNumberString(sumt);
            }
            else sum = null;
            // The connection is closed before rendering so it is free for the next run.
            oRead.Close();
            Program.connection.Close();
            webBrowser1.Refresh();
            webBrowser1.DocumentText = Reports.GetReport(t, headersExcel, dataExcel, sum, t1, null);

        }

        /// <summary>
        /// Builds the detail report. It applies the same checks and filters as PrintMethod plus an
        /// optional product filter, and reads ViewBack into DetailList rows before laying them out.
        /// </summary>
        private void PrintMethod2()
        {
            var list = new List<DetailList>();
            int no = checkedListBox2.CheckedItems.Count;
            if (no == 0)
            {
                MessageBoxFa.Show("حدقل یک ستون گزارش را انتخاب کنید .", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("شما برای تعیین بازه زمانی گزارش دو تاریخ ابتدا و انتها را به دقت انتخاب کنید .", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";
                return;
            }
            DateTime de = faDatePickerStrip1.FADatePicker.SelectedDateTime.Value, a = faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;

            headersExcel = new List<string>();
            dataExcel = new List<string[]>();
            string gp = "", title = "";
            try
            {
                var z = (ComboBoxItem)cmbGroupList.SelectedItem;
                gp = " And GroupID=" + z.Value;
                title = "گروه : " + z.Text;
            }
            catch
            {
            }
            // Uses the same null-selection handling as the group filter: with no product picked,
            // no product clause is added.
            string pr = "", title2 = "";
            try
            {
                var z = (ComboBoxItem)cmbProduct.SelectedItem;
                pr = " AND ProductID=" + z.Value;
                title2 = "کالا : " + z.Text;
            }
            catch
            {
            }
            string t = "گزارش فاکتورهای برگشت از فروش" + "                                           " + title + "                " + title2 + "                      " + "از " + GetFarsiNumber(Utils.GetShamsiDate2(de)) + "                    تا                    " + GetFarsiNumber(Utils.GetShamsiDate2(a));
            // The summary slots are caption, total count and total amount. Each value slot is
            // filled only when its column is checked.
            var sum = new[] { "جمع :", "", "" };
            bool t1 = true;
            if (toolStripComboBox1.SelectedIndex == 1)
            {
                t1 = false;
            }
            string mm = "";
            if (cmbASC.SelectedIndex != 0)
                mm = " DESC";

            foreach (var item in checkedListBox2.CheckedItems)
            {
                headersExcel.Add(item.ToString());
            }
            Program.connection.Open();
            string vw = "SELECT * FROM ViewBack WHERE RegDate >=@T1 AND RegDate <=@T2" + gp + pr + " ORDER BY " + sort2[cmbSort2.SelectedIndex] + mm;
            var oCmd = new OleDbCommand(vw, Program.connection);
            oCmd.Parameters.AddWithValue("@T1", de.Date);
            oCmd.Parameters.AddWithValue("@T2", a.Date);
            var oRead = oCmd.ExecuteReader();

            while (oRead.Read())
            {
                var detail = new DetailList();
                detail.ProductID = oRead["ProductID"].ToString();
                detail.ProductGroup = oRead["ProductGroup"].ToString();
                detail.ProductSub = oRead["ProductSub"].ToString();
                detail.ProductName = oRead["ProductName"].ToString();
                detail.ProductSerial = oRead["ProductSerial"].ToString();
                detail.ProductUnit = oRead["ProductUnit"].ToString();
                detail.ProductCount = double.Parse(oRead["Count"].ToString());
                detail.ProductUnitPrice = double.Parse(oRead["NetSalePrice"].ToString());
                detail.RegDate = DateTime.Parse(oRead["RegDate"].ToString());
                detail.Date = DateTime.Parse(oRead["Date"].ToString());
                detail.ID = oRead["ID"].ToString(); ;
                detail.Number = oRead["Number"].ToString();
                detail.PersonName = oRead["Name"].ToString();
                list.Add(detail);
            }

            var sumc = 0.0;
            var suma = 0.0;
            for (int p = 0; p < list.Count; p++)
            {
                var data = new string[checkedListBox2.Items.Count];
                data[0] = (p + 1).ToString();
                data[1] = Utils.GetShamsiDate2(list[p].RegDate);
                data[2] = list[p].ID;
                data[3] = list[p].Number;
                data[4] = list[p].PersonName;
                data[5] = Utils.GetShamsiDate2(list[p].Date);
                data[6] = list[p].ProductID;
                data[7] = list[p].ProductGroup;
                data[8] = list[p].ProductSub;
                data[9] = list[p].ProductName;
                data[10] = list[p].ProductSerial;
                data[11] = list[p].ProductUnit;
                data[12] = Utils.ToNumberString(list[p].ProductUnitPrice);
                data[13] = Utils.ToNumberString(list[p].ProductCount, false);
                // The line amount is count times unit price, computed here rather than read from
                // the view. For example, count 3 and price 2500 give 7500.
                data[14] = Utils.ToNumberString(list[p].ProductCount * list[p].ProductUnitPrice);

                int j = 0;
                var row = new string[headersExcel.Count];

                for (int k = 0; k < checkedListBox2.Items.Count; k++)
                {
                    if (checkedListBox2.GetItemChecked(k))
                    {
                        row[j] = data[k];
                        j++;
                    }
                }

                dataExcel.Add(row);

                // Running totals for the count and amount summary cells.
                sumc += list[p].ProductCount;
                suma += list[p].ProductCount * list[p].ProductUnitPrice;
            }
            // Count - 2 is index 13 (count) and Count - 1 is index 14 (amount).
            if (checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 2) && no > 1)
            {
                sum[1] = Utils.ToNumberString(sumc, false);
            }
            if (checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 1) && no > 1)
            {
                sum[2] = Utils.ToNumberString(suma);
            }
            // With neither total column checked, the summary row is left out.
            if (!checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 1) && !checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 2))
            {
                sum = null;
            }

            oRead.Close();
            Program.connection.Close();
            webBrowser1.Refresh();
            webBrowser1.DocumentText = Reports.GetReport(t, headersExcel, dataExcel, sum, t1, null);
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Export is refused when the browser is empty or the last run had no columns. It
            // writes the stored headers and rows, not the page the browser shows.
            if (webBrowser1.DocumentText == "" || headersExcel.Count==0)
            {
                MessageBoxFa.Show("شما هیچ گزارشی برای تهیه فایل اکسل ندارید", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Utils.ExportExcel(saveFileDialog1.FileName, headersExcel, dataExcel);
            }
        }

        /// <summary>
        /// Shows the sort box and column list of the chosen mode, and enables the product filter
        /// only in detail mode.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMode.SelectedIndex == 0)
            {
                cmbSort.Visible = checkedListBox1.Visible = true;
                cmbSort2.Visible = checkedListBox2.Visible = false;
                lblProduct.Enabled = cmbProduct.Enabled = false;
            }
            else
            {
                cmbSort.Visible = checkedListBox1.Visible = false;
                cmbSort2.Visible = checkedListBox2.Visible = true;
                 lblProduct.Enabled = cmbProduct.Enabled = true;
            }
        }

        /// <summary>
        /// Hands the browser's rendered page to Utils.ExportPdf. Export is refused when the browser
        /// shows nothing.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (webBrowser1.DocumentText == "")
            {
                MessageBoxFa.Show("شما هیچ گزارشی برای تهیه فایل اکسل ندارید", "توجه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            Utils.ExportPdf(webBrowser1);
        }
        private void toolDateInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the free choice and keeps the current pickers. Any other index lets
            // Utils.SetDates fill both dates, starting from today.
            if (toolDateInterval.SelectedIndex > 0)
            {
                DateTime dateFrom = DateTime.Today;
                DateTime dateTo = DateTime.Today;
                Utils.SetDates(toolDateInterval.SelectedIndex, ref dateFrom, ref dateTo);
                faDatePickerStrip1.FADatePicker.SelectedDateTime = dateFrom;
                faDatePickerStrip2.FADatePicker.SelectedDateTime = dateTo;
            }
        }

        #endregion
        #region IDispose
        /// <summary>
        /// Disposes the designer's component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
