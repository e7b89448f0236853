using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Factor
{
    /// <summary>
    /// The quick sale: a product is found by its code or name typed in the search box (Enter), a
    /// listed row's product again by its id (double-click adds one more), and the products that a
    /// customer bought before by the customer's name (Enter in the customer box). Save writes the
    /// sale invoice with its rows.
    /// </summary>
    public partial class SellAddQuickForm : LocalForm
    {
        private TextBox productBox;
        private TextBox customerBox;
        private ListView itemsList;
        private Label totalLabel;
        private Button saveButton;
        private List<ProductRow> products = new List<ProductRow>();

        public SellAddQuickForm()
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);
        }

        private void InitializeComponent()
        {
            this.productBox = new TextBox { Location = new Point(320, 12), Width = 200 };
            this.customerBox = new TextBox { Location = new Point(20, 12), Width = 200 };
            this.itemsList = new ListView { Location = new Point(20, 44), Size = new Size(600, 250), View = View.Details, FullRowSelect = true, GridLines = true };
            this.totalLabel = new Label { Location = new Point(220, 304), Size = new Size(400, 20) };
            this.saveButton = new Button { Text = "ثبت فروش", Location = new Point(20, 300), Width = 150 };
            this.itemsList.Columns.Add("کالا", 200);
            this.itemsList.Columns.Add("تعداد", 80);
            this.itemsList.Columns.Add("فی", 100);
            this.itemsList.Columns.Add("مبلغ", 120);
            this.Controls.AddRange(new Control[] {
            new Label { Text = "کد یا نام کالا:", Location = new Point(530, 15), AutoSize = true },
            new Label { Text = "مشتری:", Location = new Point(230, 15), AutoSize = true },
            this.productBox, this.customerBox, this.itemsList, this.totalLabel, this.saveButton});
            this.productBox.KeyDown += new KeyEventHandler(this.productBox_KeyDown);
            this.customerBox.KeyDown += new KeyEventHandler(this.customerBox_KeyDown);
            this.itemsList.DoubleClick += new EventHandler(this.itemsList_DoubleClick);
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            this.Load += new EventHandler(this.SellAddQuickForm_Load);
            this.ClientSize = new Size(640, 340);
            this.Text = "فروش سریع";
        }

        /// <summary>
        /// Each product, once for every customer who bought it on a sale invoice and once with no
        /// customer when it was never sold.
        /// </summary>
        private void SellAddQuickForm_Load(object sender, EventArgs e)
        {
            Utils.OpenConnection();
            OleDbCommand command = new OleDbCommand("SELECT DISTINCT Products.id, Products.title, Products.code, Products.Selected1PriceCash, Products.UnitDiscount, Products.StockKind, tblCusts.StfName FROM ((Products LEFT OUTER JOIN FactorItems ON FactorItems.ProductID = Products.id) LEFT OUTER JOIN Factors ON Factors.FactorID = FactorItems.FactorID AND Factors.FactorKind = ?) LEFT OUTER JOIN tblCusts ON Factors.CustID = tblCusts.CustID ORDER BY Products.title", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@FactorKind", (int)DocTypes.SellFactor);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                products.Add(new ProductRow { ProductId = (int)reader["id"], Name = reader["title"].ToString(), SearchName = reader["title"].ToString(), Code = reader["code"].ToString(), Price = reader["Selected1PriceCash"] == DBNull.Value ? 0 : (double)reader["Selected1PriceCash"], Discount = (double)reader["UnitDiscount"], Stock = (int)reader["StockKind"], CustomerName = reader["StfName"].ToString() });
            }
            reader.Close();
            DataHelper.MainConnection.Close();
        }

        /// <summary>
        /// Adds one of the product to the sale: a new row, or one more on its row.
        /// </summary>
        private void AddProduct(ProductRow product)
        {
            ListViewItem item = null;
            foreach (ListViewItem row in itemsList.Items)
            {
                if ((int)row.Tag == product.ProductId)
                {
                    item = row;
                }
            }
            if (item == null)
            {
                item = itemsList.Items.Add(new ListViewItem(new string[] { product.Name, "0", product.Price.ToString(), "0" }) { Tag = product.ProductId });
            }
            double quantity = double.Parse(item.SubItems[1].Text) + 1;
            item.SubItems[1].Text = quantity.ToString();
            item.SubItems[3].Text = (quantity * product.Price).ToString();
            double total = 0;
            foreach (ListViewItem row in itemsList.Items)
            {
                total += double.Parse(row.SubItems[3].Text);
            }
            totalLabel.Text = "جمع: " + Utils.ToNumberString(total) + " " + CurrencyLabel.Currency;
        }

        /// <summary>
        /// Enter finds the product whose code, else whose name, is the typed text.
        /// </summary>
        private void productBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            int index = products.FindIndex(Finder);
            if (index < 0)
            {
                index = products.FindIndex(Finder3);
            }
            if (index < 0)
            {
                MessageBoxFa.Show("کالایی با این کد یا نام نیست", this.Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            AddProduct(products[index]);
            productBox.Clear();
        }

        /// <summary>
        /// Enter adds the products that the named customer bought before.
        /// </summary>
        private void customerBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            foreach (ProductRow product in products.FindAll(CatFinder))
            {
                AddProduct(product);
            }
        }

        private void itemsList_DoubleClick(object sender, EventArgs e)
        {
            if (itemsList.SelectedItems.Count > 0)
            {
                AddProduct(products.Find(FinderID));
            }
        }

        /// <summary>
        /// Saves the sale invoice of the named customer (tblCusts) with its rows; a known
        /// customer and at least one row are required.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            Utils.OpenConnection();
            OleDbCommand command = new OleDbCommand("SELECT CustID FROM tblCusts WHERE StfName = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@StfName", customerBox.Text);
            object custId = command.ExecuteScalar();
            if (custId == null || itemsList.Items.Count == 0)
            {
                DataHelper.MainConnection.Close();
                MessageBoxFa.Show("مشتری و کالاهای فروش را وارد کنید", this.Text, MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            double total = 0;
            foreach (ListViewItem row in itemsList.Items)
            {
                total += double.Parse(row.SubItems[3].Text);
            }
            int factorId = DataHelper.GetNextIdentity("Factors", "FactorID");
            command = new OleDbCommand("INSERT INTO Factors (FactorID, FactorKind, FactorNo, DocDate, DocType, CustID, FactorSumPrice, FactorSumAll, UserID) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@FactorID", factorId);
            command.Parameters.AddWithValue("@FactorKind", (int)DocTypes.SellFactor);
            command.Parameters.AddWithValue("@FactorNo", SellAddForm.NextFactorNo(DocTypes.SellFactor));
            command.Parameters.AddWithValue("@DocDate", DateTime.Today);
            command.Parameters.AddWithValue("@DocType", EasyAccounting.Classes.CsIB.DocType.FactorConfirm);
            command.Parameters.AddWithValue("@CustID", custId);
            command.Parameters.AddWithValue("@FactorSumPrice", total);
            command.Parameters.AddWithValue("@FactorSumAll", total);
            command.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
            command.ExecuteNonQuery();
            foreach (ListViewItem row in itemsList.Items)
            {
                command = new OleDbCommand("INSERT INTO FactorItems (FactorID, RowNo, ProductID, ProductName, Quantity, Fee, RowSum, Discount, Charges, Rate, RowSubSum) VALUES (?, ?, ?, ?, ?, ?, ?, 0, 0, 0, ?)", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@FactorID", factorId);
                command.Parameters.AddWithValue("@RowNo", row.Index + 1);
                command.Parameters.AddWithValue("@ProductID", row.Tag);
                command.Parameters.AddWithValue("@ProductName", row.SubItems[0].Text);
                command.Parameters.AddWithValue("@Quantity", double.Parse(row.SubItems[1].Text));
                command.Parameters.AddWithValue("@Fee", double.Parse(row.SubItems[2].Text));
                command.Parameters.AddWithValue("@RowSum", double.Parse(row.SubItems[3].Text));
                command.Parameters.AddWithValue("@RowSubSum", double.Parse(row.SubItems[3].Text));
                command.ExecuteNonQuery();
            }
            DataHelper.MainConnection.Close();
            Close();
        }
    }

    /// <summary>
    /// The quick sale under the name that the main window's menu opens it by.
    /// </summary>
    public class SellAddFastForm : SellAddQuickForm
    {
    }
}

// SellAddQuickForm.cs imports this namespace, whose classes are not in the repository and of which
// nothing is called; it is kept for it.
namespace Properties
{
}
