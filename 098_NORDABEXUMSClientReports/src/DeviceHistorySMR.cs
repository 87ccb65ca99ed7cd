/*
 * Exposes the embedded DeviceHistorySMR.rpt as a typed Crystal Reports class. Its properties give
 * named access to the report's 16 sections and 20 parameter fields by fixed position. Each getter
 * reads ReportDefinition.Sections or DataDefinition.ParameterFields on every call and stores
 * nothing. Many parameter names match those in ContractBalanceReportDTL but sit at different
 * indices, so the two reports cannot share positional lookups. Reordering sections or parameters
 * in the .rpt file shifts what each property returns.
 */
#region Auto-generated class

namespace NORDABEX.UMS.Client.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    
    
    /// <summary>
    /// Summary description for DeviceHistorySMR.
    /// </summary>
    public class DeviceHistorySMR : ReportClass
    {
		/// <summary>
		/// Empty; the report-specific values come from the overridden resource-name properties
		/// below.
		/// </summary>
		public DeviceHistorySMR()
		{
		}
		
		
		/// <summary>
		/// Gets the filename of the report, or sets the name of the file from which to load the report.
		/// </summary>
		/// <remarks>
		/// When setting the filename, if the value does not contain a full path name,
		/// the base directory of this application is used.
		/// </remarks>
		public override string ResourceName 
		{ 
			// Only the bare file name; FullResourceName adds the namespace in front of it.
			get { return "DeviceHistorySMR.rpt"; } 
			// Any assignment is ignored, so the report cannot be redirected to another file
			// through this property.
			set	{ /* Do nothing */ }
		}
		
		public override bool NewGenerator 
		{ 
			// Fixed at true, with the setter discarding assignments, just as in
			// ContractBalanceReportDTL.
			get { return true; } 
			set	{ /* Do nothing */ }
		}
		
		public override string FullResourceName 
		{ 
			// Namespace followed by ResourceName; rename both together if either the .rpt file or
			// the namespace changes.
			get { return "NORDABEX.UMS.Client.Reports.DeviceHistorySMR.rpt"; } 
			set	{ /* Do nothing */ }
		}
		

        #region Fields for each Section and ReportObject
        /// <summary>
        /// Browsable(false) and DesignerSerializationVisibility.Hidden hide this property from the
        /// Properties window and from designer-generated code. Every section and parameter property
        /// here carries the same pair.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            // Position 0 is read on each get, so this tracks whatever section occupies that index
            // in the loaded definition.
            get { return ReportDefinition.Sections[0]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            // Positions 1 to 4 hold ReportHeaderSection 5, 3, 2 and 1, in that order, so the
            // numbers in the names count down rather than follow position.
            get { return ReportDefinition.Sections[1]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get { return ReportDefinition.Sections[2]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get { return ReportDefinition.Sections[3]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[4]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            // sph at 5 comes directly after the four numbered header sections.
            get { return ReportDefinition.Sections[5]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sghLocationNo
        {
            // Positions 6 to 8 hold sghLocationNo, GroupHeaderSection1 and GroupHeaderSection2.
            // The footers at 10 to 12 list them in reverse, ending with sgf.
            get { return ReportDefinition.Sections[6]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get { return ReportDefinition.Sections[7]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get { return ReportDefinition.Sections[8]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2
        {
            // srd2 at 9 is the only section between the group headers and footers.
            // ContractBalanceReportDTL names its matching section srd1.
            get { return ReportDefinition.Sections[9]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            // Footer 2 comes before footer 1, mirroring the order of headers 1 and 2 at 7 and 8.
            get { return ReportDefinition.Sections[10]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[11]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sgf
        {
            // sgf at 12 closes the group footers. ContractBalanceReportDTL uses the name
            // sgfLocationNo for its matching section.
            get { return ReportDefinition.Sections[12]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srf
        {
            // srf at 13 comes before ReportFooterSection1 at 14. ContractBalanceReportDTL has no
            // numbered report footer.
            get { return ReportDefinition.Sections[13]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get { return ReportDefinition.Sections[14]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            // spf at 15 is the last section, so valid section indices run from 0 to 15.
            get { return ReportDefinition.Sections[15]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSort1
        {
            // prmSort1 at 0 and prmSort5 at 1 come before the Limit parameters. This pushes
            // prmLimitCustomer to index 2, where ContractBalanceReportDTL has it at 0.
            get { return DataDefinition.ParameterFields[0]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSort5
        {
            get { return DataDefinition.ParameterFields[1]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            get { return DataDefinition.ParameterFields[2]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            // prmLimitLocation through prmLimitCycle follow at 3 to 6, each two places later than
            // in ContractBalanceReportDTL.
            get { return DataDefinition.ParameterFields[3]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get { return DataDefinition.ParameterFields[4]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get { return DataDefinition.ParameterFields[5]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get { return DataDefinition.ParameterFields[6]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            // The two Filter parameters sit at 7 and 8.
            get { return DataDefinition.ParameterFields[7]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get { return DataDefinition.ParameterFields[8]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            // prmToDate at 9 precedes prmFromDate at 10, the reverse of ContractBalanceReportDTL.
            get { return DataDefinition.ParameterFields[9]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            get { return DataDefinition.ParameterFields[10]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            // prmSortCriteria is at 11 here but at 7 in ContractBalanceReportDTL.
            get { return DataDefinition.ParameterFields[11]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            // prmCustomerUDC, prmLocationUDC and prmUtilityStatus take 12 to 14, in the same
            // relative order as in ContractBalanceReportDTL.
            get { return DataDefinition.ParameterFields[12]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get { return DataDefinition.ParameterFields[13]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get { return DataDefinition.ParameterFields[14]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            // prmLimitCommunity at 15 sits after the status parameter, not at the end of the list
            // as in ContractBalanceReportDTL.
            get { return DataDefinition.ParameterFields[15]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCompanyName
        {
            // prmCompanyName at 16 has no counterpart among the ContractBalanceReportDTL
            // parameters.
            get { return DataDefinition.ParameterFields[16]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmTestResult
        {
            // prmTestResult, prmTested and prmUntested take 17 to 19. They are the last three
            // parameters, so valid parameter indices run from 0 to 19.
            get { return DataDefinition.ParameterFields[17]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmTested
        {
            get { return DataDefinition.ParameterFields[18]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUntested
        {
            get { return DataDefinition.ParameterFields[19]; }
        }
        #endregion
    }
}

#endregion
