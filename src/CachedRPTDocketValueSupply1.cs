/*
 * Hands the RPTDocketValueSupply1 report to the Crystal Reports report cache through
 * ICachedReport. The cache reads the three hidden properties to decide whether and how long to
 * keep an instance, and calls CreateReport whenever it needs a fresh one. Each setter discards the
 * assigned value, so every getter keeps returning the same constant.
 */
namespace NorreLix
{

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRPTDocketValueSupply1 : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {

        public CachedRPTDocketValueSupply1()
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
            // Returns false no matter what was assigned.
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
        /// Each call builds a new report object and gives it this wrapper's Site, so both share the
        /// same container.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {

            RPTDocketValueSupply1 rptObj = new RPTDocketValueSupply1();
            rptObj.Site = this.Site;
            return rptObj;


        }
        
        /// <summary>
        /// The request argument is never read, so every request gets the same null key.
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
