using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Class CachedPaymentReciept
    /// </summary>
    /// <seealso cref="System.ComponentModel.Component" />
    /// <seealso cref="CrystalDecisions.ReportSource.ICachedReport" />
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPaymentReciept : Component, ICachedReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedPaymentReciept"/> class.
        /// </summary>
        public CachedPaymentReciept()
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
            // The setter is empty, so caching cannot be turned off through this property.
            set { ; }
            // The getter never reads stored state, so it always returns true whatever was
            // assigned.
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
            // Always false, so every document created here uses its own database logon
            // information.
            get { return false; }
            // Writes are discarded, so assigning true leaves logon sharing off.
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
            // The assigned timeout is dropped, so callers cannot lengthen or shorten caching for
            // this report alone.
            set { ; }
            // This uses the shared default, so a change to that constant affects all of these
            // wrappers.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
        }


        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <returns>CrystalDecisions.CrystalReports.Engine.ReportDocument.</returns>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call creates a separate document, so no report instance is reused across calls.
            PaymentReciept rpt = new PaymentReciept();
            // Hands the wrapper's site to the report; it is null if the wrapper has never been
            // sited.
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
