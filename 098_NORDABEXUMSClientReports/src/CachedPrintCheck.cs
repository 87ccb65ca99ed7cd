using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports {

	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedPrintCheck : Component, ICachedReport
	{
		public CachedPrintCheck()
		{
		}

		/// <summary>
		/// Always true; the setter ignores assignments.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable 
		{
			get { return true; }
			set {}
		}

		/// <summary>
		/// Always false, so this report does not reuse logon details from other reports.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo 
		{
			get { return false; }
			set {}
		}

		[Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut 
        {
			// Timeout comes from the shared constant; assignments are ignored.
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}

		// Method to create a Report Document based on the saved report document. 
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			// A new check document is built on every call, so callers never share one instance.
			NORDABEX.UMS.Client.Reports.PrintCheck rpt = new NORDABEX.UMS.Client.Reports.PrintCheck();
			// Passes on this component's container site so the report lives in the same design
			// context.
			rpt.Site = this.Site;
			return rpt;
		}

		// Method to return a customized key that can uniquely identify this report document.
		// Note: Returning null or empty string will make the default cache key be used as the cache key
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Null makes the engine fall back to its default cache key.
			string key = null;
            return key;
		}
	}
}
