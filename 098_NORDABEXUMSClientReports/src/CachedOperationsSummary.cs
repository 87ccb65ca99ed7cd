/*
 * Gives a Crystal Reports caching layer new OperationsSummary report documents through
 * ICachedReport. Its cache settings are fixed: caching on, no shared database logon, the shared
 * default timeout and no custom cache key. Each CreateReport call builds a fresh report and passes
 * this component's Site to it.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedOperationsSummary : Component, ICachedReport {
        public CachedOperationsSummary() {
        }

        /// <summary>
        /// Hidden from the property grid and from designer-generated code. The setter drops any
        /// value, so a read returns true whatever was assigned.
        /// </summary>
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
            ReportDocument document = new NORDABEX.UMS.Client.Reports.OperationsSummary();
            // Passes this component's Site on, so the report joins the same container. Site is
            // null when the component has not been sited.
            document.Site = Site;
            return document;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
