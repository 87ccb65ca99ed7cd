namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;


    /// <summary>
    /// Summary description for CachedUserAccessReport.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedUserAccessReport : Component, ICachedReport
    {
        /// <summary>
        /// Factory component that builds a fresh UserAccessReport for a report viewer and lets the
        /// viewer cache the generated job.
        /// </summary>
        public CachedUserAccessReport()
        {
        }

        /// <summary>
        /// Indicates whether this report should be cached
        /// </summary>
        /// <returns>true</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable 
        {
            get
            {
                // Always true; caching cannot be turned off through this property.
                return true;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// The TableLogOnInfos of the ReportDocument can be shared if this property 
        /// is true, false otherwise. This property is mainly used in the 
        /// ReportSource property.
        /// </summary>
        /// <returns>false</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false, so each cached report keeps its own database logon info.
                return false;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Get the TimeSpan to expire the report job in the cache
        /// </summary>
        /// <returns>time span for expiration</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut 
        {
            get
            {
                // Uses the shared default expiry; the setter ignores assignment.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }

        public virtual ReportDocument CreateReport()
        {
            UserAccessReport rpt = new UserAccessReport();
            // Gives the new report this component's Site so it is sited in the same container.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null key, so no request-specific value is added to the cache key.
            string key = null;

            return key;
        }
    }
}
