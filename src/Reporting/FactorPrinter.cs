/*
 * Builds the HTML for a right-to-left printed invoice table and returns it as one string, taking
 * layout choices from the global display settings in Utils.DisplayData. BuildFactorHtml appends
 * parts in a fixed order: a header from ReceiptFormatter, a title row, a party block and a seller
 * block, a header row and data rows for the item grid, an optional totals row, note and debt rows,
 * signature rows, a contact row, a date row and a printer footer. Most markup fragments and all
 * column names come from StringTable lookups. The header loop and the data loop apply the same
 * column flags so that each cell stays under its heading. Many settings use the value 2 to mean
 * that a part is printed.
 */
using ValdaLor.Code;
using ValdaLor.Controls;
using ReceiptPrinting;
using AppShell;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using StringTable = ResourceLookup.StringTable;
using TextHelper = TextTools.TextHelper;

namespace Reporting
{
    internal partial class FactorPrinter : ReceiptFormatter
    {
        /// <summary>
        /// Nothing is kept between calls: the result depends only on the arguments and on
        /// Utils.DisplayData and CurrencyLabel.Currency at call time. labels and values are
        /// parallel lists read at fixed positions: 0–1 for the header, 2–8 for the party block, 9,
        /// 15–17, 19 and 20 for totals, 10–14 and 18 for note rows, and 21–23 for extra rows. If an
        /// index is read but is not in the list, ArgumentOutOfRangeException is thrown. columns
        /// names the grid columns by their text, and each array in rows holds one cell text per
        /// column.
        /// </summary>
        public static string BuildFactorHtml(string factorTitle, List<string> columns, List<string[]> rows, bool fullHeader, List<string> labels, List<string> values, string extraRows)
        {
            // Some key expressions below fall outside the int range, for example (-2046101138 +
            // -1502839636). Inside unchecked they wrap around instead of being rejected as
            // constant overflow at compile time.
            unchecked {
                // Most flags are read from this local. FactorRasmi and TaxText are read through
                // Utils.DisplayData again at each use, so the code assumes both refer to the same
                // settings during one call.
                ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
                // BuildFullHeader overwrites this through its out parameter. The date row and the
                // printer footer then reuse it, so both must come after the header call.
                string printerInfo = "";
                // BuildFullHeader's out argument replaces the array created here. The result must
                // hold at least five fonts: index 4 styles data cells, index 3 styles headings and
                // labels, index 1 the contact telephone and index 2 the contact address.
                System.Drawing.Font[] fonts = new System.Drawing.Font[5];
                StringBuilder html = new StringBuilder();
                // This call must come first because it supplies fonts and printerInfo for
                // everything that follows. It receives the first two label/value pairs, and its
                // output is added to the string before the table opens.
                html.Append(ReceiptFormatter.BuildFullHeader(fullHeader, out fonts, out printerInfo, labels[0], values[0], labels[1], values[1]));
                // This table is opened with the data-cell font, fonts[4], and stays open until the
                // end of the method. Every fragment appended in between becomes part of it.
                html.Append("<table dir=\"rtl\" " +
                    ReceiptFormatter.BuildFontSpec(fonts[4]) +
                    " cellspacing=\"1\"  border=\"1\" width=\"100%\" >");
                // Title row: the title text is encoded and wrapped in the heading font, with fixed
                // StringTable fragments before and after it.
                html.Append("<tr dir=\"rtl\">");
                html.Append(StringTable.Get((-2046101138 + -1502839636) ^ 746055176));
                html.Append(StringTable.Get(640669229 ^ 640256783) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(factorTitle)) + StringTable.Get(319909409 ^ 319938759));
                html.Append(StringTable.Get(-183595973 ^ -183624687));
                // The title decides the order of the two detail blocks. If it contains a given
                // StringTable entry, the party block built from labels and values 2–8 comes first
                // and the seller block from display follows. Otherwise the else branch prints the
                // seller block first.
                if (factorTitle.Contains(StringTable.Get(-(-1323637934) ^ 1323531724))) {
                    html.Append(StringTable.Get(-(899298436) ^ -899327122));
                    // Heading cell for the first block. Its caption is a StringTable entry rather
                    // than one of the labels.
                    html.Append(StringTable.Get(-332745017 ^ -332610945) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(699823138 << 5 ^ 919138484))) + StringTable.Get((-1531564421 + -1129633569) ^ 1633802684));
                    html.Append(StringTable.Get(1883675433 ^ 1883638531));
                    html.Append(StringTable.Get(-1856949693 ^ -1856921007));
                    // Each label here goes through BuildFontTag with fonts[3], while the value
                    // next to it is only encoded, so values use the table's default font. Pairs
                    // 2–4, 5–7 and 8 are grouped between the fixed fragments appended around them.
                    html.Append(StringTable.Get(-816104538 ^ -815959960) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[2])) + StringTable.Get(-472903485 ^ -472867291));
                    html.Append(StringTable.Get((-132871635 + -304813761) ^ -437320072) + TextHelper.EncodeText(values[2]) + StringTable.Get(-679720994 >> 2 ^ -169894127));
                    html.Append(StringTable.Get((1856278121 - -1279120759) ^ -1159457122) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[3])) + StringTable.Get(-908023911 >> 5 ^ -28341286));
                    html.Append(StringTable.Get(-1760056398 ^ -839861925 ^ 1524721559) + TextHelper.EncodeText(values[3]) + StringTable.Get(508306681 << 2 ^ 2033196290));
                    html.Append(StringTable.Get(652076519 ^ 651923609) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[4])) + StringTable.Get(-1856949693 ^ -1856914267));
                    html.Append(StringTable.Get(547775252 ^ 547362410) + TextHelper.EncodeText(values[4]) + StringTable.Get(~-1631513540 ^ 1631479077));
                    html.Append(StringTable.Get(1342296841 ^ -2103093140 ^ -760997041));
                    html.Append(StringTable.Get(1879816073 ^ 1879779227));
                    // Second group of pairs, indices 5 to 7. As above, each entry of labels lines
                    // up with the entry at the same index in values.
                    html.Append(StringTable.Get(-76417459 << 1 ^ -152721580) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[5])) + StringTable.Get((-634081957 + -665340583) ^ -1299387310));
                    html.Append(StringTable.Get(~-1853857403 ^ 1853483886) + TextHelper.EncodeText(values[5]) + StringTable.Get(~925915263 ^ -925947546));
                    html.Append(StringTable.Get(547775252 ^ 547362410) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[6])) + StringTable.Get(1355982011 ^ 1355950685));
                    html.Append(StringTable.Get(-1082071222 ^ -1081699788) + TextHelper.EncodeText(values[6]) + StringTable.Get(-1474740402 >> 3 ^ -184309489));
                    html.Append(StringTable.Get(1074139465 ^ 1073767479) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[7])) + StringTable.Get((781496976 + -2110204653) ^ -1328740027));
                    html.Append(StringTable.Get(-1661520015 ^ -1661910513) + TextHelper.EncodeText(values[7]) + StringTable.Get(-1934633570 >> 3 ^ -241863595));
                    html.Append(StringTable.Get(-1397323763 ^ -1397352409));
                    html.Append(StringTable.Get(-351239091 ^ -351267745));
                    // The last party pair, index 8, stands alone in its group before the heading
                    // of the seller block.
                    html.Append(StringTable.Get(-894367810 ^ -1596513674 ^ 1784704518) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[8])) + StringTable.Get(-1138866300 ^ -1138833054));
                    html.Append(StringTable.Get(-908023911 >> 5 ^ -28741396) + TextHelper.EncodeText(values[8]) + StringTable.Get(~-1631513540 ^ 1631479077));
                    html.Append(StringTable.Get(4784377 ^ 4821203));
                    html.Append(StringTable.Get(1260428564 ^ 1260391686));
                    // Heading for the seller block. Its caption, like the first heading, comes
                    // from StringTable.
                    html.Append(StringTable.Get(1101397553 ^ 1853211714 ^ 802574027) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-2104235328 >> 4 ^ -131118954))) + StringTable.Get(867970829 >> 3 ^ 108464903));
                    html.Append(StringTable.Get(-1521297160 ^ -1521334062));
                    html.Append(StringTable.Get(-2026573012 ^ -2026609858));
                    // The caption next to SellerText depends on whether CompanyType equals a fixed
                    // StringTable entry. The same kind of test, with its own key, chooses the
                    // captions for the NationalCodeText and ShShText rows below.
                    if (display.CompanyType == StringTable.Get(1277154352 >> 4 ^ 79801071)) {
                        html.Append(StringTable.Get(-766458157 ^ -766079715) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-258997302 ^ -258574958))) + StringTable.Get(-1277654283 << 4 ^ 1032331702));
                    } else {
                        html.Append(StringTable.Get(547775252 ^ 547367130) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(1945853946 ^ 1945971084))) + StringTable.Get(-(899298436) ^ -899332710));
                    }
                    // Seller values come from display, not from values. labels[3], [6], [7] and
                    // [8] are reused as captions for EconomicalCodeText, PostalCodeText, TelText
                    // and AddressText, so those four labels must fit both blocks.
                    html.Append(StringTable.Get(1342296841 ^ -2103093140 ^ -761069967) + TextHelper.EncodeText(display.SellerText) + StringTable.Get(-816104538 ^ -816073408));
                    html.Append(StringTable.Get(-1256271673 >> 2 ^ -314457777) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[3])) + StringTable.Get(-(-933086833) ^ 933054615));
                    html.Append(StringTable.Get(-717941798 << 4 ^ 1398229214) + TextHelper.EncodeText(display.EconomicalCodeText) + StringTable.Get(950811927 ^ 950842353));
                    // Two caption texts are possible for the national-code row, chosen by
                    // CompanyType in the same way as for the seller name.
                    if (display.CompanyType == StringTable.Get(-816104538 ^ -816092150)) {
                        html.Append(StringTable.Get(-309948296 ^ -310319866) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(~1207319258 ^ -1207224017))) + StringTable.Get(1229522538 ^ 1229555852));
                    } else {
                        html.Append(StringTable.Get(857258308 ^ 857656378) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(~-524524245 ^ 524676160))) + StringTable.Get((304497087 - 1237365637) ^ -932904740));
                    }
                    html.Append(StringTable.Get(-363050090 ^ -363184408) + TextHelper.EncodeText(display.NationalCodeText) + StringTable.Get((-1694464859 + 737945925) ^ -956554484));
                    html.Append(StringTable.Get(988353523 ^ 988382169));
                    html.Append(StringTable.Get(547775252 ^ 547812102));
                    // Third CompanyType test, which picks the caption for the ShShText row.
                    if (display.CompanyType == StringTable.Get(79914947 ^ 79900783)) {
                        html.Append(StringTable.Get(-1591201791 ^ -1636858697 ^ 1061289848) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-992646351 ^ -992504021))) + StringTable.Get(-1521297160 ^ -1521330658));
                    } else {
                        html.Append(StringTable.Get(988353523 ^ 988764221) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-1856949693 ^ -1856551703))) + StringTable.Get(-766458157 ^ -766490571));
                    }
                    html.Append(StringTable.Get(857258308 ^ 857656400) + TextHelper.EncodeText(display.ShShText) + StringTable.Get((-808845632 - -1962466648) ^ 1153585918));
                    html.Append(StringTable.Get(319909409 ^ 320281439) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[6])) + StringTable.Get(1945853946 ^ 1945882908));
                    // The postal code and telephone rows take their captions from labels[6] and
                    // labels[7], the same entries used for party pairs 6 and 7.
                    html.Append(StringTable.Get(1773622565 >> 2 ^ 443260983) + TextHelper.EncodeText(display.PostalCodeText) + StringTable.Get(-603585168 ^ -603550826));
                    html.Append(StringTable.Get(770240429 >> 1 ^ 384959144) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[7])) + StringTable.Get(508306681 << 2 ^ 2033196290));
                    html.Append(StringTable.Get(1739911321 ^ 1739752935) + TextHelper.EncodeText(display.TelText) + StringTable.Get(1342296841 ^ -2103093140 ^ -761002621));
                    html.Append(StringTable.Get(-(-933086833) ^ 933058139));
                    html.Append(StringTable.Get((-1759657560 - 1670750291) ^ 864596295));
                    html.Append(StringTable.Get((-154394285 + -2071916921) ^ 2068538388) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[8])) + StringTable.Get(~-1853857403 ^ 1853821084));
                    // The address row closes the seller block in this branch. AddressText is
                    // encoded here, unlike in the contact row near the end.
                    html.Append(StringTable.Get(-766458157 ^ -766070013) + TextHelper.EncodeText(display.AddressText) + StringTable.Get(-363050090 ^ -363018896));
                    html.Append(StringTable.Get(-1474740402 >> 3 ^ -184305725));
                } else {
                    // Mirror of the branch above. The seller block from display comes first, with
                    // the same CompanyType caption choices, and the party block follows under its
                    // own heading.
                    html.Append(StringTable.Get(950811927 ^ 950840581));
                    html.Append(StringTable.Get(-(1302292760) ^ -1301880240) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-258997302 ^ -258574530))) + StringTable.Get(-717941798 << 4 ^ 1397863238));
                    html.Append(StringTable.Get(-363050090 ^ -363013188));
                    html.Append(StringTable.Get(857258308 ^ 857221462));
                    // The key expression differs from the one in the first branch, but the test
                    // plays the same role: CompanyType chooses between two captions for
                    // SellerText.
                    if (display.CompanyType == StringTable.Get(1703177234 ^ 1703164862)) {
                        html.Append(StringTable.Get(-76417459 << 1 ^ -152721580) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(1074139465 ^ 1073768209))) + StringTable.Get(-1163165285 ^ -1163194499));
                    } else {
                        html.Append(StringTable.Get(-737743945 ^ -738156423) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-309948296 ^ -310319602))) + StringTable.Get(1883675433 ^ 1883641295));
                    }
                    html.Append(StringTable.Get((-192682082 - 766001781) ^ -958541763) + TextHelper.EncodeText(display.SellerText) + StringTable.Get(1260428564 ^ 1260393458));
                    html.Append(StringTable.Get(-476531715 ^ 1469321967 ^ -1274358676) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[3])) + StringTable.Get((1176701773 - -1108060307) ^ -2010235642));
                    html.Append(StringTable.Get(-(787209940) ^ -787327918) + TextHelper.EncodeText(display.EconomicalCodeText) + StringTable.Get(-1896090426 ^ -1896121824));
                    if (display.CompanyType == StringTable.Get(508306681 << 2 ^ 2033239112)) {
                        html.Append(StringTable.Get(-737743945 ^ -738156855) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-(899298436) ^ -899205258))) + StringTable.Get(-1869291788 << 3 ^ -2069464762));
                    } else {
                        html.Append(StringTable.Get(1945853946 ^ 1945971332) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-871756049 ^ -871597957))) + StringTable.Get(1968484799 ^ 1968455513));
                    }
                    html.Append(StringTable.Get((170435202 + -2066044047) ^ -1895483251) + TextHelper.EncodeText(display.NationalCodeText) + StringTable.Get((-808845632 - -1962466648) ^ 1153585918));
                    html.Append(StringTable.Get(-105196201 ^ -105233027));
                    html.Append(StringTable.Get(-105196201 ^ -105233083));
                    if (display.CompanyType == StringTable.Get(1879816073 ^ 1879826469)) {
                        html.Append(StringTable.Get(163021555 ^ -1019081884 ^ -889994663) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(~925915263 ^ -926065766))) + StringTable.Get(395092110 ^ 395062888));
                    } else {
                        html.Append(StringTable.Get((-808845632 - -1962466648) ^ 1153734614) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get((-1694464859 + 737945925) ^ -956638400))) + StringTable.Get(-189865601 ^ 1737161919 ^ -1826319578));
                    }
                    // ShShText row, with its caption chosen by the CompanyType test just above.
                    html.Append(StringTable.Get(-309948296 ^ -310319764) + TextHelper.EncodeText(display.ShShText) + StringTable.Get(392755313 ^ -2033701042 ^ -1851762215));
                    html.Append(StringTable.Get(797305894 ^ 797153624) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[6])) + StringTable.Get(-1163165285 ^ -1163194499));
                    html.Append(StringTable.Get((-192682082 - 766001781) ^ -958541737) + TextHelper.EncodeText(display.PostalCodeText) + StringTable.Get(-1808135220 << 5 ^ -2025719962));
                    html.Append(StringTable.Get(-(-654574378) ^ 654472788) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[7])) + StringTable.Get(1773622565 >> 2 ^ 443374511));
                    html.Append(StringTable.Get(-1324365007 ^ -1324761521) + TextHelper.EncodeText(display.TelText) + StringTable.Get(-1934633570 >> 3 ^ -241863595));
                    html.Append(StringTable.Get((1856278121 - -1279120759) ^ -1159531574));
                    html.Append(StringTable.Get(-332745017 ^ -332781867));
                    html.Append(StringTable.Get(640669229 ^ 640261603) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[8])) + StringTable.Get(-766458157 ^ -766490571));
                    // The seller address ends this branch's seller block. The party block is
                    // appended next.
                    html.Append(StringTable.Get(-1261385044 ^ -1260994692) + TextHelper.EncodeText(display.AddressText) + StringTable.Get(-1395013960 ^ -1395046306));
                    html.Append(StringTable.Get(911659209 ^ 911622371));
                    html.Append(StringTable.Get(~-524524245 ^ 524487366));
                    // Heading for the party block in this order. The label/value pairs 2–8 below
                    // are grouped as in the first branch.
                    html.Append(StringTable.Get(1594171296 >> 6 ^ 24797382) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(StringTable.Get(-2019789151 >> 3 ^ -252315410))) + StringTable.Get(~1207319258 ^ -1207350333));
                    html.Append(StringTable.Get(4784377 ^ 4821203));
                    html.Append(StringTable.Get(1879816073 ^ 1879779227));
                    // Party pairs 2–4: each label is wrapped in fonts[3] and each value is only
                    // encoded.
                    html.Append(StringTable.Get(-(-933086833) ^ 932941247) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[2])) + StringTable.Get(-2104235328 >> 4 ^ -131485622));
                    html.Append(StringTable.Get((-634081957 + -665340583) ^ -1299572832) + TextHelper.EncodeText(values[2]) + StringTable.Get(-614694873 ^ 1491431739 ^ -2084995078));
                    html.Append(StringTable.Get(79914947 ^ 80024253) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[3])) + StringTable.Get(1883675433 ^ 1883641295));
                    html.Append(StringTable.Get(1968484799 ^ 1968358593) + TextHelper.EncodeText(values[3]) + StringTable.Get(-908023911 >> 5 ^ -28341286));
                    html.Append(StringTable.Get(-1261385044 ^ -1260994606) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[4])) + StringTable.Get(-1256271673 >> 2 ^ -314098985));
                    html.Append(StringTable.Get(-614694873 ^ 1491431739 ^ -2084600734) + TextHelper.EncodeText(values[4]) + StringTable.Get(-(899298436) ^ -899332710));
                    html.Append(StringTable.Get(-(-1323637934) ^ 1323666564));
                    html.Append(StringTable.Get(-2019789151 >> 3 ^ -252502330));
                    // Party pairs 5–7, followed by the lone pair 8.
                    html.Append(StringTable.Get(1101397553 ^ 1853211714 ^ 802582973) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[5])) + StringTable.Get(-1082071222 ^ -1082103380));
                    html.Append(StringTable.Get(-1520838356 ^ -1520456648) + TextHelper.EncodeText(values[5]) + StringTable.Get(-908023911 >> 5 ^ -28341286));
                    html.Append(StringTable.Get((-1759657560 - 1670750291) ^ 864965675) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[6])) + StringTable.Get((304497087 - 1237365637) ^ -932904740));
                    html.Append(StringTable.Get(-2026573012 ^ -2026731950) + TextHelper.EncodeText(values[6]) + StringTable.Get(-932943933 ^ -932910811));
                    html.Append(StringTable.Get(1342296841 ^ -2103093140 ^ -761070053) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[7])) + StringTable.Get(395092110 ^ 395062888));
                    html.Append(StringTable.Get(-540949621 ^ -1472692610 ^ 2013251723) + TextHelper.EncodeText(values[7]) + StringTable.Get(1703177234 ^ 1703207668));
                    html.Append(StringTable.Get(-906430607 ^ -906467493));
                    html.Append(StringTable.Get(285471346 ^ -136837315 ^ -421829283));
                    html.Append(StringTable.Get(-932943933 ^ -933090291) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[8])) + StringTable.Get(652076519 ^ 652045057));
                    html.Append(StringTable.Get(-2104235328 >> 4 ^ -131118212) + TextHelper.EncodeText(values[8]) + StringTable.Get(-603585168 ^ -603550826));
                    html.Append(StringTable.Get(-1212474803 ^ -1212446105));
                }
                // columnSpan is the colspan given to the four wide columns matched at 197 and 271.
                // It starts at 1 and adds 1 for each of seven column flags that is not 2, plus 2
                // when the flag of the current FactorRasmi mode is not 2. Example: FactorRow and
                // FactorProductCode are 2, the other five flags are not, and mode 5 has
                // FactorEndTime not 2. That gives 1 + 5 + 2 = 8, so hidden columns widen the
                // spanning cells.
                int columnSpan = 1;
                if (display.FactorRow != 2) {
                    columnSpan += 1;
                }
                if (display.FactorProductCode != 2) {
                    columnSpan += 1;
                }
                if (display.FactorCount != 2) {
                    columnSpan += 1;
                }
                if (display.FactorUnit != 2) {
                    columnSpan += 1;
                }
                if (display.FactorAmountFi != 2) {
                    columnSpan += 1;
                }
                if (display.FactorStartTime != 2) {
                    columnSpan += 1;
                }
                if (display.FactorServiceFi != 2) {
                    columnSpan += 1;
                }
                // Only modes 5, 6 and 7 add to the span. Each mode has its own flag:
                // FactorEndTime, DiscountUnit or ShopPrice. Any other FactorRasmi value adds
                // nothing here.
                if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                    if (display.FactorEndTime != 2) {
                        columnSpan += 2;
                    }
                } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                    if (display.DiscountUnit != 2) {
                        columnSpan += 2;
                    }
                } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                    if (display.ShopPrice != 2) {
                        columnSpan += 2;
                    }
                }
                // Start of the grid's header row. Header cells use the heading font fonts[3].
                html.Append(StringTable.Get(-(1302292760) ^ -1302329606));
                // Each column name is matched against fixed StringTable names. A name that matches
                // nothing produces no header cell, so the grid only shows recognised columns.
                // Where a branch tests a flag, the cell is written only when that flag equals 2.
                foreach (string column in columns) {
                    if (column == StringTable.Get(-(1302292760) ^ -1302296354)) {
                        if (display.FactorRow == 2) {
                            html.Append(StringTable.Get(-1869291788 << 3 ^ -2069847358) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(319909409 ^ 319938759));
                        }
                    } else if (column == StringTable.Get(-76417459 << 1 ^ -152833320)) {
                        if (display.FactorProductCode == 2) {
                            html.Append(StringTable.Get(-2019789151 >> 3 ^ -252322998) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(-1395013960 ^ -1395046306));
                        }
                    } else if (column == StringTable.Get(-1397323763 ^ -1397320165) || column == StringTable.Get(-(899298436) ^ -899443382) || column == StringTable.Get(-351239091 ^ -351111667) || column == StringTable.Get(277066677 >> 3 ^ 34625340)) {
                        // For these four names the flags are not checked: they are always written,
                        // with colspan set to columnSpan. If more than one of them is present,
                        // each gets the same span.
                        html.Append(StringTable.Get((1856278121 - -1279120759) ^ -1159446850) + columnSpan.ToString() + StringTable.Get(770240429 >> 1 ^ 384977278) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(-1240468141 ^ -1240499275));
                    } else if (column == StringTable.Get(797305894 ^ 797307506) || column == StringTable.Get(-1856949693 ^ -1856957645)) {
                        // Two different column names are both controlled by FactorCount, so either
                        // one appears only when that flag is 2.
                        if (display.FactorCount == 2) {
                            html.Append(StringTable.Get(652076519 ^ 651942789) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(387853889 ^ 387883175));
                        }
                    } else if (column == StringTable.Get(-894367810 ^ -1596513674 ^ 1785084842)) {
                        if (display.FactorUnit == 2) {
                            html.Append(StringTable.Get(857258308 ^ 857638694) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(-1277654283 << 4 ^ 1032331702));
                        }
                    } else if (column == StringTable.Get(-540949621 ^ -1472692610 ^ 2012849051)) {
                        if (display.FactorAmountFi == 2) {
                            html.Append(StringTable.Get(652076519 ^ 651942789) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(857258308 ^ 857225122));
                        }
                    } else if (column == StringTable.Get(-603585168 ^ -603579448)) {
                        if (display.FactorStartTime == 2) {
                            html.Append(StringTable.Get(-1520838356 ^ -1520441522) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(-105196201 ^ -105227343));
                        }
                    } else {
                        // In mode 5 these two names are decided here: a cell is written only if
                        // FactorEndTime is 2, and continue skips the remaining tests either way.
                        // In other modes the names fall through to the checks below, where they
                        // match nothing unless they also equal a later name.
                        if (column == StringTable.Get(857258308 ^ 857253774) || column == StringTable.Get(392755313 ^ -2033701042 ^ -1851722061)) {
                            if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                                if (display.FactorEndTime != 2) {
                                    continue;
                                }
                                html.Append(StringTable.Get(-183595973 ^ -183979431) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(640669229 ^ 640637131));
                                continue;
                            }
                        }
                        // This name is tested only in mode 6, and DiscountUnit decides whether its
                        // cell is written. In other modes the test fails and the later else-if
                        // branches are tried.
                        if (column == StringTable.Get(-1869291788 << 3 ^ -2069436124) &&
                            ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                            if (display.DiscountUnit == 2) {
                                html.Append(StringTable.Get(-603585168 ^ -603964654) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(1260428564 ^ 1260393458));
                            }
                        } else if (column == StringTable.Get(-1240468141 ^ -1240470577) &&
                            ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                            if (display.ShopPrice == 2) {
                                html.Append(StringTable.Get(44862522 << 1 ^ 90121750) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(-1277654283 << 4 ^ 1032331702));
                            }
                        } else if (column == StringTable.Get(2073283291 ^ -1578286103 ^ -629237782)) {
                            if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                                if (display.FactorEndTime == 2) {
                                    html.Append(StringTable.Get(-309948296 ^ -310333926) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(~1207319258 ^ -1207350333));
                                }
                            } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                                if (display.DiscountUnit == 2) {
                                    html.Append(StringTable.Get(699823138 << 5 ^ 919124514) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(-(-806525703) ^ 806491617));
                                }
                            } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                                if (display.ShopPrice == 2) {
                                    html.Append(StringTable.Get(-258997302 ^ -258589272) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(-1324365007 ^ -1324399145));
                                }
                            }
                        } else if (column == ValdaLor.Code.Utils.DisplayData.TaxText) {
                            if (display.FactorServiceFi == 2) {
                                html.Append(StringTable.Get(-1082071222 ^ -1081681624) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get(1594171296 >> 6 ^ 24943256));
                            }
                        } else if (column == StringTable.Get(-189865601 ^ 1737161919 ^ -1826356420) + ValdaLor.Controls.CurrencyLabel.Currency + StringTable.Get(4784377 ^ 4791687)) {
                            html.Append(StringTable.Get(867970829 >> 3 ^ 108116867) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(column)) + StringTable.Get((-1055994074 + -1636194831) ^ 1602812913));
                        }
                    }
                }
                // Two fixed StringTable fragments are written between the header cells and the
                // first data row.
                html.Append(StringTable.Get(1962312844 << 5 ^ -1630535254));
                html.Append(StringTable.Get(~-1631513540 ^ 1631114567));
                // Each data row is written with the same name-to-flag rules as the header loop,
                // using the data font fonts[4]. The inner bound is rows[0].Length, and columns is
                // indexed by the same counter. So every row and columns must have at least as many
                // entries as the first row. When rows is empty, rows[0] is never read.
                for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++) {
                    html.Append(StringTable.Get(2084706296 << 5 ^ -2008912110));
                    for (int colIndex = 0; colIndex < rows[0].Length; colIndex++) {
                        // Cell text is encoded before matching, but the match uses the column
                        // name, so the cell's own contents never affect which branch runs.
                        string cellText = TextHelper.EncodeText(rows[rowIndex][colIndex]);
                        if (columns[colIndex] == StringTable.Get(1205005449 ^ 1205007039)) {
                            if (display.FactorRow == 2) {
                                html.Append(StringTable.Get(386405334 ^ -2116977564 ^ -1763761650) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(44862522 << 1 ^ 89757330));
                            }
                        } else if (columns[colIndex] == StringTable.Get(~-524524245 ^ 524518550)) {
                            if (display.FactorProductCode == 2) {
                                html.Append(StringTable.Get(~-1631513540 ^ 1631102591) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-1856949693 ^ -1856914267));
                            }
                        } else if (columns[colIndex] == StringTable.Get(-1397323763 ^ -1397320165) || columns[colIndex] == StringTable.Get(1342296841 ^ -2103093140 ^ -761080493) || columns[colIndex] == StringTable.Get(-1397323763 ^ -1397458355) || columns[colIndex] == StringTable.Get(387853889 ^ 387845899)) {
                            // Wide cells get the same columnSpan as their heading, which keeps
                            // body and header widths equal.
                            html.Append(StringTable.Get(1277154352 >> 4 ^ 80191517) + columnSpan.ToString() + StringTable.Get((-132871635 + -304813761) ^ -437650324) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-1212474803 ^ -1212443477));
                        } else if (columns[colIndex] == StringTable.Get(-258997302 ^ -258990690) || columns[colIndex] == StringTable.Get(-(-1273873880) ^ 1273881768)) {
                            if (display.FactorCount == 2) {
                                html.Append(StringTable.Get(1472492735 ^ 1472346371) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-540949621 ^ -1472692610 ^ 2012820243));
                            }
                        } else if (columns[colIndex] == StringTable.Get(-2019789151 >> 3 ^ -252473162)) {
                            if (display.FactorUnit == 2) {
                                html.Append(StringTable.Get(-183595973 ^ -183975545) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get((1176701773 - -1108060307) ^ -2010235642));
                            }
                        } else if (columns[colIndex] == StringTable.Get(-351239091 ^ -351233501)) {
                            if (display.FactorAmountFi == 2) {
                                html.Append(StringTable.Get(395092110 ^ 394980658) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-1520838356 ^ -1520871478));
                            }
                        } else if (columns[colIndex] == StringTable.Get(-1760056398 ^ -839861925 ^ 1525091409)) {
                            if (display.FactorStartTime == 2) {
                                html.Append(StringTable.Get(-1163165285 ^ -1163015129) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-932943933 ^ -932910811));
                            }
                        } else {
                            // As in the header loop, in mode 5 these two names are settled here
                            // and continue moves on to the next column. In other modes they fall
                            // through to the later tests.
                            if (columns[colIndex] == StringTable.Get(~-1631513540 ^ 1631515913) || columns[colIndex] == StringTable.Get(-1220113096 ^ -1220105036)) {
                                if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                                    if (display.FactorEndTime != 2) {
                                        continue;
                                    }
                                    html.Append(StringTable.Get(-472903485 ^ -472490625) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-(-654574378) ^ 654609868));
                                    continue;
                                }
                            }
                            // Cell for the mode-6 column, written only when DiscountUnit is 2,
                            // matching the header rule at 224.
                            if (columns[colIndex] == StringTable.Get((781496976 + -2110204653) ^ -1328703193) &&
                                ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                                if (display.DiscountUnit == 2) {
                                    html.Append(StringTable.Get(1074139465 ^ 1073765621) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-(-1273873880) ^ 1273842494));
                                }
                            } else if (columns[colIndex] == StringTable.Get(-1240468141 ^ -1240470577) &&
                                ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                                if (display.ShopPrice == 2) {
                                    html.Append(StringTable.Get(857258308 ^ 857666808) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(~-449337611 ^ 449370092));
                                }
                            } else if (columns[colIndex] == StringTable.Get(163021555 ^ -1019081884 ^ -889874609)) {
                                if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                                    if (display.FactorEndTime == 2) {
                                        html.Append(StringTable.Get(-1766757053 ^ -1766383361) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-(-1894189281) ^ 1894221319));
                                    }
                                } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                                    if (display.DiscountUnit == 2) {
                                        html.Append(StringTable.Get(163021555 ^ -1019081884 ^ -889994197) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-894367810 ^ -1596513674 ^ 1785113390));
                                    }
                                } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                                    if (display.ShopPrice == 2) {
                                        html.Append(StringTable.Get(-1395013960 ^ -1394636028) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-363050090 ^ -363018896));
                                    }
                                }
                            } else if (columns[colIndex] == ValdaLor.Code.Utils.DisplayData.TaxText) {
                                if (display.FactorServiceFi == 2) {
                                    html.Append(StringTable.Get(-1082071222 ^ -1081693450) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get(-1321616687 >> 6 ^ -20682739));
                                }
                            } else if (columns[colIndex] == StringTable.Get(-105196201 ^ -105198677) + ValdaLor.Controls.CurrencyLabel.Currency + StringTable.Get((-1531564421 + -1129633569) ^ 1633765924)) {
                                html.Append(StringTable.Get(-(-1273873880) ^ 1273727076) + ReceiptFormatter.BuildFontTag(fonts[4], cellText) + StringTable.Get((-634081957 + -665340583) ^ -1299387310));
                            }
                        }
                    }
                    // Closing fragment for each data row, appended once per entry in rows.
                    html.Append(StringTable.Get(4784377 ^ 4821203));
                }
                // The totals row is shown if any of these holds: values[10] or values[11] is
                // non-empty, FactorCount and FactorDuration are both 2, FactorServiceFi is 2, or
                // the current mode's flag is 2. It stays false when none holds, and then no totals
                // row is written.
                bool showTotals = false;
                if (!TextHelper.IsEmpty(values[10])) {
                    showTotals = true;
                }
                if (!TextHelper.IsEmpty(values[11])) {
                    showTotals = true;
                }
                if (display.FactorCount == 2 &&
                    display.FactorDuration == 2) {
                    showTotals = true;
                }
                if (display.FactorServiceFi == 2)
                    showTotals = true;
                if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                    if (display.FactorEndTime == 2) {
                        showTotals = true;
                    }
                } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                    if (display.DiscountUnit == 2) {
                        showTotals = true;
                    }
                } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                    if (display.ShopPrice == 2) {
                        showTotals = true;
                    }
                }

                if (showTotals) {
                    // totalSpan is the colspan of the label cell that starts the totals row, and
                    // it starts at 3. If count and duration are not both shown, it adds 3 in mode
                    // 5 or 4 in modes 6 and 7. Otherwise it adds 1 for each hidden unit or amount
                    // column and, in modes 6 and 7, 1 for a hidden DiscountUnit or ShopPrice.
                    // Example: mode 6 with count and duration shown, unit hidden, amount shown,
                    // discount hidden, start and service shown gives 3 + 1 + 1 + 1 (the mode step
                    // at 400) = 6.
                    int totalSpan = 3;
                    if (display.FactorCount != 2 ||
                        display.FactorDuration != 2) {
                        if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                            totalSpan += 3;
                        } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                            totalSpan += 4;
                        } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                            totalSpan += 4;
                        }
                    } else {
                        if (display.FactorUnit != 2) {
                            totalSpan++;
                        }
                        if (display.FactorAmountFi != 2) {
                            totalSpan++;
                        }
                        if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                            if (display.DiscountUnit != 2) {
                                totalSpan++;
                            }
                        } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                            if (display.ShopPrice != 2) {
                                totalSpan++;
                            }
                        }
                    }
                    // Hidden start-time and service columns each widen the label cell by 1,
                    // whichever branch was taken above.
                    if (display.FactorStartTime != 2) {
                        totalSpan++;
                    }
                    if (display.FactorServiceFi != 2) {
                        totalSpan++;
                    }
                    // A final mode adjustment: 2 for a hidden FactorEndTime in mode 5, or 1 for a
                    // hidden DiscountUnit or ShopPrice in modes 6 and 7.
                    if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                        if (display.FactorEndTime != 2) {
                            totalSpan += 2;
                        }
                    } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                        if (display.DiscountUnit != 2) {
                            totalSpan++;
                        }
                    } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                        if (display.ShopPrice != 2) {
                            totalSpan++;
                        }
                    }
                    html.Append(StringTable.Get(1472492735 ^ 1472521389));
                    // The label cell uses labels[9] without EncodeText, and its span comes from
                    // the computation above.
                    html.Append(StringTable.Get(386405334 ^ -2116977564 ^ -1763757332) + totalSpan.ToString() + StringTable.Get(-1520838356 ^ -1520441468) + ReceiptFormatter.BuildFontTag(fonts[3], labels[9]) + StringTable.Get(-1896090426 ^ -1896121824));
                    if (display.FactorCount == 2 &&
                        display.FactorDuration == 2) {
                        // The count total, values[15], appears only when count and duration are
                        // both shown. A filler fragment follows it, chosen by how many of the
                        // unit, amount and mode columns are shown.
                        html.Append(StringTable.Get(2073283291 ^ -1578286103 ^ -629622960) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[15])) + StringTable.Get(-(1302292760) ^ -1302325234));
                        // In mode 5 only unit and amount are checked: one fragment when both are
                        // shown, another when one is shown, and nothing when neither is.
                        if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                            if (display.FactorUnit == 2 &&
                                display.FactorAmountFi == 2) {
                                html.Append(StringTable.Get(~925915263 ^ -926287400));
                            } else if (display.FactorUnit == 2 ||
                                       display.FactorAmountFi == 2) {
                                html.Append(StringTable.Get(-309948296 ^ -310325532));
                            }
                        } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                            // In modes 6 and 7 three columns are checked. Because && binds tighter
                            // than ||, the second condition means at least two of the three are 2.
                            // Example: unit 2, amount not 2, discount 2 makes the first test fail
                            // and the second pass, so the two-column fragment is used.
                            if (display.FactorUnit == 2 &&
                                display.FactorAmountFi == 2 &&
                                display.DiscountUnit == 2) {
                                html.Append(StringTable.Get(-(-1147376325) ^ 1147522061));
                            } else if (display.FactorUnit == 2 &&
                                       display.FactorAmountFi == 2 ||
                                       (display.FactorUnit == 2 &&
                                        display.DiscountUnit == 2 ||
                                        display.FactorAmountFi == 2 &&
                                        display.DiscountUnit == 2)) {
                                html.Append(StringTable.Get(~1207319258 ^ -1206936707));
                            } else if (display.FactorUnit == 2 ||
                                       display.FactorAmountFi == 2 ||
                                       display.DiscountUnit == 2) {
                                html.Append(StringTable.Get(-(787209940) ^ -787316816));
                            }
                        } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                            if (display.FactorUnit == 2 &&
                                display.FactorAmountFi == 2 &&
                                display.ShopPrice == 2) {
                                html.Append(StringTable.Get(-1520838356 ^ -1520465948));
                            } else if (display.FactorUnit == 2 &&
                                       display.FactorAmountFi == 2 ||
                                       (display.FactorUnit == 2 &&
                                        display.ShopPrice == 2 ||
                                        display.FactorAmountFi == 2 &&
                                        display.ShopPrice == 2)) {
                                html.Append(StringTable.Get(-476531715 ^ 1469321967 ^ -1274347702));
                            } else if (display.FactorUnit == 2 ||
                                       display.FactorAmountFi == 2 ||
                                       display.ShopPrice == 2) {
                                html.Append(StringTable.Get(285471346 ^ -136837315 ^ -421680173));
                            }
                        }
                    }
                    // Total cells follow in column order: start time (values[16]), then the
                    // mode-specific values, then service (values[20]). These cells use
                    // PrepareText, not EncodeText.
                    if (display.FactorStartTime == 2) {
                        html.Append(StringTable.Get(285471346 ^ -136837315 ^ -421672147) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[16])) + StringTable.Get(~-1853857403 ^ 1853821084));
                    }
                    // Mode 5 writes two cells, values[17] and values[19], when FactorEndTime is 2.
                    // Modes 6 and 7 write only values[19], under their own flag.
                    if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 5) {
                        if (display.FactorEndTime == 2) {
                            html.Append(StringTable.Get((-154394285 + -2071916921) ^ 2068517304) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[17])) + StringTable.Get(-1395013960 ^ -1395046306));
                            html.Append(StringTable.Get(857258308 ^ 857638694) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[19])) + StringTable.Get(950811927 ^ 950842353));
                        }
                    } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 6) {
                        if (display.DiscountUnit == 2) {
                            html.Append(StringTable.Get(-1766757053 ^ -1766370527) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[19])) + StringTable.Get(1260428564 ^ 1260393458));
                        }
                    } else if (ValdaLor.Code.Utils.DisplayData.FactorRasmi == 7) {
                        if (display.ShopPrice == 2) {
                            html.Append(StringTable.Get(1229522538 ^ 1229928456) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[19])) + StringTable.Get(-332745017 ^ -332777439));
                        }
                    }
                    if (display.FactorServiceFi == 2) {
                        html.Append(StringTable.Get(-(-1894189281) ^ 1893807747) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[20])) + StringTable.Get(857258308 ^ 857225122));
                    }
                    // The grand total, values[9], is always the last cell of the totals row, and
                    // the fragment after it closes the row.
                    html.Append(StringTable.Get(1968484799 ^ 1968345053) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(values[9])) + StringTable.Get(1773622565 >> 2 ^ 443374511));
                    html.Append(StringTable.Get(-351239091 ^ -351267737));
                }
                // Rows for indices 10 and 11 appear only when their values are non-empty, which is
                // the same test that can turn on showTotals. Both the label and the value pass
                // through PrepareText.
                if (!TextHelper.IsEmpty(values[10])) {
                    html.Append(StringTable.Get(-603585168 ^ -603956612) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(labels[10])) + StringTable.Get(-1395013960 ^ -1394632402) + TextHelper.PrepareText(values[10]) + StringTable.Get(~2106604724 ^ -2106635087));
                }
                if (!TextHelper.IsEmpty(values[11])) {
                    html.Append(StringTable.Get(950811927 ^ 950690331) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(labels[11])) + StringTable.Get(-(787209940) ^ -787317062) + TextHelper.PrepareText(values[11]) + StringTable.Get(-(-654574378) ^ 654609616));
                }
                // The row for index 12 is always written, and both its label and value are wrapped
                // in fonts[3].
                html.Append(StringTable.Get(773432701 ^ 773834101) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[12])) + StringTable.Get(-1138866300 ^ -1139267640) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(values[12])) + StringTable.Get((-154394285 + -2071916921) ^ 2068684832));
                // The row for index 13 is added only when FactorAmountLetter is 2.
                if (display.FactorAmountLetter == 2) {
                    html.Append(StringTable.Get(-2104235328 >> 4 ^ -131113260) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[13])) + StringTable.Get(-1760056398 ^ -839861925 ^ 1525095663) + TextHelper.EncodeText(values[13]) + StringTable.Get(-365860379 ^ -365828577));
                }
                // The row for index 18 needs both the ShowYourProfit flag and a non-empty
                // values[18].
                if (display.ShowYourProfit == 2 && !TextHelper.IsEmpty(values[18])) {
                    html.Append(StringTable.Get((170435202 + -2066044047) ^ -1895492865) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.PrepareText(labels[18])) + StringTable.Get(1229522538 ^ 1229937148) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(values[18])) + StringTable.Get((1176701773 - -1108060307) ^ -2010235878));
                }
                // extraRows is inserted exactly as given, without encoding, so the caller must
                // pass markup that fits inside this table at this point.
                html.Append(extraRows);
                // Only labels.Count is checked. When labels has 23 or more entries, values must
                // have at least as many, or reading values[22] throws.
                if (labels.Count > 22) {
                    if (display.FactorDebtor == 2) {
                        html.Append(StringTable.Get(-871756049 ^ -871600409) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[22])) + StringTable.Get(-2104235328 >> 4 ^ -131113248) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(values[22])) + StringTable.Get(-1261385044 ^ -1261419178));
                    }
                    if (display.FactorDebtor == 2 &&
                        display.FactorDebtorLetter == 2) {
                        // When both debt settings are on, the amount line and then, if present, a
                        // second line from index 23 are printed. With only the letter setting on,
                        // index 22 is used in the letter-style layout instead.
                        if (labels.Count > 23)
                            html.Append(StringTable.Get(1773622565 >> 2 ^ 443266353) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[23])) + StringTable.Get((-1694464859 + 737945925) ^ -956521492) + TextHelper.EncodeText(values[23]) + StringTable.Get(~-1769177906 ^ 1769147595));
                    } else if (display.FactorDebtorLetter == 2) {
                        // Same index 22 as the amount row at 496, but in a layout where the value
                        // is only encoded and not wrapped in a font tag.
                        html.Append(StringTable.Get(-737743945 ^ -738161713) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[22])) + StringTable.Get(-1766757053 ^ -1766759611) + TextHelper.EncodeText(values[22]) + StringTable.Get((1733218732 - -2004812773) ^ -556967317));
                    }
                }
                //توضیحات فاکتور
                if (display.FactorDesc == 2 &&
                    values[14] != "") {
                    // Line breaks in the description are replaced with " - " so the text stays in
                    // a single cell line. The row is skipped when values[14] is an empty string.
                    html.Append(StringTable.Get(44862522 << 1 ^ 90142920) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[14])) + StringTable.Get(-332887298 ^ -332888840) + TextHelper.EncodeText(values[14].Replace(Environment.NewLine, " - ")) + StringTable.Get(-2104235328 >> 4 ^ -131485354));
                }

                #region نمایش امضا و توضیحات شماره 1

                // Entry 1 of SignDescList is read here and in the signature section, so the list
                // needs at least two entries. Its Desc is flattened the same way as the invoice
                // description and written without a label cell.
                if (display.SignDescList[1].DescEnable && display.SignDescList[1].Desc != "") {
                    html.Append(StringTable.Get(-183595973 ^ -183964537) + TextHelper.EncodeText(display.SignDescList[1].Desc.Replace(Environment.NewLine, " - ")) + StringTable.Get(-(-1147376325) ^ 1147346239));
                }

                #endregion نمایش امضا و توضیحات شماره 1

                if (display.TpUID == 2 &&
                    values[21] != "") {
                    // The row for index 21 is printed only when TpUID is 2 and the value is
                    // non-empty.
                    html.Append(StringTable.Get(2084706296 << 5 ^ -2008768580) + ReceiptFormatter.BuildFontTag(fonts[3], TextHelper.EncodeText(labels[21])) + StringTable.Get((-634081957 + -665340583) ^ -1299419982) + TextHelper.EncodeText(values[21]) + StringTable.Get(-717941798 << 4 ^ 1397863002));
                }

                #region تصاویر امضا

                // signExtra puts AppSetup.ExecutableDirectory between line breaks next to the
                // first signature, and only when digital signing is enabled. Otherwise it stays
                // empty.
                if (display.SignDescList[1].SignEnable) {
                    string signExtra = "";
                    if (display.SignDescList[1].SignDigitalEnable) {
                        signExtra = "<br>" +
                        AppSetup.ExecutableDirectory +
                        "<br>";
                    }
                    // The title is tested again, with a different StringTable key, to choose
                    // between two signature layouts. SignCount from 1 to 4 selects how many of
                    // Sign1–Sign4 are printed; any other count writes nothing. Signature values go
                    // into BuildFontTag without EncodeText.
                    if (factorTitle.Contains(StringTable.Get((-2046101138 + -1502839636) ^ 745609080))) {
                        if (display.SignDescList[1].SignCount == 1) {
                            // In this layout signExtra always follows Sign1. With three or four
                            // signatures, a second append adds a row for Sign3, or for Sign3 and
                            // Sign4.
                            html.Append(StringTable.Get(-(-1894189281) ^ 1893820815) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get((170435202 + -2066044047) ^ -1895578913) + signExtra + StringTable.Get(1472492735 ^ 1472337549));
                        } else if (display.SignDescList[1].SignCount == 2) {
                            html.Append(StringTable.Get(~2106604724 ^ -2107006427) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get(-(1302292760) ^ -1302324796) + signExtra + StringTable.Get(-332887298 ^ -332469898) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign2) + StringTable.Get(44862522 << 1 ^ 90136474));
                        } else if (display.SignDescList[1].SignCount == 3) {
                            html.Append(StringTable.Get(-816104538 ^ -815965496) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get(-76417459 << 1 ^ -152869962) + signExtra + StringTable.Get(-540949621 ^ -1472692610 ^ 2013257341) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign2) + StringTable.Get(-(-1273873880) ^ 1273725494));
                            html.Append(StringTable.Get(797305894 ^ 797150536) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign3) + StringTable.Get(-717941798 << 4 ^ 1398233402));
                        } else if (display.SignDescList[1].SignCount == 4) {
                            html.Append(StringTable.Get(163021555 ^ -1019081884 ^ -889984775) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get(~-449337611 ^ 449369638) + signExtra + StringTable.Get(-614694873 ^ 1491431739 ^ -2084597100) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign2) + StringTable.Get(-1591201791 ^ -1636858697 ^ 1061286744));
                            html.Append(StringTable.Get(-(-654574378) ^ 654467652) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign3) + StringTable.Get(448006915 ^ 447900963) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign4) + StringTable.Get(-2019789151 >> 3 ^ -252327622));
                        }
                    } else if (display.SignDescList[1].SignCount == 1) {
                        // In the other layout signExtra follows the last signature of the first
                        // row: after Sign1 for one signature, after Sign2 for two to four.
                        html.Append(StringTable.Get(-767477149 >> 5 ^ -23828291) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get(-992646351 ^ -992615395) + signExtra + StringTable.Get(-363050090 ^ -363189852));
                    } else if (display.SignDescList[1].SignCount == 2) {
                        html.Append(StringTable.Get(-1277654283 << 4 ^ 1032769086) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get(-1661520015 ^ -1661906607) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign2) + StringTable.Get(1101397553 ^ 1853211714 ^ 802207071) + signExtra + StringTable.Get(387853889 ^ 387883451));
                    } else if (display.SignDescList[1].SignCount == 3) {
                        html.Append(StringTable.Get(-577797690 ^ -578166616) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get(-1520838356 ^ -1520451828) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign2) + StringTable.Get(699823138 << 5 ^ 919473004) + signExtra + StringTable.Get(699823138 << 5 ^ 919473082));
                        // The second row for counts 3 and 4 holds Sign3, or Sign3 and Sign4, as in
                        // the first layout.
                        html.Append(StringTable.Get((170435202 + -2066044047) ^ -1895486307) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign3) + StringTable.Get(277066677 >> 3 ^ 35001068));
                    } else if (display.SignDescList[1].SignCount == 4) {
                        html.Append(StringTable.Get(2046476365 ^ 2046599459) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign1) + StringTable.Get(865055382 ^ 864670902) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign2) + StringTable.Get((1176701773 - -1108060307) ^ -2010235700) + signExtra + StringTable.Get(-737743945 ^ -737778611));
                        html.Append(StringTable.Get(-332887298 ^ -332469360) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign3) + StringTable.Get(-871756049 ^ -871601969) + ReceiptFormatter.BuildFontTag(fonts[3], display.SignDescList[1].Sign4) + StringTable.Get(-1869291788 << 3 ^ -2069843890));
                    }
                }
                #endregion تصاویر امضا

                // This literal fragment ends the body section before the contact, date and footer
                // parts.
                html.Append("</tbody>");

                // The contact row uses the value 3, not 2, for Tel and Address. Telephone text
                // comes first, in fonts[1] and encoded. Address text follows in fonts[2] and is
                // passed without encoding.
                if (display.Tel == 3 ||
                display.Address == 3) {
                    string sellerCells = "";
                    if (display.Tel == 3) {
                        sellerCells += ReceiptFormatter.BuildFontTag(fonts[1], TextHelper.EncodeText(display.TelText)) +
                            StringTable.Get(-1321616687 >> 6 ^ -20682297);
                    }
                    if (display.Address == 3) {
                        sellerCells += ReceiptFormatter.BuildFontTag(fonts[2], display.AddressText) +
                            StringTable.Get(-1220113096 ^ -1220148716);
                    }
                    html.Append(StringTable.Get(-(899298436) ^ -899327196));
                    // sellerCells holds only the parts enabled above. At least one is present,
                    // because this block runs only when Tel or Address is 3.
                    html.Append(StringTable.Get(-697819570 ^ -697403092) + sellerCells + StringTable.Get(-(1302292760) ^ -1302325234));
                    html.Append(StringTable.Get(277066677 >> 3 ^ 34666812));
                }
                if (display.PrintDate == 2) {
                    // The date colour is a StringTable entry by default and is replaced by another
                    // entry when PrintDateColor is 1. printerInfo from the header is written in
                    // the same fragment.
                    string dateColor = StringTable.Get(-(899298436) ^ -899333962);
                    if (display.PrintDateColor == 1) {
                        dateColor = StringTable.Get(865055382 ^ 865024378);
                    }
                    html.Append(StringTable.Get((538344395 + 1059820068) ^ 1598323503) + dateColor + StringTable.Get((1856278121 - -1279120759) ^ -1159529548) + printerInfo + StringTable.Get(392755313 ^ -2033701042 ^ -1851764913));
                    html.Append(StringTable.Get((-1759657560 - 1670750291) ^ 864966193));
                    // Two dates are shown: DateTime.Now formatted with the current culture, where
                    // both the calendar and the "/" separator come from that culture, and
                    // ToLocalDate applied to Today.
                    html.Append(StringTable.Get((-2046101138 + -1502839636) ^ 746057476) + TextHelper.EncodeText(DateTime.Now.ToString("yyyy/MM/dd")) + StringTable.Get(387853889 ^ 387888997) + TextHelper.EncodeText(TextHelper.ToLocalDate(System.DateTime.Today)));
                    html.Append(StringTable.Get(-906430607 ^ -906457277));
                }
                // The footer also uses printerInfo from BuildFullHeader, so it depends on the
                // header call at the start.
                html.Append(ReceiptFormatter.BuildPrinterFooter(printerInfo));

                // Closes the table opened near the top. The method only returns the HTML; it does
                // not print it.
                html.Append("</table>");
                return html.ToString();
            }
        }
    }
}
