/*
 * Builds an HTML table fragment of stock lines and their totals from the
 * F_ListByStockRoomWithAmount view. BuildReport first picks a TOP query and a filter by kind. It
 * reads each row into a RecordRow and derives gross, net and percentage values, then formats every
 * line into string cells in a fixed column order. A second query sums the invoice group for the
 * same number, and its results plus the line sums fill an index-addressed totals list. The
 * settings in ValdaLor.Code.Utils.DisplayData, together with IsHolidayName tests on totals
 * entries, decide which header, line and summary cells are written and how wide the spanning cells
 * are.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace App.Records
{
    partial class InvoiceTextBuilder : PrintFormatting.ReceiptFormatter
    {
        /// <summary>
        /// Returns markup built from two reads of MainConnection. number is both the row limit of
        /// the first select and the UnitCount value that the second select groups on, and kind
        /// picks the filter. The returned text holds a header row, one row per line and an optional
        /// summary row. It ends with closing TBODY and TABLE tags that this method never opens.
        /// </summary>
        public static string BuildReport(int number, int kind)
        {
            // columns fixes the position of each cell: cells[j] and row[j] below belong to
            // columns[j], and the header and line loops decide a column's visibility by comparing
            // its name.
            List<string> columns = new List<string>();
            // Each entry is one formatted line holding exactly columns.Count strings.
            List<string[]> rows = new List<string[]>();
            // Filled with fifteen strings after the lines are summed, and read afterwards by fixed
            // index.
            List<string> totals = new List<string>();
            columns.Add("R");
            columns.Add("ProductCode");
            columns.Add("Name");
            columns.Add("Count");
            columns.Add("Unit");
            columns.Add("Amount");
            columns.Add("Discount");
            columns.Add("NetValue");
            columns.Add("TotalText");
            columns.Add("Duration");
            columns.Add("FactorType");
            // The tax column's name comes from the display settings, so the loops match it by
            // comparing to the same TaxText value, not to a literal.
            columns.Add(ValdaLor.Code.Utils.DisplayData.TaxText);
            // The last column name includes the currency label, and the later checks rebuild the
            // same concatenation to match it.
            columns.Add("ExtraAmount" + ValdaLor.Controls.CurrencyLabel.Currency);
            string query = "";
            string source = "";
            // Only kinds 1, 2, 3 and 19 set the query and filter. Any other kind leaves both
            // empty, and the reader below then has no select to run.
            if (kind == 1)
            {
                // Kind 1 lists up to number rows with a negative Count. For number 5 the command
                // reads "select top 5 * from F_ListByStockRoomWithAmount where (...Count<0)".
                query = "select top " + number.ToString();
                source = "where (((F_ListByStockRoomWithAmount.Count)<0))";
            }
            else if (kind == 2)
            {
                // Kinds 2 and 3 wrap the same TOP select in a derived table named alf. query opens
                // a parenthesis that source closes, and the two kinds differ only in the sign test
                // on Count.
                query = "select * from ( select top " + number.ToString();
                source = "where (((F_ListByStockRoomWithAmount.Count)<0))) as alf";
            }
            else if (kind == 3)
            {
                // Kind 3 keeps rows whose Count is above zero, the opposite sign to kind 2.
                query = "select * from ( select top " + number.ToString();
                source = "where (((F_ListByStockRoomWithAmount.Count)>0))) as alf";
            }
            else if (kind == 19)
            {
                // Kind 19 filters on Amount instead of Count, and it is the only kind whose
                // Description is read from the Serial column below.
                query = "select top " + number.ToString();
                source = "where (((F_ListByStockRoomWithAmount.Amount)>0))";
            }
            // Filled by the read loop and used only by the formatting loop, after the reader is
            // closed.
            List<RecordRow> items = new List<RecordRow>();
            // The rows are read from the stock view with the kind's filter.
            OleDbDataReader reader = new OleDbCommand(query + " * from F_ListByStockRoomWithAmount " + source, DataAccess.DataHelper.MainConnection).ExecuteReader();
            // Each row becomes one RecordRow. Numeric columns go through ToString and then
            // int.Parse or double.Parse with the current culture. A database null prints as an
            // empty string, so the parse throws and ends the method.
            while (reader.Read())
            {
                RecordRow item = new RecordRow();
                // Id, shown in the ProductCode column, comes from UnitUsedCount.
                item.Id = int.Parse(reader["UnitUsedCount"].ToString());
                // Description is used here only as an input to the display name, and kind 19
                // supplies the serial value in its place.
                if (kind == 19)
                {
                    item.Description = reader["Serial"].ToString();
                }
                else
                {
                    item.Description = reader["Code"].ToString();
                }
                item.Name = reader["Text"].ToString();
                item.Title = reader["Name"].ToString();
                // Both barcodes are trimmed before BuildDisplayName combines them with the code
                // and the names, so padding in the stored values does not reach the displayed
                // name.
                item.Address = reader["Barcode"].ToString().Trim();
                item.Phone = reader["BuyBarcode"].ToString().Trim();
                item.DisplayName = Products.ProductNameBuilder.BuildDisplayName(item.Description, item.Title, item.Name, item.Address, item.Phone);
                // Notes holds the unit title. It fills the Unit cell and is the value compared
                // when checking that all lines share one unit.
                item.Notes = reader["UnitUsedTitle"].ToString();
                // The RecordRow fields carry other names here: Price is the Count column, Quantity
                // the UnitPrice, Total the Added amount and Length the Discount. Every derived
                // value below builds on this mapping.
                item.Price = double.Parse(reader["Count"].ToString());
                item.Quantity = double.Parse(reader["UnitPrice"].ToString());
                item.Total = double.Parse(reader["Added"].ToString());
                item.Length = double.Parse(reader["Discount"].ToString());
                // Height is gross, count times unit price. Score is gross less the added amount,
                // and Rating adds the discount back. Discount is the added amount as a percent of
                // gross, and Width is the discount as a percent of Score. For count 4, unit price
                // 250, added 100 and discount 30: Height 1000, Score 900, Rating 930, Discount 10,
                // Width about 3.33.
                item.Height = item.Price * item.Quantity;
                item.Score = item.Height - item.Total;
                item.Rating = item.Height - item.Total + item.Length;
                // These are double divisions, so a zero Height or Score yields infinity or NaN,
                // not an exception. The percentage strings built from them are appended only when
                // Total or Length is positive.
                item.Discount = (item.Total * 100.0) / item.Height;
                item.Width = (item.Length * 100.0) / item.Score;
                // Tax and Weight start at zero, so a line whose count is not positive keeps them
                // at 0 instead of dividing by that count.
                item.Tax = 0.0;
                item.Weight = 0.0;
                if (item.Price > 0.0)
                {
                    // Tax spreads the added amount over the count, and Weight is the unit price
                    // less that share. With the numbers above, Tax is 100/4 = 25 and Weight is 250
                    // - 25 = 225.
                    item.Tax = item.Total / item.Price;
                    item.Weight = item.Quantity - item.Tax;
                }
                // Region and Status are suffixes appended to cells later. They stay empty unless
                // ShowPercent is 2.
                item.Region = "";
                item.Status = "";
                if (ValdaLor.Code.Utils.DisplayData.ShowPercent == 2)
                {
                    // Region shows the added share of gross, e.g. " (10%)" for the example line,
                    // and only when something was added. Status does the same for the discount
                    // share of Score, and only when there is a discount.
                    if (item.Total > 0.0)
                    {
                        item.Region = " (" + ValdaLor.Code.Utils.ToNumberString(item.Discount, false) + "%)";
                    }
                    if (item.Length > 0.0)
                    {
                        item.Status = " (" + ValdaLor.Code.Utils.ToNumberString(item.Width, false) + "%)";
                    }
                }
                items.Add(item);
            }
            // Both commands share MainConnection, so the first reader is closed before the summary
            // command below executes.
            reader.Close();
            // Running sums over the lines feed totals[3] and totals 9 to 14. Totals 4 to 6 come
            // from the second query instead.
            double totalCount = 0.0;
            double totalGross = 0.0;
            double totalAdded = 0.0;
            double totalAfterAdded = 0.0;
            double totalDiscount = 0.0;
            double totalNet = 0.0;
            // sameUnit starts true and turns false once a line's unit title differs from the first
            // line's. firstItem marks when that first title still has to be captured.
            bool sameUnit = true;
            bool firstItem = true;
            string firstUnit = "";
            // Formats every item into one cells array and adds its values to the sums. With no
            // items the loop does not run, all sums stay 0 and sameUnit stays true.
            for (int i = 0; i < items.Count; i++)
            {
                string[] cells = new string[columns.Count];
                // The R column is a 1-based running row number, not a value from the database.
                cells[0] = (i + 1).ToString();
                cells[1] = items[i].Id.ToString();
                cells[2] = items[i].DisplayName;
                // The count cell passes false to ToNumberString, while the amount cells pass true.
                // totals uses the same split: false for the count sum, true for the others.
                cells[3] = ValdaLor.Code.Utils.ToNumberString(items[i].Price, false);
                cells[4] = items[i].Notes;
                cells[5] = ValdaLor.Code.Utils.ToNumberString(items[i].Quantity, true);
                // The Discount column shows the per-unit added share, and the Duration column
                // shows the line's added amount. Both carry the Region suffix, while the tax
                // column carries Status.
                cells[6] = ValdaLor.Code.Utils.ToNumberString(items[i].Tax, true) + items[i].Region;
                cells[7] = ValdaLor.Code.Utils.ToNumberString(items[i].Weight, true);
                cells[8] = ValdaLor.Code.Utils.ToNumberString(items[i].Height, true);
                cells[9] = ValdaLor.Code.Utils.ToNumberString(items[i].Total, true) + items[i].Region;
                cells[10] = ValdaLor.Code.Utils.ToNumberString(items[i].Score, true);
                cells[11] = ValdaLor.Code.Utils.ToNumberString(items[i].Length, true) + items[i].Status;
                cells[12] = ValdaLor.Code.Utils.ToNumberString(items[i].Rating, true);
                // Each sum pairs with a cell. Price goes with Count, Height with TotalText, Total
                // with Duration, Score with FactorType, Length with the tax column and Rating with
                // the currency column.
                totalCount += items[i].Price;
                totalGross += items[i].Height;
                totalAdded += items[i].Total;
                totalAfterAdded += items[i].Score;
                totalDiscount += items[i].Length;
                totalNet += items[i].Rating;
                if (firstItem)
                {
                    firstUnit = items[i].Notes;
                    firstItem = false;
                }
                if (firstUnit != items[i].Notes)
                {
                    sameUnit = false;
                }
                // row is an element-by-element copy of cells in the same order, so rows[k][l]
                // always lines up with columns[l].
                int index = 0;
                string[] row = new string[columns.Count];
                for (int j = 0; j < columns.Count; j++)
                {
                    row[index] = cells[j];
                    index++;
                }
                rows.Add(row);
            }
            // When lines have more than one unit title, the count sum is reset to 0. For unit
            // titles A, A, B the check fails on the third line and totals[9] becomes 0.
            if (!sameUnit)
            {
                totalCount = 0.0;
            }
            // Groups the whole view by UnitCount and keeps the group equal to number, so neither
            // the kind filter nor TOP applies here. It returns the sale amount as the sum of Count
            // times UnitPrice, together with the added and discount sums.
            query = " select SUM([Count]*[UnitPrice])  as SaleAmount ,sum([Added])  as TotalAdded ,sum([Discount])  as TotalDiscount from F_ListByStockRoomWithAmount GROUP BY [UnitCount] HAVING [UnitCount]=" + number.ToString();
            reader = new OleDbCommand(query, DataAccess.DataHelper.MainConnection).ExecuteReader();
            // The result of Read is not examined. A UnitCount group must exist for number, and its
            // sums must be non-null, for the three parses to get a value.
            reader.Read();
            double invoiceAdded = double.Parse(reader["TotalAdded"].ToString());
            double invoiceDiscount = double.Parse(reader["TotalDiscount"].ToString());
            double saleAmount = double.Parse(reader["SaleAmount"].ToString());
            // The invoice total is sale plus added minus discount. With sale 1000, added 100 and
            // discount 30 it is 1070.
            double invoiceTotal = saleAmount + invoiceAdded - invoiceDiscount;
            reader.Close();
            string addedPercent = "";
            string discountPercent = "";
            if (ValdaLor.Code.Utils.DisplayData.ShowPercent == 2)
            {
                double addedRate = 0.0;
                if (invoiceAdded != 0.0)
                {
                    // The added rate is taken against the final total, so the example gives
                    // 100*100/1070, about 9.35%.
                    addedRate = (invoiceAdded * 100.0) / invoiceTotal;
                    addedPercent = " (" + ValdaLor.Code.Utils.ToNumberString(addedRate, false) + "%)";
                }
                double discountRate = 0.0;
                if (invoiceDiscount != 0.0)
                {
                    // The discount rate divides by the total minus the added amount, 970 in the
                    // example, which gives about 3.09%. Each rate is computed only when its amount
                    // is non-zero.
                    discountRate = (invoiceDiscount * 100.0) / (invoiceTotal - invoiceAdded);
                    discountPercent = " (" + ValdaLor.Code.Utils.ToNumberString(discountRate, false) + "%)";
                }
            }
            // The totals list is read later only by index, so its order is fixed. 3 holds the net
            // line total, 4 the invoice added, 5 the invoice discount and 6 the invoice total. 9
            // holds the count, 10 the gross, 11 the line added and 12 the line added plus invoice
            // added. 13 holds the after-added total and 14 the line discount. Indexes 0–2, 7 and 8
            // are placeholders.
            totals.Add("");
            totals.Add("");
            totals.Add("");
            totals.Add(ValdaLor.Code.Utils.ToNumberString(totalNet, true));
            totals.Add(ValdaLor.Code.Utils.ToNumberString(invoiceAdded, true) + addedPercent);
            totals.Add(ValdaLor.Code.Utils.ToNumberString(invoiceDiscount, true) + discountPercent);
            totals.Add(ValdaLor.Code.Utils.ToNumberString(invoiceTotal, true));
            totals.Add("");
            totals.Add("");
            totals.Add(ValdaLor.Code.Utils.ToNumberString(totalCount, false));
            totals.Add(ValdaLor.Code.Utils.ToNumberString(totalGross, true));
            totals.Add(ValdaLor.Code.Utils.ToNumberString(totalAdded, true));
            totals.Add(ValdaLor.Code.Utils.ToNumberString(totalAdded + invoiceAdded, true));
            totals.Add(ValdaLor.Code.Utils.ToNumberString(totalAfterAdded, true));
            totals.Add(ValdaLor.Code.Utils.ToNumberString(totalDiscount, true));
            // The builder receives the header row, one row per line, the optional summary row and
            // the closing tags, appended in that order.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<TR>");
            ValdaLor.Code.DisplayInfo displayData = ValdaLor.Code.Utils.DisplayData;
            // placeA is the colSpan given to the Name header and line cells. It starts at 1 and
            // grows for each optional column that is left out, so Name takes up their width. Each
            // test here is the negation of the test that shows that column below. For example,
            // hiding only ProductCode and Unit, with every other test keeping its column, gives
            // placeA 3.
            byte placeA = 1;
            if (displayData.FactorRow != 2)
            {
                placeA += 1;
            }
            if (displayData.FactorProductCode != 2)
            {
                placeA += 1;
            }
            if (displayData.FactorCount != 2)
            {
                placeA += 1;
            }
            if (displayData.FactorUnit != 2)
            {
                placeA += 1;
            }
            if (displayData.FactorAmountFi != 2)
            {
                placeA += 1;
            }
            // The TotalText column is dropped when FactorStartTime is not 2, or when IsHolidayName
            // holds for both totals[11] and totals[14]. This matches the show test in both loops.
            if ((displayData.FactorStartTime != 2) || (DateFormat.PersianDateHelper.IsHolidayName(totals[11]) && DateFormat.PersianDateHelper.IsHolidayName(totals[14])))
            {
                placeA += 1;
            }
            if ((displayData.FactorServiceFi != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
            {
                placeA += 1;
            }
            // Within each FactorA4 group the extra width is 2. The group's FactorType column and
            // its partner column (Duration, Discount or NetValue) are shown or left out together.
            // A FactorA4 outside 2 to 7 adds nothing.
            if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
            {
                if ((displayData.FactorEndTime != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                {
                    placeA += 2;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
            {
                if ((displayData.DiscountUnit != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                {
                    placeA += 2;
                }
            }
            else if ((ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7) && ((displayData.ShopPrice != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11])))
            {
                placeA += 2;
            }
            // Writes one header cell per visible column, with the column name passed through
            // FormatNumberByLanguage as its text. A column with no matching branch, or whose
            // condition fails, gets no cell at all rather than an empty one.
            foreach (string column in columns)
            {
                // R and ProductCode are written only when their setting equals 2. Throughout this
                // method a setting of 2 shows its column, and any other value hides it.
                if (column == "R")
                {
                    if (displayData.FactorRow == 2)
                    {
                        stringBuilder.Append("<TD style=\"border-bottom:  #000000 .25pt solid\" align=\"center\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                    }
                }
                else if (column == "ProductCode")
                {
                    if (displayData.FactorProductCode == 2)
                    {
                        stringBuilder.Append("<TD style=\"border-bottom:  #000000 .25pt solid\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                    }
                }
                else if (column == "Name" || column == "UnitPrice" || column == "NetPrice" || column == "PlaceA5")
                {
                    // Name is written whatever the settings and carries the placeA span.
                    stringBuilder.Append("<TD style=\"border-bottom:  #000000 .25pt solid\" colSpan=" + placeA + "><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                }
                else if (column == "Count" || column == "Hours")
                {
                    if (displayData.FactorCount == 2)
                    {
                        stringBuilder.Append("<TD style=\"border-bottom:  #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                    }
                }
                else if (column == "Unit")
                {
                    if (displayData.FactorUnit == 2)
                    {
                        stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                    }
                }
                else if (column == "Amount")
                {
                    if (displayData.FactorAmountFi == 2)
                    {
                        stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                    }
                }
                else if (column == "TotalText")
                {
                    if ((displayData.FactorStartTime == 2) && (!DateFormat.PersianDateHelper.IsHolidayName(totals[11]) || !DateFormat.PersianDateHelper.IsHolidayName(totals[14])))
                    {
                        stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                    }
                }
                else
                {
                    // The remaining names are split by FactorA4. Inside the 2/5 group Duration is
                    // handled and the loop continues. In any other group, Duration passes through
                    // the following tests without matching and gets no cell. Discount and NetValue
                    // behave the same way for the 3/6 and 4/7 groups.
                    if (column == "Duration" || column == "ExtraAmount")
                    {
                        if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                        {
                            if ((displayData.FactorEndTime != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                            {
                                continue;
                            }
                            stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                            continue;
                        }
                    }
                    if (column == "Discount")
                    {
                        if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                        {
                            if ((displayData.DiscountUnit != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                            {
                                continue;
                            }
                            stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                            continue;
                        }
                    }
                    if (column == "NetValue")
                    {
                        if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
                        {
                            if ((displayData.ShopPrice != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                            {
                                continue;
                            }
                            stringBuilder.Append("<TD style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                            continue;
                        }
                    }
                    // FactorType is shown under the same condition as its group's partner column,
                    // which keeps the pair in step with the 2 added to placeA.
                    if (column == "FactorType")
                    {
                        if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                        {
                            if ((displayData.FactorEndTime == 2) && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                            {
                                stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                            }
                        }
                        else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                        {
                            if ((displayData.DiscountUnit == 2) && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                            {
                                stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                            }
                        }
                        else if ((ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7) && (displayData.ShopPrice == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11])))
                        {
                            stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                        }
                    }
                    else if (column == ValdaLor.Code.Utils.DisplayData.TaxText)
                    {
                        // The tax column depends on FactorServiceFi and on totals[14], the line
                        // discount sum, and not on FactorA4.
                        if ((displayData.FactorServiceFi == 2) && !DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
                        {
                            stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                        }
                    }
                    else if (column == "ExtraAmount" + ValdaLor.Controls.CurrencyLabel.Currency)
                    {
                        // The currency-suffixed column is written under every combination of
                        // settings.
                        stringBuilder.Append("<TD style=\"border-bottom: #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(column) + "</span></TD>");
                    }
                }
            }
            // This ends the header row, whose cells match a row's cells one for one.
            stringBuilder.Append("</TR>");
            // Writes one TR per line using the same column tests as the header, so each line has
            // the header's cell count. rows[0].Length equals columns.Count. With no rows the outer
            // loop does not run, so rows[0] is never read.
            for (int k = 0; k < rows.Count; k++)
            {
                stringBuilder.Append("<TR>");
                for (int l = 0; l < rows[0].Length; l++)
                {
                    if (columns[l] == "R")
                    {
                        if (displayData.FactorRow == 2)
                        {
                            stringBuilder.Append("<TD align=center style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                        }
                    }
                    else if (columns[l] == "ProductCode")
                    {
                        if (displayData.FactorProductCode == 2)
                        {
                            stringBuilder.Append("<TD align=center style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                        }
                    }
                    else if (columns[l] == "Name" || columns[l] == "UnitPrice" || columns[l] == "NetPrice" || columns[l] == "PlaceA5")
                    {
                        // Name cells again take colSpan placeA, so the line cells stay aligned
                        // under the header's Name cell.
                        stringBuilder.Append("<TD  style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" colSpan=" + placeA + "><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                    }
                    else if (columns[l] == "Count" || columns[l] == "Hours")
                    {
                        if (displayData.FactorCount == 2)
                        {
                            stringBuilder.Append("<TD  style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                        }
                    }
                    else if (columns[l] == "Unit")
                    {
                        if (displayData.FactorUnit == 2)
                        {
                            stringBuilder.Append("<TD style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                        }
                    }
                    else if (columns[l] == "Amount")
                    {
                        if (displayData.FactorAmountFi == 2)
                        {
                            stringBuilder.Append("<TD  style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                        }
                    }
                    else if (columns[l] == "TotalText")
                    {
                        if ((displayData.FactorStartTime == 2) && (!DateFormat.PersianDateHelper.IsHolidayName(totals[11]) || !DateFormat.PersianDateHelper.IsHolidayName(totals[14])))
                        {
                            stringBuilder.Append("<TD  style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                        }
                    }
                    else
                    {
                        // These branches and continue statements mirror the header loop. A change
                        // to one visibility test has to be made in both loops and in the placeA
                        // and summarySpan sums.
                        if (columns[l] == "Duration" || columns[l] == "ExtraAmount")
                        {
                            if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                            {
                                if ((displayData.FactorEndTime != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                                {
                                    continue;
                                }
                                stringBuilder.Append("<TD style=\"border-bottom:  #000000 .25pt solid\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                                continue;
                            }
                        }
                        if (columns[l] == "Discount")
                        {
                            if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                            {
                                if ((displayData.DiscountUnit != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                                {
                                    continue;
                                }
                                stringBuilder.Append("<TD  style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" nowrap><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                                continue;
                            }
                        }
                        if (columns[l] == "NetValue")
                        {
                            if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
                            {
                                if ((displayData.ShopPrice != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                                {
                                    continue;
                                }
                                stringBuilder.Append("<TD style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                                continue;
                            }
                        }
                        if (columns[l] == "FactorType")
                        {
                            if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                            {
                                if (displayData.FactorEndTime == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                                {
                                    stringBuilder.Append("<TD style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                                }
                            }
                            else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                            {
                                if (displayData.DiscountUnit == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                                {
                                    stringBuilder.Append("<TD style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                                }
                            }
                            else if ((ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7) && (displayData.ShopPrice == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11])))
                            {
                                stringBuilder.Append("<TD align=center style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                            }
                        }
                        else if (columns[l] == ValdaLor.Code.Utils.DisplayData.TaxText)
                        {
                            if (displayData.FactorServiceFi == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
                            {
                                stringBuilder.Append("<TD align=\"left\" style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\"><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                            }
                        }
                        else if (columns[l] == "ExtraAmount" + ValdaLor.Controls.CurrencyLabel.Currency)
                        {
                            stringBuilder.Append("<TD style=\"BORDER-TOP-STYLE: none;BORDER-RIGHT-STYLE: none; BORDER-LEFT-STYLE: none; BORDER-BOTTOM-STYLE: none\" ><span style=\"font-size: 9pt\">" + DateFormat.PersianDateHelper.FormatNumberByLanguage(rows[k][l]) + "</span></TD>");
                        }
                    }
                }
                stringBuilder.Append("</TR>");
            }
            // The summary row is written when any checked totals entry passes its IsHolidayName
            // test, under the same settings that show its column. The entries checked are the
            // invoice added and discount entries, the count sum, the line discount sum and the
            // line added sum.
            bool showSummary = false;
            if (!DateFormat.PersianDateHelper.IsHolidayName(totals[4]))
            {
                showSummary = true;
            }
            if (!DateFormat.PersianDateHelper.IsHolidayName(totals[5]))
            {
                showSummary = true;
            }
            if (displayData.FactorCount == 2 && displayData.FactorDuration == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[9]))
            {
                showSummary = true;
            }
            if (displayData.FactorServiceFi == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
            {
                showSummary = true;
            }
            if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
            {
                if (displayData.FactorEndTime == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                {
                    showSummary = true;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
            {
                if (displayData.DiscountUnit == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                {
                    showSummary = true;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
            {
                if (displayData.ShopPrice == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                {
                    showSummary = true;
                }
            }
            // summarySpan is the colSpan of the first summary cell. It starts at 3 and adds room
            // for hidden columns, in two different ways depending on whether the count total is
            // printed.
            if (showSummary)
            {
                int summarySpan = 3;
                // When the count total is not printed, the span grows by a fixed 3 for the 2/5
                // group or 4 for the 3/6 and 4/7 groups. Otherwise, a hidden Unit column, a hidden
                // Amount column and, for 3/6 and 4/7, a hidden partner column each add one.
                if (displayData.FactorCount != 2 || displayData.FactorDuration != 2 || DateFormat.PersianDateHelper.IsHolidayName(totals[9]))
                {
                    if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                    {
                        summarySpan += 3;
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                    {
                        summarySpan += 4;
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
                    {
                        summarySpan += 4;
                    }
                }
                else
                {
                    if (displayData.FactorUnit != 2)
                    {
                        summarySpan++;
                    }
                    if (displayData.FactorAmountFi != 2)
                    {
                        summarySpan++;
                    }
                    if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                    {
                        if ((displayData.DiscountUnit != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                        {
                            summarySpan++;
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
                    {
                        if ((displayData.ShopPrice != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                        {
                            summarySpan++;
                        }
                    }
                }
                // && binds tighter than ||, so the test reads: FactorStartTime not 2, or
                // IsHolidayName holds for both totals[11] and totals[14]. This is the same as the
                // TotalText test used for placeA.
                if ((displayData.FactorStartTime != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]) && DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
                {
                    summarySpan++;
                }
                if ((displayData.FactorServiceFi != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
                {
                    summarySpan++;
                }
                // The group tail adds 2 for the 2/5 group but only 1 for the other groups when the
                // partner column is hidden. Example: FactorA4 2, count total printed and every
                // other test showing its column gives summarySpan 3.
                if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                {
                    if ((displayData.FactorEndTime != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                    {
                        summarySpan += 2;
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                {
                    if ((displayData.DiscountUnit != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                    {
                        summarySpan++;
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
                {
                    if ((displayData.ShopPrice != 2) || DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                    {
                        summarySpan++;
                    }
                }
                // The summary row opens with a double top border, followed by a right-aligned cell
                // spanning summarySpan columns.
                stringBuilder.Append("<TR style=\"BORDER-TOP-STYLE: double;BORDER-RIGHT-STYLE: none;BORDER-LEFT-STYLE: none;BORDER-BOTTOM-STYLE: none\">");
                stringBuilder.Append("<TD align=right  colSpan=\"" + summarySpan + "\"" + "><span style=\"font-size: 9pt\">");
                // The count sum is printed only when FactorCount and FactorDuration are both 2 and
                // IsHolidayName is false for totals[9]. After it, the group's settings decide how
                // many empty TD cells pad the row: none, one or two, depending on which of Unit,
                // Amount and the partner column are shown.
                if (displayData.FactorCount == 2 && displayData.FactorDuration == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[9]))
                {
                    stringBuilder.Append("جمع کل : " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[9]) + " ");
                    if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                    {
                        if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2)
                        {
                            stringBuilder.Append("");
                        }
                        else if (displayData.FactorUnit == 2 || displayData.FactorAmountFi == 2)
                        {
                            stringBuilder.Append("<TD></TD>");
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                    {
                        if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 && displayData.DiscountUnit == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                        {
                            stringBuilder.Append("");
                        }
                        else if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 || (displayData.FactorUnit == 2 && displayData.DiscountUnit == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]) || displayData.FactorAmountFi == 2 && displayData.DiscountUnit == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11])))
                        {
                            stringBuilder.Append("<TD></TD><TD></TD>");
                        }
                        else if (displayData.FactorUnit == 2 || displayData.FactorAmountFi == 2 || displayData.DiscountUnit == 2)
                        {
                            stringBuilder.Append("<TD></TD>");
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
                    {
                        if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 && displayData.ShopPrice == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                        {
                            stringBuilder.Append("");
                        }
                        else if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 || (displayData.FactorUnit == 2 && displayData.ShopPrice == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]) || displayData.FactorAmountFi == 2 && displayData.ShopPrice == 2 && !DateFormat.PersianDateHelper.IsHolidayName(totals[11])))
                        {
                            stringBuilder.Append("<TD></TD><TD></TD>");
                        }
                        else if (displayData.FactorUnit == 2 || displayData.FactorAmountFi == 2 || displayData.ShopPrice == 2)
                        {
                            stringBuilder.Append("<TD></TD>");
                        }
                    }
                }
                // The start-time cell prints totals[10], the gross sum, under the same condition
                // that shows the TotalText column.
                if (displayData.FactorStartTime == 2)
                {
                    if (!DateFormat.PersianDateHelper.IsHolidayName(totals[11]) || !DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
                    {
                        stringBuilder.Append("<TD apple=\"\" align=\"left\">زمان تخمین زده شده : " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[10]) + " ");
                    }
                }
                // The 2/5 group writes two cells, totals[11] and totals[13], while the 3/6 and 4/7
                // groups write only totals[13]. All of them require IsHolidayName to be false for
                // totals[11].
                if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 2 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 5)
                {
                    if ((displayData.FactorEndTime == 2) && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                    {
                        stringBuilder.Append("<TD>مدت شارژ بدو : " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[11]) + "</span></TD>");
                        stringBuilder.Append("<TD arej=\"\" align=\"left\">خاتمه شارژ : " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[13]) + "");
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 6)
                {
                    if ((displayData.DiscountUnit == 2) && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                    {
                        stringBuilder.Append("<TD arej=\"\" align=\"left\">خاتمه شارژ : " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[13]) + "</span></TD>");
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 || ValdaLor.Code.Utils.DisplayData.FactorA4 == 7)
                {
                    if ((displayData.ShopPrice == 2) && !DateFormat.PersianDateHelper.IsHolidayName(totals[11]))
                    {
                        stringBuilder.Append("<TD str=\"\" align=\"left\">خاتمه شارژ : " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[13]) + "</span></TD>");
                    }
                }
                // When the tax column is shown, its summary cell prints totals[14], the line
                // discount sum.
                if ((displayData.FactorServiceFi == 2) && !DateFormat.PersianDateHelper.IsHolidayName(totals[14]))
                {
                    stringBuilder.Append("<TD arej=\"\" align=\"left\">خاتمه شارژ : " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[14]) + "");
                }
                // The last summary cell holds totals[3], the sum of Rating over all lines,
                // followed by a line break.
                stringBuilder.Append("<TD colSpan=\"\">" + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[3]) + " ");
                stringBuilder.Append("<br>");
            }
            // These two cells are written whether or not the summary row was opened, each when
            // IsHolidayName is false for its entry. totals[4] is the invoice added sum with its
            // optional rate, and totals[5] is the invoice discount sum labelled with TaxText.
            if (!DateFormat.PersianDateHelper.IsHolidayName(totals[4]))
            {
                stringBuilder.Append("<TD>جمع مبلغ فاکتور : " + ValdaLor.Controls.CurrencyLabel.Currency + " " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[4]) + "");
            }
            if (!DateFormat.PersianDateHelper.IsHolidayName(totals[5]))
            {
                stringBuilder.Append("<TD>" + ValdaLor.Code.Utils.DisplayData.TaxText + " (" + ValdaLor.Controls.CurrencyLabel.Currency + ") " + DateFormat.PersianDateHelper.FormatNumberForDisplaySlash(totals[5]) + "");
            }
            // The payable amount is always written: the invoice total, totals[6].
            stringBuilder.Append("<TD>مبلغ قابل پرداخت : " + ValdaLor.Controls.CurrencyLabel.Currency + " " + DateFormat.PersianDateHelper.FormatNumberByLanguage(totals[6]) + "");
            // The closing tags end the last open cell and row, then the table body and the table,
            // which this method does not open.
            stringBuilder.Append("</TD></TR></TBODY></TABLE>");
            // The result is built only after both readers are closed. An exception from a parse or
            // a reader leaves no partial text returned.
            return stringBuilder.ToString();
        }
    }
}
