/*
 * Collects one payment in a modal dialog. Load fills the bank combo from Banks_Tbl, and OK checks
 * the amount, builds a Finance from the boxes and closes with DialogResult.OK, so a caller should
 * read Receive only after that result. Cancel closes through CancelButton without setting Receive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using EasyAccounting.Evidence;
using EasyDateTime;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Financial
{
    /// <summary>
    /// A payment of an invoice: its kind (cash, card or cheque/transfer), amount, date, tracking
    /// number (a cheque's number), description and bank (Banks_Tbl). OK gives it to the invoice as
    /// Receive, a cheque in its CheckList; the invoice's save stores it (SellAddForm).
    /// </summary>
    public class RAddForm : LocalForm
    {
        /// <summary>
        /// typeBox is filled from this array in the same order, so the selected index picks the
        /// matching string that okButton_Click stores as FinanceType. The cheque test below
        /// compares against the text of the last entry.
        /// </summary>
        private static readonly string[] FinanceTypes = { "نقدی", "پاکت", "چک" };
        private ComboBox typeBox;
        private NumericTextBox priceBox;
        private EasyDateTimePicker dateBox;
        private TextBox peygiriBox;
        private TextBox descBox;
        private ComboBox bankBox;
        private Button okButton;
        private Button cancelButton;

        public Finance Receive { get; private set; }

        public RAddForm(DocTypes docType)
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);
        }

        private void InitializeComponent()
        {
            this.typeBox = new ComboBox { Location = new Point(20, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            this.priceBox = new NumericTextBox { Location = new Point(20, 42), Width = 200, HasDecimal = true };
            this.dateBox = new EasyDateTimePicker { Location = new Point(20, 72), Width = 200, Value = DateTime.Today };
            this.peygiriBox = new TextBox { Location = new Point(20, 102), Width = 200 };
            this.descBox = new TextBox { Location = new Point(20, 132), Width = 200 };
            this.bankBox = new ComboBox { Location = new Point(20, 162), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "SubName" };
            this.okButton = new Button { Text = "ثبت", Location = new Point(20, 200), Width = 95 };
            this.cancelButton = new Button { Text = "انصراف", Location = new Point(125, 200), Width = 95, DialogResult = DialogResult.Cancel };
            foreach (string type in FinanceTypes)
            {
                this.typeBox.Items.Add(Finance.GetFinanceType(type));
            }
            this.typeBox.SelectedIndex = 0;
            string[] captions = { "نوع دریافت:", "مبلغ:", "تاریخ:", "شماره پیگیری:", "توضیحات:", "بانک:" };
            for (int i = 0; i < captions.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(230, 15 + 30 * i), AutoSize = true });
            }
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.Load += new EventHandler(this.RAddForm_Load);
            this.Controls.AddRange(new Control[] { this.typeBox, this.priceBox, this.dateBox, this.peygiriBox, this.descBox, this.bankBox, this.okButton, this.cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(340, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "دریافت وجه فاکتور";
        }

        private void RAddForm_Load(object sender, EventArgs e)
        {
            // The flag from EnsureConnectionOpen is passed to CloseIfOpened, so the close step
            // depends on what the open step did.
            bool opened = DataHelper.EnsureConnectionOpen();
            DocAddForm.Fill(bankBox.Items, "SELECT Bank_Id, Bank_Name FROM Banks_Tbl ORDER BY Bank_Name");
            DataHelper.CloseIfOpened(opened);
        }

        /// <summary>
        /// An amount is required; no bank chosen is BankID -1.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Zero and negative amounts both stop here, and the form stays open after the message.
            if (priceBox.GetValue() <= 0)
            {
                MessageBoxFa.Show("مبلغ دریافت را وارد کنید", this.Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // The as-cast gives null when no item is selected or the item is not a DBField, and
            // the two conditional fields below turn that into -1 and an empty name.
            DBField bank = bankBox.SelectedItem as DBField;
            Receive = new Finance
            {
                FinanceType = FinanceTypes[typeBox.SelectedIndex],
                FinancePrice = priceBox.GetValue(),
                FinanceDate = dateBox.Value ?? DateTime.Today,
                FinancePeygiri = peygiriBox.Text,
                FinanceDesc = descBox.Text,
                BankID = bank == null ? -1 : bank.SubID,
                BankName = bank == null ? "" : bank.SubName
            };
            // Only the cheque kind gets a CheckList: one Check that copies this payment's tracking
            // number as its cheque number, along with its amount, date, description and bank.
            // Other kinds leave CheckList unset here.
            if (Receive.FinanceType == "چک")
            {
                Receive.CheckList = new List<Check> { new Check { CheckNumber = Receive.FinancePeygiri, CheckPrice = Receive.FinancePrice, CheckDate = Receive.FinanceDate, CheckDesc = Receive.FinanceDesc, BankID = Receive.BankID, BankName = Receive.BankName } };
            }
            // Setting DialogResult before Close is what lets the code that called ShowDialog see
            // OK.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
