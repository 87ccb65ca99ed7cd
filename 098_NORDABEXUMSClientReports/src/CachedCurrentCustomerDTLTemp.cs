/*
 * Wraps the CurrentCustomerDTLTemp report as an ICachedReport component. A report source asks it
 * whether the report may be cached, for how long and under what key, and calls CreateReport to get
 * a new instance. The properties return fixed values, and assignments to them have no effect.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCurrentCustomerDTLTemp : Component, ICachedReport {
        
        public CachedCurrentCustomerDTLTemp() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Fixed at true whatever is assigned, so the report is always offered for caching.
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // Fixed at false, and the empty setter ignores writes.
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
                // Uses the shared CachedReportConstants.DEFAULT_TIMEOUT instead of a value of its
                // own.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Creates a new CurrentCustomerDTLTemp on every call and copies this component's Site onto
        /// it, so the report belongs to the wrapper's container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            CurrentCustomerDTLTemp rpt = new CurrentCustomerDTLTemp();
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // The request argument is not read, and null is returned for every request.
            return null;
        }
    }
}
