/*
 * Builds a sales report for a date range as HTML in the embedded browser, from which it can be
 * printed, previewed, or saved as Excel or PDF. The summary mode (PrintMethod) lists one row per
 * sale with its amounts. The detail mode (PrintMethod2) also joins the product table and lists
 * product fields, count, unit price and a computed line total. Both modes read the shared
 * Program.connection, filter on the registration date and an optional group (and, in detail mode,
 * a product), sort by the chosen column and keep only the checked columns. They store headers and
 * rows in headersExcel and dataExcel, which the Excel export later reads. The nested static
 * classes supply the table and column names and the fixed texts that are concatenated into the SQL
 * and the caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using EasyAccounting.Properties;
using FarsiLibrary.Win;
using FarsiLibrary.Win.Controls;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The report form. Its two checked lists define the column layout of each mode, and the index
    /// of each item there is hard-wired into the row arrays, the sort tables and the footer checks
    /// below.
    /// </summary>
    public class SellReportForm : LocalForm
    {
        /// <summary>
        /// Column titles of the last report built, in checked-list order; the Excel export writes
        /// them as its header row.
        /// </summary>
        private List<string> headersExcel;
        /// <summary>
        /// Rows of the last report, each already cut down to the checked columns, so every array
        /// has headersExcel.Count cells.
        /// </summary>
        private List<string[]> dataExcel;
        /// <summary>
        /// ORDER BY column names for the summary mode, indexed by cmbSort.SelectedIndex.
        /// </summary>
        private string[] sort;
        /// <summary>
        /// ORDER BY column names for the detail mode, indexed by cmbSort2.SelectedIndex.
        /// </summary>
        private string[] sort2;

        /// <summary>
        /// Only released in Dispose, which skips it when it is null.
        /// </summary>
        private IContainer components;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton printToolStripButton;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripButton toolStripButton4;
        private SaveFileDialog saveFileDialog1;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripLabel toolStripLabel1;
        private FADatePickerStrip faDatePickerStrip1;
        private ToolStripLabel toolStripLabel2;
        private FADatePickerStrip faDatePickerStrip2;
        private EasyCompletionToolStripComboBox cmbGroupList;
        private ToolStripLabel toolStripLabel5;
        private ToolStripComboBox cmbMode;
        private ToolStripLabel lblProduct;
        private EasyCompletionToolStripComboBox cmbProduct;
        private SplitContainer splitContainer1;
        private CheckedListBox checkedListBox2;
        private ComboBox cmbSort2;
        private CheckedListBox checkedListBox1;
        private ComboBox cmbSort;
        private ComboBox cmbASC;
        private WebBrowser webBrowser1;
        private ToolStripButton toolStripButton5;
        private ToolStripLabel toolStripLabel4;
        private ToolStripComboBox toolDateInterval;

        public SellReportForm()
        {
            // sort[k] is the ORDER BY column for cmbSort index k. cmbSort lists checkedListBox1
            // items 1..9 (Load skips the row-number column), so sort[k] belongs to list item k+1.
            // Both have 9 entries; keep them in step when adding columns.
            // Items 6-9 are the description and the three amounts of the sale.
            sort = new[] { "ثبت", Values.TypeSuffix5, Persons.PColumns[1], Persons.PColumns[2], "تاریخ ", "توضیحات ", Reg.GColumns[5], Reg.GColumns[6], Reg.GColumns[7] };
            // sort2 lines up with cmbSort2 the same way. cmbSort2 skips list items 0 and 14 (row
            // number and the computed total, which have no column to sort by), so it has 13
            // entries.
            // Items 6-12 are the six product columns and the unit price.
            sort2 = new[] { "ثبت", Values.TypeSuffix7, Persons.PColumns[1], Persons.PColumns[2], "تاریخ ", Products.PColumns[0], Products.PColumns[1], Products.PColumns[2], Products.PColumns[3], Products.PColumns[4], Products.PColumns[5], Reg.GColumns[10], Values.TypeSuffix6 };

            // The checked lists only exist after this call, so the currency edit has to come after
            // it.
            InitializeComponent();

            Utils.EditCheckedListCurrency(ref checkedListBox1);
            Utils.EditCheckedListCurrency(ref checkedListBox2);
        }

        /// <summary>
        /// Sets the defaults, fills both sort combos from the checked lists, then loads the group
        /// and product pickers from the database. Setting cmbMode to 0 fires its handler, which
        /// shows the summary controls. Setting toolDateInterval to 0 leaves the pickers alone, so
        /// the one-month range set here stands.
        /// </summary>
        private void SellReportForm_Load(object sender, EventArgs e)
        {
            toolDateInterval.SelectedIndex = 0;
            toolStripComboBox1.SelectedIndex = 0;
            faDatePickerStrip1.FADatePicker.SelectedDateTime = DateTime.Today.AddMonths(-1);
            faDatePickerStrip2.FADatePicker.SelectedDateTime = DateTime.Today;
            cmbMode.SelectedIndex = 0;
            cmbASC.SelectedIndex = 0;

            // Every column except item 1 (registration date) starts checked. Item 0, the row
            // number, is not offered as a sort key, so cmbSort index k is list item k+1.
            for (var i = 0; i < checkedListBox1.Items.Count; i++)
            {
                if (i != 1)
                {
                    checkedListBox1.SetItemChecked(i, true);
                }

                if (i != 0)
                {
                    cmbSort.Items.Add(checkedListBox1.Items[i]);
                }
            }

            // Same defaults for the detail list. Items 0 and 14 are skipped for sorting, which is
            // why sort2 has 13 entries rather than 15.
            for (var i = 0; i < checkedListBox2.Items.Count; i++)
            {
                if (i != 1)
                {
                    checkedListBox2.SetItemChecked(i, true);
                }

                if (i == 0 || i == 14)
                {
                    continue;
                }

                cmbSort2.Items.Add(checkedListBox2.Items[i]);
            }


            // Index 1 is list item 2, the code, so both modes sort by code until the user picks
            // another column.
            cmbSort.SelectedIndex = 1;
            cmbSort2.SelectedIndex = 1;

            var c = new ComboBoxItem();
            // Program.connection is shared by this form's methods, each of which opens it and
            // closes it around its reads. OleDbConnection.Open throws on a connection that is
            // already open, so each Close must run before the next Open.
            Program.connection.Open();
            var q = Groups.GetSql("");
            var cmd = new OleDbCommand(q, Program.connection);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                c = new ComboBoxItem
                {
                    Text = reader[Groups.GColumns[1]].ToString(),
                    Value = (int)reader[Groups.GColumns[0]]
                };
                cmbGroupList.Items.Add(c);
            }
            reader.Close();

            // Products are listed by name: Products.GColumns[1] is ProductName, and Query.Order
            // supplies the leading space that GetSql does not add.
            q = Products.GetSql(Query.Order(Products.GColumns[1]));
            cmd = new OleDbCommand(q, Program.connection);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                c = new ComboBoxItem
                {
                    // The product's name (PColumns[3]; [2] is its sub group).
                    Text = reader[Products.PColumns[3]].ToString(),
                    Value = (int)reader[Products.PColumns[0]]
                };
                cmbProduct.Items.Add(c);
            }
            reader.Close();
            Program.connection.Close();
        }

        /// <summary>
        /// Writes the digits of a date string in their Persian forms for the caption, as the other
        /// report forms do.
        /// </summary>
        private string GetFarsiNumber(string str)
        {
            // None of the target digits is ASCII, so the order of these replacements does not
            // matter. For example, "12/3" becomes "۱۲/۳".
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
            str = str.Replace("/", "/");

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
        /// cmbMode index 0 is the summary mode and any other index is the detail mode. This also
        /// decides which checked list and sort combo the report reads.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (cmbMode.SelectedIndex == 0)
            {
                PrintMethod();
            }
            else
            {
                PrintMethod2();
            }
        }

        /// <summary>
        /// Builds the summary report, one row per sale. It validates the checks and dates, builds
        /// the caption and the filtered, sorted query, then projects each row onto the checked
        /// columns and totals the final amount.
        /// </summary>
        private void PrintMethod()
        {
            var itemCount = checkedListBox1.CheckedItems.Count;
            // With nothing checked it returns before touching headersExcel, so an earlier report's
            // Excel data stays in place.
            if (itemCount == 0)
            {
                MessageBoxFa.Show(Values.NoChecks, Values.WarningTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            // Before this the pickers have only been checked for null, so the .Value reads below
            // need both pickers to hold a date.
            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show(Values.NoSelect, Values.WarningTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";

                return;
            }

            DateTime DateStart = faDatePickerStrip1.FADatePicker.SelectedDateTime.Value, DateEnd = faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;
            headersExcel = new List<string>();
            dataExcel = new List<string[]>();

            string groupSql = "", gruopStr = "";
            try
            {
                // When no group is selected, SelectedItem is null. Reading cCombo.Value then
                // throws, the catch swallows it and both strings stay empty, so the report covers
                // every group and the caption names none.
                var cCombo = (ComboBoxItem)cmbGroupList.SelectedItem;
                groupSql = " " + Query.And + Groups.GColumns[0] + " = " + cCombo.Value + " ";
                gruopStr = " گروه : " + cCombo.Text;
            }
            catch
            {
                // ignored
            }

            var beginStr = Values.Fa1 + gruopStr + Values.Fa3 + GetFarsiNumber(Utils.GetShamsiDate2(DateStart)) + Values.Fa4 + GetFarsiNumber(Utils.GetShamsiDate2(DateEnd));

            var footer = new[] { "مجموع ", "" };
            var hasFooter = true;
            // Index 1 of toolStripComboBox1 is "without footer". The flag is passed to
            // Reports.GetReport separately from the footer cells.
            if (toolStripComboBox1.SelectedIndex == 1)
            {
                hasFooter = false;
            }
            var ascOrDesc = "";
            if (cmbASC.SelectedIndex != 0)
            {
                ascOrDesc = Values.Desc;
            }


            // CheckedItems keeps list order, so the headers line up with the cells that the
            // filtering loop below copies into dataRow2.
            foreach (var x in checkedListBox1.CheckedItems)
            {
                headersExcel.Add(x.ToString());
            }

            Program.connection.Open();
            // Reader positions from this SELECT: 0 code, 1 and 4 invoice number, 2 buyer name, 3
            // invoice date, 5 amount, 6 discount, 7 final amount, 8 registration date, 9
            // description. The FROM list is a cross product that the WHERE joins below narrow.
            var sql = "SELECT " + Reg.GColumns[1] + "," + Persons.PColumns[3] + "," + Persons.PColumns[2] + "," + Reg.GColumns[3] + ", " + Reg.GColumns[4] + "," + Reg.GColumns[5] + "," + Reg.GColumns[6] + "," + Reg.GColumns[7] + "," + Reg.GColumns[0] + "," + Reg.GColumns[11] + " FROM " + Reg.GName + ", " + Groups.GName + ", " + Persons.PName;
            // Joins each sale to its group through SaleReg's group column and to its buyer through
            // SaleReg's person column. The group filter, date range and ORDER BY are appended
            // after it.
            var sqlWhere = Query.W + Reg.GName + "." + Reg.GColumns[2] + " =  " + Values.Prefix + Groups.GName + Query.E + Values.Prefix + Groups.GColumns[0] + " " + Query.And + Reg.GName + "." + Reg.GColumns[9] + " = " + Values.Prefix + Persons.PName + Query.E + Persons.PColumns[0];
            // For example, with cmbSort index 6 and descending order chosen, this gives " ORDER BY
            // مبلغ DESC".
            var order = Query.Order(sort[cmbSort.SelectedIndex]) + ascOrDesc;
            var cmd = new OleDbCommand(sql + sqlWhere + groupSql + Query.And + Reg.GColumns[0] + Query.BT + Query.P1 + Query.And + Query.P2 + order, Program.connection);

            // OLE DB binds parameters by position rather than by name, so these two calls must
            // stay in the order P1 and P2 appear in the command text. Taking .Date drops the time
            // of day from both ends of the range.
            cmd.Parameters.AddWithValue(Query.P1, DateStart.Date);
            cmd.Parameters.AddWithValue(Query.P2, DateEnd.Date);

            OleDbDataReader reader = cmd.ExecuteReader();

            double sum;
            {
                sum = 0;
                int i = 0;
                while (reader.Read())
                {
                    i++;
                    // One cell per list item, in designer order (10 items). Indexes 0 to 9 here
                    // must match the item order of checkedListBox1.
                    var dataRow = new string[checkedListBox1.Items.Count];
                    dataRow[0] = i.ToString();
                    // The registration date is read by column name through sort[0], not by
                    // position; the description by its column's name.
                    dataRow[1] = Utils.GetShamsiDate2(DateTime.Parse(reader[sort[0]].ToString()));
                    dataRow[2] = reader[0].ToString();
                    dataRow[3] = reader[1].ToString();
                    dataRow[4] = reader[2].ToString();
                    dataRow[5] = Utils.GetShamsiDate2(DateTime.Parse(reader[3].ToString()));
                    dataRow[6] = reader[Reg.GColumns[11]].ToString();
                    dataRow[7] = Utils.ToNumberString(double.Parse(reader[5].ToString()), true);
                    dataRow[8] = Utils.ToNumberString(double.Parse(reader[6].ToString()), true);
                    dataRow[9] = Utils.ToNumberString(double.Parse(reader[7].ToString()), true);

                    int i2 = 0;
                    var dataRow2 = new string[headersExcel.Count];

                    // Copies only the checked cells, keeping their order. For example, with items
                    // 0, 2 and 9 checked, dataRow2 holds the row number, the code and the final
                    // amount.
                    for (int i3 = 0; i3 < checkedListBox1.Items.Count; i3++)
                    {
                        if (checkedListBox1.GetItemChecked(i3)) { dataRow2[i2] = dataRow[i3]; i2++; }
                    }

                    dataExcel.Add(dataRow2);
                    // The total always adds up the final amount, whether or not its column is
                    // shown.
                    sum += double.Parse(reader[7].ToString());
                }

                // The total is shown only when the final amount (the last item) is checked
                // together with at least one other column. Otherwise the footer is dropped. For
                // example, final amounts of 1000 and 2500 give the footer cells "مجموع " and the
                // formatted 3500.
                if (checkedListBox1.GetItemChecked(checkedListBox1.Items.Count - 1) && itemCount > 1)
                    footer[1] = Utils.ToNumberString(sum, true);
                else
                    footer = null;

                reader.Close();
                Program.connection.Close();

                webBrowser1.Refresh();
                // The HTML replaces the browser content; the print, preview and PDF buttons act on
                // whatever this last set.
                webBrowser1.DocumentText = Reports.GetReport(beginStr, headersExcel, dataExcel, footer,
                    hasFooter, null);
            }
        }

        /// <summary>
        /// Builds the detail report. It reads every matching sale line into dataList first, then
        /// projects each entry onto the checked columns while totalling the count and count times
        /// unit price. Validation, caption, sorting and footer rules mirror PrintMethod, with an
        /// extra product filter.
        /// </summary>
        private void PrintMethod2()
        {
            var dataList = new List<DetailList>();
            var itemCount = checkedListBox2.CheckedItems.Count;
            if (itemCount == 0)
            {
                MessageBoxFa.Show(Values.NoChecks, Values.WarningTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show(Values.NoSelect, Values.WarningTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";

                return;
            }
            var dateStart = faDatePickerStrip1.FADatePicker.SelectedDateTime.Value;
            var dateEnd = faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;
            headersExcel = new List<string>();
            dataExcel = new List<string[]>();
            var groupSql = "";
            var gruopStr = "";
            try
            {
                var cCombo = (ComboBoxItem)cmbGroupList.SelectedItem;
                groupSql = " " + Query.And + Groups.GColumns[0] + " = " + cCombo.Value + " ";
                gruopStr = " گروه : " + cCombo.Text;
            }
            catch
            {
                // ignored
            }

            // The product filter works like the group filter: with no product selected, the read
            // of Value throws and the report is not limited to one product.
            var productSql = "";
            var productStr = "";
            try
            {
                var cCombo = (ComboBoxItem)cmbProduct.SelectedItem;
                productSql = " " + Query.And + Products.PColumns[0] + " = " + cCombo.Value + " ";
                productStr = " کالا : " + cCombo.Text;
            }
            catch
            {
                // ignored
            }

            var beginStr = Values.Fa1 + gruopStr + Values.Fa5 + productStr + Values.Fa3 + GetFarsiNumber(Utils.GetShamsiDate2(dateStart)) + Values.Fa4 + GetFarsiNumber(Utils.GetShamsiDate2(dateEnd));

            var footer = new[] { "مجموع ", "", "" };
            var hasFooter = true;
            if (toolStripComboBox1.SelectedIndex == 1)
            {
                hasFooter = false;
            }
            var ascOrDesc = "";
            if (cmbASC.SelectedIndex != 0)
            {
                ascOrDesc = Values.Desc;
            }

            foreach (var x in checkedListBox2.CheckedItems)
            {
                headersExcel.Add(x.ToString());
            }

            Program.connection.Open();
            var sql = "SELECT " + Reg.GColumns[0] + "," + Reg.GColumns[1] + "," + Reg.GColumns[3] + "," + Reg.GColumns[4] + "," + Reg.GColumns[5] + "," + Persons.PColumns[2] + "," + Reg.GColumns[6] + "," + Products.PColumns[0] + "," + Products.PColumns[1] + "," + Products.PColumns[2] + "," + Products.PColumns[3] + "," + Products.PColumns[4] + "," + Products.PColumns[5] + ", " + Reg.GColumns[12] + ", " + Reg.GColumns[10] + " FROM " + Reg.GName + ", " + Groups.GName + ", " + Persons.PName + ", " + Products.PName;
            // Adds a third join, from the sale line's product column to SaleProduct's ProductID,
            // on top of the group and buyer joins of the summary query.
            var selectProduct = Query.W + Reg.GName + "." + Reg.GColumns[2] + " =  " + Values.Prefix + Groups.GName + Query.E + Values.Prefix + Groups.GColumns[0] + " " + Query.And + Reg.GName + "." + Reg.GColumns[9] + " = " + Values.Prefix + Persons.PName + Query.E + Persons.PColumns[0] + Query.And + Reg.GName + Query.E + Reg.GColumns[8] + "=" + Values.Prefix + Products.PName + Query.E + Products.PColumns[0];
            var order = Query.Order(sort2[cmbSort2.SelectedIndex]) + ascOrDesc;
            var cmd = new OleDbCommand(sql + selectProduct + groupSql + productSql + Query.And + Reg.GColumns[0] + Query.BT + Query.P1 + Query.And + Query.P2 + order, Program.connection);
            // Same positional binding as in PrintMethod: P1 must be added before P2.
            cmd.Parameters.AddWithValue(Query.P1, dateStart.Date);
            cmd.Parameters.AddWithValue(Query.P2, dateEnd.Date);

            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // Declared without new, so C# needs every field assigned before the Add below. Any
                // field added to DetailList must also be set in this loop.
                DetailList data;

                // Reader positions follow the SELECT list above: 0 reg date, 1 code, 2 invoice
                // date, 3 number, 5 person, 7–12 product fields, 13 count, 14 unit price.
                data.ProductID = reader[7].ToString();
                data.ProductGroup = reader[8].ToString();
                data.ProductSub = reader[9].ToString();
                data.ProductName = reader[10].ToString();
                data.ProductSerial = reader[11].ToString();
                data.ProductUnit = reader[12].ToString();
                // A null count or unit price reads as an empty string, which double.Parse rejects,
                // so these columns must hold numbers.
                data.ProductCount = double.Parse(reader[13].ToString());
                data.ProductUnitPrice = double.Parse(reader[14].ToString());
                data.RegDate = DateTime.Parse(reader[0].ToString());
                data.Date = DateTime.Parse(reader[2].ToString());
                data.ID = reader[1].ToString();
                data.Number = reader[3].ToString();
                data.PersonName = reader[5].ToString();


                dataList.Add(data);

            }

            double sum, daryafti;
            {
                {
                    sum = 0;
                    daryafti = 0;


                    for (int i = 0; i < dataList.Count; i++)
                    {
                        // Item 14, the line total, has no database column: it is count times unit
                        // price. For example, 3 units at 1500 show 4500.
                        var dataRow = new string[checkedListBox2.Items.Count];
                        dataRow[0] = (i + 1).ToString();
                        dataRow[1] = Utils.GetShamsiDate2(dataList[i].RegDate);
                        dataRow[2] = dataList[i].ID;
                        dataRow[3] = dataList[i].Number;
                        dataRow[4] = dataList[i].PersonName;
                        dataRow[5] = Utils.GetShamsiDate2(dataList[i].Date);
                        dataRow[6] = dataList[i].ProductID;
                        dataRow[7] = dataList[i].ProductGroup;
                        dataRow[8] = dataList[i].ProductSub;
                        dataRow[9] = dataList[i].ProductName;
                        dataRow[10] = dataList[i].ProductSerial;
                        dataRow[11] = dataList[i].ProductUnit;
                        dataRow[12] = Utils.ToNumberString(dataList[i].ProductUnitPrice, true);
                        dataRow[13] = Utils.ToNumberString(dataList[i].ProductCount, false);
                        dataRow[14] = Utils.ToNumberString(dataList[i].ProductCount * dataList[i].ProductUnitPrice, true);
                        int i2 = 0;
                        var dataRow2 = new string[headersExcel.Count];

                        for (int i3 = 0; i3 < checkedListBox2.Items.Count; i3++)
                        {
                            if (checkedListBox2.GetItemChecked(i3)) { dataRow2[i2] = dataRow[i3]; i2++; }
                        }
                        dataExcel.Add(dataRow2);
                        // daryafti totals the counts and sum totals the line totals, over all rows
                        // whether or not those columns are checked.
                        daryafti += dataList[i].ProductCount;
                        sum += dataList[i].ProductCount * dataList[i].ProductUnitPrice;
                    }

                    // Count-2 is item 13 (count) and Count-1 is item 14 (line total). Each total
                    // fills its own footer cell only when its column is checked and more than one
                    // column is shown.
                    if (checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 2) && itemCount > 1)
                        footer[1] = Utils.ToNumberString(daryafti, false);
                    if (checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 1) && itemCount > 1)
                        footer[2] = Utils.ToNumberString(sum, true);

                    // The footer is dropped only when neither total column is checked. If just one
                    // of them is checked, the other's cell stays empty.
                    if (!checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 1) && !checkedListBox2.GetItemChecked(checkedListBox2.Items.Count - 2))
                        footer = null;

                    reader.Close();
                    Program.connection.Close();

                    webBrowser1.Refresh();
                    webBrowser1.DocumentText = Reports.GetReport(beginStr, headersExcel, dataExcel, footer,
                        hasFooter, null);
                }
            }

        }

        /// <summary>
        /// Saves the headers and rows of the last report built, not the current checkbox state,
        /// using the path picked in the save dialog.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // The DocumentText test comes first, so the Count check is reached only once the
            // browser holds a report.
            if (webBrowser1.DocumentText == "" || headersExcel.Count == 0)
            {
                MessageBoxFa.Show(Values.NoReport, Values.WarningTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Utils.ExportExcel(saveFileDialog1.FileName, headersExcel, dataExcel);
            }
        }

        /// <summary>
        /// Shows the checked list and sort combo of the chosen mode, and enables the product filter
        /// only in detail mode, since only PrintMethod2 reads it. cmbASC is shared by both modes.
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
        /// Exports the report currently shown in the browser through Utils.ExportPdf.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (webBrowser1.DocumentText == "")
            {
                MessageBoxFa.Show(Values.NoReport, Values.WarningTitle, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }

            Utils.ExportPdf(webBrowser1);
        }

        /// <summary>
        /// Index 0 is the "choose" entry and leaves the pickers as they are. Any other index is
        /// passed to Utils.SetDates, which overwrites both dates, each starting from today.
        /// </summary>
        private void toolDateInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolDateInterval.SelectedIndex > 0)
            {
                DateTime d1 = DateTime.Today, d2 = DateTime.Today;
                Utils.SetDates(toolDateInterval.SelectedIndex, ref d1, ref d2);

                faDatePickerStrip1.FADatePicker.SelectedDateTime = d1;
                faDatePickerStrip2.FADatePicker.SelectedDateTime = d2;
            }
        }

        /// <summary>
        /// components is released here only when it is not null, before the base form disposes
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The item order of both checked lists fixes the indexes used by the
        /// dataRow arrays, sort, sort2 and the footer checks. checkedListBox2, cmbSort2 and the
        /// product filter start hidden or disabled to match mode 0.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SellReportForm));
            toolStripButton2 = new ToolStripButton();
            toolStripButton1 = new ToolStripButton();
            printToolStripButton = new ToolStripButton();
            toolStrip1 = new ToolStrip();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripComboBox1 = new ToolStripComboBox();
            toolStripButton3 = new ToolStripButton();
            toolStripButton4 = new ToolStripButton();
            toolStripButton5 = new ToolStripButton();
            saveFileDialog1 = new SaveFileDialog();
            toolStrip2 = new ToolStrip();
            toolStripLabel5 = new ToolStripLabel();
            cmbMode = new ToolStripComboBox();
            toolStripLabel3 = new ToolStripLabel();
            cmbGroupList = new EasyCompletionToolStripComboBox();
            lblProduct = new ToolStripLabel();
            cmbProduct = new EasyCompletionToolStripComboBox();
            toolStripLabel1 = new ToolStripLabel();
            faDatePickerStrip1 = new FADatePickerStrip();
            toolStripLabel2 = new ToolStripLabel();
            faDatePickerStrip2 = new FADatePickerStrip();
            toolStripLabel4 = new ToolStripLabel();
            toolDateInterval = new ToolStripComboBox();
            splitContainer1 = new SplitContainer();
            checkedListBox2 = new CheckedListBox();
            cmbSort2 = new ComboBox();
            checkedListBox1 = new CheckedListBox();
            cmbSort = new ComboBox();
            cmbASC = new ComboBox();
            webBrowser1 = new WebBrowser();
            toolStrip1.SuspendLayout();
            toolStrip2.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripButton2
            // 
            toolStripButton2.Image = Resources.PrintSetup_16;
            toolStripButton2.ImageTransparentColor = Color.Magenta;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Size = new Size(101, 22);
            toolStripButton2.Text = "تنظیمات صفحه";
            toolStripButton2.Click += toolStripButton2_Click;
            // 
            // toolStripButton1
            // 
            toolStripButton1.Image = Resources.PrintPreview_16;
            toolStripButton1.ImageTransparentColor = Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new Size(87, 22);
            toolStripButton1.Text = "پیش نمایش";
            toolStripButton1.Click += toolStripButton1_Click;
            // 
            // printToolStripButton
            // 
            printToolStripButton.Image = Resources.Print_16;
            printToolStripButton.ImageTransparentColor = Color.Magenta;
            printToolStripButton.Name = "printToolStripButton";
            printToolStripButton.Size = new Size(49, 22);
            printToolStripButton.Text = "چاپ";
            printToolStripButton.Click += printToolStripButton_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStrip1.Items.AddRange(new ToolStripItem[] { printToolStripButton, toolStripButton1, toolStripButton2, toolStripSeparator1, toolStripComboBox1, toolStripButton3, toolStripButton4, toolStripButton5 });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(1052, 25);
            toolStrip1.TabIndex = 7;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripComboBox1
            // 
            toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStripComboBox1.FlatStyle = FlatStyle.Standard;
            toolStripComboBox1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStripComboBox1.Items.AddRange(new object[] { "با پانویس", "بدون پانویس" });
            toolStripComboBox1.Name = "toolStripComboBox1";
            toolStripComboBox1.Size = new Size(75, 25);
            // 
            // toolStripButton3
            // 
            toolStripButton3.Image = Resources.Report_16;
            toolStripButton3.ImageTransparentColor = Color.Magenta;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Size = new Size(60, 22);
            toolStripButton3.Text = "گزارش";
            toolStripButton3.Click += toolStripButton3_Click;
            // 
            // toolStripButton4
            // 
            toolStripButton4.Image = Resources.Excel_16;
            toolStripButton4.ImageTransparentColor = Color.Magenta;
            toolStripButton4.Name = "toolStripButton4";
            toolStripButton4.Size = new Size(102, 22);
            toolStripButton4.Text = "خروجی اکسل";
            toolStripButton4.Click += toolStripButton4_Click;
            // 
            // toolStripButton5
            // 
            toolStripButton5.Image = Resources.pdf_161;
            toolStripButton5.ImageTransparentColor = Color.Magenta;
            toolStripButton5.Name = "toolStripButton5";
            toolStripButton5.Size = new Size(92, 22);
            toolStripButton5.Text = "خروجی PDF";
            toolStripButton5.Click += toolStripButton5_Click;
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.FileName = "SellReport";
            saveFileDialog1.Filter = "Excel Files (*.xlsx)|*.xlsx";
            // 
            // toolStrip2
            // 
            toolStrip2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStrip2.Items.AddRange(new ToolStripItem[] { toolStripLabel5, cmbMode, toolStripLabel3, cmbGroupList, lblProduct, cmbProduct, toolStripLabel1, faDatePickerStrip1, toolStripLabel2, faDatePickerStrip2, toolStripLabel4, toolDateInterval });
            toolStrip2.Location = new Point(0, 25);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(1052, 25);
            toolStrip2.TabIndex = 12;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel5
            // 
            toolStripLabel5.Name = "toolStripLabel5";
            toolStripLabel5.Size = new Size(63, 22);
            toolStripLabel5.Text = "نوع گزارش :";
            // 
            // cmbMode
            // 
            cmbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMode.FlatStyle = FlatStyle.Standard;
            cmbMode.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbMode.Items.AddRange(new object[] { "خلاصه", "جزئیات" });
            cmbMode.Name = "cmbMode";
            cmbMode.Size = new Size(100, 25);
            cmbMode.SelectedIndexChanged += cmbMode_SelectedIndexChanged;
            // 
            // toolStripLabel3
            // 
            toolStripLabel3.Name = "toolStripLabel3";
            toolStripLabel3.Size = new Size(45, 22);
            toolStripLabel3.Text = "گروه :";
            // 
            // cmbGroupList
            // 
            cmbGroupList.FlatStyle = FlatStyle.Standard;
            cmbGroupList.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbGroupList.HighlightMatches = false;
            cmbGroupList.MatchingMethod = StringMatchingMethod.UseRegexs;
            cmbGroupList.Name = "cmbGroupList";
            cmbGroupList.Size = new Size(121, 25);
            // 
            // lblProduct
            // 
            lblProduct.Enabled = false;
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(90, 22);
            lblProduct.Text = "کالا :";
            // 
            // cmbProduct
            // 
            cmbProduct.Enabled = false;
            cmbProduct.FlatStyle = FlatStyle.Standard;
            cmbProduct.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbProduct.HighlightMatches = false;
            cmbProduct.MatchingMethod = StringMatchingMethod.UseRegexs;
            cmbProduct.Name = "cmbProduct";
            cmbProduct.Size = new Size(121, 25);
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(44, 22);
            toolStripLabel1.Text = "از تاریخ :";
            // 
            // faDatePickerStrip1
            // 
            faDatePickerStrip1.BackColor = SystemColors.Window;
            faDatePickerStrip1.Name = "faDatePickerStrip1";
            faDatePickerStrip1.Size = new Size(120, 22);
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new Size(44, 22);
            toolStripLabel2.Text = "تا تاریخ :";
            // 
            // faDatePickerStrip2
            // 
            faDatePickerStrip2.BackColor = SystemColors.Window;
            faDatePickerStrip2.Name = "faDatePickerStrip2";
            faDatePickerStrip2.Size = new Size(120, 22);
            // 
            // toolStripLabel4
            // 
            toolStripLabel4.Name = "toolStripLabel4";
            toolStripLabel4.Size = new Size(61, 22);
            toolStripLabel4.Text = "بازه زمانی :";
            // 
            // toolDateInterval
            // 
            toolDateInterval.AutoSize = false;
            toolDateInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            toolDateInterval.FlatStyle = FlatStyle.Standard;
            toolDateInterval.Font = new Font("Tahoma", 9F);
            toolDateInterval.Items.AddRange(new object[] { "انتخاب", "امروز", "هفته جاری", "ماه جاری", "سال جاری" });
            toolDateInterval.Name = "toolDateInterval";
            toolDateInterval.Size = new Size(80, 22);
            toolDateInterval.SelectedIndexChanged += toolDateInterval_SelectedIndexChanged;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 50);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(checkedListBox2);
            splitContainer1.Panel1.Controls.Add(cmbSort2);
            splitContainer1.Panel1.Controls.Add(checkedListBox1);
            splitContainer1.Panel1.Controls.Add(cmbSort);
            splitContainer1.Panel1.Controls.Add(cmbASC);
            splitContainer1.Panel1.RightToLeft = RightToLeft.Yes;
            splitContainer1.Panel2.Controls.Add(webBrowser1);
            splitContainer1.Panel2.RightToLeft = RightToLeft.Yes;
            splitContainer1.Size = new Size(1052, 354);
            splitContainer1.SplitterDistance = 161;
            splitContainer1.TabIndex = 13;
            // 
            // checkedListBox2
            // 
            checkedListBox2.Dock = DockStyle.Fill;
            checkedListBox2.FormattingEnabled = true;
            checkedListBox2.Items.AddRange(new object[] { "ردیف", "تاریخ ثبت", "کد", "شماره فاکتور", "نام شخص", "تاریخ فاکتور", "کد کالا", "گروه کالا", "زیر گروه", "نام کالا", "سریال", "واحد", "قیمت واحد", "تعداد", "مبلغ کل" });
            checkedListBox2.Location = new Point(0, 63);
            checkedListBox2.Name = "checkedListBox2";
            checkedListBox2.Size = new Size(161, 291);
            checkedListBox2.TabIndex = 14;
            checkedListBox2.Visible = false;
            // 
            // cmbSort2
            // 
            cmbSort2.Dock = DockStyle.Top;
            cmbSort2.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSort2.FormattingEnabled = true;
            cmbSort2.Location = new Point(0, 42);
            cmbSort2.Name = "cmbSort2";
            cmbSort2.Size = new Size(161, 21);
            cmbSort2.TabIndex = 13;
            cmbSort2.Visible = false;
            // 
            // checkedListBox1
            // 
            checkedListBox1.Dock = DockStyle.Fill;
            checkedListBox1.FormattingEnabled = true;
            checkedListBox1.Items.AddRange(new object[] { "ردیف", "تاریخ ثبت", "کد", "شماره فاکتور", "نام شخص", "تاریخ فاکتور", "توضیحات", "مبلغ", "تخفیف", "مبلغ نهایی" });
            checkedListBox1.Location = new Point(0, 42);
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new Size(161, 312);
            checkedListBox1.TabIndex = 10;
            // 
            // cmbSort
            // 
            cmbSort.Dock = DockStyle.Top;
            cmbSort.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSort.FormattingEnabled = true;
            cmbSort.Location = new Point(0, 21);
            cmbSort.Name = "cmbSort";
            cmbSort.Size = new Size(161, 21);
            cmbSort.TabIndex = 12;
            // 
            // cmbASC
            // 
            cmbASC.Dock = DockStyle.Top;
            cmbASC.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbASC.FormattingEnabled = true;
            cmbASC.Items.AddRange(new object[] { "صعودی", "نزولی" });
            cmbASC.Location = new Point(0, 0);
            cmbASC.Name = "cmbASC";
            cmbASC.Size = new Size(161, 21);
            cmbASC.TabIndex = 11;
            // 
            // webBrowser1
            // 
            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.Location = new Point(0, 0);
            webBrowser1.MinimumSize = new Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new Size(887, 354);
            webBrowser1.TabIndex = 9;
            // 
            // SellReportForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1052, 404);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip2);
            Controls.Add(toolStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "SellReportForm";
            Text = "گزارش فروش";
            Load += SellReportForm_Load;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Picker entry for groups and products. ToString returns Text so the combo shows the name,
        /// and Value holds the id placed in the WHERE clause.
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

        /// <summary>
        /// One detail-mode sale line, buffered between reading and projection.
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

        // The report's texts and the names of its tables and columns, nested in the form so that
        // Products here is this class and not the namespace EasyAccounting.Products. The sales are
        // SaleReg, one row a sale line, joined to ProductGroup, Customer and SaleProduct.
        private static class Values
        {
            /// <summary>
            /// Values.Prefix is placed before the table names in the join conditions.
            /// </summary>
            public const string Prefix = "";
            /// <summary>
            /// Appended right after the ORDER BY column; empty means the database default,
            /// ascending.
            /// </summary>
            public const string Desc = " DESC";
            public const string TypeSuffix5 = "کد";
            public const string TypeSuffix6 = "تعداد";
            public const string TypeSuffix7 = "کد";
            public const string Fa1 = "گزارش فروش";
            public const string Fa3 = "  از تاریخ: ";
            public const string Fa4 = "  تا تاریخ: ";
            public const string Fa5 = " ";
            public const string WarningTitle = "گزارش گیری";
            public const string NoChecks = "حداقل یک ستون باید نمایش داده شود!";
            public const string NoSelect = "بازه زمانی گزارش باید مشخص گردد";
            public const string NoReport = "گزارش قابل دسترس نیست";
        }

        private static class Query
        {
            /// <summary>
            /// SQL fragments, each carrying its own spaces, so they can be concatenated directly
            /// without extra separators.
            /// </summary>
            public const string W = " WHERE ";
            public const string And = " AND ";
            public const string E = ".";
            public const string BT = " BETWEEN ";
            /// <summary>
            /// These names appear in the command text and as the parameter names, but binding
            /// follows the order in which the parameters are added.
            /// </summary>
            public const string P1 = "@DateStart";
            public const string P2 = "@DateEnd";

            /// <summary>
            /// The leading space lets the result be appended straight after a table name or a WHERE
            /// clause.
            /// </summary>
            public static string Order(string column)
            {
                return " ORDER BY " + column;
            }
        }

        /// <summary>
        /// Sale lines: 0 registration date, 1 code, 2 group, 3 invoice date, 4 invoice number,
        /// 5 amount, 6 discount, 7 final amount, 8 product, 9 person, 10 unit price,
        /// 11 description, 12 count.
        /// </summary>
        private static class Reg
        {
            public const string GName = "SaleReg";
            public static readonly string[] GColumns = { "ثبت", "کد", "گروه", "تاریخ", "شماره", "مبلغ", "تخفیف", "نهایی", "کالا", "شخص", "فی", "توضیحات", "تعداد" };
        }

        private static class Groups
        {
            public const string GName = "ProductGroup";
            public static readonly string[] GColumns = { "id", "title" };

            /// <summary>
            /// The order string is appended as is: pass "" for no ordering or a Query.Order result.
            /// </summary>
            public static string GetSql(string order)
            {
                return "SELECT * FROM " + GName + order;
            }
        }

        /// <summary>
        /// 0 id and 2 name of the buyer; 1 and 3 name the invoice number of the sale, by which the
        /// report sorts and which it shows beside the buyer.
        /// </summary>
        private static class Persons
        {
            public const string PName = "Customer";
            /// <summary>
            /// Indexes 1 and 3 both name the invoice number column, so the summary SELECT reads it
            /// twice, at reader positions 1 and 4.
            /// </summary>
            public static readonly string[] PColumns = { "Code", "شماره", "Name", "شماره" };
        }

        private static class Products
        {
            public const string PName = "SaleProduct";
            public static readonly string[] PColumns = { "ProductID", "ProductGroup", "ProductSub", "ProductName", "ProductSerial", "ProductUnit" };
            /// <summary>
            /// Index 1 is the column the product picker is sorted by in Load.
            /// </summary>
            public static readonly string[] GColumns = { "ProductID", "ProductName" };

            /// <summary>
            /// Like Groups.GetSql, it appends the order string directly, so callers pass "" or a
            /// Query.Order result.
            /// </summary>
            public static string GetSql(string order)
            {
                return "SELECT * FROM " + PName + order;
            }
        }
    }
}
