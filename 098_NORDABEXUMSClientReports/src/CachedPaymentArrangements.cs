/*
 * Makes the PaymentArrangements report available to the Crystal report cache as a component. Its
 * properties are hard-coded: it is always cacheable, never shares database logon info, and always
 * times out after the shared default. Each call to CreateReport builds a new PaymentArrangements
 * document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentArrangements : Component, ICachedReport
    {
        public CachedPaymentArrangements()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Assigning to this property is ignored. Only a subclass override can change it.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // This class uses the same shared timeout constant as
                // CachedCommunicationPreferencesSMR.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            // Builds a fresh instance per call. The component's Site, which may be null, is copied
            // so the report joins the same container.
            ReportDocument document = new PaymentArrangements();
            document.Site = Site;
            return document;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // A null key leaves cache-key selection free of any request-specific part from this
            // class.
            return null;
        }
    }
}
