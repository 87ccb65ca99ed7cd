/*
 * Implements ICachedReport so a Crystal Reports caching layer can obtain BatchTotalsSMR instances:
 * it marks the report as cacheable, with the default timeout and without shared database logon
 * info, and CreateReport builds each fresh report.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedBatchTotalsSMR : System.ComponentModel.Component, ICachedReport
    {
        public CachedBatchTotalsSMR()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setters here ignore their values, so the fixed answers always hold.
            set
            {
                // Do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                // Do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Returns the library's default timeout constant rather than a per-report value.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // Do nothing
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument result = new BatchTotalsSMR();
            // Copies this component's Site onto the new report so that it joins the same designer
            // container, if there is one.
            result.Site = this.Site;
            return result;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Always null: no request-specific key is built from the RequestContext.
            string key = null;
            return key;
        }
    }
}
