/*
 * Gives typed access to the OperationsSummary Crystal report, which ReportClass loads from the
 * embedded resource named by FullResourceName. Eighteen properties return report sections by
 * position in ReportDefinition.Sections (0 to 17). Eight properties return parameter fields by
 * position in DataDefinition.ParameterFields (0 to 7). Nothing is cached: each getter reads the
 * live collection, so every index must match the order in the .rpt. Reordering sections or
 * parameters there shifts what each name returns, and the compiler does not catch it.
 * CachedOperationsSummary creates instances of this class for the report cache.
 */
namespace NORDABEX.UMS.Client.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing.Design;

    public class OperationsSummary : ReportClass {
        public OperationsSummary() {
        }

        /// <summary>
        /// Short file name of the embedded report. Writes are ignored, so this property cannot
        /// point the report at another file.
        /// </summary>
        public override string ResourceName {
            get {
                return "OperationsSummary.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Fixed at true, and assignments are discarded, as with the other overrides here.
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
        /// Namespace-qualified manifest resource name. It has to match the embedded .rpt's resource
        /// name in this assembly for the report to be found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NORDABEX.UMS.Client.Reports.OperationsSummary.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Section at position 0. Names do not follow numeric order: ReportHeaderSection3 is at 1,
        /// ReportHeaderSection9 at 2 and ReportHeaderSection1 at 8. Pick a section by its property,
        /// not by the number in its name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srh {
            get {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 {
            get {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection9 {
            get {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection8 {
            get {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 {
            get {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection17 {
            get {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection19 {
            get {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection18 {
            get {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 {
            get {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Index 9. It comes straight after the nine sections at positions 0 to 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section sph {
            get {
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Index 10, between sph and the footer sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section srd2 {
            get {
                return ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// ReportFooterSection1 to ReportFooterSection6 occupy indices 11 to 16 in numeric order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 {
            get {
                return ReportDefinition.Sections[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2 {
            get {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3 {
            get {
                return ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection4 {
            get {
                return ReportDefinition.Sections[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection5 {
            get {
                return ReportDefinition.Sections[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection6 {
            get {
                return ReportDefinition.Sections[16];
            }
        }

        /// <summary>
        /// Last section, index 17. Adding a section before it in the .rpt moves it without any
        /// compile error.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section spf {
            get {
                return ReportDefinition.Sections[17];
            }
        }

        /// <summary>
        /// Parameter at position 0. Each parameter property returns the IParameterField object at a
        /// fixed position, so that position must match the parameter order in the .rpt.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterServiceRoute {
            get {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFilterRevenueClass {
            get {
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Position 2, between the two filter parameters and the UDC parameters.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmSortCriteria {
            get {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmCustomerUDC {
            get {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmLocationUDC {
            get {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmUtilityStatus {
            get {
                return DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// The date parameters take the last two positions, 6 and 7. Nothing in this class checks
        /// that the from date comes before the to date.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmFromDate {
            get {
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_prmToDate {
            get {
                return DataDefinition.ParameterFields[7];
            }
        }
    }
}
