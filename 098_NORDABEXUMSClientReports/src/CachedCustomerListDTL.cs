/*
 * Wraps the CustomerListDTL report as a cacheable Crystal Reports component. The report engine
 * asks it whether to cache, for how long and under what key, and calls CreateReport to get a fresh
 * report. Every property returns a fixed value and has an empty setter, so assigning to it has no
 * effect.
 */
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCustomerListDTL : Component, ICachedReport
    {
        public CachedCustomerListDTL() { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get => true;
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get => false;
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get => CachedReportConstants.DEFAULT_TIMEOUT;
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            // Each call builds a new report object, and copying Site lets the report use the same
            // container services as this component.
            var rpt = new CustomerListDTL();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
