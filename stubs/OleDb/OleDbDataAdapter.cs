// Stand-in for the OLE DB provider (System.Data.OleDb) over Npgsql: PostgreSQL stands in for
// SQL Server. Fill reads every row of the select command into a table, closes its reader and
// leaves the rows Unchanged, as DbDataAdapter.Fill does; result columns are named as SQL Server
// names them (see OleDbSqlText.ColumnNames).
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        // Fills (or adds) the table srcTable of the data set; rows are added to those it has.
        public int Fill(DataSet dataSet, string srcTable)
        {
            DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : new DataTable(srcTable);
            int rows = Fill(table);
            if (table.DataSet == null)
                dataSet.Tables.Add(table);
            return rows;
        }

        public int Fill(DataTable dataTable)
        {
            // As DbDataAdapter does, a closed connection is opened for the fill and closed again.
            OleDbConnection connection = SelectCommand.Connection;
            bool opened = connection != null && connection.State != ConnectionState.Open;
            if (opened)
                connection.Open();
            try
            {
                bool extra;
                NpgsqlCommand command = SelectCommand.ToNpgsql("Fill", out extra);
                try
                {
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                        return Load(reader, dataTable, SelectCommand.CommandText);
                }
                finally
                {
                    OleDbCommand.Release(command, extra);
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        private static int Load(NpgsqlDataReader reader, DataTable table, string sql)
        {
            string[] names = OleDbSqlText.ColumnNames(reader, sql);
            int[] columns = new int[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                int index = table.Columns.IndexOf(names[i]);
                columns[i] = index >= 0 ? index : table.Columns.Add(names[i], reader.GetFieldType(i)).Ordinal;
            }
            int rows = 0;
            while (reader.Read())
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < columns.Length; i++)
                    row[columns[i]] = reader.GetValue(i);
                table.Rows.Add(row);
                row.AcceptChanges();
                rows++;
            }
            return rows;
        }
    }
}
