/*
 * Defines a report class bound to the CustomerChangeHistory.rpt layout, plus a cache-aware
 * component that builds it. CustomerChangeHistory extends the Crystal Reports ReportClass: fixed
 * resource names tie it to the layout, and its typed properties return the layout's sections and
 * parameter fields by position. CachedCustomerChangeHistory implements ICachedReport. Its
 * CreateReport returns a new CustomerChangeHistory carrying the component's Site. All of its cache
 * settings are constants that ignore assignment. The two classes share no state apart from that
 * Site reference.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Each property below reads from the ReportDefinition or DataDefinition that ReportClass fills
    /// from the layout. The hard-coded indices are therefore valid only while the .rpt keeps the
    /// same number and order of sections and parameters.
    /// </summary>
    public class CustomerChangeHistory: ReportClass
	{
		public CustomerChangeHistory()
		{
		}

		/// <summary>
		/// The getter always returns the constant file name. The empty setter throws away any value
		/// assigned by a designer or caller, so the layout binding cannot be changed at run time.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CustomerChangeHistory.rpt";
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
		/// Namespace-qualified form of ResourceName. It must stay in step with ResourceName and
		/// with where the .rpt sits in the project, or the layout cannot be found.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.CustomerChangeHistory.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Section accessors index ReportDefinition.Sections directly. Browsable(false) and Hidden
		/// keep them out of the property grid and out of designer-generated code.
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
		/// The number in the name is not the position: ReportHeaderSection3 sits at index 1 and
		/// ReportHeaderSection2 at index 2. Go by the index.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection3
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
		public Section ReportHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection6
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection7
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection8
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}

		/// <summary>
		/// Index 8 comes after the eight report-header sections (0–7).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}

		/// <summary>
		/// Group headers take indices 9–11 and the detail takes 12. The footers at 13–15 run in
		/// reverse numbering, so footer 3 closes the innermost group first and footer 1 closes the
		/// outermost.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection3
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[14];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[15];
			}
		}

		/// <summary>
		/// The report footer (16) comes before the page footer (17), which makes 18 sections in
		/// all.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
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
		/// The parameter accessors cover positions 0–13 of DataDefinition.ParameterFields. Setting
		/// a value through, for example, Parameter_prmFromDate changes index 0 only.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFromDate
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmToDate
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCustomer
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitLocation
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitRoute
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCycle
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitBillGroup
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCommunity
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}

		/// <summary>
		/// Sort criteria sits at index 8, between the prmLimit* group (2–7) and the prmFilter*
		/// group (9–10).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSortCriteria
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerUDC
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationUDC
		{
			get
			{
				return this.DataDefinition.ParameterFields[12];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatus
		{
			get
			{
				return this.DataDefinition.ParameterFields[13];
			}
		}
	}


    /// <summary>
    /// Hands the report to code that works through ICachedReport, so that code can decide on
    /// caching. Every setter here is empty, so the values below cannot be overridden by assignment.
    /// A subclass can override them, since they are virtual.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCustomerChangeHistory: System.ComponentModel.Component, ICachedReport
	{
		public CachedCustomerChangeHistory()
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
		/// Uses the library's default timeout constant rather than a report-specific span.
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
		/// Builds a new report object on each call. Nothing is pooled here.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			CustomerChangeHistory rpt = new CustomerChangeHistory();
			// Passes this component's site, which may be null outside a designer or container, on
			// to the report.
			rpt.Site = this.Site;
			return rpt;
		}

		/// <summary>
		/// The request argument is never read. The method returns null for every request, so this
		/// component adds nothing to the cache key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;

			return key;
		}
	}
}
