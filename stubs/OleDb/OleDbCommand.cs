// Stand-in for the OLE DB provider (System.Data.OleDb) over Npgsql: PostgreSQL stands in for
// SQL Server. A command hands its text to Npgsql after OleDbSqlText has rewritten what
// PostgreSQL can't parse, with the ? markers bound by position to the parameters added.
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public OleDbDataReader ExecuteReader()
        {
            bool extra;
            NpgsqlCommand command = ToNpgsql("ExecuteReader", out extra);
            try
            {
                // A reader on a connection of its own closes that connection when it is closed.
                OleDbDataReader reader = new OleDbDataReader(command.ExecuteReader(
                    extra ? CommandBehavior.CloseConnection : CommandBehavior.Default));
                if (!extra)
                    Connection.OpenReader = reader;
                return reader;
            }
            catch
            {
                Release(command, extra);
                throw;
            }
        }

        // Rows affected; a ';' batch without parameters runs whole.
        public int ExecuteNonQuery()
        {
            bool extra;
            NpgsqlCommand command = ToNpgsql("ExecuteNonQuery", out extra);
            try
            {
                return command.ExecuteNonQuery();
            }
            finally
            {
                Release(command, extra);
            }
        }

        // The first column of the first row; null where there is no row.
        public object ExecuteScalar()
        {
            bool extra;
            NpgsqlCommand command = ToNpgsql("ExecuteScalar", out extra);
            try
            {
                return command.ExecuteScalar();
            }
            finally
            {
                Release(command, extra);
            }
        }

        public void Dispose()
        {
        }

        internal NpgsqlCommand ToNpgsql(string method, out bool extra)
        {
            if (Connection == null)
                throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            if (string.IsNullOrEmpty(CommandText))
                throw new InvalidOperationException(method + ": CommandText property has not been initialized");
            int markers;
            string text = OleDbSqlText.Rewrite(CommandText, out markers);
            NpgsqlCommand command = new NpgsqlCommand(text, Connection.Take(method, out extra));
            try
            {
                parameters.Bind(command, markers);
            }
            catch
            {
                Release(command, extra);
                throw;
            }
            return command;
        }

        internal static void Release(NpgsqlCommand command, bool extra)
        {
            NpgsqlConnection connection = command.Connection;
            command.Dispose();
            if (extra)
                connection.Dispose();
        }
    }
}
