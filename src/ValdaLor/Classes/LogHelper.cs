/*
 * Writes error reports to timestamp-named text files in a Logs folder beside the executable, then
 * uploads them to a log web service. TextLogError formats a header with serial number, company,
 * and Persian date and time, followed by any exception details. SaveTextLog then appends that text
 * to the file for the current time key. CheckLogs starts a thread that posts each top-level file,
 * trying a second service when the first fails. Each file that is sent is moved into a subfolder
 * so it is not sent again.
 */
using System;
using System.IO;
using System.Threading;
using ValdaLor.Code;
using DataConstants = EasyAccounting.Data.Constants;

namespace ValdaLor.Classes
{
    public class LogHelper
    {
        /// <summary>
        /// Both paths are fixed when the type is first used: pending logs sit in the base folder,
        /// and files that have been sent move into the subfolder.
        /// </summary>
        static string TextLogBasePath = Path.Combine(AppShell.AppSetup.ExecutableDirectory, DataConstants.LogsDirName);
        static string TextLogPath = Path.Combine(TextLogBasePath, DataConstants.BackedUpDirName);

        public static void TextLogError(Exception ex)
        {
            TextLogError("", ex);
        }

        /// <summary>
        /// The entry holds an optional title line, then serial number, company, Persian date and
        /// time on one line. Message, stack trace and inner exception follow on separate lines when
        /// ex is given.
        /// </summary>
        public static void TextLogError(string title, Exception ex)
        {
            string nl = DataConstants.NEWLINE;

            string writeValue = "";
            if (!string.IsNullOrEmpty(title))
            {
                writeValue += title + nl;
            }
            writeValue += Launcher.Program.License.SerialNumber + DataConstants.SPACE + AppShell.AppSetup.CompanyName + DataConstants.SPACE;
            writeValue += DateFormat.PersianDateHelper.FormatPersianDateNumeric(DateTime.Now) + DataConstants.SPACE;
            writeValue += DateTime.Now.ToString(DataConstants.TimeFormat);

            if (ex != null)
            {
                writeValue += nl + DataConstants.ERROR_MESSAGE + ex.Message;
                writeValue += nl + DataConstants.ERROR_STACK_TRACE + ex.StackTrace;
                // Concatenation uses the inner exception's ToString, which yields empty text when
                // there is none.
                writeValue += nl + DataConstants.ERROR_INNER_EXCEPTION + ex.InnerException;
            }

            SaveTextLog(writeValue);
        }

        public static void SaveTextLog(string msg)
        {
            // Folder creation runs outside the try, so a failure here reaches the caller, while
            // write failures below are swallowed.
            if (!Directory.Exists(TextLogBasePath))
            {
                Directory.CreateDirectory(TextLogBasePath);
            }
            try
            {
                // Entries whose time formats to the same DateTimeKeyFormat value go to the same
                // file, since the writer opens in append mode.
                string filename = DateTime.Now.ToString(DataConstants.DateTimeKeyFormat) + DataConstants.TextFileExtension;
                using (StreamWriter writer = new StreamWriter(Path.Combine(TextLogBasePath, filename), true))
                {
                    writer.WriteLine(msg);
                    writer.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public static void CheckLogs()
        {
            // Without a base folder there is nothing to upload, and the subfolder is not created
            // either.
            if (!Directory.Exists(TextLogBasePath))
            {
                return;
            }
            if (!Directory.Exists(TextLogPath))
            {
                Directory.CreateDirectory(TextLogPath);
            }

            Thread newThread = new Thread(delegate()
                                              {
                                                  BackupLogs();
                                              });
            newThread.Start();
        }

        private static void BackupLogs()
        {
            // Only the top folder is searched, so files already moved into the subfolder are not
            // sent again.
            string[] files = Directory.GetFiles(TextLogBasePath,
                                                DataConstants.AllFilesPattern,
                                                SearchOption.TopDirectoryOnly);
            foreach (string file in files)
            {
                BackupLog(file);
            }
        }

        /// <summary>
        /// Expects digits at fixed positions: year at 0–3, month at 4–5, day at 6–7, then hour at
        /// 9–10, minute at 11–12 and second at 13–14, with character 8 skipped. Any other name
        /// throws.
        /// </summary>
        private static DateTime GetDateTimeFromFileName(string filename)
        {
            int year = int.Parse(filename.Substring(0, 4));
            int month = int.Parse(filename.Substring(4, 2));
            int day = int.Parse(filename.Substring(6, 2));
            int hour = int.Parse(filename.Substring(9, 2));
            int min = int.Parse(filename.Substring(11, 2));
            int sec = int.Parse(filename.Substring(13, 2));
            return new DateTime(year, month, day, hour, min, sec);
        }

        private static void BackupLog(string path)
        {
            bool isSended = false;
            string text = "";
            try
            {
                // A file that cannot be read is skipped and stays in place for the next run.
                StreamReader reader = new StreamReader(path);
                text = reader.ReadToEnd();
                reader.Close();
            }
            catch (Exception)
            {
                return;
            }

            string filename = Path.GetFileName(path);
            try
            {
                // Parsing happens inside the try, so a badly named file counts as not sent and is
                // left where it is.
                DateTime dt = GetDateTimeFromFileName(filename);
                EasyWS.ir.valdalor.product_log.LogWebService logWebService =
                    new EasyWS.ir.valdalor.product_log.LogWebService();
                isSended = logWebService.AddLog(
                    DataConstants.SoftwareName,
                    Launcher.Program.License.SerialNumber,
                    int.Parse(AppShell.AppSetup.BackupFolder),
                    DataConstants.BoolTrue,
                    text,
                    dt);
            }
            catch (Exception)
            {
            }
            // The second service runs when the first one threw or returned false.
            if (!isSended)
            {
                try
                {
                    DateTime dt = GetDateTimeFromFileName(filename);
                    EasyWS.ir.valdalors_log.LogWebService logWebService =
                        new EasyWS.ir.valdalors_log.LogWebService();
                    isSended = logWebService.AddLog(
                        DataConstants.SoftwareName,
                        Launcher.Program.License.SerialNumber,
                        int.Parse(AppShell.AppSetup.BackupFolder),
                        DataConstants.BoolTrue,
                        text,
                        dt);
                }
                catch (Exception)
                {
                }
            }

            if (isSended)
            {
                // The file is moved only after a confirmed send. If the move fails, for example
                // because a file of that name already exists in the subfolder, the log stays and
                // is posted again on the next CheckLogs.
                string newFile = Path.Combine(TextLogPath, filename);
                try
                {
                    File.Move(path, newFile);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
