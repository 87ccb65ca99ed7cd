using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Class CachedPaymentRecieptTMH6000III
    /// </summary>
    /// <seealso cref="System.ComponentModel.Component" />
    /// <seealso cref="CrystalDecisions.ReportSource.ICachedReport" />
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentRecieptTMH6000III : Component, ICachedReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedPaymentRecieptTMH6000III"/> class.
        /// </summary>
        public CachedPaymentRecieptTMH6000III()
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
            // Assignments are ignored, so this wrapper always stays cacheable whatever a designer
            // or caller sets.
            set { ; }
            // The constant true is what the report manager reads when it decides whether to cache
            // this report.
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
            // Fixed at false, so each generated document keeps its own database logon and none is
            // shared.
            get { return false; }
            // The empty setter means an attempt to enable logon sharing is silently ignored.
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
            // The value is discarded, so the timeout cannot be tuned for this wrapper alone.
            set { ; }
            // Reads the shared default, so a change to that constant applies to every wrapper that
            // uses it.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
        }


        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <returns>CrystalDecisions.CrystalReports.Engine.ReportDocument.</returns>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a new document on every call; caching, when it happens, is left to the
            // caller.
            PaymentRecieptTMH6000III rpt = new PaymentRecieptTMH6000III();
            // Copies the wrapper's site, which may be null, onto the new document.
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
