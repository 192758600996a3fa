/*
 * Supplies the Crystal Reports caching layer with a factory for the Stat_of_Sale report. The three
 * properties report fixed settings (always cacheable, no shared database logon, the default
 * timeout) and discard any value assigned to them. CreateReport builds a fresh report each time it
 * is called, and GetCustomizedCacheKey returns null for every request.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;


namespace NorreLix {
	
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedStat_of_Sale : Component, ICachedReport
	{
		public CachedStat_of_Sale()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			// Assignments are ignored, so the getter's fixed value always holds.
			set
			{}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{}
		}

		virtual public ReportDocument CreateReport()
		{
			ReportDocument RptDoc = new Stat_of_Sale();
			// The new report takes this component's Site, so it sits in the same container as the
			// component that created it.
			RptDoc.Site = Site;
			return RptDoc;
		}

		virtual public string GetCustomizedCacheKey(RequestContext request)
		{
			// The request is not inspected, so every caller gets the same null key.
			string key = null;
			return key;
		}

		
   
	}
}
