using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using DataAccess;
using DateFormat;
using EasyAccounting.Classes;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Factor
{
    public partial class SellAddForm : LocalForm
    {
        /// <summary>
        /// A product as the row entry offers it (Products; its price is the first cash price). StockKind above 0 marks a
        /// stock-tracked product, which the stock-exit document lists.
        /// </summary>
        private class ProductItem
        {
            public int ID;
            public string Name;
            public string Code;
            public double Price;
            public int StockKind;
            public double UnitDiscount;

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// A customer (tblCusts); the customer's account is the customer's own record.
        /// </summary>
        private class CustomerItem
        {
            public int Tag;
            public int AccountTag;
            public string Name;

            public override string ToString()
            {
                return Name;
            }
        }

        private class ItemIdFilter
        {
            public int ItemId;

            public bool Matches(ProductItem item)
            {
                return item.ID == ItemId;
            }
        }

        private class ItemSelectionFilter
        {
            public int ItemId;

            public bool Matches(ProductItem item)
            {
                return item.ID == ItemId;
            }
        }

        private class ItemPresenceFilter
        {
            public int ItemId;

            public bool Matches(ProductItem item)
            {
                return item.ID == ItemId;
            }
        }

        private class ItemTagFilter
        {
            public int ItemId;

            public bool Matches(ProductItem item)
            {
                return item.ID == ItemId;
            }
        }

        private readonly DocTypes docType;
        private List<ProductItem> Products = new List<ProductItem>();
        private List<CustomerItem> Customers = new List<CustomerItem>();
        private List<Pos> Poses = new List<Pos>();
        private List<Finance> banking = new List<Finance>();
        /// <summary>The saved invoice's key (FactorID); 0 until the invoice is saved.</summary>
        private int FactorTag;
        private int FinancialCounter;

        /// <summary>
        /// The invoice entry of the list of docType: a new invoice when factorId is 0, else the
        /// saved invoice of that key.
        /// </summary>
        public SellAddForm(DocTypes docType, int factorId)
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);
            this.docType = docType;
            this.FactorTag = factorId;
        }

        /// <summary>
        /// The payment kind of an invoice type, as Finance keeps an invoice's payments.
        /// </summary>
        public static string FinanceKind(DocTypes docType)
        {
            switch (docType)
            {
                case DocTypes.BuyFactor:
                    return "prchs";
                case DocTypes.BackFactor:
                    return "prchBack";
                case DocTypes.ReturnFactor:
                    return "posBack";
                default:
                    return "pos";
            }
        }

        /// <summary>
        /// The documents that keep an invoice type's payments: receipts (tblReceived) for a sale and
        /// a buy's return, payments (tblPays) for a buy and a sale's return.
        /// </summary>
        public static string FinanceTable(DocTypes docType)
        {
            return docType == DocTypes.BuyFactor || docType == DocTypes.ReturnFactor ? "tblPays" : "tblReceived";
        }

        /// <summary>
        /// Deletes the receipts or payments of a saved invoice: the documents linked to its kind
        /// (LnkDocName) and its number (LnkDocNum). The connection must be open.
        /// </summary>
        public static void DeleteFinanceDocs(DocTypes docType, int factorId)
        {
            OleDbCommand command = new OleDbCommand("SELECT FactorNo FROM Factors WHERE FactorID = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@FactorID", factorId);
            object number = command.ExecuteScalar();
            command = new OleDbCommand("DELETE FROM " + FinanceTable(docType) + " WHERE LnkDocName = ? AND LnkDocNum = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@LnkDocName", FinanceKind(docType));
            command.Parameters.AddWithValue("@LnkDocNum", number.ToString());
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Stores each payment of the invoice as a receipt or payment (FinanceTable) of its person (by
        /// CustID, and StfID, which the text message joins), linked to the invoice's kind and number,
        /// with its bank, as the financial lists show them.
        /// </summary>
        private void AddFinanceDocs(CustomerItem customer)
        {
            foreach (Finance finance in banking)
            {
                OleDbCommand command = new OleDbCommand("INSERT INTO " + FinanceTable(docType) + " (ID, DocName, CreDate, MainRls, LnkDocName, LnkDocNum, UpdateUser, ContName, CustID, StfID, UserID, BankAccNo) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@ID", DataHelper.GetNextIdentity(FinanceTable(docType), "ID"));
                command.Parameters.AddWithValue("@DocName", Finance.GetFinanceType(finance.FinanceType));
                command.Parameters.AddWithValue("@CreDate", finance.FinanceDate);
                command.Parameters.AddWithValue("@MainRls", finance.FinancePrice);
                command.Parameters.AddWithValue("@LnkDocName", FinanceKind(docType));
                command.Parameters.AddWithValue("@LnkDocNum", PNum.Text);
                command.Parameters.AddWithValue("@UpdateUser", finance.FinanceDesc);
                command.Parameters.AddWithValue("@ContName", customer.Name);
                command.Parameters.AddWithValue("@CustID", customer.Tag);
                command.Parameters.AddWithValue("@StfID", customer.Tag);
                command.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                command.Parameters.AddWithValue("@BankAccNo", finance.BankName);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// One more than the largest invoice number of this kind, or 1 when there is none. The
        /// connection must be open.
        /// </summary>
        public static int NextFactorNo(DocTypes kind)
        {
            OleDbCommand command = new OleDbCommand("SELECT MAX(FactorNo) FROM Factors WHERE FactorKind = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@FactorKind", (int)kind);
            object max = command.ExecuteScalar();
            return max is DBNull ? 1 : (int)max + 1;
        }

        /// <summary>
        /// Fills the products, customers and terminals, then the saved invoice or, for a new
        /// one, today's date and the next number of its type.
        /// </summary>
        private void SellAddForm_Load(object sender, EventArgs e)
        {
            Poses = Pos.GetList(true, false);
            POSBox.Visible = Poses.Count > 0;
            Utils.OpenConnection();
            OleDbDataReader reader = new OleDbCommand("SELECT id, title, code, Selected1PriceCash, StockKind, UnitDiscount FROM Products ORDER BY title", DataHelper.MainConnection).ExecuteReader();
            while (reader.Read())
            {
                // A product whose price was never set has none: 0.
                Products.Add(new ProductItem { ID = (int)reader["id"], Name = reader["title"].ToString(), Code = reader["code"].ToString(), Price = reader["Selected1PriceCash"] == DBNull.Value ? 0 : (double)reader["Selected1PriceCash"], StockKind = (int)reader["StockKind"], UnitDiscount = (double)reader["UnitDiscount"] });
            }
            reader.Close();
            reader = new OleDbCommand("SELECT CustID, StfName FROM tblCusts ORDER BY StfName", DataHelper.MainConnection).ExecuteReader();
            while (reader.Read())
            {
                Customers.Add(new CustomerItem { Tag = (int)reader["CustID"], AccountTag = (int)reader["CustID"], Name = reader["StfName"].ToString() });
            }
            reader.Close();
            VItems.Items.AddRange(Products.ToArray());
            VCustomer.Items.AddRange(Customers.ToArray());

            if (FactorTag == 0)
            {
                DateControl.Value = DateTime.Today;
                PNum.Text = NextFactorNo(docType).ToString();
            }
            else
            {
                OleDbCommand command = new OleDbCommand("SELECT * FROM Factors WHERE FactorID = ?", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@FactorID", FactorTag);
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    PNum.Text = reader["FactorNo"].ToString();
                    DateControl.Value = (DateTime)reader["DocDate"];
                    int custId = (int)reader["CustID"];
                    VCustomer.SelectedIndex = Customers.FindIndex(c => c.Tag == custId);
                }
                reader.Close();
                command = new OleDbCommand("SELECT * FROM FactorItems WHERE FactorID = ? ORDER BY RowNo", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@FactorID", FactorTag);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    VList.Items.Add(new ListViewItem(new string[] { reader["RowNo"].ToString(), reader["ProductName"].ToString(), Products.Find(p => p.ID == (int)reader["ProductID"])?.Code, reader["Quantity"].ToString(), reader["Fee"].ToString(), reader["RowSum"].ToString(), reader["Discount"].ToString(), reader["Charges"].ToString(), reader["Rate"].ToString(), reader["RowSubSum"].ToString() }) { Tag = reader["ProductID"] });
                }
                reader.Close();
                banking = Finance.FinanceFill(FinanceKind(docType), FactorTag);
                foreach (Finance finance in banking)
                {
                    finance.FinanceTag = ++FinancialCounter;
                }
            }
            DataHelper.MainConnection.Close();
            RefreshFinanceList();
            RefreshTotals();
        }

        /// <summary>
        /// A chosen product brings its sale price into the fee box.
        /// </summary>
        private void VItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (VItems.SelectedIndex >= 0)
            {
                VFee.Text = Products[VItems.SelectedIndex].Price.ToString();
                CalcPrice_TextChanged(VQ, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds the entered row (the chosen product with its quantity, fee, totals, discount and
        /// charges) to the invoice.
        /// </summary>
        private void addRowButton_Click(object sender, EventArgs e)
        {
            if (VItems.SelectedIndex < 0 || VQ.GetValue() <= 0)
            {
                MessageBoxFa.Show("کالا و تعداد آن را وارد کنید", this.Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            ProductItem product = Products[VItems.SelectedIndex];
            VList.Items.Add(new ListViewItem(new string[] { (VList.Items.Count + 1).ToString(), product.Name, product.Code, VQ.GetValue().ToString(), VFee.GetValue().ToString(), VRowSum.GetValue().ToString(), VTax.GetValue().ToString(), VCharges.GetValue().ToString(), VTaxRate.GetValue().ToString(), VRowSubSum.GetValue().ToString() }) { Tag = product.ID });
            RefreshTotals();
        }

        /// <summary>
        /// The invoice's sums of row totals, discounts, charges and net totals, shown under the
        /// rows; the net sum less the payments is the amount the terminal is asked for.
        /// </summary>
        private double[] RefreshTotals()
        {
            double[] sums = new double[4];
            foreach (ListViewItem item in VList.Items)
            {
                sums[0] += double.Parse(item.SubItems[5].Text);
                sums[1] += double.Parse(item.SubItems[6].Text);
                sums[2] += double.Parse(item.SubItems[7].Text);
                sums[3] += double.Parse(item.SubItems[9].Text);
            }
            double paid = 0;
            foreach (Finance finance in banking)
            {
                paid += finance.FinancePrice;
            }
            sumLabel.Text = "جمع: " + Utils.ToNumberString(sums[0]) + "   تخفیف: " + Utils.ToNumberString(sums[1]) + "   مالیات و عوارض: " + Utils.ToNumberString(sums[2]) + "   قابل پرداخت: " + Utils.ToNumberString(sums[3]) + "   پرداخت شده: " + Utils.ToNumberString(paid) + " " + CurrencyLabel.Currency;
            PosAmount.Text = Math.Max(sums[3] - paid, 0).ToString();
            return sums;
        }

        /// <summary>
        /// Shows the invoice's payments.
        /// </summary>
        private void RefreshFinanceList()
        {
            VFinanceList.Items.Clear();
            foreach (Finance finance in banking)
            {
                VFinanceList.Items.Add(new ListViewItem(new string[] { Finance.GetFinanceType(finance.FinanceType), Utils.ToNumberString(finance.FinancePrice), PersianDateHelper.FormatDateByLanguage(finance.FinanceDate), finance.FinancePeygiri, finance.FinanceDesc }) { Tag = finance.FinanceTag });
            }
            RefreshTotals();
        }

        /// <summary>
        /// Saves the invoice with its rows and payments (and the payments' receipt or payment
        /// documents, those of the last save replaced): a new one under the next key, followed by
        /// its stock-exit document (GuardarVarios); a saved one in place, its stock-exit document
        /// brought in line (GuardarMM). A customer and at least one row are required.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (VCustomer.SelectedIndex < 0)
            {
                MessageBoxFa.Show("مشتری را انتخاب کنید", this.Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            if (VList.Items.Count == 0)
            {
                MessageBoxFa.Show("هیچ ردیفی در فاکتور نیست", this.Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            double[] sums = RefreshTotals();
            CustomerItem customer = Customers[VCustomer.SelectedIndex];
            bool isNew = FactorTag == 0;
            Utils.OpenConnection();
            OleDbCommand command;
            if (isNew)
            {
                FactorTag = DataHelper.GetNextIdentity("Factors", "FactorID");
                command = new OleDbCommand("INSERT INTO Factors (FactorNo, DocDate, CustID, FactorSumPrice, FactorSumDiscount, FactorSumTax, FactorSumAll, UserID, FactorID, FactorKind, DocType) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", DataHelper.MainConnection);
            }
            else
            {
                DeleteFinanceDocs(docType, FactorTag);
                command = new OleDbCommand("UPDATE Factors SET FactorNo = ?, DocDate = ?, CustID = ?, FactorSumPrice = ?, FactorSumDiscount = ?, FactorSumTax = ?, FactorSumAll = ?, UserID = ? WHERE FactorID = ?", DataHelper.MainConnection);
            }
            command.Parameters.AddWithValue("@FactorNo", PNum.Text);
            command.Parameters.AddWithValue("@DocDate", DateControl.Value);
            command.Parameters.AddWithValue("@CustID", customer.Tag);
            command.Parameters.AddWithValue("@FactorSumPrice", sums[0]);
            command.Parameters.AddWithValue("@FactorSumDiscount", sums[1]);
            command.Parameters.AddWithValue("@FactorSumTax", sums[2]);
            command.Parameters.AddWithValue("@FactorSumAll", sums[3]);
            command.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
            command.Parameters.AddWithValue("@FactorID", FactorTag);
            if (isNew)
            {
                command.Parameters.AddWithValue("@FactorKind", (int)docType);
                command.Parameters.AddWithValue("@DocType", CsIB.DocType.FactorConfirm);
            }
            command.ExecuteNonQuery();

            command = new OleDbCommand("DELETE FROM FactorItems WHERE FactorID = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@FactorID", FactorTag);
            command.ExecuteNonQuery();
            foreach (ListViewItem item in VList.Items)
            {
                command = new OleDbCommand("INSERT INTO FactorItems (FactorID, RowNo, ProductID, ProductName, Quantity, Fee, RowSum, Discount, Charges, Rate, RowSubSum) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@FactorID", FactorTag);
                command.Parameters.AddWithValue("@RowNo", item.Index + 1);
                command.Parameters.AddWithValue("@ProductID", item.Tag);
                command.Parameters.AddWithValue("@ProductName", item.SubItems[1].Text);
                for (int i = 3; i <= 9; i++)
                {
                    command.Parameters.AddWithValue("@Value" + i, double.Parse(item.SubItems[i].Text));
                }
                command.ExecuteNonQuery();
            }

            Finance.FinanceDelete(FinanceKind(docType), FactorTag);
            Finance.FinanceAdd(FinanceKind(docType), FactorTag, banking, customer.Tag, customer.Name);
            AddFinanceDocs(customer);

            if (isNew)
            {
                GuardarVarios();
            }
            else
            {
                GuardarMM();
            }
            DataHelper.MainConnection.Close();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
