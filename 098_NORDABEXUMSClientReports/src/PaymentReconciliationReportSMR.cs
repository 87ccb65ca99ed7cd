/*
 * Wraps a Crystal Reports definition that is embedded as a resource in a typed class. Properties
 * expose its nine sections and thirty-four parameter fields by name, and each one simply indexes
 * ReportDefinition.Sections or DataDefinition.ParameterFields at a fixed position. A companion
 * component implements ICachedReport so a report cache can ask whether the report may be cached,
 * for how long, and how to build a fresh instance. Because every accessor uses a hard-coded index,
 * the names stay correct only while the embedded .rpt keeps its sections and parameters in the
 * same order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace NORDABEX.UMS.Client.Reports{
	/// <summary>
	/// Summary description for PaymentReconciliationReportSMR.
	/// </summary>
	public class PaymentReconciliationReportSMR : ReportClass
	{
		/// <summary>
		/// Only calls the ReportClass base constructor; the report layout comes from the embedded
		/// .rpt named by the properties below, not from code here.
		/// </summary>
		public PaymentReconciliationReportSMR() : base()
		{
		}

		/// <summary>
		/// Short file name of the embedded .rpt; the setter is empty, so any value assigned is
		/// silently discarded.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return @"PaymentReconciliationReportSMR.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Returns true to the ReportClass base; as with the other overrides, assignments are
		/// ignored.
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
		/// Namespace-qualified resource name, which must match the default namespace plus file name
		/// under which the .rpt is embedded in the assembly; if either changes, this string has to
		/// change with it or the lookup by this name will not find the report.
		/// </summary>
		public override String FullResourceName
		{
			get
			{
				return @"NORDABEX.UMS.Client.Reports.PaymentReconciliationReportSMR.rpt";
			}
			set
			{
				// do nothing
			}
		}
		/// <summary>
		/// Each section accessor returns ReportDefinition.Sections at a fixed index, 0 through 8
		/// here. The attributes hide these read-only views of the loaded report from the property
		/// grid and from designer serialization.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection1
		{
			get {return ReportDefinition.Sections[0];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection17
		{
			get {return ReportDefinition.Sections[1];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1
		{
			get {return ReportDefinition.Sections[2];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get {return ReportDefinition.Sections[3];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get {return ReportDefinition.Sections[4];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get {return ReportDefinition.Sections[5];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection1
		{
			get {return ReportDefinition.Sections[6];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection3
		{
			// ReportFooterSection3 sits at index 7, directly after ReportFooterSection1 at 6; the
			// number in a name is not its position, so rely on the index.
			get {return ReportDefinition.Sections[7];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageFooterSection1
		{
			get {return ReportDefinition.Sections[8];}
		}
		/// <summary>
		/// Parameter accessors map by position to DataDefinition.ParameterFields, 0 through 33, so
		/// values set through them land on the right field only if the .rpt declares its parameters
		/// in exactly this order.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prsLimit
		{
			get {return DataDefinition.ParameterFields[0];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prsCodeFilter
		{
			get {return DataDefinition.ParameterFields[1];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prsSortBy
		{
			get {return DataDefinition.ParameterFields[2];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prsReportTitle
		{
			get {return DataDefinition.ParameterFields[3];}
		}
		/// <summary>
		/// The five limit parameters take indices 4 to 8 in ascending order, so prmLimit n is at
		/// index 3 + n.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimit1
		{
			get {return DataDefinition.ParameterFields[4];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimit2
		{
			get {return DataDefinition.ParameterFields[5];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimit3
		{
			get {return DataDefinition.ParameterFields[6];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimit4
		{
			get {return DataDefinition.ParameterFields[7];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimit5
		{
			get {return DataDefinition.ParameterFields[8];}
		}
		/// <summary>
		/// Filter parameters run in reverse: prmFilter5 is at index 9 and prmFilter1 at 13, so
		/// prmFilter n is at index 14 - n. For n = 3 that gives 11.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilter5
		{
			get {return DataDefinition.ParameterFields[9];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilter4
		{
			get {return DataDefinition.ParameterFields[10];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilter3
		{
			get {return DataDefinition.ParameterFields[11];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilter2
		{
			get {return DataDefinition.ParameterFields[12];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilter1
		{
			get {return DataDefinition.ParameterFields[13];}
		}
		/// <summary>
		/// Sort parameters are ascending again, from prmSort1 at 14 to prmSort5 at 18, so prmSort n
		/// is at index 13 + n.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSort1
		{
			get {return DataDefinition.ParameterFields[14];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSort2
		{
			get {return DataDefinition.ParameterFields[15];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSort3
		{
			get {return DataDefinition.ParameterFields[16];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSort4
		{
			get {return DataDefinition.ParameterFields[17];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSort5
		{
			get {return DataDefinition.ParameterFields[18];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFromDate
		{
			// The from and to dates are adjacent, at indices 19 and 20.
			get {return DataDefinition.ParameterFields[19];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmToDate
		{
			get {return DataDefinition.ParameterFields[20];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCustomer
		{
			get {return DataDefinition.ParameterFields[21];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitLocation
		{
			get {return DataDefinition.ParameterFields[22];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitRoute
		{
			get {return DataDefinition.ParameterFields[23];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitBillGroup
		{
			get {return DataDefinition.ParameterFields[24];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLimitCycle
		{
			get {return DataDefinition.ParameterFields[25];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterServiceRoute
		{
			get {return DataDefinition.ParameterFields[26];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmFilterRevenueClass
		{
			get {return DataDefinition.ParameterFields[27];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmSortCriteria
		{
			get {return DataDefinition.ParameterFields[28];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmCustomerUDC
		{
			get {return DataDefinition.ParameterFields[29];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmLocationUDC
		{
			get {return DataDefinition.ParameterFields[30];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUtilityStatus
		{
			get {return DataDefinition.ParameterFields[31];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmPayments
		{
			get {return DataDefinition.ParameterFields[32];}
		}
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_prmUsers
		{
			// Index 33 is the last parameter, which gives thirty-four fields in all.
			get {return DataDefinition.ParameterFields[33];}
		}
	}
	/// <summary>
	/// This component implements ICachedReport for the report above. The ToolboxBitmap attribute
	/// takes its toolbox icon from the report.bmp resource next to ExportOptions.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
	public class CachedPaymentReconciliationReportSMR : Component, ICachedReport
	{
		public CachedPaymentReconciliationReportSMR()
		{
		}

		/// <summary>
		/// Returns true unconditionally; the empty setter means caching cannot be switched off
		/// through this property.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set { }
		}

		/// <summary>
		/// Returns false, so the report does not declare its database logon information shareable;
		/// assignments are ignored.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}

		/// <summary>
		/// Reads the timeout from CachedReportConstants.DEFAULT_TIMEOUT; values assigned to it are
		/// dropped.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}
		/// <summary>
		/// Builds a new PaymentReconciliationReportSMR on each call and copies this component's
		/// Site onto it, so the report is sited in the same container as the component.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
            PaymentReconciliationReportSMR rpt = new PaymentReconciliationReportSMR();
            rpt.Site = this.Site;
            return rpt;
		}

		/// <summary>
		/// Returns null for every request without reading it, so no custom cache key is supplied.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			String key = null;

			return key;
		}
	}
}
