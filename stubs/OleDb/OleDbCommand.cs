// Stands in for System.Data.OleDb.OleDbCommand: the Jet SQL text is rewritten for SQLite
// (JetSql) and run on the connection's SQLite file, with the parameters bound by position as
// OleDb binds them.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public override string CommandText { get; set; }

        public new OleDbConnection Connection { get; set; }

        public new OleDbParameterCollection Parameters => parameters;

        public new OleDbDataReader ExecuteReader() => (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);

        public override int ExecuteNonQuery() => Run(command => command.ExecuteNonQuery());

        // The first column of the first row; null when there is no row.
        public override object ExecuteScalar()
        {
            OleDbDataReader reader = ExecuteReader();
            object value = reader.Read() && reader.FieldCount > 0 ? reader[0] : null;
            reader.Close();
            return value;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(command => new OleDbDataReader(command.ExecuteReader(), command));

        // A closed connection refuses the command and too few parameters are an error, as with
        // Access; parameters beyond the placeholders are left out.
        private T Run<T>(Func<SqliteCommand, T> run)
        {
            if (Connection == null || Connection.Sqlite == null)
            {
                throw new InvalidOperationException("The command requires an open and available Connection. The connection's current state is closed.");
            }
            int count;
            using (SqliteCommand command = new SqliteCommand(JetSql.Rewrite(CommandText, out count), Connection.Sqlite))
            {
                if (count > parameters.Count)
                {
                    throw new OleDbException("No value given for one or more required parameters.");
                }
                for (int i = 0; i < count; i++)
                {
                    command.Parameters.Add(new SqliteParameter("@p" + (i + 1), JetSql.ToSqlite(parameters[i].Value)));
                }
                try
                {
                    return run(command);
                }
                catch (SqliteException e)
                {
                    throw new OleDbException(e);
                }
            }
        }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get => Connection; set => Connection = (OleDbConnection)value; }

        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }
    }
}
