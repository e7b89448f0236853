/*
 * Fills the invoice list from the database for the chosen date range and document filter, building
 * one row per invoice record and summing its grand totals. LoadFactorList opens the connection,
 * builds the query and its parameters, then walks the reader and writes each column's cell by
 * matching the column caption. It then resets the selection-dependent buttons and the search-limit
 * label, and reapplies the search text and column sizing. The three Build helpers turn the
 * pre-invoice columns of a record into status text. That text depends on the list's document type,
 * held in the docType field.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using ValdaLor.Controls;
using ValdaLor.Classes;
using ValdaLor.Forms;
using ValdaLor.Plugins;
using ValdaLor.Code;
using EasyAccounting.Classes;
using EasyAccounting.InventoryManagement;
using AppShell;
using DateFormat;
using Constants = ValdaLor.Classes.Constants;

namespace EasyAccounting.Factor
{
    public partial class FactorListForm : LocalForm
    {
        private void LoadFactorList()
        {
            DateTime? startDate = StartDatePicker.Value;
            DateTime? endDate = EndDatePicker.Value;
            // The list stays hidden while its items are rebuilt and is shown again once every row
            // and label is set.
            ResultListView.Visible = false;

            ResultListView.Items.Clear();

            // LoadedItems receives the same item objects as the list view, so after this reload it
            // holds every row read, even when a search filter then narrows the view.
            LoadedItems.Clear();

            // Index 0 lists every document, with no DocType condition. Index 1 selects confirmed
            // documents and index 2 selects waiting ones.
            string docTypeFilter = "";
            if (DocumentFilterBox.SelectedIndex == 1)
            {
                docTypeFilter = CsIB.DocType.FactorConfirm;
            }
            else if (DocumentFilterBox.SelectedIndex == 2)
            {
                docTypeFilter = CsIB.DocType.FactorWait;
            }
            // TotalAmount is summed again from FactorSumAll of each row read, so it must start at
            // zero on every reload.
            TotalAmount = 0;

            Utils.OpenConnection();
            // With the first filter entry no condition is added, so docTypeFilter is not used for
            // it.
            string docTypeCondition = DocumentFilterBox.SelectedIndex == 0 ? "" : " where DocType = '" + docTypeFilter + "'";
            string query = @"select * from " + BuildTableSource() + docTypeCondition + BuildSortExpression();

            // These three software variants read from the invoice-specific table source; all
            // others keep the general source built just above.
            if (AppSetup.CurrentSoftware == Constants.Softwares.Factor || AppSetup.CurrentSoftware == Constants.Softwares.Asset || AppSetup.CurrentSoftware == Constants.Softwares.Taxpayer)
            {
                query = @"select * from " + BuildFactorTableSource() + docTypeCondition + BuildSortExpression();
            }

            OleDbCommand command = Utils.GetDateCmd(query, "DocDate", startDate, endDate);
            // The table source's placeholder, the list's kind, comes before the dates.
            command.Parameters.Insert(0, new OleDbParameter { Value = (int)docType });
            // Each reader row becomes one list item. Its cells follow the list's current columns,
            // not the record's field order.
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                string priceShareText = "";
                string discountShareText = "";
                string discount2ShareText = "";
                string taxShareText = "";
                // Percent shares are computed only when ShowPercent is 2. For any other setting
                // all four share texts stay empty, so no cell gets a suffix.
                if (Utils.DisplayData.ShowPercent == 2)
                {
                    double sumPrice = double.Parse(reader["FactorSumPrice"].ToString());
                    double sumDiscount = double.Parse(reader["FactorSumDiscount"].ToString());
                    // The base adds the addition to price less discount: price 1000, discount 100
                    // and addition 50 give 950, so the price share is 1000*100/950, about 105.26%.
                    double baseAmount = double.Parse(reader["FactorSumAddition"].ToString()) + sumPrice - sumDiscount;

                    double pricePercent = 0;
                    if (sumPrice != 0)
                    {
                        pricePercent = sumPrice * 100 / baseAmount;
                        priceShareText = "(" + Utils.ToNumberString(pricePercent, false) + "%)";
                    }

                    double discountPercent = 0;
                    if (sumDiscount != 0)
                    {
                        // The discount is taken against the total without the addition, price
                        // less discount, as the invoice print takes it: price 1000 and discount 100
                        // give 100*100/900, about 11.11%.
                        discountPercent = sumDiscount * 100 / (sumPrice - sumDiscount);
                        discountShareText = "(" + Utils.ToNumberString(discountPercent, false) + "%)";
                    }

                    double sumDiscount2 = double.Parse(reader["FactorSumDiscount2"].ToString());
                    double sumTax = double.Parse(reader["FactorSumTax"].ToString());
                    double sumAll = double.Parse(reader["FactorSumAll"].ToString());

                    double discount2Percent = 0;
                    if (sumDiscount2 != 0)
                    { 
                        // The second discount is taken against the grand total: 50 against a
                        // FactorSumAll of 1000 gives 5%.
                        discount2Percent = sumDiscount2 * 100 / sumAll;
                        discount2ShareText = "(" + Utils.ToNumberString(discount2Percent, false) + "%)";
                    }
                    double taxPercent = 0;
                    if (sumTax != 0)
                    {
                        // Tax is taken against the grand total less the second discount: tax 90,
                        // total 1000 and second discount 100 give 90*100/900, 10%.
                        taxPercent = sumTax * 100 / (sumAll - sumDiscount2);
                        taxShareText = "(" + Utils.ToNumberString(taxPercent, false) + "%)";
                    }


                }

                // Each column's cell is written at the column's own position: a column that hits
                // continue stays empty, and no later value moves under another heading.
                int cellIndex = 0;
                string[] cells = new string[ResultListView.Columns.Count];
                for (int i = 0; i < ResultListView.Columns.Count; i++)
                {
                    // cellIndex restarts at the column's index on each pass, so its increments
                    // never carry over to the next column.
                    cellIndex = i;

                    string columnTitle = ResultListView.Columns[i].Text;
                    // A caption with a bracketed suffix is matched by its text before the bracket:
                    // "Amount (USD)" becomes "Amount".
                    if (columnTitle.Contains("("))
                    {
                        int bracketIndex = columnTitle.IndexOf('(');
                        columnTitle = columnTitle.Substring(0, bracketIndex).Trim();
                    }

                    // The field name looked up from the trimmed caption is the reader column used
                    // by most cases below.
                    string fieldName = GetColumnField(columnTitle);
                    switch (columnTitle)
                    {
                        case ("مبلغ سند"):
                        case ("Amount"):
                        case ("FactorSumPrice"):
                            {
                                cells[cellIndex++] = reader[fieldName].ToString();
                                break;
                            }

                        case ("DocDate"):
                        case ("FactorDate"):
                            {
                                // The stored date is read as text, parsed back into a DateTime and
                                // written in the format for the current language.
                                cells[cellIndex++] = PersianDateHelper.FormatDateByLanguage(DateTime.Parse(reader[fieldName].ToString()));
                                break;
                            }

                        case ("تخفیف"):
                        case ("Discount"):
                        case ("FactorSumDiscount"):
                            {

                                cells[cellIndex++] = Utils.ToNumberStringList(double.Parse(reader[fieldName].ToString()), true);
                                break;
                            }
                        case ("تخفیف فاکتور"):
                        case ("FactorDiscount"):
                            {

                                // The invoice discount cell carries the second-discount share
                                // computed above.
                                cells[cellIndex++] = Utils.ToNumberStringList(double.Parse(reader[fieldName].ToString()), true) + discount2ShareText;
                                break;
                            }
                        case ("تخفیف اقلام"):
                        case ("FactorDiscount2"):
                            {

                                // This column's cell carries the tax share computed above.
                                cells[cellIndex++] = Utils.ToNumberStringList(double.Parse(reader[fieldName].ToString()), true) + taxShareText;
                                break;
                            }
                        case ("افزایش"):
                        case ("Addition"):
                        case ("FactorAddition"):
                            {

                                // The addition cell carries the price share computed above.
                                cells[cellIndex++] = Utils.ToNumberStringList(double.Parse(reader[fieldName].ToString()), true) + priceShareText;
                                break;
                            }
                        case ("کسر از فاکتور"):
                        case ("FactorReduction"):
                            {

                                // This column's cell carries the first-discount share computed
                                // above.
                                cells[cellIndex++] = Utils.ToNumberStringList(double.Parse(reader[fieldName].ToString()), true) + discountShareText;
                                break;
                            }
                        case ("توضیحات"):
                        case ("DocDesc"):
                        case ("FactorDesc"):
                            {
                                // Line breaks are removed so a long description stays on the row's
                                // single line.
                                cells[cellIndex++] = reader[fieldName].ToString().Replace(Environment.NewLine, "");
                                break;
                            }
                        case ("شماره سند"):
                        case ("FactorNo"):
                        case ("DocNo"):
                            {
                                if (AppSetup.CurrentSoftware == Constants.Softwares.Factor || AppSetup.CurrentSoftware == Constants.Softwares.Taxpayer || docType == DocTypes.PreSellFactor)
                                {
                                    // continue moves to the next column without writing a cell, so
                                    // for these software variants and PreSellFactor the number
                                    // column stays empty.
                                    continue;
                                }

                                // These pre-invoice fields are read only for the software variants
                                // and document types that reach this point.
                                int preFactorNo = int.Parse(reader["PreFactorNo"].ToString());
                                double preFactorPrice = double.Parse(reader["PreFactorPrice"].ToString());
                                double preFactorPrice1 = double.Parse(reader["PreFactorPrice1"].ToString());
                                int preFactorCurrency = int.Parse(reader["PreFactorCurrency"].ToString());
                                string preFactorRate = reader["PreFactorRate"].ToString();
                                // A record that has a pre-invoice count, or whose
                                // FactorSumAddition text is exactly "0", is described from its
                                // pre-invoice fields. Any other record is described from the text
                                // of its FactorNo.
                                if (preFactorNo > 0 || reader["FactorSumAddition"].ToString() == "0")
                                {
                                    cells[cellIndex++] = BuildQuantityText(preFactorNo, preFactorPrice, preFactorPrice1, preFactorCurrency, preFactorRate);
                                }
                                else
                                {
                                    cells[cellIndex++] = BuildStateText(reader["FactorNo"].ToString());
                                }
                                break;
                            }

                        case ("نام حساب"):
                        case ("LedgerName"):
                        case ("AccountName"):
                            {
                                // For any software other than AccountingPlus and AS, the account
                                // name cell is left empty.
                                if (AppSetup.CurrentSoftware != Constants.Softwares.AccountingPlus && AppSetup.CurrentSoftware != Constants.Softwares.AS)
                                    continue;

                                // Only a record whose name field equals Item131 gets a cell, and
                                // that cell shows a dashed line in place of the name. Every other
                                // record leaves the cell empty.
                                if (reader[fieldName].ToString() != Internal.Text.Item131)
                                    continue;

                                cells[cellIndex++] = "-------------------";
                                break;
                            }

                        default:
                            {
                                var taxPercentTitle = Utils.DisplayData.TaxText + "%";
                                var taxTitle = Utils.DisplayData.TaxText;

                                // The tax percent caption and the tax caption are checked before
                                // the generic case, so each gets a number format and a share
                                // suffix. Any other caption falls through to the raw field text.
                                if (columnTitle == taxPercentTitle)
                                {
                                    cells[cellIndex++] = Utils.ToNumberStringList(double.Parse(reader[fieldName].ToString()), true) + taxShareText;
                                }
                                if (columnTitle == taxTitle)
                                {
                                    cells[cellIndex++] = Utils.ToNumberStringList(double.Parse(reader[fieldName].ToString()), true) + discountShareText;
                                }
                                // A caption that the list's type gave its column (the constructor's
                                // reference and tax captions) shows the field of the column's Tag.
                                if (columnTitle != taxPercentTitle && columnTitle != taxTitle)
                                {
                                    cells[cellIndex++] = reader[fieldName].ToString();
                                }
                                break;
                            }
                    }
                }

                ListViewItem item = new ListViewItem(cells);
                // The row's Tag keeps the record's FactorID as an int, so code handling the row
                // can find the record it came from.
                item.Tag = (int)reader["FactorID"];
                // Only records whose FactorType is true get image 0. The others keep the list's
                // default image.
                if ((bool)reader["FactorType"])
                {
                    item.ImageIndex = 0;
                }
                LoadedItems.Add(item);
                ResultListView.Items.Add(item);

                // The footer total is the sum of FactorSumAll over every row read, including rows
                // a later search filter hides.
                TotalAmount += double.Parse(reader["FactorSumAll"].ToString());
            }
            // The reader is closed before the main connection, since an open reader holds the
            // connection.
            reader.Close();
            DataAccess.DataHelper.MainConnection.Close();

            totalLabel.Text = Internal.Text.Item322 + Utils.ToNumberStringList(TotalAmount, true) + " " + CurrencyLabel.Currency;
            // The count shows the rows now in the list view, which is every row read, because the
            // search filter runs later.
            RecordCountLabel.Text = ResultListView.Items.Count.ToString();

            // A reload drops the selection: the buttons of a selected row wait for the next one.
            // Add, export and refresh need no row and stay as they are.
            LastPageButton.Enabled = JumpPageButton.Enabled = NextPageButton.Enabled = PreviousPageButton.Enabled = DeleteButton.Enabled = FirstPageButton.Enabled = ViewButton.Enabled = EditButton.Enabled = CopyButton.Enabled = printButton.Enabled = ImportButton.Enabled = false;
            ResultListView.Visible = true;

            // A SearchCount of zero turns the limit off. Otherwise the limit label and show-all
            // button appear only when more rows were read than the limit.
            if (Utils.DisplayData.SearchCount > 0 && LoadedItems.Count > Utils.DisplayData.SearchCount)
            {
                SearchLimitLabel.Visible = ShowAllButton.Visible = true;
            }
            else
            {
                SearchLimitLabel.Visible = ShowAllButton.Visible = false;
            }

            if (!string.IsNullOrEmpty(SearchBox.Text))
            {
                ApplySearchFilter();
            }

            // A setting of 2 keeps the current column widths. Any other value sizes the columns to
            // their content after filling.
            if (Utils.DisplayData.AutoSizeList != 2)
            {
                ControlTools.ListAutoSizeColumns(ResultListView);
            }

        }

        /// <summary>
        /// Builds a bracketed suffix from the gap between two prices, returning an empty string
        /// when they are equal. Price 1000 then 1200 gives a gap of +200, shown with Item17 for
        /// sell and return lists and Item18 for the others. Price 1200 then 1000 gives -200, which
        /// is flipped to 200 and shown with Item107 or Item108.
        /// </summary>
        string BuildDifferenceText(double firstAmount, double secondAmount)
        {
            string text = "";
            var difference = secondAmount - firstAmount;
            if (difference > 0)
            {
                if (docType == DocTypes.SellFactor || docType == DocTypes.ReturnFactor)
                {
                    text = " (" + Internal.Word.Item17 + " " + Utils.ToNumberStringList(difference, true) + ")";
                }
                else
                {
                    text = " (" + Internal.Word.Item18 + " " + Utils.ToNumberStringList(difference, true) + ")";
                }
            }
            else if (difference < 0)
            {
                // The sign is dropped here because the chosen word already tells the direction.
                difference *= -1;
                if (docType == DocTypes.SellFactor || docType == DocTypes.ReturnFactor)
                {
                    text = " (" + Internal.Text.Item107 + " " + Utils.ToNumberStringList(difference, true) + ")";
                }
                else
                {
                    text = " (" + Internal.Text.Item108 + " " + Utils.ToNumberStringList(difference, true) + ")";
                }
            }

            return text;
        }

        /// <summary>
        /// Chooses status text from the pre-invoice count. A count of 0 uses a wording picked by
        /// buy/back versus other lists. A count of 1 depends on whether the two prices match and,
        /// when they do, on the currency. A count above 1 only checks whether the prices match. A
        /// negative count returns an empty string.
        /// </summary>
        string BuildQuantityText(int count, double price, double price1, int currency, string rate)
        {
            if (count == 0)
            {
                if (docType == DocTypes.BuyFactor || docType == DocTypes.BackFactor)
                {
                    return Internal.Text.Item90;
                }
                else
                {
                    return Internal.Text.Item109;
                }
            }

            if (count == 1)
            {
                if (price == price1)
                {
                    // With equal prices, the currency selects the text: -1, 0, or a positive
                    // currency shown with its rate. Any currency below -1 gives Item131.
                    if (currency == -1)
                    {
                        return Internal.Text.Item110;
                    }
                    else if (currency == 0)
                    {
                        return Internal.Text.Item111;
                    }
                    else if (currency > 0)
                    {
                        return Internal.Text.Item16 + " " + rate + " " + Internal.Text.Item19;
                    }
                    else
                    {
                        return Internal.Text.Item131;
                    }
                }
                else
                {
                    // When the two prices differ, the difference suffix from BuildDifferenceText
                    // is appended.
                    return Internal.Text.Item110 + BuildDifferenceText(price, price1);
                }
            }

            if (count > 1)
            {
                if (price == price1)
                {
                    return Internal.Text.Item20;
                }
                else
                {
                    return Internal.Text.Item21 + BuildDifferenceText(price, price1);
                }
            }

            return "";
        }

        /// <summary>
        /// Maps a record's FactorNo text to a display text, used when the record has no pre-invoice
        /// count and its addition is not "0". Item146 yields a text chosen by the list type, and
        /// the other three known values each map to one fixed text. Any unmatched value gives an
        /// empty cell.
        /// </summary>
        string BuildStateText(string state)
        {
            if (state == Internal.Text.Item146)
            {
                if (docType == DocTypes.BuyFactor || docType == DocTypes.BackFactor)
                {
                    return Internal.Text.Item90;
                }
                else
                {
                    return Internal.Text.Item109;
                }
            }
            else if (state == Internal.Text.Item131)
            {
                return Internal.Text.Item110;
            }
            else if (state == Internal.Text.Item20)
            {
                return Internal.Text.Item21;
            }
            else if (state == Internal.Text.Item110)
            {
                return Internal.Text.Item17;
            }
            return "";
        }
    }
}
