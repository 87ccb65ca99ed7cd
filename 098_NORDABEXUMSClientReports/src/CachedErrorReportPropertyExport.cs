/*
 * Lets a Crystal Reports report source treat ErrorReportPropertyExport as a cached report. It
 * answers the cache questions with constant values and creates a new report instance on demand.
 * The three properties return fixed values, and their setters drop whatever is assigned.
 * CreateReport returns a separate ErrorReportPropertyExport each time, carrying this component's
 * Site.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System.ComponentModel;
    
    
    /// <summary>
    /// Class to encapsulates the cached report which has an updatable data set.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedErrorReportPropertyExport : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// Nothing is initialised here, so all behaviour comes from the constant members below.
        /// </summary>
        public CachedErrorReportPropertyExport() {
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
            // Writes are ignored, so this reads false after any assignment.
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            ErrorReportPropertyExport rpt = new ErrorReportPropertyExport();
            // The new report takes this wrapper's Site, and gets null when the wrapper is unsited.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            return key;
        }
    }
}
