using System;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;
using CrystalDecisions.Shared;
using System.ComponentModel;
using CrystalDecisions.ReportSource;

namespace NorreLix
{
	/// <summary>
	/// Summary description for CachedRPTSalesInvoice.
	/// </summary>
	[ToolboxBitmap (typeof(ExportOptions), "report.bmp")]
	public class CachedRPTSalesInvoice
		: Component, ICachedReport
	{

		//default constructor
		public CachedRPTSalesInvoice() : base()
		{
		}

		/// <summary>
		/// Always true; the setter ignores any value.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always false; the setter ignores assignments, so logon details are not shared.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Fixed at the shared default timeout; assigned values are dropped.
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}
		
		// This method creates a report and sets its site.
		public virtual ReportDocument CreateReport()
		{
			// A new report instance is built on every call, and it shares this component's Site.
			ReportDocument oRpt = new RPTSalesInvoice();
			oRpt.Site = this.Site;
			return oRpt;
		}
		
		// This method is called by CrystalReportViewer to see if the cache needs to be refreshed.
		// Customers may implement this method to prevent unneeded refreshes.
		public virtual string GetCustomizedCacheKey(RequestContext request) 
		{
			// Returning null means no customized cache key is supplied.
			string key = null;
			return key;
		}
	}
}
