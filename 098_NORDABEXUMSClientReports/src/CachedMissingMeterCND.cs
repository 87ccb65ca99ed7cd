using System;
using System.ComponentModel;
using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for CachedMissingMeterCND.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions),"report.bmp")]
	public class CachedMissingMeterCND : Component, ICachedReport
	{
		/// <summary>
		/// Settings here are fixed by the getters, so a new instance needs no setup before the
		/// viewer uses it.
		/// </summary>
		public CachedMissingMeterCND()
		{
		}

		/// <summary>
		/// Indicates if the report should be cached.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
		{
			get
			{
				return true;
			}

			// Assignments are ignored; IsCacheable stays true whatever a designer or caller sets.
			set
			{}
		}

		/// <summary>
		/// Indicates if the report should be shared (re-used from - when same report with same parameters is requested ) in the asp.net cache.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}

			// Assignments are ignored, so logon info is never shared for this report.
			set
			{}
		}

		/// <summary>
		/// The time out value that is used for caching
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}

			// Assignments are ignored; the timeout always comes from
			// CachedReportConstants.DEFAULT_TIMEOUT.
			set
			{}
		}

		/// <summary>
		/// Method to create a report instance
		/// </summary>
		/// <returns></returns>
		public virtual ReportDocument CreateReport()
		{
			MissingMeterCND rpt = new MissingMeterCND();
			// Passing the Site gives the new report the same container and designer context as
			// this component.
			rpt.Site = this.Site;

			return rpt;
		}

		/// <summary>
		/// Use this method for shared reports that are cacheable.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			//
			// A null key causes a default key algorithm to be used.
			//
			return null;
		}
	}
}
