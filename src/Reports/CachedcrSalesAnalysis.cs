/*
 * Exposes the crSalesAnalysis report to Crystal Reports as a cached report source. The framework
 * consults the constant properties to decide whether to cache, whether logon info is shared, and
 * how long entries live. It then calls CreateReport to obtain a new report bound to this
 * component's Site.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace NorreLix.Reports
{
	[global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedcrSalesAnalysis : global::System.ComponentModel.Component
		, global::CrystalDecisions.ReportSource.ICachedReport
	{        
		public CachedcrSalesAnalysis()
		{
		}

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set {  }
		}

        /// <summary>
        /// Fixed at false; the empty setter drops any value assigned by the designer or code.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			// Returns the library default timeout, so this report's cache lifetime matches other
			// reports that use the default.
			get {  return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			global::NorreLix.Reports.crSalesAnalysis rpt = new global::NorreLix.Reports.crSalesAnalysis();
			// Without this step the report would not be sited in the component's container.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
		{
			// No custom key is produced for any request, whatever it contains.
			string key = null;
			return key;
		}
	}
}
