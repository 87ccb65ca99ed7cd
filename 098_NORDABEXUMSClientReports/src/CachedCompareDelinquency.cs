namespace NORDABEX.UMS.Client.Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    /// <summary>
    /// Summary description for CachedCompareDelinquency.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCompareDelinquency : Component, ICachedReport {

        /// <summary>
        /// Cacheable wrapper that hands out new CompareDelinquency instances to a report viewer or
        /// server.
        /// </summary>
        public CachedCompareDelinquency() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
                // Do nothing, since this is calculated when CreateReport is called.
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
                // Do nothing, since this is calculated when CreateReport is called.
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // Do nothing, since this is calculated when CreateReport is called.
            }
        }
        
        /// <summary>
        /// Every call builds a new report, and the wrapper keeps no reference to it. Copying Site
        /// lets the report see the same container and designer services as this component.
        /// </summary>
        public  virtual ReportDocument CreateReport(){
            CompareDelinquency rpt =new CompareDelinquency();
            rpt.Site=this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returning null gives no custom cache key, so the host's own key is used for every
        /// request.
        /// </summary>
        public  virtual string GetCustomizedCacheKey(RequestContext request){
            return null;
        }

    }
}
