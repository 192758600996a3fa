// Stand-in for the OLE DB provider (System.Data.OleDb) over Npgsql: PostgreSQL stands in for
// SQL Server. The reader reads Npgsql's rows: GetString on char, varchar and text columns,
// GetDouble on double precision, GetValue a DateTime on timestamp and date, DBNull for NULL.
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader
    {
        private readonly NpgsqlDataReader inner;

        internal OleDbDataReader(NpgsqlDataReader inner)
        {
            this.inner = inner;
        }

        public object this[int ordinal]
        {
            get { return inner.GetValue(ordinal); }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public string GetString(int ordinal)
        {
            return inner.GetString(ordinal);
        }

        public double GetDouble(int ordinal)
        {
            return inner.GetDouble(ordinal);
        }

        public object GetValue(int ordinal)
        {
            return inner.GetValue(ordinal);
        }

        public bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        // Frees the shared connection for the next command.
        public void Close()
        {
            inner.Close();
        }

        internal bool IsClosed
        {
            get { return inner.IsClosed; }
        }
    }
}
