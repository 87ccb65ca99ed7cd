/*
 * Exposes the MiscDetailDTL report to the report cache as a component with fixed answers: it is
 * always cacheable, never shares database logon info, uses the shared default timeout and returns
 * null as its custom key for every request. Every setter discards its value, so these answers
 * cannot be changed.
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
public class CachedMiscDetailDTL : Component, ICachedReport
{
	public CachedMiscDetailDTL()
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
		MiscDetailDTL rpt = new MiscDetailDTL();
		// Each call gives a new report, and copying Site lets it use the same container services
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
