namespace NORDABEX.UMS.Client.Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    
    
    /// <summary>
    /// Summary description for CachedTransactionListDTL.
    /// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedTransactionListDTL : System.ComponentModel.Component, ICachedReport {
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CachedTransactionListDTL() {
        }
        
        /// <summary>
        /// This method is called to see if the Report object can be cached by the 
        /// CachedReportSource class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Always true, so CachedReportSource is allowed to reuse a loaded copy. Assignments
            // are ignored.
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// This method is called to see if the Report object can share its logon information.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // Always false, so a cached copy does not share database logon details with other
            // requests. Assignments are ignored.
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// This method is called when a new instance needs to be created when the cached copy
        /// of the report expires in the cache and CachedReportSource.ReportDocument is called.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            // Uses the shared default lifetime. Assignments are ignored, so the timeout cannot be
            // changed per instance.
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Creates a new report and assigns the cache time out value
        /// </summary>
        /// <returns>ReportDocument - base class for a ReportObject</returns>
        public virtual ReportDocument CreateReport() {
            // Each call builds a fresh report, which the cache calls again after the cached copy
            // expires.
            TransactionListDTL rpt = new TransactionListDTL();
            // Passes this component's Site on so the new report runs in the same design-time
            // container. Site is null outside a designer.
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns the custom cache key used with the Caching Service Provider
        /// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
            // Returning null gives no custom key, so the caching provider falls back to its own
            // key for the request.
            string key = null;
            return key;
        }
    }
}
