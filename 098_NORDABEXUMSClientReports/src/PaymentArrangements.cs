/*
 * Gives typed access to the PaymentArrangements.rpt layout, which the ReportClass base loads from
 * the embedded resource named below. Every section and parameter accessor reads a fixed position
 * in the loaded ReportDefinition.Sections or DataDefinition.ParameterFields collection. Those
 * positions must match the order inside the .rpt file: 18 sections (0 to 17) and 17 parameters (0
 * to 16). CachedPaymentArrangements creates instances of this class on demand.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// The class keeps no fields. Each property reads the base class's report definition when it is
    /// accessed.
    /// </summary>
    public class PaymentArrangements : ReportClass
    {
        /// <summary>
        /// The constructor does no work, and the layout is not loaded here.
        /// </summary>
        public PaymentArrangements()
        {
        }

        /// <summary>
        /// The setter ignores assignments, so the resource name always stays
        /// "PaymentArrangements.rpt".
        /// </summary>
        public override string ResourceName
        {
            get => "PaymentArrangements.rpt";
            set
            {
            }
        }

        /// <summary>
        /// This value is fixed at true. Assignments through the setter are discarded.
        /// </summary>
        public override bool NewGenerator
        {
            get => true;
            set
            {
            }
        }

        /// <summary>
        /// This must match the manifest name of the embedded .rpt file, or the base class cannot
        /// find the layout to load.
        /// </summary>
        public override string FullResourceName
        {
            get => "NORDABEX.UMS.Client.Reports.PaymentArrangements.rpt";
            set
            {
            }
        }

        /// <summary>
        /// This is index 0, the first section in layout order. The value is re-read on each access
        /// rather than stored. If the .rpt gains, loses or reorders sections, every later index
        /// here has to be updated to match.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhReportHeader => ReportDefinition.Sections[0];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 => ReportDefinition.Sections[1];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection5 => ReportDefinition.Sections[2];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhLimit5 => ReportDefinition.Sections[3];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhFilter => ReportDefinition.Sections[4];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhFilter1 => ReportDefinition.Sections[5];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection6 => ReportDefinition.Sections[6];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8 => ReportDefinition.Sections[7];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 => ReportDefinition.Sections[8];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhFilter2 => ReportDefinition.Sections[9];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4 => ReportDefinition.Sections[10];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 => ReportDefinition.Sections[11];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 => ReportDefinition.Sections[12];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9 => ReportDefinition.Sections[13];

        /// <summary>
        /// Positions 0 to 14 have the same names and order as in CommunicationPreferencesSMR.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1 => ReportDefinition.Sections[14];

        /// <summary>
        /// DetailSection2 holds position 15, the position CommunicationPreferencesSMR gives to
        /// DetailSection1.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 => ReportDefinition.Sections[15];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection5 => ReportDefinition.Sections[16];

        /// <summary>
        /// Index 17 is the last section. This layout has no ReportFooterSection2 or TSection6, so
        /// it has two fewer sections than CommunicationPreferencesSMR.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection2 => ReportDefinition.Sections[17];

        /// <summary>
        /// Parameters are positional from index 0. Indexes 0 to 11 carry the same names in the same
        /// order as CommunicationPreferencesSMR.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute => DataDefinition.ParameterFields[0];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmRevenueClass => DataDefinition.ParameterFields[1];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC => DataDefinition.ParameterFields[2];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC => DataDefinition.ParameterFields[3];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus => DataDefinition.ParameterFields[4];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria => DataDefinition.ParameterFields[5];

        /// <summary>
        /// The limit parameters occupy indexes 6 to 11 in a row, just as in the other report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity => DataDefinition.ParameterFields[6];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation => DataDefinition.ParameterFields[7];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute => DataDefinition.ParameterFields[8];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle => DataDefinition.ParameterFields[9];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer => DataDefinition.ParameterFields[10];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup => DataDefinition.ParameterFields[11];

        /// <summary>
        /// Index 12 is where this report's own parameters begin. The other report holds
        /// prmPreferenceMatching at this position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate => DataDefinition.ParameterFields[12];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate => DataDefinition.ParameterFields[13];

        /// <summary>
        /// prmDateFilterTypeID and prmDateFilterType sit at indexes 14 and 15, one right after the
        /// other.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDateFilterTypeID => DataDefinition.ParameterFields[14];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDateFilterType => DataDefinition.ParameterFields[15];

        /// <summary>
        /// Index 16 is the last of 17 parameters, one more than CommunicationPreferencesSMR has.
        /// Inserting a parameter earlier in the .rpt would shift this index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmArrangementStatuses => DataDefinition.ParameterFields[16];
    }
}
