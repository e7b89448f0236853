/*
 * Shows one kind of financial document, chosen by DocTypes, in a list view filtered by a date
 * range, with toolbar actions to add, edit, copy, delete, print, export, text and open linked
 * cheques. The constructor fixes the kind's table, column captions, removed columns and toolbar
 * buttons, and GetListFromDB must fill each row in exactly that column layout. Every activation of
 * the form, and every dialog closed with OK, reloads the rows from SelectStatement into both the
 * list view and the arrLVSource cache. Search then filters that cache in memory by text. Each
 * reload or filter disables the selection buttons, and LVData_SelectedIndexChanged enables them
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using EasyAccounting.Evidence;
using EasyAccounting.Report;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using AppShell;
using DataAccess;
using DateFormat;
using Constants = ValdaLor.Classes.Constants;

namespace EasyAccounting.Financial
{
    public partial class FinancialListForm : LocalForm
    {
        #region Variables
        /// <summary>
        /// Rights for the list's own actions (add, edit, delete, export), looked up by a tag built
        /// from MyDocTable at the end of the constructor.
        /// </summary>
        private UserAccess UAccess;
        /// <summary>
        /// Total of MainRls over every row of the last database load; Search shows it again when
        /// the search text is empty.
        /// </summary>
        private double mySumRls = 0;
        private DocTypes MyDocType;     //Received,Pay,Fund,Harvest
        /// <summary>
        /// A nonzero value puts a Received or Pay list into linked-invoice mode in FrmPayRp_Load;
        /// it becomes the second parameter of TSTFTo and appears in the status caption.
        /// </summary>
        private int MyContractID;
        /// <summary>
        /// Every row of the last load, in database order; Search filters this cache rather than the
        /// database, so it must be refilled whenever LVData is reloaded.
        /// </summary>
        private List<ListViewItem> arrLVSource = new List<ListViewItem>();
        /// <summary>
        /// Table of the chosen kind; used in SQL, in the UAccess tag, by the Excel export and by
        /// the cheque list forms. Creditor and Debtor both map to tblCredsDebs.
        /// </summary>
        private string MyDocTable = "tblReceived";
        /// <summary>
        /// tmpFactorType is the invoice kind passed by the caller, used as the LnkDocName parameter
        /// and in the status caption; TSTFTo is empty unless FrmPayRp_Load sets the linked-invoice
        /// condition.
        /// </summary>
        private string tmpFactorType = "", TSTFTo = "";
        /// <summary>
        /// Reused by TStripSMS_Click, which clears it before collecting the messages for the
        /// current selection.
        /// </summary>
        private List<SMSMessage> smsMessages = new List<SMSMessage>();
        #endregion

        #region Constructor
        /// <summary>
        /// fm picks the document kind, fID the linked invoice number (0 for none) and fs the
        /// invoice kind. Column indexes below refer to the designer order: 0 ID, 1 DocName, 2 Date,
        /// 3 Rls, 4 LnkDocName, 5 LnkDocNum, 6 User, 7 ContName, 8 Factor. Indexes shift after each
        /// RemoveAt, so the removals have to stay in this order.
        /// </summary>
        public FinancialListForm(DocTypes fm, int fID, string fs)
        {
            InitializeComponent();

            ControlTools.SetFormFont(this);
            // With the small toolbar size the buttons get their small images here; the cases below
            // then swap TStripLinkZCODE's image again for the kinds that give it a down arrow.
            if (Utils.DisplayData.ToolbarImageSize == 1) ControlTools.SetToolStripImage(TSMain);
            MyDocType = fm;
            MyContractID = fID;
            tmpFactorType = fs;
            Utils.EditListViewCurrency(ref LVData);
            // A DocTypes value with no case keeps the default MyDocTable "tblReceived" and all
            // nine columns.
            switch (MyDocType)
            {
                case DocTypes.Received:
                    Text = "دریافت ها";
                    MyDocTable = "tblReceived";
                    LVData.Columns[0].Text = "شماره";
                    LVData.Columns[4].Text = "پرداخت کننده";
                    Icon = Properties.Resources.down_48;
                    TStripLinkZCODE.Image = Properties.Resources.FolderDown_48;
                    // Overrides the 48-pixel image set on the line above when the toolbar uses
                    // small images.
                    if (Utils.DisplayData.ToolbarImageSize == 1) TStripLinkZCODE.Image = Properties.Resources.Down_16;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                    {
                        // Index 8 is the Factor column, which GetListFromDB fills only for the
                        // accounting editions.
                        LVData.Columns.RemoveAt(8);
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    }
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Bourse)
                    {
                        Utils.TextReplace(this, "پرداخت کننده", "صادر کننده");
                        Utils.TextReplace(this, "شماره حساب", "شماره جلسه");
                        TStripDocFish.Enabled = TStripDocFish.Visible = false;
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                        LVData.Columns.RemoveAt(8);
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    }
                    // Even where the software allows it, the linked-cheque button is hidden for
                    // users without the Add right under the "ReceivePay" tag.
                    if (!UserAccess.GetFromTag("ReceivePay").HasAccess(AccessRules.Add, false))
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    break;
                case DocTypes.Pay:
                    Text = "پرداخت ها";
                    MyDocTable = "tblPays";
                    LVData.Columns[0].Text = "شماره";
                    LVData.Columns[4].Text = "دریافت کننده";
                    Icon = Properties.Resources.up_48;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                    {
                        LVData.Columns.RemoveAt(8);
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    }
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Bourse)
                    {
                        Utils.TextReplace(this, "دریافت کننده", "خریدار");
                        Utils.TextReplace(this, "شماره حساب", "شماره جلسه");
                        TStripDocFish.Enabled = TStripDocFish.Visible = false;
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                        LVData.Columns.RemoveAt(8);
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    }
                    if (!UserAccess.GetFromTag("ReceivePay").HasAccess(AccessRules.Add, false))
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    break;
                case DocTypes.Fund:
                    Text = "صندوق قرض الحسنه";
                    MyDocTable = "tblFundDocs";
                    LVData.Columns[0].Text = "شماره";
                    LVData.Columns[4].Text = "عضو صوندوق";
                    Icon = Properties.Resources.down_48;
                    TStripLinkZCODE.Image = Properties.Resources.FolderDown_48;
                    if (Utils.DisplayData.ToolbarImageSize == 1) TStripLinkZCODE.Image = Properties.Resources.Down_16;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    // Fund and the kinds below drop the Factor column whatever the software,
                    // because GetListFromDB writes it only for Received and Pay.
                    LVData.Columns.RemoveAt(8);
                    if (!UserAccess.GetFromTag("Fund").HasAccess(AccessRules.Add, false))
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    break;
                case DocTypes.Harvest:
                    Text = "برداشت های صندوق قرض الحسنه";
                    MyDocTable = "tblHarvestDocs";
                    LVData.Columns[0].Text = "شماره";
                    LVData.Columns[4].Text = "عضو صوندوق";
                    Icon = Properties.Resources.up_48;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    LVData.Columns.RemoveAt(8);
                    if (!UserAccess.GetFromTag("Harvest").HasAccess(AccessRules.Add, false))
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    break;
                case DocTypes.Income:
                    Text = "درآمد های متفرقه";
                    MyDocTable = "tblIncomes";
                    LVData.Columns[0].Text = "نوع عملیات";
                    LVData.Columns[1].Text = "نوع درآمد";
                    LVData.Columns[4].Text = "مبلغ مالیات";
                    Icon = Properties.Resources.Income_64;
                    TStripLinkZCODE.Image = Properties.Resources.FolderDown_48;
                    if (Utils.DisplayData.ToolbarImageSize == 1) TStripLinkZCODE.Image = Properties.Resources.Down_16;
                    TStripSMS.Visible = TStripSMS.Enabled = false;
                    TStripAddGroup.Visible = TStripAddGroup.Enabled = false;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    LVData.Columns.RemoveAt(8);
                    if (!UserAccess.GetFromTag("Income").HasAccess(AccessRules.Add, false))
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    break;
                case DocTypes.Cost:
                    Text = "هزینه های متفرقه";
                    MyDocTable = "tblCosts";
                    LVData.Columns[0].Text = "نوع عملیات";
                    LVData.Columns[1].Text = "نوع هزینه";
                    LVData.Columns[4].Text = "مبلغ مالیات";
                    Icon = Properties.Resources.Cost_48;
                    TStripSMS.Visible = TStripSMS.Enabled = false;
                    TStripAddGroup.Visible = TStripAddGroup.Enabled = false;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    LVData.Columns.RemoveAt(8);
                    if (!UserAccess.GetFromTag("Cost").HasAccess(AccessRules.Add, false))
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    break;
                case DocTypes.Creditor:
                    Text = "حسابهای پرداختنی";
                    MyDocTable = "tblCredsDebs";
                    LVData.Columns[0].Text = "نام و نام خانوادگی";
                    Icon = Properties.Resources.Person_Green_16;
                    TStripFish.Visible = TStripFish.Enabled = false;
                    TStripCheck.Visible = TStripCheck.Enabled = false;
                    TStripLinkZCODE.Visible = TStripLinkZCODE.Enabled = false;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    // Trace of the removals: dropping 4 twice removes LnkDocName and then
                    // LnkDocNum; dropping 5 twice removes ContName and then Factor. That leaves
                    // ID, DocName, Date, Rls and User, the five cells GetListFromDB writes for
                    // Creditor and Debtor.
                    LVData.Columns.RemoveAt(4);
                    LVData.Columns.RemoveAt(4);
                    LVData.Columns.RemoveAt(5);
                    LVData.Columns.RemoveAt(5);
                    // The balance report button is hidden in the designer and shown only for the
                    // two account kinds; the Ctrl+V shortcut is gated on the same kinds.
                    TStripPrevBalance.Enabled = TStripPrevBalance.Visible = true;
                    break;
                case DocTypes.Debtor:
                    Text = "حسابهای دریافتنی";
                    MyDocTable = "tblCredsDebs";
                    LVData.Columns[0].Text = "نام و نام خانوادگی";
                    Icon = Properties.Resources.Person_Red_16;
                    TStripFish.Visible = TStripFish.Enabled = false;
                    TStripCheck.Visible = TStripCheck.Enabled = false;
                    TStripLinkZCODE.Visible = TStripLinkZCODE.Enabled = false;
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan)
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    LVData.Columns.RemoveAt(4);
                    LVData.Columns.RemoveAt(4);
                    LVData.Columns.RemoveAt(5);
                    LVData.Columns.RemoveAt(5);
                    TStripPrevBalance.Enabled = TStripPrevBalance.Visible = true;
                    break;
                case DocTypes.Wage:
                    Text = "حقوق و دستمزدها";
                    MyDocTable = "tblWages";
                    LVData.Columns[0].Text = "شماره";
                    LVData.Columns[4].Text = "دریافت کننده";
                    Icon = Properties.Resources.up_48;
                    // After Factor goes, the Salary editions also drop LnkDocName and LnkDocNum
                    // (index 4 twice). That leaves six columns, matching GetListFromDB, which
                    // skips the two link cells for those editions.
                    LVData.Columns.RemoveAt(8);
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Salary || AppSetup.CurrentSoftware == Constants.Softwares.SalaryPlus)
                    {
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                        TStripSMS.Enabled = TStripSMS.Visible = false;
                        TStripDocFish.Enabled = TStripDocFish.Visible = false;
                        TStripFish.Enabled = TStripFish.Visible = false;
                        TStripCheck.Enabled = TStripCheck.Visible = false;
                        TStripExcel.Enabled = TStripExcel.Visible = false;
                        LVData.Columns.RemoveAt(4);
                        LVData.Columns.RemoveAt(4);
                    }
                    if (!UserAccess.GetFromTag("Wage").HasAccess(AccessRules.Add, false))
                        TStripLinkZCODE.Enabled = TStripLinkZCODE.Visible = false;
                    break;
            }
            // Example: Pay gives the tag "tblPaysMainForm". Creditor and Debtor share one tag,
            // because both use tblCredsDebs.
            UAccess = UserAccess.GetFromTag(MyDocTable + "MainForm");
        }
        #endregion

        #region Methods
        //Window Load
        private void FrmPayRp_Load(object sender, EventArgs e)
        {
            // Index 0 is the one the period handler ignores, so the default range set on the next
            // lines stands: the last seven days up to today.
            ToolCmbPeriod.SelectedIndex = 0;
            ToolNumDatePrev.Value = DateTime.Today.AddDays(-7);
            ToolNumDateSlide.Value = DateTime.Today;
            // A DateLanguage of 1 switches both pickers out of the Persian calendar format; other
            // values keep the designer's setting.
            if (Utils.DisplayData.DateLanguage == 1)
            {
                ToolNumDatePrev.UsePersianFormat = false;
                ToolNumDateSlide.UsePersianFormat = false;
            }
            // Linked-invoice mode applies only to Received and Pay, whose SelectStatement ends in
            // "WHERE 1 = 1" and can take the extra condition.
            if (MyDocType == DocTypes.Received || MyDocType == DocTypes.Pay)
            {
                if (MyContractID != 0)
                {
                    // Setting index 7 raises TStripPeriod_SelectedIndexChanged, which replaces
                    // both dates with the range Utils.SetDates gives for that index.
                    ToolCmbPeriod.SelectedIndex = 7;
                    // TSTFTo is appended after SelectStatement, so the list keeps only documents
                    // linked to this invoice (LnkDocName its kind, LnkDocNum its number). Adding,
                    // adding a group and Excel export are disabled in this mode.
                    TSTFTo = " AND LnkDocName = ? AND LnkDocNum = ?";
                    // Both status labels start hidden in the designer and are shown only in this
                    // mode, to name the invoice whose documents are listed.
                    TSLCurrectDate.Visible = TSSLPr.Visible = true;
                    TSSLPr.Text = @"پیش فاکتور خرید شماره " + Finance.GetFactorName(tmpFactorType) + @" به شماره " + MyContractID;
                    TStripAdd.Enabled = TStripAddGroup.Enabled = TStripExcel.Enabled = false;
                }
            }
        }
        //Window Activated
        private void FinancialListForm_Activated(object sender, EventArgs e)
        {
            // The list is reloaded every time the form becomes active. This is also the first
            // load, since FrmPayRp_Load only sets up the filters.
            GetListFromDB();
        }
        /// <summary>
        /// Rebuilds LVData and arrLVSource from the database for the current date range and kind.
        /// It also recomputes the total, resets the selection buttons and reapplies any search
        /// text. Each row's cells must line up with the columns the constructor kept.
        /// </summary>
        private void GetListFromDB()
        {
            DateTime? cFrom = ToolNumDatePrev.Value;
            DateTime? cTo = ToolNumDateSlide.Value;
            // Hiding the list while it fills keeps it from repainting for every added row.
            LVData.Visible = false;
            LVData.Items.Clear();
            // The cache is cleared together with the view so that Search never mixes rows from an
            // earlier load.
            arrLVSource.Clear();
            mySumRls = 0;
            Utils.OpenConnection();

            // Utils.GetDateCmd builds the command from the statement with a CreDate filter between
            // the two picker dates; the ORDER BY ID keeps both the view and the cache in ID order.
            OleDbCommand listCommand = Utils.GetDateCmd(SelectStatement() + TSTFTo + " ORDER BY ID", "CreDate", cFrom, cTo);
            // The values of the placeholders of SelectStatement (the kind) and TSTFTo (the invoice) come before the dates.
            int at = 0;
            // Creditor and Debtor fill the single placeholder of their SelectStatement with the
            // kind's integer value, which is also the DocType stored in tblCredsDebs.
            if (MyDocType == DocTypes.Creditor || MyDocType == DocTypes.Debtor)
                listCommand.Parameters.Insert(at++, new OleDbParameter { Value = (int)MyDocType });
            // Example in linked mode: tmpFactorType goes to index 0 and MyContractID to index 1,
            // in the order their placeholders appear in TSTFTo. OleDb binds placeholders by
            // position, not by name.
            if (TSTFTo != "")
            {
                listCommand.Parameters.Insert(at++, new OleDbParameter { Value = tmpFactorType });
                listCommand.Parameters.Insert(at, new OleDbParameter { Value = MyContractID });
            }
            // The reader runs on the connection opened by Utils.OpenConnection above and is closed
            // before that connection is closed.
            OleDbDataReader oRead = listCommand.ExecuteReader();
            while (oRead.Read())
            {
                int i = 0;
                // The array holds one cell per remaining column; i advances only for the cells
                // this kind and edition keep.
                string[] arr = new string[LVData.Columns.Count];
                arr[i++] = oRead["ID"].ToString();
                arr[i++] = oRead["DocName"].ToString();
                // The stored date is parsed from its string form and shown in the format chosen by
                // the date-language setting.
                arr[i++] = PersianDateHelper.FormatDateByLanguage(DateTime.Parse(oRead["CreDate"].ToString()));
                arr[i++] = Utils.ToNumberStringList(double.Parse(oRead["MainRls"].ToString()), true);
                // The two link cells are written only where the constructor kept LnkDocName and
                // LnkDocNum.
                if (AppSetup.CurrentSoftware != Constants.Softwares.Salary && AppSetup.CurrentSoftware != Constants.Softwares.SalaryPlus
                    && MyDocType != DocTypes.Creditor && MyDocType != DocTypes.Debtor)
                {
                    arr[i++] = DocName1(oRead["LnkDocName"].ToString());
                    arr[i++] = oRead["LnkDocNum"].ToString();
                }
                // Line breaks are removed so that a user name stays on one list line.
                arr[i++] = oRead["UpdateUser"].ToString().Replace(Environment.NewLine, "");
                if (MyDocType != DocTypes.Creditor && MyDocType != DocTypes.Debtor) arr[i++] = oRead["ContName"].ToString();
                // Only the accounting editions keep the Factor column. It is filled for Received
                // and Pay rows linked to something other than a contract, as the invoice name, ":
                // " and the linked number; other rows leave the last cell unset. i is not advanced
                // because this is the last column.
                if (AppSetup.CurrentSoftware == Constants.Softwares.Accounting || AppSetup.CurrentSoftware == Constants.Softwares.AccountingPlus || AppSetup.CurrentSoftware == Constants.Softwares.AS)
                    if ((MyDocType == DocTypes.Received || MyDocType == DocTypes.Pay)
                        && (oRead["LnkDocName"].ToString() != Constants.DocLinks.Contract))
                        arr[i] = Finance.GetFactorName(oRead["LnkDocName"].ToString())
                            + ": " + oRead["LnkDocNum"];
                // The Tag holds the row's integer ID. Edit, copy, delete, print, SMS and cheque
                // actions read it, so ID must come back from the database as an int for this cast
                // to hold.
                ListViewItem oLVI = new ListViewItem(arr)
                {
                    Tag = (int)oRead["ID"]
                };
                arrLVSource.Add(oLVI);
                LVData.Items.Add(oLVI);
                // The total uses the raw MainRls value, not the formatted cell text that Search
                // parses.
                mySumRls += double.Parse(oRead["MainRls"].ToString());
            } oRead.Close();
            DataHelper.MainConnection.Close();
            TSSLSum.Text = "جمع مبالغ لیست : " + Utils.ToNumberStringList(mySumRls, true) + " " + CurrencyLabel.Currency;
            TSSLCount.Text = LVData.Items.Count.ToString();
            // Clearing the items dropped any selection, so every selection-dependent button is
            // disabled until LVData_SelectedIndexChanged sees a new one.
            TStripDelete.Enabled = TStripEdit.Enabled = TStripCopy.Enabled = TStripSMS.Enabled = TStripFish.Enabled = TStripCheck.Enabled = TStripDocFish.Enabled = TStripLinkZCODE.Enabled = false;
            LVData.Visible = true;
            // Example: with SearchCount 500 and 620 loaded rows, the More button appears and
            // TSTxtSearch_TextChanged stops filtering on each key, so the user filters with More.
            // A SearchCount of 0 or less disables this limit.
            if (Utils.DisplayData.SearchCount > 0 && arrLVSource.Count > Utils.DisplayData.SearchCount)
                TStripMore.Visible = TSSLGeneral.Visible = true;
            else TStripMore.Visible = TSSLGeneral.Visible = false;
            // A search text kept from before the reload is applied again to the fresh cache.
            if (!string.IsNullOrEmpty(TSTxtSearch.Text)) Search();
            // An AutoSizeList value of 2 keeps column widths as they are; the resize button still
            // sizes them on demand.
            if (Utils.DisplayData.AutoSizeList != 2)
                ControlTools.ListAutoSizeColumns(LVData);
        }
        /// <summary>
        /// Returns the SELECT for the current kind without the date filter or ordering, which
        /// GetListFromDB adds. The Creditor and Debtor statement carries one placeholder, which
        /// GetListFromDB fills first.
        /// </summary>
        private string SelectStatement()
        {
            string retStr = "";
            #region switch type
            switch (MyDocType)
            {
                case DocTypes.Received:
                case DocTypes.Pay:
                    // "WHERE 1 = 1" lets callers append conditions that begin with " AND ", such
                    // as TSTFTo for a linked invoice.
                    // Access takes a chain of joins only with each inner join in parentheses.
                    retStr = "SELECT " + MyDocTable + ".*, tblCusts.StfName "
                        + " FROM (" + MyDocTable
                        + " LEFT OUTER JOIN tblCusts ON " + MyDocTable + ".CustID = tblCusts.CustID)"
                        + " INNER JOIN tblUsers ON " + MyDocTable + ".UserID = tblUsers.UserID"
                        + " WHERE 1 = 1";
                    // In the Finance, Loan and Bourse editions the customer join is removed,
                    // leaving "FROM (tblReceived) INNER JOIN tblUsers ...", and the name is read
                    // from the document table's own ContName.
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Finance || AppSetup.CurrentSoftware == Constants.Softwares.Loan || AppSetup.CurrentSoftware == Constants.Softwares.Bourse)
                    {
                        retStr = retStr.Replace("LEFT OUTER JOIN tblCusts ON " + MyDocTable + ".CustID = tblCusts.CustID", "").Replace("tblCusts.StfName", MyDocTable + ".ContName");
                    }
                    break;
                case DocTypes.Fund:
                case DocTypes.Harvest:
                    // The inner join on tblFundMembers drops documents whose MemberID has no
                    // member row.
                    retStr = "SELECT  " + MyDocTable + ".*, tblFundMembers.StfName "
                        + " FROM (" + MyDocTable + " INNER JOIN tblFundMembers ON " + MyDocTable + ".MemberID = tblFundMembers.MemberID)"
                        + " INNER JOIN tblUsers ON " + MyDocTable + ".UserID = tblUsers.UserID"
                        + " WHERE 1 = 1";
                    break;
                case DocTypes.Income:
                case DocTypes.Cost:
                    // Income and Cost take every column of the matching tblCustIncomes row through
                    // InCostID; documents without one are dropped by the inner join.
                    retStr = "SELECT " + MyDocTable + ".*, tblCustIncomes.*"
                        + " FROM (" + MyDocTable + " INNER JOIN tblCustIncomes ON " + MyDocTable + ".InCostID = tblCustIncomes.InCostID)"
                        + " INNER JOIN tblUsers ON " + MyDocTable + ".UserID = tblUsers.UserID"
                        + " WHERE 1 = 1";
                    break;
                case DocTypes.Creditor:
                case DocTypes.Debtor:
                    // Creditor and Debtor share the table: DocType tells their rows apart.
                    retStr = "SELECT * FROM " + MyDocTable + " WHERE DocType = ?";
                    break;
                // The Wage statements have no WHERE clause. TSTFTo is set only for Received and
                // Pay, so nothing starting with " AND" is ever appended here.
                case DocTypes.Wage:
                    if (AppSetup.CurrentSoftware == Constants.Softwares.Salary || AppSetup.CurrentSoftware == Constants.Softwares.SalaryPlus)
                        retStr = "SELECT " + MyDocTable + ".*, Salary_tblStaffs.StfName "
                            + "FROM (" + MyDocTable + " LEFT OUTER JOIN Salary_tblStaffs ON " + MyDocTable + ".StfID = Salary_tblStaffs.StfID)"
                            + " INNER JOIN tblUsers ON " + MyDocTable + ".UserID = tblUsers.UserID";
                    else
                        retStr = "SELECT " + MyDocTable + ".*, tblStaffs.StfName "
                            + "FROM (" + MyDocTable + " LEFT OUTER JOIN tblStaffs ON " + MyDocTable + ".StfID = tblStaffs.StfID)"
                            + " INNER JOIN tblUsers ON " + MyDocTable + ".UserID = tblUsers.UserID";
                    break;
            }
            #endregion
            return retStr;
        }
        #region StringToConstDocLinks
        /// <summary>
        /// Maps a stored link constant to the caption shown in column 4 and returns "" for any
        /// other value. The delete, selection and cheque handlers compare column 4 against
        /// DocName1(Constants.DocLinks.FinanceBill), so the caption returned here is what
        /// identifies a cheque document.
        /// </summary>
        private string DocName1(string str)
        {
            if (str == Constants.DocLinks.Cashdesk) return "صندوق حسابداری";
            if (str == Constants.DocLinks.Bankdesk) return "حساب بانکی";
            if (str == Constants.DocLinks.FinanceBill) return "چک بانکی";
            if (str == Constants.DocLinks.AccountingDoc) return "سند حسابداری";
            return "";
        }
        #endregion
        #region Events
        //Toolstrip Excel Click
        private void TStripExcel_Click(object sender, EventArgs e)
        {
            // The rule is asked with the Add and Edit flags combined; if the check fails the
            // handler returns without exporting.
            if (!UAccess.HasAccess(AccessRules.Add | AccessRules.Edit, true)) return;
            // Account kinds, income and cost, and every other kind each have their own export
            // routine, all given the table and the kind.
            if (MyDocType == DocTypes.Creditor || MyDocType == DocTypes.Debtor)
                DocumentService.Operations.ExportCredDebToExcel(MyDocTable, MyDocType);
            else if (MyDocType == DocTypes.Cost || MyDocType == DocTypes.Income)
                DocumentService.Operations.ExportIncomeCostToExcel(MyDocTable, MyDocType);
            else
                DocumentService.Operations.ExportDocsToExcel(MyDocTable, MyDocType);
            // The list is reloaded after the export, whatever the export did.
            GetListFromDB();
        }
        //Toolstrip Fish Form Click
        private void TStripFish_Click(object sender, EventArgs e)
        {
            // Prints the first selected row as an A5 slip. The button is enabled, and Ctrl+P runs,
            // only when a row is selected.
            new FinancialPrintForm((int)LVData.SelectedItems[0].Tag, PrintTypes.A5, DataHelper.ToFinanceType(MyDocType)).ShowDialog();
        }
        //Toolstrip Check Form Click
        private void TStripCheck_Click(object sender, EventArgs e)
        {
            // Same as TStripFish_Click, but for the thermal print type.
            new FinancialPrintForm((int)LVData.SelectedItems[0].Tag, PrintTypes.Thermal, DataHelper.ToFinanceType(MyDocType)).ShowDialog();
        }
        //KeyDown Form
        private void FrmPayRp_KeyDown(object sender, KeyEventArgs e)
        {
            // Clearing the search text raises TSTxtSearch_TextChanged before the reload, and the
            // reload then runs with an empty filter.
            if (e.KeyCode == Keys.F5)
            {
                TSTxtSearch.Text = "";
                GetListFromDB();
            }
            else if (e.Control && e.KeyCode == Keys.N) TStripAdd_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.G)
            {
                // The shortcuts call the click handlers directly, so only the kind and edition
                // checks written here gate them, whether or not the matching button is visible or
                // enabled.
                if (MyDocType != DocTypes.Cost && MyDocType != DocTypes.Income) TStripAddGroup_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
                // Ctrl+X skips Cost and Income, although the Excel handler itself has an export
                // branch for them.
                if (MyDocType != DocTypes.Cost && MyDocType != DocTypes.Income) TStripExcel_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // The balance report shortcut works only for the two account kinds, the only kinds
                // whose button the constructor shows.
                if (MyDocType == DocTypes.Debtor || MyDocType == DocTypes.Creditor) TStripPrevBalance_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.F) TSTxtSearch.Focus();
            // These shortcuts act on the first selected row or on the whole selection, so they run
            // only when a row is selected; the handlers themselves do not check for an empty
            // selection.
            if (LVData.SelectedItems.Count > 0)
            {
                if (e.Control && e.KeyCode == Keys.E) TStripEdit_Click(sender, e);
                else if (e.Control && e.KeyCode == Keys.D) TStripDelete_Click(sender, e);
                else if (e.Control && e.KeyCode == Keys.C) TStripCopy_Click(sender, e);
                else if (e.Control && e.KeyCode == Keys.P)
                {
                    if (MyDocType != DocTypes.Creditor && MyDocType != DocTypes.Debtor) TStripFish_Click(sender, e);
                }
                else if (e.Control && e.KeyCode == Keys.Q)
                {
                    if (MyDocType != DocTypes.Creditor && MyDocType != DocTypes.Debtor) TStripCheck_Click(sender, e);
                }
                else if (e.Control && e.KeyCode == Keys.R)
                {
                    // Ctrl+R is blocked only in the Bourse edition, the one edition where the
                    // constructor hides TStripDocFish for Received and Pay.
                    if (AppSetup.CurrentSoftware != Constants.Softwares.Bourse) TStripDocFish_Click(sender, e);
                }
                else if (e.Control && e.KeyCode == Keys.M)
                {
                    if (MyDocType != DocTypes.Cost && MyDocType != DocTypes.Income) TStripSMS_Click(sender, e);
                }
                else if (e.Control && e.KeyCode == Keys.K)
                {
                    if (MyDocType != DocTypes.Creditor && MyDocType != DocTypes.Debtor) TStripLinkZCODE_Click(sender, e);
                }
            }
        }
        //Toolstrip Add1 Click
        private void TStripAdd_Click(object sender, EventArgs e)
        {
            // Opens the add form of the current kind with ID 0, where Edit and Copy pass the
            // selected row's ID.
            if (!UAccess.HasAccess(AccessRules.Add, true)) return;
            Form frmDocAddShow = new ReceiveAddForm(0, Constants.DocAccessEnter.ReceivePay);
            // Kinds without their own case, Debtor among them, take the default branch.
            switch (MyDocType)
            {
                case DocTypes.Received:
                    frmDocAddShow = new ReceiveAddForm(0, Constants.DocAccessEnter.ReceivePay);
                    break;
                case DocTypes.Pay:
                    frmDocAddShow = new PayAddForm(0, Constants.DocAccessEnter.ReceivePay);
                    break;
                case DocTypes.Fund:
                    frmDocAddShow = new FundAddForm(0, Constants.DocAccessEnter.Fund);
                    break;
                case DocTypes.Harvest:
                    frmDocAddShow = new HarvestAddForm(0, Constants.DocAccessEnter.Harvest);
                    break;
                case DocTypes.Income:
                    frmDocAddShow = new IncomeAddForm(0, Constants.DocAccessEnter.Fund);
                    break;
                case DocTypes.Cost:
                    frmDocAddShow = new CostAddForm(0, Constants.DocAccessEnter.Harvest);
                    break;
                case DocTypes.Creditor:
                    frmDocAddShow = new CreditorAddForm(0, Constants.DocAccessEnter.ObjectDoc);
                    break;
                default:
                    frmDocAddShow = new DebtorAddForm(0, Constants.DocAccessEnter.ObjectDoc);
                    break;
            }
            // The list is reloaded only when the dialog returns OK.
            if (frmDocAddShow.ShowDialog() == DialogResult.OK)
                GetListFromDB();
        }
        //Toolstrip Edit Click
        private void TStripEdit_Click(object sender, EventArgs e)
        {
            // Opens the current kind's form on the first selected row; a double-click on the list
            // comes here too.
            if (!UAccess.HasAccess(AccessRules.Edit, true)) return;
            int intSID = (int)LVData.SelectedItems[0].Tag;
            Form frmDocAddShow = new ReceiveAddForm(intSID, Constants.DocAccessEnter.ReceivePay);
            switch (MyDocType)
            {
                case DocTypes.Received:
                    frmDocAddShow = new ReceiveAddForm(intSID, Constants.DocAccessEnter.ReceivePay);
                    break;
                case DocTypes.Pay:
                    frmDocAddShow = new PayAddForm(intSID, Constants.DocAccessEnter.ReceivePay);
                    break;
                case DocTypes.Fund:
                    frmDocAddShow = new FundAddForm(intSID, Constants.DocAccessEnter.Fund);
                    break;
                case DocTypes.Harvest:
                    frmDocAddShow = new HarvestAddForm(intSID, Constants.DocAccessEnter.Harvest);
                    break;
                case DocTypes.Income:
                    frmDocAddShow = new IncomeAddForm(intSID, Constants.DocAccessEnter.Fund);
                    break;
                case DocTypes.Cost:
                    frmDocAddShow = new CostAddForm(intSID, Constants.DocAccessEnter.Harvest);
                    break;
                case DocTypes.Creditor:
                    frmDocAddShow = new CreditorAddForm(intSID, Constants.DocAccessEnter.ObjectDoc);
                    break;
                default:
                    frmDocAddShow = new DebtorAddForm(intSID, Constants.DocAccessEnter.ObjectDoc);
                    break;
            }
            if (frmDocAddShow.ShowDialog() == DialogResult.OK)
                GetListFromDB();
        }
        //Toolstrip Delete Click
        private void TStripDelete_Click(object sender, EventArgs e)
        {
            // Deletes every selected row after a Yes answer, then reloads the list.
            if (!UAccess.HasAccess(AccessRules.Delete, true)) return;
            if (MessageBoxFa.Show("آیا از حذف موارد انتخاب شده اطمینان دارید؟", "سند حسابداری", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
            {
                Utils.OpenConnection();
                // Each row is deleted by its Tag ID from MyDocTable, one statement per row, on the
                // connection opened just before the loop.
                for (int iCntr = 0; iCntr < LVData.SelectedItems.Count; iCntr++)
                {
                    int iID = (int)LVData.SelectedItems[iCntr].Tag;
                    // The ID is an int taken from the Tag, so the statement text holds only digits
                    // after "= ".
                    DataHelper.ExecuteCommand("DELETE FROM " + MyDocTable + " WHERE " + MyDocTable + ".ID = " + iID);
                    // Check.CheckDelete runs only for rows whose column 4 shows the caption of
                    // Constants.DocLinks.FinanceBill (a document by cheque), and it runs after the
                    // row's own delete. It takes the kind name under which Check keeps the
                    // document's cheques.
                    if (LVData.SelectedItems[iCntr].SubItems[4].Text == DocName1(Constants.DocLinks.FinanceBill))
                        Check.CheckDelete(Check.GetFinanceTypeName(DataHelper.ToFinanceType(MyDocType)), iID);
                }
                // The connection is closed only after every selected row has been handled, and the
                // list is reloaded after that.
                DataHelper.MainConnection.Close();
                GetListFromDB();
            }
        }
        //Toolstrip Copy Click
        private void TStripCopy_Click(object sender, EventArgs e)
        {
            // Copying needs the Add right, not Edit, since the form is opened with IsCopy set on
            // the selected document.
            if (!UAccess.HasAccess(AccessRules.Add, true)) return;
            int intSID = (int)LVData.SelectedItems[0].Tag;
            Form frmDocAddShow = new ReceiveAddForm(intSID, Constants.DocAccessEnter.ReceivePay);
            // Every form built in this switch must derive from DocAddForm, because the cast after
            // the switch throws InvalidCastException otherwise.
            switch (MyDocType)
            {
                case DocTypes.Received:
                    frmDocAddShow = new ReceiveAddForm(intSID, Constants.DocAccessEnter.ReceivePay);
                    break;
                case DocTypes.Pay:
                    frmDocAddShow = new PayAddForm(intSID, Constants.DocAccessEnter.ReceivePay);
                    break;
                case DocTypes.Fund:
                    frmDocAddShow = new FundAddForm(intSID, Constants.DocAccessEnter.Fund);
                    break;
                case DocTypes.Harvest:
                    frmDocAddShow = new HarvestAddForm(intSID, Constants.DocAccessEnter.Harvest);
                    break;
                case DocTypes.Income:
                    frmDocAddShow = new IncomeAddForm(intSID, Constants.DocAccessEnter.Fund);
                    break;
                case DocTypes.Cost:
                    frmDocAddShow = new CostAddForm(intSID, Constants.DocAccessEnter.Harvest);
                    break;
                case DocTypes.Creditor:
                    frmDocAddShow = new CreditorAddForm(intSID, Constants.DocAccessEnter.ObjectDoc);
                    break;
                default:
                    frmDocAddShow = new DebtorAddForm(intSID, Constants.DocAccessEnter.ObjectDoc);
                    break;
            }
            ((DocAddForm)frmDocAddShow).IsCopy = true;
            if (frmDocAddShow.ShowDialog() == DialogResult.OK)
                GetListFromDB();
        }
        //Toolstrip Refresh Click
        private void TStripRefresh_Click(object sender, EventArgs e)
        {
            // The reload runs first; clearing the text afterwards raises TSTxtSearch_TextChanged,
            // which shows the whole fresh cache when live search is allowed.
            GetListFromDB();
            TSTxtSearch.Text = "";
        }
        //Toolstrip HeaderClick Sort
        private void LVData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // One comparer is created on the first header click and then pointed at each newly
            // clicked column, before the list is sorted again.
            if (LVData.ListViewItemSorter == null) LVData.ListViewItemSorter = new ListViewItemComparer(e.Column);
            else ((ListViewItemComparer)LVData.ListViewItemSorter).UpdateComparer(e.Column);
            LVData.Sort();
        }
        //Toolstrip AddGroup Click
        private void TStripAddGroup_Click(object sender, EventArgs e)
        {
            // Income and Cost do not reach this handler from the toolbar or Ctrl+G: the
            // constructor hides their button and the shortcut skips them.
            if (!UAccess.HasAccess(AccessRules.Add, true)) return;
            Form frmDocAddGroup = new ReceiveAddGroupForm();
            switch (MyDocType)
            {
                case DocTypes.Received:
                    frmDocAddGroup = new ReceiveAddGroupForm();
                    break;
                case DocTypes.Pay:
                    frmDocAddGroup = new PayAddGroupForm();
                    break;
                case DocTypes.Fund:
                    frmDocAddGroup = new FundAddGroupForm();
                    break;
                case DocTypes.Harvest:
                    frmDocAddGroup = new HarvestAddGroupForm();
                    break;
                case DocTypes.Creditor:
                    frmDocAddGroup = new CreditorAddGroupForm();
                    break;
                default:
                    frmDocAddGroup = new DebtorAddGroupForm();
                    break;
            }
            if (frmDocAddGroup.ShowDialog() == DialogResult.OK)
                GetListFromDB();
        }
        //Toolstrip SMS Click
        private void TStripSMS_Click(object sender, EventArgs e)
        {
            // Picks the SMS template section whose ID matches the current kind; its Text is the
            // template filled in below.
            SMSSection SMSSection = Array.Find(AppSetup.SmsSections, _ => _.ID == (int)DataHelper.ToSmsSection(MyDocType));
            smsMessages.Clear();
            string fs = "";
            // Example: selected IDs 5 and 9 in tblPays give "tblPays.ID = 5 OR tblPays.ID = 9 OR
            // ". Cutting the last three characters leaves "tblPays.ID = 5 OR tblPays.ID = 9 ".
            for (int iCntr = 0; iCntr < LVData.SelectedItems.Count; iCntr++)
                fs += MyDocTable + ".ID = " + LVData.SelectedItems[iCntr].Tag + " OR ";
            // At least one row must be selected; with none, fs is "" and Substring is given a
            // negative length. The button and Ctrl+M are reachable only with a selection.
            fs = fs.Substring(0, fs.Length - 3);
            Utils.OpenConnection();
            // Both person tables are left-joined, so a document keeps its row even when it has no
            // staff member or fund member.
            string StrReceiveSMS = "SELECT " + MyDocTable + ".*, tblStaffs.*, tblFundMembers.* FROM (" + MyDocTable + " LEFT OUTER JOIN tblStaffs ON " + MyDocTable + ".StfID = tblStaffs.StfID) LEFT OUTER JOIN tblFundMembers ON " + MyDocTable + ".MemberID = tblFundMembers.MemberID WHERE " + fs;
            // For the account kinds only tblCredsDebs is read, so StfMobile, BankAccNo and the
            // other columns named below must come from that table.
            if (MyDocType == DocTypes.Creditor || MyDocType == DocTypes.Debtor)
                StrReceiveSMS = "SELECT " + MyDocTable + ".* FROM " + MyDocTable + " WHERE " + fs;
            OleDbDataReader oRead = new OleDbCommand(StrReceiveSMS, DataHelper.MainConnection).ExecuteReader();
            while (oRead.Read())
            {
                // The message goes to the person's mobile; the name is the staff member's (the
                // joined tblFundMembers has a StfName too), and creditor and debtor rows carry none.
                string name = MyDocType == DocTypes.Creditor || MyDocType == DocTypes.Debtor ? "" : oRead["tblStaffs.StfName"].ToString();
                // A row with no mobile still adds a message, with an empty number and empty text,
                // so the sending form gets one entry per returned row.
                if (oRead["StfMobile"].ToString() == "")
                    smsMessages.Add(new SMSMessage(oRead["StfMobile"].ToString().Trim(), name, ""));
                else
                {
                    // Each marker in the template is replaced by the matching value from the row.
                    // A marker missing from the template leaves the text unchanged.
                    string smsText = SMSSection.Text;
                    smsText = smsText.Replace("«شماره سند»", oRead["DocCrdThnk"].ToString());
                    smsText = smsText.Replace("«تاریخ»", oRead["DocDatThnk"].ToString());
                    smsText = smsText.Replace("«مبلغ»", oRead["DocDbtThnk"].ToString());
                    // The document's columns go by their own names: the persons' tblStaffs and
                    // tblFundMembers bring no column of these names into the join.
                    smsText = smsText.Replace("«تاریخ سند»", PersianDateHelper.FormatDateByLanguage((DateTime)oRead["CreDate"]));
                    smsText = smsText.Replace("«موجودی»", Utils.ToNumberString(double.Parse(oRead["MainRls"].ToString()), true));
                    smsText = smsText.Replace("«شماره حساب»", oRead["BankAccNo"].ToString());
                    // The account kinds skip the name and number markers, so those markers stay in
                    // their text as written.
                    if (MyDocType != DocTypes.Creditor && MyDocType != DocTypes.Debtor)
                        smsText = smsText.Replace("«کسردار»", name);
                    smsText = smsText.Replace("«تاریخ امروز»", PersianDateHelper.FormatDateByLanguage(DateTime.Today));
                    if (MyDocType != DocTypes.Creditor && MyDocType != DocTypes.Debtor)
                        smsText = smsText.Replace("«شماره»", oRead["ID"].ToString());
                    // Digits in the finished text are formatted for the display language after all
                    // markers are filled.
                    smsMessages.Add(new SMSMessage(oRead["StfMobile"].ToString().Trim(),
                        name, PersianDateHelper.FormatNumberByLanguage(smsText)));
                }
            }
            oRead.Close();
            DataHelper.MainConnection.Close();
            // The sending form opens modally with all collected messages.
            new SMSSendingForm(smsMessages).ShowDialog();
        }
        private void TStripDocFish_Click(object sender, EventArgs e)
        {
            // Prints the first selected row as an A5 document for the current kind.
            new Report.DocPrintForm((int)(LVData.SelectedItems[0].Tag), MyDocType, PrintTypes.A5).ShowDialog();
        }
        //ListView SelectedIndexChanged
        private void LVData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabling a button leaves its Visible state alone, so buttons the constructor hid
            // stay hidden.
            if (LVData.SelectedItems.Count > 0)
            {
                // TStripLinkZCODE is not disabled on this branch. TStripLinkZCODE_Click checks the
                // same caption again, so a button left enabled by an earlier selection does
                // nothing for a row without a cheque.
                TStripDelete.Enabled = TStripEdit.Enabled = TStripCopy.Enabled = TStripSMS.Enabled = TStripFish.Enabled = TStripCheck.Enabled = TStripDocFish.Enabled = true;
                // The linked-document button is enabled only when the first selected row's column
                // 4 shows the caption of Constants.DocLinks.FinanceBill.
                if (LVData.SelectedItems[0].SubItems[4].Text == DocName1(Constants.DocLinks.FinanceBill)) TStripLinkZCODE.Enabled = true;
            }
            else
                TStripDelete.Enabled = TStripEdit.Enabled = TStripCopy.Enabled = TStripSMS.Enabled = TStripFish.Enabled = TStripCheck.Enabled = TStripDocFish.Enabled = TStripLinkZCODE.Enabled = false;
        }
        //Toolstrip TextBox Search TextChanged
        private void TSTxtSearch_TextChanged(object sender, EventArgs e)
        {
            // With more cached rows than SearchCount, typing does not filter; the More button runs
            // Search instead.
            if (Utils.DisplayData.SearchCount > 0 && arrLVSource.Count > Utils.DisplayData.SearchCount) return;
            Search();
        }
        //Search Method
        private void Search()
        {
            // Fills LVData from arrLVSource with the rows whose cells contain the search text, and
            // updates the total, the count and the buttons. It never goes back to the database.
            double tmp_mySum = 0;
            LVData.Items.Clear();
            string SearchStr = PersianDateHelper.NormalizePersianText(TSTxtSearch.Text);
            // Empty text restores every cached row and the total computed from the database.
            if (string.IsNullOrEmpty(SearchStr))
            {
                LVData.Items.AddRange(arrLVSource.ToArray());
                tmp_mySum = mySumRls;
            }
            else
            {
                // Both the cell text and the search text are normalized the same way before the
                // substring test. A row is added once, at its first matching cell, and the break
                // then moves on to the next row.
                foreach (ListViewItem oLV in arrLVSource)
                {
                    for (int i = 0; i < oLV.SubItems.Count; i++)
                        if (PersianDateHelper.NormalizePersianText(oLV.SubItems[i].Text).Contains(SearchStr))
                        {
                            LVData.Items.Add(oLV);
                            // The total is rebuilt from the formatted amount in column 3. A row
                            // whose text does not parse as a double is still listed but adds
                            // nothing to the sum.
                            if (!double.TryParse(oLV.SubItems[3].Text, out var sum)) break;
                            tmp_mySum += sum;
                            break;
                        }
                }
            }
            TSSLSum.Text = @"جمع مبالغ لیست : " + Utils.ToNumberStringList(tmp_mySum, true) + @" " + CurrencyLabel.Currency;
            TSSLCount.Text = LVData.Items.Count.ToString();
            // Clearing the items dropped the selection, so every selection button is disabled
            // until a row is selected again.
            TStripDelete.Enabled = TStripEdit.Enabled = TStripCopy.Enabled = TStripSMS.Enabled = TStripFish.Enabled = TStripCheck.Enabled = TStripDocFish.Enabled = TStripLinkZCODE.Enabled = false;
        }
        //Toolstrip More Click
        private void TStripMore_Click(object sender, EventArgs e)
        {
            // Hiding the list while Search refills it keeps it from repainting for each added row.
            LVData.Visible = false;
            Search();
            LVData.Visible = true;
        }
        //Toolstrip Search Menu Click
        private void TStripSearchMenu_Click(object sender, EventArgs e)
        {
            // Toggles the main toolbar; the arrow image shows which way the next click will go.
            if (TSMain.Visible)
            {
                TSMain.Visible = false;
                TStripSearchMenu.Image = Properties.Resources.down_1_16;
                return;
            }
            TSMain.Visible = true;
            TStripSearchMenu.Image = Properties.Resources.up_1_16;
        }
        private void TStripPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 leaves the pickers as the user set them. Other indexes fill both dates from
            // today through Utils.SetDates. The list is not reloaded here, only on refresh, F5 or
            // activation.
            if (ToolCmbPeriod.SelectedIndex > 0)
            {
                var cFrom = new DateTime?(DateTime.Today);
                var cTo = new DateTime?(DateTime.Today);
                Utils.SetDates(ToolCmbPeriod.SelectedIndex, ref cFrom, ref cTo);
                ToolNumDatePrev.Value = cFrom;
                ToolNumDateSlide.Value = cTo;
            }
        }
        //Extra Toolbar ResizeColumns
        private void TStripResize_Click(object sender, EventArgs e)
        {
            // Sizes the columns on demand, including when AutoSizeList is 2 and GetListFromDB
            // leaves widths alone.
            ControlTools.ListAutoSizeColumns(LVData);
        }
        private void TStripPrevBalance_Click(object sender, EventArgs e)
        {
            // The report opens without blocking, as a child of this form's MDI parent.
            CreDebReportForm BalanceFrm = new CreDebReportForm(MyDocType) { MdiParent = ParentForm };
            BalanceFrm.Show();
        }
        private void TStripLinkZCODE_Click(object sender, EventArgs e)
        {
            // Acts only when the first selected row's column 4 shows the cheque caption from
            // DocName1.
            if (LVData.SelectedItems[0].SubItems[4].Text == DocName1(Constants.DocLinks.FinanceBill))
            {
                int iSID = (int)LVData.SelectedItems[0].Tag;
                // Pay, Cost, Harvest and Wage documents open the bought-cheque list; the other
                // kinds open the sold-cheque list. Both get the document ID and its table.
                if (MyDocType == DocTypes.Pay || MyDocType == DocTypes.Cost || MyDocType == DocTypes.Harvest || MyDocType == DocTypes.Wage)
                {
                    BuyCheckListForm fchk = new BuyCheckListForm(iSID, MyDocTable) { MdiParent = ParentForm };
                    fchk.Show();
                    return;
                }
                new SellCheckListForm(iSID, MyDocTable) { MdiParent = ParentForm }.Show();
            }
        }
        #endregion
        #endregion

    }
}
