using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;


namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for CachedCustomerListSMR.
	/// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCustomerListSMR : Component, ICachedReport
	{
		
		/// <summary>
		/// Holds no state; each call to CreateReport builds a fresh report.
		/// </summary>
		public CachedCustomerListSMR()
		{
		}

        /// <summary>
        /// Used to determine if the report is cached
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get 
			{
				// The setter is empty, so the report always reports itself as cacheable whatever a
				// caller assigns.
				return true;
			}

			set 
			{
			}
        }

        /// <summary>
        /// Gets a value indicating whether database logon info is shared.
        /// </summary>
        /// <value>Always <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Logon info is never shared between cached instances; assignments are ignored.
            get { return false; }

			set 
			{
			}
        }

        /// <summary>
        /// Gets the cache time out.
        /// </summary>
        /// <value>The cache time out.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Uses the shared default timeout, and the empty setter keeps it fixed.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }

			set 
			{
			}
        }

        /// <summary>
        /// Creates a new report
        /// </summary>
        /// <returns>The Created Report</returns>
        public virtual ReportDocument CreateReport()
		{
            CustomerListSMR rpt = new CustomerListSMR();
            // Passing the component's site lets the report resolve design-time services from the
            // same container.
            rpt.Site = Site;
			return rpt;
		}

        /// <summary>
        /// Gets a customized cachekey from the specified request context
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null leaves the viewer to build its own cache key, so there is no
            // per-request customization.
            String key = null;

            return key;
        }
	}
}
