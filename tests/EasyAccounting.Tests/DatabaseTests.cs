/*
 * Runs the program's database code against a fresh database that TestDatabase.Create builds in a
 * random temp folder. xUnit constructs the class once per test, so each test gets its own
 * database, swapped in as DataHelper.MainConnection. Dispose closes it, restores the earlier
 * connection and currency label, and deletes the folder. The tests cover the display settings
 * round trip, DataHelper's insert, lookup and update by field list, and the log table.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using DataAccess;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>The program's own database work, on a database made from data/schema.sql as the build makes it.</summary>
    [Collection("Program state")]
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// A random name per instance keeps each test's database file apart from every other's.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly OleDbConnection savedConnection = DataHelper.MainConnection;
        private readonly string savedCurrency = CurrencyLabel.Currency;

        public DatabaseTests()
        {
            DataHelper.MainConnection = TestDatabase.Create(folder);
        }

        public void Dispose()
        {
            // Closed before the folder is deleted, so the database file is released first.
            DataHelper.MainConnection.Close();
            DataHelper.MainConnection = savedConnection;
            CurrencyLabel.Currency = savedCurrency;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DisplayInfo_ReadsTheSeededSettings_AndSaveKeepsTheShowValuesForTheNextRead()
        {
            DisplayInfo info = new DisplayInfo();
            info.Read();
            Assert.Equal("ريال", info.Currency);
            Assert.Equal(1, info.ShowPercent);
            Assert.Equal(new DateTime(2017, 1, 1), info.LastBackup);
            Assert.True(info.SendVersionStatus);

            // Save writes the changed settings without losing the others: a fresh Read sees
            // ShowPercent 2 and DateLanguage 1 while LogoSizeA4 and Currency keep their seeded
            // values.
            info.ShowPercent = 2;
            info.DateLanguage = 1;
            info.Save();

            DisplayInfo again = new DisplayInfo();
            again.Read();
            Assert.Equal(2, again.ShowPercent);
            Assert.Equal(1, again.DateLanguage);
            Assert.Equal("100", again.LogoSizeA4);
            Assert.Equal("ريال", again.Currency);
        }

        [Fact]
        public void DataHelper_InsertsWithTheNextId_FindsTheRecord_AndUpdatesIt()
        {
            List<DBQueryField> fields = new List<DBQueryField>
            {
                new DBQueryField("ID", 0, DBDataType.Integer),
                new DBQueryField("FormName", "FactorListForm", DBDataType.StringTrim),
                new DBQueryField("ColumnName", "Price", DBDataType.StringTrim),
                new DBQueryField("EditTime", new DateTime(2024, 5, 6, 7, 8, 0), DBDataType.DateTime),
                new DBQueryField("RegTime", DateTime.Now, DBDataType.Now),
            };
            // The ID of 0 in the list is not used; each insert takes the next free id, 1 on the
            // empty table and then 2, so the same list makes two rows.
            Assert.Equal(1, DataHelper.InsertWithNewId(fields, "CustomShows"));
            Assert.Equal(2, DataHelper.InsertWithNewId(fields, "CustomShows"));

            // The ID argument names a record to leave out; -1 matches no row and so excludes
            // nothing.
            Assert.True(DataHelper.RecordExists("CustomShows", "FormName", "FactorListForm", "ColumnName", "Price", null, null, "ID", -1, false));
            Assert.False(DataHelper.RecordExists("CustomShows", "FormName", "FactorListForm", "ColumnName", "Name", null, null, "ID", -1, false));

            fields[0].Value = 2;
            fields[2].Value = "Name";
            // The update finds its row by the ID in the first field, now 2, and reports one row
            // changed; row 1 still has Price.
            Assert.Equal(1, DataHelper.UpdateRecordWithConnection(fields, "CustomShows"));
            // Leaving out the record itself, as an edit does, finds only the other one.
            Assert.False(DataHelper.RecordExists("CustomShows", "FormName", "FactorListForm", "ColumnName", "Name", null, null, "ID", 2, false));
            Assert.True(DataHelper.RecordExists("CustomShows", "FormName", "FactorListForm", "ColumnName", "Name", null, null, "ID", 1, false));

            // Read directly, outside DataHelper, so the test opens and closes the connection
            // itself. EditTime keeps the given time. RegTime, typed DBDataType.Now, lies within a
            // minute of now.
            DataHelper.MainConnection.Open();
            OleDbDataReader reader = new OleDbCommand("SELECT EditTime, RegTime FROM CustomShows WHERE ID = 2", DataHelper.MainConnection).ExecuteReader();
            reader.Read();
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 0), reader["EditTime"]);
            Assert.InRange((DateTime)reader["RegTime"], DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            DataHelper.MainConnection.Close();
        }

        [Fact]
        public void Log_InsertWritesARow_ThatGetAndTodaysListReadBack()
        {
            // Insert returns the new row's id and stamps it with the current time, so today's list
            // holds it. An id with no row makes Get return null.
            int id = Log.Insert(new Log { Name = "Backup", Type = 1, Desc = "copy" });

            Log item = Log.Get(id);
            Assert.Equal("Backup", item.Name);
            Assert.Equal("copy", item.Desc);
            Assert.Equal(DateTime.Today, item.DateAndTime.Date);
            Assert.Contains(Log.GetList("ID", false, DateTime.Today, DateTime.Today, null), l => l.ID == id);
            Assert.Null(Log.Get(id + 1));
        }
    }
}
