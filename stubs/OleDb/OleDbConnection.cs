// Stand-in for the OLE DB provider (System.Data.OleDb) over Npgsql: PostgreSQL stands in for
// SQL Server. Mono's own OleDbConnection throws on every use; this one is compiled into the
// program and takes its place. It maps the OLE DB connection string to Npgsql's keys and holds
// one Npgsql connection, which the commands given it share.
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private NpgsqlConnection inner;
        private string npgsqlConnectionString;

        // The reader last opened on the inner connection (see Take).
        internal OleDbDataReader OpenReader;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return inner != null && inner.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            Close();
            npgsqlConnectionString = ToNpgsql(ConnectionString);
            inner = new NpgsqlConnection(npgsqlConnectionString);
            inner.Open();
        }

        // Closing also closes a reader still open on the connection.
        public void Close()
        {
            OpenReader = null;
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        // The Npgsql connection a command runs on. While a reader is still open on the shared
        // connection, the command gets a connection of its own (extra = true; the caller closes
        // it), as SQL Server's OLE DB provider opens a further connection in that case.
        internal NpgsqlConnection Take(string method, out bool extra)
        {
            if (State != ConnectionState.Open)
                throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
            extra = OpenReader != null && !OpenReader.IsClosed;
            if (!extra)
                return inner;
            NpgsqlConnection other = new NpgsqlConnection(npgsqlConnectionString);
            other.Open();
            return other;
        }

        // Provider=SQLOLEDB;Data Source=host[,port];Initial Catalog=db;User ID=u;Password=p
        // becomes Host=host;Port=port;Database=db;Username=u;Password=p. Keys with no Npgsql
        // counterpart (Provider, Integrated Security, Persist Security Info...) are dropped.
        internal static string ToNpgsql(string oleDb)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = oleDb ?? "";
            NpgsqlConnectionStringBuilder npgsql = new NpgsqlConnectionStringBuilder();
            foreach (string key in given.Keys)
            {
                string value = Convert.ToString(given[key]).Trim();
                switch (key.ToLowerInvariant().Replace(" ", "").Replace("_", ""))
                {
                    case "datasource":
                    case "server":
                    case "address":
                    case "addr":
                    case "networkaddress":
                        string host = value;
                        if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
                            host = host.Substring(4);
                        int comma = host.IndexOf(',');
                        if (comma >= 0)
                        {
                            npgsql.Port = int.Parse(host.Substring(comma + 1).Trim());
                            host = host.Substring(0, comma);
                        }
                        int slash = host.IndexOf('\\'); // host\instance: PostgreSQL has no instances
                        if (slash >= 0)
                            host = host.Substring(0, slash);
                        host = host.Trim();
                        if (host == "" || host == "." || host.Equals("(local)", StringComparison.OrdinalIgnoreCase))
                            host = "localhost";
                        npgsql.Host = host;
                        break;
                    case "port":
                        npgsql.Port = int.Parse(value);
                        break;
                    case "initialcatalog":
                    case "database":
                        npgsql.Database = value;
                        break;
                    case "userid":
                    case "uid":
                    case "user":
                    case "username":
                        npgsql.Username = value;
                        break;
                    case "password":
                    case "pwd":
                        npgsql.Password = value;
                        break;
                    case "connecttimeout":
                    case "connectiontimeout":
                        npgsql.Timeout = int.Parse(value);
                        break;
                }
            }
            return npgsql.ConnectionString;
        }
    }
}
