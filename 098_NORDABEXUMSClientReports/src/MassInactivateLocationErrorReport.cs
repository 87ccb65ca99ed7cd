/*
 * Wraps the embedded layout MassInactivateLocationErrorReport.rpt as a typed report class, with a
 * cacheable component that creates it on demand. Unlike the mass-change reports, it exposes only
 * five positional section accessors and no parameter accessors. The cached wrapper returns fixed
 * caching answers and builds a new report for each CreateReport call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
	
	/// <summary>
	/// Typed view exposing sections 0 to 4 of the layout by position. There are no parameter
	/// properties, so any parameters must be reached through DataDefinition directly.
	/// </summary>
	public class MassInactivateLocationErrorReport : ReportClass
	{



		public MassInactivateLocationErrorReport()
		{
		}
		public override string ResourceName
		{
			get
			{
				return "MassInactivateLocationErrorReport.rpt";
			}
			set
			{
			}
		}
		public override bool NewGenerator
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// Resource name from which the ReportClass base loads the layout; the empty setter makes
		/// it fixed.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.MassInactivateLocationErrorReport.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Hidden from the designer and property grid. Section1 maps to index 0, and each following
		/// SectionN maps to index N minus 1.
		/// </summary>
		[System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		/// <summary>
		/// Index 4 is the last section accessor, so the layout is expected to have at least five
		/// sections.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
	}
    /// <summary>
    /// ICachedReport component for this report: caching is enabled, logon information is not
    /// shared, and the library's default timeout applies.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedMassInactivateLocationErrorReport : Component, ICachedReport
	{
        public CachedMassInactivateLocationErrorReport()
		{
	
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}


        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}
		/// <summary>
		/// Creates a new report on every call and copies this component's Site onto it, which is
		/// null when the component is unsited.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			MassInactivateLocationErrorReport rpt = new MassInactivateLocationErrorReport();

			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// The request is ignored, so every request receives the same null key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;

	
			//
			// The key will default to null, which tells the
			// ReportManager to use its default caching method.
			//
			return key;
		}
	}
}
