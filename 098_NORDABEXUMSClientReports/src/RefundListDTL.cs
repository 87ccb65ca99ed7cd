/*
 * Wraps an embedded Crystal Reports file as a typed report, and pairs it with a component that
 * hands out fresh instances of it. RefundListDTL fixes the resource names the ReportClass base
 * uses to find the .rpt in this assembly. It then exposes each report section and each parameter
 * field as a property that indexes ReportDefinition.Sections or DataDefinition.ParameterFields by
 * position. CachedRefundListDTL implements ICachedReport: CreateReport builds a new RefundListDTL
 * on each call and copies its own Site onto it, while its other properties report fixed caching
 * settings and ignore assignment.
 */
using System;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Summary description for RefundListDTL.
	/// </summary>
	public class RefundListDTL : ReportClass
	{
	    /// <summary>
	    /// The constructor does no work. The section and parameter properties below read
	    /// ReportDefinition and DataDefinition only when called, so nothing is indexed at
	    /// construction.
	    /// </summary>
	    public RefundListDTL()
		{
		}

        /// <summary>
        /// Short file name of the embedded report. The getter returns a constant and the setter
        /// discards any value, so this class always names the same .rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "RefundListDTL.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Reported as true whatever is assigned, because the setter is empty.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Namespace-qualified manifest resource name for the same .rpt as ResourceName. If the
        /// file or the namespace is renamed, this string has to change with it to keep naming the
        /// embedded resource.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "NORDABEX.UMS.Client.Reports.RefundListDTL.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Each section property returns the section at a fixed position, so its index must follow
        /// the section order stored in the .rpt. The two attributes keep these properties out of
        /// the property grid and out of designer-generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
		{
			get{ return ReportDefinition.Sections[0]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
		{
			get{ return ReportDefinition.Sections[1]; }
		}
        /// <summary>
        /// The names do not follow index order: ReportHeaderSection3 is position 2,
        /// ReportHeaderSection21 to 26 are positions 3 to 8, and ReportHeaderSection2 comes last at
        /// 9, so refer to a section by its property, not its number.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
		{
			get{ return ReportDefinition.Sections[2]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection21
		{
			get{ return ReportDefinition.Sections[3]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection22
		{
			get{ return ReportDefinition.Sections[4]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection23
		{
			get{ return ReportDefinition.Sections[5]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection24
		{
			get{ return ReportDefinition.Sections[6]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection25
		{
			get{ return ReportDefinition.Sections[7]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection26
		{
			get{ return ReportDefinition.Sections[8]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
		{
			get{ return ReportDefinition.Sections[9]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
		{
			get{ return ReportDefinition.Sections[10]; }
		}
        /// <summary>
        /// Group headers 1 to 3 take positions 11 to 13, ahead of the two detail sections at 14 and
        /// 15.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
		{
			get{ return ReportDefinition.Sections[11]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
		{
			get{ return ReportDefinition.Sections[12]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
		{
			get{ return ReportDefinition.Sections[13]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
		{
			get{ return ReportDefinition.Sections[14]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection3
		{
			get{ return ReportDefinition.Sections[15]; }
		}
        /// <summary>
        /// The footers run in reverse number order: GroupFooterSection2 is position 16 and
        /// GroupFooterSection1 is 17.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
		{
			get{ return ReportDefinition.Sections[16]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
		{
			get{ return ReportDefinition.Sections[17]; }
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
		{
			get{ return ReportDefinition.Sections[18]; }
		}
        /// <summary>
        /// Twenty sections, positions 0 to 19, are exposed. Inserting a section into the .rpt ahead
        /// of any of them shifts every later property onto the wrong section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
		{
			get{ return ReportDefinition.Sections[19]; }
		}
        /// <summary>
        /// The parameter properties index DataDefinition.ParameterFields by position, sixteen in
        /// all from 0 to 15, so the parameter order in the .rpt must match. For example,
        /// Parameter_prmFilterServiceRoute is position 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
		{
			get{ return DataDefinition.ParameterFields[0];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
		{
			get{ return DataDefinition.ParameterFields[1];}
		}
        /// <summary>
        /// The date pair takes positions 2 and 3, with prmFromDate before prmToDate.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
		{
			get{ return DataDefinition.ParameterFields[2];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
		{
			get{ return DataDefinition.ParameterFields[3];}
		}
        /// <summary>
        /// Parameter_prmYes and Parameter_prmNo sit next to each other at positions 4 and 5.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes
		{
			get{ return DataDefinition.ParameterFields[4];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo
		{
			get{ return DataDefinition.ParameterFields[5];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
		{
			get{ return DataDefinition.ParameterFields[6];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
		{
			get{ return DataDefinition.ParameterFields[7];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
		{
			get{ return DataDefinition.ParameterFields[8];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
		{
			get{ return DataDefinition.ParameterFields[9];}
		}
        /// <summary>
        /// The six prmLimit parameters fill the last positions, 10 to 15, from prmLimitCustomer
        /// through prmLimitCommunity.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
		{
			get{ return DataDefinition.ParameterFields[10];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
		{
			get{ return DataDefinition.ParameterFields[11];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
		{
			get{ return DataDefinition.ParameterFields[12];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
		{
			get{ return DataDefinition.ParameterFields[13];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
		{
			get{ return DataDefinition.ParameterFields[14];}
		}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
		{
			get{ return DataDefinition.ParameterFields[15];}
		}
	}

    /// <summary>
    /// Component through which a report cache obtains RefundListDTL instances via the ICachedReport
    /// members below. It keeps no state of its own beyond the Site inherited from Component.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRefundListDTL : Component, ICachedReport
	{
		/// <summary>
		/// No report is built here; one is built only when CreateReport is called.
		/// </summary>
		public CachedRefundListDTL()
		{
		}

        /// <summary>
        /// Always true, and assignments are ignored, so caching of this report cannot be switched
        /// off through this property.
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
            {;}
        }

        /// <summary>
        /// Always false, and the empty setter means callers cannot change it.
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
            {;}
        }
        /// <summary>
        /// The timeout comes from the shared CachedReportConstants.DEFAULT_TIMEOUT rather than a
        /// per-report value, so changing that constant also changes CachedRefundListSMR.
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
            {;}
        }

        /// <summary>
        /// Builds a new RefundListDTL on every call, so two calls never return the same instance.
        /// Copying this component's Site places the report in the same container as its creator,
        /// and the report is returned typed as ReportDocument.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            RefundListDTL rpt = new RefundListDTL();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null on every call and never reads the request, so no customized key is supplied
        /// for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            return key;
        }
	}
}
