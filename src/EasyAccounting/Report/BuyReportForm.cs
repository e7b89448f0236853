/*
 * Builds a purchase report for a chosen date range and shows it as HTML in the embedded browser,
 * from which it can be printed, previewed, or exported to Excel or PDF. Loading the form fills the
 * party and product pickers from the database, checks the default columns and copies the sortable
 * column names into the sort boxes. The report button runs one of two builders, chosen by the mode
 * box: one lists purchase bills, the other lists each product line of those bills. Both builders
 * read rows through the shared Program.connection, keep only the checked columns, and store the
 * headers and rows in fields that the Excel export reuses.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Report
{
    public partial class BuyReportForm : LocalForm
    {
        //change sort if change item
        private string[] sort = { "BillRegData", "BillRegID", "BillNumber", "Name", "BillData", "Payments", "ServiceCost", "TotalCost", "ServicePayAmount" };
        /// <summary>
        /// Entry i of each sort array is the ORDER BY column for item i of its sort box; that item
        /// is column i+1 of the matching checked list, because Load leaves the row-number column
        /// out of both boxes and also the computed amount column (index 14) out of cmbSort2.
        /// </summary>
        private string[] sort2 = { "BillRegData", "BillRegID", "BillNumber", "PersonName", "BillData", "ServiceID", "GroupName", "SubName", "BuyService.Name", "Serial", "UnitName", "BuyService.ServiceCost", "ServiceCount" };

        /// <summary>
        /// Headers and rows of the last report built, rebuilt by each builder and read by the Excel
        /// export; they stay null until a report has been run.
        /// </summary>
        List<string> headersExcel;
        List<string[]> dataExcel;
        
        /// <summary>
        /// Both checked lists exist only after InitializeComponent, so they are passed to
        /// Utils.EditCheckedListCurrency afterwards.
        /// </summary>
        public BuyReportForm()
        {
            InitializeComponent();
            Utils.EditCheckedListCurrency(ref this.checkedListBox1);
            Utils.EditCheckedListCurrency(ref this.checkedListBox2);
        }

        /// <summary>
        /// Setting the mode and interval indexes here raises their change handlers; interval index
        /// 0 leaves the dates alone, so the pickers keep the one-month-back-to-today range set
        /// below.
        /// </summary>
        private void BuyReportForm_Load(object sender, EventArgs e)
        {
            this.toolDateInterval.SelectedIndex = 0;
            this.toolStripComboBox1.SelectedIndex = 0;
            this.faDatePickerStrip1.FADatePicker.SelectedDateTime = DateTime.Today.AddMonths(-1);
            this.faDatePickerStrip2.FADatePicker.SelectedDateTime = DateTime.Today;
            this.cmbMode.SelectedIndex = 0;
           
            this.cmbASC.SelectedIndex = 0;
            // Every column is checked except index 1; the sort box gets every column except the
            // row number at index 0.
            for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
            {
                if (i != 1)
                    this.checkedListBox1.SetItemChecked(i, true);
                if (i != 0)
                    this.cmbSort.Items.Add(this.checkedListBox1.Items[i]);
            }

            // The same defaults apply to the detail list, except that index 14 is kept out of
            // cmbSort2, which therefore has 13 items, one for each entry of sort2.
            for (int i = 0; i < this.checkedListBox2.Items.Count; i++)
            {
                if (i != 1)
                    this.checkedListBox2.SetItemChecked(i, true);
                if (i != 0 && i!=14)
                    this.cmbSort2.Items.Add(this.checkedListBox2.Items[i]);
            }

            // Index 1 in either sort box picks entry 1 of its sort array as the default ORDER BY
            // column.
            this.cmbSort.SelectedIndex = 1;
            this.cmbSort2.SelectedIndex = 1;

            //fill cmb
            ComboBoxItem c = new ComboBoxItem();

            // Each reader is closed before the next command runs on the same connection, and the
            // connection is closed again at the end.
            Program.connection.Open();

            string sql = "select * from Person order by Name";
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            OleDbDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                c = new ComboBoxItem();
                c.Text = dr["Name"].ToString();
                c.Value = (int)dr["ID"];
                cmbGroupList.Items.Add(c);
            }

            dr.Close();


            sql = "select BuyService.ID,ServiceGroup.Name AS GroupName,ServiceSub.Name AS SubName,BuyService.Name,ServiceCost,Serial,UnitName from BuyService,ServiceGroup,ServiceSub where BuyService.Group=ServiceGroup.ID AND BuyService.Sub=ServiceSub.ID  AND BuyService.ID<>0 order by BuyService.Name ";
            cmd = new OleDbCommand(sql, Program.connection);
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                c = new ComboBoxItem();
                c.Text = dr["Name"].ToString();
                c.Value = (int)dr["ID"];
                this.cmbProduct.Items.Add(c);
            }
            dr.Close();

            Program.connection.Close();
        }

        /// <summary>
        /// Holds one product line of a bill, read from the detail query before any display strings
        /// are built.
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
        /// Swaps each ASCII digit for its Persian digit, leaving every other character as it is, so
        /// "123" becomes "۱۲۳". The order of the replacements does not matter, because no
        /// replacement character is itself an ASCII digit.
        /// </summary>
        private string GetFarsiNumber(string str)
        {
            str = str.Replace("4", "۴");
            str = str.Replace("5", "۵");
            str = str.Replace("6", "۶");
            str = str.Replace("1", "۱");
            str = str.Replace("2", "۲");
            str = str.Replace("3", "۳");
            str = str.Replace("7", "۷");
            str = str.Replace("8", "۸");
            str = str.Replace("9", "۹");
            str = str.Replace("0", "۰");
            return str;
        }



        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            this.webBrowser1.ShowPrintDialog();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.webBrowser1.ShowPrintPreviewDialog();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.webBrowser1.ShowPageSetupDialog();
        }

        /// <summary>
        /// Mode index 0 builds the bill-level report and any other index builds the line-level
        /// report.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {

            if (this.cmbMode.SelectedIndex == 0)
                PrintMethod();
            else
                PrintMethod2();

        }

        /// <summary>
        /// Builds the bill-level report. It refuses to run when no column is checked or when either
        /// date is empty, and in the second case it also clears the browser.
        /// </summary>
        private void PrintMethod()
        {
            int length = this.checkedListBox1.CheckedItems.Count;
            if (length == 0)
            {
                MessageBoxFa.Show("حداقل یک ستون باید نمایش داده شود!", "گزارش گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            if (this.faDatePickerStrip1.FADatePicker.IsNull || this.faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("بازه زمانی گزارش باید مشخص گردد", "گزارش گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                this.webBrowser1.DocumentText = "";
                return;
            }

            DateTime startDate = (DateTime)this.faDatePickerStrip1.FADatePicker.SelectedDateTime;
            DateTime endDate = (DateTime)this.faDatePickerStrip2.FADatePicker.SelectedDateTime;

            this.headersExcel = new List<string>();
            this.dataExcel = new List<string[]>();

            string g_where = "";
            string g_name = "";
            // With no party selected, x is null and x.Value throws; the empty catch then leaves
            // both strings empty, so the report is not filtered by party.
            try
            {
                ComboBoxItem x = (ComboBoxItem)this.cmbGroupList.SelectedItem;
                g_where = " AND  BuyBill.Person=" + x.Value + " ";
                g_name = " و طرف حساب: " + x.Text;
            }
            catch { }

            string report_info = "گزارش خرید" + g_name + "  از تاریخ: " + this.GetFarsiNumber(Utils.GetShamsiDate2(startDate)) + "  تا تاریخ: " + this.GetFarsiNumber(Utils.GetShamsiDate2(endDate));
            string[] totalLine = { "", "0" };



            bool pg_mode = true;

            // pg_mode is true for the first print-layout option and false for the second; it is
            // only passed on to Reports.GetReport.
            if (this.toolStripComboBox1.SelectedIndex == 1)
                pg_mode = false;
            string ascDesc = "";
            // An empty ascDesc leaves the ORDER BY ascending; cmbASC index 0 is the ascending
            // choice.
            if (this.cmbASC.SelectedIndex != 0) ascDesc = " DESC ";
            foreach (var x in this.checkedListBox1.CheckedItems)
            {
                this.headersExcel.Add(x.ToString());
            }
			
			//start execute

            Program.connection.Open();


            // OleDb binds parameters by position, not by name, so the two AddWithValue calls must
            // stay in the order in which the placeholders appear in the SQL.
            string sql = "SELECT BuyBill.BillRegData,BuyBill.BillDate,BuyBill.BillRegID,BuyBill.BillNumber,Person.Name,BuyBill.BillData,BuyBill.ServiceExtraCost,BuyBill.ServiceCost,(BuyBill.ServiceCost+BuyBill.ServiceExtraCost-BuyBill.ServicePayAmount) AS TotalCost,BuyBill.ServicePayAmount,BuyBill.Payments FROM BuyBill,Person WHERE BuyBill.Person=Person.ID " +g_where+ " AND BuyBill.BillRegData>=@startDate AND BuyBill.BillRegData<=@endDate ORDER BY " + this.sort[this.cmbSort.SelectedIndex] + ascDesc ;
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            cmd.Parameters.AddWithValue("@startDate", startDate.Date);
            cmd.Parameters.AddWithValue("@endDate", endDate.Date);
            OleDbDataReader dr = cmd.ExecuteReader();

            double totalCost = 0;
            int ln = 0;
			
            while (dr.Read())
            {
                ln++;
                // data holds every column in checklist order, and data[0] is a running row number
                // starting at 1.
                string[] data = new string[this.checkedListBox1.Items.Count];
                data[0] = ln+"";
                data[1] = Utils.GetShamsiDate2(DateTime.Parse(dr["BillRegData"].ToString()));
                // Reader positions follow the SELECT: 2 BillRegID, 3 BillNumber, 4 Name,
                // 5 BillData, 7 ServiceCost, 8 TotalCost, 9 ServicePayAmount.
                data[2] = dr[2].ToString();
                data[3] = dr[3].ToString();
                data[4] = dr[4].ToString();
                data[5] = Utils.GetShamsiDate2(DateTime.Parse(dr[5].ToString()));//bill date
                data[6] = dr["Payments"].ToString();
                data[7] = Utils.ToNumberString(double.Parse(dr[7].ToString()), true);
                data[8] = Utils.ToNumberString(double.Parse(dr[8].ToString()), true);
                data[9] = Utils.ToNumberString(double.Parse(dr[9].ToString()), true);

                // Copies only the checked columns, keeping their order; with columns 0, 2 and 4
                // checked, selectedData is data[0], data[2], data[4], which matches the three
                // headers.
                int selectedIndex = 0;
                string[] selectedData = new string[this.headersExcel.Count];
                for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
                {
                    if (this.checkedListBox1.GetItemChecked(i))
                    {
                        selectedData[selectedIndex] = data[i];
                        selectedIndex++;
                    }
                }

                this.dataExcel.Add(selectedData);

                // Sums ServicePayAmount, which is the same value shown in the last column,
                // data[9].
                totalCost += double.Parse(dr[9].ToString());
            }

            // The total line is shown only when the last column is checked and at least one other
            // column is too; otherwise it is null.
            if (this.checkedListBox1.GetItemChecked(this.checkedListBox1.Items.Count - 1) && length > 1)
                totalLine[1] = Utils.ToNumberString(totalCost, true);
            else
                totalLine = null;



            dr.Close();




            Program.connection.Close();
            this.webBrowser1.Refresh();
            this.webBrowser1.DocumentText = Reports.GetReport(report_info, this.headersExcel, this.dataExcel, totalLine, pg_mode, null);
        }


        /// <summary>
        /// Builds the line-level report. It takes the same checks and date range as PrintMethod,
        /// and can also filter by product.
        /// </summary>
        private void PrintMethod2()
        {
            List<DetailList> data = new List<DetailList>();

            int length = this.checkedListBox2.CheckedItems.Count;
            if (length == 0)
            {
                MessageBoxFa.Show("حداقل یک ستون باید نمایش داده شود!", "گزارش گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            if (this.faDatePickerStrip1.FADatePicker.IsNull || this.faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("بازه زمانی گزارش باید مشخص گردد", "گزارش گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                this.webBrowser1.DocumentText = "";
                return;
            }

            DateTime startDate = (DateTime)this.faDatePickerStrip1.FADatePicker.SelectedDateTime;
            DateTime endDate = (DateTime)this.faDatePickerStrip2.FADatePicker.SelectedDateTime;

            this.headersExcel = new List<string>();
            this.dataExcel = new List<string[]>();
            string g_where = "";
            string g_name = "";
            try
            {
                ComboBoxItem x = (ComboBoxItem)this.cmbGroupList.SelectedItem;
                g_where = " AND  BuyBill.Person=" + x.Value + " ";
                g_name = " و طرف حساب: " + x.Text;
            }
            catch { }

            string p_where = "";
            string p_name = "";
            // As with the party filter, a missing product selection throws inside the try, so no
            // product filter is added.
            try
            {
                ComboBoxItem x = (ComboBoxItem)this.cmbProduct.SelectedItem;
                p_where = " AND  BuyBillService.ServiceID=" + x.Value + " ";
                p_name = " و کالا: " + x.Text;
            }
            catch { }


            string report_info = "گزارش خرید" + g_name + " " + p_name + "  از تاریخ: " + this.GetFarsiNumber(Utils.GetShamsiDate2(startDate)) + "  تا تاریخ: " + this.GetFarsiNumber(Utils.GetShamsiDate2(endDate));
            // The three cells of this footer are a blank label cell, the total quantity and the
            // total amount.
            string[] totalLine = { "", "", "" };



            bool pg_mode = true;

            if (this.toolStripComboBox1.SelectedIndex == 1)
                pg_mode = false;
            string ascDesc = "";
            if (this.cmbASC.SelectedIndex != 0) ascDesc = " DESC ";
            foreach (var x in this.checkedListBox2.CheckedItems)
            {
                this.headersExcel.Add(x.ToString());
            }
			
			//start execute
            Program.connection.Open();


            // Joins each bill line to its product, group, subgroup, bill and party; the date
            // parameters must again be added in the order of their placeholders.
            string sql = "SELECT BuyBillService.ServiceID,ServiceGroup.Name AS GroupName,ServiceSub.Name AS SubName,BuyService.Name,BuyService.Serial,BuyService.UnitName,BuyService.ServiceCost,BuyBillService.ServiceCount,BuyBill.BillRegData,BuyBill.BillDate,BuyBill.BillRegID,Person.Name AS PersonName,BuyBill.BillData,BuyBill.BillNumber FROM BuyBill,Person,BuyBillService,BuyService,ServiceGroup,ServiceSub WHERE BuyBillService.ServiceID=BuyService.ID AND BuyBill.ServiceSub=ServiceSub.ID AND BuyBill.ServiceGroup=ServiceGroup.ID AND ServiceSub.Parent=ServiceGroup.ID AND Person.ID = BuyBill.Person AND BuyBill.ID=BuyBillService.BillID AND BuyBillService.ServiceID>0 " + g_where + p_where + " AND BuyBill.BillRegData>=@startDate AND BuyBill.BillRegData<=@endDate ORDER BY " + this.sort2[this.cmbSort2.SelectedIndex] + ascDesc;
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            cmd.Parameters.AddWithValue("@startDate", startDate.Date);
            cmd.Parameters.AddWithValue("@endDate", endDate.Date);
            OleDbDataReader dr = cmd.ExecuteReader();

            // Rows are first copied into DetailList values, and only after the read loop are they
            // turned into display strings.
            while (dr.Read())
            {
                DetailList dl = new DetailList();
                dl.ProductID = dr["ServiceID"].ToString();
                dl.ProductGroup = dr["GroupName"].ToString();
                dl.ProductSub = dr["SubName"].ToString();
                dl.ProductName = dr["Name"].ToString();
                dl.ProductSerial = dr["Serial"].ToString();
                dl.ProductUnit = dr["UnitName"].ToString();
                dl.ProductCount = double.Parse(dr["ServiceCount"].ToString());
                dl.ProductUnitPrice = double.Parse(dr["ServiceCost"].ToString());
                dl.RegDate = DateTime.Parse(dr["BillRegData"].ToString());
                dl.Date = DateTime.Parse(dr["BillData"].ToString());
                dl.ID = dr["BillRegID"].ToString();
                dl.Number = dr["BillNumber"].ToString();
                dl.PersonName = dr["PersonName"].ToString();
                data.Add(dl);
            }

            double totalCost = 0;
            double totalCount = 0;
            // list[14] is the quantity times the unit price, so a line of 3 units at 2500 gives
            // 7500. The row number is i+1, and only the checked columns are copied into
            // selectedData.
            for (int i = 0; i < data.Count; i++)
            {
                string[] list = new string[this.checkedListBox2.Items.Count];
                list[0] = (i+1) + "";
                list[1] = Utils.GetShamsiDate2(data[i].RegDate);
                list[2] = data[i].ID;
                list[3] = data[i].Number;
                list[4] = data[i].PersonName;
                list[5] = Utils.GetShamsiDate2(data[i].Date);
                list[6] = data[i].ProductID;
                list[7] = data[i].ProductGroup;
                list[8] = data[i].ProductSub;
                list[9] = data[i].ProductName;
                list[10] = data[i].ProductSerial;
                list[11] = data[i].ProductUnit;
                list[12] = Utils.ToNumberString(data[i].ProductUnitPrice, true);
                list[13] = Utils.ToNumberString(data[i].ProductCount, false);
                list[14] = Utils.ToNumberString((data[i].ProductCount * data[i].ProductUnitPrice), true);

                int selectedIndex = 0;
                string[] selectedData = new string[this.headersExcel.Count];
                for (int i2 = 0; i2 < this.checkedListBox2.Items.Count; i2++)
                {
                    if (this.checkedListBox2.GetItemChecked(i2))
                    {
                        selectedData[selectedIndex] = list[i2];
                        selectedIndex++;
                    }
                }

                this.dataExcel.Add(selectedData);

                
                totalCount += data[i].ProductCount;
                totalCost += data[i].ProductCount * data[i].ProductUnitPrice;
            }

            // Index Count-2 is the quantity column and Count-1 is the amount column. Each total is
            // filled only when its column is checked and more than one column is shown.
            if (this.checkedListBox2.GetItemChecked(this.checkedListBox2.Items.Count-2) && length > 1)
                totalLine[1] = Utils.ToNumberString(totalCount, false);

            if (this.checkedListBox2.GetItemChecked(this.checkedListBox2.Items.Count-1) && length > 1)
                totalLine[2] = Utils.ToNumberString(totalCost, true);
            // The footer is dropped only when neither the quantity nor the amount column is
            // checked; with just one column shown it stays, with empty cells.
            if (!this.checkedListBox2.GetItemChecked(this.checkedListBox2.Items.Count-1) && !this.checkedListBox2.GetItemChecked(this.checkedListBox2.Items.Count-2))
                totalLine = null;



            dr.Close();




            Program.connection.Close();
            this.webBrowser1.Refresh();
            this.webBrowser1.DocumentText = Reports.GetReport(report_info, this.headersExcel, this.dataExcel, totalLine, pg_mode, null);
        }
        /// <summary>
        /// The || stops at the first test, so headersExcel is read only after the browser already
        /// holds a report.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (this.webBrowser1.DocumentText == "" || headersExcel.Count == 0)
            {
                MessageBoxFa.Show("گزارش قابل دسترس نیست", "گزارش گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            if (this.saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Utils.ExportExcel(this.saveFileDialog1.FileName, this.headersExcel, this.dataExcel);
            }
        }

        /// <summary>
        /// Shows the column list and sort box for the chosen mode; the product filter can be used
        /// only in line mode.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbMode.SelectedIndex == 0)
            {
                this.cmbSort.Visible = this.checkedListBox1.Visible = true;
                this.cmbSort2.Visible = this.checkedListBox2.Visible = false;
                this.lblProduct.Enabled = this.cmbProduct.Enabled = false;
            }
            else
            {
                this.cmbSort.Visible = this.checkedListBox1.Visible = false;
                this.cmbSort2.Visible = this.checkedListBox2.Visible = true;
                this.lblProduct.Enabled = this.cmbProduct.Enabled = true;
            }
        }

        /// <summary>
        /// Text is what the combo box shows, through ToString, and Value is the row ID placed in
        /// the WHERE clause.
        /// </summary>
        private class ComboBoxItem
        {
            public int Value;

            public string Text;

            public override string ToString()
            {
                return this.Text;
            }
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (this.webBrowser1.DocumentText == "")
            {
                MessageBoxFa.Show("گزارش قابل دسترس نیست", "گزارش گیری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }

           Utils.ExportPdf(this.webBrowser1);
        }

        /// <summary>
        /// Index 0 changes nothing; any other index lets Utils.SetDates fill both dates, which are
        /// then written into the two pickers.
        /// </summary>
        private void toolDateInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.toolDateInterval.SelectedIndex > 0)
            {
                DateTime fromDate = DateTime.Today, toDate = DateTime.Today;
                Utils.SetDates(this.toolDateInterval.SelectedIndex, ref fromDate, ref toDate);
                faDatePickerStrip1.FADatePicker.SelectedDateTime = fromDate;
                faDatePickerStrip2.FADatePicker.SelectedDateTime = toDate;
            }
        }

    }
}
