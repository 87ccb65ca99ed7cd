/*
 * Wraps an embedded Crystal Reports definition as a strongly typed report class. The resource-name
 * overrides tell the ReportClass base which .rpt resource to load. Each property then returns one
 * section or parameter field of that loaded definition at a fixed position.
 * CachedInterestRegisterSMR.CreateReport constructs this class, and callers can reach parts of the
 * report by name instead of by index. Every accessor hard-codes its position, so adding, removing
 * or reordering sections or parameters in the .rpt means updating these indexes to match.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    
    
    /// <summary>
    /// Summary description for InterestRegisterSMR.
    /// </summary>
    public class InterestRegisterSMR : CrystalDecisions.CrystalReports.Engine.ReportClass {

        /// <summary>
        /// The constructor does nothing itself; loading is left to the ReportClass base, which
        /// locates the definition through the resource-name properties below.
        /// </summary>
        public InterestRegisterSMR() {
        }

        /// <summary>
        /// Short name of the embedded .rpt file; the setter ignores assignments, so the name cannot
        /// be redirected at run time.
        /// </summary>
        public override string ResourceName {
            get {
                return "InterestRegisterSMR.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Always reads true, and because the setter ignores assignments, neither the base class
        /// nor a caller can change it.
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
        /// Namespace-qualified manifest name of the embedded definition; it must equal the name the
        /// .rpt is embedded under, namespace plus file name, or the base class has nothing to load.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.InterestRegisterSMR.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Sections[0], the first position in the report's section order. This accessor and every
        /// accessor below it are hidden from the property grid and from designer serialization,
        /// because their values come from the loaded definition, not from designer-written code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Sections[1]. The ReportHeaderSection accessors fill positions 1 through 11, and their
        /// numeric suffixes do not follow that order. For example, ReportHeaderSection15 is
        /// position 2 and ReportHeaderSection1 is position 10, so rely on the index in the getter,
        /// not on the suffix.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Sections[3]; its suffix 3 differs from its position, like most of its neighbours.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection18 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection17 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Sections[10], the only report-header accessor whose suffix is one lower than its
        /// position would suggest when counting from 1 up to 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Sections[11], the last of the eleven report-header accessors.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// Sections[12], between the last report-header accessor and the first group-header
        /// accessor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// Sections[13] to [16] are the four group-header accessors and Sections[18] to [21] are
        /// the four footers, in mirrored order: each header index plus its footer index is 34. For
        /// example, GroupHeaderSection3 at 13 faces GroupFooterSection3 at 21, and sghLocationNo at
        /// 14 faces sgfLocationNo at 20.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sghLocationNo {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }

        /// <summary>
        /// Sections[15]; it faces GroupFooterSection1 at 19 in the mirrored order (15 + 19 = 34).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }

        /// <summary>
        /// Sections[16], the innermost header; it faces GroupFooterSection2 at 18 (16 + 18 = 34).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }

        /// <summary>
        /// Sections[17], the only accessor between the group headers and the group footers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd2 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }

        /// <summary>
        /// Sections[18], the first footer, paired by position with GroupHeaderSection2 at 16.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[19];
            }
        }

        /// <summary>
        /// Sections[20], matching sghLocationNo at 14 in the mirrored order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sgfLocationNo {
            get {
                return this.ReportDefinition.Sections[20];
            }
        }

        /// <summary>
        /// Sections[21], the last group footer, paired by position with GroupHeaderSection3 at 13.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[21];
            }
        }

        /// <summary>
        /// Sections[22] and Sections[23] follow the last group footer and come before the final
        /// accessor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1 {
            get {
                return this.ReportDefinition.Sections[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2 {
            get {
                return this.ReportDefinition.Sections[23];
            }
        }

        /// <summary>
        /// Sections[24], the highest section index used here, giving 25 section accessors in all
        /// (positions 0 to 24).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf {
            get {
                return this.ReportDefinition.Sections[24];
            }
        }

        /// <summary>
        /// ParameterFields[0]. Parameter accessors cover positions 0 to 24 of
        /// DataDefinition.ParameterFields, and each returns the field found at its position. That
        /// order is fixed by the .rpt, so inserting a parameter there shifts every later index and
        /// makes these properties return the wrong fields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// ParameterFields[1]; the Limit parameters occupy positions 0 to 4 in a row.
        /// </summary>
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

        /// <summary>
        /// ParameterFields[5] and [6] hold the two Filter parameters, after the five Limit
        /// parameters.
        /// </summary>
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
        /// ParameterFields[7], the start of the date pair; prmToDate follows at position 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate {
            get {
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

        /// <summary>
        /// ParameterFields[9], the last of the ten positions that the prefixed group from 15
        /// follows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        /// <summary>
        /// ParameterFields[10], the first of five parameters, positions 10 to 14, that have no
        /// prefixed counterpart.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmChargesDueBefore {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// ParameterFields[11]; prmLocationUDC comes next at 12.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC {
            get {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus {
            get {
                return this.DataDefinition.ParameterFields[13];
            }
        }

        /// <summary>
        /// ParameterFields[14], the last parameter without the PenaltyRegisterCND1rpt prefix.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity {
            get {
                return this.DataDefinition.ParameterFields[14];
            }
        }

        /// <summary>
        /// ParameterFields[15]. Positions 15 to 24 carry the PenaltyRegisterCND1rpt prefix and
        /// follow the same order as positions 0 to 9, so an offset of 15 links each pair: 15
        /// matches 0 (prmLimitCustomer) and 24 matches 9 (prmSortCriteria).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCustomer {
            get {
                return this.DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitLocation {
            get {
                return this.DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitRoute {
            get {
                return this.DataDefinition.ParameterFields[17];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitBillGroup {
            get {
                return this.DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmLimitCycle {
            get {
                return this.DataDefinition.ParameterFields[19];
            }
        }

        /// <summary>
        /// ParameterFields[20], the prefixed counterpart of position 5 by the offset of 15; the
        /// accessor name is used exactly as it stands.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterServceRoute {
            get {
                return this.DataDefinition.ParameterFields[20];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFilterRevenueClass {
            get {
                return this.DataDefinition.ParameterFields[21];
            }
        }

        /// <summary>
        /// ParameterFields[22] and [23] correspond to positions 7 and 8, prmFromDate and prmToDate,
        /// by the offset of 15.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmFromDate {
            get {
                return this.DataDefinition.ParameterFields[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmToDate {
            get {
                return this.DataDefinition.ParameterFields[23];
            }
        }

        /// <summary>
        /// ParameterFields[24], the highest parameter index used here, giving 25 parameter
        /// accessors in all, the same count as the section accessors.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PenaltyRegisterCND1rpt_prmSortCriteria {
            get {
                return this.DataDefinition.ParameterFields[24];
            }
        }
    }
}
