/*
 * Wraps one Crystal Reports definition, stored as an embedded .rpt resource, in a typed class,
 * plus a cacheable component that hands out instances of it. The report class names its resource
 * and exposes each report section and each parameter field as a property that reads by fixed
 * position from the loaded ReportDefinition or DataDefinition. Callers set the parameters (meter
 * inclusion, a date range, limits, filters, sort criteria, read type and so on) through those
 * properties before the report runs. The cached component's CreateReport builds a fresh report for
 * each call and copies its own Site onto it.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.Drawing;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Typed wrapper over ReportClass; the base class supplies ReportDefinition and DataDefinition,
	/// which every accessor below reads by index, so those indexes must stay in step with the
	/// layout stored in the .rpt file.
	/// </summary>
	public class UnbilledMeterExceptions : ReportClass
	{
		public UnbilledMeterExceptions()
		{
		}
		
		/// <summary>
		/// Short name of the embedded report file; FullResourceName below adds the namespace prefix
		/// under which the .rpt sits in the assembly.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "UnbilledMeterExceptions.rpt";
			}
			// The setter discards any assigned value, so the resource name always stays fixed.
			set
			{
			}
		}
		
		/// <summary>
		/// Always returns true, and assignments are ignored, like the other overridden properties
		/// here.
		/// </summary>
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
		/// Must match the manifest resource name exactly (namespace plus file name), or the report
		/// definition cannot be found when the report is loaded.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.UnbilledMeterExceptions.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Sections are fetched by position, not by name, and the property names do not follow the
		/// positions: ReportHeaderSection1 is index 0, but ReportHeaderSection21 is index 1 and
		/// ReportHeaderSection27 is index 2. Adding, removing or reordering sections in the .rpt
		/// shifts every accessor after that point.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}
		
		/// <summary>
		/// Second report header section, at index 1 despite the 21 in its name.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection21
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection27
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection28
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection29
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection7
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection8
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection6
		{
			get
			{
				return ReportDefinition.Sections[7];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection38
		{
			get
			{
				return ReportDefinition.Sections[9];
			}
		}
		
		/// <summary>
		/// Indexes 0 to 9 are the ten report header sections; the page header comes next, at index
		/// 10.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[10];
			}
		}
		
		/// <summary>
		/// Group headers run outermost first at indexes 11 to 14, and the matching footers further
		/// down run in reverse, GroupFooterSection4 at 16 through GroupFooterSection1 at 19, so
		/// each group's header and footer nest around the detail section at 15.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[11];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[12];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3
		{
			get
			{
				return ReportDefinition.Sections[13];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection4
		{
			get
			{
				return ReportDefinition.Sections[14];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get
			{
				return ReportDefinition.Sections[15];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection4
		{
			get
			{
				return ReportDefinition.Sections[16];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection3
		{
			get
			{
				return ReportDefinition.Sections[17];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection2
		{
			get
			{
				return ReportDefinition.Sections[18];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[19];
			}
		}
		
		/// <summary>
		/// The report footer (index 20) precedes the page footer (index 21), the last of the 22
		/// sections addressed here.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[20];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Section PageFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[21];
			}
		}
		
		/// <summary>
		/// Parameter fields are also read by position, 0 to 17. Setting a value through the wrong
		/// index binds it to a different parameter, so these accessors must be kept aligned with
		/// the parameter order in the .rpt.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmMeterInclude
		{
			get
			{
				return DataDefinition.ParameterFields[0];
			}
		}
		
		/// <summary>
		/// The from-date and to-date parameters at indexes 1 and 2 together bound the reporting
		/// period.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFromDate
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmToDate
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
		
		/// <summary>
		/// Index 3 keeps the prs prefix as it stands, unlike the prm prefix on the other
		/// parameters.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prsReportTitle
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}
		
		/// <summary>
		/// Indexes 4 to 8 and 16 are the Limit parameters (customer, location, route, bill group,
		/// cycle, community); index 16 sits apart from the others, after ReadException.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCustomer
		{
			get
			{
				return DataDefinition.ParameterFields[4];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitLocation
		{
			get
			{
				return DataDefinition.ParameterFields[5];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitRoute
		{
			get
			{
				return DataDefinition.ParameterFields[6];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitBillGroup
		{
			get
			{
				return DataDefinition.ParameterFields[7];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCycle
		{
			get
			{
				return DataDefinition.ParameterFields[8];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get
			{
				return DataDefinition.ParameterFields[9];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get
			{
				return DataDefinition.ParameterFields[10];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSortCriteria
		{
			get
			{
				return DataDefinition.ParameterFields[11];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerUDC
		{
			get
			{
				return DataDefinition.ParameterFields[12];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationUDC
		{
			get
			{
				return DataDefinition.ParameterFields[13];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatus
		{
			get
			{
				return DataDefinition.ParameterFields[14];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmReadException
		{
			get
			{
				return DataDefinition.ParameterFields[15];
			}
		}
		
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCommunity
		{
			get
			{
				return DataDefinition.ParameterFields[16];
			}
		}
		
		/// <summary>
		/// Last parameter, at index 17, giving 18 parameter fields in all.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmReadType
		{
			get
			{
				return DataDefinition.ParameterFields[17];
			}
		}
	}
	
	/// <summary>
	/// Toolbox icon is the report.bmp resource taken from the assembly that holds ExportOptions.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedUnbilledMeterExceptions : Component, ICachedReport
	{
		/// <summary>
		/// No state is kept; every setting below is a constant returned by a getter.
		/// </summary>
		public CachedUnbilledMeterExceptions()
		{
		}

		/// <summary>
		/// Always reports the report as cacheable. The setter ignores input, so a cache host cannot
		/// switch caching off through this property.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{}
		}

		/// <summary>
		/// Fixed at false, so database logon details are not declared shareable across cached
		/// instances.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{}
		}

		/// <summary>
		/// Uses the library's default timeout constant; assigning a different TimeSpan has no
		/// effect.
		/// </summary>
		[System.ComponentModel.Browsable(false),System.ComponentModel.DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{}
		}

		/// <summary>
		/// Each call returns a new, independent report instance, so no report state is shared
		/// between callers.
		/// </summary>
		public virtual ReportDocument CreateReport() 
		{
			UnbilledMeterExceptions rpt = new UnbilledMeterExceptions();
			// Gives the report the same ISite as this component, so both sit in the same container
			// and service context.
			rpt.Site = Site;
			return rpt;
		}

		/// <summary>
		/// Always returns null, so no custom cache key is supplied and the request's contents are
		/// not consulted.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;
			
			return key;
		}
	}
}
