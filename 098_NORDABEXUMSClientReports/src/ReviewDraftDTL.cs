/*
 * Exposes the Crystal Reports definition embedded as ReviewDraftDTL.rpt as a typed ReportClass,
 * with read-only accessors for its sections and parameter fields.
 * CachedReviewDraftDTL.CreateReport builds an instance of this class and copies its own Site onto
 * it. Each accessor returns the entry at a fixed position in ReportDefinition.Sections or
 * DataDefinition.ParameterFields, so the positions must follow the layout and parameter order of
 * the embedded .rpt, not the property names. The numbers differ from RevenueClassTotalsDTL even
 * where the names match.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Summary description for ReviewDraftDTL.
    /// </summary>
    public class ReviewDraftDTL : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The constructor does nothing; the content comes from the embedded resource, and Site is
        /// set afterwards by CachedReviewDraftDTL.CreateReport.
        /// </summary>
        public ReviewDraftDTL()
        {
        }

        /// <summary>
        /// Gives the bare .rpt file name; FullResourceName adds the namespace prefix.
        /// </summary>
        public override string ResourceName
        {
            get { return "ReviewDraftDTL.rpt"; }
            // Assignments are discarded, so the getter always returns the literal above.
            set {}
        }

        /// <summary>
        /// The getter always returns true; the setter ignores any value.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { /* Do nothing, property shouldn't be settable. */}
        }

        /// <summary>
        /// The namespace-qualified resource name is a fixed literal, so it has to be edited by hand
        /// if the namespace or the .rpt file name changes.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.ReviewDraftDTL.rpt"; }
            set { /* Do nothing, property shouldn't be settable. */}
        }

        /// <summary>
        /// Browsable(false) hides this accessor from the property grid, and
        /// DesignerSerializationVisibility.Hidden keeps the designer from serializing it; each
        /// section and parameter accessor below uses the same pair.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            get
            {
                // Position 0 is the first section of this report's layout, and each call reads the
                // collection again instead of caching the result.
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                // The header accessors follow layout position, not their name suffix:
                // ReportHeaderSection3 is at 1, ReportHeaderSection9 at 2.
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
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
        {
            get
            {
                // ReportHeaderSection16 returns Sections[6] here, while in RevenueClassTotalsDTL
                // the same name maps to position 12, a concrete case of names not carrying over
                // between the two classes.
                return this.ReportDefinition.Sections[6];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                // ReportHeaderSection2 sits at position 9 here, after 16, 15 and 17, and before 5
                // and 4.
                return this.ReportDefinition.Sections[9];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                // ReportHeaderSection4 at position 11 closes the header block of twelve positions,
                // 0 to 11.
                return this.ReportDefinition.Sections[11];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            get
            {
                // sph comes straight after the headers at 12. This layout has no group header or
                // footer accessors, so only srd1 lies between sph and the footer sections.
                return this.ReportDefinition.Sections[12];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section srd1
        {
            get
            {
                // srd1 at position 13 is the only section between sph and srf.
                return this.ReportDefinition.Sections[13];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section srf
        {
            get
            {
                // srf at 14 comes before spf, the reverse of the srh-then-sph order at the top.
                return this.ReportDefinition.Sections[14];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get
            {
                // spf at position 15 is the last section accessor, giving 16 positions, 0 through
                // 15.
                return this.ReportDefinition.Sections[15];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get
            {
                // Parameters are looked up by position in DataDefinition.ParameterFields the same
                // way; the name after Parameter_ is a label only.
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
                // The five Limit parameters take positions 0 to 4, the same as in
                // RevenueClassTotalsDTL.
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            get
            {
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
                // The date range is split over neighbouring positions, prmFromDate at 7 and
                // prmToDate at 8.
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
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            get
            {
                // prmCustomerUDC is at 9 here because this report has no sort, yes/no or bill
                // parameters between the dates and the UDC fields; in RevenueClassTotalsDTL it is
                // at 17.
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get
            {
                // prmUtilityStatus at 11 follows the two UDC parameters at 9 and 10.
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmBatch
        {
            get
            {
                // prmBatch at position 12 is not in RevenueClassTotalsDTL.
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomersToInclude
        {
            get
            {
                // prmCustomersToInclude at 13 is also not in RevenueClassTotalsDTL.
                return this.DataDefinition.ParameterFields[13];
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            get
            {
                // prmLimitCommunity at position 14 is the last parameter accessor, so this class
                // reads 15 positions, 0 through 14. A parameter inserted earlier in the .rpt list
                // would move this and every later accessor onto a different field.
                return this.DataDefinition.ParameterFields[14];
            }
        }
    }
}
