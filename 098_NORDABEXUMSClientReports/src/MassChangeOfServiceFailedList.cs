/*
 * Wraps the embedded Crystal Reports layout MassChangeOfServiceFailedList.rpt as a typed report
 * class, and pairs it with a cacheable component that creates instances of it. The report class
 * mirrors the edit-list wrapper: the same sixteen section accessors, plus seventeen positional
 * parameter accessors, because an extra i_Filter parameter sits at position 15. Resource-name
 * overrides let the ReportClass base load the embedded layout, and each accessor indexes straight
 * into ReportDefinition.Sections or DataDefinition.ParameterFields. The cached wrapper answers the
 * ICachedReport questions with fixed values and builds a new report each time CreateReport is
 * called.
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
	/// Typed view of the failed-list layout. Each property reads a fixed index, so the layout's
	/// section and parameter order is a contract that this class depends on.
	/// </summary>
	public class MassChangeOfServiceFailedList : ReportClass
	{



		public MassChangeOfServiceFailedList()
		{
		}
		/// <summary>
		/// Fixed short resource name; the empty setter means any assignment is dropped.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "MassChangeOfServiceFailedList.rpt";
			}
			set
			{
			}
		}
		/// <summary>
		/// Returns true; assignments are ignored because the setter body is empty.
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
		/// Fully qualified resource name that the ReportClass base loads the layout from. Renaming
		/// the .rpt file or moving the namespace without updating this string would stop the layout
		/// from loading.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "NORDABEX.UMS.Client.Reports.MassChangeOfServiceFailedList.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Hidden from the property grid and from designer serialization, so the accessor is used
		/// only from code. Index 0 is the first section of the loaded definition.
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
		/// Index 12 follows the eleven ReportHeaderSection accessors at 1 to 11. Adding a section
		/// earlier in the layout would make this and every later accessor return the wrong section.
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
		/// Final section accessor, at index 15, so the layout is expected to hold at least sixteen
		/// sections.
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
		/// Parameters are read by position from DataDefinition.ParameterFields and cast to
		/// IParameterField. Positions 0 to 14 match the edit-list report name for name.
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
		/// <summary>
		/// prmFromDate and prmToDate sit at positions 8 and 9. A swap in the layout would exchange
		/// the fields these two properties return without any error.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
		{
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
		/// Position 15 holds i_Filter, which has no counterpart in MassChangeOfServiceEditList.
		/// From here on, the indexes of the two classes diverge by one.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_i_Filter
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[15]; }
		}
		/// <summary>
		/// Position 16 because i_Filter precedes it. In the edit-list report, the same-named
		/// property reads position 15, so code that sets this parameter must use the property of
		/// the right class.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
		{
			get { return (CrystalDecisions.Shared.IParameterField)DataDefinition.ParameterFields[16]; }
		}
		
	}
    /// <summary>
    /// Component that implements ICachedReport for the failed-list report, so a report source can
    /// decide how to cache it. The toolbox icon is report.bmp, looked up next to ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedMassChangeOfServiceFailedList : Component, ICachedReport
	{
        public CachedMassChangeOfServiceFailedList()
		{
	
		}

		/// <summary>
		/// Returns true to offer this report for caching; the setter discards whatever is assigned.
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
        /// Returns false, so cached copies do not share database logon information; assigning a
        /// value changes nothing.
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
        /// The timeout is the library's CachedReportConstants.DEFAULT_TIMEOUT; the empty setter
        /// makes it fixed.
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
		/// Returns a new MassChangeOfServiceFailedList per call. Callers each get their own
		/// instance, and parameter values set on one do not touch another.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			MassChangeOfServiceFailedList rpt = new MassChangeOfServiceFailedList();

			// Gives the report the same designer site as this component. If this component is
			// unsited, Site is null and the report gets null.
			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// The request is not consulted, so every request yields the same null key.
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
