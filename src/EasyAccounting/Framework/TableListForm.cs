using System;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Framework
{
    /// <summary>
    /// The list windows of the program's base lists (persons, users, banks, groups, ...): the rows of
    /// one table, with buttons to add, edit and delete them. Each column is edited as text; the first
    /// one must not be empty. Fixed values (a kind column) limit the list to its rows and are written
    /// with each new row.
    /// </summary>
    public class TableListForm : LocalForm
    {
        private readonly string table;
        private readonly string keyColumn;
        private readonly string[] columns;
        private readonly string[] captions;
        private readonly string fixedColumn;
        private readonly object fixedValue;
        protected ListView listView;
        protected ToolStripButton addButton;
        protected ToolStripButton editButton;
        protected ToolStripButton deleteButton;
        private ToolStripStatusLabel countLabel;

        public TableListForm(string title, string table, string keyColumn, string[] columns, string[] captions, string fixedColumn = null, object fixedValue = null)
        {
            this.table = table;
            this.keyColumn = keyColumn;
            this.columns = columns;
            this.captions = captions;
            this.fixedColumn = fixedColumn;
            this.fixedValue = fixedValue;

            Text = title;
            ClientSize = new Size(560, 360);
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false, MultiSelect = false, RightToLeftLayout = true };
            foreach (string caption in captions)
            {
                listView.Columns.Add(caption, 160);
            }
            listView.DoubleClick += EditButton_Click;
            var toolStrip = new ToolStrip();
            addButton = new ToolStripButton("جدید");
            editButton = new ToolStripButton("ویرایش");
            deleteButton = new ToolStripButton("حذف");
            addButton.Click += AddButton_Click;
            editButton.Click += EditButton_Click;
            deleteButton.Click += DeleteButton_Click;
            toolStrip.Items.AddRange(new ToolStripItem[] { addButton, editButton, deleteButton });
            var statusStrip = new StatusStrip();
            countLabel = new ToolStripStatusLabel();
            statusStrip.Items.Add(countLabel);
            Controls.Add(listView);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            Load += (s, e) => FillList();
        }

        private string Where
        {
            get { return fixedColumn == null ? "" : " WHERE [" + fixedColumn + "] = ?"; }
        }

        private OleDbCommand Command(string sql, params object[] values)
        {
            OleDbCommand command = new OleDbCommand(sql, DataHelper.MainConnection);
            foreach (object value in values)
            {
                command.Parameters.AddWithValue("?", value);
            }
            return command;
        }

        protected void FillList()
        {
            listView.Items.Clear();
            ValdaLor.Code.Utils.OpenConnection();
            OleDbCommand command = Command("SELECT [" + keyColumn + "], [" + string.Join("], [", columns) + "] FROM [" + table + "]" + Where + " ORDER BY [" + keyColumn + "]");
            if (fixedColumn != null)
            {
                command.Parameters.AddWithValue("?", fixedValue);
            }
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                ListViewItem item = new ListViewItem(Enumerable.Range(1, columns.Length).Select(i => reader[i].ToString()).ToArray());
                item.Tag = reader[0];
                listView.Items.Add(item);
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            countLabel.Text = "تعداد: " + listView.Items.Count;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            string[] values = RowEditForm.Ask(Text, captions, new string[columns.Length]);
            if (values == null)
            {
                return;
            }
            string names = "[" + string.Join("], [", columns) + "]" + (fixedColumn == null ? "" : ", [" + fixedColumn + "]");
            string marks = string.Join(", ", Enumerable.Repeat("?", columns.Length + (fixedColumn == null ? 0 : 1)));
            Execute(Command("INSERT INTO [" + table + "] (" + names + ") VALUES (" + marks + ")", fixedColumn == null ? values : values.Cast<object>().Concat(new[] { fixedValue }).ToArray()));
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = listView.SelectedItems[0];
            string[] values = RowEditForm.Ask(Text, captions, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
            if (values == null)
            {
                return;
            }
            Execute(Command("UPDATE [" + table + "] SET [" + string.Join("] = ?, [", columns) + "] = ? WHERE [" + keyColumn + "] = ?", values.Cast<object>().Concat(new[] { item.Tag }).ToArray()));
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 0)
            {
                return;
            }
            if (MessageBoxFa.Show("آیا از حذف مورد انتخاب شده اطمینان دارید؟", Text, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                Execute(Command("DELETE FROM [" + table + "] WHERE [" + keyColumn + "] = ?", listView.SelectedItems[0].Tag));
            }
        }

        private void Execute(OleDbCommand command)
        {
            ValdaLor.Code.Utils.OpenConnection();
            command.ExecuteNonQuery();
            DataHelper.MainConnection.Close();
            FillList();
        }
    }

    /// <summary>
    /// The add/edit window of a list row: one text box a column. The first value must not be empty.
    /// </summary>
    public class RowEditForm : LocalForm
    {
        private readonly TextBox[] boxes;

        private RowEditForm(string title, string[] captions, string[] values)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(340, 36 * captions.Length + 56);
            boxes = new TextBox[captions.Length];
            for (int i = 0; i < captions.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + 36 * i), Size = new Size(100, 20) });
                boxes[i] = new TextBox { Text = values[i], Location = new Point(118, 12 + 36 * i), Size = new Size(210, 24) };
                Controls.Add(boxes[i]);
            }
            var okButton = new Button { Text = "ذخیره", Location = new Point(80, 36 * captions.Length + 16), Size = new Size(80, 28) };
            okButton.Click += OkButton_Click;
            var cancelButton = new Button { Text = "انصراف", Location = new Point(180, 36 * captions.Length + 16), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>The values entered, or null when the window was cancelled.</summary>
        public static string[] Ask(string title, string[] captions, string[] values)
        {
            using (RowEditForm form = new RowEditForm(title, captions, values))
            {
                return form.ShowDialog() == DialogResult.OK ? form.boxes.Select(b => b.Text.Trim()).ToArray() : null;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (boxes[0].Text.Trim() == "")
            {
                MessageBoxFa.Show(Controls[0].Text + " را وارد کنید", Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
