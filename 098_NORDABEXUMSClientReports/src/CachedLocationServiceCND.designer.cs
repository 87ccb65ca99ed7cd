using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
	[ToolboxBitmap( typeof( CrystalDecisions.Shared.ExportOptions ), "report.bmp" )]
	 public class CachedLocationServiceCND : Component, ICachedReport  
	{
		public CachedLocationServiceCND()
		{
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool IsCacheable
		{
			get { return true; }			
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
			LocationServiceCND rpt = new LocationServiceCND();
			rpt.Site = this.Site;
			return rpt;
		}
	
		public virtual string  GetCustomizedCacheKey( RequestContext request )
		{
			return null;
		}
	}
}
