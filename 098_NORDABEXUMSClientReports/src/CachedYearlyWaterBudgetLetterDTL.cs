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
	/// Summary description for CachedYearlyWaterBudgetLetterDTL.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
    public class CachedYearlyWaterBudgetLetterDTL : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// Component wrapper that lets a report host create and cache YearlyWaterBudgetLetterDTL
        /// jobs through ICachedReport.
        /// </summary>
        public CachedYearlyWaterBudgetLetterDTL()
        {
        }

        /// <summary>
        /// Always true, so the host may cache jobs for this report. Assignments are ignored.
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
        /// Always false, so cached jobs don't reuse database logon info across requests. Setting it
        /// has no effect.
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
        /// This is the library's default timeout. Changing it means editing the getter, since the
        /// setter discards values.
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
        /// A new report instance is built on every call. Passing Site along gives the report the
        /// same designer or container context as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            YearlyWaterBudgetLetterDTL rpt = new YearlyWaterBudgetLetterDTL();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returning null here means no job is ever matched and reused. Each request gets a new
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
