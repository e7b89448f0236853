using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>A database made from data/schema.sql by sqlite3, as the build makes it.</summary>
    internal static class TestDatabase
    {
        /// <summary>Writes the database file "450196" into the folder and returns a connection to it.</summary>
        public static OleDbConnection Create(string folder)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "450196");
            Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", "-bail \"" + file + "\"") { UseShellExecute = false, RedirectStandardInput = true });
            sqlite.StandardInput.Write(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            sqlite.StandardInput.Close();
            sqlite.WaitForExit();
            Assert.Equal(0, sqlite.ExitCode);
            return new OleDbConnection("Provider = Microsoft.ACE.OLEDB.12.0; Data Source = " + file + " ; Jet OlEdB:DataBase PassWord = 1");
        }

        /// <summary>Runs one statement on the program's closed main connection, the values bound by position.</summary>
        public static void Execute(string sql, params object[] values)
        {
            DataAccess.DataHelper.MainConnection.Open();
            OleDbCommand command = new OleDbCommand(sql, DataAccess.DataHelper.MainConnection);
            foreach (object value in values)
                command.Parameters.AddWithValue("?", value);
            command.ExecuteNonQuery();
            DataAccess.DataHelper.MainConnection.Close();
        }

        /// <summary>The one value of a query on the program's closed main connection.</summary>
        public static object Scalar(string sql)
        {
            DataAccess.DataHelper.MainConnection.Open();
            object value = new OleDbCommand(sql, DataAccess.DataHelper.MainConnection).ExecuteScalar();
            DataAccess.DataHelper.MainConnection.Close();
            return value;
        }
    }
}
