// Stands in for System.Data.OleDb.OleDbConnection (Access through the ACE 12.0 provider, which
// can't be had here): the connection string's Data Source names a SQLite file, opened through
// Mono.Data.Sqlite. The provider and the database password are not used.
using System.Data.Common;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        // Null while the connection is closed.
        internal SqliteConnection Sqlite;

        static OleDbConnection()
        {
            JetSql.RegisterFunctions();
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        // Keys are matched without case and values trimmed: the program writes
        // "Data Source = 450196 ;" (src/DataAccess/DataHelper.cs:24).
        public override string DataSource
        {
            get
            {
                foreach (string part in (ConnectionString ?? "").Split(';'))
                {
                    int equals = part.IndexOf('=');
                    if (equals > 0 && string.Equals(part.Substring(0, equals).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                    {
                        return part.Substring(equals + 1).Trim();
                    }
                }
                return "";
            }
        }

        public override string Database => "";

        public override string ServerVersion => Sqlite == null ? "" : Sqlite.ServerVersion;

        public override ConnectionState State => Sqlite == null ? ConnectionState.Closed : ConnectionState.Open;

        // As with Access, a missing file is an error (SQLite would make a new one) and an open
        // connection can't be opened again.
        public override void Open()
        {
            if (Sqlite != null)
            {
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            }
            if (DataSource == "")
            {
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            }
            SqliteConnection connection = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True");
            try
            {
                connection.Open();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e);
            }
            Sqlite = connection;
        }

        public override void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Dispose();
                Sqlite = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        // The Columns collection, whose restrictions are catalog, schema, table name and column
        // name, in that order, and the Tables collection (src/DataAccess/DataHelper.cs:1139), whose
        // fourth is the table type: "TABLE" for the user's tables, "SYSTEM TABLE" for SQLite's own.
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
            {
                DataTable tableRows = new DataTable(collectionName);
                foreach (string name in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                {
                    tableRows.Columns.Add(name);
                }
                OleDbDataReader names = new OleDbCommand("SELECT name FROM sqlite_master WHERE type = 'table'", this).ExecuteReader();
                while (names.Read())
                {
                    string[] row = { null, null, names[0].ToString(), names[0].ToString().StartsWith("sqlite_") ? "SYSTEM TABLE" : "TABLE" };
                    if (restrictionValues == null || !row.Where((value, i) => i < restrictionValues.Length && restrictionValues[i] != null && !string.Equals(value, restrictionValues[i], StringComparison.OrdinalIgnoreCase)).Any())
                    {
                        tableRows.Rows.Add(row);
                    }
                }
                return tableRows;
            }
            if (!string.Equals(collectionName, "Columns", StringComparison.OrdinalIgnoreCase))
            {
                return base.GetSchema(collectionName, restrictionValues);
            }
            DataTable columns = new DataTable(collectionName);
            foreach (string name in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME" })
            {
                columns.Columns.Add(name);
            }
            OleDbDataReader tables = new OleDbCommand("SELECT name FROM sqlite_master WHERE type = 'table'", this).ExecuteReader();
            while (tables.Read())
            {
                OleDbDataReader fields = new OleDbCommand("PRAGMA table_info([" + tables[0] + "])", this).ExecuteReader();
                while (fields.Read())
                {
                    string[] row = { null, null, tables[0].ToString(), fields["name"].ToString() };
                    if (restrictionValues == null || !row.Where((value, i) => i < restrictionValues.Length && restrictionValues[i] != null && !string.Equals(value, restrictionValues[i], StringComparison.OrdinalIgnoreCase)).Any())
                    {
                        columns.Rows.Add(row);
                    }
                }
            }
            return columns;
        }

        protected override DbCommand CreateDbCommand() => new OleDbCommand("", this);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
    }
}
