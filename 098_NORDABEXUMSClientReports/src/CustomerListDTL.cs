/*
 * Gives typed access to the customer list report that is embedded as a resource. The base report
 * class finds its definition through the resource names overridden below. Each property returns
 * one section of that layout, or one parameter field, by fixed position. Nothing is stored in the
 * class: every getter reads ReportDefinition.Sections or DataDefinition.ParameterFields again, so
 * each position must match the order in the embedded .rpt. CachedCustomerListDTL creates a new
 * instance of this class for each CreateReport call.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Exposes 29 sections at indexes 0 to 28 and 24 parameter fields at indexes 0 to 23. Because
    /// the properties are evaluated lazily, an index the loaded report lacks only shows up when
    /// that getter runs, not at construction.
    /// </summary>
    public class CustomerListDTL : ReportClass
    {
        /// <summary>
        /// The constructor sets nothing; the layout comes from the resource that the base class
        /// locates through the overrides below.
        /// </summary>
        public CustomerListDTL() { }

        /// <summary>
        /// This is the short file name of the embedded report. The empty setter discards any
        /// assignment, so the name cannot be changed by callers or by the designer.
        /// </summary>
        public override string ResourceName
        {
            get => "CustomerListDTL.rpt";
            set { }
        }

        /// <summary>
        /// Always returns true and ignores assignment, like the other overrides here.
        /// </summary>
        public override bool NewGenerator
        {
            get => true;
            set { }
        }

        /// <summary>
        /// The namespace-qualified manifest resource name must match the namespace and file name
        /// under which the .rpt is embedded in the assembly, or the definition cannot be located.
        /// </summary>
        public override string FullResourceName
        {
            get => "NORDABEX.UMS.Client.Reports.CustomerListDTL.rpt";
            set { }
        }

        /// <summary>
        /// Section accessors are hidden from the property grid and from designer serialization, so
        /// they are neither shown nor written into generated code. Each one reads the live Sections
        /// collection by position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 => this.ReportDefinition.Sections[0];
        /// <summary>
        /// Names do not follow index order: ReportHeaderSection11 is index 1 and
        /// ReportHeaderSection14 is index 2. Identify a section by its index, not by the number in
        /// its name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection11 => this.ReportDefinition.Sections[1];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection14 => this.ReportDefinition.Sections[2];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 => this.ReportDefinition.Sections[3];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10 => this.ReportDefinition.Sections[4];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12 => this.ReportDefinition.Sections[5];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 => this.ReportDefinition.Sections[6];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection18 => this.ReportDefinition.Sections[7];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection20 => this.ReportDefinition.Sections[8];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection19 => this.ReportDefinition.Sections[9];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection13 => this.ReportDefinition.Sections[10];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection23 => this.ReportDefinition.Sections[11];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection22 => this.ReportDefinition.Sections[12];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection21 => this.ReportDefinition.Sections[13];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection24 => this.ReportDefinition.Sections[14];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection25 => this.ReportDefinition.Sections[15];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9 => this.ReportDefinition.Sections[16];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection15 => this.ReportDefinition.Sections[17];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17 => this.ReportDefinition.Sections[18];
        /// <summary>
        /// The twenty report header accessors cover indexes 0 to 19. Adding or removing a report
        /// header in the .rpt shifts every later index, including the page header at 20.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection16 => this.ReportDefinition.Sections[19];
        /// <summary>
        /// Index 20 directly follows the last report header and is the only page header accessor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 => this.ReportDefinition.Sections[20];
        /// <summary>
        /// Four group header accessors occupy indexes 21 to 24, just before the detail section at
        /// 25.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 => this.ReportDefinition.Sections[21];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2 => this.ReportDefinition.Sections[22];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3 => this.ReportDefinition.Sections[23];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4 => this.ReportDefinition.Sections[24];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 => this.ReportDefinition.Sections[25];
        /// <summary>
        /// Only one group footer accessor exists, at index 26, between the detail section and the
        /// report footer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 => this.ReportDefinition.Sections[26];
        /// <summary>
        /// The report footer is index 27 and the page footer index 28, the highest section position
        /// these accessors reach.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 => this.ReportDefinition.Sections[27];
        /// <summary>
        /// Nothing is cached, so two reads of one property go through the collection twice and
        /// return whatever it holds at that moment.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1 => this.ReportDefinition.Sections[28];

        /// <summary>
        /// Parameter accessors index DataDefinition.ParameterFields by position. The order here
        /// must match the parameter order stored in the report, or a name will return a different
        /// field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmIsActive => this.DataDefinition.ParameterFields[0];
        /// <summary>
        /// The five Limit accessors sit at indexes 1 to 5, with the community limit separate at
        /// index 23. A new limit parameter therefore needs its stored position checked, not a guess
        /// from its neighbours.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer => this.DataDefinition.ParameterFields[1];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation => this.DataDefinition.ParameterFields[2];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute => this.DataDefinition.ParameterFields[3];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup => this.DataDefinition.ParameterFields[4];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle => this.DataDefinition.ParameterFields[5];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute => this.DataDefinition.ParameterFields[6];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass => this.DataDefinition.ParameterFields[7];
        /// <summary>
        /// Indexes 6 and 7 hold the two Filter parameters and index 8 the sort parameter. Each is
        /// returned as the IParameterField interface, and this class never sets their values.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria => this.DataDefinition.ParameterFields[8];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmReportType => this.DataDefinition.ParameterFields[9];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC => this.DataDefinition.ParameterFields[10];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC => this.DataDefinition.ParameterFields[11];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus => this.DataDefinition.ParameterFields[12];
        /// <summary>
        /// Parameter_prmInActive at index 13 is a separate field from Parameter_prmIsActive at
        /// index 0, despite the similar names.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmInActive => this.DataDefinition.ParameterFields[13];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatusWaiting => this.DataDefinition.ParameterFields[14];
        /// <summary>
        /// Parameter_prmAll, Parameter_prmNew, Parameter_prmYes and Parameter_prmNo are ordinary
        /// parameter fields at indexes 15, 16, 19 and 20. Nothing here gives them values.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmAll => this.DataDefinition.ParameterFields[15];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNew => this.DataDefinition.ParameterFields[16];
        /// <summary>
        /// Indexes 17 and 18 are adjacent positions, so inserting a parameter before them in the
        /// report moves both.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDateServiceOnFrom => this.DataDefinition.ParameterFields[17];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmDateServiceOnThrough => this.DataDefinition.ParameterFields[18];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmYes => this.DataDefinition.ParameterFields[19];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmNo => this.DataDefinition.ParameterFields[20];
        /// <summary>
        /// Indexes 21 and 22 are read the same way as every other parameter: by position on each
        /// access, with no check of the field's name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmIsBankrupt => this.DataDefinition.ParameterFields[21];
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmIsEbill => this.DataDefinition.ParameterFields[22];
        /// <summary>
        /// Index 23 is the highest parameter position used, so the report must define at least 24
        /// parameters for every accessor to resolve.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity => this.DataDefinition.ParameterFields[23];
    }
}
