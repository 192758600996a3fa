using System;
using System.Data;
using System.Data.OleDb;

namespace NorreLix
{
	/// <summary>
	/// Runs SQL text on FrontClass.dbConnection. Errors are not caught here; callers catch where
	/// they want.
	/// </summary>
	public class Connection
	{
		/// <summary>
		/// The rows the query returns, all Unchanged (as Fill leaves them), so later edits show up in
		/// GetChanges.
		/// </summary>
		public static DataTable executeQuery(string sql)
		{
			DataTable table = new DataTable();
			OleDbDataAdapter da = new OleDbDataAdapter(sql, FrontClass.dbConnection);
			da.Fill(table);
			return table;
		}

		/// <summary>
		/// The first column of the first row as text; "-1" when there is no row or the value is NULL.
		/// </summary>
		public static string executeScalarQuery(string sql)
		{
			OleDbCommand cmd = new OleDbCommand(sql, FrontClass.dbConnection);
			object value = cmd.ExecuteScalar();
			if (value == null || value == DBNull.Value)
			{
				return "-1";
			}
			return value.ToString();
		}

		/// <summary>
		/// Runs the text, which may be several statements separated by ';', and returns the rows
		/// affected. Empty text runs nothing and returns 0.
		/// </summary>
		public static int executeNonQuery(string sql)
		{
			if (sql == null || sql.Trim() == "")
			{
				return 0;
			}
			OleDbCommand cmd = new OleDbCommand(sql, FrontClass.dbConnection);
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// True when the date, given as a quoted literal such as '13-Dec-2026', lies in a closed
		/// period: on or before the last closing entry in closingJvs.
		/// </summary>
		public static bool checkClosingDate(string quotedDate)
		{
			OleDbCommand cmd = new OleDbCommand("select count(*) from closingJvs where date >= ?", FrontClass.dbConnection);
			cmd.Parameters.AddWithValue("?", quotedDate.Trim().Trim('\''));
			return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
		}
	}
}
