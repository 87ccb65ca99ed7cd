/*
 * Wraps the LocationNotesDTL report as a designer component for a report cache: CreateReport
 * builds a new report document in the same container, and the fixed properties make it cacheable
 * with no shared logon, the default timeout and no custom cache key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;


namespace NORDABEX.UMS.Client.Reports
{
	[ToolboxBitmap( typeof( CrystalDecisions.Shared.ExportOptions ), "report.bmp" )]
	 public class CachedLocationNotesDTL : Component, ICachedReport  
	{
		public CachedLocationNotesDTL()
		{
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool IsCacheable
		{
			get { return true; }			
			// The setter ignores the value, so the component reports itself cacheable whatever is
			// assigned.
			set {  }
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set {  }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual System.TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {  }
		}


		public virtual ReportDocument CreateReport()
		{
			/*This is a report enabled component: return the customized report document associated with this component.*/
			LocationNotesDTL rpt = new LocationNotesDTL();
			// Hands over this component's Site so the report is sited in the same container.
			rpt.Site = this.Site;
			return rpt;
		}
	
		public virtual string  GetCustomizedCacheKey( RequestContext request )
		{
			// Null for every request, so no customized key is supplied.
			return null;
		}
	}
}
