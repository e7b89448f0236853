/*
 * Builds one formatted receipt as a single string by appending looked-up text pieces to a
 * StringBuilder in a fixed order. The order is a header from BuildCompactHeader, a number and date
 * line, a title line, a header row driven by cols, one body row per entry of rows, an optional
 * summary block, several total and extra lines, signature cells, an optional contact line and
 * finally BuildFooterBlock. Which cells and lines appear depends on settings in Utils.DisplayData,
 * mostly on whether a setting equals 2, and on PersianDateHelper.IsHolidayName applied to entries
 * of setg. The layout mode is FactorA4 when a4 is true and FactorA5 otherwise; modes 5, 6 and 7
 * each enable a different pair of extra columns. The fonts and footer returned by the header call
 * are reused by every later step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using AppShell;
using DateFormat;
using ValdaLor.Code;
using PrintFormatting;
using Strings;

namespace App.Records
{
    internal partial class InvoiceTextBuilder : ReceiptFormatter
    {
        /// <summary>
        /// Returns the whole receipt text and writes nothing elsewhere. file labels the receipt,
        /// cols names the columns in display order, rows holds the cell texts, mov and setg supply
        /// labels and values by fixed index, and username is appended unchanged. setg[2], setg[4],
        /// setg[5], setg[6] and mov[2] are read on every call. Other indices up to setg[16] and
        /// mov[15] are read only when their branch runs, so shorter lists throw
        /// ArgumentOutOfRangeException in that case.
        /// </summary>
        public static string FormatReceipt(string file, List<string> cols, List<string[]> rows, bool a4, List<string> mov, List<string> setg, string username)
        {
            // Normalises file before it is printed. Three looked-up values collapse to one
            // replacement, four other single values each map to their own replacement, and any
            // other value is kept as given. The signature block near the end tests this normalised
            // value with file.Contains, so changing a mapping can also change which signature
            // arrangement is used.
            if (file == StringLookup.Lookup(419326159 ^ 419322969) || file == StringLookup.Lookup(1982050530 ^ 1982145090) || file == StringLookup.Lookup(-1930339570 ^ -1929918012))
            {
                file = StringLookup.Lookup(-1215782223 >> 6 ^ -19353214);
            }
            else if (file == StringLookup.Lookup(-182606229 >> 5 ^ -5592431))
            {
                file = StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501695854);
            }
            else if (file == StringLookup.Lookup(-1444579062 << 3 ^ 1328119884))
            {
                file = StringLookup.Lookup(1973879806 ^ 1973522628);
            }
            else if (file == StringLookup.Lookup(419326159 ^ 419180351))
            {
                file = StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055578741);
            }
            else if (file == StringLookup.Lookup(1973879806 ^ 1973522712))
            {
                file = StringLookup.Lookup(2135267997 ^ 2135099669);
            }

            // doc is read once from Utils.DisplayData; the layout-mode checks further down still
            // read Utils.DisplayData directly rather than doc.
            DisplayInfo doc = Utils.DisplayData;
            // Placeholder only: BuildCompactHeader assigns footer through an out parameter before
            // it is used.
            string footer = "";
            // Also replaced by the out parameter of BuildCompactHeader. Later code indexes
            // fonts[1] to fonts[4], so the array it returns needs at least five entries.
            Font[] fonts = new Font[5];

            StringBuilder str = new StringBuilder();
            // Must run first, because besides the header text it supplies the fonts array and the
            // footer text that BuildFooterBlock consumes at the very end.
            str.Append(BuildCompactHeader(a4, out fonts, out footer));
            // fonts[4] is the font used for every body cell; DescribeFont turns it into text
            // placed between two fixed pieces.
            str.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336836593) + DescribeFont(fonts[4]) + StringLookup.Lookup(-1939163508 ^ -1939209362));
            str.Append(StringLookup.Lookup(-846930342 << 2 ^ 907350416));
            str.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355162094));
            // The normalised file value is printed in fonts[3], the font used for labels and
            // summary text throughout, after passing through FormatNumberByLanguage like the other
            // label texts.
            str.Append(StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461594612) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(file)) + StringLookup.Lookup(203870157 ^ 700887497 ^ 635489030));
            str.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85617480));
            str.Append(StringLookup.Lookup(361801021 ^ 361763603));

            // The cell shown under FactorNumber spans colspan and the one under FactorDate spans
            // colwidth, and together they always fill 11. Both visible gives 5 + 6. With only the
            // FactorNumber cell, colspan becomes 11; with only the FactorDate cell, colwidth
            // becomes 11. Each span is therefore widened by the other cell's setting, since the
            // visible cell takes the room of the hidden one.
            int colspan = 5, colwidth = 6;
            if (doc.FactorNumber != 2)
            {
                colwidth = 11;
            }

            if (doc.FactorDate != 2)
            {
                colspan = 11;
            }

            if (doc.FactorNumber == 2)
            {
                // Label text in fonts[3] followed by setg[0] as the value, inside a cell whose
                // span is colspan.
                str.Append(StringLookup.Lookup(-187324359 << 1 ^ -374482828) + colspan.ToString() + StringLookup.Lookup(-1685063782 ^ -1685494894) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-2126235505 ^ -2126336779))) + PersianDateHelper.FormatNumberByLanguage(setg[0]) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564914));
            }

            if (doc.FactorDate == 2)
            {
                // Same shape for the second cell, with setg[1] as the value and colwidth as the
                // span.
                str.Append(StringLookup.Lookup(-1629534323 ^ -1629892725) + colwidth.ToString() + StringLookup.Lookup(1381404704 ^ 1380975656) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-846930342 << 2 ^ 907406822))) + PersianDateHelper.FormatNumberByLanguage(setg[1]) + StringLookup.Lookup(2018995296 ^ 2019023202));
            }

            str.Append(StringLookup.Lookup(~-1750034660 ^ 1750064805));

            // title defaults to one looked-up label and switches to another only when mov[2]
            // equals a specific looked-up value. It is then printed in fonts[3] before setg[2].
            string title = StringLookup.Lookup(-1449884748 >> 2 ^ -362564493);
            if (mov[2] == StringLookup.Lookup(-1798085353 ^ -1798087615))
            {
                title = StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501694204);
            }

            str.Append(StringLookup.Lookup(297802909 ^ 297839283));
            // setg[2] goes through two Replace calls before formatting. The first pair is applied
            // to the whole text before the second, so the order matters if the first replacement
            // can produce the second search text.
            str.Append(StringLookup.Lookup(-993879807 >> 5 ^ -31424500) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(title)) + PersianDateHelper.FormatNumberByLanguage(setg[2].Replace(StringLookup.Lookup(617303486 ^ 617090704), StringLookup.Lookup(-1308945444 - -1005691715 ^ -303422901)).Replace(StringLookup.Lookup(1107378954 - -941892597 ^ 2049320423), StringLookup.Lookup(247497120 ^ 475656477 ^ 312468961))) + StringLookup.Lookup(247497120 ^ 475656477 ^ 312067519));
            str.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -18967348));

            // _spacer is the span of the wide text cell in both the header row and every body row.
            // It starts at 1 and grows by one for each optional column that will be hidden, which
            // keeps the total row width constant. Example: with FactorRow and FactorUnit not equal
            // to 2 and every other column shown, _spacer ends at 1 + 2 = 3.
            int _spacer = 1;
            // Each test here is the exact negation of the test that prints the same column in the
            // header and body loops, so the two must be changed together.
            if (doc.FactorRow != 2)
            {
                _spacer++;
            }

            if (doc.FactorProductCode != 2)
            {
                _spacer++;
            }

            if (doc.FactorCount != 2)
            {
                _spacer++;
            }

            if (doc.FactorUnit != 2)
            {
                _spacer++;
            }

            if (doc.FactorAmountFi != 2)
            {
                _spacer++;
            }

            // This column is hidden unless its setting is 2 and at least one of setg[11] and
            // setg[14] fails IsHolidayName.
            if (doc.FactorStartTime != 2 || (PersianDateHelper.IsHolidayName(setg[11]) && PersianDateHelper.IsHolidayName(setg[14])))
            {
                _spacer++;
            }
            // Hidden when FactorServiceFi is not 2 or when IsHolidayName(setg[14]) is true. This
            // mirrors the checks on the TaxText column.
            if (doc.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(setg[14]))
            {
                _spacer++;
            }
            // Only one of modes 5, 6 and 7 can apply. Each mode controls two columns that share a
            // single condition: the mode's own column and the shared column checked later in the
            // loops. When that condition hides them, both are counted here, hence the +2. Any
            // other mode adds nothing.
            if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
            {
                if (doc.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                {
                    _spacer += 2;
                }
            }
            else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
            {
                if (doc.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                {
                    _spacer += 2;
                }
            }
            else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
            {
                if (doc.ShopPrice != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                {
                    _spacer += 2;
                }
            }

            // Opens the header row; its closing piece is appended after the loop.
            str.Append(StringLookup.Lookup(1381404704 ^ 1381377550));

            // Header cells follow the order of cols, not a fixed order. Each name is compared with
            // looked-up column names. A matched optional column prints only when its setting
            // equals 2, and a name that matches nothing produces no cell. The body loop below
            // repeats the same matching for each cell, so both loops must stay in step to keep
            // headers aligned with values.
            foreach (string i in cols)
            {
                if (i == StringLookup.Lookup(-1749703843 << 6 ^ -311890162))
                {
                    // Printed only when FactorRow equals 2; otherwise no cell is written, and its
                    // width was already added to _spacer.
                    if (doc.FactorRow == 2)
                    {
                        str.Append(StringLookup.Lookup(-1527830779 ^ -1528191217) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089825268))) + StringLookup.Lookup(1046447736 ^ 1046426490));
                    }
                }
                else if (i == StringLookup.Lookup(-1744126110 ^ -1744140488))
                {
                    // Printed only when FactorProductCode equals 2.
                    if (doc.FactorProductCode == 2)
                    {
                        str.Append(StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089821908) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106022492))) + StringLookup.Lookup(395924449 ^ 395962083));
                    }
                }
                else if (i == StringLookup.Lookup(1973879806 ^ 1973894096) || i == StringLookup.Lookup(-233643148 ^ -233542742) || i == StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608699987) || i == StringLookup.Lookup(-450559235 >> 2 ^ -112624675))
                {
                    // Any of these four names gets the wide cell, which is always printed and
                    // spans _spacer.
                    str.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355297734) + _spacer.ToString() + StringLookup.Lookup(-1685063782 ^ -1685479734) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1823654912 ^ -1823757940))) + StringLookup.Lookup(-712509263 >> 1 ^ -356300454));
                }
                else if (i == StringLookup.Lookup(-710394759 >> 1 ^ -355195312) || i == StringLookup.Lookup(1663411617 ^ 1663409705))
                {
                    // Two names share this column and its FactorCount switch.
                    if (doc.FactorCount == 2)
                    {
                        str.Append(StringLookup.Lookup(619731841 ^ 620114571) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1772053787 ^ -1771696307))) + StringLookup.Lookup(1995763990 ^ 1995719700));
                    }
                }
                else if (i == StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866787140))
                {
                    // Printed only when FactorUnit equals 2.
                    if (doc.FactorUnit == 2)
                    {
                        str.Append(StringLookup.Lookup(812841301 ^ 812945503) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1328762817 ^ 1328929401))) + StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
                    }
                }
                else if (i == StringLookup.Lookup(297802909 ^ 297804827))
                {
                    // Printed only when FactorAmountFi equals 2.
                    if (doc.FactorAmountFi == 2)
                    {
                        str.Append(StringLookup.Lookup(-23804674 ^ -23941644) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1764068568 ^ 1763907868))) + StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108326));
                    }
                }
                else if (i == StringLookup.Lookup(1079238550 ^ 1079240518))
                {
                    // The printing condition is the negation of the hide test used for this column
                    // in the _spacer step.
                    if (doc.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(setg[11]) || !PersianDateHelper.IsHolidayName(setg[14])))
                    {
                        str.Append(StringLookup.Lookup(-1823654912 ^ -1823779574) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(-(523379465)) ^ -523548373))) + StringLookup.Lookup(1381404704 ^ 1381377314));
                    }
                }
                else
                {
                    // In this else branch, each block that prints a cell, or deliberately skips
                    // one, ends with continue so the remaining name tests are not reached. When
                    // the layout mode is not the one a block checks, control falls through to the
                    // next test instead.
                    if (i == StringLookup.Lookup(1030190469 ^ 1030180199) || i == StringLookup.Lookup(-1892573510 << 3 ^ 2039271028))
                    {
                        if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                        {
                            // In mode 5 a hidden column skips the cell without emitting anything.
                            if (doc.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                            {
                                continue;
                            }
                            // Mode-5 column shown: label cell in fonts[3], then straight to the
                            // next name.
                            str.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504365909) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1594088424 ^ -1594183186))) + StringLookup.Lookup(1230958206 << 1 ^ -1833080322));
                            continue;
                        }
                    }

                    // Mode-6 counterpart, keyed to DiscountUnit and setg[11].
                    if (i == StringLookup.Lookup(-846930342 << 2 ^ 907231732))
                    {
                        if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                        {
                            if (doc.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                            {
                                continue;
                            }
                            str.Append(StringLookup.Lookup(-1537429757 >> 1 ^ -769114485) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511308183))) + StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552733));
                            continue;
                        }
                    }

                    // Mode-7 counterpart, keyed to ShopPrice and setg[11].
                    if (i == StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488522923))
                    {
                        if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                        {
                            if (doc.ShopPrice != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                            {
                                continue;
                            }
                            str.Append(StringLookup.Lookup(559193677 ^ 559085383) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608997725))) + StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
                            continue;
                        }
                    }

                    // This name is shared by modes 5, 6 and 7 and uses the same switch as that
                    // mode's other extra column, which is why both were counted together in
                    // _spacer. In modes outside 5 to 7 it prints nothing.
                    if (i == StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939063830))
                    {
                        if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                        {
                            if (doc.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                            {
                                str.Append(StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485640292) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(812841301 ^ 812936981))) + StringLookup.Lookup(-627983815 >> 2 ^ -156968052));
                            }
                        }
                        else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                        {
                            if (doc.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                            {
                                str.Append(StringLookup.Lookup(619731841 ^ 620114571) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(297802909 ^ 298224349))) + StringLookup.Lookup(2135267997 ^ 2135240607));
                            }
                        }
                        else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                        {
                            if (doc.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                            {
                                str.Append(StringLookup.Lookup(-1537429757 >> 1 ^ -769114485) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1106071235))) + StringLookup.Lookup(2122859666 >> 4 ^ 132657483));
                            }
                        }
                    }
                    else if (i == Utils.DisplayData.TaxText)
                    {
                        // The name is compared with the runtime value of TaxText rather than a
                        // fixed string, so changing TaxText changes which column this block
                        // handles. The cell is shown only when FactorServiceFi is 2 and
                        // IsHolidayName(setg[14]) is false.
                        if (doc.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(setg[14]))
                        {
                            str.Append(StringLookup.Lookup(1982050530 ^ 1982192104) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(i)) + StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187832587));
                        }
                    }
                    else if (i == StringLookup.Lookup(-1048495741 ^ -1048510313) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(1079238550 ^ 1079240704))
                    {
                        // The expected name is built from pieces around CurrencyLabel.Currency, so
                        // it matches only if cols was built with the same currency text. When it
                        // matches, the cell is always printed.
                        str.Append(StringLookup.Lookup(2046756000 >> 6 ^ 31560984) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(689264228 ^ 689160200) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(-2000289735 ^ -2000275537))) + StringLookup.Lookup(-611853266 ^ -611882708));
                    }
                }
            }
            // Closes the header row.
            str.Append(StringLookup.Lookup(-1912051834 ^ -1912024640));
            // Fixed piece appended between the header row and the body rows.
            str.Append(StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651624101));

            // Writes one output row per entry of rows. An empty list gives no body rows, and
            // rows[0] is never read.
            for (int k = 0; k < rows.Count; k++)
            {
                // Row opening piece; the matching closing piece is appended after the inner loop.
                str.Append(StringLookup.Lookup(500780590 ^ 943413214 ^ 635613150));

                // For every row, cells are read for x from 0 to rows[0].Length - 1, with cols[x]
                // naming each cell. Every row and cols must therefore have at least as many
                // entries as the first row, or an index exception is thrown. Entries beyond that
                // length are ignored.
                for (int x = 0; x < rows[0].Length; x++)
                {
                    // The matching mirrors the header loop, but here rows[k][x] is printed in
                    // fonts[4] instead of the column label in fonts[3].
                    if (cols[x] == StringLookup.Lookup(-1155856046 >> 2 ^ -288949734))
                    {
                        if (doc.FactorRow == 2)
                        {
                            str.Append(StringLookup.Lookup(-846930342 << 2 ^ 907407344) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(unchecked(-(523379465)) ^ -523408907));
                        }
                    }
                    else if (cols[x] == StringLookup.Lookup(-1527830779 ^ -1527832737))
                    {
                        if (doc.FactorProductCode == 2)
                        {
                            str.Append(StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091377800) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-1685063782 ^ -1685110120));
                        }
                    }
                    else if (cols[x] == StringLookup.Lookup(1663411617 ^ 1663409551) || cols[x] == StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571426621) || cols[x] == StringLookup.Lookup(-993879807 >> 5 ^ -31127058) || cols[x] == StringLookup.Lookup(-1629534323 ^ -1629520657))
                    {
                        // The wide cell uses the same _spacer span as its header cell, so the
                        // columns line up.
                        str.Append(StringLookup.Lookup(~290223424 ^ -290127175) + _spacer.ToString() + StringLookup.Lookup(-1892573510 << 3 ^ 2039112476) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205827));
                    }
                    else if (cols[x] == StringLookup.Lookup(-710394759 >> 1 ^ -355195312) || cols[x] == StringLookup.Lookup(~22690189 ^ -22675974))
                    {
                        if (doc.FactorCount == 2)
                        {
                            str.Append(StringLookup.Lookup(159332225 ^ 158945253) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-710394759 >> 1 ^ -355161282));
                        }
                    }
                    else if (cols[x] == StringLookup.Lookup(1557644860 >> 4 ^ 97338393))
                    {
                        if (doc.FactorUnit == 2)
                        {
                            str.Append(StringLookup.Lookup(2129416022 ^ 2129278770) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-1699505938 ^ -1699533332));
                        }
                    }
                    else if (cols[x] == StringLookup.Lookup(2018995296 ^ 2018989286))
                    {
                        if (doc.FactorAmountFi == 2)
                        {
                            str.Append(StringLookup.Lookup(-640864240 ^ 845294541 ^ -341220423) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(159332225 ^ 159351427));
                        }
                    }
                    else if (cols[x] == StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187802841))
                    {
                        // Same visibility test as the start-time header cell.
                        if (doc.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(setg[11]) || !PersianDateHelper.IsHolidayName(setg[14])))
                        {
                            str.Append(StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091377800) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105948033));
                        }
                    }
                    else
                    {
                        // As in the header loop, continue ends this cell early, either after
                        // printing it or because the mode column is hidden.
                        if (cols[x] == StringLookup.Lookup(2122859666 >> 4 ^ 132693163) || cols[x] == StringLookup.Lookup(-1930339570 ^ -1930338134))
                        {
                            if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                            {
                                if (doc.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                                {
                                    // Hidden mode-5 column: no cell is written for this value.
                                    continue;
                                }
                                str.Append(StringLookup.Lookup(-1823654912 ^ -1823783836) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-1035863727 ^ -1035908013));
                                continue;
                            }
                        }

                        if (cols[x] == StringLookup.Lookup(1906049854 ^ 1906064290))
                        {
                            if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                            {
                                if (doc.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                                {
                                    continue;
                                }
                                str.Append(StringLookup.Lookup(-1535538110 ^ -1535118298) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(unchecked(-(523379465)) ^ -523408907));
                                continue;
                            }
                        }

                        if (cols[x] == StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105977399))
                        {
                            if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                            {
                                if (doc.ShopPrice != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                                {
                                    continue;
                                }
                                str.Append(StringLookup.Lookup(-1048495741 ^ -1048100377) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(1394794025 ^ 1394764587));
                                continue;
                            }
                        }

                        // Shared mode column: in modes 5, 6 and 7 it follows the same switch as
                        // that mode's other extra column, and in any other mode nothing is
                        // printed.
                        if (cols[x] == StringLookup.Lookup(unchecked(-(852083578)) ^ -852097930))
                        {
                            if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                            {
                                if (doc.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                                {
                                    str.Append(StringLookup.Lookup(812841301 ^ 812941617) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-1685063782 ^ -1685110120));
                                }
                            }
                            else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                            {
                                if (doc.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                                {
                                    str.Append(StringLookup.Lookup(247497120 ^ 475656477 ^ 312412377) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
                                }
                            }
                            else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                            {
                                if (doc.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                                {
                                    str.Append(StringLookup.Lookup(-1594088424 ^ -1594205060) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
                                }
                            }
                        }
                        else if (cols[x] == Utils.DisplayData.TaxText)
                        {
                            // Same condition as the TaxText header cell.
                            if (doc.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(setg[14]))
                            {
                                str.Append(StringLookup.Lookup(-1749703843 << 6 ^ -311513308) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-1939163508 ^ -1939209330));
                            }
                        }
                        else if (cols[x] == StringLookup.Lookup(~-280075468 ^ 280077791) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608645347))
                        {
                            // Always printed when the currency-built name matches.
                            str.Append(StringLookup.Lookup(-1699505938 ^ -1699356534) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(rows[k][x])) + StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108326));
                        }
                    }
                }
                // Closes the current body row.
                str.Append(StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552025));
            }

            // flagH decides whether the summary block below is written. It turns true as soon as
            // any of its lines has something to show: setg[4] or setg[5] not matched by
            // IsHolidayName, or a duration, start, end, mode or service value whose column is
            // shown and whose setg entry passes the same test. The block always includes setg[3],
            // but setg[3] alone never switches it on.
            bool flagH = false;
            if (!PersianDateHelper.IsHolidayName(setg[4]))
            {
                flagH = true;
            }

            if (!PersianDateHelper.IsHolidayName(setg[5]))
            {
                flagH = true;
            }

            // The duration line needs both FactorCount and FactorDuration equal to 2; setg[9] is
            // tested only when both hold.
            if (doc.FactorCount == 2 && doc.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(setg[9]))
            {
                flagH = true;
            }
            if (doc.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(setg[14]))
            {
                flagH = true;
            }
            // Same visibility test as the start-time column, so the summary shows a start value
            // only when that column is shown.
            if (doc.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(setg[11]) || !PersianDateHelper.IsHolidayName(setg[14])))
            {
                flagH = true;
            }
            if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
            {
                if (doc.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                {
                    flagH = true;
                }
            }
            else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
            {
                if (doc.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                {
                    flagH = true;
                }
            }
            else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
            {
                if (doc.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                {
                    flagH = true;
                }
            }

            if (flagH)
            {
                // f is the span of the first summary cell. It starts at 3 and takes on the width
                // of the columns the summary leaves empty, much as _spacer does for rows. Example:
                // mode 5 with the duration line shown, FactorUnit hidden and everything else shown
                // gives 3 + 1 = 4. Mode 6 with the duration line hidden and DiscountUnit hidden
                // gives 3 + 4 + 1 = 8, when the start and service columns are shown.
                int f = 3;
                // When no duration line will print, the mode's fixed width is added in one step: 3
                // in mode 5, 4 in modes 6 and 7, and nothing otherwise.
                if (doc.FactorCount != 2 || doc.FactorDuration != 2 || PersianDateHelper.IsHolidayName(setg[9]))
                {
                    if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                    {
                        f += 3;
                    }
                    else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                    {
                        f += 4;
                    }
                    else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                    {
                        f += 4;
                    }
                }
                else
                {
                    // With the duration line printed, each hidden unit or amount column adds one.
                    if (doc.FactorUnit != 2)
                        f++;

                    if (doc.FactorAmountFi != 2)
                        f++;

                    // In modes 6 and 7 a hidden mode column adds one here, and adds one again
                    // further down.
                    if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                    {
                        if (doc.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                        {
                            f++;
                        }
                    }
                    else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                    {
                        if (doc.ShopPrice != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                        {
                            f++;
                        }
                    }
                }

                // Same hide tests as in the _spacer step, one span each.
                if (doc.FactorStartTime != 2 || (PersianDateHelper.IsHolidayName(setg[11]) && PersianDateHelper.IsHolidayName(setg[14])))
                {
                    f++;
                }
                if (doc.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(setg[14]))
                {
                    f++;
                }

                // Mode 5 adds two for a hidden end column; modes 6 and 7 add one each here.
                if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                {
                    if (doc.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                    {
                        f += 2;
                    }
                }
                else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                {
                    if (doc.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                    {
                        f++;
                    }
                }
                else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                {
                    if (doc.ShopPrice != 2 || PersianDateHelper.IsHolidayName(setg[11]))
                    {
                        f++;
                    }
                }

                // Fixed piece written before the first summary cell.
                str.Append(StringLookup.Lookup(-712509263 >> 1 ^ -356300170));
                // First summary cell: a fixed label in fonts[3], spanning f. Unlike most labels,
                // it does not go through FormatNumberByLanguage.
                str.Append(StringLookup.Lookup(2128312169 ^ 2128478063) + f.ToString() + StringLookup.Lookup(529422181 ^ 26754362 ^ 504365839) + FormatFontText(fonts[3], StringLookup.Lookup(-416880767 ^ -417304437)) + StringLookup.Lookup(2136573552 >> 2 ^ 534172830));

                if (doc.FactorCount == 2 && doc.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(setg[9]))
                {
                    // The duration value setg[9] goes through FormatNumberForDisplaySlash, the
                    // formatter used for most summary values.
                    str.Append(StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091374054) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[9])) + StringLookup.Lookup(203870157 ^ 700887497 ^ 635489030));

                    // After the duration value, a filler piece is appended according to how many
                    // of the unit, amount and mode columns are visible, so the following cells
                    // start under the right columns. Mode 5 has two tiers, both or one of unit and
                    // amount. If none is visible, nothing is added.
                    if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                    {
                        if (doc.FactorUnit == 2 && doc.FactorAmountFi == 2)
                        {
                            str.Append(StringLookup.Lookup(876662852 ^ 877025604));
                        }
                        else if (doc.FactorUnit == 2 || doc.FactorAmountFi == 2)
                        {
                            str.Append(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608991793));
                        }
                    }
                    else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                    {
                        // Modes 6 and 7 use three tiers: all three of unit, amount and the mode
                        // column visible, any two visible, or at least one.
                        if (doc.FactorUnit == 2 && doc.FactorAmountFi == 2 && doc.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                        {
                            str.Append(StringLookup.Lookup(385232044 ^ 384869852));
                        }
                        else if ((doc.FactorUnit == 2 && doc.FactorAmountFi == 2) || (doc.FactorUnit == 2 && doc.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(setg[11])) || (doc.FactorAmountFi == 2 && doc.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(setg[11])))
                        {
                            str.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85742606));
                        }
                        else if (doc.FactorUnit == 2 || doc.FactorAmountFi == 2 || doc.DiscountUnit == 2)
                        {
                            str.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477869687));
                        }
                    }
                    else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                    {
                        if (doc.FactorUnit == 2 && doc.FactorAmountFi == 2 && doc.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                        {
                            str.Append(StringLookup.Lookup(1663411617 ^ 1663249617));
                        }
                        else if ((doc.FactorUnit == 2 && doc.FactorAmountFi == 2) || (doc.FactorUnit == 2 && doc.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(setg[11])) || (doc.FactorAmountFi == 2 && doc.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(setg[11])))
                        {
                            str.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355297476));
                        }
                        else if (doc.FactorUnit == 2 || doc.FactorAmountFi == 2 || doc.ShopPrice == 2)
                        {
                            str.Append(StringLookup.Lookup(1030190469 ^ 1029831873));
                        }
                    }
                }
                // The start value setg[10] is printed under the same visibility test as the start
                // column.
                if (doc.FactorStartTime == 2)
                {
                    if (!PersianDateHelper.IsHolidayName(setg[11]) || !PersianDateHelper.IsHolidayName(setg[14]))
                    {
                        str.Append(StringLookup.Lookup(-1912051834 ^ -1911681396) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[10])) + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727279566));
                    }
                }

                // Mode 5 prints two values, setg[11] and setg[13]; modes 6 and 7 print only
                // setg[13]. In every case setg[11] is the entry whose IsHolidayName result hides
                // these values.
                if ((a4 && Utils.DisplayData.FactorA4 == 5) || (!a4 && Utils.DisplayData.FactorA5 == 5))
                {
                    if (doc.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                    {
                        str.Append(StringLookup.Lookup(~22690189 ^ -22827144) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[11])) + StringLookup.Lookup(-1930339570 ^ -1930301940));
                        str.Append(StringLookup.Lookup(-2099190044 ^ -2098819090) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[13])) + StringLookup.Lookup(529422181 ^ 26754362 ^ 504815453));
                    }
                }
                else if ((a4 && Utils.DisplayData.FactorA4 == 6) || (!a4 && Utils.DisplayData.FactorA5 == 6))
                {
                    if (doc.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                    {
                        str.Append(StringLookup.Lookup(-464532813 << 5 ^ -1979760790) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[13])) + StringLookup.Lookup(2135267997 ^ 2135240607));
                    }
                }
                else if ((a4 && Utils.DisplayData.FactorA4 == 7) || (!a4 && Utils.DisplayData.FactorA5 == 7))
                {
                    if (doc.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(setg[11]))
                    {
                        str.Append(StringLookup.Lookup(2100587739 ^ 2100430289) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[13])) + StringLookup.Lookup(1030190469 ^ 1030209671));
                    }
                }

                // The service value setg[14] is printed under the same test as the TaxText column.
                if (doc.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(setg[14]))
                {
                    str.Append(StringLookup.Lookup(-1930339570 ^ -1929956860) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[14])) + StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329615558));
                }

                // setg[3] closes every summary block unconditionally.
                str.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092935596) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(setg[3])) + StringLookup.Lookup(-1155856046 >> 2 ^ -288983210));
                // Closing piece of the summary block.
                str.Append(StringLookup.Lookup(-995025195 >> 2 ^ -248712717));
            }

            // The lines from here on are written whether or not flagH is true. This one pairs a
            // currency-built label with setg[4] and appears only when IsHolidayName(setg[4]) is
            // false.
            if (!PersianDateHelper.IsHolidayName(setg[4]))
            {
                str.Append(StringLookup.Lookup(617303486 ^ 617470634) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(StringLookup.Lookup(-1211302887 ^ -1211470883) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(~290223424 ^ -290210519))) + StringLookup.Lookup(812841301 ^ 812938091) + PersianDateHelper.FormatNumberForDisplaySlash(setg[4]) + StringLookup.Lookup(1982050530 ^ 1982007028));
            }

            if (!PersianDateHelper.IsHolidayName(setg[5]))
            {
                // Here the label text comes from mov[5] instead of a fixed piece, with setg[5] as
                // the value.
                str.Append(StringLookup.Lookup(-1506937551 ^ -1507106267) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(mov[5])) + StringLookup.Lookup(unchecked(-(-940260233)) ^ 940421559) + PersianDateHelper.FormatNumberForDisplaySlash(setg[5]) + StringLookup.Lookup(-1892573510 << 3 ^ 2039235526));
            }

            // Always written: a currency-built label and setg[6], both in fonts[3].
            str.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85743550) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-632566290 ^ -632464846) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(385232044 ^ 385227578))) + StringLookup.Lookup(-(-725377512) ^ 725281564) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(setg[6])) + StringLookup.Lookup(-(-940260233) ^ 940281247));

            // Written only when ShowYourProfit is 2 and IsHolidayName(setg[12]) is false.
            if (doc.ShowYourProfit == 2 && !PersianDateHelper.IsHolidayName(setg[12]))
            {
                str.Append(StringLookup.Lookup(1642317394 << 4 ^ 507179572) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(StringLookup.Lookup(1381404704 ^ 1380976598) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(-1155856046 >> 2 ^ -288950846))) + StringLookup.Lookup(-632566290 ^ -632469552) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(setg[12])) + StringLookup.Lookup(297802909 ^ 297839243));
            }

            // username is appended as is, with no font, no number formatting and no surrounding
            // pieces.
            str.Append(username);

            // Runs when mov has more than 16 entries and FactorDebtor is 2. The value printed is
            // setg[16], so setg needs at least 17 entries in that case.
            if (mov.Count > 16 && doc.FactorDebtor == 2)
            {
                str.Append(StringLookup.Lookup(-2000289735 ^ -2000647543) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1718308644 ^ -1718474522))) + StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382099849) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(setg[16])) + StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939029748));
            }

            // Skipped when setg[8] is empty; otherwise a Replace on setg[8] runs before
            // formatting.
            if (doc.FactorDesc == 2 && setg[8] != "")
            {
                str.Append(StringLookup.Lookup(-1506937551 ^ -1507103401) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1107378954 - -941892597 ^ 2049179137))) + StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336424975) + PersianDateHelper.FormatNumberByLanguage(setg[8].Replace(StringLookup.Lookup(-1798085353 ^ -1798104047), StringLookup.Lookup(-(1608633717) ^ -1608611901))) + StringLookup.Lookup(1946589500 + -1460828110 ^ 485791608));
            }

            // Only the entry at index 1 of SignDescList is used, both here and in the signature
            // block below, so the list needs at least two entries.
            if (doc.SignDescList[1].DescEnable && doc.SignDescList[1].Desc != "")
            {
                str.Append(StringLookup.Lookup(52198636 ^ 52094090) + PersianDateHelper.FormatNumberByLanguage(doc.SignDescList[1].Desc.Replace(StringLookup.Lookup(1993872155 << 4 ^ 1837189302), StringLookup.Lookup(203870157 ^ 700887497 ^ 635489100))) + StringLookup.Lookup(-846930342 << 2 ^ 907267966));
            }

            // The test is on setg[15], but the cell prints mov[15] as its label in fonts[3],
            // followed by a fixed looked-up value.
            if (doc.TpUID == 2 && setg[15] != "")
            {
                str.Append(StringLookup.Lookup(-1449884748 >> 2 ^ -362563445) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(mov[15])) + StringLookup.Lookup(-298533081 ^ -298543245) + PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1718308644 ^ -1718474304)) + StringLookup.Lookup(1988236148 ^ 1988273506));
            }

            // The signature block is written only when SignEnable is set on entry 1.
            if (doc.SignDescList[1].SignEnable)
            {
                // d is the piece placed among the signature cells. It is a fixed default, or, when
                // SignDigitalEnable is set, pieces around AppSetup.ExecutableDirectory, so the
                // result then depends on where the program runs from.
                string d = StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741238710);
                if (doc.SignDescList[1].SignDigitalEnable)
                {
                    d = StringLookup.Lookup(-1449884748 >> 2 ^ -362590633) + AppSetup.ExecutableDirectory + StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485665462);
                }
                // There are two arrangements, chosen by whether the file value normalised at the
                // top contains a looked-up substring. In this branch d always follows Sign1.
                if (file.Contains(StringLookup.Lookup(-1699505938 ^ -1699559842)))
                {
                    // SignCount from 1 to 4 sets how many Sign texts are printed, each in
                    // fonts[3]; any other count writes no signature cells. Counts 3 and 4 use a
                    // second append for the extra names.
                    if (doc.SignDescList[1].SignCount == 1)
                    {
                        str.Append(StringLookup.Lookup(1328762817 ^ 1328928511) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(419326159 ^ 419356039) + d + StringLookup.Lookup(830003018 ^ 830360930));
                    }
                    else if (doc.SignDescList[1].SignCount == 2)
                    {
                        str.Append(StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382103107) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(1559098692 ^ 1559052300) + d + StringLookup.Lookup(1557644860 >> 4 ^ 97249251) + FormatFontText(fonts[3], doc.SignDescList[1].Sign2) + StringLookup.Lookup(1764068568 ^ 1763966542));
                    }
                    else if (doc.SignDescList[1].SignCount == 3)
                    {
                        str.Append(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055581225) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(-1338806415 ^ -1338779079) + d + StringLookup.Lookup(-846930342 << 2 ^ 907404008) + FormatFontText(fonts[3], doc.SignDescList[1].Sign2) + StringLookup.Lookup(1995763990 ^ 1995604864));
                        str.Append(StringLookup.Lookup(1030190469 ^ 1029827771) + FormatFontText(fonts[3], doc.SignDescList[1].Sign3) + StringLookup.Lookup(-1527830779 ^ -1528185967));
                    }
                    else if (doc.SignDescList[1].SignCount == 4)
                    {
                        str.Append(StringLookup.Lookup(601326409 ^ 600906359) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(-1034493920 - -704897560 ^ -329615504) + d + StringLookup.Lookup(297802909 ^ 298223389) + FormatFontText(fonts[3], doc.SignDescList[1].Sign2) + StringLookup.Lookup(-1308945444 - -1005691715 ^ -303381111));
                        str.Append(StringLookup.Lookup(-1798085353 ^ -1797915607) + FormatFontText(fonts[3], doc.SignDescList[1].Sign3) + StringLookup.Lookup(unchecked(-(852083578)) ^ -852450662) + FormatFontText(fonts[3], doc.SignDescList[1].Sign4) + StringLookup.Lookup(617303486 ^ 617430824));
                    }
                }
                else
                {
                    // In this arrangement d follows Sign2 when there are two or more names, and
                    // follows Sign1 when there is only one.
                    if (doc.SignDescList[1].SignCount == 1)
                    {
                        str.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5344243) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(830003018 ^ 829972994) + d + StringLookup.Lookup(-1535538110 ^ -1535175062));
                    }
                    else if (doc.SignDescList[1].SignCount == 2)
                    {
                        str.Append(StringLookup.Lookup(1764068568 ^ 1763907046) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092888766) + FormatFontText(fonts[3], doc.SignDescList[1].Sign2) + StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693525) + d + StringLookup.Lookup(559193677 ^ 559163483));
                    }
                    else if (doc.SignDescList[1].SignCount == 3)
                    {
                        str.Append(StringLookup.Lookup(-379150090 + -348156870 ^ -727665650) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(-2099190044 ^ -2098824968) + FormatFontText(fonts[3], doc.SignDescList[1].Sign2) + StringLookup.Lookup(2046756000 >> 6 ^ 31934810) + d + StringLookup.Lookup(-1034493920 - -704897560 ^ -329616338));
                        str.Append(StringLookup.Lookup(-1749703843 << 6 ^ -311538050) + FormatFontText(fonts[3], doc.SignDescList[1].Sign3) + StringLookup.Lookup(-1535538110 ^ -1535176490));
                    }
                    else if (doc.SignDescList[1].SignCount == 4)
                    {
                        str.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5344243) + FormatFontText(fonts[3], doc.SignDescList[1].Sign1) + StringLookup.Lookup(-1338806415 ^ -1338642067) + FormatFontText(fonts[3], doc.SignDescList[1].Sign2) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564988) + d + StringLookup.Lookup(601326409 ^ 601306463));
                        str.Append(StringLookup.Lookup(-2126235505 ^ -2126339663) + FormatFontText(fonts[3], doc.SignDescList[1].Sign3) + StringLookup.Lookup(-2099190044 ^ -2098824968) + FormatFontText(fonts[3], doc.SignDescList[1].Sign4) + StringLookup.Lookup(2129416022 ^ 2129280448));
                    }
                }
            }

            // Fixed piece after the signature area, written even when no signatures were.
            str.Append(StringLookup.Lookup(559193677 ^ 559163437));

            // Contact details switch on the value 3 rather than 2. The phone goes in fonts[1]
            // after number formatting, the address goes in fonts[2] without it, and sum2 collects
            // whichever are enabled, phone first.
            if (doc.Tel == 3 || doc.Address == 3)
            {
                string sum2 = "";
                if (doc.Tel == 3)
                {
                    sum2 = sum2 + FormatFontText(fonts[1], PersianDateHelper.FormatNumberByLanguage(doc.TelText)) + StringLookup.Lookup(-1912051834 ^ -1912024370);
                }
                if (doc.Address == 3)
                {
                    sum2 = sum2 + FormatFontText(fonts[2], doc.AddressText) + StringLookup.Lookup(-416880767 ^ -416918839);
                }
                // Wrapper pieces around sum2; they are written only when at least one contact item
                // is enabled.
                str.Append(StringLookup.Lookup(1046447736 ^ 1046425612));
                str.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504428629) + sum2 + StringLookup.Lookup(-777998655 ^ -778036285));
                str.Append(StringLookup.Lookup(-1798085353 ^ -1798057871));
            }

            // The footer text from the out parameter of BuildCompactHeader becomes the closing
            // block here.
            str.Append(BuildFooterBlock(footer));
            // Final fixed piece, after the footer.
            str.Append(StringLookup.Lookup(1046447736 ^ 1046418002));
            // Everything is assembled in memory and returned as one string.
            return str.ToString();
        }
    }
}
