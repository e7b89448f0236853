using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppShell;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    // The settings pages that AppSetup.BuildSettingsTabs adds to the settings window. Init fills
    // each before it is put on its tab, from the settings as the program holds them; its save
    // button writes them where the program reads them.

    /// <summary>
    /// The numbering patterns (AppSetup.PatternDefinitions), stored in tblPatterns over their
    /// definitions by ID; Pattern.ReadDB takes them back.
    /// </summary>
    public class PatternSettings : SettingsPage
    {
        public void Init()
        {
            Pattern.ReadDB();
            DataGridView grid = Add("الگوهای شماره", new DataGridView { Height = 250, AllowUserToAddRows = false });
            grid.Columns.Add("Name", "نام");
            grid.Columns.Add("ResetCode", "شروع دوباره");
            grid.Columns.Add("PatternCode", "الگو");
            grid.Columns.Add("Start", "شماره آغاز");
            grid.Columns[0].ReadOnly = true;
            foreach (Pattern pattern in AppSetup.PatternDefinitions)
                grid.Rows.Add(pattern.Name, pattern.ResetCode, pattern.PatternCode, pattern.Start);
            AddSave(() =>
            {
                Utils.OpenConnection();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    Pattern pattern = AppSetup.PatternDefinitions[i];
                    OleDbCommand command = new OleDbCommand("UPDATE tblPatterns SET ResetCode=?, PatternCode=?, Start=? WHERE ID=?", DataHelper.MainConnection);
                    command.Parameters.AddWithValue("@ResetCode", grid.Rows[i].Cells[1].Value.ToString());
                    command.Parameters.AddWithValue("@PatternCode", grid.Rows[i].Cells[2].Value.ToString());
                    command.Parameters.AddWithValue("@Start", int.Parse(grid.Rows[i].Cells[3].Value.ToString()));
                    command.Parameters.AddWithValue("@ID", pattern.ID);
                    // A pattern not stored yet gets its row, with the last number still unknown.
                    if (command.ExecuteNonQuery() == 0)
                    {
                        command.CommandText = "INSERT INTO tblPatterns (ResetCode, PatternCode, Start, ID, MaxNumber) VALUES (?, ?, ?, ?, ?)";
                        command.Parameters.AddWithValue("@MaxNumber", pattern.MaxNumber);
                        command.ExecuteNonQuery();
                    }
                }
                DataHelper.MainConnection.Close();
            });
        }
    }

    /// <summary>
    /// Which parts a printed invoice shows: the show values of DisplayInfo named Factor…, 2 shown
    /// and 1 hidden (Settings row 9), less the print layouts, which are numbers of the print
    /// settings (PrintSettingForm) and not shown here.
    /// </summary>
    public class FactorSettings : SettingsPage
    {
        private static readonly string[] Layouts = { "FactorA4", "FactorA5", "FactorRoll", "FactorRasmi", "FactorPrint" };

        public void Init()
        {
            FieldInfo[] flags = typeof(DisplayInfo).GetFields().Where(f => f.Name.StartsWith("Factor") && f.FieldType == typeof(int) && !Layouts.Contains(f.Name)).ToArray();
            CheckedListBox list = Add("نمایش در فاکتور", new CheckedListBox { Height = 300, CheckOnClick = true });
            foreach (FieldInfo flag in flags)
                list.Items.Add(flag.Name, (int)flag.GetValue(Utils.DisplayData) == 2);
            AddSave(() =>
            {
                DisplayInfo info = ReadStored();
                for (int i = 0; i < flags.Length; i++)
                    flags[i].SetValue(info, list.GetItemChecked(i) ? 2 : 1);
                info.Save();
            });
        }
    }

    /// <summary>
    /// The database on the network: its folder and whether the program works on it (tblUserMngr,
    /// which DataHelper.ConnectDatabase reads at the start, so a change holds from the next start).
    /// </summary>
    public class NetworkSettings : SettingsPage
    {
        public void Init()
        {
            TextBox server = AddBox("مسیر پایگاه داده روی شبکه", DataHelper.ServerName);
            CheckBox activate = AddCheck("کار با پایگاه داده روی شبکه", DataHelper.UseLocalStorage);
            AddSave(() =>
            {
                Utils.OpenConnectionLocal();
                OleDbCommand command = new OleDbCommand("UPDATE [tblUserMngr] SET [adrs]=?, [activate]=?", DataHelper.LocalConnection);
                command.Parameters.AddWithValue("@adrs", server.Text);
                command.Parameters.AddWithValue("@activate", activate.Checked);
                if (command.ExecuteNonQuery() == 0)
                {
                    command.CommandText = "INSERT INTO [tblUserMngr] ([adrs], [activate]) VALUES (?, ?)";
                    command.ExecuteNonQuery();
                }
                DataHelper.LocalConnection.Close();
            });
        }
    }

    /// <summary>
    /// The tax payers' system: the company type and the tax memory ID (the last two parts of
    /// Settings row 10), the tax rate (row 15) and the private key (row 18).
    /// </summary>
    public class MovadianSettings : SettingsPage
    {
        public void Init()
        {
            DisplayInfo info = Utils.DisplayData;
            TextBox type = AddBox("نوع شخص", info.CompanyType);
            TextBox memory = AddBox("شناسه یکتای حافظه مالیاتی", info.YektaTax);
            TextBox tax = AddBox("درصد مالیات", info.TaxText);
            TextBox key = AddBox("کلید خصوصی", info.PrivateKey);
            AddSave(() =>
            {
                DisplayInfo stored = ReadStored();
                SaveRow(10, string.Join("|", stored.PostalCodeText, stored.NationalCodeText, stored.ShShText, stored.EconomicalCodeText, stored.SellerText, type.Text, memory.Text));
                SaveRow(15, tax.Text);
                SaveRow(18, key.Text);
            });
        }
    }

    /// <summary>
    /// Barcodes that carry a price (Settings row 20, which DisplayInfo.Read puts into
    /// PriceBarcodes): on or off, the product, its amount and the digit counts.
    /// </summary>
    public class PriceBarcodeSettings : SettingsPage
    {
        public void Init()
        {
            CheckBox enable = AddCheck("بارکود قیمت", PriceBarcodes.PriceBarcodeEnable);
            TextBox product = AddBox("کد کالا", PriceBarcodes.ProductID);
            TextBox amount = AddBox("مقدار", PriceBarcodes.ProductAmount);
            TextBox pre = AddBox("تعداد رقم پیش از قیمت", PriceBarcodes.BarcodePreCount);
            TextBox count = AddBox("تعداد رقم قیمت", PriceBarcodes.BarcodeCount);
            TextBox post = AddBox("تعداد رقم پس از قیمت", PriceBarcodes.BarcodePostCount);
            AddSave(() => SaveRow(20, string.Join("|", enable.Checked, product.Text, amount.Text, pre.Text, count.Text, post.Text)));
        }
    }
}
