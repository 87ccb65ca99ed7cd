using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Reports {
    /// <summary>
    /// Typed wrapper over the embedded TaxLienReportRegisterCND.rpt. Every section and parameter
    /// property below reads a fixed index, so the order of sections and parameter fields in the
    /// .rpt file must match these indexes exactly.
    /// </summary>
    public class TaxLienReportRegisterCND : ReportClass {
        public TaxLienReportRegisterCND() {
        }
        #region Report Object
        /// <summary>
        /// The RPT file name.
        /// </summary>
        public override string ResourceName {
            get {
                // Must match the embedded .rpt file name; the setter ignores assignments, so the
                // name cannot be redirected at run time.
                return "TaxLienReportRegisterCND.rpt";
            }
            set {
                // do nothing
            }
        }

        public override bool NewGenerator {
            get {
                // Always true; assignments are ignored.
                return true;
            }
            set {
                //  do nothing
            }
        }

        /// <summary>
        /// The fully qualified file name.
        /// </summary>
        public override string FullResourceName {
            get {
                // Namespace-qualified name of the embedded resource, so it changes if the file's
                // namespace or folder-derived resource path changes.
                return "NORDABEX.UMS.Client.Reports.TaxLienReportRegisterCND.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// This group contains all generated property for the report sections.
        /// </summary>
        #region Report Propeties
        /// <summary>
        /// This section contains the generated property for section 'TSection14'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection14 {
            get {
                // Section indexes 0 through 20 follow the order of sections in the .rpt; adding,
                // removing or reordering a section in the designer shifts every later index, and
                // these getters would then return the wrong section without any error.
                return this.ReportDefinition.Sections[0];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection20'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection20 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection26'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection26 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection27'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection27 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection28'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection28 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection3'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection5'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection4'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection2'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection29'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection29 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'ReportHeaderSection1'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection1'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection1 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection16'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection16 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection18'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection18 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'GroupHeaderSection1'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                // Index 14 is the first group header; its footer is index 16, with TSection13
                // between them at index 15.
                return this.ReportDefinition.Sections[14];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection13'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection13 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'GroupFooterSection1'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection19'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection19 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection17'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection17 {
            get {
                return this.ReportDefinition.Sections[18];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection15'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection15 {
            get {
                return this.ReportDefinition.Sections[19];
            }
        }
        /// <summary>
        /// This section contains the generated property for section 'TSection2'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection2 {
            get {
                return this.ReportDefinition.Sections[20];
            }
        }
        #endregion

        /// <summary>
        /// This group contains all generated property for the report DataDefinition's members.
        /// </summary>
        #region Data Definition Properties
        /// <summary>
        /// This section contains the generated properties for parameter fieldTaxLienReportRegisterCND.rpt.
        /// </summary>
        #region Parameter Properties
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmLimitCustomer'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer {
            get {
                // Parameter indexes 0 through 22 follow the order of ParameterFields in the report
                // definition, so inserting a parameter in the .rpt shifts every later getter onto
                // a different field.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmLimitLocation'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmLimitRoute'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmLimitBillGroup'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmLimitCycle'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmFilterServiceRoute'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmFilterRevenueClass'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmSortCriteria'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria {
            get {
                // Index 7 is the main report's sort parameter; the similarly named subreport sort
                // parameter is a separate field at index 22.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmChargesDueBefore'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmChargesDueBefore {
            get {
                // Index 8 is the due-before cutoff for charges included in the main report.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmCustomerUDC'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmLocationUDC'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmUtilityStatus'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'prmLimitCommunity'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity {
            get {
                // Index 12 is the last main-report parameter; indexes 13 to 22 carry the
                // PenaltyRegisterCND1.rpt prefix in their field names.
                return this.DataDefinition.ParameterFields[12];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmLimitCustomer'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer {
            get {
                // Fields 13 through 22 belong to the PenaltyRegisterCND1.rpt subreport and are set
                // separately from the main report's fields of the same short name; setting
                // prmLimitCustomer at index 0 does not set this one.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmLimitLocation'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitLocation {
            get {
                return this.DataDefinition.ParameterFields[14];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmLimitRoute'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitRoute {
            get {
                return this.DataDefinition.ParameterFields[15];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmLimitBillGroup'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup {
            get {
                return this.DataDefinition.ParameterFields[16];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmLimitCycle'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCycle {
            get {
                return this.DataDefinition.ParameterFields[17];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmFilterServceRoute'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute {
            get {
                // The field name is spelled "prmFilterServceRoute", unlike "prmFilterServiceRoute"
                // at index 5; lookups by name must use this exact spelling.
                return this.DataDefinition.ParameterFields[18];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmFilterRevenueClass'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass {
            get {
                return this.DataDefinition.ParameterFields[19];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmFromDate'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFromDate {
            get {
                // Indexes 20 and 21 form the subreport's from/to date pair; the main report has no
                // matching date range parameters.
                return this.DataDefinition.ParameterFields[20];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmToDate'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmToDate {
            get {
                return this.DataDefinition.ParameterFields[21];
            }
        }
        /// <summary>
        /// This property contains the generated property for ParameterField 'PenaltyRegisterCND1.rpt_prmSortCriteria'
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmSortCriteria {
            get {
                return this.DataDefinition.ParameterFields[22];
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
