/*
 * Wraps the CurrentCustomerDTL report as a component that implements the Crystal Reports
 * ICachedReport contract. A report source can ask it whether to cache, for how long and under what
 * key, and can call CreateReport for a new report instance. Every answer is fixed, and the empty
 * setters discard any value assigned.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCurrentCustomerDTL : Component, ICachedReport {
        
        public CachedCurrentCustomerDTL() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Always true, and the empty setter discards assignments, so this report is always
            // offered for caching.
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // Always false, and writes are discarded the same way.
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
                // The timeout comes from the shared CachedReportConstants.DEFAULT_TIMEOUT, so it
                // can be changed only there.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Each call builds a new CurrentCustomerDTL and gives it this component's Site, so the
        /// report sits in the same container as its wrapper.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            CurrentCustomerDTL rpt = new CurrentCustomerDTL();
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // The request is ignored and null is returned, so no request-specific key is supplied.
            return null;
        }
    }
}
