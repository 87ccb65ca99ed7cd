/*
 * Wraps the PaymentArrangementAgreementDTL report as a component that a Crystal Reports cache can
 * ask for new report documents. IsCacheable, ShareDBLogonInfo and CacheTimeOut return fixed values
 * and discard any assignment. GetCustomizedCacheKey returns null, so the request is never read.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentArrangementAgreementDTL : Component, ICachedReport {
        public CachedPaymentArrangementAgreementDTL() {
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

        /// <summary>
        /// Fixed at false, so the cache is not told to share database logon details between report
        /// instances. Assignments are ignored.
        /// </summary>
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
            // A new report object on each call; nothing is kept, so callers own the returned
            // document.
            ReportDocument document = new NORDABEX.UMS.Client.Reports.PaymentArrangementAgreementDTL();
            document.Site = Site;
            return document;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
