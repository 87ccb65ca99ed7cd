/*
 * Exposes a compiled Crystal Reports layout as a typed .NET class, with a companion component that
 * builds instances of it for report caching. PenaltyRegisterSMR inherits loading and rendering
 * from ReportClass and only fixes which embedded .rpt resource is used. It then maps named
 * properties onto fixed positions in the loaded report's Sections and ParameterFields collections.
 * CachedPenaltyRegisterSMR implements ICachedReport, so callers ask it for report instances and
 * caching settings instead of constructing the report directly. Every index below must match the
 * order inside the .rpt file.
 */
namespace NORDABEX.UMS.Client.Reports
{
	using System;
	using System.Drawing;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using System.ComponentModel;
	using CrystalDecisions.ReportSource;
	
	/// <summary>
	/// All behaviour comes from ReportClass; the members below only pin the resource name and give
	/// typed access to sections and parameters of the loaded definition.
	/// </summary>
	public class PenaltyRegisterSMR : ReportClass
	{
		/// <summary>
		/// Does no work of its own; the base class is the part that loads the report from the
		/// resource named below.
		/// </summary>
		public PenaltyRegisterSMR() : base()
		{
		}
		
		/// <summary>
		/// Empty setters on this and the next two properties make assignments silently ignored, so
		/// the resource binding cannot be redirected at run time.
		/// </summary>
		public override string ResourceName
		{
			get { return @"PenaltyRegisterSMR.rpt"; }
			set {}
		}
		
		public override bool NewGenerator
		{
			get { return true; }
			set {}
		}
		
		/// <summary>
		/// The namespace-qualified name must equal the manifest name of the embedded .rpt. If the
		/// file or its namespace moves, this string must change with it, or the report cannot be
		/// found.
		/// </summary>
		public override string FullResourceName
		{
			get { return @"NORDABEX.UMS.Client.Reports.PenaltyRegisterSMR.rpt"; }
			set {}
		}
		
		/// <summary>
		/// Section getters read ReportDefinition.Sections by position, not by name, so the report
		/// must keep at least 26 sections (0 to 25) in this order. The property names do not follow
		/// index order, for example ReportHeaderSection3 is index 1 and ReportHeaderSection9 is
		/// index 2. Re-ordering sections in the designer means renumbering these getters.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section srh
		{
			get { return this.ReportDefinition.Sections[0]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection3
		{
			get { return this.ReportDefinition.Sections[1]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection9
		{
			get { return this.ReportDefinition.Sections[2]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection8
		{
			get { return this.ReportDefinition.Sections[3]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection7
		{
			get { return this.ReportDefinition.Sections[4]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection15
		{
			get { return this.ReportDefinition.Sections[5]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection17
		{
			get { return this.ReportDefinition.Sections[6]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection16
		{
			get { return this.ReportDefinition.Sections[7]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection2
		{
			get { return this.ReportDefinition.Sections[8]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection1
		{
			get { return this.ReportDefinition.Sections[9]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection4
		{
			get { return this.ReportDefinition.Sections[10]; }
		}
		
		/// <summary>
		/// Index 11 follows the eleven sections at 0 to 10; the getter does no lookup, so a changed
		/// layout silently yields whatever section now sits here.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section sph
		{
			get { return this.ReportDefinition.Sections[11]; }
		}
		
		/// <summary>
		/// Indexes 12 to 16 are the group header sections in the report's nesting order, with
		/// sghLocationNo at 13 between GroupHeaderSection4 and GroupHeaderSection1.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection4
		{
			get { return this.ReportDefinition.Sections[12]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section sghLocationNo
		{
			get { return this.ReportDefinition.Sections[13]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get { return this.ReportDefinition.Sections[14]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3
		{
			get { return this.ReportDefinition.Sections[15]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2
		{
			get { return this.ReportDefinition.Sections[16]; }
		}
		
		/// <summary>
		/// Index 17 sits between the last group header (16) and the first group footer (18).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section srd2
		{
			get { return this.ReportDefinition.Sections[17]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection2
		{
			// Footers run from index 18 to 22 in the order 2, 4, 1, 3, 5. That order is the
			// report's section order, not the numeric order of the names.
			get { return this.ReportDefinition.Sections[18]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection4
		{
			get { return this.ReportDefinition.Sections[19]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get { return this.ReportDefinition.Sections[20]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection3
		{
			get { return this.ReportDefinition.Sections[21]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection5
		{
			get { return this.ReportDefinition.Sections[22]; }
		}
		
		/// <summary>
		/// The two report footers take indexes 23 and 24, and the last section, index 25, follows
		/// them.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
		{
			get { return this.ReportDefinition.Sections[23]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection2
		{
			get { return this.ReportDefinition.Sections[24]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section spf
		{
			get { return this.ReportDefinition.Sections[25]; }
		}
		
		/// <summary>
		/// Parameter getters read DataDefinition.ParameterFields by position, so each index must
		/// match where the parameter sits in the .rpt. A caller setting values through these
		/// properties writes to whatever field occupies that slot.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCustomer
		{
			get { return this.DataDefinition.ParameterFields[0]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitLocation
		{
			get { return this.DataDefinition.ParameterFields[1]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitRoute
		{
			get { return this.DataDefinition.ParameterFields[2]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitBillGroup
		{
			get { return this.DataDefinition.ParameterFields[3]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCycle
		{
			get { return this.DataDefinition.ParameterFields[4]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get { return this.DataDefinition.ParameterFields[5]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get { return this.DataDefinition.ParameterFields[6]; }
		}
		
		/// <summary>
		/// prmFromDate (7) and prmToDate (8) are separate fields, and nothing here checks that the
		/// first is not later than the second.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFromDate
		{
			get { return this.DataDefinition.ParameterFields[7]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmToDate
		{
			get { return this.DataDefinition.ParameterFields[8]; }
		}
		
		/// <summary>
		/// prmSortCriteria at 9 ends the first block of ten parameters, whose names are repeated
		/// with a prefix at indexes 16 to 25.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSortCriteria
		{
			get { return this.DataDefinition.ParameterFields[9]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerUDC
		{
			get { return this.DataDefinition.ParameterFields[10]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationUDC
		{
			get { return this.DataDefinition.ParameterFields[11]; }
		}
		
		/// <summary>
		/// Indexes 10 to 15 have no prefixed counterpart below, so they exist only once in the
		/// collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatus
		{
			get { return this.DataDefinition.ParameterFields[12]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmChargesDueBefore
		{
			get { return this.DataDefinition.ParameterFields[13]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmPosted
		{
			get { return this.DataDefinition.ParameterFields[14]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCommunity
		{
			get { return this.DataDefinition.ParameterFields[15]; }
		}
		
		/// <summary>
		/// Indexes 16 to 25 carry the names of indexes 0 to 9 under a PenaltyRegisterCND1rpt
		/// prefix. They are distinct entries, so a value given to prmLimitCustomer at 0 is not
		/// applied to this field at 16; a caller must set both where both are used.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer
		{
			get { return this.DataDefinition.ParameterFields[16]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitLocation
		{
			get { return this.DataDefinition.ParameterFields[17]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitRoute
		{
			get { return this.DataDefinition.ParameterFields[18]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup
		{
			get { return this.DataDefinition.ParameterFields[19]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCycle
		{
			get { return this.DataDefinition.ParameterFields[20]; }
		}
		
		/// <summary>
		/// The name is spelled FilterServceRoute, unlike prmFilterServiceRoute at index 5. Search
		/// and rename by the exact spelling.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute
		{
			get { return this.DataDefinition.ParameterFields[21]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass
		{
			get { return this.DataDefinition.ParameterFields[22]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFromDate
		{
			get { return this.DataDefinition.ParameterFields[23]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmToDate
		{
			get { return this.DataDefinition.ParameterFields[24]; }
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PenaltyRegisterCND1rpt_prmSortCriteria
		{
			get { return this.DataDefinition.ParameterFields[25]; }
		}
	}
	
	/// <summary>
	/// The toolbox bitmap is loaded from the Crystal ExportOptions assembly.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedPenaltyRegisterSMR : Component, ICachedReport
	{
		public CachedPenaltyRegisterSMR()
		{
		}
		
		/// <summary>
		/// Returning true offers instances from CreateReport for caching; the empty setter means
		/// this cannot be turned off per instance.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set {}
		}
		
		/// <summary>
		/// Fixed at false, so database logon information is not declared shareable between cached
		/// copies of this report.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set {}
		}
		
		/// <summary>
		/// Uses the library's default timeout constant instead of a value specific to this report.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}
		
		/// <summary>
		/// Builds a fresh PenaltyRegisterSMR on each call; nothing is kept or reused in this class.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			PenaltyRegisterSMR rpt = new PenaltyRegisterSMR();
			// Copies this component's Site onto the report so the new report belongs to the same
			// container or designer context as its creator. When the component is not sited, the
			// report gets a null Site.
			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// Returns null for every request, so no per-request key is given and the RequestContext is
		/// never read; all requests get the same caching treatment.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			return null;
		}
	}
}
