using System;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;
using CrystalDecisions.Shared;
using System.ComponentModel;
using CrystalDecisions.ReportSource;

namespace NorreLix
{
    /// <summary>
    /// Summary description for CachedRptPayment.
    /// </summary>

    [ToolboxBitmap (typeof(ExportOptions), "report.bmp")]
    public class CachedRptPayment
    : Component, ICachedReport
    {

        //default constructor
        public CachedRptPayment() : base()
        {
        }

        /// <summary>
        /// Always reports true, and the setter ignores any value, so the viewer may always cache
        /// this report.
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
        /// Always false, and the setter ignores assignments, so database logon details are not
        /// shared with other reports.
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
        /// The timeout is fixed at the shared default; values assigned through the setter are
        /// dropped.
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
            // A new report instance is built on every call, so no state is shared between viewers;
            // it takes this component's Site so it sits in the same design container.
            ReportDocument oRpt = new RptPayment();
            oRpt.Site = this.Site;
            return oRpt;
        }

        // This method is called by CrystalReportViewer to see if the cache needs to be refreshed.
        // Customers may implement this method to prevent unneeded refreshes.
        public virtual string GetCustomizedCacheKey(RequestContext request) 
        {
            // Returning null means no customized cache key is supplied for any request.
            string key = null;
            return key;
        }
    }
}
