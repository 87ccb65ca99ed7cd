/*
 * Wraps the WorkOrderHistoryDTL report as an ICachedReport component for the Crystal Reports
 * caching framework. The framework reads cache policy from the three properties, asks
 * GetCustomizedCacheKey for a key, and calls CreateReport to build a new report instance. Every
 * policy value is fixed in this class, and each setter discards whatever it is given.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using System.Drawing;


namespace NORDABEX.UMS.Client.Reports {
    /// <summary>
    /// Summary description for CachedWorkOrderHistoryDTL.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedWorkOrderHistoryDTL : Component, ICachedReport {
        public CachedWorkOrderHistoryDTL() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            // This setter and the two below accept and drop any value, so a designer or caller
            // cannot switch caching off without overriding the virtual property.
            set {
                // Do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
                // Do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // The timeout is the library's shared default constant rather than a value chosen
                // for this report.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // Do nothing
            }
        }
        
        public virtual ReportDocument CreateReport() {
            WorkOrderHistoryDTL rpt = new WorkOrderHistoryDTL();
            // Copying Site hands this component's container context to the new report before it is
            // returned.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            // The key will be automatically generated if this method returns a null or empty string.
            return key;
        }
    }
}
