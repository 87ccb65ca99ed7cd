/*
 * Wraps AuditHistory as a Crystal Reports ICachedReport component, which tells a report source
 * that the report may be cached, for how long and under which key, and builds fresh instances
 * through CreateReport. Warning 1591 (missing XML comments on public members) is turned off for
 * this file and restored at its end.
 */
#pragma warning disable 1591

namespace NORDABEX.UMS.Client.Reports
{
    
    
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAuditHistory : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedAuditHistory()
        {
        }

		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				// Caching is always allowed. The empty setter ignores any attempt to turn it off.
				return true;
			}
			set
			{ }
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				// Fixed at false, so database logon details are not shared.
				return false;
			}
			set
			{ }
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual global::System.TimeSpan CacheTimeOut
		{
			get
			{
				// Uses the library's default cache lifetime instead of a custom TimeSpan.
				return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{ }
		}
		
		public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			global::NORDABEX.UMS.Client.Reports.AuditHistory report = new global::NORDABEX.UMS.Client.Reports.AuditHistory();
			// Copies this component's Site to the new report so it sits in the same container as
			// its wrapper.
			report.Site = this.Site;
			return  report;
		}
		
		public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
		{
			// Returning null supplies no custom key.
			string key = null;
			
			// The following is the default implementation
			// The key is determined by ReportSource + parameters + logon info + Selection Formula
			
			return key;
		}
    }
}

#pragma warning restore 1591
