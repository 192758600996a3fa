/*
 * Hands the RPTParties report to the Crystal Reports report cache through ICachedReport. The cache
 * reads the hidden properties to decide whether and how long an instance is kept, and calls
 * CreateReport when it needs one. The setters discard assignments, so each getter returns its
 * constant.
 */
namespace NorreLix
{

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRPTParties : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {

        public CachedRPTParties()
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
            // Returns false even after a true is assigned.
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
        /// Returns a new RPTParties each time, carrying this component's Site so both sit in one
        /// container.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {

            RPTParties rptObj = new RPTParties();
            rptObj.Site = this.Site;
            return rptObj;


        }
        
        /// <summary>
        /// The request is not read, and the result is always null.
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
