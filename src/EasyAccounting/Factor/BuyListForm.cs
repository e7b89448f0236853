/*
 * Lists buy records from the Buys table joined to Polls, limited to a date range picked in two
 * Persian date pickers, and lets the user search, sort, add, edit, delete and print them.
 * FillMethod queries the range into allData and copies those items into listView1. The search box
 * then rebuilds the list from allData alone, without querying again. Each item's Tag carries the
 * Buys id that the edit, delete and print handlers read back from the single selected row.
 * Program.connection is shared, so each query block opens it and closes it before the next method
 * opens it again.
 */
namespace EasyAccounting.Factor
{
    using FarsiLibrary.Win;
    using FarsiLibrary.Win.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;
    using ValdaLor.Code;
    using ValdaLor.Controls;
    using ValdaLor.Forms;

    public class BuyListForm : LocalForm
    {
        private IContainer components;
        /// <summary>
        /// Cache of every row from the last query, in query order. The search filter re-adds these
        /// same item objects, so the view may show only a subset of them.
        /// </summary>
        private List<ListViewItem> allData;
        private ColumnHeader columnHeader4;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButton1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonAdd;
        private ToolStripButton toolStripButtonEdit;
        private ToolStripButton toolStripButtonDelete;
        private ListView listView1;
        private ToolStripButton toolStripButtonPrint;
        private ToolStripButton toolStripButton3;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ToolStripLabel toolStripLabel2;
        private FADatePickerStrip faDatePickerStrip1;
        private ToolStripLabel toolStripLabel3;
        private FADatePickerStrip faDatePickerStrip2;
        private ToolStripLabel toolStripLabel4;
        /// <summary>
        /// Index 0 is the manual choice. The other entries are preset ranges that Utils.SetDates
        /// works out.
        /// </summary>
        private ToolStripComboBox toolDateInterval;

        public BuyListForm()
        {
            // Created before InitializeComponent attaches the handlers that read it.
            this.allData = new List<ListViewItem>();
            this.InitializeComponent();
        }

        private void BuyListForm_Load(object sender, EventArgs e)
        {
            // Setting index 0 raises SelectedIndexChanged, but that handler ignores index 0. The
            // default range set next is therefore kept: today minus 7 days through today, so the
            // 3rd to the 10th when today is the 10th.
            this.toolDateInterval.SelectedIndex = 0;
            this.faDatePickerStrip1.FADatePicker.SelectedDateTime = new DateTime?(DateTime.Today.AddDays(-7.0));
            this.faDatePickerStrip2.FADatePicker.SelectedDateTime = new DateTime?(DateTime.Today);
            this.FillMethod();
            Utils.EditListViewCurrency(ref this.listView1);
        }

        private void FillMethod()
        {
            // If either picker is empty, nothing happens: the list and the cache keep their old
            // contents and no message is shown.
            if ((!this.faDatePickerStrip1.FADatePicker.IsNull && !this.faDatePickerStrip2.FADatePicker.IsNull))
            {
                DateTime initDate = this.faDatePickerStrip1.FADatePicker.SelectedDateTime.Value;
                DateTime finDate = this.faDatePickerStrip2.FADatePicker.SelectedDateTime.Value;
                this.listView1.Items.Clear();
                this.allData.Clear();
                Program.connection.Open();
                // OleDb binds parameters by position, not by name, so the two AddWithValue calls
                // below must stay in the order InitDate, FinDate.
                string commandstring = "SELECT Buys.id, Buys.shomare, Polls.name, Buys.sanadDate, Buys.costSum, Buys.discountSum, Buys.finalCost, Buys.kol, Buys.puserToBuy FROM Buys INNER JOIN Polls ON Buys.idPollSeller = Polls.id WHERE Buys.sanadDate BETWEEN @InitDate AND @FinDate ORDER BY Buys.shomare DESC";
                OleDbCommand cmd = new OleDbCommand(commandstring, Program.connection);
                cmd.Parameters.AddWithValue("InitDate", initDate.Date);
                cmd.Parameters.AddWithValue("FinDate", finDate.Date);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Builds eight cells in column order. The date becomes a Shamsi string, and
                    // the four amounts use "n0", so 1234567.4 shows as "1,234,567". A DBNull in
                    // these columns gives an empty string, which makes Parse throw.
                    string[] items = new string[] { reader[1].ToString(), reader[2].ToString(), Utils.GetShamsiDate2(DateTime.Parse(reader[3].ToString())), double.Parse(reader[4].ToString()).ToString("n0"), double.Parse(reader[5].ToString()).ToString("n0"), double.Parse(reader[6].ToString()).ToString("n0"), double.Parse(reader[7].ToString()).ToString("n0"), null };
                    // puserToBuy, the last column, is the settlement code. Only codes 1 to 4 get a
                    // settlement label. Any other value leaves the status column null.
                    switch (reader[8].ToString())
                    {
                        case "1":
                            items[7] = "تسویه نشده";
                            break;

                        case "2":
                            items[7] = "تسویه شده";
                            break;

                        case "3":
                            items[7] = "تسویه پرداخت";
                            break;

                        case "4":
                            items[7] = "تسویه دریافت";
                            break;
                    }
                    ListViewItem item = new ListViewItem(items);
                    // The cast expects Buys.id to be a 32-bit integer. Edit, delete and print all
                    // read the id back from here.
                    item.Tag = (int) reader["id"];
                    this.allData.Add(item);
                }
                // Rows are added to the view only after the reader is done, so the view and
                // allData share the same item objects.
                Program.connection.Close();
                foreach (ListViewItem temp in this.allData)
                {
                    this.listView1.Items.Add(temp);
                }
                this.toolStripStatusLabel2.Text = this.listView1.Items.Count.ToString();
                // Refilling clears the selection, so the buttons that need a selected row stay off
                // until SelectedIndexChanged turns them on.
                this.toolStripButtonDelete.Enabled = this.toolStripButtonEdit.Enabled = this.toolStripButtonPrint.Enabled = false;
            }
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (this.listView1.ListViewItemSorter == null)
            {
                // The first click creates the comparer. Later clicks pass the new column to that
                // same comparer before sorting again.
                this.listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
            }
            else
            {
                ((ListViewItemComparer) this.listView1.ListViewItemSorter).UpdateComparer(e.Column);
            }
            this.listView1.Sort();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                this.toolStripButtonDelete.Enabled = this.toolStripButtonEdit.Enabled = this.toolStripButtonPrint.Enabled = true;
            }
            else
            {
                this.toolStripButtonDelete.Enabled = this.toolStripButtonEdit.Enabled = this.toolStripButtonPrint.Enabled = false;
            }
        }

        private void toolDateInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the interval only moves the pickers: the first ref value becomes the start
            // date and the second the end date. The list is not reloaded until a refresh button is
            // pressed.
            if (this.toolDateInterval.SelectedIndex > 0)
            {
                DateTime dateTime = DateTime.Today;
                DateTime minValue = DateTime.Today;
                Utils.SetDates(this.toolDateInterval.SelectedIndex, ref dateTime, ref minValue);
                this.faDatePickerStrip1.FADatePicker.SelectedDateTime = new DateTime?(dateTime);
                this.faDatePickerStrip2.FADatePicker.SelectedDateTime = new DateTime?(minValue);
            }
        }

        /// <summary>
        /// Refreshes, then clears the search text. If the box held text, clearing it raises
        /// TextChanged, which rebuilds from the new cache. Every item matches because Contains("")
        /// is true.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.FillMethod();
            this.toolStripTextBox1.Text = "";
        }

        /// <summary>
        /// Reloads but leaves the search text alone, so every fetched row shows even while the box
        /// still holds text.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.FillMethod();
        }

        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            // Passes 0, where the edit handler passes the selected row's id. The list refreshes
            // only if the dialog returns OK.
            BuyAddForm form = new BuyAddForm(0);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.FillMethod();
            }
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (MessageBoxFa.Show("آیا مطمئنید؟", "حذف اطلاعات", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
            {
                int id = (int) this.listView1.SelectedItems[0].Tag;
                Program.connection.Open();
                // The id comes from the int in Tag, so the concatenated SQL holds only digits.
                string commandstring = "SELECT ofanade, halSanadDate, discountSum, checkKol, shObj, moient FROM Buys WHERE id=" + id.ToString();
                OleDbCommand cmd = new OleDbCommand(commandstring, Program.connection);
                OleDbDataReader reader = cmd.ExecuteReader();
                // The result of Read is not checked. If the row is gone, the field reads below
                // throw.
                reader.Read();
                int idObj = int.Parse(reader["ofanade"].ToString());
                DateTime dateObj = DateTime.Parse(reader["halSanadDate"].ToString());
                double sumObj = double.Parse(reader["discountSum"].ToString());
                int kol = int.Parse(reader["checkKol"].ToString());
                int shObj = int.Parse(reader["shObj"].ToString());
                reader.Close();
                // A checkKol of 0 leaves the check tables alone. Any nonzero value deletes the
                // matching checkplus rows, but only 1 or 2 also lowers checkpool.kol for row
                // shObj. With checkKol 3, the checkplus rows go and checkpool is unchanged.
                if (kol != 0)
                {
                    // The positional parameters must be added in the same order as the
                    // placeholders: Id, IdObj, DateObj, SumObj.
                    commandstring = "DELETE FROM checkplus WHERE factorType=1 AND idFactor=@Id AND idObject=@IdObj AND objectDate=@DateObj AND objPay=@SumObj";
                    cmd = new OleDbCommand(commandstring, Program.connection);
                    cmd.Parameters.AddWithValue("Id", id);
                    cmd.Parameters.AddWithValue("IdObj", idObj);
                    cmd.Parameters.AddWithValue("DateObj", dateObj);
                    cmd.Parameters.AddWithValue("SumObj", sumObj);
                    cmd.ExecuteNonQuery();
                    if ((kol == 1) || (kol == 2))
                    {
                        commandstring = "UPDATE checkpool SET kol = kol - 1 WHERE id=@Id";
                        cmd = new OleDbCommand(commandstring, Program.connection);
                        cmd.Parameters.AddWithValue("Id", shObj);
                        cmd.ExecuteNonQuery();
                    }
                }
                // The Buys row is removed last, after its dependent check rows, while the
                // connection is still open.
                commandstring = "DELETE FROM Buys WHERE id=" + id.ToString();
                cmd = new OleDbCommand(commandstring, Program.connection);
                cmd.ExecuteNonQuery();
                // This must close before FillMethod runs, because FillMethod opens the connection
                // itself, and opening an already open OleDbConnection throws.
                Program.connection.Close();
                this.FillMethod();
            }
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            // Also reached by double-clicking the list. It reads the first selected row, and
            // MultiSelect is off, so that is the only one. The list refreshes only if the dialog
            // returns OK.
            int id = (int) this.listView1.SelectedItems[0].Tag;
            BuyAddForm form = new BuyAddForm(id);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.FillMethod();
            }
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            int id = (int) this.listView1.SelectedItems[0].Tag;
            BuyPrintForm form = new BuyPrintForm(id);
            // Printing changes nothing here, so the list is not refreshed.
            form.ShowDialog();
        }

        /// <summary>
        /// Case-sensitive substring match over every cell, including the formatted amounts and the
        /// Shamsi date. Typing "1,2", for example, matches "1,234,567". An item stays if any one
        /// cell matches.
        /// </summary>
        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            this.listView1.Items.Clear();
            foreach (ListViewItem temp in this.allData)
            {
                bool flag = false;
                for (int i = 0; i < temp.SubItems.Count; i++)
                {
                    if (temp.SubItems[i].Text.Contains(this.toolStripTextBox1.Text))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    this.listView1.Items.Add(temp);
                }
            }
            this.toolStripStatusLabel2.Text = this.listView1.Items.Count.ToString();
            // The rebuilt list has no selection, so the buttons that need one are turned off.
            this.toolStripButtonDelete.Enabled = this.toolStripButtonEdit.Enabled = this.toolStripButtonPrint.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbars, the list and the pickers, and wires every handler. This includes
        /// DoubleClick on the list, which goes to the edit handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BuyListForm));
            this.columnHeader4 = new ColumnHeader();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.toolStripTextBox1 = new ToolStripTextBox();
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripLabel2 = new ToolStripLabel();
            this.faDatePickerStrip1 = new FADatePickerStrip();
            this.toolStripLabel3 = new ToolStripLabel();
            this.faDatePickerStrip2 = new FADatePickerStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonAdd = new ToolStripButton();
            this.toolStripButtonEdit = new ToolStripButton();
            this.toolStripButtonDelete = new ToolStripButton();
            this.toolStripButtonPrint = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.listView1 = new ListView();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader9 = new ColumnHeader();
            this.toolStripLabel4 = new ToolStripLabel();
            this.toolDateInterval = new ToolStripComboBox();
            this.statusStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.columnHeader4.Text = "تخفیف";
            this.columnHeader4.Width = 0x5d;
            this.statusStrip1.Font = new Font("B Yekan", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2 });
            this.statusStrip1.Location = new Point(0, 0x169);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(0x379, 0x16);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0x99, 0x11);
            this.toolStripStatusLabel1.Text = "تعداد اطلاعات موجود:";
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(0, 0x11);
            this.columnHeader5.Text = "جمع کل";
            this.columnHeader5.Width = 0x5e;
            this.columnHeader6.Text = "مبلغ نهایی";
            this.columnHeader6.Width = 0x69;
            this.toolStripTextBox1.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBox1.Font = new Font("B Yekan", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new Size(100, 0x19);
            this.toolStripTextBox1.TextChanged += new EventHandler(this.toolStripTextBox1_TextChanged);
            this.toolStrip2.Font = new Font("B Yekan", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripLabel1, this.toolStripTextBox1, this.toolStripLabel2, this.faDatePickerStrip1, this.toolStripLabel3, this.faDatePickerStrip2, this.toolStripLabel4, this.toolDateInterval, this.toolStripButton1 });
            this.toolStrip2.Location = new Point(0, 0x45);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(0x379, 0x19);
            this.toolStrip2.TabIndex = 8;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStripLabel1.Font = new Font("B Yekan", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(0x31, 0x16);
            this.toolStripLabel1.Text = "جستجو:";
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(0x2c, 0x16);
            this.toolStripLabel2.Text = "از تاریخ ";
            this.faDatePickerStrip1.BackColor = SystemColors.Window;
            this.faDatePickerStrip1.Name = "faDatePickerStrip1";
            this.faDatePickerStrip1.Size = new Size(120, 0x16);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(0x2c, 0x16);
            this.toolStripLabel3.Text = "تا تاریخ ";
            this.faDatePickerStrip2.BackColor = SystemColors.Window;
            this.faDatePickerStrip2.Name = "faDatePickerStrip2";
            this.faDatePickerStrip2.Size = new Size(120, 0x16);
            this.toolStripButton1.Image = EasyAccounting.Properties.Resources.Refresh;
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(0x5b, 0x16);
            this.toolStripButton1.Text = "نمایش مجدد";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            this.columnHeader2.Text = "خریدار/فروشنده";
            this.columnHeader2.Width = 100;
            this.columnHeader1.Text = "شماره";
            this.columnHeader1.Width = 0x44;
            this.toolStrip1.Font = new Font("B Yekan", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStrip1.ImageScalingSize = new Size(0x30, 0x30);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonAdd, this.toolStripButtonEdit, this.toolStripButtonDelete, this.toolStripButtonPrint, this.toolStripButton3 });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x379, 0x45);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripButtonAdd.Image = EasyAccounting.Properties.Resources.folderAdd;
            this.toolStripButtonAdd.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new Size(0x34, 0x42);
            this.toolStripButtonAdd.Text = "جدید";
            this.toolStripButtonAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonAdd.Click += new EventHandler(this.toolStripButtonAdd_Click);
            this.toolStripButtonEdit.Enabled = false;
            this.toolStripButtonEdit.Image = EasyAccounting.Properties.Resources.folderEdit;
            this.toolStripButtonEdit.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new Size(0x34, 0x42);
            this.toolStripButtonEdit.Text = "ویرایش";
            this.toolStripButtonEdit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonEdit.Click += new EventHandler(this.toolStripButtonEdit_Click);
            this.toolStripButtonDelete.Enabled = false;
            this.toolStripButtonDelete.Image = EasyAccounting.Properties.Resources.folderDelete;
            this.toolStripButtonDelete.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new Size(0x34, 0x42);
            this.toolStripButtonDelete.Text = "حذف";
            this.toolStripButtonDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonDelete.Click += new EventHandler(this.toolStripButtonDelete_Click);
            this.toolStripButtonPrint.Enabled = false;
            this.toolStripButtonPrint.Image = EasyAccounting.Properties.Resources.folderPrint;
            this.toolStripButtonPrint.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new Size(0x34, 0x42);
            this.toolStripButtonPrint.Text = "چاپ بتا";
            this.toolStripButtonPrint.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonPrint.Click += new EventHandler(this.toolStripButtonPrint_Click);
            this.toolStripButton3.Image = EasyAccounting.Properties.Resources.Refresh;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "بازخوانی";
            this.toolStripButton3.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // In the order of FillMethod's cells: number, party, date, sums, kol, settlement state.
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader9, this.columnHeader5, this.columnHeader4, this.columnHeader6, this.columnHeader7, this.columnHeader8 });
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(0, 0x5e);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.RightToLeftLayout = true;
            this.listView1.Size = new Size(0x379, 0x10b);
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.ColumnClick += new ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new EventHandler(this.toolStripButtonEdit_Click);
            this.columnHeader7.Text = "تسویه تخفیف";
            this.columnHeader7.Width = 0x6f;
            this.columnHeader8.Text = "وضعیت تسویه";
            this.columnHeader8.Width = 0x6c;
            this.columnHeader9.Text = "تاریخ ثبت";
            this.columnHeader9.Width = 0x56;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new Size(61, 0x16);
            this.toolStripLabel4.Text = "دوره زمانی:";
            this.toolDateInterval.AutoSize = false;
            this.toolDateInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolDateInterval.FlatStyle = FlatStyle.Standard;
            this.toolDateInterval.Font = new Font("B Yekan", 9f);
            this.toolDateInterval.Items.AddRange(new object[] { "دستی", "امروز", "هفته جاری", "ماه جاری", "سال جاری" });
            this.toolDateInterval.Name = "toolDateInterval";
            this.toolDateInterval.Size = new Size(80, 0x16);
            this.toolDateInterval.SelectedIndexChanged += new EventHandler(this.toolDateInterval_SelectedIndexChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x379, 0x17f);
            base.Controls.Add(this.listView1);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.toolStrip2);
            base.Controls.Add(this.toolStrip1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "BuyListForm";
            this.Text = "لیست خرید و فروش ها";
            base.Load += new EventHandler(this.BuyListForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
