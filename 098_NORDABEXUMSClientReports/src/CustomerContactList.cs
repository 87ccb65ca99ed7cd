/*
 * Defines a report class bound to the CustomerContactList.rpt layout, plus a cache-aware component
 * that builds it. CustomerContactList extends ReportClass: fixed resource names tie it to the
 * embedded layout, and typed properties return its 18 sections and 25 parameter fields by
 * position. Parameters 13–24 carry a CustomerContactsSummaryrpt prefix and repeat the main
 * parameter names in order. CachedCustomerContactList implements ICachedReport. Its CreateReport
 * returns a new CustomerContactList carrying the component's Site, and its cache settings are
 * constants that ignore assignment.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Each accessor below depends on the position of an item inside the layout. If sections or
    /// parameters are added, removed or reordered in the .rpt, the matching indices here must
    /// change with them, or the properties will return the wrong item.
    /// </summary>
    public class CustomerContactList: ReportClass
	{
		public CustomerContactList()
		{
		}

		/// <summary>
		/// The getter always returns the constant. The empty setter discards assigned values, so
		/// the layout cannot be swapped by setting this property.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CustomerContactList.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Reports true whatever is assigned, because the setter discards its value.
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
		/// Namespace-qualified form of ResourceName. It must match both ResourceName and where the
		/// .rpt sits in the project.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.CustomerContactList.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Browsable(false) and Hidden keep these accessors out of the property grid and out of
		/// designer-generated code.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}

		/// <summary>
		/// The numbers in the names do not follow position. The report headers at indices 0–9 are
		/// numbered 1, 16, 2, 10, 12, 7, 13, 15, 14 and 20, so reach a section by its property, not
		/// by guessing from the number.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection16
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection10
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection12
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection7
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection13
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection15
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection14
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection20
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}

		/// <summary>
		/// Index 10 comes right after the ten report-header sections (0–9).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}

		/// <summary>
		/// This layout has no GroupHeaderSection1. Group headers 2 and 3 take indices 11–12, and
		/// the detail takes 13.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}

		/// <summary>
		/// Only group 2 has a footer (14). Group 3 has a header but no footer accessor.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[14];
			}
		}

		/// <summary>
		/// Two report footers (15–16) come before the page footer (17), which makes 18 sections in
		/// all.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[15];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection3
		{
			get
			{
				return this.ReportDefinition.Sections[16];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[17];
			}
		}

		/// <summary>
		/// Parameter positions differ from CustomerChangeHistory's even where the names match.
		/// prmLimitBillGroup is 3 here and 6 there, and prmLimitCycle is 4 here and 5 there. Do not
		/// share index-based code between the two reports.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCustomer
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitLocation
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitRoute
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitBillGroup
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCycle
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}

		/// <summary>
		/// Sort criteria is at index 7 here, after the filters, while the other report keeps it
		/// before them.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSortCriteria
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerUDC
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationUDC
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatus
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}

		/// <summary>
		/// prmContactType (11) appears only in this report. prmLimitCommunity follows at 12, the
		/// last of the unprefixed set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmContactType
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCommunity
		{
			get
			{
				return this.DataDefinition.ParameterFields[12];
			}
		}

		/// <summary>
		/// Indices 13–24 repeat, in the same order, the names at 0–11. The one exception is
		/// prmLimitCommunity, which has no prefixed copy. Each copy is its own entry in
		/// ParameterFields, so a value given to index 0 is not given to index 13 by this class.
		/// Callers fill both.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmLimitCustomer
		{
			get
			{
				return this.DataDefinition.ParameterFields[13];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmLimitLocation
		{
			get
			{
				return this.DataDefinition.ParameterFields[14];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmLimitRoute
		{
			get
			{
				return this.DataDefinition.ParameterFields[15];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmLimitBillGroup
		{
			get
			{
				return this.DataDefinition.ParameterFields[16];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmLimitCycle
		{
			get
			{
				return this.DataDefinition.ParameterFields[17];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmFilterServiceRoute
		{
			get
			{
				return this.DataDefinition.ParameterFields[18];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmFilterRevenueClass
		{
			get
			{
				return this.DataDefinition.ParameterFields[19];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmSortCriteria
		{
			get
			{
				return this.DataDefinition.ParameterFields[20];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmCustomerUDC
		{
			get
			{
				return this.DataDefinition.ParameterFields[21];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmLocationUDC
		{
			get
			{
				return this.DataDefinition.ParameterFields[22];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmUtilityStatus
		{
			get
			{
				return this.DataDefinition.ParameterFields[23];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CustomerContactsSummaryrpt_prmContactType
		{
			get
			{
				// Index 24 is the last parameter, which makes 25 in all (0–24).
				return this.DataDefinition.ParameterFields[24];
			}
		}
	}


    /// <summary>
    /// Hands the report to code that works through ICachedReport. Every setter here is empty, so
    /// only a subclass override, not assignment, changes these values.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCustomerContactList: System.ComponentModel.Component, ICachedReport
	{
		public CachedCustomerContactList()
		{
		}

		/// <summary>
		/// Returns true, which marks the report as cacheable.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

		/// <summary>
		/// Returns false, so database logon information is not marked as shared.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

		/// <summary>
		/// Takes the library's default timeout constant, the same one CachedCustomerChangeHistory
		/// uses.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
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

		/// <summary>
		/// Each call returns a separate CustomerContactList. Parameter values set on one instance
		/// do not carry over to the next.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			CustomerContactList rpt = new CustomerContactList();
			// Copies this component's site, possibly null, onto the report so that both belong to
			// the same container.
			rpt.Site = this.Site;
			return rpt;
		}

		/// <summary>
		/// Ignores the request and returns null every time, so this component supplies no custom
		/// cache key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;

			return key;
		}
	}
}
