/*
 * Wraps the usage-based rate changes report in a component that implements ICachedReport,
 * reporting fixed caching settings and building a new report object whenever one is requested.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    
    [ToolboxBitmapAttribute ( typeof( ExportOptions ), "report.bmp" ) ]
    public class CachedUsageBasedRateChangesReport : Component, ICachedReport
    {
        public CachedUsageBasedRateChangesReport () {}
        
        /// <summary>
        /// Reads as true on every call; the setter is empty, so any value a caller or designer
        /// assigns is dropped and the getter never changes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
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
        /// Fixed at false, and the empty setter makes it read-only in effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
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
        /// Returns the shared default timeout, and assignments are discarded.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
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
        
        /// <summary>
        /// Each call builds a separate report instance and gives it this component's Site, so the
        /// report sits in the same container context as its wrapper.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            UsageBasedRateChangesReport rpt = new UsageBasedRateChangesReport ();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Every request gets null here, so no request-specific key is produced.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
