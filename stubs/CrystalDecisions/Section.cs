// A stand-in for SAP Crystal Reports' report engine (CrystalDecisions.CrystalReports.Engine):
// sections and their report objects. With no layout behind them, a section's report objects are
// text objects made on first use under the name asked for, and the suppress flags are kept so
// that the viewer can leave suppressed parts out.
using System.Collections.Generic;

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>
	/// A named section of a report.
	/// </summary>
	public class Section
	{
		internal readonly string name;
		private readonly ReportObjects reportObjects = new ReportObjects();
		private readonly SectionFormat sectionFormat = new SectionFormat();

		internal Section(string name)
		{
			this.name = name;
		}

		public ReportObjects ReportObjects
		{
			get { return reportObjects; }
		}

		public SectionFormat SectionFormat
		{
			get { return sectionFormat; }
		}
	}

	/// <summary>
	/// How a section is shown.
	/// </summary>
	public class SectionFormat
	{
		public bool EnableSuppress { get; set; }
	}

	/// <summary>
	/// The report objects of a section, by name.
	/// </summary>
	public class ReportObjects
	{
		internal readonly List<TextObject> items = new List<TextObject>();

		/// <summary>
		/// The text object of that name, made empty on first use.
		/// </summary>
		public ReportObject this[string name]
		{
			get
			{
				foreach (TextObject item in items)
					if (item.name == name)
						return item;
				TextObject created = new TextObject(name);
				items.Add(created);
				return created;
			}
		}
	}

	/// <summary>
	/// An object placed in a section.
	/// </summary>
	public class ReportObject
	{
		internal readonly string name;
		private readonly ObjectFormat objectFormat = new ObjectFormat();

		internal ReportObject(string name)
		{
			this.name = name;
		}

		public ObjectFormat ObjectFormat
		{
			get { return objectFormat; }
		}
	}

	/// <summary>
	/// How a report object is shown.
	/// </summary>
	public class ObjectFormat
	{
		public bool EnableSuppress { get; set; }
	}

	/// <summary>
	/// A report object showing a piece of text.
	/// </summary>
	public class TextObject : ReportObject
	{
		internal TextObject(string name) : base(name)
		{
			Text = "";
		}

		public string Text { get; set; }
	}
}
