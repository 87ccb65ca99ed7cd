/*
 * Binds a Crystal Reports typed report to the embedded layout TransactionListDTL.rpt and exposes
 * that layout's sections and parameter fields as named, read-only properties. ReportClass finds
 * the layout in the assembly through the names returned by ResourceName and FullResourceName.
 * Every other property then reads ReportDefinition.Sections or DataDefinition.ParameterFields at a
 * fixed position: 38 sections (0 to 37) and 25 parameters (0 to 24).
 * CachedTransactionListDTL.CreateReport constructs this class and copies its own Site onto the new
 * instance. Because every lookup is positional, each property returns the intended object only
 * while the .rpt keeps the same section and parameter order.
 */
namespace NORDABEX.UMS.Client.Reports {
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;


    
    /// <summary>
    /// Представляет отчет
    /// </summary>
    public class TransactionListDTL : ReportClass {

        /// <summary>
        /// Holds no state of its own; everything the properties below return comes through the base
        /// class from the embedded resource named by ResourceName and FullResourceName.
        /// </summary>
        public TransactionListDTL() {
        }

        /// <summary>
        /// Short name of the embedded layout file; it is the file-name part of FullResourceName,
        /// and both name the same .rpt resource.
        /// </summary>
        public override string ResourceName {
            get {
                return "TransactionListDTL.rpt";
            }
            // Assignments are discarded and the getter keeps returning the same constant, so
            // another layout cannot be swapped in by setting this property.
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Always reports true to the base class; no code path in this class returns anything else.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            // As with the other overrides here, a value written through the setter is dropped
            // rather than stored.
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Namespace-qualified name of the embedded .rpt, made of the namespace
        /// NORDABEX.UMS.Client.Reports followed by the file name returned by ResourceName; renaming
        /// either the namespace or the file requires changing this string to match.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.TransactionListDTL.rpt";
            }
            // Like the other setters in this class, this one ignores its value, so the resource
            // name can only be changed by editing the getter.
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Each section property indexes ReportDefinition.Sections by position rather than by name;
        /// the two attributes keep these properties out of the designer property grid and out of
        /// designer-generated serialization code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srh {
            get {
                // Position 0, the first section of the layout; no name or kind is checked, so
                // whatever section sits first in the .rpt is returned.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// The numeric suffixes of the ReportHeaderSection properties do not follow index order:
        /// ReportHeaderSection3 is position 1, ReportHeaderSection2 is position 2 and
        /// ReportHeaderSection1 is position 18, so the index in each getter is what counts, not the
        /// number in the name.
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
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
            get {
                // ReportHeaderSection2 reads position 2, one of the few cases where suffix and
                // index agree; treat that as coincidence rather than a rule.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5 {
            get {
                // ReportHeaderSection5 sits at 3; reordering sections in the .rpt would silently
                // shift which Section object each of these getters returns, because the getter
                // compares no name.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection8 {
            get {
                // ReportHeaderSection8 at 4 and ReportHeaderSection7 at 5 appear in descending
                // suffix order, another sign that the suffixes carry no ordering meaning.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection21 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection23 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection9 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection22 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection15 {
            get {
                // Positions 1 to 18 all belong to ReportHeaderSection properties; this one, suffix
                // 15, maps to index 10.
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6 {
            get {
                // ReportHeaderSection6 reads position 12, while ReportHeaderSection5 is far away
                // at 3; neighbouring suffixes do not imply neighbouring positions.
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection10 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection16 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection18 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection19 {
            get {
                // ReportHeaderSection19 at 16 is followed by ReportHeaderSection24 at 17 and
                // ReportHeaderSection1 at 18, closing the block.
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection24 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1 {
            get {
                // ReportHeaderSection1 is the last of the 18 ReportHeaderSection properties, at
                // index 18, even though its suffix is the lowest.
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sph {
            get {
                // sph follows directly after the ReportHeaderSection block, at position 19.
                return this.ReportDefinition.Sections[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sghLocationNo {
            get {
                // sghLocationNo at 20 comes before the five GroupHeaderSection properties;
                // sfgLocationNo, the property with the matching name ending, is at 35 after every
                // GroupFooterSection property.
                return this.ReportDefinition.Sections[20];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                // GroupHeaderSection1 through GroupHeaderSection5 fill positions 21 to 25 in the
                // suffix order 1, 3, 5, 2, 4, so here too the suffix gives no hint of position.
                return this.ReportDefinition.Sections[21];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[22];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[23];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                // GroupHeaderSection2 reads 24, three places after GroupHeaderSection1 at 21.
                return this.ReportDefinition.Sections[24];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[25];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srd {
            get {
                // srd at 26 is the only section between the GroupHeaderSection block (21 to 25)
                // and the GroupFooterSection block (27 to 34).
                return this.ReportDefinition.Sections[26];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4 {
            get {
                // GroupFooterSection properties fill 27 to 34 in the suffix order 4, 2, 6, 7, 8,
                // 3, 5, 1; the footer block holds eight properties against five in the header
                // block.
                return this.ReportDefinition.Sections[27];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[28];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6 {
            get {
                return this.ReportDefinition.Sections[29];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7 {
            get {
                return this.ReportDefinition.Sections[30];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection8 {
            get {
                // GroupFooterSection8 at 31 has the highest suffix among the footers but sits in
                // the middle of the block.
                return this.ReportDefinition.Sections[31];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[32];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5 {
            get {
                return this.ReportDefinition.Sections[33];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                // GroupFooterSection1 is last in the footer block at 34, mirroring how
                // ReportHeaderSection1 ends its own block.
                return this.ReportDefinition.Sections[34];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section sfgLocationNo {
            get {
                // Position 35, directly after the footer block and well away from sghLocationNo at
                // 20.
                return this.ReportDefinition.Sections[35];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section srf {
            get {
                // srf reads position 36, the second to last section any property here reads.
                return this.ReportDefinition.Sections[36];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section spf {
            get {
                // spf at 37 is the highest section position read here; a layout with fewer than 38
                // sections would leave the upper indexes without a section to return.
                return this.ReportDefinition.Sections[37];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationDeposit {
            get {
                // Parameter properties index DataDefinition.ParameterFields by position, 0 to 24,
                // the same way the section properties index sections; a value set through one of
                // them goes to whichever parameter currently sits at that position in the .rpt.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCustomer {
            get {
                // Positions 1 to 5 hold the prmLimit parameters other than prmLimitCommunity,
                // which sits at 23, so the prmLimit names do not form one contiguous run.
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitLocation {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitRoute {
            get {
                // prmLimitRoute at 3 and prmFilterServiceRoute at 6 are separate parameters at
                // separate positions.
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCycle {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitBillGroup {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterServiceRoute {
            get {
                // prmFilterServiceRoute at 6 and prmFilterRevenueClass at 7 are the two prmFilter
                // parameters, adjacent to each other.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFilterRevenueClass {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmFromDate {
            get {
                // prmFromDate at 8 and prmToDate at 9 are adjacent; swapping their order in the
                // .rpt would swap what these two properties return while their names stay the
                // same.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmToDate {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerDeposit {
            get {
                // prmCustomerDeposit is at 10 while prmLocationDeposit is at 0; related names are
                // not grouped by position.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmReportType {
            get {
                // prmReportType at 11 and prmSortCriteria at 12 are exposed like every other
                // parameter; this class reads no value from either.
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmSortCriteria {
            get {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmCustomerUDC {
            get {
                // prmCustomerUDC at 13 and prmLocationUDC at 14 sit side by side, unlike the
                // deposit pair at 0 and 10.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLocationUDC {
            get {
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityStatus {
            get {
                // prmUtilityStatus at 15 and prmUtilityActiveStatus at 24 are distinct parameters
                // far apart in position.
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmYes {
            get {
                // prmYes at 16 and prmNo at 17 are ordinary parameter fields; nothing in this
                // class assigns a value to any parameter field.
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmNo {
            get {
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmTranType {
            get {
                // prmTranType at 18 and prmTransactionType at 19 are separate fields at separate
                // positions despite their similar names.
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmTransactionType {
            get {
                return this.DataDefinition.ParameterFields[19];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUserID {
            get {
                // prmUserID at 20 is returned like any other parameter, with no check on what
                // value it holds.
                return this.DataDefinition.ParameterFields[20];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmDepositType {
            get {
                // prmDepositType at 21 is separate from both prmLocationDeposit at 0 and
                // prmCustomerDeposit at 10.
                return this.DataDefinition.ParameterFields[21];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmExemptTax {
            get {
                return this.DataDefinition.ParameterFields[22];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmLimitCommunity {
            get {
                return this.DataDefinition.ParameterFields[23];
            }
        }
        
        /// <summary>
        /// Returns a ParameterField object. (Read Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmUtilityActiveStatus {
            get {
                // Index 24 is the highest parameter position read here, making 25 parameter
                // properties in all.
                return this.DataDefinition.ParameterFields[24];
            }
        }
    }
}
