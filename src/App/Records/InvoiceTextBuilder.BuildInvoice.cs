/*
 * Builds the printable text of an invoice as one string by appending looked-up text fragments to a
 * StringBuilder, with the caller's values placed between them. Display settings read from
 * ValdaLor.Code.Utils.DisplayData decide which parts appear. These parts are a title, optional
 * number and date lines, a table, a summary row, totals and extra lines, the caller's appendix,
 * signatures, contact details, a print timestamp and a closing block. The column list ls drives
 * the layout of every row in lslsts, and the summary and extra lines come from the parallel label
 * and value lists lsH and lsF. The fonts and the bas value returned by BuildFishHeader are reused
 * throughout, and the column-count and span arithmetic must stay in step with the visibility tests
 * of the cells they size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Printing;
using System.Drawing;
using AppShell;
using DateFormat;
using PrintFormatting;
using Strings;

namespace App.Records
{
    internal partial class InvoiceTextBuilder : ReceiptFormatter
    {
        /// <summary>
        /// Returns the complete invoice text. lsH holds labels and lsF holds the matching values at
        /// the same index. Which indexes are read depends on the settings, from 0 up to 17. Indexes
        /// 2, 4, 5 and 6 are read with no setting check, so both lists need at least seven entries,
        /// or List indexing throws ArgumentOutOfRangeException. ls names the table columns in
        /// order, and each string[] in lslsts is one row whose cell at col belongs to ls[col].
        /// </summary>
        public static string BuildInvoice(string title, List<string> ls, List<string[]> lslsts,
             List<string> lsH, List<string> lsF, string appendix)
        {
            // The settings object is fetched once here. In the tests below a value of 2 turns a
            // part on, except Tel and Address, which use 3, PrintDateColor, which is tested
            // against 1, and FactorRoll, which selects among the 5, 6 and 7 layouts.
            ValdaLor.Code.DisplayInfo ls4set = ValdaLor.Code.Utils.DisplayData;

            // FishWidth is a string setting, so int.Parse throws FormatException for non-numeric
            // text and OverflowException for values outside the int range. There is no fallback
            // width.
            int wdt = int.Parse(ls4set.FishWidth);
            
            // Six is taken off the configured width before any use. For a FishWidth of "80" the
            // width written below is 74, and the digital signature size later is 74 * 0.4 = 29.6.
            wdt -= 6;

            string bas;
            Font[] fnts = new Font[5];
            StringBuilder sbdr = new StringBuilder();
            
            // BuildFishHeader supplies the leading text and, through its out parameters, the font
            // array and the bas string used again at the timestamp and closing block. Indexes 1 to
            // 4 of the array are used below: 3 for the title, labels and summary cells, 4 for the
            // width line and table cells, 1 for the phone and 2 for the address.
            sbdr.Append(BuildFishHeader(out fnts, out bas));

            // The adjusted width is written as digits and is also passed with fnts[4] to
            // FormatFontRepeated, so changing the subtraction above changes both parts of this
            // line.
            sbdr.Append(StringLookup.Lookup(-1923038351 >> 4 ^ -120147521) + wdt.ToString() + StringLookup.Lookup(1629920559 ^ 1629888647)
                + FormatFontRepeated(fnts[4], wdt) + StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693439));
            sbdr.Append(StringLookup.Lookup(2136573552 >> 2 ^ 534173618));
            // The title is passed through FormatNumberByLanguage before it is wrapped in fnts[3].
            sbdr.Append(StringLookup.Lookup(~-1750034660 ^ 1749666431)
                + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(title)) + StringLookup.Lookup(601326409 ^ 601306699));
            sbdr.Append(StringLookup.Lookup(385232044 ^ 385260266));
            sbdr.Append(StringLookup.Lookup(1764068568 ^ 1764047606));
            // The number line is written only when FactorNumber is 2 and reads lsH[0] and lsF[0].
            // Only the label is wrapped by FormatFontText; the value is appended after number
            // formatting alone.
            if (ls4set.FactorNumber == 2)
            {
                sbdr.Append(StringLookup.Lookup(1973879806 ^ 1973925328));
                sbdr.Append(StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320857055)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[0]))
                    + PersianDateHelper.FormatNumberByLanguage(lsF[0]) + StringLookup.Lookup(361801021 ^ 361762879));
                sbdr.Append(StringLookup.Lookup(-2099190044 ^ -2099228510));
            }
            // The date line uses the same label-then-value layout with index 1 and is controlled
            // by FactorDate.
            if (ls4set.FactorDate == 2)
            {
                sbdr.Append(StringLookup.Lookup(-450559235 >> 2 ^ -112593263));
                sbdr.Append(StringLookup.Lookup(830003018 ^ 830371218)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[1]))
                    + PersianDateHelper.FormatNumberByLanguage(lsF[1]) + StringLookup.Lookup(-416880767 ^ -416918909));
                sbdr.Append(StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105900394));
            }
            sbdr.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452125));
            sbdr.Append(StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461196816));
            // Index 2 is written with no setting check, so both lists must always have an entry at
            // index 2.
            sbdr.Append(StringLookup.Lookup(-1939163508 ^ -1939073964)
                + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[2]))
                + PersianDateHelper.FormatNumberByLanguage(lsF[2]) + StringLookup.Lookup(-712509263 >> 1 ^ -356300454));
            sbdr.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108002));

            // csl starts at 1 and gains one for each optional column that the heading and row
            // loops below will leave out. It is then placed next to the three column names that
            // are always printed. Each condition here is the exact negation of the test that
            // prints that column in both loops, so the two must be changed together.
            int csl = 1;
            if (ls4set.FactorRow != 2) {
                csl ++;
            }
            if (ls4set.FactorProductCode != 2)
            {
                csl ++;
            }
            if (ls4set.FactorCount != 2)
            {
                csl ++;
            }
            if (ls4set.FactorUnit != 2)
            {
                csl ++;
            }
            if (ls4set.FactorAmountFi != 2)
            {
                csl ++;
            }
            // && binds tighter than ||, so this reads FactorStartTime != 2 || (IsHolidayName holds
            // for both lsF[11] and lsF[14]). Example: with the setting at 2, if lsF[11] matches
            // but lsF[14] does not, the column stays and csl is unchanged.
            if (ls4set.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(lsF[11]) && PersianDateHelper.IsHolidayName(lsF[14]))
            {
                csl ++;
            }
            // The column whose name equals TaxText is left out when FactorServiceFi is not 2 or
            // IsHolidayName holds for lsF[14], which adds one to csl.
            if (ls4set.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(lsF[14]))
            {
                csl ++;
            }
            // FactorRoll ties the roll-dependent columns to FactorEndTime for 5, DiscountUnit for
            // 6 or ShopPrice for 7, and each is also left out when IsHolidayName holds for
            // lsF[11]. Two columns depend on this setting, so leaving them out adds 2; any other
            // FactorRoll value adds nothing. FactorRoll is read through
            // ValdaLor.Code.Utils.DisplayData here rather than through ls4set.
            if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
            {
                if (ls4set.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                {
                    csl += 2;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
            {
                if (ls4set.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                {
                    csl += 2;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7)
            {
                if (ls4set.ShopPrice != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                {
                    csl += 2;
                }
            }
            // Worked example: FactorProductCode 1 and FactorUnit 1, with every other column shown
            // under FactorRoll 5, gives csl = 1 + 1 + 1 = 3.
            sbdr.Append(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438649));
            
            // Writes the heading cell for each name in ls, in order. A name matching none of the
            // branches writes nothing. Names with an optional setting write only when that setting
            // is 2 and their lsF test allows it. This loop and the row loop below must use the
            // same test for each column, or headings and cells fall out of alignment.
            foreach (string bt4ls in ls)
            {
                if (bt4ls == StringLookup.Lookup(-464532813 << 5 ^ -1980140178))
                {
                    if (ls4set.FactorRow == 2)
                    {
                        sbdr.Append(StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240702091)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(2018995296 ^ 2019023202));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(-1215782223 >> 6 ^ -18999212))
                {
                    if (ls4set.FactorProductCode == 2)
                    {
                        sbdr.Append(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1609002575)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(756291079 >> 1 ^ 378191361));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(-1930339570 ^ -1930337460) || bt4ls == StringLookup.Lookup(1764068568 ^ 1763913646)
                    || bt4ls == StringLookup.Lookup(-298533081 ^ -298343901))
                {
                    // These three column names are printed unconditionally and are the only
                    // headings that carry csl. With csl at 3, the digits 3 are placed between the
                    // two fragments around it.
                    sbdr.Append(StringLookup.Lookup(-627983815 >> 2 ^ -157096312) + csl.ToString() + StringLookup.Lookup(619731841 ^ 620165137)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552733));
                }
                else if (bt4ls == StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224215479))
                {
                    if (ls4set.FactorCount == 2)
                    {
                        sbdr.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039123380)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(-298533081 ^ -298579419));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644600522))
                {
                    if (ls4set.FactorUnit == 2)
                    {
                        sbdr.Append(StringLookup.Lookup(87305422 ^ 365649417 ^ 284756643)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(-712509263 >> 1 ^ -356300454));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(395924449 ^ 395929863))
                {
                    if (ls4set.FactorAmountFi == 2)
                    {
                        sbdr.Append(StringLookup.Lookup(-1912051834 ^ -1911676958)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(-777998655 ^ -778036285));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(-450559235 >> 2 ^ -112625553))
                {
                    // Printed only when FactorStartTime is 2 and lsF[11] and lsF[14] do not both
                    // satisfy IsHolidayName, which is the exact complement of the csl condition
                    // above.
                    if (ls4set.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(lsF[11]) || !PersianDateHelper.IsHolidayName(lsF[14])))
                    {
                        sbdr.Append(StringLookup.Lookup(830003018 ^ 830385966)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(385232044 ^ 385259950));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(1906049854 ^ 1906064348) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                {
                    // Reached only when FactorRoll is 5, because the else-if that leads here also
                    // tests the roll. Under another roll this name falls through to the remaining
                    // comparisons and, if none matches, writes nothing.
                    if (ls4set.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        sbdr.Append(StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741236048)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187832587));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(-187324359 << 1 ^ -374642020) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                {
                    if (ls4set.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        sbdr.Append(StringLookup.Lookup(~-1750034660 ^ 1749618823)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693471));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(2135267997 ^ 2135269791) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 7)
                {
                    if (ls4set.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        sbdr.Append(StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329467300)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105899566));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(1497746464 ^ 1497757498))
                {
                    // This column belongs to all three roll layouts, and FactorRoll decides which
                    // setting governs it. For FactorRoll 7 the setting and lsF[11] tests are
                    // folded into the else-if itself.
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                    {
                        if (ls4set.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(-2003487257 ^ -2003612285)
                                + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(-1338806415 ^ -1338779021));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                    {
                        if (ls4set.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(-1749703843 << 6 ^ -311513308)
                                + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(-1629534323 ^ -1629490545));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7 && ls4set.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        sbdr.Append(StringLookup.Lookup(-1155856046 >> 2 ^ -289359312)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(159332225 ^ 159351427));
                    }
                }
                else if (bt4ls == ValdaLor.Code.Utils.DisplayData.TaxText)
                {
                    // The tax column is matched against the configurable TaxText rather than a
                    // looked-up name.
                    if (ls4set.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(lsF[14]))
                    {
                        sbdr.Append(StringLookup.Lookup(-712509263 >> 1 ^ -356154308)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(1030190469 ^ 1030209671));
                    }
                }
                else if (bt4ls == StringLookup.Lookup(~-1750034660 ^ 1750029275))
                {
                    // The last named column is printed unconditionally and without csl.
                    sbdr.Append(StringLookup.Lookup(689264228 ^ 689122816)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(bt4ls)) + StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197628));
                }
            }
            // Closes the heading part before the rows are written.
            sbdr.Append(StringLookup.Lookup(-298533081 ^ -298579615));

            // Each entry of lslsts becomes one table row, wrapped in an opening and a closing
            // fragment. The inner loop bound comes from the first row's length, so every row must
            // be at least that long and ls must have at least that many names. An empty lslsts
            // writes no rows and never reads lslsts[0].
            for (int row = 0; row < lslsts.Count; row++)
            {
                sbdr.Append(StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303300303));
                for (int col = 0; col < lslsts[0].Length; col++)
                {
                    // Each cell is classified by ls[col], the heading at the same position, so ls
                    // and the cells of each row must be in the same order. Cells are wrapped in
                    // fnts[4], while headings used fnts[3].
                    if (ls[col] == StringLookup.Lookup(unchecked(-(-725377512)) ^ 725369574))
                    {
                        if (ls4set.FactorRow == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328394292)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303300067));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(1629920559 ^ 1629923313))
                    {
                        if (ls4set.FactorProductCode == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(-1685063782 ^ -1685483522)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(1663411617 ^ 1663373475));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(-1892573510 << 3 ^ 2039270802) || ls[col] == StringLookup.Lookup(-416880767 ^ -417315593)
                        || ls[col] == StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055219731))
                    {
                        // As in the heading loop, the three always-printed columns carry csl, so
                        // each of these cells carries the same count as its heading.
                        sbdr.Append(StringLookup.Lookup(-1449884748 >> 2 ^ -362567445) + csl.ToString() + StringLookup.Lookup(435620426 ^ 435666774)
                            + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364898996));
                    }
                    else if (ls[col] == StringLookup.Lookup(1968023757 << 3 ^ -1435664892))
                    {
                        if (ls4set.FactorCount == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(1995763990 ^ 1995606386)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693471));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(-1506937551 ^ -1506947765))
                    {
                        if (ls4set.FactorUnit == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415453572)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(-464532813 << 5 ^ -1980112030));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(-993879807 >> 5 ^ -31052242))
                    {
                        if (ls4set.FactorAmountFi == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(-712976130 ^ -712597350)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(1559098692 ^ 1559052358));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091263036))
                    {
                        // The visibility tests in this loop copy the heading loop exactly. A
                        // column printed in the heading but skipped here, or the reverse, shifts
                        // every later cell of the row.
                        if (ls4set.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(lsF[11]) || !PersianDateHelper.IsHolidayName(lsF[14])))
                        {
                            sbdr.Append(StringLookup.Lookup(1663411617 ^ 1663294917)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(-627983815 >> 2 ^ -156968052));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(~22690189 ^ -22675824) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                    {
                        if (ls4set.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(2128312169 ^ 2128416525)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(-1823654912 ^ -1823668498) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                    {
                        if (ls4set.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(-23804674 ^ -23937894)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(-846930342 << 2 ^ 907267178));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(159332225 ^ 159321219) && ValdaLor.Code.Utils.DisplayData.FactorRoll == 7)
                    {
                        if (ls4set.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(-712976130 ^ -712597350)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(1973879806 ^ 1973925628));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(-1923038351 >> 4 ^ -120178899))
                    {
                        // This is the same roll-dependent column as in the heading loop, with
                        // FactorRoll choosing FactorEndTime, DiscountUnit or ShopPrice as its
                        // setting.
                        if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                        {
                            if (ls4set.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                            {
                                sbdr.Append(StringLookup.Lookup(297802909 ^ 298214649)
                                    + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105948033));
                            }
                        }
                        else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                        {
                            if (ls4set.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                            {
                                sbdr.Append(StringLookup.Lookup(-993879807 >> 5 ^ -31429460)
                                    + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(1030190469 ^ 1030209671));
                            }
                        }
                        else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7 && ls4set.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(-1629534323 ^ -1629929495)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108326));
                        }
                    }
                    else if (ls[col] == ValdaLor.Code.Utils.DisplayData.TaxText)
                    {
                        if (ls4set.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(lsF[14]))
                        {
                            sbdr.Append(StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303378565)
                                + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(247497120 ^ 475656477 ^ 312067519));
                        }
                    }
                    else if (ls[col] == StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694173625))
                    {
                        // Printed for every row without a setting check, matching its heading.
                        sbdr.Append(StringLookup.Lookup(1973879806 ^ 1973517210)
                            + FormatFontText(fnts[4], PersianDateHelper.FormatNumberByLanguage(lslsts[row][col])) + StringLookup.Lookup(-1594088424 ^ -1594060518));
                    }
                }
                // Closes the row opened before the inner loop.
                sbdr.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477492597));
            }

            // The summary row is written when at least one condition holds: lsF[4] or lsF[5] is
            // not matched by IsHolidayName, the lsF[9] cell applies because FactorCount and
            // FactorDuration are both 2, the service cell lsF[14] applies, or the roll-dependent
            // lsF[11] cell applies. If none holds, the whole block is skipped, including lsF[3].
            bool hasSummary = false;
            if (!PersianDateHelper.IsHolidayName(lsF[4]))
            {
                hasSummary = true;
            }
            if (!PersianDateHelper.IsHolidayName(lsF[5]))
            {
                hasSummary = true;
            }
            if (ls4set.FactorCount == 2
                && ls4set.FactorDuration == 2
                && !PersianDateHelper.IsHolidayName(lsF[9]))
            {
                hasSummary = true;
            }
            if (ls4set.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(lsF[14]))
            {
                hasSummary = true;
            }
            if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
            {
                if (ls4set.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                {
                    hasSummary = true;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
            {
                if (ls4set.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                {
                    hasSummary = true;
                }
            }
            else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7 && ls4set.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
            {
                hasSummary = true;
            }

            // Everything up to the closing fragment of the summary row is inside this block.
            if (hasSummary)
            {
                // span is the count written with the lsH[3] label cell. It starts at 3. When the
                // lsF[9] cell is not written, 3 is added for FactorRoll 5 and 4 for FactorRoll 6
                // or 7, and nothing is added for any other roll value.
                int span = 3;
                if (ls4set.FactorCount != 2 || ls4set.FactorDuration != 2 || PersianDateHelper.IsHolidayName(lsF[9]))
                {
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                    {
                        span += 3;
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                    {
                        span += 4;
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7)
                    {
                        span += 4;
                    }
                }
                else
                {
                    // When the lsF[9] cell is written, one is added for each of the unit and
                    // amount columns that is left out. For FactorRoll 6 or 7, one more is added
                    // when the discount or shop-price column is left out.
                    if (ls4set.FactorUnit != 2)
                    {
                        span++;
                    }
                    if (ls4set.FactorAmountFi != 2)
                    {
                        span++;
                    }
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                    {
                        if (ls4set.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            span++;
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7)
                    {
                        if (ls4set.ShopPrice != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            span++;
                        }
                    }
                }
                // These additions use the same left-out-column tests as csl. Worked example:
                // lsF[9] cell written, FactorUnit 1, FactorAmountFi 2, FactorRoll 5, start time
                // shown, FactorServiceFi 1 and end time shown give span = 3 + 1 + 1 = 5. With the
                // lsF[9] cell not written, FactorRoll 5 and every other column shown, span = 3 + 3
                // = 6.
                if (ls4set.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(lsF[11]) && PersianDateHelper.IsHolidayName(lsF[14]))
                {
                    span++;
                }
                if (ls4set.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(lsF[14]))
                {
                    span++;
                }
                // For FactorRoll 5, left-out roll columns add 2, matching the two cells lsF[11]
                // and lsF[13] written further down. For 6 and 7 only lsF[13] is written there, so
                // they add 1.
                if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                {
                    if (ls4set.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        span += 2;
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                {
                    if (ls4set.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        span++;
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7)
                {
                    if (ls4set.ShopPrice != 2 || PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        span++;
                    }
                }
                // Opens the summary row.
                sbdr.Append(StringLookup.Lookup(-1772053787 ^ -1772081973));
                // The label is lsH[3] without number formatting, unlike the other summary values.
                // Its value, lsF[3], closes the row further down.
                sbdr.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415506914) + span.ToString() + StringLookup.Lookup(~-1750034660 ^ 1749666675)
                    + FormatFontText(fnts[3], lsH[3]) + StringLookup.Lookup(-1699505938 ^ -1699533332));
                if (ls4set.FactorCount == 2
                    && ls4set.FactorDuration == 2
                    && !PersianDateHelper.IsHolidayName(lsF[9]))
                {
                    // The lsF[9] cell is followed by one of several fragments chosen by
                    // combinations of the unit, amount and roll-specific settings. For FactorRoll
                    // 5 only unit and amount are tested. For 6 and 7 the discount or shop-price
                    // setting is tested as well. Nothing is appended when none of the tests holds.
                    sbdr.Append(StringLookup.Lookup(unchecked(-(-725377512)) ^ 725227916)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[9])) + StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991237));
                    if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                    {
                        if (ls4set.FactorUnit == 2
                            && ls4set.FactorAmountFi == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651573287));
                        }
                        else if (ls4set.FactorUnit == 2
                            || ls4set.FactorAmountFi == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(1497746464 ^ 1497591762));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                    {
                        // The first test needs all three columns, the second any two of them, and
                        // the third at least one of the three settings at 2. The order matters
                        // because a case meeting the first test also meets the later ones.
                        if (ls4set.FactorUnit == 2
                            && ls4set.FactorAmountFi == 2
                            && ls4set.DiscountUnit == 2
                            && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(559193677 ^ 559037011));
                        }
                        else if (ls4set.FactorUnit == 2
                            && ls4set.FactorAmountFi == 2
                            || ls4set.FactorUnit == 2
                            && ls4set.DiscountUnit == 2
                            && !PersianDateHelper.IsHolidayName(lsF[11])
                            || ls4set.FactorAmountFi == 2
                            && ls4set.DiscountUnit == 2
                            && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(395924449 ^ 396357711));
                        }
                        else if (ls4set.FactorUnit == 2
                            || ls4set.FactorAmountFi == 2
                            || ls4set.DiscountUnit == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(756291079 >> 1 ^ 378317041));
                        }
                    }
                    else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7)
                    {
                        if (ls4set.FactorUnit == 2
                            && ls4set.FactorAmountFi == 2
                            && ls4set.ShopPrice == 2
                            && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(-712509263 >> 1 ^ -356165562));
                        }
                        else if (ls4set.FactorUnit == 2
                            && ls4set.FactorAmountFi == 2
                            || ls4set.FactorUnit == 2
                            && ls4set.ShopPrice == 2
                            && !PersianDateHelper.IsHolidayName(lsF[11])
                            || ls4set.FactorAmountFi == 2
                            && ls4set.ShopPrice == 2
                            && !PersianDateHelper.IsHolidayName(lsF[11]))
                        {
                            sbdr.Append(StringLookup.Lookup(1642317394 << 4 ^ 507168398));
                        }
                        else if (ls4set.FactorUnit == 2
                            || ls4set.FactorAmountFi == 2
                            || ls4set.ShopPrice == 2)
                        {
                            sbdr.Append(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055574757));
                        }
                    }
                }
                // The start-time value is lsF[10], shown under the same test as its table column,
                // which reads lsF[11] and lsF[14] rather than lsF[10].
                if (ls4set.FactorStartTime == 2)
                {
                    if (!PersianDateHelper.IsHolidayName(lsF[11])
                        || !PersianDateHelper.IsHolidayName(lsF[14]))
                    {
                        sbdr.Append(StringLookup.Lookup(-2000289735 ^ -2000652195)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[10])) + StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187832587));
                    }
                }
                // For FactorRoll 5 two cells are written, lsF[11] then lsF[13]; for 6 and 7 only
                // lsF[13] is written. This is why the span additions above are 2 and 1.
                if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 5)
                {
                    if (ls4set.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        sbdr.Append(StringLookup.Lookup(2128312169 ^ 2128416525)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[11])) + StringLookup.Lookup(1559098692 ^ 1559052358));
                        sbdr.Append(StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049121947)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[13])) + StringLookup.Lookup(-450559235 >> 2 ^ -112593475));
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 6)
                {
                    if (ls4set.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                    {
                        sbdr.Append(StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049121947)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[13])) + StringLookup.Lookup(559193677 ^ 559164239));
                    }
                }
                else if (ValdaLor.Code.Utils.DisplayData.FactorRoll == 7 && ls4set.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(lsF[11]))
                {
                    sbdr.Append(StringLookup.Lookup(-1449884748 >> 2 ^ -362588023)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[13])) + StringLookup.Lookup(-1699505938 ^ -1699533332));
                }
                // The service cell lsF[14] appears under the same test as the TaxText column.
                if (ls4set.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(lsF[14]))
                {
                    sbdr.Append(StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1365014994)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[14])) + StringLookup.Lookup(-1338806415 ^ -1338779021));
                }
                // lsF[3] is always the last summary cell whenever the row is written.
                sbdr.Append(StringLookup.Lookup(~-280075468 ^ 280487087)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsF[3])) + StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281483));
                sbdr.Append(StringLookup.Lookup(-1718308644 ^ -1718352230));
            }

            // The lines for indexes 4 and 5 appear whenever IsHolidayName does not hold for the
            // value, with no display setting involved. The label goes through
            // FormatNumberForDisplaySlash and fnts[3]; the value gets the same number formatting
            // but no font.
            if (!PersianDateHelper.IsHolidayName(lsF[4]))
            {
                sbdr.Append(StringLookup.Lookup(-627983815 >> 2 ^ -157103380)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsH[4]))
                    + StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694340645)
                    + PersianDateHelper.FormatNumberForDisplaySlash(lsF[4]) + StringLookup.Lookup(756291079 >> 1 ^ 378191125));
            }
            if (!PersianDateHelper.IsHolidayName(lsF[5]))
            {
                sbdr.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328376882)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsH[5]))
                    + StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092882950)
                    + PersianDateHelper.FormatNumberForDisplaySlash(lsF[5]) + StringLookup.Lookup(159332225 ^ 159351191));
            }
            // Index 6 is written unconditionally, with both the label and the value wrapped in
            // fnts[3] after number formatting by language.
            sbdr.Append(StringLookup.Lookup(2135267997 ^ 2135113333)
                + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[6]))
                + StringLookup.Lookup(~-1751100720 ^ 1750665611)
                + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsF[6])) + StringLookup.Lookup(2136573552 >> 2 ^ 534173578));
            // FactorAmountLetter controls the index 7 line, whose value is not font-wrapped.
            if (ls4set.FactorAmountLetter == 2)
            {
                sbdr.Append(StringLookup.Lookup(-632566290 ^ -632469810)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[7]))
                    + StringLookup.Lookup(unchecked(-(-725377512)) ^ 725371324)
                    + PersianDateHelper.FormatNumberByLanguage(lsF[7]) + StringLookup.Lookup(-1939163508 ^ -1939210086));
            }
            // ShowYourProfit controls the index 12 line, which also requires that IsHolidayName
            // does not hold for lsF[12].
            if (ls4set.ShowYourProfit == 2
                && !PersianDateHelper.IsHolidayName(lsF[12]))
            {
                sbdr.Append(StringLookup.Lookup(-1211302887 ^ -1211475845)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberForDisplaySlash(lsH[12]))
                    + StringLookup.Lookup(-1749703843 << 6 ^ -311528476)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsF[12])) + StringLookup.Lookup(unchecked(-(-725377512)) ^ 725407742));
            }
            // appendix goes in exactly as passed, with no font or number formatting. A null
            // appendix adds nothing, because StringBuilder.Append ignores a null string.
            sbdr.Append(appendix);
            // The debtor lines need lsH to reach index 16. lsF is indexed with the same numbers
            // after only this lsH.Count check, so lsF must be at least as long as lsH here.
            if (lsH.Count > 16)
            {
                if (ls4set.FactorDebtor == 2)
                {
                    sbdr.Append(StringLookup.Lookup(812841301 ^ 812932223)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[16]))
                        + StringLookup.Lookup(1230958206 << 1 ^ -1833207408)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsF[16])) + StringLookup.Lookup(1030190469 ^ 1030210451));
                }
                // With both FactorDebtor and FactorDebtorLetter at 2, index 17 follows the index
                // 16 line, but only when lsH has more than 17 entries. With only
                // FactorDebtorLetter at 2, index 16 is printed instead, using the same separator
                // lookup as the index 17 line, with its value not font-wrapped.
                if (ls4set.FactorDebtor == 2 && ls4set.FactorDebtorLetter == 2)
                {
                    if (lsH.Count > 17)
                    {
                        sbdr.Append(StringLookup.Lookup(1663411617 ^ 1663250049)
                            + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[17]))
                            + StringLookup.Lookup(-187324359 << 1 ^ -374638554)
                            + PersianDateHelper.FormatNumberByLanguage(lsF[17]) + StringLookup.Lookup(-995025195 >> 2 ^ -248712797));
                    }
                }
                else if (ls4set.FactorDebtorLetter == 2)
                {
                    sbdr.Append(StringLookup.Lookup(-1772053787 ^ -1771695675)
                        + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[16]))
                        + StringLookup.Lookup(-187324359 << 1 ^ -374638554)
                        + PersianDateHelper.FormatNumberByLanguage(lsF[16]) + StringLookup.Lookup(-632566290 ^ -632587272));
                }
            }
            // The description from lsF[8] is skipped when it is empty. Before number formatting,
            // every occurrence of one looked-up fragment is replaced with another, as is also done
            // for the signature description below.
            if (ls4set.FactorDesc == 2 && lsF[8] != "")
            {
                sbdr.Append(StringLookup.Lookup(-464532813 << 5 ^ -1979714608)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[8]))
                    + StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187806813)
                    + PersianDateHelper.FormatNumberByLanguage(lsF[8].Replace(StringLookup.Lookup(1030190469 ^ 1030163587), StringLookup.Lookup(1995763990 ^ 1995719774)))
                    + StringLookup.Lookup(-1744126110 ^ -1744172684));
            }
            // This text comes from SignDescList[1], not from lsF. It is shown when DescEnable is
            // set and Desc is not empty, and it has no label part.
            if (ls4set.SignDescList[1].DescEnable && ls4set.SignDescList[1].Desc != "")
            {
                sbdr.Append(StringLookup.Lookup(322992122 << 5 ^ 1745378032)
                    + PersianDateHelper.FormatNumberByLanguage(ls4set.SignDescList[1].Desc.Replace(StringLookup.Lookup(2135267997 ^ 2135286683), StringLookup.Lookup(1079238550 ^ 1079208670)))
                    + StringLookup.Lookup(-1338806415 ^ -1338779289));
            }
            // TpUID controls the index 15 line, and an empty lsF[15] suppresses it.
            if (ls4set.TpUID == 2 && lsF[15] != "")
            {
                sbdr.Append(StringLookup.Lookup(-1912051834 ^ -1911635402)
                    + FormatFontText(fnts[3], PersianDateHelper.FormatNumberByLanguage(lsH[15]))
                    + StringLookup.Lookup(-1629534323 ^ -1629524007)
                    + PersianDateHelper.FormatNumberByLanguage(lsF[15]) + StringLookup.Lookup(-1444579062 << 3 ^ 1328250438));
            }
            // The signature block also reads SignDescList[1]. signImage starts as a fixed
            // fragment; with SignDigitalEnable it is rebuilt from wdt * 0.4 and
            // AppSetup.ExecutableDirectory. double.ToString follows the current culture, so for
            // wdt 74 the inserted size is 29.6 or 29,6 depending on the decimal separator.
            if (ls4set.SignDescList[1].SignEnable)
            {
                string signImage = StringLookup.Lookup(1642317394 << 4 ^ 507120546);
                if (ls4set.SignDescList[1].SignDigitalEnable)
                {
                    signImage = StringLookup.Lookup(-710394759 >> 1 ^ -355295532) + (wdt * 0.4).ToString() + StringLookup.Lookup(159332225 ^ 158971555)
                        + AppSetup.ExecutableDirectory + StringLookup.Lookup(2018995296 ^ 2018633656);
                }
                // SignCount from 1 to 4 sets how many of Sign1 to Sign4 are printed; any other
                // count prints no signature. When the title contains the looked-up text, signImage
                // comes right after Sign1. Otherwise, for two or more signatures it follows Sign2.
                // With one signature it follows Sign1 either way.
                if (title.Contains(StringLookup.Lookup(2129416022 ^ 2129314652)))
                {
                    if (ls4set.SignDescList[1].SignCount == 1)
                    {
                        sbdr.Append(StringLookup.Lookup(-1035863727 ^ -1035504313) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                            + StringLookup.Lookup(~22690189 ^ -22711494) + signImage + StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240712879));
                    }
                    else if (ls4set.SignDescList[1].SignCount == 2)
                    {
                        sbdr.Append(StringLookup.Lookup(2046756000 >> 6 ^ 31551492) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                            + StringLookup.Lookup(-464532813 << 5 ^ -1980112088) + signImage + StringLookup.Lookup(-627983815 >> 2 ^ -157097794)
                            + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign2) + StringLookup.Lookup(-1685063782 ^ -1685486324));
                    }
                    else if (ls4set.SignDescList[1].SignCount == 3)
                    {
                        sbdr.Append(StringLookup.Lookup(unchecked(-(-725377512)) ^ 725282302) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                            + StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939030446) + signImage + StringLookup.Lookup(-1537429757 >> 1 ^ -769074767)
                            + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign2) + StringLookup.Lookup(2046756000 >> 6 ^ 31559300));
                        // The third signature goes into a second appended part after the first
                        // three items.
                        sbdr.Append(StringLookup.Lookup(-1930339570 ^ -1929914600) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign3)
                            + StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089822680));
                    }
                    else if (ls4set.SignDescList[1].SignCount == 4)
                    {
                        sbdr.Append(StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488960009) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                            + StringLookup.Lookup(-1444579062 << 3 ^ 1328250136) + signImage + StringLookup.Lookup(1559098692 ^ 1558936436)
                            + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign2) + StringLookup.Lookup(-1629534323 ^ -1629932261));
                        // The third and fourth signatures share the second part.
                        sbdr.Append(StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303416567) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign3)
                            + StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415508784)
                            + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign4) + StringLookup.Lookup(-578667607 ^ -578533057));
                    }
                }
                else if (ls4set.SignDescList[1].SignCount == 1)
                {
                    sbdr.Append(StringLookup.Lookup(-1338806415 ^ -1338645657) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                        + StringLookup.Lookup(-632566290 ^ -632588122) + signImage + StringLookup.Lookup(-2003487257 ^ -2003584707));
                }
                else if (ls4set.SignDescList[1].SignCount == 2)
                {
                    sbdr.Append(StringLookup.Lookup(-298533081 ^ -298699983) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                        + StringLookup.Lookup(2135267997 ^ 2135099989) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign2)
                        + StringLookup.Lookup(-1749703843 << 6 ^ -311926264) + signImage + StringLookup.Lookup(-1594088424 ^ -1594060274));
                }
                else if (ls4set.SignDescList[1].SignCount == 3)
                {
                    sbdr.Append(StringLookup.Lookup(-1527830779 ^ -1528190189) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                        + StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049177143) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign2)
                        + StringLookup.Lookup(-1685063782 ^ -1685110062) + signImage + StringLookup.Lookup(1982050530 ^ 1982007028));
                    // The third signature again goes into a second part, after signImage.
                    sbdr.Append(StringLookup.Lookup(1988236148 ^ 1988403042) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign3)
                        + StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694350787));
                }
                else if (ls4set.SignDescList[1].SignCount == 4)
                {
                    sbdr.Append(StringLookup.Lookup(-1629534323 ^ -1629893733) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign1)
                        + StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608998333) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign2)
                        + StringLookup.Lookup(-1744126110 ^ -1744172502) + signImage + StringLookup.Lookup(395924449 ^ 395961847));
                    sbdr.Append(StringLookup.Lookup(2046756000 >> 6 ^ 31551492) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign3)
                        + StringLookup.Lookup(-1923038351 >> 4 ^ -120546049) + FormatFontText(fnts[3], ls4set.SignDescList[1].Sign4)
                        + StringLookup.Lookup(unchecked(-(852083578)) ^ -852472304));
                }
            }
            sbdr.Append(StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105900364));
            // Contact details are gathered into contactText only when Tel or Address is 3, and
            // only the part whose setting is 3 is included. The phone text is number-formatted and
            // wrapped in fnts[1]; the address is wrapped in fnts[2] without number formatting.
            if (ls4set.Tel == 3
                || ls4set.Address == 3)
            {
                string contactText = "";
                if (ls4set.Tel == 3)
                {
                    contactText = contactText + FormatFontText(fnts[1], PersianDateHelper.FormatNumberByLanguage(ls4set.TelText)) + StringLookup.Lookup(689264228 ^ 689300268);
                }
                if (ls4set.Address == 3)
                {
                    contactText = contactText + FormatFontText(fnts[2], ls4set.AddressText) + StringLookup.Lookup(2018995296 ^ 2019023144);
                }
                sbdr.Append(StringLookup.Lookup(unchecked(-(-725377512)) ^ 725407644));
                sbdr.Append(StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089825440) + contactText + StringLookup.Lookup(-450559235 >> 2 ^ -112593475));
                sbdr.Append(StringLookup.Lookup(2100587739 ^ 2100615613));
            }
            // When PrintDate is 2, a timestamp is written. PrintDateColor 1 selects which of two
            // fragments bwer holds, and bas from BuildFishHeader is placed after it.
            if (ls4set.PrintDate == 2)
            {
                string bwer = StringLookup.Lookup(-1506937551 ^ -1506982697);
                if (ls4set.PrintDateColor == 1)
                {
                    bwer = StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197878);
                }
                sbdr.Append(StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488555001) + bwer + StringLookup.Lookup(1988236148 ^ 1988275460)
                    + bas + StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224249687));
                sbdr.Append(StringLookup.Lookup(1995763990 ^ 1995722676));
                // The time is DateTime.Now formatted with a looked-up format string. The date is
                // FormatDateByLanguage of DateTime.Today. Both are then passed through
                // FormatNumberByLanguage.
                sbdr.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328248682)
                    + PersianDateHelper.FormatNumberByLanguage(System.DateTime.Now.ToString(StringLookup.Lookup(2018995296 ^ 2019023160)))
                    + StringLookup.Lookup(1559098692 ^ 1559054852)
                    + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(System.DateTime.Today)));
                sbdr.Append(StringLookup.Lookup(-464532813 << 5 ^ -1980120478));
            }
            // The closing part always reuses bas and includes AppSetup.SupportPhone, so it is
            // written even when every optional section above is off.
            sbdr.Append(StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485793328) + bas + StringLookup.Lookup(1381404704 ^ 1381388350));
            sbdr.Append(StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571565517));
            sbdr.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092749316) + AppSetup.SupportPhone + StringLookup.Lookup(529422181 ^ 26754362 ^ 504815157));
            sbdr.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328250390));
            sbdr.Append(StringLookup.Lookup(2129416022 ^ 2129459510));
            sbdr.Append(StringLookup.Lookup(395924449 ^ 395954123));
            // Returns the accumulated text; the builder is local, so each call starts from empty.
            return sbdr.ToString();
        }

    }
}
