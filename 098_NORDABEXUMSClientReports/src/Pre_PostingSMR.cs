/*
 * Strongly typed access to the embedded Crystal report "Pre-PostingSMR.rpt". It fixes the resource
 * names the report is identified by. It then exposes each section and parameter field as a
 * property that indexes the base ReportDefinition.Sections and DataDefinition.ParameterFields
 * collections by position. The parameter list mirrors the detail report's, so the same set of
 * values can be applied to either. The layout is smaller, with two group levels and 21 sections.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    using CrystalDecisions.ReportSource;
    
    
    /// <summary>
    /// Kept off the designer toolbox by the false toolbox attribute. Every member is hidden from
    /// the property grid and from designer serialization.
    /// </summary>
    [ToolboxItemAttribute(false)]
    public class Pre_PostingSMR : ReportClass {
        
        /// <summary>
        /// Does no work of its own. Every property below reads state held by the base ReportClass.
        /// </summary>
        public Pre_PostingSMR() {
        }
        
        /// <summary>
        /// The constant uses a hyphen where the class name has an underscore, so renaming the class
        /// does not change it. Writes are discarded by the empty setter.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override string ResourceName {
            get {
                return "Pre-PostingSMR.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Fixed at true, and assignments are discarded.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Must match the embedded resource's qualified name exactly, hyphen included. The setter
        /// ignores writes.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.Pre-PostingSMR.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Sections are found by position. A change to section order in the .rpt shifts what each
        /// getter returns without any compile-time sign.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 {
            get {
                return base.ReportDefinition.Sections[0];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 {
            get {
                return base.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// The order here differs from the detail report. After ReportHeaderSection7 at index 4
        /// come 14, 18 and 17 at indices 5–7, then 9 and 13. The ten report headers take indices
        /// 0–9.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection10 {
            get {
                return base.ReportDefinition.Sections[2];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection12 {
            get {
                return base.ReportDefinition.Sections[3];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 {
            get {
                return base.ReportDefinition.Sections[4];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection14 {
            get {
                return base.ReportDefinition.Sections[5];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection18 {
            get {
                return base.ReportDefinition.Sections[6];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17 {
            get {
                return base.ReportDefinition.Sections[7];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9 {
            get {
                return base.ReportDefinition.Sections[8];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection13 {
            get {
                return base.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// The single page header is at index 10, right after the report headers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
            get {
                return base.ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Only two group levels here: headers 1 and 2 at indices 11 and 12.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                return base.ReportDefinition.Sections[11];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2 {
            get {
                return base.ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Detail sections sit at indices 13 and 14.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 {
            get {
                return base.ReportDefinition.Sections[13];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 {
            get {
                return base.ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Footers close the groups in reverse. GroupFooterSection2 at index 15 comes before
        /// GroupFooterSection1 at index 16.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 {
            get {
                return base.ReportDefinition.Sections[15];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                return base.ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// Report footers take indices 17–19 in the order 1, 3, 2.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 {
            get {
                return base.ReportDefinition.Sections[17];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3 {
            get {
                return base.ReportDefinition.Sections[18];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2 {
            get {
                return base.ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// The final section at index 20, for 21 sections (0–20).
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1 {
            get {
                return base.ReportDefinition.Sections[20];
            }
        }
        
        /// <summary>
        /// The parameters use the same names at the same positions 0–13 as the detail report. Code
        /// filling one can fill the other the same way, provided both .rpt files keep this order.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCustomer {
            get {
                return base.DataDefinition.ParameterFields[0];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitLocation {
            get {
                return base.DataDefinition.ParameterFields[1];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitRoute {
            get {
                return base.DataDefinition.ParameterFields[2];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitBillGroup {
            get {
                return base.DataDefinition.ParameterFields[3];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCycle {
            get {
                return base.DataDefinition.ParameterFields[4];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute {
            get {
                return base.DataDefinition.ParameterFields[5];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass {
            get {
                return base.DataDefinition.ParameterFields[6];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria {
            get {
                return base.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// The date range uses two fields, prmFromDate at index 8 and prmToDate at index 9. Each is
        /// set on its own.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate {
            get {
                return base.DataDefinition.ParameterFields[8];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate {
            get {
                return base.DataDefinition.ParameterFields[9];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC {
            get {
                return base.DataDefinition.ParameterFields[10];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC {
            get {
                return base.DataDefinition.ParameterFields[11];
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus {
            get {
                return base.DataDefinition.ParameterFields[12];
            }
        }
        
        /// <summary>
        /// Index 13 is the last of the 14 parameter fields.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLimitCommunity {
            get {
                return base.DataDefinition.ParameterFields[13];
            }
        }
    }
}
