/*
 * Supplies a cached-report wrapper for InterestRegisterSMR through the Crystal Reports
 * ICachedReport interface. Whatever consumes that interface reads whether caching is allowed, how
 * long an entry lives and which key to use, and calls CreateReport for a fresh report. Each of the
 * three settings is fixed, because every setter throws away the value it is given.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;


    /// <summary>
    /// Summary description for CachedInterestRegisterSMR.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedInterestRegisterSMR : Component, ICachedReport {	
        public CachedInterestRegisterSMR() {
        }
        #region ICachedReport Members

        /// <summary>
        /// Always true, so this report may be cached; assigning false has no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }

            set { }
        }


        /// <summary>
        /// Always false, and the empty setter keeps it that way.
        /// </summary>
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
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }

            set { }
        }


        /// <summary>
        /// Each call builds a new InterestRegisterSMR and passes on this component's Site, so a
        /// report made on a design surface gets that container's services.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            InterestRegisterSMR rpt = new InterestRegisterSMR();

            rpt.Site = this.Site;

            return rpt;

        }


        /// <summary>
        /// The request is not examined, so every request gets the same null key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            // By default, let the CrystalReportViewer control handle caching.

            return key;
        }

        #endregion
    }
}
