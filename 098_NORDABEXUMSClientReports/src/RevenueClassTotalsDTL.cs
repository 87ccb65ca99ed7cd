/*
 * Exposes the Crystal Reports definition embedded as RevenueClassTotalsDTL.rpt as a strongly typed
 * ReportClass, with one read-only accessor per report section and per parameter field.
 * CachedRevenueClassTotalsDTL.CreateReport builds an instance of this class and copies its own
 * Site onto it, so the viewer can cache that object. Every accessor looks its target up by
 * position in the base class's ReportDefinition.Sections or DataDefinition.ParameterFields, never
 * by name. The indexes therefore have to stay in step with the order of sections and parameters
 * inside the embedded .rpt; the property names play no part in the lookup.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Summary description for RevenueClassTotalsDTL.
    /// </summary>
    public class RevenueClassTotalsDTL : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The constructor does no work of its own. The report content comes from the embedded
        /// resource named below, and CachedRevenueClassTotalsDTL.CreateReport sets Site after this
        /// constructor returns.
        /// </summary>
        public RevenueClassTotalsDTL()
        {
        }

        /// <summary>
        /// Gives the short resource name, the bare .rpt file name without the namespace prefix that
        /// FullResourceName carries.
        /// </summary>
        public override string ResourceName
        {
            get { return "RevenueClassTotalsDTL.rpt"; }
            // Assignments are dropped, so reading the property always gives the literal below,
            // whatever was assigned before.
            set {}
        }

        /// <summary>
        /// The getter always reports true; the empty setter means no caller can switch this flag
        /// off through the property.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { /* Do nothing, property shouldn't be settable. */}
        }

        /// <summary>
        /// The namespace-qualified name of the embedded report resource. It is a fixed literal, so
        /// renaming the namespace or the .rpt file does not change it; both would have to be
        /// updated together by hand.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.RevenueClassTotalsDTL.rpt"; }
            set { /* Do nothing, property shouldn't be settable. */}
        }

        /// <summary>
        /// Browsable(false) keeps this accessor out of the property grid, and
        /// DesignerSerializationVisibility.Hidden stops the designer from writing it into generated
        /// code. Every section and parameter accessor below carries the same pair, since they are
        /// live lookups and not settings to persist.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                // Position 0 is the first section in the report's layout. Each call reads the
                // collection again through ReportDefinition; the class keeps no field of its own
                // for the result.
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                // From here the ReportHeaderSection accessors follow the layout order, not the
                // number in their names: ReportHeaderSection3 is at position 1,
                // ReportHeaderSection9 at 2 and ReportHeaderSection8 at 3.
                return this.ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection20
        {
            get
            {
                // For example ReportHeaderSection20 returns Sections[6], not section 20; code that
                // assumes the name suffix is the index would get a different section.
                return this.ReportDefinition.Sections[6];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection21
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                // ReportHeaderSection2 sits at position 8, after 20 and 21, which again shows the
                // suffix and the position are unrelated.
                return this.ReportDefinition.Sections[8];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection18
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // ReportHeaderSection1 takes position 14, so fifteen ReportHeaderSection-style
                // accessors cover positions 0 to 14 in all, with srh first and
                // ReportHeaderSection1 last.
                return this.ReportDefinition.Sections[14];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                // sph at position 15 comes directly after the report header block and ahead of the
                // group headers.
                return this.ReportDefinition.Sections[15];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // Group headers take positions 16 to 18 in the order 1, 3, 2.
                return this.ReportDefinition.Sections[16];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                // GroupHeaderSection3 is the second group header by position, between
                // GroupHeaderSection1 and GroupHeaderSection2.
                return this.ReportDefinition.Sections[17];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[18];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            get
            {
                // srd2 at position 19 is the only section between the group headers and the group
                // footers.
                return this.ReportDefinition.Sections[19];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                // The group footers at positions 20 to 22 run 2, 3, 1, the reverse of the header
                // order 1, 3, 2 around srd2. Moving one group in the .rpt shifts both halves of
                // this pattern.
                return this.ReportDefinition.Sections[20];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[21];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[22];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // ReportFooterSection1 follows the last group footer at position 23.
                return this.ReportDefinition.Sections[23];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                // spf at position 24 is the last section accessor, so this class reads 25
                // positions, 0 through 24. A layout with fewer sections leaves the higher
                // accessors without a matching section.
                return this.ReportDefinition.Sections[24];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // Parameter accessors work the same way on DataDefinition.ParameterFields:
                // position 0 is the first parameter in the report's parameter list, and the
                // Parameter_ prefix plus field name is only the property's label.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get
            {
                // prmLimitRoute is read from position 2, after the customer and location limits at
                // 0 and 1.
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
                // The two filter parameters take positions 5 and 6, directly after the five Limit
                // parameters at 0 to 4.
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get
            {
                // The date range is split over two neighbouring positions, prmFromDate at 7 and
                // prmToDate at 8; a parameter inserted between them in the .rpt would shift
                // prmToDate and every later accessor by one.
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get
            {
                // prmSortCriteria at position 9 sits between the date range and the prmYes and
                // prmNo pair.
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmYes
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNo
        {
            get
            {
                // prmYes and prmNo are separate parameters at positions 10 and 11, each with its
                // own accessor.
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFinalBills
        {
            get
            {
                // The bill-related parameters take positions 12 to 16 in the order FinalBills,
                // ZeroBills, NoCurrentBill, CreditBalance, RegularBills.
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmZeroBills
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNoCurrentBill
        {
            get
            {
                return this.DataDefinition.ParameterFields[14];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCreditBalance
        {
            get
            {
                return this.DataDefinition.ParameterFields[15];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRegularBills
        {
            get
            {
                return this.DataDefinition.ParameterFields[16];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                // prmCustomerUDC is at position 17 in this report but at position 9 in
                // ReviewDraftDTL, so these indexes belong to one .rpt each and cannot be copied
                // from one report class to another.
                return this.DataDefinition.ParameterFields[17];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[18];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                // prmUtilityStatus at 19 follows the two UDC parameters at 17 and 18.
                return this.DataDefinition.ParameterFields[19];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // prmLimitCommunity at position 20 is the last parameter accessor, giving 21
                // positions, 0 through 20. Adding a parameter anywhere but the end of the .rpt's
                // list moves every accessor after it onto a different field.
                return this.DataDefinition.ParameterFields[20];
            }
        }
    }
}
