/*
 * Exposes the embedded ContractBalanceReportDTL.rpt as a typed Crystal Reports class.
 * CachedContractBalanceReportDTL creates instances of it. Its properties give named access to the
 * report's 23 sections and 23 parameter fields by fixed position. Each getter reads
 * ReportDefinition.Sections or DataDefinition.ParameterFields on every call and stores nothing.
 * The positions are bound to the layout of the .rpt file, so reordering sections or parameters in
 * the designer silently remaps these names to different objects.
 */
#region Auto-generated class

namespace NORDABEX.UMS.Client.Reports
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;


    /// <summary>
    /// Summary description for ContractBalanceReportDTL.
    /// </summary>
    public class ContractBalanceReportDTL : ReportClass
    {
		/// <summary>
		/// Empty; every report-specific value comes from the overridden resource-name properties
		/// below.
		/// </summary>
		public ContractBalanceReportDTL()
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
			get { return "ContractBalanceReportDTL.rpt"; } 
			// Any assignment is ignored, so callers cannot point this class at a different report
			// file through this property.
			set	{ /* Do nothing */ }
		}
		
		public override bool NewGenerator 
		{ 
			// Fixed at true, and the setter below discards assignments, so every instance reports
			// the same value.
			get { return true; } 
			set	{ /* Do nothing */ }
		}
		
		public override string FullResourceName 
		{ 
			// Made of the class namespace followed by ResourceName, so both strings must change
			// together if the .rpt file is renamed or the class moves to another namespace.
			get { return "NORDABEX.UMS.Client.Reports.ContractBalanceReportDTL.rpt"; } 
			set	{ /* Do nothing */ }
		}
		

        #region Fields for each Section and ReportObject
        /// <summary>
        /// Browsable(false) and DesignerSerializationVisibility.Hidden keep this property out of
        /// the Properties window and out of designer-generated code. The same pair sits on every
        /// section and parameter property in this class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh
        {
            // Position 0 is looked up afresh on each get, so this returns whatever section
            // currently occupies that index in the loaded definition.
            get { return ReportDefinition.Sections[0]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            // The designer numbers in these names do not follow position. Positions 1 to 10 hold
            // ReportHeaderSection 3, 14, 13, 7, 6, 16, 15, 17, 1 and 4, in that order.
            get { return ReportDefinition.Sections[1]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection14
        {
            get { return ReportDefinition.Sections[2]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection13
        {
            get { return ReportDefinition.Sections[3]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7
        {
            get { return ReportDefinition.Sections[4]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get { return ReportDefinition.Sections[5]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16
        {
            get { return ReportDefinition.Sections[6]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15
        {
            get { return ReportDefinition.Sections[7]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17
        {
            get { return ReportDefinition.Sections[8]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[9]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get { return ReportDefinition.Sections[10]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph
        {
            // sph comes directly after the ten numbered header sections, at position 11.
            get { return ReportDefinition.Sections[11]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sghLocationNo
        {
            // Positions 12 to 15 hold sghLocationNo, then GroupHeaderSection1, 3 and 4. The
            // footers at 17 to 20 list the same numbers in reverse, ending with sgfLocationNo.
            get { return ReportDefinition.Sections[12]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get { return ReportDefinition.Sections[13]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get { return ReportDefinition.Sections[14]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get { return ReportDefinition.Sections[15]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd1
        {
            // srd1 at position 16 is the only section between the group headers and the group
            // footers.
            get { return ReportDefinition.Sections[16]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            // Footer 4 comes first here, while header 4 came last among the group headers at 15.
            get { return ReportDefinition.Sections[17]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get { return ReportDefinition.Sections[18]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[19]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sgfLocationNo
        {
            // Pairs by name with sghLocationNo at 12 and closes the run of group footers.
            get { return ReportDefinition.Sections[20]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srf
        {
            // srf at 21 and spf at 22 are the last two sections, so valid section indices run from
            // 0 to 22.
            get { return ReportDefinition.Sections[21]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf
        {
            get { return ReportDefinition.Sections[22]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
            // Parameter positions are counted separately from section positions and start again at
            // 0. This report has 23 parameters, at indices 0 to 22.
            get { return DataDefinition.ParameterFields[0]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
            // prmLimitLocation, prmLimitRoute, prmLimitBillGroup and prmLimitCycle follow
            // prmLimitCustomer at 1 to 4. prmLimitCommunity is not among them and sits at the very
            // end.
            get { return DataDefinition.ParameterFields[1]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
            get { return DataDefinition.ParameterFields[2]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
            get { return DataDefinition.ParameterFields[3]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
            get { return DataDefinition.ParameterFields[4]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
            // The two Filter parameters take positions 5 and 6, between the Limit group and
            // prmSortCriteria at 7.
            get { return DataDefinition.ParameterFields[5]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass
        {
            get { return DataDefinition.ParameterFields[6]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
            get { return DataDefinition.ParameterFields[7]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
            // Here prmFromDate at 8 precedes prmToDate at 9. DeviceHistorySMR holds them the other
            // way round, at 10 and 9, so code that fills date ranges for both reports must use the
            // named properties, not shared indices.
            get { return DataDefinition.ParameterFields[8]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
            get { return DataDefinition.ParameterFields[9]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
            // prmCustomerUDC and prmLocationUDC sit next to each other at 10 and 11, followed by
            // prmUtilityStatus at 12.
            get { return DataDefinition.ParameterFields[10]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
            get { return DataDefinition.ParameterFields[11]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
            get { return DataDefinition.ParameterFields[12]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmReportType
        {
            // prmReportType at 13 sits between the status parameter and the run of paired amount
            // parameters.
            get { return DataDefinition.ParameterFields[13]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmBAL
        {
            // Positions 14 to 21 hold four adjacent pairs: prmBAL and prmStartingBalance, prmCHG
            // and prmCharge, prmADJ and prmAdjustment, and prmPYMT and prmPayment. Each member is
            // a separate parameter field with its own index.
            get { return DataDefinition.ParameterFields[14]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmStartingBalance
        {
            get { return DataDefinition.ParameterFields[15]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCHG
        {
            // prmCHG at 16 is the short-named half of the second pair; prmCharge follows at 17.
            get { return DataDefinition.ParameterFields[16]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCharge
        {
            get { return DataDefinition.ParameterFields[17]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmADJ
        {
            // prmADJ at 18 opens the third pair, with prmAdjustment at 19.
            get { return DataDefinition.ParameterFields[18]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAdjustment
        {
            get { return DataDefinition.ParameterFields[19]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPYMT
        {
            // prmPYMT at 20 opens the last pair, with prmPayment at 21.
            get { return DataDefinition.ParameterFields[20]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPayment
        {
            get { return DataDefinition.ParameterFields[21]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
            // prmLimitCommunity is the final parameter, at 22, apart from the other Limit
            // parameters at 0 to 4. In DeviceHistorySMR the same name sits at 15.
            get { return DataDefinition.ParameterFields[22]; }
        }
        #endregion
    }
}
#endregion
