/*
 * Builds one invoice document as a single string by appending fragments from StringLookup, around
 * caption and value pairs from CompanyRecord and pf, and returns it. BuildHeaderWithFactors runs
 * first and hands back the fonts array and BodyRecordsLines, which the rest of the method relies
 * on. After that come a party block, whose order depends on Direction, then a column header row
 * and one row per entry of dataRows. Next are a totals row, optional note rows, a signature block
 * and a second footer, and BuildFooterBlock closes the text. Column visibility comes from flags on
 * DisplayData compared with 2. hiddenColumns and the footer span x are both derived from those
 * same flags, so the header, body and footer stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DateFormat;
using ValdaLor.Code;
using PrintFormatting;
using StringLookup = Strings.StringLookup;

namespace App.Records
{
    partial class InvoiceTextBuilder : ReceiptFormatter
    {
        /// <summary>
        /// The method is static and keeps no state between calls; everything it reads comes from
        /// its arguments, Utils.DisplayData and StringLookup. CompanyRecord and pf are read at
        /// positions 0 to 8 and 12 on every call. Other positions up to 21 are read only when the
        /// matching flags or IsHolidayName results allow it, and positions 22 and 23 are read
        /// behind a CompanyRecord.Count test. SignText goes into the output as it is, between the
        /// footer note rows and the signature block.
        /// </summary>
        public static string BuildInvoiceText2(string Direction, List<string> columnsListPrint, List<string[]> dataRows, bool bill, List<string> CompanyRecord, List<string> pf, string SignText)
        {
            // Most settings are read through this local. FactorRasmi and TaxText are read through
            // Utils.DisplayData at each use instead, so both paths have to see the same settings
            // object for the header, body and footer decisions to agree.
            DisplayInfo displayData = Utils.DisplayData;
            // Both this empty string and the array below are out arguments of
            // BuildHeaderWithFactors, so the values set here are replaced by that call. Later code
            // indexes fonts at 1, 2, 3 and 4, so the returned array needs at least five entries.
            string BodyRecordsLines = "";
            Font[] fonts = new Font[5];
            StringBuilder htmlText = new StringBuilder();
            // The header has to be built first because it fills fonts and BodyRecordsLines, and
            // every later FormatFontText call and the footer read them. Only CompanyRecord[0],
            // pf[0], CompanyRecord[1] and pf[1] are passed in here; positions 2 onward are written
            // by this method.
            htmlText.Append(BuildHeaderWithFactors(bill, out fonts, out BodyRecordsLines, CompanyRecord[0], pf[0], CompanyRecord[1], pf[1]));
            // fonts[4] is passed through DescribeFont here, and it is the same font used later for
            // every data row cell. fonts[3] is used for captions and header cells.
            htmlText.Append(StringLookup.Lookup(2018995296 ^ 2019023332) + DescribeFont(fonts[4]) + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727279406));
            htmlText.Append(StringLookup.Lookup(619731841 ^ 620114809));
            //***************************** سربرگ فاکتور ***********************
            htmlText.Append(StringLookup.Lookup(2100587739 ^ 2100615925));
            // Direction is printed as text, after FormatNumberByLanguage, in fonts[3]. The same
            // string then selects the layout below, so changing its content can change both what
            // is printed and which block order is used.
            htmlText.Append(StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461594612) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(Direction)) + StringLookup.Lookup(-1629534323 ^ -1629490545));
            htmlText.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833738));
            // Both branches emit the same two groups of fields in opposite order. This branch
            // writes the CompanyRecord and pf pairs for positions 2 to 8 first and then the party
            // fields from displayData. The else branch writes the party fields first and the
            // positional pairs afterwards. A change to one group usually has to be repeated in the
            // other branch.
            if (Direction.Contains(StringLookup.Lookup(-2126235505 ^ -2126334843)))
            {
                htmlText.Append(StringLookup.Lookup(-1449884748 >> 2 ^ -362441021));
                htmlText.Append(StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187694953) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-(1608633717) ^ -1608995561))) + StringLookup.Lookup(-1215782223 >> 6 ^ -18966648));
                htmlText.Append(StringLookup.Lookup(529422181 ^ 26754362 ^ 504814617));
                htmlText.Append(StringLookup.Lookup(2122859666 >> 4 ^ 132657767));
                // Each pair appends CompanyRecord[k] through FormatFontText with fonts[3], then
                // pf[k] without a font wrapper, for k from 2 to 8. The two lists therefore have to
                // share the same indexing: pf[k] is always printed next to CompanyRecord[k].
                htmlText.Append(StringLookup.Lookup(876662852 ^ 877045298) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[2])) + StringLookup.Lookup(876662852 ^ 876635462));
                htmlText.Append(StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741275272) + PersianDateHelper.FormatNumberByLanguage(pf[2]) + StringLookup.Lookup(500780590 ^ 943413214 ^ 635612402));
                htmlText.Append(StringLookup.Lookup(-1749703843 << 6 ^ -311527578) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[3])) + StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205827));
                htmlText.Append(StringLookup.Lookup(1079238550 ^ 1079345072) + PersianDateHelper.FormatNumberByLanguage(pf[3]) + StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611959));
                htmlText.Append(StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651573167) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[4])) + StringLookup.Lookup(-1744126110 ^ -1744172448));
                htmlText.Append(StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571436997) + PersianDateHelper.FormatNumberByLanguage(pf[4]) + StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918913738));
                htmlText.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355161990));
                htmlText.Append(StringLookup.Lookup(-995025195 >> 2 ^ -248712805));
                htmlText.Append(StringLookup.Lookup(1906049854 ^ 1905947976) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[5])) + StringLookup.Lookup(~-1751100720 ^ 1751062573));
                htmlText.Append(StringLookup.Lookup(1328762817 ^ 1328926845) + PersianDateHelper.FormatNumberByLanguage(pf[5]) + StringLookup.Lookup(-1155856046 >> 2 ^ -288983210));
                htmlText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5354219) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[6])) + StringLookup.Lookup(2024106954 ^ 2024136392));
                htmlText.Append(StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571436997) + PersianDateHelper.FormatNumberByLanguage(pf[6]) + StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105899566));
                htmlText.Append(StringLookup.Lookup(-1823654912 ^ -1823761370) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[7])) + StringLookup.Lookup(1642317394 << 4 ^ 507301922));
                htmlText.Append(StringLookup.Lookup(-677408946 ^ -677826712) + PersianDateHelper.FormatNumberByLanguage(pf[7]) + StringLookup.Lookup(1995763990 ^ 1995719700));
                htmlText.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -18967348));
                htmlText.Append(StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187831847));
                htmlText.Append(StringLookup.Lookup(-993879807 >> 5 ^ -31432002) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[8])) + StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753084));
                htmlText.Append(StringLookup.Lookup(-640864240 ^ 845294541 ^ -341197915) + PersianDateHelper.FormatNumberByLanguage(pf[8]) + StringLookup.Lookup(1230958206 << 1 ^ -1833080322));
                htmlText.Append(StringLookup.Lookup(419326159 ^ 419356297));
                htmlText.Append(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644565150));
                // This caption comes from a fixed lookup rather than from CompanyRecord, so it
                // does not move with the caller's lists.
                htmlText.Append(StringLookup.Lookup(1629920559 ^ 1629487695) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(~-1750034660 ^ 1749665793))) + StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991237));
                htmlText.Append(StringLookup.Lookup(1982050530 ^ 1982006948));
                htmlText.Append(StringLookup.Lookup(-1048495741 ^ -1048473683));
                // CompanyType is compared with a looked-up value using string ==, which is an
                // ordinal, case-sensitive test. When it matches, one caption is used for the
                // SellerText row; otherwise another is used. A null CompanyType simply falls into
                // the else branch. The same pattern picks the captions for the NationalCodeText
                // and ShShText rows.
                if (displayData.CompanyType == StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303250359))
                {
                    htmlText.Append(StringLookup.Lookup(-1594088424 ^ -1594207634) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1497746464 ^ 1497591072))) + StringLookup.Lookup(-712509263 >> 1 ^ -356300454));
                }
                else
                {
                    htmlText.Append(StringLookup.Lookup(~290223424 ^ -290063159) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485654640))) + StringLookup.Lookup(1559098692 ^ 1559052358));
                }
                // The party values (SellerText, EconomicalCodeText, NationalCodeText, ShShText,
                // PostalCodeText, TelText and AddressText) come from displayData, not from the
                // caller's lists.
                htmlText.Append(StringLookup.Lookup(-1823654912 ^ -1823759428) + PersianDateHelper.FormatNumberByLanguage(displayData.SellerText) + StringLookup.Lookup(-1798085353 ^ -1798057963));
                // CompanyRecord[3] is reused here as the caption for EconomicalCodeText.
                // CompanyRecord[6], [7] and [8] are reused the same way for the postal code, phone
                // and address rows. Changing those captions in CompanyRecord therefore changes
                // both the positional block and the party block.
                htmlText.Append(StringLookup.Lookup(-298533081 ^ -298705151) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[3])) + StringLookup.Lookup(-298533081 ^ -298579419));
                htmlText.Append(StringLookup.Lookup(1973879806 ^ 1973527512) + PersianDateHelper.FormatNumberByLanguage(displayData.EconomicalCodeText) + StringLookup.Lookup(419326159 ^ 419356109));
                // This is the same kind of test as the one for the seller caption, but with its
                // own looked-up value. The chosen caption heads the NationalCodeText row.
                if (displayData.CompanyType == StringLookup.Lookup(812841301 ^ 812812803))
                {
                    htmlText.Append(StringLookup.Lookup(876662852 ^ 877031522) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(617303486 ^ 617114484))) + StringLookup.Lookup(385232044 ^ 385259950));
                }
                else
                {
                    htmlText.Append(StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461587480) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240701769))) + StringLookup.Lookup(1497746464 ^ 1497725218));
                }
                htmlText.Append(StringLookup.Lookup(1906049854 ^ 1905959704) + PersianDateHelper.FormatNumberByLanguage(displayData.NationalCodeText) + StringLookup.Lookup(-1718308644 ^ -1718352418));
                htmlText.Append(StringLookup.Lookup(-1211302887 ^ -1211348385));
                htmlText.Append(StringLookup.Lookup(689264228 ^ 689299530));
                // This is the third CompanyType test. It picks the caption for the ShShText row,
                // which is paired with CompanyRecord[6] and PostalCodeText in the same row group.
                if (displayData.CompanyType == StringLookup.Lookup(2100587739 ^ 2100567949))
                {
                    htmlText.Append(StringLookup.Lookup(-1338806415 ^ -1338697465) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1629534323 ^ -1629724329))) + StringLookup.Lookup(756291079 >> 1 ^ 378191361));
                }
                else
                {
                    htmlText.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1919324094) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(2100587739 ^ 2100481417))) + StringLookup.Lookup(-1798085353 ^ -1798057963));
                }
                htmlText.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039114348) + PersianDateHelper.FormatNumberByLanguage(displayData.ShShText) + StringLookup.Lookup(-1419063142 ^ 1668148608 ^ -939030504));
                htmlText.Append(StringLookup.Lookup(-1939163508 ^ -1939073366) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[6])) + StringLookup.Lookup(87305422 ^ 365649417 ^ 285198277));
                htmlText.Append(StringLookup.Lookup(87305422 ^ 365649417 ^ 284807905) + PersianDateHelper.FormatNumberByLanguage(displayData.PostalCodeText) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564914));
                htmlText.Append(StringLookup.Lookup(1764068568 ^ 1763912958) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[7])) + StringLookup.Lookup(-710394759 >> 1 ^ -355161282));
                // TelText is printed here inside the party block. It can also appear again in the
                // second footer when the Tel setting is 3.
                htmlText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5354219) + PersianDateHelper.FormatNumberByLanguage(displayData.TelText) + StringLookup.Lookup(~-1750034660 ^ 1750064609));
                htmlText.Append(StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049298617));
                htmlText.Append(StringLookup.Lookup(-1211302887 ^ -1211348425));
                htmlText.Append(StringLookup.Lookup(-632566290 ^ -632439912) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[8])) + StringLookup.Lookup(2136573552 >> 2 ^ 534172830));
                // AddressText goes through FormatNumberByLanguage here. In the second footer it is
                // printed without that call.
                htmlText.Append(StringLookup.Lookup(-1749703843 << 6 ^ -311527624) + PersianDateHelper.FormatNumberByLanguage(displayData.AddressText) + StringLookup.Lookup(unchecked(1107378954 - -941892597) ^ 2049299453));
                htmlText.Append(StringLookup.Lookup(2018995296 ^ 2019023398));
            }
            else
            {
                htmlText.Append(StringLookup.Lookup(-632566290 ^ -632587328));
                // The else layout opens with its own looked-up caption before the party fields.
                // The first layout places its comparable caption inside the positional block
                // instead.
                htmlText.Append(StringLookup.Lookup(-1629534323 ^ -1629890323) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329491036))) + StringLookup.Lookup(-1892573510 << 3 ^ 2039234770));
                htmlText.Append(StringLookup.Lookup(2024106954 ^ 2024136076));
                htmlText.Append(StringLookup.Lookup(-1749703843 << 6 ^ -311926418));
                // These are the same three CompanyType choices as in the first layout, each with
                // its own looked-up comparison value. The rows they head carry the same
                // displayData fields in the same order.
                if (displayData.CompanyType == StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364882144))
                {
                    htmlText.Append(StringLookup.Lookup(159332225 ^ 158941687) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(1030190469 ^ 1029821573))) + StringLookup.Lookup(-611853266 ^ -611882708));
                }
                else
                {
                    htmlText.Append(StringLookup.Lookup(-2000289735 ^ -2000652721) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055575049))) + StringLookup.Lookup(617303486 ^ 617347260));
                }
                // SellerText is printed here, first among the party rows in this layout.
                htmlText.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336839655) + PersianDateHelper.FormatNumberByLanguage(displayData.SellerText) + StringLookup.Lookup(1370345698 >> 4 ^ 85616652));
                htmlText.Append(StringLookup.Lookup(395924449 ^ 396358599) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[3])) + StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552733));
                htmlText.Append(StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415496642) + PersianDateHelper.FormatNumberByLanguage(displayData.EconomicalCodeText) + StringLookup.Lookup(-677408946 ^ -677430708));
                if (displayData.CompanyType == StringLookup.Lookup(1394794025 ^ 1394781567))
                {
                    htmlText.Append(StringLookup.Lookup(~-280075468 ^ 280444141) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1211302887 ^ -1211114797))) + StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753084));
                }
                else
                {
                    htmlText.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328375926) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187706677))) + StringLookup.Lookup(~-1750034660 ^ 1750064609));
                }
                // NationalCodeText follows the economic code row. Its caption was chosen by the
                // CompanyType test just above.
                htmlText.Append(StringLookup.Lookup(654629713 >> 3 ^ 82197324) + PersianDateHelper.FormatNumberByLanguage(displayData.NationalCodeText) + StringLookup.Lookup(1046447736 ^ 1046426490));
                htmlText.Append(StringLookup.Lookup(654629713 >> 3 ^ 81800492));
                htmlText.Append(StringLookup.Lookup(435620426 ^ 435666020));
                if (displayData.CompanyType == StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090259908))
                {
                    htmlText.Append(StringLookup.Lookup(52198636 ^ 52038298) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-1772053787 ^ -1771848641))) + StringLookup.Lookup(-2003487257 ^ -2003468059));
                }
                else
                {
                    htmlText.Append(StringLookup.Lookup(-1629534323 ^ -1629933061) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(-464532813 << 5 ^ -1979713742))) + StringLookup.Lookup(-1923038351 >> 4 ^ -120145611));
                }
                htmlText.Append(StringLookup.Lookup(unchecked(1946589500 + -1460828110) ^ 485670610) + PersianDateHelper.FormatNumberByLanguage(displayData.ShShText) + StringLookup.Lookup(1079238550 ^ 1079208596));
                htmlText.Append(StringLookup.Lookup(-1444579062 << 3 ^ 1328375926) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[6])) + StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092748196));
                htmlText.Append(StringLookup.Lookup(-1338806415 ^ -1338650793) + PersianDateHelper.FormatNumberByLanguage(displayData.PostalCodeText) + StringLookup.Lookup(-712976130 ^ -713003524));
                htmlText.Append(StringLookup.Lookup(-1939163508 ^ -1939073366) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[7])) + StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644564914));
                htmlText.Append(StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336849021) + PersianDateHelper.FormatNumberByLanguage(displayData.TelText) + StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741679158));
                htmlText.Append(StringLookup.Lookup(-1685063782 ^ -1685110308));
                htmlText.Append(StringLookup.Lookup(559193677 ^ 559163491));
                htmlText.Append(StringLookup.Lookup(361801021 ^ 362206027) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[8])) + StringLookup.Lookup(1230958206 << 1 ^ -1833080322));
                htmlText.Append(StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727675576) + PersianDateHelper.FormatNumberByLanguage(displayData.AddressText) + StringLookup.Lookup(-187324359 << 1 ^ -374610576));
                htmlText.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501833738));
                // In this layout the positional CompanyRecord and pf pairs for positions 2 to 8
                // come after the party block, again pairing each caption with the pf value at the
                // same index.
                htmlText.Append(StringLookup.Lookup(-712976130 ^ -713003312));
                htmlText.Append(StringLookup.Lookup(1993872155 << 4 ^ 1837608656) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(StringLookup.Lookup(52198636 ^ 52091918))) + StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
                htmlText.Append(StringLookup.Lookup(617303486 ^ 617348088));
                htmlText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5743843));
                // CompanyRecord[2] and pf[2] start the positional block. The sequence runs through
                // position 8 exactly as in the first layout.
                htmlText.Append(StringLookup.Lookup(617303486 ^ 617429960) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[2])) + StringLookup.Lookup(-1215782223 >> 6 ^ -18966648));
                htmlText.Append(StringLookup.Lookup(297802909 ^ 298222369) + PersianDateHelper.FormatNumberByLanguage(pf[2]) + StringLookup.Lookup(-464532813 << 5 ^ -1980112030));
                htmlText.Append(StringLookup.Lookup(1993872155 << 4 ^ 1837601174) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[3])) + StringLookup.Lookup(-677408946 ^ -677430708));
                htmlText.Append(StringLookup.Lookup(1512805774 ^ -1417012731 ^ -240701523) + PersianDateHelper.FormatNumberByLanguage(pf[3]) + StringLookup.Lookup(-1338806415 ^ -1338779021));
                htmlText.Append(StringLookup.Lookup(1816610964 ^ 1816258738) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[4])) + StringLookup.Lookup(-1744126110 ^ -1744172448));
                htmlText.Append(StringLookup.Lookup(-1506937551 ^ -1507109609) + PersianDateHelper.FormatNumberByLanguage(pf[4]) + StringLookup.Lookup(-1939163508 ^ -1939209330));
                htmlText.Append(StringLookup.Lookup(1030190469 ^ 1030210499));
                htmlText.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918914534));
                htmlText.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501751866) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[5])) + StringLookup.Lookup(617303486 ^ 617347260));
                htmlText.Append(StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224126567) + PersianDateHelper.FormatNumberByLanguage(pf[5]) + StringLookup.Lookup(385232044 ^ 385259950));
                htmlText.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039109110) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[6])) + StringLookup.Lookup(2018995296 ^ 2019023202));
                htmlText.Append(StringLookup.Lookup(203870157 ^ 700887497 ^ 635887138) + PersianDateHelper.FormatNumberByLanguage(pf[6]) + StringLookup.Lookup(2018995296 ^ 2019023202));
                htmlText.Append(StringLookup.Lookup(1629920559 ^ 1629502729) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[7])) + StringLookup.Lookup(-2003487257 ^ -2003468059));
                htmlText.Append(StringLookup.Lookup(-1155856046 >> 2 ^ -289381774) + PersianDateHelper.FormatNumberByLanguage(pf[7]) + StringLookup.Lookup(-1718308644 ^ -1718352418));
                htmlText.Append(StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511693275));
                htmlText.Append(StringLookup.Lookup(-1594088424 ^ -1594060234));
                htmlText.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092927704) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[8])) + StringLookup.Lookup(601326409 ^ 601306699));
                // pf[8] closes the positional block in this layout. The group fragment that
                // follows ends the whole party section before the column header starts.
                htmlText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5354165) + PersianDateHelper.FormatNumberByLanguage(pf[8]) + StringLookup.Lookup(395924449 ^ 395962083));
                htmlText.Append(StringLookup.Lookup(-578667607 ^ -578646545));
            }
            #region ردیف هدر
            // hiddenColumns starts at 1 and gains one for each optional column that will not be
            // shown, or two for the mode-specific column pair. The count is later spliced into the
            // cells of the four columns that are never hidden. For example, with FactorRow and
            // FactorUnit not equal to 2, every other flag equal to 2, FactorRasmi 2 and
            // IsHolidayName false for pf[17] and pf[20], the result is 1 + 1 + 1 = 3.
            int hiddenColumns = 1;
            if (displayData.FactorRow != 2)
            {
                hiddenColumns++;
            }
            if (displayData.FactorProductCode != 2)
            {
                hiddenColumns++;
            }
            if (displayData.FactorCount != 2)
            {
                hiddenColumns++;
            }
            if (displayData.FactorUnit != 2)
            {
                hiddenColumns++;
            }
            if (displayData.FactorAmountFi != 2)
            {
                hiddenColumns++;
            }
            // && binds tighter than ||, so this adds one when FactorStartTime is not 2, or when
            // IsHolidayName is true for both pf[17] and pf[20]. The header and body tests for that
            // column are the exact negation of this one, so they show the column precisely when it
            // is not counted here.
            if (displayData.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(pf[17]) && PersianDateHelper.IsHolidayName(pf[20]))
            {
                hiddenColumns++;
            }
            // The tax column is counted as hidden when FactorServiceFi is not 2 or IsHolidayName
            // is true for pf[20]. The same pf[20] test gates its header cell, its row cells and
            // its footer cell.
            if (displayData.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(pf[20]))
            {
                hiddenColumns++;
            }
            // Only FactorRasmi values 2, 3 and 4 contribute here; any other value adds nothing.
            // Each mode has one flag, and a hidden column adds two: the flag is FactorEndTime for
            // mode 2, DiscountUnit for mode 3 and ShopPrice for mode 4. All three also count the
            // column as hidden when IsHolidayName is true for pf[17].
            if (Utils.DisplayData.FactorRasmi == 2)
            {
                if (displayData.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                {
                    hiddenColumns += 2;
                }
            }
            else if (Utils.DisplayData.FactorRasmi == 3)
            {
                if (displayData.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                {
                    hiddenColumns += 2;
                }
            }
            else if (Utils.DisplayData.FactorRasmi == 4)
            {
                if (displayData.ShopPrice != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                {
                    hiddenColumns += 2;
                }
            }
            // This opens the header row. Every cell below is appended in the order of
            // columnsListPrint, so that list sets the column order. A name that matches none of
            // the branches adds no cell.
            htmlText.Append(StringLookup.Lookup(2024106954 ^ 2024136164));
            // Column names are compared with string ==, an ordinal test, against looked-up values.
            // The branches form an else-if chain, so a name is handled by the first branch it
            // matches.
            foreach (string columnName in columnsListPrint)
            {
                if (columnName == StringLookup.Lookup(601326409 ^ 601340679))
                {
                    // The cell is shown only when FactorRow is 2. This is the counterpart of the
                    // first increment to hiddenColumns.
                    if (displayData.FactorRow == 2)
                    {
                        htmlText.Append(StringLookup.Lookup(-1594088424 ^ -1594186734) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(-1685063782 ^ -1685110120));
                    }
                }
                else if (columnName == StringLookup.Lookup(~-1750034660 ^ 1750028473))
                {
                    if (displayData.FactorProductCode == 2)
                    {
                        htmlText.Append(StringLookup.Lookup(203870157 ^ 700887497 ^ 635895362) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(-1444579062 << 3 ^ 1328250194));
                    }
                }
                else if (columnName == StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866787088) ||
                        columnName == StringLookup.Lookup(2128312169 ^ 2128478135) ||
                        columnName == StringLookup.Lookup(1394794025 ^ 1394721551) ||
                        columnName == StringLookup.Lookup(1982050530 ^ 1982040960))
                {
                    htmlText.Append(StringLookup.Lookup(-1527830779 ^ -1528189181) + hiddenColumns.ToString() + StringLookup.Lookup(-1823654912 ^ -1823779504) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(-1211302887 ^ -1211348709));
                }
                else if (columnName == StringLookup.Lookup(1559098692 ^ 1559088424) || columnName == StringLookup.Lookup(1642317394 << 4 ^ 507272872))
                {
                    if (displayData.FactorCount == 2)
                    {
                        htmlText.Append(StringLookup.Lookup(2018995296 ^ 2018575722) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(1381404704 ^ 1381377314));
                    }
                }
                else if (columnName == StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336420897))
                {
                    if (displayData.FactorUnit == 2)
                    {
                        htmlText.Append(StringLookup.Lookup(-182606229 >> 5 ^ -5340103) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(322992122 << 5 ^ 1745766978));
                    }
                }
                else if (columnName == StringLookup.Lookup(-2000289735 ^ -2000275265))
                {
                    if (displayData.FactorAmountFi == 2)
                    {
                        htmlText.Append(StringLookup.Lookup(322992122 << 5 ^ 1745393226) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(-1338806415 ^ -1338779021));
                    }
                }
                else if (columnName == StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364867430))
                {
                    // By De Morgan's law this condition is the negation of the start-time test
                    // used for hiddenColumns. The column is shown exactly when it is not counted
                    // as hidden.
                    if (displayData.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(pf[17]) || !PersianDateHelper.IsHolidayName(pf[20])))
                    {
                        htmlText.Append(StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1365010620) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(1557644860 >> 4 ^ 97372513));
                    }
                }
                else
                {
                    // For mode 2, two names share the FactorEndTime test. The continue is needed
                    // because the next statement starts a fresh if chain rather than an else-if.
                    // Without it, such a name would also be compared against that chain, including
                    // TaxText and the currency name.
                    if ((columnName == StringLookup.Lookup(-710394759 >> 1 ^ -355195170) || columnName == StringLookup.Lookup(419326159 ^ 419320683)) && Utils.DisplayData.FactorRasmi == 2)
                    {
                        if (displayData.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(unchecked(-(852083578)) ^ -852470388) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364898996));
                        }
                        continue;
                    }
                    // This name is handled only in mode 3, under DiscountUnit and pf[17]. In other
                    // modes it falls through to the remaining tests in this chain.
                    if (columnName == StringLookup.Lookup(435620426 ^ 435630806) && Utils.DisplayData.FactorRasmi == 3)
                    {
                        if (displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501754694) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477491761));
                        }
                    }
                    else if (columnName == StringLookup.Lookup(-1892573510 << 3 ^ 2039270756) && Utils.DisplayData.FactorRasmi == 4)
                    {
                        if (displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(-23804674 ^ -23941644) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(-416880767 ^ -416918909));
                        }
                    }
                    else if (columnName == StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488522991))
                    {
                        if (Utils.DisplayData.FactorRasmi == 2)
                        {
                            if (displayData.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                            {
                                htmlText.Append(StringLookup.Lookup(1328762817 ^ 1328883403) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(-1629534323 ^ -1629490545));
                            }
                        }
                        else if (Utils.DisplayData.FactorRasmi == 3)
                        {
                            if (displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                            {
                                htmlText.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19379328) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(1906049854 ^ 1906095676));
                            }
                        }
                        else if (Utils.DisplayData.FactorRasmi == 4 && displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(-611853266 ^ -612256476) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438869));
                        }
                    }
                    else if (columnName == Utils.DisplayData.TaxText)
                    {
                        if (displayData.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(pf[20]))
                        {
                            htmlText.Append(StringLookup.Lookup(1030190469 ^ 1029774479) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(-611853266 ^ -611882708));
                        }
                    }
                    else if (columnName == StringLookup.Lookup(-2000289735 ^ -2000275155) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(654629713 >> 3 ^ 81833212))
                    {
                        htmlText.Append(StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866643508) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(columnName)) + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727279566));
                    }
                }
            }
            // This closes the header row. The next fragment opens the body, which repeats the same
            // column decisions for each data row.
            htmlText.Append(StringLookup.Lookup(-1939163508 ^ -1939210038));
            #endregion
            #region متن فاکتور
            htmlText.Append(StringLookup.Lookup(87305422 ^ 365649417 ^ 284761067));
            // An empty dataRows list produces no body rows. dataRows[0] is only read inside this
            // loop, so an empty list does not reach it.
            for (int i = 0; i < dataRows.Count; i++)
            {
                htmlText.Append(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644565150));
                // Every row is walked up to the length of dataRows[0], and columnsListPrint[j] is
                // used to choose each cell. Each row and columnsListPrint therefore need at least
                // that many entries, or the indexing throws.
                for (int j = 0; j < dataRows[0].Length; j++)
                {
                    // Each branch applies the same flag and IsHolidayName test as its counterpart
                    // in the header loop, but formats the cell value with fonts[4] instead of
                    // fonts[3].
                    if (columnsListPrint[j] == StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608643899))
                    {
                        if (displayData.FactorRow == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(-1155856046 >> 2 ^ -289359312) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(-1744126110 ^ -1744172448));
                        }
                    }
                    else if (columnsListPrint[j] == StringLookup.Lookup(-1923038351 >> 4 ^ -120179603))
                    {
                        if (displayData.FactorProductCode == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(1816610964 ^ 1816211696) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(654629713 >> 3 ^ 81800808));
                        }
                    }
                    else if (columnsListPrint[j] == StringLookup.Lookup(395924449 ^ 395930575) ||
                            columnsListPrint[j] == StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608992171) ||
                            columnsListPrint[j] == StringLookup.Lookup(361801021 ^ 362002459) ||
                            columnsListPrint[j] == StringLookup.Lookup(-182606229 >> 5 ^ -5712303))
                    {
                        // This matches the four always-shown header cells: the same hiddenColumns
                        // value is spliced into each data cell of those columns.
                        htmlText.Append(StringLookup.Lookup(1764068568 ^ 1763902686) + hiddenColumns.ToString() + StringLookup.Lookup(~-1751100720 ^ 1751062579) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(247497120 ^ 475656477 ^ 312067519));
                    }
                    else if (columnsListPrint[j] == StringLookup.Lookup(1973879806 ^ 1973894034) || columnsListPrint[j] == StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224215635))
                    {
                        if (displayData.FactorCount == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(-233643148 ^ -233530608) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(559193677 ^ 559164239));
                        }
                    }
                    else if (columnsListPrint[j] == StringLookup.Lookup(-1594088424 ^ -1594090398))
                    {
                        if (displayData.FactorUnit == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(-1939163508 ^ -1939026200) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(-712976130 ^ -713003524));
                        }
                    }
                    else if (columnsListPrint[j] == StringLookup.Lookup(-1699505938 ^ -1699504024))
                    {
                        if (displayData.FactorAmountFi == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501750312) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(-1449884748 >> 2 ^ -362441233));
                        }
                    }
                    else if (columnsListPrint[j] == StringLookup.Lookup(-2126235505 ^ -2126249889))
                    {
                        // This is the same negated start-time condition as in the header. When
                        // FactorStartTime is 2, the cell drops out only if IsHolidayName is true
                        // for both pf[17] and pf[20].
                        if (displayData.FactorStartTime == 2 && (!PersianDateHelper.IsHolidayName(pf[17]) || !PersianDateHelper.IsHolidayName(pf[20])))
                        {
                            htmlText.Append(StringLookup.Lookup(-1685063782 ^ -1685483522) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(2129416022 ^ 2129459796));
                        }
                    }
                    else
                    {
                        // This continue has the same role as the one in the header loop. It stops
                        // a mode 2 column from being tested again by the separate if chain that
                        // follows.
                        if ((columnsListPrint[j] == StringLookup.Lookup(-710394759 >> 1 ^ -355195170) || columnsListPrint[j] == StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477456535)) && Utils.DisplayData.FactorRasmi == 2)
                        {
                            if (displayData.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                            {
                                htmlText.Append(StringLookup.Lookup(159332225 ^ 158945253) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(-1527830779 ^ -1527803385));
                            }
                            continue;
                        }
                        if (columnsListPrint[j] == StringLookup.Lookup(1993872155 << 4 ^ 1837173036) && Utils.DisplayData.FactorRasmi == 3)
                        {
                            if (displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                            {
                                htmlText.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092931270) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(~290223424 ^ -290242627));
                            }
                        }
                        else if (columnsListPrint[j] == StringLookup.Lookup(1557644860 >> 4 ^ 97338583) && Utils.DisplayData.FactorRasmi == 4)
                        {
                            if (displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                            {
                                htmlText.Append(StringLookup.Lookup(52198636 ^ 52036744) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(617303486 ^ 617347260));
                            }
                        }
                        else if (columnsListPrint[j] == StringLookup.Lookup(203870157 ^ 700887497 ^ 635455220))
                        {
                            // The row version of the mode-dependent column. It uses FactorEndTime,
                            // DiscountUnit or ShopPrice according to FactorRasmi, each together
                            // with pf[17].
                            if (Utils.DisplayData.FactorRasmi == 2)
                            {
                                if (displayData.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                                {
                                    htmlText.Append(StringLookup.Lookup(-23804674 ^ -23937894) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(1764068568 ^ 1764047322));
                                }
                            }
                            else if (Utils.DisplayData.FactorRasmi == 3)
                            {
                                if (displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                                {
                                    htmlText.Append(StringLookup.Lookup(-1629534323 ^ -1629929495) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(-1798085353 ^ -1798057963));
                                }
                            }
                            else if (Utils.DisplayData.FactorRasmi == 4 && displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                            {
                                htmlText.Append(StringLookup.Lookup(1381404704 ^ 1381034052) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(1328762817 ^ 1328806595));
                            }
                        }
                        else if (columnsListPrint[j] == Utils.DisplayData.TaxText)
                        {
                            if (displayData.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(pf[20]))
                            {
                                htmlText.Append(StringLookup.Lookup(1230958206 << 1 ^ -1833196392) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991237));
                            }
                        }
                        else if (columnsListPrint[j] == StringLookup.Lookup(1968023757 << 3 ^ -1435664516) + ValdaLor.Controls.CurrencyLabel.Currency + StringLookup.Lookup(2122859666 >> 4 ^ 132690911))
                        {
                            htmlText.Append(StringLookup.Lookup(619731841 ^ 620110821) + FormatFontText(fonts[4], PersianDateHelper.FormatNumberByLanguage(dataRows[i][j])) + StringLookup.Lookup(-1211302887 ^ -1211348709));
                        }
                    }
                }
                // This closes one data row. A row whose columns all failed their tests still
                // produces an empty row pair.
                htmlText.Append(StringLookup.Lookup(-1718308644 ^ -1718352230));
            }
            #endregion
            #region ردیف فوتر فاکتور
            // The flag is set when any value of the totals row would be shown: pf[10], pf[11], the
            // pf[15] cell, the pf[20] cell, or the mode's pf[17] or pf[19] cells. The start-time
            // value pf[16] is not among these conditions. When none applies, the whole totals row,
            // including pf[9], is skipped.
            bool OpenTD_hifen = false;
            if (!PersianDateHelper.IsHolidayName(pf[10]))
            {
                OpenTD_hifen = true;
            }
            if (!PersianDateHelper.IsHolidayName(pf[11]))
            {
                OpenTD_hifen = true;
            }
            // This three-part test (FactorCount and FactorDuration both 2, and IsHolidayName false
            // for pf[15]) appears again below, negated, to choose how x is counted and whether the
            // pf[15] cell is written.
            if (displayData.FactorCount == 2 && displayData.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(pf[15]))
            {
                OpenTD_hifen = true;
            }
            if (displayData.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(pf[20]))
            {
                OpenTD_hifen = true;
            }
            if (Utils.DisplayData.FactorRasmi == 2)
            {
                if (displayData.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                {
                    OpenTD_hifen = true;
                }
            }
            else if (Utils.DisplayData.FactorRasmi == 3)
            {
                if (displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                {
                    OpenTD_hifen = true;
                }
            }
            else if (Utils.DisplayData.FactorRasmi == 4)
            {
                if (displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                {
                    OpenTD_hifen = true;
                }
            }
            // x is the width given to the leading CompanyRecord[9] cell, so that the following
            // value cells line up under their columns. It starts at 3, and branches add to it
            // depending on which columns are hidden.
            if (OpenTD_hifen)
            {
                int x = 3;
                // When the pf[15] cell will not be written, a fixed amount is added per mode: 3
                // for mode 2 and 4 for modes 3 and 4. For example, mode 3 with start time and tax
                // shown and the discount hidden gives 3 + 4 + 1 = 8 after the later mode test.
                if (displayData.FactorCount != 2 || displayData.FactorDuration != 2 || PersianDateHelper.IsHolidayName(pf[15]))
                {
                    if (Utils.DisplayData.FactorRasmi == 2)
                    {
                        x += 3;
                    }
                    else if (Utils.DisplayData.FactorRasmi == 3)
                    {
                        x += 4;
                    }
                    else if (Utils.DisplayData.FactorRasmi == 4)
                    {
                        x += 4;
                    }
                }
                else
                {
                    // When the pf[15] cell is written, x grows by one for each hidden unit or unit
                    // price column, since the filler written after pf[15] covers only the shown
                    // ones.
                    if (displayData.FactorUnit != 2)
                    {
                        x++;
                    }
                    if (displayData.FactorAmountFi != 2)
                    {
                        x++;
                    }
                    if (Utils.DisplayData.FactorRasmi == 3)
                    {
                        // As in the column count, the discount column follows pf[17].
                        if (displayData.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            // In modes 3 and 4, a hidden discount or shop price column adds one
                            // here and one again in the mode test further down. That makes two in
                            // this path, like the +2 the mode 2 column gets.
                            x++;
                        }
                    }
                    else if (Utils.DisplayData.FactorRasmi == 4)
                    {
                        if (displayData.ShopPrice != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            x++;
                        }
                    }
                }

                // The start-time test uses the same precedence as the one for hiddenColumns:
                // hidden when FactorStartTime is not 2, or when IsHolidayName is true for both
                // pf[17] and pf[20].
                if (displayData.FactorStartTime != 2 || PersianDateHelper.IsHolidayName(pf[17]) && PersianDateHelper.IsHolidayName(pf[20]))
                {
                    x++;
                }
                if (displayData.FactorServiceFi != 2 || PersianDateHelper.IsHolidayName(pf[20]))
                {
                    x++;
                }
                // The mode 2 pair adds 2 because it has two footer cells, pf[17] and pf[19], when
                // shown. Modes 3 and 4 add 1 here because they have only the pf[19] cell. Worked
                // case: mode 2 with every flag 2 and no IsHolidayName hits leaves x at 3.
                if (Utils.DisplayData.FactorRasmi == 2)
                {
                    if (displayData.FactorEndTime != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                    {
                        x += 2;
                    }
                }
                else if (Utils.DisplayData.FactorRasmi == 3)
                {
                    if (displayData.DiscountUnit != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                    {
                        x++;
                    }
                }
                else if (Utils.DisplayData.FactorRasmi == 4)
                {
                    if (displayData.ShopPrice != 2 || PersianDateHelper.IsHolidayName(pf[17]))
                    {
                        x++;
                    }
                }
                htmlText.Append(StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918914534));
                // CompanyRecord[9] is printed with fonts[3] but, unlike most captions, without
                // FormatNumberByLanguage. x goes between the two fragments around it, so its value
                // directly shapes this cell.
                htmlText.Append(StringLookup.Lookup(-1923038351 >> 4 ^ -120552399) + x.ToString() + StringLookup.Lookup(1642317394 << 4 ^ 507120752) + FormatFontText(fonts[3], CompanyRecord[9]) + StringLookup.Lookup(876662852 ^ 876635462));
                if (displayData.FactorCount == 2 && displayData.FactorDuration == 2 && !PersianDateHelper.IsHolidayName(pf[15]))
                {
                    // Footer values go through FormatNumberForDisplaySlash rather than
                    // FormatNumberByLanguage. The pf[15] cell appears under the same three-part
                    // test that selected the x path above.
                    htmlText.Append(StringLookup.Lookup(1328762817 ^ 1328883403) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[15])) + StringLookup.Lookup(unchecked(-(-1488533023)) ^ 1488552733));
                    if (Utils.DisplayData.FactorRasmi == 2)
                    {
                        // The mode 2 filler: one fragment when both unit and unit price are shown,
                        // another when exactly one is, and none when neither is. This matches the
                        // columns x left out in this path.
                        if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(1663411617 ^ 1663249569));
                        }
                        else if (displayData.FactorUnit == 2 || displayData.FactorAmountFi == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651583181));
                        }
                    }
                    else if (Utils.DisplayData.FactorRasmi == 3)
                    {
                        // Mode 3 picks a filler by how many of unit, unit price and discount are
                        // shown: all three, any two, or one. The discount counts as shown only
                        // when IsHolidayName is false for pf[17] in the first two tests, but in
                        // the one-column test the pf[17] check is absent.
                        if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 && displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501697340));
                        }
                        else if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 || displayData.FactorUnit == 2 && displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]) || displayData.FactorAmountFi == 2 && displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224129243));
                        }
                        else if (displayData.FactorUnit == 2 || displayData.FactorAmountFi == 2 || displayData.DiscountUnit == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(-1527830779 ^ -1528189375));
                        }
                    }
                    else if (Utils.DisplayData.FactorRasmi == 4)
                    {
                        // Mode 4 repeats the mode 3 pattern with ShopPrice in place of
                        // DiscountUnit, including the one-column branch that has no pf[17] test.
                        if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 && displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(-1215782223 >> 6 ^ -19354630));
                        }
                        else if (displayData.FactorUnit == 2 && displayData.FactorAmountFi == 2 || displayData.FactorUnit == 2 && displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]) || displayData.FactorAmountFi == 2 && displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                        {
                            htmlText.Append(StringLookup.Lookup(1995763990 ^ 1995601942));
                        }
                        else if (displayData.FactorUnit == 2 || displayData.FactorAmountFi == 2 || displayData.ShopPrice == 2)
                        {
                            htmlText.Append(StringLookup.Lookup(-1506937551 ^ -1507099531));
                        }
                    }
                }
                // pf[16] is written under the same rule as the start-time column: FactorStartTime
                // is 2, and IsHolidayName is false for at least one of pf[17] and pf[20].
                if (displayData.FactorStartTime == 2)
                {
                    if (!PersianDateHelper.IsHolidayName(pf[17]) || !PersianDateHelper.IsHolidayName(pf[20]))
                    {
                        htmlText.Append(StringLookup.Lookup(-1744126110 ^ -1743989144) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[16])) + StringLookup.Lookup(1968023757 << 3 ^ -1435634838));
                    }
                }
                // Mode 2 writes two cells, pf[17] then pf[19]. Modes 3 and 4 write only pf[19],
                // each under its own flag and the pf[17] test. This is why the earlier x counts
                // add 2 for mode 2 but 1 for the others.
                if (Utils.DisplayData.FactorRasmi == 2)
                {
                    if (displayData.FactorEndTime == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                    {
                        htmlText.Append(StringLookup.Lookup(-1629534323 ^ -1629933945) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[17])) + StringLookup.Lookup(~-1751100720 ^ 1751062573));
                        htmlText.Append(StringLookup.Lookup(52198636 ^ 52041190) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[19])) + StringLookup.Lookup(1046447736 ^ 1046426490));
                    }
                }
                else if (Utils.DisplayData.FactorRasmi == 3)
                {
                    if (displayData.DiscountUnit == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                    {
                        htmlText.Append(StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092935596) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[19])) + StringLookup.Lookup(395924449 ^ 395962083));
                    }
                }
                else if (Utils.DisplayData.FactorRasmi == 4)
                {
                    if (displayData.ShopPrice == 2 && !PersianDateHelper.IsHolidayName(pf[17]))
                    {
                        htmlText.Append(StringLookup.Lookup(-1527830779 ^ -1528214001) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[19])) + StringLookup.Lookup(-2099190044 ^ -2099227674));
                    }
                }
                // The tax total pf[20] is written under FactorServiceFi and pf[20], the same rule
                // as its column.
                if (displayData.FactorServiceFi == 2 && !PersianDateHelper.IsHolidayName(pf[20]))
                {
                    htmlText.Append(StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644219834) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[20])) + StringLookup.Lookup(322992122 << 5 ^ 1745766978));
                }
                // pf[9] is appended whenever the totals row is written, as the last cell before
                // the row closes.
                htmlText.Append(StringLookup.Lookup(-187324359 << 1 ^ -374523528) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(pf[9])) + StringLookup.Lookup(-710394759 >> 1 ^ -355161282));
                htmlText.Append(StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320991041));
            }
            // Each of these rows appears when IsHolidayName is false for its pf value. The caption
            // goes through FormatFontText, and the value is only formatted, not wrapped in a font.
            if (!PersianDateHelper.IsHolidayName(pf[10]))
            {
                htmlText.Append(StringLookup.Lookup(~290223424 ^ -290127093) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(CompanyRecord[10])) + StringLookup.Lookup(-1772053787 ^ -1771695909) + PersianDateHelper.FormatNumberForDisplaySlash(pf[10]) + StringLookup.Lookup(2018995296 ^ 2019023478));
            }
            if (!PersianDateHelper.IsHolidayName(pf[11]))
            {
                htmlText.Append(StringLookup.Lookup(-1537429757 >> 1 ^ -769073611) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(CompanyRecord[11])) + StringLookup.Lookup(1046447736 ^ 1046023238) + PersianDateHelper.FormatNumberForDisplaySlash(pf[11]) + StringLookup.Lookup(-1923038351 >> 4 ^ -120145375));
            }
            // The CompanyRecord[12] and pf[12] row has no flag, so it is written on every call.
            // Both parts are wrapped with fonts[3].
            htmlText.Append(StringLookup.Lookup(1993872155 << 4 ^ 1837611776) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[12])) + StringLookup.Lookup(-1444579062 << 3 ^ 1328366244) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(pf[12])) + StringLookup.Lookup(-450559235 >> 2 ^ -112593239));
            // The FactorAmountLetter setting (value 2) adds the CompanyRecord[13] and pf[13] row.
            // The value is not wrapped in a font here.
            if (displayData.FactorAmountLetter == 2)
            {
                htmlText.Append(StringLookup.Lookup(-710394759 >> 1 ^ -355298020) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[13])) + StringLookup.Lookup(-627983815 >> 2 ^ -157006118) + PersianDateHelper.FormatNumberByLanguage(pf[13]) + StringLookup.Lookup(87305422 ^ 365649417 ^ 285197521));
            }
            // This row needs ShowYourProfit to be 2 and IsHolidayName to be false for pf[18]. Its
            // caption uses FormatNumberForDisplaySlash while the value uses
            // FormatNumberByLanguage, the reverse of the footer cells.
            if (displayData.ShowYourProfit == 2 && !PersianDateHelper.IsHolidayName(pf[18]))
            {
                htmlText.Append(StringLookup.Lookup(1381404704 ^ 1380981140) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberForDisplaySlash(CompanyRecord[18])) + StringLookup.Lookup(-1537429757 >> 1 ^ -769073729) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(pf[18])) + StringLookup.Lookup(-995025195 >> 2 ^ -248712797));
            }
            // SignText is inserted unchanged at this point, after the totals and before the
            // debtor, description and signature parts.
            htmlText.Append(SignText);
            // Position 22 is only reached when CompanyRecord has more than 22 entries. The check
            // is on CompanyRecord alone; pf is indexed at the same positions inside.
            if (CompanyRecord.Count > 22)
            {
                // The CompanyRecord[22] and pf[22] row appears when FactorDebtor is 2. Both parts
                // are wrapped with fonts[3].
                if (displayData.FactorDebtor == 2)
                {
                    htmlText.Append(StringLookup.Lookup(2100587739 ^ 2100487787) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[22])) + StringLookup.Lookup(-632566290 ^ -632469734) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(pf[22])) + StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105948309));
                }
                // When both debtor flags are on, the amount in words uses index 23, where the
                // record reaches it. When only the letter flag is on, it falls back to the index 22
                // caption and value instead.
                if (displayData.FactorDebtor == 2 && displayData.FactorDebtorLetter == 2)
                {
                    if (CompanyRecord.Count > 23)
                        htmlText.Append(StringLookup.Lookup(-1798085353 ^ -1797919177) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[23])) + StringLookup.Lookup(-1444579062 << 3 ^ 1328275460) + PersianDateHelper.FormatNumberByLanguage(pf[23]) + StringLookup.Lookup(159332225 ^ 159351191));
                }
                else if (displayData.FactorDebtorLetter == 2)
                {
                    htmlText.Append(StringLookup.Lookup(-627983815 >> 2 ^ -157096530) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[22])) + StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501869080) + PersianDateHelper.FormatNumberByLanguage(pf[22]) + StringLookup.Lookup(-2003487257 ^ -2003467279));
                }
            }
            // The description row needs FactorDesc to be 2 and a non-empty pf[14]. One looked-up
            // substring in pf[14] is replaced by another before the text is formatted.
            if (displayData.FactorDesc == 2 && pf[14] != "")
            {
                htmlText.Append(StringLookup.Lookup(-464532813 << 5 ^ -1979720444) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[14])) + StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741649760) +
                                PersianDateHelper.FormatNumberByLanguage(pf[14].Replace(StringLookup.Lookup(-1211302887 ^ -1211333345), StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651971265))) + StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281247));
            }
            // SignDescList is read at index 1, so it must hold at least two entries. The
            // description is printed only when DescEnable is set and Desc is not empty, after the
            // same kind of Replace as pf[14].
            if (displayData.SignDescList[1].DescEnable && displayData.SignDescList[1].Desc != "")
            {
                htmlText.Append(StringLookup.Lookup(-2003487257 ^ -2003583357) + PersianDateHelper.FormatNumberByLanguage(displayData.SignDescList[1].Desc.Replace(StringLookup.Lookup(unchecked(-1034493920 - -704897560) ^ -329598146), StringLookup.Lookup(-23804674 ^ -23825994))) + StringLookup.Lookup(654629713 >> 3 ^ 81800572));
            }
            // The TpUID setting (value 2) together with a non-empty pf[21] adds the
            // CompanyRecord[21] and pf[21] row, the last note row before the signatures.
            if (displayData.TpUID == 2 && pf[21] != "")
            {
                htmlText.Append(StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224129727) + FormatFontText(fonts[3], PersianDateHelper.FormatNumberByLanguage(CompanyRecord[21])) + StringLookup.Lookup(unchecked(-(-725377512)) ^ 725371324) + PersianDateHelper.FormatNumberByLanguage(pf[21]) + StringLookup.Lookup(~-280075468 ^ 280046301));
            }
            #endregion
            #region امضای فاکتور
            // The signature block depends only on SignDescList[1]. When SignEnable is false,
            // nothing is added here, but the closing fragment after the block is still appended.
            if (displayData.SignDescList[1].SignEnable)
            {
                // signOfficer starts as a fixed looked-up fragment. When SignDigitalEnable is set,
                // it is replaced by text built around AppSetup.ExecutableDirectory, so the output
                // then depends on where the program runs from.
                string signOfficer = StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382141951);
                if (displayData.SignDescList[1].SignDigitalEnable)
                {
                    signOfficer = StringLookup.Lookup(-1535538110 ^ -1535122696) + AppShell.AppSetup.ExecutableDirectory + StringLookup.Lookup(~290223424 ^ -290127513);
                }
                // A second Direction test, with its own looked-up value, chooses where signOfficer
                // sits. In this branch it follows Sign1 for every count. In the else branch it
                // follows Sign1 for count 1 and Sign2 for counts 2 to 4.
                if (Direction.Contains(StringLookup.Lookup(-712509263 >> 1 ^ -356159406)))
                {
                    // SignCount selects 1 to 4 signature captions. Any other value adds no
                    // signature cells. Counts 3 and 4 use two appends, the second holding Sign3,
                    // or Sign3 and Sign4.
                    if (displayData.SignDescList[1].SignCount == 1)
                    {
                        htmlText.Append(StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477870885) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(-1444579062 << 3 ^ 1328250136) + signOfficer + StringLookup.Lookup(1394794025 ^ 1394889459));
                    }
                    else if (displayData.SignDescList[1].SignCount == 2)
                    {
                        htmlText.Append(StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694350999) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571564715) + signOfficer + StringLookup.Lookup(1973879806 ^ 1973521870) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign2) + StringLookup.Lookup(529422181 ^ 26754362 ^ 504371401));
                    }
                    else if (displayData.SignDescList[1].SignCount == 3)
                    {
                        htmlText.Append(StringLookup.Lookup(unchecked(-388736297 - -1480001557) ^ 1091432186) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(-846930342 << 2 ^ 907267104) + signOfficer + StringLookup.Lookup(-1699505938 ^ -1699408162) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign2) + StringLookup.Lookup(2046756000 >> 6 ^ 31559300));
                        htmlText.Append(StringLookup.Lookup(-2000289735 ^ -2000647121) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign3) + StringLookup.Lookup(756291079 >> 1 ^ 378307649));
                    }
                    else if (displayData.SignDescList[1].SignCount == 4)
                    {
                        htmlText.Append(StringLookup.Lookup(247497120 ^ 475656477 ^ 312474795) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(559193677 ^ 559164165) + signOfficer + StringLookup.Lookup(-1048495741 ^ -1048070221) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign2) + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727687258));
                        htmlText.Append(StringLookup.Lookup(-23804674 ^ -23967512) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign3) + StringLookup.Lookup(1993872155 << 4 ^ 1837605240) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign4) + StringLookup.Lookup(-1444579062 << 3 ^ 1328396998));
                    }
                }
                else
                {
                    // The else layout lists Sign1 and Sign2 before signOfficer, so for counts
                    // above 1 it appears after the second caption rather than the first.
                    if (displayData.SignDescList[1].SignCount == 1)
                    {
                        htmlText.Append(StringLookup.Lookup(-712976130 ^ -712616728) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(297802909 ^ 297839061) + signOfficer + StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382100391));
                    }
                    else if (displayData.SignDescList[1].SignCount == 2)
                    {
                        htmlText.Append(StringLookup.Lookup(-1744126110 ^ -1744030860) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651585345) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign2) + StringLookup.Lookup(1906049854 ^ 1906095734) + signOfficer + StringLookup.Lookup(-1744126110 ^ -1744172684));
                    }
                    else if (displayData.SignDescList[1].SignCount == 3)
                    {
                        htmlText.Append(StringLookup.Lookup(-464532813 << 5 ^ -1979721098) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(1906049854 ^ 1905955830) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign2) + StringLookup.Lookup(500780590 ^ 943413214 ^ 635612344) + signOfficer + StringLookup.Lookup(-1449884748 >> 2 ^ -362440965));
                        htmlText.Append(StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224130509) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign3) + StringLookup.Lookup(-1048495741 ^ -1048070463));
                    }
                    else if (displayData.SignDescList[1].SignCount == 4)
                    {
                        htmlText.Append(StringLookup.Lookup(1629920559 ^ 1629491513) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign1) + StringLookup.Lookup(-(1608633717) ^ -1608998333) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign2) + StringLookup.Lookup(unchecked(-(-725377512)) ^ 725406880) + signOfficer + StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727278810));
                        htmlText.Append(StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089822852) + FormatFontText(fonts[3], displayData.SignDescList[1].Sign3) + StringLookup.Lookup(-1035863727 ^ -1035507303) +
                                        FormatFontText(fonts[3], displayData.SignDescList[1].Sign4) + StringLookup.Lookup(1497746464 ^ 1497611958));
                    }
                }
            }
            // This closing fragment is appended whether or not the signature block was written.
            htmlText.Append(StringLookup.Lookup(-1892573510 << 3 ^ 2039235504));
            #endregion
            #region فوتر دوم
            // These settings are compared with 3, not with 2 as the column flags are. The second
            // footer appears when either one is 3, with the phone part before the address part.
            if (displayData.Tel == 3 || displayData.Address == 3)
            {
                string txt = "";
                if (displayData.Tel == 3)
                {
                    // TelText is formatted with FormatNumberByLanguage and fonts[1], then followed
                    // by a separator fragment. AddressText below uses fonts[2] and no number
                    // formatting.
                    txt += FormatFontText(fonts[1], PersianDateHelper.FormatNumberByLanguage(displayData.TelText)) + StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753142);
                }
                if (displayData.Address == 3)
                {
                    txt += FormatFontText(fonts[2], displayData.AddressText) + StringLookup.Lookup(619731841 ^ 619769545);
                }
                htmlText.Append(StringLookup.Lookup(601326409 ^ 601306429));
                // txt holds whichever of the two parts were added. Since this block runs only when
                // at least one setting is 3, txt is never empty here.
                htmlText.Append(StringLookup.Lookup(1642317394 << 4 ^ 507180842) + txt + StringLookup.Lookup(-416880767 ^ -416918909));
                htmlText.Append(StringLookup.Lookup(-1912051834 ^ -1912024352));
            }
            // The PrintDate setting (value 2) adds a print date and time line. cl starts as one
            // looked-up value and switches to another when PrintDateColor is 1.
            if (displayData.PrintDate == 2)
            {
                string cl = StringLookup.Lookup(-677408946 ^ -677429592);
                if (displayData.PrintDateColor == 1)
                {
                    cl = StringLookup.Lookup(-1211302887 ^ -1211347439);
                }
                // BodyRecordsLines from BuildHeaderWithFactors is spliced in here next to cl. The
                // same value is passed to BuildFooterBlock at the end.
                htmlText.Append(StringLookup.Lookup(-1527830779 ^ -1528199571) + cl + StringLookup.Lookup(~22690189 ^ -22710270) + BodyRecordsLines + StringLookup.Lookup(-1048495741 ^ -1048475889));
                htmlText.Append(StringLookup.Lookup(-712976130 ^ -712606990));
                // The time comes from DateTime.Now formatted with a looked-up format string. The
                // date comes from FormatDateByLanguage(DateTime.Today). Both then go through
                // FormatNumberByLanguage.
                htmlText.Append(StringLookup.Lookup(1394794025 ^ 1394762003) + PersianDateHelper.FormatNumberByLanguage(DateTime.Now.ToString(StringLookup.Lookup(-1338806415 ^ -1338779095))) + StringLookup.Lookup(1370345698 >> 4 ^ 85615182) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(DateTime.Today)));
                htmlText.Append(StringLookup.Lookup(unchecked(-(-940260233)) ^ 940289931));
            }
            // BuildFooterBlock gets the same BodyRecordsLines as the header and the date line. Its
            // result is appended before the final closing fragment.
            htmlText.Append(BuildFooterBlock(BodyRecordsLines));
            htmlText.Append(StringLookup.Lookup(419326159 ^ 419364069));
            #endregion
            // The result is the concatenation of every fragment appended above, in order.
            return htmlText.ToString();
        }
    }
}
