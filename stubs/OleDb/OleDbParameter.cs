// Stand-in for the OLE DB provider (System.Data.OleDb) over Npgsql: PostgreSQL stands in for
// SQL Server. A parameter is a value for one ? marker; as in OLE DB its name plays no part.
namespace System.Data.OleDb
{
    public sealed class OleDbParameter
    {
        internal OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}
