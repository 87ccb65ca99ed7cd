/*
 * Supplies PaymentArrangementHistoryDTL report documents to a Crystal Reports cache through
 * ICachedReport. The cache settings are constants that setters cannot change. CreateReport makes a
 * new report per call and copies this component's Site onto it, so the report shares the
 * component's container.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentArrangementHistoryDTL : Component, ICachedReport {
        public CachedPaymentArrangementHistoryDTL() {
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

        /// <summary>
        /// Reads CachedReportConstants.DEFAULT_TIMEOUT on every get, so changing that constant
        /// changes every cached report that uses it. The setter discards its value.
        /// </summary>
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
            // Returns a fresh document each time rather than reusing one. The Site copy lets the
            // report reach the same container services as this component.
            ReportDocument document = new NORDABEX.UMS.Client.Reports.PaymentArrangementHistoryDTL();
            document.Site = Site;
            return document;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
