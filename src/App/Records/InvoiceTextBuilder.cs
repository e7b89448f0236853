/*
 * Assembles one invoice document as a string by appending fragments from StringLookup.Lookup to a
 * StringBuilder in a fixed order. The order is: page header, title, optional number and date
 * fields, a header row driven by list, one row per dataList entry, an optional summary row, totals
 * and notes from labels/values, a signature block, a contact line and the footer. Which pieces
 * appear depends on DisplayInfo flags (most include their field when equal to 2, Tel and Address
 * when equal to 3), on the paper choice with its FactorA4/FactorA5 mode, and on IsHolidayName
 * tests of chosen values entries. The header loop and the body loop apply the same per-column flag
 * tests. Column counts worked out before the header row are spliced into the row fragments.
 */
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
        /// Turns the invoice inputs into the finished text. list holds the column labels in order.
        /// Each dataList row is read by the same index positions. labels and values are parallel
        /// lists read at fixed positions 0 to 17. polar is inserted verbatim after the profit row.
        /// Which positions are read depends on the flags: labels[6], values[4], values[5] and
        /// values[6] are always read, while others are read only when their field is enabled. The
        /// count checks near the end guard only positions 16 and 17.
        /// </summary>
        public static string BuildInvoiceText3(string title, List<string> list, List<string[]> dataList, bool isA4, List<string> labels, List<string> values, string polar)
        {
            // Local handle for the per-field flags. The paper-mode checks further down read
            // ValdaLor.Code.Utils.DisplayData.FactorA4 and FactorA5 directly instead of going
            // through this variable.
            DisplayInfo displayInfo = Utils.DisplayData;

            // Set by BuildPageHeader and passed unchanged to BuildFooterBlock as the last dynamic
            // step, so the header and footer share the same value.
            string scaleTextTag;
            // BuildPageHeader's out argument supplies the array that is actually used. Index 4 is
            // the body-row font and the font described in the opening fragment. Index 3 is for
            // titles, labels, header entries and summary values. Indexes 1 and 2 are for the phone
            // and address text.
            Font[] afont = new Font[5];

            StringBuilder sb = new StringBuilder();

            // Must run first, because it fills afont and scaleTextTag, which every later step
            // reads.
            sb.Append(ReceiptFormatter.BuildPageHeader(isA4, out afont, out scaleTextTag));

            // Wraps the description of afont[4] between two fragments. This comes before any
            // content, so the body font is declared ahead of the rows that use it.
            sb.Append(StringLookup.Lookup(-450559235 >> 2 ^ -112593605) + ReceiptFormatter.DescribeFont(afont[4]) + StringLookup.Lookup(-2000289735 ^ -2000243237));
            sb.Append(StringLookup.Lookup(689264228 ^ 689127068));
            sb.Append(StringLookup.Lookup(1642317394 << 4 ^ 507302670));
            // The title goes through FormatNumberByLanguage and is then wrapped in afont[3]. The
            // same title is later searched with Contains to choose the signature layout.
            sb.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919319554) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(title)) +
                      StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
            sb.Append(StringLookup.Lookup(~-1751100720 ^ 1751063401));
            sb.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85617440));

            // ft_count and ft_date are spliced into the number and date fragments. They default to
            // 5 and 6. Each is raised to 11 when the other field is switched off, so a field shown
            // alone gets 11. For example, with FactorNumber 2 and FactorDate 1, ft_count becomes
            // 11 and only the number fragment is written, with 11.
            int ft_count = 5;
            int ft_date = 6;

            if (displayInfo.FactorNumber != 2)
            {
                ft_date = 11;
            }

            if (displayInfo.FactorDate != 2)
            {
                ft_count = 11;
            }

            // Number field: the label (labels[0]) is font-wrapped, but the value (values[0]) is
            // only passed through FormatNumberByLanguage and not wrapped.
            if (displayInfo.FactorNumber == 2)
            {
                sb.Append(StringLookup.Lookup(-(-725377512) ^ 725281262) + ft_count +
                          StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644178584) +
                          ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[0])) +
                          PersianDateHelper.FormatNumberByLanguage(values[0]) + StringLookup.Lookup(-2000289735 ^ -2000243397));
            }
            // Date field: built the same way as the number field, using labels[1], values[1] and
            // ft_date.
            if (displayInfo.FactorDate == 2)
            {
                sb.Append(StringLookup.Lookup(2136573552 >> 2 ^ 533784986) + ft_date +
                          StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1365019026) +
                          ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[1])) +
                          PersianDateHelper.FormatNumberByLanguage(values[1]) + StringLookup.Lookup(-846930342 << 2 ^ 907267178));
            }

            sb.Append(StringLookup.Lookup(2128312169 ^ 2128331055));
            sb.Append(StringLookup.Lookup(-233643148 ^ -233679526));
            // labels[2]/values[2] are written unconditionally, so both lists always need at least
            // three entries.
            sb.Append(StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303415443) +
                      ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[2])) +
                      PersianDateHelper.FormatNumberByLanguage(values[2]) + StringLookup.Lookup(654629713 >> 3 ^ 81800808));
            sb.Append(StringLookup.Lookup(-1155856046 >> 2 ^ -288984046));

            // Starts at 1 and gains one for each optional goods column that will not be written,
            // so the value is one plus the number of hidden columns. For example, with FactorRow
            // 1, FactorUnit 1 and every other check keeping its column visible, the value is 3.
            // The header and body loops splice this count into the four always-present wide
            // entries.
            int columnsForGoodsInfo = 1;
            if (displayInfo.FactorRow != 2)
            {
                columnsForGoodsInfo++;
            }

            if (displayInfo.FactorProductCode != 2)
            {
                columnsForGoodsInfo++;
            }

            if (displayInfo.FactorCount != 2)
            {
                columnsForGoodsInfo++;
            }

            if (displayInfo.FactorUnit != 2)
            {
                columnsForGoodsInfo++;
            }

            if (displayInfo.FactorAmountFi != 2)
            {
                columnsForGoodsInfo++;
            }
            // Hidden when FactorStartTime is not 2, or when both values[11] and values[14] pass
            // IsHolidayName (&& binds before ||). This is the exact negation of the test the two
            // loops use to write the start-time entry.
            if (displayInfo.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14]))
            {
                columnsForGoodsInfo++;
            }

            // Mirrors the tax-column test in the loops: that column is written only when
            // FactorServiceFi is 2 and values[14] fails IsHolidayName.
            if (displayInfo.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(values[14]))
            {
                columnsForGoodsInfo++;
            }

            // The paper mode (FactorA4 when isA4, otherwise FactorA5) enables at most one optional
            // group. Mode 2 ties it to FactorEndTime, mode 3 to DiscountUnit and mode 4 to
            // ShopPrice. Each group writes two entries: its own label and the shared label tested
            // later in the loops. That is why a hidden group adds 2. Any other mode value adds
            // nothing.
            if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
            {
                if (displayInfo.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(values[11]))
                {
                    columnsForGoodsInfo += 2;
                }
            }
            else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3 ||
                      !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3))
            {
                if (displayInfo.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11]))
                {
                    columnsForGoodsInfo += 2;
                }
            }
            else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 ||
                      !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4))
            {
                if (displayInfo.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                {
                    columnsForGoodsInfo += 2;
                }
            }

            // Opens the header row. The entries that follow come only from matches in the loop
            // below.
            sb.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452213));

            // Each header label is compared by exact string equality against looked-up constants.
            // A matched optional column is written with afont[3] only when its flag allows it. A
            // label matching no branch writes nothing, so the emitted columns never exceed what
            // the branches permit.
            foreach (string tdContent in list)
            {
                if (tdContent == StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187802695))
                {
                    // Row-number column, shown only when FactorRow is 2. Otherwise it counts
                    // toward columnsForGoodsInfo.
                    if (displayInfo.FactorRow == 2)
                    {
                        sb.Append(StringLookup.Lookup(689264228 ^ 689165934) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                  StringLookup.Lookup(1973879806 ^ 1973925628));
                    }
                }
                else if (tdContent == StringLookup.Lookup(619731841 ^ 619733979))
                {
                    // Product-code column, gated by FactorProductCode in the same way.
                    if (displayInfo.FactorProductCode == 2)
                    {
                        sb.Append(StringLookup.Lookup(1906049854 ^ 1905951608) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                  StringLookup.Lookup(unchecked(-(-725377512)) ^ 725406954));
                    }
                }
                else if (tdContent == StringLookup.Lookup(385232044 ^ 385225858) ||
                         tdContent == StringLookup.Lookup(247497120 ^ 475656477 ^ 312473699) ||
                         tdContent == StringLookup.Lookup(2046756000 >> 6 ^ 31777076) ||
                         tdContent == StringLookup.Lookup(unchecked(-(-725377512)) ^ 725375626))
                {
                    // Any of these four labels is always written, with columnsForGoodsInfo spliced
                    // between the fragments. These entries widen to take the room left by hidden
                    // columns.
                    sb.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866619192) +
                              columnsForGoodsInfo +
                              StringLookup.Lookup(52198636 ^ 52041148) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                              StringLookup.Lookup(-1527830779 ^ -1527803385));
                }
                else if (tdContent == StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105870144) ||
                         tdContent == StringLookup.Lookup(1559098692 ^ 1559088844))
                {
                    // Either of the two labels above maps to the count column and depends only on
                    // FactorCount.
                    if (displayInfo.FactorCount == 2)
                    {
                        sb.Append(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644219834) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                  StringLookup.Lookup(601326409 ^ 601306699));
                    }
                }
                else if (tdContent == StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336420897))
                {
                    // Unit column, gated by FactorUnit.
                    if (displayInfo.FactorUnit == 2)
                    {
                        sb.Append(StringLookup.Lookup(385232044 ^ 384845222) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                  StringLookup.Lookup(-846930342 << 2 ^ 907267178));
                    }
                }
                else if (tdContent == StringLookup.Lookup(1995763990 ^ 1995753872))
                {
                    // Column gated by FactorAmountFi.
                    if (displayInfo.FactorAmountFi == 2)
                    {
                        sb.Append(StringLookup.Lookup(-995025195 >> 2 ^ -248893761) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                  StringLookup.Lookup(-1744126110 ^ -1744172448));
                    }
                }
                else if (tdContent == StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336421003))
                {
                    // Written when the flag is 2 and at least one of values[11] and values[14]
                    // fails IsHolidayName. This is the inverse of the counting rule used for
                    // columnsForGoodsInfo.
                    if (displayInfo.FactorStartTime == 2 &&
                        (!PersianDateHelper.IsHolidayName(values[11]) ||
                         !PersianDateHelper.IsHolidayName(values[14])))
                    {
                        sb.Append(StringLookup.Lookup(-1939163508 ^ -1939021946) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                  StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693471));
                    }
                }
                else
                {
                    // Labels of the mode-2 group. Outside mode 2, control falls through to the
                    // later tests, which compare against other labels, so nothing is written for
                    // them.
                    if (tdContent == StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415076614) ||
                        tdContent == StringLookup.Lookup(~-1751100720 ^ 1751094923))
                    {
                        if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                            !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                        {
                            if (displayInfo.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(values[11]))
                            {
                                // A hidden mode-2 entry still has to skip the remaining tests, so
                                // continue moves on to the next label.
                                continue;
                            }
                            sb.Append(StringLookup.Lookup(-(523379465) ^ -523520515) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                      StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438869));
                            // After writing, continue prevents the shared-label test below from
                            // running for this label.
                            continue;
                        }
                    }

                    // Mode-3 group label, tied to DiscountUnit and the IsHolidayName test of
                    // values[11].
                    if (tdContent == StringLookup.Lookup(2100587739 ^ 2100581447))
                    {
                        if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                            !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                        {
                            if (displayInfo.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11]))
                            {
                                // Hidden in mode 3, so this label is skipped.
                                continue;
                            }

                            sb.Append(StringLookup.Lookup(-1772053787 ^ -1771637777) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                      StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939030504));
                            continue;
                        }
                    }

                    // Mode-4 group label, tied to ShopPrice with the same values[11] test.
                    if (tdContent == StringLookup.Lookup(-23804674 ^ -23790518))
                    {
                        if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4) ||
                            !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4)
                        {
                            if (displayInfo.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                            {
                                continue;
                            }

                            sb.Append(StringLookup.Lookup(500780590 ^ 943413214 ^ 635728122) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                      StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105899566));
                            continue;
                        }
                    }

                    // Shared label of the active mode group. It is written under the same flag and
                    // values[11] condition as that mode's own label, so each mode shows either
                    // both of its entries or neither.
                    if (tdContent == StringLookup.Lookup(601326409 ^ 601340857))
                    {
                        if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                            !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                        {
                            if (displayInfo.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                sb.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504365909) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                          StringLookup.Lookup(1046447736 ^ 1046426490));
                            }
                        }
                        else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                                 !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                        {
                            if (displayInfo.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                            {
                                sb.Append(StringLookup.Lookup(2128312169 ^ 2128420451) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                          StringLookup.Lookup(385232044 ^ 385259950));
                            }
                        }
                        else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 ||
                                  !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4) &&
                                 (displayInfo.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11])))
                        {
                            sb.Append(StringLookup.Lookup(395924449 ^ 396311275) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                      StringLookup.Lookup(-1449884748 >> 2 ^ -362441233));
                        }
                    }
                    else if (tdContent == ValdaLor.Code.Utils.DisplayData.TaxText)
                    {
                        // The tax label is compared against the configurable DisplayData.TaxText
                        // rather than a looked-up constant. It is written only when
                        // FactorServiceFi is 2 and values[14] fails IsHolidayName.
                        if (displayInfo.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
                        {
                            sb.Append(StringLookup.Lookup(-1923038351 >> 4 ^ -120560323) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                      StringLookup.Lookup(-1923038351 >> 4 ^ -120145611));
                        }
                    }
                    else if (tdContent == StringLookup.Lookup(1993872155 << 4 ^ 1837172900) + ValdaLor.Controls.CurrencyLabel.Currency +
                             StringLookup.Lookup(-2099190044 ^ -2099195534))
                    {
                        // Matches a label built at run time from two fragments around
                        // CurrencyLabel.Currency. This entry has no flag and is always written
                        // when the label matches.
                        sb.Append(StringLookup.Lookup(812841301 ^ 812945503) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(tdContent)) +
                                  StringLookup.Lookup(-1718308644 ^ -1718352418));
                    }
                }
            }

            // Closes the header row and opens the body section.
            sb.Append(StringLookup.Lookup(1663411617 ^ 1663374311));
            sb.Append(StringLookup.Lookup(1629920559 ^ 1629549571));

            // One output row per dataList entry, opened and closed around the inner loop. An empty
            // dataList writes no rows and never touches dataList[0].
            for (int di = 0; di < dataList.Count; di++)
            {
                sb.Append(StringLookup.Lookup(-1048495741 ^ -1048473683));
                // The column count comes from the first row, so every row and list itself must
                // have at least dataList[0].Length entries. list[j] selects the branch for
                // dataList[di][j].
                for (int j = 0; j < dataList[0].Length; j++)
                {
                    // Each branch below applies the same flag condition as its counterpart in the
                    // header loop, but writes the row value in afont[4] instead of the header
                    // label in afont[3].
                    if (list[j] == StringLookup.Lookup(-1912051834 ^ -1912053816))
                    {
                        if (displayInfo.FactorRow == 2)
                        {
                            sb.Append(StringLookup.Lookup(1642317394 << 4 ^ 507125060) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                      StringLookup.Lookup(1328762817 ^ 1328806595));
                        }
                    }
                    else if (list[j] == StringLookup.Lookup(419326159 ^ 419319957))
                    {
                        if (displayInfo.FactorProductCode == 2)
                        {
                            sb.Append(StringLookup.Lookup(2135267997 ^ 2135155449) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                      StringLookup.Lookup(1046447736 ^ 1046426490));
                        }
                    }
                    else if (list[j] == StringLookup.Lookup(297802909 ^ 297804979) || list[j] == StringLookup.Lookup(-578667607 ^ -578505865) ||
                             list[j] == StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608699987) || list[j] == StringLookup.Lookup(1370345698 >> 4 ^ 85649004))
                    {
                        // Wide body entry: columnsForGoodsInfo is spliced in here too, so body and
                        // header entries use the same count.
                        sb.Append(StringLookup.Lookup(-2000289735 ^ -2000648129) + columnsForGoodsInfo +
                                  StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205853) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                  StringLookup.Lookup(-(1608633717) ^ -1608611959));
                    }
                    else if (list[j] == StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939063946) ||
                             list[j] == StringLookup.Lookup(322992122 << 5 ^ 1745798344))
                    {
                        if (displayInfo.FactorCount == 2)
                        {
                            sb.Append(StringLookup.Lookup(601326409 ^ 600963885) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                      StringLookup.Lookup(-182606229 >> 5 ^ -5744591));
                        }
                    }
                    else if (list[j] == StringLookup.Lookup(-1535538110 ^ -1535527880))
                    {
                        if (displayInfo.FactorUnit == 2)
                        {
                            sb.Append(StringLookup.Lookup(1559098692 ^ 1558940960) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                      StringLookup.Lookup(-1211302887 ^ -1211348709));
                        }
                    }
                    else if (list[j] == StringLookup.Lookup(-677408946 ^ -677398584))
                    {
                        if (displayInfo.FactorAmountFi == 2)
                        {
                            sb.Append(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055556979) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                      StringLookup.Lookup(-677408946 ^ -677430708));
                        }
                    }
                    else if (list[j] == StringLookup.Lookup(-233643148 ^ -233645148))
                    {
                        // Same two-value start-time rule as the header loop.
                        if (displayInfo.FactorStartTime == 2 &&
                            (!PersianDateHelper.IsHolidayName(values[11]) ||
                             !PersianDateHelper.IsHolidayName(values[14])))
                        {
                            sb.Append(StringLookup.Lookup(2129416022 ^ 2129278770) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                      StringLookup.Lookup(-1744126110 ^ -1744172448));
                        }
                    }
                    else
                    {
                        if (list[j] == StringLookup.Lookup(2136573552 >> 2 ^ 534141310) ||
                            list[j] == StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485759690))
                        {
                            // Body counterpart of the mode-2 group. The continue statements below
                            // skip the later label tests in the same way as in the header loop.
                            if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                                !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                            {
                                if (displayInfo.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    // Hidden in mode 2, so this column is skipped.
                                    continue;
                                }

                                sb.Append(StringLookup.Lookup(-1939163508 ^ -1939026200) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                          StringLookup.Lookup(2100587739 ^ 2100615641));
                                continue;
                            }
                        }

                        if (list[j] == StringLookup.Lookup(-1527830779 ^ -1527832679))
                        {
                            if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                                (!isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3))
                            {
                                // Mode-3 value, hidden unless DiscountUnit is 2 and values[11]
                                // fails IsHolidayName.
                                if (displayInfo.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    continue;
                                }
                                sb.Append(StringLookup.Lookup(52198636 ^ 52036744) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                          StringLookup.Lookup(-627983815 >> 2 ^ -156968052));
                                continue;
                            }
                        }

                        if (list[j] == StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091263064))
                        {
                            if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4) ||
                                (!isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4))
                            {
                                // Mode-4 value under the ShopPrice condition.
                                if (displayInfo.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    continue;
                                }

                                sb.Append(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1609020689) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                          StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939030504));
                                continue;
                            }
                        }

                        // Shared label of the active mode group, gated exactly as in the header
                        // loop.
                        if (list[j] == StringLookup.Lookup(617303486 ^ 617313614))
                        {
                            if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                                !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                            {
                                if (displayInfo.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    sb.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85763434) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                              StringLookup.Lookup(~-1750034660 ^ 1750064609));
                                }
                            }
                            else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                                     !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                            {
                                if (displayInfo.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                                {
                                    sb.Append(StringLookup.Lookup(203870157 ^ 700887497 ^ 635831904) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                              StringLookup.Lookup(395924449 ^ 395962083));
                                }
                            }
                            else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 ||
                                      !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4) &&
                                     (displayInfo.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11])))
                            {
                                sb.Append(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055556979) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                          StringLookup.Lookup(2135267997 ^ 2135240607));
                            }
                        }
                        else if (list[j] == ValdaLor.Code.Utils.DisplayData.TaxText)
                        {
                            // Tax value in the body, under the same test as the tax header entry.
                            if (displayInfo.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
                            {
                                sb.Append(StringLookup.Lookup(~-1751100720 ^ 1750717771) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                          StringLookup.Lookup(1629920559 ^ 1629890605));
                            }
                        }
                        else if (list[j] == StringLookup.Lookup(2018995296 ^ 2018989428) + ValdaLor.Controls.CurrencyLabel.Currency +
                                 StringLookup.Lookup(-1718308644 ^ -1718319286))
                        {
                            // Currency-labelled column, always written when the label matches.
                            sb.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092931270) + ReceiptFormatter.FormatFontText(afont[4], PersianDateHelper.FormatNumberByLanguage(dataList[di][j])) +
                                      StringLookup.Lookup(-1930339570 ^ -1930301940));
                        }
                    }
                }

                // Closes the current body row.
                sb.Append(StringLookup.Lookup(-611853266 ^ -611882392));
            }

            // Becomes true if any summary-row value will be written. That includes values[4] or
            // values[5] failing IsHolidayName, the duration value values[9] when FactorCount and
            // FactorDuration are both 2, the service value values[14], and the active mode's value
            // at values[11]. When it stays false, the whole summary row is omitted.
            bool isDuraiton = false;

            if (!PersianDateHelper.IsHolidayName(values[4]))
            {
                isDuraiton = true;
            }

            if (!PersianDateHelper.IsHolidayName(values[5]))
            {
                isDuraiton = true;
            }

            if (displayInfo.FactorCount == 2 && displayInfo.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(values[9]))
            {
                isDuraiton = true;
            }

            if (displayInfo.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
            {
                isDuraiton = true;
            }

            if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
            {
                if (displayInfo.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                {
                    isDuraiton = true;
                }
            }
            else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                     !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
            {
                if (displayInfo.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                {
                    isDuraiton = true;
                }
            }
            else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 ||
                      !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4) &&
                     (displayInfo.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11])))
            {
                isDuraiton = true;
            }

            if (isDuraiton)
            {
                // Width for the leading summary entry. It starts at 3. When the duration entry is
                // absent, mode 2 adds 3 and modes 3 and 4 add 4. When it is present, it adds 1
                // each for hidden Unit and AmountFi and, in modes 3 and 4, 1 for a hidden group
                // column. For example, mode 3 with no duration entry and every column shown gives
                // 3 + 4 = 7.
                int columns = 3;
                if (!(displayInfo.FactorCount == 2 && displayInfo.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(values[9])))
                {
                    if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                        !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                    {
                        columns += 3;
                    }
                    else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                            !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                    {
                        columns += 4;
                    }
                    else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4) ||
                            !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4)
                    {
                        columns += 4;
                    }
                }
                else
                {
                    // Duration present: a hidden Unit or AmountFi column widens the leading entry
                    // by one each.
                    if (displayInfo.FactorUnit != 2)
                    {
                        columns++;
                    }

                    if (displayInfo.FactorAmountFi != 2)
                    {
                        columns++;
                    }

                    if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                        !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                    {
                        if (displayInfo.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11]))
                        {
                            columns++;
                        }
                    }
                    else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4) ||
                            !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4)
                    {
                        if (displayInfo.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                        {
                            columns++;
                        }
                    }
                }

                // Then come the same start-time and service rules used for columnsForGoodsInfo,
                // each adding one when its column is hidden. For example, mode 2 with the duration
                // shown and everything visible except FactorServiceFi at 1 gives 3 + 1 = 4.
                if (displayInfo.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(values[11]) && PersianDateHelper.IsHolidayName(values[14]))
                {
                    columns++;
                }

                if (displayInfo.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(values[14]))
                {
                    columns++;
                }

                // A hidden mode group adds 2 in mode 2 but only 1 in modes 3 and 4, which matches
                // the summary row writing two values in mode 2 and one in the other modes.
                if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                    !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                {
                    if (displayInfo.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(values[11]))
                    {
                        columns += 2;
                    }
                }
                else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                         !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                {
                    if (displayInfo.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(values[11]))
                    {
                        columns++;
                    }
                }
                else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 ||
                          !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4))
                {
                    if (displayInfo.ShopPrice != 2 || PersianDateHelper.IsHolidayName(values[11]))
                    {
                        columns++;
                    }
                }

                sb.Append(StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049298641));
                // Leading summary entry: columns is spliced in, and labels[3] is wrapped in
                // afont[3] without going through FormatNumberByLanguage.
                sb.Append(StringLookup.Lookup(1079238550 ^ 1079334800) + columns +
                          StringLookup.Lookup(unchecked(-(-940260233)) ^ 940397273) + ReceiptFormatter.FormatFontText(afont[3], labels[3]) +
                          StringLookup.Lookup(~-280075468 ^ 280046025));

                // Duration entry from values[9], formatted with FormatNumberForDisplaySlash. A
                // filler fragment follows it. The filler is chosen by how many of Unit, AmountFi
                // and the mode's own column are shown: one fragment when all are shown, another
                // for two, a third for one, and nothing when none is shown.
                if (displayInfo.FactorCount == 2 && displayInfo.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(values[9]))
                {
                    sb.Append(StringLookup.Lookup(1557644860 >> 4 ^ 97195369) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[9])) +
                              StringLookup.Lookup(-993879807 >> 5 ^ -31022646));
                    if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                        !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                    {
                        // Mode 2 checks only Unit and AmountFi: both shown gives the first filler,
                        // exactly one gives the second, and neither gives no filler.
                        if (displayInfo.FactorUnit == 2 && displayInfo.FactorAmountFi == 2)
                        {
                            sb.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039119056));
                        }
                        else if (displayInfo.FactorUnit == 2 || displayInfo.FactorAmountFi == 2)
                        {
                            sb.Append(StringLookup.Lookup(-846930342 << 2 ^ 907407404));
                        }
                    }
                    else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                             !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                    {
                        // Mode 3 counts Unit, AmountFi and DiscountUnit. Only the all-three and
                        // two-of-three tests also require values[11] to fail IsHolidayName. The
                        // final one-of-three branch tests DiscountUnit alone.
                        if (displayInfo.FactorUnit == 2 && displayInfo.FactorAmountFi == 2 &&
                            displayInfo.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            sb.Append(StringLookup.Lookup(-1338806415 ^ -1338644991));
                        }
                        else if ((displayInfo.FactorUnit == 2 && displayInfo.FactorAmountFi == 2) ||
                                 displayInfo.FactorUnit == 2 && displayInfo.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]) ||
                                 displayInfo.FactorAmountFi == 2 && displayInfo.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            sb.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501697356));
                        }
                        else if (displayInfo.FactorUnit == 2 || displayInfo.FactorAmountFi == 2 ||
                                 displayInfo.DiscountUnit == 2)
                        {
                            sb.Append(StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511307481));
                        }
                    }
                    else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 ||
                              !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4))
                    {
                        // Mode 4 follows the same three-tier choice as mode 3, with ShopPrice in
                        // place of DiscountUnit.
                        if (displayInfo.FactorUnit == 2 && displayInfo.FactorAmountFi == 2 &&
                            displayInfo.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            sb.Append(StringLookup.Lookup(1328762817 ^ 1328924337));
                        }
                        else if ((displayInfo.FactorUnit == 2 && displayInfo.FactorAmountFi == 2) ||
                                 displayInfo.FactorUnit == 2 && displayInfo.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]) ||
                                 displayInfo.FactorAmountFi == 2 && displayInfo.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                        {
                            sb.Append(StringLookup.Lookup(1046447736 ^ 1046024056));
                        }
                        else if (displayInfo.FactorUnit == 2 || displayInfo.FactorAmountFi == 2 || displayInfo.ShopPrice == 2)
                        {
                            sb.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5348233));
                        }
                    }
                }
                // Start-time summary value from values[10], written under the same two-value test
                // as the start-time column.
                if (displayInfo.FactorStartTime == 2)
                {
                    if (!PersianDateHelper.IsHolidayName(values[11]) || !PersianDateHelper.IsHolidayName(values[14]))
                    {
                        sb.Append(StringLookup.Lookup(-1685063782 ^ -1685479792) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[10])) +
                                  StringLookup.Lookup(1993872155 << 4 ^ 1837204658));
                    }
                }

                // Mode 2 writes two summary values, values[11] and values[13]. Modes 3 and 4 write
                // only values[13]. This matches the +2 and +1 used when their columns are hidden.
                if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 2) ||
                    !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 2)
                {
                    if (displayInfo.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                    {
                        sb.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643508) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[11])) +
                                  StringLookup.Lookup(2136573552 >> 2 ^ 534172830));
                        sb.Append(StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741239870) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[13])) +
                                  StringLookup.Lookup(1230958206 << 1 ^ -1833080322));
                    }
                }
                else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 3) ||
                         !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 3)
                {
                    if (displayInfo.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                    {
                        sb.Append(StringLookup.Lookup(876662852 ^ 877050190) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[13])) +
                                  StringLookup.Lookup(-1912051834 ^ -1912024444));
                    }
                }
                else if ((isA4 && ValdaLor.Code.Utils.DisplayData.FactorA4 == 4 ||
                          !isA4 && ValdaLor.Code.Utils.DisplayData.FactorA5 == 4))
                {
                    if (displayInfo.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(values[11]))
                    {
                        sb.Append(StringLookup.Lookup(-23804674 ^ -23941644) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[13])) +
                                  StringLookup.Lookup(500780590 ^ 943413214 ^ 635612402));
                    }
                }

                // Service summary value from values[14], under the tax-column test.
                if (displayInfo.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(values[14]))
                {
                    sb.Append(StringLookup.Lookup(361801021 ^ 362204215) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[14])) +
                              StringLookup.Lookup(1046447736 ^ 1046426490));
                }

                // values[3] is always the final summary entry, and the row is closed right after
                // it.
                sb.Append(StringLookup.Lookup(812841301 ^ 812945503) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(values[3])) +
                          StringLookup.Lookup(1995763990 ^ 1995719700));
                sb.Append(StringLookup.Lookup(1559098692 ^ 1559053058));
            }

            // Written when values[4] fails IsHolidayName. The label and value both go through
            // FormatNumberForDisplaySlash, but only the label is wrapped in a font.
            if (!PersianDateHelper.IsHolidayName(values[4]))
            {
                sb.Append(StringLookup.Lookup(-1338806415 ^ -1338644795) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(labels[4])) +
                          StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644179086) + PersianDateHelper.FormatNumberForDisplaySlash(values[4]) +
                          StringLookup.Lookup(529422181 ^ 26754362 ^ 504814665));
            }

            // Same pattern as above, using labels[5]/values[5].
            if (!PersianDateHelper.IsHolidayName(values[5]))
            {
                sb.Append(StringLookup.Lookup(2100587739 ^ 2100487535) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(labels[5])) +
                          StringLookup.Lookup(689264228 ^ 689167450) + PersianDateHelper.FormatNumberForDisplaySlash(values[5]) +
                          StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477492517));
            }

            // labels[6]/values[6] are always written, and both are font-wrapped.
            sb.Append(StringLookup.Lookup(385232044 ^ 384869916) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[6])) +
                      StringLookup.Lookup(-1449884748 >> 2 ^ -362567143) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(values[6])) +
                      StringLookup.Lookup(-1718308644 ^ -1718352182));

            // labels[7]/values[7] are written only when FactorAmountLetter is 2. The value is not
            // font-wrapped.
            if (displayInfo.FactorAmountLetter == 2)
            {
                sb.Append(StringLookup.Lookup(-632566290 ^ -632469810) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[7])) +
                          StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187806813) + PersianDateHelper.FormatNumberByLanguage(values[7]) +
                          StringLookup.Lookup(-627983815 >> 2 ^ -156968808));
            }

            // labels[12]/values[12] are written when ShowYourProfit is 2 and values[12] fails
            // IsHolidayName. The label uses FormatNumberForDisplaySlash, while the value uses
            // FormatNumberByLanguage.
            if (displayInfo.ShowYourProfit == 2 && !PersianDateHelper.IsHolidayName(values[12]))
            {
                sb.Append(StringLookup.Lookup(1328762817 ^ 1328924277) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberForDisplaySlash(labels[12])) +
                          StringLookup.Lookup(435620426 ^ 435257460) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(values[12])) +
                          StringLookup.Lookup(-1930339570 ^ -1930302184));
            }

            // polar is inserted verbatim between the profit row and the debtor rows, without
            // formatting or wrapping.
            sb.Append(polar);

            // The debtor rows need more than 16 labels. values is assumed to be at least as long,
            // since values[16] is read too. Index 17 is read only when FactorDebtor and
            // FactorDebtorLetter are both 2 and the lists have 18 entries.
            if (labels.Count > 16)
            {
                if (displayInfo.FactorDebtor == 2)
                {
                    sb.Append(StringLookup.Lookup(-1506937551 ^ -1507098751) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[16])) +
                              StringLookup.Lookup(-2003487257 ^ -2003583213) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(values[16])) +
                              StringLookup.Lookup(2128312169 ^ 2128331135));
                }

                // When FactorDebtorLetter is 2 and FactorDebtor is not, position 16 is written in
                // the letter-style layout instead. That way index 16 serves whichever debtor form
                // is active.
                if (displayInfo.FactorDebtor == 2 && displayInfo.FactorDebtorLetter == 2)
                {
                    if (labels.Count > 17)
                        sb.Append(StringLookup.Lookup(-611853266 ^ -612280562) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[17])) +
                                  StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105981655) + PersianDateHelper.FormatNumberByLanguage(values[17]) +
                                  StringLookup.Lookup(297802909 ^ 297839243));
                }
                else if (displayInfo.FactorDebtorLetter == 2)
                {
                    sb.Append(StringLookup.Lookup(1906049854 ^ 1905952798) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[16])) +
                              StringLookup.Lookup(435620426 ^ 435626526) + PersianDateHelper.FormatNumberByLanguage(values[16]) +
                              StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241092195));
                }
            }

            // Written only when FactorDesc is 2 and values[8] is not the empty string. Before
            // number formatting, one looked-up fragment in the text is replaced with another.
            if (displayInfo.FactorDesc == 2 && values[8] != "")
            {
                sb.Append(StringLookup.Lookup(-1211302887 ^ -1211467907) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[8])) +
                          StringLookup.Lookup(654629713 >> 3 ^ 81834814) +
                          PersianDateHelper.FormatNumberByLanguage(values[8].Replace(StringLookup.Lookup(-1506937551 ^ -1506964425), StringLookup.Lookup(-1744126110 ^ -1744172502))) +
                          StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833818));
            }

            // Only SignDescList[1] is consulted for the notes and the signature block. Its Desc
            // gets the same kind of fragment replacement as the description.
            if (displayInfo.SignDescList[1].DescEnable && displayInfo.SignDescList[1].Desc != "")
            {
                sb.Append(StringLookup.Lookup(-993879807 >> 5 ^ -31416404) +
                          PersianDateHelper.FormatNumberByLanguage(displayInfo.SignDescList[1].Desc.Replace(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644617142), StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299383))) +
                          StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205079));
            }

            // labels[15]/values[15] are written only when TpUID is 2 and values[15] is not empty.
            if (displayInfo.TpUID == 2 && values[15] != "")
            {
                sb.Append(StringLookup.Lookup(-1930339570 ^ -1929916310) + ReceiptFormatter.FormatFontText(afont[3], PersianDateHelper.FormatNumberByLanguage(labels[15])) +
                          StringLookup.Lookup(1642317394 << 4 ^ 507268468) + PersianDateHelper.FormatNumberByLanguage(values[15]) +
                          StringLookup.Lookup(1816610964 ^ 1816657538));
            }

            // Signature block. tag1 is placed after a signer name. Whether the title contains a
            // looked-up fragment picks between two layouts. In the first, tag1 always follows
            // Sign1. In the second, it follows the last name of the first line: Sign1 for count 1,
            // Sign2 for counts 2 to 4. Counts 3 and 4 add a second line with Sign3, or Sign3 and
            // Sign4. Other counts write nothing.
            if (displayInfo.SignDescList[1].SignEnable)
            {
                string tag1 = StringLookup.Lookup(2046756000 >> 6 ^ 31560336);

                if (displayInfo.SignDescList[1].SignDigitalEnable)
                {
                    // When SignDigitalEnable is set, tag1 is rebuilt with
                    // AppSetup.ExecutableDirectory between two fragments, replacing the default
                    // fragment.
                    tag1 = StringLookup.Lookup(-1744126110 ^ -1743990312) + AppSetup.ExecutableDirectory +
                           StringLookup.Lookup(-1449884748 >> 2 ^ -362566859);
                }

                // Exact substring test on the raw title, not the formatted one written earlier.
                if (title.Contains(StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694350987)))
                {
                    // First layout: tag1 comes immediately after Sign1. Signer names are
                    // font-wrapped but not passed through number formatting.
                    if (displayInfo.SignDescList[1].SignCount == 1)
                    {
                        sb.Append(StringLookup.Lookup(1642317394 << 4 ^ 507177270) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                                  StringLookup.Lookup(-1449884748 >> 2 ^ -362441307) + tag1 +
                                  StringLookup.Lookup(1230958206 << 1 ^ -1833218010));
                    }
                    else if (displayInfo.SignDescList[1].SignCount == 2)
                    {
                        sb.Append(StringLookup.Lookup(654629713 >> 3 ^ 82188156) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                                  StringLookup.Lookup(-2003487257 ^ -2003468113) + tag1 +
                                  StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240713285) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign2) +
                                  StringLookup.Lookup(~290223424 ^ -290064343));
                    }
                    else if (displayInfo.SignDescList[1].SignCount == 3)
                    {
                        // Count 3 writes two appends: Sign1, tag1 and Sign2 on the first, then
                        // Sign3 alone on the second.
                        sb.Append(StringLookup.Lookup(385232044 ^ 384868538) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                                  StringLookup.Lookup(-2003487257 ^ -2003468113) + tag1 +
                                  StringLookup.Lookup(-1449884748 >> 2 ^ -362565923) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign2) +
                                  StringLookup.Lookup(unchecked(-(-940260233)) ^ 940394783));

                        sb.Append(StringLookup.Lookup(1030190469 ^ 1029831059) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign3) +
                                  StringLookup.Lookup(-1449884748 >> 2 ^ -362565713));
                    }
                    else if (displayInfo.SignDescList[1].SignCount == 4)
                    {
                        sb.Append(StringLookup.Lookup(322992122 << 5 ^ 1745384278) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                                  StringLookup.Lookup(-1527830779 ^ -1527803315) + tag1 +
                                  StringLookup.Lookup(~-1751100720 ^ 1750672159) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign2) +
                                  StringLookup.Lookup(395924449 ^ 396304759));

                        sb.Append(StringLookup.Lookup(-677408946 ^ -677837992) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign3) +
                                  StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336836755) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign4) +
                                  StringLookup.Lookup(-2000289735 ^ -2000653649));
                    }
                }
                else if (displayInfo.SignDescList[1].SignCount == 1)
                {
                    // Second layout: with one signer, Sign1 is still followed by tag1.
                    sb.Append(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644177574) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                              StringLookup.Lookup(2128312169 ^ 2128331297) + tag1 +
                              StringLookup.Lookup(-(-1501862988) ^ 1501696150));
                }
                else if (displayInfo.SignDescList[1].SignCount == 2)
                {
                    // With two or more signers, tag1 moves after Sign2 instead of Sign1.
                    sb.Append(StringLookup.Lookup(2024106954 ^ 2024007644) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                              StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320853455) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign2) +
                              StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205897) + tag1 +
                              StringLookup.Lookup(-1215782223 >> 6 ^ -18967396));
                }
                else if (displayInfo.SignDescList[1].SignCount == 3)
                {
                    sb.Append(StringLookup.Lookup(619731841 ^ 620156823) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                              StringLookup.Lookup(-1892573510 << 3 ^ 2039112984) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign2) +
                              StringLookup.Lookup(1557644860 >> 4 ^ 97372459) + tag1 +
                              StringLookup.Lookup(-(852083578) ^ -852063600));
                    sb.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355298774) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign3) +
                              StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485666348));
                }
                else if (displayInfo.SignDescList[1].SignCount == 4)
                {
                    // Count 4 fills two lines of two names, with tag1 after Sign2 on the first
                    // line.
                    sb.Append(StringLookup.Lookup(~22690189 ^ -22853020) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign1) +
                              StringLookup.Lookup(2122859666 >> 4 ^ 133043329) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign2) +
                              StringLookup.Lookup(1982050530 ^ 1982006698) + tag1 +
                              StringLookup.Lookup(-182606229 >> 5 ^ -5743835));

                    sb.Append(StringLookup.Lookup(1993872155 << 4 ^ 1837612454) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign3) +
                              StringLookup.Lookup(689264228 ^ 689161900) + ReceiptFormatter.FormatFontText(afont[3], displayInfo.SignDescList[1].Sign4) +
                              StringLookup.Lookup(689264228 ^ 689120498));
                }
            }
            // This closing fragment is appended whether or not the signature block was written.
            sb.Append(StringLookup.Lookup(~-280075468 ^ 280046251));

            // Contact line, written when Tel or Address equals 3. It is accumulated separately and
            // appended only if at least one part is present.
            if (displayInfo.Tel == 3 || displayInfo.Address == 3)
            {
                string printString = "";
                if (displayInfo.Tel == 3)
                {
                    // Phone text is number-formatted and wrapped in afont[1], followed by a
                    // separator fragment.
                    printString = printString + ReceiptFormatter.FormatFontText(afont[1], PersianDateHelper.FormatNumberByLanguage(displayInfo.TelText))
                                         + StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187832641);
                }

                if (displayInfo.Address == 3)
                {
                    // Address text is wrapped in afont[2] without number formatting, followed by
                    // its own closing fragment.
                    printString = printString + ReceiptFormatter.FormatFontText(afont[2], displayInfo.AddressText) +
                                  StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329615504);
                }

                sb.Append(StringLookup.Lookup(812841301 ^ 812797729));
                // The collected phone and/or address text sits between these fragments, and the
                // line is then closed.
                sb.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415508462) + printString +
                          StringLookup.Lookup(756291079 >> 1 ^ 378191361));
                sb.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328250166));
            }

            // The footer is built from the scaleTextTag produced by BuildPageHeader. One final
            // fragment closes the document before it is returned as a single string.
            sb.Append(ReceiptFormatter.BuildFooterBlock(scaleTextTag));
            sb.Append(StringLookup.Lookup(-450559235 >> 2 ^ -112601963));
            return sb.ToString();
        }
    }
}
