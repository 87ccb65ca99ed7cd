/*
 * Wraps an embedded Crystal Reports definition for a detailed lien write-off register so callers
 * can load it, reach its sections and set its parameters by name rather than by raw index.
 * LienWriteOffRegisterDTL derives from ReportClass and points the engine at the embedded .rpt
 * through its resource names; its typed properties resolve sections and parameter fields by fixed
 * position. CachedLienWriteOffRegisterDTL implements ICachedReport, so a caching report source can
 * ask it whether the report may be cached and for how long, and call CreateReport to get a fresh
 * LienWriteOffRegisterDTL. The report definition itself decides the layout and data; this code
 * only exposes it.
 */
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing.Printing;
using System;
using System.ComponentModel;
using CrystalDecisions.ReportSource;
using System.Drawing;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for LienWriteOffRegisterDTL.
	/// </summary>
	public class LienWriteOffRegisterDTL : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		/// <summary>
		/// Nothing is loaded here; ReportClass reads the .rpt named by FullResourceName when the
		/// report is first loaded, so the section and parameter properties below only work once
		/// that has happened.
		/// </summary>
		public LienWriteOffRegisterDTL() : base()
		{
		}

		/// <summary>
		/// The setter ignores any value, so the resource name stays fixed to this report's .rpt
		/// whatever a designer or caller assigns.
		/// </summary>
		public override string ResourceName
		{
			get { return "LienWriteOffRegisterDTL.rpt";  }
			set {	}
		}

		/// <summary>
		/// Always reports true and ignores assignments, so the generator mode cannot be switched
		/// from outside.
		/// </summary>
		public override bool NewGenerator
		{
			get { return true; }
			set { 	}
		}

		/// <summary>
		/// Must equal the manifest name of the embedded .rpt, which is namespace plus file name;
		/// renaming the namespace or the .rpt file without changing this string makes the resource
		/// lookup fail at load time.
		/// </summary>
		public override string FullResourceName
		{
			get { return "NORDABEX.UMS.Client.Reports.LienWriteOffRegisterDTL.rpt";  }
			set { 	}
		}

		/// <summary>
		/// Each section property returns the section at a hard-coded index of
		/// ReportDefinition.Sections; the attributes hide it from the property grid and keep the
		/// designer from serializing it. If the .rpt gains, loses or reorders sections, these
		/// indices shift and return the wrong section or throw when the index is out of range.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection14
		{
			get
			{
				// Index 0 is the first section of the definition.
				return this.ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection20
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection26
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection27
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection28
		{
			get
			{
				// The header properties cover indices 1 to 8 in a row, and their numeric suffixes
				// do not follow index order; for example ReportHeaderSection2 is index 5 while
				// ReportHeaderSection1 is index 8.
				return this.ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				// Index 9, directly after the nine sections at 0 to 8.
				return this.ReportDefinition.Sections[9];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection1
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection16
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				// Group headers take indices 12 to 14 in the order 1, 3, 2, so choose these
				// properties by their index, not by the number in the name.
				return this.ReportDefinition.Sections[12];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[14];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection13
		{
			get
			{
				return this.ReportDefinition.Sections[15];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				// Group footers take indices 16 to 18 in the order 2, 3, 1.
				return this.ReportDefinition.Sections[16];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
		{
			get
			{
				return this.ReportDefinition.Sections[17];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[18];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection17
		{
			get
			{
				return this.ReportDefinition.Sections[19];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection15
		{
			get
			{
				return this.ReportDefinition.Sections[20];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection2
		{
			get
			{
				// Index 21 is the highest section index used here, so the class expects at least
				// 22 sections.
				return this.ReportDefinition.Sections[21];
			}
		}

		/// <summary>
		/// Each parameter property returns the field at a fixed position in
		/// DataDefinition.ParameterFields, so values set through it reach the report only while the
		/// .rpt keeps its parameters in this same order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
		{
			get{ 
				// Position 0; the Limit parameters fill positions 0 to 4.
				return this.DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
		{
			get{ 
				return this.DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
		{
			get{ 
				return this.DataDefinition.ParameterFields[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
		{
			get{ 
				return this.DataDefinition.ParameterFields[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
		{
			get{ 
				return this.DataDefinition.ParameterFields[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
		{
			get{ 
				// Positions 5 and 6 hold the two Filter parameters.
				return this.DataDefinition.ParameterFields[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
		{
			get{ 
				return this.DataDefinition.ParameterFields[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
		{
			get{ 
				return this.DataDefinition.ParameterFields[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmChargesDueBefore
		{
			get{ 
				// Position 8, between the sort criteria at 7 and the customer UDC at 9.
				return this.DataDefinition.ParameterFields[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
		{
			get{ 
				return this.DataDefinition.ParameterFields[9];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
		{
			get{ 
				return this.DataDefinition.ParameterFields[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
		{
			get{ 
				return this.DataDefinition.ParameterFields[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmPosted
		{
			get{ 
				return this.DataDefinition.ParameterFields[12];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
		{
			get{ 
				// Position 13 is the last one used, so the definition must declare at least 14
				// parameters.
				return this.DataDefinition.ParameterFields[13];
			}
		}
	}

	/// <summary>
	/// The class sits in a designer toolbox as a component and hands report instances to a caching
	/// report source through the ICachedReport members.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedLienWriteOffRegisterDTL : Component, ICachedReport
	{
		public CachedLienWriteOffRegisterDTL()
		{

		}
		/// <summary>
		/// Always true, so every instance is offered to the cache; assignments are discarded.
		/// </summary>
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
			}
		}
		/// <summary>
		/// Always false and ignores assignments, so database logon details are not shared by this
		/// class.
		/// </summary>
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
			}
		}
		
		
		/// <summary>
		/// Reads the shared CachedReportConstants.DEFAULT_TIMEOUT on each call; the setter does
		/// nothing, so a per-instance timeout cannot be set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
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
		/// Builds a new LienWriteOffRegisterDTL on every call and gives it this component's Site,
		/// so the report joins the same container as its creator; null Site is passed on unchanged.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{	
			LienWriteOffRegisterDTL rpt= new LienWriteOffRegisterDTL();
			rpt.Site=Site;
			return rpt;
		}
		/// <summary>
		/// Returns null for every request, so this class adds no request-specific part to the cache
		/// key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			String key=null;
			return key;
		}
	}

}
