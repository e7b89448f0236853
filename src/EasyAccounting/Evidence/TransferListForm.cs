using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DateFormat;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Evidence
{
    /// <summary>
    /// A list of the documents of one table that FinancialPrintForm prints (Transfers, Dealings):
    /// id, date, parties and amount, and the delete of the selected ones.
    /// </summary>
    public class FinanceDocListForm : LocalForm
    {
        private readonly string query;
        private readonly string table;
        private readonly string idColumn;
        protected ListView lvDocs;
        protected ToolStripButton btnDelete;

        public FinanceDocListForm(string sql, string tableName, string idName, string[] captions)
        {
            query = sql;
            table = tableName;
            idColumn = idName;
            InitializeComponent();
            foreach (string caption in captions) lvDocs.Columns.Add(caption, 130);
            ControlTools.SetFormFont(this);
            Load += (s, e) => LoadDocs();
        }

        private void LoadDocs()
        {
            lvDocs.Items.Clear();
            Utils.OpenConnection();
            OleDbDataReader oRead = new OleDbCommand(query, DataHelper.MainConnection).ExecuteReader();
            while (oRead.Read())
            {
                string[] arr = new string[oRead.FieldCount];
                for (int i = 0; i < arr.Length; i++)
                    arr[i] = oRead[i] is DateTime ? PersianDateHelper.FormatDateByLanguage((DateTime)oRead[i]) : oRead[i] is double ? Utils.ToNumberStringList((double)oRead[i], true) : oRead[i].ToString();
                lvDocs.Items.Add(new ListViewItem(arr) { Tag = (int)oRead[0] });
            }
            oRead.Close();
            DataHelper.MainConnection.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvDocs.SelectedItems.Count == 0) return;
            if (MessageBoxFa.Show("آیا از حذف موارد انتخاب شده اطمینان دارید؟", Text, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
            Utils.OpenConnection();
            foreach (ListViewItem item in lvDocs.SelectedItems)
            {
                OleDbCommand cmd = new OleDbCommand("DELETE FROM " + table + " WHERE " + idColumn + " = @ID", DataHelper.MainConnection);
                cmd.Parameters.AddWithValue("@ID", item.Tag);
                cmd.ExecuteNonQuery();
            }
            DataHelper.MainConnection.Close();
            LoadDocs();
        }

        private void InitializeComponent()
        {
            ToolStrip tsMain = new ToolStrip();
            btnDelete = new ToolStripButton("حذف");
            btnDelete.Click += btnDelete_Click;
            tsMain.Items.AddRange(new ToolStripItem[] { btnDelete });
            lvDocs = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, RightToLeftLayout = true, Dock = DockStyle.Fill };
            Controls.Add(lvDocs);
            Controls.Add(tsMain);
            ClientSize = new Size(720, 400);
        }
    }

    /// <summary>The transfers between accounts (Transfers).</summary>
    public class TransferListForm : FinanceDocListForm
    {
        public TransferListForm()
            : base("SELECT TransferID, DateTransfer, FromName, ToName, Price FROM Transfers ORDER BY DateTransfer", "Transfers", "TransferID",
                new[] { "شماره", "تاریخ", "از", "به", "مبلغ" })
        {
            Text = "انتقال ها";
        }
    }

    /// <summary>The dealings (Dealings).</summary>
    public class DealingListForm : FinanceDocListForm
    {
        public DealingListForm()
            : base("SELECT TransferID, DatePay, FromName, TransferType, Price FROM Dealings ORDER BY DatePay", "Dealings", "TransferID",
                new[] { "شماره", "تاریخ", "طرف معامله", "نوع", "مبلغ" })
        {
            Text = "معاملات";
        }
    }
}
