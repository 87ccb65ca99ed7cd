/*
 * Wraps an embedded Crystal Reports layout in a typed ReportClass and pairs it with a component
 * that builds that report for caching. BadDebtWriteOffRegisterDTL names the embedded .rpt resource
 * the engine loads. It exposes each report section and parameter field as a property that reads a
 * fixed position in ReportDefinition.Sections or DataDefinition.ParameterFields, so the properties
 * stay correct only while those positions match the layout. CachedBadDebtWriteOffRegisterDTL
 * implements ICachedReport: CreateReport returns a fresh report carrying the component's Site. Its
 * other members return fixed values for cacheability, logon sharing and timeout, and supply no
 * custom cache key.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.Drawing;
    using System.ComponentModel;

    /// <summary>
    /// Crystal Report
    /// </summary>
	public class BadDebtWriteOffRegisterDTL : ReportClass
    {

        #region Constructors

        /// <summary>
        /// Crystal Report
        /// </summary>
        public BadDebtWriteOffRegisterDTL()
        {
        }

        #endregion

        #region Overriden Properties

        /// <summary>
        /// Resource Name
        /// </summary>
        public override string ResourceName
        {
            // Returns a fixed file name that identifies the embedded .rpt layout, so it must match
            // the name of the embedded file; nothing here checks that the resource exists.
            get
            {
                return "BadDebtWriteOffRegisterDTL.rpt";
            }
            // The setter discards any assigned value, so the resource name cannot be redirected at
            // run time and the getter always returns the same literal.
            set
            {
                // Do nothing
            }
        }


        /// <summary>
        /// NewGenerator
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                // Always true, whatever is assigned, because the setter below ignores its value;
                // only a subclass overriding the property could change it.
                return true;
            }
            set
            {
                // Do nothing
            }
        }


        /// <summary>
        /// FullResourceName
        /// </summary>
        public override string FullResourceName
        {
            // Namespace-qualified form of ResourceName; its prefix repeats the namespace declared
            // above, so renaming the namespace or moving the .rpt without editing this literal
            // would leave the two out of step.
            get
            {
                return "NORDABEX.UMS.Client.Reports.BadDebtWriteOffRegisterDTL.rpt";
            }
            // Assignments are ignored here as well, keeping this name in line with the fixed
            // ResourceName.
            set
            {
                // Do nothing
            }
        }

        #endregion

        #region Report Sections

        /// <summary>
        /// srh_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srh
        {
            // Each section property reads ReportDefinition.Sections by position, not by name, on
            // every access; the indices 0 to 22 must follow the section order inside the .rpt, so
            // adding, removing or reordering sections in the layout shifts every later property
            // onto the wrong section.
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// ReportHeaderSection6_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection6
        {
            get
            {
                // Index 1 starts a run of ten header-named sections at indices 1 to 10; the
                // numeric suffixes do not follow index order, e.g. ReportHeaderSection6 is index 1
                // while ReportHeaderSection2 is index 2.
                return ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// ReportHeaderSection2_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get
            {
                // Index 2 here despite the suffix 2; look sections up through these properties
                // rather than inferring a position from a name.
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// ReportHeaderSection3_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// ReportHeaderSection9_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9
        {
            get
            {
                // ReportHeaderSection9 sits at index 4, ahead of ReportHeaderSection8 and
                // ReportHeaderSection7 at 5 and 6, so the suffixes in this run count down while
                // the indices count up.
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// ReportHeaderSection8_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// ReportHeaderSection7_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// ReportHeaderSection15_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection15
        {
            get
            {
                // Suffix 15 maps to index 7, followed by 17 at index 8 and 16 at index 9, another
                // case where name order and position differ.
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// ReportHeaderSection17_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// ReportHeaderSection16_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection16
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// ReportHeaderSection1_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                // Index 10 closes the header run; ReportHeaderSection1 comes last even though its
                // suffix is the lowest.
                return ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// sph_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph
        {
            get
            {
                // Index 11 falls between the header run and the group headers that begin at 12.
                return ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// sghLocationNo_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sghLocationNo
        {
            get
            {
                // Index 12 opens the group-header run: sghLocationNo here, then
                // GroupHeaderSection1, 3 and 2 at 13, 14 and 15.
                return ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// GroupHeaderSection1_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

        /// <summary>
        /// GroupHeaderSection3_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                // GroupHeaderSection3 precedes GroupHeaderSection2, so these two also run against
                // their suffix order.
                return ReportDefinition.Sections[14];
            }
        }

        /// <summary>
        /// GroupHeaderSection2_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }

        /// <summary>
        /// srd2_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd2
        {
            get
            {
                // srd2 at index 16 is the only section between the group-header run (12 to 15) and
                // the group-footer run (17 to 20).
                return ReportDefinition.Sections[16];
            }
        }

        /// <summary>
        /// GroupFooterSection2_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                // Footers 17 to 20 mirror the headers by name in reverse: GroupFooterSection2 here
                // matches GroupHeaderSection2 at 15, 3 at 18 matches 14, 1 at 19 matches 13, and
                // sgfLocationNo at 20 matches sghLocationNo at 12.
                return ReportDefinition.Sections[17];
            }
        }

        /// <summary>
        /// GroupFooterSection3_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[18];
            }
        }

        /// <summary>
        /// GroupFooterSection1_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }

        /// <summary>
        /// sgfLocationNo_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sgfLocationNo
        {
            get
            {
                // sgfLocationNo at 20 closes the mirrored run; adding a group in the layout would
                // insert sections on both sides of srd2 and move every index from 13 on.
                return ReportDefinition.Sections[20];
            }
        }

        /// <summary>
        /// ReportFooterSection1_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                // Index 21 sits after all group footers and before the last section.
                return ReportDefinition.Sections[21];
            }
        }

        /// <summary>
        /// spf_Section
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section spf
        {
            get
            {
                // Index 22 is the highest position mapped; 23 properties cover indices 0 to 22, so
                // a layout with a different section count leaves this mapping out of step.
                return ReportDefinition.Sections[22];
            }
        }
        #endregion

        #region Visible Fields

        /// <summary>
        /// Parameter_prmLimitCustomer
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // Parameter properties likewise read DataDefinition.ParameterFields by position, 0
                // to 25; a parameter added, removed or reordered in the .rpt moves later
                // properties onto the wrong field, so values set through them would land on the
                // wrong parameter.
                return DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Parameter_prmLimitLocation
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get
            {
                // Index 1, the second of the limit parameters at 0 to 4, which appear as customer,
                // location, route, bill group and cycle in that order.
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Parameter_prmLimitRoute
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Parameter_prmLimitBillGroup
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Parameter_prmLimitCycle
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// Parameter_prmFilterServiceRoute
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // Indices 5 and 6 hold the two filter parameters, service route and revenue class,
                // directly after the limit run.
                return DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// Parameter_prmFilterRevenueClass
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Parameter_prmFromDate
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
        {
            get
            {
                // The from/to date pair sits at 7 and 8 as two separate fields; nothing in this
                // class checks that the from value comes before the to value.
                return DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// Parameter_prmToDate
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// Parameter_prmSortCriteria
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            get
            {
                // Index 9 holds the sort criteria; ten parameters later, index 25 carries a
                // prefixed property that ends with the same name.
                return DataDefinition.ParameterFields[9];
            }
        }

        /// <summary>
        /// Parameter_prmCustomerUDC
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// Parameter_prmLocationUDC
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get
            {
                // Customer and location UDC parameters follow at 10 and 11; indices 10 to 15 have
                // no prefixed counterpart among the later fields.
                return DataDefinition.ParameterFields[11];
            }
        }

        /// <summary>
        /// Parameter_prmUtilityStatus
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }

        /// <summary>
        /// Parameter_prmChargesDueBefore
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmChargesDueBefore
        {
            get
            {
                // Index 13 is a single date-named field, separate from the from/to pair at 7 and
                // 8.
                return DataDefinition.ParameterFields[13];
            }
        }

        /// <summary>
        /// Parameter_prmPosted
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmPosted
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }

        /// <summary>
        /// Parameter_prmLimitCommunity
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // Index 15 is the last parameter without a prefix; the ten that follow, 16 to 25,
                // carry a PenaltyRegisterCND1rpt_ prefix and mostly repeat the names of indices 0
                // to 9 in the same order.
                return DataDefinition.ParameterFields[15];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer
        {
            get
            {
                // Index 16 is a field distinct from prmLimitCustomer at 0; assigning one through
                // this class leaves the other unchanged, so a caller needing both must set each.
                return DataDefinition.ParameterFields[16];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmLimitLocation
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitLocation
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmLimitRoute
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitRoute
        {
            get
            {
                // Index 18 pairs by name with prmLimitRoute at 2, the offset of 16 holding across
                // the prefixed run.
                return DataDefinition.ParameterFields[18];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmLimitCycle
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCycle
        {
            get
            {
                // Index 20 pairs by name with prmLimitCycle at 4.
                return DataDefinition.ParameterFields[20];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute
        {
            get
            {
                // Index 21 follows the limit run the same way index 5 follows 0 to 4 in the
                // unprefixed group.
                return DataDefinition.ParameterFields[21];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass
        {
            get
            {
                return DataDefinition.ParameterFields[22];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmFromDate
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmFromDate
        {
            get
            {
                // Prefixed from/to dates at 23 and 24 are distinct from 7 and 8; setting only the
                // unprefixed pair leaves these two unassigned by this class.
                return DataDefinition.ParameterFields[23];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmToDate
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmToDate
        {
            get
            {
                return DataDefinition.ParameterFields[24];
            }
        }

        /// <summary>
        /// Parameter_PenaltyRegisterCND1rpt_prmSortCriteria
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PenaltyRegisterCND1rpt_prmSortCriteria
        {
            get
            {
                // Index 25 is the highest parameter position mapped, matching prmSortCriteria at 9
                // by name; 26 properties cover indices 0 to 25.
                return DataDefinition.ParameterFields[25];
            }
        }
        #endregion
    }
    /// <summary>
    /// Cached Report
    /// </summary>
	[ToolboxBitmap(typeof(ExportOptions), @"report.bmp")]
    public class CachedBadDebtWriteOffRegisterDTL : Component, ICachedReport
    {
        #region Constructors

        /// <summary>
        /// Cached Report
        /// </summary>
		public CachedBadDebtWriteOffRegisterDTL()
        {
        }
        #endregion

        #region Report Caching

        /// <summary>
        /// IsCacheable
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true; the empty setter drops assignments, so only a subclass overriding
                // this virtual property can make the report uncacheable.
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// ShareDBLogonInfo
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Fixed at false regardless of assignment; as with the other caching flags, the
                // setter is empty and only an override can change the value.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// CacheTimeOut
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the shared CachedReportConstants.DEFAULT_TIMEOUT instead of a per-report
                // value, so changing that constant changes this report's timeout too; assigned
                // values are ignored.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// CreateReport
        /// </summary>
        /// <returns></returns>
		public virtual ReportDocument CreateReport()
        {
            // Builds a new instance on every call, so this component keeps no report of its own
            // between calls.
            BadDebtWriteOffRegisterDTL rpt = new BadDebtWriteOffRegisterDTL();
            // Copies this component's Site onto the report so both share the same container
            // context; an unsited component passes a null Site along.
            rpt.Site = this.Site;

            return rpt;
        }

        /// <summary>
        /// GetCustomizedCacheKey
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
		public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request argument is never read and null is returned for every request, so this
            // class supplies no per-request cache key of its own.
            String key = null;

            return key;
        }

        #endregion
    }
}
