using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Class CachedPaymentReceiptFormat2TMH6000III
    /// </summary>
    /// <seealso cref="System.ComponentModel.Component" />
    /// <seealso cref="CrystalDecisions.ReportSource.ICachedReport" />
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentReceiptFormat2TMH6000III : Component, ICachedReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedPaymentReceiptFormat2TMH6000III"/> class.
        /// </summary>
        public CachedPaymentReceiptFormat2TMH6000III()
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
            // Any assigned value is thrown away, so caching stays enabled whatever a designer or
            // caller sets.
            set { ; }
            // Always true, which makes this layout eligible for caching by the report manager.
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
            // Fixed at false, so database logon details are never shared between report documents
            // built by this wrapper.
            get { return false; }
            // The empty setter means an attempt to enable sharing does nothing and raises no
            // error.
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
            // Ignored on write, so the shared default timeout is the only source of this value.
            set { ; }
            // Changing the shared default changes the timeout for every wrapper in this family
            // together.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
        }


        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <returns>CrystalDecisions.CrystalReports.Engine.ReportDocument.</returns>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a separate document on each call, so no state is kept between requests.
            PaymentReceiptFormat2TMH6000III rpt = new PaymentReceiptFormat2TMH6000III();
            // The site is copied from the wrapper; it is null whenever the wrapper has no
            // container.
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
