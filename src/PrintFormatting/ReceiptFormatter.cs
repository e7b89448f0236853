/*
 * Builds the HTML and CSS text used for print previews of accounting documents and tabular item
 * lists, plus a parser that turns a font description string back into a Font. The small
 * FormatStyledLine, FormatFontText, DescribeFont and table-tag helpers turn a Font into inline tag
 * text. The style and header builders read the shared settings object from Utils.DisplayData,
 * choose one of two five-font sets by page size, and hand the chosen fonts and an alignment
 * keyword back through out parameters. BuildPartyBlock and BuildLogoBlock assemble the logo, name,
 * phone and address block that the header builders embed. BuildItemTableFull chains a page header,
 * the item table with its optional summary and signature rows, a bottom contact block and
 * BuildFooterBlock; its two shorter overloads fill the missing arguments with null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ValdaLor.Code;
using EasyAccounting.Properties;
using DateFormat;
using AppShell;

namespace PrintFormatting
{
    /// <summary>
    /// اجزای کمکی
    /// </summary>
    class ReceiptFormatter
    {
        /// <summary>
        /// تبدیل فونت به استرینگ
        /// </summary>
        /// <param name="font">فونت</param>
        /// <param name="isVariable">متغیر</param>
        /// <param name="align">رنگ</param>
        /// <returns></returns>
        public static string FormatStyledLine(System.Drawing.Font font, string isVariable, string align)
        {
            // Builds the opening font tag from the family name and point size; the align argument
            // is written into the color attribute, and the text argument becomes the tag's
            // content.
            string fnt = "<font name=\"" + font.FontFamily.Name;
            // Font.Size.ToString() follows the current culture, so a size of 8.25 can come out as
            // "8,25" where comma is the decimal separator; "pt" is always appended.
            fnt += "\" size=\"" + font.Size.ToString() + "pt";
            fnt += "\" color=\"" + align + "\" >";
            // Bold opens before italic here and closes after it below, so the tags stay properly
            // nested. For example, a bold italic 9pt Tahoma font with text "x" and align "red"
            // gives a Tahoma 9pt red font element that wraps b, then i, around x.
            if(font.Bold)
		        fnt += "<b>";
	        if(font.Italic) fnt += "<i>";
	        fnt += isVariable;
            if (font.Italic) fnt += "</i>";
            if(font.Bold) fnt += "</b>";
            fnt += "</font>";
            return fnt;
        }
        /// <summary>
        /// فونت متغیر
        /// </summary>
        /// <param name="font">فونت</param>
        /// <param name="isVariable">متغیر</param>
        /// <returns></returns>
        public static string FormatFontText(System.Drawing.Font font, string isVariable)
        {
            // Same tag building as FormatStyledLine but without a color attribute; the rest of the
            // class uses this one to style names, phone, address and table cells.
            string fnt = "<font name=\"" + font.FontFamily.Name + "\" size=\""+font.Size.ToString()+"pt\">";
            if (font.Bold) fnt += "<b>";
            if (font.Italic) fnt += "<i>";
            fnt += isVariable;
            if (font.Italic) fnt += "</i>";
            if (font.Bold) fnt += "</b>";
            fnt += "</font>";
	        return fnt;
        }
        /// <summary>
        /// فونت ثابت
        /// </summary>
        /// <param name="font">فونت</param>
        /// <returns></returns>
        public static string DescribeFont(System.Drawing.Font font)
        {
            // Produces an empty font element where bold and italic are attributes set to "true"
            // rather than wrapping tags; BuildItemTableFull places this for margins[4] at the
            // start of its table.
            string fnt = "<font name=\"" + font.FontFamily.Name + "\" size=\"" + font.Size.ToString() + "pt\"";
            if (font.Bold) fnt += " bold=\"true\"";
            if (font.Italic) fnt += " italic=\"true\"";
            fnt += "></font>";
            return fnt;
        }
        /// <summary>
        /// فونت جدول
        /// </summary>
        /// <param name="font">فونت</param>
        /// <param name="width">عرض</param>
        /// <param name="height">ارتفاع</param>
        /// <param name="gap">فاصله سلول ها</param>
        /// <returns></returns>
        public static string FormatFontCoordinates(System.Drawing.Font font, int width, int height, int gap)
        {
            // Returns only the opening table tag, so the caller must close it. Width is left out
            // when it is 0, so the table sizes itself, but height and cellspacing are always
            // written, even when 0.
            string t = "<table align=\"center\" font name=\"" + font.FontFamily.Name +
                "\" size=\"" + font.Size.ToString() + "pt\"";
            if (font.Bold) t += " bold=\"true\"";
            if (font.Italic) t += " italic=\"true\"";
            if (width != 0) t += " width=\"" + width.ToString() + "\"";
            t += " height=\"" + height.ToString() + "\"";
            t += " cellspacing=\"" + gap.ToString() + "\"";
            t += ">";
            return t;
        }
        /// <summary>
        /// جمع پایین
        /// </summary>
        /// <param name="font">فونت</param>
        /// <param name="width">عرض</param>
        /// <returns></returns>
        public static string FormatFontRepeated(System.Drawing.Font font, int width)
        {
            // Width is written as a percentage (80 gives "80%") and cellspacing is fixed at 0; the
            // caller closes the table.
            string t = "<table align=\"center\" font name=\"" + font.FontFamily.Name +
                "\" size=\"" + font.Size.ToString() + "pt\""
                +" width=\"" + width.ToString() + "%\""+ " cellspacing=\"0\"";
            if (font.Bold) t += " bold=\"true\"";
            if (font.Italic) t += " italic=\"true\"";
            t += ">";
            return t;
        }
        /// <summary>
        /// تبدیل رشته به فونت
        /// </summary>
        /// <param name="font">فونت</param>
        /// <returns></returns>
        public static System.Drawing.Font ParseFont(string font)
        {
            // The invariant culture drives both the list-separator choice and the size conversion,
            // so parsing does not depend on the machine's regional settings, apart from the
            // comma-to-period step further down.
            System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
            // Null or whitespace-only input returns null instead of a font, so callers must handle
            // a null result.
            if (font == null)
            {
                return null;
            }
            string text = font.Trim();
            if (text.Length == 0)
            {
                return null;
            }
            // Candidate separators, tried in order: ';', then the invariant culture's list
            // separator if it is one character (',' otherwise), then the Arabic semicolon.
            char[] separators = new char[]
			{
				';', (invariantCulture.TextInfo.ListSeparator.Length == 1) ? invariantCulture.TextInfo.ListSeparator[0] : ',', '؛'
			};
            // The first candidate found at an index above 0 wins. A separator at index 0 does not
            // count, and if none qualifies num keeps the last IndexOf result (0 or -1), so the
            // whole text is taken as the family; for example "Arial" gives Arial at 8.25pt,
            // Regular.
            int num = -1;
            foreach (char c in separators)
            {
                num = text.IndexOf(c);
                if (num > 0)
                {
                    break;
                }
            }
            string fmly = text;
            string text2 = null;
            // These are the defaults when only a family is given: 8.25 points and Regular style.
            float emSize = 8.25f;
            System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
            System.Drawing.GraphicsUnit unit = System.Drawing.GraphicsUnit.Point;
            if (num > 0)
            {
                fmly = text.Substring(0, num);
                // A separator that is the last character, as in "Arial;", skips the size and style
                // parsing and keeps the defaults.
                if (num < text.Length - 1)
                {
                    // "style=" is searched case-sensitively anywhere in the text. Everything from
                    // there to the end is the style part, and the size text is whatever lies
                    // between the separator and it.
                    int num2 = text.IndexOf("style=");
                    string source;
                    if (num2 != -1)
                    {
                        text2 = text.Substring(num2, text.Length - num2);
                        if (!text2.StartsWith("style="))
                        {
                            throw new Exception();
                        }
                        source = text.Substring(num + 1, num2 - num - 1);
                    }
                    else
                    {
                        source = text.Substring(num + 1, text.Length - num - 1);
                    }
                    string s = null;
                    string s2 = null;
                    // Worked trace for "Tahoma; 10pt; style=Bold": num is 6, family is "Tahoma",
                    // num2 is 14, and source is " 10pt; ", trimmed here to "10pt;". Below, s
                    // becomes "10", emSize becomes 10 and style becomes Bold.
                    source = source.Trim();
                    int length = source.Length;
                    if (length > 0)
                    {
                        // num3 counts the leading characters that are not letters, so the numeric
                        // size ("10" in "10pt;") ends up in s and the text from the first letter
                        // onward ends up in s2.
                        int num3 = 0;
                        while (num3 < length && !char.IsLetter(source[num3]))
                        {
                            num3++;
                        }
                        // Only ';' and space are trimmed, because separators[0] is always ';'. A
                        // size followed by another separator such as ',' keeps that character, and
                        // the float conversion then fails.
                        char[] trimChars = new char[]
						{
							separators[0],
							' '
						};
                        if (num3 > 0)
                        {
                            s = source.Substring(0, num3).Trim(trimChars);
                        }
                        if (num3 < length)
                        {
                            s2 = source.Substring(num3).TrimEnd(trimChars);
                        }
                    }
                    if (s != null)
                    {
                        // Replacing a comma with a period lets "8,25" convert as 8.25 under the
                        // invariant culture.
                        s = s.Replace(",", ".");
                    }
                    string[] array2 = new string[]
					{
						s,
						s2
					};
                    if (array2[0] != null)
                    {
                        // Any conversion failure is replaced by a plain Exception with no message,
                        // so callers see only that parsing failed.
                        try
                        {
                            emSize = (float)System.ComponentModel.TypeDescriptor.GetConverter(typeof(float)).ConvertFromString(null, invariantCulture, array2[0]);
                        }
                        catch
                        {
                            throw new Exception();
                        }
                    }
                    if (text2 != null)
                    {
                        // num4 is 5 because text2 always begins with "style=", so value is
                        // everything after that prefix: Substring(6, length - 6).
                        int num4 = text2.IndexOf("=");
                        string value = text2.Substring(num4 + 1, text2.Length - "style=".Length);
                        char[] separator = new char[]
						{
							separators[0]
						};
                        // The style text is split only on ';'. Each trimmed piece goes to
                        // Enum.Parse case-insensitively and is ORed into style, so
                        // "style=bold;italic" yields Bold | Italic; Enum.Parse also accepts a
                        // comma list such as "Bold, Italic" within one piece.
                        foreach (string text3 in value.Split(separator))
                        {
                            string value2 = text3.Trim();
                            try
                            {
                                style |= (System.Drawing.FontStyle)System.Enum.Parse(typeof(System.Drawing.FontStyle), value2, true);
                            }
                            catch (Exception ex)
                            {
                                // An InvalidEnumArgumentException is rethrown as is, while every
                                // other parse failure, such as an unknown style name, becomes a
                                // plain Exception.
                                if (!(ex is System.ComponentModel.InvalidEnumArgumentException))
                                {
                                    throw new Exception();
                                }
                                throw ex;
                            }
                            // The mask holds the five defined FontStyle flags (Regular is 0). A
                            // numeric piece such as "64" parses without error but sets a bit
                            // outside the mask, so the check below rejects it with
                            // InvalidEnumArgumentException.
                            System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Strikeout | System.Drawing.FontStyle.Underline;
                            if ((style | fontStyle) != fontStyle)
                            {
                                throw new System.ComponentModel.InvalidEnumArgumentException("Style", (int)style, typeof(System.Drawing.FontStyle));
                            }
                        }
                    }
                }
            }
            // The unit is always points, whatever letters followed the size.
            return new System.Drawing.Font(fmly, emSize, style, unit);
        }



        ////////////////////////////قالب های ماژول های مختلف نرم افزار
        #region قالب های نرم افزاری

        /// <summary>
        /// قالب پیش نمایش چاپ سند حسابذاری
        /// </summary>
        public static string BuildPageStyles(bool A4, out System.Drawing.Font[] margins, out string align)
        {
            // Every builder reads the shared display settings afresh from Utils.DisplayData. This
            // class indexes di.Fonts up to 14, so the array must hold at least 15 fonts.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

            //فونت ها
            margins = new System.Drawing.Font[5];
            margins[0] = di.Fonts[0];
            margins[1] = di.Fonts[1];
            margins[2] = di.Fonts[2];
            margins[3] = di.Fonts[3];
            margins[4] = di.Fonts[4];
            // align returns "center" for A4 and "a5" otherwise; BuildItemTableFull later passes
            // this value on to BuildFooterBlock.
            align = "center";

            // A non-A4 page switches to the second font set, indices 5 to 9.
            if (!A4)
            {
                align = "a5";
                margins[0] = di.Fonts[5];
                margins[1] = di.Fonts[6];
                margins[2] = di.Fonts[7];
                margins[3] = di.Fonts[8];
                margins[4] = di.Fonts[9];
            }
            StringBuilder sb = new StringBuilder();
            //CSSبدنه
            sb.Append("HTML,BODY{");
            sb.Append("margin:10px;padding:0;font-family:Arial;font-size:6pt;");
            // BackColorEven sets the page background. The following rules come from
            // Strings.StringLookup.Lookup fragments, with the odd-row, line, header and title
            // colors spliced between them in a fixed order.
            sb.Append("background-color:" + di.BackColorEven + ";}"); //رنگ پس زمینه
            sb.Append(Strings.StringLookup.Lookup(297802909 ^ 297839767) + di.BackColorOdd + Strings.StringLookup.Lookup(-1685063782 ^ -1685108838));
            sb.Append(Strings.StringLookup.Lookup(~22690189 ^ -22881464) + di.Line + Strings.StringLookup.Lookup(-1892573510 << 3 ^ 2039236048));
            sb.Append(Strings.StringLookup.Lookup(2129416022 ^ 2129275444));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940400185));
            sb.Append(Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320882857));
            sb.Append(Strings.StringLookup.Lookup(-298533081 ^ -298581129));
            sb.Append(Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132658503) + di.BackColorHeader + Strings.StringLookup.Lookup(1030190469 ^ 1030210799));
            sb.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507118588) + di.BackColorHeader + Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356299470));
            sb.Append(Strings.StringLookup.Lookup(1642317394 << 4 ^ 507302998) + di.BackColorTitle + Strings.StringLookup.Lookup(2135267997 ^ 2135239671));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461635338) + di.BackColorTitle + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644565978));
            sb.Append(Strings.StringLookup.Lookup(-1912051834 ^ -1912022326));
            sb.Append(Strings.StringLookup.Lookup(-2126235505 ^ -2126356505) + di.BackColorHeader + Strings.StringLookup.Lookup(395924449 ^ 395960971));
            sb.Append(Strings.StringLookup.Lookup(-712976130 ^ -712589470) + di.BackColorTitle + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866752084));
            sb.Append(Strings.StringLookup.Lookup(52198636 ^ 52042520) + di.BackColorOdd + Strings.StringLookup.Lookup(617303486 ^ 617348308));
            sb.Append(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85617884));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852062548));

            return sb.ToString();
        }

        /// <summary>
        /// قالب پیش نمایش چاپ اقلام
        /// </summary>
        public static string BuildReportStyles(out System.Drawing.Font[] margins, out string align)
        {
            // This report variant always uses fonts 10 to 14, has no page-size switch and sets no
            // background color from BackColorEven.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

            //فونت ها
            margins = new System.Drawing.Font[5];
            margins[0] = di.Fonts[10];
            margins[1] = di.Fonts[11];
            margins[2] = di.Fonts[12];
            margins[3] = di.Fonts[13];
            margins[4] = di.Fonts[14];
            align = "center";
            StringBuilder sb = new StringBuilder();
            //CSSبدنه
            sb.Append("HTML,BODY{");
            sb.Append("margin:10px;padding:0;font-family:Arial;font-size:6pt;");
            // Apart from the line color, every rule after the body block is a fixed fragment from
            // StringLookup.
            sb.Append(Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2089925552) + di.Line + Strings.StringLookup.Lookup(-1849598133 ^ -563524336 ^ 1336451675));
            sb.Append(Strings.StringLookup.Lookup(1816610964 ^ 1816655044));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-379150090 + -348156870) ^ -727281224));
            sb.Append(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768677051));
            sb.Append(Strings.StringLookup.Lookup(~-280075468 ^ 280043575));
            sb.Append(Strings.StringLookup.Lookup(1079238550 ^ 1079206574));
            sb.Append(Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241093945));
            sb.Append(Strings.StringLookup.Lookup(1559098692 ^ 1559053462));
            sb.Append(Strings.StringLookup.Lookup(830003018 ^ 829973856));

            return sb.ToString();
        }

        /// <summary>
        /// قالب پیش نمایش چاپ سند حسابذاری
        /// </summary>
        public static string BuildPageHeader(bool A4, out System.Drawing.Font[] margins, out string align)
        {
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

            //فونت ها
            margins = new System.Drawing.Font[5];
            margins[0] = di.Fonts[0];
            margins[1] = di.Fonts[1];
            margins[2] = di.Fonts[2];
            margins[3] = di.Fonts[3];
            margins[4] = di.Fonts[4];
            // The width fragment is chosen per page size: the A4 value here, replaced in the
            // non-A4 branch below.
            string width = Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415085884);
            align = "center";
            // A4 uses LogoSizeA4 with a 6pt gap; the non-A4 branch switches to LogoSizeA5 and 5pt.
            string logoSize = di.LogoSizeA4;
            string gap = "6pt";
            if (!A4)
            {
                align = "a5";
                margins[0] = di.Fonts[5];
                margins[1] = di.Fonts[6];
                margins[2] = di.Fonts[7];
                margins[3] = di.Fonts[8];
                margins[4] = di.Fonts[9];
                width = Strings.StringLookup.Lookup(-1718308644 ^ -1718309860);
                logoSize = di.LogoSizeA5;
                gap = "5pt";
            }
            // head must be built after the page-size branch, because BuildPartyBlock styles its
            // text with the margins array chosen there.
            string head = BuildPartyBlock(margins, logoSize);
            StringBuilder sb = new StringBuilder();
            //CSSقالب بدنه
            sb.Append("HTML,BODY{");
            sb.Append(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504808899));
            // The even and odd background colors, line color, and header and title colors are
            // spliced into the CSS between fixed fragments, in the same order as in
            // BuildPageStyles.
            sb.Append(Strings.StringLookup.Lookup(-1699505938 ^ -1699530914) + di.BackColorEven + Strings.StringLookup.Lookup(1642317394 << 4 ^ 507303200));
            sb.Append(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311924918) + di.BackColorOdd + Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571564003));
            sb.Append(Strings.StringLookup.Lookup(~22690189 ^ -22710742) + di.Line + Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635489796));
            sb.Append(Strings.StringLookup.Lookup(876662852 ^ 877049126));
            sb.Append(Strings.StringLookup.Lookup(-712509263 >> 1 ^ -356148760));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940400247));
            sb.Append(Strings.StringLookup.Lookup(-187324359 << 1 ^ -374608862));
            sb.Append(Strings.StringLookup.Lookup(52198636 ^ 52219362) + di.BackColorHeader + Strings.StringLookup.Lookup(830003018 ^ 829974048));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940399957) + di.BackColorHeader + Strings.StringLookup.Lookup(-1939163508 ^ -1939208218));
            sb.Append(Strings.StringLookup.Lookup(1381404704 ^ 1381376342) + di.BackColorTitle + Strings.StringLookup.Lookup(-712976130 ^ -713004652));
            sb.Append(Strings.StringLookup.Lookup(654629713 >> 3 ^ 82246750) + di.BackColorTitle + Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85617764));
            sb.Append(Strings.StringLookup.Lookup(-1506937551 ^ -1506981763));
            sb.Append(Strings.StringLookup.Lookup(-416880767 ^ -417300247) + di.BackColorHeader + Strings.StringLookup.Lookup(unchecked(-(1652007305)) ^ -1651970275));
            sb.Append(Strings.StringLookup.Lookup(617303486 ^ 617425442) + di.BackColorTitle + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340809033));
            sb.Append(Strings.StringLookup.Lookup(-1506937551 ^ -1507093819) + di.BackColorOdd + Strings.StringLookup.Lookup(601326409 ^ 601305635));
            sb.Append(Strings.StringLookup.Lookup(-298533081 ^ -298578187));
            // PrintDateColor equal to 1 selects "ShowXDAve(" as the call text placed in the second
            // script statement; any other value uses " Write(".
            string cr = " Write("; if (di.PrintDateColor == 1) cr = "ShowXDAve(";
            // Everything appended before this line is CSS. This line ends the style and head
            // sections and opens the body, so any new CSS rule must be added above it.
            sb.Append("</style></head><body>");
            sb.Append("<script type='text/javascript' >");
            // The first script statement combines the gap, the page width and
            // AppSetup.SupportPhone with fixed fragments.
            sb.Append(Strings.StringLookup.Lookup(-1527830779 ^ -1527802791) + gap + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340809557) + width + Strings.StringLookup.Lookup(-1823654912 ^ -1823635394) + AppSetup.SupportPhone + Strings.StringLookup.Lookup(-1930339570 ^ -1930301596));
            // head is placed between single quotes in a script assignment. The literal parts of
            // head use double quotes for attributes, so the text values that flow into it must not
            // contain a single quote.
            sb.Append("text" + "[1]='" + head + "'; ");
            sb.Append(Strings.StringLookup.Lookup(-777998655 ^ -778035811) + gap + Strings.StringLookup.Lookup(1988236148 ^ 1988272130) + width + Strings.StringLookup.Lookup(-1594088424 ^ -1594060536) + cr + Strings.StringLookup.Lookup(-187324359 << 1 ^ -374610578));

            // PrintDate equal to 2 adds today's date and the current HH:mm time, both passed
            // through FormatNumberByLanguage; any other value adds no date.
            if (di.PrintDate == 2)
            {
                sb.Append(Strings.StringLookup.Lookup(-1211302887 ^ -1211348675) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(DateTime.Today)) + Strings.StringLookup.Lookup(-1527830779 ^ -1527803315) + PersianDateHelper.FormatNumberByLanguage(DateTime.Now.ToString("HH:mm")));
            }
            sb.Append(Strings.StringLookup.Lookup(-1718308644 ^ -1718352418));
            sb.Append(Strings.StringLookup.Lookup(1816610964 ^ 1816657394));
            return sb.ToString();
        }

        /// <summary>
        /// قالب کلی
        /// </summary>
        public static string BuildCompactHeader(bool A4, out System.Drawing.Font[] margins, out string align)
        {
            // Follows the same steps as BuildPageHeader, but uses different fragment keys and puts
            // AppSetup.CompanyName into the first script statement instead of the support phone.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

            //فونت ها
            margins = new System.Drawing.Font[5];
            margins[0] = di.Fonts[0];
            margins[1] = di.Fonts[1];
            margins[2] = di.Fonts[2];
            margins[3] = di.Fonts[3];
            margins[4] = di.Fonts[4];
            string width = Strings.StringLookup.Lookup(-1772053787 ^ -1772059079);
            align = "center";
            string logoSize = di.LogoSizeA4;
            string gap = "6pt";
            // A non-A4 page switches to fonts 5 to 9, the second width fragment, LogoSizeA5 and a
            // 5pt gap, as in BuildPageHeader.
            if (!A4)
            {
                align = "a5";
                margins[0] = di.Fonts[5];
                margins[1] = di.Fonts[6];
                margins[2] = di.Fonts[7];
                margins[3] = di.Fonts[8];
                margins[4] = di.Fonts[9];
                width = Strings.StringLookup.Lookup(1046447736 ^ 1046452920);
                logoSize = di.LogoSizeA5;
                gap = "5pt";
            }
            string head = BuildPartyBlock(margins, logoSize);
            StringBuilder sb = new StringBuilder();
            //CSSقالب بدنه
            sb.Append("HTML,BODY{");
            sb.Append(Strings.StringLookup.Lookup(52198636 ^ 52220784));
            sb.Append(Strings.StringLookup.Lookup(-182606229 >> 5 ^ -5750141) + di.BackColorEven + Strings.StringLookup.Lookup(-1685063782 ^ -1685108838));
            sb.Append(Strings.StringLookup.Lookup(361801021 ^ 361764151) + di.BackColorOdd + Strings.StringLookup.Lookup(-23804674 ^ -23825154));
            sb.Append(Strings.StringLookup.Lookup(-1035863727 ^ -1035908855) + di.Line + Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224250331));
            sb.Append(Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -289364170));
            sb.Append(Strings.StringLookup.Lookup(-1629534323 ^ -1629937091));
            sb.Append(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504369057));
            sb.Append(Strings.StringLookup.Lookup(1394794025 ^ 1394762361));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461198640) + di.BackColorHeader + Strings.StringLookup.Lookup(1559098692 ^ 1559053358));
            sb.Append(Strings.StringLookup.Lookup(-1594088424 ^ -1594211644) + di.BackColorHeader + Strings.StringLookup.Lookup(~290223424 ^ -290243627));
            sb.Append(Strings.StringLookup.Lookup(-1685063782 ^ -1685109012) + di.BackColorTitle + Strings.StringLookup.Lookup(-2099190044 ^ -2099226738));
            sb.Append(Strings.StringLookup.Lookup(1370345698 >> 4 ^ 85768762) + di.BackColorTitle + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866752084));
            sb.Append(Strings.StringLookup.Lookup(-1823654912 ^ -1823637172));
            sb.Append(Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328394040) + di.BackColorHeader + Strings.StringLookup.Lookup(-1447872870 ^ 34908802 ^ -1415107214));
            sb.Append(Strings.StringLookup.Lookup(812841301 ^ 812949193) + di.BackColorTitle + Strings.StringLookup.Lookup(-1930339570 ^ -1930302876));
            sb.Append(Strings.StringLookup.Lookup(-1772053787 ^ -1771635439) + di.BackColorOdd + Strings.StringLookup.Lookup(-2126235505 ^ -2126214683));
            sb.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571563569));

            // Uses the same PrintDateColor rule as BuildPageHeader to choose the call text.
            string cr = " Write("; if (di.PrintDateColor == 1) cr = "ShowXDAve(";
            sb.Append("</style></head><body>");
            sb.Append("<script type='text/javascript' >");
            sb.Append(Strings.StringLookup.Lookup(-1035863727 ^ -1035908595) + gap + Strings.StringLookup.Lookup(-187324359 << 1 ^ -374611196) + width + Strings.StringLookup.Lookup(1642317394 << 4 ^ 507302174) + AppSetup.CompanyName + Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461197396));
            sb.Append("text" + "[1]='" + head + "'; ");
            sb.Append(Strings.StringLookup.Lookup(-1535538110 ^ -1535557858) + gap + Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303299479) + width + Strings.StringLookup.Lookup(876662852 ^ 876635476) + cr + Strings.StringLookup.Lookup(689264228 ^ 689300344));

            // As in BuildPageHeader, the date and time are added only when PrintDate is 2.
            if (di.PrintDate == 2)
            {
                sb.Append(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311441312) + PersianDateHelper.FormatNumberByLanguage(PersianDateHelper.FormatDateByLanguage(DateTime.Today)) + Strings.StringLookup.Lookup(159332225 ^ 159351497) + PersianDateHelper.FormatNumberByLanguage(DateTime.Now.ToString("HH:mm")));
            }
            sb.Append(Strings.StringLookup.Lookup(-1772053787 ^ -1772081177));
            sb.Append(Strings.StringLookup.Lookup(419326159 ^ 419356073));

            return sb.ToString();
        }

        /// <summary>
        /// قالب برای چاپ دریافت و پرداخت
        /// </summary>
        public static string BuildHeaderWithFactors(bool A4, out System.Drawing.Font[] margins, out string align, string number, string numberSign, string date, string dateSign)
        {
            // Used for the payment print layout, as its summary says. The gap is 8pt for A4 and
            // 7pt otherwise.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;
            //فونت ها
            margins = new System.Drawing.Font[5];
            margins[0] = di.Fonts[0];
            margins[1] = di.Fonts[1];
            margins[2] = di.Fonts[2];
            margins[3] = di.Fonts[3];
            margins[4] = di.Fonts[4];
            string width = Strings.StringLookup.Lookup(1764068568 ^ 1764069380);
            align = "center";

            // _align is separate from the out align. It is "center" for A4 and "right" otherwise,
            // and it is written into the second script statement.
            string _align = "center";
            string logoSize = di.LogoSizeA4;
            string gap = "8pt";
            if (!A4)
            {
                align = "a5";
                margins[0] = di.Fonts[5];
                margins[1] = di.Fonts[6];
                margins[2] = di.Fonts[7];
                margins[3] = di.Fonts[8];
                margins[4] = di.Fonts[9];
                width = Strings.StringLookup.Lookup(-1912051834 ^ -1912046778);
                _align = "right";
                logoSize = di.LogoSizeA5;
                gap = "7pt";
            }
            // BuildLogoBlock supplies the head here, so this header never shows phone or address,
            // unlike the ones built on BuildPartyBlock.
            string head = BuildLogoBlock(margins, logoSize);
            StringBuilder sb = new StringBuilder();
            //CSSقالب بدنه
            sb.Append("HTML,BODY{");
            sb.Append(Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311920420));
            sb.Append(Strings.StringLookup.Lookup(-1699505938 ^ -1699530914) + di.BackColorEven + Strings.StringLookup.Lookup(-1823654912 ^ -1823634432));
            sb.Append(Strings.StringLookup.Lookup(617303486 ^ 617348532) + di.BackColorOdd + Strings.StringLookup.Lookup(-578667607 ^ -578647127));
            sb.Append(Strings.StringLookup.Lookup(-1772053787 ^ -1772082499) + di.Line + Strings.StringLookup.Lookup(247497120 ^ 475656477 ^ 312066237));
            sb.Append(Strings.StringLookup.Lookup(1230958206 << 1 ^ -1833191010));
            sb.Append(Strings.StringLookup.Lookup(2135267997 ^ 2135162669));
            sb.Append(Strings.StringLookup.Lookup(1557644860 >> 4 ^ 97196445));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694207697));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501834562) + di.BackColorHeader + Strings.StringLookup.Lookup(1559098692 ^ 1559053358));
            sb.Append(Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1106011120) + di.BackColorHeader + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608612895));
            sb.Append(Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285197233) + di.BackColorTitle + Strings.StringLookup.Lookup(unchecked(1191804040 + 173049134) ^ 1364898012));
            sb.Append(Strings.StringLookup.Lookup(1559098692 ^ 1558942320) + di.BackColorTitle + Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328249146));
            sb.Append(Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092750318));
            sb.Append(Strings.StringLookup.Lookup(1764068568 ^ 1763961776) + di.BackColorHeader + Strings.StringLookup.Lookup(361801021 ^ 361763927));
            sb.Append(Strings.StringLookup.Lookup(2135267997 ^ 2135162113) + di.BackColorTitle + Strings.StringLookup.Lookup(-298533081 ^ -298578355));
            sb.Append(Strings.StringLookup.Lookup(-611853266 ^ -612254758) + di.BackColorOdd + Strings.StringLookup.Lookup(-1699505938 ^ -1699534460));
            sb.Append(Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534171726));
            sb.Append("</style></head><body>");

            sb.Append("<script type='text/javascript' > ");
            // The first statement carries gap, width and AppSetup.SupportPhone, in the same
            // pattern as BuildPageHeader.
            sb.Append(Strings.StringLookup.Lookup(1381404704 ^ 1381376892) + gap + Strings.StringLookup.Lookup(-1333210981 ^ 870418929 ^ -2090210788) + width + Strings.StringLookup.Lookup(-1594088424 ^ -1594060762) + AppSetup.SupportPhone + Strings.StringLookup.Lookup(87305422 ^ 365649417 ^ 285197997));
            sb.Append("text" + "[1]='" + head + "'; ");
            sb.Append(Strings.StringLookup.Lookup(-1537429757 >> 1 ^ -768678691) + gap + Strings.StringLookup.Lookup(unchecked(1048863300 + 1327145968) ^ -1918913214) + _align + Strings.StringLookup.Lookup(-611853266 ^ -611902416));

            // The number and its sign are added only when FactorNumber is 2, and the date and its
            // sign only when FactorDate is 2. When both are off, nothing sits between the opening
            // and closing fragments.
            if (di.FactorNumber == 2)
            {
                sb.Append(PersianDateHelper.FormatNumberByLanguage(number) + Strings.StringLookup.Lookup(-187324359 << 1 ^ -374583500) + PersianDateHelper.FormatNumberByLanguage(numberSign) + Strings.StringLookup.Lookup(-1749703843 << 6 ^ -311926264));
            }
            if (di.FactorDate == 2)
            {
                sb.Append(PersianDateHelper.FormatNumberByLanguage(date) + Strings.StringLookup.Lookup(559193677 ^ 559120651) + PersianDateHelper.FormatNumberByLanguage(dateSign));
            }

            // These closing fragments are appended whatever the FactorNumber and FactorDate
            // settings.
            sb.Append(Strings.StringLookup.Lookup(617303486 ^ 617347260));
            sb.Append(Strings.StringLookup.Lookup(1030190469 ^ 1030209763));
            return sb.ToString();
        }



        /// <summary>
        /// پاورقی کلی
        /// </summary>
        /// <param name="desc">توضیحات</param>
        /// <returns></returns>
        public static string BuildFooterBlock(string desc)
        {
            // The method returns an empty string when License.VendorCooperation is true, so the
            // caller then appends no footer at all.
            StringBuilder html = new StringBuilder();
            if (!Launcher.Program.License.VendorCooperation)
            {
                // desc is wrapped in a 7.5pt font tag and followed by a table-closing tag;
                // BuildItemTableFull passes its align value ("center" or "a5") as desc.
                html.Append("<font size=\"7.5pt\" >"
                        + desc +
                            "</table>");

                html.Append(
                    "</font>" + "<br>");

                // The remaining footer lines are fixed fragments, with
                // AppSetup.ExecutableDirectory and AppSetup.ProductName spliced into the first
                // two.
                html.Append(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694248275) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(830003018 ^ 830347594));
                html.Append(Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112303991) + AppSetup.ProductName + Strings.StringLookup.Lookup(-23804674 ^ -23983586));
                html.Append(Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382487867));
                html.Append(Strings.StringLookup.Lookup(-2007082597 ^ -1776206330 ^ 511211549));
                html.Append(Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940438683));
                html.Append(Strings.StringLookup.Lookup(-2099190044 ^ -2099228510));
                html.Append(Strings.StringLookup.Lookup(-1338806415 ^ -1338779375));
            }
            return html.ToString();
        }
        /// <summary>
        /// قالب چاپ صورت ماهی
        /// </summary>
        public static string BuildFishHeader(out System.Drawing.Font[] margins, out string align)
        {
            // Like BuildReportStyles, this uses fonts 10 to 14 with no page-size choice. align
            // comes back as "middle" and the logo uses LogoSizeFish.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;

            //فونت ها
            margins = new System.Drawing.Font[5];
            margins[0] = di.Fonts[10];
            margins[1] = di.Fonts[11];
            margins[2] = di.Fonts[12];
            margins[3] = di.Fonts[13];
            margins[4] = di.Fonts[14];
            align = "middle";
            string logoSize = di.LogoSizeFish;

            // head comes from BuildPartyBlock with the report font set.
            string head = BuildPartyBlock(margins, logoSize);
            StringBuilder sb = new StringBuilder();

            sb.Append(Strings.StringLookup.Lookup(-677408946 ^ -677437014));
            sb.Append(Strings.StringLookup.Lookup(2129416022 ^ 2129453258));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608611329) + di.Line + Strings.StringLookup.Lookup(435620426 ^ 435665482));
            sb.Append(Strings.StringLookup.Lookup(1512805774 ^ -1417012731 ^ -241093669));
            sb.Append(Strings.StringLookup.Lookup(-1527830779 ^ -1527800947));
            sb.Append(Strings.StringLookup.Lookup(-632566290 ^ -632590038));
            sb.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571562783));
            sb.Append(Strings.StringLookup.Lookup(1764068568 ^ 1764045280));
            sb.Append(Strings.StringLookup.Lookup(-1594088424 ^ -1594058412));
            sb.Append(Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534171726));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-779443986 - -1885419413) ^ 1105947305));
            sb.Append(Strings.StringLookup.Lookup(unchecked(-1308945444 - -1005691715) ^ -303300245));
            // head is spliced directly between two fragments here, not into a script string as in
            // the page headers.
            sb.Append(Strings.StringLookup.Lookup(-416880767 ^ -416918749) + head + Strings.StringLookup.Lookup(-2003487257 ^ -2003468059));
            sb.Append(Strings.StringLookup.Lookup(830003018 ^ 829973036));

            return sb.ToString();
        }

        /// <summary>
        /// قالب چاپ سندهای حسابداری
        /// </summary>
        protected static string BuildPartyBlock(System.Drawing.Font[] margins, string logoSize)
        {
            // di.Name equal to 2 selects one of the Logo-driven layouts in the switch below. Any
            // other value gives only an optional logo plus the phone and address lines.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;
            string head = "";

            if (di.Name != 2)
            {
                // A Logo value of 1 suppresses the image. Otherwise the image markup is built from
                // logoSize with AppSetup.ExecutableDirectory spliced into its path.
                if (di.Logo != 1)
                    head = head + Strings.StringLookup.Lookup(unchecked(-1003803703 + -1235743922) ^ 2055438457) + logoSize + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644565306) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(unchecked(-(-1501862988)) ^ 1501834220);
                // A Tel or Address value of 2 places that item in this header. A value of 3 places
                // it at the bottom of BuildItemTableFull instead.
                if (di.Tel == 2)
                    head = head + FormatFontText(margins[1], PersianDateHelper.FormatNumberByLanguage(di.TelText)) + Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940281537);
                if (di.Address == 2)
                    head = head + FormatFontText(margins[2], di.AddressText) + Strings.StringLookup.Lookup(-1798085353 ^ -1798057889);
            } //نمایش عناوین
            else
            {
                // Logo values 1 to 5 choose the layout; any other value leaves head empty when
                // Name is 2.
                switch (di.Logo)
                {
                    //فقط عنوان واحد حسابداری
                    case 1:
                        // Case 1 has no image: the name, then the phone followed by a line break,
                        // then the address.
                        head = head + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + "</table>";
                        if (di.Tel == 2)
                            head = head + FormatFontText(margins[1], PersianDateHelper.FormatNumberByLanguage(di.TelText)) + "<br>";
                        if (di.Address == 2)
                            head = head + FormatFontText(margins[2], di.AddressText) + "</table>";
                        break;
                    //فقط لوگو
                    case 2:
                        // Case 2 puts the image first, then the name, phone and address, each
                        // followed by its own fragment.
                        head = head + Strings.StringLookup.Lookup(361801021 ^ 361763411) + logoSize + Strings.StringLookup.Lookup(1381404704 ^ 1381377962) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-1155856046 >> 2 ^ -288983564);
                        head = head + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + Strings.StringLookup.Lookup(-1718308644 ^ -1718352492);
                        if (di.Tel == 2)
                        {
                            head = head + FormatFontText(margins[1], PersianDateHelper.FormatNumberByLanguage(di.TelText)) + Strings.StringLookup.Lookup(-1930339570 ^ -1930301882);
                        }
                        if(di.Address == 2)
                        {
                            head = head + FormatFontText(margins[2], di.AddressText) + Strings.StringLookup.Lookup(1906049854 ^ 1906095734);
                        }

                        break;
                    //فقط معرفی واحد حسابداری
                    case 3:
                        // Case 3 puts the name first and the image after it.
                        head = head + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + "</table>";
                        head = head + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608612379) + logoSize + Strings.StringLookup.Lookup(1471644372 ^ -420187603 ^ -1320990861) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(2122859666 >> 4 ^ 132658153);
                        if (di.Tel == 2)
                            head = head + FormatFontText(margins[1], PersianDateHelper.FormatNumberByLanguage(di.TelText)) + "</table>";
                        if (di.Address == 2)
                            head = head + FormatFontText(margins[2], di.AddressText) + "</table>";
                        break;
                    //لوگو و عنوان
                    case 4:
                        // Case 4 opens a row with a centered cell holding the name and then the
                        // image. Phone and address follow in a nested full-width table.
                        head += "<tr valign=\"top\"> <td align=\"center\"> ";

                        head = head + Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571561953) + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + Strings.StringLookup.Lookup(617303486 ^ 617347260);
                        head = head + Strings.StringLookup.Lookup(-710394759 >> 1 ^ -355162456) + logoSize + Strings.StringLookup.Lookup(-677408946 ^ -677431100) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(689264228 ^ 689303332);

                        head += Strings.StringLookup.Lookup(~290223424 ^ -290243335);
                        // The nested table is added only when at least one of phone or address is
                        // enabled, so no empty table is produced.
                        if (di.Tel == 2 || di.Address == 2)
                        {
                            head += "<table width=\"100%\">";
                            if (di.Tel == 2)
                                head += FormatFontText(margins[1], PersianDateHelper.FormatNumberByLanguage(di.TelText));
                            // The asterisk separator cell appears only when both phone and address
                            // are shown, so a single item gets no stray separator.
                            if (di.Tel == 2 && di.Address == 2)
                                head = head + "<td>&nbsp;* </td>";
                            if (di.Address == 2)
                                head += FormatFontText(margins[2], di.AddressText);
                            head += "</table>";
                        }

                        head += Strings.StringLookup.Lookup(unchecked(-25727230 + 1486962492) ^ 1461196894);
                        break;
                    //لوگو و واحد و عنوان واحد حسابداری
                    case 5:
                        // Case 5 uses the same layout as case 4 but puts the image before the
                        // name.
                        head += "<tr valign=\"top\"> <td align=\"center\"> ";

                        head = head + Strings.StringLookup.Lookup(654629713 >> 3 ^ 81797492) + logoSize + Strings.StringLookup.Lookup(361801021 ^ 361763511) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(1629920559 ^ 1629889647);
                        head = head + Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224248595) + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + Strings.StringLookup.Lookup(385232044 ^ 385259950);

                        head += Strings.StringLookup.Lookup(-1718308644 ^ -1718352230);

                        if (di.Tel == 2 || di.Address == 2)
                        {
                            head += "<table width=\"100%\">";
                            if (di.Tel == 2) head += FormatFontText(margins[1], PersianDateHelper.FormatNumberByLanguage(di.TelText));
                            // This fragment plays the same separator role as the literal cell used
                            // in case 4.
                            if (di.Tel == 2 && di.Address == 2) head += Strings.StringLookup.Lookup(159332225 ^ 159351497);
                            if (di.Address == 2) head += FormatFontText(margins[2], di.AddressText);
                            head += "</table>";
                        }

                        head += Strings.StringLookup.Lookup(unchecked(-(1382523261)) ^ -1382487837);
                        break;
                    default:
                        break;
                }
            }

            // head can be empty: when Name is 2 and Logo is outside 1 to 5, or when Name is not 2,
            // Logo is 1 and neither Tel nor Address is 2.
            return head;
        }

        private static string BuildLogoBlock(System.Drawing.Font[] margins, string logoSize)
        {
            // Uses the same Name and Logo settings as BuildPartyBlock but never adds phone or
            // address. When Name is not 2, it adds only the image, and only if Logo is not 1.
            ValdaLor.Code.DisplayInfo di = ValdaLor.Code.Utils.DisplayData;
            string head = "";
            if (di.Name == 2)
            {
                switch (di.Logo)
                {
                    //فقط عنوان واحد حسابداری
                    case 1:
                        // Case 1 shows only the styled name, followed by a table-closing tag.
                        head = head + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + "</table>";
                        break;
                    //فقط لوگو
                    case 2:
                        // Case 2 adds the image and then the name, with no fragment after the
                        // name.
                        head = head + Strings.StringLookup.Lookup(-627983815 >> 2 ^ -156968480) + logoSize + Strings.StringLookup.Lookup(~-1751100720 ^ 1751063205) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644565268);
                        head += FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText));
                        break;
                    //فقط معرفی واحد حسابداری
                    case 3:
                        // Case 3 puts the name first and the image after it.
                        head = head + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + Strings.StringLookup.Lookup(~-280075468 ^ 280045955);
                        head = head + Strings.StringLookup.Lookup(2129416022 ^ 2129459256) + logoSize + Strings.StringLookup.Lookup(unchecked(-(-940260233)) ^ 940280835) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(1968023757 << 3 ^ -1435867440);
                        break;
                    //لوگو و عنوان
                    case 4:
                        // Case 4 wraps the name and the image in a table of its own and closes it,
                        // so the block stands alone inside the script string.
                        head = head + "<table><tr><td align=\"center\">";
                        head = head + Strings.StringLookup.Lookup(-1594088424 ^ -1594057702) + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187832587);
                        head = head + Strings.StringLookup.Lookup(1816610964 ^ 1816653824) + logoSize + Strings.StringLookup.Lookup(159332225 ^ 159350795) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-1629534323 ^ -1629487411);
                        head = head + "</table>";
                        break;
                    //لوگو و واحد و عنوان واحد حسابداری
                    case 5:
                        // Case 5 puts the image row before a centered name row in its own table.
                        head = head + "<table><tr><td align=\"center\">";
                        head = head + Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105903410) + logoSize + Strings.StringLookup.Lookup(-2099190044 ^ -2099228306) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(unchecked(-1239870362 - 1313453362) ^ 1741678196);
                        head = head + "<tr><td align=\"center\">" + FormatFontText(margins[0], PersianDateHelper.FormatNumberByLanguage(di.NameText)) + "</td> </tr>";
                        head = head + "</table>";
                        break;
                }
            }
            else if (di.Logo != 1)
                head = head + Strings.StringLookup.Lookup(1046447736 ^ 1046425878) + logoSize + Strings.StringLookup.Lookup(1559098692 ^ 1559053006) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-640864240 ^ 845294541 ^ -340808579);

            // head is empty when Name is 2 with Logo outside 1 to 5, or when Name is not 2 and
            // Logo is 1.
            return head;
        }

        #endregion قالب های نرم افزاری

        //قالب فاکتورها

        #region قالب فاکتورها
        //**************  چاپ فاکتور فروش  ******************

        // قالب شروع فاکتورها
        public static string BuildItemTable(string top, List<string> parameters, List<string[]> data, string[] group, bool A4)
        {
            // Delegates with no header row.
            return BuildItemTableWithNotes(top, parameters, data, group, A4, null);
        }

        // قالب شروع فاکتورها
        public static string BuildItemTableWithNotes(string top, List<string> parameters, List<string[]> data, string[] group,
            bool A4, string[] header)
        {
            // Delegates with no footer rows either, so only the group row and the settings-driven
            // rows can follow the data.
            return BuildItemTableFull(top, parameters, data, group, A4, header, null, null);
        }

        // قالب شروع فاکتورها
        public static string BuildItemTableFull(string top, List<string> parameters, List<string[]> data, string[] group,
            bool A4, string[] header, string[] footer, string[] footerOld)
        {
            var di = ValdaLor.Code.Utils.DisplayData;

            System.Drawing.Font[] margins = null;
            string align;
            StringBuilder html = new StringBuilder();
            // The page header comes first and also fills margins and align. margins[3] then styles
            // every heading and summary cell, and margins[4] is described at the start of the
            // table.
            html.Append(BuildPageHeader(A4, out margins, out align));

            // maxRow is the number of columns, one per parameter, and every colspan below is
            // derived from it.
            int maxRow = parameters.Count;
            html.Append(Strings.StringLookup.Lookup(2136573552 >> 2 ^ 534172696) + DescribeFont(margins[4]) + Strings.StringLookup.Lookup(-1798085353 ^ -1798057739));
            html.Append(Strings.StringLookup.Lookup(-233643148 ^ -233534580));
            // The title row spans all maxRow columns and shows top through FormatNumberByLanguage.
            html.Append(Strings.StringLookup.Lookup(unchecked(595471062 + 510384726) ^ 1105899716) + maxRow.ToString() + Strings.StringLookup.Lookup(2018995296 ^ 2018575546) + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(top)) + Strings.StringLookup.Lookup(582966687 ^ 1308331169 ^ 1866753832));
            html.Append(Strings.StringLookup.Lookup(830003018 ^ 829972836));
            // One heading cell is written per parameter, in list order.
            foreach (string param in parameters)
            {
                html.Append("<th>" + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(param)) + "</th>");
            }

            html.Append("</tr>");
            html.Append(Strings.StringLookup.Lookup(617303486 ^ 617424018));

            if (header != null)
            {
                // The first header entry is a label spanning the columns the other entries leave
                // free. With 6 columns and 3 entries, remain is 2, so the label spans 4 and two
                // cells follow. If there are more than maxRow entries the row is skipped, and a
                // non-null header must have at least one entry because header[0] is read.
                int remain = header.Length - 1;
                if (maxRow - remain > 0)
                {
                    html.Append("<tr bgcolor=\"#FFFFD0\">"
                                + "<th colspan=\"" + (maxRow - remain) + "\">" + (FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(header[0])) + "</th>"));
                    for (int i = 1; i < header.Length; i++)
                    {
                        html.Append("<th>" + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(header[i])) + "</th>");
                    }

                    html.Append("</tr>");
                }
            }
            // Each row writes data[0].Length cells, so every row needs at least that many entries;
            // extra entries are ignored. An empty data list writes no rows and never reads
            // data[0].
            foreach (string[] row in data)
            {
                html.Append("<tr>");
                for (int i = 0; i < data[0].Length; i++)
                {
                    // Cells containing the marker string are written as is, skipping number
                    // formatting. Null cells fail the check and go through FormatNumberByLanguage.
                    if (row[i] != null && row[i].Contains("#^@#.^@#^"))
                    {
                        html.Append("<td>" + (row[i] + "</td>"));
                    }
                    else
                    {
                        html.Append("<td>" + (PersianDateHelper.FormatNumberByLanguage(row[i]) + "</td>"));
                    }
                }

                html.Append("</tr>");
            }
            if (group != null)
            {
                // total counts the entries after the label that are not exactly "". Null entries
                // count, and they are formatted below.
                int total = 0;
                for (int i = 1; i < group.Length; i++)
                {
                    if (group[i] != "")
                    {
                        total++;
                    }
                }

                // With 6 columns and group ["Sum", "", "120", "5"], total is 2, so the label spans
                // 4 columns and cells 120 and 5 follow; the "" entry writes no cell.
                if (maxRow - total > 0)
                {
                    html.Append("<tr " + "bgcolor=\"" + "#F8FFD8" + "\">"
                                + "<th " + "colspan=" + "\"" + (maxRow - total) + "\"" + ">"
                                + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(group[0])) + "</th>");
                    for (int i = 1; i < group.Length; i++)
                    {
                        if (group[i] != "")
                        {
                            html.Append("<th>" + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(group[i])) + "</th>");
                        }
                    }

                    html.Append("</tr>");
                }
            }

            if (footer != null)
            {
                // The footer row uses the same colspan rule as the header row, but its tags come
                // from StringLookup fragments.
                int remain = footer.Length - 1;
                if (maxRow - remain > 0)
                {
                    html.Append(Strings.StringLookup.Lookup(1328762817 ^ 1328806441) + (maxRow - remain) + Strings.StringLookup.Lookup(unchecked(-(523379465)) ^ -523534489)
                                + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(footer[0])) + Strings.StringLookup.Lookup(-1594088424 ^ -1594060518));
                    for (int i = 1; i < footer.Length; i++)
                    {
                        html.Append(Strings.StringLookup.Lookup(-450559235 >> 2 ^ -112248613) + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(footer[i])) + Strings.StringLookup.Lookup(385232044 ^ 385259950));
                    }

                    html.Append(Strings.StringLookup.Lookup(-233643148 ^ -233679566));
                }
            }

            if (footerOld != null)
            {
                // footerOld follows the same colspan rule, with a fixed background color.
                int remain = footerOld.Length - 1;
                if (maxRow - remain > 0)
                {
                    html.Append("<tr " + "bgcolor=\"" + "#FFF0D0" + "\">"
                                + "<th " + "colspan=" + "\"" + (maxRow - remain) + "\"" + ">"
                                + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(footerOld[0])) + "</th>");
                    for (int i = 1; i < footerOld.Length; i++)
                    {
                        html.Append("<th>" + FormatFontText(margins[3], PersianDateHelper.FormatNumberByLanguage(footerOld[i])) + "</th>");
                    }

                    html.Append("</tr>");
                }
            }

            // max is the full column count again, so each description and signature row spans the
            // whole table.
            int max = parameters.Count;
            // Entry 4 of SignDescList drives the rows under this table. The description row
            // appears only when it is enabled and not empty, with line breaks turned into two
            // non-breaking spaces so the text stays on one row, and digits converted by
            // ToPersianDigits.
            if (di.SignDescList[4].DescEnable && di.SignDescList[4].Desc != "")
            {
                html.Append("<th colspan=\"" + max.ToString() + "\">"
                            + PersianDateHelper.ToPersianDigits(di.SignDescList[4].Desc.Replace("<br>", "&nbsp;&nbsp;"))
                            + "</th>");
            }

            if (di.SignDescList[4].SignEnable)
            {
                // gap defaults to five non-breaking spaces. With digital signing enabled it
                // becomes a fragment built around AppSetup.ExecutableDirectory, and in every count
                // it follows only the first signature.
                string gap = "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";

                if (di.SignDescList[4].SignDigitalEnable)
                {
                    gap = Strings.StringLookup.Lookup(-1685063782 ^ -1685530804) + AppSetup.ExecutableDirectory + Strings.StringLookup.Lookup(-1912051834 ^ -1911601470);
                }

                // SignCount from 1 to 4 writes that many signature cells, Sign1 up to SignN, each
                // using max. Any other count writes no signature row.
                if (di.SignDescList[4].SignCount == 1)
                {
                    html.Append(Strings.StringLookup.Lookup(617303486 ^ 617347158) + max.ToString() + Strings.StringLookup.Lookup(-416880767 ^ -417216795)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign1)
                                + Strings.StringLookup.Lookup(435620426 ^ 435666690) + gap + Strings.StringLookup.Lookup(-1449884748 >> 2 ^ -362440965));
                }
                else if (di.SignDescList[4].SignCount == 2)
                {
                    html.Append(Strings.StringLookup.Lookup(~-1751100720 ^ 1751062727) + max.ToString() + Strings.StringLookup.Lookup(~-1750034660 ^ 1749567747)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign1)
                                + Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504815383) + gap + Strings.StringLookup.Lookup(2012006835 ^ -919502611 ^ -1092747448));
                    html.Append(Strings.StringLookup.Lookup(203870157 ^ 700887497 ^ 635489260) + max.ToString() + Strings.StringLookup.Lookup(-1506937551 ^ -1507142447)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign2)
                                + Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477913449));
                }
                else if (di.SignDescList[4].SignCount == 3)
                {
                    html.Append(Strings.StringLookup.Lookup(-777998655 ^ -778036439) + max.ToString() + Strings.StringLookup.Lookup(2046756000 >> 6 ^ 31514098)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign1)
                                + Strings.StringLookup.Lookup(361801021 ^ 361762933) + gap + Strings.StringLookup.Lookup(unchecked(-(1608633717)) ^ -1608612707));
                    html.Append(Strings.StringLookup.Lookup(529422181 ^ 26754362 ^ 504815543) + max.ToString() + Strings.StringLookup.Lookup(435620426 ^ 435170218)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign2)
                                + Strings.StringLookup.Lookup(-1506937551 ^ -1507141781));
                    html.Append(Strings.StringLookup.Lookup(1030190469 ^ 1030209645) + max.ToString() + Strings.StringLookup.Lookup(-2099190044 ^ -2098739452)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign3)
                                + Strings.StringLookup.Lookup(2135267997 ^ 2135079111));
                }
                else if (di.SignDescList[4].SignCount == 4)
                {
                    html.Append(Strings.StringLookup.Lookup(1394794025 ^ 1394764737) + max.ToString() + Strings.StringLookup.Lookup(unchecked(181297543 + 1296148396) ^ 1477912787)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign1)
                                + Strings.StringLookup.Lookup(619731841 ^ 619769545) + gap + Strings.StringLookup.Lookup(unchecked(-948273496 - 239522993) ^ -1187831839));
                    html.Append(Strings.StringLookup.Lookup(unchecked(1207511013 + 1515863608) ^ -1571564555) + max.ToString() + Strings.StringLookup.Lookup(52198636 ^ 52124940)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign2)
                                + Strings.StringLookup.Lookup(-233643148 ^ -233455314));
                    html.Append(Strings.StringLookup.Lookup(-712976130 ^ -713003754) + max.ToString() + Strings.StringLookup.Lookup(-1798085353 ^ -1798028041)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign3)
                                + Strings.StringLookup.Lookup(unchecked(1708236457 - -942128291) ^ -1644267242));
                    html.Append(Strings.StringLookup.Lookup(unchecked(-1715201060 - 885582171) ^ 1694205801) + max.ToString() + Strings.StringLookup.Lookup(2100587739 ^ 2100514107)
                                + FormatFontText(margins[3], di.SignDescList[4].Sign4)
                                + Strings.StringLookup.Lookup(-2062817086 ^ 2007592679 ^ -224025473));
                }
            }

            // This closes the item table; the contact block and footer that follow sit outside it.
            html.Append("</table>"); //توضیحات پایم

            // di.Read() runs before the Tel and Address checks, so those checks see whatever state
            // Read leaves in di, not necessarily the values used earlier in this method.
            di.Read();
            // A Tel or Address value of 3 means bottom placement. s holds the phone followed by a
            // line break and/or the address followed by closing cell and row tags.
            if (di.Tel == 3 || di.Address == 3)
            {
                string s = "";

                if (di.Tel == 3) s = s + FormatFontText(margins[1], PersianDateHelper.FormatNumberByLanguage(di.TelText)) + "<br>";

                if (di.Address == 3) s = s + FormatFontText(margins[2], di.AddressText) + "</td></tr>";
                html.Append(Strings.StringLookup.Lookup(-632566290 ^ -632587366));
                html.Append(Strings.StringLookup.Lookup(-1444579062 << 3 ^ 1328250506) + s + Strings.StringLookup.Lookup(unchecked(-(852083578)) ^ -852063868));
                html.Append(Strings.StringLookup.Lookup(689264228 ^ 689300226));
            }

            // align from the page header is passed as the footer's desc argument.
            html.Append(BuildFooterBlock(align));

            // This closing font tag ends the output and comes after the footer.
            html.Append("</font>");
            return html.ToString();
        }

        // تعیین توضیحات
        public static string BuildRecipientLine(string nazzh, string tel, string mobile, string address,
            ValdaLor.Code.PrintTypes printType)
        {
            return BuildRecipientLineFull(nazzh, tel, mobile, address, printType, "", "");
        }

        // تعیین توضیحات
        public static string BuildRecipientLineFull(string nazzh, string tel, string mobile, string address,
            ValdaLor.Code.PrintTypes printType, string code, string melliCode)
        {
            // Trim is called on tel, mobile, address, code and melliCode, so a null in any of them
            // throws. nazzh itself is not trimmed.
            string t = "";
            // Each contact item is kept only when it is not blank and its FactorTel, FactorMobile
            // or FactorAddress setting is 2; the kept items are joined with " - ".
            if (tel.Trim() != "" && ValdaLor.Code.Utils.DisplayData.FactorTel == 2)
                t += tel.Trim() + " - ";
            if (mobile.Trim() != "" && ValdaLor.Code.Utils.DisplayData.FactorMobile == 2)
                t += mobile.Trim() + " - ";
            if (address.Trim() != "" && ValdaLor.Code.Utils.DisplayData.FactorAddress == 2)
                t += address.Trim() + " - ";
            // Removes the trailing three-character " - ". With phone "021" and address "Main St"
            // enabled, "021 - Main St - " becomes "021 - Main St".
            if (t != "")
                t = t.Substring(0, t.Length - 3);

            string s = "";
            // For Thermal printing the contact line goes under the name after a line break. Other
            // print types wrap it in a pair of "<#!#>" markers, and the name stands alone when
            // there are no contacts.
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                if (t != "")
                    s = nazzh + "<br>" + t;
                else
                    s = nazzh;
            }
            else
            {
                if (t != "")
                    s = nazzh + "<#!#>" + t + "<#!#>";
                else
                    s = nazzh;
            }
            // code and melliCode are each appended inside "<#!#>" markers, only when not blank and
            // when PersonCode or PersonMelliCode is 2. BuildRecipientLine passes "" for both, so
            // that overload never adds them.
            if (code.Trim() != "" && ValdaLor.Code.Utils.DisplayData.PersonCode == 2)
            {
                s = s + "<#!#>" + code.Trim() + "<#!#>";
            }
            if (melliCode.Trim() != "" && ValdaLor.Code.Utils.DisplayData.PersonMelliCode == 2)
            {
                s = s + "<#!#>" + melliCode.Trim() + "<#!#>";
            }
            return s;
        }



        #endregion قالب فاکتورها
    }
}
