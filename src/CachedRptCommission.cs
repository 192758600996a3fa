/*
 * Supplies the commission report to a report-caching host. It reports itself as cacheable, never
 * shares database logon details and uses the shared default timeout; its property setters discard
 * any value assigned. Each CreateReport call builds a new RptCommission carrying this component's
 * Site, and the custom cache key is always null.
 */
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using System.Drawing;

namespace NorreLix
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]     
	public class CachedRptCommission : Component, ICachedReport
	{
		public CachedRptCommission()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }    
			set {}
		}

		public virtual ReportDocument CreateReport()
		{
			RptCommission oRpt = new RptCommission();
			oRpt.Site = this.Site;
			return oRpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;
			return key;
		}

	}
}
