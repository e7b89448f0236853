using System.Drawing;
using System.Windows.Forms;
using EasyDateTime;

namespace EasyAccounting.Factor
{
    public partial class SellAddForm
    {
        private System.ComponentModel.IContainer components;
        private Label customerLabel;
        private ComboBox VCustomer;
        private Label numberLabel;
        private TextBox PNum;
        private Label dateLabel;
        private EasyDateTimePicker DateControl;
        private Label itemLabel;
        private ComboBox VItems;
        private Label quantityLabel;
        private NumericTextBox VQ;
        private Label feeLabel;
        private NumericTextBox VFee;
        private Label rowSumLabel;
        private NumericTextBox VRowSum;
        private Label taxRateLabel;
        private NumericTextBox VTaxRate;
        private Label taxLabel;
        private NumericTextBox VTax;
        private Label biasLabel;
        private NumericTextBox VBias;
        private Label chargesLabel;
        private NumericTextBox VCharges;
        private Label rowSubSumLabel;
        private NumericTextBox VRowSubSum;
        private Button addRowButton;
        private ListView VList;
        private Label sumLabel;
        private ListView VFinanceList;
        private ContextMenuStrip financeMenu;
        private ToolStripMenuItem bankingAddToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem autosizeToolStripMenuItem;
        private GroupBox POSBox;
        private NumericTextBox PosAmount;
        private Button button1;
        private ToolTip BalloonTip;
        private Button saveButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header (customer, number, date), the row entry (product, quantity, fee, row total,
        /// discount rate and discount, charge rate and charges, net row total) with the invoice
        /// rows under it, the payments list with its menu, the POS box and the save button. The
        /// rate and total boxes are wired to the handlers that keep them in step.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.customerLabel = new Label { Text = "مشتری:", Location = new Point(690, 12), AutoSize = true };
            this.VCustomer = new ComboBox { Location = new Point(480, 8), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            this.numberLabel = new Label { Text = "شماره فاکتور:", Location = new Point(390, 12), AutoSize = true };
            this.PNum = new TextBox { Location = new Point(290, 8), Width = 90 };
            this.dateLabel = new Label { Text = "تاریخ:", Location = new Point(230, 12), AutoSize = true };
            this.DateControl = new EasyDateTimePicker { Location = new Point(90, 8), Width = 130 };
            this.itemLabel = new Label { Text = "کالا", Location = new Point(640, 40), AutoSize = true };
            this.VItems = new ComboBox { Location = new Point(560, 58), Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
            this.quantityLabel = new Label { Text = "تعداد", Location = new Point(500, 40), AutoSize = true };
            this.VQ = new NumericTextBox { Location = new Point(490, 58), Width = 60, HasDecimal = true, Text = "1" };
            this.feeLabel = new Label { Text = "فی", Location = new Point(430, 40), AutoSize = true };
            this.VFee = new NumericTextBox { Location = new Point(400, 58), Width = 80, HasDecimal = true, Text = "0" };
            this.rowSumLabel = new Label { Text = "مبلغ", Location = new Point(340, 40), AutoSize = true };
            this.VRowSum = new NumericTextBox { Location = new Point(310, 58), Width = 80, ReadOnly = true, Text = "0" };
            this.taxRateLabel = new Label { Text = "درصد تخفیف", Location = new Point(250, 40), AutoSize = true };
            this.VTaxRate = new NumericTextBox { Location = new Point(250, 58), Width = 50, HasDecimal = true, Text = "0" };
            this.taxLabel = new Label { Text = "تخفیف", Location = new Point(190, 40), AutoSize = true };
            this.VTax = new NumericTextBox { Location = new Point(170, 58), Width = 70, HasDecimal = true, Text = "0" };
            this.biasLabel = new Label { Text = "درصد عوارض", Location = new Point(110, 40), AutoSize = true };
            this.VBias = new NumericTextBox { Location = new Point(110, 58), Width = 50, HasDecimal = true, Text = "0" };
            this.chargesLabel = new Label { Text = "مالیات و عوارض", Location = new Point(30, 40), AutoSize = true };
            this.VCharges = new NumericTextBox { Location = new Point(30, 58), Width = 70, HasDecimal = true, Text = "0" };
            this.rowSubSumLabel = new Label { Text = "مبلغ خالص", Location = new Point(660, 90), AutoSize = true };
            this.VRowSubSum = new NumericTextBox { Location = new Point(560, 88), Width = 90, ReadOnly = true, Text = "0" };
            this.addRowButton = new Button { Text = "افزودن ردیف", Location = new Point(450, 86), Width = 100 };
            this.VList = new ListView { Location = new Point(10, 118), Size = new Size(760, 200), View = View.Details, FullRowSelect = true, GridLines = true };
            this.sumLabel = new Label { Location = new Point(10, 322), Size = new Size(760, 20) };
            this.financeMenu = new ContextMenuStrip(this.components);
            this.bankingAddToolStripMenuItem = new ToolStripMenuItem("دریافت جدید");
            this.editToolStripMenuItem = new ToolStripMenuItem("ویرایش") { Enabled = false };
            this.autosizeToolStripMenuItem = new ToolStripMenuItem("اندازه خودکار ستونها");
            this.VFinanceList = new ListView { Location = new Point(230, 348), Size = new Size(540, 110), View = View.Details, FullRowSelect = true, GridLines = true, ContextMenuStrip = this.financeMenu };
            this.POSBox = new GroupBox { Text = "کارتخوان", Location = new Point(10, 348), Size = new Size(210, 80) };
            this.PosAmount = new NumericTextBox { Location = new Point(100, 22), Width = 100 };
            this.button1 = new Button { Text = "ارسال به کارتخوان", Location = new Point(10, 48), Width = 190 };
            this.BalloonTip = new ToolTip(this.components) { IsBalloon = true };
            this.saveButton = new Button { Text = "ثبت فاکتور", Location = new Point(10, 436), Width = 210, Height = 28 };
            // 
            // VList: the invoice rows. Column 3 is the quantity and 8 the rate that the stock-exit
            // document reads.
            // 
            this.VList.Columns.Add("ردیف", 40);
            this.VList.Columns.Add("کالا", 140);
            this.VList.Columns.Add("کد", 60);
            this.VList.Columns.Add("تعداد", 60);
            this.VList.Columns.Add("فی", 80);
            this.VList.Columns.Add("مبلغ", 90);
            this.VList.Columns.Add("تخفیف", 70);
            this.VList.Columns.Add("مالیات و عوارض", 80);
            this.VList.Columns.Add("درصد تخفیف", 60);
            this.VList.Columns.Add("مبلغ خالص", 90);
            // 
            // VFinanceList: the payments of the invoice.
            // 
            this.VFinanceList.Columns.Add("نوع", 90);
            this.VFinanceList.Columns.Add("مبلغ", 100);
            this.VFinanceList.Columns.Add("تاریخ", 90);
            this.VFinanceList.Columns.Add("شماره پیگیری", 100);
            this.VFinanceList.Columns.Add("توضیحات", 140);
            this.financeMenu.Items.AddRange(new ToolStripItem[] { this.bankingAddToolStripMenuItem, this.editToolStripMenuItem, this.autosizeToolStripMenuItem });
            this.POSBox.Controls.Add(this.PosAmount);
            this.POSBox.Controls.Add(this.button1);
            // 
            // Handlers
            // 
            this.VItems.SelectedIndexChanged += new System.EventHandler(this.VItems_SelectedIndexChanged);
            this.VQ.TextChanged += new System.EventHandler(this.CalcPrice_TextChanged);
            this.VBias.TextChanged += new System.EventHandler(this.CalcPrice_TextChanged);
            this.VFee.TextChanged += new System.EventHandler(this.VFee_TextChanged);
            this.VRowSum.TextChanged += new System.EventHandler(this.BTax_TextChanged);
            this.VTaxRate.TextChanged += new System.EventHandler(this.VTaxRate_TextChanged_1);
            this.VTax.TextChanged += new System.EventHandler(this.VTaxRate_TextChanged);
            this.VCharges.TextChanged += new System.EventHandler(this.VBias_TextChanged);
            this.addRowButton.Click += new System.EventHandler(this.addRowButton_Click);
            this.VFinanceList.SelectedIndexChanged += new System.EventHandler(this.VFinanceList_SelectedIndexChanged);
            this.bankingAddToolStripMenuItem.Click += new System.EventHandler(this.bankingAddToolStripMenuItem_Click);
            this.autosizeToolStripMenuItem.Click += new System.EventHandler(this.autosizeToolStripMenuItem_Click);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // SellAddForm
            // 
            this.ClientSize = new Size(780, 475);
            this.Text = "فاکتور فروش";
            this.Controls.AddRange(new Control[] {
            this.customerLabel, this.VCustomer, this.numberLabel, this.PNum, this.dateLabel, this.DateControl,
            this.itemLabel, this.VItems, this.quantityLabel, this.VQ, this.feeLabel, this.VFee,
            this.rowSumLabel, this.VRowSum, this.taxRateLabel, this.VTaxRate, this.taxLabel, this.VTax,
            this.biasLabel, this.VBias, this.chargesLabel, this.VCharges, this.rowSubSumLabel, this.VRowSubSum,
            this.addRowButton, this.VList, this.sumLabel, this.VFinanceList, this.POSBox, this.saveButton});
            this.Load += new System.EventHandler(this.SellAddForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.SellAddForm_FormClosing);
        }
    }
}
