/*
 * Builds one invoice text by appending fixed fragments from StringLookup and caller-supplied
 * values to a single StringBuilder, in the order the finished text is read. BuildHeaderWithFactors
 * runs first and supplies the fonts and the line string that later blocks depend on, so no block
 * can move above it. The display settings decide which party layout, table columns, summary cells,
 * totals, balance lines, signature boxes and print-date row are written. The column settings are
 * read in three places that have to agree: the span counts, the header loop and the item-row loop.
 * headerName and headerValue are paired by index, and several indexes are reused across blocks.
 */
namespace App.Records
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using ValdaLor;
    using ValdaLor.Code;
    using PrintFormatting;
    using Strings;
    using DateFormat;
    using AppShell;

    internal partial class InvoiceTextBuilder : ReceiptFormatter
    {
        /// <summary>
        /// Assembles the whole invoice as one string in a fixed order: header, seller and buyer
        /// blocks, item table, summary row, totals, balance, notes, signatures, contact line, print
        /// date and footer. headerName and headerValue are parallel lists read by fixed index.
        /// Indexes 0 to 21 are always read, so both lists need at least 22 entries. factorOrder
        /// names the table columns in display order, and factorList holds one string array per item
        /// row.
        /// </summary>
        public static string BuildInvoiceText(string text, List<string> factorOrder, List<string[]> factorList, bool suggestion, List<string> headerName, List<string> headerValue, string unitCount)
        {
            // info is read once here and used for every setting below except the table mode. The
            // mode is read as Utils.DisplayData.FactorRasmi at each test, so the span counts,
            // header loop, row loop and summary each read it separately, and they stay consistent
            // only while they all see the same value.
            ValdaLor.Code.DisplayInfo info = Utils.DisplayData;
            // Both fontArray and lineString are passed as out arguments, so the header call has to
            // assign them before it returns normally. They need no initial value here, and they
            // hold nothing usable until that call has run.
            Font[] fontArray;
            // lineString is set by the header call and read twice more: in the print-date row and
            // in BuildFooterBlock at the very end.
            string lineString;
            // Every block is appended to this one builder, and the text is produced only at the
            // end. If anything throws part way, such as an index past the end of headerName or
            // fontArray, the partial invoice is discarded rather than returned.
            StringBuilder builder = new StringBuilder();
            // BuildHeaderWithFactors fills fontArray and lineString, and both are used all the way
            // down. Entries 1 to 4 of fontArray are read later, so the array needs at least five
            // fonts. lineString is used again by the print-date row and the footer.
            builder.Append(ReceiptFormatter.BuildHeaderWithFactors(suggestion, out fontArray, out lineString, headerName[0], headerValue[0], headerName[1], headerValue[1]));
            // This fragment describes fontArray[4], the font that every item cell uses later. The
            // description printed near the top and the item rows therefore come from the same
            // array entry, and changing one changes both.
            builder.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108196) + ReceiptFormatter.DescribeFont(fontArray[4]) + StringLookup.Lookup(385232044 ^ 385259854));
            // These two fixed fragments carry no data. They sit between the font description and
            // the title row, and their order is part of the layout.
            builder.Append(StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240654477));
            builder.Append(StringLookup.Lookup(1030190469 ^ 1030210475));
            // The title is converted by FormatNumberByLanguage before it is printed, but the
            // layout tests further down call Contains on the raw text. The conversion applied here
            // therefore never affects which party layout or signature layout is chosen.
            builder.Append(StringLookup.Lookup(-1772053787 ^ -1771692753) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(text)) + StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
            // Closes the title block. Both party layouts start right after this fragment, and both
            // are followed by the same table code.
            builder.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -18967348));
            // The test on text picks one of two layouts for the party blocks. Both branches print
            // the same seller fields and the same header pairs 2 to 8, but in a different order
            // and with different surrounding rows. A new field has to be added to both branches,
            // or one layout will lack it.
            if (text.Contains(StringLookup.Lookup(1973879806 ^ 1973522420)))
            {
                // In the first layout the header pairs 2 to 8 come first, in groups, and the
                // seller block follows them.
                builder.Append(StringLookup.Lookup(-1699505938 ^ -1699533120));
                // A fixed label from the lookup goes through the same FormatNumberByLanguage call
                // and heading font as the caller's names, so fixed labels and caller names look
                // alike in the output.
                builder.Append(StringLookup.Lookup(-1506937551 ^ -1507104175) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320849563))) + StringLookup.Lookup(385232044 ^ 385259950));
                builder.Append(StringLookup.Lookup(619731841 ^ 619769287));
                builder.Append(StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608612699));
                // Each header pair takes two appends. The name is wrapped in the heading font
                // fontArray[3], and the value is converted by FormatNumberByLanguage but not
                // wrapped in any font. Pairs 2, 3 and 4 form the first group.
                builder.Append(StringLookup.Lookup(-1923038351 >> 4 ^ -120554943) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[2])) + StringLookup.Lookup(-1699505938 ^ -1699533332));
                builder.Append(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644182288) + PersianDateHelper.FormatNumberByLanguage(headerValue[2]) + StringLookup.Lookup(-777998655 ^ -778036285));
                // headerName[3] is printed here for pair 3 and again as the label for the seller's
                // economic code, so the caller's wording for index 3 shows up in two places.
                builder.Append(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055575345) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[3])) + StringLookup.Lookup(-777998655 ^ -778036285));
                builder.Append(StringLookup.Lookup(1557644860 >> 4 ^ 97246277) + PersianDateHelper.FormatNumberByLanguage(headerValue[3]) + StringLookup.Lookup(1764068568 ^ 1764047322));
                builder.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19365204) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[4])) + StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611959));
                builder.Append(StringLookup.Lookup(1906049854 ^ 1905959704) + PersianDateHelper.FormatNumberByLanguage(headerValue[4]) + StringLookup.Lookup(1079238550 ^ 1079208596));
                // These two fixed fragments end the group of pairs 2 to 4 and start the group of
                // pairs 5 to 7. The second layout breaks its pairs at the same indexes.
                builder.Append(StringLookup.Lookup(1968023757 << 3 ^ -1435635666));
                builder.Append(StringLookup.Lookup(1497746464 ^ 1497725454));
                // Pairs 5, 6 and 7 form the second group. Names 6 and 7 are reused later as labels
                // for the seller's postal code and telephone.
                builder.Append(StringLookup.Lookup(-187324359 << 1 ^ -374528508) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[5])) + StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197628));
                builder.Append(StringLookup.Lookup(876662852 ^ 877023224) + PersianDateHelper.FormatNumberByLanguage(headerValue[5]) + StringLookup.Lookup(-298533081 ^ -298579419));
                builder.Append(StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303425735) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[6])) + StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
                builder.Append(StringLookup.Lookup(-1155856046 >> 2 ^ -289381774) + PersianDateHelper.FormatNumberByLanguage(headerValue[6]) + StringLookup.Lookup(~-1751100720 ^ 1751062573));
                builder.Append(StringLookup.Lookup(~-1751100720 ^ 1750666505) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[7])) + StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108326));
                builder.Append(StringLookup.Lookup(159332225 ^ 158963623) + PersianDateHelper.FormatNumberByLanguage(headerValue[7]) + StringLookup.Lookup(-1749703843 << 6 ^ -311926206));
                // A second break leaves pair 8 on its own row. The second layout does the same.
                builder.Append(StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693275));
                builder.Append(StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105948333));
                // headerName[8] labels pair 8 here and labels the seller's address further down.
                builder.Append(StringLookup.Lookup(-1699505938 ^ -1699352936) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[8])) + StringLookup.Lookup(-1823654912 ^ -1823635198));
                builder.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919310260) + PersianDateHelper.FormatNumberByLanguage(headerValue[8]) + StringLookup.Lookup(~290223424 ^ -290242627));
                // After pair 8 the pair block closes, and a fixed label on the next lines heads
                // the seller block, which comes second in this layout.
                builder.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477492597));
                builder.Append(StringLookup.Lookup(-993879807 >> 5 ^ -31022362));
                builder.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5344685) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-627983815 >> 2 ^ -157102484))) + StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224251097));
                builder.Append(StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552025));
                // The seller rows start here. Their labels come from headerName or from fixed
                // lookups, but their values come from info rather than headerValue.
                builder.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355162094));
                // The heading for the seller name depends on CompanyType. This comparison is
                // repeated for each labelled field, so both branches of each pair must stay in
                // step when a new company type is handled.
                if (info.CompanyType == StringLookup.Lookup(-23804674 ^ -23808088))
                {
                    // This label is used when CompanyType equals the looked-up value. The seller
                    // name that follows is the same SellerText in either case, so only the heading
                    // changes.
                    builder.Append(StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089865444) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1537429757 >> 1 ^ -769067391))) + StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299453));
                }
                else
                {
                    // This label is used for every other CompanyType, including one that matches
                    // no known value, so an unexpected type still prints a heading.
                    builder.Append(StringLookup.Lookup(unchecked(-(-725377512)) ^ 725227422) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(2136573552 >> 2 ^ 533774466))) + StringLookup.Lookup(-182606229 >> 5 ^ -5744591));
                }
                // The seller name is printed without the heading font, in the same way as the
                // header values.
                builder.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504428003) + PersianDateHelper.FormatNumberByLanguage(info.SellerText) + StringLookup.Lookup(-1930339570 ^ -1930301940));
                // The seller's economic code uses headerName[3] as its label. Indexes 6, 7 and 8
                // are reused the same way below for the postal code, telephone and address, so
                // renaming one of those entries changes both the header pair and the seller field.
                builder.Append(StringLookup.Lookup(689264228 ^ 689174082) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[3])) + StringLookup.Lookup(203870157 ^ 700887497 ^ 635489030));
                // EconomicalCodeText is converted by FormatNumberByLanguage, like every other
                // seller value in this block.
                builder.Append(StringLookup.Lookup(203870157 ^ 700887497 ^ 635887138) + PersianDateHelper.FormatNumberByLanguage(info.EconomicalCodeText) + StringLookup.Lookup(~-1750034660 ^ 1750064609));
                // This is the same CompanyType switch as above, here choosing the label for the
                // economic code field.
                if (info.CompanyType == StringLookup.Lookup(297802909 ^ 297824203))
                {
                    // The label chosen by this switch is followed at once by NationalCodeText,
                    // whichever branch runs.
                    builder.Append(StringLookup.Lookup(756291079 >> 1 ^ 378317605) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(87305422 ^ 365649417 ^ 284972045))) + StringLookup.Lookup(-1527830779 ^ -1527803385));
                }
                else
                {
                    builder.Append(StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727675626) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(52198636 ^ 52092368))) + StringLookup.Lookup(-2126235505 ^ -2126213747));
                }
                // NationalCodeText ends this row and, like the other seller values, has no font
                // wrapper.
                builder.Append(StringLookup.Lookup(619731841 ^ 620166055) + PersianDateHelper.FormatNumberByLanguage(info.NationalCodeText) + StringLookup.Lookup(203870157 ^ 700887497 ^ 635489030));
                // These fixed fragments end one seller row and start the next, which holds the
                // CompanyType label and ShShText.
                builder.Append(StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461196920));
                builder.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833826));
                // This is the same CompanyType switch, here choosing the label for the
                // registration field that comes before ShShText.
                if (info.CompanyType == StringLookup.Lookup(-710394759 >> 1 ^ -355177110))
                {
                    builder.Append(StringLookup.Lookup(-1527830779 ^ -1528213133) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303066683))) + StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651971211));
                }
                else
                {
                    builder.Append(StringLookup.Lookup(756291079 >> 1 ^ 378305909) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1823654912 ^ -1823761070))) + StringLookup.Lookup(322992122 << 5 ^ 1745766978));
                }
                // ShShText completes the row that the CompanyType label opened, in both branches
                // of the switch before it.
                builder.Append(StringLookup.Lookup(559193677 ^ 559022577) + PersianDateHelper.FormatNumberByLanguage(info.ShShText) + StringLookup.Lookup(-187324359 << 1 ^ -374610576));
                // The postal code takes its label from headerName[6], which is also the name
                // printed for header pair 6.
                builder.Append(StringLookup.Lookup(-1699505938 ^ -1699399480) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[6])) + StringLookup.Lookup(385232044 ^ 385259950));
                builder.Append(StringLookup.Lookup(-846930342 << 2 ^ 907401550) + PersianDateHelper.FormatNumberByLanguage(info.PostalCodeText) + StringLookup.Lookup(1629920559 ^ 1629890605));
                // headerName[7] labels the telephone, so header pair 7 and the seller's telephone
                // share their wording.
                builder.Append(StringLookup.Lookup(1230958206 << 1 ^ -1833206566) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[7])) + StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438869));
                builder.Append(StringLookup.Lookup(-416880767 ^ -417314905) + PersianDateHelper.FormatNumberByLanguage(info.TelText) + StringLookup.Lookup(-1155856046 >> 2 ^ -288983210));
                // These fixed fragments close the telephone row and open the last seller row,
                // which holds only the address.
                builder.Append(StringLookup.Lookup(-1939163508 ^ -1939210038));
                builder.Append(StringLookup.Lookup(-1772053787 ^ -1772081973));
                // headerName[8] labels AddressText. In this layout the address is the last seller
                // value before the layout closes.
                builder.Append(StringLookup.Lookup(247497120 ^ 475656477 ^ 312411851) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[8])) + StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197628));
                builder.Append(StringLookup.Lookup(-1939163508 ^ -1939073292) + PersianDateHelper.FormatNumberByLanguage(info.AddressText) + StringLookup.Lookup(~-280075468 ^ 280046025));
                // Closes the first layout. From here on the code is shared by both layouts until
                // the signature block.
                builder.Append(StringLookup.Lookup(601326409 ^ 601306383));
            }
            else
            {
                // In the second layout the seller block comes first and the header pairs 2 to 8
                // come after it, the reverse of the first layout.
                builder.Append(StringLookup.Lookup(~-280075468 ^ 280046309));
                // A fixed heading for the seller block, converted and styled like the caller's
                // names.
                builder.Append(StringLookup.Lookup(2135267997 ^ 2135098877) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(654629713 >> 3 ^ 82183414))) + StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092748196));
                builder.Append(StringLookup.Lookup(unchecked(-(852083578)) ^ -852063552));
                builder.Append(StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303300303));
                // This is the same CompanyType switch as in the other layout. It must give the
                // same result for the same type so that both layouts label the seller alike.
                if (info.CompanyType == StringLookup.Lookup(-1912051834 ^ -1912073008))
                {
                    builder.Append(StringLookup.Lookup(~22690189 ^ -22827004) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-416880767 ^ -417315199))) + StringLookup.Lookup(361801021 ^ 361762879));
                }
                else
                {
                    builder.Append(StringLookup.Lookup(619731841 ^ 620113399) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1215782223 >> 6 ^ -19364972))) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564914));
                }
                // The seller fields follow the same order as in the first layout: name, economic
                // code, national code, ShShText, postal code, telephone and address. A field added
                // to one layout has to go in the same place in the other.
                builder.Append(StringLookup.Lookup(-712976130 ^ -712620222) + PersianDateHelper.FormatNumberByLanguage(info.SellerText) + StringLookup.Lookup(435620426 ^ 435666760));
                // As in the first layout, headerName[3] supplies the label for EconomicalCodeText.
                builder.Append(StringLookup.Lookup(-627983815 >> 2 ^ -157102424) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[3])) + StringLookup.Lookup(-578667607 ^ -578646357));
                builder.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85753128) + PersianDateHelper.FormatNumberByLanguage(info.EconomicalCodeText) + StringLookup.Lookup(-1338806415 ^ -1338779021));
                if (info.CompanyType == StringLookup.Lookup(-1744126110 ^ -1744122828))
                {
                    builder.Append(StringLookup.Lookup(1995763990 ^ 1995591984) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(~-1751100720 ^ 1750895589))) + StringLookup.Lookup(-578667607 ^ -578646357));
                }
                else
                {
                    builder.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415496642) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(247497120 ^ 475656477 ^ 312463745))) + StringLookup.Lookup(-1912051834 ^ -1912024444));
                }
                // NationalCodeText follows the label chosen by the CompanyType switch just above.
                builder.Append(StringLookup.Lookup(-450559235 >> 2 ^ -112205671) + PersianDateHelper.FormatNumberByLanguage(info.NationalCodeText) + StringLookup.Lookup(297802909 ^ 297839007));
                builder.Append(StringLookup.Lookup(-1699505938 ^ -1699533144));
                builder.Append(StringLookup.Lookup(-1823654912 ^ -1823634898));
                if (info.CompanyType == StringLookup.Lookup(-1535538110 ^ -1535508716))
                {
                    // In this switch both branches start with the same looked-up fragment
                    // expression. They differ only in the label lookup and in the expression for
                    // the closing fragment.
                    builder.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85764984) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1930339570 ^ -1930265132))) + StringLookup.Lookup(1968023757 << 3 ^ -1435634838));
                }
                else
                {
                    builder.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85764984) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1594088424 ^ -1594194614))) + StringLookup.Lookup(-578667607 ^ -578646357));
                }
                // ShShText ends the row opened by the CompanyType label, as in the first layout.
                builder.Append(StringLookup.Lookup(~-1750034660 ^ 1749677919) + PersianDateHelper.FormatNumberByLanguage(info.ShShText) + StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090210200));
                // headerName[6] and headerName[7] label the postal code and telephone here too,
                // matching the first layout.
                builder.Append(StringLookup.Lookup(1497746464 ^ 1497590790) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[6])) + StringLookup.Lookup(1973879806 ^ 1973925628));
                builder.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355287526) + PersianDateHelper.FormatNumberByLanguage(info.PostalCodeText) + StringLookup.Lookup(1328762817 ^ 1328806595));
                builder.Append(StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939418308) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[7])) + StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939030504));
                builder.Append(StringLookup.Lookup(385232044 ^ 384863370) + PersianDateHelper.FormatNumberByLanguage(info.TelText) + StringLookup.Lookup(619731841 ^ 619769475));
                // These fragments close the telephone row and open the address row.
                builder.Append(StringLookup.Lookup(-712976130 ^ -713003336));
                builder.Append(StringLookup.Lookup(1046447736 ^ 1046425686));
                // headerName[8] labels the address, the last seller value in this layout as well.
                builder.Append(StringLookup.Lookup(2129416022 ^ 2129279264) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[8])) + StringLookup.Lookup(619731841 ^ 619769475));
                builder.Append(StringLookup.Lookup(-1744126110 ^ -1744036070) + PersianDateHelper.FormatNumberByLanguage(info.AddressText) + StringLookup.Lookup(~290223424 ^ -290242627));
                // The seller block ends here, and a fixed label on the next lines heads the header
                // pairs.
                builder.Append(StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939029668));
                builder.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85617440));
                builder.Append(StringLookup.Lookup(756291079 >> 1 ^ 378311779) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(812841301 ^ 812931511))) + StringLookup.Lookup(1663411617 ^ 1663373475));
                builder.Append(StringLookup.Lookup(-1930339570 ^ -1930302136));
                builder.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477492509));
                // Header pair 2 opens the pair rows in this layout. The pairs are printed in the
                // same groups, 2 to 4, 5 to 7 and 8, as in the first layout, with the name in the
                // heading font and the value unwrapped.
                builder.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19376900) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[2])) + StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205827));
                builder.Append(StringLookup.Lookup(-1537429757 >> 1 ^ -769079235) + PersianDateHelper.FormatNumberByLanguage(headerValue[2]) + StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382487167));
                builder.Append(StringLookup.Lookup(617303486 ^ 617475480) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[3])) + StringLookup.Lookup(-1930339570 ^ -1930301940));
                builder.Append(StringLookup.Lookup(1497746464 ^ 1497590790) + PersianDateHelper.FormatNumberByLanguage(headerValue[3]) + StringLookup.Lookup(-1527830779 ^ -1527803385));
                builder.Append(StringLookup.Lookup(-1699505938 ^ -1699399480) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[4])) + StringLookup.Lookup(~-280075468 ^ 280046025));
                builder.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355287526) + PersianDateHelper.FormatNumberByLanguage(headerValue[4]) + StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485790828));
                // A break between pairs 2 to 4 and pairs 5 to 7, matching the first layout.
                builder.Append(StringLookup.Lookup(247497120 ^ 475656477 ^ 312067835));
                builder.Append(StringLookup.Lookup(unchecked(-(-725377512)) ^ 725407686));
                builder.Append(StringLookup.Lookup(~22690189 ^ -22827004) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[5])) + StringLookup.Lookup(2046756000 >> 6 ^ 31934736));
                builder.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477875343) + PersianDateHelper.FormatNumberByLanguage(headerValue[5]) + StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
                builder.Append(StringLookup.Lookup(361801021 ^ 362153243) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[6])) + StringLookup.Lookup(1629920559 ^ 1629890605));
                builder.Append(StringLookup.Lookup(2046756000 >> 6 ^ 31546420) + PersianDateHelper.FormatNumberByLanguage(headerValue[6]) + StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090210200));
                builder.Append(StringLookup.Lookup(-2126235505 ^ -2126341975) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[7])) + StringLookup.Lookup(-611853266 ^ -611882708));
                builder.Append(StringLookup.Lookup(2136573552 >> 2 ^ 533774778) + PersianDateHelper.FormatNumberByLanguage(headerValue[7]) + StringLookup.Lookup(1629920559 ^ 1629890605));
                // A break before pair 8, which again gets a row of its own.
                builder.Append(StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485791528));
                builder.Append(StringLookup.Lookup(601326409 ^ 601306471));
                builder.Append(StringLookup.Lookup(-1629534323 ^ -1629933061) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[8])) + StringLookup.Lookup(1328762817 ^ 1328806595));
                builder.Append(StringLookup.Lookup(-1535538110 ^ -1535169478) + PersianDateHelper.FormatNumberByLanguage(headerValue[8]) + StringLookup.Lookup(-1744126110 ^ -1744172448));
                // Closes the second layout. text has no further effect until the signature block
                // tests it again.
                builder.Append(StringLookup.Lookup(1663411617 ^ 1663374311));
            }
            // num2 is the column span of the one column that is always printed, whatever the
            // settings. It starts at 1 and grows by one for every optional column that is hidden,
            // so that the table keeps its full width. A setting of 2 means "shown"; any other
            // value counts as hidden. For example, with the row number and unit hidden and
            // everything else shown, num2 = 1 + 1 + 1 = 3.
            int num2 = 1;
            // The seven checks are independent. Before the mode check, num2 ranges from 1, when
            // all seven columns are shown, to 8, when all are hidden. The mode column can then add
            // 2 more, for a maximum of 10.
            if (info.FactorRow != 2)
            {
                num2++;
            }
            // A hidden product-code column prints no heading or item cell, and its width moves
            // into num2 here.
            if (info.FactorProductCode != 2)
            {
                num2++;
            }
            if (info.FactorCount != 2)
            {
                num2++;
            }
            if (info.FactorUnit != 2)
            {
                num2++;
            }
            if (info.FactorAmountFi != 2)
            {
                num2++;
            }
            // A hidden start-time column is counted here. The summary row counts it again in its
            // own span.
            if (info.FactorStartTime != 2)
            {
                num2++;
            }
            if (info.FactorServiceFi != 2)
            {
                num2++;
            }
            // FactorRasmi chooses which extra column the table carries: 5 gives the end-time
            // column, 6 gives the discount column, and 7 gives the shop-price column. Only the
            // column matching that mode is counted. When that column is hidden, it adds 2 to the
            // span, because the header loop below also skips a second heading tied to the same
            // mode.
            if (Utils.DisplayData.FactorRasmi == 5)
            {
                if (info.FactorEndTime != 2)
                {
                    // Only FactorEndTime matters in mode 5. DiscountUnit and ShopPrice are ignored
                    // there, so hiding them does not change the span.
                    num2 += 2;
                }
            }
            else if (Utils.DisplayData.FactorRasmi == 6)
            {
                if (info.DiscountUnit != 2)
                {
                    num2 += 2;
                }
            }
            else if ((Utils.DisplayData.FactorRasmi == 7) && (info.ShopPrice != 2))
            {
                // A mode other than 5, 6 or 7 adds nothing here, and in that case the header loop
                // prints no mode column heading either.
                num2 += 2;
            }
            // Opens the header row. Every heading cell below is appended between this fragment and
            // the one that closes the row after the loop.
            builder.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753808));
            // This writes the header cells in the order given by factorOrder. Each cell is written
            // only when its column setting is 2. The always-printed column has no setting and
            // takes the colspan num2, so hidden columns are absorbed into it. A name in
            // factorOrder that matches no branch produces no cell.
            foreach (string str4 in factorOrder)
            {
                // Each name is compared with lookups here and again at the matching branch of the
                // row loop, using separate lookup expressions. The columns line up only when both
                // lookups of a pair resolve to the same name.
                if (str4 == StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608643899))
                {
                    if (info.FactorRow == 2)
                    {
                        builder.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19357056) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
                    }
                }
                else if (str4 == StringLookup.Lookup(-1629534323 ^ -1629519913))
                {
                    // The product-code heading is gated by FactorProductCode. When that column is
                    // hidden, its width has already been added to num2 instead.
                    if (info.FactorProductCode == 2)
                    {
                        builder.Append(StringLookup.Lookup(-23804674 ^ -23968584) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187832587));
                    }
                }
                else if (((str4 == StringLookup.Lookup(1557644860 >> 4 ^ 97338445)) || (str4 == StringLookup.Lookup(1046447736 ^ 1046023846))) || ((str4 == StringLookup.Lookup(1370345698 >> 4 ^ 85573672)) || (str4 == StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224215737))))
                {
                    // This is the only header cell with a span. Its four accepted names share this
                    // branch, so whichever of them is in factorOrder gets the widened cell.
                    builder.Append(StringLookup.Lookup(322992122 << 5 ^ 1745385286) + num2.ToString() + StringLookup.Lookup(1629920559 ^ 1629549695) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(1982050530 ^ 1982006752));
                }
                else if ((str4 == StringLookup.Lookup(812841301 ^ 812826937)) || (str4 == StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382521589)))
                {
                    // Two accepted names share the count column, and both are gated by FactorCount
                    // alone. FactorDuration plays no part in the table.
                    if (info.FactorCount == 2)
                    {
                        builder.Append(StringLookup.Lookup(-1449884748 >> 2 ^ -362591769) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(-1823654912 ^ -1823635198));
                    }
                }
                else if (str4 == StringLookup.Lookup(-1155856046 >> 2 ^ -288949714))
                {
                    // The unit heading depends only on FactorUnit. The amount column just below
                    // has its own setting.
                    if (info.FactorUnit == 2)
                    {
                        builder.Append(StringLookup.Lookup(~22690189 ^ -22827144) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(-1749703843 << 6 ^ -311926206));
                    }
                }
                else if (str4 == StringLookup.Lookup(1995763990 ^ 1995753872))
                {
                    // The amount heading is gated by FactorAmountFi. It is counted into num2
                    // independently of the unit column.
                    if (info.FactorAmountFi == 2)
                    {
                        builder.Append(StringLookup.Lookup(-995025195 >> 2 ^ -248893761) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611959));
                    }
                }
                else if (str4 == StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091263036))
                {
                    // The start-time heading is the last fixed-setting column before the
                    // mode-dependent names are handled.
                    if (info.FactorStartTime == 2)
                    {
                        builder.Append(StringLookup.Lookup(-2000289735 ^ -2000656077) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(-1215782223 >> 6 ^ -18966648));
                    }
                }
                else
                {
                    // In mode 5 these two names are handled here and the loop moves to the next
                    // column. The continue is needed: without it the checks below would run as
                    // well and could print the cell twice. In other modes the code falls through
                    // to the checks below.
                    if ((str4 == StringLookup.Lookup(-710394759 >> 1 ^ -355195170)) || (str4 == StringLookup.Lookup(1557644860 >> 4 ^ 97339335)))
                    {
                        // Only mode 5 handles these two names here. In modes 6 and 7 they fall
                        // through to the tests below.
                        if (Utils.DisplayData.FactorRasmi == 5)
                        {
                            if (info.FactorEndTime != 2)
                            {
                                // This continue leaves the name without a cell when end time is
                                // hidden. num2 has already absorbed that width.
                                continue;
                            }
                            // In mode 5, either end-time name prints its heading here in the
                            // heading font, and the continue that follows keeps the later tests
                            // from printing it again.
                            builder.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355305674) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(619731841 ^ 619769475));
                            continue;
                        }
                    }
                    // The discount name is recognised only in mode 6. In other modes it drops
                    // through to the later tests and gets no cell unless it matches one of them.
                    if ((str4 == StringLookup.Lookup(247497120 ^ 475656477 ^ 312035361)) && (Utils.DisplayData.FactorRasmi == 6))
                    {
                        if (info.DiscountUnit == 2)
                        {
                            builder.Append(StringLookup.Lookup(2136573552 >> 2 ^ 533727382) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299453));
                        }
                    }
                    else if ((str4 == StringLookup.Lookup(1328762817 ^ 1328772981)) && (Utils.DisplayData.FactorRasmi == 7))
                    {
                        // The shop-price heading needs both mode 7 and ShopPrice set to 2.
                        if (info.ShopPrice == 2)
                        {
                            builder.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415449326) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(619731841 ^ 619769475));
                        }
                    }
                    else if (str4 == StringLookup.Lookup(1982050530 ^ 1982040082))
                    {
                        // This name is shared by the three modes. Its cell is printed only when
                        // the column for the current mode is shown, and that matches the span
                        // counted above.
                        if (Utils.DisplayData.FactorRasmi == 5)
                        {
                            // If the mode is outside 5 to 7, none of the three inner tests match,
                            // and the shared name prints nothing.
                            if (info.FactorEndTime == 2)
                            {
                                builder.Append(StringLookup.Lookup(2018995296 ^ 2018575722) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(1973879806 ^ 1973925628));
                            }
                        }
                        else if (Utils.DisplayData.FactorRasmi == 6)
                        {
                            if (info.DiscountUnit == 2)
                            {
                                builder.Append(StringLookup.Lookup(1370345698 >> 4 ^ 85767172) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(756291079 >> 1 ^ 378191361));
                            }
                        }
                        else if ((Utils.DisplayData.FactorRasmi == 7) && (info.ShopPrice == 2))
                        {
                            builder.Append(StringLookup.Lookup(52198636 ^ 52041190) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303300067));
                        }
                    }
                    else if (str4 == Utils.DisplayData.TaxText)
                    {
                        // The tax heading is compared with DisplayData.TaxText at run time rather
                        // than with a fixed lookup, so the tax column is whichever factorOrder
                        // entry equals that setting's current text.
                        if (info.FactorServiceFi == 2)
                        {
                            builder.Append(StringLookup.Lookup(unchecked(-(-725377512)) ^ 725223650) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(1988236148 ^ 1988273782));
                        }
                    }
                    else if (str4 == StringLookup.Lookup(-1594088424 ^ -1594090228) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(1030190469 ^ 1030177299))
                    {
                        // The currency heading has no setting of its own. It prints whenever its
                        // name, built from fixed text around CurrencyLabel.Currency, is in
                        // factorOrder, and num2 never counts it.
                        builder.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643508) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(str4)) + StringLookup.Lookup(1370345698 >> 4 ^ 85616652));
                    }
                }
            }
            // Closes the header row after the last name in factorOrder.
            builder.Append(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438673));
            // Opens the body that the item rows are appended to.
            builder.Append(StringLookup.Lookup(-611853266 ^ -612256510));
            // Each item row is written with the same branches as the header, so a row cell appears
            // exactly when its heading does and the columns line up. Any change to one loop must
            // be copied to the other. When factorList is empty, no rows are written and
            // factorList[0] is never read.
            for (int num3 = 0; num3 < factorList.Count; num3++)
            {
                // Each item gets one row, opened here and closed after its cells, even when no
                // cell is written for it.
                builder.Append(StringLookup.Lookup(-712976130 ^ -713003312));
                // The column count comes from the first row. Every row and factorOrder must be at
                // least that long, or the indexing throws. Columns beyond factorList[0].Length are
                // not written for any row.
                for (int num4 = 0; num4 < factorList[0].Length; num4++)
                {
                    // Item cells use fontArray[4], while headings use fontArray[3].
                    if (factorOrder[num4] == StringLookup.Lookup(1973879806 ^ 1973894064))
                    {
                        if (info.FactorRow == 2)
                        {
                            // Item values pass through the same FormatNumberByLanguage as the
                            // headings, but in the item font.
                            builder.Append(StringLookup.Lookup(unchecked(-(-725377512)) ^ 725227916) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(2136573552 >> 2 ^ 534172830));
                        }
                    }
                    else if (factorOrder[num4] == StringLookup.Lookup(-298533081 ^ -298547331))
                    {
                        if (info.FactorProductCode == 2)
                        {
                            // An item's product code is gated by the same FactorProductCode test
                            // as its heading.
                            builder.Append(StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106017608) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(-2003487257 ^ -2003468059));
                        }
                    }
                    else if (((factorOrder[num4] == StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092783760)) || (factorOrder[num4] == StringLookup.Lookup(-187324359 << 1 ^ -374482772))) || ((factorOrder[num4] == StringLookup.Lookup(1394794025 ^ 1394721551)) || (factorOrder[num4] == StringLookup.Lookup(-1923038351 >> 4 ^ -120178859))))
                    {
                        // The always-printed column repeats the num2 span here, so each row has
                        // the same width as the header.
                        builder.Append(StringLookup.Lookup(-993879807 >> 5 ^ -31417138) + num2.ToString() + StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611945) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(-710394759 >> 1 ^ -355161282));
                    }
                    else if ((factorOrder[num4] == StringLookup.Lookup(756291079 >> 1 ^ 378155887)) || (factorOrder[num4] == StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571594859)))
                    {
                        // An item's count value is gated by FactorCount, matching the two-name
                        // count heading.
                        if (info.FactorCount == 2)
                        {
                            builder.Append(StringLookup.Lookup(1394794025 ^ 1394910797) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(830003018 ^ 829973064));
                        }
                    }
                    else if (factorOrder[num4] == StringLookup.Lookup(-1629534323 ^ -1629519881))
                    {
                        // The unit value follows FactorUnit, as its heading does.
                        if (info.FactorUnit == 2)
                        {
                            builder.Append(StringLookup.Lookup(2122859666 >> 4 ^ 133102637) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
                        }
                    }
                    else if (factorOrder[num4] == StringLookup.Lookup(-1444579062 << 3 ^ 1328279766))
                    {
                        // The amount value follows FactorAmountFi, as its heading does.
                        if (info.FactorAmountFi == 2)
                        {
                            builder.Append(StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694321381) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485790828));
                        }
                    }
                    else if (factorOrder[num4] == StringLookup.Lookup(-416880767 ^ -416882863))
                    {
                        // The start-time value follows FactorStartTime, as its heading does.
                        if (info.FactorStartTime == 2)
                        {
                            builder.Append(StringLookup.Lookup(1906049854 ^ 1905949530) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(-464532813 << 5 ^ -1980112030));
                        }
                    }
                    else
                    {
                        // This mirrors the header rule: in mode 5 these two names are finished
                        // here and the loop continues, so the mode 6 and 7 checks below never see
                        // them.
                        if ((factorOrder[num4] == StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382521247)) || (factorOrder[num4] == StringLookup.Lookup(2100587739 ^ 2100582271)))
                        {
                            // Outside mode 5 the end-time names fall through to the mode 6 and 7
                            // tests, just as in the header loop.
                            if (Utils.DisplayData.FactorRasmi == 5)
                            {
                                if (info.FactorEndTime != 2)
                                {
                                    // Skipping here keeps the row in step with the heading, which
                                    // is skipped under the same test.
                                    continue;
                                }
                                builder.Append(StringLookup.Lookup(1559098692 ^ 1558940960) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(-1527830779 ^ -1527803385));
                                // After the value is written the loop moves on, so a mode 5
                                // end-time name never reaches the shared-name branch below.
                                continue;
                            }
                        }
                        if ((factorOrder[num4] == StringLookup.Lookup(1629920559 ^ 1629922739)) && (Utils.DisplayData.FactorRasmi == 6))
                        {
                            if (info.DiscountUnit == 2)
                            {
                                // The discount value is written only in mode 6 with DiscountUnit
                                // at 2, the same pair of tests as its heading.
                                builder.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336830527) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651971211));
                            }
                        }
                        else if ((factorOrder[num4] == StringLookup.Lookup(-712509263 >> 1 ^ -356268820)) && (Utils.DisplayData.FactorRasmi == 7))
                        {
                            if (info.ShopPrice == 2)
                            {
                                builder.Append(StringLookup.Lookup(1906049854 ^ 1905949530) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(2046756000 >> 6 ^ 31934736));
                            }
                        }
                        else if (factorOrder[num4] == StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741645764))
                        {
                            // The shared name is resolved by mode exactly as in the header loop,
                            // so an item value appears under this heading only when the heading
                            // itself was printed.
                            if (Utils.DisplayData.FactorRasmi == 5)
                            {
                                if (info.FactorEndTime == 2)
                                {
                                    builder.Append(StringLookup.Lookup(876662852 ^ 877045792) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205827));
                                }
                            }
                            else if (Utils.DisplayData.FactorRasmi == 6)
                            {
                                if (info.DiscountUnit == 2)
                                {
                                    builder.Append(StringLookup.Lookup(1993872155 << 4 ^ 1837582804) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(2135267997 ^ 2135240607));
                                }
                            }
                            else if ((Utils.DisplayData.FactorRasmi == 7) && (info.ShopPrice == 2))
                            {
                                builder.Append(StringLookup.Lookup(-712509263 >> 1 ^ -356154308) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(-233643148 ^ -233679242));
                            }
                        }
                        else if (factorOrder[num4] == Utils.DisplayData.TaxText)
                        {
                            if (info.FactorServiceFi == 2)
                            {
                                // Tax values are matched against the live TaxText, as in the
                                // header loop, and are gated by FactorServiceFi.
                                builder.Append(StringLookup.Lookup(-1798085353 ^ -1797972621) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303300067));
                            }
                        }
                        else if (factorOrder[num4] == StringLookup.Lookup(-632566290 ^ -632556294) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(~-280075468 ^ 280079197))
                        {
                            // Currency values, like their heading, are written with no setting
                            // check whenever the name is present.
                            builder.Append(StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106017608) + ReceiptFormatter.FormatFontText(fontArray[4], PersianDateHelper.FormatNumberByLanguage(factorList[num3][num4])) + StringLookup.Lookup(-1912051834 ^ -1912024444));
                        }
                    }
                }
                // Closes the row for this item before the next item starts.
                builder.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918914446));
            }
            // flag decides whether the summary row under the table is printed. It is set when the
            // first or second optional total is present, when the count and duration columns are
            // both shown, when the tax column is shown, or when the column for the current mode is
            // shown. If none of these hold, the row is left out.
            bool flag = false;
            if (!PersianDateHelper.IsHolidayName(headerValue[10]))
            {
                flag = true;
            }
            if (!PersianDateHelper.IsHolidayName(headerValue[11]))
            {
                flag = true;
            }
            // FactorDuration appears only in this summary logic. Count and duration both have to
            // be 2 for the count total to decide anything here.
            if ((info.FactorCount == 2) && (info.FactorDuration == 2))
            {
                flag = true;
            }
            if (info.FactorServiceFi == 2)
            {
                flag = true;
            }
            // A shown mode column is enough on its own to print the summary row, even when every
            // other total is absent.
            if (Utils.DisplayData.FactorRasmi == 5)
            {
                if (info.FactorEndTime == 2)
                {
                    flag = true;
                }
            }
            else if (Utils.DisplayData.FactorRasmi == 6)
            {
                if (info.DiscountUnit == 2)
                {
                    flag = true;
                }
            }
            else if ((Utils.DisplayData.FactorRasmi == 7) && (info.ShopPrice == 2))
            {
                flag = true;
            }
            // Every cell of the summary row is written inside this block, so when flag is false
            // neither the label nor the grand total appears.
            if (flag)
            {
                // num is the span of the summary label cell. It starts at 3 and grows with the
                // columns whose totals will not appear, so that the totals that are written sit
                // under their own columns.
                int num = 3;
                // When count or duration is hidden, no count total is written, so the label covers
                // a fixed extra width set by the mode: 3 for mode 5 and 4 for modes 6 and 7.
                // Otherwise each hidden unit, price or mode column widens it by one. For example,
                // with count and duration shown, unit hidden, price shown and mode 6 with discount
                // hidden, num = 3 + 1 + 1 = 5 before the checks below.
                if ((info.FactorCount != 2) || (info.FactorDuration != 2))
                {
                    // In this branch the unit, price and mode columns are not checked one by one.
                    // Only the mode decides the fixed width.
                    if (Utils.DisplayData.FactorRasmi == 5)
                    {
                        num += 3;
                    }
                    else if (Utils.DisplayData.FactorRasmi == 6)
                    {
                        num += 4;
                    }
                    else if (Utils.DisplayData.FactorRasmi == 7)
                    {
                        // A mode outside 5 to 7 adds nothing here, so the label span stays at 3
                        // plus whatever the later checks add.
                        num += 4;
                    }
                }
                else
                {
                    if (info.FactorUnit != 2)
                    {
                        num++;
                    }
                    if (info.FactorAmountFi != 2)
                    {
                        num++;
                    }
                    // The mode 6 or 7 column is counted here and again by the mode checks below.
                    // Continuing the example above, a hidden discount column adds 2 in all, and
                    // with start time and tax shown the final span is 6.
                    if (Utils.DisplayData.FactorRasmi == 6)
                    {
                        if (info.DiscountUnit != 2)
                        {
                            num++;
                        }
                    }
                    else if ((Utils.DisplayData.FactorRasmi == 7) && (info.ShopPrice != 2))
                    {
                        num++;
                    }
                }
                // Start time and tax are counted whichever branch ran above, because their totals
                // are written or skipped on their own settings.
                if (info.FactorStartTime != 2)
                {
                    num++;
                }
                if (info.FactorServiceFi != 2)
                {
                    num++;
                }
                // In mode 5 a hidden end-time column removes two cells from the summary row, so
                // the span grows by 2. In modes 6 and 7 the missing column removes one cell.
                if (Utils.DisplayData.FactorRasmi == 5)
                {
                    if (info.FactorEndTime != 2)
                    {
                        num += 2;
                    }
                }
                else if (Utils.DisplayData.FactorRasmi == 6)
                {
                    if (info.DiscountUnit != 2)
                    {
                        num++;
                    }
                }
                else if ((Utils.DisplayData.FactorRasmi == 7) && (info.ShopPrice != 2))
                {
                    num++;
                }
                // Opens the summary row. The cells follow in this order: label, count total with
                // its filler, start time, mode totals, tax total and grand total.
                builder.Append(StringLookup.Lookup(2122859666 >> 4 ^ 132657767));
                // The summary label headerName[9] is put in the heading font without the
                // FormatNumberByLanguage conversion that the other names get.
                builder.Append(StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694349959) + num.ToString() + StringLookup.Lookup(-2126235505 ^ -2126360097) + ReceiptFormatter.FormatFontText(fontArray[3], headerName[9]) + StringLookup.Lookup(1988236148 ^ 1988273782));
                // The count total comes with a filler cell so that later totals keep their
                // positions. Which filler is chosen depends on how many of the unit, price and
                // mode columns are shown: all of them, two, or one. When none are shown, no filler
                // is added.
                if ((info.FactorCount == 2) && (info.FactorDuration == 2))
                {
                    // The summary totals use FormatNumberForDisplaySlash, a different formatter
                    // from the one applied to header values and item cells. The count total reads
                    // headerValue[15].
                    builder.Append(StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049118197) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[15])) + StringLookup.Lookup(-1215782223 >> 6 ^ -18966648));
                    if (Utils.DisplayData.FactorRasmi == 5)
                    {
                        // When choosing the filler, mode 5 looks only at unit and price. End time
                        // is not part of this count.
                        if ((info.FactorUnit == 2) && (info.FactorAmountFi == 2))
                        {
                            builder.Append(StringLookup.Lookup(-1798085353 ^ -1797919721));
                        }
                        else if ((info.FactorUnit == 2) || (info.FactorAmountFi == 2))
                        {
                            // When exactly one of unit and price is shown in mode 5, this second
                            // filler is used. With both hidden, nothing is added.
                            builder.Append(StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224129183));
                        }
                    }
                    else if (Utils.DisplayData.FactorRasmi == 6)
                    {
                        // Mode 6 grades unit, price and discount. All three shown, any two shown
                        // and any one shown select the three fillers in turn. For example, unit
                        // and discount shown with price hidden takes the middle branch.
                        if ((info.FactorUnit == 2) && (info.FactorAmountFi == 2) && (info.DiscountUnit == 2))
                        {
                            builder.Append(StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651583225));
                        }
                        else if (((info.FactorUnit == 2) && (info.FactorAmountFi == 2)) || ((info.FactorUnit == 2) && (info.DiscountUnit == 2)) || ((info.FactorAmountFi == 2) && (info.DiscountUnit == 2)))
                        {
                            builder.Append(StringLookup.Lookup(385232044 ^ 384869804));
                        }
                        else if ((info.FactorUnit == 2) || (info.FactorAmountFi == 2) || (info.DiscountUnit == 2))
                        {
                            // This branch is reached when exactly one of the three is shown. With
                            // none shown, no filler is written.
                            builder.Append(StringLookup.Lookup(2100587739 ^ 2100487583));
                        }
                    }
                    else if (Utils.DisplayData.FactorRasmi == 7)
                    {
                        // Mode 7 follows the same three-way grading, with ShopPrice in place of
                        // DiscountUnit.
                        if ((info.FactorUnit == 2) && (info.FactorAmountFi == 2) && (info.ShopPrice == 2))
                        {
                            builder.Append(StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187700601));
                        }
                        else if (((info.FactorUnit == 2) && (info.FactorAmountFi == 2)) || ((info.FactorUnit == 2) && (info.ShopPrice == 2)) || ((info.FactorAmountFi == 2) && (info.ShopPrice == 2)))
                        {
                            builder.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919316172));
                        }
                        else if ((info.FactorUnit == 2) || (info.FactorAmountFi == 2) || (info.ShopPrice == 2))
                        {
                            builder.Append(StringLookup.Lookup(-187324359 << 1 ^ -374482634));
                        }
                    }
                }
                // The start-time total is headerValue[16], printed only when its column is shown.
                if (info.FactorStartTime == 2)
                {
                    builder.Append(StringLookup.Lookup(2024106954 ^ 2023948992) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[16])) + StringLookup.Lookup(-298533081 ^ -298579419));
                }
                if (Utils.DisplayData.FactorRasmi == 5)
                {
                    if (info.FactorEndTime == 2)
                    {
                        // headerValue[17] is the end-time total and is used only in mode 5.
                        builder.Append(StringLookup.Lookup(unchecked(-(523379465)) ^ -523520515) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[17])) + StringLookup.Lookup(2046756000 >> 6 ^ 31934736));
                        // In mode 5 both the end-time total and the headerValue[19] total are
                        // written. In modes 6 and 7 only headerValue[19] is written, and only when
                        // that mode's column is shown.
                        builder.Append(StringLookup.Lookup(617303486 ^ 617424052) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[19])) + StringLookup.Lookup(297802909 ^ 297839007));
                    }
                }
                else if (Utils.DisplayData.FactorRasmi == 6)
                {
                    if (info.DiscountUnit == 2)
                    {
                        // In mode 6, headerValue[19] is printed only when DiscountUnit is 2, the
                        // same test that shows the discount column.
                        builder.Append(StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240654719) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[19])) + StringLookup.Lookup(-1155856046 >> 2 ^ -288983210));
                    }
                }
                else if ((Utils.DisplayData.FactorRasmi == 7) && (info.ShopPrice == 2))
                {
                    // In mode 7, the same headerValue[19] is gated by ShopPrice instead.
                    builder.Append(StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488936725) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[19])) + StringLookup.Lookup(-1035863727 ^ -1035908013));
                }
                if (info.FactorServiceFi == 2)
                {
                    // The tax total is headerValue[20], gated by the same FactorServiceFi as the
                    // tax column.
                    builder.Append(StringLookup.Lookup(-1685063782 ^ -1685479792) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[20])) + StringLookup.Lookup(2100587739 ^ 2100615641));
                }
                // The grand total is always the last cell of the summary row.
                builder.Append(StringLookup.Lookup(-1535538110 ^ -1535122104) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerValue[9])) + StringLookup.Lookup(-677408946 ^ -677430708));
                // Closes the summary row. The optional amount lines follow after it.
                builder.Append(StringLookup.Lookup(395924449 ^ 395961767));
            }
            // IsHolidayName is used here as the emptiness test for an optional amount. These are
            // the same two checks that can set flag above, so both places must change together.
            if (!PersianDateHelper.IsHolidayName(headerValue[10]))
            {
                // Both the name and the value go through FormatNumberForDisplaySlash here, and
                // only the name is wrapped in the heading font.
                builder.Append(StringLookup.Lookup(2024106954 ^ 2024006270) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerName[10])) + StringLookup.Lookup(-1629534323 ^ -1629893197) + PersianDateHelper.FormatNumberForDisplaySlash(headerValue[10]) + StringLookup.Lookup(1370345698 >> 4 ^ 85617432));
            }
            if (!PersianDateHelper.IsHolidayName(headerValue[11]))
            {
                // headerValue[11] follows the same pattern as index 10. When both are present, its
                // line comes after that one.
                builder.Append(StringLookup.Lookup(435620426 ^ 435258366) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerName[11])) + StringLookup.Lookup(1079238550 ^ 1079334312) + PersianDateHelper.FormatNumberForDisplaySlash(headerValue[11]) + StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488551945));
            }
            // headerName[12] and headerValue[12] are printed with no setting attached, so this
            // line always appears.
            builder.Append(StringLookup.Lookup(1973879806 ^ 1973520718) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[12])) + StringLookup.Lookup(-1892573510 << 3 ^ 2039119652) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerValue[12])) + StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415108082));
            if (info.FactorAmountLetter == 2)
            {
                // The amount in words uses index 13 and is gated only by FactorAmountLetter, with
                // no emptiness test on the value.
                builder.Append(StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1365019286) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[13])) + StringLookup.Lookup(2018995296 ^ 2018985012) + PersianDateHelper.FormatNumberByLanguage(headerValue[13]) + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727278810));
            }
            // The profit line needs both the ShowYourProfit setting and a value that passes the
            // same test as the optional totals.
            if ((info.ShowYourProfit == 2) && !PersianDateHelper.IsHolidayName(headerValue[18]))
            {
                // Unlike the lines for indexes 10 and 11, the profit name uses the slash
                // formatter, and the value uses FormatNumberByLanguage inside the heading font.
                builder.Append(StringLookup.Lookup(-1035863727 ^ -1035505435) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberForDisplaySlash(headerName[18])) + StringLookup.Lookup(247497120 ^ 475656477 ^ 312474243) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerValue[18])) + StringLookup.Lookup(2024106954 ^ 2024136156));
            }
            // unitCount is inserted as ready-made text, with no formatting applied.
            builder.Append(unitCount);
            // The balance lines use entries from index 22 on, and they are skipped when the lists
            // do not reach that far.
            if (headerName.Count > 22)
            {
                // The debtor amount uses index 22 and is gated by its own FactorDebtor setting.
                if (info.FactorDebtor == 2)
                {
                    builder.Append(StringLookup.Lookup(-1537429757 >> 1 ^ -769073871) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[22])) + StringLookup.Lookup(-1939163508 ^ -1939063688) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerValue[22])) + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727278810));
                }
                // With both the debtor and the debtor-in-words settings on, the words come from
                // index 23, where the lists reach it. With only the words setting on, the words
                // line shows index 22.
                if ((info.FactorDebtor == 2) && (info.FactorDebtorLetter == 2))
                {
                    // Only headerName.Count is checked, so headerValue has to be at least as long.
                    // When headerName holds exactly 23 entries, the words line is left out, with
                    // no fallback to index 22.
                    if (headerName.Count > 23)
                        builder.Append(StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106021900) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[23])) + StringLookup.Lookup(2024106954 ^ 2024096670) + PersianDateHelper.FormatNumberByLanguage(headerValue[23]) + StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753832));
                }
                else if (info.FactorDebtorLetter == 2)
                {
                    // With only the words setting on, index 22 is printed as the words line, and
                    // the debtor amount line above is not written.
                    builder.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355298020) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[22])) + StringLookup.Lookup(601326409 ^ 601336605) + PersianDateHelper.FormatNumberByLanguage(headerValue[22]) + StringLookup.Lookup(559193677 ^ 559163483));
                }
            }
            // The notes line is printed only when the setting is on and the value is not empty. A
            // replacement is applied to the note before it is printed.
            if ((info.FactorDesc == 2) && (headerValue[14] != ""))
            {
                builder.Append(StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694349797) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[14])) + StringLookup.Lookup(2135267997 ^ 2135274185) + PersianDateHelper.FormatNumberByLanguage(headerValue[14].Replace(StringLookup.Lookup(-1035863727 ^ -1035894697), StringLookup.Lookup(1968023757 << 3 ^ -1435634912))) + StringLookup.Lookup(1988236148 ^ 1988273506));
            }
            // Only entry 1 of SignDescList is used here, so the list must have at least two
            // entries.
            if (info.SignDescList[1].DescEnable && (info.SignDescList[1].Desc != ""))
            {
                // The signature description comes from SignDescList[1].Desc, goes through its own
                // replacement and is printed without a font wrapper.
                builder.Append(StringLookup.Lookup(395924449 ^ 396351621) + PersianDateHelper.FormatNumberByLanguage(info.SignDescList[1].Desc.Replace(StringLookup.Lookup(unchecked(-(-940260233)) ^ 940262031), StringLookup.Lookup(-1537429757 >> 1 ^ -768679223))) + StringLookup.Lookup(529422181 ^ 26754362 ^ 504814665));
            }
            if ((info.TpUID == 2) && (headerValue[21] != ""))
            {
                // TpUID uses index 21 and, like the notes line, needs a value that is not empty.
                builder.Append(StringLookup.Lookup(1906049854 ^ 1905952858) + ReceiptFormatter.FormatFontText(fontArray[3], PersianDateHelper.FormatNumberByLanguage(headerName[21])) + StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105866104) + PersianDateHelper.FormatNumberByLanguage(headerValue[21]) + StringLookup.Lookup(203870157 ^ 700887497 ^ 635488274));
            }
            // A signature box is printed only when signatures are enabled. The digital option
            // swaps the default image for a file in the executable's directory.
            if (info.SignDescList[1].SignEnable)
            {
                // signImage starts as a fixed looked-up value. It is placed in every signature
                // layout below, so the digital switch affects all of them.
                string signImage = StringLookup.Lookup(-464532813 << 5 ^ -1979762462);
                if (info.SignDescList[1].SignDigitalEnable)
                {
                    // The digital image path is built by putting AppSetup.ExecutableDirectory
                    // between two fixed fragments. Whether the file exists is not checked here.
                    signImage = StringLookup.Lookup(52198636 ^ 52040278) + AppSetup.ExecutableDirectory + StringLookup.Lookup(385232044 ^ 384870260);
                }
                // The same test on text as at the top selects the signature layout. In one layout
                // the image goes in the first box; in the other it goes in the last box of the
                // first row. SignCount from 1 to 4 sets the number of boxes, and the third and
                // fourth boxes go on a second row. Any other count writes no signature boxes.
                if (text.Contains(StringLookup.Lookup(297802909 ^ 298225815)))
                {
                    // In this layout, SignCount 1 writes Sign1 followed by the image in a single
                    // append.
                    if (info.SignDescList[1].SignCount == 1)
                    {
                        // Signature captions are wrapped in the heading font but are not passed
                        // through FormatNumberByLanguage, unlike the other labels.
                        builder.Append(StringLookup.Lookup(1497746464 ^ 1497579574) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(1629920559 ^ 1629890663) + signImage + StringLookup.Lookup(-233643148 ^ -233541714));
                    }
                    else if (info.SignDescList[1].SignCount == 2)
                    {
                        // With two boxes, Sign1 carries the image and Sign2 follows it in the same
                        // row.
                        builder.Append(StringLookup.Lookup(-578667607 ^ -578504769) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(1557644860 >> 4 ^ 97372459) + signImage + StringLookup.Lookup(1988236148 ^ 1988402500) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign2) + StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224070477));
                    }
                    else if (info.SignDescList[1].SignCount == 3)
                    {
                        // With three boxes, the first row holds Sign1 with the image and Sign2,
                        // and the second append puts Sign3 alone on the next row.
                        builder.Append(StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091432186) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(559193677 ^ 559164165) + signImage + StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501696636) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign2) + StringLookup.Lookup(322992122 << 5 ^ 1745391062));
                        builder.Append(StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187699231) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign3) + StringLookup.Lookup(-1211302887 ^ -1211468965));
                    }
                    else if (info.SignDescList[1].SignCount == 4)
                    {
                        // With four boxes, the first row matches the three-box case, and Sign3 and
                        // Sign4 fill the second row.
                        builder.Append(StringLookup.Lookup(-1912051834 ^ -1911624816) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(-1155856046 >> 2 ^ -288983268) + signImage + StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501696636) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign2) + StringLookup.Lookup(-677408946 ^ -677773864));
                        builder.Append(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644177574) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign3) + StringLookup.Lookup(1995763990 ^ 1995596254) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign4) + StringLookup.Lookup(-1537429757 >> 1 ^ -769121001));
                    }
                }
                else if (info.SignDescList[1].SignCount == 1)
                {
                    // In the other layout a single box still carries the image directly after
                    // Sign1.
                    builder.Append(StringLookup.Lookup(-2000289735 ^ -2000647121) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(1497746464 ^ 1497725288) + signImage + StringLookup.Lookup(1559098692 ^ 1558935966));
                }
                else if (info.SignDescList[1].SignCount == 2)
                {
                    // With two boxes here, the image comes after Sign2, the last box of the first
                    // row.
                    builder.Append(StringLookup.Lookup(-1535538110 ^ -1535180716) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(-1629534323 ^ -1629890747) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign2) + StringLookup.Lookup(1370345698 >> 4 ^ 85616710) + signImage + StringLookup.Lookup(500780590 ^ 943413214 ^ 635613158));
                }
                else if (info.SignDescList[1].SignCount == 3)
                {
                    // With three boxes, the image follows Sign2, and Sign3 goes on the second row
                    // on its own.
                    builder.Append(StringLookup.Lookup(-233643148 ^ -233541790) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(-995025195 >> 2 ^ -248850563) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign2) + StringLookup.Lookup(-298533081 ^ -298579345) + signImage + StringLookup.Lookup(-1155856046 >> 2 ^ -288983998));
                    builder.Append(StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089822852) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign3) + StringLookup.Lookup(1328762817 ^ 1328922755));
                }
                else if (info.SignDescList[1].SignCount == 4)
                {
                    // With four boxes, the image follows Sign2, and Sign3 and Sign4 make up the
                    // second row.
                    builder.Append(StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320846097) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign1) + StringLookup.Lookup(1973879806 ^ 1973523254) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign2) + StringLookup.Lookup(~-280075468 ^ 280045955) + signImage + StringLookup.Lookup(87305422 ^ 365649417 ^ 285197521));
                    builder.Append(StringLookup.Lookup(435620426 ^ 435258972) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign3) + StringLookup.Lookup(1079238550 ^ 1079332702) + ReceiptFormatter.FormatFontText(fontArray[3], info.SignDescList[1].Sign4) + StringLookup.Lookup(1370345698 >> 4 ^ 85766040));
                }
            }
            // This fragment is appended whether or not any signature boxes were written.
            builder.Append(StringLookup.Lookup(1816610964 ^ 1816657652));
            // In this contact line, the telephone and address are shown only when their setting is
            // 3. This is a different value from the 2 used for the table columns. The telephone
            // uses fontArray[1] and the address uses fontArray[2].
            if ((info.Tel == 3) || (info.Address == 3))
            {
                // text3 collects the telephone and address pieces so the contact row is written
                // once, holding one or both of them.
                string text3 = "";
                if (info.Tel == 3)
                {
                    // The telephone is converted by FormatNumberByLanguage and set in
                    // fontArray[1], and a fixed separator follows it.
                    text3 = text3 + ReceiptFormatter.FormatFontText(fontArray[1], PersianDateHelper.FormatNumberByLanguage(info.TelText)) + StringLookup.Lookup(-1685063782 ^ -1685110062);
                }
                if (info.Address == 3)
                {
                    // The address, unlike the telephone, is not passed through
                    // FormatNumberByLanguage, and it is set in fontArray[2].
                    text3 = text3 + ReceiptFormatter.FormatFontText(fontArray[2], info.AddressText) + StringLookup.Lookup(812841301 ^ 812796957);
                }
                // The contact row is opened, filled with text3 and closed only inside this check,
                // so nothing is written when both settings differ from 3.
                builder.Append(StringLookup.Lookup(2128312169 ^ 2128331037));
                builder.Append(StringLookup.Lookup(-1744126110 ^ -1744032408) + text3 + StringLookup.Lookup(1663411617 ^ 1663373475));
                builder.Append(StringLookup.Lookup(-1744126110 ^ -1744172540));
            }
            // The print-date row takes one of two styles depending on PrintDateColor. It shows the
            // current time and today's date, so the output changes between calls.
            if (info.PrintDate == 2)
            {
                // str5 holds the default style. Only a PrintDateColor of 1 replaces it; any other
                // value keeps the default.
                string str5 = StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320992481);
                if (info.PrintDateColor == 1)
                {
                    str5 = StringLookup.Lookup(-1823654912 ^ -1823633912);
                }
                // lineString from the header call goes into the print-date row together with the
                // chosen style.
                builder.Append(StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1365024990) + str5 + StringLookup.Lookup(756291079 >> 1 ^ 378189171) + lineString + StringLookup.Lookup(1982050530 ^ 1982008942));
                builder.Append(StringLookup.Lookup(-233643148 ^ -233553544));
                // The time comes from DateTime.Now with a looked-up format string, and the date
                // comes from FormatDateByLanguage on DateTime.Today. Both are read at the moment
                // of the call.
                builder.Append(StringLookup.Lookup(1079238550 ^ 1079206060) + PersianDateHelper.FormatNumberByLanguage(System.DateTime.Now.ToString(StringLookup.Lookup(~-1750034660 ^ 1750064571))) + StringLookup.Lookup(1642317394 << 4 ^ 507304544) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(System.DateTime.Today)));
                builder.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328241746));
            }
            // The footer comes after every other block and also draws on lineString from the
            // header call.
            builder.Append(ReceiptFormatter.BuildFooterBlock(lineString));
            // A final fixed fragment follows the footer and ends the text.
            builder.Append(StringLookup.Lookup(-611853266 ^ -611891196));
            // The finished text is returned as one string, and none of it is kept between calls.
            return builder.ToString();
        }
    }
}
