/*
 * Wraps an embedded Crystal Reports definition in a typed class whose properties read its
 * twenty-eight sections and two parameter fields by fixed position from ReportDefinition.Sections
 * and DataDefinition.ParameterFields. A second class implements ICachedReport for it: it marks the
 * report cacheable, uses the default timeout, does not share logon information, and builds a new
 * instance with its own Site on request. The positional accessors stay correct only while the
 * embedded .rpt keeps the same order of sections and parameters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace NORDABEX.UMS.Client.Reports{
	/// <summary>
	/// Summary description for PenaltyNoticeDTL.
	/// </summary>
	public class PenaltyNoticeDTL : ReportClass
	{
		/// <summary>
		/// Only calls the ReportClass base constructor; the layout comes from the embedded .rpt
		/// named below.
		/// </summary>
		public PenaltyNoticeDTL() : base()
		{
		}

		/// <summary>
		/// Short file name of the embedded .rpt; the empty setter discards any assignment.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return @"PenaltyNoticeDTL.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Returns true to the ReportClass base; the setter ignores assigned values.
		/// </summary>
		public override bool NewGenerator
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

		/// <summary>
		/// Must equal the namespace plus file name under which the .rpt is embedded; renaming
		/// either one without updating this string breaks the lookup by this name.
		/// </summary>
		public override String FullResourceName
		{
			get
			{
				return @"NORDABEX.UMS.Client.Reports.PenaltyNoticeDTL.rpt";
			}
			set
			{
				// do nothing
			}
		}
		/// <summary>
		/// TSection3 is the first section, at index 0. Every section getter indexes by position, so
		/// reordering sections in the .rpt shifts what each name returns.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section TSection3
		{
			get {return ReportDefinition.Sections[0];}
		}
		/// <summary>
		/// Page header names follow no numeric order: indices 1 to 11 hold headers numbered 6, 16,
		/// 15, 20, 5, 4, 3, 2, 7, 17 and 1. Rely on the index, not the number in the name.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection6
		{
			get {return ReportDefinition.Sections[1];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection16
		{
			get {return ReportDefinition.Sections[2];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection15
		{
			get {return ReportDefinition.Sections[3];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection20
		{
			get {return ReportDefinition.Sections[4];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection5
		{
			get {return ReportDefinition.Sections[5];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection4
		{
			get {return ReportDefinition.Sections[6];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection3
		{
			get {return ReportDefinition.Sections[7];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection2
		{
			get {return ReportDefinition.Sections[8];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection7
		{
			get {return ReportDefinition.Sections[9];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection17
		{
			get {return ReportDefinition.Sections[10];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1
		{
			get {return ReportDefinition.Sections[11];}
		}
		/// <summary>
		/// Five group headers at indices 12 to 16 precede DetailSection1 at 17. They are followed
		/// by eight group footers at 18 to 25, whose names also skip and reorder numbers.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get {return ReportDefinition.Sections[12];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3
		{
			get {return ReportDefinition.Sections[13];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2
		{
			get {return ReportDefinition.Sections[14];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection5
		{
			get {return ReportDefinition.Sections[15];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection4
		{
			get {return ReportDefinition.Sections[16];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get {return ReportDefinition.Sections[17];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get {return ReportDefinition.Sections[18];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection3
		{
			get {return ReportDefinition.Sections[19];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection7
		{
			get {return ReportDefinition.Sections[20];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection5
		{
			get {return ReportDefinition.Sections[21];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection6
		{
			get {return ReportDefinition.Sections[22];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection8
		{
			get {return ReportDefinition.Sections[23];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection9
		{
			get {return ReportDefinition.Sections[24];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection10
		{
			get {return ReportDefinition.Sections[25];}
		}
		/// <summary>
		/// The report footer sits at index 26, and the single page footer at 27 is the last
		/// section, for twenty-eight in all.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
		{
			get {return ReportDefinition.Sections[26];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageFooterSection11
		{
			get {return ReportDefinition.Sections[27];}
		}
		/// <summary>
		/// There are only two parameters: the disconnect date at index 0 and DUEDATE at index 1.
		/// Their order must match the declaration order in the .rpt.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmDisconnectDate
		{
			get {return DataDefinition.ParameterFields[0];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_DUEDATE
		{
			get {return DataDefinition.ParameterFields[1];}
		}
	}
    /// <summary>
    /// Cache companion for PenaltyNoticeDTL, shaped the same way as the one for the reconciliation
    /// report; the toolbox icon comes from the report.bmp resource next to ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
	public class CachedPenaltyNoticeDTL : Component, ICachedReport
	{
		public CachedPenaltyNoticeDTL()
		{
		}

		/// <summary>
		/// Returns true unconditionally; the empty setter keeps the report cacheable whatever is
		/// assigned.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set { }
		}

		/// <summary>
		/// Returns false, so logon information is not declared shareable; assignments are ignored.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}

		/// <summary>
		/// The timeout is CachedReportConstants.DEFAULT_TIMEOUT and cannot be changed through this
		/// property.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}
		/// <summary>
		/// Each call creates a new PenaltyNoticeDTL and gives it this component's Site, placing the
		/// report in the component's container.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
            PenaltyNoticeDTL rpt = new PenaltyNoticeDTL();
            rpt.Site = this.Site;
            return rpt;
		}

		/// <summary>
		/// Returns null for every request and ignores the request argument, so no customized cache
		/// key is provided.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			String key = null;

			return key;
		}
	}
}
