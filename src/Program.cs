using System;
using System.Configuration;
using System.Data.OleDb;
using System.Windows.Forms;

namespace NorreLix
{
	/// <summary>
	/// The start: connects to the database named in App.config, then runs the main window.
	/// </summary>
	public static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Connect();
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Opens FrontClass.dbConnection on App.config's "NorreLix" connection string.
		/// </summary>
		public static void Connect()
		{
			FrontClass.dbConnection = new OleDbConnection(ConfigurationManager.ConnectionStrings["NorreLix"].ConnectionString);
			FrontClass.dbConnection.Open();
		}
	}
}
