/*
 * Wraps each of seven report classes in a designer component that a Crystal Reports caching report
 * source can use to build and cache that report. Every wrapper answers the ICachedReport members
 * the same way: caching is on, database logon details are not shared, and the timeout is the
 * library's default constant. The setters of those three properties discard any assigned value, so
 * the answers cannot be changed per instance. CreateReport builds a new report object on each call
 * and passes the wrapper's Site on to it, and GetCustomizedCacheKey supplies no key of its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NorreLix
{
    #region "CachedrptBankReceiptVoucher: class implementing ICachedReport interface"

    /// <summary>
    /// Gives the component a toolbox image taken from the report.bmp resource that sits beside the
    /// ExportOptions type, so the wrapper can be dropped onto a designer surface.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptBankReceiptVoucher : System.ComponentModel.Component, ICachedReport
    {
        // simple constructor
        public CachedrptBankReceiptVoucher()
        {
        }

        /// <summary>
        /// Hidden from the property grid and never serialized by the designer, so no form stores a
        /// value for it; the getter always returns true and the empty setter ignores assignments.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// Always false, so every report instance built here is treated as holding its own database
        /// logon details; assigning true has no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Returns the shared library default rather than a per-report value, so changing the
            // timeout for one wrapper means changing this getter, since the setter is empty.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Create a Report object of the right report class and return it
            rptBankReceiptVoucher report = new rptBankReceiptVoucher();
            // Copying the Site lets the new report see the same designer or container services as
            // this component; the caller receives a fresh object each time and is responsible for
            // it.
            report.Site = this.Site;
            return report;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null rather than a string means the request is never used to vary the
            // cache entry, so all callers of this wrapper share one cached report.
            String key = null;
            // The default key is based on the rpt filename
            return key;
        }
    }

    #endregion

    #region "CachedrptBankReconcilation: class implementing ICachedReport interface"

    /// <summary>
    /// Same toolbox image as the other wrappers here; only the report class created differs.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptBankReconcilation : System.ComponentModel.Component, ICachedReport
    {
        // simple constructor
        public CachedrptBankReconcilation()
        {
        }

        /// <summary>
        /// Fixed at true regardless of what is assigned, because the setter body is empty.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            get { return true; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            // Fixed at false; the setter body is empty, so this cannot be switched on from
            // outside.
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Uses the same library-wide default timeout as every other wrapper in this file.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Create a Report object of the right report class and return it
            rptBankReconcilation report = new rptBankReconcilation();
            // Passes the component's Site, which may be null when the wrapper is not sited,
            // straight to the new report.
            report.Site = this.Site;
            return report;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No request data is folded into the key, so no per-user or per-parameter cache
            // entries arise from this method.
            String key = null;
            // The default key is based on the rpt filename
            return key;
        }
    }

    #endregion

    #region "CachedrptBankVoucher: class implementing ICachedReport interface"

    /// <summary>
    /// Registered for the toolbox like its siblings.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptBankVoucher : System.ComponentModel.Component, ICachedReport
    {
        // simple constructor
        public CachedrptBankVoucher()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            // Always true; the designer attributes keep this out of the property grid and
            // generated code.
            get { return true; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            // Always false; logon details are not shared between cached instances of this report.
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Library default timeout, identical for all seven wrappers.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Create a Report object of the right report class and return it
            rptBankVoucher report = new rptBankVoucher();
            // Each call yields a separate report object carrying this component's Site.
            report.Site = this.Site;
            return report;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request argument is ignored and null is returned.
            String key = null;
            // The default key is based on the rpt filename
            return key;
        }
    }

    #endregion

    #region "CachedrptDailyPayments: class implementing ICachedReport interface"

    /// <summary>
    /// Toolbox registration, same as the other wrappers.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptDailyPayments : System.ComponentModel.Component, ICachedReport
    {
        // simple constructor
        public CachedrptDailyPayments()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            // Always true, whatever is assigned.
            get { return true; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            // Always false, whatever is assigned.
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Library default timeout, not configurable on this wrapper.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Create a Report object of the right report class and return it
            rptDailyPayments report = new rptDailyPayments();
            // New report per call, sited like this component.
            report.Site = this.Site;
            return report;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null is returned for every request, so the request is not read.
            String key = null;
            // The default key is based on the rpt filename
            return key;
        }
    }

    #endregion

    #region "CachedrptDailyReceipts: class implementing ICachedReport interface"

    /// <summary>
    /// Toolbox registration, same as the other wrappers.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptDailyReceipts : System.ComponentModel.Component, ICachedReport
    {
        // simple constructor
        public CachedrptDailyReceipts()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            // Always true; the setter does nothing.
            get { return true; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            // Always false; the setter does nothing.
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Library default timeout, shared with the other wrappers.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Create a Report object of the right report class and return it
            rptDailyReceipts report = new rptDailyReceipts();
            // New report per call, sited like this component.
            report.Site = this.Site;
            return report;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request without inspecting it.
            String key = null;
            // The default key is based on the rpt filename
            return key;
        }
    }

    #endregion

    #region "CachedrptDailyRevenue: class implementing ICachedReport interface"

    /// <summary>
    /// Toolbox registration, same as the other wrappers.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptDailyRevenue : System.ComponentModel.Component, ICachedReport
    {
        // simple constructor
        public CachedrptDailyRevenue()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            // Always true; assignments are dropped.
            get { return true; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            // Always false; assignments are dropped.
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Library default timeout, same as the rest of the file.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Create a Report object of the right report class and return it
            rptDailyRevenue report = new rptDailyRevenue();
            // New report per call, sited like this component.
            report.Site = this.Site;
            return report;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request; the parameter is unused.
            String key = null;
            // The default key is based on the rpt filename
            return key;
        }
    }

    #endregion

    #region "CachedRPTDocketRegisterNew: class implementing ICachedReport interface"

    /// <summary>
    /// The only wrapper here whose report class name is upper-case RPT; otherwise it matches the
    /// others exactly.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedRPTDocketRegisterNew : System.ComponentModel.Component, ICachedReport
    {
        // simple constructor
        public CachedRPTDocketRegisterNew()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            // Always true; the empty setter keeps it fixed.
            get { return true; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            // Always false; the empty setter keeps it fixed.
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Library default timeout, as for the other six wrappers.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual ReportDocument CreateReport()
        {
            // Create a Report object of the right report class and return it
            RPTDocketRegisterNew report = new RPTDocketRegisterNew();
            // New report per call, sited like this component, so a sited wrapper hands its
            // container services to each report it builds.
            report.Site = this.Site;
            return report;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request, giving this report one cache entry shared by all
            // callers, as with the other wrappers.
            String key = null;
            // The default key is based on the rpt filename
            return key;
        }
    }

    #endregion
}
