/*
 * Shows every row of the reminders table in a two-column list of date and reminder text, with the
 * row count in the status bar. Loading the form calls FillMethod, which reads all rows through the
 * shared Program.connection into allData and then copies them into listView1. Clicking a column
 * header sorts the list by that column, using one ListViewItemComparer that is created on the
 * first click and reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Data.OleDb;

using FarsiLibrary.Win;
using FarsiLibrary.Utils;

using ValdaLor.MdiTabStrip;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace EasyAccounting.Framework
{
    public class ReminderForm : LocalForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        public ReminderForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReminderForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 273);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(678, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(153, 17);
            this.toolStripStatusLabel1.Text = "تعداد یادآوری ها:";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader4});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.RightToLeftLayout = true;
            this.listView1.Size = new System.Drawing.Size(678, 273);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "تاریخ";
            this.columnHeader2.Width = 131;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "یادآوری";
            this.columnHeader4.Width = 417;
            // 
            // ReminderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 295);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReminderForm";
            this.Text = "یادآوری ها";
            this.Load += new System.EventHandler(this.ReminderForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each FillMethod call clears this list first, so rows are not doubled if the list is
        /// filled again.
        /// </summary>
        private List<ListViewItem> allData = new List<ListViewItem>();

        private void ReminderForm_Load(object sender, EventArgs e)
        {
            FillMethod();
        }

        private void FillMethod()
        {
            listView1.Items.Clear();

            allData.Clear();

            // The connection is opened before the try block, so if Open throws, the finally block
            // does not run.
            Program.connection.Open();
            OleDbDataReader reader = null;
            try
            {
            string queryString = "SELECT * FROM reminders";
            OleDbCommand com = new OleDbCommand(queryString,
                Program.connection);

            reader = com.ExecuteReader();

            while (reader.Read())
            {
                // The stored date is turned into text, parsed as a DateTime using the current
                // culture, and passed to Utils.GetShamsiDate2 for the first column. The reminder
                // text fills the second column.
                ListViewItem item = new ListViewItem(new string[] { 
                    Utils.GetShamsiDate2(DateTime.Parse(reader["date"].ToString())),
                    reader["remind"].ToString()
                });

                // The rid key travels with the item in Tag, and the unboxing cast requires rid to
                // be a 32-bit integer.
                item.Tag = (int)reader["rid"];

                allData.Add(item);

            }
            }
            finally
            {
            // Closes the reader before the connection, and closes both even when reading a row
            // throws, so later code that opens Program.connection does not find it still open.
            if (reader != null) reader.Close();
            Program.connection.Close();
            }

            // Items reach the view only after the connection is closed.
            foreach (ListViewItem item in allData)
            {
                listView1.Items.Add(item);
            }

            // Shows how many items were loaded; an empty table shows 0.
            toolStripStatusLabel2.Text = listView1.Items.Count.ToString();
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The first header click installs a comparer for the clicked column. Later clicks pass
            // the new column index to UpdateComparer on that same instance, and Sort reorders the
            // items each time.
            if (listView1.ListViewItemSorter == null)
            {
                listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
            }
            else
            {
                ((ListViewItemComparer)listView1.ListViewItemSorter).UpdateComparer(e.Column);
            }
            listView1.Sort();
        }
    }
}
