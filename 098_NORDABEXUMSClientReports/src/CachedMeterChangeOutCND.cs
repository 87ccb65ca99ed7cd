/*
 * Exposes MeterChangeOutCND to the Crystal Reports cache through the ICachedReport interface. Its
 * settings are constants with empty setters: cacheable, no shared database logon info, and the
 * default timeout from CachedReportConstants. CreateReport returns a new MeterChangeOutCND
 * carrying this component's site. GetCustomizedCacheKey never derives a key from the request.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    /// <summary>
    /// Summary description for CachedMeterChangeOutCND.
    /// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedMeterChangeOutCND : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedMeterChangeOutCND()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Assignments are dropped by the empty setter, so a designer cannot switch caching
                // off for this report.
                return true;
            }
            set
            {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{			
			get
			{
				return false;
			}
			set
			{}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{}
		}

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            MeterChangeOutCND rpt=new MeterChangeOutCND();
            // Each call builds a separate report instance, which inherits this component's
            // container through the copied site.
            rpt.Site=Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for every request, so the request's contents never influence a key
            // here.
            string key = null;
            return key;
        }
    }
}
