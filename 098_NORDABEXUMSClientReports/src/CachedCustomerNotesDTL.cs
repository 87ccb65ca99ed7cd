namespace NORDABEX.UMS.Client.Reports {
    
    
    /// <summary>
    /// Represents a cached version of the report. You can use this class directly, or as a base
    /// class for your own custom cached report class.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCustomerNotesDTL : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// Component that a report server can hold to create and cache CustomerNotesDTL instances
        /// through ICachedReport.
        /// </summary>
        public CachedCustomerNotesDTL() {
        }
        
        /// <summary>
        /// Indicates whether the report should be cached on the server or not.
        /// </summary>
        /// <returns>	/// true if the report is cachable; otherwise, false.	/// </returns>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Always cacheable; the setter ignores assignments, so a derived class overrides the
            // getter to turn caching off.
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Indicates whether the database login information is shared across all user sessions or specific to a session.
        /// </summary>
        /// <returns>	/// true if the database login information should be shared; otherwise, false.	/// </returns>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // False keeps database login information per session rather than shared across all
            // user sessions; the setter ignores assignments.
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Represents a time-span used to determine whether we should renew the report.
        /// </summary>
        /// <returns>	/// The default cache time-span.	/// </returns>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            // Uses the library default timeout; override the getter to change how long a cached
            // copy is kept before it is renewed.
            get {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <returns>	/// Returns a ReportDocument object.	/// </returns>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            // A fresh report object is created on each call, so each caller gets its own parameter
            // values and sections.
            CustomerNotesDTL report = new CustomerNotesDTL();
            // Passes this component's Site on to the report so it sits in the same design or
            // hosting container.
            report.Site = this.Site;
            return report;
        }
        
        /// <summary>
        /// Gets the customized cache key. Override this method in derived classes to provide customized
        /// cache keys.
        /// </summary>
        /// <param name="request">	/// The current context of the report request.	/// </param>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // Null leaves the cache key to the caching framework; derived classes return their own
            // key to split the cache per request.
            return null;
        }
    }
}
