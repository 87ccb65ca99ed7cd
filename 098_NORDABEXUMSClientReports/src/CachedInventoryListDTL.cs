/*
 * Wraps the InventoryListDTL report in a component that implements ICachedReport, so a report host
 * can ask for its caching policy and get fresh report instances. Each property getter returns a
 * fixed value and each setter drops what it is given, so the policy cannot be changed at run time.
 * CreateReport builds a new report on every call and passes on this component's site.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedInventoryListDTL : Component, ICachedReport
    {
        public CachedInventoryListDTL()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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
            NORDABEX.UMS.Client.Reports.InventoryListDTL rpt = new NORDABEX.UMS.Client.Reports.InventoryListDTL();
            // Copying the site ties the new report to the same container as this component.
            rpt.Site = base.Site;
            return rpt;
        }

        /// <summary>
        /// Gives null for every request, so no request-specific key part is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
