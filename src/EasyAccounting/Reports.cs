/*
 * Builds printable HTML report pages from tabular data. ReportInit reads company names, font
 * strings, page values and a footer colour from the [Reports] table, then emits the style block,
 * the body opening and a header table with logos, names, date and time. GetReport and
 * GetReportFactor append a bordered table and close the page: GetReport writes a plain list with
 * optional carried-over and total rows, and GetReportFactor an invoice-style layout with labelled
 * extra rows. Font strings stored in the database are parsed by ConvertFontFrom, and the
 * GetFontHtml helpers turn fonts into markup. ReportInit sets the static cell-attribute fields the
 * builders read, so it must run before any table is written.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using System.Drawing;
using System.ComponentModel;

namespace EasyAccounting
{
    /// <summary>
    /// Holds only static members; its one piece of state is the style fields, which every
    /// ReportInit call overwrites.
    /// </summary>
    class Reports
    {
        /// <summary>
        /// The text in a SPAN styled with the font (and colour), bold and italic as tags inside it.
        /// </summary>
        public static string GetFontHtml(Font font, string text, string color)
        {
            // Bold wraps outside italic, so the closing tags come in reverse order. For a bold
            // italic 10pt Tahoma with color "red" this gives <SPAN STYLE="font-family: 'Tahoma';
            // font-size: 10pt; color:red;"><STRONG><I>text</I></STRONG></SPAN>. The text and
            // colour are inserted exactly as given.
            string fnt = "<SPAN STYLE=\"font-family: '" + font.FontFamily.Name;
            fnt += "'; font-size: " + font.Size + "pt;";
            fnt += " color:" + color + ";\">";
            if (font.Bold)
                fnt += "<STRONG>";
            if (font.Italic)
                fnt += "<I>";
            fnt += text;
            if (font.Italic)
                fnt += "</I>";
            if (font.Bold)
                fnt += "</STRONG>";
            fnt += "</SPAN>";
            return fnt;
        }
        /// <summary>
        /// Same markup as the overload above but with no color declaration, so the span takes the
        /// text colour of the element around it.
        /// </summary>
        public static string GetFontHtml(Font font, string text)
        {
            string fnt = "<SPAN STYLE=\"font-family: '" + font.FontFamily.Name;
            fnt += "'; font-size: " + font.Size + "pt;\">";
            if (font.Bold)
                fnt += "<STRONG>";
            if (font.Italic)
                fnt += "<I>";
            fnt += text;
            if (font.Italic)
                fnt += "</I>";
            if (font.Bold)
                fnt += "</STRONG>";
            fnt += "</SPAN>";
            return fnt;
        }
        /// <summary>
        /// Returns bare declarations with no tag, and the family name is not quoted as it is in
        /// GetFontHtml. Example: bold 9pt Tahoma gives "font-family:Tahoma; font-size:9pt;
        /// font-weight: bold;".
        /// </summary>
        public static string GetFontHtmlData(Font font)
        {
            string fnt = "font-family:" + font.FontFamily.Name;
            fnt += "; font-size:" + font.Size + "pt;";
            // The text goes inside a STYLE attribute, so bold and italic are style declarations.
            if (font.Bold)
                fnt += " font-weight: bold;";
            if (font.Italic)
                fnt += " font-style: italic;";
            fnt += "";
            return fnt;
        }
        /// <summary>
        /// Parses text shaped as family name, separator, size with unit, then an optional quoted
        /// style list, e.g. Tahoma, 10pt, "style=Bold, Italic". Null or blank input returns null. A
        /// name with no separator after position 0 becomes the whole family name at the default
        /// 8.25 size, regular style.
        /// </summary>
        public static Font ConvertFontFrom(String value)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            if (value == null) return null;
            string text = value.Trim();
            if (text.Length == 0) return null;
            char separator;
            // Slot 0 is overwritten with the invariant culture's list separator, a comma, so the
            // comma is tried before the semicolon and the Arabic semicolon.
            char[] possibleSeparators = new char[] { '\0', ',', ';', '؛' };
            possibleSeparators[0] = culture.TextInfo.ListSeparator[0];
            separator = possibleSeparators[0];

            string extraInfo = text, fontUnitStr = null, styleInfo = null, sizeStr = null, sizeValue = null;
            float fontSize = (float)8.25;
            FontStyle style = FontStyle.Regular;
            GraphicsUnit unit = GraphicsUnit.Point;

            int idxSeparator = -1;
            // Takes the first candidate found past position 0, so a separator at position 0 is not
            // accepted. If none matches, separator is left as the last candidate and idxSeparator
            // stays at or below 0.
            for (int i = 0; i < possibleSeparators.Length; i++)
            {
                idxSeparator = text.IndexOf(possibleSeparators[i]);
                separator = possibleSeparators[i];
                if (idxSeparator > 0) break;
            }
            if (idxSeparator > 0)
            {
                extraInfo = text.Substring(0, idxSeparator);
                if (idxSeparator < text.Length - 1)
                {
                    // The style part starts at the first double quote anywhere in the text, and
                    // the size part is whatever lies between the separator and that quote.
                    int styleIdx = text.IndexOf("\"");
                    if (styleIdx != -1)
                    {
                        styleInfo = text.Substring(styleIdx, text.Length - styleIdx);
                        if (!styleInfo.StartsWith("\"")) throw new Exception();
                        sizeStr = text.Substring(idxSeparator + 1, styleIdx - idxSeparator - 1);
                    }
                    else
                        sizeStr = text.Substring(idxSeparator + 1, text.Length - idxSeparator - 1);
                    sizeValue = null;
                    fontUnitStr = null;
                    sizeStr = sizeStr.Trim();
                    int sizeStrLength = sizeStr.Length;
                    if (sizeStrLength > 0)
                    {
                        // Splits the size at its first letter. For "10pt," the digits "10" become
                        // sizeValue and "pt," the unit text, and trimming the separator from the
                        // unit's end drops the comma that came before the style part.
                        int idxChar = 0;
                        for (; idxChar < sizeStrLength; idxChar++)
                        {
                            if (Char.IsLetter(sizeStr[idxChar]))
                                break;
                        }
                        char[] charsToTrimSize = new char[] { separator, ' ' };
                        if (idxChar > 0)
                            sizeValue = sizeStr.Substring(0, idxChar).Trim(charsToTrimSize);
                        if (idxChar < sizeStrLength)
                            fontUnitStr = sizeStr.Substring(idxChar).TrimEnd(charsToTrimSize);
                    }
                    // Newlines become dots before parsing. With the invariant culture the dot is
                    // the decimal separator, so "8.25" parses to 8.25f.
                    sizeValue = sizeValue.Replace(Environment.NewLine, ".");
                    string[] strArr = new string[] { sizeValue, fontUnitStr };
                    if (strArr[0] != null)
                    {
                        try
                        {
                            // Any conversion failure is rethrown as a plain Exception without the
                            // converter's message.
                            fontSize = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromString(null, culture, strArr[0]);
                        }
                        catch
                        {
                            throw new Exception();
                        }
                    }
                    if (styleInfo != null)
                    {
                        // Example: for "style=Bold, Italic" with a comma separator, the split
                        // gives "Bold" and " Italic". Each is trimmed, parsed case-insensitively
                        // and OR-ed in, giving Bold | Italic.
                        int styleStrIdx = styleInfo.IndexOf("=");
                        // The styles run from after the "=" to before the closing quote.
                        String[] styles = styleInfo.Substring(styleStrIdx + 1, styleInfo.Length - styleStrIdx - 1 - "\"".Length).Split(separator);
                        foreach (string enumString in styles)
                        {
                            string styleText = enumString.Trim();
                            try
                            {
                                style = style | (FontStyle)Enum.Parse(typeof(FontStyle), styleText, true);
                            }
                            catch (Exception ex)
                            {
                                // An unknown name makes Enum.Parse throw an ArgumentException,
                                // which becomes a plain Exception. Only an
                                // InvalidEnumArgumentException passes through unchanged.
                                if (!(ex is InvalidEnumArgumentException)) throw new Exception();
                                else throw;
                            }
                            // A numeric entry such as "16" parses to a value outside the named
                            // flags. This check rejects any bit beyond Bold, Italic, Underline and
                            // Strikeout.
                            FontStyle FontStyle_All = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;
                            if ((style | FontStyle_All) != FontStyle_All)
                                throw new InvalidEnumArgumentException("style", (int)style, typeof(FontStyle));
                        }
                    }
                }
            }
            // The font is always built in points, whatever unit text followed the size.
            return new Font(extraInfo, fontSize, style, unit);
        }
        // The attributes of the shaded cells, set by ReportInit: style1 takes the footer colour of
        // the [Reports] table (class style1 of the page's style sheet), the others the grey of the
        // report's note rows.
        private static string style1, style2, style3, style4, style5;
        /// <summary>
        /// Returns the page prologue. Through rfonts it hands back the five fonts for this paper
        /// choice, and through f2 a font-family name for the trial notice. A4 true picks fonts 0-4,
        /// Logo.gif and "logo". False picks fonts 5-9, Logo2.gif and "logo2", and drops the fixed
        /// width of the logo columns. rfonts[0..2] style the three names, rfonts[3] titles and
        /// headings, and rfonts[4] the table body.
        /// </summary>
        private static string ReportInit(bool A4, ref Font[] rfonts, ref string f2)
        {
            Font[] fonts = new Font[10];
            string pgSize = "PAGE-WIDTH: 214.6mm; PAGE-HEIGHT: 311.5mm";
            string pgMargins = "1cm";
            string[] names = new string[3];
            bool[] useflag = new bool[4];
            // Opens the shared connection and closes it again before returning, so callers must
            // not already have it open.
            Program.connection.Open();
            String rprt = "SELECT * FROM [Reports]";
            OleDbCommand cmdrprt = new OleDbCommand(rprt, Program.connection);
            OleDbDataReader rdrrprt = cmdrprt.ExecuteReader();
            // Rows are taken by position, not by key, so this depends on the order the reader
            // returns them. Rows 1-3 give the three names, and an empty cscusecmp means the name
            // is shown. An empty cscdescmp on row 1 turns on the image cell.
            rdrrprt.Read();
            names[0] = rdrrprt["cscname"].ToString();
            if (rdrrprt["cscusecmp"].ToString() == "")
                useflag[0] = true;
            if (rdrrprt["cscdescmp"].ToString() == "")
                useflag[3] = true;
            rdrrprt.Read();
            names[1] = rdrrprt["cscname"].ToString();
            if (rdrrprt["cscusecmp"].ToString() == "")
                useflag[1] = true;
            rdrrprt.Read();
            names[2] = rdrrprt["cscname"].ToString();
            if (rdrrprt["cscusecmp"].ToString() == "")
                useflag[2] = true;
            // Four more reads land on row 7. Its cscname holds '#'-separated values: ten font
            // strings at indexes 0-9, then two page values at indexes 10 and 11.
            rdrrprt.Read();
            rdrrprt.Read();
            rdrrprt.Read();
            rdrrprt.Read();
            char[] sep = new char[] { '#' };
            string[] strfonts = new string[10];
            strfonts = rdrrprt["cscname"].ToString().Split(sep);
            // Six more reads reach row 13. Its cscname goes into the style sheet as the background
            // colour of class style1.
            rdrrprt.Read();
            rdrrprt.Read();
            rdrrprt.Read();
            rdrrprt.Read();
            rdrrprt.Read();
            rdrrprt.Read();
            string footertext = rdrrprt["cscname"].ToString();
            // Only style1 refers to the style sheet; the others carry a fixed grey background as a
            // plain attribute.
            style1 = "CLASS=\"style1\"";
            style2 = style3 = style4 = style5 = "BGCOLOR=\"#e3e3e3\"";
            rdrrprt.Close();
            Program.connection.Close();
            FontConverter fc = new FontConverter();
            // Every entry 0-9 goes through ConvertFontFrom, so an empty entry yields a null font.
            for (int i = 0; i < 10; i++)
                fonts[i] = ConvertFontFrom(strfonts[i]);
            pgSize = strfonts[10];
            pgMargins = strfonts[11];
            rfonts = new Font[5];
            rfonts[0] = fonts[0];
            rfonts[1] = fonts[1];
            rfonts[2] = fonts[2];
            rfonts[3] = fonts[3];
            rfonts[4] = fonts[4];
            string logo = "Logo.gif";
            f2 = "logo";
            // pgSize2 is written into the image's inline style. In the non-A4 branch it takes the
            // value at index 11 instead of index 10.
            string pgSize2 = pgSize;
            string width = "<td Width=\"11%\">";
            if (!A4)
            {
                rfonts[0] = fonts[5];
                rfonts[1] = fonts[6];
                rfonts[2] = fonts[7];
                rfonts[3] = fonts[8];
                rfonts[4] = fonts[9];
                logo = "Logo2.gif";
                f2 = "logo2";
                pgSize2 = pgMargins;
                width = "";
            }
            string r0 = "";

            // The image markup first closes the 65% centre cell, then opens a spacer cell and a 7%
            // cell. The image and any names that follow therefore land in that new cell.
            if (useflag[3])
                r0 += "</TD><TD Width=\"1%\">&nbsp;<br></TD><TD Width=\"7%\"><IMG style=\"height: 48px; width: 48px; " + pgSize2 + "\" Src=\"file:///"
                    + Program.currentDirectory + "\\Files\\nlogo.png\">";
            if (useflag[0])
                r0 += GetFontHtml(rfonts[0], Farsi.EnToFa(names[0])) + "<br>";
            if (useflag[1])
                r0 += GetFontHtml(rfonts[1], Farsi.EnToFa(names[1])) + "<br>";
            if (useflag[2])
                r0 += GetFontHtml(rfonts[2], Farsi.EnToFa(names[2])) + "<br>";

            // The order matters: style sheet, then </HEAD>, <BODY> and the page DIV, which both
            // report builders close at the end. The #page rule forces a page break after that DIV.
            StringBuilder sb = new StringBuilder();
            sb.Append("<STYLE TYPE=\"text/css\">");
            sb.Append("<!--");
            sb.Append("#page {page-break-after: always;}");
            sb.Append(".style1 {background-color: " + footertext + "; }");
            sb.Append("P { background-color: transparent }");
            sb.Append("TD P { margin-bottom: 0.21cm}");
            sb.Append("-->" +
                "</STYLE>" +
                "</HEAD>");
            sb.Append("<BODY DIR=\"RTL\" ALIGN=LEFT TEXT=\"#000000\" bgcolor=\"#FFFFFF\" LANG=\"en-US\" >");
            sb.Append("<DIV ID=\"page\">");
            sb.Append("<TABLE WIDTH=100%  BORDER=0 CELLPADDING=0  CELLSPACING=0 DIR=RTL>");
            sb.Append("<TR> ");
            sb.Append("<TD Width=\"1%\">&nbsp;</TD>");
            // Three content cells: the logo with the software name, the names in the middle, and
            // the logo again with the long date from Farsi.GetLongShamsiDate and the time as
            // 24-hour HH:mm.
            sb.Append(" " + width + "<P align=CENTER><IMG Src=\"" + logo + "\"><br>"
                + "<STRONG>" + Program.SoftwareNameFa + "</STRONG></P></TD>");
            sb.Append("<TD WIDTH =65% align=RIGHT VALIGN=TOP><P align=CENTER>" + r0 + "</P></TD>");
            sb.Append(" " + width + "<P align=CENTER><IMG Src=\"" + logo + "\"><br>"
                + Farsi.EnToFa(Farsi.GetLongShamsiDate(DateTime.Today))
                + "<br>"
                + Farsi.EnToFa(DateTime.Now.ToString("HH:mm"))
                + "</P></TD>");
            sb.Append("</TR></TABLE>");
            return sb.ToString();
        }
        public static string GetReport(string title, List<string> headers, List<string[]> data, string[] sum, bool A4)
        {
            // Same report with no carried-over row.
            return GetReport(title, headers, data, sum, A4, null);
        }

        /// <summary>
        /// Appends to the prologue a bordered table: a title row, a heading row, an optional
        /// carried-over row, one row per data entry and an optional total row. Then it closes the
        /// page. The table has as many columns as headers, and ReportInit must run first because it
        /// fills rfonts and the style fields.
        /// </summary>
        public static string GetReport(string title, List<string> headers, List<string[]> data, string[] sum, bool A4, string[] prvsum)
        {
            string f2 = "";
            Font[] rfonts = new Font[5];
            StringBuilder sb = new StringBuilder();
            sb.Append(ReportInit(A4, ref rfonts, ref f2));
            int colcount = headers.Count;
            // The table's base font comes from rfonts[4] as inline declarations. Data cells are
            // written without a span, so they take this style.
            sb.Append("<CENTER><TABLE DIR=RTL  WIDTH=100%  BORDER=1 CELLPADDING=0  CELLSPACING=0 STYLE=\"" + GetFontHtmlData(rfonts[4]) +
                "\"><COL WIDTH=128*><COL WIDTH=128*><THEAD >");
            sb.Append("<TR STYLE=\"page-break-inside: avoid\"><TD COLSPAN=\"" + colcount.ToString() + "\" HEIGHT=\"35\" " + style4 + "><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(title)) + "</P></TD></TR>");
            // define column headers
            sb.Append("<TR > ");
            foreach (string h in headers)
                sb.Append("<TD HEIGHT=\"24\" " + style2 + "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(h))
                    + "</P></TD>");
            sb.Append("</TR></THEAD>");

            if (prvsum != null)
            {
                // The first prvsum entry is a label spanning the columns the other entries leave
                // free. Example: 5 headers and 3 entries give dif 2, a label spanning 3 columns,
                // then 2 value cells. The row is skipped if the entries would fill every column.
                int dif = prvsum.Length - 1;
                if (colcount - dif > 0)
                {
                    sb.Append("<TR  STYLE=\"page-break-inside: avoid; height: 10pt\"><TD COLSPAN=\"" + (colcount - dif).ToString() + "\" " + style2 + "><P>" +
                        GetFontHtml(rfonts[3], Farsi.EnToFa(prvsum[0])) + "</P></TD>");

                    for (int i = 1; i < prvsum.Length; i++)
                    {
                        sb.Append("<TD HEIGHT=\"24\" " + style2 + "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(prvsum[i]))
                            + "</P></TD>");
                    }
                    sb.Append("</TR>");
                }
            }

            // rows
            for (int i = 0; i < data.Count; i++)
            {
                sb.Append("<TR  STYLE=\"page-break-inside: avoid; height: 10pt\">");
                // Each row is read to the length of the first row, so every row needs at least
                // that many entries. An empty list writes no rows and never touches data[0].
                for (int j = 0; j < data[0].Length; j++)
                {
                    sb.Append("<TD><P>" + Farsi.EnToFa(data[i][j]) + "</P></TD>");
                }
                sb.Append("</TR>");
            }
            // sum
            if (sum != null)
            {
                // Only non-empty entries after the label get cells, and they follow the label
                // directly. Example: 5 headers and {"Total","","","100","200"} give dif 2, a label
                // spanning 3 columns, then 100 and 200 in the last two columns. Empty entries in
                // the middle leave no gap.
                int dif = 0;
                for (int i = 1; i < sum.Length; i++)
                {
                    if (sum[i] != "") dif += 1;
                }
                if (colcount - dif > 0)
                {
                    sb.Append("<TR  STYLE=\"page-break-inside: avoid; height: 10pt\"><TD COLSPAN=\"" + (colcount - dif).ToString() + "\" " + style2 + "><P>" +
                        GetFontHtml(rfonts[3], Farsi.EnToFa(sum[0])) + "</P></TD>");

                    for (int i = 1; i < sum.Length; i++)
                    {
                        if (sum[i] != "")
                            sb.Append("<TD HEIGHT=\"24\" " + style2 + "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(sum[i]))
                                + "</P></TD>");
                    }
                    sb.Append("</TR>");
                }
            }

            sb.Append("</TABLE>");
            // Without the premium flag a two-line notice follows the table, written in the font
            // family passed back through f2.
            if (!Program.ESLock.IsPremium)
            {
                sb.Append("<div style='FONT-STYLE: ITALIC;FONT-FAMILY:" + f2 + ";'>");
                sb.Append("<P>");
                sb.Append("<img src=file:///" + Program.currentDirectory + "/Files/Logo.ico height=\"16\" width=\"16\"> ");
                sb.Append("مجوز استفاده فقط تا روز سوم برای شما صادر گردیده است");
                sb.Append("</P>");
                sb.Append("<P>");
                sb.Append("در صورت عدم خرید، چاپ و ذخیره فایل با استفاده محدودیت زمانی مواجه خواهید شد");
                sb.Append("</P>");
                sb.Append("</div>");
            }
            // Closes the page DIV opened by ReportInit along with the document.
            sb.Append("</DIV></BODY></HTML>");
            return sb.ToString();
        }

        /// <summary>
        /// Builds an invoice-style page. hOther holds labels and dOther values at matching indexes,
        /// and indexes 0-8 are read, so both lists need at least nine entries. Indexes 9 and 10 are
        /// read only when hOther has more than nine.
        /// </summary>
        public static string GetReportFactor(string title, List<string> headers, List<string[]> data, bool A4, List<string> hOther, List<string> dOther)
        {
            string f2 = "";
            Font[] rfonts = new Font[5];
            StringBuilder sb = new StringBuilder();
            sb.Append(ReportInit(A4, ref rfonts, ref f2));
            int colcount = headers.Count;
            // Runs after ReportInit has closed the connection and opens it again for one value.
            // Its text, if not empty, is shown as a shaded row near the end.
            Program.connection.Open();
            String rd = "Select cscname From [CompanyInfo] Where cscID=15";
            OleDbCommand cmdr = new OleDbCommand(rd, Program.connection);
            string remaining_days = cmdr.ExecuteScalar().ToString();
            Program.connection.Close();
            sb.Append("<CENTER><TABLE DIR=RTL  WIDTH=100%  BORDER=1 CELLPADDING=0  CELLSPACING=0 STYLE=\"" + GetFontHtmlData(rfonts[4]) +
                "\"><COL WIDTH=128*><COL WIDTH=128*><THEAD >");
            sb.Append("<TR  STYLE=\"page-break-inside: avoid\">");
            sb.Append("<TD COLSPAN=\"" + colcount.ToString() + "\" HEIGHT=\"35\" " + style4 + "><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(title)) + "</P></TD>");
            sb.Append("</TR></THEAD>");
            #region Factor Header
            // Entries 0 and 1 sit as label-value pairs in one four-cell row. Entry 2 follows as a
            // label and a value, each spanning two columns.
            sb.Append("<TR  STYLE=\"page-break-inside: avoid\">");
            sb.Append("<TD STYLE=\"page-break-inside: avoid\"><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[0])) + "</P></TD>");
            sb.Append("<TD STYLE=\"page-break-inside: avoid\" BGCOLOR=\"#FFFFFF\"><P>" +
                            Farsi.EnToFa(dOther[0]) + "</P></TD>");
            sb.Append("<TD STYLE=\"page-break-inside: avoid\"><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[1])) + "</P></TD>");
            sb.Append("<TD STYLE=\"page-break-inside: avoid\"><P>" +
                            Farsi.EnToFa(dOther[1]) + "</P></TD>");
            sb.Append("</TR>");
            sb.Append("<TR  STYLE=\"page-break-inside: avoid\">");
            sb.Append("<TD COLSPAN=\"2\"><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[2])) + "</P></TD>");
            sb.Append("<TD COLSPAN=\"2\" BGCOLOR=\"#FFFFFF\"><P>" +
                            Farsi.EnToFa(dOther[2]) + "</P></TD>");
            sb.Append("</TR>");
            #endregion
            // define column headers
            sb.Append("<TR STYLE=\"page-break-inside: avoid\"> ");
            foreach (string h in headers)
                sb.Append("<TD HEIGHT=\"24\" " + style2 + "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(h))
                    + "</P></TD>");
            sb.Append("</TR>");
            // rows
            for (int i = 0; i < data.Count; i++)
            {
                sb.Append("<TR  STYLE=\"page-break-inside: avoid; height: 10pt\">");
                for (int j = 0; j < data[0].Length; j++)
                {
                    // Unlike GetReport, each data cell is wrapped in an rfonts[4] span.
                    sb.Append("<TD><P>" + GetFontHtml(rfonts[4], Farsi.EnToFa(data[i][j])) + "</P></TD>");
                }
                sb.Append("</TR>");
            }
            // The row for entry 3 appears when either entry 4 or entry 5 is not the text "0".
            // Entries 4 and 5 each get their own row only when their own value is not "0".
            if (dOther[4] != "0" || dOther[5] != "0")
            {
                sb.Append("<TR STYLE=\"page-break-inside: avoid\"><TD " + style3 + "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[3]))
                        + "</P></TD><TD " + style2 + "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(dOther[3]))
                        + "</P></TD></TR>");
            }
            if (dOther[4] != "0")
            {
                sb.Append("<TR  STYLE=\"page-break-inside: avoid\" ><TD " + style1 +
                    "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[4])) + "</P></TD><TD BGCOLOR=\"#FFFFFF\"><P>" + Farsi.EnToFa(dOther[4]) + "</P></TD></TR>");
            }
            if (dOther[5] != "0")
            {
                sb.Append("<TR  STYLE=\"page-break-inside: avoid\" ><TD " + style1 +
                    "><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[5])) + "</P></TD><TD BGCOLOR=\"#FFFFFF\"><P>" + Farsi.EnToFa(dOther[5]) + "</P></TD></TR>");
            }
            // Entry 6 is always shown as a label-value row, and entry 7 as a full-width
            // "label=value" row.
            sb.Append("<TR STYLE=\"page-break-inside: avoid\"><TD " + style4 + "><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[6])) + "</P></TD><TD " + style4 + "><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(dOther[6])) + "</P></TD></TR>");
            sb.Append("<TR  STYLE=\"page-break-inside: avoid\" ><TD COLSPAN=\"" + (colcount).ToString() + "\" " + style5 + "><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[7])) + "=" + Farsi.EnToFa(dOther[7]) + "</P></TD></TR>");
            // A list longer than nine carries a second pair of rows for entries 9 and 10, in the
            // same layout as entries 6 and 7.
            if (hOther.Count > 9)
            {
                sb.Append("<TR STYLE=\"page-break-inside: avoid\"><TD " + style4 + "><P>" +
                    GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[9])) + "</P></TD><TD " + style4 + "><P>" +
                    GetFontHtml(rfonts[3], Farsi.EnToFa(dOther[9])) + "</P></TD></TR>");
                sb.Append("<TR  STYLE=\"page-break-inside: avoid\" ><TD COLSPAN=\"" + (colcount).ToString() + "\" " + style5 + "><P>" +
                GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[10])) + "=" + Farsi.EnToFa(dOther[10]) + "</P></TD></TR>");
            }
            // Entry 8 appears as a full-width "label=value" row only when its value is not empty.
            if (dOther[8] != "")
            {
                sb.Append("<TR  STYLE=\"page-break-inside: avoid\" ><TD COLSPAN=\"" + (colcount).ToString() + "\"" +
                    " BGCOLOR=\"#e3e3e3\"><P>" + GetFontHtml(rfonts[3], Farsi.EnToFa(hOther[8])) + "=" + Farsi.EnToFa(dOther[8])
                    + "</P></TD></TR>");
            }
            if (remaining_days != "")
            {
                sb.Append("<TR  STYLE=\"page-break-inside: avoid\" ><TD COLSPAN=\"" + (colcount).ToString() + "\"" +
                    " BGCOLOR=\"#e3e3e3\"><P>" + Farsi.EnToFa(remaining_days)
                    + "</P></TD></TR>");
            }
            // A final row of two tall, top-aligned cells carries the fixed signature captions.
            sb.Append("<TR  STYLE=\"page-break-inside: avoid\"><TD STYLE=\"vertical-align: top;\" HEIGHT=\"70\"><P>" +
                GetFontHtml(rfonts[3], "امضای حسابدار/حسابرس:") + "</P></TD><TD STYLE=\"vertical-align: top;\" HEIGHT=\"70\"><P>" +
                GetFontHtml(rfonts[3], "امضای تنظیم کننده مدارک:") + "</P></TD></TR>");

            sb.Append("</TABLE>");
            // Same trial notice and page close as in GetReport.
            if (!Program.ESLock.IsPremium)
            {
                sb.Append("<div style='FONT-STYLE: ITALIC;FONT-FAMILY:" + f2 + ";'>");
                sb.Append("<P>");
                sb.Append("<img src=file:///" + Program.currentDirectory + "/Files/Logo.ico height=\"16\" width=\"16\"> ");
                sb.Append("مجوز استفاده فقط تا روز سوم برای شما صادر گردیده است");
                sb.Append("</P>");
                sb.Append("<P>");
                sb.Append("در صورت عدم خرید، چاپ و ذخیره فایل با استفاده محدودیت زمانی مواجه خواهید شد");
                sb.Append("</P>");
                sb.Append("</div>");
            }
            sb.Append("</DIV></BODY></HTML>");
            return sb.ToString();
        }
    }
}
