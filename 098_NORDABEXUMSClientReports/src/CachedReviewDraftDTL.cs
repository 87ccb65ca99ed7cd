using System;
using System.ComponentModel;
using System.Drawing;
using NORDABEX.UMS.Client.Reports;

namespace NORDABEX.UMS.Client.Reports
{ 
    /// <summary>
    ///A cached version of the report. This class supports the CrystalReportViewer and can be used if this report is ever hosted 
    ///in a viewer that supports cached report sources. A report is automatically cached if it is viewed in the CrystalReportViewer competent across multiple
    ///HTTP requests. This report only caches the main(first) report. If the report contains subreport, the
    ///subreport will not be cached.  Report caching can greatly enhance the performance of the viewer as the
    ///expensive population process is done only once. Caching can cause runtime errors when the datasource or report changes. 
    ///Be sure to handle these runtime errors, such as LogOnException, or disable caching, if this might be an issue.
    ///</summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
    public class CachedReviewDraftDTL : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// This is an empty constructor. The report is built only when CreateReport is called.
        /// </summary>
        public CachedReviewDraftDTL()
        {
        }

        /// <summary>
        /// The getter always returns true, so the viewer caches this draft listing, and writes are
        /// ignored. A cached copy can still show a batch as it stood before later changes, until
        /// the timeout below runs out.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true;}
            set { /* Do nothing, property shouldn't be settable. */}
        }

        /// <summary>
        /// Gets or sets a flag indicating if subreports will be shared using the same logon as the main report. This property is obsolete.
        /// Please use CrystalDecisions.Shared.ConnectionInfo.EnableMTSupport to control if subreports will be shared using the same logon as the main report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false;}
            set { /* Do nothing, property shouldn't be settable. */}
        }

        /// <summary>
        /// The timeout is fixed at the library's default. Only a subclass override can change it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
            set { /* Do nothing, property shouldn't be settable. */}
        }

        /// <summary>
        /// This builds a new report for each cache miss and passes on this component's Site.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            ReviewDraftDTL rpt = new ReviewDraftDTL();
            rpt.Site=Site;
            return rpt;
        }
        
        /// <summary>
        /// Returning null leaves the viewer to build the cache key itself from the request, with no
        /// custom key added.
        /// </summary>
        public virtual String GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            String key = null;
            return key;
        }
    }
}
