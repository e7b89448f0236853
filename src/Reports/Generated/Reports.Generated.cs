/*
 * Builds one report as a single string by joining fragments from StringLookup.Lookup with values
 * formatted by ReceiptFormatter.FormatFontText in fonts taken from the array that BuildPageHeader
 * returns. BuildReport first appends the page header. It then adds a fixed heading block that
 * contains str and the CurrencyLabel.Currency value. After that comes a loop of rows pairing two
 * property name/value lists side by side, then a fixed table filled from set positions of lst1 and
 * lst2. A closing block is added only when the license is not registered. The font array and print
 * type reach the rest of the method through BuildPageHeader's out parameters, so that call must
 * come first.
 */
using ValdaLor.Controls;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EasyAccounting.Properties;

namespace Reports.Generated
{
    using DateFormat;
    using PrintFormatting;
    using Strings;

    /// <summary>
    /// Derives from ReceiptFormatter, yet every helper here is called statically through the base
    /// class name.
    /// </summary>
    internal class ReportBuilder : ReceiptFormatter
    {
        /// <summary>
        /// Precondition: lst1 and lst2 must each hold at least six items, because indexes 0 to 5
        /// are read directly. Each name list must be at least as long as its matching value list,
        /// because names are indexed within the value list's bounds. Shorter lists throw
        /// ArgumentOutOfRangeException. FullPrint is only passed on to BuildPageHeader.
        /// </summary>
        public static string BuildReport(string str, List<string> lst1, List<string> lst2, List<string> lst_PropertyName, List<string> lst_PropertyValue, List<string> lst_PropertyName1, List<string> lst_PropertyValue1, bool FullPrint)
        {
            var sPrecision = ValdaLor.Code.Utils.DisplayData;
            string g_printType = "";
            // Stays null until BuildPageHeader fills it. The method reads Ft[3] and Ft[4], so the
            // returned array must hold at least five fonts.
            Font[] Ft = null;
            StringBuilder sb = new StringBuilder();
            // The header goes first in the output, and this call also sets Ft and g_printType,
            // which later steps depend on.
            sb.Append(ReceiptFormatter.BuildPageHeader(FullPrint, out Ft, out g_printType));
            var LastCol1 = lst1.Count;
            //PrintHeader
            sb.Append(unchecked(StringLookup.Lookup(-379150090 + -348156870 ^ -727279436) + ReceiptFormatter.DescribeFont(Ft[4]) + StringLookup.Lookup(1048863300 + 1327145968 ^ -1918913578)));
            // str passes through PersianDateHelper.ToPersianDigits before it is formatted in font
            // 3.
            sb.Append(StringLookup.Lookup(-1594088424 ^ -1594167926) + ReceiptFormatter.FormatFontText(Ft[3], PersianDateHelper.ToPersianDigits(str)) + StringLookup.Lookup(-1685063782 ^ -1685110388));
            sb.Append(StringLookup.Lookup(1993872155 << 4 ^ 1837627492) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(-1449884748 >> 2 ^ -362551021)) + StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939030504));
            // The currency text sits between two looked-up fragments inside one formatted cell.
            // The same pattern is used for the second currency cell below.
            sb.Append(StringLookup.Lookup(2046756000 >> 6 ^ 31536646) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(159332225 ^ 159357221) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727311706)) + StringLookup.Lookup(-464532813 << 5 ^ -1980112030));
            sb.Append(StringLookup.Lookup(1381404704 ^ 1380997684) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(601326409 ^ 600918399)) + StringLookup.Lookup(1642317394 << 4 ^ 507301922));
            sb.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19339106) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(~-1750034660 ^ 1750058567) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(-1685063782 ^ -1685078004)) + StringLookup.Lookup(1497746464 ^ 1497725494));
            sb.Append(unchecked(StringLookup.Lookup(-1772053787 ^ -1771679611) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(-1239870362 - 1313453362 ^ 1741264278)) + StringLookup.Lookup(1191804040 + 173049134 ^ 1364898996)));
            sb.Append(StringLookup.Lookup(1982050530 ^ 1982167590) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644195406)) + StringLookup.Lookup(~-1751100720 ^ 1751063353));
            //PrintTable_header
            var MaxCol1 = lst_PropertyValue.Count;
            // MaxCol1 becomes the larger of the two value-list counts, so the loop covers the
            // longer list. For example, with 3 and 5 values there are 5 rows, and rows 3 and 4 use
            // the filler fragment for the first pair.
            if (lst_PropertyValue.Count < lst_PropertyValue1.Count)
            {
                MaxCol1 = lst_PropertyValue1.Count;
            }
            for (int i = 0; i < MaxCol1; i++)
            {
                // A name and its value are written only while i is inside the first value list.
                // Past its end, one filler fragment replaces both cells so the row keeps its
                // second pair aligned.
                if (i < lst_PropertyValue.Count)
                {
                    sb.Append(unchecked(StringLookup.Lookup(-25727230 + 1486962492 ^ 1461609762) + ReceiptFormatter.FormatFontText(Ft[4], lst_PropertyName[i]) + StringLookup.Lookup(-(1382523261) ^ -1382487167)));
                    sb.Append(StringLookup.Lookup(2136573552 >> 2 ^ 534173640) + ReceiptFormatter.FormatFontText(Ft[4], lst_PropertyValue[i]) + StringLookup.Lookup(-1772053787 ^ -1772081177));
                }
                else
                {
                    sb.Append(StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571443411));
                }
                // The same rule applies to the second pair, using lst_PropertyValue1 for the bound
                // and lst_PropertyName1 for the names.
                if (i < lst_PropertyValue1.Count)
                {
                    sb.Append(StringLookup.Lookup(-416880767 ^ -416919083) + ReceiptFormatter.FormatFontText(Ft[4], lst_PropertyName1[i]) + StringLookup.Lookup(247497120 ^ 475656477 ^ 312067519));
                    sb.Append(StringLookup.Lookup(617303486 ^ 617348074) + ReceiptFormatter.FormatFontText(Ft[4], lst_PropertyValue1[i]) + StringLookup.Lookup(812841301 ^ 812797763));

                }
                else
                {
                    sb.Append(StringLookup.Lookup(1906049854 ^ 1905969246));

                }

            }
            //< BEGIN TABLE DATA>
            sb.Append(StringLookup.Lookup(601326409 ^ 600918235) + ReceiptFormatter.FormatFontText(Ft[3], lst1[0]) + StringLookup.Lookup(-640864240 ^ 845294541 ^ -340807969));
            // The table reads lst1 and lst2 by fixed index: entries 0, 1, 4 and 5 use font 3,
            // while entries 2 and 3 first appear in font 4.
            sb.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415453572) + ReceiptFormatter.FormatFontText(Ft[3], lst2[0]) + StringLookup.Lookup(654629713 >> 3 ^ 81800808));
            sb.Append(StringLookup.Lookup(-627983815 >> 2 ^ -157149462) + ReceiptFormatter.FormatFontText(Ft[3], lst1[1]) + StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552733));
            sb.Append(StringLookup.Lookup(2024106954 ^ 2023953326) + ReceiptFormatter.FormatFontText(Ft[3], lst2[1]) + StringLookup.Lookup(1230958206 << 1 ^ -1833080086));
            sb.Append(StringLookup.Lookup(-1048495741 ^ -1048054813) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571443295)) + StringLookup.Lookup(1663411617 ^ 1663373475));
            sb.Append(StringLookup.Lookup(203870157 ^ 700887497 ^ 635876544) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224113157)) + StringLookup.Lookup(-298533081 ^ -298579663));
            // Index 2 of lst1 appears only here, whereas lst2[2] is written twice, once here in
            // font 4 and again in font 3 below.
            sb.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504406339) + ReceiptFormatter.FormatFontText(Ft[4], lst1[2]) + StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336452953));
            sb.Append(StringLookup.Lookup(-993879807 >> 5 ^ -31022436) + ReceiptFormatter.FormatFontText(Ft[4], lst2[2]) + StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092748196));
            sb.Append(StringLookup.Lookup(-1506937551 ^ -1506983067) + ReceiptFormatter.FormatFontText(Ft[4], StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485681840)) + StringLookup.Lookup(-846930342 << 2 ^ 907267178));
            // The number zero is rendered through ToNumberString with true as its flag, rather
            // than taken from the inputs. The same happens again in font 3 further down.
            sb.Append(StringLookup.Lookup(1816610964 ^ 1816657600) + ReceiptFormatter.FormatFontText(Ft[4], ValdaLor.Code.Utils.ToNumberString(0d, true)) + StringLookup.Lookup(-712976130 ^ -713003288));
            sb.Append(StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187683739) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(-233643148 ^ -233559928)) + StringLookup.Lookup(619731841 ^ 619769475));
            sb.Append(StringLookup.Lookup(-1823654912 ^ -1823783836) + ReceiptFormatter.FormatFontText(Ft[3], lst2[2]) + StringLookup.Lookup(~-1751100720 ^ 1751062573));
            sb.Append(unchecked(StringLookup.Lookup(-1537429757 >> 1 ^ -769118235) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(1946589500 + -1460828110 ^ 485682502)) + StringLookup.Lookup(-1003803703 + -1235743922 ^ 2055438869)));
            sb.Append(StringLookup.Lookup(-632566290 ^ -632441462) + ReceiptFormatter.FormatFontText(Ft[3], ValdaLor.Code.Utils.ToNumberString(0d, true)) + StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105900346));
            // Empty text is still passed through FormatFontText, so this cell gets the font's
            // formatting with no content.
            sb.Append(unchecked(StringLookup.Lookup(-(-1501862988) ^ 1501713964) + ReceiptFormatter.FormatFontText(Ft[3], "") + StringLookup.Lookup(-948273496 - 239522993 ^ -1187832587)));
            sb.Append(StringLookup.Lookup(-640864240 ^ 845294541 ^ -341192423) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(unchecked(-(-725377512)) ^ 725265848)) + StringLookup.Lookup(1381404704 ^ 1381377590));
            // These two appends add bare fragments with no formatted value between them.
            sb.Append(StringLookup.Lookup(-233643148 ^ -233558272));
            sb.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039101762));
            // Index 3 follows the same pattern as index 2: lst1[3] appears once in font 4, and
            // lst2[3] appears here and again in font 3.
            sb.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833752) + ReceiptFormatter.FormatFontText(Ft[4], lst1[3]) + StringLookup.Lookup(-1537429757 >> 1 ^ -768679293));
            sb.Append(StringLookup.Lookup(-464532813 << 5 ^ -1980112844) + ReceiptFormatter.FormatFontText(Ft[4], lst2[3]) + StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438593));
            sb.Append(StringLookup.Lookup(619731841 ^ 620138515) + ReceiptFormatter.FormatFontText(Ft[3], "") + StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091295214));
            sb.Append(StringLookup.Lookup(654629713 >> 3 ^ 82240270) + ReceiptFormatter.FormatFontText(Ft[3], "") + StringLookup.Lookup(-1823654912 ^ -1823635198));
            sb.Append(unchecked(StringLookup.Lookup(-(-940260233) ^ 940393453) + ReceiptFormatter.FormatFontText(Ft[3], StringLookup.Lookup(~-1751100720 ^ 1750688135)) + StringLookup.Lookup(-(1652007305) ^ -1651971211)));
            sb.Append(StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571479943) + ReceiptFormatter.FormatFontText(Ft[3], lst2[3]) + StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747448));
            // Indexes 4 and 5 are the last entries read from both lists, which is where the
            // six-item minimum comes from.
            sb.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19338402) + ReceiptFormatter.FormatFontText(Ft[3], lst1[4]) + StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571564769));
            sb.Append(StringLookup.Lookup(2018995296 ^ 2018616948) + ReceiptFormatter.FormatFontText(Ft[3], lst2[4]) + StringLookup.Lookup(395924449 ^ 395962083));
            sb.Append(StringLookup.Lookup(-233643148 ^ -233559712) + ReceiptFormatter.FormatFontText(Ft[3], lst1[5]) + StringLookup.Lookup(-1718308644 ^ -1718352418));
            sb.Append(StringLookup.Lookup(-2099190044 ^ -2098844432) + ReceiptFormatter.FormatFontText(Ft[3], lst2[5]) + StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833818));
            sb.Append(StringLookup.Lookup(2018995296 ^ 2019023360));
            // The block below runs only when the license is not registered. A registered license
            // skips straight to the closing fragment.
            if (!Launcher.Program.License.IsRegistered)
            {
                // g_printType is the value BuildPageHeader set through its out parameter at the
                // start.
                sb.Append(StringLookup.Lookup(-2003487257 ^ -2003568333) + g_printType + StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336463941));
                sb.Append(StringLookup.Lookup(-1912051834 ^ -1912024664));
                // The executable directory and the product name from AppShell.AppSetup are
                // inserted between looked-up fragments.
                sb.Append(StringLookup.Lookup(~290223424 ^ -290109479) + AppShell.AppSetup.ExecutableDirectory + StringLookup.Lookup(~-1751100720 ^ 1750688559));
                sb.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039102456) + AppShell.AppSetup.ProductName + StringLookup.Lookup(1968023757 << 3 ^ -1435793272));
                sb.Append(StringLookup.Lookup(-1939163508 ^ -1939210038));
                sb.Append(StringLookup.Lookup(1230958206 << 1 ^ -1833080110));
                sb.Append(StringLookup.Lookup(~-1751100720 ^ 1750688317));
                sb.Append(StringLookup.Lookup(1816610964 ^ 1816657618));
                sb.Append(StringLookup.Lookup(-1930339570 ^ -1930302098));
            }
            // This final fragment is appended in every case, after the optional block, and then
            // the whole buffer is returned as one string.
            sb.Append(StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049307349));
            return sb.ToString();

        }
    }


}
