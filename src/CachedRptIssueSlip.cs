/*
 * Hands the RptIssueSlip report to the Crystal Reports report cache through ICachedReport. The
 * cache checks the hidden properties for cacheability and timeout, then calls CreateReport to
 * obtain each instance. Assignments to the properties are dropped, so the values the cache sees
 * never change.
 */
namespace NorreLix
{

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRptIssueSlip : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {

        public CachedRptIssueSlip()
        {
        }

        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool IsCacheable
        {
            get { return true; }
            set {  }
        }

        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool ShareDBLogonInfo
        {
            // Returns false whatever the caller sets.
            get { return false; }
            set {  }
        }

        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]      
        public virtual System.TimeSpan CacheTimeOut
        {
            // Uses the library's default timeout rather than a value chosen for this report.
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set {  }
        }


        /// <summary>
        /// Builds a new RptIssueSlip per call and shares this wrapper's Site with it.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {

            RptIssueSlip rptObj = new RptIssueSlip();
            rptObj.Site = this.Site;
            return rptObj;


        }
        
        /// <summary>
        /// The request goes unread, so every request gets a null key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;

            // The default cache key is produced by CRPE.
            // If you wish to customize the cache key you can 
            // add logic here to do so.
            // Otherwise, simply leave the method, itself, alone.
            
            return key;
        }

    }
}
