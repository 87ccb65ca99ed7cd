/*
 * Wraps the CommunicationPreferencesSMR report as a cacheable component. The ICachedReport caching
 * machinery reads its settings and calls CreateReport to get a fresh report document. Every
 * setting is fixed in code: it reports itself cacheable, never shares database logon info, and
 * uses the shared default timeout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// The toolbox icon is the "report.bmp" resource found next to the ExportOptions type, not one
    /// from this assembly.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCommunicationPreferencesSMR : Component, ICachedReport
    {
        public CachedCommunicationPreferencesSMR()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // The setter discards the value, so assignments have no effect and only an override
            // can change the answer.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // The value comes from the shared constant, so this report's timeout changes
                // whenever that constant does.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            // Builds a new document on every call rather than reusing one. Passing on Site puts
            // the report in the same container as this component; Site is null when the component
            // is not sited.
            ReportDocument document = new CommunicationPreferencesSMR();
            document.Site = Site;
            return document;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null means this component adds nothing from the request to the cache key.
            return null;
        }
    }
}
