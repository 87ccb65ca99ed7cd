using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Cacheable wrapper that creates instances of the DepositTransactionDTL report.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedDepositTransactionDTL : Component, ICachedReport
    {         
        /// <summary>
        /// Default constructor of this class.
        /// </summary>
        public CachedDepositTransactionDTL()
        {
        }
        
        /// <summary>
        /// Indicates if the report is a Cache Report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set {   }
        }
        
        /// <summary>
        /// Indicates whether database logon information is shared; always false.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Logon details are kept per report instance, so each created report must be given its
            // own database credentials.
            get{ return false; }
            set{   }
        }
        
        /// <summary>
        /// Gets the default time the cached report can stay on the server.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // The timeout is fixed to the shared default; assignments are ignored.
            get{ return CachedReportConstants.DEFAULT_TIMEOUT; }
            set {    }
        } 
        
        /// <summary>
        /// Creates an instance of the Report.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            // A new report document is built on every call, so callers never share one instance;
            // reuse across requests is left to the report cache.
            DepositTransactionDTL rpt = new DepositTransactionDTL();
            // Passing this component's Site on lets the report resolve the same design-time or
            // hosting services as its wrapper.
            rpt.Site = Site;
            return rpt;
        }
        
        /// <summary>
        /// Gets a customized cache key for the request; none is used.
        /// </summary>
        /// <param name="request">The request context of the report request.</param>
        /// <returns>Always null.</returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null leaves the cache key to the default built from the request, so no
            // extra per-request key is added.
            return null;
        }
        
    }
}
