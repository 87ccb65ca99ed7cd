/*
 * Binds an embedded Crystal Reports layout to a typed report document and names its twenty-one
 * sections and twenty-three parameter fields by position. The sections run from the report header
 * block through the page header and four group headers to one detail section. After it come the
 * matching group footers in reverse order, then the report and page footers. Every index must
 * match the order stored in the .rpt file, and the class adds no fields or logic beyond
 * ReportClass.
 */
namespace NORDABEX.UMS.Client.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;

    /// <summary>
    /// Everything beyond naming the resource and exposing sections and parameters comes from
    /// ReportClass.
    /// </summary>
    public class AmortizationCND : ReportClass
    {
        /// <summary>
        /// The body is empty, so construction is left entirely to ReportClass.
        /// </summary>
        public AmortizationCND()
        {
        }

        public override string ResourceName
        {
            // Must equal the file name of the .rpt embedded beside this class.
            get { return "AmortizationCND.rpt"; }
            // The setter ignores the value, keeping the resource fixed to this layout.
            set { }
        }

        public override bool NewGenerator
        {
            // Fixed at true; the empty setter below discards writes.
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // The default namespace joined with the file name, as NORDABEX.UMS.Client.Reports plus
            // . plus AmortizationCND.rpt; moving the file or changing the namespace changes the
            // real manifest name and breaks the match.
            get { return "NORDABEX.UMS.Client.Reports.AmortizationCND.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srh
        {
            // srh is the first entry, index 0, ahead of the eight sections named
            // ReportHeaderSection.
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection13
        {
            // Indexes 1 to 8 are report header sections numbered 13, 7, 6, 16, 15, 17, 1 and 4 in
            // that order, so find a section by its property, never by guessing its position from
            // the number.
            get { return ReportDefinition.Sections[1]; }
        }

        /// <summary>
        /// The Report Header 7 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get { return ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// The Report Header 6 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection6
        {
            get { return ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// The Report Header 16 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection16
        {
            get { return ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// The Report Header 15 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection15
        {
            get { return ReportDefinition.Sections[5]; }
        }

        /// <summary>
        /// The Report Header 17 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17
        {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4
        {
            get { return ReportDefinition.Sections[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph
        {
            // sph at index 9 separates the report header block from the group headers; adding a
            // report header section moves it and every later index up by one.
            get { return ReportDefinition.Sections[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sghLocationNo
        {
            // This is the first group header, at index 10, and its footer sgfLocationNo is at 18.
            // Header and footer indexes mirror each other around the detail at 14: 10 with 18, 11
            // with 17, 12 with 16 and 13 with 15.
            get { return ReportDefinition.Sections[10]; }
        }
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            // GroupHeaderSection1, 3 and 4 follow at 11 to 13; there is no GroupHeaderSection2 in
            // this class.
            get { return ReportDefinition.Sections[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get { return ReportDefinition.Sections[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4
        {
            get { return ReportDefinition.Sections[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd1
        {
            // srd1 is the only detail section, at index 14, between the innermost group header and
            // its footer.
            get { return ReportDefinition.Sections[14]; }
        }
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4
        {
            // Footers close the groups innermost first, so GroupFooterSection4 at 15 pairs with
            // GroupHeaderSection4 at 13.
            get { return ReportDefinition.Sections[15]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get { return ReportDefinition.Sections[16]; }
        }
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[17]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sgfLocationNo
        {
            get { return ReportDefinition.Sections[18]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srf
        {
            // srf at 19 and spf at 20 end the list; a section added after them in the layout would
            // need index 21.
            get { return ReportDefinition.Sections[19]; }
        }
		
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section spf
        {
            get { return ReportDefinition.Sections[20]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer
        {
            // Parameters 0 to 7 have the same names and order as in AdjustedPriorReads, but the
            // two lists diverge from index 8 on.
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
        public IParameterField Parameter_prmFromDate
        {
            // The dates come right after the sort criteria here, at 8 and 9, whereas
            // AdjustedPriorReads has its report type and UDC parameters at those positions.
            get { return DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate
        {
            get { return DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC
        {
            get { return DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC
        {
            get { return DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus
        {
            get { return DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmReportType
        {
            // prmReportType is at 13 here but at 8 in AdjustedPriorReads.
            get { return DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmBAL
        {
            // Indexes 14 to 21 hold four pairs of neighbouring parameters: prmBAL with
            // prmStartingBalance, prmCHG with prmCharge, prmADJ with prmAdjustment and prmPYMT
            // with prmPayment. Inserting one parameter into this run shifts every later pair.
            get { return DataDefinition.ParameterFields[14]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmStartingBalance
        {
            get { return DataDefinition.ParameterFields[15]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCHG
        {
            get { return DataDefinition.ParameterFields[16]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCharge
        {
            get { return DataDefinition.ParameterFields[17]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmADJ
        {
            get { return DataDefinition.ParameterFields[18]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmAdjustment
        {
            get { return DataDefinition.ParameterFields[19]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmPYMT
        {
            get { return DataDefinition.ParameterFields[20]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmPayment
        {
            get { return DataDefinition.ParameterFields[21]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity
        {
            // prmLimitCommunity closes the list at index 22, the last of twenty-three parameters;
            // in AdjustedPriorReads it is at index 14.
            get { return DataDefinition.ParameterFields[22]; }
        }
    }
}
