/*
 * Wraps the RPTDocketRegisterBill report as a Crystal Reports cached source. Caching is always on
 * and logon sharing is always off. Cached entries expire after the library's default timeout.
 * CreateReport builds a fresh report object each time the framework asks for one, and
 * GetCustomizedCacheKey leaves key selection to the framework.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace NorreLix.Reports
{
	[global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedRPTDocketRegisterBill : global::System.ComponentModel.Component
		, global::CrystalDecisions.ReportSource.ICachedReport
	{        
		public CachedRPTDocketRegisterBill()
		{
		}

        /// <summary>
        /// Reads always return true because the setter below ignores whatever is assigned.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set {  }
		}

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			// Database logon details are not shared, and assignments cannot switch this on.
			get { return false; }
			set { }
		}

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get {  return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			global::NorreLix.Reports.RPTDocketRegisterBill rpt = new global::NorreLix.Reports.RPTDocketRegisterBill();
			// Copies the component's Site onto the report; a null Site stays null on the report
			// too.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
		{
			// Returning null adds nothing to the cache key.
			string key = null;
			return key;
		}
	}
}
