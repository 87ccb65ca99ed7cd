/*
 * Exposes an embedded Crystal Reports layout as a typed report object. It fixes the resource name
 * the layout is found under and gives positional access to the layout's sections and parameter
 * fields. CachedCollectionRegisterSMR.CreateReport builds it with new, copies its own Site onto it
 * and returns it as a ReportDocument, so callers normally reach these members through that
 * wrapper. Every accessor reads a hard-coded index into ReportDefinition.Sections or
 * DataDefinition.ParameterFields. Those indices are therefore tied to the order of sections and
 * parameters inside the .rpt file, and they must be renumbered together whenever that layout
 * changes.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for CollectionRegisterSMR.
    /// </summary>
    public class CollectionRegisterSMR : ReportClass {

        /// <summary>
        /// The empty constructor leaves all setup to the ReportClass base; nothing here chooses the
        /// layout except the resource-name overrides below.
        /// </summary>
        public CollectionRegisterSMR() {
        }
        /// <summary>
        /// This is the short file name of the embedded layout. The setter discards any value, so
        /// assignments from callers or designer code have no effect and the name always stays as
        /// written here.
        /// </summary>
        public override string ResourceName {
            get {
                return "CollectionRegisterSMR.rpt";
            }
            set {
                // do nothing
            }
        }
        /// <summary>
        /// Fixed at true. As with the resource names, the setter swallows assignments, so the value
        /// cannot drift from what the class declares.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// This namespace-qualified string must match the manifest name of the embedded .rpt
        /// resource exactly. If the namespace or the file is renamed without updating it, the
        /// layout is looked up under a name that no longer exists.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.CollectionRegisterSMR.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Fifteen section accessors follow, at indices 0 through 14, in the order the sections
        /// appear in the layout. Each getter reads ReportDefinition.Sections on every call and
        /// caches nothing. Browsable(false) and Hidden keep these properties out of the property
        /// grid and out of designer-generated serialization code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh {
            get {
                // Index 0 is the first section of the layout. If a section is added or removed in
                // the .rpt, every index from that point onward shifts, and these properties then
                // return a different section without any error.
                return this.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// The numeric suffixes of the ReportHeaderSection names (3, 14, 8, 7, 15, 16, 17, 1) do
        /// not follow index order. For example, ReportHeaderSection1 is at index 8, not 1, so look
        /// a section up by its index rather than by the number in its name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection14 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                // Indices 10 to 12 hold the group header, the detail section srd2 and the group
                // footer, in that order. Inserting a second group into the layout would push
                // ReportFooterSection1 and spf past indices 13 and 14.
                return this.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf {
            get {
                // spf at index 14 is the last accessor, so the layout needs at least fifteen
                // sections for every property here to resolve.
                return this.ReportDefinition.Sections[14];
            }
        }

        /// <summary>
        /// Fourteen parameter accessors follow, at indices 0 through 13, each reading
        /// DataDefinition.ParameterFields by position. A caller that sets a value through the wrong
        /// property assigns it to a different parameter, and nothing warns at compile time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer {
            get {
                // prmLimitCustomer through prmFilterRevenueClass occupy indices 0 to 6 in both
                // this report and CompareDelinquency, so those seven positions line up. The two
                // reports differ from index 7 onward.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate {
            get {
                // Here prmFromDate is at 7 and prmToDate at 8, whereas CompareDelinquency puts
                // prmToDate at 12 before prmFromDate at 13. Code that fills both reports must go
                // through these named properties rather than shared index numbers.
                return this.DataDefinition.ParameterFields[7];
            }
        }
      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria {
            get {
                // prmSortCriteria is at index 9 here but at 7 in CompareDelinquency. The shift of
                // two comes from the date pair, which sits before it in this report.
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }
      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus {
            get {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity {
            get {
                // prmLimitCommunity is the last parameter, at index 13. CompareDelinquency holds
                // the same name at 14 because its extra prmDelinquencyType takes a slot.
                return this.DataDefinition.ParameterFields[13];
            }
        }
    }
}
