// A stand-in for SAP Crystal Reports' shared types (CrystalDecisions.Shared) and the viewer's
// object model namespace (CrystalDecisions.CrystalReports.ViewerObjectModel). The program names
// ExportOptions only in typeof() inside [ToolboxBitmap] attributes, which only designers read,
// and RequestContext only as a parameter type; neither carries anything here.
namespace CrystalDecisions.Shared
{
	/// <summary>
	/// Export settings of a report (none are kept here).
	/// </summary>
	public class ExportOptions
	{
	}

	/// <summary>
	/// The request a cached report is asked for (nothing is kept here).
	/// </summary>
	public class RequestContext
	{
	}
}

namespace CrystalDecisions.CrystalReports.ViewerObjectModel
{
	/// <summary>
	/// Nothing in the program uses this namespace; this type only makes it exist for the
	/// <c>using</c> lines that name it.
	/// </summary>
	public static class ViewerObjectModelMarker
	{
	}
}
