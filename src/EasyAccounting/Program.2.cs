using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace EasyAccounting
{
    /// <summary>
    /// The shared fields of the older start. Its Main stands in Program.cs, which waits for the
    /// login and main windows; DBHelper and Utils use these fields before.
    /// </summary>
    internal static partial class Program
    {
        public static string conStr = DataAccess.DataHelper.ConnectionString;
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
