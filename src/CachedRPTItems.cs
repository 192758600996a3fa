/*
 * Hands the RPTItems report to the Crystal Reports report cache through ICachedReport. The cache
 * consults the hidden properties to decide whether and how long to cache, and calls CreateReport
 * for each new instance. The setters drop whatever they are given, so the getters never change
 * their answers.
 */
namespace NorreLix
{

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRPTItems : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {

        public CachedRPTItems()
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
            // Returns false regardless of assignment.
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
        /// Creates a new RPTItems on every call and passes this wrapper's Site on to it.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {

            RPTItems rptObj = new RPTItems();
            rptObj.Site = this.Site;
            return rptObj;


        }
        
        /// <summary>
        /// The request argument goes unused, and every call returns null.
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
