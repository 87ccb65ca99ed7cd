/*
 * Wraps an embedded Crystal Reports layout as a typed ReportClass. It fixes the resource name the
 * layout is found under and exposes the layout's sections and parameter fields by position.
 * CachedCompareDelinquency.CreateReport is the construction path shown: it calls new, copies the
 * component Site across and returns the result as a ReportDocument. Each accessor reads a
 * hard-coded index into ReportDefinition.Sections or DataDefinition.ParameterFields, so the
 * numbers must track the order inside the .rpt and be updated together whenever the layout
 * changes.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for CompareDelinquency.
    /// </summary>
    public class CompareDelinquency : ReportClass {
        
        /// <summary>
        /// The empty constructor leaves setup to the ReportClass base; the layout is identified
        /// only through the resource-name overrides below.
        /// </summary>
        public CompareDelinquency() {
        }
        /// <summary>
        /// This is the short file name of the embedded layout. The setter ignores assignments, so
        /// the name cannot be changed by callers or by designer code.
        /// </summary>
        public override string ResourceName {
            get {
                return "CompareDelinquency.rpt";
            }
            set {
                // do nothing
            }
        }
        /// <summary>
        /// Fixed at true, and the setter discards any value, so the flag always reads as declared
        /// here.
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
        /// This string must equal the manifest name of the embedded .rpt resource. Changing the
        /// namespace or the file name without updating it leaves the layout being looked up under a
        /// name that does not exist.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.CompareDelinquency.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Thirteen section accessors follow, at indices 0 through 12, in layout order. Each getter
        /// reads ReportDefinition.Sections on every call, and Browsable(false) with Hidden keeps
        /// them out of the property grid and out of designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// The ReportHeaderSection suffixes at indices 1 to 8 run 2, 13, 12, 11, 3, 5, 4, 1, so the
        /// number in a name says nothing about position. For example, ReportHeaderSection1 is at
        /// index 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection13 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection12 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection11 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4 {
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
                // sph is at 9, followed by srd at 10, srf at 11 and spf at 12. No group section
                // appears among these accessors, so the detail section sits directly after sph,
                // unlike CollectionRegisterSMR, where a group header takes index 10.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srf {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf {
            get {
                // spf at index 12 is the last accessor, so the layout must hold at least thirteen
                // sections for every property here to resolve.
                return this.ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// Fifteen parameter accessors follow, at indices 0 through 14, each read by position from
        /// DataDefinition.ParameterFields. Indices 0 to 6 match CollectionRegisterSMR name for
        /// name; the two reports differ from 7 on.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer {
            get {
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
        
        /// <summary>
        /// prmSortCriteria is at 7, the slot where CollectionRegisterSMR keeps prmFromDate. Reusing
        /// index numbers across the two reports would therefore set the wrong parameter.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// prmDelinquencyType at index 11 sits between prmUtilityStatus and the date pair, and it
        /// has no counterpart in CollectionRegisterSMR. Every parameter after it is shifted by one
        /// relative to that report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmDelinquencyType {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate {
            get {
                // prmToDate at 12 comes before prmFromDate at 13, the reverse of
                // CollectionRegisterSMR's 7 and 8. A start date written to index 12 lands in
                // prmToDate.
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate {
            get {
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity {
            get {
                // prmLimitCommunity is the last parameter, at index 14, one slot later than in
                // CollectionRegisterSMR because of prmDelinquencyType.
                return this.DataDefinition.ParameterFields[14];
            }
        }
    }
}
