/*
 * Builds a list of cheques in one of two ways. A positive id asks Check.CheckFill for that
 * document's cheques. Otherwise the cheque view is read directly for every cheque on the chosen
 * side. The list is built on the form's Load event, and each row keeps its CheckID in Tag.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DateFormat;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace EasyAccounting.Evidence
{
    /// <summary>
    /// The cheques that SellCheckListForm (received, the credit side of ValdaLor.Classes.Check)
    /// and BuyCheckListForm (paid, the debit side) list: those of one financial document, given
    /// by its id and FinancialListForm's table, or with id 0 all cheques of the side.
    /// </summary>
    public class CheckListForm : LocalForm
    {
        /// <summary>
        /// A positive value means one document's cheques; 0 or less means every cheque of the side.
        /// </summary>
        private readonly int docID;
        /// <summary>
        /// Read only when docID is positive, through TableFinanceType.
        /// </summary>
        private readonly string docTable;
        /// <summary>
        /// True reads the Creditor columns of the cheque view; false reads the Debtor columns.
        /// </summary>
        private readonly bool sellSide;
        protected ListView lvChecks;

        public CheckListForm(int id, string table, bool sell)
        {
            docID = id;
            docTable = table;
            sellSide = sell;
            InitializeComponent();
            ControlTools.SetFormFont(this);
            Text = sell ? "چک های دریافتی" : "چک های پرداختی";
            // Loading waits for Load, so the list is filled just before the form first appears.
            Load += (s, e) => LoadChecks();
        }

        /// <summary>The document kind whose cheques a table of FinancialListForm holds.</summary>
        private static FinanceTypes TableFinanceType(string table)
        {
            // Any table not named here, tblPays among them, maps to Pay.
            switch (table)
            {
                case "tblReceived": return FinanceTypes.Received;
                case "tblFundDocs": return FinanceTypes.Fund;
                case "tblHarvestDocs": return FinanceTypes.Harvest;
                case "tblIncomes": return FinanceTypes.Income;
                case "tblCosts": return FinanceTypes.Cost;
                case "tblWages": return FinanceTypes.Wage;
                default: return FinanceTypes.Pay;
            }
        }

        private void LoadChecks()
        {
            lvChecks.Items.Clear();
            List<Check> checks = new List<Check>();
            // One opened connection serves both branches and is closed once they are done.
            Utils.OpenConnection();
            if (docID > 0)
                checks = Check.CheckFill(Check.GetFinanceTypeName(TableFinanceType(docTable)), docID);
            else
            {
                // The side string picks both the filter column and the name column. For the sell
                // side these are Financial_CreditorFinanceID and Creditor_PersonName.
                string side = sellSide ? "Creditor" : "Debtor";
                OleDbDataReader r = new OleDbCommand("SELECT * FROM easy_accounting_checks WHERE Financial_" + side + "FinanceID IS NOT NULL ORDER BY Check_IssueDate", DataHelper.MainConnection).ExecuteReader();
                while (r.Read())
                    checks.Add(new Check { CheckID = (int)r["Check_ID"], CheckNumber = r["Check_Number"].ToString(), PersonName = r[side + "_PersonName"].ToString(), CheckDate = (DateTime)r["Check_IssueDate"], CheckPrice = double.Parse(r["Check_Price"].ToString()), CheckStatus = r["Check_Status"].ToString(), BankName = r["Check_BankName"].ToString() });
                // The reader is closed before the connection that it uses.
                r.Close();
            }
            DataHelper.MainConnection.Close();
            foreach (Check ch in checks)
                lvChecks.Items.Add(new ListViewItem(new[] { ch.CheckNumber, ch.PersonName, PersianDateHelper.FormatDateByLanguage(ch.CheckDate), Utils.ToNumberStringList(ch.CheckPrice, true), ch.BankName, ch.CheckStatus }) { Tag = ch.CheckID });
        }

        /// <summary>
        /// Six columns, in the order in which LoadChecks writes each row's values.
        /// </summary>
        private void InitializeComponent()
        {
            lvChecks = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, RightToLeftLayout = true, Dock = DockStyle.Fill };
            lvChecks.Columns.Add("شماره چک", 110);
            lvChecks.Columns.Add("طرف حساب", 180);
            lvChecks.Columns.Add("تاریخ", 100);
            lvChecks.Columns.Add("مبلغ", 120);
            lvChecks.Columns.Add("بانک", 120);
            lvChecks.Columns.Add("وضعیت", 100);
            Controls.Add(lvChecks);
            ClientSize = new Size(760, 400);
        }
    }

    public class SellCheckListForm : CheckListForm
    {
        /// <summary>
        /// Received cheques: the credit side.
        /// </summary>
        public SellCheckListForm(int id, string table) : base(id, table, true) { }
    }

    public class BuyCheckListForm : CheckListForm
    {
        /// <summary>
        /// Paid cheques: the debit side.
        /// </summary>
        public BuyCheckListForm(int id, string table) : base(id, table, false) { }
    }
}
