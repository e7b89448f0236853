using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Framework
{
    /// <summary>
    /// A list of the rows of one table (its id and a few columns) that adds, edits and deletes
    /// them: the boxes above the list hold the selected row's values, "جدید" adds them as a new
    /// row, "ویرایش" writes them to the selected row. The unit, group and service lists are this
    /// form over their tables. A fixed value (a kind column) limits the list to its rows and is
    /// written with each new row: the cost and income kinds share one table.
    /// </summary>
    public class TableListForm : LocalForm
    {
        private string table;
        private string idColumn;
        private string[] columns;
        private bool[] numeric;
        private string fixedColumn;
        private object fixedValue;
        protected ListView listView1;
        protected TextBox[] boxes;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonAdd;
        private ToolStripButton toolStripButtonEdit;
        private ToolStripButton toolStripButtonDelete;
        private ValidatorExtender validatorExtender1;

        public TableListForm(string title, string table, string idColumn, string[] columns, string[] captions, bool[] numeric, string fixedColumn = null, object fixedValue = null)
        {
            this.table = table;
            this.idColumn = idColumn;
            this.columns = columns;
            this.numeric = numeric;
            this.fixedColumn = fixedColumn;
            this.fixedValue = fixedValue;
            InitializeComponent(title, captions);
        }

        private void FillMethod()
        {
            listView1.Items.Clear();
            Program.connection.Open();
            OleDbCommand select = new OleDbCommand("SELECT " + idColumn + ", [" + string.Join("], [", columns) + "] FROM " + table + (fixedColumn == null ? "" : " WHERE [" + fixedColumn + "]=?") + " ORDER BY " + idColumn, Program.connection);
            if (fixedColumn != null)
                select.Parameters.AddWithValue("@" + fixedColumn, fixedValue);
            OleDbDataReader reader = select.ExecuteReader();
            while (reader.Read())
            {
                string[] items = new string[columns.Length + 1];
                for (int i = 0; i < items.Length; i++)
                    items[i] = reader[i].ToString();
                listView1.Items.Add(new ListViewItem(items) { Tag = (int)reader[0] });
            }
            reader.Close();
            Program.connection.Close();
            toolStripButtonEdit.Enabled = toolStripButtonDelete.Enabled = false;
        }

        private void Save(int id)
        {
            if (!validatorExtender1.Validate())
                return;
            string sql = id == 0
                ? "INSERT INTO " + table + " ([" + string.Join("], [", columns) + "]" + (fixedColumn == null ? "" : ", [" + fixedColumn + "]") + ") VALUES (" + string.Join(", ", Array.ConvertAll(columns, c => "?")) + (fixedColumn == null ? "" : ", ?") + ")"
                : "UPDATE " + table + " SET [" + string.Join("]=?, [", columns) + "]=? WHERE " + idColumn + "=?";
            Program.connection.Open();
            OleDbCommand cmd = new OleDbCommand(sql, Program.connection);
            for (int i = 0; i < columns.Length; i++)
            {
                if (numeric[i])
                    cmd.Parameters.AddWithValue("@" + columns[i], ((NumericTextBox)boxes[i]).GetValue());
                else
                    cmd.Parameters.AddWithValue("@" + columns[i], boxes[i].Text);
            }
            if (id != 0)
                cmd.Parameters.AddWithValue("@" + idColumn, id);
            else if (fixedColumn != null)
                cmd.Parameters.AddWithValue("@" + fixedColumn, fixedValue);
            cmd.ExecuteNonQuery();
            Program.connection.Close();
            FillMethod();
        }

        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            Save(0);
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            Save((int)listView1.SelectedItems[0].Tag);
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (MessageBoxFa.Show("آیا مطمئنید؟", "حذف اطلاعات", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
            {
                Program.connection.Open();
                OleDbCommand cmd = new OleDbCommand("DELETE FROM " + table + " WHERE " + idColumn + "=?", Program.connection);
                cmd.Parameters.AddWithValue("@" + idColumn, (int)listView1.SelectedItems[0].Tag);
                cmd.ExecuteNonQuery();
                Program.connection.Close();
                FillMethod();
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool selected = listView1.SelectedItems.Count > 0;
            toolStripButtonEdit.Enabled = toolStripButtonDelete.Enabled = selected;
            if (selected)
            {
                for (int i = 0; i < boxes.Length; i++)
                    boxes[i].Text = listView1.SelectedItems[0].SubItems[i + 1].Text;
            }
        }

        private void InitializeComponent(string title, string[] captions)
        {
            listView1 = new ListView { Dock = DockStyle.Fill, FullRowSelect = true, GridLines = true, HideSelection = false, MultiSelect = false, RightToLeftLayout = true, View = View.Details };
            listView1.Columns.Add("کد", 60);
            Panel panel = new Panel { Dock = DockStyle.Top, Height = 10 + captions.Length * 28 };
            boxes = new TextBox[captions.Length];
            validatorExtender1 = new ValidatorExtender();
            for (int i = 0; i < captions.Length; i++)
            {
                listView1.Columns.Add(captions[i], 150);
                boxes[i] = numeric[i] ? new NumericTextBox { HasDecimal = true } : new TextBox();
                boxes[i].Name = columns[i];
                boxes[i].Location = new Point(10, 8 + i * 28);
                boxes[i].Size = new Size(200, 21);
                boxes[i].TabIndex = i;
                panel.Controls.Add(boxes[i]);
                panel.Controls.Add(new Label { Text = captions[i] + ":", Location = new Point(220, 11 + i * 28), AutoSize = true });
            }
            validatorExtender1.SetRequiredErrorMessage(boxes[0], captions[0] + " را وارد کنید");
            toolStrip1 = new ToolStrip { ImageScalingSize = new Size(48, 48) };
            toolStripButtonAdd = new ToolStripButton("جدید", EasyAccounting.Properties.Resources.folderAdd, toolStripButtonAdd_Click) { TextImageRelation = TextImageRelation.ImageAboveText };
            toolStripButtonEdit = new ToolStripButton("ویرایش", EasyAccounting.Properties.Resources.folderEdit, toolStripButtonEdit_Click) { TextImageRelation = TextImageRelation.ImageAboveText, Enabled = false };
            toolStripButtonDelete = new ToolStripButton("حذف", EasyAccounting.Properties.Resources.folderDelete, toolStripButtonDelete_Click) { TextImageRelation = TextImageRelation.ImageAboveText, Enabled = false };
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButtonAdd, toolStripButtonEdit, toolStripButtonDelete });
            listView1.SelectedIndexChanged += new EventHandler(listView1_SelectedIndexChanged);
            Controls.Add(listView1);
            Controls.Add(panel);
            Controls.Add(toolStrip1);
            ClientSize = new Size(500, 400);
            Text = title;
            Load += (s, e) => FillMethod();
        }
    }
}
