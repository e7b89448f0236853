using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppShell;
using PrintFormatting;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    // The pages that MainSettingsForm's designer puts on its own tabs. Those given the window take
    // its settings (MainSettingsForm.Info); the print pages preview the layout that it builds.

    /// <summary>
    /// The company: name, telephone and address (Settings rows 1 to 3) and its codes (row 10).
    /// </summary>
    public class ProfileSettings : SettingsPage
    {
        public void Init(MainSettingsForm form)
        {
            DisplayInfo info = form.Info;
            TextBox name = AddBox("نام", info.NameText);
            TextBox tel = AddBox("تلفن", info.TelText);
            TextBox address = AddBox("آدرس", info.AddressText);
            TextBox postal = AddBox("کد پستی", info.PostalCodeText);
            TextBox national = AddBox("شناسه ملی", info.NationalCodeText);
            TextBox shsh = AddBox("شماره ثبت", info.ShShText);
            TextBox economical = AddBox("کد اقتصادی", info.EconomicalCodeText);
            TextBox seller = AddBox("فروشنده", info.SellerText);
            AddSave(() =>
            {
                DisplayInfo stored = ReadStored();
                SaveRow(1, name.Text);
                SaveRow(2, tel.Text);
                SaveRow(3, address.Text);
                // The company type and the tax memory ID are the tax payers' page's.
                SaveRow(10, string.Join("|", postal.Text, national.Text, shsh.Text, economical.Text, seller.Text, stored.CompanyType, stored.YektaTax));
            });
        }
    }

    /// <summary>
    /// The currency, the rounding and the tables' line and colours (Settings rows 6 to 8). The print
    /// previews take them from this page as they are edited.
    /// </summary>
    public class DisplaySettings : SettingsPage
    {
        private TextBox currency;
        private TextBox line;
        private TextBox[] colors;

        public void Init(MainSettingsForm form)
        {
            DisplayInfo info = form.Info;
            currency = AddBox("واحد پول", info.Currency);
            NumericUpDown roundMoney = AddNumber("گرد کردن مبلغ", info.FormatMoney);
            NumericUpDown roundValue = AddNumber("گرد کردن مقدار", info.FormatValue);
            line = AddBox("رنگ خط (R,G,B)", info.Line);
            colors = new[] { AddBox("رنگ عنوان", info.BackColorTitle), AddBox("رنگ سرستون", info.BackColorHeader), AddBox("رنگ ردیف فرد", info.BackColorOdd), AddBox("رنگ ردیف زوج", info.BackColorEven) };
            AddSave(() =>
            {
                SaveRow(6, (int)roundMoney.Value + "#" + (int)roundValue.Value);
                SaveRow(7, currency.Text);
                SaveRow(8, line.Text.Replace(',', ' ') + " " + string.Join(" ", GetColorsHtml()));
            });
        }

        public string GetCurrency()
        {
            return currency.Text;
        }

        public string GetLineHtml()
        {
            return "rgb(" + line.Text + ")";
        }

        public string[] GetColorsHtml()
        {
            return colors.Select(c => c.Text).ToArray();
        }
    }

    /// <summary>
    /// The main window's background (Settings row 11: picture, colour and layout) and the program's
    /// font (row 13).
    /// </summary>
    public class ThemeSettings : SettingsPage
    {
        public void Init(MainSettingsForm form)
        {
            DisplayInfo info = form.Info;
            TextBox background = AddBox("شماره تصویر زمینه", info.BackgroundIndex);
            TextBox layout = AddBox("چینش تصویر زمینه", info.BackgroundLayoutIndex);
            ComboBox font = Add("قلم برنامه", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            font.Items.AddRange(Utils.SoftwareFontNames);
            font.SelectedIndex = info.SoftwareFontIndex;
            AddSave(() =>
            {
                Color color = info.BackgroundColor;
                SaveRow(11, background.Text + "#" + color.R + "#" + color.G + "#" + color.B + "#" + layout.Text);
                SaveRow(13, font.SelectedIndex.ToString());
            });
        }
    }

    /// <summary>
    /// A print layout's five fonts and its sizes (Settings row 4, which the three layouts share
    /// through the window's settings, fonts as stored), with the preview that the window builds
    /// from them.
    /// </summary>
    public class PrintLayoutSettings : SettingsPage
    {
        public readonly WebBrowser Preview = new WebBrowser { Size = new Size(800, 400) };
        private MainSettingsForm form;
        private int page;
        private TextBox[] fonts;

        protected void AddFonts(MainSettingsForm form, int page)
        {
            this.form = form;
            this.page = page;
            fonts = Enumerable.Range(0, 5).Select(i => AddBox("قلم " + (i + 1), form.Info.FontText.Split('#')[page * 5 + i])).ToArray();
        }

        /// <summary>Adds the save button and the preview, and shows it.</summary>
        protected void AddSaveAndPreview()
        {
            AddSave(() =>
            {
                DisplayInfo info = form.Info;
                // The row as stored, with this layout's fonts and the sizes of all three put in.
                string[] parts = info.FontText.Split('#');
                for (int i = 0; i < 5; i++)
                {
                    parts[page * 5 + i] = fonts[i].Text;
                    info.Fonts[page * 5 + i] = ReceiptFormatter.ParseFont(fonts[i].Text);
                }
                parts[15] = info.LogoSizeA4;
                parts[16] = info.LogoSizeA5;
                parts[17] = info.LogoSizeFish;
                parts[18] = info.FishWidth;
                info.FontText = string.Join("#", parts);
                SaveRow(4, info.FontText);
                Preview.DocumentText = form.PrintMethod(page);
            });
            Panel.Controls.Add(Preview);
            Preview.DocumentText = form.PrintMethod(page);
        }
    }

    /// <summary>The A4 layout: fonts 1 to 5 and the logo size.</summary>
    public class A4Settings : PrintLayoutSettings
    {
        public void Init(MainSettingsForm form)
        {
            AddFonts(form, 0);
            TextBox logo = AddBox("اندازه لوگو", form.Info.LogoSizeA4);
            logo.TextChanged += (s, e) => form.Info.LogoSizeA4 = logo.Text;
            AddSaveAndPreview();
        }
    }

    /// <summary>The A5 layout: fonts 6 to 10 and the logo size.</summary>
    public class A5Settings : PrintLayoutSettings
    {
        public void Init(MainSettingsForm form)
        {
            AddFonts(form, 1);
            TextBox logo = AddBox("اندازه لوگو", form.Info.LogoSizeA5);
            logo.TextChanged += (s, e) => form.Info.LogoSizeA5 = logo.Text;
            AddSaveAndPreview();
        }
    }

    /// <summary>The thermal receipt: fonts 11 to 15, the logo size and the paper width.</summary>
    public class ThermalSettings : PrintLayoutSettings
    {
        public void Init(MainSettingsForm form)
        {
            AddFonts(form, 2);
            TextBox logo = AddBox("اندازه لوگو", form.Info.LogoSizeFish);
            logo.TextChanged += (s, e) => form.Info.LogoSizeFish = logo.Text;
            TextBox width = AddBox("عرض کاغذ", form.Info.FishWidth);
            width.TextChanged += (s, e) => form.Info.FishWidth = width.Text;
            AddSaveAndPreview();
        }
    }

    /// <summary>
    /// What the printouts show and where: logo, name, telephone, address, date and its colour, and
    /// the paper (show values of Settings row 9).
    /// </summary>
    public class PrintSettings : SettingsPage
    {
        private static readonly string[] Names = { "Logo", "Name", "Tel", "Address", "PrintDate", "PrintDateColor", "PaperSize" };
        private static readonly string[] Captions = { "لوگو", "نام", "تلفن", "آدرس", "تاریخ", "رنگ تاریخ", "اندازه کاغذ" };

        public void Init()
        {
            NumericUpDown[] boxes = Names.Select((name, i) => AddNumber(Captions[i], (int)typeof(DisplayInfo).GetField(name).GetValue(Utils.DisplayData))).ToArray();
            AddSave(() =>
            {
                DisplayInfo info = ReadStored();
                for (int i = 0; i < Names.Length; i++)
                    typeof(DisplayInfo).GetField(Names[i]).SetValue(info, (int)boxes[i].Value);
                info.Save();
            });
        }
    }

    /// <summary>
    /// The text of the message that each kind of document sends (AppSetup.SmsSections, from which
    /// the lists take it).
    /// </summary>
    public class SMSSettings : SettingsPage
    {
        public void Init()
        {
            ComboBox section = Add("بخش", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            TextBox text = Add("متن پیامک", new TextBox { Multiline = true, Height = 80 });
            foreach (SMSSection item in AppSetup.SmsSections)
                section.Items.Add(item.Title);
            section.SelectedIndexChanged += (s, e) => text.Text = AppSetup.SmsSections[section.SelectedIndex].Text;
            section.SelectedIndex = 0;
            AddSave(() => AppSetup.SmsSections[section.SelectedIndex].Text = text.Text);
        }
    }
}
