using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for CachedZipCodeTotals.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
    public class CachedZipCodeTotals : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Component wrapper that lets a report host create and cache ZipCodeTotals jobs through
        /// ICachedReport.
        /// </summary>
        public CachedZipCodeTotals()
        {
        }

        /// <summary>
        /// Always true, so jobs for this report may be cached. The setter does nothing.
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
                // do nothing
            }
        }

        /// <summary>
        /// Always false, so database logon info isn't shared between cached jobs.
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
                // do nothing
            }
        }

        /// <summary>
        /// This uses the library's default timeout. Assigned values are dropped.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }

            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// A new report instance is built per call. Site is copied so the report shares this
        /// component's container context.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            ZipCodeTotals rpt = new ZipCodeTotals();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// With a null key, cached jobs are never matched for reuse, so each request starts a new
        /// job.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default key is null and CR will automatically 
            // generate a new report job.  If a key is specified 
            // and a matching job was found, CR will reuse the job
            // instead of creating a new job.
            // This provides opportunity to customize the cache matching logic.

            // default
            String key = null;

            return key;
        }
    }
}
