/*
 * Supplies a cache-aware report source with fixed caching settings for RefundProcessWarningRecords
 * and creates new instances of that report on demand. The component reports itself as cacheable,
 * keeps database logon info unshared, uses the shared default timeout and returns no custom cache
 * key. Only CreateReport does real work.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace NORDABEX.UMS.Client.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedRefundProcessWarningRecords : Component, ICachedReport
    {
        public CachedRefundProcessWarningRecords()
        {
        }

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

        /// <summary>
        /// Creates a new report on every call and gives it this component's Site, so it joins the
        /// same designer container when one exists.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            RefundProcessWarningRecords rpt = new RefundProcessWarningRecords();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// The request argument is not read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache Key is sufficient in most cases.  
            return null; // Default behavior
        }
    }
}
