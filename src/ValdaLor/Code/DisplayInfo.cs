/*
 * Loads the program's settings from the Settings table into one object and writes the display
 * options back. Read walks the table one row at a time in the order the reader returns them, so
 * each row's meaning comes from its position, not from a key. Most rows pack several values into
 * one text that is split on '#', a space or the shared Utils separators. Read fills ShowValues and
 * the int options from the show-values row. Save rebuilds that row from the int fields, and
 * SaveValues rebuilds it from ShowValues and then calls Read again. Some parsed values go into
 * static holders elsewhere, such as the currency label and the price-barcode settings.
 */
using DataAccess;
using DateFormat;
using EasyAccounting.Properties;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Properties;
using PrintFormatting;
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Code
{
    /// <summary>
    /// Holds every setting as a public field filled in by Read. Until Read runs, each field keeps
    /// the default set on its declaration.
    /// </summary>
    public class DisplayInfo
    {
        /// <summary>
        /// Fourteen resource bitmaps, a dark and a light one for each of seven colours, in that
        /// order. The array is static, so all instances share it.
        /// </summary>
        public static Bitmap[] Backgrounds = new Bitmap[]{
            Resources.Back_BlueDark,
            Resources.Back_BlueLight,
            Resources.Back_RedDark,
            Resources.Back_RedLight,
            Resources.Back_GreenDark,
            Resources.Back_GreenLight,
            Resources.Back_GrayDark,
            Resources.Back_GrayLight,
            Resources.Back_PurpleDark,
            Resources.Back_PurpleLight,
            Resources.Back_PinkDark,
            Resources.Back_PinkLight,
            Resources.Back_BrownDark,
            Resources.Back_BrownLight,
        };

        /// <summary>
        /// Holds the show-values row split on '#' as Read last saw it. SaveValues writes it back
        /// entry by entry, so edits to this array are stored through SaveValues, while edits to the
        /// int fields below are stored through Save.
        /// </summary>
        public string[] ShowValues;
        public int SearchCount;
        public int SoftwareFontIndex;
        public int BackgroundIndex;
        /// <summary>
        /// Always opaque: Read builds it with alpha 255 from three stored red, green and blue
        /// numbers.
        /// </summary>
        public Color BackgroundColor;
        public int BackgroundLayoutIndex;
        public bool BackupAuto;
        public bool BackupWebAuto;
        public int BackupWebType;
        public bool BackupWebSsl;
        public DateTime LastBackupWeb;
        public bool SendVersionStatus;
        public int BillPattern;
        public int BillType;
        public bool BillPayEnable;
        public int BillPay;
        public int BillNo;
        public int BillInvalidDate;
        public int BillUpdateDate;
        public DateTime LastCheckUpdate;
        public DateTime LastBackup;

        /// <summary>
        /// Read replaces a blank or whitespace-only stored value with "9", so after Read this is
        /// never blank.
        /// </summary>
        public string TaxText= "";
        public string ManualBackupPath = "";

        /// <summary>
        /// Placeholder until Read replaces it with the font that Utils.GetSoftwareFont returns for
        /// SoftwareFontIndex.
        /// </summary>
        public Font SoftwareFont = new Font("B User", 9);

        public string NameText = "";
        public string TelText = "";
        public string AddressText = "";
        public string PostalCodeText = "";
        public string NationalCodeText = "";
        public string ShShText = "";
        public string EconomicalCodeText = "";
        public string SellerText = "";
        public string CompanyType = "";
        public string YektaTax = "";
        public string PrivateKey = "";

        /// <summary>
        /// Five slots that Read fills in order, one per row of the sign text. Slots beyond the
        /// stored row count stay null.
        /// </summary>
        public SignDesc[] SignDescList = new SignDesc[5];

        public int PaperSize = 2;
        public string FontText = "";
        /// <summary>
        /// Fifteen fonts parsed from the first fifteen '#' fields of FontText. A field that is
        /// missing or fails to parse gets the fallback font instead.
        /// </summary>
        public Font[] Fonts = new Font[15];
        /// <summary>
        /// These are taken as raw text from fields 15 to 18 of FontText, after the fonts. Unlike
        /// the fonts they have no fallback, so FontText must hold at least nineteen fields.
        /// </summary>
        public string LogoSizeA4 = "";
        public string LogoSizeA5 = "";
        public string LogoSizeFish = "";
        public string FishWidth = "";

        public string ExtraFontText = "";
        /// <summary>
        /// Filled from the first three '#' fields of ExtraFontText, with the same per-font fallback
        /// as Fonts.
        /// </summary>
        public Font[] ExtraFonts = new Font[3];

        public string RoundText = "";
        /// <summary>
        /// Both are replaced by Read with the first two '#' fields of RoundText; the 1000 default
        /// holds only until then.
        /// </summary>
        public int FormatMoney = 1000;
        public int FormatValue = 1000;
        public string Currency = "";
        /// <summary>
        /// Read stores the first three space-separated parts of the line row here, joined by
        /// commas; for example "1 2 3" becomes "1,2,3".
        /// </summary>
        public string Line = "";
        /// <summary>
        /// These four stay empty unless the line row has at least seven space-separated parts. In
        /// that case parts 3 to 6 fill them in order.
        /// </summary>
        public string BackColorTitle = "";
        public string BackColorHeader = "";
        public string BackColorOdd = "";
        public string BackColorEven = "";


        public int BackupDays = 1;
        /// <summary>
        /// Read overwrites this with the third '#' field of the backup row.
        /// </summary>
        public string BackupPath = Application.StartupPath;

        //Backup Web

        public int BackupWebDays = 1;
        /// <summary>
        /// The web backup fields come from one row split by Utils.SepRows into thirteen fields.
        /// Both the FTP and the mail settings are stored side by side in that one row.
        /// </summary>
        public string BackupWebFtpServer = "";
        public string BackupWebFtpUser = "";
        public string BackupWebFtpPass = "";
        public string BackupWebMailServer = "";
        /// <summary>
        /// Read always overwrites this from field 7 of the web backup row; 587 holds only before
        /// then.
        /// </summary>
        public int BackupWebPort = 587;
        public string BackupWebMailUser = "";
        public string BackupWebMailPass = "";
        public string BackupWebMailSender = "";
        public string BackupWebMailReceiver = "";

        public string SendVersionName = "";

        public string ContractText = "";

        /// <summary>
        /// Each int option from here down starts at 2 and is set by Read from a fixed index of
        /// ShowValues. Save writes them back in the same order, which keeps the indexes lined up
        /// between the two.
        /// </summary>
        public int Logo = 2;
        public int Name = 2;
        public int Tel = 2;
        public int Address = 2;
        public int PrintDate = 2;
        public int AutoUpdate = 2;
        public int ShowNameInDown = 2;
        public int FactorNumber = 2;
        public int FactorDate = 2;
        public int FactorTel = 2;
        public int FactorMobile = 2;
        public int FactorAddress = 2;
        public int FactorRow = 2;
        public int FactorProductCode = 2;
        public int FactorUnit = 2;
        public int FactorCount = 2;
        public int FactorAmountFi = 2;
        public int FactorGroup = 2;
        public int FactorSubGroup = 2;
        public int FactorSerial = 2;
        public int FactorAmountLetter = 2;
        public int FactorDebtor = 2;
        public int FactorDebtorLetter = 2;
        public int FactorDesc = 2;
        public int FactorDeliveryLoc = 2;
        public int FactorEarnest = 2;
        public int FactorEarnestLetter = 2;
        public int FactorUserFullName = 2;
        public int FactorTableName = 2;
        public int FactorTableNo = 2;
        public int FactorStartTime = 2;
        public int FactorEndTime = 2;
        public int FactorDuration = 2;
        public int FactorSelectGroup = 2;
        public int FactorSelectSub = 2;
        public int DocCode = 2;
        public int DocDate = 2;
        public int DocTel = 2;
        public int DocAddress = 2;
        public int DocAccountName = 2;
        public int DocDesc = 2;
        public int DocAmountLetter = 2;
        public int DocSign = 2;
        public int FactorServiceName = 2;
        public int FactorServiceCount = 2;
        public int FactorServiceFi = 2;
        public int PersonCode = 2;
        public int PersonFatherName = 2;
        public int PersonMelliCode = 2;
        public int PersonShSh = 2;
        public int PersonJob = 2;
        public int PersonPic = 2;
        public int PersonAccount = 2;
        public int PersonCard = 2;
        public int PersonBank = 2;
        public int WorkInc = 2;
        public int WorkDec = 2;
        public int WorkHoliday = 2;
        public int WorkAbsence = 2;
        public int WorkMission = 2;
        public int WorkVacation = 2;
        public int WorkVacationYear = 2;
        public int WorkVacationRemained = 2;
        public int LoanRemained = 2;
        public int NumberLanguage = 2;
        public int DateLanguage = 2;
        public int EnterDateLanguage = 2;
        public int ShowMobile = 2;
        public int AutoStore = 2;
        public int ShowYourProfit = 2;
        public int DiscountUnit = 2;
        public int ShopPrice = 2;
        public int FactorA4 = 2;
        public int FactorA5 = 2;
        public int FactorRoll = 2;
        public int FactorRasmi = 2;
        public int FactorFinance = 2;
        public int FactorFinanceDebtor = 2;
        public int ProductAmountError = 2;
        public int ShowPercent = 2;
        public int PersonSeparation = 2;
        public int SimilarProduct = 2;
        public int PersonCount = 2;
        public int PreDebtor = 2;
        public int TpUID = 2;
        public int ToolbarImageSize = 2;
        public int MainToolbarImageSize = 2;
        public int PrintDateColor = 2;
        public int AutoSizeList = 2;
        public int FactorPrint = 2;

        /// <summary>
        /// Reads the Settings rows strictly in sequence. Each r.Read() moves to the next row, and
        /// the code reads r[1], the value column, and for a few rows r[2]. Adding, removing or
        /// reordering rows in the table shifts every later setting. Too few rows leaves the reader
        /// with no current row, so the next column access throws. Column 0 is never read.
        /// </summary>
        public void Read()
        {
            // s7 splits on '#', the separator most packed rows use. s8 splits on a space and is
            // used only for the line row.
            char[] s7 = new char[]{ '#' };
            char[] s8 = new char[] { ' ' };
            OleDbDataReader r;
            Utils.OpenConnection();
            // The query gives no ORDER BY, so every later step depends on the order the provider
            // returns the rows in.
            r = new OleDbCommand("SELECT * FROM Settings", DataHelper.MainConnection).ExecuteReader();

            r.Read();
            NameText = r[1].ToString();

            r.Read();
            TelText = r[1].ToString();

            r.Read();
            AddressText = r[1].ToString();

            r.Read();
            // Kept raw here and split into fonts and logo sizes only after the reader closes.
            FontText = r[1].ToString();

            r.Read();
            // The backup row holds three '#' fields: a bool for automatic backup, the day count
            // and the folder. For example, "True#3#x" gives BackupAuto true, BackupDays 3 and
            // BackupPath "x". A missing field, or a value that is not a bool or an int where one
            // is expected, throws here.
            string[] backup = r[1].ToString().Split(s7);
            BackupAuto = bool.Parse(backup[0]);
            BackupDays = int.Parse(backup[1]);
            BackupPath = backup[2];

            try
            {
                // The date sits in the row's second column. A null or empty value, or one that
                // makes the parser throw, falls back to the same fixed date, so LastBackup is
                // always set.
                LastBackup = r[2] == DBNull.Value || string.IsNullOrEmpty(r[2].ToString()) ? new DateTime(2017, 1, 1) : PersianDateHelper.ParseGregorianDateSafe(r[2].ToString());
            }
            catch
            {
                LastBackup = new DateTime(2017, 1, 1);
            }

            r.Read();
            // Kept raw and split into FormatMoney and FormatValue after the reader closes.
            RoundText = r[1].ToString();

            r.Read();
            Currency = r[1].ToString();
            // Pushes the symbol into the static CurrencyLabel, so labels elsewhere can show it
            // without reading settings again.
            CurrencyLabel.Currency = Currency;

            r.Read();
            string[] line = r[1].ToString().Split(s8);
            // Fewer than three space-separated parts makes this indexing throw, so the row needs
            // at least three.
            Line = line[0] + "," + line[1] + "," + line[2];
            if (line.Length >= 7)
            {
                BackColorTitle = line[3];
                BackColorHeader = line[4];
                BackColorOdd = line[5];
                BackColorEven = line[6];
            }

            r.Read();
            // Kept as text and parsed only after the reader closes. It also serves as the fallback
            // source for the background settings below.
            string showVal = r[1].ToString();

            r.Read();
            // Utils.SepRows must split this into at least four parts. The next three are optional,
            // and when the sixth part is missing the company type is set to "Legal".
            string[] rows = r[1].ToString().Split(Utils.SepRows, StringSplitOptions.None);
            PostalCodeText = rows[0];
            NationalCodeText = rows[1];
            ShShText = rows[2];
            EconomicalCodeText = rows[3];
            if (rows.Length > 4)
                SellerText = rows[4];
            if (rows.Length > 5)
                CompanyType = rows[5];
            else
                CompanyType = "Legal";
            if (rows.Length > 6)
                YektaTax = rows[6];

            
            // The background row holds five '#' fields: image index, red, green, blue and layout
            // index. If any part fails, the catch takes the same five values from the first five
            // fields of the show-values text, and changes Settings.Default.InactiveMode from 1 to
            // 2. r.Read() runs before any parsing, so the row is consumed either way and later
            // reads stay aligned.
            try
            {
                r.Read();
                string[] backColor = r[1].ToString().Split(s7, StringSplitOptions.None);
                BackgroundIndex = int.Parse(backColor[0]);
                BackgroundColor = Color.FromArgb(255, int.Parse(backColor[1]), int.Parse(backColor[2]), int.Parse(backColor[3]));
                BackgroundLayoutIndex = int.Parse(backColor[4]);
            }
            catch
            {
                string[] backColor = showVal.Split(s7, StringSplitOptions.None);
                BackgroundIndex = int.Parse(backColor[0]);
                BackgroundColor = Color.FromArgb(255, int.Parse(backColor[1]), int.Parse(backColor[2]), int.Parse(backColor[3]));
                BackgroundLayoutIndex = int.Parse(backColor[4]);
                if (Settings.Default.InactiveMode == 1)
                    Settings.Default.InactiveMode = 2;
            }

            r.Read();
            // Unlike the two backup dates, this parse has no empty check or try block around it.
            LastCheckUpdate = PersianDateHelper.ParseGregorianDateSafe(r[1].ToString());

            r.Read();
            // int.Parse throws on empty or non-numeric text, so this row and the search-count row
            // below must each hold a number.
            SoftwareFontIndex = int.Parse(r[1].ToString());
            SoftwareFont = Utils.GetSoftwareFont(SoftwareFontIndex);

            r.Read();
            SearchCount = int.Parse(r[1].ToString());

            r.Read();
            TaxText = r[1].ToString();
            if (TaxText.Trim() == "")
                TaxText = "9";

            r.Read();
            ExtraFontText = r[1].ToString();

            r.Read();
            ManualBackupPath = r[1].ToString();

            r.Read();
            PrivateKey = r[1].ToString();

            r.Read();

            // Stored raw and split into SignDescList only after the connection closes.
            string signDesc = r[1].ToString();

            r.Read();
            // The price-barcode text, also parsed after the connection closes.
            string showVal2 = r[1].ToString();

            r.Read();
            // Thirteen fields are read by position, 0 to 12, and any missing one throws
            // IndexOutOfRangeException. Fields 0 and 8 must parse as bool, and fields 1, 2 and 7
            // as int.
            string[] backupCloud = r[1].ToString().Split(Utils.SepRows, StringSplitOptions.None);
            BackupWebAuto = bool.Parse(backupCloud[0]);
            BackupWebDays = int.Parse(backupCloud[1]);
            BackupWebType = int.Parse(backupCloud[2]);
            BackupWebFtpServer = backupCloud[3];
            BackupWebFtpUser = backupCloud[4];
            BackupWebFtpPass = backupCloud[5];
            BackupWebMailServer = backupCloud[6];
            BackupWebPort = int.Parse(backupCloud[7]);
            BackupWebSsl = bool.Parse(backupCloud[8]);
            BackupWebMailUser = backupCloud[9];
            BackupWebMailPass = backupCloud[10];
            BackupWebMailSender = backupCloud[11];
            BackupWebMailReceiver = backupCloud[12];
            try
            {
                // Same null, empty and failure fallback as the local backup date.
                LastBackupWeb = r[2] == DBNull.Value || string.IsNullOrEmpty(r[2].ToString()) ? new DateTime(2017, 1, 1) : PersianDateHelper.ParseGregorianDateSafe(r[2].ToString());
            }
            catch
            {
                LastBackupWeb = new DateTime(2017, 1, 1);
            }

            r.Read();
            // The bill row needs five fields, and fields 5 and 6 are read together. A row with
            // more than five fields therefore needs at least seven. With exactly five,
            // BillInvalidDate and BillUpdateDate keep their earlier values.
            string[] bill = r[1].ToString().Split(Utils.SepRows, StringSplitOptions.None);
            BillPattern = int.Parse(bill[0]);
            BillType = int.Parse(bill[1]);
            BillPayEnable = bool.Parse(bill[2]);
            BillPay = int.Parse(bill[3]);
            BillNo = int.Parse(bill[4]);
            if (bill.Length > 5)
            {
                BillInvalidDate = int.Parse(bill[5]);
                BillUpdateDate = int.Parse(bill[6]);
            }

            r.Read();
            // The version row holds the name, and in its second column whether it was sent.
            SendVersionName = r[1].ToString();
            // bool.Parse accepts only "True" or "False", in any case and with surrounding spaces,
            // so an empty column throws.
            SendVersionStatus = bool.Parse(r[2].ToString());

            r.Read();
            // This is the last row read; any rows after it are left unread.
            ContractText = r[1].ToString();

            // Both are closed here, before the packed texts are parsed, so the parsing below runs
            // with no reader or connection in use.
            r.Close();
            DataHelper.MainConnection.Close();

            //----------------------------------------- MANIPULATE VALUES

            string[] signDescs = signDesc.Split(Utils.SepRows, StringSplitOptions.None);
            // Each row of signDesc becomes one SignDesc, split by Utils.SepCols into nine fields:
            // a bool, an int, four sign texts, two bools and a description. Only five slots exist,
            // so the text may hold at most five rows.
            for (int i = 0; i < signDescs.Length; i++)
            {
                string[] item = signDescs[i].Split(Utils.SepCols, StringSplitOptions.None);
                SignDescList[i] = new SignDesc()
                {
                    SignEnable = bool.Parse(item[0]),
                    SignCount = int.Parse(item[1]),
                    Sign1 = item[2],
                    Sign2 = item[3],
                    Sign3 = item[4],
                    Sign4 = item[5],
                    SignDigitalEnable = bool.Parse(item[6]),
                    DescEnable = bool.Parse(item[7]),
                    Desc = item[8]
                };
            }

            string[] fonts = FontText.Split(s7);
            // The catch also covers missing fields, because indexing fonts past its end throws
            // inside the try. A short FontText therefore still yields fifteen fonts before the
            // logo sizes below are read.
            for (int i = 0; i < 15; i++)
            {
                try
                {
                    Fonts[i] = ReceiptFormatter.ParseFont(fonts[i]);
                }
                catch
                {
                    Fonts[i] = new Font("B Titr", 10);
                }
            }
            LogoSizeA4 = fonts[15];
            LogoSizeA5 = fonts[16];
            LogoSizeFish = fonts[17];
            FishWidth = fonts[18];

            string[] fonts2 = ExtraFontText.Split(s7);
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    ExtraFonts[i] = ReceiptFormatter.ParseFont(fonts2[i]);
                }
                catch
                {
                    ExtraFonts[i] = new Font("B Titr", 10);
                }
            }

            string[] rounds = RoundText.Split(s7);
            // RoundText needs two '#' fields that parse as ints; for example "1000#100" gives
            // FormatMoney 1000 and FormatValue 100.
            FormatMoney = int.Parse(rounds[0]);
            FormatValue = int.Parse(rounds[1]);

            string[] pb = showVal2.Split(Utils.SepRows, StringSplitOptions.None);
            // Six fields go into the static PriceBarcodes holder, shared program-wide rather than
            // kept on this object. Field 2 is parsed as a double using the current culture's
            // number format.
            PriceBarcodes.PriceBarcodeEnable = bool.Parse(pb[0]);
            PriceBarcodes.ProductID = int.Parse(pb[1]);
            PriceBarcodes.ProductAmount = double.Parse(pb[2]);
            PriceBarcodes.BarcodePreCount = int.Parse(pb[3]);
            PriceBarcodes.BarcodeCount = int.Parse(pb[4]);
            PriceBarcodes.BarcodePostCount = int.Parse(pb[5]);

            // Each field maps to one int option by fixed index, and int.Parse throws on an empty
            // or non-numeric field, so every index read must hold a number. The highest index is
            // 93, so the text needs at least 94 fields. Later fields, such as Save's padding, land
            // in ShowValues but set no option.
            ShowValues = showVal.Split(s7);
            Logo = int.Parse(ShowValues[0]);
            Name = int.Parse(ShowValues[1]);
            Tel = int.Parse(ShowValues[2]);
            Address = int.Parse(ShowValues[3]);
            FactorGroup = int.Parse(ShowValues[4]);
            FactorSubGroup = int.Parse(ShowValues[5]);
            FactorSerial = int.Parse(ShowValues[6]);
            // Index 7 is left out, matching the empty slot Save writes after FactorSerial.
            PrintDate = int.Parse(ShowValues[8]);
            FactorProductCode = int.Parse(ShowValues[9]);
            AutoUpdate = int.Parse(ShowValues[10]);
            FactorNumber = int.Parse(ShowValues[11]);
            FactorDate = int.Parse(ShowValues[12]);
            FactorTel = int.Parse(ShowValues[13]);
            FactorAddress = int.Parse(ShowValues[14]);
            FactorRow = int.Parse(ShowValues[15]);
            FactorUnit = int.Parse(ShowValues[16]);
            FactorCount = int.Parse(ShowValues[17]);
            FactorAmountFi = int.Parse(ShowValues[18]);
            FactorAmountLetter = int.Parse(ShowValues[19]);
            FactorDebtor = int.Parse(ShowValues[20]);
            FactorDebtorLetter = int.Parse(ShowValues[21]);
            FactorDesc = int.Parse(ShowValues[22]);
            FactorDeliveryLoc = int.Parse(ShowValues[23]);
            FactorEarnest = int.Parse(ShowValues[24]);
            FactorEarnestLetter = int.Parse(ShowValues[25]);
            FactorUserFullName = int.Parse(ShowValues[26]);
            FactorTableName = int.Parse(ShowValues[27]);
            FactorTableNo = int.Parse(ShowValues[28]);
            FactorStartTime = int.Parse(ShowValues[29]);
            FactorEndTime = int.Parse(ShowValues[30]);
            FactorDuration = int.Parse(ShowValues[31]);
            FactorSelectGroup = int.Parse(ShowValues[32]);
            FactorSelectSub = int.Parse(ShowValues[33]);
            DocCode = int.Parse(ShowValues[34]);
            DocDate = int.Parse(ShowValues[35]);
            DocTel = int.Parse(ShowValues[36]);
            DocAddress = int.Parse(ShowValues[37]);
            DocAccountName = int.Parse(ShowValues[38]);
            DocDesc = int.Parse(ShowValues[39]);
            DocAmountLetter = int.Parse(ShowValues[40]);
            DocSign = int.Parse(ShowValues[41]);
            // Indexes 42 and 43 are skipped, matching the two empty slots Save writes after
            // DocSign.
            FactorServiceName = int.Parse(ShowValues[44]);
            FactorServiceCount = int.Parse(ShowValues[45]);
            FactorServiceFi = int.Parse(ShowValues[46]);
            PersonCode = int.Parse(ShowValues[47]);
            PersonFatherName = int.Parse(ShowValues[48]);
            PersonMelliCode = int.Parse(ShowValues[49]);
            PersonShSh = int.Parse(ShowValues[50]);
            PersonJob = int.Parse(ShowValues[51]);
            PersonPic = int.Parse(ShowValues[52]);
            PersonAccount = int.Parse(ShowValues[53]);
            PersonCard = int.Parse(ShowValues[54]);
            PersonBank = int.Parse(ShowValues[55]);
            WorkInc = int.Parse(ShowValues[56]);
            WorkDec = int.Parse(ShowValues[57]);
            WorkHoliday = int.Parse(ShowValues[58]);
            WorkAbsence = int.Parse(ShowValues[59]);
            WorkMission = int.Parse(ShowValues[60]);
            WorkVacation = int.Parse(ShowValues[61]);
            WorkVacationYear = int.Parse(ShowValues[62]);
            WorkVacationRemained = int.Parse(ShowValues[63]);
            LoanRemained = int.Parse(ShowValues[64]);
            NumberLanguage = int.Parse(ShowValues[65]);
            DateLanguage = int.Parse(ShowValues[66]);
            PaperSize = int.Parse(ShowValues[67]);
            ShowMobile = int.Parse(ShowValues[68]);
            AutoStore = int.Parse(ShowValues[69]);
            ShowYourProfit = int.Parse(ShowValues[70]);
            DiscountUnit = int.Parse(ShowValues[71]);
            ShopPrice = int.Parse(ShowValues[72]);
            FactorA4 = int.Parse(ShowValues[73]);
            FactorA5 = int.Parse(ShowValues[74]);
            FactorRoll = int.Parse(ShowValues[75]);
            FactorRasmi = int.Parse(ShowValues[76]);
            ToolbarImageSize = int.Parse(ShowValues[77]);
            MainToolbarImageSize = int.Parse(ShowValues[78]);
            EnterDateLanguage = int.Parse(ShowValues[79]);
            FactorMobile = int.Parse(ShowValues[80]);
            FactorFinance = int.Parse(ShowValues[81]);
            FactorFinanceDebtor = int.Parse(ShowValues[82]);
            ProductAmountError = int.Parse(ShowValues[83]);
            PrintDateColor = int.Parse(ShowValues[84]);
            ShowPercent = int.Parse(ShowValues[85]);
            PersonSeparation = int.Parse(ShowValues[86]);
            SimilarProduct = int.Parse(ShowValues[87]);
            PersonCount = int.Parse(ShowValues[88]);
            PreDebtor = int.Parse(ShowValues[89]);
            AutoSizeList = int.Parse(ShowValues[90]);
            FactorPrint = int.Parse(ShowValues[91]);
            TpUID = int.Parse(ShowValues[92]);
            ShowNameInDown = int.Parse(ShowValues[93]);

        }

        /// <summary>
        /// Writes ShowValues back as the show-values row, then rereads all settings, so every int
        /// option is refreshed from the array. ShowValues must have been set by an earlier Read, or
        /// the foreach throws NullReferenceException.
        /// </summary>
        public void SaveValues()
        {
            Utils.OpenConnection();
            string showVal = "";
            foreach (string item in ShowValues)
            {
                // Each entry gets a trailing '#', so ["1","2"] becomes "1#2#". Splitting that
                // again gives three entries, the last one empty. Each round trip through this
                // method and Read therefore adds one empty field at the end, and Read sets no
                // option from fields past index 93.
                showVal += item + "#";
            }
            // The show-values row is the ninth row that Read takes, ID 9.
            DataHelper.ExecuteCommand("UPDATE Settings SET Val='" + showVal.Replace("'", "''") + "' WHERE ID=9;");
            // Closed before calling Read, which begins with its own Utils.OpenConnection call.
            DataHelper.MainConnection.Close();

            // Reloading here turns the edited strings into the int fields, and it also reloads
            // every other row from the table.
            Read();
        }

        /// <summary>
        /// Rebuilds the show-values row from the int options and writes only that row. Names,
        /// fonts, backup options and the other rows are not written here. Save does not call Read,
        /// so ShowValues keeps the array from the last Read until one runs.
        /// </summary>
        public void Save()
        {
            Utils.OpenConnection();

            // Values follow the exact index order Read uses. "##" after FactorSerial leaves index
            // 7 empty, and "###" after DocSign leaves 42 and 43 empty. Moving or dropping an entry
            // shifts every later index. Every value is an int, so the text holds only digits,
            // minus signs and '#'.
            string showVal = Logo + "#" +
                             Name + "#" +
                             Tel + "#" +
                             Address + "#" +
                             FactorGroup + "#" +
                             FactorSubGroup + "#" +
                             FactorSerial + "##" +
                             PrintDate + "#" +
                             FactorProductCode + "#" +
                             AutoUpdate + "#" +
                             FactorNumber + "#" +
                             FactorDate + "#" +
                             FactorTel + "#" +
                             FactorAddress + "#" +
                             FactorRow + "#" +
                             FactorUnit + "#" +
                             FactorCount + "#" +
                             FactorAmountFi + "#" +
                             FactorAmountLetter + "#" +
                             FactorDebtor + "#" +
                             FactorDebtorLetter + "#" +
                             FactorDesc + "#" +
                             FactorDeliveryLoc + "#" +
                             FactorEarnest + "#" +
                             FactorEarnestLetter + "#" +
                             FactorUserFullName + "#" +
                             FactorTableName + "#" +
                             FactorTableNo + "#" +
                             FactorStartTime + "#" +
                             FactorEndTime + "#" +
                             FactorDuration + "#" +
                             FactorSelectGroup + "#" +
                             FactorSelectSub + "#" +
                             DocCode + "#" +
                             DocDate + "#" +
                             DocTel + "#" +
                             DocAddress + "#" +
                             DocAccountName + "#" +
                             DocDesc + "#" +
                             DocAmountLetter + "#" +
                             DocSign + "###" +
                             FactorServiceName + "#" +
                             FactorServiceCount + "#" +
                             FactorServiceFi + "#" +
                             PersonCode + "#" +
                             PersonFatherName + "#" +
                             PersonMelliCode + "#" +
                             PersonShSh + "#" +
                             PersonJob + "#" +
                             PersonPic + "#" +
                             PersonAccount + "#" +
                             PersonCard + "#" +
                             PersonBank + "#" +
                             WorkInc + "#" +
                             WorkDec + "#" +
                             WorkHoliday + "#" +
                             WorkAbsence + "#" +
                             WorkMission + "#" +
                             WorkVacation + "#" +
                             WorkVacationYear + "#" +
                             WorkVacationRemained + "#" +
                             LoanRemained + "#" +
                             NumberLanguage + "#" +
                             DateLanguage + "#" +
                             PaperSize + "#" +
                             ShowMobile + "#" +
                             AutoStore + "#" +
                             ShowYourProfit + "#" +
                             DiscountUnit + "#" +
                             ShopPrice + "#" +
                             FactorA4 + "#" +
                             FactorA5 + "#" +
                             FactorRoll + "#" +
                             FactorRasmi + "#" +
                             ToolbarImageSize + "#" +
                             MainToolbarImageSize + "#" +
                             EnterDateLanguage + "#" +
                             FactorMobile + "#" +
                             FactorFinance + "#" +
                             FactorFinanceDebtor + "#" +
                             ProductAmountError + "#" +
                             PrintDateColor + "#" +
                             ShowPercent + "#" +
                             PersonSeparation + "#" +
                             SimilarProduct + "#" +
                             PersonCount + "#" +
                             PreDebtor + "#" +
                             AutoSizeList + "#" +
                             FactorPrint + "#" +
                             TpUID + "#"+
                             ShowNameInDown;

            // Appends fifty more '#', so the stored text carries empty fields after index 93. Read
            // never parses them, though they end up in ShowValues.
            for (int i = 0; i < 50; i++) showVal += "#";

            // Writes the same row, ID 9, that SaveValues writes.
            DataHelper.ExecuteCommand("UPDATE Settings SET Val='" + showVal + "' WHERE ID=9;");
            DataHelper.MainConnection.Close();
        }

    }
}
