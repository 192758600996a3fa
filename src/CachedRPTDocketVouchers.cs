/*
 * Hands the RPTDocketVouchers report to the Crystal Reports report cache through ICachedReport.
 * The cache checks the hidden properties for cacheability and lifetime, and calls CreateReport to
 * get a new instance. Each property setter ignores its value, so the getters always return fixed
 * answers.
 */
namespace NorreLix
{

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRPTDocketVouchers : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {

        public CachedRPTDocketVouchers()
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
            // Returns false whatever value is assigned.
            get { return false; }
            set {  }
        }

        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]      
        public virtual System.TimeSpan CacheTimeOut
        {
            // Uses the library's default cache timeout rather than a value chosen for this report.
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set {  }
        }


        /// <summary>
        /// Builds a new RPTDocketVouchers on every call and passes on this component's Site, so the
        /// report belongs to the same container.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {

            RPTDocketVouchers rptObj = new RPTDocketVouchers();
            rptObj.Site = this.Site;
            return rptObj;


        }
        
        /// <summary>
        /// The request is never examined, so the result is null for every request.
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
