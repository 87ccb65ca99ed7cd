/*
 * Lets a Crystal Reports report source treat DeviceTestingDTL as a cached report. Caching is
 * always on, logon information is not shared, and the default timeout applies. CreateReport
 * returns a newly built DeviceTestingDTL for each call. Warning 1591 about public members without
 * XML comments is off for this file only.
 */
#pragma warning disable 1591

namespace NORDABEX.UMS.Client.Reports
{
    
    
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedDeviceTestingDTL : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedDeviceTestingDTL()
        {
        }

		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				// Fixed at true, and the empty setter discards any value.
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
				// Stays false whatever is assigned, so database logon details are not shared.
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
				// Relies on the library's default timeout constant rather than a value set here.
				return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{ }
		}
		
		public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			global::NORDABEX.UMS.Client.Reports.DeviceTestingDTL report = new global::NORDABEX.UMS.Client.Reports.DeviceTestingDTL();
			// Passing Site on keeps the created report in the same container as this component.
			report.Site = this.Site;
			return  report;
		}
		
		public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
		{
			// Left null, so no custom cache key is supplied.
			string key = null;
			
			// The following is the default implementation
			// The key is determined by ReportSource + parameters + logon info + Selection Formula
			
			return key;
		}
    }
}

#pragma warning restore 1591
