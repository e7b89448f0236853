/*
 * Shows, in a read-only list, the sale and purchase prices recorded for one factor, each with a
 * profit figure. The constructor stores the factor id. When the form loads, ShowPriceForm_Load
 * reads at most one FexPrice row for each price code from 1 to 5 for that id, keeping a price and
 * a profit equal to price minus cost of price. It then closes the shared connection and passes six
 * rows to AddPriceRow in two colour groups. Pressing Escape closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using DataAccess;
using DateFormat;

namespace EasyAccounting.Factor
{
	public class ShowPriceForm : LocalForm
    {
		/// <summary>
		/// Factor id used in the WHERE clause of all five price queries; it is set once in the
		/// constructor and read only when the form loads.
		/// </summary>
		private int factorId;
		private IContainer components;
		private ListView listViewPrices;
		private ColumnHeader columnTitle;
		private ColumnHeader columnPrice;
		private ColumnHeader columnProfit;

		public ShowPriceForm(int id)
			: base()
		{
			// The controls must exist first, because the font setup and list view formatting on
			// the next lines work on them.
			InitializeComponent();

            ControlTools.SetFormFont(this);
            Utils.EditListViewCurrency(ref listViewPrices);

			this.factorId = id;
		}
		private void ShowPriceForm_Load(object sender, EventArgs e)
		{
            // Sale values start at 0, so a missing code 1 row still shows formatted zeros. The
            // purchase values below start at -1, which AddPriceRow treats as no price.
            double sasSalePrice = 0;
            double sasSaleProfit = 0;
            double whiteSalePrice = 0;
            double whiteSaleProfit = 0;

            double buyPrice1 = -1;
            double buyProfit1 = -1;
            double buyPrice2 = -1;
            double buyProfit2 = -1;

            double askBuyPrice = -1;
            double askBuyProfit = -1;
            double iranianBuyPrice = -1;
            double iranianBuyProfit = -1;

            // Today is only a placeholder: a date is added to a buy title only when its price row
            // was found.
            DateTime buyDate1 = DateTime.Today;
            DateTime buyDate2 = DateTime.Today;

            Utils.OpenConnection();

            // Only the first matching row is read. For example, Fx_AllPrice 1500, FxPrice_Price
            // 1200 and FxPrice_CostOfPrice 1000 give a shown price of 1500 and a profit of 200.
            // The white sale price is taken from FxPrice_PriceSoil rather than Fx_AllPrice. Each
            // reader is closed before the next command runs on the same connection.
            OleDbDataReader reader = new OleDbCommand("SELECT * FROM FexPrice WHERE PriceCode = 1 AND Fx_Id = " + this.factorId.ToString(), DataHelper.MainConnection).ExecuteReader();
            if (reader.Read())
            {
                //قیمت دوره اس ای اس
                sasSalePrice = double.Parse(reader["Fx_AllPrice"].ToString());

                //فاصله بین سود و بهاء تمام شده
                sasSaleProfit = double.Parse(reader["FxPrice_Price"].ToString()) - double.Parse(reader["FxPrice_CostOfPrice"].ToString());

                //قیمت دوره سفید
                whiteSalePrice = double.Parse(reader["FxPrice_PriceSoil"].ToString());

                //فاصله بین سود و بهاء تمام شده
                whiteSaleProfit = double.Parse(reader["FxPrice_PriceSoil"].ToString()) - double.Parse(reader["FxPrice_CostOfPriceSoil"].ToString());
            }
            reader.Close();

            // Rows are sorted by FxPrice_State in ascending order and only the first is used, so
            // the lowest state supplies the price, the profit and the date shown in the title.
            reader = new OleDbCommand("SELECT * FROM FexPrice WHERE PriceCode = 2 AND Fx_Id = " + this.factorId.ToString() + " ORDER BY FxPrice_State ASC", DataHelper.MainConnection).ExecuteReader();
            if (reader.Read())
            {
                buyPrice1 = double.Parse(reader["Fx_AllPrice"].ToString());

                //فاصله بین سود و بهاء تمام شده
                buyProfit1 = double.Parse(reader["FxPrice_Price"].ToString()) - double.Parse(reader["FxPrice_CostOfPrice"].ToString());
                // This date is shown in brackets in the first buy title.
                buyDate1 = (DateTime)reader["FxPrice_StateDate"];
            }
            reader.Close();

            // Same lookup as code 2, for the second buy row, which appears in the pink group.
            reader = new OleDbCommand("SELECT * FROM FexPrice WHERE PriceCode = 3 AND Fx_Id = " + this.factorId.ToString() + " ORDER BY FxPrice_State ASC", DataHelper.MainConnection).ExecuteReader();
            if (reader.Read())
            {
                buyPrice2 = double.Parse(reader["Fx_AllPrice"].ToString());

                //فاصله بین سود و بهاء تمام شده
                buyProfit2 = double.Parse(reader["FxPrice_Price"].ToString()) - double.Parse(reader["FxPrice_CostOfPrice"].ToString());
                buyDate2 = (DateTime)reader["FxPrice_StateDate"];
            }
            reader.Close();

            // For codes 4 and 5, a row whose Fx_AllPrice is empty leaves both values at -1, the
            // same as a missing row. The shown price comes from Fx_AllPrice, as for codes 1 to 3.
            reader = new OleDbCommand("SELECT * FROM FexPrice WHERE PriceCode = 4 AND Fx_Id = " + this.factorId.ToString(), DataHelper.MainConnection).ExecuteReader();
            if (reader.Read())
            {
                if (reader["Fx_AllPrice"].ToString() != "")
                {
                    askBuyPrice = double.Parse(reader["Fx_AllPrice"].ToString());

                    //فاصله بین سود و بهاء تمام شده
                    askBuyProfit = double.Parse(reader["FxPrice_Price"].ToString()) - double.Parse(reader["FxPrice_CostOfPrice"].ToString());
                }
            }
            reader.Close();

            reader = new OleDbCommand("SELECT * FROM FexPrice WHERE PriceCode = 5 AND Fx_Id = " + this.factorId.ToString(), DataHelper.MainConnection).ExecuteReader();
            if (reader.Read())
            {
                if (reader["Fx_AllPrice"].ToString() != "")
                {
                    iranianBuyPrice = double.Parse(reader["Fx_AllPrice"].ToString());

                    //فاصله بین سود و بهاء تمام شده
                    iranianBuyProfit = double.Parse(reader["FxPrice_Price"].ToString()) - double.Parse(reader["FxPrice_CostOfPrice"].ToString());
                }
            }
            reader.Close();

            // The connection is closed once all five readers are done; the rows are then built
            // from the local values only.
            DataHelper.MainConnection.Close();

            string buyTitle1 = "قیمت خرید 1";
            // This is the same -1 sentinel that AddPriceRow checks, so a missing row gets neither
            // a date nor formatted numbers.
            if (buyPrice1 != -1)
            { 
                buyTitle1 += " [" + PersianDateHelper.FormatDateByLanguage(buyDate1) + "]"; 
            }

            string buyTitle2 = "قیمت خرید 2"; 
            if (buyPrice2 != -1)
            {
                buyTitle2 += " [" + PersianDateHelper.FormatDateByLanguage(buyDate2) + "]"; 
            }

            // Rows appear in the order of these calls: the three group 1 rows first, then the
            // three group 2 rows.
            AddPriceRow("قیمت فروش اس ای اس", sasSalePrice, sasSaleProfit, 1);
            AddPriceRow(buyTitle1, buyPrice1, buyProfit1, 1);
            AddPriceRow("قیمت خرید اسک", askBuyPrice, askBuyProfit, 1);

            AddPriceRow("قیمت فروش سفید", whiteSalePrice, whiteSaleProfit, 2);
            AddPriceRow(buyTitle2, buyPrice2, buyProfit2, 2);
            AddPriceRow("قیمت خرید ایرانی", iranianBuyPrice, iranianBuyProfit, 2);
		}
		/// <summary>
		/// Builds one three-cell row (title, price, profit) and adds it at the end of the list.
		/// Group 2 rows are pink; group 1, and any other group value, stay light green.
		/// </summary>
		private void AddPriceRow(string title, double price, double profit, int group)
		{
            Color rowColor = Color.LightGreen;

            if (group == 2)
            {
                rowColor = Color.Pink;
            }

            string[] cells = new string[3];
            cells[0] = title;
            // A price of exactly -1 shows "0" in both value cells instead of a formatted number.
            // Profit is not checked separately.
            if (price == -1)
            {
                cells[1] = "0";
                cells[2] = "0";
            }
            else
            {
                // Price and profit go through the same formatter with the same flag, so both cells
                // use one number style.
                cells[1] = Utils.ToNumberStringList(price, true);
                cells[2] = Utils.ToNumberStringList(profit, true);
            }

            ListViewItem item = new ListViewItem(cells);

            item.BackColor = rowColor;

            listViewPrices.Items.Add(item);
		}
		private void ShowPriceForm_KeyDown(object sender, KeyEventArgs e)
		{
            // KeyPreview, set in InitializeComponent, lets the form receive Escape even while the
            // list view has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
		}
		/// <summary>
		/// Releases the designer components when disposing, then lets the base form finish its own
		/// cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the docked three-column details list and wires the Load and KeyDown handlers.
		/// Without the Load wiring, no prices would be read.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ShowPriceForm));
			this.listViewPrices = new ListView();
			this.columnTitle = new ColumnHeader();
			this.columnPrice = new ColumnHeader();
			this.columnProfit = new ColumnHeader();
			this.SuspendLayout();
			// 
			// listViewPrices
			// 
			this.listViewPrices.Columns.AddRange(new ColumnHeader[] {
				this.columnTitle,
				this.columnPrice,
				this.columnProfit});
			this.listViewPrices.Dock = DockStyle.Fill;
			this.listViewPrices.FullRowSelect = true;
			this.listViewPrices.GridLines = true;
			this.listViewPrices.HideSelection = false;
			this.listViewPrices.Location = new Point(0, 0);
			this.listViewPrices.MultiSelect = false;
			this.listViewPrices.Name = "listViewPrices";
			this.listViewPrices.RightToLeftLayout = true;
			this.listViewPrices.Size = new Size(484, 211);
			this.listViewPrices.TabIndex = 31;
			this.listViewPrices.UseCompatibleStateImageBehavior = false;
			this.listViewPrices.View = View.Details;
			// 
			// columnTitle
			// 
			this.columnTitle.Text = "Title";
			this.columnTitle.Width = 210;
			// 
			// columnPrice
			// 
			this.columnPrice.Text = "Price";
			this.columnPrice.Width = 120;
			// 
			// columnProfit
			// 
			this.columnProfit.Text = "Profit";
			this.columnProfit.Width = 120;
			// 
			// ShowPriceForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(484, 211);
			this.Controls.Add(this.listViewPrices);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(500, 250);
			this.Name = "ShowPriceForm";
			this.Text = "Prices";
			this.Load += new EventHandler(this.ShowPriceForm_Load);
			this.KeyDown += new KeyEventHandler(this.ShowPriceForm_KeyDown);
			this.ResumeLayout(false);
		}
	}
}
