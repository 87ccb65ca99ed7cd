/*
 * Exposes a Crystal Reports layout embedded as a resource as a typed report document, with named
 * access to its fourteen sections and fifteen parameter fields. Each section property reads
 * ReportDefinition.Sections at a fixed position, and each parameter property reads
 * DataDefinition.ParameterFields at a fixed position. The properties are correct only while those
 * positions match the order stored in the embedded layout. The class declares no fields, so all
 * state lives in the base ReportClass.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;

    /// <summary>
    /// Loading, data binding and rendering come from ReportClass; this subclass only supplies the
    /// resource names and the positional accessors below.
    /// </summary>
    public class AdjustedPriorReads : ReportClass
    {
        /// <summary>
        /// The body is empty, so construction is left to ReportClass, and the resource names below
        /// tie the instance to its embedded layout.
        /// </summary>
        public AdjustedPriorReads()
        {
        }

        public override string ResourceName
        {
            // Short file name of the embedded layout; it has to match the .rpt file compiled into
            // this assembly.
            get { return "AdjustedPriorReads.rpt"; }
            // Assignments are discarded, so the layout name can't be redirected at run time; the
            // other overrides' setters behave the same way.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // Namespace-qualified manifest name, formed as NORDABEX.UMS.Client.Reports plus . plus
            // AdjustedPriorReads.rpt; moving the .rpt or changing the default namespace changes
            // the real resource name, and this string would then no longer match it.
            get { return "NORDABEX.UMS.Client.Reports.AdjustedPriorReads.rpt"; }
            set { }
        }

        /// <summary>
        /// The Report Header 1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            // Positions follow the layout's top-to-bottom order, not the number in the property
            // name: indexes 0 to 9 are the ten report header sections, 10 is the page header, 11
            // the detail, 12 the report footer and 13 the page footer.
            get { return ReportDefinition.Sections[0]; }
        }

        /// <summary>
        /// The Report Header 2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        /// <summary>
        /// This section is named ReportHeaderSection10 yet read from index 2, so the number in a
        /// section name doesn't give its position; check the layout, not the name, when reordering.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10
        {
            get { return ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// The Report Header 12 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12
        {
            get { return ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// The Report Header 7 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get { return ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// The Report Header 18 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection18
        {
            get { return ReportDefinition.Sections[5]; }
        }

        /// <summary>
        /// The Report Header 20 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection20
        {
            get { return ReportDefinition.Sections[6]; }
        }

        /// <summary>
        /// ReportHeaderSection19 sits at index 7, after ReportHeaderSection20; inserting, deleting
        /// or moving a section in the designer shifts every later index in this class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection19
        {
            get { return ReportDefinition.Sections[7]; }
        }

        /// <summary>
        /// The Report Header 17 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17
        {
            get { return ReportDefinition.Sections[8]; }
        }

        /// <summary>
        /// The Report Header 16 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection16
        {
            get { return ReportDefinition.Sections[9]; }
        }

        /// <summary>
        /// Browsable(false) and the Hidden serialization setting keep this accessor out of the
        /// property grid and out of designer-generated code, as for every accessor here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            // Index 10 is correct only while exactly ten report header sections come before the
            // page header.
            get { return ReportDefinition.Sections[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
        {
            get { return ReportDefinition.Sections[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            // The report footer comes before the page footer in Sections, so index 12 is the
            // report footer and 13 is the last entry.
            get { return ReportDefinition.Sections[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1
        {
            get { return ReportDefinition.Sections[13]; }
        }

        /// <summary>
        /// Parameters are read in the order they are declared in the layout, 0 to 14. The property
        /// name doesn't select the field, so a renamed or reordered parameter silently yields a
        /// different field while the index stays in range.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            get { return DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation
        {
            get { return DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute
        {
            get { return DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup
        {
            get { return DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle
        {
            get { return DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute
        {
            get { return DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass
        {
            get { return DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria
        {
            get { return DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmReportType
        {
            get { return DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get { return DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get { return DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get { return DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate
        {
            // From and to dates are at 12 and 13 here but at 8 and 9 in AmortizationCND, so code
            // shared between the two reports must use each class's own property rather than a
            // numeric index.
            get { return DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            get { return DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            // Last parameter, index 14; a parameter added to the layout needs a new property here
            // with index 15.
            get { return DataDefinition.ParameterFields[14]; }
        }
    }
}
