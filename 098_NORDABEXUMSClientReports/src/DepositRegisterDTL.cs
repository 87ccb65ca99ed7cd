/*
 * Exposes a Crystal Reports document built from an embedded .rpt resource as a typed class, plus a
 * component that hands out fresh instances of it to a report cache. DepositRegisterDTL names each
 * entry of ReportDefinition.Sections and DataDefinition.ParameterFields through a property that
 * reads one fixed position, so callers can adjust sections and set parameter values without string
 * lookups. Every one of those properties depends on the .rpt keeping the section and parameter
 * order the indexes assume. CachedDepositRegisterDTL is the cache-facing side: a caching host
 * reads its fixed settings and calls CreateReport to get a new DepositRegisterDTL carrying the
 * component's Site. Setters throughout accept a value and discard it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
namespace NORDABEX.UMS.Client.Reports
{
	/// <summary>
	/// Typed wrapper over the report named by FullResourceName; the base ReportClass owns the
	/// loaded definition, and the members below only translate names into positions within it.
	/// </summary>
	public class DepositRegisterDTL : ReportClass
	{
		/// <summary>
		/// Holds no state of its own; every value this class exposes comes from the base
		/// ReportClass.
		/// </summary>
		public DepositRegisterDTL() { }
		/// <summary>
		/// Short file name of the report; the empty setter discards any assigned value, so the
		/// report this class opens cannot be switched by setting this property.
		/// </summary>
		public override string ResourceName
		{
			get { return "DepositRegisterDTL.rpt"; }
			set {}
		}
		/// <summary>
		/// Fixed at true with a discarding setter, like the two resource-name properties; assigning
		/// false has no effect.
		/// </summary>
		public override bool NewGenerator
		{
			get { return true; }
			set {}
		}
		/// <summary>
		/// Manifest name built from the namespace plus the file name; it must match the name the
		/// .rpt was embedded under in this assembly, or the base class has no resource to load.
		/// </summary>
		public override string FullResourceName
		{
			get { return "NORDABEX.UMS.Client.Reports.DepositRegisterDTL.rpt"; }
			set {}
		}
        /// <summary>
        /// Each section property from here on is hidden from the property grid and from designer
        /// code serialization, so a designer never writes these live report objects into generated
        /// code; the getter just indexes the section collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhReportHeader
        {
            get
            {
                // Reads by position, not by name: inserting a section after the first one in the
                // .rpt shifts every later index by one, so srhReportHeader at 0 keeps working
                // while ReportHeaderSection3 at 1 would start returning the newly inserted
                // section.
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhLimit5
        {
            get
            {
                // Positions 0 through 14 carry header-style names in no numeric order
                // (ReportHeaderSection3 sits at 1, ReportHeaderSection1 at 11), so the index, not
                // the name, tells where a section falls in the layout.
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter1
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhFilter2
        {
            get
            {
                // srhFilter2 is at 9, apart from srhFilter and srhFilter1 at 4 and 5; code that
                // handles all the filter sections must use these three properties rather than a
                // contiguous index range.
                return ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srhSort1
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection1
        {
            get
            {
                // TSection1 and TSection7 at 15 and 16 lie between the header-style entries and
                // sghAccountNo; the TSection names carry no position information, since TSection2
                // is the very last section at 29.
                return ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection7
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sghAccountNo
        {
            get
            {
                // Group sections form nested pairs: sghAccountNo and GroupHeaderSection1, 2, 3 at
                // 17 to 20, then TSection3 at 21, then GroupFooterSection3, 2, 1 and sgfAccountNo
                // at 22 to 25, so the footer matching the first header comes last.
                return ReportDefinition.Sections[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[20];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection3
        {
            get
            {
                return ReportDefinition.Sections[21];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                // Footer numbering runs backwards: GroupFooterSection3 at 22 matches
                // GroupHeaderSection3 at 20 by number, and GroupFooterSection1 at 24 matches
                // GroupHeaderSection1 at 18.
                return ReportDefinition.Sections[22];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[23];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[24];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sgfAccountNo
        {
            get
            {
                // sgfAccountNo at 25 mirrors sghAccountNo at 17 as the last of the four footers.
                return ReportDefinition.Sections[25];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection8
        {
            get
            {
                return ReportDefinition.Sections[26];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection5
        {
            get
            {
                return ReportDefinition.Sections[27];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection6
        {
            get
            {
                return ReportDefinition.Sections[28];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection2
        {
            get
            {
                // Highest section index, 29; there is no bounds check here, so with a shorter
                // collection the outcome is whatever the Sections indexer does for an out-of-range
                // position.
                return ReportDefinition.Sections[29];
            }
        }
        
        /// <summary>
        /// Parameter properties follow the same pattern over DataDefinition.ParameterFields,
        /// positions 0 through 29, each returning the IParameterField itself so callers can read or
        /// assign its values before the report runs.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSort
        {
            get
            {
                // As with sections, parameters are taken by position; adding or removing a
                // parameter in the .rpt ahead of prmSort would leave every property below pointing
                // one slot off while the property names still look correct.
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmReportTitle
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomer
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocation
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmRoutes
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCycle
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmRevenueClass
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerDeposit
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationDeposit
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNoTransactions
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDate
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes
        {
            get
            {
                // prmYes and prmNo at 16 and 17 are separate adjacent entries, and each is reached
                // only through its own property.
                return DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDepositInterest
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // The prmLimit entries occupy 20 to 25 in the order Community, Location, Route,
                // Cycle, Customer, BillGroup, which differs from prmLocation, prmRoutes,
                // prmBillGroup, prmCycle at 3 to 6, so pairing the two groups by offset would
                // match the wrong fields.
                return DataDefinition.ParameterFields[20];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return DataDefinition.ParameterFields[21];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return DataDefinition.ParameterFields[22];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return DataDefinition.ParameterFields[23];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                return DataDefinition.ParameterFields[24];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[25];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DepositRegisterrpt_prmLimit
        {
            get
            {
                // Positions 26 to 29 carry the DepositRegisterrpt_ prefix and repeat the names
                // prmSort and prmReportTitle found at 0 and 1; they are distinct fields, so
                // setting Parameter_prmSort does not set Parameter_DepositRegisterrpt_prmSort
                // through this class.
                return DataDefinition.ParameterFields[26];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DepositRegisterrpt_prmFilter
        {
            get
            {
                return DataDefinition.ParameterFields[27];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DepositRegisterrpt_prmSort
        {
            get
            {
                return DataDefinition.ParameterFields[28];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DepositRegisterrpt_prmReportTitle
        {
            get
            {
                // Last parameter index, 29; both collections are read here as thirty entries with
                // one property per position and no gaps.
                return DataDefinition.ParameterFields[29];
            }
        }
	}

    /// <summary>
    /// Component through which a caching host builds DepositRegisterDTL instances; the toolbox icon
    /// is the report.bmp resource looked up through the ExportOptions type. It keeps no fields, so
    /// every answer it gives is fixed.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedDepositRegisterDTL : Component , ICachedReport
	{
		/// <summary>
		/// No setup is needed: each property returns a constant and CreateReport builds its report
		/// on demand.
		/// </summary>
		public CachedDepositRegisterDTL()
		{
		}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			// Always true, and the empty setter means a host cannot turn caching off through this
			// property.
			get { return true; }
			set { }
		}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{	
			// Always false with a discarding setter, so database logon information is never marked
			// for sharing by this class.
			get { return false; }
			set { }
		}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			// Uses the shared default constant rather than a value of its own; changing
			// CachedReportConstants.DEFAULT_TIMEOUT changes this report's timeout too, while
			// assigning to this property changes nothing.
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}
		/// <summary>
		/// Returns a new DepositRegisterDTL on each call, never a stored one, so each caller
		/// reaching this method gets its own report document with its own parameter values.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			DepositRegisterDTL rpt = new DepositRegisterDTL();
			// Copying Site hands this component's designer site and its container services to the
			// report; when the component is not sited, Site is null and the report's Site is set
			// to null as well.
			rpt.Site = this.Site;
			return rpt;
		}
		/// <summary>
		/// Gives the same answer for every request, so nothing from the RequestContext is folded
		/// into a cache key here and requests that differ only in their context are not told apart
		/// by this method.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
            return null;
		}
	}
}
