/*
 * A two-pane window for browsing, searching and maintaining subgroup items. The left tree lists
 * subgroups read from tblSubGroup under one fixed root node. Selecting a subgroup loads its rows
 * from tblSubGroupItem into the right list and into an unfiltered cache that the search box
 * filters in memory. Add, edit and delete run against the shared Program.connection, opening and
 * closing it around each query, then reload the list so the cache and the display stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Framework
{
    public class SubListForm : LocalForm
    {
        /// <summary>
        /// Unfiltered items of the selected subgroup; the search filter rebuilds listView1 from
        /// this, so it must be refilled whenever the database changes.
        /// </summary>
        private List<ListViewItem> allData;
        /// <summary>
        /// ID of the last selected subgroup; it stays 0 until a level-1 node is picked and keeps
        /// its old value when the root is selected.
        /// </summary>
        private int GroupID;
        private string GroupName;

        private IContainer components = null;
        private SplitContainer splitContainer1;
        private TreeView treeView1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonDel;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripButton toolStripButtonAdd;
        private ToolStripButton toolStripButtonEdit;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripButton toolStripButton1;
        private Button button1;

        public SubListForm()
        {
            allData = new List<ListViewItem>();
            GroupName = "";
            InitializeComponent();
            Utils.EditListViewCurrency(ref listView1);
        }

        private void ItemListForm_Load(object sender, EventArgs e)
        {
            FillMethod();
        }

        private void FillMethod()
        {
            // Only the children of the designer-made root are replaced, so subgroups always sit at
            // level 1, which treeView1_AfterSelect relies on.
            treeView1.Nodes[0].Nodes.Clear();

            Program.connection.Open();
            string sql = "SELECT * FROM tblSubGroup";
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // Tag keeps the subgroup ID as an int; AfterSelect casts it back, so the ID column
                // must read as an int.
                TreeNode tr = new TreeNode(dr["GroupName"].ToString()) { Tag = (int)dr["ID"] };
                treeView1.Nodes[0].Nodes.Add(tr);
            }
            Program.connection.Close();

            treeView1.ExpandAll();
        }

        private void FillItems()
        {
            listView1.Items.Clear();
            allData.Clear();
            Program.connection.Open();
            string sql = "SELECT ID,Code,SubGroupName " +
                         "FROM tblSubGroupItem " +
                         "WHERE SubGroup = " + GroupID;
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            OleDbDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                // Code and SubGroupName, after the ID, fill the code and name columns.
                string[] fields = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    // Reads by ordinal, so it depends on the SELECT column order: index 1 is Code,
                    // index 2 is SubGroupName.
                    fields[i] = dr[i + 1].ToString();
                }
                // The ID goes in Tag rather than a column, so the search filter never matches on
                // it.
                ListViewItem item = new ListViewItem(fields) { Tag = (int)dr["ID"] };
                allData.Add(item);
            }
            Program.connection.Close();

            foreach (ListViewItem item in allData)
            {
                listView1.Items.Add(item);
            }
            toolStripStatusLabel2.Text = listView1.Items.Count.ToString();
            
            // The list is rebuilt with nothing selected, so edit and delete start disabled.
            toolStripButtonEdit.Enabled = toolStripButtonDel.Enabled = false;
        }        
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Level 0 is the root; only level-1 nodes carry an ID in Tag.
            if (e.Node.Level == 1)
            {
                GroupID = (int)treeView1.SelectedNode.Tag;
                GroupName = treeView1.SelectedNode.Text;
                FillItems();
            }
            else
            {
                toolStripButtonEdit.Enabled = toolStripButtonDel.Enabled = false;
                listView1.Items.Clear();
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected, and the handlers read
            // SelectedItems[0].
            if (listView1.SelectedItems.Count > 0)
                toolStripButtonEdit.Enabled = toolStripButtonDel.Enabled = true;
            else
                toolStripButtonEdit.Enabled = toolStripButtonDel.Enabled = false;
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            // Handles the delete button despite its name; the ID is refused when it is 1 and again
            // when DBHelper.SubHasProduct reports a link, before any confirmation is asked.
            int id = (int)listView1.SelectedItems[0].Tag;

            if (id == 1)
            {
                MessageBoxFa.Show("سرفصل تفصیلی نمیتواند حذف گردد", "حذف گروه حساب تفصیلی", MessageBoxFaButtons.OK,MessageBoxFaIcon.Information);
                return;
            }
            if(DBHelper.SubHasProduct(id))
            {
                MessageBoxFa.Show("این آیتم تفصیلی به مجموعه ای از محصول اختصاص یافته، بنابراین امکان حذف کردن آن وجود ندارد", "حذف گروه حساب تفصیلی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }

            if (MessageBoxFa.Show("آیا برای حذف این گروه حساب تفصیلی اطمینان دارید؟",
                "حذف گروه حساب تفصیلی", MessageBoxFaButtons.YesNo,
                MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
            {
                Program.connection.Open();
                string sql = "DELETE FROM tblSubGroupItem WHERE ID=" + id.ToString();
                OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
                cmd.ExecuteNonQuery();
                Program.connection.Close();
                // Reloading refills allData as well, so a later search does not bring back the
                // deleted row.
                FillItems();
            }
        }

        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            // Passes 0 in place of an item ID, where the edit handler passes the selected item's
            // ID.
            SubAddForm f = new SubAddForm(0, GroupID, GroupName);
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FillItems();
            }
        }

        private void toolStripButtonEdit_Click_1(object sender, EventArgs e)
        {
            // Also runs on a list double-click, as wired in InitializeComponent.
            int id = (int)listView1.SelectedItems[0].Tag;
            SubAddForm f = new SubAddForm(id, GroupID, GroupName);
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FillItems();
            }
        }        

        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            listView1.Items.Clear();
            foreach (ListViewItem item in allData)
            {
                bool found = false;
                for (int i = 0; i < item.SubItems.Count; i++)
                {
                    // string.Contains compares ordinally and is case-sensitive; an empty box
                    // matches every item, since every string contains "".
                    if (item.SubItems[i].Text.Contains(toolStripTextBox1.Text))
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                    listView1.Items.Add(item);
            }
            toolStripStatusLabel2.Text = listView1.Items.Count.ToString();
            // Filtering drops the selection, so edit and delete are disabled again.
            toolStripButtonDel.Enabled = toolStripButtonEdit.Enabled = false;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The reload comes first; clearing the text then raises TextChanged, which filters the
            // fresh cache with "" and so shows every item.
            FillItems();
            toolStripTextBox1.Text = "";
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // One comparer is created on the first click and reused afterwards, with
            // UpdateComparer given the clicked column.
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

        private void button1_Click(object sender, EventArgs e)
        {
            FillMethod();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring: the delete button calls toolStripButtonEdit_Click,
        /// while the edit button and a list double-click both call toolStripButtonEdit_Click_1.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNode1 = new TreeNode("گروه‌ها");
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SubListForm));
            this.splitContainer1 = new SplitContainer();
            this.treeView1 = new TreeView();
            this.button1 = new Button();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripTextBox1 = new ToolStripTextBox();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonAdd = new ToolStripButton();
            this.toolStripButtonEdit = new ToolStripButton();
            this.toolStripButtonDel = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.Yes;
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.Yes;
            this.splitContainer1.Size = new Size(542, 363);
            this.splitContainer1.SplitterDistance = 80;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeView1
            // 
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new Point(0, 23);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Node0";
            treeNode1.Text = "گروه‌ها";
            this.treeView1.Nodes.AddRange(new TreeNode[] { treeNode1 });
            this.treeView1.RightToLeftLayout = true;
            this.treeView1.Size = new Size(80, 340);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Top;
            this.button1.Location = new Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(80, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "بازخوانی";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(0, 94);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.RightToLeftLayout = true;
            this.listView1.Size = new Size(458, 247);
            this.listView1.TabIndex = 5;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.ColumnClick += new ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new EventHandler(this.toolStripButtonEdit_Click_1);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "کد";
            this.columnHeader1.Width = 73;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "نام";
            this.columnHeader2.Width = 258;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripLabel1, this.toolStripTextBox1, this.toolStripButton1 });
            this.toolStrip2.Location = new Point(0, 69);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(458, 25);
            this.toolStrip2.TabIndex = 6;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(49, 22);
            this.toolStripLabel1.Text = "جستجو:";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBox1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new Size(100, 25);
            this.toolStripTextBox1.TextChanged += new EventHandler(this.toolStripTextBox1_TextChanged);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = EasyAccounting.Properties.Resources.Refresh;
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(23, 22);
            this.toolStripButton1.Text = "بازخوانی";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.ImageScalingSize = new Size(48, 48);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonAdd, this.toolStripButtonEdit, this.toolStripButtonDel });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(458, 69);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonAdd
            // 
            this.toolStripButtonAdd.Image = EasyAccounting.Properties.Resources.folderAdd;
            this.toolStripButtonAdd.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new Size(52, 66);
            this.toolStripButtonAdd.Text = "جدید";
            this.toolStripButtonAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonAdd.Click += new EventHandler(this.toolStripButtonAdd_Click);
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.Enabled = false;
            this.toolStripButtonEdit.Image = EasyAccounting.Properties.Resources.folderEdit;
            this.toolStripButtonEdit.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new Size(52, 66);
            this.toolStripButtonEdit.Text = "ویرایش";
            this.toolStripButtonEdit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonEdit.Click += new EventHandler(this.toolStripButtonEdit_Click_1);
            // 
            // toolStripButtonDel
            // 
            this.toolStripButtonDel.Enabled = false;
            this.toolStripButtonDel.Image = EasyAccounting.Properties.Resources.folderDelete;
            this.toolStripButtonDel.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonDel.Name = "toolStripButtonDel";
            this.toolStripButtonDel.Size = new Size(52, 66);
            this.toolStripButtonDel.Text = "حذف";
            this.toolStripButtonDel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonDel.Click += new EventHandler(this.toolStripButtonEdit_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2 });
            this.statusStrip1.Location = new Point(0, 341);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(458, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(153, 17);
            this.toolStripStatusLabel1.Text = "تعداد آیتم های نمایش داده شده:";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(0, 17);
            // 
            // SubListForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(542, 363);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SubListForm";
            this.Text = "حساب های تفصیلی";
            this.Load += new EventHandler(this.ItemListForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
