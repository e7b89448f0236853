/*
 * Turns a receipt title, column names, item rows and parallel label and value lists into one
 * string of markup fragments, shaped by the settings in ValdaLor.Code.Utils.DisplayData.
 * BuildReceipt reads the settings, takes fonts and a fragment o from BuildFishHeader, then appends
 * in a fixed order: the width line, title, number, date and fixed rows, the column header, one
 * body row per item, the totals row, labelled rows, appendix, debt rows, descriptions, signatures,
 * contact line, print date and closing fragments. Cell visibility is counted twice, as
 * widthNameData before the header and as widthLine for the totals caption. Those counts must agree
 * with the tests that actually emit each cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DateFormat;

namespace App.Records
{
    internal partial class InvoiceTextBuilder : PrintFormatting.ReceiptFormatter
    {
        /// <summary>
        /// Builds the full receipt as one string by appending fixed fragments and formatted cells
        /// in a set order. title is printed at the top, columns holds the column names, rows holds one string array per
        /// item row, and labels and values are parallel label and value lists addressed by fixed index. appendix is
        /// inserted as it is between the totals and the debt block.
        /// </summary>
        public static string BuildReceipt(string title, List<string> columns, List<string[]> rows, List<string> labels, List<string> values, string appendix)
        {
            // Most settings are read through the local display. Every FactorRoll test, however,
            // reads ValdaLor.Code.Utils.DisplayData.FactorRoll again at the point of use rather
            // than going through display.
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            // int.Parse throws when FishWidth is null or not a whole number, so a bad setting
            // stops the receipt before any text is built. Example: FishWidth "80" parses to 80 and
            // becomes 74 after the next step.
            int n = int.Parse(display.FishWidth);
            // The adjusted n is used twice. It is the width number and repeat count in the width
            // line below, and it is also the base of the digital-signature width n * 0.4 near the
            // end.
            n -= 6;

            // The starting values of o and fonts are replaced, because C# requires BuildFishHeader
            // to assign both out parameters before it returns. o is appended again in the
            // print-date block and in the closing fragment.
            string o = "";
            // This method reads fonts at indexes 1 to 4. Index 1 is the phone text, 2 the address,
            // 3 headings, captions and totals, and 4 item cells and the repeated width fragment.
            Font[] fonts = new Font[5];
            StringBuilder result = new StringBuilder();
            // The header must be appended first. It is the call that fills fonts and o, and every
            // FormatFontText call below depends on them.
            result.Append(BuildFishHeader(out fonts, out o));
            // n is written once as a number between two fragments and once as the count argument
            // to FormatFontRepeated with the item-row font. Both uses take the value after the six
            // is subtracted.
            result.Append(Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461195702) + n.ToString() + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866755222) + FormatFontRepeated(fonts[4], n) + Strings.StringLookup.Lookup(-1798085353 ^ -1798057739));
            result.Append(Strings.StringLookup.Lookup(-1685063782 ^ -1685110348));
            // The title goes through the number localiser like every other printed value, so any
            // digits in it use the selected language's numerals.
            result.Append(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852453032) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(title)) + Strings.StringLookup.Lookup(1988236148 ^ 1988273782));
            // These fragments are appended whatever the number and date settings are. The rows
            // below them therefore always start from the same surrounding markup.
            result.Append(Strings.StringLookup.Lookup(2018995296 ^ 2019023398));
            result.Append(Strings.StringLookup.Lookup(361801021 ^ 361763603));
            // The invoice number row prints only when FactorNumber is 2. It uses labels[0] as its label
            // and values[0] as its value.
            if (display.FactorNumber == 2)
            {
                // For the number and date rows, 2 means print. Any other value of FactorNumber or
                // FactorDate drops the whole row, including its opening and closing fragments.
                result.Append(Strings.StringLookup.Lookup(-1939163508 ^ -1939210078));
                // Only the label goes through FormatFontText with fonts[3]. values[0] is localised
                // and then appended without font wrapping. labels and values must each have at
                // least one entry when this row prints.
                result.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571481093) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[0])) + PersianDateHelper.FormatNumberByLanguage(values[0]) + Strings.StringLookup.Lookup(-2126235505 ^ -2126213747));
                result.Append(Strings.StringLookup.Lookup(617303486 ^ 617348088));
            }
            // The date row follows the same rule as the number row, using labels[1] and values[1] with
            // FactorDate.
            if (display.FactorDate == 2)
            {
                result.Append(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31022362));
                // As with the number row, values[1] is localised but not font-wrapped. Both lists
                // need at least two entries when FactorDate is 2.
                result.Append(Strings.StringLookup.Lookup(654629713 >> 3 ^ 82240652) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[1])) + PersianDateHelper.FormatNumberByLanguage(values[1]) + Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092748196));
                result.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571565477));
            }
            // The fragments from here on are appended whatever the settings. The always-printed
            // row after them reads labels[2] and values[2], so both lists need at least three
            // entries on every call.
            result.Append(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132657679));
            result.Append(Strings.StringLookup.Lookup(689264228 ^ 689299530));
            // This row is always printed. It pairs labels[2] with values[2].
            result.Append(Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97190789) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[2])) + PersianDateHelper.FormatNumberByLanguage(values[2]) + Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438869));
            // The same lookup key is used again right after the header loop. That fragment
            // therefore separates the fixed rows from the header and the header from the body.
            result.Append(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312067835));
            // widthNameData starts at 1 and gains one for each cell that the settings hide. It is
            // written into the cell for the three column names matched together, in both the
            // header and the body. Example: FactorRow and FactorUnit not 2, the other base
            // settings 2, and FactorRoll 5 gives 1 + 1 + 1 = 3.
            int widthNameData = 1;
            // For the column settings FactorRow, FactorProductCode, FactorCount and FactorUnit, 2
            // shows the cell in the header and body loops. Any other value hides it and adds one
            // here.
            if (display.FactorRow != 2)
            {
                widthNameData++;
            }
            if (display.FactorProductCode != 2)
            {
                widthNameData++;
            }
            if (display.FactorCount != 2)
            {
                widthNameData++;
            }
            if (display.FactorUnit != 2)
            {
                widthNameData++;
            }
            // Only FactorRoll values 2, 3 and 4 add to the count from the amount and extra slots.
            // With any other FactorRoll the header and row loops print no amount cells at all, and
            // nothing more is counted. Example: FactorRow 1, FactorRoll 2, FactorAmountFi 1,
            // FactorStartTime 1 and FactorEndTime 1 gives 1 + 1 + 1 + 1 = 4.
            if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
            {
                if (display.FactorAmountFi != 2)
                {
                    // Under FactorRoll 2 the amount cell counts as hidden in two cases. Either
                    // FactorStartTime is not 2, or IsHolidayName is true for both values[11] and values[14].
                    // This is exactly the negation of the test at the header and row cells, so
                    // keep the two in step.
                    if (display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14]))
                    {
                        widthNameData++;
                    }
                }

                // The second slot under FactorRoll 2 is hidden unless FactorEndTime is 2 and
                // IsHolidayName is false for values[11]. That is the same test that prints the paired
                // cell after the amount column.
                if (display.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(values[11]))
                {
                    // This slot is counted separately from the amount cell. Under FactorRoll 2 the
                    // header prints it from its own column name, not inside the amount cell.
                    widthNameData++;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
            {
                // Under FactorRoll 3 the amount cell counts as hidden when FactorAmountFi is not 2
                // and either DiscountUnit is not 2 or IsHolidayName is true for values[11]. That
                // is the negation of the FactorRoll 3 test that opens the amount cell in the
                // header and body.
                if (display.FactorAmountFi != 2)
                {
                    if (display.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11]))
                    {
                        widthNameData++;
                    }
                }

                // The second FactorRoll 3 slot counts as hidden only when both halves of its
                // header test fail: the start-time half (FactorStartTime with values[11] and
                // values[14]) and the DiscountUnit half with values[11]. Example: FactorStartTime
                // 1 with DiscountUnit 2 and values[11] not a holiday name adds nothing.
                if ((display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14])) && (display.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11])))
                {
                    widthNameData++;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
            {
                // FactorRoll 4 repeats the FactorRoll 3 tally with ShopPrice in place of
                // DiscountUnit. The header and body cells it mirrors read the same substitution.
                if (display.FactorAmountFi != 2)
                {
                    if (display.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                    {
                        widthNameData++;
                    }
                }

                // The nested ifs here add one exactly when both outer and inner tests hold. That
                // is the same as the single combined condition used under FactorRoll 3.
                if (display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14]))
                {
                    if (display.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                    {
                        widthNameData++;
                    }
                }
            }

            // This opens the header row. From here to the next row, cells are emitted in the order
            // of columns, not in a fixed order.
            result.Append(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374610340));
            // Each header cell is chosen by comparing name with looked-up fragments, using ordinal
            // string equality. A name that matches no branch, or matches a branch whose setting
            // hides it, adds nothing to the header.
            foreach (string name in columns)
            {
                // The row-number cell prints only when FactorRow is 2. This matches the extra unit
                // widthNameData gained when it is hidden.
                if (name == Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340838189))
                {
                    if (display.FactorRow == 2)
                    {
                        result.Append(Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31547116) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)) + Strings.StringLookup.Lookup(385232044 ^ 385259950));
                    }
                }
                else if (name == Strings.StringLookup.Lookup(1328762817 ^ 1328772383))
                {
                    if (display.FactorProductCode == 2)
                    {
                        result.Append(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837601418) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)) + Strings.StringLookup.Lookup(-578667607 ^ -578646357));
                    }
                }
                else if (name == Strings.StringLookup.Lookup(-1718308644 ^ -1718318946) || name == Strings.StringLookup.Lookup(1497746464 ^ 1497591638) || name == Strings.StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329654468))
                {
                    result.Append(Strings.StringLookup.Lookup(-710394759 >> 1 ^ -355297734) + widthNameData.ToString() + Strings.StringLookup.Lookup(619731841 ^ 620165137) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)) + Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504815453));
                }
                else if (name == Strings.StringLookup.Lookup(-2126235505 ^ -2126249757))
                {
                    if (display.FactorCount == 2)
                    {
                        result.Append(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303378565) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)) + Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
                    }
                }
                else if (name == Strings.StringLookup.Lookup(689264228 ^ 689270302))
                {
                    if (display.FactorUnit == 2)
                    {
                        result.Append(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415453572) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)) + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564914));
                    }
                }
                else if (name == Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940245359))
                {
                    // The amount header is one merged cell that can hold up to two halves: the
                    // column name when FactorAmountFi is 2, and a fixed caption when the
                    // start-time test holds. The cell is opened only when at least one half will
                    // be written.
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                    {
                        if (display.FactorAmountFi == 2 || display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])))
                        {
                            result.Append(Strings.StringLookup.Lookup(-1338806415 ^ -1338697963));
                            if (display.FactorAmountFi == 2)
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)));
                            }

                            // The separator goes in only when both halves are present. A cell with
                            // a single half therefore has no stray separator before or after it.
                            if (display.FactorAmountFi == 2 && display.FactorStartTime == 2)
                            {
                                if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                {
                                    result.Append(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727279496));
                                }
                            }

                            if (display.FactorStartTime == 2)
                            {
                                if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                {
                                    // The second half of the header shows a fixed caption rather
                                    // than a name from columns. The row loop fills it from a
                                    // neighbouring column of the row.
                                    result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(1906049854 ^ 1906064062))));
                                }
                            }

                            // This closes the merged amount cell opened above. It sits outside the
                            // half tests, so the open and close fragments always come in pairs.
                            result.Append(Strings.StringLookup.Lookup(-416880767 ^ -416918909));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                    {
                        // Under FactorRoll 3 the second half depends on DiscountUnit together with
                        // the values[11] test. values[14] is not used here.
                        if (display.FactorAmountFi == 2 || display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            // Under FactorRoll 3 the merged cell has the same shape as under
                            // FactorRoll 2. The second half's test is DiscountUnit 2 with
                            // IsHolidayName false for values[11].
                            result.Append(Strings.StringLookup.Lookup(-677408946 ^ -677775574));
                            if (display.FactorAmountFi == 2)
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)));
                            }

                            // As under FactorRoll 2, the separator needs both halves. Here that
                            // means FactorAmountFi, DiscountUnit and the values[11] test all hold
                            // together.
                            if (display.FactorAmountFi == 2 && display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(Strings.StringLookup.Lookup(297802909 ^ 297839061));
                            }

                            if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940245867))));
                            }

                            result.Append(Strings.StringLookup.Lookup(-1338806415 ^ -1338779021));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                    {
                        // FactorRoll 4 mirrors the FactorRoll 3 amount header with ShopPrice in
                        // place of DiscountUnit. The body loop and the totals row use the same
                        // substitution.
                        if (display.FactorAmountFi == 2 || display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            result.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507125060));
                            if (display.FactorAmountFi == 2)
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)));
                            }

                            if (display.FactorAmountFi == 2 && display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(Strings.StringLookup.Lookup(1993872155 << 4 ^ 1837204728));
                            }

                            if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(1079238550 ^ 1079225604))));
                            }

                            result.Append(Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
                        }
                    }
                }
                else if (name == Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105870286) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                {
                    // This column gets a header cell only under FactorRoll 2, because the branch
                    // itself tests FactorRoll. Under FactorRoll 3 or 4 this name falls through the
                    // remaining comparisons and prints nothing. When it does print, the cell holds
                    // the column name and a fixed caption separated by one fragment.
                    if (display.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                    {
                        result.Append(Strings.StringLookup.Lookup(-1211302887 ^ -1211464579));
                        result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)));
                        result.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507301992));
                        result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374641816))));
                        result.Append(Strings.StringLookup.Lookup(-2126235505 ^ -2126213747));
                    }
                }
                else if (name == Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501865116))
                {
                    // This column is handled only under FactorRoll 3 and 4. It opens when either
                    // the start-time test or the discount (FactorRoll 3) or shop-price (FactorRoll
                    // 4) test holds. Its body counterpart reads the current row position and the
                    // one two places after it.
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                    {
                        if (display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])) || display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            result.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507125060));
                            if (display.FactorStartTime == 2)
                            {
                                if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                {
                                    result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)));
                                }
                            }

                            if (display.FactorStartTime == 2)
                            {
                                if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                {
                                    // The separator needs both halves: the start-time half printed
                                    // above and the discount half printed below. This mirrors the
                                    // separator rule in the amount cell.
                                    if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                    {
                                        result.Append(Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299383));
                                    }
                                }
                            }

                            if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328280394))));
                            }

                            result.Append(Strings.StringLookup.Lookup(2129416022 ^ 2129459796));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                    {
                        // FactorRoll 4 copy of the FactorRoll 3 branch above, with ShopPrice
                        // replacing DiscountUnit in both the opening test and the second half.
                        if (display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])) || display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            result.Append(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501750312));
                            if (display.FactorStartTime == 2)
                            {
                                if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                {
                                    result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)));
                                }
                            }

                            if (display.FactorStartTime == 2)
                            {
                                if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                {
                                    if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                    {
                                        result.Append(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -18966590));
                                    }
                                }
                            }

                            if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635577066))));
                            }

                            result.Append(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452953));
                        }
                    }
                }
                else if (name == Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105870356))
                {
                    // This cell always prints. When FactorServiceFi is 2 and IsHolidayName is
                    // false for values[14], TaxText and a separator come before the column name.
                    // The body and totals rows use this same test to add the tax value.
                    result.Append(Strings.StringLookup.Lookup(-2000289735 ^ -2000652195));
                    if (display.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
                    {
                        result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(ValdaLor.Code.Utils.DisplayData.TaxText)));
                        result.Append(Strings.StringLookup.Lookup(-464532813 << 5 ^ -1980112088));
                    }
                    result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(name)));
                    result.Append(Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693471));
                }
            }
            // This closes the header row with the same fragment that ended the fixed rows.
            result.Append(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312067835));
            // The table has one output row per entry in rows. An empty rows list prints a header with no body
            // rows, and it does not fail, because rows[0] is read only inside the loop.
            for (int i = 0; i < rows.Count; i++)
            {
                // Each body row starts with this fragment and ends with the one after the inner
                // loop. Every entry in rows yields exactly one row, even when all of its cells are
                // hidden.
                result.Append(Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461196816));
                // The column count comes from the first row, so every row must be at least that
                // long. columns must also have at least that many names, because columns[cs] is read for each
                // index.
                for (int cs = 0; cs < rows[0].Length; cs++)
                {
                    // The body picks cells by columns[cs], so the position of a value in each row
                    // array must match the position of its name in columns. The header, by
                    // contrast, only walks columns.
                    if (columns[cs] == Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940251271))
                    {
                        if (display.FactorRow == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(2128312169 ^ 2128416525) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])) + Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267178));
                        }
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(654629713 >> 3 ^ 81830324))
                    {
                        if (display.FactorProductCode == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(-777998655 ^ -777595227) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])) + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753084));
                        }
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090245848) || columns[cs] == Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5353915) || columns[cs] == Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97411431))
                    {
                        // Like the header, these names always print and carry widthNameData. The
                        // header and body therefore give this cell the same width value.
                        result.Append(Strings.StringLookup.Lookup(1995763990 ^ 1995602192) + widthNameData.ToString() + Strings.StringLookup.Lookup(-1718308644 ^ -1718352448) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])) + Strings.StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299453));
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(1381404704 ^ 1381410892))
                    {
                        if (display.FactorCount == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(-233643148 ^ -233530608) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])) + Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205827));
                        }
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(-1629534323 ^ -1629519881))
                    {
                        if (display.FactorUnit == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(-416880767 ^ -417292315) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])) + Strings.StringLookup.Lookup(-578667607 ^ -578646357));
                        }
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1652005743))
                    {
                        if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                        {
                            if (display.FactorAmountFi == 2 || display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])))
                            {
                                // The body amount cell follows the same open, halves, separator
                                // and close pattern as the header, using fonts[4]. Under
                                // FactorRoll 2 its second half is taken from three positions
                                // further along the same row.
                                result.Append(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356154308));
                                if (display.FactorAmountFi == 2)
                                {
                                    result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])));
                                }

                                if (display.FactorAmountFi == 2 && display.FactorStartTime == 2)
                                {
                                    if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                    {
                                        result.Append(Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108272));
                                    }
                                }

                                if (display.FactorStartTime == 2)
                                {
                                    if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                    {
                                        // rows[i][cs + 3] is read here, so under FactorRoll 2
                                        // every row needs an entry three places after the amount
                                        // column. Otherwise the index is out of range and the call
                                        // throws.
                                        result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs + 3])));
                                    }
                                }

                                result.Append(Strings.StringLookup.Lookup(1663411617 ^ 1663373475));
                            }
                        }
                        else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                        {
                            if (display.FactorAmountFi == 2 || display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303378565));
                                if (display.FactorAmountFi == 2)
                                {
                                    result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])));
                                }

                                if (display.FactorAmountFi == 2 && display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    result.Append(Strings.StringLookup.Lookup(1030190469 ^ 1030209741));
                                }

                                if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    // Under FactorRoll 3 the second half is the very next entry,
                                    // rows[i][cs + 1]. The offset depends on FactorRoll, so
                                    // reordering the row arrays changes which value lands here.
                                    result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs + 1])));
                                }

                                result.Append(Strings.StringLookup.Lookup(-233643148 ^ -233679242));
                            }
                        }
                        else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                        {
                            if (display.FactorAmountFi == 2 || display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(Strings.StringLookup.Lookup(2018995296 ^ 2018579460));
                                if (display.FactorAmountFi == 2)
                                {
                                    result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])));
                                }

                                if (display.FactorAmountFi == 2 && display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    result.Append(Strings.StringLookup.Lookup(830003018 ^ 829972994));
                                }

                                if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    // Under FactorRoll 4 the second half is two places after the
                                    // amount column.
                                    result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs + 2])));
                                }

                                result.Append(Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477491761));
                            }
                        }
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31966448) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                    {
                        // Under FactorRoll 2 this cell shows the current entry and the one right
                        // after it, separated by one fragment. It prints only when FactorEndTime
                        // is 2 and IsHolidayName is false for values[11].
                        if (display.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            result.Append(Strings.StringLookup.Lookup(2018995296 ^ 2018579460));
                            result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])));
                            result.Append(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5744517));
                            result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs + 1])));
                            result.Append(Strings.StringLookup.Lookup(1030190469 ^ 1030209671));
                        }
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(~-1751100720 ^ 1751094783))
                    {
                        if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                        {
                            // For this column, under both FactorRoll 3 and FactorRoll 4, the
                            // second half comes from rows[i][cs + 2]. The same test as the header
                            // decides whether the cell and each half appear.
                            if (display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])) || display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(Strings.StringLookup.Lookup(1046447736 ^ 1046085148));
                                if (display.FactorStartTime == 2)
                                {
                                    if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                    {
                                        result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])));
                                    }
                                }

                                if (display.FactorStartTime == 2)
                                {
                                    if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                    {
                                        if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                        {
                                            result.Append(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132657409));
                                        }
                                    }
                                }

                                if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs + 2])));
                                }

                                result.Append(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85616652));
                            }
                        }
                        else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                        {
                            if (display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])) || display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                result.Append(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374527978));
                                if (display.FactorStartTime == 2)
                                {
                                    if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                    {
                                        result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])));
                                    }
                                }

                                if (display.FactorStartTime == 2)
                                {
                                    if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                                    {
                                        if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                        {
                                            result.Append(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205897));
                                        }
                                    }
                                }

                                if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs + 2])));
                                }

                                result.Append(Strings.StringLookup.Lookup(-1798085353 ^ -1798057963));
                            }
                        }
                    }
                    else if (columns[cs] == Strings.StringLookup.Lookup(619731841 ^ 619733177))
                    {
                        // The tax cell always opens and always prints the current entry last. The
                        // tax value before it, from cs - 1, and its separator appear only when the
                        // service test holds.
                        result.Append(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694321381));
                        if (display.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
                        {
                            // The tax value is taken from the column just before this one, at cs -
                            // 1. This column must therefore never be first in columns.
                            result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs - 1])));
                            result.Append(Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485790758));
                        }
                        result.Append(FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[i][cs])));
                        result.Append(Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552733));
                    }
                }
                // This closes the body row, so each body row has exactly one open and one close
                // fragment whatever cells it contains.
                result.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281295));
            }

            // values[4] and values[5] are read here on every call, and the always-printed rows
            // below read index 6 of both lists, so both lists need at least seven entries.
            // showWidthTitle becomes true as soon as any total will be shown. Example: with both
            // values[4] and values[5] as holiday names, FactorServiceFi 1, FactorCount 1 and
            // FactorRoll 5, it stays false and the totals row is skipped.
            bool showWidthTitle = false;
            if (!PersianDateHelper.IsHolidayName(values[4]))
            {
                showWidthTitle = true;
            }
            if (!PersianDateHelper.IsHolidayName(values[5]))
            {
                showWidthTitle = true;
            }
            // The count-total condition here is repeated below for the width calculation and for
            // printing values[9]. All three places need the same FactorCount, FactorDuration and
            // values[9] test.
            if (display.FactorCount == 2 && display.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(values[9]))
            {
                showWidthTitle = true;
            }
            if (display.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
            {
                showWidthTitle = true;
            }
            if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
            {
                if (display.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                {
                    showWidthTitle = true;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
            {
                if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                {
                    showWidthTitle = true;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
            {
                if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                {
                    showWidthTitle = true;
                }
            }
            if (showWidthTitle)
            {
                // widthLine is the span written into the caption cell of the totals row. When the
                // count total is not printed, the caption also covers two more cells and the
                // hidden amount and extra slots. Example under FactorRoll 2 with FactorStartTime 1
                // and FactorEndTime 1: 3 + 2 + 1 + 1 = 7.
                int widthLine = 3;
                if (display.FactorCount != 2 || display.FactorDuration != 2 || PersianDateHelper.IsHolidayName(values[9]))
                {
                    widthLine += 2;
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                    {
                        if (display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14]))
                        {
                            widthLine++;
                        }

                        if (display.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(values[11]))
                        {
                            widthLine++;
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                    {
                        if (display.FactorAmountFi == 2 || display.DiscountUnit == 2 || !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            widthLine++;
                        }

                        if ((display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14])) && (display.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11])))
                        {
                            widthLine++;
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                    {
                        if (display.FactorAmountFi == 2 || display.ShopPrice == 2 || !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            widthLine++;
                        }

                        if ((display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14])) && (display.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11])))
                        {
                            widthLine++;
                        }
                    }
                }
                else
                {
                    // In this branch the count total gets its own cell. Only FactorUnit and the
                    // amount and extra-slot tests can widen the caption. Example: FactorUnit 1,
                    // FactorRoll 2, FactorAmountFi 2 and FactorEndTime 1 gives 3 + 1 + 1 = 5.
                    if (display.FactorUnit != 2)
                    {
                        widthLine++;
                    }

                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                    {
                        if (display.FactorAmountFi != 2)
                        {
                            if (display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14]))
                            {
                                widthLine++;
                            }
                        }

                        if (display.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(values[11]))
                        {
                            widthLine++;
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                    {
                        if (display.FactorAmountFi != 2)
                        {
                            if (display.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11]))
                            {
                                widthLine++;
                            }
                        }

                        if ((display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14])) && (display.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11])))
                        {
                            widthLine++;
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                    {
                        if (display.FactorAmountFi != 2)
                        {
                            if (display.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                            {
                                widthLine++;
                            }
                        }

                        if (display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14]))
                        {
                            if (display.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                            {
                                widthLine++;
                            }
                        }
                    }
                }
                // This opens the totals row. It is only reached when showWidthTitle is true, so a
                // receipt with nothing to total has no totals row at all.
                result.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281255));
                // labels[3] is the caption for the totals row, and it is printed without the number
                // localiser, unlike most other values.
                result.Append(Strings.StringLookup.Lookup(1764068568 ^ 1763902686) + widthLine.ToString() + Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477880483) + FormatFontText(fonts[3], labels[3]) + Strings.StringLookup.Lookup(-298533081 ^ -298579419));

                // The count total values[9] is written with the slash-style number format. The fragment
                // that follows it pads the columns between it and the price totals, and the
                // padding depends on which of those columns are visible.
                if (display.FactorCount == 2 && display.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(values[9]))
                {
                    result.Append(Strings.StringLookup.Lookup(395924449 ^ 396307333) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(values[9])) + Strings.StringLookup.Lookup(-1718308644 ^ -1718352418));
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                    {
                        // Exactly one of three padding fragments is chosen, or none. Example:
                        // FactorUnit 2, FactorAmountFi 2 and FactorStartTime 1 takes the first,
                        // FactorUnit 2 alone takes the second, and FactorAmountFi 2 with the
                        // start-time test failing takes the third.
                        if (display.FactorUnit == 2 && display.FactorAmountFi == 2 && (display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14])))
                        {
                            result.Append(Strings.StringLookup.Lookup(385232044 ^ 384864002));
                        }
                        else if (display.FactorUnit == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336848809));
                        }
                        else if (display.FactorAmountFi == 2 && (display.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14])))
                        {
                            result.Append(Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939417880));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                    {
                        // Under FactorRoll 3 all three settings at 2 take one fragment, and any
                        // one or two at 2 take the other. Example: only FactorUnit 2 takes the
                        // second. With none at 2, no padding is appended.
                        if (display.FactorUnit == 2 && display.FactorAmountFi == 2 && display.DiscountUnit == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725271110));
                        }
                        else if (display.FactorUnit == 2 || display.FactorAmountFi == 2 || display.DiscountUnit == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852451468));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                    {
                        // FactorRoll 4 uses the same three-way choice with ShopPrice in place of
                        // DiscountUnit.
                        if (display.FactorUnit == 2 && display.FactorAmountFi == 2 && display.ShopPrice == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187706279));
                        }
                        else if (display.FactorUnit == 2 || display.FactorAmountFi == 2 || display.ShopPrice == 2)
                        {
                            result.Append(Strings.StringLookup.Lookup(-1035863727 ^ -1035511133));
                        }
                    }
                }

                if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 2)
                {
                    // The start total prints when FactorStartTime is 2 and IsHolidayName is false
                    // for at least one of values[11] and values[14]. This is the same start-time
                    // test used for the amount header under FactorRoll 2.
                    if (display.FactorStartTime == 2)
                    {
                        if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                        {
                            // The FactorRoll 2 start total values[10] and end total values[13] go in
                            // separate cells and use the slash format.
                            result.Append(Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224068031) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(values[10])) + Strings.StringLookup.Lookup(-1718308644 ^ -1718352418));
                        }
                    }

                    if (display.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                    {
                        result.Append(Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485644554) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(values[13])) + Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132657483));
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 3)
                {
                    // This merged cell opens under the same test as the body's FactorRoll 3 cell
                    // for this column. The totals line up under the values it sums.
                    if (display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])) || display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                    {
                        result.Append(Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644223704));
                        if (display.FactorStartTime == 2)
                        {
                            if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                            {
                                // Under FactorRoll 3 and 4, values[10] and values[13] share one cell, like
                                // the body, and use the plain localiser.
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[10])));
                            }
                        }

                        if (display.FactorStartTime == 2)
                        {
                            if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                            {
                                if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    // The separator needs both halves, exactly as in the header
                                    // and body cells for this column.
                                    result.Append(Strings.StringLookup.Lookup(435620426 ^ 435666690));
                                }
                            }
                        }

                        if (display.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[13])));
                        }

                        result.Append(Strings.StringLookup.Lookup(1764068568 ^ 1764047322));
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 4)
                {
                    if (display.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14])) || display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                    {
                        // FactorRoll 4 copy of the merged totals cell, with ShopPrice replacing
                        // DiscountUnit.
                        result.Append(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -769118235));
                        if (display.FactorStartTime == 2)
                        {
                            if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                            {
                                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[10])));
                            }
                        }

                        if (display.FactorStartTime == 2)
                        {
                            if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                            {
                                if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    result.Append(Strings.StringLookup.Lookup(1497746464 ^ 1497725288));
                                }
                            }
                        }

                        if (display.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[13])));
                        }
                        result.Append(Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105899566));
                    }
                }

                // The last totals cell always opens, so the grand total values[3] prints whenever
                // the totals row exists.
                result.Append(Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19375378));
                // The tax total values[14] comes before the grand total values[3] in the last cell,
                // following the same service test as the column header.
                if (display.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
                {
                    result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[14])));
                    result.Append(Strings.StringLookup.Lookup(395924449 ^ 395962025));
                }
                // The grand total goes through the plain localiser, not the slash format used for
                // values[9], values[10] and values[13] under FactorRoll 2.
                result.Append(FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[3])));
                result.Append(Strings.StringLookup.Lookup(1988236148 ^ 1988273782));
                result.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747496));
            }
            if (!PersianDateHelper.IsHolidayName(values[4]))
            {
                // The rows for values[4] and values[5] print only when IsHolidayName is false for the value.
                // Both the label and the value use the slash format.
                result.Append(Strings.StringLookup.Lookup(1046447736 ^ 1046028384) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(labels[4])) + Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461586586) + PersianDateHelper.FormatNumberForDisplaySlash(values[4]) + Strings.StringLookup.Lookup(-846930342 << 2 ^ 907267966));
            }

            if (!PersianDateHelper.IsHolidayName(values[5]))
            {
                // Same rule as the values[4] row: it is printed only when IsHolidayName is false
                // for values[5], and it uses the slash format for both label and value.
                result.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092882618) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(labels[5])) + Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571437895) + PersianDateHelper.FormatNumberForDisplaySlash(values[5]) + Strings.StringLookup.Lookup(~-280075468 ^ 280046301));
            }

            // The row pairing labels[6] with values[6] is always printed.
            result.Append(Strings.StringLookup.Lookup(2129416022 ^ 2129324300) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[6])) + Strings.StringLookup.Lookup(-578667607 ^ -578511091) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[6])) + Strings.StringLookup.Lookup(1973879806 ^ 1973925352));

            // The amount in words, labels[7] with values[7], is controlled by FactorAmountLetter.
            if (display.FactorAmountLetter == 2)
            {
                // values[7] is localised but not font-wrapped, like the number and date values at
                // the top.
                result.Append(Strings.StringLookup.Lookup(2128312169 ^ 2128466421) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[7])) + Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31048548) + PersianDateHelper.FormatNumberByLanguage(values[7]) + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753832));
            }

            // The profit line needs ShowYourProfit set to 2 and IsHolidayName false for values[12].
            if (display.ShowYourProfit == 2 && !PersianDateHelper.IsHolidayName(values[12]))
            {
                // Here the label uses the slash format and the value the plain localiser, the
                // reverse of the values[4] and values[5] rows.
                result.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940416401) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(labels[12])) + Strings.StringLookup.Lookup(435620426 ^ 435269358) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[12])) + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644565158));
            }
            // appendix is appended without localising or font wrapping. The caller supplies it as
            // finished fragment text.
            result.Append(appendix);
            // The debt rows exist only when labels holds more than sixteen entries. Shorter lists skip
            // the whole debt block.
            if (labels.Count > 16)
            {
                // Only labels.Count is checked, but values[16] is read too, so values must be at
                // least as long whenever FactorDebtor or FactorDebtorLetter is 2.
                if (display.FactorDebtor == 2)
                {
                    result.Append(Strings.StringLookup.Lookup(1497746464 ^ 1497590526) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[16])) + Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055574139) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(values[16])) + Strings.StringLookup.Lookup(-1527830779 ^ -1527803629));
                }

                // With both debt settings on, the numeric row is followed by the words row from
                // index 17, where labels reaches it. With only the words setting on, the words row is
                // built from index 16 instead.
                if (display.FactorDebtor == 2 && display.FactorDebtorLetter == 2)
                {
                    // The labels.Count > 17 guard covers labels[17] only. values[17] is read in
                    // the same statement, so values needs an eighteenth entry whenever labels has
                    // one.
                    if (labels.Count > 17)
                        result.Append(Strings.StringLookup.Lookup(297802909 ^ 298236417) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[17])) + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608639777) + PersianDateHelper.FormatNumberByLanguage(values[17]) + Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435635586));
                }
                else if (display.FactorDebtorLetter == 2)
                {
                    // Under this branch the words row takes index 16, the index the numeric row
                    // uses, because the numeric row is not printed.
                    result.Append(Strings.StringLookup.Lookup(-1048495741 ^ -1048076513) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[16])) + Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511659977) + PersianDateHelper.FormatNumberByLanguage(values[16]) + Strings.StringLookup.Lookup(-611853266 ^ -611882440));
                }
            }

            // Only the empty string is excluded here. A null values[8] would pass this test and
            // then fail at Replace. Before localising, Replace swaps every occurrence of one
            // looked-up fragment for another.
            if (display.FactorDesc == 2 && values[8] != "")
            {
                result.Append(Strings.StringLookup.Lookup(1973879806 ^ 1973519170) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[8])) + Strings.StringLookup.Lookup(-1939163508 ^ -1939169576) + PersianDateHelper.FormatNumberByLanguage(values[8].Replace(Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382537339), Strings.StringLookup.Lookup(-1798085353 ^ -1798057889))) + Strings.StringLookup.Lookup(876662852 ^ 876635730));
            }
            // SignDescList is read at index 1 throughout the rest of this method, so the list
            // needs at least two entries. Desc gets the same kind of replacement as values[8]
            // before it is localised.
            if (display.SignDescList[1].DescEnable && display.SignDescList[1].Desc != "")
            {
                result.Append(Strings.StringLookup.Lookup(322992122 << 5 ^ 1745387516) + PersianDateHelper.FormatNumberByLanguage(display.SignDescList[1].Desc.Replace(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090262420), Strings.StringLookup.Lookup(unchecked(-(-725377512)) ^ 725406880))) + Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362440965));
            }
            // The values[15] row is read only when TpUID is 2, and it is skipped when the value is
            // empty.
            if (display.TpUID == 2 && values[15] != "")
            {
                result.Append(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303417437) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(labels[15])) + Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488526923) + PersianDateHelper.FormatNumberByLanguage(values[15]) + Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224251853));
            }
            if (display.SignDescList[1].SignEnable)
            {
                // t24 holds a default fragment that is replaced when digital signing is on. Both
                // forms are placed into the signature cells below without localising.
                string t24 = Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5340239);
                if (display.SignDescList[1].SignDigitalEnable)
                {
                    // The width is n * 0.4, formatted by double.ToString in the current culture,
                    // so its decimal separator follows that culture. Example: n 74 gives 29.6.
                    // AppShell.AppSetup.ExecutableDirectory is placed between two fragments as it
                    // is.
                    t24 = Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31419360) + (n * 0.4).ToString() + Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224131321) + AppShell.AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039119368);
                }
                // The title decides the cell layout. In this branch t24 sits in the second cell,
                // next to Sign1. In the other branch it goes after the last caption on the first
                // line.
                if (title.Contains(Strings.StringLookup.Lookup(~-280075468 ^ 280432833)))
                {
                    // SignCount 1 to 4 each have their own layout, and any other count prints no
                    // signature captions. Sign1 to Sign4 are font-wrapped with fonts[3] but not
                    // passed through the number localiser.
                    if (display.SignDescList[1].SignCount == 1)
                    {
                        result.Append(Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635885860) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(617303486 ^ 617347318) + t24 + Strings.StringLookup.Lookup(-1685063782 ^ -1685499778));
                    }
                    else if (display.SignDescList[1].SignCount == 2)
                    {
                        result.Append(Strings.StringLookup.Lookup(-1912051834 ^ -1911635802) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120145537) + t24 + Strings.StringLookup.Lookup(419326159 ^ 418955765) + FormatFontText(fonts[3], display.SignDescList[1].Sign2) + Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248892125));
                    }
                    else if (display.SignDescList[1].SignCount == 3)
                    {
                        result.Append(Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312465309) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(-1923038351 >> 4 ^ -120145537) + t24 + Strings.StringLookup.Lookup(~-1750034660 ^ 1749664217) + FormatFontText(fonts[3], display.SignDescList[1].Sign2) + Strings.StringLookup.Lookup(2100587739 ^ 2100436557));
                        // From three captions up, the signatures take a second line. Sign3, and
                        // Sign4 when SignCount is 4, go on that line without t24.
                        result.Append(Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435770552) + FormatFontText(fonts[3], display.SignDescList[1].Sign3) + Strings.StringLookup.Lookup(-578667607 ^ -578514459));
                    }
                    else if (display.SignDescList[1].SignCount == 4)
                    {
                        result.Append(Strings.StringLookup.Lookup(-2003487257 ^ -2003594553) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97372459) + t24 + Strings.StringLookup.Lookup(-712976130 ^ -712609340) + FormatFontText(fonts[3], display.SignDescList[1].Sign2) + Strings.StringLookup.Lookup(876662852 ^ 877044434));
                        result.Append(Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461586206) + FormatFontText(fonts[3], display.SignDescList[1].Sign3) + Strings.StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485657276) + FormatFontText(fonts[3], display.SignDescList[1].Sign4) + Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727687258));
                    }
                }
                else
                {
                    if (display.SignDescList[1].SignCount == 1)
                    {
                        // In this layout t24 follows the last caption on the first line: after
                        // Sign1 for one caption, and after Sign2 for two to four.
                        result.Append(Strings.StringLookup.Lookup(-632566290 ^ -632460594) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(1906049854 ^ 1906095734) + t24 + Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303427333));
                    }
                    else if (display.SignDescList[1].SignCount == 2)
                    {
                        result.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940416169) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(159332225 ^ 158964819) + FormatFontText(fonts[3], display.SignDescList[1].Sign2) + Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635489100) + t24 + Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328250438));
                    }
                    else if (display.SignDescList[1].SignCount == 3)
                    {
                        result.Append(Strings.StringLookup.Lookup(689264228 ^ 689172804) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(395924449 ^ 396359731) + FormatFontText(fonts[3], display.SignDescList[1].Sign2) + Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552791) + t24 + Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523408671));
                        result.Append(Strings.StringLookup.Lookup(297802909 ^ 298236861) + FormatFontText(fonts[3], display.SignDescList[1].Sign3) + Strings.StringLookup.Lookup(2100587739 ^ 2100479639));
                    }
                    else if (display.SignDescList[1].SignCount == 4)
                    {
                        result.Append(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 133047145) + FormatFontText(fonts[3], display.SignDescList[1].Sign1) + Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1106080593) + FormatFontText(fonts[3], display.SignDescList[1].Sign2) + Strings.StringLookup.Lookup(2024106954 ^ 2024136322) + t24 + Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224251853));
                        result.Append(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907402824) + FormatFontText(fonts[3], display.SignDescList[1].Sign3) + Strings.StringLookup.Lookup(1973879806 ^ 1973528620) + FormatFontText(fonts[3], display.SignDescList[1].Sign4) + Strings.StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939438196));
                    }
                }
            }

            // This fragment is appended whatever the settings, before the optional contact and
            // print-date blocks.
            result.Append(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205153));
            // For Tel and Address, 3 turns the line on, not 2 as for the other settings. t25
            // collects the phone with fonts[1], localised, and the address with fonts[2], not
            // localised. Example: Tel 3 and Address 2 puts only the phone text in the line.
            if (display.Tel == 3 || display.Address == 3)
            {
                string t25 = "";
                if (display.Tel == 3)
                {
                    t25 += FormatFontText(fonts[1], PersianDateHelper.FormatNumberByLanguage(display.TelText)) + Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281537);
                }
                if (display.Address == 3)
                {
                    t25 += FormatFontText(fonts[2], display.AddressText) + Strings.StringLookup.Lookup(876662852 ^ 876635404);
                }
                result.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747478));
                result.Append(Strings.StringLookup.Lookup(-846930342 << 2 ^ 907406178) + t25 + Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362441233));
                result.Append(Strings.StringLookup.Lookup(-1506937551 ^ -1506983849));
            }
            if (display.PrintDate == 2)
            {
                // t26 holds one of two fragments, chosen by PrintDateColor. A value of 1 selects
                // the second, and anything else keeps the first.
                string t26 = Strings.StringLookup.Lookup(1046447736 ^ 1046427550);
                if (display.PrintDateColor == 1)
                {
                    t26 = Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511694229);
                }
                // o, the fragment filled by BuildFishHeader, is appended here and again in the
                // closing line. Both places depend on the header call made at the start.
                result.Append(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374608492) + t26 + Strings.StringLookup.Lookup(322992122 << 5 ^ 1745764656) + o + Strings.StringLookup.Lookup(-1527830779 ^ -1527801463));
                result.Append(Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055440821));
                // The time comes from DateTime.Now, formatted with a looked-up format string and
                // then localised. The date comes from PersianDateHelper.FormatDateByLanguage
                // applied to DateTime.Today, and is localised again.
                result.Append(Strings.StringLookup.Lookup(~-280075468 ^ 280044529) + PersianDateHelper.FormatNumberByLanguage(System.DateTime.Now.ToString(Strings.StringLookup.Lookup(1629920559 ^ 1629890679))) + Strings.StringLookup.Lookup(1906049854 ^ 1906097278) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(System.DateTime.Today)));
                result.Append(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374619024));
            }
            result.Append(Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488554305) + o + Strings.StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091281650));
            result.Append(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5743843));
            // SupportPhone is appended as it is, without localising or font wrapping.
            result.Append(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356302086) + AppShell.AppSetup.SupportPhone + Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534173174));
            result.Append(Strings.StringLookup.Lookup(-233643148 ^ -233679566));
            result.Append(Strings.StringLookup.Lookup(52198636 ^ 52218508));
            result.Append(Strings.StringLookup.Lookup(-1685063782 ^ -1685101648));
            // The builder's text is returned unchanged. This method writes nothing anywhere else,
            // and the caller decides how the markup is rendered.
            return result.ToString();
        }
    }
}
