/*
 * Wraps an embedded Crystal Reports definition for a summary lien write-off register and gives
 * callers typed access to its sections and parameters. LienWriteOffRegisterSMR derives from
 * ReportClass, names its embedded .rpt through fixed resource strings, and maps 22 section
 * properties and 14 parameter properties to hard-coded positions. CachedLienWriteOffRegisterSMR
 * implements ICachedReport: a caching report source reads IsCacheable, ShareDBLogonInfo and
 * CacheTimeOut, then calls CreateReport for a new instance. Section and parameter indices match
 * those of LienWriteOffRegisterDTL, so both definitions must keep the same order.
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
	/// Summary description for LienWriteOffRegisterSMR.
	/// </summary>
	public class LienWriteOffRegisterSMR : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		/// <summary>
		/// No setup beyond the base constructor; the .rpt named by FullResourceName is loaded by
		/// ReportClass before the section or parameter properties can return anything.
		/// </summary>
		public LienWriteOffRegisterSMR() : base()
		{
		}

		/// <summary>
		/// Assignments are dropped, so the short resource name is always this report's .rpt.
		/// </summary>
		public override string ResourceName
		{
			get { return "LienWriteOffRegisterSMR.rpt";  }
			set {	}
		}

		/// <summary>
		/// Fixed at true; the empty setter makes any assignment a no-op.
		/// </summary>
		public override bool NewGenerator
		{
			get { return true; }
			set { 	}
		}

		/// <summary>
		/// Has to match the embedded resource's manifest name exactly (namespace plus file name); a
		/// renamed namespace or .rpt file breaks the load without a change here.
		/// </summary>
		public override string FullResourceName
		{
			get { return "NORDABEX.UMS.Client.Reports.LienWriteOffRegisterSMR.rpt";  }
			set { 	}
		}

		/// <summary>
		/// Returns section 0 of ReportDefinition.Sections; every section property uses a constant
		/// index and is hidden from the property grid and from designer serialization. Changing
		/// section order in the .rpt moves what each property returns, and removing sections makes
		/// the higher indices throw.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section TSection14
		{
			get
			{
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
				// Header properties run through indices 1 to 8, but their numeric suffixes are not
				// in index order: ReportHeaderSection26 is 2 and ReportHeaderSection1 is 8.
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
				// Index 9 follows the eight headers at 1 to 8 and the section at 0.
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
				// Indices 12 to 14 hold the group headers in the order 1, 3, 2, so the number in a
				// name does not give its position.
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
				// Indices 16 to 18 hold the group footers in the order 2, 3, 1.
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
				// Highest section index used, which requires at least 22 sections in the
				// definition.
				return this.ReportDefinition.Sections[21];
			}
		}

		/// <summary>
		/// Parameters are looked up by position in DataDefinition.ParameterFields; a value set
		/// through a property lands on the wrong parameter if the .rpt reorders its parameters.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
		{
			get{ 
				// Position 0; the five Limit parameters occupy 0 to 4 and Community is separate at
				// 13.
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
				// Position 7, the single sort parameter, between the Filter pair at 5 and 6 and
				// the due-date parameter at 8.
				return this.DataDefinition.ParameterFields[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmChargesDueBefore
		{
			get{ 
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
				// Position 12, directly before the last parameter at 13.
				return this.DataDefinition.ParameterFields[12];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
		{
			get{ 
				// Position 13 means the definition must declare at least 14 parameters.
				return this.DataDefinition.ParameterFields[13];
			}
		}
	}

	/// <summary>
	/// Used as a designer component that a caching report source queries for cache settings and new
	/// report instances.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedLienWriteOffRegisterSMR : Component, ICachedReport
	{
		public CachedLienWriteOffRegisterSMR()
		{

		}
		/// <summary>
		/// Always returns true, so the report is always offered for caching; the setter discards
		/// values.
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
		/// Always false; setting it has no effect.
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
		/// Takes the timeout from the shared CachedReportConstants.DEFAULT_TIMEOUT each time, and
		/// the empty setter keeps it from being overridden per instance.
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
		/// Each call returns a fresh LienWriteOffRegisterSMR carrying this component's Site, so
		/// cached and uncached callers never share one instance created here.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{	
			LienWriteOffRegisterSMR rpt= new LienWriteOffRegisterSMR();
			rpt.Site=Site;
			return rpt;
		}
		/// <summary>
		/// Gives null for any request, so no custom key is built from request data by this class.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			String key=null;
			return key;
		}
	}

}
