/*
 * Static helpers shared across the program. They read settings rows from the database over
 * Program.connection and keep the results in static state (DisplayData's formats,
 * CurrencyLabel.Currency) that the formatting and caption helpers read later, so InitValues must
 * run before numbers are formatted. Time helpers convert between "h:m" text and minutes or
 * fractional hours, date helpers fill period ranges in a chosen calendar, and GetDateCmd splices a
 * date range into a query's WHERE clause. Worker threads check for updates and copy the database
 * file once their intervals pass, recording each time in user settings. Other helpers export to
 * Excel or a PDF printer, write print options to the registry, rewrite captions and load fonts.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using DataAccess;
using EasyAccounting;
using EasyAccounting.About;
using ValdaLor.Controls;

namespace ValdaLor.Code
{
    /// <summary>
    /// Every member is static, so nothing here needs an instance and all callers share the same
    /// fields.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// The display settings that the screens and printouts read. It holds the defaults until
        /// ReadDisplayInfo loads the Settings rows.
        /// </summary>
        public static DisplayInfo DisplayData = new DisplayInfo();

        /// <summary>
        /// Separators of the multi-part settings values: SepRows between the parts of a row,
        /// SepCols between the columns of one part.
        /// </summary>
        public static string[] SepRows = new string[] { "|" };
        public static string[] SepCols = new string[] { "^" };

        /// <summary>
        /// Language ids shown for the two kinds of subject: SubMaster false gives the first, true
        /// the second.
        /// </summary>
        public static string SortLetter1LanguageID = "fa-IR";
        public static string SortLetter2LanguageID = "en-US";

        /// <summary>
        /// Set by ExitApp and RestartApp, so the main window closes without asking.
        /// </summary>
        public static bool AutoExit;

        /// <summary>
        /// Every query, format, key name and caption below comes from this lookup by id, so
        /// changing an id changes which string is used.
        /// </summary>
        private static string Text(int id)
        {
            return Strings.StringLookup.Lookup(id);
        }

        /// <summary>
        /// Compares now with the last recorded check as tick spans. Only when more than one whole
        /// day has passed does it start the worker, so the caller returns at once.
        /// </summary>
        public static void CheckUpdates()
        {
            TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan lastCheck = new TimeSpan(EasyAccounting.Properties.Settings.Default.LastCheckUpdate.Ticks);
            if (now.Subtract(lastCheck).TotalDays > 1d)
            {
                // A new Thread is a foreground thread by default, so it keeps the process alive
                // until the check finishes.
                Thread thread = new Thread(CheckUpdatesWorker);
                thread.Start();
            }
        }

        private static void CheckUpdatesWorker()
        {
            // The time is stored before the check runs, so a launch within the next day does not
            // start a second check while this one is still going.
            EasyAccounting.Properties.Settings.Default.LastCheckUpdate = DateTime.Now;
            EasyAccounting.Properties.Settings.Default.Save();
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            if (CheckForUpdate.CheckNewVersion(version))
            {
                // The form runs its own modal loop on this worker thread, not on the main UI
                // thread.
                UpdateForm form = new UpdateForm(true);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Reads one settings row whose value has three '#'-separated parts: an enabled flag, an
        /// interval in days and a target folder. For example, true#7#&lt;folder&gt; backs up once
        /// seven or more days have passed since LastBackup.
        /// </summary>
        public static void CheckAutoBackup()
        {
            // The shared connection is opened and closed around the read, and the reader is closed
            // before the connection.
            Program.connection.Open();
            string query = Text(37354);
            OleDbCommand command = new OleDbCommand(query, Program.connection);
            OleDbDataReader reader = command.ExecuteReader();
            reader.Read();
            // Only the first row is read, and the value comes from the column the lookup names.
            // Fewer than three parts throws on indexing, so the row must keep this layout.
            string[] parts = reader[Text(8446)].ToString().Split(new char[] { '#' });
            reader.Close();
            Program.connection.Close();

            // bool.Parse and int.Parse throw on malformed text, and nothing here catches it.
            bool enabled = bool.Parse(parts[0]);
            int intervalDays = int.Parse(parts[1]);
            string backupPath = parts[2];

            TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan lastBackup = new TimeSpan(EasyAccounting.Properties.Settings.Default.LastBackup.Ticks);
            // The test is >=, so an interval of 0 backs up at every start and an interval of 7
            // waits seven full days.
            if (enabled && now.Subtract(lastBackup).TotalDays >= intervalDays)
            {
                // The lambda captures backupPath, so the worker gets the folder read above.
                Thread thread = new Thread(() => RunAutoBackup(backupPath));
                thread.Start();
            }
        }

        private static void RunAutoBackup(string path)
        {
            // The time is stored only after the copy succeeds. A failed copy is swallowed and is
            // tried again at the next startup.
            try
            {
                // The stamp joins the year, month and day, each in the same lookup format, then a
                // separator and two formats of the current time. Backups made on different days or
                // at different times therefore go to different folders.
                string stamp = DateTime.Today.Year.ToString(Text(37708))
                    + DateTime.Today.Month.ToString(Text(37708))
                    + DateTime.Today.Day.ToString(Text(37708))
                    + Text(77442)
                    + DateTime.Now.ToString(Text(77448))
                    + DateTime.Now.ToString(Text(77456));
                // The trailing separator is added only when it is missing, so it is never doubled.
                if (!path.EndsWith(Text(66338)))
                {
                    path += Text(66338);
                }
                string folder = Path.Combine(path, Program.SoftwareName + Text(77442) + stamp);
                // CreateDirectory does nothing when the folder already exists, and File.Copy is
                // told to overwrite. A second backup with the same stamp therefore replaces the
                // first.
                Directory.CreateDirectory(folder);
                // The source is the database file beside the program, named from Program.DBName
                // and a fixed lookup suffix.
                string source = Path.Combine(Program.currentDirectory, Program.DBName + Text(77464));
                string target = Path.Combine(folder, Program.DBName + Text(77464));
                File.Copy(source, target, true);
                EasyAccounting.Properties.Settings.Default.LastBackup = DateTime.Now;
                EasyAccounting.Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queries WMI with the looked-up query and returns the first object whose looked-up
        /// property matches Printer, ignoring case. It returns null when none matches.
        /// </summary>
        public static ManagementObject ExistPrinter(string Printer)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(Text(37436)))
            {
                using (ManagementObjectCollection printers = searcher.Get())
                {
                    foreach (ManagementObject printer in printers)
                    {
                        if (string.Compare(printer[Text(37494)].ToString(), Printer, true) == 0)
                        {
                            return printer;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Tries the candidate printer names in order and takes the first one WMI finds. If none is
        /// found, it shows PdfPrinterForm and returns false without printing. Otherwise it invokes
        /// a looked-up WMI method on that printer, prints the browser's document, invokes the same
        /// method on the printer that was the default at the start, and returns true.
        /// </summary>
        public static bool ExportPdf(WebBrowser wb)
        {
            ManagementObject printer = null;
            string[] pdfPrinters = new string[] { Text(37506), Text(37554), Text(37600), Text(37638) };
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            // The default printer's name is captured before anything changes, so it can be
            // restored after printing.
            string defaultPrinter = settings.PrinterName;
            int found = -1;
            // The first match wins, so the order of pdfPrinters sets the preference when several
            // are installed.
            for (int i = 0; i < pdfPrinters.Length; i++)
            {
                printer = ExistPrinter(pdfPrinters[i]);
                if (printer != null)
                {
                    found = i;
                    break;
                }
            }
            if (found == -1)
            {
                PdfPrinterForm form = new PdfPrinterForm();
                form.ShowDialog();
                return false;
            }
            printer.InvokeMethod(Text(37670), null, null);
            settings.PrinterName = pdfPrinters[found];
            wb.Print();
            // A failure while restoring the old printer is swallowed because the print has already
            // been sent. This includes ExistPrinter returning null for it.
            try
            {
                printer = ExistPrinter(defaultPrinter);
                printer.InvokeMethod(Text(37670), null, null);
            }
            catch (Exception)
            {
            }
            settings.PrinterName = defaultPrinter;
            return true;
        }

        /// <summary>
        /// Fills from and to for the period index in the Persian calendar. The Calendar overload
        /// below describes the indexes.
        /// </summary>
        public static void SetDates(int index, ref DateTime from, ref DateTime to)
        {
            SetDates(index, ref from, ref to, new PersianCalendar());
        }

        /// <summary>
        /// The same periods for nullable dates (date pickers, numbering patterns). persian false
        /// takes the month and year of the Gregorian calendar.
        /// </summary>
        public static void SetDates(int index, ref DateTime? from, ref DateTime? to, bool persian = true)
        {
            // An index outside 1..4 leaves from and to untouched, including when they are null.
            if (index < 1 || index > 4)
            {
                return;
            }
            // start and end are seeded with today. Every index from 1 to 4 then sets both of them.
            DateTime start = DateTime.Today, end = DateTime.Today;
            SetDates(index, ref start, ref end, persian ? (Calendar)new PersianCalendar() : new GregorianCalendar());
            from = start;
            to = end;
        }

        /// <summary>
        /// Index 1 is today only, 2 the current seven-day week, 3 the current month and 4 the
        /// current year. Month and year follow the given calendar, so with PersianCalendar they are
        /// Persian months and years turned back into Gregorian DateTime values.
        /// </summary>
        private static void SetDates(int index, ref DateTime from, ref DateTime to, Calendar calendar)
        {
            int year = calendar.GetYear(DateTime.Today);
            int month = calendar.GetMonth(DateTime.Today);
            switch (index)
            {
                case 1:
                    from = to = DateTime.Today;
                    return;
                case 2:
                    // GetDayOfWeek gives Sunday as 0 through Saturday as 6, so adding 1 modulo 7
                    // counts days from Saturday. On a Wednesday (3) dayOfWeek is 4, from is four
                    // days back (Saturday) and to is two days ahead (Friday).
                    int dayOfWeek = ((int)calendar.GetDayOfWeek(DateTime.Today) + 1) % 7;
                    from = DateTime.Today.AddDays(-dayOfWeek);
                    to = DateTime.Today.AddDays(6 - dayOfWeek);
                    return;
                case 3:
                    from = new DateTime(year, month, 1, calendar);
                    // Month 12 rolls into month 1 of the next year. In month 12 of 1402 the end is
                    // built as day 1 of month 1 of 1403, then moved back one day.
                    if (month >= 12)
                    {
                        to = new DateTime(year + 1, 1, 1, calendar);
                    }
                    else
                    {
                        to = new DateTime(year, month + 1, 1, calendar);
                    }
                    // Subtracting one day from the first of the next month gives the last day of
                    // this month, whatever its length or leap year.
                    to = to.AddDays(-1d);
                    return;
                case 4:
                    // The year ends the day before the first day of the next year in the same
                    // calendar.
                    from = new DateTime(year, 1, 1, calendar);
                    to = new DateTime(year + 1, 1, 1, calendar);
                    to = to.AddDays(-1d);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Turns "h:m" text into minutes since midnight. For example, "7:30" gives 7*60+30 = 450.
        /// Text without a colon or with non-numbers throws, and ValidTime rejects those same
        /// shapes.
        /// </summary>
        public static int SetTime(string time)
        {
            string[] parts = time.Split(new char[] { ':' });
            int hours = int.Parse(parts[0]);
            int minutes = int.Parse(parts[1]);
            return hours * 60 + minutes;
        }

        /// <summary>
        /// Reverses SetTime: 450 gives 7 hours and 30 minutes, each in the same lookup format and
        /// joined by the lookup separator. Hours are not wrapped, so 1500 gives 25.
        /// </summary>
        public static string GetTime(int time)
        {
            int hours = time / 60;
            int minutes = time % 60;
            return hours.ToString(Text(37708)) + Text(37716) + minutes.ToString(Text(37708));
        }

        /// <summary>
        /// Accepts text only when the first two colon parts parse as integers, with hours up to 23
        /// and minutes up to 59. A parse error or a missing part reaches the catch and gives false.
        /// </summary>
        public static bool ValidTime(string time)
        {
            try
            {
                string[] parts = time.Split(new char[] { ':' });
                int hours = int.Parse(parts[0]);
                int minutes = int.Parse(parts[1]);
                if (hours > 23 || minutes > 59)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the headers to row 1 and each data row below them on one new sheet, styles the
        /// block, saves to path and opens the file with its associated program. Any exception along
        /// the way shows an error box and returns false.
        /// </summary>
        public static bool ExportExcel(string path, List<string> headers, List<string[]> data)
        {
            try
            {
                FileInfo file = new FileInfo(path);
                // An existing file is deleted first so the package starts an empty workbook
                // instead of loading the old one. The FileInfo is then recreated so its state is
                // read again.
                if (file.Exists)
                {
                    file.Delete();
                    file = new FileInfo(path);
                }
                using (ExcelPackage package = new ExcelPackage(file))
                {
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(Text(37722));
                    for (int col = 0; col < headers.Count; col++)
                    {
                        // Sheet cells are 1-based, so list column col goes to sheet column col+1
                        // and data row r to sheet row r+2, under the header.
                        sheet.Cells[1, col + 1].Value = headers[col];
                    }
                    for (int row = 0; row < data.Count; row++)
                    {
                        for (int col = 0; col < data[row].Length; col++)
                        {
                            // Every value is written as text, so numbers land in the sheet as
                            // strings.
                            sheet.Cells[row + 2, col + 1].Value = data[row][col].ToString();
                        }
                    }

                    // The styled block spans row 1 to data.Count+1 and as many columns as there
                    // are headers. For example, 3 headers and 10 rows style A1:C11.
                    using (ExcelRange range = sheet.Cells[1, 1, data.Count + 1, headers.Count])
                    {
                        range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.White);
                        range.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                        range.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                        range.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                        range.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                        range.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                        range.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        range.Style.Numberformat.Format = Text(37748);
                        range.Style.Font.Name = Text(152);
                        range.Style.Font.Size = 12f;
                    }

                    // The header is styled after the whole block, so its bold font, colored fill
                    // and white text override the white fill and black text set above.
                    using (ExcelRange headerRange = sheet.Cells[1, 1, 1, headers.Count])
                    {
                        headerRange.Style.Font.Bold = true;
                        headerRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        headerRange.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(0, 162, 232));
                        headerRange.Style.Font.Color.SetColor(System.Drawing.Color.White);
                    }

                    // Columns are fitted after the font and size are set, so the widths take them
                    // into account.
                    sheet.Cells.AutoFitColumns(0d);
                    package.Workbook.Properties.Title = Text(37760);
                    package.Workbook.Properties.Author = Text(37804);
                    package.Workbook.Properties.Comments = "";
                    package.Workbook.Properties.Company = Text(37804);
                    package.Save();
                    // Opening the file sits inside the try, so if it fails the method shows the
                    // error and returns false even though the file was saved.
                    System.Diagnostics.Process.Start(package.File.FullName);
                }
            }
            catch (Exception)
            {
                MessageBoxFa.Show(Text(37824), Text(13920), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes three DWORD values under a current-user key. If the key does not exist,
        /// OpenSubKey returns null, SetValue throws, and the empty catch swallows it, so nothing is
        /// written.
        /// </summary>
        public static void SetPrinterPage()
        {
            try
            {
                string keyPath = Text(37910);
                bool writable = true;
                RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath, writable);
                key.SetValue(Text(38032), 1, RegistryValueKind.DWord);
                key.SetValue(Text(38066), 9, RegistryValueKind.DWord);
                key.SetValue(Text(38088), 1, RegistryValueKind.DWord);
                key.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same pattern with two double values. Without a value kind, SetValue stores a
        /// double as its string form.
        /// </summary>
        public static void SetPrinterMargin()
        {
            try
            {
                string keyPath = Text(38118);
                bool writable = true;
                RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath, writable);
                key.SetValue(Text(38214), 1d);
                key.SetValue(Text(38242), 1d);
                key.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties two values and sets a third on the same key as the margins. InitValues calls
        /// this at every start.
        /// </summary>
        public static void SetPrinterHeaderFooter()
        {
            try
            {
                string keyPath = Text(38118);
                bool writable = true;
                RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath, writable);
                key.SetValue(Text(38268), "");
                key.SetValue(Text(38284), "");
                key.SetValue(Text(38300), Text(38336));
                key.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the Persian calendar's year, month and day, formats month and day with the lookup
        /// format, and joins all three with the lookup separator.
        /// </summary>
        public static string GetShamsiDate2(DateTime dt)
        {
            PersianCalendar calendar = new PersianCalendar();
            string year = calendar.GetYear(dt).ToString();
            string month = calendar.GetMonth(dt).ToString(Text(37708));
            string day = calendar.GetDayOfMonth(dt).ToString(Text(37708));
            return year + Text(1640) + month + Text(1640) + day;
        }

        /// <summary>
        /// Gives the same text as GetShamsiDate2 for any date.
        /// </summary>
        public static string GetShamsiDate(DateTime dt)
        {
            PersianCalendar calendar = new PersianCalendar();
            string year = calendar.GetYear(dt).ToString();
            string month = calendar.GetMonth(dt).ToString(Text(37708));
            string day = calendar.GetDayOfMonth(dt).ToString(Text(37708));
            return year + Text(1640) + month + Text(1640) + day;
        }

        /// <summary>
        /// Parses "h:m" into fractional hours. For example, "2:45" gives 2 + 45/60 = 2.75. Hours
        /// are not capped at 23, which suits durations.
        /// </summary>
        public static double SetTimeH(string time)
        {
            string[] parts = time.Split(new char[] { ':' });
            double hours = double.Parse(parts[0]);
            double minutes = double.Parse(parts[1]);
            return hours + minutes / 60d;
        }

        /// <summary>
        /// Takes the hours by Floor and the fraction by modulo 1, so 2.75 gives 2 hours and 0.75*60
        /// = 45 minutes.
        /// </summary>
        public static string GetTimeH(double time)
        {
            int hours = (int)Math.Floor(time);
            double fraction = time % 1d;
            // Minutes are rounded so that floating-point error does not lose a minute; a value
            // that rounds up to 60 carries into the hours.
            int minutes = (int)Math.Round(fraction * 60d);
            // For example, 1.9999 gives fraction*60 = 59.994, which rounds to 60, so the result
            // becomes 2 hours and 0 minutes.
            if (minutes == 60)
            {
                hours++;
                minutes = 0;
            }
            return hours.ToString(Text(37708)) + Text(37716) + minutes.ToString(Text(37708));
        }

        /// <summary>
        /// Hours only need to parse as an integer of any size, so a duration such as "30:15"
        /// passes. Minutes above 59 fail.
        /// </summary>
        public static bool ValidTimeH(string time)
        {
            try
            {
                string[] parts = time.Split(new char[] { ':' });
                int.Parse(parts[0]);
                int minutes = int.Parse(parts[1]);
                if (minutes > 59)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Works as a bracketed tax. taxAmount holds the ascending bracket bounds and taxPercent[i]
        /// is the rate, as a fraction, for the bracket ending at taxAmount[i]. taxPercent[0] is
        /// never read. Each full bracket adds its width times its rate and reduces remaining, and
        /// the bracket that holds salary adds what remains times its rate. With bounds
        /// {0,1000,3000}, rates {0,0,0.1} and a salary of 2500: the first bracket adds 0 and leaves
        /// 1500, and the second adds 1500*0.1 = 150.
        /// </summary>
        public static double TaxCompute(double salary, double[] taxPercent, double[] taxAmount)
        {
            double remaining = salary;
            double tax = 0d;
            for (int i = 1; i < taxPercent.Length; i++)
            {
                if (salary <= taxAmount[i])
                {
                    tax += remaining * taxPercent[i];
                    break;
                }
                tax += (taxAmount[i] - taxAmount[i - 1]) * taxPercent[i];
                remaining -= taxAmount[i] - taxAmount[i - 1];
            }
            return tax;
        }

        /// <summary>
        /// Formats with the shared DisplayData, so the result follows whatever settings were last
        /// loaded into it.
        /// </summary>
        public static string ToNumberString(double value, bool printZero = true)
        {
            return ToNumberString(value, printZero, DisplayData);
        }

        /// <summary>
        /// The list views show numbers as the printouts do.
        /// </summary>
        public static string ToNumberStringList(double value, bool printZero)
        {
            return ToNumberString(value, printZero);
        }

        /// <summary>
        /// The formats come from info, so the settings form can show values it has not saved yet.
        /// printZero true takes the money format, false the value format and its pattern without
        /// the zero.
        /// </summary>
        public static string ToNumberString(double value, bool printZero, DisplayInfo info)
        {
            // When format is 0 or less, the lookup piece is repeated -format times after the base
            // pattern, so -2 adds it twice. A positive format rounds to a power of ten: 3 turns
            // 123456 into round(123.456)*1000 = 123000.
            int format = printZero ? info.FormatMoney : info.FormatValue;
            string pattern = "";
            double number = value;
            if (format <= 0)
            {
                for (int i = 0; i < -format; i++)
                {
                    pattern += Text(38346);
                }
                pattern = Text(38352) + pattern;
            }
            else
            {
                pattern = Text(32876);
                // The default of 1000 makes 10^1000, which is infinity as a double.
                // SetNumberFormats or ReadDisplayInfo must run before this path is used.
                number = Math.Round(number / Math.Pow(10d, format), 0) * Math.Pow(10d, format);
            }
            if (!printZero)
            {
                pattern = pattern.Replace(Text(38368), "");
            }
            // The same pattern is placed twice in the final format string, around the lookup
            // pieces.
            return number.ToString(pattern + Text(38374) + pattern + Text(38380));
        }

        /// <summary>
        /// Reads two '#'-separated integers from one settings row into DisplayData, money format
        /// first and value format second. For example, "-2#3" gives money the -2 rule and rounds
        /// values to thousands.
        /// </summary>
        public static void SetNumberFormats()
        {
            Program.connection.Open();
            string query = Text(38390);
            OleDbCommand command = new OleDbCommand(query, Program.connection);
            OleDbDataReader reader = command.ExecuteReader();
            reader.Read();
            string[] parts = reader[Text(8446)].ToString().Split(new char[] { '#' });
            Program.connection.Close();
            DisplayData.FormatMoney = int.Parse(parts[0]);
            DisplayData.FormatValue = int.Parse(parts[1]);
        }

        /// <summary>
        /// Stores the setting in the static CurrencyLabel.Currency, which EditCheckedListCurrency
        /// and EditListViewCurrency insert into captions.
        /// </summary>
        public static void SetCurrency()
        {
            Program.connection.Open();
            string query = Text(38472);
            OleDbCommand command = new OleDbCommand(query, Program.connection);
            OleDbDataReader reader = command.ExecuteReader();
            reader.Read();
            CurrencyLabel.Currency = reader[Text(8446)].ToString();
            Program.connection.Close();
        }

        /// <summary>
        /// Each pair is a count query and a repair statement. A statement runs only when its count
        /// query returns zero, so on a database that already has the rows nothing runs. The cast
        /// needs each count query to return an Int32.
        /// </summary>
        public static void CorrectItemValues()
        {
            int[][] checks = new int[][]
            {
                new int[] { 38556, 38662 },
                new int[] { 39118, 39224 },
                new int[] { 39400, 39506 },
                new int[] { 39672, 39780 },
                new int[] { 39948, 40056 },
                new int[] { 40242, 40350 },
                new int[] { 40512, 40620 }
            };
            Program.connection.Open();
            // All seven pairs run in order on one open connection.
            foreach (int[] check in checks)
            {
                OleDbCommand command = new OleDbCommand(Text(check[0]), Program.connection);
                int count = (int)command.ExecuteScalar();
                if (count == 0)
                {
                    command = new OleDbCommand(Text(check[1]), Program.connection);
                    command.ExecuteNonQuery();
                }
            }
            Program.connection.Close();
        }

        /// <summary>
        /// Runs after login, before the main window: the display settings first, then the steps of
        /// the older start.
        /// </summary>
        public static void InitValues()
        {
            // ReadDisplayInfo runs first, and SetNumberFormats then sets DisplayData's two format
            // fields after it. The schema upgrades run last, in version order, and each one skips
            // itself once the stored version reaches its target.
            ReadDisplayInfo();
            CorrectItemValues();
            SetPrinterHeaderFooter();
            SetNumberFormats();
            SetCurrency();
            AlterDataBase_1_8();
            AlterDataBase_1_9();
            AlterDataBase_2_1();
        }

        /// <summary>
        /// Maps a month key to its name by position in two parallel id arrays, and the first match
        /// wins. null or an unknown key gives an empty string.
        /// </summary>
        public static string GetMonth(string str)
        {
            string result = "";
            if (str == null)
            {
                return result;
            }
            int[] keys = new int[] { 1514, 1526, 1538, 1550, 1562, 1574, 1586, 1598, 1610, 40806, 40814, 40822 };
            int[] names = new int[] { 40830, 40848, 40868, 40882, 40892, 40906, 40922, 40932, 40944, 40954, 40962, 40974 };
            for (int i = 0; i < keys.Length; i++)
            {
                if (str == Text(keys[i]))
                {
                    result = Text(names[i]);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// All seven DayOfWeek values have a case, so the empty string is only the starting value.
        /// </summary>
        public static string GetDay(DateTime dt)
        {
            string day = "";
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Friday:
                    day = Text(40988);
                    break;
                case DayOfWeek.Monday:
                    day = Text(41000);
                    break;
                case DayOfWeek.Saturday:
                    day = Text(41016);
                    break;
                case DayOfWeek.Sunday:
                    day = Text(41028);
                    break;
                case DayOfWeek.Thursday:
                    day = Text(41044);
                    break;
                case DayOfWeek.Tuesday:
                    day = Text(41062);
                    break;
                case DayOfWeek.Wednesday:
                    day = Text(41080);
                    break;
            }
            return day;
        }

        /// <summary>
        /// Builds the text from the last two digits of the Persian year, then month and day in the
        /// lookup format, then maxID in its own lookup format. A date in 1403 starts with "03".
        /// </summary>
        public static string GetFactorDate(int maxID)
        {
            PersianCalendar calendar = new PersianCalendar();
            string year = calendar.GetYear(DateTime.Now).ToString().Substring(2);
            string month = calendar.GetMonth(DateTime.Now).ToString(Text(37708));
            string day = calendar.GetDayOfMonth(DateTime.Now).ToString(Text(37708));
            return year + month + day + maxID.ToString(Text(41100));
        }

        public static void EditCheckedListCurrency(ref CheckedListBox clb)
        {
            for (int i = 0; i < clb.Items.Count; i++)
            {
                // Each item's placeholder is replaced with the current currency wrapped in lookup
                // text. An item without the placeholder stays the same.
                clb.Items[i] = clb.Items[i].ToString().Replace(Text(41116), Text(41132) + CurrencyLabel.Currency + Text(3654));
            }
        }

        public static void EditListViewCurrency(ref ListView lv)
        {
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                // Works like EditCheckedListCurrency, but on the column header captions.
                lv.Columns[i].Text = lv.Columns[i].Text.Replace(Text(41116), Text(41132) + CurrencyLabel.Currency + Text(3654));
            }
        }

        /// <summary>
        /// Each upgrade passes its target version id first, then the ids of the statements to run
        /// while the database is older than that version.
        /// </summary>
        public static void AlterDataBase_1_8()
        {
            AlterDataBase(41256, 41274, 41396, 41570, 41672);
        }

        public static void AlterDataBase_1_9()
        {
            AlterDataBase(41782, 41800, 41922, 42548, 43270, 43962, 44676);
        }

        public static void AlterDataBase_2_1()
        {
            AlterDataBase(45408, 45426, 45548, 45708);
        }

        /// <summary>
        /// Reads the stored version. If that fails, current keeps the lookup default. When the
        /// installed version is at or above the target, it closes and returns. Otherwise it runs
        /// the statements in the given order. new Version throws on text that is not a version
        /// string.
        /// </summary>
        private static void AlterDataBase(int targetVersion, params int[] commands)
        {
            Program.connection.Open();
            OleDbCommand command = new OleDbCommand(Text(41138), Program.connection);
            string current = Text(41238);
            try
            {
                // If ExecuteScalar returns null, ToString throws, and current again keeps the
                // default.
                current = command.ExecuteScalar().ToString();
            }
            catch (Exception)
            {
            }
            Version target = new Version(Text(targetVersion));
            Version installed = new Version(current);
            if (installed.CompareTo(target) >= 0)
            {
                Program.connection.Close();
                return;
            }
            // The first failing statement ends the loop and the exception is swallowed, so the
            // statements after it do not run on this pass.
            try
            {
                foreach (int id in commands)
                {
                    command = new OleDbCommand(Text(id), Program.connection);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The connection is closed whether the statements succeed or fail.
                Program.connection.Close();
            }
        }

        /// <summary>
        /// These open the DataHelper connections, which are separate from the Program.connection
        /// used by the settings readers.
        /// </summary>
        public static void OpenConnection()
        {
            DataHelper.MainConnection.Open();
        }

        public static void OpenConnectionLocal()
        {
            DataHelper.LocalConnection.Open();
        }

        /// <summary>
        /// Adds the date range on dateField to query and returns the command on MainConnection. A
        /// null end leaves that side open; to takes in its whole day. The condition goes into the
        /// query's own WHERE (or a new one) before its ORDER BY or GROUP BY, with the dates as
        /// parameters after any the query has.
        /// </summary>
        public static OleDbCommand GetDateCmd(string query, string dateField, DateTime? from, DateTime? to)
        {
            // Each bound is prefixed with " AND ", so Substring(5) drops the first one when the
            // query has no WHERE. Both dates on field D give " AND D >= @FromDate AND D <
            // @ToDate".
            string filter = (from.HasValue ? " AND " + dateField + " >= @FromDate" : "") + (to.HasValue ? " AND " + dateField + " < @ToDate" : "");
            if (filter != "")
            {
                int where = FindClause(query, " WHERE ");
                // GROUP BY is searched before ORDER BY because it comes first in a query, so the
                // condition lands before both.
                int end = FindClause(query, " GROUP BY ");
                if (end < 0)
                {
                    end = FindClause(query, " ORDER BY ");
                }
                if (end < 0)
                {
                    end = query.Length;
                }
                if (where < 0)
                {
                    // For example, "SELECT * FROM T ORDER BY D" with only from becomes "SELECT *
                    // FROM T WHERE D >= @FromDate ORDER BY D".
                    query = query.Substring(0, end) + " WHERE " + filter.Substring(5) + query.Substring(end);
                }
                else
                {
                    // The query's own condition is bracketed, so an OR in it stays inside the range.
                    query = query.Substring(0, where) + " WHERE (" + query.Substring(where + 7, end - where - 7) + ")" + filter + query.Substring(end);
                }
            }
            // OleDb binds parameters by position, so adding from before to matches their order in
            // the filter.
            OleDbCommand command = new OleDbCommand(query, DataHelper.MainConnection);
            if (from.HasValue)
            {
                command.Parameters.AddWithValue("@FromDate", from.Value.Date);
            }
            if (to.HasValue)
            {
                // to moves to the next midnight and is compared with <, so every time during day N
                // up to the start of day N+1 is included.
                command.Parameters.AddWithValue("@ToDate", to.Value.Date.AddDays(1));
            }
            return command;
        }

        /// <summary>
        /// Position of a clause keyword outside brackets and quotes, or -1.
        /// </summary>
        private static int FindClause(string query, string keyword)
        {
            // Tracks bracket depth and single-quote state while scanning, so a keyword inside a
            // subquery or a quoted string is skipped. A doubled quote flips the state twice and
            // leaves it unchanged. The keyword's spaces are part of the match, and case is
            // ignored.
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < query.Length; i++)
            {
                char c = query[i];
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '(')
                {
                    depth++;
                }
                else if (!quoted && c == ')')
                {
                    depth--;
                }
                else if (!quoted && depth == 0 && string.Compare(query, i, keyword, 0, keyword.Length, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Replaces a word in the captions of a form: its controls, list columns and tool strip
        /// items.
        /// </summary>
        public static void TextReplace(Control control, string oldText, string newText)
        {
            // Recurses through Controls so nested controls are covered. ListView columns and
            // ToolStrip items need their own loops because they are not in Controls.
            control.Text = control.Text.Replace(oldText, newText);
            if (control is ListView)
            {
                foreach (ColumnHeader column in ((ListView)control).Columns)
                {
                    column.Text = column.Text.Replace(oldText, newText);
                }
            }
            if (control is ToolStrip)
            {
                foreach (ToolStripItem item in ((ToolStrip)control).Items)
                {
                    item.Text = item.Text.Replace(oldText, newText);
                }
            }
            foreach (Control child in control.Controls)
            {
                TextReplace(child, oldText, newText);
            }
        }

        /// <summary>
        /// The fonts that the software font setting chooses from, by index.
        /// </summary>
        public static string[] SoftwareFontNames = new string[] { "B User", "B Yekan", "B Nazanin", "B Titr", "Tahoma" };
        /// <summary>
        /// Kept in a static field for the program's lifetime, because fonts made from its families
        /// rely on the collection.
        /// </summary>
        private static PrivateFontCollection SoftwareFonts = new PrivateFontCollection();

        /// <summary>
        /// Loads the font files that stand beside the program, so its fonts show where they are not
        /// installed.
        /// </summary>
        public static void InitSoftwareFonts()
        {
            // Adds every .ttf file in the executable's folder, and GetSoftwareFont prefers these
            // families.
            foreach (string file in Directory.GetFiles(AppShell.AppSetup.ExecutableDirectory, "*.ttf"))
            {
                SoftwareFonts.AddFontFile(file);
            }
        }

        /// <summary>
        /// Returns a 9-point font: from the loaded files when a family has exactly that name,
        /// otherwise by name from the installed fonts. An index outside SoftwareFontNames throws.
        /// </summary>
        public static Font GetSoftwareFont(int index)
        {
            string name = SoftwareFontNames[index];
            foreach (FontFamily family in SoftwareFonts.Families)
            {
                if (family.Name == name)
                {
                    return new Font(family, 9);
                }
            }
            return new Font(name, 9);
        }

        public static void ReadDisplayInfo()
        {
            DisplayData.Read();
        }

        /// <summary>
        /// Checks for a new version at once, whatever the last check time.
        /// </summary>
        public static void CheckUpdatesNet()
        {
            // Unlike CheckUpdates, it runs on the calling thread and neither reads nor writes
            // LastCheckUpdate.
            UpdateForm form = new UpdateForm(true);
            form.ShowDialog();
        }

        public static void ExitApp()
        {
            AutoExit = true;
            Application.Exit();
        }

        public static void RestartApp()
        {
            AutoExit = true;
            Application.Restart();
        }

        /// <summary>
        /// Shows the message and stack trace in one error box, and neither logs nor rethrows.
        /// </summary>
        public static void ExceptionHandler(Exception ex)
        {
            MessageBoxFa.Show(ex.Message + Environment.NewLine + ex.StackTrace, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
        }

        /// <summary>
        /// Copies the folder with its files and subfolders, replacing files already there.
        /// </summary>
        public static void CopyDirectory(string source, string target)
        {
            // The target is created first, so it exists even when source is empty. Recursion gives
            // each subfolder the same name under target.
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(source))
            {
                CopyDirectory(folder, Path.Combine(target, Path.GetFileName(folder)));
            }
        }
    }
}
