// Stand-in for the OLE DB provider (System.Data.OleDb) over Npgsql: PostgreSQL stands in for
// SQL Server. OLE DB binds the ? markers by position and ignores the names given ("?", "@Fd",
// "@Status"...); so does this collection: the first value added fills $1, the next $2.
using System.Collections.Generic;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OleDb
{
    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        // Binds the first `markers` values to $1..$n. Strings (and NULL) go untyped, so that the
        // server reads them as the column's type: '13-Dec-2026' as a date, '0001' as a number,
        // as SQL Server converts them. Other values (int, double, decimal, DateTime, bool) go typed.
        internal void Bind(NpgsqlCommand command, int markers)
        {
            if (items.Count < markers)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            for (int i = 0; i < markers; i++)
            {
                object value = items[i].Value;
                NpgsqlParameter parameter = new NpgsqlParameter();
                if (value == null || value is DBNull || value is string || value is char)
                {
                    parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
                    parameter.Value = value == null || value is DBNull ? (object)DBNull.Value : value.ToString();
                }
                else
                {
                    parameter.Value = value;
                }
                command.Parameters.Add(parameter);
            }
        }
    }
}
