/*
 * Presents the MissingServicesList report to the report cache as a component with fixed answers:
 * always cacheable, no shared database logon info, the common default timeout and a null custom
 * cache key for any request. Every setter discards its value.
 */
using System.ComponentModel;
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
  
[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
public class CachedMissingServicesList : Component, ICachedReport
{
	public CachedMissingServicesList()
	{
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual bool IsCacheable
	{
		get
		{
			return true;
		}
		set
		{
			// do nothing
		}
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
		{
			// do nothing
		}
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
		{
			// do nothing
		}
	}
	
	public virtual ReportDocument CreateReport()
	{
		MissingServicesList rpt = new MissingServicesList();
		// Each call gives a fresh report, and copying Site lets it use the same container services
		// as this component.
		rpt.Site = this.Site;
		return rpt;
	}

	public virtual string GetCustomizedCacheKey(RequestContext request)
	{
		return null;

	}
}

}
