namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Factory component with the same fixed cache settings as the others. Its setters discard
    /// every value assigned.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAutoPaymentReport : Component, ICachedReport
    {
        public CachedAutoPaymentReport()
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

        /// <summary>
        /// The report type built here decides which embedded layout is served for this factory. The
        /// returned instance takes this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            AutoPaymentWizardErrorReport rpt = new AutoPaymentWizardErrorReport();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache key is created by ReportDocument.BuildCacheKeyForRequest

            // NOTE: Be very cautious when defining cache keys because if the cache key is not unique
            // then a report of one set of data can be served to a client of a different set of data!
            return null; // null key means rely on ReportDocument.BuildCacheKeyForRequest(request)
        }

    }
}
