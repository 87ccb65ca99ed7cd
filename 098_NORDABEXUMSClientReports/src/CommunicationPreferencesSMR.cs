/*
 * Gives typed access to the CommunicationPreferencesSMR.rpt layout, which the ReportClass base
 * loads from an embedded resource using the names returned below. Each accessor reads one entry of
 * the loaded ReportDefinition.Sections or DataDefinition.ParameterFields collection by a fixed
 * position. These positions must follow the order inside the .rpt file: 20 sections (0 to 19) and
 * 16 parameters (0 to 15). CachedCommunicationPreferencesSMR creates instances of this class for
 * the report cache.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// The class holds no state of its own. Everything it exposes is read from the base class's
    /// loaded report on each access.
    /// </summary>
    public class CommunicationPreferencesSMR : ReportClass
    {
        /// <summary>
        /// The constructor does no work, and the layout is not loaded here.
        /// </summary>
        public CommunicationPreferencesSMR()
        {
        }

        /// <summary>
        /// This is the short file name of the layout. The setter ignores assignments, so the name
        /// cannot drift away from the embedded resource.
        /// </summary>
        public override string ResourceName
        {
            get => "CommunicationPreferencesSMR.rpt";
            set
            {
            }
        }

        /// <summary>
        /// The value is fixed to true and cannot be changed through the setter. Only the
        /// ReportClass base reads it; code shown here never does.
        /// </summary>
        public override bool NewGenerator
        {
            get => true;
            set
            {
            }
        }

        /// <summary>
        /// This is the namespace-qualified manifest resource name. It must equal the name the build
        /// gives the embedded .rpt file, or the base class cannot locate the layout.
        /// </summary>
        public override string FullResourceName
        {
            get => "NORDABEX.UMS.Client.Reports.CommunicationPreferencesSMR.rpt";
            set
            {
            }
        }

        /// <summary>
        /// Sections are looked up by position every time a property is read, and nothing is cached.
        /// Index 0 is the first section in the layout's order. Adding, removing or reordering
        /// sections in the .rpt shifts every later index, so these accessors must change together
        /// with the layout.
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
        /// Positions 0 to 14 carry the same names in the same order as in PaymentArrangements.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1 => ReportDefinition.Sections[14];

        /// <summary>
        /// DetailSection1 is at position 15. PaymentArrangements uses the same position but names
        /// it DetailSection2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 => ReportDefinition.Sections[15];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection5 => ReportDefinition.Sections[16];

        /// <summary>
        /// ReportFooterSection2 and TSection6 appear only in this layout. That is why this report
        /// has 20 sections where PaymentArrangements has 18.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2 => ReportDefinition.Sections[17];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection6 => ReportDefinition.Sections[18];

        /// <summary>
        /// Index 19 is the last section. If the layout loses a section, this index no longer points
        /// at a valid entry.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection2 => ReportDefinition.Sections[19];

        /// <summary>
        /// Parameter fields are also positional, with index 0 the first parameter in the data
        /// definition. Indexes 0 to 11 have the same names and order as in PaymentArrangements.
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
        /// The limit parameters run from index 6 to 11 without gaps, matching the other report
        /// position for position.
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
        /// Indexes 12 to 15 are specific to this report. PaymentArrangements puts date and
        /// arrangement-status parameters at these positions, so the same index means a different
        /// parameter in each report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmPreferenceMatching => DataDefinition.ParameterFields[12];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSearchType => DataDefinition.ParameterFields[13];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmIncludes => DataDefinition.ParameterFields[14];

        /// <summary>
        /// Index 15 is the last of 16 parameters. Inserting a parameter earlier in the .rpt would
        /// shift this one and every accessor after the insertion point.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCommunicationPreferences => DataDefinition.ParameterFields[15];
    }
}
