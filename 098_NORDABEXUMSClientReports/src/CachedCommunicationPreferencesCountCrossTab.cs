/*
 * Exposes CommunicationPreferencesCountCrossTab to a Crystal Reports report source as an
 * ICachedReport component. Caching is switched on with the library's default timeout, and every
 * CreateReport call builds a new report instance. Warning 1591 for undocumented public members is
 * suppressed here and restored at the end of the file.
 */
#pragma warning disable 1591

namespace NORDABEX.UMS.Client.Reports
{
    
    
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCommunicationPreferencesCountCrossTab : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedCommunicationPreferencesCountCrossTab()
        {
        }

		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				// Always reports the report as cacheable, and assignments are dropped.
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
				// Logon information is never shared, because this getter is fixed at false.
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
				// Takes the timeout from CachedReportConstants.DEFAULT_TIMEOUT, so cache lifetime
				// can only change through that library constant.
				return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{ }
		}
		
		public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			global::NORDABEX.UMS.Client.Reports.CommunicationPreferencesCountCrossTab report = new global::NORDABEX.UMS.Client.Reports.CommunicationPreferencesCountCrossTab();
			// The new report inherits this component's Site, linking it to the same container.
			report.Site = this.Site;
			return  report;
		}
		
		public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
		{
			// A null result means no custom cache key is supplied.
			string key = null;
			
			// The following is the default implementation
			// The key is determined by ReportSource + parameters + logon info + Selection Formula
			
			return key;
		}
    }
}

#pragma warning restore 1591
