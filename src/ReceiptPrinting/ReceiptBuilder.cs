/*
 * Builds receipt text as strings in three layouts, each method appending looked-up fragments and
 * formatted values to one StringBuilder and returning its contents. Each method starts with a
 * header helper that hands back a Font array and a print name through out parameters. The fonts
 * then style titles, cells and contact lines, and the print name feeds the footer. Content comes
 * from caller-supplied lists (column names, row arrays, summary name/content pairs) and from the
 * display settings object in Utils.DisplayData, whose signature list, telephone switch and address
 * switch decide which optional blocks appear. Most values pass through
 * PersianDateHelper.FormatNumberByLanguage before insertion, and every fixed piece of text comes
 * from StringLookup.Lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using DateFormat;
using AppShell;
using PrintFormatting;
using StringLookup = Strings.StringLookup;

namespace ReceiptPrinting
{
    /// <summary>
    /// The three builders here are static and keep all working state in locals. Each call reads
    /// Utils.DisplayData afresh and returns a new string, so no call depends on an earlier one.
    /// </summary>
    class ReceiptBuilder : PrintFormatting.ReceiptFormatter
    {
        /// <summary>
        /// Produces a column-per-name layout: a title row, a header cell for each StockName entry,
        /// one row per PageContentSource array, an optional summation row, optional bottom text, a
        /// signature block, a contact line and the shared footer. StockName, TitleText and
        /// bottemText must be non-null because each is dereferenced without a check. SignDescList
        /// must hold at least one entry whenever it is consulted.
        /// </summary>
        public static String BuildSignReceipt(string TitleText, System.Collections.Generic.List<string> StockName, System.Collections.Generic.List<string[]> PageContentSource,
           string[] siglesummation, bool isStock, string bottemText)
        {
            // The settings object is fetched once and used for the whole call. The signature list,
            // the Tel and Address switches, and their texts are all read from this same reference,
            // including after the li.Read() call further down.
            ValdaLor.Code.DisplayInfo li = ValdaLor.Code.Utils.DisplayData;
            string PrintName;
            Font[] s;

            StringBuilder PrintText = new StringBuilder();

            // BuildPageHeader has to run before anything that touches s or PrintName, because it
            // fills both through out parameters. Indices 1 to 4 of s are read below, so the array
            // it returns needs at least five elements.
            PrintText.Append(BuildPageHeader(isStock, out s, out PrintName));


            // The column count is both written into the title row and used as the total that the
            // summation row's leading number is derived from.
            int n = StockName.Count;

            #region 表格表头
            // The opening fragment carries a description of the font in s[4], produced by
            // DescribeFont. The header and title cells use s[3] instead.
            PrintText.Append(StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382487289) + DescribeFont(s[4]) + StringLookup.Lookup(-712976130 ^ -713003748));
            PrintText.Append(StringLookup.Lookup(2018995296 ^ 2018575512));
            // n is inserted as a plain number between two fragments ahead of the title. The title
            // itself goes through number formatting first and is then wrapped by FormatFontText
            // with s[3].
            PrintText.Append(StringLookup.Lookup(1030190469 ^ 1030209645) + n.ToString() + StringLookup.Lookup(435620426 ^ 435249808) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(TitleText)) + StringLookup.Lookup(-710394759 >> 1 ^ -355162070));
            PrintText.Append(StringLookup.Lookup(500780590 ^ 943413214 ^ 635613150));
            // Header cells are emitted in StockName order, one per entry, whatever the entry's
            // text. An empty StockName gives no header cells and an n of zero.
            foreach (var row in StockName)
            {
                PrintText.Append(StringLookup.Lookup(-712976130 ^ -712592908) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(row)) + StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
            }
            PrintText.Append(StringLookup.Lookup(-1048495741 ^ -1048473659));
            #endregion

            #region 表格数据
            PrintText.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336834935));
            // Because foreach drives the outer loop, an empty PageContentSource skips the loop
            // body entirely, and PageContentSource[0] is never evaluated.
            foreach (string[] oDataRow in PageContentSource)
            {
                PrintText.Append(StringLookup.Lookup(-1912051834 ^ -1912024664));
                // The inner bound is the length of the first row, not of oDataRow. Every row
                // therefore needs at least that many entries or indexing throws
                // IndexOutOfRangeException, and extra entries in longer rows are dropped. Data
                // cells are only number-formatted, without FormatFontText, unlike the header
                // cells.
                for (int jj = 0; jj < PageContentSource[0].Length; jj++)
                {
                    PrintText.Append(StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187831901) + PersianDateHelper.FormatNumberByLanguage(oDataRow[jj]) + StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303300067));
                }
                PrintText.Append(StringLookup.Lookup(-632566290 ^ -632587352));
            }

            // A null siglesummation skips the whole summation row. A non-null array is expected to
            // have entry 0 as the leading label and entries from index 1 on as optional cells.
            if (siglesummation != null)
            {
                int FillEmptyRowCount = 0;

                // Counting starts at index 1 so the label in entry 0 is excluded. An entry counts
                // as filled whenever it is not equal to "", which includes a null entry, since
                // null != "" is true.
                for (int i = 1; i < siglesummation.Length; i++)
                {
                    if (siglesummation[i] != "")
                    {
                        FillEmptyRowCount += 1;
                    }
                }

                // Worked example: with n = 5 and siglesummation = {"Total", "", "12", "30"},
                // FillEmptyRowCount is 2, so 3 is written before the label and the two filled
                // entries follow. In general the written number plus the filled-cell count equals
                // n. When the filled count reaches or exceeds n, the difference is zero or
                // negative and no summation row is emitted at all.
                if ((n - FillEmptyRowCount) > 0)
                {
                    PrintText.Append(StringLookup.Lookup(500780590 ^ 943413214 ^ 635612184) + (n - FillEmptyRowCount).ToString() + StringLookup.Lookup(-1749703843 << 6 ^ -311509488) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(siglesummation[0])) + StringLookup.Lookup(203870157 ^ 700887497 ^ 635489030));

                    // This second pass applies the same filter as the counting loop above, so the
                    // number of cells appended here always matches FillEmptyRowCount.
                    for (int i = 1; i < siglesummation.Length; i++)
                    {
                        if (siglesummation[i] != "")
                        {
                            PrintText.Append(StringLookup.Lookup(689264228 ^ 689127278) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(siglesummation[i])) + StringLookup.Lookup(395924449 ^ 395962083));
                        }
                    }
                    PrintText.Append(StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281295));
                }
            }


            // Only an exact empty string skips this block. A null bottemText is unequal to "", so
            // it enters the block and the Replace call then throws NullReferenceException.
            if (bottemText != "")
            {
                PrintText.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477492509));
                // Before number formatting, every occurrence of one looked-up fragment in the
                // bottom text is replaced with another.
                PrintText.Append(StringLookup.Lookup(-712976130 ^ -712591642) + PersianDateHelper.FormatNumberByLanguage(bottemText.Replace(StringLookup.Lookup(2128312169 ^ 2128285295), StringLookup.Lookup(-1506937551 ^ -1506983815))) + StringLookup.Lookup(-1685063782 ^ -1685110120));
                PrintText.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328250390));
            }
            #endregion

            #region 签名，描述

            // SignDescList[0] is the single entry consulted for all signature settings, so the
            // list must not be empty here. With SignEnable false, neither defaultStr nor any
            // signature text is produced.
            if (li.SignDescList[0].SignEnable)
            {
                // defaultStr is the filler placed beside a signature label. It keeps this
                // looked-up value unless the digital branch below replaces it.
                var defaultStr = StringLookup.Lookup(~-280075468 ^ 280490569);


                // In this method the digital variant also requires that the title not contain a
                // particular looked-up fragment. The other two builders test SignDigitalEnable
                // alone. The replacement value embeds AppSetup.ExecutableDirectory between two
                // fragments.
                if (li.SignDescList[0].SignDigitalEnable && !TitleText.Contains(StringLookup.Lookup(812841301 ^ 812947455)))
                {
                    defaultStr = StringLookup.Lookup(-995025195 >> 2 ^ -248895217) + AppSetup.ExecutableDirectory + StringLookup.Lookup(756291079 >> 1 ^ 378299451);
                }

                // Two layouts are chosen by whether the title contains either of two looked-up
                // fragments. In this branch defaultStr always follows Sign1. In the else branch it
                // follows Sign2 whenever SignCount is 2 or more. A SignCount outside 1 to 4
                // appends nothing in either branch.
                if (TitleText.Contains(StringLookup.Lookup(~-280075468 ^ 280220803)) || TitleText.Contains(StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091119748)))
                {
                    // Signature labels are wrapped with s[3] but are not passed through
                    // FormatNumberByLanguage, unlike the title and cell text.
                    if (li.SignDescList[0].SignCount == 1)
                    {
                        PrintText.Append(StringLookup.Lookup(-1155856046 >> 2 ^ -289362626) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-1338806415 ^ -1338779079) + defaultStr
                            + StringLookup.Lookup(559193677 ^ 559083107));
                    }
                    else if (li.SignDescList[0].SignCount == 2)
                    {
                        PrintText.Append(StringLookup.Lookup(1394794025 ^ 1394913603) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-1798085353 ^ -1798057889) + defaultStr
                            + StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303380837) + FormatFontText(s[3], li.SignDescList[0].Sign2)
                          + StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224070477));
                    }
                    else if (li.SignDescList[0].SignCount == 3)
                    {
                        // For three or four signatures the output is split over two Append calls:
                        // Sign1 and Sign2 go in the first, and Sign3 (plus Sign4 when SignCount is
                        // 4) in the second.
                        PrintText.Append(StringLookup.Lookup(-578667607 ^ -578530109) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-1215782223 >> 6 ^ -18966590) + defaultStr
                            + StringLookup.Lookup(-710394759 >> 1 ^ -355307592) + FormatFontText(s[3], li.SignDescList[0].Sign2)
                          + StringLookup.Lookup(-1772053787 ^ -1771640717));
                        PrintText.Append(StringLookup.Lookup(2122859666 >> 4 ^ 133098275) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                          + StringLookup.Lookup(654629713 >> 3 ^ 82241972));
                    }
                    else if (li.SignDescList[0].SignCount == 4)
                    {
                        PrintText.Append(StringLookup.Lookup(1764068568 ^ 1763959730) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(1230958206 << 1 ^ -1833080396) + defaultStr
                            + StringLookup.Lookup(-1444579062 << 3 ^ 1328396756) + FormatFontText(s[3], li.SignDescList[0].Sign2)
                          + StringLookup.Lookup(-1912051834 ^ -1911679728));
                        PrintText.Append(StringLookup.Lookup(361801021 ^ 362203735) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                            + StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501751336) + FormatFontText(s[3], li.SignDescList[0].Sign4)
                          + StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320844689));
                    }

                }
                else
                {
                    // For a single signature this branch matches the one above in order: Sign1,
                    // then defaultStr. Only its surrounding fragments differ.
                    if (li.SignDescList[0].SignCount == 1)
                    {
                        PrintText.Append(StringLookup.Lookup(2100587739 ^ 2100429745) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-1444579062 << 3 ^ 1328250136) + defaultStr
                            + StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320845097));
                    }
                    else if (li.SignDescList[0].SignCount == 2)
                    {
                        // Unlike the title-matching branch, Sign2 comes before defaultStr here, so
                        // the filler sits after the second label.
                        PrintText.Append(StringLookup.Lookup(1642317394 << 4 ^ 507120202) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477868887)
                            + FormatFontText(s[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-1699505938 ^ -1699533402) + defaultStr
                          + StringLookup.Lookup(-611853266 ^ -611882440));
                    }
                    else if (li.SignDescList[0].SignCount == 3)
                    {
                        PrintText.Append(StringLookup.Lookup(247497120 ^ 475656477 ^ 312418263) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-1892573510 << 3 ^ 2039120308)
                           + FormatFontText(s[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-233643148 ^ -233679300) + defaultStr
                         + StringLookup.Lookup(1973879806 ^ 1973925352));
                        PrintText.Append(StringLookup.Lookup(1968023757 << 3 ^ -1435817726) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                          + StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501752978));
                    }
                    else if (li.SignDescList[0].SignCount == 4)
                    {
                        PrintText.Append(StringLookup.Lookup(159332225 ^ 158947563) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(1497746464 ^ 1497610308)
                           + FormatFontText(s[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(1988236148 ^ 1988273724) + defaultStr
                         + StringLookup.Lookup(-1155856046 >> 2 ^ -288983998));
                        PrintText.Append(StringLookup.Lookup(-464532813 << 5 ^ -1979762422) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                            + StringLookup.Lookup(1107378954 - -941892597 ^ 2049118875) + FormatFontText(s[3], li.SignDescList[0].Sign4)
                          + StringLookup.Lookup(-1308945444 - -1005691715 ^ -303381111));
                    }
                }
            }
            #endregion

            // This separator is appended whether or not the signature block produced anything.
            PrintText.Append(StringLookup.Lookup(-1718308644 ^ -1718352196));

            #region 联系方式
            // Of the three builders, only this one calls li.Read(). It runs after the signature
            // section has already used SignDescList, so the Tel and Address checks below see the
            // object's state after that call. Moving it would change which values those earlier
            // checks see.
            li.Read();
            // The value 3 switches each contact item on. Either item alone is enough to emit the
            // contact block, and with both enabled the telephone text comes before the address.
            if (li.Tel == 3 || li.Address == 3)
            {
                //联系方式开启
                var tempStr = "";
                if (li.Tel == 3)
                {
                    // The telephone text is number-formatted and styled with s[1]. The address on
                    // the next branch uses s[2] and skips FormatNumberByLanguage.
                    tempStr += FormatFontText(s[1], PersianDateHelper.FormatNumberByLanguage(li.TelText)) + StringLookup.Lookup(1559098692 ^ 1559052300);
                }
                if (li.Address == 3)
                {
                    tempStr += FormatFontText(s[2], li.AddressText) + StringLookup.Lookup(-1744126110 ^ -1744172502);
                }

                // These three appends wrap the accumulated tempStr. They run only inside this if,
                // so nothing is emitted when both switches are off.
                PrintText.Append(StringLookup.Lookup(-632566290 ^ -632587366));
                PrintText.Append(StringLookup.Lookup(-611853266 ^ -612259448) + tempStr + StringLookup.Lookup(-710394759 >> 1 ^ -355161282));
                PrintText.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452925));
            }
            #endregion

            // BuildFooterBlock receives the PrintName filled in by BuildPageHeader at the start.
            PrintText.Append(BuildFooterBlock(PrintName));

            // A final fragment closes the output before the builder's contents are returned as one
            // string.
            PrintText.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092756108));
            return PrintText.ToString();
        }

        /// <summary>
        /// Itemized receipt layout. SheetSummary_Name and SheetSummary_Content are parallel lists,
        /// and indices 0 to 7 are read without a count check, so both must hold at least eight
        /// entries. Index 8 is read with a guard of Count == 9 in one place and Count &gt; 9 in
        /// another. Indices 9 and 10 are optional and have their own count checks. StockName may be
        /// null; if it is null, the item table is skipped entirely.
        /// </summary>
        public static String BuildItemizedReceipt(string TitleText, bool isStock, System.Collections.Generic.List<string> SheetSummary_Name, System.Collections.Generic.List<string> SheetSummary_Content,
            System.Collections.Generic.List<string> StockName, System.Collections.Generic.List<string[]> PageContentSource)
        {

            // Same settings object as the other builders. This method never calls li.Read(), so
            // the contact switches are taken as they stand when the method is entered.
            ValdaLor.Code.DisplayInfo li = ValdaLor.Code.Utils.DisplayData;
            string PrintName;
            Font[] s;
            System.Text.StringBuilder PrintText = new System.Text.StringBuilder();


            // The same header helper as BuildSignReceipt supplies s and PrintName, so s again
            // needs at least five fonts.
            PrintText.Append(BuildPageHeader(isStock, out s, out PrintName));
            // The fragments up to the summary pairs open the layout: the font description from
            // s[4], then the title wrapped with s[3].
            PrintText.Append(StringLookup.Lookup(395924449 ^ 395961957) + DescribeFont(s[4]) + StringLookup.Lookup(-1035863727 ^ -1035907917));
            PrintText.Append(StringLookup.Lookup(876662852 ^ 876635754));
            PrintText.Append(StringLookup.Lookup(1906049854 ^ 1905947906) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(TitleText)) + StringLookup.Lookup(-777998655 ^ -778036285));
            PrintText.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504814617));
            PrintText.Append(StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485791552));

            // Pair 0 decides the first summary row. When Content[0] is non-empty, the row holds
            // pair 1 followed by pair 0. Otherwise it holds pair 1 alone. Example: Content[0] = ""
            // and Content[1] = "7" prints only Name[1] and "7". Names are styled with s[3] while
            // contents are only number-formatted.
            if (SheetSummary_Content[0] != "")
            {
                PrintText.Append(StringLookup.Lookup(1973879806 ^ 1973515656) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[1])) + StringLookup.Lookup(617303486 ^ 617347260));
                PrintText.Append(StringLookup.Lookup(559193677 ^ 559081531) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[1]) + StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477491761));
                PrintText.Append(StringLookup.Lookup(-1749703843 << 6 ^ -311516874) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[0])) + StringLookup.Lookup(619731841 ^ 619769475));
                PrintText.Append(StringLookup.Lookup(-464532813 << 5 ^ -1979768810) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[0]) + StringLookup.Lookup(1764068568 ^ 1764047322));
            }
            else
            {
                PrintText.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504372265) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[1])) + StringLookup.Lookup(1988236148 ^ 1988273782));
                PrintText.Append(StringLookup.Lookup(1030190469 ^ 1029774237) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[1]) + StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651971211));
            }
            // This row closer runs in both branches, so the first summary row is always closed.
            PrintText.Append(StringLookup.Lookup(-23804674 ^ -23825736));

            // This guard requires more than nine entries, yet inside it field 8 is always printed,
            // and field 9 only when it is non-empty. With exactly nine entries this row is
            // skipped, but field 8 can still print further down under the Count == 9 check. A list
            // of ten or more entries therefore shows field 8 only here.
            if (SheetSummary_Content.Count > 9)
            {
                PrintText.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452213));
                if (SheetSummary_Content[9] != "")
                {
                    PrintText.Append(StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488928873) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[8])) + StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105948033));
                    PrintText.Append(StringLookup.Lookup(-1338806415 ^ -1338697465) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[8]) + StringLookup.Lookup(~22690189 ^ -22711440));
                    PrintText.Append(StringLookup.Lookup(~22690189 ^ -22827004) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[9])) + StringLookup.Lookup(-640864240 ^ 845294541 ^ -340807969));
                    PrintText.Append(StringLookup.Lookup(1394794025 ^ 1394911327) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[9]) + StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
                }
                else
                {
                    // When Content[9] is empty, pair 8 is written with different surrounding
                    // fragments than in the two-pair branch, so its layout depends on whether pair
                    // 9 is present.
                    PrintText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5334203) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[8])) + StringLookup.Lookup(-1155856046 >> 2 ^ -288983210));
                    PrintText.Append(StringLookup.Lookup(-632566290 ^ -632445962) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[8]) + StringLookup.Lookup(2128312169 ^ 2128331371));
                }
                PrintText.Append(StringLookup.Lookup(1816610964 ^ 1816657618));
            }

            // Pair 2 gets its own row only when its content is non-empty. Its name is not checked.
            if (SheetSummary_Content[2] != "")
            {
                PrintText.Append(StringLookup.Lookup(-233643148 ^ -233679526));
                PrintText.Append(StringLookup.Lookup(-627983815 >> 2 ^ -157148936) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[2])) + StringLookup.Lookup(-2126235505 ^ -2126213747));
                PrintText.Append(StringLookup.Lookup(-23804674 ^ -23942426) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[2]) + StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299453));
                PrintText.Append(StringLookup.Lookup(1079238550 ^ 1079208400));
            }

            // Pair 3's content gates pair 4 as well. If Content[3] is empty but Content[4] is not,
            // neither pair is printed.
            if (SheetSummary_Content[3] != "")
            {
                PrintText.Append(StringLookup.Lookup(-2126235505 ^ -2126213471));
                PrintText.Append(StringLookup.Lookup(-632566290 ^ -632439912) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[3])) + StringLookup.Lookup(1816610964 ^ 1816657302));
                PrintText.Append(StringLookup.Lookup(-1594088424 ^ -1594207634) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[3]) + StringLookup.Lookup(-1211302887 ^ -1211348709));
                PrintText.Append(StringLookup.Lookup(-2003487257 ^ -2003614831) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[4])) + StringLookup.Lookup(-611853266 ^ -611882708));
                PrintText.Append(StringLookup.Lookup(203870157 ^ 700887497 ^ 635832434) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[4]) + StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329615558));
                PrintText.Append(StringLookup.Lookup(~290223424 ^ -290243335));
            }

            // The && short-circuits, so index 10 is read only when the list has at least eleven
            // entries.
            if (SheetSummary_Content.Count > 10 && SheetSummary_Content[10] != "")
            {
                PrintText.Append(StringLookup.Lookup(-777998655 ^ -778037009));
                PrintText.Append(StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329468850) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[10])) + StringLookup.Lookup(654629713 >> 3 ^ 81800808));
                PrintText.Append(StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049116391) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[10]) + StringLookup.Lookup(-1338806415 ^ -1338779021));
                PrintText.Append(StringLookup.Lookup(1816610964 ^ 1816657618));
            }

            // Pairs 5 and 6 are emitted unconditionally. Content[5] is the one content value that
            // is also wrapped with FormatFontText(s[3]), while pair 6 is written name and content
            // in a single Append.
            PrintText.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039235582));
            PrintText.Append(StringLookup.Lookup(-1798085353 ^ -1797975049) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[5])) + StringLookup.Lookup(2046756000 >> 6 ^ 31934736));
            PrintText.Append(StringLookup.Lookup(-712509263 >> 1 ^ -356152510) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[5])) + StringLookup.Lookup(395924449 ^ 395962083));
            PrintText.Append(StringLookup.Lookup(-846930342 << 2 ^ 907267886));
            PrintText.Append(StringLookup.Lookup(756291079 >> 1 ^ 378191149));
            PrintText.Append(StringLookup.Lookup(~22690189 ^ -22826714) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[6])) + StringLookup.Lookup(-187324359 << 1 ^ -374638554) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[6]) + StringLookup.Lookup(-710394759 >> 1 ^ -355161282));
            PrintText.Append(StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651972047));

            // Pair 7's content has one looked-up fragment replaced by another before formatting,
            // as with the bottom text in BuildSignReceipt.
            if (SheetSummary_Content[7] != "")
            {
                PrintText.Append(StringLookup.Lookup(-2000289735 ^ -2000243177));
                PrintText.Append(StringLookup.Lookup(87305422 ^ 365649417 ^ 284755273) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[7])) + StringLookup.Lookup(-1892573510 << 3 ^ 2039274884)
                    + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[7].Replace(StringLookup.Lookup(-1215782223 >> 6 ^ -18982004), StringLookup.Lookup(-1537429757 >> 1 ^ -768679223))) + StringLookup.Lookup(1973879806 ^ 1973925628));
                PrintText.Append(StringLookup.Lookup(500780590 ^ 943413214 ^ 635613110));
            }

            // Requiring exactly nine entries keeps pair 8 from printing twice. With ten or more
            // entries it was already handled inside the Count > 9 block above.
            if (SheetSummary_Content.Count == 9 && SheetSummary_Content[8] != "")
            {
                PrintText.Append(StringLookup.Lookup(-578667607 ^ -578646649));
                PrintText.Append(StringLookup.Lookup(2100587739 ^ 2100435797) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[8])) + StringLookup.Lookup(1629920559 ^ 1629926779)
                    + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[8].Replace(StringLookup.Lookup(1557644860 >> 4 ^ 97322341), StringLookup.Lookup(689264228 ^ 689300268))) + StringLookup.Lookup(-710394759 >> 1 ^ -355161282));
                PrintText.Append(StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329616258));
            }

            // A non-null StockName also needs a non-null PageContentSource, because
            // PageContentSource.Count is read unguarded inside this block.
            if (StockName != null)
            {
                PrintText.Append(StringLookup.Lookup(unchecked(-(852083578)) ^ -852063576));
                // A header cell is emitted only for names equal to one of six looked-up values.
                // Any other name adds nothing to the header. The last comparison builds its value
                // from two fragments around CurrencyLabel.Currency, recomputed on every iteration,
                // so it follows the current currency text.
                foreach (var Stock in StockName)
                {
                    if (Stock == StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187802695))
                    {
                        PrintText.Append(StringLookup.Lookup(1381404704 ^ 1381038378) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(-1749703843 << 6 ^ -311926206));
                    }
                    else if (Stock == StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303382297))
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1609016447) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(-1155856046 >> 2 ^ -288983210));
                    }
                    else if (Stock == StringLookup.Lookup(2100587739 ^ 2100434141))
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919324354) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(-298533081 ^ -298579419));
                    }
                    else if (Stock == StringLookup.Lookup(-1444579062 << 3 ^ 1328394314))
                    {
                        PrintText.Append(StringLookup.Lookup(52198636 ^ 52041190) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(2018995296 ^ 2019023202));
                    }
                    else if (Stock == StringLookup.Lookup(-1749703843 << 6 ^ -311897104))
                    {
                        PrintText.Append(StringLookup.Lookup(-450559235 >> 2 ^ -112252491) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753084));
                    }
                    else if (Stock == StringLookup.Lookup(-640864240 ^ 845294541 ^ -340806279) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(830003018 ^ 830005468))
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(-(-940260233)) ^ 940393379) + FormatFontText(s[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
                    }
                }
                PrintText.Append(StringLookup.Lookup(-632566290 ^ -632587352));

                // Row j is walked up to the first row's length, and StockName[jj] is indexed with
                // the same counter. StockName must therefore have at least
                // PageContentSource[0].Length entries, and every row must be at least that long.
                for (int j = 0; j < PageContentSource.Count; j++)
                {
                    PrintText.Append(StringLookup.Lookup(-1629534323 ^ -1629490781));
                    for (int jj = 0; jj < PageContentSource[0].Length; jj++)
                    {
                        // Whether column jj produces a data cell depends only on its name, tested
                        // against six looked-up values. Unmatched columns are silently skipped.
                        // Data cells are styled with s[4], header cells with s[3].
                        if (StockName[jj] == StringLookup.Lookup(435620426 ^ 435630596))
                        {
                            PrintText.Append(StringLookup.Lookup(-627983815 >> 2 ^ -157149462) + FormatFontText(s[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(1030190469 ^ 1030209671));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(-464532813 << 5 ^ -1979768424))
                        {
                            PrintText.Append(StringLookup.Lookup(-1772053787 ^ -1771642239) + FormatFontText(s[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(2018995296 ^ 2018579558))
                        {
                            PrintText.Append(StringLookup.Lookup(-298533081 ^ -298662077) + FormatFontText(s[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564914));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(1629920559 ^ 1629545781))
                        {
                            PrintText.Append(StringLookup.Lookup(322992122 << 5 ^ 1745389348) + FormatFontText(s[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(-450559235 >> 2 ^ -112593475));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(2129416022 ^ 2129415142))
                        {
                            PrintText.Append(StringLookup.Lookup(-1744126110 ^ -1743993082) + FormatFontText(s[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(361801021 ^ 361762879));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(1046447736 ^ 1046423772) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(1497746464 ^ 1497758646))
                        {
                            PrintText.Append(StringLookup.Lookup(559193677 ^ 559081163) + FormatFontText(s[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(-1035863727 ^ -1035908013));
                        }
                    }

                    // Each data row is closed even when none of its columns matched, so an
                    // all-unmatched row still yields an opening and a closing fragment.
                    PrintText.Append(StringLookup.Lookup(-1594088424 ^ -1594060194));
                }
            }

            // The description block needs DescEnable and a non-empty Desc. A null Desc would pass
            // the != "" test and then fail at Replace, so Desc must be non-null whenever
            // DescEnable is true.
            if (li.SignDescList[0].DescEnable && li.SignDescList[0].Desc != "")
            {
                PrintText.Append(StringLookup.Lookup(-2003487257 ^ -2003612377) + PersianDateHelper.FormatNumberByLanguage(li.SignDescList[0].Desc.Replace(StringLookup.Lookup(-464532813 << 5 ^ -1980158106), StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197686))) + StringLookup.Lookup(2129416022 ^ 2129459520));
            }

            #region 签名，描述

            // Same signature rules as in BuildSignReceipt, except that the digital variant is
            // chosen from SignDigitalEnable alone, without any test on the title.
            if (li.SignDescList[0].SignEnable)
            {
                var defaultStr = StringLookup.Lookup(1995763990 ^ 1995612052);


                // Once the flag is set, every signature layout below picks up the path-bearing
                // value of defaultStr.
                if (li.SignDescList[0].SignDigitalEnable)
                {
                    defaultStr = StringLookup.Lookup(247497120 ^ 475656477 ^ 312417799) + AppSetup.ExecutableDirectory + StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092934042);
                }

                // As before, the title test chooses where defaultStr goes: after Sign1 in this
                // branch, after Sign2 in the else branch when SignCount is 2 to 4. Any other
                // SignCount produces no signature text.
                if (TitleText.Contains(StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488682583)) || TitleText.Contains(StringLookup.Lookup(-1155856046 >> 2 ^ -289109444)))
                {
                    if (li.SignDescList[0].SignCount == 1)
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(-(852083578)) ^ -852474444) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(385232044 ^ 385260004) + defaultStr
                            + StringLookup.Lookup(-379150090 + -348156870 ^ -727689410));
                    }
                    else if (li.SignDescList[0].SignCount == 2)
                    {
                        PrintText.Append(StringLookup.Lookup(-1718308644 ^ -1718433298) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(~22690189 ^ -22711494) + defaultStr
                            + StringLookup.Lookup(52198636 ^ 52037520) + FormatFontText(s[3], li.SignDescList[0].Sign2)
                          + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644221990));
                    }
                    else if (li.SignDescList[0].SignCount == 3)
                    {
                        PrintText.Append(StringLookup.Lookup(-450559235 >> 2 ^ -112248435) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-846930342 << 2 ^ 907267104) + defaultStr
                            + StringLookup.Lookup(1191804040 + 173049134 ^ 1365015242) + FormatFontText(s[3], li.SignDescList[0].Sign2)
                          + StringLookup.Lookup(-25727230 + 1486962492 ^ 1461640360));
                        PrintText.Append(StringLookup.Lookup(-611853266 ^ -612260580) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                         + StringLookup.Lookup(-611853266 ^ -612261752));
                    }
                    else if (li.SignDescList[0].SignCount == 4)
                    {
                        PrintText.Append(StringLookup.Lookup(-1772053787 ^ -1771641897) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(500780590 ^ 943413214 ^ 635612344) + defaultStr
                            + StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939440538) + FormatFontText(s[3], li.SignDescList[0].Sign2)
                          + StringLookup.Lookup(~290223424 ^ -290064343));
                        PrintText.Append(StringLookup.Lookup(159332225 ^ 158944947) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                            + StringLookup.Lookup(2046756000 >> 6 ^ 31556182) + FormatFontText(s[3], li.SignDescList[0].Sign4)
                          + StringLookup.Lookup(-1537429757 >> 1 ^ -769121001));
                    }

                }
                else
                {
                    // For SignCount 1 the order is Sign1 then defaultStr, the same as the
                    // title-matching branch, with different surrounding fragments.
                    if (li.SignDescList[0].SignCount == 1)
                    {
                        PrintText.Append(StringLookup.Lookup(-1211302887 ^ -1211464405) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-995025195 >> 2 ^ -248712451) + defaultStr
                            + StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415453162));
                    }
                    else if (li.SignDescList[0].SignCount == 2)
                    {
                        PrintText.Append(StringLookup.Lookup(~-280075468 ^ 280487417) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(385232044 ^ 384848616)
                            + FormatFontText(s[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(2018995296 ^ 2019023144) + defaultStr
                          + StringLookup.Lookup(297802909 ^ 297839243));
                    }
                    else if (li.SignDescList[0].SignCount == 3)
                    {
                        PrintText.Append(StringLookup.Lookup(395924449 ^ 396307155) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(1988236148 ^ 1988390192)
                           + FormatFontText(s[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-1444579062 << 3 ^ 1328250136) + defaultStr
                         + StringLookup.Lookup(-578667607 ^ -578646593));
                        PrintText.Append(StringLookup.Lookup(395924449 ^ 396307155) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                          + StringLookup.Lookup(-1939163508 ^ -1939027414));
                    }
                    else if (li.SignDescList[0].SignCount == 4)
                    {
                        PrintText.Append(StringLookup.Lookup(-1527830779 ^ -1528209865) + FormatFontText(s[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-182606229 >> 5 ^ -5336201)
                           + FormatFontText(s[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329615504) + defaultStr
                         + StringLookup.Lookup(2024106954 ^ 2024136156));
                        PrintText.Append(StringLookup.Lookup(876662852 ^ 877046134) + FormatFontText(s[3], li.SignDescList[0].Sign3)
                            + StringLookup.Lookup(1629920559 ^ 1629545323) + FormatFontText(s[3], li.SignDescList[0].Sign4)
                          + StringLookup.Lookup(203870157 ^ 700887497 ^ 635833490));
                    }
                }
            }
            #endregion


            // This separator between the signature area and the contact block is appended whether
            // or not either block produces output.
            PrintText.Append(StringLookup.Lookup(247497120 ^ 475656477 ^ 312067805));

            #region 联系方式
            // Contact handling matches BuildSignReceipt: value 3 enables each item, the telephone
            // text comes first with s[1], and the address follows with s[2] without number
            // formatting.
            if (li.Tel == 3 || li.Address == 3)
            {
                //联系方式开启
                var tempStr = "";
                if (li.Tel == 3)
                {
                    tempStr += FormatFontText(s[1], PersianDateHelper.FormatNumberByLanguage(li.TelText)) + StringLookup.Lookup(-1912051834 ^ -1912024370);
                }
                if (li.Address == 3)
                {
                    tempStr += FormatFontText(s[2], li.AddressText) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564988);
                }

                PrintText.Append(StringLookup.Lookup(unchecked(-(523379465)) ^ -523408765));
                PrintText.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19376340) + tempStr + StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
                PrintText.Append(StringLookup.Lookup(-1527830779 ^ -1527803293));
            }
            #endregion

            // The shared footer takes the PrintName that the header helper returned, followed by a
            // final closing fragment.
            PrintText.Append(BuildFooterBlock(PrintName));
            PrintText.Append(StringLookup.Lookup(-1535538110 ^ -1535567768));

            return PrintText.ToString();
        }

        /// <summary>
        /// Narrow layout driven by a configured width rather than a column count. It has the same
        /// summary-pair rules as BuildItemizedReceipt, but pair 0 gets its own row, the header
        /// comes from BuildFishHeader, and the date and footer lines are written inline rather than
        /// through BuildFooterBlock. SheetSummary lists need at least eight entries, and FishWidth
        /// must parse as an int.
        /// </summary>
        public static String BuildCompactReceipt(string TitleText, System.Collections.Generic.List<string> SheetSummary_Name, System.Collections.Generic.List<string> SheetSummary_Content, System.Collections.Generic.List<string> StockName
            , System.Collections.Generic.List<string[]> PageContentSource)
        {
            int topWidth2;

            ValdaLor.Code.DisplayInfo li = ValdaLor.Code.Utils.DisplayData;
            Font[] FC;
            // int.Parse throws FormatException on non-numeric text and OverflowException beyond
            // the Int32 range. Worked example: a FishWidth of "80" gives 80, and the next line
            // reduces it to 74, which is the width used throughout this method.
            topWidth2 = int.Parse(li.FishWidth);
            topWidth2 -= 6;

            string PrintName;
            System.Text.StringBuilder PrintText = new System.Text.StringBuilder();

            // BuildFishHeader fills FC and PrintName through out parameters. FC is indexed up to 4
            // below, so it needs at least five fonts.
            PrintText.Append(BuildFishHeader(out FC, out PrintName));

            // The reduced width is written as a number and also passed to FormatFontRepeated with
            // FC[4]. Both values change together whenever FishWidth changes.
            PrintText.Append(StringLookup.Lookup(830003018 ^ 829975234) + topWidth2.ToString() + StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501831652) + FormatFontRepeated(FC[4], topWidth2) + StringLookup.Lookup(1046447736 ^ 1046426522));
            PrintText.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355162094));
            PrintText.Append(StringLookup.Lookup(1968023757 << 3 ^ -1435815852) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(TitleText)) + StringLookup.Lookup(-187324359 << 1 ^ -374610576));
            PrintText.Append(StringLookup.Lookup(-1535538110 ^ -1535559164));

            // Here pair 0 has a row of its own, printed only when its content is non-empty. Pair 1
            // follows on its own row unconditionally, unlike BuildItemizedReceipt, where pair 1
            // and pair 0 share a row.
            if (SheetSummary_Content[0] != "")
            {
                PrintText.Append(StringLookup.Lookup(-627983815 >> 2 ^ -156968800));
                PrintText.Append(StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694321951) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[0])) + StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241091959));
                PrintText.Append(StringLookup.Lookup(~-1750034660 ^ 1749620513) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[0]) + StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
                PrintText.Append(StringLookup.Lookup(-1772053787 ^ -1772082013));
            }

            PrintText.Append(StringLookup.Lookup(435620426 ^ 435666020));
            PrintText.Append(StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741234346) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[1])) + StringLookup.Lookup(1370345698 >> 4 ^ 85616652));
            PrintText.Append(StringLookup.Lookup(unchecked(-(-940260233)) ^ 940393547) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[1]) + StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741679158));
            PrintText.Append(StringLookup.Lookup(1559098692 ^ 1559053058));

            // Fields 8 and 9 are tested independently inside a Count > 9 guard. Field 8 prints
            // further down only under Count == 9, so it appears at most once.
            if (SheetSummary_Content.Count > 9)
            {
                if (SheetSummary_Content[8] != "")
                {
                    PrintText.Append(StringLookup.Lookup(-1035863727 ^ -1035907201));
                    PrintText.Append(StringLookup.Lookup(1079238550 ^ 1079353352) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[8])) + StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197628));
                    PrintText.Append(StringLookup.Lookup(-2099190044 ^ -2098816730) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[8]) + StringLookup.Lookup(-450559235 >> 2 ^ -112593475));
                    PrintText.Append(StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382487867));
                }
                if (SheetSummary_Content[9] != "")
                {
                    PrintText.Append(StringLookup.Lookup(559193677 ^ 559163491));
                    PrintText.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866641056) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[9])) + StringLookup.Lookup(-1594088424 ^ -1594060518));
                    PrintText.Append(StringLookup.Lookup(1968023757 << 3 ^ -1435813462) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[9]) + StringLookup.Lookup(-2126235505 ^ -2126213747));
                    PrintText.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -18967348));
                }
            }

            // Pair 2's styled name and its number-formatted content are concatenated directly,
            // with no looked-up fragment between them.
            if (SheetSummary_Content[2] != "")
            {
                PrintText.Append(StringLookup.Lookup(~-1750034660 ^ 1750064845));
                PrintText.Append(StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240652179) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[2])) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[2]) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564914));
                PrintText.Append(StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991041));
            }

            // Pairs 3 and 4 are written as two separate rows here, but both still depend on
            // Content[3] alone, so a non-empty Content[4] is dropped when Content[3] is empty.
            if (SheetSummary_Content[3] != "")
            {
                PrintText.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753808));
                PrintText.Append(StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382145763) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[3])) + StringLookup.Lookup(617303486 ^ 617347260));
                PrintText.Append(StringLookup.Lookup(297802909 ^ 298214239) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[3]) + StringLookup.Lookup(~22690189 ^ -22711440));
                PrintText.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747496));
                PrintText.Append(StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090209468));
                PrintText.Append(StringLookup.Lookup(1982050530 ^ 1982189436) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[4])) + StringLookup.Lookup(-1923038351 >> 4 ^ -120145611));
                PrintText.Append(StringLookup.Lookup(322992122 << 5 ^ 1745387650) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[4]) + StringLookup.Lookup(-1912051834 ^ -1912024444));
                PrintText.Append(StringLookup.Lookup(1816610964 ^ 1816657618));
            }

            // Index 10 is read only when at least eleven entries exist, thanks to the
            // short-circuiting &&.
            if (SheetSummary_Content.Count > 10 && SheetSummary_Content[10] != "")
            {
                PrintText.Append(StringLookup.Lookup(2100587739 ^ 2100615925));
                PrintText.Append(StringLookup.Lookup(-1527830779 ^ -1528213133) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[10])) + StringLookup.Lookup(-1749703843 << 6 ^ -311926206));
                PrintText.Append(StringLookup.Lookup(-1155856046 >> 2 ^ -289362868) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[10]) + StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
                PrintText.Append(StringLookup.Lookup(2018995296 ^ 2019023398));
            }

            // Pairs 5 and 6 always print. As in the itemized layout, Content[5] alone among
            // contents is also wrapped with FormatFontText.
            PrintText.Append(StringLookup.Lookup(1559098692 ^ 1559053162));
            PrintText.Append(StringLookup.Lookup(-1699505938 ^ -1699352588) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[5])) + StringLookup.Lookup(1559098692 ^ 1559052358));
            PrintText.Append(StringLookup.Lookup(-1718308644 ^ -1718434244) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[5])) + StringLookup.Lookup(2018995296 ^ 2019023202));
            PrintText.Append(StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991041));
            PrintText.Append(StringLookup.Lookup(812841301 ^ 812797819));
            PrintText.Append(StringLookup.Lookup(-1537429757 >> 1 ^ -769122091) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[6])) + StringLookup.Lookup(1663411617 ^ 1663405557) + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[6]) + StringLookup.Lookup(1988236148 ^ 1988273782));
            PrintText.Append(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608612659));

            // The same fragment replacement is applied to pair 7's content as in the other
            // layouts.
            if (SheetSummary_Content[7] != "")
            {
                PrintText.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452213));
                PrintText.Append(StringLookup.Lookup(-1923038351 >> 4 ^ -120556591) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[7])) + StringLookup.Lookup(-1338806415 ^ -1338816731)
                    + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[7].Replace(StringLookup.Lookup(-993879807 >> 5 ^ -31035954), StringLookup.Lookup(1816610964 ^ 1816657372))) + StringLookup.Lookup(1079238550 ^ 1079208596));
                PrintText.Append(StringLookup.Lookup(1230958206 << 1 ^ -1833080134));
            }

            // Exactly nine entries are required here, so pair 8 is printed at most once across
            // this check and the Count > 9 block.
            if (SheetSummary_Content.Count == 9 && SheetSummary_Content[8] != "")
            {
                PrintText.Append(StringLookup.Lookup(-627983815 >> 2 ^ -156968800));
                PrintText.Append(StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485645960) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(SheetSummary_Name[8])) + StringLookup.Lookup(-2003487257 ^ -2003493453)
                    + PersianDateHelper.FormatNumberByLanguage(SheetSummary_Content[8].Replace(StringLookup.Lookup(1230958206 << 1 ^ -1833064966), StringLookup.Lookup(654629713 >> 3 ^ 81800738))) + StringLookup.Lookup(1906049854 ^ 1906095676));
                PrintText.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477492597));
            }

            // The header loop has seven branches. For the first three matches it prints a
            // separately looked-up label instead of Stock itself, while the remaining four print
            // Stock. Names matching none of the seven add no header cell.
            if (StockName != null)
            {
                PrintText.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85617440));
                foreach (string Stock in StockName)
                {
                    if (Stock == StringLookup.Lookup(-1912051834 ^ -1912053816))
                    {
                        PrintText.Append(StringLookup.Lookup(-2003487257 ^ -2003585555) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(52198636 ^ 52191202))) + StringLookup.Lookup(1764068568 ^ 1764047322));
                    }
                    else if (Stock == StringLookup.Lookup(385232044 ^ 384850772))
                    {
                        PrintText.Append(StringLookup.Lookup(2136573552 >> 2 ^ 533783002) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241060523))) + StringLookup.Lookup(-1211302887 ^ -1211348709));
                    }
                    else if (Stock == StringLookup.Lookup(1968023757 << 3 ^ -1435812242))
                    {
                        PrintText.Append(StringLookup.Lookup(-1535538110 ^ -1535122104) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1823654912 ^ -1823668292))) + StringLookup.Lookup(1230958206 << 1 ^ -1833080322));
                    }
                    else if (Stock == StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511254407))
                    {
                        PrintText.Append(StringLookup.Lookup(689264228 ^ 689127278) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(247497120 ^ 475656477 ^ 312067519));
                    }
                    else if (Stock == StringLookup.Lookup(1816610964 ^ 1816465400))
                    {
                        PrintText.Append(StringLookup.Lookup(-1798085353 ^ -1797977059) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611959));
                    }
                    else if (Stock == StringLookup.Lookup(unchecked(-(1652007305)) ^ -1652008249))
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(-(852083578)) ^ -852470388) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(322992122 << 5 ^ 1745766978));
                    }
                    else if (Stock == StringLookup.Lookup(-464532813 << 5 ^ -1980106556) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461229992))
                    {
                        PrintText.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504425181) + FormatFontText(FC[3], PersianDateHelper.FormatNumberByLanguage(Stock)) + StringLookup.Lookup(-611853266 ^ -611882708));
                    }
                }
                PrintText.Append(StringLookup.Lookup(617303486 ^ 617348088));

                // Rows are indexed up to the first row's length, with StockName[jj] read by the
                // same index, so StockName must be at least that long and each row at least as
                // long as the first. PageContentSource must be non-null here.
                for (int j = 0; j < PageContentSource.Count; j++)
                {
                    PrintText.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747408));
                    for (int jj = 0; jj < PageContentSource[0].Length; jj++)
                    {
                        // Each data cell is emitted only when its column name matches one of seven
                        // looked-up values, styled with FC[4]. Columns matching none are skipped
                        // in every row.
                        if (StockName[jj] == StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866787184))
                        {
                            PrintText.Append(StringLookup.Lookup(-23804674 ^ -23937894) + FormatFontText(FC[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(1816610964 ^ 1816657302));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(-1338806415 ^ -1338697591))
                        {
                            PrintText.Append(StringLookup.Lookup(1642317394 << 4 ^ 507125060) + FormatFontText(FC[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(2129416022 ^ 2129459796));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(361801021 ^ 362208571))
                        {
                            PrintText.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866639706) + FormatFontText(FC[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(756291079 >> 1 ^ 378191361));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(2129416022 ^ 2129278796))
                        {
                            PrintText.Append(StringLookup.Lookup(203870157 ^ 700887497 ^ 635831904) + FormatFontText(FC[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(395924449 ^ 395962083));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(~-1751100720 ^ 1750985283))
                        {
                            PrintText.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866639706) + FormatFontText(FC[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(-712976130 ^ -713003524));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(-1506937551 ^ -1506938495))
                        {
                            PrintText.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19375378) + FormatFontText(FC[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741679158));
                        }
                        else if (StockName[jj] == StringLookup.Lookup(1230958206 << 1 ^ -1833078184) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(-611853266 ^ -611849288))
                        {
                            PrintText.Append(StringLookup.Lookup(-450559235 >> 2 ^ -112248613) + FormatFontText(FC[4], PersianDateHelper.FormatNumberByLanguage(PageContentSource[j][jj])) + StringLookup.Lookup(2136573552 >> 2 ^ 534172830));
                        }
                    }
                    PrintText.Append(StringLookup.Lookup(-677408946 ^ -677431032));
                }
            }

            // Same description rule as the itemized layout: it needs DescEnable and a non-empty,
            // non-null Desc, and one fragment is replaced before formatting.
            if (li.SignDescList[0].DescEnable && li.SignDescList[0].Desc != "")
            {
                PrintText.Append(StringLookup.Lookup(2135267997 ^ 2135104033) + PersianDateHelper.FormatNumberByLanguage(li.SignDescList[0].Desc.Replace(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644617142), StringLookup.Lookup(-450559235 >> 2 ^ -112593417))) + StringLookup.Lookup(876662852 ^ 876635730));
            }

            #region 签名

            if (li.SignDescList[0].SignEnable)
            {
                var defaultStr = StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741238710);

                if (li.SignDescList[0].SignDigitalEnable)
                {
                    // The digital value here also carries topWidth2 * 0.4. With a FishWidth of
                    // "80" this is 74 * 0.4 = 29.6. Because double.ToString() uses the current
                    // culture, the decimal separator may come out as a comma on some systems.
                    defaultStr = StringLookup.Lookup(-1338806415 ^ -1338642535) + (topWidth2 * 0.4).ToString() + StringLookup.Lookup(1988236148 ^ 1988399702) + AppSetup.ExecutableDirectory + StringLookup.Lookup(756291079 >> 1 ^ 378299451);
                }

                // Placement of defaultStr follows the same two layouts as the other builders:
                // after Sign1 when the title matches, after Sign2 otherwise for two to four
                // signatures. SignCount values outside 1 to 4 add nothing.
                if (TitleText.Contains(StringLookup.Lookup(-2003487257 ^ -2003337809)) || TitleText.Contains(StringLookup.Lookup(-1930339570 ^ -1930226842)))
                {
                    if (li.SignDescList[0].SignCount == 1)
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091429298) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(1079238550 ^ 1079208670) + defaultStr + StringLookup.Lookup(-1939163508 ^ -1939065674));
                    }
                    else if (li.SignDescList[0].SignCount == 2)
                    {
                        PrintText.Append(StringLookup.Lookup(2129416022 ^ 2129317384) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(1764068568 ^ 1764047248) + defaultStr + StringLookup.Lookup(617303486 ^ 617467414) + FormatFontText(FC[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-23804674 ^ -23939480));
                    }
                    else if (li.SignDescList[0].SignCount == 3)
                    {
                        PrintText.Append(StringLookup.Lookup(1973879806 ^ 1973519008) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-677408946 ^ -677430778) + defaultStr +
                            StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477872283) + FormatFontText(FC[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-611853266 ^ -612258120));
                        PrintText.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039116942) + FormatFontText(FC[3], li.SignDescList[0].Sign3) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644175458));
                    }
                    else if (li.SignDescList[0].SignCount == 4)
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501699346) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(203870157 ^ 700887497 ^ 635489100) + defaultStr + StringLookup.Lookup(361801021 ^ 362161813) + FormatFontText(FC[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-2003487257 ^ -2003613839));
                        PrintText.Append(StringLookup.Lookup(159332225 ^ 158971615) + FormatFontText(FC[3], li.SignDescList[0].Sign3) + StringLookup.Lookup(1993872155 << 4 ^ 1837610944) + FormatFontText(FC[3], li.SignDescList[0].Sign4) + StringLookup.Lookup(-677408946 ^ -677773864));
                    }
                }
                else
                {
                    if (li.SignDescList[0].SignCount == 1)
                    {
                        PrintText.Append(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608993835) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918913668) + defaultStr + StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382097735));
                    }
                    else if (li.SignDescList[0].SignCount == 2)
                    {
                        PrintText.Append(StringLookup.Lookup(-464532813 << 5 ^ -1979721922) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(-1155856046 >> 2 ^ -289389532) + FormatFontText(FC[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-233643148 ^ -233679300) + defaultStr + StringLookup.Lookup(1328762817 ^ 1328806359));
                    }
                    else if (li.SignDescList[0].SignCount == 3)
                    {
                        PrintText.Append(StringLookup.Lookup(-1629534323 ^ -1629894957) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(1663411617 ^ 1663247313) + FormatFontText(FC[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-1211302887 ^ -1211348655) + defaultStr + StringLookup.Lookup(654629713 >> 3 ^ 81800572));
                        PrintText.Append(StringLookup.Lookup(-233643148 ^ -233545174) + FormatFontText(FC[3], li.SignDescList[0].Sign3) + StringLookup.Lookup(unchecked(-(-725377512)) ^ 725280058));
                    }
                    else if (li.SignDescList[0].SignCount == 4)
                    {
                        PrintText.Append(StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511305411) + FormatFontText(FC[3], li.SignDescList[0].Sign1) + StringLookup.Lookup(1642317394 << 4 ^ 507175760) + FormatFontText(FC[3], li.SignDescList[0].Sign2) + StringLookup.Lookup(-2126235505 ^ -2126213689) + defaultStr + StringLookup.Lookup(~-1751100720 ^ 1751063353));
                        PrintText.Append(StringLookup.Lookup(419326159 ^ 418965905) + FormatFontText(FC[3], li.SignDescList[0].Sign3) + StringLookup.Lookup(-611853266 ^ -612279714) + FormatFontText(FC[3], li.SignDescList[0].Sign4) + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727687258));
                    }
                }
            }
            #endregion

            // This separator is always appended, before the optional contact block.
            PrintText.Append(StringLookup.Lookup(2129416022 ^ 2129459510));

            // No li.Read() call comes first here, so the switches are taken as found in
            // DisplayData at entry. Value 3 enables each item, and the telephone text precedes the
            // address.
            if (li.Tel == 3 || li.Address == 3)
            {
                //联系方式开启
                var tempStr = "";
                if (li.Tel == 3)
                {
                    tempStr += FormatFontText(FC[1], PersianDateHelper.FormatNumberByLanguage(li.TelText)) + StringLookup.Lookup(529422181 ^ 26754362 ^ 504815383);
                }

                if (li.Address == 3)
                {
                    tempStr += FormatFontText(FC[2], li.AddressText) + StringLookup.Lookup(-1718308644 ^ -1718352492);
                }

                PrintText.Append(StringLookup.Lookup(1973879806 ^ 1973925258));
                PrintText.Append(StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106014346) + tempStr + StringLookup.Lookup(-1699505938 ^ -1699533332));
                PrintText.Append(StringLookup.Lookup(-1923038351 >> 4 ^ -120145583));
            }

            // A PrintDate value of 2 enables the date block. colorStr starts with one looked-up
            // value and is swapped for another only when PrintDateColor is 1.
            if (li.PrintDate == 2)
            {
                var colorStr = StringLookup.Lookup(2136573552 >> 2 ^ 534171770);

                if (li.PrintDateColor == 1)
                {
                    colorStr = StringLookup.Lookup(1370345698 >> 4 ^ 85618438);
                }

                // PrintName from BuildFishHeader appears here and again in the closing lines, so
                // both places show the same name.
                PrintText.Append(StringLookup.Lookup(-1685063782 ^ -1685108100) + colorStr + StringLookup.Lookup(-677408946 ^ -677433026) + PrintName + StringLookup.Lookup(-1535538110 ^ -1535561010));
                PrintText.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504812797));
                // The current time is formatted with a looked-up format string and
                // number-formatted. The day's date then goes through FormatDateByLanguage before
                // number formatting as well.
                PrintText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5746167) + PersianDateHelper.FormatNumberByLanguage(System.DateTime.Now.ToString(StringLookup.Lookup(-2003487257 ^ -2003468097))) + StringLookup.Lookup(1046447736 ^ 1046427960) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(System.DateTime.Today)));
                PrintText.Append(StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224259545));
            }

            // The footer is written inline rather than through BuildFooterBlock. It uses PrintName
            // and AppSetup.SupportPhone, followed by fixed closing fragments that are appended
            // regardless of the settings.
            PrintText.Append(StringLookup.Lookup(-777998655 ^ -778038881) + PrintName + StringLookup.Lookup(1816610964 ^ 1816627338));
            PrintText.Append(StringLookup.Lookup(2122859666 >> 4 ^ 132657767));
            PrintText.Append(StringLookup.Lookup(-846930342 << 2 ^ 907265994) + AppSetup.SupportPhone + StringLookup.Lookup(-416880767 ^ -416918549));
            PrintText.Append(StringLookup.Lookup(-995025195 >> 2 ^ -248712717));
            PrintText.Append(StringLookup.Lookup(87305422 ^ 365649417 ^ 285197479));
            PrintText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5736167));

            return PrintText.ToString();
        }
    }
}
