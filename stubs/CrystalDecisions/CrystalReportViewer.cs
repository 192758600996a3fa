// A stand-in for SAP Crystal Reports' Windows Forms viewer (CrystalDecisions.Windows.Forms).
// There are no layouts, so the viewer shows plainly what its report was given: the text of the
// report's text objects (name: text) and every row of every table of the report and of each of
// its subreports, in a read-only text box that fills the control. The same text is the viewer's
// own Text, so a test can read it; PrintReport writes it to standard output (no printer here).
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace CrystalDecisions.Windows.Forms
{
	/// <summary>
	/// Shows a report as plain text.
	/// </summary>
	public class CrystalReportViewer : UserControl
	{
		private readonly TextBox view;
		private object reportSource;
		private ReportDocument report;

		public CrystalReportViewer()
		{
			view = new TextBox();
			view.Multiline = true;
			view.ReadOnly = true;
			view.WordWrap = false;
			view.ScrollBars = ScrollBars.Both;
			view.Font = new Font(FontFamily.GenericMonospace, 9F);
			view.Dock = DockStyle.Fill;
			Controls.Add(view);
		}

		public int ActiveViewIndex { get; set; }
		public bool DisplayGroupTree { get; set; }
		public string SelectionFormula { get; set; }
		public bool ShowCloseButton { get; set; }
		public bool ShowGroupTreeButton { get; set; }
		public bool ShowRefreshButton { get; set; }
		public bool ShowTextSearchButton { get; set; }
		public string ViewTimeSelectionFormula { get; set; }

		/// <summary>
		/// The report shown: a ReportDocument, or an ICachedReport whose CreateReport() gives
		/// it. Null clears the view. The view is drawn again on every set.
		/// </summary>
		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource = value;
				ICachedReport cached = value as ICachedReport;
				report = cached != null ? cached.CreateReport() : value as ReportDocument;
				ShowReport();
			}
		}

		/// <summary>
		/// Plain text has one size; the zoom factor changes nothing here.
		/// </summary>
		public void Zoom(int zoomFactor)
		{
		}

		/// <summary>
		/// There is no printer: the report's text goes to standard output.
		/// </summary>
		public void PrintReport()
		{
			Console.Out.Write(Text);
			Console.Out.Flush();
		}

		/// <summary>
		/// Draws the current report again, picking up changes made to it since it was set.
		/// </summary>
		public override void Refresh()
		{
			ShowReport();
			base.Refresh();
		}

		private void ShowReport()
		{
			StringBuilder text = new StringBuilder();
			if (report != null)
				Describe(report, report.GetType().Name, "", text);
			Text = text.ToString();
			view.Text = Text;
		}

		private static void Describe(ReportDocument report, string title, string indent, StringBuilder text)
		{
			text.Append(indent).AppendLine(title);
			foreach (Section section in report.sections)
			{
				if (section.SectionFormat.EnableSuppress)
					continue;
				foreach (TextObject item in section.ReportObjects.items)
					if (!item.ObjectFormat.EnableSuppress)
						text.Append(indent).Append(item.name).Append(": ").AppendLine(item.Text);
			}
			foreach (DataTable table in report.Tables)
			{
				text.Append(indent).Append("Table ").Append(table.TableName)
					.Append(" (").Append(table.Rows.Count).AppendLine(table.Rows.Count == 1 ? " row)" : " rows)");
				string[] cells = new string[table.Columns.Count];
				for (int c = 0; c < cells.Length; c++)
					cells[c] = table.Columns[c].ColumnName;
				text.Append(indent).AppendLine(string.Join(" | ", cells));
				foreach (DataRow row in table.Rows)
				{
					if (row.RowState == DataRowState.Deleted)
						continue;
					for (int c = 0; c < cells.Length; c++)
						cells[c] = Convert.ToString(row[c]);
					text.Append(indent).AppendLine(string.Join(" | ", cells));
				}
			}
			foreach (ReportDocument sub in report.subreports)
				Describe(sub, "Subreport " + sub.subreportName, indent + "  ", text);
		}
	}
}
