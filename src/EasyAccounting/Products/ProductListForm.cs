using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Products
{
    /// <summary>
    /// Lists the products (Products) with their sub-group item, unit and price sub-group, and opens
    /// ProductAddForm to add or edit one.
    /// </summary>
    public class ProductListForm : LocalForm
    {
        private ListView listView1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonAdd;
        private ToolStripButton toolStripButtonEdit;
        private ToolStripButton toolStripButtonDelete;

        public ProductListForm()
        {
            InitializeComponent();
        }

        private void FillMethod()
        {
            listView1.Items.Clear();
            Program.connection.Open();
            // Column order matches the five list columns, and Products.id comes sixth so it can go
            // to Tag rather than to a cell. The LEFT JOINs keep products that have no sub-group
            // item, unit or price sub-group, and those cells show empty.
            string sql = "SELECT Products.code, Products.title, tblSubGroupItem.SubGroupName, units.title, ProductSubGroup.title, Products.id FROM ((Products LEFT JOIN tblSubGroupItem ON Products.stid = tblSubGroupItem.ID) LEFT JOIN units ON Products.uid = units.id) LEFT JOIN ProductSubGroup ON Products.SubGroupId = ProductSubGroup.id ORDER BY Products.id";
            OleDbDataReader reader = new OleDbCommand(sql, Program.connection).ExecuteReader();
            while (reader.Read())
            {
                string[] items = new string[5];
                for (int i = 0; i < items.Length; i++)
                    items[i] = reader[i].ToString();
                // Edit and delete read the product id back from Tag as an int.
                listView1.Items.Add(new ListViewItem(items) { Tag = (int)reader[5] });
            }
            reader.Close();
            Program.connection.Close();
            // After the refill nothing is selected, so edit and delete wait for a new selection.
            toolStripButtonEdit.Enabled = toolStripButtonDelete.Enabled = false;
        }

        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            if (new ProductAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            // Also the list's double-click handler.
            if (new ProductAddForm((int)listView1.SelectedItems[0].Tag).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (MessageBoxFa.Show("آیا مطمئنید؟", "حذف اطلاعات", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
            {
                Program.connection.Open();
                // OleDb binds ? placeholders by position, so the name "@id" is not matched and
                // only the order of parameters counts.
                OleDbCommand cmd = new OleDbCommand("DELETE FROM Products WHERE id=?", Program.connection);
                cmd.Parameters.AddWithValue("@id", (int)listView1.SelectedItems[0].Tag);
                cmd.ExecuteNonQuery();
                Program.connection.Close();
                FillMethod();
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is ever selected.
            toolStripButtonEdit.Enabled = toolStripButtonDelete.Enabled = listView1.SelectedItems.Count > 0;
        }

        private void InitializeComponent()
        {
            listView1 = new ListView { Dock = DockStyle.Fill, FullRowSelect = true, GridLines = true, HideSelection = false, MultiSelect = false, RightToLeftLayout = true, View = View.Details };
            listView1.Columns.Add("کد", 60);
            listView1.Columns.Add("نام کالا", 200);
            listView1.Columns.Add("زیرگروه", 120);
            listView1.Columns.Add("واحد", 80);
            listView1.Columns.Add("گروه قیمت", 120);
            listView1.SelectedIndexChanged += new EventHandler(listView1_SelectedIndexChanged);
            listView1.DoubleClick += new EventHandler(toolStripButtonEdit_Click);
            toolStrip1 = new ToolStrip { ImageScalingSize = new Size(48, 48) };
            toolStripButtonAdd = new ToolStripButton("جدید", EasyAccounting.Properties.Resources.folderAdd, toolStripButtonAdd_Click) { TextImageRelation = TextImageRelation.ImageAboveText };
            toolStripButtonEdit = new ToolStripButton("ویرایش", EasyAccounting.Properties.Resources.folderEdit, toolStripButtonEdit_Click) { TextImageRelation = TextImageRelation.ImageAboveText, Enabled = false };
            toolStripButtonDelete = new ToolStripButton("حذف", EasyAccounting.Properties.Resources.folderDelete, toolStripButtonDelete_Click) { TextImageRelation = TextImageRelation.ImageAboveText, Enabled = false };
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButtonAdd, toolStripButtonEdit, toolStripButtonDelete });
            Controls.Add(listView1);
            Controls.Add(toolStrip1);
            ClientSize = new Size(640, 400);
            Text = "کالاها";
            Load += (s, e) => FillMethod();
        }
    }
}
