using System;
using System.Configuration;
using System.Data.OleDb;
using System.Globalization;

namespace NorreLix
{
	/// <summary>
	/// State shared by every screen: the one database connection and the current fiscal year.
	/// </summary>
	public class FrontClass
	{
		/// <summary>
		/// The one connection all screens use. Program.Main opens it before the main window shows
		/// and it stays open.
		/// </summary>
		public static OleDbConnection dbConnection;

		/// <summary>
		/// The current fiscal year as "start|end", from the CurrentFiscalYear setting in App.config.
		/// </summary>
		public static string CurrentFiscalYear = ConfigurationManager.AppSettings["CurrentFiscalYear"];

		/// <summary>
		/// The date part as SQL date text, dd-MMM-yyyy in the invariant culture (13-Dec-2026), as
		/// frmBillJv writes its dates.
		/// </summary>
		public static string getDate(DateTime date)
		{
			return date.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
		}
	}
}
