/*
 * Builds a stock kardex report for products. On load it fills the group, product and column
 * pickers from the database. The create button sums ProductCounting quantities per product code,
 * by factor type, before and within the chosen date range, and adds them to each product's
 * FirstCount. It then filters rows by the resulting balance and renders an HTML table in the
 * embedded browser. The header and row lists behind that table stay in fields so the Excel export
 * can write them later, while print and PDF work from the browser content. Every database step
 * uses the shared Program.connection, which each handler opens and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Report
{
    public class ProductKardeksReportForm : LocalForm
    {
        private System.ComponentModel.IContainer components;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton printToolStripButton;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        /// <summary>
        /// Page orientation choice; the report handler passes page=false to Reports.GetReport when
        /// index 1 is selected and true otherwise.
        /// </summary>
        private ToolStripComboBox toolStripComboBox1;
        private SplitContainer splitContainer1;
        /// <summary>
        /// The item order of this list fixes the positions of the data[] array built per row: 0 row
        /// number, 1–6 product columns, 7–11 the computed stock figures.
        /// </summary>
        private CheckedListBox checkedListBox1;
        private WebBrowser webBrowser1;
        private ToolStripButton toolStripButton4;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Filled in Load with checkedListBox1 items 1 to 6, so its SelectedIndex lines up with the
        /// sort array.
        /// </summary>
        private ComboBox cmbSort;
        private ComboBox cmbASC;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox cmbGroupList;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox cmbSubList;
        private ToolStripLabel toolStripLabel3;
        private FarsiLibrary.Win.Controls.FADatePickerStrip faDatePickerStrip1;
        private ToolStripLabel toolStripLabel4;
        private FarsiLibrary.Win.Controls.FADatePickerStrip faDatePickerStrip2;
        private ToolStripLabel toolStripLabel6;
        /// <summary>
        /// Items carry the product code as Value, but the report filters on the typed or shown Text
        /// matched against Product.title.
        /// </summary>
        private EasyCompletionToolStripComboBox cmbProduct;
        private ToolStripLabel toolStripLabel5;
        /// <summary>
        /// Read once per product row inside the report loop; its index selects which balances
        /// survive.
        /// </summary>
        private ToolStripComboBox cmbFilter;
        private ToolStripButton toolStripButton5;
        private ToolStripLabel toolStripLabel7;
        /// <summary>
        /// Index 0 leaves the date pickers alone; any other index asks Utils.SetDates for a range.
        /// </summary>
        private ToolStripComboBox toolDateInterval;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductKardeksReportForm));
            toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            printToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            cmbSort = new System.Windows.Forms.ComboBox();
            cmbASC = new System.Windows.Forms.ComboBox();
            webBrowser1 = new System.Windows.Forms.WebBrowser();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            cmbGroupList = new System.Windows.Forms.ToolStripComboBox();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            cmbSubList = new System.Windows.Forms.ToolStripComboBox();
            toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            cmbProduct = new EasyCompletionToolStripComboBox();
            toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            faDatePickerStrip1 = new FarsiLibrary.Win.Controls.FADatePickerStrip();
            toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            faDatePickerStrip2 = new FarsiLibrary.Win.Controls.FADatePickerStrip();
            toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            toolDateInterval = new System.Windows.Forms.ToolStripComboBox();
            toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            cmbFilter = new System.Windows.Forms.ToolStripComboBox();
            toolStrip1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            toolStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripButton2
            // 
            toolStripButton2.Image = global::EasyAccounting.Properties.Resources.PrintSetup_16;
            toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Size = new System.Drawing.Size(101, 22);
            toolStripButton2.Text = "تنظیم صفحه";
            toolStripButton2.Click += new EventHandler(toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            toolStripButton1.Image = global::EasyAccounting.Properties.Resources.PrintPreview_16;
            toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new System.Drawing.Size(87, 22);
            toolStripButton1.Text = "پیش نمایش";
            toolStripButton1.Click += new EventHandler(toolStripButton1_Click);
            // 
            // printToolStripButton
            // 
            printToolStripButton.Image = global::EasyAccounting.Properties.Resources.Print_16;
            printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            printToolStripButton.Name = "printToolStripButton";
            printToolStripButton.Size = new System.Drawing.Size(49, 22);
            printToolStripButton.Text = "چاپ";
            printToolStripButton.Click += new EventHandler(printToolStripButton_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStrip1.Items.AddRange(new ToolStripItem[] { printToolStripButton, toolStripButton1, toolStripButton2, toolStripSeparator1, toolStripComboBox1, toolStripButton3, toolStripButton4, toolStripButton5 });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(1265, 25);
            toolStrip1.TabIndex = 7;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripComboBox1
            // 
            toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            toolStripComboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            toolStripComboBox1.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStripComboBox1.Items.AddRange(new object[] { "عمودی", "افقی" });
            toolStripComboBox1.Name = "toolStripComboBox1";
            toolStripComboBox1.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripButton3
            // 
            toolStripButton3.Image = global::EasyAccounting.Properties.Resources.Report_16;
            toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Size = new System.Drawing.Size(60, 22);
            toolStripButton3.Text = "ایجاد";
            toolStripButton3.Click += new EventHandler(toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            toolStripButton4.Image = global::EasyAccounting.Properties.Resources.Excel_16;
            toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton4.Name = "toolStripButton4";
            toolStripButton4.Size = new System.Drawing.Size(102, 22);
            toolStripButton4.Text = "خروجی اکسل";
            toolStripButton4.Click += new EventHandler(toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            toolStripButton5.Image = global::EasyAccounting.Properties.Resources.pdf_161;
            toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton5.Name = "toolStripButton5";
            toolStripButton5.Size = new System.Drawing.Size(92, 22);
            toolStripButton5.Text = "خروجی پی دی اف";
            toolStripButton5.Click += new EventHandler(toolStripButton5_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 50);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(checkedListBox1);
            splitContainer1.Panel1.Controls.Add(cmbSort);
            splitContainer1.Panel1.Controls.Add(cmbASC);
            splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(webBrowser1);
            splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            splitContainer1.Size = new System.Drawing.Size(1265, 361);
            splitContainer1.SplitterDistance = 198;
            splitContainer1.TabIndex = 9;
            // 
            // checkedListBox1
            // 
            checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            checkedListBox1.FormattingEnabled = true;
            checkedListBox1.Items.AddRange(new object[] { "ردیف", "کد محصول", "عنوان محصول", "واحد اصلی", "واحد فرعی", "ضریب تبدیل", "عنوان کامل", "موجودی 1398", "موجودی 1399", "موجودی 1400", "موجودی 1401", "باقیمانده" });
            checkedListBox1.Location = new System.Drawing.Point(0, 42);
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new System.Drawing.Size(198, 319);
            checkedListBox1.TabIndex = 10;
            // 
            // cmbSort
            // 
            cmbSort.Dock = System.Windows.Forms.DockStyle.Top;
            cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSort.FormattingEnabled = true;
            cmbSort.Location = new System.Drawing.Point(0, 21);
            cmbSort.Name = "cmbSort";
            cmbSort.Size = new System.Drawing.Size(198, 21);
            cmbSort.TabIndex = 16;
            // 
            // cmbASC
            // 
            cmbASC.Dock = System.Windows.Forms.DockStyle.Top;
            cmbASC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbASC.FormattingEnabled = true;
            cmbASC.Items.AddRange(new object[] { "صعودی", "نزولی" });
            cmbASC.Location = new System.Drawing.Point(0, 0);
            cmbASC.Name = "cmbASC";
            cmbASC.Size = new System.Drawing.Size(198, 21);
            cmbASC.TabIndex = 15;
            // 
            // webBrowser1
            // 
            webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            webBrowser1.Location = new System.Drawing.Point(0, 0);
            webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new System.Drawing.Size(1063, 361);
            webBrowser1.TabIndex = 9;
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.FileName = "kardex";
            saveFileDialog1.Filter = "Excel File|*.xls";
            // 
            // toolStrip2
            // 
            toolStrip2.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStrip2.Items.AddRange(new ToolStripItem[] { toolStripLabel1, cmbGroupList, toolStripLabel2, cmbSubList, toolStripLabel6, cmbProduct, toolStripLabel3, faDatePickerStrip1, toolStripLabel4, faDatePickerStrip2, toolStripLabel7, toolDateInterval, toolStripLabel5, cmbFilter });
            toolStrip2.Location = new System.Drawing.Point(0, 25);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(1265, 25);
            toolStrip2.TabIndex = 10;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(33, 22);
            toolStripLabel1.Text = "گروه:";
            // 
            // cmbGroupList
            // 
            cmbGroupList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbGroupList.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            cmbGroupList.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmbGroupList.Name = "cmbGroupList";
            cmbGroupList.Size = new System.Drawing.Size(100, 25);
            cmbGroupList.SelectedIndexChanged += new EventHandler(cmbGroupList_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new System.Drawing.Size(45, 22);
            toolStripLabel2.Text = "زیر گروه:";
            // 
            // cmbSubList
            // 
            cmbSubList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSubList.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            cmbSubList.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmbSubList.Name = "cmbSubList";
            cmbSubList.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripLabel6
            // 
            toolStripLabel6.Name = "toolStripLabel6";
            toolStripLabel6.Size = new System.Drawing.Size(46, 22);
            toolStripLabel6.Text = "کالا / خدمت:";
            // 
            // cmbProduct
            // 
            cmbProduct.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            cmbProduct.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            cmbProduct.HighlightMatches = false;
            cmbProduct.MatchingMethod = StringMatchingMethod.UseRegexs;
            cmbProduct.Name = "cmbProduct";
            cmbProduct.Size = new System.Drawing.Size(110, 25);
            // 
            // toolStripLabel3
            // 
            toolStripLabel3.Name = "toolStripLabel3";
            toolStripLabel3.Size = new System.Drawing.Size(44, 22);
            toolStripLabel3.Text = "تاریخ از:";
            // 
            // faDatePickerStrip1
            // 
            faDatePickerStrip1.BackColor = System.Drawing.SystemColors.Window;
            faDatePickerStrip1.Name = "faDatePickerStrip1";
            faDatePickerStrip1.Size = new System.Drawing.Size(110, 22);
            // 
            // toolStripLabel4
            // 
            toolStripLabel4.Name = "toolStripLabel4";
            toolStripLabel4.Size = new System.Drawing.Size(44, 22);
            toolStripLabel4.Text = "تاریخ تا:";
            // 
            // faDatePickerStrip2
            // 
            faDatePickerStrip2.BackColor = System.Drawing.SystemColors.Window;
            faDatePickerStrip2.Name = "faDatePickerStrip2";
            faDatePickerStrip2.Size = new System.Drawing.Size(110, 22);
            // 
            // toolStripLabel7
            // 
            toolStripLabel7.Name = "toolStripLabel7";
            toolStripLabel7.Size = new System.Drawing.Size(61, 22);
            toolStripLabel7.Text = "بازه زمانی:";
            // 
            // toolDateInterval
            // 
            toolDateInterval.AutoSize = false;
            toolDateInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            toolDateInterval.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            toolDateInterval.Font = new System.Drawing.Font("B Yekan", 9F);
            toolDateInterval.Items.AddRange(new object[] { "سفارشی", "امروز", "هذه الأسبوع", "این ماه", "امسال" });
            toolDateInterval.Name = "toolDateInterval";
            toolDateInterval.Size = new System.Drawing.Size(80, 22);
            toolDateInterval.SelectedIndexChanged += new EventHandler(toolDateInterval_SelectedIndexChanged);
            // 
            // toolStripLabel5
            // 
            toolStripLabel5.Name = "toolStripLabel5";
            toolStripLabel5.Size = new System.Drawing.Size(51, 22);
            toolStripLabel5.Text = "موجودی:";
            // 
            // cmbFilter
            // 
            cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbFilter.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            cmbFilter.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            cmbFilter.Items.AddRange(new object[] { "همه", "مثبت و منفی", "صفر و مثبت", "فقط صفر", "منفی و صفر", "فقط مثبت" });
            cmbFilter.Name = "cmbFilter";
            cmbFilter.Size = new System.Drawing.Size(110, 25);
            // 
            // ProductKardeksReportForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1265, 411);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip2);
            Controls.Add(toolStrip1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "ProductKardeksReportForm";
            Text = "گزارش کاردکس موجودی محصول";
            Load += new EventHandler(ProductReportForm_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        /// <summary>
        /// Header texts of the checked columns, rebuilt by each report run and read by the Excel
        /// export.
        /// </summary>
        private List<string> headersExcel;
        /// <summary>
        /// One compacted string row per product that passed the filter, holding only the checked
        /// columns in list order.
        /// </summary>
        private List<string[]> dataExcel;

        /// <summary>
        /// Product column names in the same order as checkedListBox1 items 1 to 6 and data[1..6];
        /// sort[0] ("code") is also the key used to look up the summed quantities.
        /// </summary>
        private string[] sort = { "code", "title", "unit", "subunit", "ratio", "fulltitle" };
        /// <summary>
        /// The three pre lists hold per-code totals for factors dated before the start date; they
        /// are replaced on each report run.
        /// </summary>
        private List<FactorItem> preBuyFactor = new List<FactorItem>();
        private List<FactorItem> preSellFactor = new List<FactorItem>();
        private List<FactorItem> preBackFactor = new List<FactorItem>();
        /// <summary>
        /// The three in-range lists hold per-code totals from the start date through the end date.
        /// </summary>
        private List<FactorItem> buyFactor = new List<FactorItem>();
        private List<FactorItem> sellFactor = new List<FactorItem>();
        private List<FactorItem> backFactor = new List<FactorItem>();

        public ProductKardeksReportForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because checkedListBox1 has to exist before it is
            // passed by reference.
            Utils.EditCheckedListCurrency(ref checkedListBox1);

        }


        /// <summary>
        /// ProductID holds the Product.Code value returned by the grouped queries, not the
        /// Product.ID column.
        /// </summary>
        class FactorItem
        {
            public double ProductID;
            public double Count;
        }

        class ComboBoxItem
        {
            public int Value;
            public string Text;

            /// <summary>
            /// A combo box shows an item by calling ToString, so this makes the list display Text
            /// while Value stays hidden.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        private void ProductReportForm_Load(object sender, EventArgs e)
        {
            // Index 0 makes the interval handler do nothing, so the explicit dates set just below
            // become the defaults.
            toolDateInterval.SelectedIndex = 0;

            toolStripComboBox1.SelectedIndex = 0;
            // Default range runs from one year ago to today.
            faDatePickerStrip1.FADatePicker.SelectedDateTime = DateTime.Today.AddYears(-1);
            faDatePickerStrip2.FADatePicker.SelectedDateTime = DateTime.Today;
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                checkedListBox1.SetItemChecked(i, true);
                // Index 0 (row number) and indexes 7 and up (computed stock figures) are skipped
                // because they are not Product columns that ORDER BY could use.
                if (i != 0 && i < 7)
                {
                    cmbSort.Items.Add(checkedListBox1.Items[i]);
                }
            }
            cmbASC.SelectedIndex = 0;
            cmbSort.SelectedIndex = 0;
            cmbFilter.SelectedIndex = 0;
            // An "all" entry with Value 0 comes first; the report treats Value 0 as no group
            // restriction.
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Text = "همه";
            cbi.Value = 0;
            cmbGroupList.Items.Add(cbi);
            Program.connection.Open();
            string str = "select * from ProductGroup order by title asc";
            OleDbCommand cmd = new OleDbCommand(str, Program.connection);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                cbi = new ComboBoxItem();
                cbi.Text = reader["title"].ToString();
                // The cast requires an integer id column and throws InvalidCastException
                // otherwise.
                cbi.Value = (int)reader["id"];
                cmbGroupList.Items.Add(cbi);
            }
            reader.Close();
            str = "select * from Product order by code asc";
            cmd = new OleDbCommand(str, Program.connection);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                cbi = new ComboBoxItem();
                cbi.Text = reader["title"].ToString();
                // The product code becomes the item Value; the product query below orders by code.
                cbi.Value = (int)reader["code"];
                cmbProduct.Items.Add(cbi);
            }
            reader.Close();
            Program.connection.Close();
            cmbGroupList.SelectedIndex = 0;
            // Fills cmbSubList for the selected group, so the report always finds a selected
            // subgroup item.
            cmbGroupList_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Swaps each ASCII digit for its Persian digit and the comma for the Arabic thousands
        /// separator, e.g. "1,250" becomes "۱٬۲۵۰".
        /// </summary>
        private string GetFarsiNumber(string str)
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
            str = str.Replace(",", "٬");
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

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Counts checked columns, not products; a report with no columns stops here.
            int productCount = checkedListBox1.CheckedItems.Count;

            if (productCount == 0)
            {
                MessageBoxFa.Show("هیچ ستونی انتخاب نشده است.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            // Fresh lists so an export after this run never mixes in rows from an earlier one.
            headersExcel = new List<string>();
            dataExcel = new List<string[]>();

            if (faDatePickerStrip1.FADatePicker.IsNull || faDatePickerStrip2.FADatePicker.IsNull)
            {
                MessageBoxFa.Show("تاریخ شروع و یا تاریخ پایان را وارد نموده اید.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                webBrowser1.DocumentText = "";
                return;
            }

            // Both dates are known to be set here because of the null check above.
            DateTime StDate = (DateTime)faDatePickerStrip1.FADatePicker.SelectedDateTime;
            DateTime FiDate = (DateTime)faDatePickerStrip2.FADatePicker.SelectedDateTime;
            preBuyFactor = new List<FactorItem>();
            preSellFactor = new List<FactorItem>();
            preBackFactor = new List<FactorItem>();
            buyFactor = new List<FactorItem>();
            sellFactor = new List<FactorItem>();
            backFactor = new List<FactorItem>();
            ComboBoxItem cbGroup = (ComboBoxItem)cmbGroupList.SelectedItem;
            // cmbSubList always holds at least the "all" item, and it is selected after every
            // group change, so this cast has a value.
            ComboBoxItem cbSubGrop = (ComboBoxItem)cmbSubList.SelectedItem;
            string reportTitle = "کاردکس موجودی " + cbGroup.Text + " - " + cbSubGrop.Text + " از " + Farsi.EnToFa(Farsi.GetShortShamsiDate(StDate)) + " تا " + Farsi.EnToFa(Farsi.GetShortShamsiDate(FiDate));
            if (cmbProduct.Text != "")
            {
                // A typed product replaces the group/subgroup title, because the product filter
                // then narrows the rows to that title.
                reportTitle = "کاردکس موجودی " + cmbProduct.Text + " از " + Farsi.EnToFa(Farsi.GetShortShamsiDate(StDate)) + " تا " + Farsi.EnToFa(Farsi.GetShortShamsiDate(FiDate));
            }
            bool page = true;
            if (toolStripComboBox1.SelectedIndex == 1)
            {
                page = false;
            }

            Program.connection.Open();
            string searchQuery = "";
            // Subgroup wins over group: with group 3 and subgroup 7 the filter is "
            // Product.ProductGroupID=7", since Product.ProductGroupID joins to ProductSubGroup.ID;
            // with both "all" it only excludes group id 0.
            if (cbSubGrop.Value != 0)
            {
                searchQuery = " Product.ProductGroupID=" + cbSubGrop.Value;
            }
            else if (cbGroup.Value != 0)
            {
                searchQuery = " ProductSubGroup.ProductGroupID=" + cbGroup.Value;
            }
            else
            {
                searchQuery = " Product.ProductGroupID<>0";
            }
            string productSearch = "";
            if (cmbProduct.Text != "")
            {
                // The product is matched by the title that cmbProduct shows and binds.
                productSearch = " AND Product.title=@Product ";
            }
            // The WHERE text already ends in "AND" before searchQuery, so the date clause begins
            // with its own AND to join it.
            string query = " AND Factor.FactorDate < @Param1";
            if (searchQuery == "")
            {
                query = " Factor.FactorDate < @Param1";
            }
            // Sums purchase quantities (FactorType 1) per product code before the start date. The
            // product filter is not applied here; the per-row lookup later picks only the codes it
            // needs. The inner join to ProductSubGroup drops any product whose group id matches no
            // subgroup.
            string str = "SELECT Product.Code, SUM(ProductCounting.[Count]) FROM ((ProductCounting INNER JOIN Factor ON ProductCounting.FactorID=Factor.ID) INNER JOIN Product ON ProductCounting.ProductID=Product.ID) INNER JOIN ProductSubGroup ON Product.ProductGroupID=ProductSubGroup.ID WHERE ProductCounting.FactorType=1 AND" + searchQuery + query + " GROUP BY Product.Code";
            OleDbCommand cmd = new OleDbCommand(str, Program.connection);
            // OleDb matches parameters by position, not by name, so values must be added in the
            // order the placeholders appear; .Date removes the time part.
            cmd.Parameters.AddWithValue("@Param1", StDate.Date);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                FactorItem factor = new FactorItem();
                // Parsed as double so it compares directly with the product code read in the main
                // loop.
                factor.ProductID = double.Parse(reader[0].ToString());
                factor.Count = double.Parse(reader[1].ToString());
                preBuyFactor.Add(factor);
            }
            reader.Close();
            //Sell
            query = " AND Factor.FactorDate < @Param1";
            if (searchQuery == "")
            {
                query = " Factor.FactorDate < @Param1";
            }
            // Sales (FactorType 2) are subtracted from the balance later, so they go into a
            // separate list.
            str = "SELECT Product.Code, SUM(ProductCounting.[Count]) FROM ((ProductCounting INNER JOIN Factor ON ProductCounting.FactorID=Factor.ID) INNER JOIN Product ON ProductCounting.ProductID=Product.ID) INNER JOIN ProductSubGroup ON Product.ProductGroupID=ProductSubGroup.ID WHERE ProductCounting.FactorType=2 AND" + searchQuery + query + " GROUP BY Product.Code";
            cmd = new OleDbCommand(str, Program.connection);
            cmd.Parameters.AddWithValue("@Param1", StDate.Date);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                FactorItem factor = new FactorItem();
                factor.ProductID = double.Parse(reader[0].ToString());
                factor.Count = double.Parse(reader[1].ToString());
                preSellFactor.Add(factor);
            }
            reader.Close();
            //Back
            query = " AND Factor.FactorDate < @Param1";
            if (searchQuery == "")
            {
                query = " Factor.FactorDate < @Param1";
            }
            // Returns (FactorType 3) are added back to the balance later.
            str = "SELECT Product.Code, SUM(ProductCounting.[Count]) FROM ((ProductCounting INNER JOIN Factor ON ProductCounting.FactorID=Factor.ID) INNER JOIN Product ON ProductCounting.ProductID=Product.ID) INNER JOIN ProductSubGroup ON Product.ProductGroupID=ProductSubGroup.ID WHERE ProductCounting.FactorType=3 AND" + searchQuery + query + " GROUP BY Product.Code";
            cmd = new OleDbCommand(str, Program.connection);
            cmd.Parameters.AddWithValue("@Param1", StDate.Date);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                FactorItem factor = new FactorItem();
                factor.ProductID = double.Parse(reader[0].ToString());
                factor.Count = double.Parse(reader[1].ToString());
                preBackFactor.Add(factor);
            }
            reader.Close();
            // The range covers dates from StDate inclusive through FiDate inclusive: the bound is
            // the day after FiDate, so a factor dated on the end day counts. The "before" queries
            // above use the same StDate bound, so no factor is counted in both the opening and the
            // in-range totals.
            query = " AND Factor.FactorDate >= @Param1 AND Factor.FactorDate < @Param2";
            if (searchQuery == "")
            {
                query = " Factor.FactorDate >= @Param1 AND Factor.FactorDate < @Param2";
            }
            // Same purchase sum as above but limited to the report range; @Param1 is added before
            // @Param2 to match the placeholder order.
            str = "SELECT Product.Code, SUM(ProductCounting.[Count]) FROM ((ProductCounting INNER JOIN Factor ON ProductCounting.FactorID=Factor.ID) INNER JOIN Product ON ProductCounting.ProductID=Product.ID) INNER JOIN ProductSubGroup ON Product.ProductGroupID=ProductSubGroup.ID WHERE ProductCounting.FactorType=1 AND" + searchQuery + query + " GROUP BY Product.Code";
            cmd = new OleDbCommand(str, Program.connection);
            cmd.Parameters.AddWithValue("@Param1", StDate.Date);
            cmd.Parameters.AddWithValue("@Param2", FiDate.Date.AddDays(1));
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                FactorItem factor = new FactorItem();
                factor.ProductID = double.Parse(reader[0].ToString());
                factor.Count = double.Parse(reader[1].ToString());
                buyFactor.Add(factor);
            }
            reader.Close();
            //Sell
            query = " AND Factor.FactorDate >= @Param1 AND Factor.FactorDate < @Param2";
            if (searchQuery == "")
            {
                query = " Factor.FactorDate >= @Param1 AND Factor.FactorDate < @Param2";
            }
            str = "SELECT Product.Code, SUM(ProductCounting.[Count]) FROM ((ProductCounting INNER JOIN Factor ON ProductCounting.FactorID=Factor.ID) INNER JOIN Product ON ProductCounting.ProductID=Product.ID) INNER JOIN ProductSubGroup ON Product.ProductGroupID=ProductSubGroup.ID WHERE ProductCounting.FactorType=2 AND" + searchQuery + query + " GROUP BY Product.Code";
            cmd = new OleDbCommand(str, Program.connection);
            cmd.Parameters.AddWithValue("@Param1", StDate.Date);
            cmd.Parameters.AddWithValue("@Param2", FiDate.Date.AddDays(1));
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                FactorItem factor = new FactorItem();
                factor.ProductID = double.Parse(reader[0].ToString());
                factor.Count = double.Parse(reader[1].ToString());
                sellFactor.Add(factor);
            }
            reader.Close();
            //Back
            query = " AND Factor.FactorDate >= @Param1 AND Factor.FactorDate < @Param2";
            if (searchQuery == "")
            {
                query = " Factor.FactorDate >= @Param1 AND Factor.FactorDate < @Param2";
            }
            // In-range returns; together with the two queries above they give the movement columns
            // 8, 9 and 10.
            str = "SELECT Product.Code, SUM(ProductCounting.[Count]) FROM ((ProductCounting INNER JOIN Factor ON ProductCounting.FactorID=Factor.ID) INNER JOIN Product ON ProductCounting.ProductID=Product.ID) INNER JOIN ProductSubGroup ON Product.ProductGroupID=ProductSubGroup.ID WHERE ProductCounting.FactorType=3 AND" + searchQuery + query + " GROUP BY Product.Code";
            cmd = new OleDbCommand(str, Program.connection);
            cmd.Parameters.AddWithValue("@Param1", StDate.Date);
            cmd.Parameters.AddWithValue("@Param2", FiDate.Date.AddDays(1));
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                FactorItem factor = new FactorItem();
                factor.ProductID = double.Parse(reader[0].ToString());
                factor.Count = double.Parse(reader[1].ToString());
                backFactor.Add(factor);
            }
            reader.Close();

            string orderby = "";
            // cmbASC index 0 keeps the default ascending order; any other index appends " Desc".
            if (cmbASC.SelectedIndex != 0)
            {
                orderby = " Desc";
            }

            // sort[cmbSort.SelectedIndex] turns the chosen column into a Product column name, e.g.
            // index 1 gives " ORDER BY Product.title", with " Desc" appended when descending.
            str = "SELECT Product.* FROM Product INNER JOIN ProductSubGroup ON Product.ProductGroupID=ProductSubGroup.ID WHERE" + searchQuery + productSearch + " ORDER BY Product." + sort[cmbSort.SelectedIndex] + orderby;

            cmd = new OleDbCommand(str, Program.connection);
            if (productSearch != "")
            {
                // Added only when the product clause is present, so the single @Product
                // placeholder always has one value.
                cmd.Parameters.AddWithValue("@Product", cmbProduct.Text);
            }
            reader = cmd.ExecuteReader();

            //Preparing Excel Columns
            foreach (object item in checkedListBox1.CheckedItems)
            {
                // CheckedItems keeps list order, which matches the order used when compacting each
                // data row below.
                headersExcel.Add(item.ToString());
            }

            // Counts only rows kept by the filter, so row numbers stay consecutive.
            int index = 0;
            while (reader.Read())
            {

                // Product code, the same key the grouped queries returned.
                double productID = double.Parse(reader[sort[0]].ToString());
                // Stock the product starts with, before any factor.
                double firstCount = double.Parse(reader["FirstCount"].ToString());
                double preBuy = 0;
                // A code missing from a list contributes 0; each lookup scans its list linearly.
                if (preBuyFactor.Exists(x => x.ProductID == productID))
                {
                    preBuy = preBuyFactor.Find(x => x.ProductID == productID).Count;
                }
                double preSell = 0;
                if (preSellFactor.Exists(x => x.ProductID == productID))
                {
                    preSell = preSellFactor.Find(x => x.ProductID == productID).Count;
                }
                double preBack = 0;
                if (preBackFactor.Exists(x => x.ProductID == productID))
                {
                    preBack = preBackFactor.Find(x => x.ProductID == productID).Count;
                }
                // Opening balance at the start date, e.g. FirstCount 10 + bought 5 − sold 3 +
                // returned 1 = 13.
                double pre98 = firstCount + preBuy - preSell + preBack;

                double lastBuy = 0;
                if (buyFactor.Exists(x => x.ProductID == productID))
                {
                    lastBuy = buyFactor.Find(x => x.ProductID == productID).Count;
                }
                double lastSell = 0;
                if (sellFactor.Exists(x => x.ProductID == productID))
                {
                    lastSell = sellFactor.Find(x => x.ProductID == productID).Count;
                }
                double lastBack = 0;
                if (backFactor.Exists(x => x.ProductID == productID))
                {
                    lastBack = backFactor.Find(x => x.ProductID == productID).Count;
                }
                // Closing balance, e.g. opening 13 + bought 4 − sold 6 + returned 0 = 11; the
                // filter below tests this value.
                double last99 = pre98 + lastBuy - lastSell + lastBack;
                // Filter indexes match the cmbFilter items. 0 keeps every row, 1 keeps positive
                // and negative (not zero), 2 keeps zero or positive, 3 keeps exactly zero, 4 drops
                // positives, and 5 keeps only positives. Zero is compared exactly on a double sum.
                if (cmbFilter.SelectedIndex == 1)
                {
                    if (last99 != 0)
                    {
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (cmbFilter.SelectedIndex == 2)
                {
                    if (last99 >= 0)
                    {
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (cmbFilter.SelectedIndex == 3)
                {
                    if (last99 == 0)
                    {
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (cmbFilter.SelectedIndex == 4)
                {
                    if (last99 > 0)
                    {
                        continue;
                    }
                }
                else if (cmbFilter.SelectedIndex == 5)
                {
                    if (last99 > 0)
                    {
                    }
                    else
                    {
                        continue;
                    }
                }
                index++;
                // Sized to the full column list so every column has a fixed slot whether or not it
                // is checked.
                string[] data = new string[checkedListBox1.Items.Count];
                data[0] = index.ToString();
                data[1] = reader[sort[0]].ToString();
                data[2] = reader[sort[1]].ToString();
                data[3] = reader[sort[2]].ToString();
                data[4] = reader[sort[3]].ToString();
                data[5] = reader[sort[4]].ToString();
                data[6] = reader[sort[5]].ToString();

                // Columns 7 to 11: opening balance, in-range purchases, sales, returns and closing
                // balance, formatted through Utils.ToNumberString.
                data[7] = Utils.ToNumberString(pre98, false);
                data[8] = Utils.ToNumberString(lastBuy, false);
                data[9] = Utils.ToNumberString(lastSell, false);
                data[10] = Utils.ToNumberString(lastBack, false);
                data[11] = Utils.ToNumberString(last99, false);
                int w = 0;
                string[] exdata = new string[headersExcel.Count];

                // Copies only the checked slots in order, e.g. with items 0, 2 and 11 checked the
                // row becomes [row number, title, closing balance], matching headersExcel.
                for (int i = 0; i < checkedListBox1.Items.Count; i++)
                {
                    if (checkedListBox1.GetItemChecked(i))
                    {
                        exdata[w] = data[i];
                        w++;
                    }
                }

                dataExcel.Add(exdata);
            }
            reader.Close();
            Program.connection.Close();
            // The rendered report is built from the same headers and rows that the Excel export
            // writes.
            webBrowser1.Refresh();
            webBrowser1.DocumentText = Reports.GetReport(reportTitle, headersExcel, dataExcel, null, page, null);
        }

        private void cmbGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the subgroup list with "all" (Value 0) first, followed by subgroups of the
            // chosen group; with the group "all" the query looks for ProductGroupID=0.
            ComboBoxItem cbi = (ComboBoxItem)cmbGroupList.SelectedItem;
            cmbSubList.Items.Clear();
            ComboBoxItem allItem = new ComboBoxItem();
            allItem.Text = "همه";
            allItem.Value = 0;
            cmbSubList.Items.Add(allItem);

            Program.connection.Open();
            string str = "select * from ProductSubGroup where ProductGroupID=" + cbi.Value;
            OleDbCommand cmd = new OleDbCommand(str, Program.connection);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                ComboBoxItem cbsi = new ComboBoxItem();
                cbsi.Text = reader["title"].ToString();
                cbsi.Value = (int)reader["id"];

                cmbSubList.Items.Add(cbsi);
            }
            Program.connection.Close();

            // Keeps a selected subgroup at all times, which the report handler casts without a
            // null check.
            cmbSubList.SelectedIndex = 0;

        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Needs both rendered text and at least one header from the last report run.
            if (webBrowser1.DocumentText == "" || headersExcel.Count == 0)
            {
                MessageBoxFa.Show("گزارشی جهت خروجی اکسل وجود ندارد.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Writes the stored headers and rows to the chosen .xls file rather than reading
                // them back from the browser.
                Utils.ExportExcel(saveFileDialog1.FileName, headersExcel, dataExcel);
            }
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (webBrowser1.DocumentText == "")
            {
                MessageBoxFa.Show("گزارشی جهت خروجی اکسل وجود ندارد.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // The PDF comes from the browser's current document, so it matches what is on screen.
            Utils.ExportPdf(webBrowser1);
        }

        private void toolDateInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolDateInterval.SelectedIndex > 0)
            {
                DateTime StartDate = DateTime.Today;
                DateTime EndDate = DateTime.Today;
                // Both dates start as today and Utils.SetDates overwrites them by reference for
                // the chosen interval index.
                Utils.SetDates(toolDateInterval.SelectedIndex, ref StartDate, ref EndDate);
                faDatePickerStrip1.FADatePicker.SelectedDateTime = StartDate;
                faDatePickerStrip2.FADatePicker.SelectedDateTime = EndDate;
            }
        }
    }
}
