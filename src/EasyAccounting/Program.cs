/*
 * Starts the application. Main fixes the thread's number formatting and allows one running copy
 * per install directory. It then runs a startup database check and an activation check, and shows
 * the login dialog, running the main form only after a successful login. The static fields hold
 * values shared across the program, and connection hands out the shared main database connection
 * that RunWithService and the activation check use.
 */
using System;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Code;

namespace EasyAccounting
{
    internal static class Program
    {
        public static int programUserID;
        public static string ProgramUsername;
        public static string ProgramFName;
        public static string ProgramLName;
        public static MainForm formMain;

        /// <summary>
        /// Returns true when the program should exit instead of starting, and always returns false
        /// when there are no arguments.
        /// </summary>
        private static bool RunWithService(string[] args)
        {
            if (args == null || args.Length <= 0)
                return false;

            // Only a first argument that is empty after trimming enters this check; any other
            // argument starts the program as usual.
            if (args[0].Trim().ToLower() == "")
            {
                // Opens the shared connection only long enough to learn whether the query returns
                // any row, and closes it again before asking the user anything.
                connection.Open();
                bool hasRows = false;
                string selectCmd = "";
                OleDbCommand command = new OleDbCommand(selectCmd, connection);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                    hasRows = true;
                reader.Close();
                connection.Close();

                // If rows are present the user is asked: Yes continues into the normal start and
                // No exits. If there are no rows the program exits.
                if (hasRows)
                {
                    string message = "";
                    if (MessageBoxFa.Show(message, SoftwareNameFa2, MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
                        return false;
                }
                return true;
            }
            return false;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            // Replaces the number format on the thread culture so that parsing and formatting use
            // '.' for decimals and ',' for groups of three. Pattern 1 writes negatives as -n, so
            // -1234.5 in N1 format prints as -1,234.5.
            CultureInfo culture = new CultureInfo("");
            NumberFormatInfo numberFormat = new NumberFormatInfo();
            numberFormat.CurrencyDecimalSeparator = ".";
            numberFormat.CurrencyGroupSeparator = ",";
            numberFormat.CurrencyGroupSizes = new int[] { 3 };
            numberFormat.NumberDecimalSeparator = ".";
            numberFormat.NumberGroupSeparator = ",";
            numberFormat.NumberGroupSizes = new int[] { 3 };
            numberFormat.NumberNegativePattern = 1;
            numberFormat.PercentDecimalSeparator = ".";
            numberFormat.PercentGroupSeparator = ",";
            numberFormat.PercentGroupSizes = new int[] { 3 };
            culture.NumberFormat = numberFormat;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The mutex name is built from the executable's directory with backslashes replaced,
            // because a backslash in a mutex name is reserved for the namespace prefix. As a
            // result, copies installed in different folders can run side by side.
            using (Mutex mutex = new Mutex(false, "" + currentDirectory.Replace('\\', '_')))
            {
                try
                {
                    // A zero timeout tests without waiting. If another copy holds the mutex this
                    // one quits silently, and any exception while acquiring it also ends the
                    // start.
                    if (!mutex.WaitOne(0, false))
                        return;
                }
                catch (Exception)
                {
                    return;
                }

                if (RunWithService(args))
                    return;

                // Each gate that fails ends Main before the login form appears. The mutex stays
                // held until the using block ends, which covers all of Application.Run.
                if (!ESLock.CheckActivation(connection))
                    return;

                LoginForm loginForm = new LoginForm();
                if (loginForm.ShowDialog() == DialogResult.OK)
                {
                    Utils.InitValues();
                    formMain = new MainForm();
                    Application.Run(formMain);
                }
            }
        }

        public static string conStr = "";
        /// <summary>
        /// The program's main connection, shared by everything using Program.connection, so the
        /// older screens read the database that the start chose.
        /// </summary>
        public static OleDbConnection connection => DataAccess.DataHelper.MainConnection;
        public static string SoftwareName = "حسابداری";
        public static string SoftwareNameFa = "شرکت نرم افزاری نمونه";
        public static string SoftwareNameFa2 = "";
        public static string DBName = "";
        public static string ProductID = "";
        public static string PayID = "";
        public static string currentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
        public static EasyLock.EasyEncryption ESLock = new EasyLock.EasyEncryption("", SoftwareNameFa2);
        public static string PublishDate = "";
        public static string Manager = "";
        public static string VersionType = "";
        public static System.Drawing.Bitmap AboutLogo = EasyAccounting.Properties.Resources.EasyAccounting_64;
    }
}
