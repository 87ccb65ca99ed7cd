/*
 * Binds a Crystal Reports layout, embedded in this assembly as AuditHistory.rpt, to a typed class
 * so callers can reach its sections and parameters by property name. The base ReportClass owns the
 * loaded report, and the resource-name overrides identify which embedded layout it is. Each
 * Section property reads ReportDefinition.Sections by a fixed index, and each parameter property
 * reads DataDefinition.ParameterFields by a fixed index. Nothing is stored here, so every access
 * reads the report's current collections. Because every lookup is positional, the properties
 * return the intended items only while the .rpt keeps its sections and parameters at these
 * positions.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Derives from the Crystal Reports ReportClass, which supplies the ReportDocument behaviour.
    /// This subclass adds only the resource names and the positional accessors.
    /// </summary>
    public class AuditHistory : ReportClass
    {
        /// <summary>
        /// Does no setup of its own. All report state lives in the ReportClass base.
        /// </summary>
        public AuditHistory()
        {
        }

        /// <summary>
        /// Short file name of the embedded layout. It has to stay in step with FullResourceName and
        /// with the .rpt file that is actually embedded.
        /// </summary>
        public override string ResourceName
        {
            get { return "AuditHistory.rpt"; }
            // The setter discards any value, so assigning ResourceName cannot point this class at
            // a different layout. The other overrides behave the same way.
            set { }
        }
        
        /// <summary>
        /// Always true. The empty setter means the flag cannot be switched off at run time.
        /// </summary>
        public override bool NewGenerator
        {
	        get { return true; }
	        set { }
        }
        
        /// <summary>
        /// Manifest resource name: the namespace NORDABEX.UMS.Client.Reports followed by the file
        /// name AuditHistory.rpt. If the class moves to another namespace, or the .rpt is renamed,
        /// this string must be updated or the layout is no longer found under this name.
        /// </summary>
        public override string FullResourceName
        {
	        get { return "NORDABEX.UMS.Client.Reports.AuditHistory.rpt"; }
	        set { }
        }

        /// <summary>
        /// Every Section and parameter property here carries Browsable(false) and
        /// DesignerSerializationVisibility.Hidden. These keep the property out of the property grid
        /// and stop designers from writing it into serialized code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srhReportHeader
        {
            // Index 0 is the first section in the layout order. Each accessor returns whatever
            // section sits at its index, not a section matched by name.
            get { return ReportDefinition.Sections[0]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[1]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get { return ReportDefinition.Sections[2]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4
        {
            // The index, not the name, decides the result: ReportHeaderSection4 returns index 3,
            // while ReportHeaderSection3 below returns index 4.
            get { return ReportDefinition.Sections[3]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            get { return ReportDefinition.Sections[4]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection5
        {
            get { return ReportDefinition.Sections[5]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection6
        {
            get { return ReportDefinition.Sections[6]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8
        {
            // The same swap happens here: ReportHeaderSection8 reads index 7 and
            // ReportHeaderSection7 reads index 8, so the numeric suffix cannot be used to work out
            // an index.
            get { return ReportDefinition.Sections[7]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get { return ReportDefinition.Sections[8]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection1
        {
            // TSection1 at index 9 sits between the report-header run at indices 0 to 8 and the
            // group headers at indices 10 to 12.
            get { return ReportDefinition.Sections[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            // The group headers occupy indices 10, 11 and 12, and their numbers 1 to 3 follow the
            // same order as their positions.
            get { return ReportDefinition.Sections[10]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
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
        public Section DetailSection1
        {
            // The detail section is at index 13, between the three group headers and the three
            // group footers.
            get { return ReportDefinition.Sections[13]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            // The footers run opposite to the headers. Index 14, right after the details, is
            // GroupFooterSection3, then GroupFooterSection2 at 15 and GroupFooterSection1 at 16,
            // so footer n mirrors header n around the detail section.
            get { return ReportDefinition.Sections[14]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get { return ReportDefinition.Sections[15]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[16]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get { return ReportDefinition.Sections[17]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section TSection2
        {
            // Index 18 is the highest section index used, so the loaded report must hold at least
            // 19 sections for every accessor here to resolve.
            get { return ReportDefinition.Sections[18]; }
        }
        /// <summary>
        /// Parameter prmSortCriteria
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria
        {
	        // Parameter accessors read DataDefinition.ParameterFields at positions 0 to 16, so
	        // prmSortCriteria must remain the first parameter defined in the .rpt. The returned
	        // IParameterField is that parameter as the loaded report defines it.
	        get { return DataDefinition.ParameterFields[0]; }
        }
        
        /// <summary>
        /// Parameter prmFromDate
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate
        {
	        get { return DataDefinition.ParameterFields[1]; }
        }
        
        /// <summary>
        /// Parameter prmToDate
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate
        {
	        // prmFromDate at index 1 and prmToDate at index 2 are adjacent. Swapping their order
	        // in the report would silently swap which property returns which parameter.
	        get { return DataDefinition.ParameterFields[2]; }
        }
        
        /// <summary>
        /// Parameter prmAuditArea
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmAuditArea
        {
	        get { return DataDefinition.ParameterFields[3]; }
        }
        
        /// <summary>
        /// Parameter prmUserID
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUserID
        {
	        get { return DataDefinition.ParameterFields[4]; }
        }
        
        /// <summary>
        /// Parameter prmIncludeWebUsers
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmIncludeWebUsers
        {
	        get { return DataDefinition.ParameterFields[5]; }
        }
        
        /// <summary>
        /// Parameter prmLimitCommunity
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity
        {
	        // From index 5 onward, prmIncludeWebUsers through prmUtilityStatus take one index each
	        // with no gaps, so inserting a parameter in the report shifts every later accessor.
	        get { return DataDefinition.ParameterFields[6]; }
        }
        
        /// <summary>
        /// Parameter prmLimitLocation
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation
        {
	        get { return DataDefinition.ParameterFields[7]; }
        }
        
        /// <summary>
        /// Parameter prmLimitRoute
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute
        {
	        get { return DataDefinition.ParameterFields[8]; }
        }
        
        /// <summary>
        /// Parameter prmLimitCycle
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle
        {
	        get { return DataDefinition.ParameterFields[9]; }
        }
        
        /// <summary>
        /// Parameter prmLimitCustomer
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer
        {
	        get { return DataDefinition.ParameterFields[10]; }
        }
        
        /// <summary>
        /// Parameter prmLimitBillGroup
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup
        {
	        get { return DataDefinition.ParameterFields[11]; }
        }
        
        /// <summary>
        /// Parameter prmFilterServiceRoute
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute
        {
	        get { return DataDefinition.ParameterFields[12]; }
        }
        
        /// <summary>
        /// Parameter prmRevenueClass
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmRevenueClass
        {
	        get { return DataDefinition.ParameterFields[13]; }
        }
        
        /// <summary>
        /// Parameter prmCustomerUDC
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC
        {
	        get { return DataDefinition.ParameterFields[14]; }
        }
        
        /// <summary>
        /// Parameter prmLocationUDC
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC
        {
	        get { return DataDefinition.ParameterFields[15]; }
        }
        
        /// <summary>
        /// Parameter prmUtilityStatus
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus
        {
	        // prmUtilityStatus at index 16 is the last accessor, so the report needs at least 17
	        // parameter fields for all of these properties to resolve.
	        get { return DataDefinition.ParameterFields[16]; }
        }
    }
}
