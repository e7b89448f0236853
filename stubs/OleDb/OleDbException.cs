// Stands in for System.Data.OleDb.OleDbException: an error of the database engine, which here is
// SQLite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message) : base(message)
        {
        }

        // Jet says of a damaged or foreign file that it "may be corrupt", which
        // DataHelper.CheckDatabaseFile looks for (src/DataAccess/DataHelper.cs:1012).
        internal OleDbException(SqliteException e)
            : base((e.ErrorCode == SQLiteErrorCode.Corrupt || e.ErrorCode == SQLiteErrorCode.NotADatabase ? "Cannot open the database: it may not be a database, or the file may be corrupt. " : "") + e.Message, e)
        {
        }
    }
}
