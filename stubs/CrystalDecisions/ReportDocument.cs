// A stand-in for SAP Crystal Reports' report engine (CrystalDecisions.CrystalReports.Engine).
// A report here has no layout: it only keeps what the program gives it (its data source, the
// text of its named text objects, its subreports) so that CrystalReportViewer can show that
// plainly. The typed reports of the program derive from ReportClass.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>
	/// A report: its data source, the sections the program has touched, and its subreports.
	/// </summary>
	public class ReportDocument : Component
	{
		internal object dataSource;
		internal string subreportName;
		internal readonly List<Section> sections = new List<Section>();
		internal readonly List<ReportDocument> subreports = new List<ReportDocument>();

		public ReportDocument()
		{
		}

		/// <summary>
		/// The report's data: every table of the set, found by name. A later call replaces it.
		/// </summary>
		public void SetDataSource(DataSet dataSet)
		{
			dataSource = dataSet;
		}

		/// <summary>
		/// The report's data: this one table. A later call replaces it.
		/// </summary>
		public void SetDataSource(DataTable dataTable)
		{
			dataSource = dataTable;
		}

		/// <summary>
		/// The subreport of that name, with its own data source. The same object is given back
		/// each time for the same name.
		/// </summary>
		public ReportDocument OpenSubreport(string subreportName)
		{
			foreach (ReportDocument sub in subreports)
				if (sub.subreportName == subreportName)
					return sub;
			ReportDocument created = new ReportDocument();
			created.subreportName = subreportName;
			subreports.Add(created);
			return created;
		}

		/// <summary>
		/// The section of that name (Section1, GroupHeaderSection1, ...), created on first use:
		/// the typed reports' section properties read it from here.
		/// </summary>
		protected Section GetSection(string name)
		{
			foreach (Section section in sections)
				if (section.name == name)
					return section;
			Section created = new Section(name);
			sections.Add(created);
			return created;
		}

		/// <summary>
		/// The tables the data source holds, in order.
		/// </summary>
		internal IEnumerable<DataTable> Tables
		{
			get
			{
				DataSet dataSet = dataSource as DataSet;
				if (dataSet != null)
				{
					foreach (DataTable table in dataSet.Tables)
						yield return table;
				}
				else if (dataSource is DataTable)
				{
					yield return (DataTable)dataSource;
				}
			}
		}
	}

	/// <summary>
	/// The base of the program's typed reports.
	/// </summary>
	public class ReportClass : ReportDocument
	{
		public ReportClass()
		{
		}
	}
}
