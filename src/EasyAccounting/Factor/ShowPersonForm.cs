/*
 * Shows an account summary for one person: a balance row, then the largest sales invoice,
 * purchase, sales return and purchase return linked to that person, each with its date. The
 * constructor only stores the person ID, and all data work happens in the Load handler. That
 * handler reads the balance and runs four single-row queries through CreatePersonCommand on the
 * shared main connection. It then closes that connection and hands five rows in fixed order to
 * AddToListView. Escape closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DataAccess;
using DateFormat;
using EasyAccounting.Classes;
using EasyAccounting.Properties;
using EasyDateTime;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using ValdaLor.Globalization;
using Properties;

namespace EasyAccounting.Factor
{
    public class ShowPersonForm : LocalForm
    {
        // Data Members
        private int personID;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ListView listView1;
        private IContainer components;

        // Constructors
        public ShowPersonForm(int id)
        {
            InitializeComponent();
            ControlTools.SetFormFont(this);
            Utils.EditListViewCurrency(ref listView1);
            personID = id;
        }

        private OleDbCommand CreatePersonCommand(string sql)
        {
            OleDbCommand command = new OleDbCommand(sql, DataHelper.MainConnection);
            command.Parameters.AddWithValue("@personID", personID);
            return command;
        }

        // Event Handlers
        void ShowPersonForm_Load(object sender, EventArgs e)
        {
            // The balance has no sentinel because its row is always shown; the four maximum
            // amounts start at -1, which AddToListView reads as no matching invoice.
            double pSell = 0;
            double pBuy = -1, pActual = -1, pDis = -1, psell_amount = -1;
            DateTime backDate = DateTime.Today;
            DateTime actualDate = DateTime.Today;
            DateTime disDate = DateTime.Today;
            DateTime psell_amountDate = DateTime.Today;


            Utils.OpenConnection();
            pSell = Services.PersonServices.Balance(personID);
            // The row with the largest invoice amount is taken together with its own date; among
            // equal amounts the latest date comes first.
            OleDbDataReader reader = CreatePersonCommand("SELECT TOP 1 [داده های مالی فاکتور فروش].[مبلغ فاکتور] AS [بزرگترین], [فاکتور فروش].[تاریخ فاکتور] AS [مقدار] FROM ([داده های مالی فاکتور فروش] INNER JOIN [فاکتور فروش] ON [داده های مالی فاکتور فروش].[شماره فاکتور] = [فاکتور فروش].[شماره فاکتور]) WHERE ((([فاکتور فروش].[شماره شخص خریدار])=?)) ORDER BY [داده های مالی فاکتور فروش].[مبلغ فاکتور] DESC, [فاکتور فروش].[تاریخ فاکتور] DESC;").ExecuteReader();
            // A returned row may still carry a null amount, hence the DBNull check instead of
            // relying on Read alone.
            if (reader.Read() && reader["بزرگترین"] != DBNull.Value)
            {
                pBuy = double.Parse(reader["بزرگترین"].ToString());
                backDate = (DateTime)reader["مقدار"];
            }
            // Each reader is closed before the next command runs on the same shared connection.
            reader.Close();

            // Largest purchase where this person is the seller, with ties again broken by the
            // latest date.
            reader = CreatePersonCommand("SELECT TOP 1 [داده های مالی خرید].[مبلغ کل در فاکتور] AS [بزرگترین نتیجه], [خرید].[تاریخ خرید] AS [مقدار] FROM ([داده های مالی خرید] INNER JOIN [خرید] ON [داده های مالی خرید].[شماره خرید] = [خرید].[شماره خرید]) WHERE ((([خرید].[شماره شخص فروشنده])=?)) ORDER BY [داده های مالی خرید].[مبلغ کل در فاکتور] DESC, [خرید].[تاریخ خرید] DESC;").ExecuteReader();
            if (reader.Read() && reader["بزرگترین نتیجه"] != DBNull.Value)
            {
                pActual = double.Parse(reader["بزرگترین نتیجه"].ToString());
                actualDate = (DateTime)reader["مقدار"];
            }
            reader.Close();

            // Largest sales return where the person is the buyer.
            reader = CreatePersonCommand("SELECT TOP 1 [داده های مالی فاکتور برگشت از فروش].[مبلغ در فاکتور] AS [بزرگترین], [فاکتور برگشت از فروش].[تاریخ فاکتور] AS [مقدار] FROM [داده های مالی فاکتور برگشت از فروش] INNER JOIN [فاکتور برگشت از فروش] ON [داده های مالی فاکتور برگشت از فروش].[شماره فاکتور] = [فاکتور برگشت از فروش].[شماره فاکتور] WHERE ((([فاکتور برگشت از فروش].[شماره شخص خریدار])=?)) ORDER BY [داده های مالی فاکتور برگشت از فروش].[مبلغ در فاکتور] DESC, [فاکتور برگشت از فروش].[تاریخ فاکتور] DESC;").ExecuteReader();
            if (reader.Read() && reader["بزرگترین"] != DBNull.Value)
            {
                pDis = double.Parse(reader["بزرگترین"].ToString());
                disDate = (DateTime)reader["مقدار"];
            }
            reader.Close();

            // Largest purchase return where the person is the seller.
            reader = CreatePersonCommand("SELECT TOP 1 [داده های مالی فاکتور برگشت از خرید].[مبلغ در فاکتور] AS [بزرگترین نتیجه], [فاکتور برگشت از خرید].[تاریخ فاکتور] AS [مقدار] FROM ([فاکتور برگشت از خرید] INNER JOIN [داده های مالی فاکتور برگشت از خرید] ON [فاکتور برگشت از خرید].[شماره فاکتور] = [داده های مالی فاکتور برگشت از خرید].[شماره فاکتور]) WHERE ((([فاکتور برگشت از خرید].[شماره شخص فروشنده])=?)) ORDER BY [داده های مالی فاکتور برگشت از خرید].[مبلغ در فاکتور] DESC, [فاکتور برگشت از خرید].[تاریخ فاکتور] DESC;").ExecuteReader();
            if (reader.Read() && reader["بزرگترین نتیجه"] != DBNull.Value)
            {
                psell_amount = double.Parse(reader["بزرگترین نتیجه"].ToString());
                psell_amountDate = (DateTime)reader["مقدار"];
            }
            reader.Close();

            // Closed once all four readers are done; the row building below uses no database
            // access.
            DataHelper.MainConnection.Close();

            // A text stays empty when its query found nothing, leaving the description cell blank
            // next to the ThereIsNothing amount.
            string text = "", actualText = "", disText = "", psell_amountText = "";
            // Sales maximum labelled with AppStrings.Sell, and the purchase maximum below with
            // AppStrings.Buy.
            if (pBuy != -1)
            {
                text = @"بالاترین فاکتور " + AppStrings.Sell + " در " + PersianDateHelper.FormatDateByLanguage(backDate) + "\n\r";
            }

            if (pActual != -1)
            {
                actualText = @"بالاترین فاکتور " + AppStrings.Buy + " در " + PersianDateHelper.FormatDateByLanguage(actualDate) + "\n\r";
            }

            if (pDis != -1)
            {
                disText = @"بالاترین فاکتور " + AppStrings.SellBack + " در " + PersianDateHelper.FormatDateByLanguage(disDate) + "\n\r";
            }

            if (psell_amount != -1)
            {
                psell_amountText = @"بالاترین فاکتور " + AppStrings.BuyBack + " در " + PersianDateHelper.FormatDateByLanguage(psell_amountDate);
            }

            // This fixed order gives the list its row order, and the third argument picks the
            // formatting rule in AddToListView: 1 for the balance, 2 to 5 for the four maxima.
            AddToListView("", pSell, 1);
            AddToListView(text, pBuy, 2);
            AddToListView(actualText, pActual, 3);
            AddToListView(disText, pDis, 4);
            AddToListView(psell_amountText, psell_amount, 5);
        }

        /// <summary>
        /// Builds one two-cell row, description then amount, and chooses its background colour; s
        /// is the description, d the amount and i the row kind.
        /// </summary>
        private void AddToListView(string s, double d, int i)
        {
            Color back = Color.White;

            // The description starts as s and is replaced only for the balance row.
            string[] items = { s, null };
            switch (i)
            {
                case 1:
                    // The sign of the balance sets label and colour, and a negative value is
                    // flipped so the cell shows a magnitude. For example, -2500 becomes 2500 on
                    // pink with the AppStrings.Buy label, while 0 gets AppStrings.Hisab on white.
                    if (d < 0)
                    {
                        items[0] = AppStrings.Buy;
                        back = Color.Pink;
                        d *= -1;
                    }
                    else if (d == 0)
                    {
                        items[0] = AppStrings.Hisab;
                    }
                    else if (d > 0)
                    {
                        items[0] = AppStrings.Sell1;
                        back = Color.LightGreen;
                    }
                    items[1] = Utils.ToNumberStringList(d, true);
                    break;
                case 2:
                    // -1 is the no-row sentinel from the Load handler, so a person with no
                    // purchases, for example, gets AppStrings.ThereIsNothing instead of a number.
                    if (d == -1)
                    {
                        items[1] = AppStrings.ThereIsNothing;
                    }
                    else
                    {
                        items[1] = Utils.ToNumberStringList(d, true);
                    }
                    break;
                case 3:
                    if (d == -1)
                    {
                        items[1] = AppStrings.ThereIsNothing;
                    }
                    else
                    {
                        items[1] = Utils.ToNumberStringList(d, true);
                    }
                    break;
                case 4:
                    if (d == -1)
                    {
                        items[1] = AppStrings.ThereIsNothing;
                    }
                    else
                    {
                        items[1] = Utils.ToNumberStringList(d, true);
                    }
                    break;
                case 5:
                    if (d == -1)
                    {
                        items[1] = AppStrings.ThereIsNothing;
                    }
                    else
                    {
                        items[1] = Utils.ToNumberStringList(d, true);
                    }
                    break;
            }
            // The first string becomes the item text and the second its subitem, matching the two
            // columns.
            ListViewItem item = new ListViewItem(items);
            item.BackColor = back;
            listView1.Items.Add(item);
        }

        /// <summary>
        /// Fires even when the list has focus, because KeyPreview is set in InitializeComponent.
        /// </summary>
        private void ShowPersonForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Designer layout: the list fills the form with two columns, and Load and KeyDown are
        /// wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShowPersonForm));
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            SuspendLayout();
            // 
            // listView1
            // 
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            listView1.Dock = DockStyle.Fill;
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.HideSelection = false;
            listView1.Location = new Point(0, 0);
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.RightToLeftLayout = true;
            listView1.Size = new Size(484, 211);
            listView1.TabIndex = 31;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "توضیحات";
            columnHeader1.Width = 330;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "مبلغ";
            columnHeader2.Width = 120;
            // 
            // ShowPersonForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 211);
            Controls.Add(listView1);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(500, 250);
            Name = "ShowPersonForm";
            Text = "گزارش تراز حساب";
            Load += new EventHandler(ShowPersonForm_Load);
            KeyDown += new KeyEventHandler(ShowPersonForm_KeyDown);
            ResumeLayout(false);
        }
        #endregion
    }
}
