using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using DateFormat;
using ReceiptPrinting;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace EasyAccounting.PrintCheck
{
    /// <summary>
    /// Print window for one cheque. It lists the cheques of the kind (BuyCheck the paid ones, the
    /// debit side of ValdaLor.Classes.Check, SellCheck the received ones, the credit side) from
    /// easy_accounting_checks as the cheque lists do; the chosen cheque's page is built as HTML
    /// into webPrint. An id of 0 chooses none; another id preselects that Check_ID.
    /// </summary>
    public class CheckPrintForm : LocalForm
    {
        private readonly int checkId;
        private readonly string side;
        private List<Check> checks;
        private string page;

        private ToolStrip topToolStrip;
        private ToolStripButton buttonPrint;
        private ToolStripButton buttonPreview;
        private ToolStripButton buttonPageSetup;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox comboChecks;
        private WebBrowser webPrint;

        public CheckPrintForm(int id, DocTypes kind)
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);
            checkId = id;
            side = kind == DocTypes.SellCheck ? "Creditor" : "Debtor";
            Text = kind == DocTypes.SellCheck ? "چاپ چک دریافتی" : "چاپ چک پرداختی";
        }

        private void CheckPrintForm_Load(object sender, EventArgs e)
        {
            checks = new List<Check>();
            Utils.OpenConnection();
            OleDbDataReader r = new OleDbCommand("SELECT * FROM easy_accounting_checks WHERE Financial_" + side + "FinanceID IS NOT NULL ORDER BY Check_IssueDate", DataHelper.MainConnection).ExecuteReader();
            while (r.Read())
                checks.Add(new Check { CheckID = (int)r["Check_ID"], CheckNumber = r["Check_Number"].ToString(), PersonName = r[side + "_PersonName"].ToString(), CheckDate = (DateTime)r["Check_IssueDate"], CheckPrice = double.Parse(r["Check_Price"].ToString()), BankName = r["Check_BankName"].ToString(), CheckTo = r["Check_To"].ToString(), CheckDesc = r["Check_Desc"].ToString() });
            r.Close();
            DataHelper.MainConnection.Close();
            foreach (Check ch in checks)
                comboChecks.Items.Add(ch.CheckNumber + " - " + ch.CheckTo + " - " + PersianDateHelper.FormatDateByLanguage(ch.CheckDate));
            comboChecks.SelectedIndexChanged += comboChecks_SelectedIndexChanged;
            comboChecks.SelectedIndex = checks.FindIndex(ch => ch.CheckID == checkId);
        }

        private void comboChecks_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshPage();
        }

        /// <summary>
        /// Builds the chosen cheque's page with the receipt builder of the print forms: the label
        /// and value lists are read by position (0 and 1 on one row, 2, 3 with 4, the amount, the
        /// amount in words, the description).
        /// </summary>
        private void RefreshPage()
        {
            if (comboChecks.SelectedIndex < 0)
                return;
            Check ch = checks[comboChecks.SelectedIndex];
            List<string> lables = new List<string> { "شماره چک", "تاریخ", "در وجه", "بانک", "طرف حساب", "مبلغ (" + ValdaLor.Controls.CurrencyLabel.Currency + ")", "به حروف", "بابت" };
            List<string> values = new List<string>
            {
                ch.CheckNumber,
                PersianDateHelper.FormatDateByLanguage(ch.CheckDate),
                ch.CheckTo,
                ch.BankName,
                ch.PersonName,
                Utils.ToNumberString(ch.CheckPrice, true),
                new NumberWords.DateWordConverter().NumberToWords(((long)ch.CheckPrice).ToString()) + " " + ValdaLor.Controls.CurrencyLabel.Currency,
                ch.CheckDesc
            };
            page = ReceiptBuilder.BuildItemizedReceipt(Text, true, lables, values, null, null);
            webPrint.DocumentText = page;
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (page == null)
            {
                ValdaLor.Controls.MessageBoxFa.Show("چکی برای چاپ انتخاب نشده است", "خطا",
                    ValdaLor.Controls.MessageBoxFaButtons.OK,
                    ValdaLor.Controls.MessageBoxFaIcon.Error);
                return;
            }
            webPrint.ShowPrintDialog();
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            webPrint.ShowPrintPreviewDialog();
        }

        private void buttonPageSetup_Click(object sender, EventArgs e)
        {
            webPrint.ShowPageSetupDialog();
        }

        private void InitializeComponent()
        {
            topToolStrip = new ToolStrip();
            buttonPrint = new ToolStripButton { Text = "چاپ", Image = Properties.Resources.Print_16, ToolTipText = "چاپ" };
            buttonPreview = new ToolStripButton { Text = "پیش نمایش", Image = Properties.Resources.PrintPreview_16 };
            buttonPageSetup = new ToolStripButton { Text = "تنظیم صفحه", Image = Properties.Resources.PrintSetup_16 };
            toolStripSeparator1 = new ToolStripSeparator();
            comboChecks = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(300, 25) };
            webPrint = new WebBrowser { Dock = DockStyle.Fill };
            buttonPrint.Click += buttonPrint_Click;
            buttonPreview.Click += buttonPreview_Click;
            buttonPageSetup.Click += buttonPageSetup_Click;
            topToolStrip.Items.AddRange(new ToolStripItem[] { buttonPrint, buttonPreview, buttonPageSetup, toolStripSeparator1, comboChecks });
            Controls.Add(webPrint);
            Controls.Add(topToolStrip);
            ClientSize = new Size(735, 560);
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Load += CheckPrintForm_Load;
        }
    }
}
