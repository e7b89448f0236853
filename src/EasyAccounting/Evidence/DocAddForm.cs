/*
 * Edits one row of a financial document table. On load it fills the lookup boxes and, for an id
 * above 0, copies that row into the controls. On save it builds a column list for the document's
 * kind and turns it into an UPDATE or an INSERT with one "?" per column. It then adds the values
 * in the same order, and for receipts and payments it replaces the document's cheque. The kind
 * fields set in the constructor decide which rows, columns and lookups take part. Each handler
 * opens the shared connection and closes it when done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using EasyDateTime;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Constants = ValdaLor.Classes.Constants;

namespace EasyAccounting.Evidence
{
    /// <summary>
    /// The entry form that the financial document forms (ReceiveAddForm, PayAddForm, ...) share:
    /// it edits and saves the columns that FinancialListForm shows of one document of its table
    /// (description, date, amount, linked document and its number, party, bank), a new one for id 0.
    /// The party is a person of the persons list (tblCusts): its name is kept in ContName and its id
    /// in StfID (the text message's join) and in the column that the list joins on, CustID, or
    /// MemberID for Fund and Harvest documents (a fund member is a person). The bank is one of the
    /// banks list, kept by its name in BankAccNo. Income and Cost documents belong to an income or
    /// cost type of their own kind, which the list joins on.
    /// Creditor and Debtor documents share tblCredsDebs and are told apart by DocType; they name
    /// their person and keep his mobile in StfMobile, where the list's text message reads it.
    /// </summary>
    public class DocAddForm : LocalForm
    {
        /// <summary>
        /// An id above 0 loads that row. It is saved as an update unless IsCopy is set, in which
        /// case it is inserted as a new row.
        /// </summary>
        protected readonly int DocID;
        /// <summary>Set by the list's Copy: the document DocID is shown and saved as a new one.</summary>
        public bool IsCopy;
        protected readonly DocTypes DocType;
        protected readonly string DocTable;
        public readonly Constants.DocAccessEnter AccessEnter;
        /// <summary>
        /// Set only for Income and Cost. When it is null, no kind column is read, written or
        /// required.
        /// </summary>
        private readonly string ownerColumn;
        /// <summary>
        /// "MemberID" for Fund and Harvest, "CustID" for Received and Pay, and null for every other
        /// kind.
        /// </summary>
        private readonly string personColumn;

        protected TextBox txtDocName;
        protected EasyDateTimePicker dateDoc;
        protected NumericTextBox txtAmount;
        protected ComboBox cmbLink;
        protected TextBox txtLinkNum;
        protected TextBox txtMobile;
        protected ComboBox cmbPerson;
        protected ComboBox cmbBank;
        protected ComboBox cmbOwner;
        protected Button btnSave;
        protected Button btnCancel;

        /// <summary>
        /// LinkCodes and LinkNames run in parallel: box index i shows LinkNames[i] and saves
        /// LinkCodes[i], and index 0 means no link.
        /// </summary>
        private static readonly string[] LinkCodes = { "", Constants.DocLinks.Cashdesk, Constants.DocLinks.Bankdesk, Constants.DocLinks.FinanceBill, Constants.DocLinks.AccountingDoc };
        private static readonly string[] LinkNames = { "", "صندوق حسابداری", "حساب بانکی", "چک بانکی", "سند حسابداری" };

        public DocAddForm(int id, Constants.DocAccessEnter enter, DocTypes type, string table)
        {
            DocID = id;
            AccessEnter = enter;
            DocType = type;
            DocTable = table;
            if (type == DocTypes.Fund || type == DocTypes.Harvest) personColumn = "MemberID";
            else if (type == DocTypes.Income || type == DocTypes.Cost) ownerColumn = "InCostID";
            else if (type == DocTypes.Received || type == DocTypes.Pay) personColumn = "CustID";
            // This runs after the kind fields are set, because it picks rows, captions and the
            // title from IsCredDeb, personColumn, ownerColumn and DocID.
            InitializeComponent();
            ControlTools.SetFormFont(this);
            Load += DocAddForm_Load;
        }

        private bool IsCredDeb
        {
            get { return DocType == DocTypes.Creditor || DocType == DocTypes.Debtor; }
        }

        private void DocAddForm_Load(object sender, EventArgs e)
        {
            dateDoc.Value = DateTime.Today;
            Utils.OpenConnection();
            if (ownerColumn != null)
                // The kinds of this form's own kind: 0 cost, 1 income.
                Fill(cmbOwner.Items, "SELECT InCostID, InCostName FROM tblCustIncomes WHERE InCostKind = ?", DocType == DocTypes.Income ? 1 : 0);
            // Creditor and Debtor documents take no person from the list. The description box
            // holds the name for them instead.
            if (!IsCredDeb) Fill(cmbPerson.Items, "SELECT CustID, StfName FROM tblCusts ORDER BY StfName");
            Fill(cmbBank.Items, "SELECT Bank_Id, Bank_Name FROM Banks_Tbl ORDER BY Bank_Name");
            if (DocID > 0)
            {
                OleDbCommand cmd = new OleDbCommand("SELECT * FROM " + DocTable + " WHERE ID = @ID", DataHelper.MainConnection);
                cmd.Parameters.AddWithValue("@ID", DocID);
                OleDbDataReader oRead = cmd.ExecuteReader();
                if (oRead.Read())
                {
                    txtDocName.Text = oRead["DocName"].ToString();
                    dateDoc.Value = (DateTime)oRead["CreDate"];
                    txtAmount.Text = oRead["MainRls"].ToString();
                    if (!IsCredDeb)
                    {
                        // A stored code missing from LinkCodes gives IndexOf -1, which Math.Max
                        // turns into the empty link.
                        cmbLink.SelectedIndex = Math.Max(0, Array.IndexOf(LinkCodes, oRead["LnkDocName"].ToString()));
                        txtLinkNum.Text = oRead["LnkDocNum"].ToString();
                        // Kinds without a person column match on StfID. Ids are compared as text,
                        // and when nothing matches the box stays empty.
                        Select(cmbPerson, f => f.SubID.ToString() == oRead[personColumn ?? "StfID"].ToString());
                    }
                    else
                        txtMobile.Text = oRead["StfMobile"].ToString();
                    // The bank is matched by name, because BankAccNo stores the name and not
                    // Bank_Id.
                    Select(cmbBank, f => f.SubName == oRead["BankAccNo"].ToString());
                    if (ownerColumn != null)
                        Select(cmbOwner, f => f.SubID.ToString() == oRead[ownerColumn].ToString());
                }
                oRead.Close();
            }
            // The connection closes only after the reader is closed; Fill and the read share it.
            DataHelper.MainConnection.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtAmount.GetValue() == 0)
            {
                MessageBoxFa.Show("مبلغ سند را وارد کنید", "ثبت سند", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // Only Income and Cost require a kind, and only Fund and Harvest require a person.
            // Other kinds can save with no person, which stores "" and DBNull.
            if ((ownerColumn != null && cmbOwner.SelectedItem == null) || (personColumn == "MemberID" && cmbPerson.SelectedItem == null))
            {
                MessageBoxFa.Show(ownerColumn == null ? "عضو صندوق را انتخاب کنید" : "نوع را انتخاب کنید", "ثبت سند", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            DBField person = IsCredDeb ? null : (DBField)cmbPerson.SelectedItem;
            string columns = "DocName, CreDate, MainRls, UpdateUser, BankAccNo";
            if (IsCredDeb) columns += ", DocType, StfMobile";
            else columns += ", LnkDocName, LnkDocNum, ContName, UserID, StfID";
            if (ownerColumn != null) columns += ", " + ownerColumn;
            if (personColumn != null) columns += ", " + personColumn;
            // OleDb binds "?" by position, so the parameters below must be added in exactly this
            // order. For Received the 11 names run DocName through StfID and then CustID, and an
            // update adds ID as the 12th.
            string[] names = columns.Split(new[] { ", " }, StringSplitOptions.None);
            string sql;
            // A copy of a saved document is inserted, so the source row is left unchanged.
            bool update = DocID > 0 && !IsCopy;
            if (update)
                sql = "UPDATE " + DocTable + " SET " + string.Join(", ", Array.ConvertAll(names, n => n + " = ?")) + " WHERE ID = ?";
            else
                sql = "INSERT INTO " + DocTable + " (" + columns + ") VALUES (" + string.Join(", ", Array.ConvertAll(names, n => "?")) + ")";
            Utils.OpenConnection();
            OleDbCommand cmd = new OleDbCommand(sql, DataHelper.MainConnection);
            cmd.Parameters.AddWithValue("@DocName", txtDocName.Text.Trim());
            // With no date picked, today is used. Both paths drop the time of day.
            cmd.Parameters.AddWithValue("@CreDate", (dateDoc.Value ?? DateTime.Today).Date);
            cmd.Parameters.AddWithValue("@MainRls", txtAmount.GetValue());
            cmd.Parameters.AddWithValue("@UpdateUser", User.CurrentUser.FirstName + " " + User.CurrentUser.LastName);
            cmd.Parameters.AddWithValue("@BankAccNo", cmbBank.SelectedItem == null ? "" : ((DBField)cmbBank.SelectedItem).SubName);
            if (IsCredDeb)
            {
                cmd.Parameters.AddWithValue("@DocType", (int)DocType);
                cmd.Parameters.AddWithValue("@StfMobile", txtMobile.Text.Trim());
            }
            else
            {
                // Math.Max turns an unselected box (-1) into the empty link code.
                cmd.Parameters.AddWithValue("@LnkDocName", LinkCodes[Math.Max(0, cmbLink.SelectedIndex)]);
                cmd.Parameters.AddWithValue("@LnkDocNum", txtLinkNum.Text.Trim());
                cmd.Parameters.AddWithValue("@ContName", person == null ? "" : person.SubName);
                cmd.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                cmd.Parameters.AddWithValue("@StfID", person == null ? (object)DBNull.Value : person.SubID);
            }
            if (ownerColumn != null) cmd.Parameters.AddWithValue("@Owner", ((DBField)cmbOwner.SelectedItem).SubID);
            // The person's id is written twice: once to StfID and once to the kind's own person
            // column.
            if (personColumn != null) cmd.Parameters.AddWithValue("@Person", person == null ? (object)DBNull.Value : person.SubID);
            if (update) cmd.Parameters.AddWithValue("@ID", DocID);
            cmd.ExecuteNonQuery();
            if (DocType == DocTypes.Received || DocType == DocTypes.Pay)
                SaveCheque(update ? DocID : (int)new OleDbCommand("SELECT MAX(ID) FROM " + DocTable, DataHelper.MainConnection).ExecuteScalar());
            DataHelper.MainConnection.Close();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A receipt or payment by cheque (link FinanceBill) keeps its cheque where Check keeps its
        /// kind's cheques: the linked document's number, the date, the amount, the person and the
        /// bank. A saved document's cheque is replaced. The connection must be open.
        /// </summary>
        private void SaveCheque(int id)
        {
            // Cheques are kept by kind name and document id. Deleting first means a document whose
            // link is no longer a cheque loses its old cheque.
            string kind = Check.GetFinanceTypeName(DataHelper.ToFinanceType(DocType));
            Check.CheckDelete(kind, id);
            if (LinkCodes[Math.Max(0, cmbLink.SelectedIndex)] != Constants.DocLinks.FinanceBill)
                return;
            DBField person = (DBField)cmbPerson.SelectedItem, bank = (DBField)cmbBank.SelectedItem;
            // With no person selected, PersonID is 0; with no bank selected, BankID is -1.
            Check cheque = new Check { CheckNumber = txtLinkNum.Text.Trim(), CheckDate = (dateDoc.Value ?? DateTime.Today).Date, CheckPrice = txtAmount.GetValue(), CheckDesc = txtDocName.Text.Trim(), PersonID = person == null ? 0 : person.SubID, PersonName = person == null ? "" : person.SubName, BankID = bank == null ? -1 : bank.SubID, BankName = bank == null ? "" : bank.SubName };
            Check.CheckAdd(kind, id, new List<Check> { cheque }, 0, "", cheque.CheckDate);
        }

        /// <summary>
        /// Rows are stacked from the top, and the kind decides which boxes appear and what their
        /// captions say.
        /// </summary>
        private void InitializeComponent()
        {
            txtDocName = new TextBox();
            dateDoc = new EasyDateTimePicker();
            txtAmount = new NumericTextBox { HasDecimal = true };
            cmbLink = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            txtLinkNum = new TextBox();
            txtMobile = new TextBox();
            cmbPerson = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "SubName" };
            cmbBank = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "SubName" };
            cmbOwner = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "SubName" };
            btnSave = new Button { Text = "ثبت" };
            btnCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel };
            cmbLink.Items.AddRange(LinkNames);
            cmbLink.SelectedIndex = 0;
            SuspendLayout();
            int y = 12;
            AddRow(IsCredDeb ? "نام و نام خانوادگی" : "شرح", txtDocName, ref y);
            AddRow("تاریخ", dateDoc, ref y);
            AddRow("مبلغ", txtAmount, ref y);
            if (!IsCredDeb)
            {
                AddRow("سند مرتبط", cmbLink, ref y);
                AddRow("شماره سند مرتبط", txtLinkNum, ref y);
                AddRow(personColumn == "MemberID" ? "عضو صندوق" : DocType == DocTypes.Received ? "پرداخت کننده" : "طرف حساب", cmbPerson, ref y);
            }
            else
                AddRow("تلفن همراه", txtMobile, ref y);
            AddRow("بانک", cmbBank, ref y);
            if (ownerColumn != null)
                AddRow(DocType == DocTypes.Income ? "نوع درآمد" : "نوع هزینه", cmbOwner, ref y);
            btnSave.Location = new Point(12, y + 8);
            btnCancel.Location = new Point(100, y + 8);
            btnSave.Click += btnSave_Click;
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(380, y + 44);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = DocID > 0 ? "ویرایش سند" : "سند جدید";
            ResumeLayout(false);
        }

        /// <summary>Adds the rows of an id and name query to a box's items as DBFields. The connection must be open.</summary>
        internal static void Fill(IList items, string sql, params object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, DataHelper.MainConnection);
            // Each value becomes the next positional parameter; the "@Value" name does not matter
            // for "?" binding.
            foreach (object value in values) cmd.Parameters.AddWithValue("@Value", value);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                items.Add(new DBField { SubID = (int)reader[0], SubName = reader[1].ToString() });
            reader.Close();
        }

        /// <summary>
        /// Every item is tested, so when several match, the last one stays selected.
        /// </summary>
        private static void Select(ComboBox box, Predicate<DBField> match)
        {
            foreach (DBField item in box.Items)
                if (match(item)) box.SelectedItem = item;
        }

        /// <summary>
        /// The caption sits to the right of its box, and each row takes 30 pixels. The returned y
        /// places the buttons at y+8 and sets the client height to y+44.
        /// </summary>
        private void AddRow(string caption, Control box, ref int y)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(250, y + 3), Size = new Size(120, 20) });
            box.Location = new Point(12, y);
            box.Size = new Size(230, 24);
            Controls.Add(box);
            y += 30;
        }
    }
}
