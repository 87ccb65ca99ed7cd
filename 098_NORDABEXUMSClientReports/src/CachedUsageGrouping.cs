namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;


    /// <summary>
    /// Summary description for CachedUsageGrouping.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedUsageGrouping : Component, ICachedReport
    {
        /// <summary>
        /// Factory component that builds a fresh UsageGrouping for a report viewer and lets the
        /// viewer cache the generated job.
        /// </summary>
        public CachedUsageGrouping()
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
                // Always true, and the setter ignores assignment, so caching cannot be turned off
                // through this property.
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
                // Returns the shared constant, so the expiry for this report changes only when
                // that constant changes.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }

        public virtual ReportDocument CreateReport()
        {
            UsageGrouping rpt = new UsageGrouping();
            // Passes this component's Site to the new report so it is sited in the same container.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null key, so no extra request-specific value is added to the cache key.
            string key = null;

            return key;
        }
    }
}
