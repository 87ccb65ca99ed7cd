using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Class CachedPaymentReceiptFormat2
    /// </summary>
    /// <seealso cref="System.ComponentModel.Component" />
    /// <seealso cref="CrystalDecisions.ReportSource.ICachedReport" />
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentReceiptFormat2 : Component, ICachedReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedPaymentReceiptFormat2"/> class.
        /// </summary>
        public CachedPaymentReceiptFormat2()
        {
        }

        #region ICachedReport Members

        /// <summary>
        /// Gets or sets a value indicating whether this instance is cacheable.
        /// </summary>
        /// <value><c>true</c> if this instance is cacheable; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // The setter ignores any value, so a designer or caller cannot switch caching off; the
            // getter below always reports true.
            set { ; }
            // Hard-coded true lets the report manager cache this report, provided it also honours
            // the timeout and key rules in this class.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [share database log on information].
        /// </summary>
        /// <value><c>true</c> if [share database log on information]; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, so each report document keeps its own database logon rather than
            // sharing one.
            get { return false; }
            // Assignments are discarded on purpose, so setting true here has no effect.
            set { ; }
        }

        /// <summary>
        /// Gets or sets the cache time out.
        /// </summary>
        /// <value>The cache time out.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Writes are dropped, so the timeout can only change through the shared constant, and
            // that also changes every wrapper that reads it.
            set { ; }
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
        }


        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <returns>CrystalDecisions.CrystalReports.Engine.ReportDocument.</returns>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new document is built on every call, so no report state carries over between
            // callers.
            PaymentReceiptFormat2 rpt = new PaymentReceiptFormat2();
            // Passes on this component's site, which may be null when the wrapper is not sited in
            // a container.
            rpt.Site = Site;
            return rpt;
        }

        /// <summary>
        /// Gets the customized cache key.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>System.String.</returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Nothing to customize. Let the ReportManager do the default.
            return null;
        }

        #endregion
    }
}
