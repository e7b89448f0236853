/*
 * Shows one stored finance record as a printable receipt inside a WebBrowser, covering pays,
 * receiveds, costs, incomes, transfers, dealings, bought and sold cheques, harvests, funds, wages
 * and the two loan kinds. The constructor sets the per-kind names and the captions and visibility
 * of the option check boxes. Load wires the A4/A5 combo and the keyboard shortcuts and then calls
 * RefreshPages. RefreshPages reads the record by ID, builds matching label and value lists plus an
 * optional cheque table, and passes them to ReceiptBuilder. Any option change rebuilds the page;
 * print, preview, setup and export act on the document already rendered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Code;
using AppShell;
using DataAccess;
using DateFormat;
using PrintFormatting;
using ReceiptPrinting;
using Constants = ValdaLor.Classes.Constants;
using ReceiptFormatter = PrintFormatting.ReceiptFormatter;

namespace EasyAccounting.Financial
{
    public class FinancialPrintForm : ValdaLor.Forms.LocalForm
    {
        /// <summary>
        /// Labels handed to ReceiptBuilder. RefreshPages creates this list again on every call, so
        /// a refresh never keeps entries from the one before.
        /// </summary>
        List<string> lables;
        /// <summary>
        /// Values appended in step with the labels. Each block in RefreshPages adds the same number
        /// of entries to both lists, so both always have the same length and each value sits at its
        /// label's position.
        /// </summary>
        List<string> values;
        /// <summary>
        /// Key of the record to print. It is joined as an integer into the Where clause of every
        /// query in RefreshPages.
        /// </summary>
        int ID;
        /// <summary>
        /// Selects the query, the names set in the constructor and the branches RefreshPages takes.
        /// </summary>
        FinanceTypes FinanceType;
        /// <summary>
        /// A4 or A5 uses the itemized builder with a page choice; Thermal uses the compact builder
        /// and the text-file export.
        /// </summary>
        PrintTypes PrintType;

        /// <summary>
        /// These hold per-kind names, not data. RefreshPages joins PAY to "Date" (and
        /// "DateClearing") to get the reader column; the other columns have the same name in every
        /// kind's query.
        /// </summary>
        string TABLE;
        /// <summary>
        /// Prefix for the date column read by RefreshPages: PAY + "Date" and, for cheque kinds, PAY
        /// + "DateClearing".
        /// </summary>
        string PAY;
        /// <summary>
        /// Prefixes "Discount" when the discount column is read; it is empty for both cheque kinds,
        /// so the column read is plain "Discount".
        /// </summary>
        string TRANSFER;
        /// <summary>
        /// Used as the third label, the one paired with the recipient or type line. Thermal slips
        /// add a colon and a line break to it.
        /// </summary>
        string CHEQUE;
        /// <summary>
        /// Label of the first value of the status/recipient pair for every kind except Transfer and
        /// Dealing.
        /// </summary>
        string CheckDate;
        /// <summary>
        /// Label for the clearing date. Only BuyCheck and SellCheck set it, and only their branch
        /// of RefreshPages reads it.
        /// </summary>
        string CLEARING;

        /// <summary>
        /// Disposed in Dispose when it is set.
        /// </summary>
        System.ComponentModel.IContainer components;
        ToolStripButton buttonPreview;
        ToolStripButton buttonPrint;
        ToolStripButton buttonPageSetup;
        ToolStrip topToolStrip;
        ToolStripSeparator toolStripSeparator1;
        ToolStripComboBox comboPrintMode;
        ToolStripButton buttonExportPDF;
        ToolStrip toolStrip1;
        WebBrowser webPrint;
        /// <summary>
        /// Its checked state decides whether the record's Number value is printed; the constructor
        /// sets its caption per kind.
        /// </summary>
        ValdaLor.Controls.ToolStripCheckBox checkShowCode;
        /// <summary>
        /// For kinds outside Transfer, Dealing, Harvest, Fund, Wage, Cost and Income, its checked
        /// state decides whether the status/recipient pair is filled.
        /// </summary>
        ValdaLor.Controls.ToolStripCheckBox checkFarsi;
        /// <summary>
        /// Its checked state decides whether the Description column is printed, under the "Img"
        /// label.
        /// </summary>
        ValdaLor.Controls.ToolStripCheckBox checkIncludeImage;
        /// <summary>
        /// Used only by the cheque kinds: its checked state decides whether the clearing date is
        /// printed.
        /// </summary>
        ValdaLor.Controls.ToolStripCheckBox checkCheckNumber;
        /// <summary>
        /// Used only by the cheque kinds: its checked state decides whether the raw Status value is
        /// printed under "Img2".
        /// </summary>
        ValdaLor.Controls.ToolStripCheckBox checkCheckDate;

        /// <summary>
        /// Sets up the form for one record. The print mode and kind are only stored and used for
        /// captions here; reading the data waits until Load.
        /// </summary>
        public FinancialPrintForm(int id, PrintTypes mode,FinanceTypes type)
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);
            ID = id;
            FinanceType = type;
            PrintType = mode;
            // Setting SelectedIndex here does not rebuild the page, because the
            // SelectedIndexChanged handler is attached only in Load.
            switch (PrintType)
            {
                case PrintTypes.A4:
                    comboPrintMode.SelectedIndex = 0;
                    break;
                case PrintTypes.A5:
                    comboPrintMode.SelectedIndex = 1;
                    break;
                // Thermal leaves the combo with no selection and hides it. RefreshPages then
                // treats the page flag as not A5, and the compact builder it uses takes no page
                // argument.
                case PrintTypes.Thermal:
                    Size = new System.Drawing.Size(550, 500);
                    comboPrintMode.Visible = false;
                    buttonExportPDF.Text = "Save Text File";
                    break;
            }

            // Picks the names RefreshPages uses to build column names and labels. PayLoan and
            // ReceivedLoan share the Pay and Received names, so they print with the same
            // templates.
            switch (type)
            {
                case FinanceTypes.Pay:
                case FinanceTypes.PayLoan:
                    {
                        TABLE = "Pays";
                        PAY = "Pay";
                        TRANSFER = "TransferPay";
                        CHEQUE = "PayCheqs";
                        CheckDate = "PayStatus";
                        checkShowCode.Text = "CheckNumber";
                        checkFarsi.Text = "CheckDate";
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Pay";
                    }
                    break;
                case FinanceTypes.Received:
                case FinanceTypes.ReceivedLoan:
                    {
                        TABLE = "Receiveds";
                        PAY = "Received";
                        TRANSFER = "ReceivedTransfer";
                        CHEQUE = "Cheqs";
                        CheckDate = "ReceivedStatus";
                        checkShowCode.Text = "CheckNumber";
                        checkFarsi.Text = "CheckDate";
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Received";
                    }
                    break;
                case FinanceTypes.Cost:
                    {
                        TABLE = "Costs";
                        PAY = "Cost";
                        TRANSFER = "";
                        CHEQUE = "";
                        CheckDate = "CostStatus";
                        checkShowCode.Text = "";
                        checkFarsi.Text = "";
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Cost";
                    }
                    break;
                case FinanceTypes.Income:
                    {
                        TABLE = "Incomes";
                        PAY = "Income";
                        TRANSFER = "";
                        CHEQUE = "";
                        CheckDate = "IncomeStatus";
                        checkShowCode.Text = "";
                        checkFarsi.Text = "";
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Income";
                    }
                    break;
                case FinanceTypes.Transfer:
                    {
                        TABLE = "Transfers";
                        PAY = "Transfer";
                        TRANSFER = "";
                        CHEQUE = "";
                        CheckDate = "TransferStatus";
                        checkShowCode.Text = "";
                        checkFarsi.Text = "";
                        checkFarsi.Visible = false;
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Transfer";
                    }
                    break;
                case FinanceTypes.Dealing:
                    {
                        TABLE = "Dealings";
                        PAY = "Dealing";
                        TRANSFER = "TransferDealing";
                        CHEQUE = "";
                        CheckDate = "DealingStatus";
                        checkShowCode.Text = "";
                        checkFarsi.Text = "";
                        checkFarsi.Visible = false;
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Transfer";
                    }
                    break;
                // Only the two cheque kinds leave checkCheckNumber and checkCheckDate visible,
                // matching the only branch of RefreshPages that reads them.
                case FinanceTypes.BuyCheck:
                    {
                        TABLE = "BuyChecks";
                        PAY = "Buyer";
                        TRANSFER = "";
                        CHEQUE = "BuyCheckClearings";
                        CheckDate = "BuyCheckStatus";
                        CLEARING = "BuyCheckDateClearing";
                        checkShowCode.Text = "CheckStatus";
                        checkFarsi.Text = "DateClearing";
                        Text = "Print BuyCheck";
                    }
                    break;
                case FinanceTypes.SellCheck:
                    {
                        TABLE = "SellChecks";
                        PAY = "Seller";
                        TRANSFER = "";
                        CHEQUE = "SellCheckClearings";
                        CheckDate = "SellCheckStatus";
                        CLEARING = "SellCheckDateClearing";
                        // SellCheck also gives the clearing-date box its own caption; BuyCheck
                        // keeps the designer caption.
                        checkCheckNumber.Text = "ClearingDate";
                        checkShowCode.Text = "CheckStatus";
                        checkFarsi.Text = "DateClearing";
                        Text = "Print SellCheck";
                    }
                    break;
                case FinanceTypes.Harvest:
                    {
                        TABLE = "Harvests";
                        PAY = "Buyer";
                        TRANSFER = "";
                        CHEQUE = "";
                        CheckDate = "HarvestStatus";
                        checkShowCode.Text = "";
                        checkFarsi.Text = "";
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Harvest";
                    }
                    break;
                case FinanceTypes.Fund:
                    {
                        TABLE = "Funds";
                        PAY = "Donator";
                        TRANSFER = "";
                        CHEQUE = "";
                        CheckDate = "FundStatus";
                        checkShowCode.Text = "";
                        checkFarsi.Text = "";
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Fund";
                    }
                    break;
                case FinanceTypes.Wage:
                    {
                        TABLE = "Wages";
                        PAY = "Seller";
                        TRANSFER = "";
                        CHEQUE = "";
                        CheckDate = "WageStatus";
                        checkShowCode.Text = "";
                        checkFarsi.Text = "";
                        checkCheckNumber.Visible = false;
                        checkCheckDate.Visible = false;
                        Text = "Print Wage";
                    }
                    break;
            }
        }
        /// <summary>
        /// Handlers are attached only after the constructor has set the combo index, so the first
        /// page is built exactly once, here.
        /// </summary>
        void FinancialPrintForm_Load(object sender, EventArgs e)
        {
            comboPrintMode.SelectedIndexChanged += comboPrintMode_SelectedIndexChanged;
            webPrint.PreviewKeyDown += webPrint_PreviewKeyDown;
            RefreshPages();
        }
        /// <summary>
        /// The shortcuts match the tooltips: Escape closes, Ctrl+P prints, Ctrl+Q previews and
        /// Ctrl+T exports.
        /// </summary>
        void webPrint_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                webPrint.ShowPrintDialog();
            }
            else if (e.Control && e.KeyCode == Keys.Q)
            {
                webPrint.ShowPrintPreviewDialog();
            }
            else if (e.Control && e.KeyCode == Keys.T)
            {
                // The key event args are passed on as plain EventArgs; the export handler ignores
                // both arguments.
                buttonExportPDF_Click(sender, e);
            }
        }
        /// <summary>
        /// Rebuilds the whole document. It opens the shared connection, reads one row for ID, fills
        /// the label and value lists in step, loads the cheque rows for kinds that have them,
        /// closes the connection, renders through ReceiptBuilder and applies the Exchange wording
        /// swaps.
        /// </summary>
        void RefreshPages()
        {
            // True for A4 (index 0) and when nothing is selected, as with Thermal; false only for
            // A5 (index 1).
            bool page = (comboPrintMode.SelectedIndex != 1);

            lables = new List<string>();
            values = new List<string>();
            // Two header labels built from the table name. They pair with the first two values,
            // the Number and the formatted date.
            lables.Add("$rtl$" + TABLE);
            lables.Add("$ord$" + TABLE);
            if (PrintType == PrintTypes.Thermal)
            {
                // Example: for a Pay on a thermal slip the label becomes "PayCheqs:" followed by a
                // line break.
                lables.Add(CHEQUE + ":\r\n");
            }
            else
            {
                lables.Add(CHEQUE);
            }
            // Positions four and five hold a pair chosen by kind: from and to for Transfer, type
            // and fee for Dealing, otherwise status and recipient.
            if (FinanceType == FinanceTypes.Transfer)
            {
                lables.Add("TransferFrom");
                lables.Add("TransferTo");
            }
            else if (FinanceType == FinanceTypes.Dealing)
            {
                lables.Add("DealingType");
                lables.Add("Fee");
            }
            else
            {
                lables.Add(CheckDate);
                lables.Add("CheckTo");
            }
            // Coin prints a tether price label; every other software puts the current currency
            // between $ markers in the label.
            if (AppSetup.CurrentSoftware == Constants.Softwares.Coin)
            {
                lables.Add("PriceTiether");
            }
            else
            {
                lables.Add("Price$" + ValdaLor.Controls.CurrencyLabel.Currency + "$");
            }
            // Thermal slips get an empty label here; the description value is still added in this
            // position.
            lables.Add(PrintType == PrintTypes.Thermal ? "" : "Img");
            lables.Add("RegisteredBy");
            // The shared connection opened here stays open through the row read and
            // Check.CheckFill and is closed once both are done.
            Utils.OpenConnection();

            string query = "";
            // Source of the Number column for the queries that use this variable; the listed
            // softwares read PayType instead of Pay.
            string PAYTableNameWithNumber = " Pay as Number ";
            if (AppSetup.CurrentSoftware == Constants.Softwares.Club ||
                AppSetup.CurrentSoftware == Constants.Softwares.GameClub ||
                AppSetup.CurrentSoftware == Constants.Softwares.Charge ||
                AppSetup.CurrentSoftware == Constants.Softwares.Queue ||
                AppSetup.CurrentSoftware == Constants.Softwares.Apartment ||
                AppSetup.CurrentSoftware == Constants.Softwares.Building ||
                AppSetup.CurrentSoftware == Constants.Softwares.Academy)
            {
                PAYTableNameWithNumber = " PayType as Number ";
            }
            // Only the Dealing query uses this extra column.
            string PriceTetherTableNameWithNumber = ", PriceTiether ";
            // For Coin, the queries that include this also return the trader name that is printed
            // after the price.
            string TetherTrader = "";
            if (AppSetup.CurrentSoftware == Constants.Softwares.Coin)
            {
                TetherTrader = ", Traders.TraderName ";
            }

            // Each query returns one row for ID and aliases a column as Number. Harvest and Fund
            // alias their date column to PAY + "Date" (BuyerDate, DonatorDate) so the shared date
            // read finds it.
            switch (FinanceType)
            {
                case FinanceTypes.Pay:
                    query = "Select " + PAYTableNameWithNumber + ",ModeType as Mode, " +
                        "Pays.PayDate,PayTo,Description,Price,ExtraPrice,Users.UserFullname,Status,CheckDate,CheckTo,CheckNumber " + TetherTrader + " " +
                        "From (Pays Left Join Users On Users.UserID=Pays.UserID) Left Join Traders On Pays.PayTraderID=Traders.TraderID " +
                        "Where PayID=" + ID;
                    break;
                case FinanceTypes.Received:
                    query = "Select " + PAYTableNameWithNumber + ",ModeType as Mode, " +
                        "Receiveds.ReceivedDate,ReceivedFrom,Description,Price,ExtraPrice,Users.UserFullname,Status,CheckDate,CheckTo,CheckNumber " + TetherTrader + " " +
                        "From (Receiveds Left Join Users On Users.UserID=Receiveds.UserID) Left Join Traders On Receiveds.ReceivedTraderID=Traders.TraderID " +
                        "Where ReceivedID=" + ID;
                    break;
                case FinanceTypes.Cost:
                    query = "Select Costs.CostID as Number,Costs.CostDate,CostType, Costs.Description, Costs.Price,Users.UserFullname,Status,ExtraPrice " +
                        "From Costs Left Join Users On Users.UserID=Costs.UserID " +
                        "Where Costs.CostID=" + ID;
                    break;
                case FinanceTypes.Income:
                    query = "Select Incomes.IncomeID as Number,Incomes.IncomeDate,IncomeType, Incomes.Description, Incomes.Price,Users.UserFullname,Status,ExtraPrice " +
                        "From Incomes Left Join Users On Users.UserID=Incomes.UserID " +
                        "Where Incomes.IncomeID=" + ID;
                    break;
                case FinanceTypes.Transfer:
                    query = "Select Pay as Number, " +
                        "Transfers.DateTransfer,FromName,ToName,Transfers.ActionName,Price,ExtraPrice,Users.UserFullname " +
                        "From (Transfers Left Join Users On Users.UserID=Transfers.UserID) Left Join Traders On Transfers.FromTraderID=Traders.TraderID " +
                        "Where TransferID=" + ID;
                    break;
                case FinanceTypes.Dealing:
                    query = "Select " + PAYTableNameWithNumber + ",TransferType, " +
                        "Dealings.DatePay,TypePay,FromName,TerminalPrice,Description,Price" + PriceTetherTableNameWithNumber + ",ExtraPrice,Users.UserFullname " +
                        "From (Dealings Left Join Users On Users.UserID=Dealings.UserID) Left Join Traders On Dealings.PayTraderID=Traders.TraderID " +
                        "Where TransferID=" + ID;
                    break;
                case FinanceTypes.BuyCheck:
                    query = "Select " + PAYTableNameWithNumber + ", " +
                        "BuyChecks.DatePay,STATUS,Price,Users.UserFullname,Discount From (BuyChecks Left Join Users On Users.UserID=BuyChecks.UserID) Left Join Traders On BuyChecks.BuyerID=Traders.TraderID " +
                        "Where PayID=" + ID;
                    break;
                case FinanceTypes.SellCheck:
                    query = "Select " + PAYTableNameWithNumber + ", " +
                        "SellChecks.DatePay,STATUS,Price,Users.UserFullname,Discount From (SellChecks Left Join Users On Users.UserID=SellChecks.UserID) Left Join Traders On SellChecks.SellerID=Traders.TraderID " +
                        "Where PayID=" + ID;
                    break;
                case FinanceTypes.PayLoan:
                    query = "Select Pay as Number,ModeType as Mode,PayLoans.PayDate,PayTo,Description,Price,Users.UserFullname " +
                        "From (PayLoans Left Join Users On Users.UserID=PayLoans.UserID) Left Join Traders On PayLoans.PayTraderID=Traders.TraderID " +
                        "Where PayID=" + ID;
                    break;
                case FinanceTypes.ReceivedLoan:
                    query = "Select Pay as Number,ModeType as Mode,ReceivedLoans.ReceivedDate,ReceivedFrom,Description,Price,Users.UserFullname " +
                        "From (ReceivedLoans Left Join Users On Users.UserID=ReceivedLoans.UserID) Left Join Traders On ReceivedLoans.ReceivedTraderID=Traders.TraderID " +
                        "Where ReceivedID=" + ID;
                    break;
                case FinanceTypes.Harvest:
                    query = "Select " + PAYTableNameWithNumber + ",ModeType as Mode,Harvests.HarvestDate as BuyerDate,BuyerName,Description,Price,ExtraPrice,Users.UserFullname,Status,CheckDate,CheckTo,CheckNumber " +
                        "From (Harvests Left Join Users On Users.UserID=Harvests.UserID) Left Join Traders On Harvests.BuyerTraderID=Traders.TraderID " +
                        "Where HarvestID=" + ID;
                    break;
                case FinanceTypes.Fund:
                    query = "Select " + PAYTableNameWithNumber + ",ModeType as Mode,Funds.PayDate as DonatorDate,DonatorName,Description,Price,ExtraPrice,Users.UserFullname,Status,CheckDate,CheckTo,CheckNumber " +
                        "From (Funds Left Join Users On Users.UserID=Funds.UserID) Left Join Traders On Funds.PayTraderID=Traders.TraderID " +
                        "Where PayID=" + ID;
                    break;
                case FinanceTypes.Wage:
                    query = "Select " + PAYTableNameWithNumber + ",ModeType as Mode,Wages.PayDate,SellerName,Description,Price,ExtraPrice,Users.UserFullname " + TetherTrader + " " +
                        "From (Wages Left Join Users On Users.UserID=Wages.UserID) Left Join Traders On Wages.PayTraderID=Traders.TraderID " +
                        "Where PayID=" + ID;
                    break;
            }
            // Only the first row is read; the reader is closed after all values are taken.
            System.Data.OleDb.OleDbDataReader reader = new System.Data.OleDb.OleDbCommand(query, DataHelper.MainConnection).ExecuteReader();
            reader.Read();

            // Builds the value under the CHEQUE label. Kinds with a payment mode combine mode,
            // cheque date, recipient and number through BuildRecipientLine in thermal or print
            // layout; Cost and Income print their type column; Transfer and Dealing leave it
            // empty.
            string check = "";
            switch (FinanceType)
            {
                case FinanceTypes.Pay:
                case FinanceTypes.Received:
                case FinanceTypes.BuyCheck:
                case FinanceTypes.SellCheck:
                case FinanceTypes.Fund:
                case FinanceTypes.Harvest:
                case FinanceTypes.Wage:
                    check = ReceiptFormatter.BuildRecipientLine(reader["Mode"].ToString(), reader["CheckDate"].ToString(), reader["CheckTo"].ToString(), reader["CheckNumber"].ToString(), PrintType == PrintTypes.Thermal ? PrintTypes.Thermal : PrintTypes.Print);
                    break;
                case FinanceTypes.Cost:
                    check = reader["CostType"].ToString();
                    break;
                case FinanceTypes.Income:
                    check = reader["IncomeType"].ToString();
                    break;
                case FinanceTypes.PayLoan:
                case FinanceTypes.ReceivedLoan:
                    check = ReceiptFormatter.BuildRecipientLine(reader["Mode"].ToString(), reader["CheckDate"].ToString(), reader["CheckTo"].ToString(), reader["CheckNumber"].ToString(), PrintType == PrintTypes.Thermal ? PrintTypes.Thermal : PrintTypes.Print);
                    break;
            }
            // Status codes 1, 2 and 3 map to three fixed words, and any other code leaves Type
            // empty. The (int) cast needs the Status column to hold a 32-bit integer.
            string Type = "";
            if (FinanceType != FinanceTypes.Transfer && FinanceType != FinanceTypes.Dealing && FinanceType != FinanceTypes.SellCheck && FinanceType != FinanceTypes.BuyCheck)
            {
                if ((int)reader["Status"] == 1)
                {
                    Type = "Checkable";
                }
                else if ((int)reader["Status"] == 2)
                {
                    Type = "Debit";
                }
                else if ((int)reader["Status"] == 3)
                {
                    Type = "Inventory";
                }
            }
            // Both cheque kinds get a fixed type word instead of a Status lookup.
            if (FinanceType == FinanceTypes.SellCheck || FinanceType == FinanceTypes.BuyCheck)
            {
                Type = "Promissory-Note";
            }
            // ExtraPrice is formatted once here and used as the second price value further down.
            string pricestr = PersianDateHelper.FormatMoneyAmount(double.Parse(reader["ExtraPrice"].ToString()));
            // The Number value is always added, but it is empty when the box is unchecked, so the
            // lists stay the same length.
            values.Add(checkShowCode.Checked ? reader["Number"].ToString() : "");
            // The date column is named from PAY; for example, PAY "Pay" reads PayDate and
            // Harvest's PAY "Buyer" reads BuyerDate.
            values.Add(PersianDateHelper.FormatDateByLanguage(DateTime.Parse(reader[PAY + "Date"].ToString())));
            values.Add(check);
            if (FinanceType == FinanceTypes.Transfer)
            {
                values.Add(reader["TransferFrom"].ToString());
                values.Add(reader["TransferTo"].ToString());
            }
            else if (FinanceType == FinanceTypes.Dealing)
            {
                values.Add(reader["TransferType"].ToString());
                values.Add(reader["TerminalPrice"].ToString());
            }
            else if (FinanceType == FinanceTypes.Harvest || FinanceType == FinanceTypes.Fund || FinanceType == FinanceTypes.Wage)
            {
                values.Add(Type);
                values.Add(reader["CheckTo"].ToString());
            }
            // A cost or an income has no recipient (its query selects no CheckTo): its pair stays empty.
            else if (checkFarsi.Checked && FinanceType != FinanceTypes.Cost && FinanceType != FinanceTypes.Income)
            {
                values.Add(Type);
                // Charge and Club groups and GameClub print the PayTo column as the recipient; the
                // rest print CheckTo.
                if (AppSetup.CurrentSoftwareGroup == Constants.SoftwareGroups.Charge ||
                    AppSetup.CurrentSoftwareGroup == Constants.SoftwareGroups.Club ||
                    AppSetup.CurrentSoftware == Constants.Softwares.GameClub)
                {
                    values.Add(reader["PayTo"].ToString());
                }
                else
                {
                    values.Add(reader["CheckTo"].ToString());
                }
            }
            else
            {
                // Two empty values keep the lists the same length when the pair is hidden.
                values.Add("");
                values.Add("");
            }
            // Coin prints the price followed by the trader name, and the extra amount without a
            // currency; the other softwares put the currency after the extra amount.
            if (AppSetup.CurrentSoftware == Constants.Softwares.Coin)
            {
                // The (double) cast needs the Price column to hold a double.
                values.Add(Utils.ToNumberString((double)reader["Price"], true) + " " + reader["TraderName"]?.ToString());
                values.Add(pricestr);
            }
            else
            {
                values.Add(Utils.ToNumberString((double)reader["Price"], true));
                values.Add(pricestr + " " + ValdaLor.Controls.CurrencyLabel.Currency);
            }
            values.Add(checkIncludeImage.Checked ? reader["Description"].ToString() : "");
            // Cheque kinds add three more label/value pairs: discount, clearing date (shown when
            // checkCheckNumber is checked) and raw status (shown when checkCheckDate is checked).
            // Example: BuyCheck reads Discount and BuyerDateClearing.
            if (FinanceType == FinanceTypes.SellCheck || FinanceType == FinanceTypes.BuyCheck)
            {
                lables.Add("Discount" + TABLE);
                values.Add(reader[TRANSFER + "Discount"].ToString());

                lables.Add(CLEARING);
                values.Add(checkCheckNumber.Checked ? PersianDateHelper.FormatDateByLanguage(DateTime.Parse(reader[PAY + "DateClearing"].ToString())) : "");
                lables.Add("Img2");
                values.Add(checkCheckDate.Checked ? reader["Status"].ToString() : "");
            }

            // Every kind except the two cheque kinds and the two loan kinds adds the registering
            // user's full name under "Img1".
            if (FinanceType == FinanceTypes.Pay ||
                FinanceType == FinanceTypes.Received ||
                FinanceType == FinanceTypes.Harvest ||
                FinanceType == FinanceTypes.Fund ||
                FinanceType == FinanceTypes.Cost ||
                FinanceType == FinanceTypes.Income ||
                FinanceType == FinanceTypes.Wage ||
                FinanceType == FinanceTypes.Transfer ||
                FinanceType == FinanceTypes.Dealing
                )
            {
                lables.Add("Img1");
                values.Add(reader["UserFullname"].ToString());
            }

            // The reader is closed before Check.CheckFill runs, while the connection itself stays
            // open.
            reader.Close();

            // These stay null unless the kind has cheques and at least one is found, so the
            // builders receive null for the cheque table.
            List<string> thlables = null;
            List<string[]> thvalues = null;

            // Only these six kinds load attached cheques, keyed by the finance type name and ID.
            if (FinanceType == FinanceTypes.Pay ||
                FinanceType == FinanceTypes.Harvest ||
                FinanceType == FinanceTypes.Cost ||
                FinanceType == FinanceTypes.Received ||
                FinanceType == FinanceTypes.Fund ||
                FinanceType == FinanceTypes.Income)
            {
                List<Check> checks = new List<Check>();
                checks = Check.CheckFill(Check.GetFinanceTypeName(FinanceType), ID);
                if (checks.Count > 0)
                {
                    thlables = new List<string>();
                    thlables.Add("CheckNumber");
                    thlables.Add("CheckID");
                    thlables.Add("BankAccount");
                    thlables.Add("CheckTo");
                    thlables.Add("CheckDate");
                    thlables.Add("Price$" + ValdaLor.Controls.CurrencyLabel.Currency + "$");

                    thvalues = new List<string[]>();
                    for (int i = 0; i < checks.Count; i++)
                    {
                        // Each row has one cell per header, six in all.
                        string[] aa = new string[thlables.Count];
                        // The first cell holds the 1-based row position (1, 2, 3 …). The cheque's
                        // own number goes in the third cell.
                        aa[0] = (i + 1).ToString();
                        aa[1] = checks[i].CheckID.ToString();
                        aa[2] = checks[i].CheckNumber;
                        aa[3] = checks[i].CheckTo;
                        aa[4] = PersianDateHelper.FormatDateByLanguage(checks[i].CheckDate);
                        aa[5] = Utils.ToNumberString(checks[i].CheckPrice, true);
                        thvalues.Add(aa);
                    }
                }
            }

            // Closed only after both the record read and the cheque load are done.
            DataHelper.MainConnection.Close();

            string result = "";
            // The template name comes from the table name: for Pays, thermal uses
            // "Financial.Thermal_Pays" and A4/A5 uses "Financial.Pays" with the page flag.
            result = PrintType == PrintTypes.Thermal ?
                                ReceiptBuilder.BuildCompactReceipt("Financial.Thermal_" + TABLE, lables, values, thlables, thvalues) :
                                ReceiptBuilder.BuildItemizedReceipt("Financial." + TABLE, page, lables, values, thlables, thvalues);

            // The Exchange group swaps fixed wording both in the form's own controls, through
            // Utils.TextReplace, and in the rendered HTML. The extra swaps depend on whether the
            // record is a Pay or a Received.
            if (AppSetup.CurrentSoftwareGroup == Constants.SoftwareGroups.Exchange)
            {
                Utils.TextReplace(this, "لاری", "تتر");
                result = result.Replace("لاری", "تتر");

                if (FinanceType == FinanceTypes.Pay)
                {
                    Utils.TextReplace(this, "واریز", "برداشت");
                    Utils.TextReplace(this, "پرداخت کننده", "دریافت کننده");

                    result = result.Replace("حسابدار", "کارمند شعبه");
                    result = result.Replace("اعتباری", "کارتی");
                }
                else if (FinanceType == FinanceTypes.Received)
                {
                    Utils.TextReplace(this, "برداشت", "واریز");
                    Utils.TextReplace(this, "دریافت کننده", "پرداخت کننده");

                    // For Received, two tokens in the HTML are replaced with the enum names of Pay
                    // and Received.
                    result = result.Replace("bargasht", FinanceTypes.Pay.ToString());
                    result = result.Replace("variz", FinanceTypes.Received.ToString());
                }
            }

            // The rendered text replaces the whole browser document; the print and export handlers
            // then work from it.
            webPrint.DocumentText = result;
        }

        void buttonPrint_Click(object sender, EventArgs e)
        {
            webPrint.ShowPrintDialog();
        }

        void buttonPreview_Click(object sender, EventArgs e)
        {
            webPrint.ShowPrintPreviewDialog();
        }

        void buttonPageSetup_Click(object sender, EventArgs e)
        {
            webPrint.ShowPageSetupDialog();
        }

        void comboPrintMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshPages();
        }

        void buttonExportPDF_Click(object sender, EventArgs e)
        {
            // An empty document means nothing was rendered, so export stops after the message.
            if (webPrint.DocumentText == "")
            {
                ValdaLor.Controls.MessageBoxFa.Show("Please select a registered Finance for printing", "Error Message...",
                    ValdaLor.Controls.MessageBoxFaButtons.OK,
                    ValdaLor.Controls.MessageBoxFaIcon.Error);
                return;
            }
            // For thermal slips the same button is captioned "Save Text File": it saves the
            // slip's text.
            if (PrintType == PrintTypes.Thermal)
            {
                // The slip's body text, without markup, is written to the chosen file; cancelling
                // the dialog writes nothing.
                SaveFileDialog saveText = new SaveFileDialog { Filter = "Text File (*.txt)|*.txt" };
                if (saveText.ShowDialog() == DialogResult.OK)
                    System.IO.File.WriteAllText(saveText.FileName, webPrint.Document.Body.InnerText);
                return;
            }
            // A4 and A5 documents go to the PDF export helper with the browser control itself.
            Utils.ExportPdf(webPrint);
        }

        /// <summary>
        /// Shared by all five option boxes: any change rebuilds the full page from the database.
        /// </summary>
        void checkOption_CheckedChanged(object sender, EventArgs e)
        {
            RefreshPages();
        }

        /// <summary>
        /// Disposes the container when it is set, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tool strips and the browser. All option boxes start checked except
        /// checkIncludeImage, and each box's CheckedChanged and the form's Load are wired here. The
        /// constructor later overrides several captions per kind.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinancialPrintForm));
            buttonPreview = new ToolStripButton();
            buttonPrint = new ToolStripButton();
            buttonPageSetup = new ToolStripButton();
            topToolStrip = new ToolStrip();
            toolStripSeparator1 = new ToolStripSeparator();
            comboPrintMode = new ToolStripComboBox();
            buttonExportPDF = new ToolStripButton();
            toolStrip1 = new ToolStrip();
            checkShowCode = new ValdaLor.Controls.ToolStripCheckBox();
            checkFarsi = new ValdaLor.Controls.ToolStripCheckBox();
            checkIncludeImage = new ValdaLor.Controls.ToolStripCheckBox();
            checkCheckNumber = new ValdaLor.Controls.ToolStripCheckBox();
            checkCheckDate = new ValdaLor.Controls.ToolStripCheckBox();
            webPrint = new WebBrowser();
            topToolStrip.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            buttonPreview.Image = Properties.Resources.PrintPreview_16;
            buttonPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonPreview.Name = "buttonPreview";
            buttonPreview.Size = new System.Drawing.Size(87, 22);
            buttonPreview.Text = "3a Preview";
            buttonPreview.ToolTipText = "Print Preview (Ctrl + Q)";
            buttonPreview.Click += new EventHandler(buttonPreview_Click);
            buttonPrint.Image = Properties.Resources.Print_16;
            buttonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonPrint.Name = "buttonPrint";
            buttonPrint.Size = new System.Drawing.Size(49, 22);
            buttonPrint.Text = "4$chap";
            buttonPrint.ToolTipText = "Print (Ctrl + P)";
            buttonPrint.Click += new EventHandler(buttonPrint_Click);
            buttonPageSetup.Image = Properties.Resources.PrintSetup_16;
            buttonPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonPageSetup.Name = "buttonPageSetup";
            buttonPageSetup.Size = new System.Drawing.Size(101, 22);
            buttonPageSetup.Text = "$\u202BÇr$zêsht\u202C1 çrpö2";
            buttonPageSetup.Click += new EventHandler(buttonPageSetup_Click);
            topToolStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            topToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
											buttonPrint,
											buttonPreview,
											buttonPageSetup,
											toolStripSeparator1,
											comboPrintMode,
											buttonExportPDF});
            topToolStrip.Location = new System.Drawing.Point(0, 0);
            topToolStrip.Name = "topToolStrip";
            topToolStrip.Size = new System.Drawing.Size(735, 25);
            topToolStrip.TabIndex = 5;
            topToolStrip.Text = "toolStrip2";
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            comboPrintMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboPrintMode.FlatStyle = FlatStyle.Standard;
            comboPrintMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            comboPrintMode.Items.AddRange(new object[] {
											"A4",
											"A5"});
            comboPrintMode.Name = "comboPrintMode";
            comboPrintMode.Size = new System.Drawing.Size(100, 25);
            buttonExportPDF.Image = Properties.Resources.Pdf_16;
            buttonExportPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonExportPDF.Name = "buttonExportPDF";
            buttonExportPDF.Size = new System.Drawing.Size(92, 22);
            buttonExportPDF.Text = "PDF Yös$";
            buttonExportPDF.ToolTipText = "Ctrl + T";
            buttonExportPDF.Click += new EventHandler(buttonExportPDF_Click);
            toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
											checkShowCode,
											checkFarsi,
											checkIncludeImage,
											checkCheckNumber,
											checkCheckDate});
            toolStrip1.Location = new System.Drawing.Point(0, 25);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(735, 25);
            toolStrip1.TabIndex = 6;
            toolStrip1.Text = "toolStrip1";
            checkShowCode.BackColor = System.Drawing.Color.Transparent;
            checkShowCode.Checked = true;
            checkShowCode.CheckState = CheckState.Checked;
            checkShowCode.Font = new System.Drawing.Font("Tahoma", 9F);
            checkShowCode.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            checkShowCode.Name = "checkShowCode";
            checkShowCode.Size = new System.Drawing.Size(79, 22);
            checkShowCode.Text = "Eçârüt Ne$$üñ";
            checkShowCode.CheckedChanged += new EventHandler(checkOption_CheckedChanged);
            checkFarsi.BackColor = System.Drawing.Color.Transparent;
            checkFarsi.Checked = true;
            checkFarsi.CheckState = CheckState.Checked;
            checkFarsi.Font = new System.Drawing.Font("Tahoma", 9F);
            checkFarsi.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            checkFarsi.Name = "checkFarsi";
            checkFarsi.Size = new System.Drawing.Size(147, 22);
            checkFarsi.Text = "Nâmâêshü Yen$jê Ft$rsê$";
            checkFarsi.CheckedChanged += new EventHandler(checkOption_CheckedChanged);
            checkIncludeImage.BackColor = System.Drawing.Color.Transparent;
            checkIncludeImage.Checked = false;
            checkIncludeImage.CheckState = CheckState.Unchecked;
            checkIncludeImage.Font = new System.Drawing.Font("Tahoma", 9F);
            checkIncludeImage.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            checkIncludeImage.Name = "checkIncludeImage";
            checkIncludeImage.Size = new System.Drawing.Size(69, 22);
            checkIncludeImage.Text = "Êìzâ";
            checkIncludeImage.CheckedChanged += new EventHandler(checkOption_CheckedChanged);
            checkCheckNumber.BackColor = System.Drawing.Color.Transparent;
            checkCheckNumber.Checked = true;
            checkCheckNumber.CheckState = CheckState.Checked;
            checkCheckNumber.Font = new System.Drawing.Font("Tahoma", 9F);
            checkCheckNumber.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            checkCheckNumber.Name = "checkCheckNumber";
            checkCheckNumber.Size = new System.Drawing.Size(88, 22);
            checkCheckNumber.Text = "Chek$ Q$rmâ";
            checkCheckNumber.CheckedChanged += new EventHandler(checkOption_CheckedChanged);
            checkCheckDate.BackColor = System.Drawing.Color.Transparent;
            checkCheckDate.Checked = true;
            checkCheckDate.CheckState = CheckState.Checked;
            checkCheckDate.Font = new System.Drawing.Font("Tahoma", 9F);
            checkCheckDate.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            checkCheckDate.Name = "checkCheckDate";
            checkCheckDate.Size = new System.Drawing.Size(60, 22);
            checkCheckDate.Text = "Chq$ Tê";
            checkCheckDate.CheckedChanged += new EventHandler(checkOption_CheckedChanged);
            webPrint.Dock = DockStyle.Fill;
            webPrint.Location = new System.Drawing.Point(0, 50);
            webPrint.MinimumSize = new System.Drawing.Size(20, 20);
            webPrint.Name = "webPrint";
            webPrint.Size = new System.Drawing.Size(735, 343);
            webPrint.TabIndex = 7;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(735, 393);
            Controls.Add(webPrint);
            Controls.Add(toolStrip1);
            Controls.Add(topToolStrip);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FinancialPrintForm";
            Text = "Êìzâ k$ên";
            Load += new EventHandler(FinancialPrintForm_Load);
            topToolStrip.ResumeLayout(false);
            topToolStrip.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
