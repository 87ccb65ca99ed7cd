/*
 * Wraps an embedded Crystal Reports definition as a typed report class: it names the .rpt resource
 * the report is built from, then gives named, read-only access to that report's 32 sections and 32
 * parameter fields. Each accessor looks up its target by fixed position in
 * ReportDefinition.Sections or DataDefinition.ParameterFields on every read. The class therefore
 * keeps no state of its own, and each name is bound only to an index. The resource properties
 * return constants and drop whatever is assigned to them, so callers cannot point the class at
 * another report file.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;


    /// <summary>
    /// Derives from ReportClass, which supplies the ReportDefinition and DataDefinition that every
    /// accessor below reads; this class adds only the resource identity and the positional lookups.
    /// </summary>
    public class BatchTotalsCND : ReportClass
    {
        /// <summary>
        /// Does no setup of its own and leaves construction to ReportClass; the resource overrides
        /// below are virtual constants, so they apply from the first call.
        /// </summary>
        public BatchTotalsCND()
        {
        }

        /// <summary>
        /// Short file name of the report resource; the empty setter means an assignment compiles
        /// but has no effect, and a later get still returns "BatchTotalsCND.rpt".
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "BatchTotalsCND.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns true on every read and ignores assignments, so the flag cannot be switched off
        /// for this report from outside.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// This literal and the one in ResourceName must stay in step, so renaming the .rpt or
        /// moving the class to another namespace means editing both; assignments are ignored here
        /// too.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                // Built from the namespace NORDABEX.UMS.Client.Reports plus "BatchTotalsCND.rpt",
                // the value returned by ResourceName.
                return "NORDABEX.UMS.Client.Reports.BatchTotalsCND.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Browsable(false) keeps this accessor out of the designer property grid, and Hidden stops
        /// the designer from writing it into serialized component code; every section and parameter
        /// accessor below carries the same pair, so only code reads them.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh{
            get{
                // Index 0 is the first entry in the section list of the loaded definition; if
                // sections are added, removed or reordered in the .rpt, this and every later index
                // silently refer to a different section with no compile-time error.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1{
            get{
                // Numbers in these header names are not positions: ReportHeaderSection1 is index
                // 1, ReportHeaderSection16 index 2, ReportHeaderSection3 index 10 and
                // ReportHeaderSection4 index 13, so find a section by its property, never by its
                // suffix.
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16{
            get{
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection18{
            get{
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19{
            get{
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection25{
            get{
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection26{
            get{
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection27{
            get{
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection28{
            get{
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection29{
            get{
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3{
            get{
                return this.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2{
            get{
                return this.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17{
            get{
                return this.ReportDefinition.Sections[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4{
            get{
                // Index 13 is the last report header accessor; PageHeaderSection1 follows directly
                // at 14, so inserting a header in the .rpt shifts the page header and every group
                // section up by one.
                return this.ReportDefinition.Sections[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1{
            get{
                return this.ReportDefinition.Sections[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1{
            get{
                // Group headers fill indexes 15 to 21 in the name order 1, 6, 7, 2, 3, 4, 5;
                // GroupHeaderSection2 is therefore index 18, not 16.
                return this.ReportDefinition.Sections[15];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6{
            get{
                return this.ReportDefinition.Sections[16];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection7{
            get{
                return this.ReportDefinition.Sections[17];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2{
            get{
                return this.ReportDefinition.Sections[18];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3{
            get{
                return this.ReportDefinition.Sections[19];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4{
            get{
                return this.ReportDefinition.Sections[20];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5{
            get{
                return this.ReportDefinition.Sections[21];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd1{
            get{
                // srd1 at index 22 is the only entry between the last group header at 21 and the
                // first group footer at 23.
                return this.ReportDefinition.Sections[22];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5{
            get{
                // Group footers run from index 23 to 28 with suffixes 5, 4, 3, 2, 1, 6; for
                // example, GroupFooterSection1 reads index 27 and GroupFooterSection6 reads 28.
                // There are seven group header accessors but six group footer accessors, and none
                // is named GroupFooterSection7.
                return this.ReportDefinition.Sections[23];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4{
            get{
                return this.ReportDefinition.Sections[24];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3{
            get{
                return this.ReportDefinition.Sections[25];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2{
            get{
                return this.ReportDefinition.Sections[26];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1{
            get{
                return this.ReportDefinition.Sections[27];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6{
            get{
                return this.ReportDefinition.Sections[28];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srf{
            get{
                // srf, ReportFooterSection1 and spf take the last three indexes, 29, 30 and 31;
                // since lookups happen only inside the getters, a definition whose sections do not
                // match shows up when a property is read, not at construction.
                return this.ReportDefinition.Sections[29];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1{
            get{
                return this.ReportDefinition.Sections[30];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf{
            get{
                // spf at index 31 closes the list: the 32 section properties cover indexes 0
                // through 31 with none skipped or repeated.
                return this.ReportDefinition.Sections[31];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBatchNo{
            get{
                // Parameter accessors follow the same positional rule on
                // DataDefinition.ParameterFields, starting at index 0 here and rising by one per
                // property to 31, so the property's position, not the parameter's name, decides
                // which field is returned.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation{
            get{
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitPayMethod{
            get{
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup{
            get{
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle{
            get{
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServceRoute{
            get{
                // Parameter_prmFilterServceRoute reads index 5 and is a separate property from
                // Parameter_prmFilterServiceRoute, which reads index 29; the names differ by one
                // letter, so check the index before choosing one.
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass{
            get{
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria{
            get{
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate{
            get{
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate{
            get{
                // prmFromDate at 8 and prmToDate at 9 are neighbours; a parameter inserted between
                // them in the .rpt would make Parameter_prmToDate return the new field instead.
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC{
            get{
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC{
            get{
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus{
            get{
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomer{
            get{
                return this.DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocation{
            get{
                // prmLocation at 14 and prmLimitLocation at 1 are different fields; likewise
                // prmCustomer is 13 against prmLimitCustomer 30, and prmCycle is 17 against
                // prmLimitCycle 4, so the Limit and plain forms of a name never share an index.
                return this.DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRoutes{
            get{
                return this.DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmBillGroup{
            get{
                return this.DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCycle{
            get{
                return this.DataDefinition.ParameterFields[17];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmServicesRoutes{
            get{
                return this.DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRevenueClass{
            get{
                return this.DataDefinition.ParameterFields[19];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmTax{
            get{
                // Indexes 20 to 26 are seven consecutive accessors: prmTax, prmPYMT, prmPayment,
                // prmCHG, prmCharge, prmADJ and prmAdjustment. Each short and long name is its own
                // field at its own index, for example prmCHG at 23 and prmCharge at 24.
                return this.DataDefinition.ParameterFields[20];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPYMT{
            get{
                return this.DataDefinition.ParameterFields[21];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPayment{
            get{
                return this.DataDefinition.ParameterFields[22];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCHG{
            get{
                return this.DataDefinition.ParameterFields[23];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCharge{
            get{
                return this.DataDefinition.ParameterFields[24];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmADJ{
            get{
                return this.DataDefinition.ParameterFields[25];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAdjustment{
            get{
                return this.DataDefinition.ParameterFields[26];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPaymentMethod{
            get{
                return this.DataDefinition.ParameterFields[27];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute{
            get{
                // The accessors named with Limit are not contiguous: the first five sit at indexes
                // 0 to 4, this one at 28, and prmLimitCustomer and prmLimitCommunity at 30 and 31.
                return this.DataDefinition.ParameterFields[28];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute{
            get{
                return this.DataDefinition.ParameterFields[29];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer{
            get{
                return this.DataDefinition.ParameterFields[30];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity{
            get{
                // Index 31 is the last parameter accessor, giving 32 in all; a parameter added at
                // the end of the .rpt is not exposed by any property here and is reached through
                // DataDefinition.ParameterFields.
                return this.DataDefinition.ParameterFields[31];
            }
        }
    }
}
