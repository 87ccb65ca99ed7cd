/*
 * Exposes the PaymentImportErrorRecords report to a Crystal Reports cache as a component. The
 * cache settings are fixed: cacheable, no shared database logon, the default timeout and no custom
 * key. Each CreateReport call returns a newly built report that carries this component's Site.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// The toolbox icon is the bitmap resource "report.bmp", looked up in the assembly that defines
    /// ExportOptions.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentImportErrorRecords : Component, ICachedReport {
        public CachedPaymentImportErrorRecords() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        public virtual ReportDocument CreateReport() {
            ReportDocument document = new NORDABEX.UMS.Client.Reports.PaymentImportErrorRecords();
            document.Site = Site;
            return document;
        }

        /// <summary>
        /// Null for every request, since the request argument is never read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
