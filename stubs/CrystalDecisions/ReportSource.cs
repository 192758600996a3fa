// A stand-in for SAP Crystal Reports' report-source caching (CrystalDecisions.ReportSource): the
// interface the program's Cached* wrappers implement, and the default cache timeout they give.
// Nothing caches here; CrystalReportViewer asks such a wrapper for a fresh report.
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.ReportSource
{
	/// <summary>
	/// Something that makes a report on request and says how it may be cached.
	/// </summary>
	public interface ICachedReport
	{
		bool IsCacheable { get; set; }
		bool ShareDBLogonInfo { get; set; }
		TimeSpan CacheTimeOut { get; set; }
		ReportDocument CreateReport();
		string GetCustomizedCacheKey(RequestContext request);
	}

	/// <summary>
	/// Cache settings shared by every cached report.
	/// </summary>
	public static class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);
	}
}
