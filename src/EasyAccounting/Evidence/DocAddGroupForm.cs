using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using EasyDateTime;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Evidence
{
    /// <summary>
    /// The group entry form that the *AddGroupForm forms share: one date and description for
    /// several documents of one kind, a row each of party (a person of the persons list, a fund
    /// member for Fund and Harvest, saved by id and name) and amount. Rows without an amount are
    /// left out.
    /// </summary>
    public class DocAddGroupForm : LocalForm
    {
        protected readonly DocTypes DocType;
        protected readonly string DocTable;

        protected EasyDateTimePicker dateDoc;
        protected TextBox txtDocName;
        protected DataGridView gridDocs;
        protected Button btnSave;
        protected Button btnCancel;

        public DocAddGroupForm(DocTypes type, string table)
        {
            DocType = type;
            DocTable = table;
            InitializeComponent();
            ControlTools.SetFormFont(this);
            Load += DocAddGroupForm_Load;
        }

        private bool IsFund
        {
            get { return DocType == DocTypes.Fund || DocType == DocTypes.Harvest; }
        }

        private bool IsCredDeb
        {
            get { return DocType == DocTypes.Creditor || DocType == DocTypes.Debtor; }
        }

        /// <summary>The column that keeps the party's id: MemberID of a fund member, else CustID of a person.</summary>
        private string PartyColumn
        {
            get { return IsFund ? "MemberID" : "CustID"; }
        }

        private void DocAddGroupForm_Load(object sender, EventArgs e)
        {
            dateDoc.Value = DateTime.Today;
            if (IsCredDeb) return;
            DataGridViewComboBoxColumn members = (DataGridViewComboBoxColumn)gridDocs.Columns[0];
            Utils.OpenConnection();
            DocAddForm.Fill(members.Items, IsFund ? "SELECT MemberID, StfName FROM tblFundMembers" : "SELECT CustID, StfName FROM tblCusts");
            DataHelper.MainConnection.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string sql = IsCredDeb
                ? "INSERT INTO " + DocTable + " (DocName, CreDate, MainRls, UpdateUser, DocType) VALUES (?, ?, ?, ?, ?)"
                : "INSERT INTO " + DocTable + " (DocName, CreDate, MainRls, UpdateUser, ContName, UserID, " + PartyColumn + ", StfID) VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
            Utils.OpenConnection();
            foreach (DataGridViewRow row in gridDocs.Rows)
            {
                double amount;
                if (row.IsNewRow || !double.TryParse(Convert.ToString(row.Cells[1].Value), out amount) || amount == 0) continue;
                DBField member = null;
                if (!IsCredDeb)
                {
                    foreach (DBField m in ((DataGridViewComboBoxColumn)gridDocs.Columns[0]).Items)
                        if (m.SubName == Convert.ToString(row.Cells[0].Value)) member = m;
                    if (member == null) continue;
                }
                string party = Convert.ToString(row.Cells[0].Value);
                OleDbCommand cmd = new OleDbCommand(sql, DataHelper.MainConnection);
                cmd.Parameters.AddWithValue("@DocName", IsCredDeb ? party : txtDocName.Text.Trim());
                cmd.Parameters.AddWithValue("@CreDate", (dateDoc.Value ?? DateTime.Today).Date);
                cmd.Parameters.AddWithValue("@MainRls", amount);
                cmd.Parameters.AddWithValue("@UpdateUser", User.CurrentUser.FirstName + " " + User.CurrentUser.LastName);
                if (IsCredDeb)
                    cmd.Parameters.AddWithValue("@DocType", (int)DocType);
                else
                {
                    cmd.Parameters.AddWithValue("@ContName", party);
                    cmd.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                    cmd.Parameters.AddWithValue("@" + PartyColumn, member.SubID);
                    cmd.Parameters.AddWithValue("@StfID", member.SubID);
                }
                cmd.ExecuteNonQuery();
            }
            DataHelper.MainConnection.Close();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            dateDoc = new EasyDateTimePicker { Location = new Point(12, 12), Size = new Size(200, 24) };
            txtDocName = new TextBox { Location = new Point(12, 42), Size = new Size(300, 24) };
            gridDocs = new DataGridView { Location = new Point(12, 74), Size = new Size(456, 240), AllowUserToAddRows = true };
            if (!IsCredDeb)
                gridDocs.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = IsFund ? "عضو صندوق" : "طرف حساب", DisplayMember = "SubName", ValueMember = "SubName", Width = 250 });
            else
                gridDocs.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "نام و نام خانوادگی", Width = 250 });
            gridDocs.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "مبلغ", Width = 150 });
            btnSave = new Button { Text = "ثبت", Location = new Point(12, 324) };
            btnCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel, Location = new Point(100, 324) };
            btnSave.Click += btnSave_Click;
            SuspendLayout();
            Controls.Add(new Label { Text = "تاریخ", Location = new Point(330, 15), Size = new Size(130, 20) });
            Controls.Add(new Label { Text = "شرح", Location = new Point(330, 45), Size = new Size(130, 20) });
            Controls.AddRange(new Control[] { dateDoc, txtDocName, gridDocs, btnSave, btnCancel });
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(480, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ثبت گروهی اسناد";
            ResumeLayout(false);
        }
    }
}
