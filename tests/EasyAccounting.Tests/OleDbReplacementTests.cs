/*
 * Pins down how the OleDb classes from stubs/OleDb behave over SQLite, using a database file in a
 * temporary folder of the class's own. The constructor creates table t with the rows ID 1 'pen'
 * and ID 2 'Book'. Dispose closes the connection and removes the folder. No program state is
 * touched, so the class is outside the Program state collection.
 */
using System;
using System.Data.OleDb;
using System.IO;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>The rules of stubs/OleDb that the program's code leans on, on a SQLite file of its own.</summary>
    public class OleDbReplacementTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly OleDbConnection connection;

        public OleDbReplacementTests()
        {
            Directory.CreateDirectory(folder);
            // An empty file is an empty SQLite database.
            File.WriteAllBytes(Path.Combine(folder, "db"), new byte[0]);
            // The connection string has the Access form, with provider and database password
            // parts, and it opens the file named by Data Source.
            connection = new OleDbConnection("Provider = Microsoft.ACE.OLEDB.12.0; Data Source = " + Path.Combine(folder, "db") + " ; Jet OlEdB:DataBase PassWord = 1");
            connection.Open();
            Command("CREATE TABLE t (ID INTEGER PRIMARY KEY, Name TEXT, Day DATETIME, Done BIT, Amount DOUBLE)").ExecuteNonQuery();
            Command("INSERT INTO t (Name, Day, Done, Amount) VALUES (?, ?, ?, ?)", "pen", new DateTime(2024, 1, 2, 10, 30, 0), true, 2.5).ExecuteNonQuery();
            Command("INSERT INTO t (Name, Day, Done, Amount) VALUES (?, ?, ?, ?)", "Book", new DateTime(2024, 3, 4), false, 4.0).ExecuteNonQuery();
        }

        public void Dispose()
        {
            connection.Close();
            Directory.Delete(folder, true);
        }

        private OleDbCommand Command(string sql, params object[] values)
        {
            OleDbCommand command = new OleDbCommand(sql, connection);
            foreach (object value in values)
            {
                command.Parameters.AddWithValue("@x", value);
            }
            return command;
        }

        private object Scalar(string sql, params object[] values) => Command(sql, values).ExecuteScalar();

        [Fact]
        public void Parameters_BindByPosition_NotByName_AndTooFewAreAnError()
        {
            // The placeholder names are the reverse of the columns. The first parameter added
            // still fills the first placeholder, so 'cup' goes into Name and 7.0 into Amount.
            OleDbCommand insert = new OleDbCommand("INSERT INTO t (Name, Amount) VALUES (@Amount, @Name)", connection);
            insert.Parameters.AddWithValue("@Name", "cup");
            insert.Parameters.AddWithValue("@Amount", 7.0);
            insert.ExecuteNonQuery();

            Assert.Equal(7.0, Scalar("SELECT Amount FROM t WHERE Name = ?", "cup"));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM t WHERE Name = @b AND Amount = @a", "cup", 7.0));
            // Two placeholders with only one value is an OleDbException.
            Assert.Throws<OleDbException>(() => Scalar("SELECT COUNT(*) FROM t WHERE Name = @a AND Amount = @b", "cup"));
        }

        [Fact]
        public void Reader_ThrowsAsAccess_ForAMissingColumn_NoCurrentRow_AndAClosedConnection()
        {
            OleDbDataReader reader = Command("SELECT ID, Name FROM t ORDER BY ID").ExecuteReader();
            Assert.True(reader.HasRows);
            // HasRows is known before Read, but reading a value before the first Read throws.
            Assert.Throws<InvalidOperationException>(() => reader["Name"]);
            Assert.True(reader.Read());
            // Column names match regardless of case.
            Assert.Equal("pen", reader["name"]);
            // A table column the query didn't select is out of range.
            Assert.Throws<IndexOutOfRangeException>(() => reader["Amount"]);
            Assert.True(reader.Read());
            Assert.False(reader.Read());
            Assert.Throws<InvalidOperationException>(() => reader[0]);
            reader.Close();
            // A scalar query that finds no row gives null.
            Assert.Null(Scalar("SELECT ID FROM t WHERE Name = 'none'"));

            connection.Close();
            Assert.Throws<InvalidOperationException>(() => Scalar("SELECT COUNT(*) FROM t"));
            string missing = Path.Combine(folder, "missing");
            Assert.Throws<OleDbException>(() => new OleDbConnection("Data Source = " + missing).Open());
            // Opening a missing file fails and leaves no file behind.
            Assert.False(File.Exists(missing));
            connection.Open();
        }

        [Fact]
        public void Values_ComeBackAsAccessGivesThem()
        {
            OleDbDataReader reader = Command("SELECT ID, Name, Day, Done, Amount, MAX(Day) AS Latest, COUNT(*) AS Total, NULL AS Blank FROM t WHERE ID = 1").ExecuteReader();
            reader.Read();
            // ID comes back as an int, so it equals the boxed 1. MAX(Day) comes back as a
            // DateTime, and COUNT as an int.
            Assert.Equal(1, reader["ID"]);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 30, 0), reader["Day"]);
            Assert.Equal(true, reader["Done"]);
            Assert.Equal(2.5, reader["Amount"]);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 30, 0), reader["Latest"]);
            Assert.Equal(1, reader["Total"]);
            Assert.Equal(DBNull.Value, reader["Blank"]);
        }

        [Fact]
        public void JetSql_IsRewrittenForSQLite()
        {
            // #date# literals and "…" strings.
            Command("INSERT INTO t (Name, Day) VALUES (\"it's\", #2024/05/06 07:08#)").ExecuteNonQuery();
            // The double-quoted string keeps its apostrophe, and the #date# literal with hours and
            // minutes is read back as a DateTime.
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 0), Scalar("SELECT Day FROM t WHERE Name = 'it''s'"));
            // A double-quoted name is a string literal, so the query returns the text 'Name'.
            Assert.Equal("Name", Scalar("SELECT \"Name\" AS x FROM t"));

            // TOP n, also inside a subquery.
            Assert.Equal("Book", Scalar("SELECT TOP 1 Name FROM t WHERE Amount > 0 ORDER BY ID DESC;"));
            // TOP 2 in the subquery keeps two of the three rows t now has.
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM (SELECT TOP 2 ID FROM t ORDER BY ID) AS a"));

            // Unnamed expressions are Expr1000 plus their position; named ones keep their name.
            OleDbDataReader reader = Command("SELECT MAX(ID), Name, COUNT(*), MIN(ID) AS First FROM t").ExecuteReader();
            reader.Read();
            // MAX(ID) is at position 0, so it is named Expr1000, and the lookup ignores case. Its
            // value is 3, the highest ID after the insert above.
            Assert.Equal(3, reader["EXPR1000"]);
            // COUNT(*) is at position 2, so it is named Expr1002.
            Assert.Equal("Expr1002", reader.GetName(2));
            Assert.Equal(1, reader["First"]);

            // A keyword after a table name is a column.
            Command("CREATE TABLE g ([Group] INTEGER)").ExecuteNonQuery();
            Command("INSERT INTO g ([Group]) VALUES (5)").ExecuteNonQuery();
            // Group needs brackets in CREATE and INSERT, but after 'g.' it is read as a column.
            Assert.Equal(5, Scalar("SELECT g.Group FROM g"));

            // Now(), Date(), TRUE and FALSE against stored values.
            Assert.InRange((DateTime)Scalar("SELECT Now()"), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            Assert.Equal(DateTime.Today, Scalar("SELECT Date()"));
            Assert.Equal(3, Scalar("SELECT COUNT(*) FROM t WHERE Day <= Date()"));
            // Only pen has Done true. The row inserted above has no Done value, so it matches
            // neither TRUE nor FALSE.
            Assert.Equal("pen", Scalar("SELECT Name FROM t WHERE (Done = TRUE)"));
            Assert.Equal("Book", Scalar("SELECT Name FROM t WHERE Done = FALSE"));

            // StrComp, with 1 for a comparison that ignores case.
            Assert.Equal(2, Scalar("SELECT ID FROM t WHERE StrComp([Name], 'BOOK', 1) = 0"));
            // Without the third argument the comparison is case sensitive, and 'Book' sorts before
            // 'book'.
            Assert.Equal(-1, Scalar("SELECT StrComp('Book', 'book') FROM t WHERE ID = 1"));
        }

        [Fact]
        public void ColumnsThatTwoTablesShare_AreNamedByTable()
        {
            Command("CREATE TABLE u (ID INTEGER PRIMARY KEY, Name TEXT, Phone TEXT)").ExecuteNonQuery();
            Command("INSERT INTO u (ID, Name, Phone) VALUES (1, 'Ali', '123')").ExecuteNonQuery();
            // t and u share ID and Name, so those columns are named by table. Phone is in u only
            // and keeps its bare name.
            OleDbDataReader reader = Command("SELECT t.*, u.* FROM (t INNER JOIN u ON t.ID = u.ID)").ExecuteReader();
            reader.Read();
            Assert.Equal("pen", reader["t.Name"]);
            Assert.Equal("Ali", reader["u.Name"]);
            Assert.Equal("123", reader["Phone"]);
            // The bare shared name is not a column.
            Assert.Throws<IndexOutOfRangeException>(() => reader["Name"]);
        }
    }
}
