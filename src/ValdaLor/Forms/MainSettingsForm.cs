/*
 * Shows a settings window of eight designer pages in one tab control and builds sample receipts as
 * HTML strings from the fixed sample rows, headers and footer. On load, the pages are either
 * initialized with this form or all removed when DataHelper.UseLocalStorage is set.
 * AppSetup.BuildSettingsTabs then receives the tab control, short titles are padded and the
 * requested tab is selected. PrintMethod picks an A4 or A5 page layout or the Fish layout. Each
 * layout reads fonts, flags and texts from the DisplayInfo filled in the constructor, takes
 * colors, currency and line color from the display page, and shares Get_Header for the shop block.
 * When the window closes, patterns and display info are read again and the main window background
 * is set again.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Drawing;
using ValdaLor.Code;
using EasyAccounting;
using DataAccess;
using AppShell;
using DateFormat;
using PrintFormatting;

namespace ValdaLor.Forms {
    public class MainSettingsForm : LocalForm {
        /// <summary>
        /// This form reads it once, in the constructor, and afterwards only reads from it, so every
        /// layout here prints with the values loaded then.
        /// </summary>
        public DisplayInfo Info = new DisplayInfo();
        /// <summary>
        /// The tab position the caller asked for. Load applies it only at its end, after tabs have
        /// been removed and added.
        /// </summary>
        int index;
        /// <summary>
        /// Five column titles, matching the five columns of each products row, and their count sets
        /// the colspan values. Every print call overwrites the last entry with the currency text,
        /// and that change stays in the field.
        /// </summary>
        string[] headers = {
            "qty",
            "description",
            "price",
            "total_amount",
            "add" };
        // The last column ("add") is printed as a number with its zero shown, so the samples hold 0.
        string[,] products = {
            { "1","mobile", "990", "990", "0" },
            { "1","Cable", "150", "150", "0" },
            { "1","Mobile cover", "200", "200", "0" }
        };
        // After the text, the net total and the tax, which are printed as numbers.
        string[] footer = {
            "A total of 5 Products was sold today",
            "99",
            "15"
        };
        /// <summary>
        /// Passed through Str and printed as a one-cell banner spanning every column above the
        /// title row, in both layouts.
        /// </summary>
        string technician = "welcome_message";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its designer pages sit at positions 0 to 7 in the order added in InitializeComponent.
        /// The eight RemoveAt(0) calls in Load rely on that count.
        /// </summary>
        private System.Windows.Forms.TabControl TabC;
        private System.Windows.Forms.TabPage tabProfile;
        private System.Windows.Forms.TabPage tabDisplay;
        private System.Windows.Forms.TabPage tabA4;
        private System.Windows.Forms.TabPage tabA5;
        private System.Windows.Forms.TabPage tabThermal;
        private System.Windows.Forms.TabPage tabTheme;
        private System.Windows.Forms.TabPage tabPrint;
        private System.Windows.Forms.TabPage tabSMS;
        private ValdaLor.SettingsUC.ProfileSettings profileSettings1;
        /// <summary>
        /// Besides its own page, it supplies the currency, the line color and the color list that
        /// both print layouts write into their HTML.
        /// </summary>
        private ValdaLor.SettingsUC.DisplaySettings displaySettings1;
        private ValdaLor.SettingsUC.A4Settings a4Settings1;
        private ValdaLor.SettingsUC.A5Settings a5Settings1;
        private ValdaLor.SettingsUC.ThermalSettings thermalSettings1;
        private ValdaLor.SettingsUC.ThemeSettings themeSettings1;
        private ValdaLor.SettingsUC.PrintSettings printSettings1;
        private ValdaLor.SettingsUC.SMSSettings sMSSettings1;

        /// <summary>
        /// Info is read after the designer controls exist and before Load runs, so it is already
        /// filled for Load and for any later print call.
        /// </summary>
        public MainSettingsForm(int index) {
            InitializeComponent();
            this.index = index;
            Info.Read();
        }
        void MainSettingsForm_Load(object sender, EventArgs e) {
            // With local storage off, each designer page is initialized. Six receive this form,
            // while the print and SMS pages take no argument.
            if (!DataHelper.UseLocalStorage) {
                profileSettings1.Init(this);
                displaySettings1.Init(this);
                themeSettings1.Init(this);
                a4Settings1.Init(this);
                a5Settings1.Init(this);
                thermalSettings1.Init(this);
                printSettings1.Init();
                sMSSettings1.Init();
            }else{
                // Each call removes whatever now sits at position 0, so eight calls clear all
                // eight designer pages, and none of their Init calls run.
                TabC.Controls.RemoveAt(0);
                TabC.Controls.RemoveAt(0);
                TabC.Controls.RemoveAt(0);
                TabC.Controls.RemoveAt(0);
                TabC.Controls.RemoveAt(0);
                TabC.Controls.RemoveAt(0);
                TabC.Controls.RemoveAt(0);
                TabC.Controls.RemoveAt(0);
            }
            // Runs in both branches, after any removal.
            AppSetup.BuildSettingsTabs(TabC);
            // Pads every title shorter than 15 characters with trailing spaces to exactly 15. For
            // example, "SMS" gains 12 spaces and "A4 Print" gains 7. Longer titles stay as they
            // are.
            foreach (TabPage page in TabC.TabPages) {
                if (page.Text.Length < 15) {
                    for (int i = page.Text.Length; i < 15; i++) {
                        page.Text = page.Text + " ";
                    }
                }
            }
            // The caller's index is applied after tabs are removed and added, so it counts
            // positions in the final tab list. With the designer tabs removed the list is shorter,
            // and an index past its end selects the last tab.
            TabC.SelectedIndex = Math.Min(index, TabC.TabCount - 1);
        }
        /// <summary>
        /// Setting DialogResult before Close lets a ShowDialog caller tell Cancel from OK. The two
        /// FormClosed handlers run either way.
        /// </summary>
        void buttonCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        void buttonOK_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// With NumberLanguage 1, digits go through ToEnglishDigits and each '/' becomes '.'. With
        /// any other value, digits go through ToPersianDigits and each '.' becomes '/'. For
        /// example, "1/5" reads "1.5" under language 1.
        /// </summary>
        string ToNumberString(string value) {
            if (Info.NumberLanguage == 1) { return  PersianDateHelper.ToEnglishDigits(value).Replace('/', '.'); }
            return PersianDateHelper.ToPersianDigits(value).Replace('.', '/');
        }
        /// <summary>
        /// The same digit conversion, with separators left alone. It is applied to titles, names,
        /// phone text, dates and cell texts, but never to AddressText.
        /// </summary>
        string Str(string value){
            if (Info.NumberLanguage == 1) { return  PersianDateHelper.ToEnglishDigits(value); }
            return PersianDateHelper.ToPersianDigits(value);
        }
        /// <summary>
        /// The Gregorian date language takes the en-US short date.
        /// </summary>
        string shortDate(DateTime date) {
            // Any DateLanguage other than 1 goes to PersianDateHelper.FormatPersianDateNumeric.
            // The en-US "d" pattern gives month/day/year with a four-digit year.
            if(Info.DateLanguage == 1) { return date.ToString("d", new CultureInfo("en-US")); }
            return PersianDateHelper.FormatPersianDateNumeric(date);
        }

        /// <summary>
        /// Maps the page code to a layout: 1 gives Print_A5(1), 2 gives Print_Fish, and every other
        /// value, including 0 and negatives, gives Print_A5(0). The result is a whole HTML document
        /// as one string.
        /// </summary>
        public string PrintMethod(int page) {
            if (page == 1) { return Print_A5(1); }
            else if (page == 2) { return Print_Fish(); }
            else { return Print_A5(0); }
        }

        /// <summary>
        /// Any paper value other than 1 keeps fonts 0 to 4, left-to-right direction, the A4 logo
        /// size and a 297mm height.
        /// </summary>
        string Print_A5(int paper) {
            System.Drawing.Font[] fonts = new System.Drawing.Font[5];
            fonts[0] = Info.Fonts[0];
            fonts[1] = Info.Fonts[1];
            fonts[2] = Info.Fonts[2];
            fonts[3] = Info.Fonts[3];
            fonts[4] = Info.Fonts[4];
            string dir = "ltr";
            string align = "left";
            string logosize = Info.LogoSizeA4;
            string paperheight = "297mm";
            // Paper 1 switches to fonts 5 to 9, right-to-left direction, the A5 logo size and a
            // 210mm height. The five slots keep the order that Get_Header and the table code use:
            // name, telephone, address, titles, and table body.
            if (paper == 1) {
                fonts[0] = Info.Fonts[5];
                fonts[1] = Info.Fonts[6];
                fonts[2] = Info.Fonts[7];
                fonts[3] = Info.Fonts[8];
                fonts[4] = Info.Fonts[9]; 
                dir = "rtl";
                align = "right";
                logosize = Info.LogoSizeA5;
                paperheight = "210mm";
            }
            // Replaces the "add" title with the currency text. Concatenating with empty strings
            // turns a null currency into an empty title.
            headers[headers.Length - 1] = "" + displaySettings1.GetCurrency() + "";
            // Column count. It is the colspan of the banner row and the starting width for the
            // footer layout.
            int max = headers.Length;
            string header = Get_Header(fonts, logosize);
            string line = displaySettings1.GetLineHtml();
            string td = "7mm";
            string bgcolorheader = "#FFFFFF";
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html><html><head><meta http-equiv=Content-Type content=\"text/html;charset=utf-8\" >");
            // Colors are used by index: 3 for class c1, 2 for c2, 1 for the c4 content cells and 0
            // for the c5 item table, so the list needs at least four entries.
            string[] color = displaySettings1.GetColorsHtml();
            sb.Append(" <style type=\"text/css\">");
            sb.Append(".c1{background-color:" + color[3] + ";padding: 0px 15px 0px 15px;table-layout: auto;}");
            sb.Append(".c2{background-color:" + color[2] + ";padding: 15px;table-layout: auto;}");
            sb.Append(".c3{background-color:" + line + ";height: 2px;}");
            sb.Append(".c4{background-color:" + color[1] + ";}");
            sb.Append(".c5{background-color:" + color[0] + ";border-collapse: collapse;}");
            sb.Append(".h{border-style: solid;border-color: #000000;border-width: thin;text-align: center;}");
            string date_color = "#000000";
            // PrintDateColor 1 draws the date in white, and any other value draws it in black.
            if (Info.PrintDateColor == 1) {
                date_color = "#FFFFFF";
            }
            sb.Append("</style></head>");
            sb.Append("<body>");
            // The outer table is fixed at 210mm wide, with the chosen height and direction.
            // AppSetup.SupportPhone fills its first row.
            sb.Append("<table align=\"center\" class=\"c1\" width=\"210mm\" height=\"" + paperheight + "\" dir=\"" + dir + "\"><tr><td><table class=\"c2\" width=\"100%\" height=\"100%\"><tr><td class=\"c4\" style=\"text-align:center;\">" + AppSetup.SupportPhone + "</td></tr><tr><td class=\"c4\">");
            sb.Append("<div>" + header + "</div></td></tr><tr><td class=\"c3\"></td></tr>");
            sb.Append("<tr><td><table width=\"100%\" height=\"" + paperheight + "\"><tr><td dir=\"" + dir + "\" class=\"c4\" style=\"color:" + date_color + "; font-size:  10pt;font-weight: bold;text-align: center;\">");
            string text;
            double number;
            // Only PrintDate 2 writes the date, then the 12-hour time with seconds. Otherwise the
            // date cell is still written, but empty.
            if (Info.PrintDate == 2) {
                sb.Append("<br>" + Str(shortDate(DateTime.Today)) + " | " + Str(DateTime.Now.ToString("h:mm:ss tt")));
            }
            sb.Append("</td></tr>");
            sb.Append("<tr><td class=\"c3\"></td></tr>");
            // The item table takes its base style from fonts[4]. Banner, title and footer cells
            // use fonts[3] through FormatFontText.
            sb.Append("<tr><td><table class=\"c5\" width=\"100%\" style=\"" + ReceiptFormatter.DescribeFont(fonts[4]) + "\">");
            sb.Append("<tr><td colspan=\"" + max + "\" style=\"background-color:" + bgcolorheader + ";\">" + ReceiptFormatter.FormatFontText(fonts[3], Str(technician)) + "</td></tr>");
            sb.Append("<tr>");
            foreach (string h in headers) {
                sb.Append("<td class=\"h\" style=\"height:" + td + ";\">" + ReceiptFormatter.FormatFontText(fonts[3], Str(h)) + "</td>");
            }
            sb.Append("</tr>");
            // Each row writes one cell per products column, so rows and headers must keep the same
            // width of five.
            for (int i = 0; i < products.GetLength(0); i++) {
                sb.Append("<tr>");
                for (int j = 0; j < products.GetLength(1); j++) {
                    text = products[i, j];
                    // Column 3 is formatted with false and column 4 with true. The remaining
                    // columns are printed as stored.
                    if (j == 3) {
                        // Invariant culture makes "990" and "150" parse the same whatever the
                        // machine's culture.
                        number = double.Parse(products[i, j], CultureInfo.InvariantCulture);
                        text = ToNumberString(Utils.ToNumberString(number, false, Info));
                    }
                    else if (j == 4) {
                        number = double.Parse(products[i, j], CultureInfo.InvariantCulture);
                        text = ToNumberString(Utils.ToNumberString(number, true, Info));
                    }
                    // The result passes through Str again, so the separator swap from
                    // ToNumberString stays, but the digits end up in the form Str gives.
                    sb.Append("<td class=\"h\">" + Str(text) + "</td>");
                }
                sb.Append("</tr>");
            }
            {
                // Counts the non-empty values after footer[0], then writes the label in a row
                // whose empty first cell spans the remaining columns. With five titles and two
                // values, filled is 2 and the empty cell spans 3. Each value then gets its own
                // one-cell row. If filled reached max, the footer is left out entirely.
                if (footer != null) {
                    int filled = 0;
                    for (int j = 1; j < footer.Length; j++) { if (footer[j] != "") { filled++; } }
                    if (max - filled > 0) {
                        sb.Append("<tr><td class=\"h\" colspan=\"" + (max - filled) + "\"></td><td class=\"h\" style=\"height:" + td + ";\">" + ReceiptFormatter.FormatFontText(fonts[3], Str(footer[0])) + "</td></tr>");
                        for (int j = 1; j < footer.Length; j++) {
                            if (footer[j] != "") {
                                text = footer[j];
                                // Index 1 is formatted with false and index 2 with true, matching
                                // columns 3 and 4. Any later index would print as stored.
                                if (j == 1) {
                                    // These Parse calls use the current culture, unlike the
                                    // product cells.
                                    number = double.Parse(footer[j]);
                                    text = ToNumberString(Utils.ToNumberString(number, false, Info));
                                }
                                else if (j == 2) {
                                    number = double.Parse(footer[j]);
                                    text = ToNumberString(Utils.ToNumberString(number, true, Info));
                                }
                                sb.Append("<tr><td class=\"h\" style=\"height:" + td + ";\">" + ReceiptFormatter.FormatFontText(fonts[3], Str(text)) + "</td></tr>");
                            }
                        }
                        // Ends the footer with an empty bordered row.
                        sb.Append("<tr><td class=\"h\"></td></tr>");
                    }
                }

                sb.Append("<tr class=\"c4\">&nbsp;</tr><tr class=\"c3\"></tr><tr style=\"height:17px;\"><td></td></tr>");
                // Tel or Address set to 3 puts that line in this bottom strip, each followed by a
                // comma. Value 2 puts it in the header instead, through Get_Header.
                if (Info.Tel == 3 || Info.Address == 3) {
                    string strings = "";
                    if (Info.Tel == 3) {
                        strings = strings + ReceiptFormatter.FormatFontText(fonts[1], Str(Info.TelText)) + ",";
                    }
                    if (Info.Address == 3) {
                        strings = strings + ReceiptFormatter.FormatFontText(fonts[2], Info.AddressText) + ",";
                    }
                    sb.Append("<tr class=\"c3\"></tr>");
                    sb.Append("<tr style=\"height:10px;\"><td class=\"c4\" style=\"font-size:  10pt;font-weight: bold;text-align: center;\">" + strings + "</td></tr>");
                    sb.Append("<tr class=\"c3\"></tr>");
                }
                // The footer block carries no text of its own here.
                sb.Append(ReceiptFormatter.BuildFooterBlock(""));
                sb.Append("<tr class=\"c4\">&nbsp;</tr></table></td></tr></table></td></tr></table><!--Footer--></body></html>");
                return sb.ToString();
            }
        }
       
        /// <summary>
        /// Builds the shop block from Info.Name, Logo, Tel and Address. When Name is 2, Logo picks
        /// a layout: 1 text only, 2 image then text, 3 name followed by an image cell, 4 centered
        /// name and image with contacts in a small table above a rule, and 5 image, name row and
        /// contact row between thin c3 bars. Any other Logo value gives an empty string. Several
        /// layouts close cells and rows the caller opened, so the result must sit inside a table
        /// cell.
        /// </summary>
        string Get_Header(Font[] font, string logosize) {
            string html = "";
            string black = "#000";
            if (Info.Name == 2) {
                switch (Info.Logo) {
                    case 1:
                        html = html + ReceiptFormatter.FormatFontText(font[0], Str(Info.NameText)) + "<br>";
                        // Tel and Address value 2 put those lines here, and value 3 leaves them
                        // for the bottom strip of the print methods. AddressText skips Str, so its
                        // digits print as stored.
                        if (Info.Tel == 2) {
                            html = html + ReceiptFormatter.FormatFontText(font[1], Str(Info.TelText)) + "<br>";
                        }
                        if (Info.Address == 2) {
                            html = html + ReceiptFormatter.FormatFontText(font[2], Info.AddressText) + "<br>";
                        }
                        break;
                    case 2:
                        html = html + "<tr><td><img width=\"" + logosize + "\" src=\"" + AppSetup.ExecutableDirectory + "\"></td></tr>";
                        html = html + ReceiptFormatter.FormatFontText(font[0], Str(Info.NameText)) + "<br>";
                        if (Info.Tel == 2) {
                            html = html + ReceiptFormatter.FormatFontText(font[1], Str(Info.TelText)) + "<br>";
                        }
                        if (Info.Address == 2) {
                            html = html + ReceiptFormatter.FormatFontText(font[2], Info.AddressText) + "<br>";
                        }
                        break;
                    case 3:
                        html = html + ReceiptFormatter.FormatFontText(font[0], Str(Info.NameText)) + "</td>";
                        html = html + "<td><img width=\"" + logosize + "\" src=\"" + AppSetup.ExecutableDirectory + "\"></td></tr>";
                        if (Info.Tel == 2) {
                            html = html + ReceiptFormatter.FormatFontText(font[1], Str(Info.TelText)) + "<br>";
                        }
                        if (Info.Address == 2) {
                            html = html + ReceiptFormatter.FormatFontText(font[2], Info.AddressText) + "<br>";
                        }
                        break;
                    case 4:
                        html += "<td class=\"c4\" align=\"center\" valign=\"middle\">";
                        html = html + "<br>" + ReceiptFormatter.FormatFontText(font[0], Str(Info.NameText)) + "<br>";
                        html = html + "<img width=\"" + logosize + "\" src=\"" + AppSetup.ExecutableDirectory + "\">";
                        html += "</td></tr><tr><td class=\"c4\" style=\"height:10px;\"></td></tr><tr><td class=\"c4\" align=\"center\" style=\"color:" + black + ";\">";
                        // Layouts 4 and 5 put a line break between telephone and address only when
                        // both are shown.
                        if (Info.Tel == 2 || Info.Address == 2) {
                            html += "<table align=\"center\" style=\"color:" + black + ";\">";
                            if (Info.Tel == 2) {
                                html += ReceiptFormatter.FormatFontText(font[1], Str(Info.TelText));
                            }
                            if (Info.Tel == 2 && Info.Address == 2) {
                                html += "<br>";
                            }
                            if (Info.Address == 2) {
                                html += ReceiptFormatter.FormatFontText(font[2], Info.AddressText);
                            }
                            html += "</table><br>";
                        }
                        html += "<hr></td></tr>";
                        break;
                    case 5:
                        html += "<td class=\"c4\" align=\"center\">";
                        html = html + "<img width=\"" + logosize + "\" src=\"" + AppSetup.ExecutableDirectory + "\"></td></tr>";
                        html = html + "<tr><td class=\"c3\" style=\"height:3px;\"></td></tr><tr><td class=\"c4\">" + ReceiptFormatter.FormatFontText(font[0], Str(Info.NameText)) + "<br></td>";
                        html += "</tr>";
                        if (Info.Tel == 2 || Info.Address == 2) {
                            html += "<tr><td class=\"c3\" style=\"height:3px;\"></td></tr><tr><td class=\"c4\" align=\"center\" style=\"color:" + black + ";\">";
                            if (Info.Tel == 2) {
                                html += ReceiptFormatter.FormatFontText(font[1], Str(Info.TelText));
                            }
                            if (Info.Tel == 2 && Info.Address == 2) {
                                html += "<br>";
                            }
                            if (Info.Address == 2) {
                                html += ReceiptFormatter.FormatFontText(font[2], Info.AddressText);
                            }
                            html += "</td></tr>";
                        }
                        html += "<tr><td class=\"c3\" style=\"height:3px;\"></td>";
                        break;
                }
            }
            else {
                // Without Name 2 the shop name is never printed. An image appears for every Logo
                // value except 1, followed by telephone and address as in layout 1.
                if (Info.Logo != 1) {
                    html = html + "<img width=\"" + logosize + "\" src=\"" + AppSetup.ExecutableDirectory + "\">";
                }
                if (Info.Tel == 2) {
                    html = html + ReceiptFormatter.FormatFontText(font[1], Str(Info.TelText)) + "<br>";
                }
                if (Info.Address == 2) {
                    html = html + ReceiptFormatter.FormatFontText(font[2], Info.AddressText) + "<br>";
                }
            }
            return html;
        }

        #region Fish
        /// <summary>
        /// Uses fonts 10 to 14 and Info.FishWidth. Only the line color comes from the display page,
        /// and the other backgrounds are fixed white. Title, product and footer rules match
        /// Print_A5. Contacts, then time and date, then the support phone come at the bottom.
        /// </summary>
        string Print_Fish() {
            // int.Parse throws on a width that is not an integer. Taking 6 off means a width of
            // "80" gives 74, used in millimeters.
            int width = int.Parse(Info.FishWidth);
            width -= 6;
            System.Drawing.Font[] font = new System.Drawing.Font[5];
            font[0] = Info.Fonts[10];
            font[1] = Info.Fonts[11];
            font[2] = Info.Fonts[12];
            font[3] = Info.Fonts[13];
            font[4] = Info.Fonts[14];
            string align = "right";
            string logosize = Info.LogoSizeFish;
            headers[headers.Length - 1] = "" + displaySettings1.GetCurrency() + "";
            int max = headers.Length;
            string header = Get_Header(font, logosize);
            string line = displaySettings1.GetLineHtml();
            string td = "7mm";
            string bgcolorheader = "#FFFFFF";
            string date_color = "#000000";
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html><html xmlns=\"http://www.w3.org/1999/xhtml\">");
            sb.Append("<head><title></title><style type=\"text/css\">");
            sb.Append(".c3{background-color:" + line + ";height: 2px;}");
            sb.Append(".c1{padding: 1px;}");
            sb.Append(".c2{padding: 1px;}");
            sb.Append(".c4{background-color:#FFFFFF;}");
            sb.Append(".c5{border-collapse: collapse;}");
            sb.Append(".h{border-style: solid;border-color: #000000;border-width: thin;text-align: center;}");
            sb.Append("</style></head>");
            sb.Append("<body>");
            sb.Append("<table align=\"center\" class=\"c1\"><tr><td><table class=\"c2\" width=\"100%\" ><tr><td class=\"c4\">");
            sb.Append("<table style=\"width:100%\">");
            sb.Append("<tr><td>" + header + "</td></tr>");
            sb.Append("<tr style=\"height:10px;\"><td></td></tr>");
            // FormatFontRepeated draws font[4] for the reduced width, centered in a table of that
            // many millimeters.
            sb.Append("<tr><td><table width=\"" + width + "mm\" align=\"center\"><tr><td style=\"text-align: center;\">" + ReceiptFormatter.FormatFontRepeated(font[4], width) + "</td></tr></table></td></tr>");
            sb.Append("<tr><td><table class=\"c5\" style=\"width:100%\"><tr><td colspan=\"" + max + "\" style=\"background-color:" + bgcolorheader + ";\">" + ReceiptFormatter.FormatFontText(font[3], Str(technician)) + "</td></tr>");
            sb.Append("<tr>");
            string text;
            double number;
            foreach (string h in headers) {
                sb.Append("<td class=\"h\" style=\"height:" + td + ";\">" + ReceiptFormatter.FormatFontText(font[3], Str(h)) + "</td>");
            }
            sb.Append("</tr>");
            for (int i = 0; i < products.GetLength(0); i++) {
                sb.Append("<tr>");
                for (int j = 0; j < products.GetLength(1); j++) {
                    text = products[i, j];
                    if (j == 3) {
                        number = double.Parse(products[i, j], CultureInfo.InvariantCulture);
                        text = ToNumberString(Utils.ToNumberString(number, false, Info));
                    }
                    else if (j == 4) {
                        number = double.Parse(products[i, j], CultureInfo.InvariantCulture);
                        text = ToNumberString(Utils.ToNumberString(number, true, Info));
                    }
                    // Product cells here get font[4] and black text on each cell, while Print_A5
                    // relies on the table style.
                    sb.Append("<td class=\"h\" style=\"color:"+date_color+";\">" + ReceiptFormatter.FormatFontText(font[4], Str(text)) + "</td>");
                }
                sb.Append("</tr>");
            }
            {
                if (footer != null) {
                    int filled = 0;
                    for (int j = 1; j < footer.Length; j++) { if (footer[j] != "") { filled++; } }
                    if (max - filled > 0) {
                        sb.Append("<tr><td class=\"h\" colspan=\"" + (max - filled) + "\"></td><td class=\"h\" style=\"height:" + td + ";\">" + ReceiptFormatter.FormatFontText(font[3], Str(footer[0])) + "</td></tr>");
                        for (int j = 1; j < footer.Length; j++) {
                            if (footer[j] != "") {
                                text = footer[j];
                                if (j == 1) {
                                    number = double.Parse(footer[j]);
                                    text = ToNumberString(Utils.ToNumberString(number, false, Info));
                                }
                                else if (j == 2) {
                                    number = double.Parse(footer[j]);
                                    text = ToNumberString(Utils.ToNumberString(number, true, Info));
                                }
                                sb.Append("<tr><td class=\"h\" style=\"height:" + td + ";\">" + ReceiptFormatter.FormatFontText(font[3], Str(text)) + "</td></tr>");
                            }
                        }
                        sb.Append("<tr><td></td></tr>");
                    }
                }
                sb.Append("</table></td></tr><tr><td class=\"c3\"></td></tr><tr style=\"height:10px;\"><td></td></tr>");
                // Value 3 puts telephone and address here, separated by a line break instead of
                // commas.
                if (Info.Tel == 3 || Info.Address == 3) {
                    string strings = "";
                    if (Info.Tel == 3) {
                        strings = strings + ReceiptFormatter.FormatFontText(font[1], Str(Info.TelText)) + "<br>";
                    }
                    if (Info.Address == 3) {
                        strings = strings + ReceiptFormatter.FormatFontText(font[2], Info.AddressText) + "";
                    }
                    sb.Append("<tr style=\"height:10px;\"><td class=\"c4\" style=\"text-align:center;\"><table width=\"100%\">");
                    sb.Append("<tr><td style=\"font-size:  10pt;font-weight: bold;text-align: center;\">" + strings + "</td></tr>");
                    sb.Append("<tr><td style=\"height:5px;\"></td></tr></table></td></tr><tr><td class=\"c3\"></td></tr>");
                }
                // Unlike Print_A5, time comes before date. The color rule is the same:
                // PrintDateColor 1 is white, anything else black.
                if (Info.PrintDate == 2) {
                    string datecolor = "#000000";
                    if (Info.PrintDateColor == 1) {
                        datecolor = "#FFFFFF";
                    }
                    sb.Append("<tr style=\"height:10px;\"><td class=\"c4\" style=\"color:" + datecolor + "; font-size:  10pt;font-weight: bold;text-align: center;\" dir=\"" + align + "\">");
                    sb.Append("<br>");
                    sb.Append("<br>" + Str(DateTime.Now.ToString("h:mm:ss tt")) + " | " + Str(shortDate(DateTime.Today)));
                    sb.Append("</td></tr><tr style=\"height:10px;\"><td class=\"c4\">&nbsp;</td></tr>");
                }
                sb.Append("<tr><td dir=\"" + align + "\" class=\"c4\" style=\"font-size:  10pt;font-weight: bold;text-align: center;\"></td></tr>");
                sb.Append("<tr style=\"height:10px;\"><td class=\"c4\">&nbsp;</td></tr>");
                // The support phone ends the Fish receipt, while Print_A5 opens with it.
                sb.Append("<tr class=\"c3\"></tr><tr><td class=\"c4\" style=\"text-align:center;\">" + AppSetup.SupportPhone + "</td></tr>");
                sb.Append("<tr><td class=\"c4\">&nbsp;</td></tr>");
                sb.Append("</table></td></tr></table></td></tr></table><!--Footer-->");
                sb.Append("</body></html>");
                return sb.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Takes the saved patterns and display settings into the program when the window closes.
        /// </summary>
        void SettingsForm_FormClosed(object sender, FormClosedEventArgs e) {
            // The first of the two FormClosed handlers, since it is subscribed first. The cast
            // below needs MdiParent to still be a MainForm when the window closes.
            Pattern.ReadDB();
            Utils.ReadDisplayInfo();
            // The main window through MdiParent: the window may have left its MDI client by now.
            ((MainForm)this.MdiParent).SetBackground();
        }
        /// <summary>
        /// Subscribed second, so it runs after SettingsForm_FormClosed and calls SetBackground a
        /// second time, this time through Launcher.Program.MainForm.
        /// </summary>
        void BlueBox_FormClosed(object sender, FormClosedEventArgs e) {
            Launcher.Program.MainForm.SetBackground();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// The container is disposed only on an explicit Dispose and only when set. The base form
        /// then disposes its own controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the pages in the order Profile, Display, Theme, A4 Print, A5 Print, Thermal, Print,
        /// SMS. That collection order, not each page's TabIndex, sets their positions. Layout is
        /// suspended while the controls are set up, and both FormClosed handlers and the Load
        /// handler are wired at the end.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainSettingsForm));
            this.TabC = new System.Windows.Forms.TabControl();
            this.tabProfile = new System.Windows.Forms.TabPage();
            this.profileSettings1 = new ValdaLor.SettingsUC.ProfileSettings();
            this.tabDisplay = new System.Windows.Forms.TabPage();
            this.displaySettings1 = new ValdaLor.SettingsUC.DisplaySettings();
            this.tabTheme = new System.Windows.Forms.TabPage();
            this.themeSettings1 = new ValdaLor.SettingsUC.ThemeSettings();
            this.tabA4 = new System.Windows.Forms.TabPage();
            this.a4Settings1 = new ValdaLor.SettingsUC.A4Settings();
            this.tabA5 = new System.Windows.Forms.TabPage();
            this.a5Settings1 = new ValdaLor.SettingsUC.A5Settings();
            this.tabThermal = new System.Windows.Forms.TabPage();
            this.thermalSettings1 = new ValdaLor.SettingsUC.ThermalSettings();
            this.tabPrint = new System.Windows.Forms.TabPage();
            this.printSettings1 = new ValdaLor.SettingsUC.PrintSettings();
            this.tabSMS = new System.Windows.Forms.TabPage();
            this.sMSSettings1 = new ValdaLor.SettingsUC.SMSSettings();
            this.TabC.SuspendLayout();
            this.tabProfile.SuspendLayout();
            this.tabDisplay.SuspendLayout();
            this.tabTheme.SuspendLayout();
            this.tabA4.SuspendLayout();
            this.tabA5.SuspendLayout();
            this.tabThermal.SuspendLayout();
            this.tabPrint.SuspendLayout();
            this.tabSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabC
            // 
            this.TabC.Controls.Add(this.tabProfile);
            this.TabC.Controls.Add(this.tabDisplay);
            this.TabC.Controls.Add(this.tabTheme);
            this.TabC.Controls.Add(this.tabA4);
            this.TabC.Controls.Add(this.tabA5);
            this.TabC.Controls.Add(this.tabThermal);
            this.TabC.Controls.Add(this.tabPrint);
            this.TabC.Controls.Add(this.tabSMS);
            this.TabC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabC.Location = new System.Drawing.Point(0, 0);
            this.TabC.Name = "TabC";
            this.TabC.RightToLeftLayout = true;
            this.TabC.SelectedIndex = 0;
            this.TabC.Size = new System.Drawing.Size(944, 521);
            this.TabC.TabIndex = 0;
            // 
            // tabProfile
            // 
            this.tabProfile.Controls.Add(this.profileSettings1);
            this.tabProfile.Location = new System.Drawing.Point(4, 22);
            this.tabProfile.Name = "tabProfile";
            this.tabProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tabProfile.Size = new System.Drawing.Size(936, 495);
            this.tabProfile.TabIndex = 0;
            this.tabProfile.Text = "Profile";
            this.tabProfile.UseVisualStyleBackColor = true;
            // 
            // profileSettings1
            // 
            this.profileSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileSettings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileSettings1.Location = new System.Drawing.Point(3, 3);
            this.profileSettings1.Name = "profileSettings1";
            this.profileSettings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.profileSettings1.Size = new System.Drawing.Size(930, 489);
            this.profileSettings1.TabIndex = 0;
            // 
            // tabDisplay
            // 
            this.tabDisplay.Controls.Add(this.displaySettings1);
            this.tabDisplay.Location = new System.Drawing.Point(4, 22);
            this.tabDisplay.Name = "tabDisplay";
            this.tabDisplay.Padding = new System.Windows.Forms.Padding(3);
            this.tabDisplay.Size = new System.Drawing.Size(936, 495);
            this.tabDisplay.TabIndex = 1;
            this.tabDisplay.Text = "Display";
            this.tabDisplay.UseVisualStyleBackColor = true;
            // 
            // displaySettings1
            // 
            this.displaySettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displaySettings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.displaySettings1.Location = new System.Drawing.Point(3, 3);
            this.displaySettings1.Name = "displaySettings1";
            this.displaySettings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.displaySettings1.Size = new System.Drawing.Size(930, 489);
            this.displaySettings1.TabIndex = 0;
            // 
            // tabTheme
            // 
            this.tabTheme.Controls.Add(this.themeSettings1);
            this.tabTheme.Location = new System.Drawing.Point(4, 22);
            this.tabTheme.Name = "tabTheme";
            this.tabTheme.Size = new System.Drawing.Size(936, 495);
            this.tabTheme.TabIndex = 5;
            this.tabTheme.Text = "Theme";
            this.tabTheme.UseVisualStyleBackColor = true;
            // 
            // themeSettings1
            // 
            this.themeSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.themeSettings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.themeSettings1.Location = new System.Drawing.Point(0, 0);
            this.themeSettings1.Name = "themeSettings1";
            this.themeSettings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.themeSettings1.Size = new System.Drawing.Size(936, 495);
            this.themeSettings1.TabIndex = 0;
            // 
            // tabA4
            // 
            this.tabA4.Controls.Add(this.a4Settings1);
            this.tabA4.Location = new System.Drawing.Point(4, 22);
            this.tabA4.Name = "tabA4";
            this.tabA4.Size = new System.Drawing.Size(936, 495);
            this.tabA4.TabIndex = 2;
            this.tabA4.Text = "A4 Print";
            this.tabA4.UseVisualStyleBackColor = true;
            // 
            // a4Settings1
            // 
            this.a4Settings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.a4Settings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.a4Settings1.Location = new System.Drawing.Point(0, 0);
            this.a4Settings1.Name = "a4Settings1";
            this.a4Settings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.a4Settings1.Size = new System.Drawing.Size(936, 495);
            this.a4Settings1.TabIndex = 0;
            // 
            // tabA5
            // 
            this.tabA5.Controls.Add(this.a5Settings1);
            this.tabA5.Location = new System.Drawing.Point(4, 22);
            this.tabA5.Name = "tabA5";
            this.tabA5.Size = new System.Drawing.Size(936, 495);
            this.tabA5.TabIndex = 3;
            this.tabA5.Text = "A5 Print";
            this.tabA5.UseVisualStyleBackColor = true;
            // 
            // a5Settings1
            // 
            this.a5Settings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.a5Settings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.a5Settings1.Location = new System.Drawing.Point(0, 0);
            this.a5Settings1.Name = "a5Settings1";
            this.a5Settings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.a5Settings1.Size = new System.Drawing.Size(936, 495);
            this.a5Settings1.TabIndex = 0;
            // 
            // tabThermal
            // 
            this.tabThermal.Controls.Add(this.thermalSettings1);
            this.tabThermal.Location = new System.Drawing.Point(4, 22);
            this.tabThermal.Name = "tabThermal";
            this.tabThermal.Size = new System.Drawing.Size(936, 495);
            this.tabThermal.TabIndex = 4;
            this.tabThermal.Text = "Thermal";
            this.tabThermal.UseVisualStyleBackColor = true;
            // 
            // thermalSettings1
            // 
            this.thermalSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thermalSettings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thermalSettings1.Location = new System.Drawing.Point(0, 0);
            this.thermalSettings1.Name = "thermalSettings1";
            this.thermalSettings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.thermalSettings1.Size = new System.Drawing.Size(936, 495);
            this.thermalSettings1.TabIndex = 0;
            // 
            // tabPrint
            // 
            this.tabPrint.Controls.Add(this.printSettings1);
            this.tabPrint.Location = new System.Drawing.Point(4, 22);
            this.tabPrint.Name = "tabPrint";
            this.tabPrint.Size = new System.Drawing.Size(936, 495);
            this.tabPrint.TabIndex = 6;
            this.tabPrint.Text = "Print";
            this.tabPrint.UseVisualStyleBackColor = true;
            // 
            // printSettings1
            // 
            this.printSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printSettings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printSettings1.Location = new System.Drawing.Point(0, 0);
            this.printSettings1.Name = "printSettings1";
            this.printSettings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.printSettings1.Size = new System.Drawing.Size(936, 495);
            this.printSettings1.TabIndex = 0;
            // 
            // tabSMS
            // 
            this.tabSMS.Controls.Add(this.sMSSettings1);
            this.tabSMS.Location = new System.Drawing.Point(4, 22);
            this.tabSMS.Name = "tabSMS";
            this.tabSMS.Size = new System.Drawing.Size(936, 495);
            this.tabSMS.TabIndex = 7;
            this.tabSMS.Text = "SMS";
            this.tabSMS.UseVisualStyleBackColor = true;
            // 
            // sMSSettings1
            // 
            this.sMSSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sMSSettings1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sMSSettings1.Location = new System.Drawing.Point(0, 0);
            this.sMSSettings1.Name = "sMSSettings1";
            this.sMSSettings1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sMSSettings1.Size = new System.Drawing.Size(936, 495);
            this.sMSSettings1.TabIndex = 0;
            // 
            // MainSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 521);
            this.Controls.Add(this.TabC);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainSettingsForm";
            this.Text = "Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SettingsForm_FormClosed);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BlueBox_FormClosed);
            this.Load += new System.EventHandler(this.MainSettingsForm_Load);
            this.TabC.ResumeLayout(false);
            this.tabProfile.ResumeLayout(false);
            this.tabDisplay.ResumeLayout(false);
            this.tabTheme.ResumeLayout(false);
            this.tabA4.ResumeLayout(false);
            this.tabA5.ResumeLayout(false);
            this.tabThermal.ResumeLayout(false);
            this.tabPrint.ResumeLayout(false);
            this.tabSMS.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
