/*
 * Wraps the embedded Crystal Reports layout MassChangeOfServiceEditList.rpt as a typed report
 * class, and pairs it with a cacheable component that hands out new instances of that class. The
 * report class adds no logic of its own. Its resource-name overrides let the ReportClass base find
 * and load the embedded layout, and its section and parameter properties index into the loaded
 * ReportDefinition and DataDefinition by position. The cached wrapper implements ICachedReport, so
 * a report source can ask it whether to cache, for how long and under which key, and can build a
 * report on demand through CreateReport.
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
	/// Typed view over the layout's sections and parameter fields. Every accessor is positional, so
	/// the index each one reads must match the order defined in the .rpt file; reordering sections
	/// or parameters in the layout silently shifts what each property returns, with no compile-time
	/// error.
	/// </summary>
	public class MassChangeOfServiceEditList : ReportClass
	{



		public MassChangeOfServiceEditList()
		{
		}
		/// <summary>
		/// Short resource name of the layout. The setter body is empty, so assigning this property
		/// has no effect and the value stays fixed.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "MassChangeOfServiceEditList.rpt";
			}
			set
			{
			}
		}
		/// <summary>
		/// Returns true and, like the other overrides here, ignores assignments because its setter
		/// does nothing.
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
		/// Namespace-qualified name of the embedded .rpt resource, which the ReportClass base uses
		/// to load the layout from the assembly. It must stay in step with the namespace and file
		/// name under which the layout is embedded, or the layout cannot be found.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.MassChangeOfServiceEditList.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// These attributes hide each accessor from the property grid and from designer code
		/// generation, so the accessors are read only at run time. This one returns the first
		/// section, at index 0.
		/// </summary>
		[System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section srh
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection21
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection23
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}
		/// <summary>
		/// Index 12 sits between the ReportHeaderSection properties at 1 to 11 and srd2 at 13.
		/// Inserting one more section before it in the layout would move this index and every later
		/// one by one.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section sph
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section srd2
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[14];
			}
		}
		/// <summary>
		/// Last section accessor, at index 15, giving sixteen sections numbered 0 to 15.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section spf
		{
			get
			{
				return this.ReportDefinition.Sections[15];
			}
		}
		/// <summary>
		/// The parameter accessors read DataDefinition.ParameterFields by position and cast each
		/// entry to IParameterField. This one is position 0, and the sixteen parameters run to
		/// position 15.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmReportType
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[0]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[1]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[2]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[3]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[4]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[5]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[6]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[7]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
		{
			// prmFromDate and prmToDate sit next to each other at positions 8 and 9. If they were
			// swapped in the layout, the two properties would silently exchange fields.
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[8]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[9]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[10]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[11]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[12]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[13]; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmGroupItem
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[14]; }
		}
		/// <summary>
		/// Position 15 here. MassChangeOfServiceFailedList places Parameter_i_Filter ahead of
		/// prmLimitCommunity, so the same name reads position 16 there, and the two classes'
		/// indexes cannot be treated as interchangeable.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[15]; }
		}
		
	}
    /// <summary>
    /// Designer component implementing ICachedReport, which tells a report source how this report
    /// may be cached. The toolbox icon is the report.bmp resource found beside ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedMassChangeOfServiceEditList : Component, ICachedReport
	{
        public CachedMassChangeOfServiceEditList()
		{
	
		}

		/// <summary>
		/// Returns true, so the report is offered for caching; the empty setter discards
		/// assignments.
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
			}
		}

        /// <summary>
        /// Returns false, so cached instances do not share database logon information; assignments
        /// are ignored.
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
			}
		}


        /// <summary>
        /// The cache lifetime comes from the library constant CachedReportConstants.DEFAULT_TIMEOUT
        /// and cannot be changed through the setter.
        /// </summary>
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
		/// Builds a new MassChangeOfServiceEditList on every call rather than returning a stored
		/// one, so each caller gets its own instance to set parameters on.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			MassChangeOfServiceEditList rpt = new MassChangeOfServiceEditList();

			// Copies this component's designer site onto the report. When this component is not
			// sited, Site is null and null is copied.
			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// The request argument is never read, so every request gets the same null key.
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
