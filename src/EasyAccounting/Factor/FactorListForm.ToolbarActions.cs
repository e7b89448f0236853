using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using App.Records;
using DataAccess;
using DateFormat;
using Strings;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace EasyAccounting.Factor
{
    public partial class FactorListForm : LocalForm
    {
        /// <summary>
        /// The Tag (the field of the invoice source) of the column captioned title, or "" when no
        /// column has that caption.
        /// </summary>
        private string GetColumnTag(string title)
        {
            foreach (ColumnHeader column in ResultListView.Columns)
            {
                if (column.Text == title)
                {
                    return column.Tag.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// The field that fills the column captioned title: the column's Tag.
        /// </summary>
        private string GetColumnField(string title)
        {
            return GetColumnTag(title);
        }

        /// <summary>
        /// The invoices of this list's type, with the customer's name as the account name.
        /// </summary>
        private string BuildTableSource()
        {
            return "(SELECT Factors.*, tblCusts.StfName AS LedgerName FROM Factors LEFT OUTER JOIN tblCusts ON Factors.CustID = tblCusts.CustID WHERE Factors.FactorKind = ?)";
        }

        /// <summary>
        /// The invoices of this list's type, for the editions that keep no accounts.
        /// </summary>
        private string BuildFactorTableSource()
        {
            return "(SELECT * FROM Factors WHERE FactorKind = ?)";
        }

        /// <summary>
        /// Shows the loaded rows that hold the search text in any cell. The total and the count
        /// keep describing the whole loaded set.
        /// </summary>
        private void ApplySearchFilter()
        {
            ResultListView.Items.Clear();
            string searchText = PersianDateHelper.NormalizePersianText(SearchBox.Text);
            foreach (ListViewItem item in LoadedItems)
            {
                for (int i = 0; i < item.SubItems.Count; i++)
                {
                    if (PersianDateHelper.NormalizePersianText(item.SubItems[i].Text).Contains(searchText))
                    {
                        ResultListView.Items.Add(item);
                        break;
                    }
                }
            }
        }

        private void SearchBox_TextChanged(object sender, EventArgs e)
        {
            ApplySearchFilter();
        }

        /// <summary>
        /// A reload drops the selection and disables the buttons; a selected row enables them again.
        /// </summary>
        private void ResultListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool selected = ResultListView.SelectedItems.Count > 0;
            DeleteButton.Enabled = ViewButton.Enabled = EditButton.Enabled = CopyButton.Enabled = printButton.Enabled = selected;
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            LoadFactorList();
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!UserAccess.GetFromTag(accessTag).HasAccess(AccessRules.Add, true)) return;
            new SellAddForm(docType, 0).ShowDialog();
            LoadFactorList();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            if (ResultListView.SelectedItems.Count == 0) return;
            if (!currentAccess.HasAccess(AccessRules.Edit, true)) return;
            new SellAddForm(docType, (int)ResultListView.SelectedItems[0].Tag).ShowDialog();
            LoadFactorList();
        }

        /// <summary>
        /// Deletes the selected invoices with their rows and their payments (with their receipt or
        /// payment documents).
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (!currentAccess.HasAccess(AccessRules.Delete, true)) return;
            if (MessageBoxFa.Show("آیا از حذف فاکتورهای انتخاب شده اطمینان دارید؟", this.Text, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) != MBFDialogResult.Yes) return;
            Utils.OpenConnection();
            foreach (ListViewItem item in ResultListView.SelectedItems)
            {
                int factorId = (int)item.Tag;
                SellAddForm.DeleteFinanceDocs(docType, factorId);
                OleDbCommand command = new OleDbCommand("DELETE FROM FactorItems WHERE FactorID = ?", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@FactorID", factorId);
                command.ExecuteNonQuery();
                command = new OleDbCommand("DELETE FROM Factors WHERE FactorID = ?", DataHelper.MainConnection);
                command.Parameters.AddWithValue("@FactorID", factorId);
                command.ExecuteNonQuery();
                Finance.FinanceDelete(SellAddForm.FinanceKind(docType), factorId);
            }
            DataHelper.MainConnection.Close();
            LoadFactorList();
        }

        /// <summary>
        /// Saves a copy of the selected invoice and its rows, dated today, under the next number.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            if (!UserAccess.GetFromTag(accessTag).HasAccess(AccessRules.Add, true)) return;
            int factorId = (int)ResultListView.SelectedItems[0].Tag;
            Utils.OpenConnection();
            int newId = DataHelper.GetNextIdentity("Factors", "FactorID");
            OleDbCommand command = new OleDbCommand("INSERT INTO Factors (FactorID, FactorKind, FactorNo, DocDate, DocType, CustID, FactorDesc, FactorSumPrice, FactorSumDiscount, FactorSumTax, FactorSumAll, UserID) SELECT ?, FactorKind, ?, ?, DocType, CustID, FactorDesc, FactorSumPrice, FactorSumDiscount, FactorSumTax, FactorSumAll, ? FROM Factors WHERE FactorID = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@NewID", newId);
            command.Parameters.AddWithValue("@FactorNo", SellAddForm.NextFactorNo(docType));
            command.Parameters.AddWithValue("@DocDate", DateTime.Today);
            command.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
            command.Parameters.AddWithValue("@FactorID", factorId);
            command.ExecuteNonQuery();
            command = new OleDbCommand("INSERT INTO FactorItems (FactorID, RowNo, ProductID, ProductName, Quantity, Fee, RowSum, Discount, Charges, Rate, RowSubSum) SELECT ?, RowNo, ProductID, ProductName, Quantity, Fee, RowSum, Discount, Charges, Rate, RowSubSum FROM FactorItems WHERE FactorID = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@NewID", newId);
            command.Parameters.AddWithValue("@FactorID", factorId);
            command.ExecuteNonQuery();
            DataHelper.MainConnection.Close();
            LoadFactorList();
        }

        /// <summary>
        /// Prints the selected invoice: its page, built by the invoice builder, goes to the
        /// browser, which opens the print dialog once it has the page.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            WebBrowser browser = new WebBrowser();
            browser.DocumentCompleted += (s, a) => browser.ShowPrintDialog();
            browser.DocumentText = BuildPrintHtml((int)ResultListView.SelectedItems[0].Tag);
        }

        /// <summary>
        /// The A4 page of an invoice: its rows (row, product, count, fee, sum, in the builder's
        /// column names) and its number, date, customer and totals.
        /// </summary>
        private string BuildPrintHtml(int factorId)
        {
            List<string> columns = new List<string> { StringLookup.Lookup(14414), StringLookup.Lookup(14382), StringLookup.Lookup(14444), StringLookup.Lookup(14470), StringLookup.Lookup(14612) + CurrencyLabel.Currency + StringLookup.Lookup(14230) };
            List<string[]> rows = new List<string[]>();
            List<string> labels = new List<string> { "شماره فاکتور", "تاریخ", "خریدار", "جمع کل", "تخفیف", "مالیات و عوارض", "مبلغ قابل پرداخت" };
            List<string> values = new List<string>();
            double count = 0;
            Utils.OpenConnection();
            OleDbCommand command = new OleDbCommand("SELECT * FROM FactorItems WHERE FactorID = ? ORDER BY RowNo", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@FactorID", factorId);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                rows.Add(new string[] { reader["RowNo"].ToString(), reader["ProductName"].ToString(), reader["Quantity"].ToString(), Utils.ToNumberString((double)reader["Fee"]), Utils.ToNumberString((double)reader["RowSum"]) });
                count += (double)reader["Quantity"];
            }
            reader.Close();
            command = new OleDbCommand("SELECT Factors.*, tblCusts.StfName FROM Factors LEFT OUTER JOIN tblCusts ON Factors.CustID = tblCusts.CustID WHERE FactorID = ?", DataHelper.MainConnection);
            command.Parameters.AddWithValue("@FactorID", factorId);
            reader = command.ExecuteReader();
            if (reader.Read())
            {
                values.Add(reader["FactorNo"].ToString());
                values.Add(PersianDateHelper.FormatDateByLanguage((DateTime)reader["DocDate"]));
                values.Add(reader["StfName"].ToString());
                values.Add(Utils.ToNumberString((double)reader["FactorSumPrice"]));
                values.Add(Utils.ToNumberString((double)reader["FactorSumDiscount"], false));
                values.Add(Utils.ToNumberString((double)reader["FactorSumTax"], false));
                values.Add(Utils.ToNumberString((double)reader["FactorSumAll"]));
            }
            reader.Close();
            DataHelper.MainConnection.Close();
            while (labels.Count < 18)
            {
                labels.Add("");
                values.Add("");
            }
            values[9] = count.ToString();
            return InvoiceTextBuilder.BuildInvoiceText3(this.Text, columns, rows, true, labels, values, "");
        }

        /// <summary>
        /// Saves the listed invoices, as the list shows them, to an Excel file.
        /// </summary>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel|*.xlsx", FileName = this.Text };
            if (dialog.ShowDialog() != DialogResult.OK) return;
            List<string> headers = new List<string>();
            foreach (ColumnHeader column in ResultListView.Columns)
            {
                headers.Add(column.Text);
            }
            List<string[]> data = new List<string[]>();
            foreach (ListViewItem item in ResultListView.Items)
            {
                string[] cells = new string[item.SubItems.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = item.SubItems[i].Text;
                }
                data.Add(cells);
            }
            Utils.ExportExcel(dialog.FileName, headers, data);
        }
    }
}
