/*
 * Serves as the cache-facing factory for the EnhancedGLReportForPaymentTypesCND report.
 * CreateReport builds a fresh report instance and hands it this component's Site. The fixed
 * properties declare the report cacheable, not sharing database logon info, and timed out by
 * CachedReportConstants.DEFAULT_TIMEOUT.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports {
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedEnhancedGLReportForPaymentTypesCND : System.ComponentModel.Component, ICachedReport
	{
		public CachedEnhancedGLReportForPaymentTypesCND()
		{
		}

		#region ICachedReport Members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // The empty setters here discard every assignment, so these three values cannot be
            // changed on this class at run time.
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
        public virtual System.TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

		public virtual ReportDocument CreateReport()
		{
            EnhancedGLReportForPaymentTypesCND rpt = new EnhancedGLReportForPaymentTypesCND();
			// Without this step the new report would not share the Site that this component has
			// when it is hosted in a designer.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;

			// Returning null lets the system perform standard caching based on
			// report name and parameters.

			return key;
		}

		#endregion

	}
}
