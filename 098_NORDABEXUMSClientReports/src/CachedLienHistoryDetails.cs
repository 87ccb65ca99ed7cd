/*
 * Adapts the LienHistoryDetails report to ICachedReport, giving a report host a fixed caching
 * policy and a way to build new report instances. The getters return constants and the setters
 * ignore assignment, so designer or code changes to these properties have no effect. Each
 * CreateReport call returns a separate LienHistoryDetails object that carries over this
 * component's site.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedLienHistoryDetails : Component, ICachedReport
    {
        public CachedLienHistoryDetails()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        public virtual ReportDocument CreateReport()
        {
            NORDABEX.UMS.Client.Reports.LienHistoryDetails rpt = new NORDABEX.UMS.Client.Reports.LienHistoryDetails();
            // Handing over the site places the new report in the same container as this component.
            rpt.Site = base.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null whatever the request holds, so nothing request-specific is added.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
