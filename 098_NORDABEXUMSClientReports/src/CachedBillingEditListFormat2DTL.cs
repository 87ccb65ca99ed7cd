namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    
    
    /// <summary>
    /// Component that gives a report viewer a factory for BillingEditListFormat2DTL together with
    /// its cache settings.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedBillingEditListFormat2DTL : Component, ICachedReport {
        
        public CachedBillingEditListFormat2DTL() {
        }
        
        /// <summary>
        /// Gets a value indicating whether a report instance's cached copy should be used.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Always true and the setter is ignored, so generated copies are always eligible
                // for caching.
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Indicates whether cached copies of an instance of a particular report can be shared among all users. 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // False keeps cached copies from being shared under one database logon.
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Gets a value for how often a specific report instance's cached copy should be refreshed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // Uses the library's default refresh interval; assignments are discarded.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Create an instance of the report.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            BillingEditListFormat2DTL rptObj = new BillingEditListFormat2DTL();
            // Passes this component's site to the new report so both share the same container
            // services.
            rptObj.Site = Site;
            return rptObj;
        }
        
        /// <summary>
        /// Gets a value that represents the scope of sharing a given report instance's cached copy.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // Null means no custom cache key, leaving key selection to the caching service.
            return null;
        }
    }
}
