/*
 * Supplies the delivery-chalan report to a report-caching host. It reports itself as cacheable,
 * keeps database logon details unshared and uses the shared default timeout, ignoring any value
 * assigned to these properties. Every CreateReport call returns a new RptDelChalan that carries
 * this component's Site, and the custom cache key is null for every request.
 */
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using System.Drawing;

namespace NorreLix
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]     
	public class CachedRptDelChalan : Component, ICachedReport
	{
		public CachedRptDelChalan()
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
			RptDelChalan oRpt = new RptDelChalan();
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
