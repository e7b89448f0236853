/*
 * Builds the text of a label print job as one string: a style block from the ReceiptFormatter
 * base, then one label for each data row. Each nonempty cell in a row is written as a barcode,
 * logo or text part, chosen by its column name. Both public renderers follow the same sequence.
 * They compute a barcode style with GetBarcodeStyle, read the logo size from Utils.DisplayData,
 * and open each row's label with a position fragment from FormatFontCoordinates. After every
 * labelsPerPage rows they insert a separator. All fixed text comes from Strings.StringLookup, so
 * each fragment is known only by its lookup key, and every method except the empty constructor is
 * static.
 */
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using ValdaLor.Code;
using ValdaLor.Classes;

namespace LabelPrinting
{
    /// <summary>
    /// Inherits ReceiptFormatter but calls BuildPageStyles, BuildReportStyles and
    /// FormatFontCoordinates through the qualified base type name from static methods, so those
    /// helpers are static and need no instance.
    /// </summary>
    class BarcodeLabelPrinter : PrintFormatting.ReceiptFormatter
    {
        // Helper functions for barcode printing
        public static string RenderPaperLabels(System.Collections.Generic.List<string> columns,//列索引
            System.Collections.Generic.List<string[]> rows,//行索引
            bool isA4,//a4 a5
            bool showCaptions,//是否显示说明文本
            int labelsPerPage, int barcodeType, int barcodeSize, int coordinateX, int coordinateY, int coordinateZ)
        {
            // The style is computed once per call and reused for every barcode cell; an
            // unsupported barcodeType or barcodeSize gives an empty or prefix-only style rather
            // than an error.
            string barcodeStyle = BarcodeLabelPrinter.GetBarcodeStyle(barcodeType, barcodeSize);

            DisplayInfo displayInfo = Utils.DisplayData;
            string fontSize;
            Font[] fonts;
            StringBuilder sb = new StringBuilder();
            // Appends the page style chosen by isA4 and returns fonts through the out parameter;
            // fonts[4] is read for each label below, so the array must hold at least five entries
            // or the first row throws IndexOutOfRangeException.
            sb.Append(PrintFormatting.ReceiptFormatter.BuildPageStyles(isA4, out fonts, out fontSize));
            string logoSize = displayInfo.LogoSizeA4;
            // logoSize starts as the A4 value and switches to A5 only when isA4 is false; it is
            // read once, so every logo cell in the job uses the same size.
            if (!isA4)//A5
            {
                logoSize = displayInfo.LogoSizeA5;
            }

            string onloadAttribute = Strings.StringLookup.Lookup(-298533081 ^ -298367523);
            // Any nonzero coordinateX drops this fragment entirely; coordinateY and coordinateZ
            // are not checked, so X at 0 keeps it even when Y or Z are set.
            if (coordinateX != 0)
            {
                onloadAttribute = "";
            }

            sb.Append(Strings.StringLookup.Lookup(-1930339570 ^ -1930256364) + onloadAttribute + Strings.StringLookup.Lookup(601326409 ^ 601126949));
            // rowCount counts labels on the current page and lies between 0 and labelsPerPage - 1
            // whenever a new row starts, provided labelsPerPage is positive.
            int rowCount = 0;//统计制定行数
            bool hasData = false;//是否最后行中有数据
            foreach (string[] row in rows)
            {
                if (rowCount < labelsPerPage && hasData == true)
                {
                    sb.Append(Strings.StringLookup.Lookup(~-1750034660 ^ 1750064845));
                    hasData = true;
                }
                // Each row opens its label with a fixed fragment, then a position fragment built
                // from fonts[4] and the three coordinates; the same arguments are passed for every
                // row.
                sb.Append(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156789406));
                sb.Append(Strings.StringLookup.Lookup(1973879806 ^ 1973747586) + PrintFormatting.ReceiptFormatter.FormatFontCoordinates(fonts[4], coordinateX, coordinateY, coordinateZ) + Strings.StringLookup.Lookup(-1506937551 ^ -1506932239));
                // Cells are read by column position, so each row array needs at least
                // columns.Count entries; extra entries are ignored, and a shorter row throws
                // IndexOutOfRangeException.
                for (int i = 0; i < columns.Count; i++)
                {
                    // An empty cell produces nothing, not even its caption, so a label shows only
                    // the columns that have values.
                    if (row[i] != "")
                    {
                        // Column names pass through FormatNumberByLanguage before being compared
                        // with looked-up names; two names lead to the barcode branch, one to the
                        // logo branch, and every other column is printed as caption plus text.
                        if (DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i]) == Strings.StringLookup.Lookup(500780590 ^ 943413214 ^ 635561272)
                            || DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i]) == Strings.StringLookup.Lookup(-2003487257 ^ -2003384007))
                        {
                            // When BarcodeValid rejects the value for this barcodeType, the cell
                            // is skipped silently rather than falling back to plain text.
                            if (ValdaLor.Classes.Numeral.BarcodeValid(barcodeType, row[i]))
                            {
                                string src = row[i];
                                #region 生成条码图片
                                // Types are paired, so 0/1, 2/3 and 4/5 share an encoder here;
                                // within a pair they are told apart only by GetBarcodeStyle and
                                // BarcodeValid, which both receive the type. A type outside 0–5
                                // leaves src as the raw cell value.
                                switch (barcodeType)
                                {
                                    case 0://EAN13
                                    case 1:
                                        src = Numeral.EAN13(src);
                                        break;
                                    case 2://Code128
                                    case 3:
                                        src = Numeral.Code128(src);
                                        break;
                                    case 4://Code39
                                    case 5:
                                        src = Numeral.Code39(src);
                                        break;
                                }
                                #endregion

                                string str11 = "";
                                // The caption fragment goes in only when showCaptions is true;
                                // otherwise the empty string joins the surrounding fragments
                                // directly.
                                if (showCaptions)
                                {
                                    str11 = Strings.StringLookup.Lookup(2024106954 ^ 2024183606);
                                }
                                sb.Append(Strings.StringLookup.Lookup(2135267997 ^ 2135239859));
                                // The barcode part is assembled in a fixed order: lead fragment,
                                // optional caption, barcodeStyle, then the encoded src, each
                                // joined by its own lookup.
                                sb.Append(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374610360)
                                    + str11 + Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919091922) + barcodeStyle
                                    + Strings.StringLookup.Lookup(2024106954 ^ 2024183432) + src + Strings.StringLookup.Lookup(-(-1501862988) ^ 1501833550));
                                sb.Append(Strings.StringLookup.Lookup(-1823654912 ^ -1823634874));
                            }
                        }
                        else if (DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i]) == Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132885631))
                        {
                            string str12 = "";
                            if (showCaptions)
                            {
                                str12 = Strings.StringLookup.Lookup(-2000289735 ^ -2000290619);
                            }
                            sb.Append(Strings.StringLookup.Lookup(-1535538110 ^ -1535559060));
                            // The logo part uses only logoSize and AppSetup.ExecutableDirectory;
                            // the cell's own value is never read, so any nonempty value in the
                            // logo column just turns the logo on for that row.
                            sb.Append(Strings.StringLookup.Lookup(876662852 ^ 876635774) + str12
                                + Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1321202301) + logoSize
                                + Strings.StringLookup.Lookup(-2000289735 ^ -2000242765) + AppShell.AppSetup.ExecutableDirectory
                                + Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741678196));
                            sb.Append(Strings.StringLookup.Lookup(2024106954 ^ 2024136076));
                        }
                        else
                        {
                            sb.Append(Strings.StringLookup.Lookup(-1718308644 ^ -1718352142));
                            if (showCaptions)
                            {
                                // The caption is the column name after FormatNumberByLanguage, and
                                // the value on the next line goes through the same call, so both
                                // are formatted alike.
                                sb.Append(Strings.StringLookup.Lookup(619731841 ^ 619769301) + DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i]) + Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833550));
                            }
                            sb.Append(Strings.StringLookup.Lookup(-995025195 >> 2 ^ -248712735) + DateFormat.PersianDateHelper.FormatNumberByLanguage(row[i]) + Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31934736));
                            sb.Append(Strings.StringLookup.Lookup(-2000289735 ^ -2000243073));
                        }
                    }
                }
                sb.Append(Strings.StringLookup.Lookup(-993879807 >> 5 ^ -31022424));
                sb.Append(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5744591));
                // Example: with labelsPerPage 3 and 7 rows, separators follow rows 3 and 6 and
                // rowCount ends at 1. With labelsPerPage 0 or less, rowCount is already at least 1
                // when compared, so no separator is ever added.
                rowCount++;
                if (rowCount == labelsPerPage)
                {
                    sb.Append(Strings.StringLookup.Lookup(~-1751100720 ^ 1751063401));
                    rowCount = 0;
                    hasData = false;   //解决网页打印最后空页的问题
                }
            }
            if (hasData == true)                    //解决网页打印最后空页的问题
            {
                sb.Append(Strings.StringLookup.Lookup(-1699505938 ^ -1699533144));
            }
            // The closing fragments are appended once after all rows; with an empty rows list the
            // result holds only the styles plus the opening and closing fragments.
            sb.Append(Strings.StringLookup.Lookup(1988236148 ^ 1988273428));
            sb.Append(Strings.StringLookup.Lookup(-298533081 ^ -298570995));
            return sb.ToString();
        }


        /// <summary>
        /// Follows the same steps as RenderPaperLabels, but with no isA4 choice: styles come from
        /// BuildReportStyles, the logo size comes from LogoSizeFish, and each fragment has its own
        /// lookup key. A layout change in one renderer therefore needs the matching edit in the
        /// other.
        /// </summary>
        public static string RenderFishLabels(System.Collections.Generic.List<string> columns,//列索引
            System.Collections.Generic.List<string[]> rows,//行索引
            bool showCaptions,//是否显示说明文本
            int labelsPerPage, int barcodeType, int barcodeSize, int coordinateX, int coordinateY, int coordinateZ)
        {
            string barcodeStyle = BarcodeLabelPrinter.GetBarcodeStyle(barcodeType, barcodeSize);

            DisplayInfo displayInfo = Utils.DisplayData;
            string fontSize;
            Font[] fonts;
            StringBuilder sb = new StringBuilder();
            // fonts[4] is read for every label, so the report styles must also supply at least
            // five fonts.
            sb.Append(PrintFormatting.ReceiptFormatter.BuildReportStyles(out fonts, out fontSize));
            string logoSize = displayInfo.LogoSizeFish;
            string onloadAttribute = Strings.StringLookup.Lookup(361801021 ^ 361979847);
            // As in the paper renderer, only a nonzero coordinateX drops this fragment.
            if (coordinateX != 0)
            {
                onloadAttribute = "";
            }

            sb.Append(Strings.StringLookup.Lookup(-233643148 ^ -233760658) + onloadAttribute + Strings.StringLookup.Lookup(2129416022 ^ 2129638458));
            int rowCount = 0;//统计制定行数
            bool hasData = false;//是否最后行中有数据
            foreach (string[] row in rows)
            {
                if (rowCount < labelsPerPage && hasData == true)
                {
                    sb.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747408));
                    hasData = true;
                }
                sb.Append(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311743316));
                sb.Append(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156790030)
                    + PrintFormatting.ReceiptFormatter.FormatFontCoordinates(fonts[4], coordinateX, coordinateY, coordinateZ) + Strings.StringLookup.Lookup(830003018 ^ 829973160));
                for (int i = 0; i < columns.Count; i++)
                {
                    // Empty cells are skipped with no caption, and each row must have at least
                    // columns.Count entries.
                    if (row[i] != "")
                    {
                        if (DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i]) == Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435583840)
                            || DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i]) == Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852115368))
                        {
                            // Values that BarcodeValid rejects leave no output for this cell.
                            if (Numeral.BarcodeValid(barcodeType, row[i]))
                            {
                                string src = row[i];
                                #region 生成条码图片
                                // Pairs 0/1, 2/3 and 4/5 share an encoder; other types keep the
                                // raw value.
                                switch (barcodeType)
                                {
                                    case 0://EAN13
                                    case 1:
                                        src = Numeral.EAN13(src);
                                        break;
                                    case 2://Code128
                                    case 3:
                                        src = Numeral.Code128(src);
                                        break;
                                    case 4://Code39
                                    case 5:
                                        src = Numeral.Code39(src);
                                        break;
                                }
                                #endregion

                                string str11 = "";
                                if (showCaptions)
                                {
                                    str11 = Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415290652);
                                }
                                sb.Append(Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534173618));
                                sb.Append(Strings.StringLookup.Lookup(-1629534323 ^ -1629490761) + str11
                                    + Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85532692) + barcodeStyle
                                    + Strings.StringLookup.Lookup(619731841 ^ 619947715) + src + Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -18966648));
                                sb.Append(Strings.StringLookup.Lookup(-1535538110 ^ -1535559164));
                            }
                        }
                        else if (DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i]) == Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105785013))
                        {
                            string str12 = "";
                            if (showCaptions)
                            {
                                str12 = Strings.StringLookup.Lookup(-1215782223 >> 6 ^ -19014026);
                            }
                            sb.Append(Strings.StringLookup.Lookup(1079238550 ^ 1079208376));
                            // Built from logoSize and the executable directory only; the cell
                            // value just has to be nonempty.
                            sb.Append(Strings.StringLookup.Lookup(-1930339570 ^ -1930302156)
                                + str12 + Strings.StringLookup.Lookup(1394794025 ^ 1394680659) + logoSize
                                + Strings.StringLookup.Lookup(-233643148 ^ -233679618) + AppShell.AppSetup.ExecutableDirectory
                                + Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362440275));
                            sb.Append(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608612659));
                        }
                        else
                        {
                            sb.Append(Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156968800));
                            if (showCaptions)
                            {
                                sb.Append(Strings.StringLookup.Lookup(1328762817 ^ 1328806293) + DateFormat.PersianDateHelper.FormatNumberByLanguage(columns[i])
                                    + Strings.StringLookup.Lookup(-1823654912 ^ -1823635198));
                            }
                            sb.Append(Strings.StringLookup.Lookup(395924449 ^ 395961781) + DateFormat.PersianDateHelper.FormatNumberByLanguage(row[i]) + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312067519));
                            sb.Append(Strings.StringLookup.Lookup(-611853266 ^ -611882392));
                        }
                    }
                }
                sb.Append(Strings.StringLookup.Lookup(1394794025 ^ 1394763849));
                sb.Append(Strings.StringLookup.Lookup(1381404704 ^ 1381377314));
                // A separator is added after every labelsPerPage rows and the counter restarts; a
                // labelsPerPage of 0 or less never triggers it.
                rowCount++;
                if (rowCount == labelsPerPage)
                {
                    sb.Append(Strings.StringLookup.Lookup(-1527830779 ^ -1527803581));
                    rowCount = 0;
                    hasData = false;   //解决网页打印最后空页的问题
                }
            }
            if (hasData == true)                    //解决网页打印最后空页的问题
            {
                sb.Append(Strings.StringLookup.Lookup(619731841 ^ 619769287));
            }
            // The closing fragments are appended once, after the last row.
            sb.Append(Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461196894));
            sb.Append(Strings.StringLookup.Lookup(-1744126110 ^ -1744164024));

            return sb.ToString();
        }

        /// <summary>
        /// Returns a prefix chosen by barcodeType alone, joined to a suffix chosen by type group
        /// and barcodeSize. Types 0 and 1 each have their own suffix set, while 2/3 and 4/5 share
        /// theirs. Example: type 3 with size 1 gives the case-3 prefix plus the size-1 suffix of
        /// the 2/3 group. A type outside 0–5 returns an empty string, and a size outside 0–2
        /// returns the prefix alone.
        /// </summary>
        private static string GetBarcodeStyle(int barcodeType, int barcodeSize)
        {
            string prefix = "";
            switch (barcodeType)
            {
                case 0:
                    prefix = Strings.StringLookup.Lookup(-1912051834 ^ -1911844492);
                    break;
                case 1:
                    prefix = Strings.StringLookup.Lookup(-1594088424 ^ -1593846936);
                    break;
                case 2:
                    prefix = Strings.StringLookup.Lookup(-677408946 ^ -677611364);
                    break;
                case 3:
                    prefix = Strings.StringLookup.Lookup(297802909 ^ 298050783);
                    break;
                case 4:
                    prefix = Strings.StringLookup.Lookup(-23804674 ^ -23643070);
                    break;
                case 5:
                    prefix = Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382307927);
                    break;
            }
            // suffix stays empty unless both the type and the size match one of the branches
            // below.
            string suffix = "";
            switch (barcodeType)
            {
                case 0:
                    if (barcodeSize == 0)
                    {
                        suffix = Strings.StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488637885);
                    }
                    else if (barcodeSize == 1)
                    {
                        suffix = Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092702058);
                    }
                    else if (barcodeSize == 2)
                    {
                        suffix = Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356514378);
                    }
                    break;
                case 1:
                    if (barcodeSize == 0)
                    {
                        suffix = Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1321202961);
                    }
                    else if (barcodeSize == 1)
                    {
                        suffix = Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919091704);
                    }
                    else if (barcodeSize == 2)
                    {
                        suffix = Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156789524);
                    }
                    break;
                case 2:
                case 3:
                    if (barcodeSize == 0)
                    {
                        suffix = Strings.StringLookup.Lookup(-2003487257 ^ -2003382417);
                    }
                    else if (barcodeSize == 1)
                    {
                        suffix = Strings.StringLookup.Lookup(654629713 >> 3 ^ 82010564);
                    }
                    else if (barcodeSize == 2)
                    {
                        suffix = Strings.StringLookup.Lookup(1642317394 << 4 ^ 507485314);
                    }
                    break;
                case 4:
                case 5:
                    if (barcodeSize == 0)
                    {
                        suffix = Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31721158);
                    }
                    else if (barcodeSize == 1)
                    {
                        suffix = Strings.StringLookup.Lookup(2129416022 ^ 2129638720);
                    }
                    else if (barcodeSize == 2)
                    {
                        suffix = Strings.StringLookup.Lookup(1030190469 ^ 1030000427);
                    }
                    break;
            }
            return prefix + suffix;
        }

        #region 构造方法

        /// <summary>
        /// Holds no setup; labels come from the static methods, which need no instance.
        /// </summary>
        public BarcodeLabelPrinter()
        {

        }
        #endregion

    }
}
