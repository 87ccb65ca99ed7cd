/*
 * Lets a Crystal Reports cache host treat BatchTotalsCND as cacheable. It allows caching with the
 * library's default timeout, returns false for ShareDBLogonInfo and builds a fresh report object
 * on each CreateReport call. Every setter discards its value, so these settings are fixed.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedBatchTotalsCND : Component, ICachedReport
    {
        public CachedBatchTotalsCND()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]    public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]    public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]    public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            BatchTotalsCND rpt = new BatchTotalsCND();
            // Hands the new report this component's container site, which is null when the
            // component has not been sited.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null; // Default key will be used
        }
    }
}
