/*
 * Lets a report cache build the payment reconciliation report on demand. CreateReport makes a new
 * PaymentReconciliationReportCND on every call and hands it this component's Site. The three cache
 * properties return fixed values and discard any assignment. No state is kept between calls, so
 * each caller gets its own report instance.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentReconciliationReportCND : Component, ICachedReport {
        public CachedPaymentReconciliationReportCND() {
        }
        
        /// <summary>
        /// Always true; the setter discards the value, so callers and the designer cannot turn
        /// caching off.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Fixed at CachedReportConstants.DEFAULT_TIMEOUT, and assigned values are dropped.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// The Site reference is copied onto the new report before it is returned, so the report
        /// shares this component's container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            PaymentReconciliationReportCND report = new PaymentReconciliationReportCND();
            report.Site = Site;

            return report;
        }
        
        /// <summary>
        /// Ignores the request and returns null on every call.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
